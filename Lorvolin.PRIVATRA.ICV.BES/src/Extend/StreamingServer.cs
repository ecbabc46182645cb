/*
 * Manages the lifecycle of one streaming server and the records that track its targets and guests.
 * Start checks a lock-guarded stop flag and calls Init, which reads ports, keep-alive intervals
 * and the newest free-field names from the settings layer into a parameter struct. Start then
 * builds a StreamingServerObject from that struct and starts it. Stop sets the flag and stops that
 * object, and Dispose goes through Stop. The nested types hold event descriptions, a target's
 * status bits and stream settings, and each guest's ports and identity; RequestList keeps a
 * target's guests in a locked Hashtable keyed by IP address and writes streaming start and stop
 * logs through createOpeLogParamForStreaming, which reads the free-field names Init stored in the
 * static properties.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
#endregion

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    [Obfuscation(Exclude=false, Feature="-constants")]
	internal partial class StreamingServer : Local.BesDisposable, IStreamingServer
	{
        /// <summary>
        /// FreeField名1(固定フィールド制メッセージ情報を取る為)
        /// </summary>
        public static string FreeFieldName1 { get; set; }

        /// <summary>
        /// FreeField名2(固定フィールド制メッセージ情報を取る為)
        /// </summary>
        public static string FreeFieldName2 { get; set; }

        /// <summary>
        /// FreeField名3(固定フィールド制メッセージ情報を取る為)
        /// </summary>
        public static string FreeFieldName3 { get; set; }

        /// <summary>
        /// FreeField名4(固定フィールド制メッセージ情報を取る為)
        /// </summary>
        public static string FreeFieldName4 { get; set; }

        /// <summary>
        /// FreeField名5(固定フィールド制メッセージ情報を取る為)
        /// </summary>
        public static string FreeFieldName5 { get; set; }

        /// <summary>
        /// stop flag.
        /// </summary>
        protected bool stop = true;
        /// <summary>
        /// Stop flag object.
        /// </summary>
        protected object stopFlag = new object();

        /// <summary>
        /// Streaming server object.
        /// </summary>
        protected StreamingServerObject strmObj;

        /// <summary>
        /// Parameter.
        /// </summary>
        private StreamingServerObject.Parameter param;

        /// <summary>
        /// Init passes this constant to ICV.Utility.ConfigUtil.GetConfigData as the second
        /// argument, together with the key StrmServerKeepAliveGuestInterval; the next two constants
        /// are handled the same way with their own keys.
        /// </summary>
        protected const int keepAliveGuestInterval = 30000;
        protected const int keepAliveTargetInterval = 30000;
        protected const int chkKeepAliveInterval = 150000;
        protected const string evVersionV20 = "Lorvolin.SPS.4.28.000.0";
        protected const string evVersion = "Lorvolin.SPS.5.28.000.0";
        /// <summary>
        /// Init passes this constant to GetConfigData with the key StrmServerVPUConnectPort, in the
        /// same way as the keep-alive intervals.
        /// </summary>
        protected const int vpuConnectPort = 50840;

        #region "Destructor,Initialize,Start,Stop"
        /// <summary>
        /// Destructor.
        /// </summary>
        /// <param name="disposing">Dispose flag.</param>
        protected override Boolean Dispose(Boolean disposing)
        {
            // Stop runs only on the disposing path, so the streaming object is stopped when the
            // owner disposes this instance explicitly.
            if (disposing)
            {
                Stop();
            }
            // The result is true whether or not disposing was set, and whatever Stop returned.
            return (true);
        }

        /// <summary>
        /// Before startup initialization.
        /// </summary>
        /// <returns>Error ID.</returns>
        protected ErrorID.BesErrorID Init()
        {
            // This call sits outside the try block, so an exception it throws is not turned into
            // ErrorGenericStandby by the catch below and reaches the caller of Init.
            DebugCommand.Init();
            try
            {
                Base.DBErrorInfo err;
                Base.ServerNetworkSetting networkSetting = new Base.ServerNetworkSetting();
                // The using block disposes the settings manager on every exit from the block,
                // including the exceptions thrown inside it.
                using (Base.ISettingsManager settingUtility = Base.CreateBaseInstance.CreateSettingsManager(true))
                {
                    // If any read fails, the method throws with a specific message and stops
                    // there. The catch logs ex.Message and returns ErrorGenericStandby, and none
                    // of the port assignments below run.
                    if (!ErrorID.BesErrorUtl.IsSuccess(settingUtility.GetServerNetworkSetting(out networkSetting, out err)))
                    {
                        throw new Exception("Cannot get server network setting.");
                    }
                    // All five ports are nullable in the network setting and each must have a
                    // value; if any one of them is missing, the parameter struct keeps its earlier
                    // port values.
                    if (!networkSetting.strmClientPort.HasValue)
                    {
                        throw new Exception("Cannot get control port.");
                    }
                    if (!networkSetting.strmFEPort.HasValue)
                    {
                        throw new Exception("Cannot get fe port.");
                    }
                    if (!networkSetting.strmBesAdoPort.HasValue)
                    {
                        throw new Exception("Cannot get audio data port.");
                    }
                    if (!networkSetting.strmBesVdoPort.HasValue)
                    {
                        throw new Exception("Cannot get video data port.");
                    }
                    if (!networkSetting.strmBesMetaPort.HasValue)
                    {
                        throw new Exception("Cannot get meta data port.");
                    }

                    // The ports are copied into param only after all five HasValue checks pass, so
                    // the streaming object never receives a mix of old and new ports from one
                    // failed read.
                    param.ctrlPort = networkSetting.strmClientPort.Value;
                    param.strmCommandForFE = networkSetting.strmFEPort.Value;
                    param.strmAudioDataPort = networkSetting.strmBesAdoPort.Value;
                    param.strmVideoDataPort = networkSetting.strmBesVdoPort.Value;
                    // Each of the audio, video and metadata data ports gets a fixed upper bound of
                    // 32767. The base values come from settings, but these maximums do not.
                    param.strmAudioDataPortMax = 32767;
                    param.strmVideoDataPortMax = 32767;
                    param.strmMetaDataPort = networkSetting.strmBesMetaPort.Value;
                    param.strmMetaDataPortMax = 32767;
                    // Each keep-alive and VPU value is read by configuration key, with the
                    // matching class constant passed as the second argument to GetConfigData.
                    param.keepAliveGuestInterval = ICV.Utility.ConfigUtil.GetConfigData("StrmServerKeepAliveGuestInterval", keepAliveGuestInterval);
                    param.keepAliveTargetInterval = ICV.Utility.ConfigUtil.GetConfigData("StrmServerKeepAliveTargetInterval", keepAliveTargetInterval);
                    param.chkKeepAliveInterval = ICV.Utility.ConfigUtil.GetConfigData("StrmServerCheckKeepAliveInterval", chkKeepAliveInterval);
                    param.vpuConnectPort = ICV.Utility.ConfigUtil.GetConfigData("StrmServerVPUConnectPort", vpuConnectPort);

                    //freeField名を取る
                    using (Base.IFreeFieldManager freeFieldSettingUtility = Base.CreateBaseInstance.CreateFreeFieldManager(true))
                    {
                        // A new FreeFieldGetParam is passed with no fields set, so the query uses
                        // whatever defaults that type has.
                        Base.FreeFieldGetParam freeFieldParam = new Base.FreeFieldGetParam();

                        Base.FreeFieldResult freeField;
                        // If this read fails, the method throws. By then param already holds the
                        // new ports and intervals, and the free-field name properties keep their
                        // previous values.
                        if (!ErrorID.BesErrorUtl.IsSuccess(freeFieldSettingUtility.GetFreeFieldInfo(freeFieldParam, out freeField, out err)))
                        {
                            throw new Exception("Cannot get free field names.");
                        }

                        // The loop keeps the entry with the latest insertDate. Because the
                        // comparison is strict, the first of several equal dates wins. For
                        // example, dates t1, t3, t3 select the second entry.
                        Base.FreeFieldResult.FreeFieldDetailInfo freeFieldResult = null;
                        // The loop walks every entry in freeField.info and compares each one with
                        // the best entry found so far.
                        for (int iLoop = 0; iLoop < freeField.info.Count; iLoop++)
                        {
                            if (null == freeFieldResult)
                            {
                                //初期時は無条件に格納
                                freeFieldResult = freeField.info[iLoop];
                            }
                            else if (freeFieldResult.insertDate < freeField.info[iLoop].insertDate)
                            {
                                //先頭より後の期間内なら格納
                                freeFieldResult = freeField.info[iLoop];
                            }
                        }
                        // The names go into static properties and are shared by every instance.
                        // createOpeLogParamForStreaming reads them when it builds log records, so
                        // they hold whatever the most recent successful Init stored.
                        FreeFieldName1 = freeFieldResult.field1;
                        FreeFieldName2 = freeFieldResult.field2;
                        FreeFieldName3 = freeFieldResult.field3;
                        FreeFieldName4 = freeFieldResult.field4;
                        FreeFieldName5 = freeFieldResult.field5;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in Init, whether a failed read or a missing port, ends here with
                // one event-log entry that carries the exception message.
                Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                return ErrorID.BesErrorID.ErrorGenericStandby;
            }
            return ErrorID.BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Start.
        /// </summary>
        /// <returns>Error ID.</returns>
        public ErrorID.BesErrorID Start()
        {
            try
            {
                // The running check holds the same lock that Stop uses while it sets the flag. A
                // second Start on a running server returns ErrorGenericBusy without touching
                // strmObj.
                lock (stopFlag)
                {
                    if (!stop)
                    {
                        return ErrorID.BesErrorID.ErrorGenericBusy;
                    }
                }

                // Settings are reloaded on every Start, so port or interval changes made while the
                // server is stopped take effect on the next start.
                if (!ErrorID.BesErrorUtl.IsSuccess(Init()))
                {
                    throw new Exception("Cannot initialize streaming server.");
                }

                // Streaming server object.
                strmObj = new StreamingServerObject(param);
                // A fresh StreamingServerObject is built from the current param on each start. A
                // failed Start on it is turned into an exception, which the catch below handles.
                if (!ErrorID.BesErrorUtl.IsSuccess(strmObj.Start()))
                {
                    throw new Exception("Cannot start streaming server object.");
                }

                // The flag is cleared only after Init and strmObj.Start have both succeeded.
                stop = false;
            }
            catch (Exception ex)
            {
                Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                Stop();
                return ErrorID.BesErrorID.ErrorGenericStandby;
            }
            return(ErrorID.BesErrorID.ErrorSuccess);
        }
        /// <summary>
        /// Stop.
        /// </summary>
        /// <returns>Error ID.</returns>
        public ErrorID.BesErrorID Stop()
        {
            try
            {
                // When the server is already stopped, the method returns ErrorGenericCntChg and
                // does not call strmObj.Stop.
                if (stop)
                {
                    return ErrorID.BesErrorID.ErrorGenericCntChg;
                }

                // The flag is set under stopFlag before strmObj.Stop runs, so a Start that checks
                // the flag in the meantime sees a stopped state.
                lock (stopFlag)
                {
                    stop = true;

                    // This stops the object that the last successful Start created. The object
                    // itself is kept in strmObj and is replaced on the next Start.
                    strmObj.Stop();
                }
            }
            catch (Exception ex)
            {
                // An exception from strmObj.Stop is only logged. The method still returns
                // ErrorSuccess, and stop stays true.
                Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
            }
            return (ErrorID.BesErrorID.ErrorSuccess);
        }
        /// <summary>
        /// Whether it is connection establishment.
        /// </summary>
        /// <param name="address">Target address.</param>
        public bool IsStreaming(string address)
        {
            return(false);
        }
        #endregion

        #region "Private method"
        /// <summary>
        /// Describes one event for the event handler. The Parameter struct carries the event type,
        /// source address and payload, and the Param structs are value types for specific kinds of
        /// data.
        /// </summary>
        protected class EventHandlerArgs
        {
            /// <summary>
            /// Parameter is a struct, so config receives a copy. Later changes to the caller's
            /// variable do not reach this object.
            /// </summary>
            public EventHandlerArgs(Parameter param)
            {
                config = param;
            }

            /// <summary>
            /// Event type.
            /// </summary>
            public enum EventType : int
            {
                /// <summary>
                /// The event numbers fall into three groups, and each group is bracketed by start
                /// and end markers. The common events run from 1 to 12 between 0 and 13, the VPU
                /// events from 101 to 126 between 100 and 127, and the FE events from 301 to 304
                /// between 300 and 305.
                /// </summary>
                __CommonEventStart__ = 0,
                RegistTarget = 1,
                UnRegistTarget = 2,
                RegistGuest = 3,
                UnRegistGuest = 4,
                Command = 5,
                InitSettingComplete = 6,
                KeepAliveGuest = 7,
                KeepAliveTarget = 8,
                KeepAliveGuestTimeOut = 9,
                KeepAliveTargetTimeOut = 10,
                ReConnectTarget = 11,
                TransferBusy = 12,
                /// <summary>
                /// The end marker is one past the last common event: TransferBusy is 12, so this
                /// marker is 13.
                /// </summary>
                __CommonEventEnd__ = TransferBusy + 1,
                __VPUEventStart__ = 100,
                /// <summary>
                /// Each VPU event is numbered as an offset from __VPUEventStart__. For example,
                /// VPU_NetTimeout is 100 + 9 = 109.
                /// </summary>
                VPU_ConnectInfomation = __VPUEventStart__ + 1,
                VPU_Disconnect = __VPUEventStart__ + 2,
                VPU_Reconnect = __VPUEventStart__ + 3,
                VPU_RequestClose = __VPUEventStart__ + 4,
                VPU_ChangeVideoChannel = __VPUEventStart__ + 5,
                VPU_UpdateGPSInfo = __VPUEventStart__ + 6,
                VPU_UpdateGPIOInfo = __VPUEventStart__ + 7,
                VPU_UpdateRadarGunInfo = __VPUEventStart__ + 8,
                VPU_NetTimeout = __VPUEventStart__ + 9,
                VPU_ChangeLoginOfficer = __VPUEventStart__ + 10,
                VPU_ChangeBackLightState = __VPUEventStart__ + 11,
                VPU_DSPError = __VPUEventStart__ + 12,
                VPU_ChangeIR = __VPUEventStart__ + 13,
                VPU_ChangeAEShift = __VPUEventStart__ + 14,
                VPU_ChangeAdvancedAE = __VPUEventStart__ + 15,
                VPU_ChangeUnit = __VPUEventStart__ + 16,
                VPU_ChangeRecordingState = __VPUEventStart__ + 17,
                VPU_ChangeLidOpen = __VPUEventStart__ + 18,
                VPU_ACCOff = __VPUEventStart__ + 19,
                VPU_CameraPositionUpdate = __VPUEventStart__ + 20,
                VPU_CameraConnectUpdate = __VPUEventStart__ + 21,
                VPU_AbnormalStop = __VPUEventStart__ + 22,
                VPU_ChangeModeState = __VPUEventStart__ + 23,
                VPU_ChangeRecordingChannel = __VPUEventStart__ + 24,
                VPU_ChangeAudioMute = __VPUEventStart__ + 25,
                VPU_ChangeCamConnectState = __VPUEventStart__ + 26,
                /// <summary>
                /// A new VPU event placed after VPU_ChangeCamConnectState (126) needs this end
                /// marker raised, or it would equal or pass the marker.
                /// </summary>
                __VPUEventEnd__ = __VPUEventStart__ + 27,
                /// <summary>
                /// The FE group starts at 300, which leaves the values from 128 to 299 unused
                /// between the VPU and FE groups.
                /// </summary>
                __FEEventStart__ = 300,
                FE_RegistTargetToDB = __FEEventStart__ + 1,
                FE_UnRegistTargetToDB = __FEEventStart__ + 2,
                FE_ChangeState = __FEEventStart__ + 3,
                FE_ChangeRecordingState = __FEEventStart__ + 4,
                __FEEventEnd__ = __FEEventStart__ + 5
            }
            /// <summary>
            /// InitSetting Parameter.
            /// </summary>
            public struct ParamInitSetting
            {
                public StrmVideoChannel vch;
                public StrmVideoChannel vchMain;
                public StrmAudioChannel ach;
                public StrmBitrate bitrate;
                public StrmFramerate framerate;
                public StrmResolution rslt;
                /// <summary>
                /// The bool arrays hold one flag per camera or audio source. Their lengths are set
                /// by whoever fills the struct and are not checked here.
                /// </summary>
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
                public bool[] camConnectState;
                public bool cameraIROperation;
                public bool nightEye;
                public bool superDynamic;
            }
            /// <summary>
            /// KeepAliveGuestTimeOut Parameter.
            /// </summary>
            public struct ParamKeepAliveGuestTimeOut
            {
                public string target;
            }
            /// <summary>
            /// Recording Parameter.
            /// </summary>
            public struct ParamRecording
            {
                public bool recording;
            }
            /// <summary>
            /// TransferBusy Parameter.
            /// </summary>
            public struct ParamTransferBusy
            {
                public bool busy;
            }
            /// <summary>
            /// Parameter.
            /// </summary>
            public struct Parameter
            {
                public EventType type;
                public string ipaddress;
                /// <summary>
                /// The payload is typed as Object, so a value-type payload is boxed and a receiver
                /// must cast it back to the expected type.
                /// </summary>
                public Object param;
                public bool notify;
                public bool tcp;
                public bool outLog;
                public string recVersion;
                public bool strmVideoOnlyWhileRec;
                public bool strmAudioOnlyWhileRec;
                public bool strmRemoteRec;
                public bool strmRemoteRecStop;
                /// <summary>
                /// Encryption is three-state: null means no choice has been made, while true and
                /// false are explicit settings.
                /// </summary>
                public bool? encrypt;
            }
            /// <summary>
            /// Holds the copy of the Parameter struct taken by the constructor.
            /// </summary>
            public Parameter config;
        }

        [Obfuscation(Exclude=false, Feature="-constants")]
        protected partial class TargetElement
        {
            /// <summary>
            /// Update time.
            /// </summary>
            protected System.DateTime lastUpdate;
            /// <summary>
            /// The property reads and writes the timestamp without a lock or any check.
            /// </summary>
            public System.DateTime LastUpdate
            {
                get
                {
                    return(lastUpdate);
                }
                set
                {
                    lastUpdate = value;
                }
            }

            /// <summary>
            /// Parameter.
            /// </summary>
            protected Parameter config;
            /// <summary>
            /// Streaming config.
            /// </summary>
            protected StreamingConfig strmConfig;

            /// <summary>
            /// Operation information.
            /// </summary>
            protected OperationInfo opeInfo;
            /// <summary>
            /// Player's operation keep time.
            /// </summary>
            protected const int opeSecond = 60;

            /// <summary>
            /// The address is read-only here. Nothing in this class changes config.ipAddress.
            /// </summary>
            public string IPAddress
            {
                get
                {
                    return(config.ipAddress);
                }
            }
            public string TimeZone
            {
                get
                {
                    return(config.timeZone);
                }
                set
                {
                    config.timeZone = value;
                }
            }
            public Nullable<NETWORK.Base.HardwareInfo> HardwareInfomation
            {
                get
                {
                    return(config.hdInfo);   
                }
                set
                {
                    config.hdInfo = value;
                }
            }
            /// <summary>
            /// Status sets the whole flag set at once. StatusOn and StatusOff below change single
            /// bits and leave the others as they are.
            /// </summary>
            public StrmTargetStatus Status
            {
                get
                {
                    return(config.stat);
                }
                set
                {
                    config.stat = value;
                }
            }
            /// <summary>
            /// Set-only. Each value is ORed into the current flags. For example, Connect followed
            /// by StatusOn = Recording gives Connect | Recording.
            /// </summary>
            public StrmTargetStatus StatusOn
            {
                set
                {
                    config.stat = (config.stat | value);
                }
            }
            /// <summary>
            /// Set-only. Each value's bits are cleared with AND NOT. For example, Connect |
            /// Recording followed by StatusOff = Connect leaves Recording.
            /// </summary>
            public StrmTargetStatus StatusOff
            {
                set
                {
                    config.stat = (config.stat & ~value);
                }
            }
            public bool Connected
            {
                get
                {
                    // A target counts as connected only while the Connect bit is set; other
                    // status bits do not affect this.
                    if(0 == ((int)StrmTargetStatus.Connect & (int)config.stat))
                    {
                        return (false);
                    }
                    return(true);
                }
            }
            /// <summary>
            /// These bit tests work like Connected: each returns true when its own flag bit is set,
            /// whatever the other bits are.
            /// </summary>
            public bool ReConnecting
            {
                get
                {
                    if(0 == ((int)StrmTargetStatus.ReConnect & (int)config.stat))
                    {
                        return(false);
                    }
                    return(true);
                }
            }
            public bool Recording
            {
                get
                {
                    if(0 == ((int)StrmTargetStatus.Recording & (int)config.stat))
                    {
                        return(false);
                    }
                    return(true);
                }
            }
            public bool NoSignal
            {
                get
                {
                    if(0 == ((int)StrmTargetStatus.NoSignal & (int)config.stat))
                    {
                        return(false);
                    }
                    return(true);
                }
            }
            /// <summary>
            /// The stream settings live in strmConfig and are kept apart from the status and
            /// address in config. Each property reads or writes one field.
            /// </summary>
            public StrmVideoChannel VideoChannel
            {
                get
                {
                    return(strmConfig.vch);
                }
                set
                {
                    strmConfig.vch = value;
                }
            }
            public StrmVideoChannel VideoMainChannel
            {
                get
                {
                    return (strmConfig.vchMain);
                }
                set
                {
                    strmConfig.vchMain = value;
                }
            }
            /// <summary>
            /// The VPU video channel is stored separately from VideoChannel and VideoMainChannel,
            /// so setting one does not change the others.
            /// </summary>
            public StrmVideoChannel VideoChannelForVPU
            {
                get
                {
                    return (strmConfig.vchForVPU);
                }
                set
                {
                    strmConfig.vchForVPU = value;
                }
            }
            public StrmAudioChannel AudioChannel
            {
                get
                {
                    return(strmConfig.ach);
                }
                set
                {
                    strmConfig.ach = value;
                }
            }
            public StrmAudioChannel AudioChannelForVPU
            {
                get
                {
                    return (strmConfig.achForVPU);
                }
                set
                {
                    strmConfig.achForVPU = value;
                }
            }
            public StrmBitrate Bitrate
            {
                get
                {
                    return(strmConfig.bitrate);
                }
                set
                {
                    strmConfig.bitrate = value;
                }
            }
            public StrmFramerate Framerate
            {
                get
                {
                    return(strmConfig.framerate);
                }
                set
                {
                    strmConfig.framerate = value;
                }
            }
            public StrmResolution Resolution
            {
                get
                {
                    return(strmConfig.resolution);
                }
                set
                {
                    strmConfig.resolution = value;
                }
            }
            public float Zoom
            {
                get
                {
                    return (strmConfig.zoom);
                }
                set
                {
                    strmConfig.zoom = value;
                }
            }
            public int ModeState
            {
                get
                {
                    return (strmConfig.modeState);
                }
                set
                {
                    strmConfig.modeState = value;
                }
            }
            public int VideoPort
            {
                get
                {
                    return(strmConfig.videoPort);
                }
                set
                {
                    strmConfig.videoPort = value;
                }
            }
            public int AudioPort
            {
                get
                {
                    return(strmConfig.audioPort);
                }
                set
                {
                    strmConfig.audioPort = value;
                }
            }
            /// <summary>
            /// The array properties return and store the array reference itself, so a caller that
            /// changes an element of the returned array changes this target's stored settings.
            /// </summary>
            public bool[] CamConfig
            {
                get
                {
                    return (strmConfig.camConfig);
                }
                set
                {
                    strmConfig.camConfig = value;
                }
            }
            /// <summary>
            /// カメラ毎のストリーム設定の値であるフラグ。
            /// この値は、ストリーム設定が接続中のユーザにより更新された場合にのみtureとなる
            /// </summary>
            public bool[] CamStrmConfig
            {
                get
                {
                    return (strmConfig.camStrmConfig);
                }
                set
                {
                    strmConfig.camStrmConfig = value;
                }
            }
            public bool[] AudioConfig
            {
                get
                {
                    return(strmConfig.audioConfig);
                }
                set
                {
                    strmConfig.audioConfig = value;
                }
            }
            /// <summary>
            /// オーディオ毎のストリーム設定の値であるフラグ。
            /// この値は、ストリーム設定が接続中のユーザにより更新された場合にのみtureとなる
            /// </summary>
            public bool[] AudioStrmConfig
            {
                get
                {
                    return (strmConfig.audioStrmConfig);
                }
                set
                {
                    strmConfig.audioStrmConfig = value;
                }
            }
            public bool[] CamAudioConfig
            {
                get
                {
                    return (strmConfig.camAudioConfig);
                }
                set
                {
                    strmConfig.camAudioConfig = value;
                }
            }
            /// <summary>
            /// カメラ音声毎のストリーム設定の値であるフラグ。
            /// この値は、ストリーム設定が接続中のユーザにより更新された場合にのみtureとなる
            /// </summary>
            public bool[] CamAudioStrmConfig
            {
                get
                {
                    return (strmConfig.camAudioStrmConfig);
                }
                set
                {
                    strmConfig.camAudioStrmConfig = value;
                }
            }
            public bool[] AudioMuteStatus
            {
                get
                {
                    return (strmConfig.audioMuteStatus);
                }
                set
                {
                    strmConfig.audioMuteStatus = value;
                }
            }
            public bool[] CamAudioMuteStatus
            {
                get
                {
                    return(strmConfig.camAudioMuteStatus);
                }
                set
                {
                    strmConfig.camAudioMuteStatus = value;
                }
            }
            public bool[] CamRecordingChannel
            {
                get
                {
                    return (strmConfig.camRecordingChannel);
                }
                set
                {
                    strmConfig.camRecordingChannel = value;
                }
            }
            public bool[] AudioRecordingChannel
            {
                get
                {
                    return (strmConfig.audioRecordingChannel);
                }
                set
                {
                    strmConfig.audioRecordingChannel = value;
                }
            }
            public bool[] CamAudioRecordingChannel
            {
                get
                {
                    return (strmConfig.camAudioRecordingChannel);
                }
                set
                {
                    strmConfig.camAudioRecordingChannel = value;
                }
            }
            /// <summary>
            /// CamConnectStatus, a bool array, and CameraConnectStatus below are stored in separate
            /// strmConfig fields, so updating one does not update the other.
            /// </summary>
            public bool[] CamConnectStatus
            {
                get
                {
                    return (strmConfig.camConnectStatus);
                }
                set
                {
                    strmConfig.camConnectStatus = value;
                }
            }
            public string LoginInfoXML
            {
                get
                {
                    return (strmConfig.loginInfoXML);
                }
                set
                {
                    strmConfig.loginInfoXML = value;
                }
            }
            public string StreamSettingsXML
            {
                get
                {
                    return (strmConfig.streamSettingsXML);
                }
                set
                {
                    strmConfig.streamSettingsXML = value;
                }
            }
            public string TriggerSettingsXML
            {
                get
                {
                    return (strmConfig.triggerSettingsXML);
                }
                set
                {
                    strmConfig.triggerSettingsXML = value;
                }
            }
            public string SpeedTriggerSettingsXML
            {
                get
                {
                    return (strmConfig.speedTriggerSettingsXML);
                }
                set
                {
                    strmConfig.speedTriggerSettingsXML = value;
                }
            }
            public string TimeSettingsXML
            {
                get
                {
                    return (strmConfig.timeSettingsXML);
                }
                set
                {
                    strmConfig.timeSettingsXML = value;
                }
            }
            public string DeviceInformationXML
            {
                get
                {
                    return (strmConfig.deviceInformationXML);
                }
                set
                {
                    strmConfig.deviceInformationXML = value;
                }
            }
            public bool NightEye
            {
                get
                {
                    return (strmConfig.nightEye);
                }
                set
                {
                    strmConfig.nightEye = value;
                }
            }
            public bool SuperDynamic
            {
                get
                {
                    return (strmConfig.superDynamic);
                }
                set
                {
                    strmConfig.superDynamic = value;
                }
            }
            public bool CameraIROperation
            {
                get
                {
                    return (strmConfig.cameraIROperation);
                }
                set
                {
                    strmConfig.cameraIROperation = value;
                }
            }
            /// <summary>
            /// The initial view data is held as an untyped Object array, and callers must cast its
            /// elements.
            /// </summary>
            public Object[] ParamInitViewData
            {
                get
                {
                    return (strmConfig.paramInitViewData);
                }
                set
                {
                    strmConfig.paramInitViewData = value;
                }
            }
            public int MetaPort
            {
                get
                {
                    return (strmConfig.metaPort);
                }
                set
                {
                    strmConfig.metaPort = value;
                }
            }
            /// <summary>
            /// This exposes the target list kept in config; there is no setter here.
            /// </summary>
            public TargetList TargetList
            {
                get
                {
                    return(config.targetList);
                }
            }
            /// <summary>
            /// 各ｶﾒﾗ単位での接続状態
            /// </summary>
            public Lorvolin.PRIVATRA.ICV.FESDK.StreamingCameraStatus[] CameraConnectStatus
            {
                get
                {
                    return (strmConfig.connectStat);
                }
                set
                {
                    strmConfig.connectStat = value;
                }
            }
            
            /// <summary>
            /// Operation UserID.
            /// </summary>
            public int OperationUserID
            {
                get
                {
                    return(opeInfo.usrID);
                }
            }
            /// <summary>
            /// Operation User Number.
            /// </summary>
            public string OperationUserNumber
            {
                get
                {
                    return (opeInfo.usrNumber);
                }
            }
            /// <summary>
            /// Operation User Address.
            /// </summary>
            public string OperationUserIPAddress
            {
                get
                {
                    return (opeInfo.ipaddress);
                }
            }
            /// <summary>
            /// Operation User Time.
            /// </summary>
            public System.DateTime OperationTime
            {
                get
                {
                    return (opeInfo.time);
                }
            }
            /// <summary>
            /// The VPU flag and the recording-related values below are read-only, and nothing in
            /// this class changes them.
            /// </summary>
            public bool VPU
            {
                get
                {
                    return (config.vpu);
                }
            }
            public string RecVersion
            {
                get
                {
                    return (config.recVersion);
                }
            }
            public bool VideoOnlyWhileRec
            {
                get
                {
                    return (config.strmVideoOnlyWhileRec);
                }
            }
            public bool AudioOnlyWhileRec
            {
                get
                {
                    return (config.strmAudioOnlyWhileRec);
                }
            }
            public bool AllowRemoteRec
            {
                get
                {
                    return (config.strmRemoteRec);
                }
            }
        }
        /// <summary>
        /// Holds one guest request: the guest's address, data and command ports, user identity and
        /// encryption flag. The values are fixed at construction apart from LastUpdate.
        /// </summary>
        protected class RequestElement
        {
            /// <summary>
            /// The timestamp starts at DateTime.MaxValue, as set in the constructor.
            /// </summary>
            protected System.DateTime lastUpdate;
            public DateTime LastUpdate
            {
                get
                {
                    return(lastUpdate);
                }
                set
                {
                    lastUpdate = value;
                }
            }

            protected Parameter config;
            public string IPAddress
            {
                get
                {
                    return (config.ipAddress);
                }
            }
            public int AudioPort
            {
                get
                {
                    return(config.audioDataPort);
                }
            }
            public int VideoPort
            {
                get
                {
                    return (config.videoDataPort);
                }
            }
            public int CommandPort
            {
                get
                {
                    return (config.cmdPort);
                }
            }
            public int MetaPort
            {
                get
                {
                    return (config.metaDataPort);
                }
            }

            public int UserID
            {
                get
                {
                    return (config.usrID);
                }
            }

            public string UserNumber
            {
                get
                {
                    return (config.usrNumber);
                }
            }
            public string MachineName
            {
                get
                {
                    return (config.machineName);
                }
            }
            public Nullable<NETWORK.Base.HardwareInfo> HardwareInfomation
            {
                get
                {
                    return (config.hdInfo);
                }
            }
            public bool UseEncrypt
            {
                get
                {
                    return (config.useEncrypt);
                }
            }

            /// <summary>
            /// The Parameter struct is copied by value into config, and every property after that
            /// reads from this copy.
            /// </summary>
            public RequestElement(Parameter param)
            {
                config = param;
                // Starting at DateTime.MaxValue places the element later than any real timestamp
                // until a caller assigns LastUpdate.
                LastUpdate = DateTime.MaxValue;
            }

            /// <summary>
            /// This is the caller-filled source for every read-only property above. hdInfo can be
            /// null when no hardware information is supplied.
            /// </summary>
            public struct Parameter
            {
                public string ipAddress;
                public int audioDataPort;
                public int videoDataPort;
                public int cmdPort;
                public int usrID;
                public string usrNumber;
                public string machineName;
                public Nullable<NETWORK.Base.HardwareInfo> hdInfo;
                public int metaDataPort;               
                public bool useEncrypt;
            }
        }
        /// <summary>
        /// Tracks the guests of one target. The address of each guest is the key in a Hashtable,
        /// and every read or write of that table holds a lock on the table itself.
        /// </summary>
        protected class RequestList
        {
            protected string target;
            /// <summary>
            /// クライアントIPリスト。
            /// </summary>
            protected Hashtable guest = new Hashtable();
            /// <summary>
            /// This address is also the condition for the streaming logs in the guest methods. A
            /// null or empty value stops every start and stop log entry.
            /// </summary>
            public string TargetIPAddress
            {
                get
                {
                    return(target);
                }
                set
                {
                    target = value;
                }
            }
            /// <summary>
            /// The streaming logs read their officer information through this reference, and no log
            /// is written while it is null.
            /// </summary>
            private TargetElement targetElement;
            public TargetElement TargetElementObject
            {
                get
                {
                    return (targetElement);
                }
                set
                {
                    targetElement = value;
                }
            }

            public bool Contains(string ipaddress)
            {
                try
                {
                    // Search request key.
                    lock (guest)
                    {
                        // The lookup runs under the same lock as the add and remove methods, so it
                        // sees either the state before a change or the state after it.
                        return (guest.Contains(ipaddress));
                    }
                }
                catch (Exception ex)
                {
                    Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return (false);
                }
            }

            /// <summary>
            /// The parameter named guest hides the field of the same name, which is why the table
            /// is reached through this.guest in this method.
            /// </summary>
            public ErrorID.BesErrorID AddNewGuest(RequestElement guest, Nullable<ErrorID.BesErrorID> err, StrmVideoChannel nowVCh)
            {                
               try
               {                    
                   lock (this.guest)
                   {
                        // Duplicate addresses are rejected with ErrorSuccessAlready, and the
                        // stored element is not replaced. The start log is not written again.
                        if (this.guest.Contains(guest.IPAddress))
                        {
                            return (ErrorID.BesErrorID.ErrorSuccessAlready);
                        }

                        // The element is added before the log call, so an exception from logging
                        // still leaves the guest registered. The catch then returns
                        // ErrorGenericElse.
                        this.guest.Add(guest.IPAddress, guest);

                        // A start log is written only when all of these hold: err has a value, the
                        // target address is not empty, the channel is not Nothing, and both the
                        // target element and its officer info are set. Passing a null err adds the
                        // guest without logging.
                        if (err.HasValue && !String.IsNullOrEmpty(TargetIPAddress) && nowVCh != StrmVideoChannel.Nothing
                            && TargetElementObject != null && TargetElementObject.officerInfoForStreamingLog != null)
                        {
                            Local.BesOutputLog.OutputStreamingStart(createOpeLogParamForStreaming(TargetIPAddress, 
                                TargetElementObject.officerInfoForStreamingLog, guest, err.Value), nowVCh);
                        }
                   }
                   return (ErrorID.BesErrorID.ErrorSuccess);
               }
               catch (Exception ex)
               {
                   Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                   return (ErrorID.BesErrorID.ErrorGenericElse);
               }                       
            }
            /// <summary>
            /// Removes every guest. When err has a value, it first writes one stop log for each
            /// guest.
            /// </summary>
            public ErrorID.BesErrorID RemoveGuestAll(Nullable<ErrorID.BesErrorID> err, StrmVideoChannel nowVCh)
            {
                try
                {
                    lock (guest)
                    {
                        // With err null, the guests are cleared without logging. Unlike
                        // AddNewGuest, the stop logs here do not test the channel for Nothing.
                        if (err.HasValue)
                        {                            
                            // The logging loop only reads each entry, and the table is not changed
                            // until Clear runs after the loop.
                            foreach (string iKey in guest.Keys)
                            {
                                if (!String.IsNullOrEmpty(TargetIPAddress)
                                    && TargetElementObject != null && TargetElementObject.officerInfoForStreamingLog != null)
                                {
                                    RequestElement req = (RequestElement)guest[iKey];
                                    Local.BesOutputLog.OutputStreamingStop(createOpeLogParamForStreaming(TargetIPAddress,
                                        TargetElementObject.officerInfoForStreamingLog, req, err.Value), nowVCh);
                                }
                            }
                        }

                        // Clear runs whether or not any logs were written, so the table ends empty
                        // unless an exception is thrown first.
                        guest.Clear();
                    }

                    return (ErrorID.BesErrorID.ErrorSuccess);
                }
                catch (Exception ex)
                {
                    Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return (ErrorID.BesErrorID.ErrorGenericElse);
                } 
            }
            /// <summary>
            /// A missing address returns ErrorSuccessAlready, so removing a guest twice is not
            /// treated as an error.
            /// </summary>
            public ErrorID.BesErrorID RemoveGuest(RequestElement guest, Nullable<ErrorID.BesErrorID> err, StrmVideoChannel nowVCh)
            {
                try
                {
                    lock (this.guest)
                    {
                        if (!this.guest.Contains(guest.IPAddress))
                        {
                            return (ErrorID.BesErrorID.ErrorSuccessAlready);
                        }

                        // The argument is swapped for the stored element, so the stop log carries
                        // the user ID and machine name recorded at add time, not those in the
                        // caller's object.
                        guest = (RequestElement)this.guest[guest.IPAddress];

                        this.guest.Remove(guest.IPAddress);

                        // As in AddNewGuest, no stop log is written when TargetElementObject or
                        // its officer info is null.
                        if (err.HasValue && !String.IsNullOrEmpty(TargetIPAddress)
                            && TargetElementObject != null && TargetElementObject.officerInfoForStreamingLog != null)
                        {
                            Local.BesOutputLog.OutputStreamingStop(createOpeLogParamForStreaming(TargetIPAddress,
                                TargetElementObject.officerInfoForStreamingLog, guest, err.Value), nowVCh);
                        }
                    }

                    return (ErrorID.BesErrorID.ErrorSuccess);
                }
                catch (Exception ex)
                {
                    Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return (ErrorID.BesErrorID.ErrorGenericElse);
                } 
            }
            /// <summary>
            /// When found, the guest is returned, and with delete set it is also removed under the
            /// same lock, so no other thread can see it between the lookup and the removal.
            /// </summary>
            public ErrorID.BesErrorID GetGuest(string ipaddress, bool delete, out RequestElement guest)
            {
                try
                {
                    guest = null;

                    lock (this.guest)
                    {
                        if (!this.guest.Contains(ipaddress))
                        {
                            // A missing address is handled by throwing. The catch logs the message
                            // and returns ErrorGenericElse with guest set to null.
                            throw new Exception("Cannot search guest information. / " + ipaddress);
                        }
                        guest = (RequestElement)this.guest[ipaddress];

                        // With delete false, the guest stays in the table and the caller shares
                        // the stored element.
                        if (delete)
                        {
                            this.guest.Remove(ipaddress);
                        }
                        return (ErrorID.BesErrorID.ErrorSuccess);
                    }
                }
                catch (Exception ex)
                {
                    Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    guest = null;
                    return (ErrorID.BesErrorID.ErrorGenericElse);
                }
            }
            /// <summary>
            /// Returns a snapshot array of the guests taken under the lock. Later adds and removes
            /// do not change an array that has already been returned.
            /// </summary>
            public RequestElement[] GetGuestList()
            {
                try
                {
                    lock (guest)
                    {
                        // An empty table returns null, not an empty array, so callers must test
                        // for null before they use the result.
                        if (0 >= guest.Count)
                        {
                            return (null);
                        }

                        RequestElement[] clientList = new RequestElement[guest.Count];
                        int iLoop = 0;
                        // The order follows Hashtable enumeration, which does not keep insertion
                        // order.
                        foreach (string iKey in guest.Keys)
                        {
                            clientList[iLoop++] = ((RequestElement)(guest[iKey]));
                        }

                        return (clientList);
                    }
                }
                catch (Exception ex)
                {
                    Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return (null);
                }
            }
            /// <summary>
            /// The count is taken under the lock, and 0 is returned if an exception occurs.
            /// </summary>
            public int GetGuestNum()
            {
                try
                {
                    lock (guest)
                    {
                        return(guest.Count);
                    }
                }
                catch (Exception ex)
                {
                    Local.BesOutputLog.OutputStreamingEventLog(Local.BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return (0);
                }
            }
        }
        
        /// <summary>
        /// Create operation log parameter for streaming.
        /// </summary>
        protected static OpeLogParamForStreaming createOpeLogParamForStreaming(string targetIPAddress,
            OfficerInfoForStreamingLog ofsInfo, RequestElement reqElm, ErrorID.BesErrorID besErrId)
        {
            // Builds the record that the start and stop logs in RequestList take, combining
            // target, guest and officer data with the shared free-field names.
            OpeLogParamForStreaming prm = new OpeLogParamForStreaming();
            // A null request element leaves userID, machinename and fromIPAddress at their
            // defaults. The target address and officer data are still filled in.
            if (null != reqElm)
            {
                prm.userID = reqElm.UserID;
                prm.machinename = reqElm.MachineName;
                prm.fromIPAddress = reqElm.IPAddress;
            }
            prm.toIPAddress = targetIPAddress;
            // success is computed from the same error ID that is stored in eID, so the two fields
            // always agree.
            prm.success = ErrorID.BesErrorUtl.IsSuccess(besErrId);
            prm.eID = (int)besErrId;
            // Each officer is formatted as last name, comma, first name, then the ID in
            // parentheses. For example, parts L, F and 7 give "L,F (7)".
            prm.officer1 = String.Format("{0},{1} ({2})", ofsInfo.officer1_last, ofsInfo.officer1_first, ofsInfo.officer1_id);
            prm.officer2 = String.Format("{0},{1} ({2})", ofsInfo.officer2_last, ofsInfo.officer2_first, ofsInfo.officer2_id);
            prm.fieldValue1 = ofsInfo.fieldValue1;
            prm.fieldValue2 = ofsInfo.fieldValue2;
            prm.fieldValue3 = ofsInfo.fieldValue3;
            prm.fieldValue4 = ofsInfo.fieldValue4;
            prm.fieldValue5 = ofsInfo.fieldValue5;
            // The names come from the static properties set by Init. Before any successful Init,
            // they are null, the default for a static string.
            prm.fieldName1 = StreamingServer.FreeFieldName1;
            prm.fieldName2 = StreamingServer.FreeFieldName2;
            prm.fieldName3 = StreamingServer.FreeFieldName3;
            prm.fieldName4 = StreamingServer.FreeFieldName4;
            prm.fieldName5 = StreamingServer.FreeFieldName5;

            // A new record is created on each call, and nothing is cached between calls.
            return (prm);
        }
        #endregion
    }
}
