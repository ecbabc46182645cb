/*
 * Drives the start-up and shutdown exchange with a VPU device for one streaming front-end object,
 * and hands requests to a processing side through shared state. StrmInitSetting reads the device
 * configuration, picks default video and audio channels and stream parameters, and fills an
 * InitResult. For an MS2 unit it reads several XML sections and a set of live values into a
 * nine-slot array; any other unit gets one space-joined command string. CommandProc stores a
 * request in the shared param field, sets procNotify and waits on procReply; the MS2 queries
 * likewise replace param before each Get* call and read notifyData from it afterwards. Two
 * minimized forms run ControlThread and ProcThread from their Load event and close when those
 * return.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer, IDisposable
    {
        #region StreamInitResult
        protected partial class StreamingVPU : StreamingServer.StreamingObjectBase
        {
            #region FEObject
            protected partial class FEObject : IDisposable
            {
                #region VPUExit

                /// <summary>Exit VPU service.</summary>
                /// <returns>Error code.</returns>
                public BesErrorID VPUExit()
                {
                    // errID is never changed inside the try, so every failure path here ends up
                    // returning ErrorStreamingError. The IsSuccess check only matters if a step
                    // sets a more specific code before throwing.
                    BesErrorID errID = BesErrorID.ErrorSuccess;
                    try
                    {
                        // Taking lockObj makes the exit wait for any CommandProc call still
                        // holding the lock. ExitLiveBE is therefore not issued in the middle of a
                        // request that CommandProc has handed off and is still waiting on.
                        lock (this.lockObj)
                        {
                            // For this command the ExtendCommand return value is cast straight to
                            // a ResultCode rather than an object array. ExitLiveBE takes no
                            // argument, hence null.
                            ResultCode code = (ResultCode)this.VPUControl.ExtendCommand(
                                (int)ExtendCommandType.ExitLiveBE, null);
                            if (code != ResultCode.Success)
                            {
                                // The message only reaches the streaming event log in the catch
                                // below; the caller sees just the error code.
                                throw new Exception("Cannot stop streaming.");
                            }
                        }
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                        if (BesErrorUtl.IsSuccess(errID))
                            errID = BesErrorID.ErrorStreamingError;
                        return errID;
                    }
                }

                #endregion

                #region CheckLidOpen

                /// <summary>Check VPU lid open.</summary>
                /// <returns>Error code.</returns>
                private BesErrorID CheckLidOpen()
                {
                    // Starts as success so the catch can tell whether a specific code was already
                    // chosen before the throw.
                    BesErrorID errID = BesErrorID.ErrorSuccess;
                    try
                    {
                        string evCmd;
                        // The command text comes from vpuCommand; a failed build aborts before
                        // anything is sent to the device.
                        if (!BesErrorUtl.IsSuccess(this.vpuCommand.CreateChkLidOpen(out evCmd)))
                        {
                            throw new Exception("Cannot create check lid open command.");
                        }
                        // SendRequest replies with an object array: element 0 is the ResultCode
                        // and element 1 is the device's reply text, which is checked below.
                        object[] results = (object[])this.VPUControl.ExtendCommand(
                            (int)ExtendCommandType.SendRequest, evCmd);
                        if ((ResultCode)results[0] != ResultCode.Success)
                        {
                            throw new Exception("Cannot request command.");
                        }
                        // Only the exact reply "OPENSLOT" counts as an open lid. Any other text,
                        // including null, is treated as closed and the method returns success.
                        if ((string)results[1] == "OPENSLOT")
                        {
                            // errID is set before throwing so the catch keeps
                            // ErrorStreamingLidOpen instead of replacing it with the generic
                            // streaming error.
                            errID = BesErrorID.ErrorStreamingLidOpen;
                            throw new Exception("Open slot.");
                        }
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                        // Only failures that had not picked a code, such as a failed command build
                        // or a rejected request, fall back to ErrorStreamingError.
                        if (BesErrorUtl.IsSuccess(errID))
                            errID = BesErrorID.ErrorStreamingError;
                        return errID;
                    }
                }

                #endregion

                #region StrmInitSetting

                /// <summary>Streaming initialize.</summary>
                /// <param name="result">InitResult.</param>
                /// <returns>Error code.</returns>
                private BesErrorID StrmInitSetting(ref InitResult result)
                {
                    // Any exception in either branch is logged and reported as ErrorGenericElse.
                    // In the MS2 branch, parse failures instead return the parser's own code
                    // without logging. Because result is passed by ref, fields written before a
                    // failure stay filled in the caller's object.
                    try
                    {
                        // These locals receive the chosen channels and stream settings in
                        // whichever branch runs. They are copied into result together only after
                        // that branch finishes.
                        StrmVideoChannel vch;
                        StrmVideoChannel vchMain;
                        StrmAudioChannel ach;
                        StrmBitrate bitrate;
                        StrmFramerate framerate;
                        StrmResolution rslt;
                        // Units reporting VpuType.MS2 are configured through XML sections and
                        // parsed settings. Every other version takes the command-string path in
                        // the else branch.
                        if (VpuType.MS2 == this.VPUControl.GetVpuVersion())
                        {
                            #region MS2.0

                            string evCmd = null;
                            ResultCode code;
                            string newCamSettings = null;
                            string newAudioSetting = null;
                            string streamSettings = null;
                            string triggerSettings = null;
                            string speedTriggerSettings = null;
                            string timeSettings = null;
                            string deviceInformations = null;

                            // Get current camera configuration.
                            code = this.VPUControl.GetConfigInterface().GetConfigXML(
                                "<VPU><StreamSettings>", out streamSettings);
                            // Each of the six section reads must succeed. The first non-Success
                            // code throws, so none of the XML fields of result are written unless
                            // all six sections were read.
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            // The LoginInfo section lands in newAudioSetting and is later copied
                            // to result.loginInfoXML.
                            code = this.VPUControl.GetConfigInterface().GetConfigXML(
                                "<VPU><LoginInfo>", out newAudioSetting);
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            code = this.VPUControl.GetConfigInterface().GetConfigXML(
                                "<VPU><TriggerSettings>", out triggerSettings);
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            code = this.VPUControl.GetConfigInterface().GetConfigXML(
                                "<VPU><SpeedTriggerSettings>", out speedTriggerSettings);
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            code = this.VPUControl.GetConfigInterface().GetConfigXML(
                                "<VPU><TimeSettings>", out timeSettings);
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            code = this.VPUControl.GetConfigInterface().GetConfigXML(
                                "<VPU><DeviceInformation>", out deviceInformations);
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            // The raw XML strings are copied into result before any parsing, so
                            // they stay set even if a later step fails.
                            result.loginInfoXML = newAudioSetting;
                            result.streamSettingsXML = streamSettings;
                            result.triggerSettingsXML = triggerSettings;
                            result.speedTriggerSettingsXML = speedTriggerSettings;
                            result.timeSettingsXML = timeSettings;
                            // This string stays in result even though the deviceInformations local
                            // is reused below for the CameraSettings section. Assignment copies
                            // the reference, not the variable.
                            result.deviceInformationXML = deviceInformations;
                            // Set init streaming data communication
                            object[] paramStreamInitData = new object[9];
                            BesErrorID errID;
                            // TargetLocale
                            try
                            {
                                // Clear.
                                this.param = new ProcParam(StreamingCmndType.GetTargetLocale,
                                    new StreamingNotify.ParamTargetLocale());
                                // Each query first replaces this.param with a fresh ProcParam
                                // holding an empty parameter object, then runs the getter. A
                                // return value of zero counts as success, and only then is the
                                // filled parameter read back as the cmdParam of param.notifyData.
                                if ((uint)this.GetTargetLocale() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamTargetLocale paramTgt = (StreamingNotify.ParamTargetLocale)paramObj.cmdParam;
                                    // The locale slot holds a string array of short area name,
                                    // long area name and time difference, in that order.
                                    paramStreamInitData[0] = new string[] { paramTgt.shortAreaName,
                                        paramTgt.longAreaName, paramTgt.timeDifference };
                                }
                            }
                            catch
                            {
                            }
                            // GPIConfig
                            try
                            {
                                // A failure or exception in one query is swallowed by its own
                                // empty catch, so the remaining queries still run and only that
                                // slot stays null.
                                this.param = new ProcParam(StreamingCmndType.GetGPIConfig,
                                    new StreamingNotify.ParamGPIConfig());
                                if ((uint)this.GetGPIConfig() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamGPIConfig paramTgt = (StreamingNotify.ParamGPIConfig)paramObj.cmdParam;
                                    // The GPI config slot holds namelist, enable and obj together
                                    // as one object array.
                                    paramStreamInitData[1] = new object[] {
                                        paramTgt.namelist, paramTgt.enable, paramTgt.obj};
                                }
                            }
                            catch
                            {
                            }
                            // GetOfficerInfo
                            try
                            {
                                this.param = new ProcParam(StreamingCmndType.GetOfficerInfo,
                                    new StreamingNotify.ParamOfficerInfo());
                                if ((uint)this.GetOfficerInfo() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamOfficerInfo paramTgt = (StreamingNotify.ParamOfficerInfo)paramObj.cmdParam;
                                    // The officer info slot holds fieldName, fieldValue and
                                    // officerlist as one object array.
                                    paramStreamInitData[2] = new object[] {
                                        paramTgt.fieldName, paramTgt.fieldValue, paramTgt.officerlist};
                                }
                            }
                            catch
                            {
                            }
                            // GetGPI
                            try
                            {
                                this.param = new ProcParam(StreamingCmndType.GetGPI,
                                    new StreamingNotify.ParamGPI());
                                if ((uint)this.GetGPI() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamGPI paramTgt = (StreamingNotify.ParamGPI)paramObj.cmdParam;
                                    // Only the port value of the GPI reply is kept.
                                    paramStreamInitData[3] = paramTgt.port;
                                }
                            }
                            catch
                            {
                            }
                            // GetGPSConfig
                            try
                            {
                                this.param = new ProcParam(StreamingCmndType.GetGPSConfig,
                                    new StreamingNotify.ParamGPSConfig());
                                if ((uint)this.GetGPSConfig() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamGPSConfig paramTgt = (StreamingNotify.ParamGPSConfig)paramObj.cmdParam;
                                    paramStreamInitData[4] = paramTgt.enable;
                                }
                            }
                            catch
                            {
                            }
                            // GetRadarGunConfig
                            try
                            {
                                this.param = new ProcParam(StreamingCmndType.GetRadarGunConfig,
                                    new StreamingNotify.ParamRadarGunConfig());
                                if ((uint)this.GetRadarGunConfig() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamRadarGunConfig paramTgt = (StreamingNotify.ParamRadarGunConfig)paramObj.cmdParam;
                                    paramStreamInitData[5] = paramTgt.enable;
                                }
                            }
                            catch
                            {
                            }
                            // GetSpdUnit
                            try
                            {
                                this.param = new ProcParam(StreamingCmndType.GetSpdUnit,
                                    new StreamingNotify.ParamSpeedUnit());
                                if ((uint)this.GetSpdUnit() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamSpeedUnit paramTgt = (StreamingNotify.ParamSpeedUnit)paramObj.cmdParam;
                                    // A unit value of 0 maps to MPH and any other value to KPH.
                                    // This fills slot 8 before the radar gun query below fills
                                    // slot 7.
                                    paramStreamInitData[8] = (paramTgt.unit == 0) ? SpeedUnit.MPH : SpeedUnit.KPH;
                                }
                            }
                            catch
                            {
                            }
                            // GetRadarGun
                            try
                            {
                                this.param = new ProcParam(StreamingCmndType.GetRadarGun,
                                    new StreamingNotify.ParamRadarGun());
                                if ((uint)this.GetRadarGun() == 0)
                                {
                                    StreamingNotify.Parameter paramObj = (StreamingNotify.Parameter)this.param.notifyData;
                                    StreamingNotify.ParamRadarGun paramTgt = (StreamingNotify.ParamRadarGun)paramObj.cmdParam;
                                    // The radar gun slot keeps the own and target strings as a
                                    // two-element array.
                                    paramStreamInitData[7] = new string[] { paramTgt.own, paramTgt.target };
                                }
                            }
                            catch
                            {
                            }
                            // Parse streaming configuration.
                            errID = ((VPUCommandMk25)this.vpuCommand).ParseStreamingConfig(streamSettings,
                                out result.camConfig, out result.audioConfig, out result.camAudioConfig,
                                out result.audioMuteStatus, out result.camAudioMuteStatus);
                            // A parse failure returns its own code directly, bypassing the catch.
                            // Nothing is logged, and the channel and stream fields of result stay
                            // unset.
                            if (!BesErrorUtl.IsSuccess(errID))
                            {
                                return errID;
                            }
                            string applicationSettings = null;
                            // The application-level settings are read through GetExtraConfigXML
                            // rather than GetConfigXML. They supply the per-channel streaming
                            // flags and the camera IR operation flag parsed next.
                            code = this.VPUControl.GetConfigInterface().GetExtraConfigXML(
                                "<ConfigApplication>", out applicationSettings);
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            errID = ((VPUCommandMk25)this.vpuCommand).ParseStreamingApplicationConfig(applicationSettings,
                                out result.camStrmConfig, out result.audioStrmConfig, out result.camAudioStrmConfig,
                                out result.cameraIROperation);
                            if (!BesErrorUtl.IsSuccess(errID))
                            {
                                return errID;
                            }
                            // GetRecordingChannelList
                            object[] recordingList = (object[])this.ctrl.ExtendCommand(
                                (int)ExtendCommandType.GetRecordingChannel, null);
                            if ((ResultCode)recordingList[0] != ResultCode.Success)
                            {
                                throw new Exception("Cannot get recording status. / " + ((int)errID).ToString());
                            }
                            result.camRecordingChannel = (bool[])recordingList[1];
                            result.audioRecordingChannel = (bool[])recordingList[2];
                            result.camAudioRecordingChannel = (bool[])recordingList[3];
                            try
                            {
                                // Slot 6 holds the same three array references that were just
                                // stored in result, not copies.
                                paramStreamInitData[6] = new object[] { result.camRecordingChannel,
                                    result.audioRecordingChannel, result.camAudioRecordingChannel};
                            }
                            catch
                            {
                            }
                            // Get connect camera status.
                            object[] objs = (object[])this.ctrl.ExtendCommand(
                                (int)ExtendCommandType.GetCamConnectState, null);
                            // The connect-state reply carries the ResultCode in element 0 and a
                            // bool array in element 1, which becomes result.camConnectStatus.
                            if ((ResultCode)objs[0] != ResultCode.Success)
                            {
                                throw new Exception("Cannot get recording status. / " + ((int)errID).ToString());
                            }
                            result.camConnectStatus = (bool[])objs[1];
                            // Get current source selection.
                            vch = ((VPUCommandMk25)this.vpuCommand).GetDefaultChannelMk25(out vchMain,
                                result.camConfig, result.camStrmConfig);
                            this.targetList.GetTarget(this.ipaddress);
                            // The audio choice weighs every parsed config, streaming, recording
                            // and mute array. It also uses the AudioOnlyWhileRec flag of the
                            // target registered for this object's IP address.
                            ach = ((VPUCommandMk25)this.vpuCommand).GetDefaultAudioChannelMk25(result.audioConfig, result.audioStrmConfig,
                                result.camAudioConfig, result.camAudioStrmConfig,
                                result.audioRecordingChannel, result.camAudioRecordingChannel,
                                result.audioMuteStatus, result.camAudioMuteStatus,
                                this.targetList.GetTarget(this.ipaddress).AudioOnlyWhileRec);
                            // Bitrate, frame rate and resolution start from vpuCommand's defaults
                            // in both branches; neither branch reads them from the device.
                            bitrate = this.vpuCommand.defBitrate;
                            framerate = this.vpuCommand.defFramerate;
                            rslt = this.vpuCommand.defResolution;
                            // CreateEVCommandSetup turns the defaults into a camera settings
                            // document, which is written to the device with SetConfigXML. A failed
                            // build or write aborts with ErrorGenericElse.
                            if (!BesErrorUtl.IsSuccess(((VPUCommandMk25)this.vpuCommand).CreateEVCommandSetup(
                                bitrate, framerate, rslt, out evCmd, out newCamSettings)))
                            {
                                throw new Exception("Cannot create evcommand.");
                            }
                            code = this.VPUControl.GetConfigInterface().SetConfigXML(newCamSettings);
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            // Get CameraSettings.
                            code = this.VPUControl.GetConfigInterface().GetConfigXML(
                                "<VPU><CameraSettings>", out deviceInformations);
                            // CameraSettings is read only after the new camera settings were
                            // written. Its parse yields the nightEye and superDynamic flags.
                            if (code != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            errID = ((VPUCommandMk25)this.vpuCommand).ParseStreamingCameraConfig(deviceInformations,
                                out result.nightEye, out result.superDynamic);
                            if (!BesErrorUtl.IsSuccess(errID))
                            {
                                return errID;
                            }
                            // The init data array is stored in result last. An earlier return or
                            // throw leaves result.paramStreamInitData as the caller had it.
                            result.paramStreamInitData = paramStreamInitData;
                            #endregion
                        }
                        else
                        {
                            #region MS1.5

                            // Set selected video and audio channel.
                            string evCmd = string.Empty;
                            // The video channel here comes from the current preset via
                            // GetDefaultChannel, which also fills vchMain with the main stream
                            // camera.
                            vch = this.GetDefaultChannel(out vchMain);
                            string tmpCmd;
                            // The camera select fragment is the only one built with true as its
                            // third argument; all later fragments pass false.
                            if (!BesErrorUtl.IsSuccess(this.vpuCommand.CreateEVCommand(StreamingCmndType.SetCamSelect,
                                vch, true, out tmpCmd)))
                            {
                                throw new Exception("Cannot create evcommand.");
                            }
                            evCmd = tmpCmd;
                            ach = this.GetDefaultAudioChannel();
                            // When no audio input is found, the command uses
                            // vpuCommand.defAudioCh. ach itself stays Nothing, and that is the
                            // value result.ach receives.
                            if (!BesErrorUtl.IsSuccess(this.vpuCommand.CreateEVCommand(StreamingCmndType.SetAudioSelect,
                                (ach == StrmAudioChannel.Nothing) ? this.vpuCommand.defAudioCh : ach,
                                false, out tmpCmd)))
                            {
                                throw new Exception("Cannot create evcommand.");
                            }
                            // The five fragments are joined with single spaces into one string, so
                            // all settings reach the device in a single SendRequest.
                            evCmd += " " + tmpCmd;
                            bitrate = this.vpuCommand.defBitrate;
                            if (!BesErrorUtl.IsSuccess(this.vpuCommand.CreateEVCommand(StreamingCmndType.SetBitrate,
                                bitrate, false, out tmpCmd)))
                            {
                                throw new Exception("Cannot create evcommand.");
                            }
                            evCmd += " " + tmpCmd;
                            framerate = this.vpuCommand.defFramerate;
                            if (!BesErrorUtl.IsSuccess(this.vpuCommand.CreateEVCommand(StreamingCmndType.SetFramerate,
                                framerate, false, out tmpCmd)))
                            {
                                throw new Exception("Cannot create evcommand.");
                            }
                            evCmd += " " + tmpCmd;
                            rslt = this.vpuCommand.defResolution;
                            if (!BesErrorUtl.IsSuccess(this.vpuCommand.CreateEVCommand(StreamingCmndType.SetResolution,
                                rslt, false, out tmpCmd)))
                            {
                                throw new Exception("Cannot create evcommand.");
                            }
                            evCmd += " " + tmpCmd;
                            object[] results = (object[])this.VPUControl.ExtendCommand(
                                (int)ExtendCommandType.SendRequest, evCmd);
                            if ((ResultCode)results[0] != ResultCode.Success)
                            {
                                throw new Exception("Cannot request command.");
                            }
                            // This branch sets cameraIROperation to true unconditionally; the MS2
                            // branch takes it from the parsed application config instead.
                            result.cameraIROperation = true;

                            #endregion
                        }

                        // These six fields are written only after the chosen branch completed
                        // without error. On any failure they keep whatever the caller's object
                        // held.
                        result.vch = vch;
                        result.vchMain = vchMain;
                        result.ach = ach;
                        result.bitrate = bitrate;
                        result.framerate = framerate;
                        result.rslt = rslt;

                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                }

                #endregion

                #region SetZoomNotifyCycle

                /// <summary>Set configs from ~/config/debug/debug_command.cfg</summary>
                /// <returns>No return.</returns>
                private void SetZoomNotifyCycle()
                {
                    try
                    {
                        // vpuCommand turns the cycle value from the debug configuration into a
                        // command. A null or empty command means nothing is sent.
                        string cmd = this.vpuCommand.GetZoomNotifyCycleCommand(StreamingServer.DebugCommand.ZoomNotifyCycle);
                        if (string.IsNullOrEmpty(cmd))
                        {
                            return;
                        }
                        object[] objs = (object[])this.VPUControl.ExtendCommand(
                            (int)ExtendCommandType.SendRequest, cmd);
                        // A rejected request is only logged; the method returns nothing the caller
                        // could check.
                        if ((ResultCode)objs[0] != ResultCode.Success)
                        {
                            throw new Exception("Cannot request command.");
                        }
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    }
                }

                #endregion

                #region SetDebugCommand

                /// <summary>Set configs from ~/config/debug/debug_command.cfg</summary>
                /// <returns>No return.</returns>
                public void SetDebugCommand()
                {
                    try
                    {
                        List<string> CommandList = StreamingServer.DebugCommand.SendCommandList;
                        // A missing or empty debug command list leaves the device untouched.
                        if (CommandList == null || CommandList.Count <= 0)
                        {
                            return;
                        }
                        for (int i = 0; i < CommandList.Count; i++)
                        {
                            // Each command has its own try, so a failed send is logged and the
                            // loop continues with the next entry. Successful sends are logged as
                            // well.
                            try
                            {
                                string cmd = CommandList[i];
                                object[] objs = (object[])this.VPUControl.ExtendCommand(
                                    (int)ExtendCommandType.SendRequest, cmd);
                                if ((ResultCode)objs[0] != ResultCode.Success)
                                {
                                    throw new Exception("Cannot request command.");
                                }
                                BesOutputLog.OutputStreamingEventLog(
                                    "Send debug command. / " + CommandList[i], true);
                            }
                            catch (Exception)
                            {
                                BesOutputLog.OutputStreamingEventLog(
                                    "Cannot send debug command. / " + CommandList[i], false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The outer catch only sees failures outside the per-command handling,
                        // such as reading the list itself.
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    }
                }

                #endregion

                #region GetDefaultAudioChannel

                /// <summary>Get default audio channel.</summary>
                /// <returns>Default audio channel.</returns>
                protected StrmAudioChannel GetDefaultAudioChannel()
                {
                    ResultCode ret = ResultCode.Success;
                    try
                    {
                        AudioAllocationInfo allocinfo;
                        // A non-Success code from the allocation query throws, and the method
                        // returns Nothing.
                        ret = this.VPUControl.GetConfigInterface().GetAudioAllocationInfo(out allocinfo);
                        if (ret != ResultCode.Success)
                        {
                            throw new Exception("Cannot get audio allocation infomation. / " + ((int)ret).ToString());
                        }
                        StrmAudioChannel ch = StrmAudioChannel.Nothing;
                        int infolength = 0;
                        // Channel indexes run from 0 to MaxChannel minus 1 and map to audio
                        // channel values one higher. Every input not set to Off overwrites ch and
                        // raises the count; with exactly one active input, for example only index
                        // 1, ch ends as value 2.
                        for (int ii = 0; ii < allocinfo.MaxChannel; ii++)
                        {
                            // Search a connected audio channel.
                            if (AudioInputSource.Off != allocinfo.GetAudioInput(ii))
                            {
                                ch = (StrmAudioChannel)(ii + 1);
                                infolength++;
                            }
                        }
                        // Two or more active inputs select CH_MIX. For example, indexes 0 and 2
                        // active give ch 3 and then count 2, so the result is CH_MIX; with no
                        // active input the result stays Nothing.
                        if (1 < infolength)
                        {
                            ch = StrmAudioChannel.CH_MIX;
                        }
                        return ch;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                        // Errors also yield Nothing, which StrmInitSetting's non-MS2 branch
                        // replaces with defAudioCh when building its command.
                        return StrmAudioChannel.Nothing;
                    }
                }

                #endregion

                #region GetDefaultChannel

                /// <summary>Get default channel.</summary>
                /// <param name="main">Main video channel.</param>
                /// <returns>Default channel.</returns>
                protected StrmVideoChannel GetDefaultChannel(out StrmVideoChannel main)
                {
                    // main is cleared first so the out value is Nothing whenever no main stream
                    // camera qualifies or an error occurs before one is found.
                    main = StrmVideoChannel.Nothing;
                    ResultCode ret = ResultCode.Success;
                    try
                    {
                        int preset;
                        // A non-Success code from this lookup or the allocation lookup throws, so
                        // the method returns Nothing with main still Nothing.
                        ret = this.VPUControl.GetLiveOperationInterface().GetPresetSelection(
                            0, out preset);
                        if (ret != ResultCode.Success)
                        {
                            throw new Exception("Cannot get preset selection.(" + ((int)ret).ToString() + ")");
                        }
                        VideoAllocationInfo allocinfo;
                        ret = this.VPUControl.GetConfigInterface().GetVideoAllocationInfo(out allocinfo);
                        if (ret != ResultCode.Success)
                        {
                            throw new Exception("Cannot get video allocation infomation.(" + ((int)ret).ToString() + ")");
                        }
                        // Search a connected camera channel.
                        List<int> Ch = new List<int>();
                        // The selected preset number is 1-based, so it is shifted down by one to
                        // index the allocation presets.
                        VideoAllocationInfo.Preset currentPreset = allocinfo.GetPreset(preset - 1);
                        if (currentPreset.MainStreamCamera != null)
                        {
                            for (int ii = 0; ii < currentPreset.MainStreamCamera.Length; ii++)
                            {
                                // A camera number qualifies when it is positive, not yet collected
                                // and connected. IsConnectCamera takes a 0-based index, hence the
                                // minus one. main ends as the last qualifying main stream camera.
                                if (!Ch.Contains(currentPreset.MainStreamCamera[ii]) &&
                                    0 < currentPreset.MainStreamCamera[ii] &&
                                    allocinfo.IsConnectCamera(currentPreset.MainStreamCamera[ii] - 1))
                                {
                                    main = (StrmVideoChannel)currentPreset.MainStreamCamera[ii];
                                    Ch.Add(currentPreset.MainStreamCamera[ii]);
                                }
                            }
                        }
                        if (currentPreset.SubStreamCamera != null)
                        {
                            for (int ii = 0; ii < currentPreset.SubStreamCamera.Length; ii++)
                            {
                                // Sub stream cameras join the same list under the same checks but
                                // never change main.
                                if (!Ch.Contains(currentPreset.SubStreamCamera[ii]) &&
                                    0 < currentPreset.SubStreamCamera[ii] &&
                                    allocinfo.IsConnectCamera(currentPreset.SubStreamCamera[ii] - 1))
                                {
                                    Ch.Add(currentPreset.SubStreamCamera[ii]);
                                }
                            }
                        }
                        // The result is the smallest collected camera number, with Nothing meaning
                        // none yet. For example, main cameras {3, 0, 2} and sub cameras {1, 3},
                        // all connected, give the list 3, 2, 1, main 2 and a return of 1. An empty
                        // list returns Nothing.
                        StrmVideoChannel min = StrmVideoChannel.Nothing;
                        if (null != Ch && 0 < Ch.Count)
                        {
                            for (int ii = 0; ii < Ch.Count; ii++)
                            {
                                if (StrmVideoChannel.Nothing == min || (int)min > Ch[ii])
                                {
                                    min = (StrmVideoChannel)Ch[ii];
                                }
                            }
                        }
                        return min;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                        return StrmVideoChannel.Nothing;
                    }
                }

                #endregion

                #region 通信制御

                /// <summary>Exec command.</summary>
                /// <param name="type">Command type.</param>
                /// <param name="cmdParam">Command parameter.</param>
                /// <param name="result">Error code.</param>
                /// <param name="sendobj">Response object.</param>
                /// <returns>Error code.</returns>
                public BesErrorID CommandProc(StreamingCmndType type, object cmdParam, out BesErrorID result, out object sendobj)
                {
                    // These defaults make the out values ErrorGenericElse and null whenever the
                    // handoff fails.
                    result = BesErrorID.ErrorGenericElse;
                    sendobj = null;
                    try
                    {
                        // The lock stays held while waiting for the reply, so concurrent callers
                        // and VPUExit are serialized. Only one request occupies param at a time.
                        lock (this.lockObj)
                        {
                            // param is replaced before procNotify is set, and its result and
                            // notifyData are read only once procReply is signaled. Because
                            // ProcParam starts result at ErrorGenericElse, a reply that never sets
                            // it reads as a failure.
                            this.param = new ProcParam(type, cmdParam);
                            this.procNotify.Set();
                            // WaitOne without a timeout blocks until procReply is signaled.
                            if (!this.procReply.WaitOne())
                            {
                                throw new Exception("Cannot wait process end.");
                            }
                            result = this.param.result;
                            sendobj = this.param.notifyData;
                        }
                        // ErrorSuccess only says the exchange finished; the command's own outcome
                        // is in the result out value.
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    finally
                    {
                        // This runs on every path. Resetting procReply makes the next call wait
                        // for a fresh signal, and clearing param leaves no stale request behind.
                        lock (this.lockObj)
                        {
                            this.procReply.Reset();
                            this.param = null;
                        }
                    }
                }

                /// <summary>Combine officer name from officer name info.</summary>
                /// <param name="info">Officer name info.</param>
                /// <returns>Officer name.</returns>
                private static string CombineOfficerName(OfficerNameInfo info)
                {
                    try
                    {
                        // Starting with string.Empty makes the whole expression string
                        // concatenation, and null parts become empty text. For example, Id 7 with
                        // names "A", null and "B" gives "7,A,,B". Any exception while reading the
                        // fields returns null instead.
                        return (string.Empty + info.Id + "," +
                     info.FirstName + "," +
                     info.MiddleName + "," +
                     info.LastName);
                    }
                    catch
                    {
                        return null;
                    }
                }

                /// <summary>Streaming CameraFirmDetailInfo.</summary>
                /// <returns>CameraFirmDetailInfo.</returns>
                public CameraFirmDetailInfo[] GetCameraInfo()
                {
                    CameraFirmDetailInfo[] cameraInfo;
                    // The caller receives whatever the out parameter holds; the ResultCode of this
                    // call does not affect the return value.
                    this.VPUControl.GetConfigInterface().GetCameraFirmInfo(out cameraInfo);
                    return cameraInfo;
                }

                #region InitResult
                /// <summary>
                /// Collects everything StrmInitSetting gathers: the chosen channels and stream
                /// settings, the per-channel flag arrays, the raw XML sections and the nine-slot
                /// init data array.
                /// </summary>
                public class InitResult
                {
                    public StrmVideoChannel vch;
                    public StrmVideoChannel vchMain;
                    public StrmAudioChannel ach;
                    public StrmBitrate bitrate;
                    public StrmFramerate framerate;
                    public StrmResolution rslt;
                    public bool[] camConfig;
                    public bool[] audioConfig;
                    public bool[] camAudioConfig;
                    public bool[] camStrmConfig;
                    public bool[] audioStrmConfig;
                    public bool[] camAudioStrmConfig;
                    public bool[] audioMuteStatus;
                    public bool[] camAudioMuteStatus;
                    public bool[] camRecordingChannel;
                    public bool[] audioRecordingChannel;
                    public bool[] camAudioRecordingChannel;
                    public bool[] camConnectStatus;
                    public string loginInfoXML;
                    public string streamSettingsXML;
                    public string triggerSettingsXML;
                    public string speedTriggerSettingsXML;
                    public string timeSettingsXML;
                    public string deviceInformationXML;
                    public bool cameraIROperation;
                    public bool nightEye;
                    public bool superDynamic;
                    public object[] paramStreamInitData;

                    /// <summary>Constructor. (InitResult)</summary>
                    public InitResult()
                    {
                        // The enum fields start at Nothing so a caller can tell which ones
                        // StrmInitSetting never assigned. Arrays, strings and flags not listed
                        // here keep their default null or false.
                        this.vch = StrmVideoChannel.Nothing;
                        this.vchMain = StrmVideoChannel.Nothing;
                        this.ach = StrmAudioChannel.Nothing;
                        this.bitrate = StrmBitrate.Nothing;
                        this.framerate = StrmFramerate.Nothing;
                        this.rslt = StrmResolution.Nothing;
                        this.camConfig = null;
                        this.audioConfig = null;
                        this.camAudioConfig = null;
                        this.camStrmConfig = null;
                        this.audioStrmConfig = null;
                        this.camAudioStrmConfig = null;
                        this.audioMuteStatus = null;
                        this.camAudioMuteStatus = null;
                    }
                }
                #endregion

                #endregion

                #region ProcParam
                /// <summary>Process parameter.</summary>
                protected class ProcParam
                {
                    /// <summary>
                    /// type and cmdParam carry the request, while result and notifyData carry the
                    /// reply that CommandProc and the MS2 queries read back.
                    /// </summary>
                    public StreamingCmndType type;
                    public object cmdParam;
                    public BesErrorID result;
                    public object notifyData;

                    /// <summary>Constructor.</summary>
                    /// <param name="type">Command type.</param>
                    /// <param name="cmdParam">Command parameter.</param>
                    public ProcParam(StreamingCmndType type, object cmdParam)
                    {
                        this.type = type;
                        this.cmdParam = cmdParam;
                        // result begins as ErrorGenericElse so a request that is never answered
                        // reads as failed.
                        this.result = BesErrorID.ErrorGenericElse;
                        this.notifyData = null;
                    }
                }
                #endregion

                #region BESInitControlForm
                /// <summary>BESInitControlForm.</summary>
                private class BESInitControlForm : Form
                {
                    /// <summary>Standardtag.</summary>
                    private System.ComponentModel.IContainer components = null;
                    /// <summary>Parent object.</summary>
                    private StreamingVPU.FEObject parentObj = null;

                    /// <summary>
                    /// The components container is disposed only on an explicit dispose, before the
                    /// base Form releases its own resources.
                    /// </summary>
                    protected override void Dispose(bool disposing)
                    {
                        if (disposing && (components != null))
                        {
                            components.Dispose();
                        }
                        base.Dispose(disposing);
                    }

                    /// <summary>Constructor. (InitForm)</summary>
                    public BESInitControlForm()
                    {
                        // Built this way, parentObj stays null, so the Load handler does nothing
                        // and the form does not close itself.
                        InitializeComponent();
                    }

                    /// <summary>Constructor. (InitForm)</summary>
                    /// <param name="prnt">FEObject.</param>
                    public BESInitControlForm(StreamingVPU.FEObject prnt)
                    {
                        this.InitializeComponent();
                        this.parentObj = prnt;
                    }

                    /// <summary>
                    /// The form opens minimized and out of the taskbar, and its Load event is the
                    /// only behavior wired up.
                    /// </summary>
                    private void InitializeComponent()
                    {
                        this.SuspendLayout();
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(284, 262);
                        this.Name = "BESInitControlForm";
                        this.ShowInTaskbar = false;
                        this.Text = "BESInitControlForm";
                        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                        this.Load += new System.EventHandler(this.BESInitControlForm_Load);
                        this.ResumeLayout(false);
                    }

                    private void BESInitControlForm_Load(object sender, EventArgs e)
                    {
                        // ControlThread runs synchronously inside the Load handler, so the form
                        // closes only after it returns or throws.
                        if (this.parentObj != null)
                        {
                            try
                            {
                                this.parentObj.ControlThread();
                            }
                            catch (System.Exception ex)
                            {
                                // A caught ThreadAbortException is raised again at the end of the
                                // catch unless Thread.ResetAbort cancels the abort. Calling it
                                // lets the handler log the failure and still close the form.
                                if (ex is ThreadAbortException)
                                {
                                    Thread.ResetAbort();
                                }
                                LogForUpdateRecorder.OutputEventLog(0, string.Format(
                                    "BESInitControlForm_Load failed: {0}", ex.Message), false);
                            }
                            // Close runs on both the normal and the error path.
                            this.Close();
                        }
                    }
                }
                #endregion

                #region BESInitProcForm
                /// <summary>BESInitProcForm.</summary>
                private class BESInitProcForm : Form
                {
                    /// <summary>Standardtag.</summary>
                    private System.ComponentModel.IContainer components = null;
                    /// <summary>Parent object.</summary>
                    private StreamingVPU.FEObject parentObj = null;

                    protected override void Dispose(bool disposing)
                    {
                        if (disposing && (components != null))
                        {
                            components.Dispose();
                        }
                        base.Dispose(disposing);
                    }

                    /// <summary>Constructor. (InitForm)</summary>
                    public BESInitProcForm()
                    {
                        // Built this way, parentObj stays null, so the Load handler does nothing
                        // and the form does not close itself.
                        InitializeComponent();
                    }

                    /// <summary>Constructor. (InitForm)</summary>
                    /// <param name="prnt">FEObject.</param>
                    public BESInitProcForm(StreamingVPU.FEObject prnt)
                    {
                        this.InitializeComponent();
                        this.parentObj = prnt;
                    }

                    /// <summary>Required method for Designer support - do not modify
                    /// the contents of this method with the code editor.</summary>
                    private void InitializeComponent()
                    {
                        this.SuspendLayout();
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(284, 262);
                        this.Name = "BESInitProcForm";
                        this.ShowInTaskbar = false;
                        this.Text = "BESInitProcForm";
                        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                        this.Load += new System.EventHandler(this.BESInitProcForm_Load);
                        this.ResumeLayout(false);
                    }

                    /// <summary>
                    /// ProcThread runs synchronously inside the Load handler, so the form closes
                    /// only after it returns or throws.
                    /// </summary>
                    private void BESInitProcForm_Load(object sender, EventArgs e)
                    {
                        if (this.parentObj != null)
                        {
                            try
                            {
                                this.parentObj.ProcThread();
                            }
                            catch (System.Exception ex)
                            {
                                // Cancelling the abort keeps the ThreadAbortException from being
                                // raised again, so the log entry is written and Close is still
                                // reached.
                                if (ex is ThreadAbortException)
                                {
                                    Thread.ResetAbort();
                                }
                                LogForUpdateRecorder.OutputEventLog(0, string.Format(
                                    "BESInitProcForm_Load failed: {0}", ex.Message), false);
                            }
                            this.Close();
                        }
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
