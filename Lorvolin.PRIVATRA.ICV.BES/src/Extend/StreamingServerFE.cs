/*
 * Reads a streaming front-end unit's settings over a TCP command connection, and pushes channel,
 * port and encoding choices back to it. Every exchange follows the same steps. A
 * StreamingCommandFE parameter is built and sent with com.SendData. The code then blocks on
 * com.UserWaitEvent until a reply signal or the command timeout. It reads the StreamingResultFE
 * left in com.UserObject, and finally resets the event so the next exchange waits again.
 * StrmInitSettingV25 chains many of these exchanges, parses the returned XML into the shared
 * vpuSettingData_v25 and the caller's ParamInitSetting, and copies the results into this address's
 * entry in target.TargetList under a lock. RestartStreaming opens its own connection, runs only
 * the channel and port step, and then closes and disposes that connection.
 */
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using System;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System.Xml;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    // **************************************************************
    // *  StreamingServer
    // **************************************************************
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        // **************************************************************
        // *  StreamingViaFE
        // **************************************************************
        protected partial class StreamingViaFE : StreamingObjectBase
        {
            // **********************************************************************
            // *   Streaming Server - initial setting(v25)
            // **********************************************************************
            protected BesErrorID StrmInitSettingV25(ITcpCom com, int videoDataPort, int audioDataPort, int metaDataPort, ref EventHandlerArgs.ParamInitSetting ehParam)
            {
                // res carries the outcome of the latest required step. Each of the ten section
                // fetches below returns its code at once on failure, so the method stops at the
                // first section the unit cannot supply, and nothing is parsed or stored.
                BesErrorID res = BesErrorID.ErrorSuccess;
                string appXML = null;           // <ConfigApplication>
                string strlivingXML = null;     // <VPU><LoginInfo>
                string streamXML = null;        // <VPU><StreamSettings>
                string triggerXML = null;       // <VPU><TriggerSettings>
                string spndTriggerXML = null;   // <VPU><SpeedTriggerSettings>
                string timeXML = null;          // <VPU><TimeSettings>
                string devInfoXML = null;       // <VPU><DeviceInformation>
                string devSetXML = null;        // <VPU><DeviceSettings>
                string recordingchSetXML = null;// <VPU><RecordingSettings>
                string sysXML = null;           // <VPU><SystemSettings>
                string camXML = null;           // <VPU><CameraSettings>

                //CAGetXml<VPU><StreamSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><StreamSettings>", out streamXML);
                // The fetches run one after another on one connection. Each fetch resets the
                // shared wait event in its finally block before the next one sends, so a reply is
                // never mistaken for the answer to the following request.
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><LoginInfo>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><LoginInfo>", out strlivingXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><TriggerSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><TriggerSettings>", out triggerXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><SpeedTriggerSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><SpeedTriggerSettings>", out spndTriggerXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><TimeSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><TimeSettings>", out timeXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><DeviceInformation>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><DeviceInformation>", out devInfoXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><DeviceSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><DeviceSettings>", out devSetXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><RecordingSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><RecordingSettings>", out recordingchSetXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><SystemSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><SystemSettings>", out sysXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //CAGetXml<VPU><CameraSettings>
                res = StrmInitSettingV25GetConfigXML(com, "CAGetXML", "<VPU><CameraSettings>", out camXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                //要素解析
                convertCommand.ParseXML(ref vpuSettingData_v25, devSetXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, streamXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, strlivingXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, triggerXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, spndTriggerXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, timeXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, devInfoXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, camXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, recordingchSetXML);
                convertCommand.ParseXML(ref vpuSettingData_v25, sysXML);

                // vwdata holds nine loosely typed slots that end up whole in the target entry as
                // ParamInitViewData. Each slot is filled inside its own try block, so a missing
                // node or a failed query leaves only that slot null and lets initialisation go on.
                // Slots 6 and 7 are filled further down, after the recording channel and radar gun
                // queries.
                object[] vwdata = new object[9];
                #region vwdata
                // 0 : time setting
                try
                {
                    // Slot 0 becomes three strings in this order: ShortName, LongName and Rule,
                    // read under TimeSettings/TimeZone. If the TimeZone node or one of its
                    // children is missing, SelectSingleNode returns null, the InnerText access
                    // throws, and slot 0 stays null.
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(timeXML);
                    XmlNode tznode = xd.SelectSingleNode("//VPU/TimeSettings/TimeZone");
                    vwdata[0] = new string[]
                    {
                        tznode.SelectSingleNode("ShortName").InnerText,
                        tznode.SelectSingleNode("LongName").InnerText,
                        tznode.SelectSingleNode("Rule").InnerText
                    };
                }
                catch { }

                // 1 : GPI Name
                try
                {
                    bool gpiIsAll;
                    // Slot 1 holds the GPI channel names, the all flag returned with them, and the
                    // action types. The action types are computed from that same name list, so
                    // both calls must see the GPIInfo parsed above.
                    string[] chName = VPUCommand.ConvertFEDataGPIName(vpuSettingData_v25.GPIInfo, out gpiIsAll);
                    vwdata[1] = new object[]
                    {
                    chName,
                    gpiIsAll,
                    VPUCommand.ConvertFEDataGPIActionType(vpuSettingData_v25.GPIInfo, chName)
                    };
                }
                catch { }

                // 2 : Officer Info
                try
                {
                    StrmOfficerInfo[] offInfo;
                    string[] officerId;
                    string[] officerName;
                    // ConvertFEData returns the officer records and fills parallel id and name
                    // arrays through its out parameters. Slot 2 stores them as ids, names,
                    // records, in that order.
                    offInfo = VPUCommand.ConvertFEData(vpuSettingData_v25.OfficerInfo, out officerId, out officerName);
                    vwdata[2] = new object[]
                    {
                    officerId,
                    officerName,
                    offInfo
                    };
                }
                catch { }

                // 3 : GPI
                try
                {
                    object objGPI = null;
                    // Slot 3 needs a live query to the unit. Its reply is a
                    // StreamingNotify.Parameter whose cmdParam is cast to ParamGPI, and only the
                    // port value is kept. A failed query leaves the slot null without returning.
                    // res is overwritten by the streaming config parse further down, so that
                    // failure never reaches the caller.
                    res = CommandDirectCommand(com, StreamingCmndType.GetGPI, null, out objGPI);
                    //参照するイベントをリセットしないと応答できない
                    com.UserWaitEvent.Reset();
                    if (BesErrorUtl.IsSuccess(res))
                    {
                        StreamingNotify.ParamGPI gpiState = (StreamingNotify.ParamGPI)((StreamingNotify.Parameter)objGPI).cmdParam;
                        vwdata[3] = gpiState.port;
                    }
                }
                catch { }

                // 4, 5 : GPS, Radar
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(devSetXML);

                    //GPS
                    XmlNode node = xd.SelectSingleNode("//VPU/DeviceSettings/GPS");
                    // Slots 4 and 5 are booleans taken from the sw attribute of the GPS and Radar
                    // nodes. ToUpper makes the test case-insensitive, so "on" and "On" both give
                    // true, and any other value gives false. If the GPS node is missing, the cast
                    // yields null and GetAttribute throws, so the Radar slot is skipped as well.
                    vwdata[4] = ((XmlElement)node).GetAttribute("sw").ToUpper().Equals("ON");

                    //Radar
                    node = xd.SelectSingleNode("//VPU/DeviceSettings/Radar");
                    vwdata[5] = ((XmlElement)node).GetAttribute("sw").ToUpper().Equals("ON");
                }
                catch { }

                // 8 : Speed Unit
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(devInfoXML);
                    // For slot 8, the S-Unit text must equal "MPH" exactly, case included, to give
                    // SpeedUnit.MPH. "KMH", "mph", an empty text or any other value gives
                    // SpeedUnit.KPH. A missing DeviceInformation or S-Unit node leaves the slot
                    // null.
                    XmlNode node = xd.SelectSingleNode("//VPU/DeviceInformation");

                    // "<S-Unit>MPH</S-Unit>", MPH, KMH 
                    vwdata[8] = node.SelectSingleNode("S-Unit").InnerText.Equals("MPH") ? SpeedUnit.MPH : SpeedUnit.KPH;
                }
                catch { }
                #endregion vwdata

                // ストリーミング初期設定を解析
                res = ((VPUCommandMk25)vpuCommand).ParseStreamingConfig(streamXML
                    , out ehParam.camConfig, out ehParam.audioConfig, out ehParam.camAudioConfig // Config
                    , out ehParam.audioMuteStatus, out ehParam.camAudioMuteStatus); // Mute
                // ParseStreamingConfig fills the camera, audio and camera-audio configs and both
                // mute states in ehParam. It relies on vpuCommand being a VPUCommandMk25, because
                // the cast has no fallback. On failure the method returns before anything is
                // written to the target entry.
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                // カメラ制御情報初期設定取得
                appXML = null;
                // The application settings use CAGetExtraXML rather than CAGetXML, and the section
                // is requested by the bare <ConfigApplication> tag without the <VPU> wrapper used
                // for the other sections.
                res = StrmInitSettingV25GetConfigXML(com, "CAGetExtraXML", "<ConfigApplication>", out appXML);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                // ストリーミング初期設定を解析(カメラ制御情報)
                res = ((VPUCommandMk25)vpuCommand).ParseStreamingApplicationConfig(appXML
                    , out ehParam.camStrmConfig, out ehParam.audioStrmConfig, out ehParam.camAudioStrmConfig // Config
                    , out ehParam.cameraIROperation); // IR照射設定操作
                // This parse supplies the stream-side configs and the IR operation setting. Like
                // the earlier parse, a failure here returns before the target entry is touched.
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }

                // 録画対象チャンネル取得
                object objRecordingChannel = null;
                // Unlike slot 3, the recording channel query is required: a failure returns its
                // code. The cast below assumes the reply's cmdParam is a ParamRecordingChannel.
                res = CommandDirectCommand(com, StreamingCmndType.GetRecordingChannel, null, out objRecordingChannel);
                //参照するイベントをリセットしないと応答できない
                com.UserWaitEvent.Reset();
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }
                StreamingNotify.ParamRecordingChannel recordingChannel = (StreamingNotify.ParamRecordingChannel)((StreamingNotify.Parameter)objRecordingChannel).cmdParam;
                // The three recording channel statuses are copied into ehParam now. Slot 6 and the
                // target entry later take their values from ehParam, so all three places hold the
                // same statuses.
                ehParam.camRecordingChannel = recordingChannel.camStatus;
                ehParam.audioRecordingChannel = recordingChannel.audioStatus;
                ehParam.camAudioRecordingChannel = recordingChannel.camAudioStatus;

                // 6 : Recording Channel
                try
                {
                    // Slot 6 repeats the recording statuses in camera, audio, camera-audio order
                    // for the viewer data.
                    vwdata[6] = new object[]
                    {
                    ehParam.camRecordingChannel,
                    ehParam.audioRecordingChannel,
                    ehParam.camAudioRecordingChannel
                    };
                }
                catch { }

                // カメラ通信状態を取得
                object objConnectState = null;
                // The camera connect state is required as well. Only connectState is kept, first
                // in ehParam and then in the entry's CamConnectStatus.
                res = CommandDirectCommand(com, StreamingCmndType.GetCamConnectState, null, out objConnectState);
                com.UserWaitEvent.Reset();
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }
                StreamingNotify.ParamCamConnectState stateCon = (StreamingNotify.ParamCamConnectState)((StreamingNotify.Parameter)objConnectState).cmdParam;
                ehParam.camConnectState = stateCon.connectState;

                // ビューワーにカメラのハードウェア情報を通知する
                object objCamModel = null;
                // The model reply counts only when it is a string array of at least 45 entries.
                // Otherwise models stays null, and the entry's hardware info is left exactly as it
                // was.
                res = CommandDirectCommand(com, StreamingCmndType.GetCamModel, null, out objCamModel);
                com.UserWaitEvent.Reset();
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }
                string[] models = null;
                if (objCamModel != null)
                {
                    if (objCamModel is string[])
                    {
                        string[] modelsFE = (objCamModel as string[]);
                        if (modelsFE.Length >= 45)
                        {
                            // Five entries are picked at a stride of nine: indices 5, 14, 23, 32
                            // and 41. The largest index read is 41, which the length check of 45
                            // covers. A 45-entry reply therefore yields five model strings, in
                            // that order.
                            models = new string[5];
                            models[0] = modelsFE[5];
                            models[1] = modelsFE[14];
                            models[2] = modelsFE[23];
                            models[3] = modelsFE[32];
                            models[4] = modelsFE[41];
                        }
                    }
                }

                // ビットレート、FPS、解像度設定(ev)
                StrmBitrate bitrate = vpuCommand.defBitrate;
                StrmFramerate framerate = vpuCommand.defFramerate;
                StrmResolution rslt = vpuCommand.defResolution;
                // The unit is set to vpuCommand's default bitrate, frame rate and resolution
                // through CASetXML. The same defaults are copied into ehParam only after that call
                // succeeds, so on failure ehParam gets no new encoding values.
                res = StrmInitSettingV25CASetXML(com, bitrate, framerate, rslt);
                if (!BesErrorUtl.IsSuccess(res))
                {
                    return res;
                }
                ehParam.bitrate = vpuCommand.defBitrate;
                ehParam.framerate = vpuCommand.defFramerate;
                ehParam.rslt = vpuCommand.defResolution;

                // レーダーガン通知情報取得
                try
                {
                    object objRadarGun = null;
                    // Slot 7 holds the own and target speed strings. A failed radar query returns
                    // its code and ends initialisation before the target entry is written. An
                    // exception while building the slot is only caught, and leaves slot 7 null.
                    res = CommandGetRadarGunCommand(com, StreamingCmndType.GetRadarGun, null, out objRadarGun);
                    //参照するイベントをリセットしないと応答できない
                    com.UserWaitEvent.Reset();
                    if (!BesErrorUtl.IsSuccess(res))
                    {
                        return res;
                    }
                    vwdata[7] = new string[]
                    {
                    ((StreamingNotify.ParamRadarGun)((StreamingNotify.Parameter)objRadarGun).cmdParam).own,
                    ((StreamingNotify.ParamRadarGun)((StreamingNotify.Parameter)objRadarGun).cmdParam).target,
                    };
                }
                catch { }

                //Night EyeとSuper Dynamicの状態をStreamingViewerへ通知する
                ehParam.nightEye = vpuSettingData_v25.CameraInfo.NightEye;
                ehParam.superDynamic = vpuSettingData_v25.CameraInfo.SuperDynamic;

                // The lock is taken on the target entry for this address, and the same entry is
                // fetched again inside. All fields are written under the lock, as one step for any
                // code that locks the same entry. GetTarget must return a non-null entry here,
                // because lock on null throws ArgumentNullException.
                lock (target.TargetList.GetTarget(this.IPAddress))
                {
                    var ti = target.TargetList.GetTarget(this.IPAddress);
                    ti.CamConfig = ehParam.camConfig;
                    ti.AudioConfig = ehParam.audioConfig;
                    ti.CamAudioConfig = ehParam.camAudioConfig;
                    ti.CamStrmConfig = ehParam.camStrmConfig;
                    ti.AudioStrmConfig = ehParam.audioStrmConfig;
                    ti.CamAudioStrmConfig = ehParam.camAudioStrmConfig;
                    ti.AudioMuteStatus = ehParam.audioMuteStatus;
                    ti.CamAudioMuteStatus = ehParam.camAudioMuteStatus;
                    ti.CamRecordingChannel = ehParam.camRecordingChannel;
                    ti.AudioRecordingChannel = ehParam.audioRecordingChannel;
                    ti.CamAudioRecordingChannel = ehParam.camAudioRecordingChannel;
                    ti.CamConnectStatus = ehParam.camConnectState;
                    ti.Bitrate = ehParam.bitrate;
                    ti.Framerate = ehParam.framerate;
                    ti.Resolution = ehParam.rslt;
                    // The three data ports are stored as passed in. They are not checked against
                    // anything the unit reported.
                    ti.VideoPort = videoDataPort;
                    ti.AudioPort = audioDataPort;
                    ti.MetaPort = metaDataPort;
                    // Six raw sections are kept on the entry: login info, stream, trigger, speed
                    // trigger, time and device information. The device settings, recording,
                    // system, camera and application sections are used only for parsing.
                    ti.LoginInfoXML = strlivingXML;
                    ti.StreamSettingsXML = streamXML;
                    ti.TriggerSettingsXML = triggerXML;
                    ti.SpeedTriggerSettingsXML = spndTriggerXML;
                    ti.TimeSettingsXML = timeXML;
                    ti.DeviceInformationXML = devInfoXML;
                    ti.CameraIROperation = ehParam.cameraIROperation;
                    ti.NightEye = ehParam.nightEye;
                    ti.SuperDynamic = ehParam.superDynamic;
                    // vwdata is stored as it stands, so any slot whose block failed stays null in
                    // ParamInitViewData.
                    ti.ParamInitViewData = vwdata;
                    if (models != null)
                    {
                        // HardwareInfomation is a nullable value, so HardwareInfo is a struct and
                        // hi is a copy. The entry changes only when hi is assigned back below. An
                        // existing value is copied first so its other fields survive.
                        HardwareInfo hi = new HardwareInfo();
                        if (ti.HardwareInfomation.HasValue == true)
                        {
                            hi = ti.HardwareInfomation.Value;
                        }
                        // The camera array is replaced when it is absent or its length differs
                        // from the model count. For example, an existing array of 3 becomes a new
                        // array of 5 with default entries, dropping any other per-camera data. An
                        // existing array of 5 is reused, and only each cameraModel is overwritten.
                        if (hi.cameraHardwareInfo == null || hi.cameraHardwareInfo.Length != models.Length)
                        {
                            hi.cameraHardwareInfo = new CameraHardwareInfoNT[models.Length];
                        }
                        for (int cnt = 0; cnt < hi.cameraHardwareInfo.Length; cnt++)
                        {
                            hi.cameraHardwareInfo[cnt].cameraModel = models[cnt];
                        }
                        ti.HardwareInfomation = hi;
                    }
                }
                // res is success here, because every step whose failure counts returned earlier
                // and the radar query succeeded.
                return res;
            }

            // **********************************************************************
            // *   Streaming Server - for video stop live by VS
            // **********************************************************************
            public BesErrorID StrmInitSettingV25VSStopLiveBE(ITcpCom com, bool chkState)
            {
                // res stays success until a timeout or a failed reply sets a specific code. The
                // catch turns any other exception, such as a failed ev command build or a failed
                // send, into ErrorStreamingCommand.
                BesErrorID res = BesErrorID.ErrorSuccess;

                try
                {
                    string cmdParam = string.Empty;

                    //ev 文字列作成
                    string param;
                    // The Close ev command text is sent as it is, with no channel or port suffix.
                    // The caller's chkState is forwarded in the command parameter.
                    if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.Close, null, true, out param)))
                    {
                        throw new Exception("Cannot create ev command.");
                    }
                    cmdParam = param;

                    //ライブ停止コマンド送信
                    StreamingCommandFE.ParamDirectCommand direct = new StreamingCommandFE.ParamDirectCommand();
                    direct.command = cmdParam;
                    StreamingCommandFE.Parameter param_ST1102 = new StreamingCommandFE.Parameter();
                    param_ST1102.type = StreamingCmndTypeFE.DirectCommand;
                    param_ST1102.cmdParam = direct;
                    param_ST1102.chkState = chkState;

                    SendDataPack sendData = null;
                    // The packet id is the numeric DirectCommand type, and the payload wraps the
                    // parameter built above. sendData is passed by ref to SendData.
                    sendData = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.DirectCommand, new StreamingCommandFE(param_ST1102));
                    NTErrorID ntRes;
                    if (!NTErrorUtl.IsSuccess((ntRes = com.SendData(ref sendData, false, null))))
                    {
                        throw new Exception("Cannot sent object. / " + ntRes.ToString());
                    }
                    //応答までスレッドを止める
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        res = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Replay timeout");
                    }

                    //コマンド応答判定
                    StreamingResultFE objReturn = (StreamingResultFE)com.UserObject;
                    // The reply result is an NTErrorID carried as a number. On failure,
                    // GetChkStatusResult maps the unit's check status to a BesErrorID. If chkStat
                    // holds no value, .Value throws while res is still success, and the catch
                    // reports ErrorStreamingCommand.
                    if (!BesErrorUtl.IsSuccess((NTErrorID)objReturn.config.result))
                    {
                        res = GetChkStatusResult(objReturn.config.chkStat.Value);
                        throw new Exception("Fail command.");
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    // Every failure is logged with the exception message before the error code is
                    // chosen. The log call does not depend on which step failed.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    if (BesErrorUtl.IsSuccess(res))
                    {
                        res = BesErrorID.ErrorStreamingCommand;
                    }
                    return res;
                }
                finally
                {
                    // The finally block resets the event after success, timeout and failure alike,
                    // so the next command on this connection waits for a fresh signal.
                    com.UserWaitEvent.Reset();
                }
            }

            // **********************************************************************
            // *   Streaming Server - initial setting of video and audio channel, port number(v25)
            // **********************************************************************
            protected BesErrorID StrmInitSettingV25VideoAudio(ITcpCom com, StrmVideoChannel defCh, int videoDataPort, StrmAudioChannel defACh, int audioDataPort, int metaDataPort, ref EventHandlerArgs.ParamInitSetting ehParam, bool chkState)
            {
                BesErrorID res = BesErrorID.ErrorSuccess;

                try
                {
                    string cmdParam = string.Empty;

                    //ev 文字列作成
                    string param;
                    // SetCamSelect with an empty parameter produces the command prefix. The
                    // channel and port list built below is appended to it directly, with no
                    // separator added in between.
                    if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetCamSelect, "", true, out param)))
                    {
                        throw new Exception("Cannot create ev command.");
                    }
                    cmdParam = param;

                    // 送信データ作成
                    StrmVideoChannel VideoChToFE = defCh;
                    string VideoChAudioChToFE = "";

                    // VCh, VI.Port
                    if (VideoChToFE != StrmVideoChannel.Nothing)
                    {
                        // A video channel is written as its enum value in two digits followed by
                        // the port. For example, channel 2 with port 6000 gives "V02 6000". With
                        // no channel, "V01 0" is sent instead, so the list always starts with a
                        // video entry.
                        VideoChAudioChToFE = string.Format("V{0,0:d2} {1}", (int)VideoChToFE, videoDataPort);
                    }
                    else
                    {
                        VideoChAudioChToFE = "V01 0";
                    }

                    // ACh, VI.Port
                    StrmAudioChannel AudioChToFE = defACh;
                    if (AudioChToFE != StrmAudioChannel.Nothing)
                    {
                        // A video entry is set in both branches above, so each of these length
                        // checks adds exactly one space between entries.
                        if (VideoChAudioChToFE.Length > 0)
                        {
                            VideoChAudioChToFE = VideoChAudioChToFE + " ";
                        }
                        // Audio values below 12 use the A prefix with the raw number. Values of 12
                        // and above use X with 10 subtracted. For example, value 3 with port 6002
                        // gives "A03 6002", and value 12 with the same port gives "X02 6002".
                        if ((int)AudioChToFE < 12)
                        {
                            VideoChAudioChToFE = VideoChAudioChToFE + string.Format("A{0,0:d2} {1}", (int)AudioChToFE, audioDataPort);
                        }
                        else
                        {
                            VideoChAudioChToFE = VideoChAudioChToFE + string.Format("X{0,0:d2} {1}", (int)AudioChToFE - 10, audioDataPort);
                        }
                    }
                    else
                    {
                        if (VideoChAudioChToFE.Length > 0)
                        {
                            VideoChAudioChToFE = VideoChAudioChToFE + " ";
                        }
                        // With no audio channel, "A01 0" is sent as the audio entry with port 0,
                        // matching the video placeholder.
                        VideoChAudioChToFE = VideoChAudioChToFE + "A01 0";
                    }

                    //ライブデータ受信用ポート番号を設定
                    if (VideoChAudioChToFE.Length > 0)
                    {
                        VideoChAudioChToFE = VideoChAudioChToFE + " ";
                    }
                    // The metadata entry always comes last and always uses M00. For video channel
                    // 2, audio channel 3 and ports 6000, 6002 and 6004, the full suffix is "V02
                    // 6000 A03 6002 M00 6004".
                    VideoChAudioChToFE = VideoChAudioChToFE + string.Format("M00 {0}", metaDataPort);

                    cmdParam += VideoChAudioChToFE; // "V01 0 A01 0 M00 0"

                    // 送信
                    StreamingCommandFE.ParamDirectCommand direct = new StreamingCommandFE.ParamDirectCommand();
                    direct.command = cmdParam;
                    StreamingCommandFE.Parameter param_ST1102 = new StreamingCommandFE.Parameter();
                    param_ST1102.type = StreamingCmndTypeFE.DirectCommand;
                    param_ST1102.cmdParam = direct;
                    param_ST1102.chkState = chkState;

                    SendDataPack sendData = null;
                    sendData = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.DirectCommand, new StreamingCommandFE(param_ST1102));
                    NTErrorID ntRes;
                    if (!NTErrorUtl.IsSuccess((ntRes = com.SendData(ref sendData, false, null))))
                    {
                        throw new Exception("Cannot sent object. / " + ntRes.ToString());
                    }
                    //応答までスレッドを止める
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        res = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Replay timeout");
                    }

                    //コマンド応答判定
                    StreamingResultFE objReturn = (StreamingResultFE)com.UserObject;
                    if (!BesErrorUtl.IsSuccess((NTErrorID)objReturn.config.result))
                    {
                        res = GetChkStatusResult(objReturn.config.chkStat.Value);
                        throw new Exception("Fail command.");
                    }

                    // イベントハンドラ用のカメラチャンネル設定
                    ehParam.vch = defCh;
                    ehParam.ach = defACh;

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    if (BesErrorUtl.IsSuccess(res))
                    {
                        res = BesErrorID.ErrorStreamingCommand;
                    }
                    return res;
                }
                finally
                {
                    com.UserWaitEvent.Reset();
                }
            }

            // **********************************************************************
            // *   Streaming Server - noitce settings fo CASetXML(v25)
            // **********************************************************************
            protected BesErrorID StrmInitSettingV25CASetXML(ITcpCom com, StrmBitrate bitrate, StrmFramerate framerate, StrmResolution rslt)
            {
                BesErrorID res = BesErrorID.ErrorSuccess;

                try
                {
                    string cmdParam = string.Empty;
                    string xmlParam = null;

                    //ev 文字列作成
                    if (!BesErrorUtl.IsSuccess(((VPUCommandMk25)vpuCommand).CreateEVCommandSetup(bitrate, framerate, rslt, out cmdParam, out xmlParam)))
                    {
                        throw new Exception("Cannot create ev command.");
                    }

                    //送信
                    StreamingCommandFE.ParamDirectCommandXml direct = new StreamingCommandFE.ParamDirectCommandXml();
                    // The command text is fixed to PIRequest CASetXML. The bitrate, frame rate and
                    // resolution reach the unit only through the XML produced by
                    // CreateEVCommandSetup.
                    direct.command = "PIRequest CASetXML";
                    direct.xmlParam = xmlParam;
                    StreamingCommandFE.Parameter param_ST1102 = new StreamingCommandFE.Parameter();
                    param_ST1102.type = StreamingCmndTypeFE.DirectCommandXML;
                    param_ST1102.cmdParam = direct;
                    // Unlike the channel and stop commands, chkState is fixed to false here.
                    param_ST1102.chkState = false;

                    SendDataPack sendData = null;
                    // As in the section fetch, the packet id is DirectCommand while the parameter
                    // type is DirectCommandXML.
                    sendData = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.DirectCommand, new StreamingCommandFE(param_ST1102));
                    NTErrorID ntRes;
                    if (!NTErrorUtl.IsSuccess((ntRes = com.SendData(ref sendData, false, null))))
                    {
                        throw new Exception("Cannot sent object. / " + ntRes.ToString());
                    }
                    //応答までスレッドを止める
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        res = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Replay timeout");
                    }

                    //コマンド応答判定
                    StreamingResultFE objReturn = (StreamingResultFE)com.UserObject; // CASetXML
                    if (!BesErrorUtl.IsSuccess((NTErrorID)objReturn.config.result))
                    {
                        // A failed CASetXML reply is mapped through the check status like the
                        // other commands. StrmInitSettingV25 then returns that code before
                        // recording the defaults in ehParam.
                        res = GetChkStatusResult(objReturn.config.chkStat.Value);
                        throw new Exception("Fail command.");
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    if (BesErrorUtl.IsSuccess(res))
                    {
                        res = BesErrorID.ErrorStreamingCommand;
                    }
                    return res;
                }
                finally
                {
                    com.UserWaitEvent.Reset();
                }
            }

            // **********************************************************************
            // *   Streaming Server - queries of older FEs
            // **********************************************************************
            /// <summary>
            /// Sends one query of type (with an empty parameter of that type) to the FE and returns
            /// the parameter of its reply. A failed send, a timeout or a failed result throws.
            /// </summary>
            protected object CommandQueryFE(ITcpCom com, StreamingCmndTypeFE type, object cmdParam)
            {
                // There is no catch here, so every failure reaches the caller as an exception.
                // Each caller logs it and returns its own default, and the finally block still
                // resets the event.
                try
                {
                    StreamingCommandFE.Parameter param = new StreamingCommandFE.Parameter();
                    param.type = type;
                    param.cmdParam = cmdParam;
                    param.chkState = false;

                    // The packet id is the query type itself, unlike the direct commands, which
                    // all go out under the DirectCommand id.
                    SendDataPack sendData = new SendDataPack(SendDataPack.NORMAL_DATA, (int)type, new StreamingCommandFE(param));
                    NTErrorID ntRes;
                    if (!NTErrorUtl.IsSuccess((ntRes = com.SendData(ref sendData, false, null))))
                    {
                        throw new Exception("Cannot sent object. / " + ntRes.ToString());
                    }
                    //応答までスレッドを止める
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        throw new Exception("Replay timeout");
                    }
                    StreamingResultFE objReturn = (StreamingResultFE)com.UserObject;
                    if (!BesErrorUtl.IsSuccess((NTErrorID)objReturn.config.result))
                    {
                        throw new Exception("Fail command. / " + type.ToString());
                    }
                    // The reply's parameter is returned untyped. Callers cast it to the
                    // StreamingResultFE type matching their query, and a mismatch throws
                    // InvalidCastException inside the caller's try.
                    return objReturn.config.cmdParam;
                }
                finally
                {
                    com.UserWaitEvent.Reset();
                }
            }

            /// <summary>
            /// The FE's default camera channel; main is its main channel. Nothing when the FE
            /// cannot tell.
            /// </summary>
            protected StrmVideoChannel GetDefaultChannel(ITcpCom com, out StrmVideoChannel main)
            {
                // main is set before the query, so every failure path leaves it Nothing. Both
                // channels are cast straight from the numbers in the reply, with no range check.
                main = StrmVideoChannel.Nothing;
                try
                {
                    StreamingResultFE.ParamGetDefaultChannel ch = (StreamingResultFE.ParamGetDefaultChannel)CommandQueryFE(com,
                        StreamingCmndTypeFE.GetDefaultChannel, new StreamingCommandFE.ParamGetDefaultChannel());
                    main = (StrmVideoChannel)ch.chMain;
                    return (StrmVideoChannel)ch.ch;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return StrmVideoChannel.Nothing;
                }
            }

            /// <summary>
            /// The FE's default audio channel: the first of its enabled audio channels, Nothing
            /// when there is none or the FE cannot tell.
            /// </summary>
            protected StrmAudioChannel GetDefaultAudioChannel(ITcpCom com)
            {
                try
                {
                    StreamingResultFE.ParamGetEnableAudioChannel ach = (StreamingResultFE.ParamGetEnableAudioChannel)CommandQueryFE(com,
                        StreamingCmndTypeFE.GetEnableAudioChannel, new StreamingCommandFE.ParamGetEnableAudioChannel());
                    // Only the first enabled channel is taken. For example, a list of 3 and 5
                    // gives channel 3, while a null or empty list gives Nothing.
                    return ((ach.chlist == null) || (ach.chlist.Length == 0)) ? StrmAudioChannel.Nothing : (StrmAudioChannel)ach.chlist[0];
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return StrmAudioChannel.Nothing;
                }
            }

            /// <summary>
            /// The FE's officer information as a ChgOfficerInfo notification in reply.
            /// </summary>
            protected BesErrorID CommandGetOfficerInfoCommand(ITcpCom com, StreamingCmndType type, object param, out object reply)
            {
                reply = null;
                try
                {
                    StreamingResultFE.ParamGetOfficerInfo info = (StreamingResultFE.ParamGetOfficerInfo)CommandQueryFE(com,
                        StreamingCmndTypeFE.GetOfficerInfo, new StreamingCommandFE.ParamGetOfficerInfo());
                    StreamingNotify.ParamOfficerInfo notify = new StreamingNotify.ParamOfficerInfo();
                    // The reply's officer data is cast to COMMON.OfficerInfo and converted with
                    // the same ConvertFEData used for slot 2. Field names and values come out
                    // through the notification's out fields.
                    notify.officerlist = VPUCommand.ConvertFEData((COMMON.OfficerInfo)info.officerInfo, out notify.fieldName, out notify.fieldValue);
                    StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
                    notifyData.type = StreamingCmndType.ChgOfficerInfo;
                    notifyData.cmdParam = notify;
                    reply = notifyData;
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }

            /// <summary>
            /// The FE's radar gun speeds (own, target) as a ChgRadarGun notification in reply.
            /// </summary>
            protected BesErrorID CommandGetRadarGunCommand(ITcpCom com, StreamingCmndType type, object param, out object reply)
            {
                reply = null;
                try
                {
                    StreamingResultFE.ParamGetRadarGun radar = (StreamingResultFE.ParamGetRadarGun)CommandQueryFE(com,
                        StreamingCmndTypeFE.GetRadarGun, new StreamingCommandFE.ParamGetRadarGun());
                    StreamingNotify.ParamRadarGun notify = new StreamingNotify.ParamRadarGun();
                    // reply is built in the shape of a ChgRadarGun notification.
                    // StrmInitSettingV25 casts to exactly that shape when it fills slot 7.
                    notify.own = radar.own;
                    notify.target = radar.target;
                    StreamingNotify.Parameter notifyData = new StreamingNotify.Parameter();
                    notifyData.type = StreamingCmndType.ChgRadarGun;
                    notifyData.cmdParam = notify;
                    reply = notifyData;
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }

            /// <summary>
            /// Whether the FE lets the camera IR be operated; false when the FE cannot tell.
            /// </summary>
            protected bool GetCameraIROperationFromFE(ITcpCom com)
            {
                try
                {
                    // Any failure, including a reply of the wrong type, is logged and read as
                    // false, so IR operation counts as not allowed.
                    return ((StreamingResultFE.ParamGetCameraIROPeration)CommandQueryFE(com,
                        StreamingCmndTypeFE.GetCameraIROperation, new StreamingCommandFE.ParamGetCameraIROperation())).cameraIROperation;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return false;
                }
            }

            // **********************************************************************
            // *   Streaming Server - direct command with reply(v25)
            // **********************************************************************
            /// <summary>
            /// Sends the unit's ev command for type as a direct command and turns the unit's
            /// reply into the notification data of that type (CreateReplyData) in reply.
            /// </summary>
            protected BesErrorID CommandDirectCommand(ITcpCom com, StreamingCmndType type, object param, out object reply)
            {
                BesErrorID res = BesErrorID.ErrorSuccess;
                reply = null;

                try
                {
                    string cmdParam;
                    // This method serves the GPI, recording channel, connect state and camera
                    // model queries in StrmInitSettingV25. type and param choose the ev command,
                    // and are passed on to CreateReplyData as well.
                    if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(type, param, true, out cmdParam)))
                    {
                        throw new Exception("Cannot create ev command.");
                    }

                    StreamingCommandFE.ParamDirectCommand direct = new StreamingCommandFE.ParamDirectCommand();
                    direct.command = cmdParam;
                    StreamingCommandFE.Parameter param_ST1102 = new StreamingCommandFE.Parameter();
                    param_ST1102.type = StreamingCmndTypeFE.DirectCommand;
                    param_ST1102.cmdParam = direct;
                    param_ST1102.chkState = false;

                    SendDataPack sendData = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.DirectCommand, new StreamingCommandFE(param_ST1102));
                    NTErrorID ntRes;
                    if (!NTErrorUtl.IsSuccess((ntRes = com.SendData(ref sendData, false, null))))
                    {
                        throw new Exception("Cannot sent object. / " + ntRes.ToString());
                    }
                    //応答までスレッドを止める
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        // A timeout keeps ErrorStreamingTimeOut, while a failed reply falls
                        // through to ErrorStreamingCommand without consulting the check status.
                        res = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Replay timeout");
                    }

                    //コマンド応答判定
                    StreamingResultFE objReturn = (StreamingResultFE)com.UserObject;
                    if (!BesErrorUtl.IsSuccess((NTErrorID)objReturn.config.result))
                    {
                        throw new Exception("Fail command.");
                    }
                    // response is the unit's raw reply to the command. CreateReplyData shapes it
                    // into the object callers cast, such as a StreamingNotify.Parameter or, for
                    // camera models, the string array checked above.
                    reply = vpuCommand.CreateReplyData(type, param, ((StreamingResultFE.ParamDirectCommand)objReturn.config.cmdParam).response);

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    if (BesErrorUtl.IsSuccess(res))
                    {
                        res = BesErrorID.ErrorStreamingCommand;
                    }
                    return res;
                }
                finally
                {
                    com.UserWaitEvent.Reset();
                }
            }

            // **********************************************************************
            // *   Streaming Server - get settings by CAGetXML/CAGetExtraXML(v25)
            // **********************************************************************
            /// <summary>
            /// Sends "PIRequest &lt;command&gt;" with the opening tags of one settings section and
            /// returns the unit's XML reply for it (response[0]).
            /// </summary>
            protected BesErrorID StrmInitSettingV25GetConfigXML(ITcpCom com, string command, string xmlParam, out string xml)
            {
                BesErrorID res = BesErrorID.ErrorSuccess;
                xml = null;

                try
                {
                    StreamingCommandFE.ParamDirectCommandXml direct = new StreamingCommandFE.ParamDirectCommandXml();
                    // For example, command "CAGetXML" with xmlParam "<VPU><TimeSettings>" sends
                    // "PIRequest CAGetXML" together with those opening tags, and the section XML
                    // is read back from the reply.
                    direct.command = "PIRequest " + command;
                    direct.xmlParam = xmlParam;
                    StreamingCommandFE.Parameter param_ST1102 = new StreamingCommandFE.Parameter();
                    param_ST1102.type = StreamingCmndTypeFE.DirectCommandXML;
                    param_ST1102.cmdParam = direct;
                    param_ST1102.chkState = false;

                    SendDataPack sendData = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndTypeFE.DirectCommand, new StreamingCommandFE(param_ST1102));
                    NTErrorID ntRes;
                    if (!NTErrorUtl.IsSuccess((ntRes = com.SendData(ref sendData, false, null))))
                    {
                        throw new Exception("Cannot sent object. / " + ntRes.ToString());
                    }
                    //応答までスレッドを止める
                    if (!com.UserWaitEvent.WaitOne(GetCommandTimeout(), false))
                    {
                        res = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Replay timeout");
                    }

                    //コマンド応答判定
                    StreamingResultFE objReturn = (StreamingResultFE)com.UserObject;
                    if (!BesErrorUtl.IsSuccess((NTErrorID)objReturn.config.result))
                    {
                        throw new Exception("Fail command.");
                    }
                    // Only the first response entry is used. An empty response array throws
                    // IndexOutOfRangeException, which the catch reports as ErrorStreamingCommand,
                    // leaving xml null.
                    xml = ((StreamingResultFE.ParamDirectCommand)objReturn.config.cmdParam).response[0];

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    if (BesErrorUtl.IsSuccess(res))
                    {
                        res = BesErrorID.ErrorStreamingCommand;
                    }
                    return res;
                }
                finally
                {
                    com.UserWaitEvent.Reset();
                }
            }

            // **********************************************************************
            // *   Streaming Server - restart strming(v25)
            // **********************************************************************
            public override BesErrorID RestartStreaming(StrmVideoChannel video, StrmAudioChannel audio
                , int videoDataPort, int audioDataPort, int metaDataPort)
            {
                // This method opens a connection of its own, not a shared one, so the finally
                // block must close and dispose it whatever happens.
                ITcpCom com = null;
                try
                {
                    //通信クラス作成
                    com = CreateNetworkInstance.CreateTcpCom(IPAddress, cmdPortFE);
                    // Whether to encrypt is decided for this address from FEEncryptRequiredList,
                    // and must be set before Connect.
                    com.UseEncrypt = StreamingServer.FEEncryptRequiredList.IsUseEncrypt(IPAddress);

                    //コマンドポート接続
                    if (!BesErrorUtl.IsSuccess(com.Connect()))
                    {
                        throw new Exception("Cannot connect with Front-End. / " + IPAddress + " " + cmdPortFE);
                    }

                    //bes初期設定通知
                    com.BlockReceive = true;
                    // A fresh ManualResetEvent starts non-signalled and is attached before
                    // receiving begins. The first WaitOne therefore blocks until the event is
                    // signalled, and does not pass through at once.
                    com.UserWaitEvent = new ManualResetEvent(false);
                    // RecieveReturnHandler is registered as the receive handler for this
                    // connection before any command is sent.
                    if (!BesErrorUtl.IsSuccess(com.StartReceive(new ReceiveDataHandler(RecieveReturnHandler))))
                    {
                        throw new Exception("Connect error for streaming.");
                    }
                    EventHandlerArgs.ParamInitSetting param;
                    param = new EventHandlerArgs.ParamInitSetting();

                    BesErrorID res;

                    // ビデオ系設定
                    res = StrmInitSettingV25VideoAudio(com, video, videoDataPort, audio, audioDataPort, metaDataPort, ref param, false);
                    // Only the channel and port command is sent again, with chkState false. Its
                    // error code is returned as it is, since that method logs and maps its own
                    // failures.
                    return res;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    // Exceptions thrown here, such as a failed connect or a failed StartReceive,
                    // are logged and reported as ErrorStreamingCommand.
                    return BesErrorID.ErrorStreamingCommand;
                }
                finally
                {
                    if (com != null)
                    {
                        // The event is closed and cleared before the connection is closed. The
                        // connection is then closed, disposed and released, in that order.
                        if (com.UserWaitEvent != null)
                        {
                            //グローバル変数で参照しているため、クローズ前にnullにする
                            com.UserWaitEvent.Close();
                            com.UserWaitEvent = null;
                        }
                        com.Close();
                        ((IDisposable)com).Dispose();
                        com = null;
                    }
                }
            }
        }
    }
}
