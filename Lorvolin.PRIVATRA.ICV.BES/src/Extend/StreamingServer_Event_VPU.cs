/*
 * Handles keep-alive, keep-alive timeout and streaming command events for StreamingEventCommon. It
 * works through the config field's shared lists: openfinishList for host state, objList for
 * streaming objects, targetList for targets and their guests, and timerProc and transferData for
 * per-target timing and data. Keep-alives refresh timers in timerProc; when the peer is not in
 * objList, they instead open a one-off TCP connection to tell it streaming is closed. Timeouts
 * unregister a guest, or tear down a target and notify its guests. CommandProcess sends a command
 * to CommandProcMain or GetTargetInfo, may pass the resulting notification through SetTargetInfo
 * and SetRequesterInfo, replies to the sender, then broadcasts it to the host's guests.
 */
using System;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    partial class StreamingServer
    {
        /// <summary>
        /// ストリーミング関連のイベント
        /// </summary>
        protected partial class StreamingEventCommon : StreamingEventBase
        {
            /// <summary>
            /// キープアライブ(ゲスト)
            /// </summary>
            /// <param name="sender">要求元</param>
            /// <param name="e">パラメータ</param>
            /// <returns>inBESに返す値</returns>
            protected BesErrorID KeepAliveGuest(ITcpCom sender, EventHandlerArgs e)
			{
				// Every failure below, including the deliberate throw when the guest's host is not
				// streaming, lands in the final catch, is logged, and the method still returns
				// ErrorSuccess.
				try
				{
                    // ホスト再接続中かを確認
                    if (config.openfinishList.IsReConnecting(((StreamingKeepAlive)e.config.param).config.host))
                    {
                        // The reconnecting and active branches only log; control then falls
                        // through past the if chain to the keep-alive time update below.
                        BesOutputLog.OutputStreamingEventLog("Reconnecting...", true);
                    }
                    // ホストがアクティブ状態かを確認
                    else if (config.openfinishList.IsActive(((StreamingKeepAlive)e.config.param).config.host))
                    {
                        BesOutputLog.OutputStreamingEventLog("Active...", true);
                    }
                // ストリーミングしているかを確認
				else if (!config.objList.Contains(((StreamingKeepAlive)e.config.param).config.host))
				{
					// The guest's host is not in objList: connect back to the sender's address on
					// the cmdPort carried in the keep-alive payload and send it a RequestClose
					// notification.
					ITcpCom com = null;
					try
					{
						// クライアントに接続
                        com = CreateNetworkInstance.CreateTcpCom(e.config.ipaddress, ((StreamingKeepAlive)e.config.param).config.cmdPort);
						// A failed connect is turned into an exception so the inner catch logs it
						// and the finally still cleans up.
						if (!BesErrorUtl.IsSuccess(com.Connect()))
						{
							throw new Exception("Cannot connect with BEC.");
						}

						// ストリーミング終了通知
                        StreamingNotify.ParamRequestClose chgtrgstm;
                        chgtrgstm = new StreamingNotify.ParamRequestClose();

						StreamingNotify.Parameter notifyParam = new StreamingNotify.Parameter();
						notifyParam.type = StreamingCmndType.RequestClose;
						notifyParam.cmdParam = chgtrgstm;
						// The fixed result value travels unchanged in the notification;
						// KeepAliveTargetTimeOut puts a different fixed value in the same field.
						notifyParam.result = 16777239;
						SendDataPack pack = new SendDataPack(1, 201, new StreamingNotify(notifyParam));
						NTErrorID nRet;
						// SendData's NTErrorID is kept in nRet so the failure message can include
						// it.
						if (!NTErrorUtl.IsSuccess(nRet = com.SendData(ref pack, false, null)))
						{
							throw new Exception("Cannot sent object. / " + nRet.ToString());
						}
					}
					catch (Exception ex)
					{
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
					}
					finally
					{
						// Close and Dispose run whether or not the send succeeded; com is still
						// null if CreateTcpCom itself threw, so nothing is closed then.
						if (com != null)
						{
							com.Close();
							com.Dispose();
							com = null;
						}
					}
					// Thrown after the notification attempt whatever its outcome, so the
					// keep-alive time is never updated for a guest whose host is not streaming.
					throw new Exception("Keep alive guest, but not streaming.");
				}

				// IPアドレスは登録済みIPアドレスから変更された場合でもそのまま更新
                config.timerProc.UpdateKeepAliveTimeGuest(((StreamingKeepAlive)e.config.param).config.host, e.config.ipaddress);
                // Reached for reconnecting, active and streaming hosts; the log records the host
                // together with the address just stored for it.
                BesOutputLog.OutputStreamingEventLog("Update keep alive time. / " + ((StreamingKeepAlive)e.config.param).config.host + " " + e.config.ipaddress, true);
				}
				catch (Exception Ex)
				{
					BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
				}
                // Returned on success and failure alike; the caller cannot tell the outcome from
                // this value.
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// キープアライブ(ゲスト)タイムアウト
            /// </summary>
            /// <param name="sender">要求元</param>
            /// <param name="e">パラメータ</param>
            /// <returns>inBESに返す値</returns>
            protected BesErrorID KeepAliveGuestTimeOut(Object sender, EventHandlerArgs e)
			{
				// A guest timeout while its host is already finishing is skipped by throwing into
				// the logging catch.
				try
				{
                    // ホスト終了処理中かを確認
                    if (config.openfinishList.IsFinishing(((EventHandlerArgs.ParamKeepAliveGuestTimeOut)e.config.param).target))
                    {
                        throw new Exception("Finishing host.(" + e.config.ipaddress + ")");
                    }

                    // タイムアウト
                    BesOutputLog.OutputStreamingEventLog("Time out guest. / " + e.config.ipaddress, true);
					// Unregistration is delegated to UnRegisterGuestMain with
					// ErrorStreamingKeepAliveGuest as the reason code and null as the third
					// argument; a non-success result is only logged.
					if (!BesErrorUtl.IsSuccess(UnRegisterGuestMain(((EventHandlerArgs.ParamKeepAliveGuestTimeOut)e.config.param).target, e.config.ipaddress, null, BesErrorID.ErrorStreamingKeepAliveGuest)))
					{
						throw new Exception("Cannot unregist guest main process.");
					}
				}
				catch (Exception Ex)
				{
					BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
				}
				return BesErrorID.ErrorSuccess;
			}

            /// <summary>
            /// キープアライブ(該当)
            /// </summary>
            /// <returns>inBESに返す値</returns>
            protected BesErrorID KeepAliveTarget(ITcpCom sender, EventHandlerArgs e)
			{
				// The keep-alive comes from the target itself, so the sender address
				// e.config.ipaddress is the host key used for objList, openfinishList and
				// timerProc.
				try
				{
					// ストリーミングに存在するかを確認
					if (!config.objList.Contains(e.config.ipaddress))
					{
                        // ストリーミングしていない際はホストのコマンドポートに接続を試みる
						BesOutputLog.OutputStreamingEventLog(
							"Keep alive target, but not streaming.", false);

						// The connection goes to the sender's address on
						// configCOM.strmCommandForFE, not on a port taken from the payload.
						ITcpCom com = null;
						try
						{
							// ホストのコマンドポートに接続
							com = CreateNetworkInstance.CreateTcpCom(e.config.ipaddress, configCOM.strmCommandForFE);
							if (!BesErrorUtl.IsSuccess(com.Connect()))
							{
								throw new Exception("Cannot connect with Front-End.");
							}

							// FrontEnd側にストリーミングが停止されたことを通知
							CloseStreamingFE.Parameter vpucloseStrm;
							// CloseStreamingFE.Parameter is a struct assigned field by field, so
							// it needs no constructor before reply is set to false.
							vpucloseStrm.reply = false;
							SendDataPack pack = new SendDataPack(
								1,
								1002,
								new CloseStreamingFE(vpucloseStrm));
							NTErrorID nRet;
							if (!NTErrorUtl.IsSuccess(nRet = com.SendData(ref pack, false, null)))
							{
								throw new Exception("Cannot sent object. / " + nRet.ToString());
							}
						}
						catch (Exception ex)
						{
							BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
						}
						finally
						{
							// The connection serves this one notification only and is closed even
							// when the send failed.
							if (com != null)
							{
								com.Close();
								com.Dispose();
								com = null;
							}
						}
						// Returns early so that a non-streaming target never reaches the
						// keep-alive time update.
						return BesErrorID.ErrorSuccess;
					}
					// ホスト終了処理中かを確認
					if (config.openfinishList.IsActive(e.config.ipaddress))
					{
						// When IsActive reports the address, the throw skips
						// UpdateKeepAliveTimeTarget and the catch only logs.
						throw new Exception("Openning or Finishing host.(" + e.config.ipaddress + ")");
					}

					// Keepalive時間の更新
					config.timerProc.UpdateKeepAliveTimeTarget(e.config.ipaddress);
				}
				catch (Exception Ex)
				{
					BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
				}
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// キープアライブ(該当)タイムアウト
            /// </summary>
            /// <param name="sender">要求元</param>
            /// <param name="e">パラメータ</param>
            /// <returns>inBESに返す値</returns>
            protected BesErrorID KeepAliveTargetTimeOut(Object sender, EventHandlerArgs e)
			{
				// Tears down a target whose keep-alives stopped: capture its guests, drop it from
				// transferData and timerProc, fetch its streaming object from objList with the
				// flag true, register a finishing entry, then tell the guests to close.
				try{
					// ホスト終了処理中かを確認
					if (config.openfinishList.IsFinishing(e.config.ipaddress))
					{
						// An already finishing target is skipped, so a repeated timeout does not
						// repeat the teardown.
						throw new Exception("Finishing host.(" + e.config.ipaddress + ")");
					}

					// タイムアウト
					BesOutputLog.OutputStreamingEventLog(
						"Time out target. / " + e.config.ipaddress, true);

					// The guest list is read first and kept in chglst for the close notification
					// sent at the end.
					RequestElement[] chglst = config.targetList.GetGuestList(e.config.ipaddress);
					config.transferData.RemoveTarget(e.config.ipaddress);
					config.timerProc.RemoveTarget(e.config.ipaddress);
					// The object returned here is what AddTargetFinishing registers below.
					StreamingObjectBase strcast = config.objList.GetTarget(e.config.ipaddress, true);

					// AddTargetFinishing is called only when no finishing entry exists yet; if
					// registration fails, the throw means the guests are not notified.
					if (!config.openfinishList.IsFinishing(e.config.ipaddress)
					 && !BesErrorUtl.IsSuccess(config.openfinishList.AddTargetFinishing(strcast)))
					{
						throw new Exception("Cannot regist finishing process. /" + e.config.ipaddress);
					}

					// 強制終了通知
					try
					{
                        // The notification has its own try, so a send failure is logged on its own
                        // after the teardown above has already happened.
                        StreamingNotify.ParamRequestClose vpuclosedp;
                        vpuclosedp = new StreamingNotify.ParamRequestClose();

						StreamingNotify.Parameter notifyParam = new StreamingNotify.Parameter();
						notifyParam.type = StreamingCmndType.RequestClose;
						notifyParam.cmdParam = vpuclosedp;
						notifyParam.result = 16777221;
                        // Hands the captured guest list and the RequestClose notification to
                        // CommandReceive.SendChgStateByTCP.
                        CommandReceive.SendChgStateByTCP(chglst, notifyParam);
					}
					catch(Exception ex)
					{
						BesOutputLog.OutputStreamingEventLog(
							BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
					}
				}
				catch(Exception Ex)
				{
					BesOutputLog.OutputStreamingEventLog(
						BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
				}
				return BesErrorID.ErrorSuccess;
			}

            /// <summary>
            /// コマンド処理
            /// </summary>
            /// <param name="sender">要求元</param>
            /// <param name="e">パラメータ</param>
            /// <param name="sendobj">送信するオブジェクト</param>
            /// <returns>inBESに返す値</returns>
            protected BesErrorID CommandProcess(ITcpCom sender, EventHandlerArgs e, out Object sendobj)
			{
				// As an out parameter, sendobj must be set before any exit; null means nothing is
				// broadcast after the reply.
				sendobj = null;
				BesErrorID nRet = BesErrorID.ErrorSuccess;
				// This local named config hides the config field, so the field is reached as
				// this.config, and config.config means the command's own inner parameters.
				StreamingCommand config = (StreamingCommand)e.config.param;
				try
				{
					// sender may be null; start and end logs are written only for a real sender
					// with outLog set.
					if (sender != null && e.config.outLog)
					{
						BesOutputLog.OutputStreamingEventLog(
							BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.CommandStart",
							config.config.type.ToString(), sender.Host, config.config.host), true);
					}

					// ホスト終了処理中かを確認
					if (this.config.openfinishList.IsActive(config.config.host))
					{
						// Commands for a host that openfinishList reports as active are refused;
						// nRet is still ErrorSuccess, so the catch turns it into
						// ErrorStreamingError.
						throw new Exception("Openning or Finishing host.(" + config.config.host + ")");
					}

					// オペレーション権限を確認
					if (!ChkOperationPermission(sender, config))
					{
						// A specific code is set before throwing so the catch keeps it instead of
						// the generic ErrorStreamingError.
						nRet = BesErrorID.ErrorStreamingOperating;
						throw new Exception("Don't have operate permission.");
					}
					// Types chosen by IsRequestTarget go to the host's streaming object through
					// CommandProcMain; all others are answered from the stored target state by
					// GetTargetInfo.
					if (IsRequestTarget(config.config.type))
					{
						// ModifyParameter receives config by ref, so it may replace the command
						// before it is executed.
						ModifyParameter(ref config);
						StreamingObjectBase strcast = this.config.objList.GetTarget(config.config.host, false);
						// Locking the streaming object keeps commands for the same host from
						// running at once; CommandProcMain's error code stays in nRet and survives
						// the catch.
						lock (strcast)
						{
							if (!BesErrorUtl.IsSuccess(nRet = CommandProcMain(strcast, config, out sendobj)))
							{
								throw new Exception("Failed command.");
							}
						}
					}
					else
					{
						if (!BesErrorUtl.IsSuccess(GetTargetInfo(config, out sendobj)))
						{
							throw new Exception("Cannot get target information.");
						}
					}
					// Both follow-up steps work on the sendobj produced above and may replace it.
					// IsSetTargetInfo is false exactly for the listed Get types.
					if (IsSetTargetInfo(config.config.type)
					 && !BesErrorUtl.IsSuccess(SetTargetInfo(sender, config, ref sendobj)))
					{
						throw new Exception("Cannot set target information.");
					}
					// For SetBitrate both steps run: SetTargetInfo stores the rate and
					// SetRequesterInfo writes sender.Host into cmdRequester; for GetBitrate only
					// SetRequesterInfo runs.
					if (IsSetRequesterInfo(config.config.type)
					 && !BesErrorUtl.IsSuccess(SetRequesterInfo(sender, config, ref sendobj)))
					{
						throw new Exception("Cannot set target information.");
					}
				}
				catch (Exception Ex)
				{
					// Only a still-successful nRet is replaced, so ErrorStreamingOperating or a
					// code from CommandProcMain reaches the sender unchanged.
					if (BesErrorUtl.IsSuccess(nRet))
					{
						nRet = BesErrorID.ErrorStreamingError;
					}
					BesOutputLog.OutputStreamingEventLog(
						BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
				}
				finally
				{
					if (sender != null && e.config.outLog)
					{
						BesOutputLog.OutputStreamingEventLog(
							BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.CommandEnd",
							config.config.type.ToString(), sender.Host, config.config.host), true);
					}
					// Sent from finally, so the sender gets one reply whether the command
					// succeeded or failed; the third argument is always null here.
					CommandReceive.SendResult(sender, config.config.type, null, nRet);
				}
				// The broadcast comes after the reply and outside the try; a value set by an
				// earlier step stays in sendobj even if a later step threw.
				if (sendobj != null)
				{
					try
					{
                        // The command's host's guest list receives the notification; the cast
                        // needs sendobj to be a boxed StreamingNotify.Parameter, and a failed cast
                        // or send is only logged.
                        CommandReceive.SendChgStateByTCP(this.config.targetList.GetGuestList(config.config.host), (StreamingNotify.Parameter)sendobj);
					}
					catch (Exception Ex)
					{
						BesOutputLog.OutputStreamingEventLog(
							BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
					}
				}
				// As in the keep-alive handlers, the real outcome goes to the sender through
				// SendResult, not through this return value.
				return BesErrorID.ErrorSuccess;
			}

            /// <summary>
            /// ターゲット情報を取得
            /// </summary>
            /// <param name="command">コマンド</param>
            /// <param name="sendobj">送信するオブジェクト</param>
            /// <returns>inBESに返す値</returns>
            protected BesErrorID GetTargetInfo(StreamingCommand command, out Object sendobj)
			{
				// sendobj is cleared here and again in the catch, so on failure the caller gets
				// null rather than a partial notification.
				sendobj = null;
				try
				{
					// An unknown host yields null and is rejected before the lock, since locking
					// null would throw.
					TargetElement tgt = config.targetList.GetTarget(command.config.host);
					if (tgt == null)
					{
						throw new Exception("Target is null.");
					}
					// Holding the target's lock keeps the values read for one reply consistent
					// with SetTargetInfo, which writes them under the same lock.
					lock (tgt)
					{
						// Each supported Get type is answered with the matching Chg notification
						// built from the target's current values.
						switch (command.config.type)
						{
							case StreamingCmndType.GetCamSelect:
								StreamingNotify.ParamCameraSelect getcam = new StreamingNotify.ParamCameraSelect();
								getcam.channel = tgt.VideoChannel;
								// main is true when the selected channel is the main one:
								// VideoChannel 2 with VideoMainChannel 2 gives true, 3 with 2
								// gives false.
								getcam.main = (tgt.VideoChannel == tgt.VideoMainChannel);

								StreamingNotify.Parameter chgcam = new StreamingNotify.Parameter();
								chgcam.type = StreamingCmndType.ChgCameraSelect;
								chgcam.cmdParam = getcam;
								sendobj = chgcam;
								break;
							case StreamingCmndType.GetAudioSelect:
								StreamingNotify.ParamAudioSelect getaudio = new StreamingNotify.ParamAudioSelect();
								getaudio.channel = tgt.AudioChannel;

								StreamingNotify.Parameter chgaudio = new StreamingNotify.Parameter();
								chgaudio.type = StreamingCmndType.ChgAudioSelect;
								chgaudio.cmdParam = getaudio;
								sendobj = chgaudio;
								break;
							case StreamingCmndType.GetBitrate:
								StreamingNotify.ParamBitrate getbitrate = new StreamingNotify.ParamBitrate();
								getbitrate.rate = tgt.Bitrate;

								StreamingNotify.Parameter chgbitrate = new StreamingNotify.Parameter();
								chgbitrate.type = StreamingCmndType.ChgBitrate;
								chgbitrate.cmdParam = getbitrate;
								sendobj = chgbitrate;
								break;
							case StreamingCmndType.GetFramerate:
								StreamingNotify.ParamFramerate getframerate = new StreamingNotify.ParamFramerate();
								getframerate.rate = tgt.Framerate;

								StreamingNotify.Parameter chgframerate = new StreamingNotify.Parameter();
								chgframerate.type = StreamingCmndType.ChgFrameRate;
								chgframerate.cmdParam = getframerate;
								sendobj = chgframerate;
								break;
							case StreamingCmndType.GetResolution:
								StreamingNotify.ParamResolution getresolution = new StreamingNotify.ParamResolution();
								getresolution.rslt = tgt.Resolution;

								StreamingNotify.Parameter chgresolution = new StreamingNotify.Parameter();
								chgresolution.type = StreamingCmndType.ChgResolution;
								chgresolution.cmdParam = getresolution;
								sendobj = chgresolution;
								break;
							case StreamingCmndType.GetOperationUser:
								StreamingNotify.ParamOperationUser getuser = new StreamingNotify.ParamOperationUser();
								getuser.ipaddress = tgt.OperationUserIPAddress;
								getuser.usrid = tgt.OperationUserID;
								getuser.usrNum = tgt.OperationUserNumber;

								StreamingNotify.Parameter chguser = new StreamingNotify.Parameter();
								chguser.type = StreamingCmndType.ChgOperationUser;
								chguser.cmdParam = getuser;
								sendobj = chguser;
								break;
							case StreamingCmndType.GetTargetStatus:
								StreamingNotify.ParamTargetStatus getstatus = new StreamingNotify.ParamTargetStatus();
								getstatus.status = tgt.Status;

								StreamingNotify.Parameter chgstatus = new StreamingNotify.Parameter();
								chgstatus.type = StreamingCmndType.ChgTargetStatus;
								chgstatus.cmdParam = getstatus;
								sendobj = chgstatus;
								break;
							case StreamingCmndType.GetStreamingConfig:
								StreamingNotify.ParamStreamingConfig getstrmconfig = new StreamingNotify.ParamStreamingConfig();
								getstrmconfig.camOnlyWhileRec = tgt.VideoOnlyWhileRec;
								getstrmconfig.audioOnlyWhileRec = tgt.AudioOnlyWhileRec;
								getstrmconfig.remoteRecording = tgt.AllowRemoteRec;

								StreamingNotify.Parameter chgstrmconfig = new StreamingNotify.Parameter();
								chgstrmconfig.type = StreamingCmndType.ChgStreamingConfig;
								chgstrmconfig.cmdParam = getstrmconfig;
								sendobj = chgstrmconfig;
								break;
							case StreamingCmndType.GetAudioMute:
								StreamingNotify.ParamAudioMute getmute = new StreamingNotify.ParamAudioMute();
								getmute.audioMute = tgt.AudioMuteStatus;
								getmute.camAudioMute = tgt.CamAudioMuteStatus;

								StreamingNotify.Parameter chgmute = new StreamingNotify.Parameter();
								chgmute.type = StreamingCmndType.ChgAudioMute;
								chgmute.cmdParam = getmute;
								sendobj = chgmute;
								break;
							// Get types without a case here, such as GetBacklight, throw and make
							// the method return ErrorGenericElse.
							default:
								throw new Exception("Unsupport command type. / " + command.config.type.ToString());
						}
					}
					return BesErrorID.ErrorSuccess;
				}
				catch (Exception Ex)
				{
					BesOutputLog.OutputStreamingEventLog(
						BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
					sendobj = null;
				}
				// Reached only from the catch; the success path returns inside the try.
				return BesErrorID.ErrorGenericElse;
			}

            /// <summary>
            /// 要求元情報を設定する要求かを調べる
            /// </summary>
            /// <param name="type">コマンド</param>
            /// <returns>要求元情報を設定する要求:true、要求元情報を設定しない要求:false</returns>
            protected bool IsSetRequesterInfo(StreamingCmndType type)
			{
				// Lists 26 Get types plus SetCamSelect, SetAudioSelect, SetBitrate, SetResolution
				// and SetFramerate; any other type returns false.
				switch (type)
				{
					case StreamingCmndType.GetBacklight:
					case StreamingCmndType.GetIR:
					case StreamingCmndType.GetAutoExposure:
					case StreamingCmndType.GetCamSelect:
					case StreamingCmndType.SetCamSelect:
					case StreamingCmndType.GetAudioSelect:
					case StreamingCmndType.SetAudioSelect:
					case StreamingCmndType.GetBitrate:
					case StreamingCmndType.SetBitrate:
					case StreamingCmndType.GetResolution:
					case StreamingCmndType.SetResolution:
					case StreamingCmndType.GetFramerate:
					case StreamingCmndType.SetFramerate:
					case StreamingCmndType.GetEnableChannel:
					case StreamingCmndType.GetImageEnhance:
					case StreamingCmndType.GetEnableAudioChannel:
					case StreamingCmndType.GetOfficerInfo:
					case StreamingCmndType.GetSpdUnit:
					case StreamingCmndType.GetOperationUser:
					case StreamingCmndType.GetTargetStatus:
					case StreamingCmndType.GetTargetLocale:
					case StreamingCmndType.GetGPI:
					case StreamingCmndType.GetRadarGun:
					case StreamingCmndType.GetGPIConfig:
					case StreamingCmndType.GetGPSConfig:
					case StreamingCmndType.GetRadarGunConfig:
					case StreamingCmndType.GetCameraMode:
					case StreamingCmndType.GetRecordingChannel:
					case StreamingCmndType.GetStreamingConfig:
					case StreamingCmndType.GetAudioMute:
                    case StreamingCmndType.GetCamConnectState:
						return true;
				}
				return false;
			}

			/// <summary>
			/// 要求元情報を設定
			/// </summary>
			/// <param name="sender">要求元</param>
			/// <param name="config">パラメータ</param>
			/// <param name="sendobj">送信するオブジェクト</param>
			/// <returns>inBESに返す値</returns>
			protected BesErrorID SetRequesterInfo(ITcpCom sender, StreamingCommand config, ref Object sendobj)
			{
				// Unboxing sendobj throws if it is null or not a StreamingNotify.Parameter, and
				// sender.Host throws for a null sender; each case ends in ErrorGenericElse.
				try
				{
                    // The struct copies every value from the existing notification except
                    // cmdRequester, which becomes the sender's host; boxing it again replaces
                    // sendobj.
                    StreamingNotify.Parameter chgonereq;
                    chgonereq.type = ((StreamingNotify.Parameter)sendobj).type;
                    chgonereq.cmdParam = ((StreamingNotify.Parameter)sendobj).cmdParam;
                    chgonereq.result = ((StreamingNotify.Parameter)sendobj).result;
                    chgonereq.cmdRequester = sender.Host;
                    chgonereq.host = ((StreamingNotify.Parameter)sendobj).host;
                    chgonereq.vpu = ((StreamingNotify.Parameter)sendobj).vpu;
                    chgonereq.hdIndo = ((StreamingNotify.Parameter)sendobj).hdIndo;
                    chgonereq.obj = ((StreamingNotify.Parameter)sendobj).obj;
					sendobj = chgonereq;
					return BesErrorID.ErrorSuccess;
				}
				catch (Exception Ex)
				{
					BesOutputLog.OutputStreamingEventLog(
						BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
				}
				return BesErrorID.ErrorGenericElse;
			}

            /// <summary>
			/// ターゲット情報を設定する要求かを調べる
			/// </summary>
			/// <param name="type">コマンド</param>
			/// <returns>ターゲット情報を設定する要求:true、ターゲット情報を設定しない要求:false</returns>
			protected bool IsSetTargetInfo(StreamingCmndType type)
			{
				// Returns false for the same 26 Get types that IsSetRequesterInfo lists and true
				// for every other type, so SetTargetInfo runs for Set, zoom, focus, recording and
				// any unlisted type.
				switch (type)
				{
					case StreamingCmndType.GetBacklight:
					case StreamingCmndType.GetIR:
					case StreamingCmndType.GetAutoExposure:
					case StreamingCmndType.GetCamSelect:
					case StreamingCmndType.GetAudioSelect:
					case StreamingCmndType.GetBitrate:
					case StreamingCmndType.GetResolution:
					case StreamingCmndType.GetFramerate:
					case StreamingCmndType.GetEnableChannel:
					case StreamingCmndType.GetImageEnhance:
					case StreamingCmndType.GetEnableAudioChannel:
					case StreamingCmndType.GetOfficerInfo:
					case StreamingCmndType.GetSpdUnit:
					case StreamingCmndType.GetOperationUser:
					case StreamingCmndType.GetTargetStatus:
					case StreamingCmndType.GetTargetLocale:
					case StreamingCmndType.GetGPI:
					case StreamingCmndType.GetRadarGun:
					case StreamingCmndType.GetGPIConfig:
					case StreamingCmndType.GetGPSConfig:
					case StreamingCmndType.GetRadarGunConfig:
					case StreamingCmndType.GetCameraMode:
					case StreamingCmndType.GetRecordingChannel:
					case StreamingCmndType.GetStreamingConfig:
					case StreamingCmndType.GetAudioMute:
                    case StreamingCmndType.GetCamConnectState:
						return false;
				}
				return true;
			}

			/// <summary>
			/// ターゲット情報を設定
			/// </summary>
			/// <param name="sender">要求元</param>
			/// <param name="cmd">コマンド</param>
			/// <param name="sendobj">送信するオブジェクト</param>
			/// <returns>inBESに返す値</returns>
			protected BesErrorID SetTargetInfo(ITcpCom sender, StreamingCommand cmd, ref Object sendobj)
			{
				try
				{
					// A missing target or guest, or a null sender, throws inside the try and ends
					// in ErrorGenericElse.
					TargetElement tgt = config.targetList.GetTarget(cmd.config.host);
					RequestElement req = tgt.GetGuest(sender.Host);

                    bool? level = null;
					int userid = 0;
					string usernum = null;
					// The guest's lock is taken and released on its own, before the target's lock
					// is taken.
					lock (req)
					{
						userid = req.UserID;
						usernum = req.UserNumber;
					}
					// Target fields are written under the same lock GetTargetInfo reads them with.
					lock (tgt)
					{
						switch (cmd.config.type)
						{
							case StreamingCmndType.SetCamSelect:
                                // NoSignal is read after UpdateCameraConnectStatus, following the
                                // new VideoChannel, and is kept in level for use once the lock is
                                // released.
                                tgt.VideoChannel = ((StreamingCommand.ParamSetCameraSelect)cmd.config.cmdParam).channel;
                                tgt.UpdateCameraConnectStatus();
                                level = tgt.NoSignal;

                                StreamingNotify.ParamCameraSelect chgcam = new StreamingNotify.ParamCameraSelect();
                                // The channel comes from the notification already in sendobj,
                                // which must carry a ParamCameraSelect, while main compares the
                                // new VideoChannel with VideoMainChannel; the result replaces
                                // sendobj as a ChgCameraSelect.
                                chgcam.channel = ((StreamingNotify.ParamCameraSelect)((StreamingNotify.Parameter)sendobj).cmdParam).channel;
                                chgcam.main = (tgt.VideoChannel == tgt.VideoMainChannel);

                                StreamingNotify.Parameter chgonecam = new StreamingNotify.Parameter();
                                chgonecam.type = StreamingCmndType.ChgCameraSelect;
                                chgonecam.cmdParam = chgcam;
                                sendobj = chgonecam;
                                break;
							case StreamingCmndType.SetAudioSelect:
                                // The remaining Set cases only store the new value and leave
                                // sendobj unchanged.
                                tgt.AudioChannel = ((StreamingCommand.ParamSetAudioSelect)cmd.config.cmdParam).channel;
								break;
							case StreamingCmndType.SetBitrate:
                                tgt.Bitrate = ((StreamingCommand.ParamSetBitrate)cmd.config.cmdParam).rate;
								break;
							case StreamingCmndType.SetFramerate:
                                tgt.Framerate = ((StreamingCommand.ParamSetFrameRate)cmd.config.cmdParam).rate;
								break;
							case StreamingCmndType.SetResolution:
                                tgt.Resolution = ((StreamingCommand.ParamSetResolution)cmd.config.cmdParam).rslt;
								break;
							// These types store nothing and pass through with sendobj unchanged;
							// any type not listed throws.
							case StreamingCmndType.ZoomIn:
							case StreamingCmndType.ZoomOut:
							case StreamingCmndType.ZoomStop:
							case StreamingCmndType.AutoZoom:
							case StreamingCmndType.SetBacklight:
							case StreamingCmndType.SetIR:
							case StreamingCmndType.SetAutoExposure:
							case StreamingCmndType.NearFocus:
							case StreamingCmndType.FarFocus:
							case StreamingCmndType.FocusStop:
							case StreamingCmndType.AutoFocus:
							case StreamingCmndType.SetImageEnhance:
							case StreamingCmndType.SetCameraMode:
							case StreamingCmndType.StartRec:
							case StreamingCmndType.StopRec:
								break;
							default:
								throw new Exception("Unsupport command type. / " + cmd.config.type.ToString());
						}
					}

					// 無信号かどうか設定されたら通知する
					if (level != null)
					{
                        // Called after the target's lock is released; only SetCamSelect assigns
                        // level, so other commands never reach this call.
                        config.timerProc.NoSignal(cmd.config.host, (bool)level);
					}

					return BesErrorID.ErrorSuccess;
				}
				catch (Exception Ex)
				{
					BesOutputLog.OutputStreamingEventLog(
						BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", Ex.Message), false);
				}
				return BesErrorID.ErrorGenericElse;
			}
        }
    }
}
