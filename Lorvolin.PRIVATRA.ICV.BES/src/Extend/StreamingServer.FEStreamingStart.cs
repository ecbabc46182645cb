/*
 * Runs the Front-End side of streaming control. The nested event class handles recording-state
 * changes, tears down a finished target and picks a video channel. StreamingObjectBase exposes
 * public Start, Stop and Command calls that forward to protected virtual hooks, and StreamingViaFE
 * implements the start sequence over one TCP command connection. Each command is sent, then the
 * code waits on the connection's UserWaitEvent, reads the reply from UserObject and resets the
 * event. The target's RecVersion chooses between the 5.00-or-later and the older command sets.
 * Exceptions are caught, logged through BesOutputLog and turned into BesErrorID codes instead of
 * being propagated.
 */
using System;
using System.Threading;
using System.Net;
using System.ServiceProcess;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        /// <summary> Class for FE-NotifyEvent Control. </summary>
        protected partial class StreamingEventFE : StreamingEventBase
        {
            /// <summary> 録画中フラグ変化イベント処理. </summary>
            protected void ChgRecordingState(object sender, EventHandlerArgs e)
            {
                // Any failure is logged and swallowed, including an unknown address or a wrong
                // parameter type, so the event source never gets an exception from this handler.
                try
                {
                    // The target is looked up by the address carried in the event; null means that
                    // address is not in the target list.
                    TargetElement target = config.targetList.GetTarget(e.config.ipaddress);
                    if (target == null)
                    {
                        throw new Exception("Cannot get target information.");
                    }
                    // The status flag and the transfer-data flag are updated under the same
                    // per-target lock that GetMinChannel takes, so a reader holding the lock sees
                    // both values agree.
                    lock (target)
                    {
                        // The event parameter is cast to ParamRecording; any other parameter type
                        // throws InvalidCastException, which the catch below logs.
                        if (((EventHandlerArgs.ParamRecording)e.config.param).recording)
                        {
                            // In this branch the Recording status goes through StatusOn; the else
                            // branch uses StatusOff, and the transfer data gets the matching true
                            // or false.
                            target.StatusOn = StrmTargetStatus.Recording;
                            config.transferData.SetRecordingStatus(e.config.ipaddress, true);

                        }
                        else
                        {
                            target.StatusOff = StrmTargetStatus.Recording;
                            config.transferData.SetRecordingStatus(e.config.ipaddress, false);
                        }
                    }
                    // Timer processing is told of the new state only after the target and the
                    // transfer data are updated, and outside the lock.
                    config.timerProc.Recording(e.config.ipaddress, ((EventHandlerArgs.ParamRecording)e.config.param).recording);
                }
                catch (Exception exp)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                }
            }
            /// <summary>
            /// Ends streaming for the address in e. When targetFinished is false, the target is
            /// removed from the transfer data and the timer, then queued on the finishing list
            /// unless it is already finishing. When it is true, the target is unregistered at once
            /// through UnRegistTargetMain with the given result. If notify is set, every guest of
            /// the target is then sent a RequestClose carrying result. Returns ErrorSuccess unless
            /// a teardown step throws; in that case it logs and returns ErrorGenericElse.
            /// </summary>
            private BesErrorID FinishTarget(EventHandlerArgs e, BesErrorID result, bool notify, bool targetFinished)
            {
                try
                {
                    StreamingNotifyFE cmdParam = (StreamingNotifyFE)e.config.param;

                    // The guest list is read before the target is removed or unregistered, so the
                    // close notice below still has the guests to send to.
                    RequestElement[] guestList = config.targetList.GetGuestList(e.config.ipaddress);

                    if (!targetFinished)
                    {
                        config.transferData.RemoveTarget(e.config.ipaddress);
                        config.timerProc.RemoveTarget(e.config.ipaddress);
                        StreamingObjectBase obj = config.objList.GetTarget(e.config.ipaddress, true);
                        // The IsFinishing check keeps an already-finishing target from being
                        // queued twice; only a failed AddTargetFinishing becomes an exception.
                        if (!config.openfinishList.IsFinishing(e.config.ipaddress) &&
                            !BesErrorUtl.IsSuccess(
                                config.openfinishList.AddTargetFinishing(obj)))
                        {
                            throw new Exception("Cannot regist finishing process. /" + e.config.ipaddress);
                        }
                    }
                    else
                    {
                        StreamingObjectBase obj = config.objList.GetTarget(e.config.ipaddress, true);
                        // The result code is passed on to UnRegistTargetMain; a non-success return
                        // aborts before any guest is notified.
                        if (!BesErrorUtl.IsSuccess(
                            UnRegistTargetMain(obj, e.config.ipaddress, false, result)))
                        {
                            throw new Exception("Cannot unregist target information. /" + e.config.ipaddress);
                        }
                    }
                    if (notify)
                    {
                        // The send has its own try, so a notification failure is only logged and
                        // the method still returns ErrorSuccess once the teardown above has
                        // finished.
                        try
                        {
                            StreamingNotify.ParamRequestClose closePram = new StreamingNotify.ParamRequestClose();
                            StreamingNotify.Parameter param = new StreamingNotify.Parameter();
                            param.type = StreamingCmndType.RequestClose;
                            param.cmdParam = closePram;
                            // The guests receive the numeric result code that the caller passed
                            // in.
                            param.result = (int)result;

                            CommandReceive.SendChgStateByTCP(guestList, param);
                        }
                        catch (Exception exp)
                        {
                            BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception exp)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// Picks one video channel from chlist. The first entry that converts to something
            /// other than Nothing is taken. After that, an entry equal to the target's current
            /// VideoChannel wins at once, and otherwise a lower entry replaces the choice. Example,
            /// assuming the conversion keeps the number: current channel 3 and chlist {5, 2, 3}
            /// give 5, then 2 (lower), then 3 (matches the current channel), and the loop stops. A
            /// null or empty list, or an exception, returns Nothing.
            /// </summary>
            private StrmVideoChannel GetMinChannel(string ipaddress, int[] chlist)
            {
                try
                {

                    StrmVideoChannel cam = StrmVideoChannel.Nothing;
                    // The inner try means a missing target only leaves cam as Nothing; the
                    // selection below still runs, just without a preferred channel.
                    try
                    {
                        TargetElement target = config.targetList.GetTarget(ipaddress);
                        if (target == null)
                        {
                            throw new Exception("Cannot get target information.");
                        }
                        lock (target)
                        {
                            cam = target.VideoChannel;
                        }
                    }
                    catch (Exception exp)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                    }

                    StrmVideoChannel vch = StrmVideoChannel.Nothing;

                    if (chlist != null)
                    {
                        for (int i = 0; i < chlist.Length; i++)
                        {
                            // While nothing is chosen yet, including when an earlier conversion
                            // produced Nothing, the entry is converted and taken without
                            // comparison.
                            if (StrmVideoChannel.Nothing == vch)
                            {
                                vch = (StrmVideoChannel)VPUCommand.ConvertFEDataVideoChannel(chlist[i]);
                            }
                            else
                            {
                                // The comparison uses the raw list value against the target's
                                // channel; on a match the search ends, so the current channel is
                                // kept whenever the list offers it.
                                if (((int)cam) == chlist[i])
                                {
                                    vch = cam;
                                    break;
                                }
                                // Otherwise a smaller list value replaces the converted choice.
                                if (((int)vch) > (int)(chlist[i]))
                                {
                                    vch = (StrmVideoChannel)VPUCommand.ConvertFEDataVideoChannel(chlist[i]);
                                }
                            }
                        }
                    }
                    return vch;
                }
                catch (Exception exp)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                    return StrmVideoChannel.Nothing;
                }
            }
        }

        /// <summary> Streaming control object base class. </summary>
        protected class StreamingObjectBase
        {
            /// <summary>
            /// Subclass constructors set the type field from this enum, and the VPU property reads
            /// it.
            /// </summary>
            protected enum ObjType
            {
                VPU = 0,
                FE = 1,
            }
            /// <summary> 制御対象IPアドレス取得. </summary>
            public string IPAddress
            {
                get
                {
                    return target.IPAddress;
                }
            }

            /// <summary> FE-VPU直接接続かどうか (falseはFE経由) </summary>
            public bool VPU
            {
                get
                {
                    // The field starts at 0, which is ObjType.VPU, so the property returns true
                    // until a subclass constructor assigns another type.
                    if (ObjType.VPU != type)
                    {
                        return false;
                    }
                    return true;
                }
            }

            /// <summary> 接続時の結果 </summary>
            public BesErrorID ConnectResult
            {
                get
                {
                    return connectResult;
                }
                set
                {
                    connectResult = value;
                }
            }

            /// <summary>
            /// Write-only setter into dbClear, which starts at 1; nothing in this class reads
            /// dbClear.
            /// </summary>
            public int UnRegistTarget
            {
                set
                {
                    dbClear = value;
                }
            }

            /// <summary>
            /// Callback for raising EventHandlerArgs events, such as InitSettingComplete and
            /// FE_ChangeRecordingState in StreamingViaFE.
            /// </summary>
            protected EventHandler handler;
            protected TargetElement target;
            protected int dbClear = 1;

            /// <summary>
            /// StreamingViaFE updates this at each start stage, so a stage-specific error code is
            /// still there when the catch block runs.
            /// </summary>
            protected BesErrorID connectResult;
            protected ObjType type;

            /// <summary>
            /// Protected, so only subclasses create instances; they are also responsible for
            /// setting type.
            /// </summary>
            protected StreamingObjectBase(TargetElement target, EventHandler handler)
            {
                this.target = target;
                this.handler = handler;
            }

            /// <summary> ストリーミング開始 </summary>
            public BesErrorID Start(object[] param)
            {
                // The public calls forward to protected virtual hooks. The base hooks return
                // ErrorGenericElse, so any hook a subclass does not override reports failure.
                return StartStreaming(param);
            }

            protected virtual BesErrorID StartStreaming(object[] param)
            {
                return BesErrorID.ErrorGenericElse;
            }

            /// <summary> ストリーミング終了 </summary>
            public BesErrorID Stop()
            {
                // Stop always passes true for reply.
                return StopStreaming(true);
            }

            protected virtual BesErrorID StopStreaming(bool reply) { return BesErrorID.ErrorGenericElse; }

            /// <summary> コマンド送信 </summary>
            public BesErrorID Command(StreamingCmndType type, object commandParam, out object sendobj)
            {
                return CommandProc(type, commandParam, out sendobj);
            }

            protected virtual BesErrorID CommandProc(StreamingCmndType type, object commandParam, out object sendobj)
            {
                // The out parameter must be assigned even in this failing base version.
                sendobj = null;
                return BesErrorID.ErrorGenericElse;
            }

            /// <summary> 状態チェック </summary>
            public virtual BesErrorID ChkState()
            {
                // Unlike the other hooks, the base state check reports success.
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// The base restart fails; only an overriding subclass can restart with new channels
            /// and ports.
            /// </summary>
            public virtual BesErrorID RestartStreaming(StrmVideoChannel video, StrmAudioChannel audio,
                                                        int videoDataPort, int audioDataPort, int metaDataPort)
            {
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary> Streaming control object via Front-End. </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        protected partial class StreamingViaFE : StreamingObjectBase
        {
            /// <summary>
            /// Default reply wait in milliseconds: 30 * 1000 = 30000, that is 30 seconds.
            /// </summary>
            protected const int cmdTimeout = 30 * 1000;
            /// <summary>
            /// Assigned only after StartStreaming succeeds.
            /// </summary>
            protected int cmdPortFE;
            /// <summary>
            /// Replaced on each start with the command set chosen by RecVersion; StrmInitSetting
            /// builds its commands from it, so it needs StartStreaming to have set it first.
            /// </summary>
            VPUCommand vpuCommand;

            /// <summary>
            /// Stays null unless the start sequence got officer information.
            /// </summary>
            private OfficerInfoForStreamingLog officerInfoForStreamingLog = null;
            public OfficerInfoForStreamingLog GetOfficerInfoForStreamingLog()
            {
                return officerInfoForStreamingLog;
            }

            // Add FEAC-1262 Change vpu setting command from MK20 to MK25 
            VPUSettingConvert convertCommand = new VPUSettingConvert();
            /// <summary>
            /// Created with the object; the 5.00 branch of the start reads its OfficerInfo when
            /// that is non-null.
            /// </summary>
            VPUSettingData vpuSettingData_v25 = new VPUSettingData();

            public StreamingViaFE(TargetElement target, EventHandler handler) : base(target, handler)
            {
                // Marks this object as going through the Front-End, so the VPU property returns
                // false.
                type = ObjType.FE;
            }

            /// <summary>
            /// A positive DebugCommand.FECommandTimeOut overrides the 30000 ms default; zero or a
            /// negative value leaves the default in place.
            /// </summary>
            protected int GetCommandTimeout()
            {
                if (0 < DebugCommand.FECommandTimeOut)
                {
                    return DebugCommand.FECommandTimeOut;
                }
                return cmdTimeout;
            }
            /// <summary> ストリーミング開始 </summary>
            protected override BesErrorID StartStreaming(object[] param)
            {
                // Runs the whole start on one command connection: connect, register the receive
                // handler, read and apply the initial settings, raise InitSettingComplete, set the
                // notify cycle and debug commands, then send Open. The finally block closes the
                // connection on every path. On failure the method returns connectResult, which
                // holds the code of the stage that failed.
                ITcpCom com = null;
                BesErrorID result = BesErrorID.ErrorGenericElse;
                try
                {
                    // param must hold at least seven boxed ints in this order; a shorter array or
                    // any other type throws into the catch below.
                    int videoDataPort = (int)param[0];
                    int audioDataPort = (int)param[1];
                    int metaDataPort = (int)param[2];
                    int cmdPort = (int)param[3];
                    int keepAlive = (int)param[4];
                    int keepAliveTimeOut = (int)param[5];
                    int vpuTargetPort = (int)param[6];
                    // A comparison result of zero or more takes the Mk25 command set with isVPU
                    // false; lower versions get Mk20.
                    if (0 <= VersionComparer.CompareMain(target.RecVersion, "5.00"))
                    {
                        vpuCommand = new VPUCommandMk25();
                        ((VPUCommandMk25)vpuCommand).isVPU = false;
                    }
                    else
                    {
                        vpuCommand = new VPUCommandMk20();
                    }

                    // The target's initial bitrate, resolution and framerate become the command
                    // set's defaults, which StrmInitSetting sends on the older path.
                    vpuCommand.defBitrate = target.InitBitrate;
                    vpuCommand.defResolution = target.InitResolution;
                    vpuCommand.defFramerate = target.InitFramerate;

                    com = CreateNetworkInstance.CreateTcpCom(IPAddress, cmdPort);
                    // Whether to encrypt is decided per address before connecting.
                    com.UseEncrypt = new bool?(FEEncryptRequiredList.IsUseEncrypt(IPAddress));


                    if (!BesErrorUtl.IsSuccess(com.Connect()))
                    {
                        throw new Exception("Cannot connect with Front-End. / " + IPAddress + " " + cmdPort.ToString());
                    }
                    // Blocking receive with a new, unsignalled ManualResetEvent; each command
                    // waits on it and resets it afterwards, so the next wait starts unsignalled.
                    com.BlockReceive = true;
                    com.UserWaitEvent = new System.Threading.ManualResetEvent(false);
                    if (!BesErrorUtl.IsSuccess(com.StartReceive(new ReceiveDataHandler(RecieveReturnHandler))))
                    {
                        throw new Exception("Connect error for streaming.");
                    }
                    EventHandlerArgs.ParamInitSetting ehParam = new EventHandlerArgs.ParamInitSetting();
                    StrmVideoChannel defaultVidCh;
                    StrmVideoChannel defCh;
                    StrmAudioChannel defACh;
                    if (0 <= VersionComparer.CompareMain(target.RecVersion, "5.00"))
                    {
                        // On the 5.00 path ehParam is filled with camera and audio configuration,
                        // and the default video and audio channels are derived from it.
                        connectResult = StrmInitSettingV25(com, videoDataPort, audioDataPort, vpuTargetPort, ref ehParam);
                        defCh = ((VPUCommandMk25)vpuCommand).GetDefaultChannelMk25(out defaultVidCh, ehParam.camConfig, ehParam.camStrmConfig);

                        // 話者固定問題修正
                        defACh = ((VPUCommandMk25)vpuCommand).GetDefaultAudioChannelMk25(ehParam.audioConfig,
                                                                                                     ehParam.audioStrmConfig,
                                                                                                     ehParam.camAudioConfig,
                                                                                                     ehParam.camAudioStrmConfig,
                                                                                                     ehParam.audioRecordingChannel,
                                                                                                     ehParam.camAudioRecordingChannel,
                                                                                                     ehParam.audioMuteStatus,
                                                                                                     ehParam.camAudioMuteStatus,
                                                                                                     target.AudioOnlyWhileRec);

                        ehParam.vch = defCh;
                        ehParam.ach = defACh;
                        // The lock is on the TargetElement fetched by address, the same per-target
                        // locking the event handlers in this file use.
                        lock (target.TargetList.GetTarget(IPAddress))
                        {
                            StrmVideoChannel videoChannel = ehParam.vch;
                            StrmAudioChannel audioChannel = ehParam.ach;

                            // A channel the target does not allow for streaming is cleared both in
                            // the VPU fields and in defCh or defACh, so Nothing is what Open later
                            // sends.
                            if (!((VPUCommandMk25)vpuCommand).IsStreamingEnabledVideoChannel(target.TargetList.GetTarget(IPAddress), videoChannel))
                            {
                                videoChannel = StrmVideoChannel.Nothing;
                                defCh = StrmVideoChannel.Nothing;
                            }

                            if (!((VPUCommandMk25)vpuCommand).IsStreamingEnabledAudioChannel(target.TargetList.GetTarget(IPAddress), audioChannel))
                            {
                                audioChannel = StrmAudioChannel.Nothing;
                                defACh = StrmAudioChannel.Nothing;
                            }

                            target.TargetList.GetTarget(IPAddress).VideoChannelForVPU = videoChannel;
                            target.TargetList.GetTarget(IPAddress).AudioChannelForVPU = audioChannel;
                        }

                        if (null != vpuSettingData_v25 && null != vpuSettingData_v25.OfficerInfo)
                        {
                            officerInfoForStreamingLog = new OfficerInfoForStreamingLog(vpuSettingData_v25.OfficerInfo);
                        }
                    }
                    //Old source are replced with MK2.0 command logic
                    else
                    {
                        // The older path reads the default channels over com and fails with
                        // ErrorStreamingCommand when no video channel comes back.
                        defCh = GetDefaultChannel(com, out defaultVidCh);
                        if (StrmVideoChannel.Nothing == defCh)
                        {
                            connectResult = BesErrorID.ErrorStreamingCommand;
                            throw new Exception("Cannot get default channel.");
                        }
                        // Audio may come back Nothing here; StrmInitSetting then sends the command
                        // set's default audio channel instead.
                        defACh = GetDefaultAudioChannel(com);
                        {
                            // The IR operation setting is stored both in the event parameter and
                            // on the target.
                            bool cameraIROperation = this.GetCameraIROperationFromFE(com);
                            ehParam.cameraIROperation = cameraIROperation;
                            target.TargetList.GetTarget(IPAddress).CameraIROperation = cameraIROperation;
                        }
                        object officerInfoForDetectAnomalyObj = null;
                        // Officer information is optional; a null reply only leaves the log info
                        // unset.
                        this.CommandGetOfficerInfoCommand(com, StreamingCmndType.GetOfficerInfo, null, out officerInfoForDetectAnomalyObj);
                        if (null != officerInfoForDetectAnomalyObj)
                        {
                            officerInfoForStreamingLog = new OfficerInfoForStreamingLog(officerInfoForDetectAnomalyObj);
                        }

                        connectResult = StrmInitSetting(com, defCh, defACh, ref ehParam);

                    }//End of set streaming initial VPU setting

                    // Both branches meet here; any init failure ends the start with the code
                    // already in connectResult.
                    if (!BesErrorUtl.IsSuccess(connectResult))
                    {
                        throw new Exception("Cannot init setting.");
                    }
                    // vchMain carries the main channel returned together with defCh.
                    ehParam.vchMain = defaultVidCh;
                    //FullHD To Native D1 Wide video configuration.needed to configure as main
                    EventHandlerArgs.Parameter param2 = new EventHandlerArgs.Parameter();
                    param2.type = EventHandlerArgs.EventType.InitSettingComplete;
                    param2.ipaddress = IPAddress;
                    param2.param = ehParam;
                    // InitSettingComplete is raised before Open is sent, so listeners get the
                    // settings even if Open later fails.
                    handler.Invoke(this, new EventHandlerArgs(param2));
                    SetNotifyCycle(com);

                    SetDebugCommand(com);


                    // Both connectResult and result take the Open outcome, so a status code from
                    // GetChkStatusResult reaches the caller.
                    connectResult = result =
                        StartStreaming(com, videoDataPort, audioDataPort, cmdPort, keepAlive, 
                        keepAliveTimeOut, metaDataPort, (int)defCh, (int)defACh);
                    if (!BesErrorUtl.IsSuccess(result))
                    {
                        throw new Exception("Cannot start streaming.");
                    }
                    cmdPortFE = cmdPort;
                    result = BesErrorID.ErrorSuccess;
                }
                catch (Exception exp)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                    // A failure raised while connectResult still reads success, such as a failed
                    // connect or cast, is reported as ErrorStreamingError; a stage code that is
                    // already set is kept.
                    if (BesErrorUtl.IsSuccess(connectResult))
                    {
                        connectResult = BesErrorID.ErrorStreamingError;
                    }
                    result = connectResult;
                }
                finally
                {
                    // Runs on success too, so the command connection and its wait event live only
                    // for the length of this call.
                    if (null != com)
                    {
                        if (null != com.UserWaitEvent)
                        {
                            com.UserWaitEvent.Close();
                            com.UserWaitEvent = null;
                        }

                        com.Close();
                        com.Dispose();
                        com = null;
                    }
                }
                return result;
            }

            /// <summary>
            /// Maps the Front-End's check-status flags to one error in a fixed order: streamingBE,
            /// then vpuconfig, accoff, lidOpen, adminMode and streamingOther. If no flag is set the
            /// result is ErrorStreamingCommand. Example: accoff and lidOpen both true yield
            /// ErrorStreamingACCOff, because accoff is tested first.
            /// </summary>
            protected BesErrorID GetChkStatusResult(StreamingResultFE.ResultCheckStatus result)
            {
                if (result.streamingBE)
                {
                    return BesErrorID.ErrorStreamingUseVPUDirectly;
                }

                if (result.vpuconfig)
                {
                    return BesErrorID.ErrorStreamingVPUSetting;
                }
                if (result.accoff)
                {
                    return BesErrorID.ErrorStreamingACCOff;
                }
                if (result.lidOpen)
                {
                    return BesErrorID.ErrorStreamingLidOpen;
                }
                if (result.adminMode)
                {
                    return BesErrorID.ErrorStreamingAdminMode;
                }
                if (result.streamingOther)
                {
                    return BesErrorID.ErrorStreamingOtherServer;
                }
                return BesErrorID.ErrorStreamingCommand;
            }

            /// <summary>
            /// Sends one Open command with the data ports, keep-alive values and channels, waits
            /// for the reply and maps a rejected reply to a status error. If the reply shows the
            /// target is already recording, the method also raises FE_ChangeRecordingState with
            /// recording set to true through the handler.
            /// </summary>
            protected BesErrorID StartStreaming(ITcpCom com,
                            int videoDataPort, int audioDataPort, int cmdPort, int keepAlive, int keepAliveTimeOut, int metaDataPort, int vch, int ach)
            {
                BesErrorID result = BesErrorID.ErrorSuccess;
                try
                {
                    {
                        OpenStreamingFE.Parameter streamingParam = new OpenStreamingFE.Parameter();
                        streamingParam.cmdPort = cmdPort;
                        streamingParam.videoDataPort = videoDataPort;
                        streamingParam.audioDataPort = audioDataPort;
                        streamingParam.keepAlive = keepAlive;
                        streamingParam.keepAliveTimeOut = keepAliveTimeOut;
                        streamingParam.metaDataPort = metaDataPort;
                        streamingParam.videoCh = vch;
                        streamingParam.audioCh = ach;
                        SendDataPack[] sendlist = new SendDataPack[1];
                        sendlist[0] = new SendDataPack(
                            SendDataPack.NORMAL_DATA,
                            (int)StreamingCmndTypeFE.Open,
                            new OpenStreamingFE(streamingParam));

                        NTErrorID sendResult;
                        if (!NTErrorUtl.IsSuccess(sendResult = com.SendData(ref sendlist[0], false, null)))
                        {
                            throw new Exception("Cannot sent object. / " + sendResult.ToString());
                        }
                    }

                    // The reply must arrive within GetCommandTimeout milliseconds; otherwise the
                    // result is ErrorStreamingTimeOut.
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        result = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Reply timeout");
                    }
                    // The reply is read from com.UserObject after the event fires and must be a
                    // StreamingResultFE.
                    StreamingResultFE receive = (StreamingResultFE)(com.UserObject);
                    if (!BesErrorUtl.IsSuccess((NTErrorID)receive.config.result))
                    {
                        // For a rejected Open, the chkStat flags decide the returned code through
                        // GetChkStatusResult.
                        result = GetChkStatusResult((StreamingResultFE.ResultCheckStatus)receive.config.chkStat);
                        throw new Exception("Fail command.");
                    }
                    if (((StreamingResultFE.ResultCheckStatus)receive.config.chkStat).recording)
                    {
                        EventHandlerArgs.ParamRecording param1 = new EventHandlerArgs.ParamRecording();
                        param1.recording = true;
                        EventHandlerArgs.Parameter param2 = new EventHandlerArgs.Parameter();
                        param2.type = EventHandlerArgs.EventType.FE_ChangeRecordingState;
                        param2.ipaddress = IPAddress;
                        param2.param = param1;
                        handler.Invoke(this, new EventHandlerArgs(param2));
                    }
                    result = BesErrorID.ErrorSuccess;
                }
                catch (Exception exp)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                    // Exceptions that did not set a specific code become ErrorStreamingError.
                    if (BesErrorUtl.IsSuccess(result))
                    {
                        result = BesErrorID.ErrorStreamingError;
                    }
                }
                finally
                {
                    // The reset runs on every path, after a timeout too, so the event is
                    // unsignalled for the next command; com and its UserWaitEvent must therefore
                    // be non-null.
                    com.UserWaitEvent.Reset();
                }

                return result;
            }

            /// <summary>
            /// Builds one direct command string from five EV commands (camera select, audio select,
            /// bitrate, framerate, resolution), sends it as one message and waits for the reply.
            /// Failing to build any part stops before anything is sent. On success ehParam records
            /// the channels and the default bitrate, framerate and resolution.
            /// </summary>
            protected BesErrorID StrmInitSetting(ITcpCom com, StrmVideoChannel defCh, StrmAudioChannel defACh, ref EventHandlerArgs.ParamInitSetting ehParam)
            {
                BesErrorID result = BesErrorID.ErrorSuccess;
                try
                {
                    string defstr = String.Empty;
                    {
                        StrmVideoChannel ch = defCh;
                        string cmd;
                        // Only the camera select command passes true as the third argument; the
                        // other four pass false.
                        if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetCamSelect, ch, true, out cmd)))
                        {
                            throw new Exception("Cannot create ev command.");
                        }
                        defstr = cmd;
                    }

                    {
                        // An audio channel of Nothing is replaced by defAudioCh only in the
                        // command; ehParam.ach below still records defACh as given.
                        StrmAudioChannel acng = (defACh == StrmAudioChannel.Nothing) ? vpuCommand.defAudioCh : defACh;
                        string cmd;
                        if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetAudioSelect, acng, false, out cmd)))
                        {
                            throw new Exception("Cannot create ev command.");
                        }
                        // Each part is appended after a single space, so after all five steps
                        // defstr reads camera, audio, bitrate, framerate, resolution in that
                        // order.
                        defstr = defstr + " " + cmd;
                    }

               

                    {
                        StrmBitrate brt = vpuCommand.defBitrate;
                        string cmd;
                        if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetBitrate, brt, false, out cmd)))
                        {
                            throw new Exception("Cannot create ev command.");
                        }
                        defstr = defstr + " " + cmd;
                    }

                    {
                        StrmFramerate frn = vpuCommand.defFramerate;
                        string cmd;
                        if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetFramerate, frn, false, out cmd)))
                        {
                            throw new Exception("Cannot create ev command.");
                        }
                        defstr = defstr + " " + cmd;
                    }

                    {
                        StrmResolution rslt = vpuCommand.defResolution;
                        string cmd;
                        if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetResolution, rslt, false, out cmd)))
                        {
                            throw new Exception("Cannot create ev command.");
                        }
                        defstr = defstr + " " + cmd;
                    }
                   


                    StreamingCommandFE.ParamDirectCommand param = new StreamingCommandFE.ParamDirectCommand();
                    param.command = defstr;
                    // param2 is a struct assigned field by field, so all three fields must be set
                    // before it is used.
                    StreamingCommandFE.Parameter param2;
                    param2.type = StreamingCmndTypeFE.DirectCommand;
                    param2.cmdParam = param;
                    param2.chkState = true;
                    
                    SendDataPack[] sendlist = new SendDataPack[1];
                    // Unlike Open, which takes its id from StreamingCmndTypeFE, this message id is
                    // a literal.
                    sendlist[0] = new SendDataPack(
                            SendDataPack.NORMAL_DATA,
                            1101,
                            new StreamingCommandFE(param2));

                    NTErrorID sendResult;
                    if (!NTErrorUtl.IsSuccess(sendResult = com.SendData(ref sendlist[0], false, null)))
                    {
                        throw new Exception("Cannot sent object. / " + sendResult.ToString());
                    }
                    // Same wait and timeout rule as the Open command.
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        result = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Replay timeout");
                    }
                    StreamingResultFE receive = (StreamingResultFE)(com.UserObject);
                    if (!BesErrorUtl.IsSuccess((NTErrorID)receive.config.result))
                    {
                        result = GetChkStatusResult((StreamingResultFE.ResultCheckStatus)receive.config.chkStat);
                        throw new Exception("Fail command.");
                    }
                    // ehParam is written only after the Front-End accepts the command.
                    ehParam.vch = defCh;
                    ehParam.ach = defACh;
                    ehParam.bitrate = vpuCommand.defBitrate;
                    ehParam.framerate = vpuCommand.defFramerate;
                    ehParam.rslt = vpuCommand.defResolution;
                    result = BesErrorID.ErrorSuccess;
                }
                catch (Exception exp)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", exp.Message), false);
                    // Build and send failures become ErrorStreamingCommand; a timeout or status
                    // code set earlier is kept.
                    if (BesErrorUtl.IsSuccess(result))
                    {
                        result = BesErrorID.ErrorStreamingCommand;
                    }
                }
                finally
                {
                    // Resetting here leaves the event unsignalled for the Open command that
                    // StartStreaming sends next.
                    com.UserWaitEvent.Reset();
                }
                return result;
            }
        }
    }
}
