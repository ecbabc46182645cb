/*
 * Runs streaming commands against one connected unit, identified by ipaddress, and turns the
 * results into change notifications. Each command method reads its input from param.cmdParam, cast
 * to the matching StreamingCommand parameter type. It talks to the unit through VPUControl or
 * ctrl, and on success stores a StreamingNotify.Parameter of the matching Chg type in
 * param.notifyData for the caller to pick up. Setters on units above VPU version 3 combine the new
 * value with the other settings stored for the target in targetList, and some getters answer from
 * those stored flags instead of asking the unit. Every method except UpdateOfficerInfo, which only
 * delegates, catches any exception, logs its message and returns an error code instead of
 * throwing. The private GetOfficerInfo overload also refreshes the shared hdInfo under lockHdInfo,
 * which is why UpdateOfficerInfo calls it and discards the values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using ResultCode = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// ストリーミング要務クラス
    /// </summary>
    partial class StreamingServer : BesDisposable, IStreamingServer
    {
        #region FieldMember
        #region [Abstract class] StreamingVPU
        /// <summary>
        /// Mk2.5 専用ストリーミングVPUクラス
        /// </summary>
        protected partial class StreamingVPU : StreamingObjectBase
        {
            // ----------------------------------------
            #region [Class] FEObject
            /// <summary>
            /// VPU <-> FE 間反映処理専用クラス
            /// </summary>
            protected partial class FEObject : IDisposable
            {
                #region -VPU Command
                /// <summary>
                /// 音声チャンネルの設定
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamAudioSelect
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID SetAudioSelect()
                {
                    // Both branches assign resultCode before it is tested, so this starting value
                    // is never the one checked.
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        // Units reporting a VPU version above 3 take a structured command built
                        // from the stored target settings. Older units take a text command from
                        // CreateEVCommand, pushed through the SendRequest extended command. Every method in
                        // this class branches on the same test.
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            // The current video channel and the three ports are read from the
                            // stored target element, so the InitLiveBE call below restates the
                            // existing stream setup and changes only the audio channel. Each
                            // GetTarget call looks the element up again by ipaddress.
                            StrmVideoChannel vch = targetList.GetTarget(ipaddress).VideoChannelForVPU;
                            int vkh = targetList.GetTarget(ipaddress).VideoPort;
                            int akh = targetList.GetTarget(ipaddress).AudioPort;
                            int mkh = targetList.GetTarget(ipaddress).MetaPort;
                            // If cmdParam is not a ParamSetAudioSelect, this cast throws, and the
                            // catch below turns that into ErrorStreamingCommand.
                            StrmAudioChannel ach = ((StreamingCommand.ParamSetAudioSelect) param.cmdParam).channel;

                            // IsStreamingEnabledAudioChannel decides from the target element
                            // whether the requested channel can be streamed. When it cannot,
                            // StrmAudioChannel.Nothing is stored and sent in its place, and the
                            // method still goes on to report success for the request.
                            if (((VPUCommandMk25) vpuCommand).IsStreamingEnabledAudioChannel(targetList.GetTarget(ipaddress), ach))
                            {
                                // The stored audio channel is written under a lock on the target
                                // element, so code that locks the same element sees the whole
                                // assignment. The lock is released before the command goes to the
                                // unit.
                                lock (targetList.GetTarget(ipaddress))
                                {
                                    targetList.GetTarget(ipaddress).AudioChannelForVPU = ach;
                                }
                                // The argument order is ipaddress, audio port, video port, meta
                                // port, video channel, then audio channel. The returned object is
                                // cast straight to ResultCode.
                                resultCode = (ResultCode) VPUControl.ExtendCommand(
                                    (int) FESDK.ExtendCommandType.InitLiveBE,
                                    new object[] {ipaddress, akh, vkh, mkh, vch, ach});
                            }
                            else
                            {
                                // Same update as the enabled case, but it stores Nothing, so the
                                // target element records that no audio is streamed.
                                lock (targetList.GetTarget(ipaddress))
                                {
                                    targetList.GetTarget(ipaddress).AudioChannelForVPU = StrmAudioChannel.Nothing;
                                }
                                resultCode = (ResultCode) VPUControl.ExtendCommand(
                                    (int) FESDK.ExtendCommandType.InitLiveBE,
                                    new object[] {ipaddress, akh, vkh, mkh, vch, StrmAudioChannel.Nothing});
                            }

                            // A failed InitLiveBE is turned into an exception and handled by the
                            // shared catch. By this point AudioChannelForVPU has already been
                            // changed, and nothing here sets it back.
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot start streaming.");
                            }
                        }
                        else
                        {
                            // On older units the command text comes from CreateEVCommand. A
                            // failure to build it ends the command before anything is sent to the
                            // unit.
                            string cmd;
                            if (
                                !BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetAudioSelect,
                                    ((StreamingCommand.ParamSetAudioSelect)param.cmdParam).channel, true, out cmd)))
                            {
                                throw new Exception("Cannot create evcommand. / " +
                                                    StreamingCmndType.SetAudioSelect.ToString());
                            }
                            // SendRequest returns an object array whose element 0 is the
                            // ResultCode. Any further elements are ignored here.
                            var ret = (object[])ctrl.ExtendCommand((int)FESDK.ExtendCommandType.SendRequest, cmd);
                            // If ExtendCommand returns something other than an object array, the
                            // cast above throws and the catch reports ErrorStreamingCommand.
                            resultCode = (ResultCode)ret[0];
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot set audio select. / " + ((int)resultCode).ToString());
                            }
                        }

                        // The notification is built only after the unit accepted the command. It
                        // echoes the channel from the request, not the value stored at the earlier
                        // step.
                        var notify = new StreamingNotify.ParamAudioSelect();
                        notify.channel = ((StreamingCommand.ParamSetAudioSelect) param.cmdParam).channel;
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgAudioSelect;
                        paramNoty.cmdParam = notify;
                        // The caller reads param.notifyData after this method returns
                        // ErrorSuccess.
                        this.param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        // The fixed tag and the exception message go to the streaming event log as
                        // two strings. The caller only sees the generic error code.
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// 伝送量の設定
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamBitrate
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID SetBitrate()
                {
                    // Both branches assign or bypass resultCode before it matters, so this
                    // starting value is never the one tested.
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            string cmd = null;
                            string evCmd;
                            // CreateEVCommandSetup takes bitrate, frame rate and resolution
                            // together, so changing one setting resends all three. The stored
                            // frame rate and resolution fill the other two. For example, a new
                            // rate with the stored frame rate and resolution gives setup XML
                            // carrying the new rate plus the two stored values.
                            StrmFramerate frate = this.targetList.GetTarget(ipaddress).Framerate;
                            StrmResolution relsv = this.targetList.GetTarget(ipaddress).Resolution;
                            // CreateEVCommandSetup yields two outputs. Only cmd is sent, through
                            // SetConfigXML, and evCmd is left unused.
                            if (!BesErrorUtl.IsSuccess(((VPUCommandMk25)vpuCommand).CreateEVCommandSetup(((StreamingCommand.ParamSetBitrate)param.cmdParam).rate, frate, relsv, out evCmd, out cmd)))
                            {
                                throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetBitrate.ToString());
                            }

                            // The setup text goes to the unit's config interface, not through
                            // SendRequest, and only its ResultCode is checked.
                            ResultCode rs = VPUControl.GetConfigInterface().SetConfigXML(cmd);
                            if (rs != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                        }
                        else
                        {
                            // Older units take a single-value text command built by
                            // CreateEVCommand, sent the same way as the audio select.
                            string cmd;
                            if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetBitrate, ((StreamingCommand.ParamSetBitrate)param.cmdParam).rate, true, out cmd)))
                            {
                                throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetBitrate.ToString());
                            }
                            var ret = (object[])ctrl.ExtendCommand((int)FESDK.ExtendCommandType.SendRequest, cmd);
                            // Element 0 of the SendRequest reply is the ResultCode. A non-success
                            // code ends the command with the numeric code in the logged message.
                            resultCode = (ResultCode)ret[0];
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot set bitrate. / " + ((int)resultCode).ToString());
                            }
                        }
                        // The notification echoes the requested rate once the unit has accepted
                        // it.
                        var notify = new StreamingNotify.ParamBitrate();
                        notify.rate = ((StreamingCommand.ParamSetBitrate)param.cmdParam).rate;
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgBitrate;
                        paramNoty.cmdParam = notify;
                        this.param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        // Any failure in either branch, including a failed cast of cmdParam, ends
                        // here and returns ErrorStreamingCommand.
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }
                
                /// <summary>
                /// 解像度の設定
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamResolution
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID SetResolution()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        // Same pattern as SetBitrate. The requested resolution is the only value
                        // taken from the request; bitrate and frame rate come from the stored
                        // target.
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            string cmd = null;
                            string evCmd;
                            StrmBitrate bitrate = targetList.GetTarget(ipaddress).Bitrate;
                            StrmFramerate framerate = targetList.GetTarget(ipaddress).Framerate;
                            // The arguments go to CreateEVCommandSetup in the order bitrate, frame
                            // rate, resolution, the same order the other setters use.
                            if (!BesErrorUtl.IsSuccess(((VPUCommandMk25)vpuCommand).CreateEVCommandSetup(bitrate, framerate, ((StreamingCommand.ParamSetResolution)param.cmdParam).rslt, out evCmd, out cmd)))
                            {
                                throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetResolution.ToString());
                            }

                            // As in SetBitrate, only the config XML in cmd is sent to the unit.
                            ResultCode rs = VPUControl.GetConfigInterface().SetConfigXML(cmd);
                            if (rs != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                        }
                        else
                        {
                            string cmd;
                            // On older units the resolution is sent as its own text command,
                            // without restating the other settings.
                            if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetResolution, ((StreamingCommand.ParamSetResolution)param.cmdParam).rslt, true, out cmd)))
                            {
                                throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetResolution.ToString());
                            }
                            var ret = (object[])ctrl.ExtendCommand((int)FESDK.ExtendCommandType.SendRequest, cmd);
                            // The reply's element 0 is taken as the ResultCode of the request.
                            resultCode = (ResultCode)ret[0];
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot set resolution. / " + ((int)resultCode).ToString());
                            }
                        }
                        var notify = new StreamingNotify.ParamResolution();
                        // The field is named rslt in both the request and the notification
                        // parameter, and its value is copied across unchanged.
                        notify.rslt = ((StreamingCommand.ParamSetResolution)param.cmdParam).rslt;
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgResolution;
                        paramNoty.cmdParam = notify;
                        param.notifyData =   paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// フレームレートの設定
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamFramerate
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID SetFrameRate()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        // The requested frame rate goes in the middle position of
                        // CreateEVCommandSetup, between the stored bitrate and the stored
                        // resolution.
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            string cmd = null;
                            string evCmd;
                            StrmBitrate bitrate = targetList.GetTarget(ipaddress).Bitrate;
                            StrmResolution relsv = targetList.GetTarget(ipaddress).Resolution;
                            if (!BesErrorUtl.IsSuccess(((VPUCommandMk25)vpuCommand).CreateEVCommandSetup(bitrate, ((StreamingCommand.ParamSetFrameRate)param.cmdParam).rate, relsv, out evCmd, out cmd)))
                            {
                                throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetResolution.ToString());
                            }

                            // The frame rate change reaches the unit only as part of the full
                            // setup XML in cmd.
                            ResultCode rs = VPUControl.GetConfigInterface().SetConfigXML(cmd);
                            if (rs != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                        }
                        else
                        {
                            string cmd;
                            // Older units receive a SetFramerate text command holding only the
                            // requested rate.
                            if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetFramerate, ((StreamingCommand.ParamSetFrameRate)param.cmdParam).rate, true, out cmd)))
                            {
                                throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetFramerate.ToString());
                            }
                            var ret = (object[])ctrl.ExtendCommand((int)FESDK.ExtendCommandType.SendRequest, cmd);
                            resultCode = (ResultCode)ret[0];
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot set resolution. / " + ((int)resultCode).ToString());
                            }
                        }
                        var notify = new StreamingNotify.ParamFramerate();
                        // The notification carries the requested rate, of type ChgFrameRate.
                        notify.rate = ((StreamingCommand.ParamSetFrameRate)param.cmdParam).rate;
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgFrameRate;
                        paramNoty.cmdParam = notify;
                        param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// 現在の映像チャンネルを取得する
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamEnableChannel
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID GetEnableChannel()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        // Newer units are answered from the stored target flags, without any call
                        // to the unit.
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            // A camera slot is reported only when both its configured flag and its
                            // streaming flag are true at the same index. For example, config
                            // {T,T,F,T} with streaming {T,F,T,T} gives CH_1 and CH_4.
                            TargetElement tgt = this.targetList.GetTarget(ipaddress);
                            bool[] config = tgt.CamConfig;
                            bool[] streamingConfig = tgt.CamStrmConfig;
                            List<StrmVideoChannel> list = new List<StrmVideoChannel>();
                            // The loop is bounded by CamConfig's length, so CamStrmConfig must be
                            // at least as long. A shorter array throws inside the loop, and the
                            // catch below returns an error.
                            for (int camno = 0; camno < config.Length; camno++)
                            {
                                if (config[camno] && streamingConfig[camno])
                                {
                                    // Indexes 0 to 4 map to CH_1 through CH_5. Any higher index
                                    // falls through the switch and is silently left out.
                                    switch (camno)
                                    {
                                        case 0: list.Add(StrmVideoChannel.CH_1); break;
                                        case 1: list.Add(StrmVideoChannel.CH_2); break;
                                        case 2: list.Add(StrmVideoChannel.CH_3); break;
                                        case 3: list.Add(StrmVideoChannel.CH_4); break;
                                        case 4: list.Add(StrmVideoChannel.CH_5); break;
                                    }
                                }
                            }
                            // The main field is not set in this branch, so it stays as the new
                            // ParamEnableChannel left it.
                            var notify = new StreamingNotify.ParamEnableChannel();
                            notify.chlist = list.ToArray();
                            var paramNoty = new StreamingNotify.Parameter();
                            paramNoty.type = StreamingCmndType.ChgEnableChannel;
                            paramNoty.cmdParam = notify;
                            param.notifyData = paramNoty;
                        }
                        else
                        {
                            int cnh;
                            // Both the preset selection and the video allocation info are needed,
                            // since ConvertFEData uses them together to build the channel list.
                            resultCode = VPUControl.GetLiveOperationInterface().GetPresetSelection(0, out cnh);
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot get preset selection." + "(" + ((int)resultCode).ToString() + ")");
                            }

                            FESDK.VideoAllocationInfo fvai;
                            resultCode = VPUControl.GetConfigInterface().GetVideoAllocationInfo(out fvai);
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot get video allocation infomation." + "(" + ((int)resultCode).ToString() + ")");
                            }

                            var notify = new StreamingNotify.ParamEnableChannel();
                            // ConvertFEData returns the channel array and writes the main channel
                            // directly into the notification's main field through the out
                            // argument.
                            notify.chlist = VPUCommand.ConvertFEData(cnh, fvai, out notify.main);
                            var paramNoty = new StreamingNotify.Parameter();
                            paramNoty.type = StreamingCmndType.ChgEnableChannel;
                            paramNoty.cmdParam = notify;
                            param.notifyData = paramNoty;
                        }
                        // Both branches have already stored the notification, so success is
                        // returned once for either path.
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// 画質調整設定値の取得
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamImageEnhance
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID GetImageEnhance()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        int shift;
                        // There is no version branch here, and the unit is reached through ctrl,
                        // not VPUControl. The request's id is converted to the SDK form first, and
                        // the shift comes back in the SDK's integer form.
                        resultCode = ctrl.GetLiveOperationInterface().GetImageEnhance(VPUCommand.ConvertFEData(((StreamingCommand.ParamGetImageEnhance)param.cmdParam).id), out shift);
                        if (resultCode != ResultCode.Success)
                        {
                            throw new Exception("Cannot get auto exposure value. / " + ((int)resultCode).ToString());
                        }
                        var notify = new StreamingNotify.ParamImageEnhance();
                        // The id is copied from the request unchanged, while the shift is
                        // converted back from the SDK value by ConvertFEDataIEShift.
                        notify.id = ((StreamingCommand.ParamGetImageEnhance)param.cmdParam).id;
                        notify.ieshift = VPUCommand.ConvertFEDataIEShift(shift);
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgImageEnhance;
                        paramNoty.cmdParam = notify;
                        param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// 画質調整設定値の設定
                /// StreamingCommand.ParamSetImageEnhance.id 取得用 ⇒ IEADJUSTMENT
                /// StreamingCommand.ParamSetImageEnhance.ieshift 取得用 ⇒ IEAUTOSHIFT
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID SetImageEnhance()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        // Both the id and the shift from the request are converted to SDK values
                        // before the call.
                        resultCode = ctrl.GetLiveOperationInterface().SetImageEnhance(
                            VPUCommand.ConvertFEData(((StreamingCommand.ParamSetImageEnhance)param.cmdParam).id),
                            VPUCommand.ConvertFEData(((StreamingCommand.ParamSetImageEnhance)param.cmdParam).ieshift));
                        if (resultCode != ResultCode.Success)
                        {
                            throw new Exception("Cannot get auto exposure value. / " + ((int)resultCode).ToString());
                        }
                        // Unlike the other commands here, success leaves param.notifyData
                        // untouched, so no change notification comes from this method.
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// 有効音声チャンネルを取得する
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamEnableAudioChannel
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID GetEnableAudioChannel()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        // The notification is created before the branch because both paths only
                        // fill in chlist.
                        var notify = new StreamingNotify.ParamEnableAudioChannel();
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            // Two passes build the list: the audio inputs first, then the camera
                            // audio inputs.
                            TargetElement tgt = this.targetList.GetTarget(ipaddress);
                            bool[] audioConfig = tgt.AudioConfig;
                            bool[] audioStreamingConfig = tgt.AudioStrmConfig;
                            bool[] camAudioConfig = tgt.CamAudioConfig;
                            bool[] camAudioStreamingConfig = tgt.CamAudioStrmConfig;
                            List<StrmAudioChannel> list = new List<StrmAudioChannel>();
                            // Audio slots 0 to 2 map to CH_1 through CH_3, and only when both the
                            // configured and the streaming flags are true.
                            for (int camno = 0; camno < audioConfig.Length; camno++)
                            {
                                if (audioConfig[camno] && audioStreamingConfig[camno])
                                {
                                    switch (camno)
                                    {
                                        case 0: list.Add(StrmAudioChannel.CH_1); break;
                                        case 1: list.Add(StrmAudioChannel.CH_2); break;
                                        case 2: list.Add(StrmAudioChannel.CH_3); break;
                                    }
                                }
                            }
                            // Camera audio slots 0 to 3 map to CAM_CH_2 through CAM_CH_5. For
                            // example, audio {T,F,T} with all streaming flags set, plus camera
                            // {F,T} with both streaming flags set, gives CH_1, CH_3, CAM_CH_3.
                            for (int camno = 0; camno < camAudioConfig.Length; camno++)
                            {
                                if (camAudioConfig[camno] && camAudioStreamingConfig[camno])
                                {
                                    switch (camno)
                                    {
                                        case 0: list.Add(StrmAudioChannel.CAM_CH_2); break;
                                        case 1: list.Add(StrmAudioChannel.CAM_CH_3); break;
                                        case 2: list.Add(StrmAudioChannel.CAM_CH_4); break;
                                        case 3: list.Add(StrmAudioChannel.CAM_CH_5); break;
                                    }
                                }
                            }
                            // Slots beyond the ones handled by either switch are left out. A
                            // streaming array shorter than its config array throws and is reported
                            // as an error.
                            notify.chlist = list.ToArray();
                        }
                        else
                        {
                            FESDK.AudioAllocationInfo faai;
                            // Older units are asked for their audio allocation, and ConvertFEData
                            // turns that into the channel array.
                            resultCode = VPUControl.GetConfigInterface().GetAudioAllocationInfo(out faai);
                            if (resultCode != ResultCode.Success)
                            {
                                throw new Exception("Cannot get audio allocation infomation. / " + ((int)resultCode).ToString());
                            }
                            notify.chlist = VPUCommand.ConvertFEData(faai);
                        }
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgEnableAudioChannel;
                        paramNoty.cmdParam = notify;
                        param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }
                
                /// <summary>
                /// 記録者情報を更新する
                /// </summary>
                /// <returns>実行結果</returns>
                private BesErrorID UpdateOfficerInfo()
                {
                    // The three outputs are discarded. The call runs for its side effect of
                    // refreshing hdInfo, and its result code is passed through unchanged.
                    StrmOfficerInfo[] info;
                    string[] fieldName;
                    string[] fieldValue;
                    return GetOfficerInfo(out info, out fieldName, out fieldValue);
                }
                #endregion
                // ----------------------------------------

                /// <summary>
                /// 記録者情報を取得
                /// </summary>
                /// <param name="info">記録者情報</param>
                /// <param name="fieldName">フィールド拡張名</param>
                /// <param name="fieldValue">フィールド拡張値</param>
                /// <returns>実行結果</returns>
                private BesErrorID GetOfficerInfo(out StrmOfficerInfo[] info, out string[] fieldName, out string[] fieldValue)
                {
                    // The out parameters are cleared first, as C# requires, so a caller always
                    // receives null when the fetch fails.
                    info = null;
                    fieldName = null;
                    fieldValue = null;
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        // The GetOfficerInfo extended command takes no argument. Its reply holds
                        // the ResultCode in element 0 and a COMMON.OfficerInfo in element 1.
                        var ret = (object[]) ctrl.ExtendCommand((int) FESDK.ExtendCommandType.GetOfficerInfo, null);
                        resultCode = (ResultCode) ret[0];
                        if (resultCode != ResultCode.Success)
                        {
                            throw new Exception("Cannot get officer infomation. / " + ((int) resultCode).ToString());
                        }

                        // Conversion fills info together with the parallel fieldName and
                        // fieldValue arrays through the out arguments.
                        info = VPUCommand.ConvertFEData((COMMON.OfficerInfo) ret[1], out fieldName, out fieldValue);

                        // HardwareInfo 更新
                        try
                        {
                            // The inner try keeps a failure while refreshing hdInfo from changing
                            // the result: it is logged, and the converted info is still returned
                            // as success. The lock makes the seven assignments visible together to
                            // readers that take lockHdInfo.
                            lock (lockHdInfo)
                            {
                                COMMON.OfficerInfo off = (COMMON.OfficerInfo) ret[1];
                                // officer1 and officer2 come from the first and second name
                                // entries and are null when the list is missing or too short. For
                                // example, a NameList with one entry sets officer1 and leaves
                                // officer2 null.
                                hdInfo.officer1 = (off.NameList != null && 0 < off.NameList.Count)
                                    ? CombineOfficerName(off.NameList[0])
                                    : null;
                                hdInfo.officer2 = (off.NameList != null && 1 < off.NameList.Count)
                                    ? CombineOfficerName(off.NameList[1])
                                    : null;
                                // Field values at indexes 0 to 4 fill field1 through field5 in
                                // order.
                                hdInfo.field1 = off.GetFieldValue(0);
                                hdInfo.field2 = off.GetFieldValue(1);
                                hdInfo.field3 = off.GetFieldValue(2);
                                hdInfo.field4 = off.GetFieldValue(3);
                                hdInfo.field5 = off.GetFieldValue(4);
                            }
                        }
                        catch (Exception ex)
                        {
                            BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", "Error update hardwareInfomation. / " + ex.Message }), false);
                        }

                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        // The outputs are reset here because a throw inside ConvertFEData could
                        // leave them partly assigned. After this, a caller never gets partial
                        // output.
                        info = null;
                        fieldName = null;
                        fieldValue = null;
                        // This overload returns ErrorGenericElse, while the command methods report
                        // ErrorStreamingCommand.
                        return BesErrorID.ErrorGenericElse;
                    }
                }
                // ----------------------------------------
                #region -VPU Command
                /// <summary>
                /// 記録者情報を取得
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamOfficerInfo
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID GetOfficerInfo()
                {
                    try
                    {
                        var notfy = new StreamingNotify.ParamOfficerInfo();
                        // The notification's own fields are passed as the out arguments, so a
                        // successful fetch fills it in place. A failure is logged twice: once by
                        // the private overload, then again by this method's catch.
                        if (!BesErrorUtl.IsSuccess(GetOfficerInfo(out notfy.officerlist, out notfy.fieldName, out notfy.fieldValue)))
                        {
                            throw new Exception("Cannot get officer infomation.");
                        }
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgOfficerInfo;
                        paramNoty.cmdParam = notfy;
                        param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// レーダーガン情報を取得
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamRadarGun
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID GetRadarGun()
                {
                    try
                    {
                        // The radar gun values are read from ctrl's RadarGunInfo property with no
                        // version test and no result code to check.
                        COMMON.RadarGun info = ctrl.RadarGunInfo;
                        var notify = new StreamingNotify.ParamRadarGun();
                        notify.own = info.Own;
                        notify.target = info.Target;
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgRadarGun;
                        paramNoty.cmdParam = notify;
                        param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        // On failure, any notification left by an earlier command is cleared, so
                        // the caller finds none.
                        param.notifyData = null;
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// スピード単位を取得
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamSpeedUnit
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID GetSpdUnit()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    {
                        FESDK.RadarGunInfo rgi;

                        // Newer units are asked through the GetRadarGunConfig extended command,
                        // whose reply has the ResultCode in element 0 and the info in element 1.
                        // Older units use the config interface instead.
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            var ret = (object[]) ctrl.ExtendCommand((int) FESDK.ExtendCommandType.GetRadarGunConfig, null);
                            resultCode = (ResultCode) ret[0];
                            rgi = (FESDK.RadarGunInfo) ret[1];
                        }
                        else
                        {
                            resultCode = ctrl.GetConfigInterface().GetRadarGunInfo(out rgi);
                        }
                        // Both paths assign rgi and resultCode, so a single check covers both.
                        if (resultCode != ResultCode.Success)
                        {
                            throw new Exception("Cannot get speed unit. / " + ((int)resultCode).ToString());
                        }
                        var notify = new StreamingNotify.ParamSpeedUnit();
                        // Only the Unit field of the radar gun info is used, converted to the
                        // streaming enum.
                        notify.unit = VPUCommand.ConvertFEData(rgi.Unit);
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgSpeedUnit;
                        paramNoty.cmdParam = notify;
                        param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex )
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        // As in GetRadarGun, a failure clears param.notifyData.
                        param.notifyData = null;
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }

                /// <summary>
                /// ローカル設定時刻情報を取得
                /// StreamingNotify.Parameter.cmdParam 取得用 ⇒ StreamingNotify.ParamTargetLocale
                /// </summary>
                /// <returns>実行結果</returns>
                protected BesErrorID GetTargetLocale()
                {
                    ResultCode resultCode = ResultCode.Success;
                    try
                    { 
                        FESDK.TimeInfo timeinfo;
                        // The time info comes from the GetTargetLocale extended command on newer
                        // units, or from the config interface on older ones. It is checked once
                        // after either path.
                        if ((int)VPUControl.GetVpuVersion() > 3)
                        {
                            var ret = (object[]) ctrl.ExtendCommand((int) FESDK.ExtendCommandType.GetTargetLocale, null);
                            resultCode = (ResultCode) ret[0];
                            timeinfo = (FESDK.TimeInfo) ret[1];
                        }
                        else
                        {
                            resultCode = ctrl.GetConfigInterface().GetTimeInfo(out timeinfo);
                        }

                        if (resultCode != ResultCode.Success)
                        {
                            throw new Exception("Cannot get time information. / " + ((int)resultCode).ToString());
                        }
                        var notify = new StreamingNotify.ParamTargetLocale();
                        // Only the current time zone's short name, long name and time difference
                        // are passed on in the notification.
                        notify.shortAreaName = timeinfo.CurrentTimeZone.ShortAreaName;
                        notify.longAreaName = timeinfo.CurrentTimeZone.LongAreaName;
                        notify.timeDifference = timeinfo.CurrentTimeZone.TimeDifference;
                        var paramNoty = new StreamingNotify.Parameter();
                        paramNoty.type = StreamingCmndType.ChgTargetLocale;
                        paramNoty.cmdParam = notify;
                        param.notifyData = paramNoty;
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        // A failure clears any earlier notification before the error code is
                        // returned.
                        param.notifyData = null;
                        return BesErrorID.ErrorStreamingCommand;
                    }
                }
                #endregion
                // ----------------------------------------
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
