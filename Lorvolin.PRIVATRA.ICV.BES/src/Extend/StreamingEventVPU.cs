/*
 * Handles state-change events from a VPU unit, each keyed by the unit's IP address in
 * e.config.ipaddress. Most handlers return early while openfinishList reports that address as
 * active, then turn the event's object[] payload into a StreamingNotify.Parameter and push it over
 * TCP to the target's guest list. Some also update the shared TargetElement under its lock. When
 * the channels the VPU forwards must change, they restart streaming on the streaming object while
 * still holding the target lock. Others end the target through FinishTarget. Errors are logged and
 * never passed to the caller.
 */
using System;

using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        protected partial class StreamingEventVPU : StreamingEventBase
        {

            /// <summary>
            /// Refreshes officer data after a login change. It fetches the officer info from the
            /// VPU by command, copies the updated hardware info to the target, notifies guests with
            /// the command's result, and updates the database record. Only VPU streaming objects
            /// are supported: an FE-streamed target throws and is logged, so nothing is updated.
            /// </summary>
            protected void ChgLoginOfficer(EventHandlerArgs e)
            {
                try
                {
                    // While openfinishList reports this address as active, the event is dropped
                    // without notifying guests; the same guard opens most handlers below.
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    Lorvolin.PRIVATRA.ICV.NETWORK.Base.HardwareInfo? hardwareInfo_afterChangedOfficer = null;
                    object param = null;

                    StreamingCommand.ParamGetOfficerInfo officerInfo = new StreamingCommand.ParamGetOfficerInfo();
                    StreamingCommand cmnd = new StreamingCommand();
                    // The request carries a new ParamGetOfficerInfo, and the reply comes back
                    // through the out parameter of CommandProcMain.
                    cmnd.config.type = StreamingCmndType.GetOfficerInfo;
                    cmnd.config.cmdParam = officerInfo;

                    // A missing streaming object makes the lock throw, and the outer catch logs
                    // it.
                    StreamingServer.StreamingObjectBase streamObj = config.objList.GetTarget(e.config.ipaddress, false);
                    lock (streamObj)
                    {
                        if (streamObj.VPU)
                        {
                            // param from CommandProcMain is what guests receive below, so a failed
                            // command stops the method here.
                            if (!ErrorID.BesErrorUtl.IsSuccess(this.CommandProcMain((StreamingServer.StreamingVPU)streamObj, cmnd, out param)))
                            {

                                throw new Exception("Cannot get officer information.");
                            }
                            // The VPU object's HardwareInfomation is read after the command, while
                            // its lock is still held.
                            hardwareInfo_afterChangedOfficer = ((StreamingServer.StreamingVPU)streamObj).HardwareInfomation;
                        }
                        else
                        {
                            throw new Exception("Cannot support streaming via FE.");
                        }
                    }

                    StreamingServer.TargetElement target = config.targetList.GetTarget(e.config.ipaddress);

                    // The target is updated only when it already holds hardware info; the database
                    // update below runs either way.
                    if (target.HardwareInfomation.HasValue)
                    {
                        //HardwareInfomation更新
                        target.HardwareInfomation = hardwareInfo_afterChangedOfficer;
                        target.officerInfoForStreamingLog = new OfficerInfoForStreamingLog(hardwareInfo_afterChangedOfficer);
                    }



                    // A failed notification is logged here so that the database update still runs.
                    try
                    {
                        // param is cast to StreamingNotify.Parameter, so CommandProcMain must
                        // return that type for guests to be notified.
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), (StreamingNotify.Parameter)param);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }

                    //オフィサー修正更新
                    Lorvolin.PRIVATRA.ICV.BES.Local.DBHardwareManager mngDBHardware
                        = new DBHardwareManager(Lorvolin.PRIVATRA.ICV.BES.Base.MachineType.VPUStream,
                            Lorvolin.PRIVATRA.ICV.BES.Base.SoftwareID.Nothing, hardwareInfo_afterChangedOfficer.Value, null);
                    // Stores the officer-updated hardware info as a VPUStream machine. .Value
                    // throws if the VPU reported no hardware info, and the outer catch logs that.
                    mngDBHardware.UpdateHardwareInfo();

                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// Forwards a backlight switch change to guests. Payload element 0 is an FESDK
            /// SwitchValue, converted by VPUCommand.ConvertFEData. Nothing is stored on the target.
            /// </summary>
            protected void ChgBackLight(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    // The inner catch covers payload casting, conversion and sending; the outer
                    // one covers the openfinishList check.
                    try
                    {


                        StreamingNotify.ParamBacklight paramBacklight = new StreamingNotify.ParamBacklight();
                        // The payload is an object[], and a different payload or element type
                        // makes the cast throw into the inner catch.
                        paramBacklight.sw = StreamingServer.VPUCommand.ConvertFEData((Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue)((object[])e.config.param)[0]);
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgBacklight;
                        paraInfo.cmdParam = paramBacklight;
                        // Notifications built in these handlers report result 0.
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// A DSP error on the VPU ends the target with ErrorStreamingDSPErrorVPU, without the
            /// openfinishList check made first.
            /// </summary>
            protected void DSPError(EventHandlerArgs e)
            {
                FinishTarget(e, ErrorID.BesErrorID.ErrorStreamingDSPErrorVPU, true);
            }

            /// <summary>
            /// Forwards an IR option change; unlike the backlight handler, it reads the value from
            /// payload element 1.
            /// </summary>
            protected void ChgIR(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    try
                    {
                        StreamingNotify.ParamIR paramIR = new StreamingNotify.ParamIR();
                        paramIR.option = StreamingServer.VPUCommand.ConvertFEData((Lorvolin.PRIVATRA.ICV.FESDK.IROption)((object[])e.config.param)[1]);
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgIR;
                        paraInfo.cmdParam = paramIR;
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// Forwards an auto-exposure shift. Payload element 1 must be a boxed int, or the cast
            /// throws and is logged.
            /// </summary>
            protected void ChgAEShift(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    try
                    {
                        StreamingNotify.ParamAutoExposure paramAutoExposure = new StreamingNotify.ParamAutoExposure();
                        paramAutoExposure.shift = StreamingServer.VPUCommand.ConvertFEData((int)((object[])e.config.param)[1]);
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgAutoExposure;
                        paraInfo.cmdParam = paramAutoExposure;
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }
            /// <summary>
            /// Forwards an image-enhance shift for the main stream (ID_MAIN), converted by
            /// ConvertFEDataIEShift from the int in payload element 1.
            /// </summary>
            protected void ChgAdvancedAE(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    try
                    {
                        StreamingNotify.ParamImageEnhance paramIE = new StreamingNotify.ParamImageEnhance();
                        paramIE.id = StrmStreamingID.ID_MAIN;
                        paramIE.ieshift = StreamingServer.VPUCommand.ConvertFEDataIEShift((int)((object[])e.config.param)[1]);
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgImageEnhance;
                        paraInfo.cmdParam = paramIE;
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// Forwards a speed unit change, taken from payload element 0 as an FESDK SpeedUnit.
            /// </summary>
            protected void ChgUnit(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    try
                    {

                        StreamingNotify.ParamSpeedUnit paramUnit = new StreamingNotify.ParamSpeedUnit();
                        paramUnit.unit = StreamingServer.VPUCommand.ConvertFEData((Lorvolin.PRIVATRA.ICV.FESDK.SpeedUnit)((object[])e.config.param)[0]);
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgSpeedUnit;
                        paraInfo.cmdParam = paramUnit;
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }


            /// <summary>
            /// Sets or clears the Recording status flag on the target and in transferData from the
            /// bool in payload element 0, then starts or stops the recording timer for the address.
            /// Unlike most handlers here, it runs even while openfinishList reports the address as
            /// active.
            /// </summary>
            protected void ChgRecordingState(EventHandlerArgs e)
            {
                try
                {
                    StreamingServer.TargetElement target = config.targetList.GetTarget(e.config.ipaddress);
                    // A missing target throws here and is logged, and no flag or timer changes.
                    if (target == null)
                    {
                        throw new Exception("Cannot get target information.");
                    }
                    // Only the flag updates run under the target lock. The timer call comes after
                    // the lock is released and reads the payload again; if it throws, the flags
                    // set here stay set.
                    lock (target)
                    {
                        if ((bool)((object[])e.config.param)[0])
                        {
                            // StatusOn sets the Recording flag and StatusOff clears it, and the
                            // transferData copy is kept in step inside the same lock.
                            target.StatusOn = StrmTargetStatus.Recording;
                            config.transferData.SetRecordingStatus(e.config.ipaddress, true);
                        }
                        else
                        {
                            target.StatusOff = StrmTargetStatus.Recording;
                            config.transferData.SetRecordingStatus(e.config.ipaddress, false);
                        }
                    }
                    // タイマー作成・破棄
                    config.timerProc.Recording(e.config.ipaddress, (bool)((object[])e.config.param)[0]);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// Forwards a camera mode change; the int in payload element 0 is sent as it is, with
            /// no ConvertFEData step.
            /// </summary>
            protected void ChgModeState(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    try
                    {
                        StreamingNotify.ParamCameraMode paramMode = new StreamingNotify.ParamCameraMode();
                        paramMode.mode = (int)((object[])e.config.param)[0];
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgCameraMode;
                        paraInfo.cmdParam = paramMode;
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }
            
            /// <summary>
            /// Applies a per-channel recording status report. Payload elements 0, 1 and 2 are
            /// SwitchValue arrays for cameras, external microphones and camera microphones. Under
            /// the target lock, it decides which camera and audio channel the VPU should forward,
            /// restarts streaming if that changes, stores the three arrays on the target, and then
            /// tells guests. A failed restart throws before the arrays are stored, so the target
            /// keeps its old recording channels and no notification is sent.
            /// </summary>
            protected void ChgCameraRecordingStatus(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    StreamingServer.TargetElement target = config.targetList.GetTarget(e.config.ipaddress);
                    // A missing target throws into the outer catch, so nothing is sent.
                    if (target == null)
                    {
                        throw new Exception("Cannot get target information.");
                    }
                    try
                    {
                        StreamingNotify.ParamRecordingChannel paramChannel = new StreamingNotify.ParamRecordingChannel();
                        Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[] wkCamStatus = (Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[])((object[])e.config.param)[0];
                        Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[] wkAudioStatus = (Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[])((object[])e.config.param)[1];
                        Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[] wkCamAudioStatus = (Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[])((object[])e.config.param)[2];
                        bool[] paramCamStatus = new bool[wkCamStatus.Length];
                        // Any value other than ON becomes false.
                        for (int i = 0; i < wkCamStatus.Length; i++)
                        {
                            if (wkCamStatus[i] == Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue.ON)
                            {
                                paramCamStatus[i] = true;
                            }
                            else
                            {
                                paramCamStatus[i] = false;
                            }
                        }
                        paramChannel.camStatus = paramCamStatus;

                        bool[] paramAudioStatus = new bool[wkAudioStatus.Length];
                        for (int i = 0; i < wkAudioStatus.Length; i++)
                        {
                            if (wkAudioStatus[i] == Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue.ON)
                            {
                                paramAudioStatus[i] = true;
                            }
                            else
                            {
                                paramAudioStatus[i] = false;
                            }
                        }
                        paramChannel.audioStatus = paramAudioStatus;

                        bool[] paramCamAudioStatus = new bool[wkCamAudioStatus.Length];
                        for (int i = 0; i < wkCamAudioStatus.Length; i++)
                        {
                            if (wkCamAudioStatus[i] == Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue.ON)
                            {
                                paramCamAudioStatus[i] = true;
                            }
                            else
                            {
                                paramCamAudioStatus[i] = false;
                            }
                        }
                        paramChannel.camAudioStatus = paramCamAudioStatus;

                        // The channel decision and the stored arrays are handled under one target
                        // lock, so no other handler that locks the target can change its channels
                        // in between.
                        lock (target)
                        {
                            StrmVideoChannel video = target.VideoChannel;
                            StrmAudioChannel audio = target.AudioChannel;
                            bool change = false;
                            StrmVideoChannel newVideo = video;
                            StrmAudioChannel newAudio = audio;

                            // VPUへ転送するCAMを決定
                            int camIndex = (int)video - 1;
                            // camIndex is the selected camera's enum value minus one, so a camera
                            // whose value is 2 reads paramCamStatus[1]. With VideoOnlyWhileRec
                            // set, a recording camera that is not yet forwarded triggers a restart
                            // with the selected camera. A forwarded camera that stopped recording
                            // triggers a restart with Nothing. Any other case keeps the channel
                            // now forwarded.
                            if (target.VideoOnlyWhileRec)
                            {
                                if ((target.VideoChannelForVPU != target.VideoChannel) && paramCamStatus[camIndex])
                                {
                                    change = true;
                                }
                                else if ((target.VideoChannelForVPU == target.VideoChannel) && !paramCamStatus[camIndex])
                                {
                                    change = true;
                                    newVideo = StrmVideoChannel.Nothing;
                                }
                                else
                                {
                                    newVideo = target.VideoChannelForVPU;
                                }
                            }
                            // VPUへ転送する集音設定を決定
                            int audioIndex = -1;
                            // audioStatus and audioMuteStatus stay null when the selected audio
                            // channel is in neither range below, and the AudioOnlyWhileRec check
                            // treats that as not recording.
                            bool[] audioStatus = null;
                            bool[] audioMuteStatus = null;
                            if ((target.AudioChannel >= StrmAudioChannel.CH_1) &&
                                (target.AudioChannel <= StrmAudioChannel.CH_3))
                            {
                                // 集音機1系統
                                audioIndex = (int)target.AudioChannel - 1;
                                // External microphones use the enum value minus one as the index
                                // into the external arrays.
                                audioStatus = paramAudioStatus;
                                audioMuteStatus = target.AudioMuteStatus;
                            }
                            else if ((target.AudioChannel >= StrmAudioChannel.CAM_CH_2) &&
                                (target.AudioChannel <= StrmAudioChannel.CAM_CH_5))
                            {
                                // カメラ内蔵マイク
                                audioIndex = (int)target.AudioChannel - (int)StrmAudioChannel.CAM_CH_2;
                                // Camera microphones are indexed from CAM_CH_2, so CAM_CH_2 reads
                                // element 0 of the camera-microphone arrays.
                                audioStatus = paramCamAudioStatus;
                                audioMuteStatus = target.CamAudioMuteStatus;
                            }
                            // With AudioOnlyWhileRec set, audio is forwarded only while the
                            // selected channel records and its stored mute flag is false; a
                            // restart is then requested only if that channel is not already
                            // forwarded. If the flag is true, or the channel is not recording,
                            // audio switches to Nothing and a restart is requested even when
                            // Nothing is already forwarded.
                            if (target.AudioOnlyWhileRec)
                            {
                                if ((audioStatus != null) && audioStatus[audioIndex])
                                {
                                    if (!audioMuteStatus[audioIndex])
                                    {
                                        if (target.AudioChannelForVPU != target.AudioChannel)
                                        {
                                            change = true;
                                        }
                                    }
                                    else
                                    {
                                        change = true;
                                        newAudio = StrmAudioChannel.Nothing;
                                    }
                                }
                                else
                                {
                                    change = true;
                                    newAudio = StrmAudioChannel.Nothing;
                                }
                            }
                            // Both newVideo and newAudio are passed to the restart and then stored
                            // as the forwarded channels, so a change on either side resends both.
                            if (change)
                            {
                                //VPU再起動
                                StreamingServer.StreamingObjectBase streamObj = config.objList.GetTarget(e.config.ipaddress, false);
                                // The streaming object is locked inside the target lock, the same
                                // order as in ChgAudioMute. The ForVPU fields are updated only
                                // after a successful restart.
                                lock (streamObj)
                                {
                                    int videoPort = target.VideoPort;
                                    int audioPort = target.AudioPort;
                                    int metaPort = target.MetaPort;
                                    if (!ErrorID.BesErrorUtl.IsSuccess(streamObj.RestartStreaming(newVideo, newAudio, videoPort, audioPort, metaPort)))
                                    {

                                        // The inner catch below catches this throw.
                                        throw new Exception("Restart streaming");
                                    }
                                }
                                target.VideoChannelForVPU = newVideo;
                                target.AudioChannelForVPU = newAudio;
                            }
                            // The recording arrays are stored whether or not a restart happened.
                            target.CamRecordingChannel = paramCamStatus;
                            target.AudioRecordingChannel = paramAudioStatus;
                            target.CamAudioRecordingChannel = paramCamAudioStatus;
                        }
                        // The notification is sent after the target lock is released and carries
                        // the converted bool arrays, not the SwitchValue ones.
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgRecordingChannel;
                        paraInfo.cmdParam = paramChannel;
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// Records a mute change for one microphone port. If that port is the one selected for
            /// the VPU, it restarts streaming so the forwarded audio follows. Payload element 0 is
            /// the port name and element 1 the mute flag, and the stored flag is its negation. The
            /// forwarded video channel passes through unchanged, and guests receive both full mute
            /// arrays.
            /// </summary>
            protected void ChgAudioMute(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }
                    StreamingServer.TargetElement target = config.targetList.GetTarget(e.config.ipaddress);
                    // A missing target makes the lock throw; the exception is logged and nothing
                    // changes.
                    lock (target)
                    {
                        StrmVideoChannel video = target.VideoChannelForVPU;
                        StrmAudioChannel audioStream = target.AudioChannelForVPU;
                        StrmAudioChannel audioVPU = target.AudioChannel;
                        // The port is expected to begin with "A-CH" or "A-CAM-CH", and element 1
                        // must be a boxed bool.
                        string port = (string)((object[])e.config.param)[0];
                        bool mute = (bool)((object[])e.config.param)[1];
                        bool cam = false;
                        int mic = 0;
                        StrmAudioChannel ch = StrmAudioChannel.Nothing;
                        // 切り替えたミュート設定を保存
                        // 外部A-CHx
                        if (port.StartsWith("A-CH"))
                        {
                            // The single digit after "A-CH" gives a zero-based index, so "A-CH2"
                            // gives mic 1 and CH_2. A non-digit there makes Parse throw, and
                            // digits outside 1 to 3 leave ch as Nothing.
                            mic = Int32.Parse(port.Substring(4, 1)) - 1;
                            switch (mic)
                            {
                                case 0:
                                    ch = StrmAudioChannel.CH_1;
                                    break;
                                case 1:
                                    ch = StrmAudioChannel.CH_2;
                                    break;
                                case 2:
                                    ch = StrmAudioChannel.CH_3;
                                    break;
                                default:
                                    ch = StrmAudioChannel.Nothing;
                                    break;
                            }
                        }
                        // カメラ内蔵A-CAM-CHx
                        if (port.StartsWith("A-CAM-CH"))
                        {
                            // "A-CAM-CH" does not start with "A-CH", so only one of the two
                            // branches runs. The digit is offset by 2, so "A-CAM-CH3" gives mic 1
                            // and CAM_CH_3.
                            cam = true;
                            mic = Int32.Parse(port.Substring(8, 1)) - 2;
                            switch (mic)
                            {
                                case 0:
                                    ch = StrmAudioChannel.CAM_CH_2;
                                    break;
                                case 1:
                                    ch = StrmAudioChannel.CAM_CH_3;
                                    break;
                                case 2:
                                    ch = StrmAudioChannel.CAM_CH_4;
                                    break;
                                case 3:
                                    ch = StrmAudioChannel.CAM_CH_5;
                                    break;
                                default:
                                    ch = StrmAudioChannel.Nothing;
                                    break;
                            }
                        }
                        //VPUへ配信する対象チャンネルがミュート対象の場合、VPU再起動
                        StreamingServer.StreamingObjectBase streamObj = config.objList.GetTarget(e.config.ipaddress, false);
                        int videoPort = target.VideoPort;
                        int audioPort = target.AudioPort;
                        int metaPort = target.MetaPort;
                        // ミュート→解除の場合 配信先のチャンネルに集音を流してあげる
                        if ((audioVPU == ch) && (audioStream != ch))
                        {
                            // With the port selected for the VPU but not being forwarded, a true
                            // mute flag restarts streaming with that channel.
                            if (mute)
                            {
                                lock (streamObj)
                                {
                                    // On a failed restart, the exception leaves both locks and is
                                    // logged; the stored mute flag is not updated and no
                                    // notification goes out.
                                    if (!ErrorID.BesErrorUtl.IsSuccess(streamObj.RestartStreaming(video, ch, videoPort, audioPort, metaPort)))
                                    {

                                        throw new Exception("Restart streaming");
                                    }
                                    target.VideoChannelForVPU = video;
                                    target.AudioChannelForVPU = ch;
                                }
                            }
                        }
                        // With the port selected and already forwarded, a false mute flag restarts
                        // streaming with audio Nothing.
                        if ((audioVPU == ch) && (audioStream == ch) && !mute)
                        {
                            lock (streamObj)
                            {
                                if (!ErrorID.BesErrorUtl.IsSuccess(streamObj.RestartStreaming(video, StrmAudioChannel.Nothing, videoPort, audioPort, metaPort)))
                                {

                                    throw new Exception("Restart streaming");
                                }
                                target.VideoChannelForVPU = video;
                                target.AudioChannelForVPU = StrmAudioChannel.Nothing;
                            }
                        }
                        // A port matching neither prefix leaves cam false and mic 0, so the flag
                        // is written to external microphone slot 0.
                        if (!cam)
                        {
                            target.AudioMuteStatus[mic] = !mute;
                        }
                        else
                        {
                            target.CamAudioMuteStatus[mic] = !mute;
                        }
                        StreamingNotify.ParamAudioMute paramNotify = new StreamingNotify.ParamAudioMute();
                        // The arrays are passed as they are stored on the target, including this
                        // change.
                        paramNotify.audioMute = target.AudioMuteStatus;
                        paramNotify.camAudioMute = target.CamAudioMuteStatus;
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgAudioMute;
                        paraInfo.cmdParam = paramNotify;
                        paraInfo.result = 0;
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// Records a camera connect or disconnect and notifies guests with the full
            /// connect-status array. Payload element 0 is the one-based camera number and element 1
            /// the new state, so camera number 3 sets CamConnectStatus[2]. Camera models are sent
            /// only when camera 1 connects on a VPU-streamed target; otherwise cameraModel is null.
            /// </summary>
            protected void ChgCamConnectState(EventHandlerArgs e)
            {
                try
                {
                    if (config.openfinishList.IsActive(e.config.ipaddress))
                    {
                        return;
                    }

                    string[] model = null;
                    if ((int)((object[])e.config.param)[0] == 1 && (bool)((object[])e.config.param)[1])
                    {
                        StreamingServer.StreamingObjectBase streamObj = config.objList.GetTarget(e.config.ipaddress, false);
                        // The streaming object lock is released before the target lock is taken,
                        // so the two are never held together here.
                        lock (streamObj)
                        {
                            if (streamObj is StreamingServer.StreamingVPU)
                            {
                                // A null result from GetCameraInfo leaves model null; otherwise
                                // each entry gives its cameraModel in the same order.
                                Lorvolin.PRIVATRA.ICV.FESDK.CameraFirmDetailInfo[] camInfo = (streamObj as StreamingServer.StreamingVPU).GetCameraInfo();
                                if (camInfo != null)
                                {
                                    model = new string[camInfo.Length];
                                    for (int cai = 0; cai < camInfo.Length; cai++)
                                    {
                                        model[cai] = camInfo[cai].cameraModel;
                                    }
                                }
                            }
                        }

                    }

                    StreamingServer.TargetElement target = config.targetList.GetTarget(e.config.ipaddress);

                    lock (target)
                    {
                        int index = (int)((object[])e.config.param)[0];
                        bool onoff = (bool)((object[])e.config.param)[1];

                        // A camera number of 0, or one beyond the array length, throws and is
                        // logged, and nothing is sent.
                        target.CamConnectStatus[index - 1] = onoff;
                        StreamingNotify.ParamCamConnectState paramCamConnect = new StreamingNotify.ParamCamConnectState();
                        paramCamConnect.connectState = target.CamConnectStatus;
                        paramCamConnect.cameraModel = model;
                        StreamingNotify.Parameter paraInfo = new StreamingNotify.Parameter();
                        paraInfo.type = StreamingCmndType.ChgCamConnectState;
                        paraInfo.cmdParam = paramCamConnect;
                        paraInfo.result = 0;
                        // The notification is sent while the target lock is still held.
                        StreamingServer.CommandReceive.SendChgStateByTCP(config.targetList.GetGuestList(e.config.ipaddress), paraInfo);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }

            /// <summary>
            /// On ACCOff, the unit's machine info is cleared from the database before the target is
            /// finished with ErrorStreamingACCOff; if the clear throws, FinishTarget is not
            /// reached.
            /// </summary>
            protected void ACCOff(EventHandlerArgs e)
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.DBHardwareManager.ClearMachineInfo(Lorvolin.PRIVATRA.ICV.BES.Base.MachineType.VPUStream, e.config.ipaddress);
                FinishTarget(e, ErrorID.BesErrorID.ErrorStreamingACCOff, true);
            }

            /// <summary>
            /// An opened lid ends the target with ErrorStreamingLidOpen.
            /// </summary>
            protected void ChgLidOpen(EventHandlerArgs e)
            {
                FinishTarget(e, ErrorID.BesErrorID.ErrorStreamingLidOpen, true);
            }
        }
    }
}
