/*
 * Runs the start and stop of streaming for two back-ends nested in StreamingServer. The first
 * sends commands to a front-end over TCP, and the second drives a VPU through an FEObject and
 * records it in the hardware database. Each TCP request is packed as a SendDataPack and sent, then
 * the caller blocks on the connection's UserWaitEvent until the receive side stores the reply in
 * UserObject and signals it; the reply's config.result decides success. The event is reset after
 * every exchange so that a stale signal cannot satisfy the next wait. Failures are logged and
 * turned into BesErrorID results or swallowed, never rethrown.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable,IStreamingServer
    {
        #region サブクラス(実装クラス)

        protected partial class StreamingViaFE : StreamingObjectBase
        {
            /// <summary>
            /// Sends the zoom notify-cycle setting as a direct command on an already connected com
            /// and waits for its reply. Send, timeout and result failures are logged and swallowed,
            /// so the caller gets no failure signal.
            /// </summary>
            protected void SetNotifyCycle(ITcpCom com)
            {
                try
                {
                    string command = this.vpuCommand.GetZoomNotifyCycleCommand(DebugCommand.ZoomNotifyCycle);
                    // An empty or null command sends nothing, but this return still runs the
                    // finally, which resets the event.
                    if (string.IsNullOrEmpty(command)) return;

                    StreamingCommandFE.ParamDirectCommand direct;
                    direct.command = command;

                    StreamingCommandFE.Parameter cmd;
                    cmd.type = StreamingCmndTypeFE.DirectCommand;
                    cmd.cmdParam = direct;
                    cmd.chkState = false;

                    SendDataPack pack = null;
                    pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.Command,new StreamingCommandFE(cmd));

                    var rslt = com.SendData(ref pack, false, null);
                    if (!NTErrorUtl.IsSuccess(rslt))
                    {
                        throw new Exception("Cannot sent object. / " + rslt.ToString());
                    }
                    // The reply arrives on the receive side, which must set UserObject and then
                    // signal UserWaitEvent. If no signal arrives within GetCommandTimeout(), the
                    // exchange is treated as failed.
                    if (!com.UserWaitEvent.WaitOne(this.GetCommandTimeout(), false))
                    {
                        throw new Exception("Replay timeout");
                    }
                    // UserObject holds the latest reply. A reply of another type makes this cast
                    // throw, which is caught and logged like any other failure.
                    if (!BesErrorUtl.IsSuccess((NTErrorID)((StreamingResultFE)com.UserObject).config.result))
                    {
                        throw new Exception("Fail command.");
                    }
                    return;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }
                finally
                {
                    // Resetting on every path, including success and early return, keeps an
                    // earlier Set from releasing the next command's wait.
                    com.UserWaitEvent.Reset();
                }
            }

            /// <summary>
            /// Sends every string in DebugCommand.SendCommandList in order on the same connection,
            /// with one reply wait per command. A null or empty list sends nothing. Each command is
            /// guarded on its own, so a failed one is logged and the rest are still sent.
            /// </summary>
            protected void SetDebugCommand(ITcpCom com)
            {
                try
                {
                    List<string> list = DebugCommand.SendCommandList;
                    if (null == list || 0 >= list.Count) return;

                    for (int i = 0; i < list.Count; i++)
                    {
                        try
                        {
                            string command = list[i];

                            StreamingCommandFE.ParamDirectCommand direct;
                            direct.command = command;

                            StreamingCommandFE.Parameter cmd;
                            cmd.type = StreamingCmndTypeFE.DirectCommand;
                            cmd.cmdParam = direct;
                            cmd.chkState = false;

                            SendDataPack pack = null;
                            pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.Command, new StreamingCommandFE(cmd));

                            var rslt = com.SendData(ref pack, false, null);
                            if (!NTErrorUtl.IsSuccess(rslt))
                            {
                                throw new Exception("Cannot sent object. / " + rslt.ToString());
                            }
                            if (!com.UserWaitEvent.WaitOne(this.GetCommandTimeout(), false))
                            {
                                throw new Exception("Replay timeout");
                            }
                            if (!BesErrorUtl.IsSuccess((NTErrorID)((StreamingResultFE)com.UserObject).config.result))
                            {
                                throw new Exception("Fail command.");
                            }

                            // The success log is written only after the reply's result has been
                            // checked.
                            BesOutputLog.OutputStreamingEventLog("Send debug command. / " + list[i], true);
                        }
                        catch (Exception)
                        {
                            BesOutputLog.OutputStreamingEventLog("Cannot send debug command. / " + list[i], false);
                        }
                        finally
                        {
                            // The event is reset per iteration so that each command waits for its
                            // own reply.
                            com.UserWaitEvent.Reset();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }
            }

            /// <summary>
            /// Opens a dedicated TCP connection to the front-end command port only for the close
            /// request, sends CloseStreamingFE asking for a reply, and waits for it. It returns
            /// ErrorSuccess only when the reply's result succeeds. A reply timeout gives
            /// ErrorStreamingTimeOut and any other failure gives ErrorStreamingError.
            /// </summary>
            protected override BesErrorID StopStreaming(bool reply)
            {
                ITcpCom tcpCom = null;
                // Holds the error code the catch returns. It stays ErrorSuccess until the timeout
                // path sets it, which lets the catch tell a timeout apart from other failures.
                var resetEvent = BesErrorID.ErrorSuccess;
                try
                {
                    tcpCom = CreateNetworkInstance.CreateTcpCom(this.IPAddress, this.cmdPortFE);
                    // Whether this connection is encrypted is decided per address by
                    // FEEncryptRequiredList.
                    tcpCom.UseEncrypt = FEEncryptRequiredList.IsUseEncrypt(IPAddress);
                    if (!BesErrorUtl.IsSuccess(tcpCom.Connect()))
                    {
                        throw new Exception("Cannot connect with Front-End.");
                    }

                    // Receiving is set up, with the event created, before the close request goes
                    // out, so the reply always finds a handler and an event to signal.
                    tcpCom.BlockReceive = true; //受信でブロック
                    tcpCom.UserWaitEvent = new ManualResetEvent(false); //終了通知用
                    if (!BesErrorUtl.IsSuccess(tcpCom.StartReceive(this.RecieveReturnHandler)))
                    {
                        throw new Exception("Connect error for streaming.");
                    }

                    CloseStreamingFE.Parameter cmd;
                    cmd.reply = true;
                    SendDataPack pack = null;
                    pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.Close, new CloseStreamingFE(cmd));
                    var rslt = tcpCom.SendData(ref pack, false, null);
                    if (!NTErrorUtl.IsSuccess(rslt))
                    {
                        throw new Exception("Cannot sent object." + rslt.ToString());
                    }

                    // This wait is released by RecieveReturnHandler once it has stored the reply.
                    if (!tcpCom.UserWaitEvent.WaitOne(this.GetCommandTimeout(), false))
                    {
                        resetEvent = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Replay timeout");
                    }

                    if (!BesErrorUtl.IsSuccess((NTErrorID)((StreamingResultFE)tcpCom.UserObject).config.result))
                    {
                        throw new Exception("Fail command.");
                    }
                    return BesErrorID.ErrorSuccess;

                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    // A timeout code set before the throw is kept, and every other failure is
                    // mapped to ErrorStreamingError.
                    if (BesErrorUtl.IsSuccess(resetEvent))
                    {
                        resetEvent = BesErrorID.ErrorStreamingError;
                    }
                    return resetEvent;
                }
                finally
                {
                    // tcpCom is null here only if CreateTcpCom failed. Otherwise the event is
                    // closed and cleared before the connection is closed and disposed, so a late
                    // reply finds no event to Set.
                    if (null != tcpCom)
                    {
                        if (null != tcpCom.UserWaitEvent)
                        {
                            tcpCom.UserWaitEvent.Close();
                            tcpCom.UserWaitEvent = null;
                        }
                        tcpCom.Close();
                        ((IDisposable)tcpCom).Dispose();
                        tcpCom = null;
                    }
                }
            }
            /// <summary>
            /// Receive callback for the connection opened in StopStreaming. It stores the reply
            /// object on the connection before signalling, so the waiting thread sees the new reply
            /// as soon as WaitOne returns. A call with a null sender, args or data pack is ignored,
            /// which leaves the waiter to time out.
            /// </summary>
            protected void RecieveReturnHandler(object sender, ReceiveNetEventArgs e)
            {
                if (null == e || null == e.DataPack || null == sender) return;
                ITcpCom tcpCom = (ITcpCom)sender;
                tcpCom.UserObject = e.DataPack.DataObject;

                if (null != tcpCom.UserWaitEvent) tcpCom.UserWaitEvent.Set();
            }
            /// <summary>
            /// Requests camera models through CommandProc(GetCamModel). When the reply is a string
            /// array of at least 45 items, it builds five entries from every ninth item starting at
            /// index 5 (5, 14, 23, 32, 41). Any other reply, including a shorter array, returns
            /// null.
            /// </summary>
            public CameraHardwareInfo[] GetCameraInfo()
            {
                CameraHardwareInfo[] camInfos = null;

                object config;
                this.CommandProc(StreamingCmndType.GetCamModel, null, out config);

                if (null != config && config is string[])
                {
                    string[] models = config as string[];
                    if (models.Length >= 45)
                    {
                        camInfos = new CameraHardwareInfo[5];
                        camInfos[0].cameraModel = models[5];
                        camInfos[1].cameraModel = models[14];
                        camInfos[2].cameraModel = models[23];
                        camInfos[3].cameraModel = models[32];
                        camInfos[4].cameraModel = models[41];
                    }
                }

                return camInfos;
            }
        }

        protected partial class StreamingVPU : StreamingObjectBase
        {
            /// <summary>
            /// Created in StartStreaming and disposed and nulled in StopStreaming.
            /// HardwareInfomation and RestartStreaming use it without a null check, so they depend
            /// on a started stream.
            /// </summary>
            protected FEObject feobj;
            /// <summary>
            /// ChkState reports this flag as ErrorStreamingLidOpen. It is cleared both when
            /// streaming starts and when it stops.
            /// </summary>
            protected bool lidOpen;

            public StreamingVPU(
                TargetElement target, EventHandler handler)
                : base(target, handler)
            {
                type = ObjType.VPU;
            }

            public HardwareInfo HardwareInfomation
            {
                get
                {
                    return this.feobj.HardwareInfomation;
                }
            }

            /// <summary>
            /// Expects boxed values in fixed slots: an int video port in param[0], an int audio
            /// port in param[1], a string and an int for FEObject in param[2] and param[3], and the
            /// int VPU id in param[4]. A wrong type or a short array throws into the catch. The
            /// steps run in order: DB placeholder, FEObject creation and Init, VPUInitialize with
            /// the target's initial bitrate, resolution and frame rate, the InitSettingComplete
            /// event, then the DB update.
            /// </summary>
            protected override BesErrorID StartStreaming(object[] param)
            {
                int vPort, aPort;

                try
                {
                    vPort = (int)param[0];
                    aPort = (int)param[1];
                    int vpuId = (int)param[4];
                    HardwareInfo tmpInfo = new HardwareInfo("VPUStreaming", null);
                    tmpInfo.ipaddress = this.IPAddress;
                    // A placeholder record keyed only by this IP is written first with
                    // AddProcessFlag 2. If this write fails, the start is aborted before any
                    // device work.
                    DBHardwareManager dbStreammaching = new DBHardwareManager(
                        MachineType.VPUStream, SoftwareID.Nothing, tmpInfo, null);
                    dbStreammaching.AddProcessFlag = 2;
                    if (!dbStreammaching.UpdateOnlyHardwareInfo(null, false))
                    {
                        throw new Exception("Cannot update DB.");
                    }
                    this.lidOpen = false;

                    //FESDKオブジェクト作成
                    this.feobj = new FEObject(
                        this.target.IPAddress,
                        this.NotifyCallback,
                        (string)param[2],
                        (int)param[3],
                        this.target.RecVersion,
                        this.target.TargetList);

                    if (!BesErrorUtl.IsSuccess(this.feobj.Init()))
                    {
                        throw new Exception("Cannot initialize FESDK object.");
                    }

                    FEObject.InitResult rs;
                    BesErrorID result = this.feobj.VPUInitialize(
                        vPort, aPort, vpuId, target.InitBitrate, target.InitResolution,
                        target.InitFramerate, out rs);

                    // connectResult is stored before the check so that the catch returns the
                    // VPUInitialize error itself instead of a generic one.
                    this.connectResult = result;
                    if (!BesErrorUtl.IsSuccess(result))
                    {
                        throw new Exception("Cannot initialize vpu.");
                    }

                    EventHandlerArgs.ParamInitSetting pramInit = new EventHandlerArgs.ParamInitSetting();
                    pramInit.vch = rs.vch;
                    pramInit.vchMain = rs.vchMain;
                    pramInit.ach = rs.ach;
                    pramInit.bitrate = rs.bitrate;
                    pramInit.framerate = rs.framerate;
                    pramInit.rslt = rs.rslt;

                    EventHandlerArgs.Parameter args = new EventHandlerArgs.Parameter();
                    args.type = EventHandlerArgs.EventType.InitSettingComplete;
                    args.ipaddress = this.IPAddress;
                    args.param = pramInit;
                    // The handler runs synchronously on this thread, so an exception it throws
                    // lands in the catch and fails the start.
                    this.handler(this, new EventHandlerArgs(args));

                    DBHardwareManager dbmachine = new DBHardwareManager(MachineType.VPUStream, SoftwareID.Nothing, this.HardwareInfomation, null);
                    dbmachine.AddProcessFlag = 2;
                    // The result of this second update is ignored; only the first DB write can
                    // fail the start.
                    dbmachine.UpdateOnlyHardwareInfo(null, false);
                    // Setting dbClear to 1 makes StopStreaming roll the record back through the
                    // flag update.
                    this.dbClear = 1;
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    // When the failure did not come from VPUInitialize, connectResult may still
                    // read success, so it is forced to ErrorStreamingError. An error from
                    // VPUInitialize is kept as it is.
                    if (BesErrorUtl.IsSuccess(this.connectResult))
                    {
                        this.connectResult = BesErrorID.ErrorStreamingError;
                    }
                    // dbClear becomes 1 only as the last step before success, so this cleanup acts
                    // on the value left from before this call. A value of 1 rewrites the record
                    // with AddProcessFlag 1 and DeleteProcessFlag 2, and a value of 2 clears the
                    // machine info for this IP. Cleanup errors are ignored so that the original
                    // error is still returned.
                    if (1 == this.dbClear)
                    {
                        try
                        {
                            HardwareInfo tmpInfo = new HardwareInfo("VPUStreaming", null);
                            tmpInfo.ipaddress = this.IPAddress;
                            DBHardwareManager dbStreammaching = new DBHardwareManager(
                                MachineType.VPUStream, SoftwareID.Nothing, tmpInfo, null);
                            dbStreammaching.AddProcessFlag = 1;
                            dbStreammaching.DeleteProcessFlag = 2;
                            dbStreammaching.UpdateOnlyHardwareInfo(null, false);
                        }
                        catch
                        {
                        }
                    }
                    else if (2 == this.dbClear)
                    {
                        try
                        {
                            DBHardwareManager.ClearMachineInfo(MachineType.VPUStream, this.IPAddress);
                        }
                        catch
                        {
                        }
                    }
                    return this.connectResult;
                }
            }
            /// <summary>
            /// Rolls back the DB record according to dbClear, in the same way as the StartStreaming
            /// failure path and ignoring DB errors, then exits and disposes the FEObject. Only a
            /// failure in VPUExit or Dispose reaches the catch, which returns ErrorGenericElse.
            /// </summary>
            protected override BesErrorID StopStreaming(bool reply)
            {
                try
                {
                    if (1 == this.dbClear)
                    {
                        try
                        {
                            HardwareInfo tmpInfo = new HardwareInfo("VPUStreaming", null);
                            tmpInfo.ipaddress = this.IPAddress;
                            DBHardwareManager dbStreammaching = new DBHardwareManager(
                                MachineType.VPUStream, SoftwareID.Nothing, tmpInfo, null);
                            dbStreammaching.AddProcessFlag = 1;
                            dbStreammaching.DeleteProcessFlag = 2;
                            dbStreammaching.UpdateOnlyHardwareInfo(null, false);

                            BesOutputLog.OutputStreamingEventLog("Update machine information flag. / " + this.IPAddress, true);
                        }
                        catch
                        {
                        }
                    }
                    else if (2 == this.dbClear)
                    {
                        try
                        {
                            DBHardwareManager.ClearMachineInfo(MachineType.VPUStream, this.IPAddress);

                            BesOutputLog.OutputStreamingEventLog("Clear machine information. / " + this.IPAddress, true);
                        }
                        catch
                        {
                        }
                    }
                    // The null check makes a repeated stop, or a stop after a start that never
                    // created the FEObject, skip device shutdown.
                    if (null != this.feobj)
                    {
                        feobj.VPUExit();
                        feobj.Dispose();
                        feobj = null;
                        this.lidOpen = false;
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    //以降の処理が出来ないと失敗扱い
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// Forwards to the FEObject. It needs a started stream, because feobj is null before
            /// StartStreaming and after StopStreaming.
            /// </summary>
            public override BesErrorID RestartStreaming(
                StrmVideoChannel video, StrmAudioChannel audio,
                int videoDataPort, int audioDataPort, int metaDataPort)
            {
                return feobj.RestartStreaming(video, audio, videoDataPort, audioDataPort, metaDataPort);
            }
            /// <summary>
            /// Lid-open takes precedence over every other check. An FEObject whose Finalize flag is
            /// set means a stop was already requested, which is logged and reported as an error.
            /// With no FEObject at all, the state is reported as success.
            /// </summary>
            public override BesErrorID ChkState()
            {
                if (this.lidOpen)
                {
                    return BesErrorID.ErrorStreamingLidOpen;
                }
                if (null != this.feobj)
                {
                    if (this.feobj.Finalize)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Request stop streaming already."), false);
                        return BesErrorID.ErrorStreamingError;
                    }
                }
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// AsyncCallback for a delegate BeginInvoke, where AsyncState must be the EventHandler
            /// that was begun. EndInvoke completes the call and rethrows any exception from the
            /// handler, which is swallowed here.
            /// </summary>
            protected void EndNotifyCallback(IAsyncResult ar)
            {
                try
                {
                    ((EventHandler)ar.AsyncState).EndInvoke(ar);
                }
                catch { }
            }
        }
        #endregion
    }
}
