/*
 * Queries and commands sent to a streaming VPU device through ctrl and VPUControl, plus the
 * start-up sequence that brings the device into live streaming. Most query methods check the first
 * element of the returned object array for a failure code, turn the payload into a
 * StreamingNotify.Parameter and store it in this.param.notifyData, so the outcome reaches the
 * caller through that shared field and not through the BesErrorID. VPUInitialize must run first:
 * it switches the device to live mode, caches hardware and stream settings in hdInfo and in the
 * target entry for ipaddress, then starts live streaming. GetRecordingChannel and
 * GetCamConnectState later read that cached target entry back.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;

//------------------------------------------------------------
// BESStreamingServer
//------------------------------------------------------------
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// ストリーミングサーバクラス(リフレクション用)
	/// </summary>
	internal partial class StreamingServer : BesDisposable, IStreamingServer
	{
		/// <summary>
		/// ストリーミングサーバ情報
		/// </summary>
		protected partial class StreamingVPU : StreamingObjectBase
		{
			/// <summary>
			/// FESDKクラス
			/// </summary>
			protected partial class FEObject : IDisposable
			{
				//GPI状態取得
				protected BesErrorID GetGPI()
				{
					// ret holds the device result code so that it can be put into the exception
					// message; it has no other use after the method fails.
					ResultCode ret = ResultCode.Success;
					try
					{
						// （火災対応）機器信号出力
						string evcommand = null;
						// Create SMA XML text.
						if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.GetGPI, null, true, out evcommand)))
						{
							// If failed, throw exception.
							throw new Exception("Cannot create evcommand. / " + StreamingCmndType.GetGPI);	//ローカライズ対象外
						}

						// Request command.
						object[] result = (object[])ctrl.ExtendCommand((int)ExtendCommandType.SendRequest, evcommand);
						// Any nonzero code in result[0] counts as a failure; the payload starts at
						// index 1, and the state strings used below sit at indexes 2 to 4.
						if ((ret = (ResultCode)result[0]) != 0)
						{
							// If failed, throw exception.
							throw new Exception("Cannot get gpi. / " + (int)ret);	//ローカライズ対象外
						}
						// 機器信号出力受理
						bool[] valueGPI = null;
						// Newer devices report the VPU ports and the recorder ports as two
						// strings, at indexes 2 and 4, which are joined into a single array.
						// Version 3 and older devices send one string at index 3.
						if (VpuType.VPU_TYPE_VERSION3 < VPUControl.GetVpuVersion())
						{
							// The array holds one flag per character of both strings; for example,
							// "10" and "011" give five ports.
							valueGPI = new bool[((string)result[2]).Length + ((string)result[4]).Length];
							// VPU + レコーダー
							for (int i = 0; i < ((string)result[2]).Length; i++)
							{
								// Only the character '0' reads as false, and any other character
								// reads as true, so "10" gives [true, false].
								valueGPI[i] = ('0' == ((string)result[2])[i]) ? false : true;
							}
							// The second loop continues right after the VPU ports and shifts its
							// read index back by the first string's length, so "10" + "011" gives
							// [true, false, false, true, true].
							for (int i = ((string)result[2]).Length; i < ((string)result[2]).Length + ((string)result[4]).Length; i++)
							{
								valueGPI[i] = ('0' == ((string)result[4])[i - ((string)result[2]).Length]) ? false : true;
							}
						}
						else
						{
							// Older devices: one flag per character of the single state string at
							// index 3, using the same rule that '0' means false.
							valueGPI = new bool[((string)result[3]).Length];
							for (int i = 0; i < ((string)result[3]).Length; i++)
							{
								valueGPI[i] = ('0' == ((string)result[3])[i]) ? false : true;
							}
						}
						
						// The flags are published as a ChgGPI notification, so a GPI read reaches
						// the caller in the same form as a GPI change.
						StreamingNotify.ParamGPI param = new StreamingNotify.ParamGPI();
						param.port = valueGPI;
						StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
						notifyData.type = StreamingCmndType.ChgGPI;
						notifyData.cmdParam = param;
						// Assigning notifyData replaces any notification left by an earlier
						// command on the same param object.
						this.param.notifyData = notifyData;
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						// Every failure in the method, whether command creation, a failed request
						// or a bad cast of the result array, ends up here as
						// ErrorStreamingCommand, and notifyData is left as it was.
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				//GPI名称取得
				protected BesErrorID GetGPIConfig()
				{
					ResultCode ret = ResultCode.Success;
					try
					{
						// No command text is built here; the extended command takes no argument
						// and returns the GPI configuration object in result[1].
						object[] result = (object[])ctrl.ExtendCommand((int)ExtendCommandType.GetGPIConfig, null);
						if ((ret = (ResultCode)result[0]) != 0)
						{
							// If failed, throw exception.
							throw new Exception("Cannot get gpi name. / " + (int)ret);	//ローカライズ対象外
						}

						StreamingNotify.ParamGPIConfig param = new StreamingNotify.ParamGPIConfig();
						// ConvertFEDataGPIName returns the port names and sets param.enable
						// through its out parameter, both from the same GPIInfo.
						param.namelist = VPUCommand.ConvertFEDataGPIName((GPIInfo)result[1],out param.enable);
						// Action types exist only on devices newer than version 3, where result[1]
						// is cast to GPIInfoVer25. On older devices param.obj keeps its default
						// value.
						if (VpuType.VPU_TYPE_VERSION3 < VPUControl.GetVpuVersion())
						{
							param.obj = VPUCommand.ConvertFEDataGPIActionType((GPIInfoVer25)result[1], param.namelist);
						}
						StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
						notifyData.type = StreamingCmndType.ChgGPIConfig;
						notifyData.cmdParam = param;
						this.param.notifyData = notifyData;
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				//GPS状態取得
				protected BesErrorID GetGPSConfig()
				{
					ResultCode ret = ResultCode.Success;
					try
					{
						// Follows the same pattern as GetGPIConfig: a failure code in result[0]
						// aborts, and a GPSInfo payload in result[1] is converted to a single
						// enable value.
						object[] result = (object[])ctrl.ExtendCommand((int)ExtendCommandType.GetGPSConfig, null);
						if ((ret = (ResultCode)result[0]) != 0)
						{
							// If failed, throw exception.
							throw new Exception("Cannot get gpi name. / " + (int)ret);	//ローカライズ対象外
						}

						StreamingNotify.ParamGPSConfig param = new StreamingNotify.ParamGPSConfig();
						param.enable = VPUCommand.ConvertFEData((GPSInfo)result[1]);
						StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
						notifyData.type = StreamingCmndType.ChgGPSConfig;
						notifyData.cmdParam = param;
						this.param.notifyData = notifyData;
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				//	スピード測定状態取得
				protected BesErrorID GetRadarGunConfig()
				{
					ResultCode ret = ResultCode.Success;
					try
					{
						// The radar gun configuration is read the same way; result[1] must be a
						// RadarGunInfo, otherwise the cast throws and the method returns
						// ErrorStreamingCommand.
						object[] result = (object[])ctrl.ExtendCommand((int)ExtendCommandType.GetRadarGunConfig, null);
						if ((ret = (ResultCode)result[0]) != 0)
						{
							// If failed, throw exception.
							throw new Exception("Cannot get gpi name. / " + (int)ret);	//ローカライズ対象外
						}

						StreamingNotify.ParamRadarGunConfig param = new StreamingNotify.ParamRadarGunConfig();
						param.enable = VPUCommand.ConvertFEData((RadarGunInfo)result[1]);
						StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
						notifyData.type = StreamingCmndType.ChgRadarGunConfig;
						notifyData.cmdParam = param;
						this.param.notifyData = notifyData;
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				//	カメラ動作モード取得
				protected BesErrorID GetCameraMode()
				{
					ResultCode ret = ResultCode.Success;
					try
					{
						// The camera mode comes back as a boxed int in result[1] and is passed on
						// unchanged in a ChgCameraMode notification.
						object[] result = (object[])ctrl.ExtendCommand((int)ExtendCommandType.GetCameraMode, null);
						if ((ret = (ResultCode)result[0]) != 0)
						{
							// If failed, throw exception.
							throw new Exception("Cannot get camera mode. / " + (int)ret);	//ローカライズ対象外
						}

						StreamingNotify.ParamCameraMode param = new StreamingNotify.ParamCameraMode();
						param.mode = (int)result[1];
						StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
						notifyData.type = StreamingCmndType.ChgCameraMode;
						notifyData.cmdParam = param;
						this.param.notifyData = notifyData;
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				/// <summary>
				/// Asks the device to change camera mode and leaves no notification. On version 3
				/// and older devices it always returns ErrorStreamingCommand.
				/// </summary>
				protected BesErrorID SetCameraMode()
				{
					try
					{
						// Only devices newer than version 3 expose the live operation interface
						// that this method uses.
						if (VpuType.VPU_TYPE_VERSION3 < VPUControl.GetVpuVersion())
						{
							string evcommand = null;
							// Create SMA XML text.
							if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetCameraMode, null, false, out evcommand)))
							{
								// If failed, throw exception.
								throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetCameraMode);	//ローカライズ対象外
							}

							// Request command.
							ResultCode ret = VPUControl.GetLiveOperationInterface().ChangeMode();
							// A failed ChangeMode call raises an exception, so the caller gets
							// ErrorStreamingCommand instead of a notification.
							if (ResultCode.Success != ret)
							{
								// If failed, throw exception.
								throw new Exception("Cannot request command.");	//ローカライズ対象外
							}
						}
						else
						{
							throw new Exception("Not supported in this version.");	//ローカライズ対象外
						}
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}



				/// <summary>
				/// 録画チャンネル状況取得
				/// </summary>
				/// <returns></returns>
				protected BesErrorID GetRecordingChannel()
				{
					try
					{
						// Nothing is requested from the device; the channel status comes from the
						// target entry kept for this device's ipaddress, which VPUInitialize
						// fills. A missing entry makes target null, and the access below then
						// throws into the catch block.
						TargetElement target = this.targetList.GetTarget(this.ipaddress);
						StreamingNotify.ParamRecordingChannel param = new StreamingNotify.ParamRecordingChannel();
						param.camStatus = target.CamRecordingChannel;
						param.audioStatus = target.AudioRecordingChannel;
						param.camAudioStatus = target.CamAudioRecordingChannel;
						StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
						notifyData.type = StreamingCmndType.ChgRecordingChannel;
						notifyData.cmdParam = param;
						this.param.notifyData = notifyData;
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				/// <summary>
				/// Starts recording on the channel named in this.param.cmdParam. When the device
				/// refuses, the method reports the refusal as a FailedStartRec notification and
				/// still returns ErrorSuccess.
				/// </summary>
				protected BesErrorID StartRec()
				{
					try
					{
						if (VpuType.VPU_TYPE_VERSION3 < VPUControl.GetVpuVersion())
						{
							// cmdParam must be a StreamingCommand.ParamStartRec; any other type
							// makes the cast throw, and the method returns ErrorStreamingCommand.
							StreamingCommand.ParamStartRec p = (StreamingCommand.ParamStartRec)this.param.cmdParam;
							StrmVideoChannel ch = p.channel;
							ResultCode ret = ResultCode.Success;
							ret = VPUControl.GetLiveOperationInterface().StartRecordByStreaming(VPUCommand.ConvertFEData(ch));
							// A refusal from the device counts as a normal outcome here, not an
							// error: the caller sees success together with the FailedStartRec
							// notification.
							if (ResultCode.Success != ret)
							{
								StreamingNotify.ParamFailedStartRec param = new StreamingNotify.ParamFailedStartRec();
								StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
								notifyData.type = StreamingCmndType.FailedStartRec;
								notifyData.cmdParam = param;
								this.param.notifyData = notifyData;
								return BesErrorID.ErrorSuccess;
							}
						}
						else
						{
							throw new Exception("Not supported in this version.");	//ローカライズ対象外
						}
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				protected BesErrorID GetCamConnectState()
				{
					try
					{
						// The connection state comes from the cached target entry, not from the
						// device, so it shows the value last stored there.
						TargetElement target = this.targetList.GetTarget(this.ipaddress);
						StreamingNotify.ParamCamConnectState param = new StreamingNotify.ParamCamConnectState();
						param.connectState = target.CamConnectStatus;
						StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
						notifyData.type = StreamingCmndType.ChgCamConnectState;
						notifyData.cmdParam = param;
						this.param.notifyData = notifyData;
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				/// <summary>
				/// ストリーミング再開
				/// </summary>
				/// <returns>処理結果</returns>
				public BesErrorID RestartStreaming(StrmVideoChannel video, StrmAudioChannel audio, int videoDataPort, int audioDataPort, int metaDataPort)
				{
					try
					{
						// ストリーミング開始要求
						ResultCode ret = ResultCode.Success;
						// ストリーミング通信
						ret = (ResultCode)this.VPUControl.ExtendCommand((int)ExtendCommandType.InitLiveBE, new object[] { this.ipaddress, audioDataPort, videoDataPort, metaDataPort, video, audio });
						// RestartStreaming sends the same InitLiveBE request as VPUInitialize, but
						// uses the caller's channels as they are, without a mode change or any
						// channel filtering. The ports go in the order audio, video, meta.
						if (ResultCode.Success != ret)
						{
							throw new Exception("Cannot start streaming.");	//ローカライズ対象外
						}
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}

				/// <summary>
				/// システム名称を取得する。
				/// </summary>
				/// <returns></returns>
				protected string GetSystemName()
				{
					// manager is declared outside the try block so that the finally block can
					// dispose it on every path, including early returns.
					ISettingsManager manager = null;
					try
					{
						// 設定管理クラスを取得
						manager = CreateBaseInstance.CreateSettingsManager(true);
						// サーバネットワーク情報を取得
						ServerNetworkSetting networkSetting;
						DBErrorInfo errorInfo;
						// GetServerNetworkSetting reports failure through its return value, and
						// this turns it into an exception, which the bare catch block maps to
						// null.
						if (!BesErrorUtl.IsSuccess(manager.GetServerNetworkSetting(out networkSetting, out errorInfo)))
						{
							// If failed, throw exception.
							throw new Exception("Cannot get server network information.");	//ローカライズ対象外
						}
						// An unset office name comes back as an empty string, so a null result
						// means only that the lookup itself failed.
						if (networkSetting.officeName == null)
						{
							return "";
						}
						return networkSetting.officeName;
					}
					catch
					{
						// All failures, including a failure to create the settings manager, return
						// null with no log entry.
						return null;
					}
					finally
					{
						// manager is disposed whether the method returned a name, an empty string
						// or null.
						if (manager != null)
						{
							manager.Dispose();
							manager = null;
						}
					}
				}
	
				/// <summary>
				/// This mirrors StartRec: a refused stop produces a FailedStopRec notification and
				/// still returns ErrorSuccess, while devices at version 3 or older get
				/// ErrorStreamingCommand.
				/// </summary>
				protected BesErrorID StopRec()
				{
					try
					{
						if (VpuType.VPU_TYPE_VERSION3 < VPUControl.GetVpuVersion())
						{
							ResultCode ret = ResultCode.Success;
							ret = VPUControl.GetLiveOperationInterface().StopRecordByStreaming();
							if (ResultCode.Success != ret)
							{
								StreamingNotify.ParamFailedStopRec param = new StreamingNotify.ParamFailedStopRec();
								StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
								notifyData.type = StreamingCmndType.FailedStopRec;
								notifyData.cmdParam = param;
								this.param.notifyData = notifyData;
								return BesErrorID.ErrorSuccess;
							}
						}
						else
						{
							throw new Exception("Not supported in this version.");	//ローカライズ対象外
						}

						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						return BesErrorID.ErrorStreamingCommand;
					}
				}
				#region VPU起動処理

				/// <summary>
				/// ストリーミング開始
				/// </summary>
				/// <param name="videoDataPort"></param>
				/// <param name="audioDataPort"></param>
				/// <param name="metaDataPort"></param>
				/// <returns></returns>
				public BesErrorID VPUInitialize(int videoDataPort, int audioDataPort, int metaDataPort, StrmBitrate initBitrate, StrmResolution initResolution, StrmFramerate initFramerate, out InitResult result)
				{
					// result is created before the try block, so the caller always gets an
					// InitResult, even a partly filled one, when initialization fails.
					result = new InitResult();
					BesErrorID err = BesErrorID.ErrorSuccess;
					try
					{
						// The whole start-up runs under lockObj, so the mode change, the settings
						// reads and the stream start are not interleaved with another call that
						// takes the same lock.
						lock (this.lockObj)
						{
							ResultCode ret = ResultCode.Success;

							// VPUをライブモードに変更する
							ret = VPUControl.ChangeMode(InternalMode.LIVE_MODE);
							// When the first switch to live mode fails, the current mode decides
							// what happens next: disconnect and special mode both abort, archive
							// mode goes on without a retry, and any other mode gets one more
							// attempt.
							if (ret != ResultCode.Success)
							{
								// In disconnect mode err is still success at this point, so the
								// catch block returns ErrorStreamingError.
								if (InternalMode.DISCONNECT_MODE == VPUControl.GetMode())
								{
									throw new Exception("Cannot change live mode. /" + (int)ret);	//ローカライズ対象外
								}
								// Admin mode.
								if (InternalMode.MODE_SPECIAL == VPUControl.GetMode())
								{
									// Change error code.
									err = BesErrorID.ErrorStreamingAdminMode;
									// err was set to ErrorStreamingAdminMode just above, and the
									// catch block keeps any non-success err, so the caller can
									// tell admin mode apart from other failures.
									throw new Exception("Cannot change live mode. /" + (int)ret);	//ローカライズ対象外
								}
								// In archive mode the failed change is accepted and start-up goes
								// on; in every other remaining mode the change is tried exactly
								// once more.
								if (InternalMode.ARCHIVE_MODE != VPUControl.GetMode())
								{
									ret = VPUControl.ChangeMode(InternalMode.LIVE_MODE);
									if (ret != ResultCode.Success)
									{
										throw new Exception("Cannot change live mode. /" + (int)ret);	//ローカライズ対象外
									}
								}
							}

							// ハードウェア情報を取得
							lock (this.lockHdInfo)
							{
								Lorvolin.PRIVATRA.ICV.FESDK.SystemInfo systeminfo;
								// hdInfo is filled under lockHdInfo, so other code that takes the
								// same lock does not see a half-updated record.
								ret = VPUControl.GetConfigInterface().GetSystemInfo(out systeminfo);
								if (ResultCode.Success != ret)
								{
									throw new Exception("VPU Configuration : Error get system info.");
								}

								//v4であれば
								if (VpuType.VPU_TYPE_VERSION4 == VPUControl.GetVpuVersion())
								{
									//バージョン6.0以上
									if (UtilFunc.checkVPUVersion(systeminfo.RecorderVersion, 6, 0, 0))
									{
										// A version 4 device with recorder firmware 6.0.0 or later
										// is reported as "4.0"; with older firmware it is reported
										// as "2.5".
										this.hdInfo.version = new string('4',1) + "." + new string('0',1);
									}
									//バージョン6.0未満
									else
									{
										this.hdInfo.version = new string('2',1) + "." + new string('5',1);
									}
								}
								else if (VpuType.VPU_TYPE_VERSION3 == VPUControl.GetVpuVersion())
								{
									// Version 3 devices are reported as "2.0"; any other type gets
									// "unknown".
									this.hdInfo.version = new string('2', 1) + "." + new string('0', 1);
								}
								else
								{
									this.hdInfo.version = "unknown";
								}

								hdInfo.modelname = systeminfo.RecorderModelName;
								hdInfo.serialNo = systeminfo.RecorderSerialNumber;
								hdInfo.macaddress = systeminfo.RecorderMACAddress1;
								hdInfo.macaddress2 = systeminfo.RecorderMACAddress2;
								hdInfo.recorderVersion = systeminfo.RecorderVersion;
								hdInfo.microconVersion = systeminfo.MicrocontrollerVersion;
								hdInfo.ctrlpanelVersion = systeminfo.ControlPanelVersion;
								hdInfo.sdctrlVersion = systeminfo.SDControllerVersion;
								hdInfo.biosCreateDate = systeminfo.BIOSCreationDate;
								hdInfo.ipaddress = this.ipaddress;
								// Camera hardware details exist only on a SystemInfoVer25. For
								// other system info types, cameraHardwareInfo keeps whatever value
								// it had before.
								SystemInfoVer25 ver2_5 = systeminfo as SystemInfoVer25;
								if (ver2_5 != null)
								{
									// The array is sized from the device's camera list, and only
									// the model of each camera is copied into it.
									hdInfo.cameraHardwareInfo = new CameraHardwareInfoNT[ver2_5.CameraHardwareInfo.Length];
									for (int i = 0; i < hdInfo.cameraHardwareInfo.Length; i++)
									{
										hdInfo.cameraHardwareInfo[i].cameraModel = ver2_5.CameraHardwareInfo[i].cameraModel;
									}
								}
							}
							//ウエアラブルマイク
							UpdateOfficerInfo();

							// 初期せてい値の更新
							vpuCommand.defBitrate = initBitrate;
							vpuCommand.defResolution = initResolution;
							vpuCommand.defFramerate = initFramerate;

							// First bitrate check.
							if (!BesErrorUtl.IsSuccess(StrmInitSetting(ref result)))
							{
								throw new Exception("Cannot set init information.");	//ローカライズ対象外
							}

							// These run after StrmInitSetting has succeeded, so a failed settings
							// read stops start-up before them.
							this.SetZoomNotifyCycle();

							this.SetDebugCommand();
							
							// ふたOPEN？
							if (!BesErrorUtl.IsSuccess(err = CheckLidOpen()))
							{
								// If failed, throw exception.
								throw new Exception("Error check lid open.");	//ローカライズ対象外
							}
							// Finish Action?
							if (this.finish)
							{
								// If failed, throw exception.
								throw new Exception("Request stop streaming already.");	//ローカライズ対象外
							}

							// The target entry itself serves as the lock, and every cached stream
							// setting from result is copied into it in one block, so other holders
							// of that lock see all the new values together.
							lock (this.targetList.GetTarget(ipaddress))
							{
								//Get port numbers.
								targetList.GetTarget(ipaddress).VideoPort = videoDataPort;
								targetList.GetTarget(ipaddress).AudioPort = audioDataPort;
								targetList.GetTarget(ipaddress).MetaPort = metaDataPort;

								//ビットレート
								targetList.GetTarget(ipaddress).Bitrate = result.bitrate;
								//フレームレート
								targetList.GetTarget(ipaddress).Framerate = result.framerate;
								//解像度
								targetList.GetTarget(ipaddress).Resolution = result.rslt;
								//配信映像
								targetList.GetTarget(ipaddress).VideoChannel = result.vch;
								//配信音声
								targetList.GetTarget(ipaddress).AudioChannel = result.ach;
								targetList.GetTarget(ipaddress).CamConfig = result.camConfig;
								targetList.GetTarget(ipaddress).CamStrmConfig = result.camStrmConfig;
								targetList.GetTarget(ipaddress).AudioConfig = result.audioConfig;
								targetList.GetTarget(ipaddress).AudioStrmConfig = result.audioStrmConfig;
								targetList.GetTarget(ipaddress).CamAudioConfig = result.camAudioConfig;
								targetList.GetTarget(ipaddress).CamAudioStrmConfig = result.camAudioStrmConfig;
								targetList.GetTarget(ipaddress).AudioMuteStatus = result.audioMuteStatus;
								targetList.GetTarget(ipaddress).CamAudioMuteStatus = result.camAudioMuteStatus;
								targetList.GetTarget(ipaddress).CamRecordingChannel = result.camRecordingChannel;
								targetList.GetTarget(ipaddress).AudioRecordingChannel = result.audioRecordingChannel;
								targetList.GetTarget(ipaddress).CamAudioRecordingChannel = result.camAudioRecordingChannel;
								targetList.GetTarget(ipaddress).CamConnectStatus = result.camConnectStatus;
								targetList.GetTarget(ipaddress).LoginInfoXML = result.loginInfoXML;
								targetList.GetTarget(ipaddress).StreamSettingsXML = result.streamSettingsXML;
								targetList.GetTarget(ipaddress).TriggerSettingsXML = result.triggerSettingsXML;
								targetList.GetTarget(ipaddress).SpeedTriggerSettingsXML = result.speedTriggerSettingsXML;
								targetList.GetTarget(ipaddress).TimeSettingsXML = result.timeSettingsXML;
								targetList.GetTarget(ipaddress).DeviceInformationXML = result.deviceInformationXML;
								targetList.GetTarget(ipaddress).CameraIROperation = result.cameraIROperation;
								targetList.GetTarget(ipaddress).NightEye = result.nightEye;
								targetList.GetTarget(ipaddress).SuperDynamic = result.superDynamic;
								targetList.GetTarget(ipaddress).ParamInitViewData = result.paramStreamInitData;
								// hdInfo is stored by reference, so later changes to hdInfo will
								// also appear through this target entry.
								targetList.GetTarget(ipaddress).HardwareInfomation = hdInfo;
							}

							// These copies start as the requested channels and may be narrowed
							// below; the target entry keeps the requested ones in VideoChannel and
							// AudioChannel.
							StrmVideoChannel resultVch = result.vch;
							StrmAudioChannel resultAch = result.ach;
							
							// APIバージョン2.5以上であれば以下の処理が可能
							if (VpuType.VPU_TYPE_VERSION4 <= this.VPUControl.GetVpuVersion()) {
								
								lock (this.targetList.GetTarget(ipaddress))
								{
									// On version 4 and later devices vpuCommand is cast to
									// VPUCommandMk25; a channel that the cached configuration does
									// not enable for streaming is replaced with Nothing.
									if (!((VPUCommandMk25)vpuCommand).IsStreamingEnabledVideoChannel(this.targetList.GetTarget(this.ipaddress), resultVch))
									{
										resultVch = StrmVideoChannel.Nothing;
									}
									if (!((VPUCommandMk25)vpuCommand).IsStreamingEnabledAudioChannel(this.targetList.GetTarget(this.ipaddress), resultAch))
									{
										resultAch = StrmAudioChannel.Nothing;
									}
									// The channels actually sent to the device are stored apart
									// from the requested ones, so both values can be read back
									// from the target entry.
									targetList.GetTarget(ipaddress).VideoChannelForVPU = resultVch;
									targetList.GetTarget(ipaddress).AudioChannelForVPU = resultAch;
								}
							}

							// Live streaming starts with the possibly narrowed channels, passing
							// ipaddress and then the audio, video and meta ports in that order.
							ret = (ResultCode)this.VPUControl.ExtendCommand((int)ExtendCommandType.InitLiveBE, new object[] { this.ipaddress, audioDataPort, videoDataPort, metaDataPort, resultVch, resultAch });

							if (ResultCode.Success != ret)
							{
								throw new Exception("Cannot start streaming.");	//ローカライズ対象外
							}

							// IProのタイムアウト時間を設定する
							if (wireless != null)
							{
								// Timeouts are set only when wireless holds a value; timeoutValue
								// comes to 30 * 1000 = 30000 and is sent as the string "30000".
								int timeoutValue = ((bool)wireless) ? (30 * 1000) : (30 * 1000);
								// A failure to set this timeout is only logged and does not abort
								// start-up, because streaming has already started.
								ret = (ResultCode)this.VPUControl.ExtendCommand(16385, new object[] { "RecvTimeout", timeoutValue.ToString() });
								if (ResultCode.Success != ret)
								{
									// Log.
									BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Cannot set receive timeout."), false);	//ローカライズ対象外
								}
								else
								{
									BesOutputLog.OutputStreamingEventLog("Set receive timeout. / " + timeoutValue, true);	//ローカライズ対象外
								}

								// The alive timeout uses the same value and the same rule that a
								// failure is logged but not fatal.
								ret = (ResultCode)this.VPUControl.ExtendCommand(16384, new object[] { "PIAliveTimeout", timeoutValue.ToString() });
								if (ResultCode.Success != ret)
								{
									// Log.
									BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Cannot set alive timeout."), false);	//ローカライズ対象外
								}
								else
								{
									BesOutputLog.OutputStreamingEventLog("Set alive timeout. / " + timeoutValue, true);	//ローカライズ対象外
								}
							}

							// Initialize.
							this.init = true;
						}
						// init is set to true only when every step above has succeeded; any
						// exception skips that assignment.
						return BesErrorID.ErrorSuccess;
					}
					catch (Exception e)
					{
						//デバッグログ
						BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);	//ローカライズ対象外
						// Success?
						if (BesErrorUtl.IsSuccess(err))
						{
							// Error.
							err = BesErrorID.ErrorStreamingError;
						}
						// Returns ErrorStreamingAdminMode or CheckLidOpen's own error code when
						// one of them was stored in err, and ErrorStreamingError for every other
						// failure.
						return err;
					}
				}
				#endregion

			}
		}
	}
}
