/*
 * Interprets streaming settings and carries control traffic for the streaming server.
 * VPUCommandMk25 turns application and camera XML into flag arrays and booleans. It then combines
 * those arrays with recording and mute flags to pick a default video and audio channel, or to
 * decide whether a given channel may stream. CommandReceive, once Start has run, listens on one
 * control port number over both TCP and UDP, sorts each incoming pack by its ID range and raises
 * an EventHandlerArgs on the handler given to its constructor; Stop releases both endpoints. Its
 * static helpers wrap results and change-state notices into packs and send them over a given TCP
 * connection or to arrays of guests by TCP or UDP.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        protected partial class VPUCommandMk25 : VPUCommandMk20
        {
            // アプリケーション設定のXMLを解析して取得
            public BesErrorID ParseStreamingApplicationConfig(string xml, out bool[] camStrmConfig,
                                                                      out bool[] audioStrmConfig, out bool[] camAudioStrmConfig,
                                                                      out bool cameraIROperation)
            {
                // Outputs are reset before parsing, so a caller that gets an error sees null for
                // any array not yet built. cameraIROperation starts at true and only an explicit
                // "false" in the XML turns it off.
                camStrmConfig = null;
                audioStrmConfig = null;
                camAudioStrmConfig = null;
                cameraIROperation = true;

                try
                {
                    XmlDocument doc = new XmlDocument();
                    // Malformed XML makes LoadXml throw, which lands in the catch below and yields
                    // ErrorGenericElse instead of an exception.
                    doc.LoadXml(xml);

                    // 映像の機器設定
                    XmlNode cam = doc.SelectSingleNode("//VideoStreaming");
                    // This order fixes the layout of camStrmConfig: index 0 is Front and indexes 1
                    // to 4 are Other1 to Other4, the positions that GetDefaultChannelMk25 and
                    // IsStreamingEnabledVideoChannel map to CH_1 to CH_5.
                    string[] strms = {"Front", "Other1", "Other2", "Other3", "Other4"};
                    camStrmConfig = new bool[strms.Length];

                    // When the VideoStreaming section is absent the array is still allocated with
                    // every entry false, so on success none of the arrays is null.
                    if (cam != null)
                    {
                        for (int i = 0; i < strms.Length; i++)
                        {
                            camStrmConfig[i] = false;

                            XmlNode nd = cam.SelectSingleNode(strms[i]);
                            if (nd != null)
                            {
                                // A flag is set only when the element's first child node has
                                // exactly the value "Enabled". The comparison is case-sensitive,
                                // so "enabled", " Enabled" or a first child that is an element
                                // (whose Value is null) all leave it false. Example:
                                // <Front>Enabled</Front> sets index 0 true.
                                XmlNode cd = nd.FirstChild;
                                if (cd != null)
                                {
                                    string s = cd.Value;
                                    if ("Enabled".Equals(s))
                                    {
                                        camStrmConfig[i] = true;
                                    }
                                }
                            }
                        }
                    }
                    // 通常録音の機器設定
                    XmlNode aud = doc.SelectSingleNode("//AudioInStreaming");
                    // Audio flags follow the order Audio1, Audio2, InCarMic, giving the three
                    // positions that GetDefaultAudioChannelMk25 maps to CH_1, CH_2 and CH_3.
                    strms = new string[] { "Audio1", "Audio2", "InCarMic" };
                    audioStrmConfig = new bool[strms.Length];

                    if (aud != null)
                    {
                        for (int i = 0; i < strms.Length; i++)
                        {
                            audioStrmConfig[i] = false;

                            XmlNode nd = aud.SelectSingleNode(strms[i]);
                            if (nd != null)
                            {
                                XmlNode cd = nd.FirstChild;
                                if (cd != null)
                                {
                                    string s = cd.Value;
                                    if ("Enabled".Equals(s))
                                    {
                                        audioStrmConfig[i] = true;
                                    }
                                }
                            }
                        }
                    }
                    // カメラ音声の機器設定
                    XmlNode audCam = doc.SelectSingleNode("//AudioStreaming");
                    // Camera audio has no Front entry, so index 0 here is Other1, which sits at
                    // index 1 in camStrmConfig; this one-position shift matches the mapping of
                    // camera audio index 0 to CAM_CH_2 further down.
                    strms = new string[] { "Other1", "Other2", "Other3", "Other4" };
                    camAudioStrmConfig = new bool[strms.Length];

                    if (audCam != null)
                    {
                        for (int i = 0; i < strms.Length; i++)
                        {
                            camAudioStrmConfig[i] = false;

                            XmlNode nd = audCam.SelectSingleNode(strms[i]);
                            if (nd != null)
                            {
                                XmlNode cd = nd.FirstChild;
                                if (cd != null)
                                {
                                    string s = cd.Value;
                                    if ("Enabled".Equals(s))
                                    {
                                        camAudioStrmConfig[i] = true;
                                    }
                                }
                            }
                        }
                    }
                    // カメラIRの動作
                    XmlNode cir = doc.SelectSingleNode("//CameraIROperation");
                    if (cir != null)
                    {
                        // InnerText is compared exactly, so "False" or "0" keep camera IR
                        // operation on; only the literal "false" disables it, and a missing
                        // element also leaves it on.
                        string s = cir.InnerText;
                        if ("false".Equals(s))
                        {
                            cameraIROperation = false;
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    // Any exception is logged to the streaming event log and turned into an error
                    // code; arrays already allocated before the failure stay assigned in the out
                    // parameters.
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            // カメラ設定のXMLを解析して取得
            public BesErrorID ParseStreamingCameraConfig(string xml, out bool nightEye, out bool superDynamic)
            {
                // Both features default to on. They turn off only when the XML says "OFF" in any
                // letter case, so a missing section, a missing element or other text such as "0"
                // leaves them true.
                nightEye = true;
                superDynamic = true;

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    // Only the CH element whose id attribute is "1" under CameraSettings is read;
                    // other channels are ignored, and the leading "//" takes the first such match
                    // anywhere in the document.
                    XmlNode nd = doc.SelectSingleNode("//CameraSettings/CH[@id=\"1\"]");
                    if (nd != null)
                    {
                        XmlNode cd = nd.SelectSingleNode("NightEye");
                        if (cd != null)
                        {
                            string s = cd.InnerText;
                            if ("OFF".Equals(s, StringComparison.OrdinalIgnoreCase))
                            {
                                nightEye = false;
                            }
                        }
                        // Same rule for Super-D: for example <Super-D>off</Super-D> sets
                        // superDynamic false, while <Super-D>on</Super-D> leaves it true.
                        cd = nd.SelectSingleNode("Super-D");
                        if (cd != null)
                        {
                            string s = cd.InnerText;
                            if ("OFF".Equals(s, StringComparison.OrdinalIgnoreCase))
                            {
                                superDynamic = false;
                            }
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            // ストリーミング許可されたチャンネルを取得
            public StrmVideoChannel GetDefaultChannelMk25(out StrmVideoChannel main,
                                                                  bool[] camConfig, bool[] camStrmConfig)
            {
                // main is both the out value and the return value; Nothing means no position is
                // set in both arrays.
                main = StrmVideoChannel.Nothing;
                // Scans positions 0 to 4 in order and stops at the first one set in both arrays,
                // so the lowest-numbered eligible channel wins; both arrays need at least five
                // entries or indexing throws. Example: camConfig {false, true, true, ...} and
                // camStrmConfig {true, false, true, ...} first agree at index 2, giving CH_3.
                for (int i = 0; i < 5; i++)
                {
                    if (camConfig[i] && camStrmConfig[i])
                    {
                        switch (i)
                        {
                            case 0:
                                main = StrmVideoChannel.CH_1;
                                break;
                            case 1:
                                main = StrmVideoChannel.CH_2;
                                break;
                            case 2:
                                main = StrmVideoChannel.CH_3;
                                break;
                            case 3:
                                main = StrmVideoChannel.CH_4;
                                break;
                            case 4:
                                main = StrmVideoChannel.CH_5;
                                break;
                        }
                        break;
                    }
                }

                return main;
            }
            // ストリーミング許可された音声チャンネルを取得
            public StrmAudioChannel GetDefaultAudioChannelMk25(bool[] audioConfig, bool[] audioStrmConfig,
                                                                       bool[] camAudioConfig, bool[] camAudioStrmConfig,
                                                                       bool[] audioRecChannel, bool[] camAudioRecChannel,
                                                                       bool[] audioMuteStatus, bool[] camAudioMuteStatus,
                                                                       bool audioOnlyWhileRec)
            {
                // Unlike the video choice, recording state and mute also count here. The three
                // audio inputs are tried before the four camera audio positions, and the first
                // eligible one wins.
                StrmAudioChannel main = StrmAudioChannel.Nothing;
                for (int i = 0; i < 3; i++)
                {
                    if (audioConfig[i] && audioStrmConfig[i])
                    {
                        // With audioOnlyWhileRec set, a channel must also be recording and not
                        // muted; otherwise not being muted is enough, so a muted channel is never
                        // chosen. Example: all config and stream flags true, audioMuteStatus
                        // {true, false, false}, audioOnlyWhileRec false: index 0 is skipped as
                        // muted and index 1 gives CH_2.
                        if (audioOnlyWhileRec)
                        {
                            if (audioRecChannel[i] && !audioMuteStatus[i])
                            {
                                switch (i)
                                {
                                    case 0:
                                        main = StrmAudioChannel.CH_1;
                                        break;
                                    case 1:
                                        main = StrmAudioChannel.CH_2;
                                        break;
                                    case 2:
                                        main = StrmAudioChannel.CH_3;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            if (!audioMuteStatus[i])
                            {
                                switch (i)
                                {
                                    case 0:
                                        main = StrmAudioChannel.CH_1;
                                        break;
                                    case 1:
                                        main = StrmAudioChannel.CH_2;
                                        break;
                                    case 2:
                                        main = StrmAudioChannel.CH_3;
                                        break;
                                }
                            }
                        }
                    }
                    // Leaves the scan as soon as a channel is picked, so a later index cannot
                    // replace it.
                    if (main != StrmAudioChannel.Nothing)
                    {
                        break;
                    }
                }
                // Camera audio is consulted only when none of the three audio inputs qualified;
                // the four camera arrays then need at least four entries.
                if (main == StrmAudioChannel.Nothing)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (camAudioConfig[i] && camAudioStrmConfig[i])
                        {
                            if (audioOnlyWhileRec)
                            {
                                if (camAudioRecChannel[i] && !camAudioMuteStatus[i])
                                {
                                    // Index 0 maps to CAM_CH_2, matching Other1 at index 0 of the
                                    // camera audio settings; for example index 2 (Other3) yields
                                    // CAM_CH_4.
                                    switch (i)
                                    {
                                        case 0:
                                            main = StrmAudioChannel.CAM_CH_2;
                                            break;
                                        case 1:
                                            main = StrmAudioChannel.CAM_CH_3;
                                            break;
                                        case 2:
                                            main = StrmAudioChannel.CAM_CH_4;
                                            break;
                                        case 3:
                                            main = StrmAudioChannel.CAM_CH_5;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                if (!camAudioMuteStatus[i])
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            main = StrmAudioChannel.CAM_CH_2;
                                            break;
                                        case 1:
                                            main = StrmAudioChannel.CAM_CH_3;
                                            break;
                                        case 2:
                                            main = StrmAudioChannel.CAM_CH_4;
                                            break;
                                        case 3:
                                            main = StrmAudioChannel.CAM_CH_5;
                                            break;
                                    }
                                }
                            }
                        }
                        if (main != StrmAudioChannel.Nothing)
                        {
                            break;
                        }
                    }
                }

                return main;
            }

            public bool IsStreamingEnabledVideoChannel(TargetElement target, StrmVideoChannel channel)
            {
                // The configuration, streaming and recording arrays are all indexed by the same 0
                // to 4 position that the switch below derives from the channel.
                bool[] cc = target.CamConfig;
                bool[] cs = target.CamStrmConfig;
                bool[] rc = target.CamRecordingChannel;
                bool awr = target.VideoOnlyWhileRec;
                int idx = -1;
                // Channels outside CH_1 to CH_5, such as Nothing, return false at once, so idx
                // never stays -1 at the array access.
                switch (channel)
                {
                    case StrmVideoChannel.CH_1: idx = 0; break;
                    case StrmVideoChannel.CH_2: idx = 1; break;
                    case StrmVideoChannel.CH_3: idx = 2; break;
                    case StrmVideoChannel.CH_4: idx = 3; break;
                    case StrmVideoChannel.CH_5: idx = 4; break;
                    default: return false;
                }
                // A channel streams when it is configured and enabled for streaming, and, if
                // VideoOnlyWhileRec is set, also recording; there is no mute check for video.
                // Example: with VideoOnlyWhileRec true and rc[1] false, CH_2 is refused even
                // though cc[1] and cs[1] are true.
                if (cc[idx] && cs[idx])
                {
                    if (awr)
                    {
                        if (rc[idx])
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

                return false;
            }
            public bool IsStreamingEnabledAudioChannel(TargetElement target, StrmAudioChannel channel)
            {
                // The same rules as GetDefaultAudioChannelMk25 apply, so a channel it would choose
                // passes this check when both see the same flag values.
                bool awr = target.AudioOnlyWhileRec;
                bool[] ac = null;
                bool[] ascf = null;
                bool[] arc = null;
                bool[] amc = null;
                int idx = -1;
                // The channel selects which four arrays are checked: CH_1 to CH_3 use the audio
                // input arrays, CAM_CH_2 to CAM_CH_5 the camera audio arrays, and anything else,
                // including Nothing, returns false.
                switch(channel)
                {
                    case StrmAudioChannel.CH_1:
                    case StrmAudioChannel.CH_2:
                    case StrmAudioChannel.CH_3:
                        ac = target.AudioConfig;
                        ascf = target.AudioStrmConfig;
                        arc = target.AudioRecordingChannel;
                        amc = target.AudioMuteStatus;
                        // Subtracting the first member gives the array index, which holds only
                        // while CH_1 to CH_3 are consecutive enum values; for example CH_3 gives
                        // 2. The camera case likewise turns CAM_CH_2 into 0 and CAM_CH_5 into 3.
                        idx = (int)(channel - (int)StrmAudioChannel.CH_1);
                        break;
                    case StrmAudioChannel.CAM_CH_2:
                    case StrmAudioChannel.CAM_CH_3:
                    case StrmAudioChannel.CAM_CH_4:
                    case StrmAudioChannel.CAM_CH_5:
                        ac = target.CamAudioConfig;
                        ascf = target.CamAudioStrmConfig;
                        arc = target.CamAudioRecordingChannel;
                        amc = target.CamAudioMuteStatus;
                        idx = (int)(channel - (int)StrmAudioChannel.CAM_CH_2);
                        break;
                    default:
                        return false;
                }
                // Muted channels are refused in both modes; with AudioOnlyWhileRec set the channel
                // must also be recording.
                if (ac[idx] && ascf[idx])
                {
                    if (awr)
                    {
                        if (arc[idx] && !amc[idx])
                        {
                            return true;
                        }
                    }
                    else if(!amc[idx])
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        protected partial class CommandReceive
        {
            /// <summary>
            /// TCP listener on the control port whose connections feed TcpRecieveControlData; set
            /// by Start and cleared by Stop.
            /// </summary>
            protected ITcpCom ctrlTcpCom;
            /// <summary>
            /// UDP receiver on the same control port number, feeding UdpReceiveControlData; also
            /// created by Start and released by Stop.
            /// </summary>
            protected IUdpCom ctrlUdpCom;
            protected Parameter config;
            /// <summary>
            /// Callback that receives every recognized control message as an EventHandlerArgs, with
            /// the TCP connection or UDP object that delivered it as sender.
            /// </summary>
            protected EventHandler handler;

            /// <summary>
            /// The constructor only stores its arguments; nothing is opened until Start is called.
            /// </summary>
            public CommandReceive(Parameter param, EventHandler handler)
            {
                config = param;
                this.handler = handler;
            }
            public BesErrorID Start()
            {
                try
                {
                    // TCP and UDP are bound to the same port number from config.ctrlPort. Any
                    // result other than NTErrNone is turned into an exception, so both failures
                    // share the catch path and yield ErrorGenericCreate.
                    ctrlTcpCom = CreateNetworkInstance.CreateTcpCom(null, config.ctrlPort);
                    if (ctrlTcpCom.StartListener(
                        new ListenerEventHandler(this.ListenerHandler), null) != NTErrorID.NTErrNone)
                    {
                        throw new Exception("Start receive error");
                    }
                    // Reached only after the TCP listener started; if this step fails, the running
                    // TCP listener stays in ctrlTcpCom and a call to Stop releases it.
                    ctrlUdpCom = CreateNetworkInstance.CreateUdpCom();
                    if (ctrlUdpCom.StartReceive(config.ctrlPort,
                        new ReceiveDataHandler(this.UdpReceiveControlData)) != NTErrorID.NTErrNone)
                    {
                        throw new Exception("Start receive error");
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    return BesErrorID.ErrorGenericCreate;
                }
            }
            public BesErrorID Stop()
            {
                try
                {
                    // Each object is closed, disposed and then set to null, so Stop works after a
                    // partial Start and a second call just returns success.
                    if (this.ctrlTcpCom != null)
                    {
                        this.ctrlTcpCom.Close();
                        this.ctrlTcpCom.Dispose();
                        this.ctrlTcpCom = null;
                    }
                    if (this.ctrlUdpCom != null)
                    {
                        this.ctrlUdpCom.Close();
                        this.ctrlUdpCom.Dispose();
                        this.ctrlUdpCom = null;
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            protected void ListenerHandler(object sender, ListenerEventArgs e)
            {
                // Events without a connection are ignored; otherwise reading starts on the
                // connection in e.Com with TcpRecieveControlData as the data callback, which
                // treats its sender as that connection.
                if (e == null || e.Com == null)
                {
                    return;
                }
                e.Com.StartReceive(new ReceiveDataHandler(this.TcpRecieveControlData));
            }

            protected void TcpRecieveControlData(object sender, ReceiveNetEventArgs e)
            {
                // A null event argument is handled as the end of the connection: the sender is
                // closed and disposed, and errors during that cleanup are swallowed so the
                // callback never throws.
                if (e == null)
                {
                    try
                    {
                        ITcpCom com = (ITcpCom)sender;
                        com.Close();
                        com.Dispose();
                    }
                    catch
                    {
                    }
                    return;
                }
                // Packets without a data pack are dropped without any event or reply.
                if (e.DataPack == null)
                {
                    return;
                }
                ITcpCom ctrlCom = (ITcpCom)sender;

                // The source address starts as the socket's remote endpoint. When the pack carries
                // its own HostEndPoint, that wins and is also written into the connection's Host
                // and Port, which SendResult later logs.
                System.Net.IPEndPoint sep = (System.Net.IPEndPoint)ctrlCom.RemotePoint;
                SendDataPack data = e.DataPack;
                if (data.HostEndPoint != null)
                {
                    sep = (System.Net.IPEndPoint)data.HostEndPoint;
                    ctrlCom.Host = sep.Address.ToString();
                    ctrlCom.Port = sep.Port;
                }

                // Pack IDs from CommonBase up to, but not including, FE_CommonBase are guest
                // requests; IDs from FE_CommonBase up to FE_CommonEnd go to the branch below. IDs
                // outside both ranges, or inside a range but not listed, are dropped silently.
                if (RequestCmndType.CommonBase <= (RequestCmndType)e.DataPack.PackID
                    && (RequestCmndType)e.DataPack.PackID < RequestCmndType.FE_CommonBase)
                {
                    // Every TCP event is raised with tcp and outLog set, and the connection is
                    // passed on to the handler as sender.
                    if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.RegistFromURL)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.RegistGuest;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = false;
                        param.tcp = true;
                        param.outLog = true;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                    else if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.UnRegistFromURL)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.UnRegistGuest;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = false;
                        param.tcp = true;
                        param.outLog = true;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                    else if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.Command)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.Command;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = false;
                        param.tcp = true;
                        param.outLog = true;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                    else if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.KeepAlive)
                    {
                        // KeepAlive is the only guest request raised with notify set to true.
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.KeepAliveGuest;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = true;
                        param.tcp = true;
                        param.outLog = true;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                }

                else if (RequestCmndType.FE_CommonBase <= (RequestCmndType)e.DataPack.PackID
                    && (RequestCmndType)e.DataPack.PackID < RequestCmndType.FE_CommonEnd)
                {
                    // Over TCP this range accepts only FE_ChangeState and FE_KeepAlive;
                    // FE_KeepAlive is raised as KeepAliveTarget with notify true, separate from
                    // the guest KeepAliveGuest above.
                    if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.FE_ChangeState)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.FE_ChangeState;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = false;
                        param.tcp = true;
                        param.outLog = true;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                    else if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.FE_KeepAlive)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.KeepAliveTarget;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = true;
                        param.tcp = true;
                        param.outLog = true;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                }
            }
            protected void UdpReceiveControlData(object sender, ReceiveNetEventArgs e)
            {
                // As on TCP, a null event argument closes and disposes the sender, here the UDP
                // object that delivered it, with cleanup errors ignored.
                if (e == null)
                {
                    try
                    {
                        IUdpCom ctrlCom = (IUdpCom)sender;
                        ctrlCom.Close();
                        ctrlCom.Dispose();
                    }
                    catch
                    {
                    }
                    return;
                }
                if (e.DataPack == null)
                {
                    return;
                }
                IUdpCom com = (IUdpCom)sender;

                // The source is the datagram's remote endpoint unless the pack carries a
                // HostEndPoint; unlike the TCP path, nothing is written back to the sender.
                System.Net.IPEndPoint sep = (System.Net.IPEndPoint)e.Remote;
                SendDataPack data = e.DataPack;
                if (data.HostEndPoint != null)
                {
                    sep = (System.Net.IPEndPoint)data.HostEndPoint;
                }

                // Only the range from FE_CommonBase to FE_CommonEnd is handled over UDP, so guest
                // requests and FE_KeepAlive arriving by UDP are ignored; all events raised here
                // set tcp and outLog to false.
                if (RequestCmndType.FE_CommonBase <= (RequestCmndType)e.DataPack.PackID
                    && (RequestCmndType)e.DataPack.PackID < RequestCmndType.FE_CommonEnd)
                {
                    if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.FE_RegistFromDB)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.FE_RegistTargetToDB;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = false;
                        param.tcp = false;
                        param.outLog = false;
                        // FE_RegistFromDB is the only UDP event that copies the pack's Encrypt
                        // flag into the event; the other two leave encrypt at its default.
                        param.encrypt = e.DataPack.Encrypt;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                    else if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.FE_UnRegistFromDB)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.FE_UnRegistTargetToDB;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = false;
                        param.tcp = false;
                        param.outLog = false;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                    else if ((RequestCmndType)e.DataPack.PackID == RequestCmndType.FE_ChangeState)
                    {
                        EventHandlerArgs.Parameter param = new EventHandlerArgs.Parameter();
                        param.type = EventHandlerArgs.EventType.FE_ChangeState;
                        param.ipaddress = sep.Address.ToString();
                        param.param = e.DataPack.DataObject;
                        param.notify = false;
                        param.tcp = false;
                        param.outLog = false;
                        this.handler(sender,
                            new EventHandlerArgs(param));
                    }
                }
            }
            public static void SendResult(ITcpCom com, StreamingCmndType type, object param, BesErrorID result)
            {
                try
                {
                    // The reply echoes the command type and parameter being answered and carries
                    // the result code as an int, all wrapped in a StreamingResult sent with type
                    // Result.
                    StreamingResult.Parameter res = new StreamingResult.Parameter();
                    res.type = type;
                    res.cmdParam = param;
                    res.result = (int)result;
                    // A failed send becomes an exception so the catch logs it; the caller is told
                    // nothing either way. On success the log line records the peer host, port and
                    // numeric result.
                    if (!SendData(com, StreamingCmndType.Result, new StreamingResult(res)))
                    {
                        throw new Exception("Send result.");
                    }
                    BesOutputLog.OutputStreamingEventLog("Send result. / "+com.Host+" "+com.Port.ToString()+" "+((int)result).ToString(), true);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                }
            }

            public static void SendChgState(ITcpCom com, StreamingCmndType type, object param)
            {
                try
                {
                    StreamingNotify.Parameter chg = new StreamingNotify.Parameter();
                    chg.type = type;
                    chg.cmdParam = param;
                    // Change-state notices always carry result 0 and go out as type ChangeState;
                    // unlike SendResult, success is not logged.
                    chg.result = 0;
                    if (!SendData(com, StreamingCmndType.ChangeState, new StreamingNotify(chg)))
                    {
                        throw new Exception("Send change status.");
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                }
            }
            protected static bool SendData(ITcpCom com, StreamingCmndType type, object obj)
            {
                try
                {
                    // Each pack is built with 1 as first argument and the command type as its ID,
                    // the same way the UDP path builds its pack.
                    SendDataPack data = new SendDataPack(1, (int)type, obj);
                    NTErrorID result;
                    // NTErrorUtl.IsSuccess decides failure; a result that counts as success but is
                    // not NTErrNone is logged and still returns true. Any exception, including one
                    // from a null com, gives false.
                    if (!NTErrorUtl.IsSuccess(result = com.SendData(ref data, false, null)))
                    {
                        throw new Exception("Send data. / " + result.ToString());
                    }
                    if (result != NTErrorID.NTErrNone)
                    {
                        BesOutputLog.OutputStreamingEventLog("Send data. / " + result.ToString(), true);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    return false;
                }
            }

            public static void SendChgStateByUDP(RequestElement[] guest, StreamingNotify.Parameter param)
            {
                try
                {
                    // Any error is swallowed, so callers get no indication whether any guest
                    // received the notice.
                    SendNotifyDataByUDP(guest, StreamingCmndType.ChangeState, new StreamingNotify(param));
                }
                catch { }
            }
            public static void SendChgStateByTCP(RequestElement[] guest, StreamingNotify.Parameter param)
            {
                try
                {
                    List<string> failList;
                    // Uses a retry value of 1 and discards the list of failed guests; errors are
                    // swallowed.
                    SendNotifyDataByTCP(guest, StreamingCmndType.ChangeState, new StreamingNotify(param), 1, out failList);
                }
                catch { }
            }
            public static BesErrorID SendResultByTCP(RequestElement[] guest,StreamingCmndType type, object param, BesErrorID result, int retry)
            {
                List<string> failList;
                // Overload for callers that do not need the failure list; it is dropped after the
                // call.
                return SendResultByTCP(guest, type, param, result, retry, out failList);
            }
            public static BesErrorID SendResultByTCP(RequestElement[] guest, StreamingCmndType type, object param, BesErrorID result, int retry, out List<string> failList)
            {
                // failList starts null and is only filled by SendNotifyDataByTCP, so after an
                // exception it may still be null while the result is ErrorGenericElse.
                failList = null;
                try
                {
                    StreamingResult.Parameter res = new StreamingResult.Parameter();
                    res.type = type;
                    res.cmdParam = param;
                    res.result = (int)result;
                    // The code returned by SendNotifyDataByTCP is passed through unchanged as this
                    // method's result.
                    return SendNotifyDataByTCP(guest, StreamingCmndType.Result, new StreamingResult(res), retry, out failList);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(
                            "<RES>BESStreamingServer.Streaming.Exception",
                            ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            protected static void SendNotifyDataByUDP(RequestElement[] guest, StreamingCmndType type, object obj)
            {
                IUdpCom com = null;
                try
                {
                    SendDataPack data = null;
                    // The pack is built once and the same UDP object is reused for all guests,
                    // only its UseEncrypt setting changing per guest.
                    data = new SendDataPack(1, (int)type, obj);

                    com = CreateNetworkInstance.CreateUdpCom();
                    for (int i = 0; i < guest.Length; i++)
                    {
                        // Each guest's send has its own try, so a failure for one guest does not
                        // stop the remaining guests.
                        try
                        {
                            // Holding the guest element's lock while reading its UseEncrypt,
                            // IPAddress and CommandPort serializes this send with any other code
                            // that locks the same RequestElement.
                            lock (guest[i])
                            {
                                com.UseEncrypt = guest[i].UseEncrypt;
                                com.SendData(ref data, guest[i].IPAddress, guest[i].CommandPort);
                            }
                        }
                        catch { }
                    }
                }
                catch
                {
                }
                finally
                {
                    // The finally block closes and disposes the UDP object even when the loop
                    // fails; for example a null guest array throws on Length after com already
                    // exists, and com is still released here.
                    if (com != null)
                    {
                        com.Close();
                        com.Dispose();
                        com = null;
                    }
                }
            }
        }
    }
}
