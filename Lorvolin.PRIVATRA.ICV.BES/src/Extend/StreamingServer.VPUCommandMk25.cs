/*
 * Turns streaming requests into text commands for a VPU device, and turns the device's replies
 * back into notification data for the streaming server. A caller passes a command type and
 * parameter to CreateEVCommand, which builds a "PIRequest ..." command name and an argument
 * string; often the argument is an XML fragment. After the device answers, the same type plus the
 * reply fields go to CreateReplyData, which builds a StreamingNotify.Parameter. For the backlight
 * and image-enhance types it hands the work to the VPUCommandMk20 base. CreateEVCommandSetup fills
 * one streaming-settings XML template, and ParseStreamingConfig reads a streaming configuration
 * XML into per-channel bool arrays. The methods shown read and write no fields, and each one logs
 * exceptions through BesOutputLog and turns them into an error ID or a null result.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Net.Sockets;
using Microsoft.Win32;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer
    {
        protected partial class VPUCommandMk25 : VPUCommandMk20
        {
            #region ==================== Command ====================

            /// <summary>
            /// Create EV command string.
            /// </summary>
            /// <param name="cmndType">Command type.</param>
            /// <param name="param">Command parameter.</param>
            /// <param name="commandname">Whether the command name is prefixed to the EV command string.</param>
            /// <param name="evString">EV command string.</param>
            /// <param name="command">Command name.</param>
            /// <returns>Error ID.</returns>
            public BesErrorID CreateEVCommand(StreamingCmndType cmndType, object param, bool commandname, out string evString, out string command)
            {
                // Both outputs start as null so every exit assigns them. The catch block resets
                // evString but not command, so a case that sets command and then throws (for
                // example SetResolution with an unmapped value) leaves that command prefix in the
                // output when the error is returned.
                evString = null;
                command = null;
                // Each unsupported type and each bad parameter, including a failed unbox of param,
                // surfaces as an exception. The catch below turns it into a log entry and
                // ErrorGenericElse, so callers only ever see the error ID.
                try
                {
                    // Holds the argument part that follows the command name. StopRec and
                    // GetCamModel never assign it, so it stays null for them: with commandname
                    // true, evString is just the command, because string concatenation treats null
                    // as empty; with commandname false, evString is null.
                    string tmpCommand = null;

                    //Command
                    switch (cmndType)
                    {
                        // I/O command
                        case StreamingCmndType.ZoomIn:
                            // The command prefix ends with a space so the argument can be appended
                            // directly. For example, ZoomIn with 0.5f gives "PIRequest CCZoom IN
                            // 0.5". float.ToString() follows the current culture, so the decimal
                            // separator depends on the thread's culture settings.
                            command = "PIRequest CCZoom ";
                            tmpCommand = "IN";
                            // param must be a boxed float here; unboxing any other boxed type
                            // throws InvalidCastException, which the catch reports as
                            // ErrorGenericElse. A value of zero or below sends only "IN", with no
                            // ratio.
                            if ((float)param > 0.0f)
                                tmpCommand += " " + ((float)param).ToString(); // Fine control of zoom ratio.
                            break;
                        case StreamingCmndType.ZoomOut:
                            // Mirrors ZoomIn with "OUT". For example, 1.5f gives "PIRequest CCZoom
                            // OUT 1.5", and 0 gives "PIRequest CCZoom OUT".
                            command = "PIRequest CCZoom ";
                            tmpCommand = "OUT";
                            if ((float)param > 0.0f)
                                tmpCommand += " " + ((float)param).ToString(); // Fine control of zoom ratio.
                            break;
                        case StreamingCmndType.ZoomStop:
                            // STOP takes no value, so param is not read and can be anything,
                            // including null.
                            command = "PIRequest CCZoom ";
                            tmpCommand = "STOP";

                            break;
                        case StreamingCmndType.AutoZoom:
                            // This command name has no trailing space and the argument is empty,
                            // so evString is exactly the command name when commandname is true and
                            // an empty string when it is false.
                            command = "PIRequest CCAutoZoom";
                            tmpCommand = "";

                            break;
                        case StreamingCmndType.GetBacklight:
                            // The reply for this request is not parsed in this class;
                            // CreateReplyData passes GetBacklight straight to the base class.
                            command = "PIRequest CCBacklightSen";
                            tmpCommand = "";

                            break;
                        case StreamingCmndType.SetBacklight:
                            // The value follows the comma with no space, so true gives "PIRequest
                            // CASetData BL,ON". param must be a boxed bool, or the unbox throws
                            // and the call fails.
                            command = "PIRequest CASetData BL,";
                            tmpCommand = ((bool)param ? "ON" : "OFF");

                            break;
                        case StreamingCmndType.GetIR:
                            // The argument is only the opening tags down to the mode element,
                            // naming which setting to read. CreateReplyData later reads the
                            // reply's //VPU/CameraSettings/CH/IR/mode node for this type.
                            command = "PIRequest CAGetXML ";
                            tmpCommand = "<VPU><CameraSettings><CH id=\"1\"><IR><mode>";

                            break;
                        case StreamingCmndType.SetIR:
                            command = "PIRequest CASetXML ";
                            // Only On and Off map to their own mode strings; Auto and any other
                            // enum value fall through to AUTO. A param that cannot be unboxed to
                            // StrmIROption throws instead.
                            switch ((StrmIROption)param)
                            {
                                case StrmIROption.On: 
                                    tmpCommand =
                                        "<VPU><CameraSettings><CH id=\"1\"><IR><mode>ON</mode></IR></CH></CameraSettings></VPU>";
                                    break;
                                case StrmIROption.Off:
                                    tmpCommand =
                                        "<VPU><CameraSettings><CH id=\"1\"><IR><mode>OFF</mode></IR></CH></CameraSettings></VPU>";
                                    break;
                                case StrmIROption.Auto:
                                default:
                                    tmpCommand =
                                        "<VPU><CameraSettings><CH id=\"1\"><IR><mode>AUTO</mode></IR></CH></CameraSettings></VPU>";
                                    break;
                            }
                            break;

                        case StreamingCmndType.GetAutoExposure:
                            command = "PIRequest CAGetXML ";
                            // Names the AE element for reading; CreateReplyData parses the reply's
                            // //VPU/CameraSettings/CH/AE text as an integer.
                            tmpCommand = "<VPU><CameraSettings><CH id=\"1\"><AE>";

                            break;
                        case StreamingCmndType.SetAutoExposure:
                            command = "PIRequest CASetXML ";
                            // The int value is written as the element text. For example, param -2
                            // gives "<VPU><CameraSettings><CH
                            // id=\"1\"><AE>-2</AE></CH></CameraSettings></VPU>".
                            tmpCommand = "<VPU><CameraSettings><CH id=\"1\"><AE>"+((int)param).ToString()+ "</AE></CH></CameraSettings></VPU>";

                            break;
                        case StreamingCmndType.NearFocus:
                            command = "PIRequest CCFocus ";
                            tmpCommand = "NEAR";
                            // param must be a boxed int. Only a positive step count is appended: 3
                            // gives "PIRequest CCFocus NEAR 3", while 0 or a negative value gives
                            // "PIRequest CCFocus NEAR".
                            if (0 < (int)param)
                                tmpCommand += " " + ((int)param).ToString();

                            break;
                        case StreamingCmndType.FarFocus:
                            command = "PIRequest CCFocus ";
                            // Same rule as NearFocus with "FAR": 5 gives "PIRequest CCFocus FAR
                            // 5".
                            tmpCommand = "FAR";
                            if (0 < (int)param)
                                tmpCommand += " " + ((int)param).ToString();

                            break;
                        case StreamingCmndType.FocusStop:
                            command = "PIRequest CCFocus ";
                            tmpCommand = "STOP";

                            break;
                        case StreamingCmndType.AutoFocus:
                            command = "PIRequest CCFocus ";
                            // Auto focus shares the CCFocus command with the manual focus cases
                            // and takes no parameter.
                            tmpCommand = "AF";

                            break;

                        // Setting command
                        case StreamingCmndType.GetCamSelect:
                            // The message carries the enum name, for example "Cannot support
                            // command. / GetCamSelect", and ends up in the streaming event log
                            // through the catch.
                            throw new Exception("Cannot support command. / " + cmndType.ToString());               
                        case StreamingCmndType.SetCamSelect:
                            command = "PIRequest VSStartLiveBE FE ";
                            // Here param must be a string, used verbatim after "FE ".
                            // CreateReplyData casts its commandParam for SetCamSelect to
                            // StreamingCommand.ParamSetCameraSelect instead, so the two calls for
                            // this type receive different parameter objects.
                            tmpCommand = (string)param;
                            
                            break;
                        case StreamingCmndType.GetAudioSelect:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetAudioSelect:
                            // Uses the same command name as SetCamSelect; the two differ only in
                            // the string the caller supplies.
                            command = "PIRequest VSStartLiveBE FE ";
                            tmpCommand = (string)param;
                            
                            break;
                        case StreamingCmndType.GetBitrate:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetBitrate:
                            command = "PIRequest CASetXML ";
                            // The int value becomes the bps attribute. For example, 512000 gives
                            // bps="512000". CreateReplyData later unboxes its commandParam for
                            // this type as StrmBitrate.
                            tmpCommand = "<VPU><StreamSettings><Recording bps=\"" + ((int)param).ToString() + "\"/></StreamSettings></VPU>";

                            break;
                        case StreamingCmndType.GetResolution:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetResolution:
                            command = "PIRequest CASetXML ";
                            // Only the two listed resolutions are mapped. Any other value throws
                            // after command has already been set, so command keeps "PIRequest
                            // CASetXML " while the method returns ErrorGenericElse.
                            switch ((StrmResolution)param)
                            {
                                case StrmResolution.RES_320X180: 
                                    tmpCommand =
                                        "<VPU><StreamSettings><Recording resolution=\"320x180\"/></StreamSettings></VPU>";
                                    break;
                                case StrmResolution.RES_640X360:
                                    tmpCommand =
                                        "<VPU><StreamSettings><Recording resolution=\"640x360\"/></StreamSettings></VPU>";
                                    break;
                                default:
                                    throw new Exception("Invalid Bitrate Argument. / " + param.ToString());
                            }
                            break;
                        case StreamingCmndType.GetFramerate:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetFramerate:
                            command = "PIRequest CASetXML ";
                            // The int value becomes the fps attribute. For example, 15 gives
                            // fps="15".
                            tmpCommand = "<VPU><StreamSettings><Recording fps=\"" + ((int)param).ToString() + "\"/></StreamSettings></VPU>";

                            break;
                        case StreamingCmndType.GetEnableChannel:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetImageEnhance:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.SetImageEnhance:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetEnableAudioChannel:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetOfficerInfo:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetSpdUnit:
                            command = "PIRequest CAGetXML ";
                            // Names the S-Unit element; CreateReplyData converts the reply's text
                            // into a SpeedUnit value.
                            tmpCommand = "<VPU><DeviceInformation><S-Unit>";

                            break;
                        case StreamingCmndType.GetTargetLocale:
                            command = "PIRequest CAGetXML ";
                            // CreateReplyData reads the ShortName, LongName and Rule children of
                            // the reply's TimeZone element for this type.
                            tmpCommand = "<VPU><TimeSettings><TimeZone>";

                            break;
                        case StreamingCmndType.GetGPI:
                            // GetGPI and GetCamConnectState send the same VSGetState command; the
                            // difference lies in CreateReplyData, which reads response[1] and
                            // response[3] for GetGPI but response[4] for the connect state.
                            command = "PIRequest VSGetState";
                            tmpCommand = "";

                            break;
                        case StreamingCmndType.GetRadarGun:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetGPIConfig:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetGPSConfig:
                            command = "PIRequest CAGetXML ";
                            // CreateReplyData reads only the reply's sw attribute on the GPS
                            // element and turns it into a bool.
                            tmpCommand = "<VPU><DeviceSettings><GPS>";

                            break;
                        case StreamingCmndType.GetRadarGunConfig:
                            command = "PIRequest CAGetXML ";
                            tmpCommand = "<VPU><DeviceSettings><Radar>";
                            break;
                        case StreamingCmndType.GetCameraMode:
                            command = "PIRequest CAGetXML ";
                            // The reply's NightView text is converted to an int in
                            // CreateReplyData.
                            tmpCommand = "<VPU><CameraSettings><CH id=\"1\"><NightView>";
                            break;
                        case StreamingCmndType.SetCameraMode:
                            // CCChangeMode takes no argument, so param is ignored for
                            // SetCameraMode.
                            command = "PIRequest CCChangeMode";
                            tmpCommand = "";

                            break;
                        case StreamingCmndType.GetRecordingChannel:
                            // The reply is parsed from three fields: response[0] for cameras,
                            // response[2] for audio and response[1] for camera audio.
                            command = "PIRequest VSGetRecStatus";
                            tmpCommand = "";
                            break;
                        case StreamingCmndType.Close:
                            // Close takes no argument and ignores param.
                            command = "PIRequest VSStopLiveBE";
                            tmpCommand = "";
                            break;
                        case StreamingCmndType.StartRec:
                            command = "PIRequest VSStartRec BE ";
                            // param must be a boxed int, appended after the "V0" prefix. For
                            // example, 1 gives "V01" and 12 gives "V012"; the prefix adds no
                            // padding.
                            tmpCommand = "V0" + ((int)param).ToString();
                            break;
                        case StreamingCmndType.GetStreamingConfig:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetAudioMute:
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                        case StreamingCmndType.GetCamConnectState:
                            command = "PIRequest VSGetState";
                            tmpCommand = "";
                            break;
                        case StreamingCmndType.StopRec:
                            // tmpCommand stays null here, so evString is "PIRequest VSStopRec
                            // STOPBE" when commandname is true and null when it is false.
                            command = "PIRequest VSStopRec STOPBE";
                            break;
                        case StreamingCmndType.GetCamModel:
                            // Also leaves tmpCommand null. CreateReplyData hands back the raw
                            // response array for this type.
                            command = "PIRequest CCGetVerupInfo";
                            break;
                        default:
                            // Any type without its own case above lands here and yields
                            // ErrorGenericElse through the catch.
                            throw new Exception("Cannot support command. / " + cmndType.ToString());
                    }
                    // With commandname false, only the argument is returned in evString; command
                    // is still set either way, so the caller can pair the two itself.
                    if (commandname)
                    {
                        evString = command + tmpCommand;
                    }
                    else
                    {
                        evString = tmpCommand;
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    // Every failure in this method is logged with the same tag and the exception
                    // message, so the log entry does not name the command type unless the message
                    // does.
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception",
                                                e.Message }), false);
                    // Only evString is cleared here; command keeps whatever the matched case
                    // assigned before the exception.
                    evString = null;
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Create return data.
            /// </summary>
            /// <param name="type">Command type.</param>
            /// <param name="commandParam">Command parameter.</param>
            /// <param name="response">EV response.</param>
            /// <returns>Return data.</returns>
            public override object CreateReplyData(StreamingCmndType type, object commandParam, string[] response)
            {
                // Stays null for every type that has no parsing case, and for StartRec and StopRec
                // replies that are not "error". Null is also returned on any exception, so a null
                // result does not tell "nothing to report" apart from a failure.
                object replyData = null;
                try
                {
                    // How response is indexed depends on the type: the XML cases read only
                    // response[0], GetGPI reads [1] and [3], GetRecordingChannel reads [0] to [2],
                    // GetCamConnectState reads [4], and the Set cases shown here echo commandParam
                    // without reading response at all.
                    switch (type)
                    {
                        // I/O command
                        case StreamingCmndType.GetBacklight:
                            // Parsing for the backlight reply comes from VPUCommandMk20, and its
                            // result is returned directly without passing through replyData.
                            return
                                base.CreateReplyData(
                                    type,
                                    commandParam,
                                    response);

                        case StreamingCmndType.GetIR:
                            {
                                //Parse XML.
                                XmlDocument xd = new XmlDocument();
                                // Malformed XML makes LoadXml throw XmlException. If the XPath
                                // finds no node, node is null and reading InnerText throws. Either
                                // way the catch logs it and null is returned.
                                xd.LoadXml(response[0]);
                                XmlNode node = xd.SelectSingleNode("//VPU/CameraSettings/CH/IR/mode");

                                // Auto is only the starting value for the ref argument; when
                                // VPUStringToEnum returns false, the method throws instead of
                                // keeping that default.
                                IROption option = IROption.Auto;
                                if(!FESDK.Utility.VPUStringToEnum<IROption>(node.InnerText, ref option))
                                    throw new Exception("Cannot convert from vpu string to enumerate define.");
                                // The converted value is wrapped as a ChgIR notification, not a
                                // GetIR one, so the caller receives the reply with a change type.
                                StreamingNotify.ParamIR param = new StreamingNotify.ParamIR() {
                                    option = VPUCommand.ConvertFEData(option)
                                };

                                //Create return structure.
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgIR,
                                        cmdParam = param
                                    };
                            }
                            break;

                        case StreamingCmndType.GetAutoExposure:
                            {
                                //Parse XML.
                                XmlDocument xd = new XmlDocument();
                                xd.LoadXml(response[0]);
                                XmlNode node = xd.SelectSingleNode("//VPU/CameraSettings/CH/AE");

                                int shift = 0;
                                // Accepts signed integers, so "-2" gives shift -2. Text such as
                                // "abc" fails TryParse and throws, which makes the method return
                                // null.
                                if(!Int32.TryParse(node.InnerText, out shift))
                                    throw new Exception("Cannot convert from vpu string to enumerate define.");
                                StreamingNotify.ParamAutoExposure param = new StreamingNotify.ParamAutoExposure()
                                {
                                     shift = VPUCommand.ConvertFEData(shift)
                                };
                                //Create return structure.
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgAutoExposure,
                                        cmdParam = param
                                    };
                            }
                            break;

                        // Setting command

                        case StreamingCmndType.SetCamSelect:
                            {
                                // The reply is built only from the request parameter, which must
                                // be a StreamingCommand.ParamSetCameraSelect; any other object
                                // makes the cast throw, so the method returns null.
                                StreamingNotify.ParamCameraSelect param =
                                        new StreamingNotify.ParamCameraSelect()
                                        {
                                            channel = ((StreamingCommand.ParamSetCameraSelect)commandParam).channel
                                        };
                               
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgCameraSelect,
                                        cmdParam = param
                                    };
                            }

                            break;
                        case StreamingCmndType.SetAudioSelect:
                            {
                                // Same as SetCamSelect: the channel is copied from the
                                // StreamingCommand.ParamSetAudioSelect request and response is not
                                // read.
                                StreamingNotify.ParamAudioSelect param =
                                            new StreamingNotify.ParamAudioSelect()
                                            {
                                                channel = ((StreamingCommand.ParamSetAudioSelect)commandParam).channel
                                            };
                               
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgAudioSelect,
                                        cmdParam = param
                                    };
                            }

                            break;
                        case StreamingCmndType.SetBitrate:
                            {
                                // Echoes the requested value, unboxed as StrmBitrate.
                                // CreateEVCommand unboxes the same request as int, which also
                                // succeeds if the caller boxes an int-based enum.
                                StreamingNotify.ParamBitrate param = new StreamingNotify.ParamBitrate() {
                                                                            rate = (StrmBitrate)commandParam
                                                                        };
                                
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgBitrate,
                                        cmdParam = param
                                    };
                            }
                            break;
                        case StreamingCmndType.SetResolution:
                            {
                                // Echoes the requested resolution from commandParam; response is
                                // not read.
                                StreamingNotify.ParamResolution param = new StreamingNotify.ParamResolution()
                                {
                                    rslt = (StrmResolution)commandParam
                                };

                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgResolution,
                                        cmdParam = param
                                    };
                            }
                            break;
                        case StreamingCmndType.SetFramerate:
                            {
                                // Echoes the requested frame rate from commandParam as
                                // StrmFramerate; response is not read.
                                StreamingNotify.ParamFramerate param = new StreamingNotify.ParamFramerate()
                                {
                                    rate = (StrmFramerate)commandParam
                                };

                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgFrameRate,
                                        cmdParam = param
                                    };
                            }
                            break;

                        case StreamingCmndType.GetImageEnhance:
                            // CreateEVCommand in this class throws for GetImageEnhance, but this
                            // branch still passes the type, its parameter and any response to the
                            // base class.
                            return
                                base.CreateReplyData(
                                    type,
                                    commandParam,
                                    response);

                        case StreamingCmndType.GetSpdUnit:
                            {
                                //Create return structure.
                                XmlDocument xd = new XmlDocument();
                                // Same failure handling as the other XML cases: bad XML or a
                                // missing S-Unit node leads to an exception and a null result.
                                xd.LoadXml(response[0]);
                                XmlNode node = xd.SelectSingleNode("//VPU/DeviceInformation/S-Unit");

                                // KPH is only the starting ref value; a failed conversion throws
                                // rather than falling back to it.
                                SpeedUnit unit = SpeedUnit.KPH;
                                if(!FESDK.Utility.VPUStringToEnum<SpeedUnit>(node.InnerText, ref unit))
                                    throw new Exception("Cannot convert from vpu string to enumerate define.");
                                StreamingNotify.ParamSpeedUnit param = new StreamingNotify.ParamSpeedUnit() {
                                    unit = VPUCommand.ConvertFEData(unit)
                                };

                                //Create return structure.
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgSpeedUnit,
                                        cmdParam = param
                                    };
                            }
                            break;
                        case StreamingCmndType.GetTargetLocale:
                            {
                                //Create return structure.
                                XmlDocument xd = new XmlDocument();
                                // Each of ShortName, LongName and Rule must exist under TimeZone;
                                // a missing child returns null from SelectSingleNode and reading
                                // InnerText throws, so the whole reply becomes null.
                                xd.LoadXml(response[0]);
                                XmlNode node = xd.SelectSingleNode("//VPU/TimeSettings/TimeZone");
                                // All three values are stored as raw strings. In particular, Rule
                                // is copied into timeDifference as-is, without parsing.
                                StreamingNotify.ParamTargetLocale param = new StreamingNotify.ParamTargetLocale()
                                {
                                    shortAreaName = node.SelectSingleNode("ShortName").InnerText,
                                    longAreaName = node.SelectSingleNode("LongName").InnerText,
                                    timeDifference = node.SelectSingleNode("Rule").InnerText
                                };

                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgTargetLocale,
                                        cmdParam = param
                                    };
                            }
                            break;

                        case StreamingCmndType.GetGPI:

                            // Joins the characters of response[1] and response[3] into one port
                            // array. For example, "10" and "011" give length 5: [true, false,
                            // false, true, true].
                            bool[] tmpParams = new bool[(response[1].Length + response[3].Length)];
                            for (int index = 0; index < response[1].Length; index++)
                            {
                                // Only the character '0' maps to false; any other character, not
                                // just '1', maps to true.
                                tmpParams[index] = ('0' == response[1][index] ? false : true);
                            }
                            // The second loop starts where the first stopped and subtracts that
                            // offset to index response[3] from zero.
                            for (int index = response[1].Length; index < response[1].Length + response[3].Length; index++)
                            {
                                tmpParams[index] = ('0' == response[3][index - response[1].Length]) ? false : true;
                            }
                            StreamingNotify.ParamGPI param_gpi = new StreamingNotify.ParamGPI()
                            {
                                port = tmpParams
                            };

                            replyData =
                                new StreamingNotify.Parameter()
                                {
                                    type = StreamingCmndType.ChgGPI,
                                    cmdParam = param_gpi
                                };

                            break;
                        case StreamingCmndType.GetGPSConfig:
                            {
                                // The GPS and radar cases share one pattern: load the XML, find
                                // the element, then read its sw attribute.
                                XmlDocument xd = new XmlDocument();
                                xd.LoadXml(response[0]);
                                XmlNode node = xd.SelectSingleNode("//VPU/DeviceSettings/GPS");
                                // GetAttribute returns an empty string when sw is absent, which
                                // gives false. ToUpper makes "on" and "On" count as enabled too. A
                                // missing GPS element makes node null and the call throws.
                                StreamingNotify.ParamGPSConfig param = new StreamingNotify.ParamGPSConfig() {
                                    enable = ((XmlElement)node).GetAttribute("sw").ToUpper().Equals("ON")
                                };

                                //Create return structure.
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgGPSConfig,
                                        cmdParam = param
                                    };
                            }
                            break;
                        case StreamingCmndType.GetRadarGunConfig:
                            {
                                XmlDocument xd = new XmlDocument();
                                xd.LoadXml(response[0]);
                                XmlNode node = xd.SelectSingleNode("//VPU/DeviceSettings/Radar");
                                // Same rule as GPS: only an sw attribute equal to ON in any letter
                                // case enables the radar.
                                StreamingNotify.ParamRadarGunConfig param = new StreamingNotify.ParamRadarGunConfig() {
                                    enable = ((XmlElement)node).GetAttribute("sw").ToUpper().Equals("ON")
                                };

                                //Create return structure.
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgRadarGunConfig,
                                        cmdParam = param
                                    };
                            }
                            break;
                        case StreamingCmndType.GetCameraMode:
                            {
                                //Parse XML.
                                XmlDocument xd = new XmlDocument();
                                xd.LoadXml(response[0]);
                                XmlNode node = xd.SelectSingleNode("//VPU/CameraSettings/CH/NightView");
                                // Convert.ToInt32 throws FormatException on non-numeric text, so
                                // "1" gives mode 1 while "ON" makes the method return null.
                                StreamingNotify.ParamCameraMode param = new StreamingNotify.ParamCameraMode()
                                {
                                    mode = Convert.ToInt32(node.InnerText)
                                };
                                //Create return structure.
                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgCameraMode,
                                        cmdParam = param
                                    };
                            }
                            break;
                        case StreamingCmndType.GetRecordingChannel:
                            {
                                // The three fields are read in a different order from their use:
                                // cameras from response[0], audio from response[2] and camera
                                // audio from response[1].
                                StreamingNotify.ParamRecordingChannel param = new StreamingNotify.ParamRecordingChannel();

                                String camData = response[0];
                                String audioData = response[2];
                                String camAudioData = response[1];

                                bool[] camStatus = new bool[camData.Length];
                                bool[] audioStatus = new bool[audioData.Length];
                                // One slot shorter because the first camera-audio character is
                                // skipped. An empty response[1] would ask for length -1, which
                                // throws OverflowException and makes the method return null.
                                bool[] camAudioStatus = new bool[camAudioData.Length - 1];

                                for (int i = 0; i < camData.Length; i++)
                                {
                                    // Only the character "1" is true; any other character is
                                    // false. For example, "101" gives [true, false, true].
                                    String val = camData.Substring(i, 1);
                                    if ("1".Equals(val))
                                    {
                                        camStatus[i] = true;
                                    }
                                    else
                                    {
                                        camStatus[i] = false;
                                    }
                                }

                                for (int i = 0; i < audioData.Length; i++)
                                {
                                    String val = audioData.Substring(i, 1);
                                    if ("1".Equals(val))
                                    {
                                        audioStatus[i] = true;
                                    }
                                    else
                                    {
                                        audioStatus[i] = false;
                                    }
                                }

                                // Starts at 1 and stores at i - 1, so character 0 is dropped. For
                                // example, "0101" gives [true, false, true].
                                for (int i = 1; i < camAudioData.Length; i++)
                                {
                                    String val = camAudioData.Substring(i, 1);
                                    if ("1".Equals(val))
                                    {
                                        camAudioStatus[i - 1] = true;
                                    }
                                    else
                                    {
                                        camAudioStatus[i - 1] = false;
                                    }
                                }

                                param.camStatus = camStatus;
                                param.audioStatus = audioStatus;
                                param.camAudioStatus = camAudioStatus;

                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgRecordingChannel,
                                        cmdParam = param
                                    };
                            }
                            break;
                        case StreamingCmndType.StartRec:
                            // Only an exact, case-sensitive "error" in response[0] produces a
                            // FailedStartRec notification; any other reply leaves replyData null.
                            // An empty array throws IndexOutOfRangeException, which also ends in
                            // null.
                            if (response != null && response[0].Equals("error"))
                            {
                                StreamingNotify.ParamFailedStartRec param = new StreamingNotify.ParamFailedStartRec();

                                replyData =
                                   new StreamingNotify.Parameter() {
                                         type = StreamingCmndType.FailedStartRec,
                                         cmdParam = param
                                   };
                            }
                            break;
                        case StreamingCmndType.GetCamConnectState:
                            {
                                // Only response[4] is read, one character per camera. Both "1" and
                                // "3" count as connected, so "1302" gives [true, true, false,
                                // false].
                                string s = response[4];
                                bool[] status = new bool[s.Length];
                                for (int i = 0; i < status.Length; i++)
                                {
                                    String val = s.Substring(i, 1);
                                    if ("1".Equals(val) || "3".Equals(val))
                                    {
                                        status[i] = true;
                                    }
                                    else
                                    {
                                        status[i] = false;
                                    }
                                }

                                StreamingNotify.ParamCamConnectState param = new StreamingNotify.ParamCamConnectState();
                                param.connectState = status;

                                replyData =
                                    new StreamingNotify.Parameter()
                                    {
                                        type = StreamingCmndType.ChgCamConnectState,
                                        cmdParam = param
                                    };
                                break;
                            }
                        case StreamingCmndType.StopRec:
                            // Same rule as StartRec: an exact "error" in response[0] yields
                            // FailedStopRec, and any other reply yields null.
                            if (response != null && response[0].Equals("error"))
                            {
                                StreamingNotify.ParamFailedStopRec param = new StreamingNotify.ParamFailedStopRec();

                                replyData =
                                   new StreamingNotify.Parameter() {
                                         type = StreamingCmndType.FailedStopRec,
                                         cmdParam = param
                                   };
                            }
                            break;
                        case StreamingCmndType.GetCamModel:
                            // Returns the raw string[] unchanged, so callers get an array here
                            // rather than a StreamingNotify.Parameter.
                            replyData = response;
                            break;


                        // These types are listed only to reach the break, giving null. Types not
                        // listed anywhere in the switch also fall out with null, since there is no
                        // default case.
                        case StreamingCmndType.SetBacklight:
                        case StreamingCmndType.SetIR:
                        case StreamingCmndType.GetAudioSelect:
                        case StreamingCmndType.GetBitrate:
                        case StreamingCmndType.GetResolution:
                        case StreamingCmndType.GetFramerate:
                        case StreamingCmndType.GetEnableChannel:
                        case StreamingCmndType.SetImageEnhance:
                        case StreamingCmndType.GetEnableAudioChannel:
                        case StreamingCmndType.GetOfficerInfo:
                        case StreamingCmndType.GetOperationUser:
                        case StreamingCmndType.GetTargetStatus:
                        case StreamingCmndType.GetRadarGun:
                        case StreamingCmndType.GetGPIConfig:
                        case StreamingCmndType.SetCameraMode:
                        case StreamingCmndType.GetStreamingConfig:
                        case StreamingCmndType.GetAudioMute:
                            break;
                    }

                    return replyData;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception",
                                                e.Message }), false);
                    return null;
                }
            }

            /// <summary>
            /// Create EV command string.
            /// </summary>
            /// <param name="bitrate">Bitrate.</param>
            /// <param name="framerate">Framerate.</param>
            /// <param name="resolution">Resolution.</param>
            /// <param name="command">Command name.</param>
            /// <param name="xmlData">Streaming settings XML.</param>
            /// <returns>Error ID.</returns>
            public BesErrorID CreateEVCommandSetup(StrmBitrate bitrate, StrmFramerate framerate, StrmResolution resolution, out string command, out string xmlData)
            {
                // command is set before the try, so it keeps this value even when the method
                // returns an error.
                command = "PIRequest CASetXML ";
                // A single template sets all five Streaming entries, ids 1 to 5, with mode ON and
                // the same resolution, bitrate and frame rate. The replacements below fill the
                // placeholders in every entry at once.
                xmlData = "<VPU><StreamSettings><Streaming id=\"1\" mode=\"ON\" resolution=\"@res\" bps=\"@bps\" fps=\"@fps\" />"
                        + "<Streaming id=\"2\" mode=\"ON\" resolution=\"@res\" bps=\"@bps\" fps=\"@fps\" />"
                        + "<Streaming id=\"3\" mode=\"ON\" resolution=\"@res\" bps=\"@bps\" fps=\"@fps\" />"
                        + "<Streaming id=\"4\" mode=\"ON\" resolution=\"@res\" bps=\"@bps\" fps=\"@fps\" />"
                        + "<Streaming id=\"5\" mode=\"ON\" resolution=\"@res\" bps=\"@bps\" fps=\"@fps\" /></StreamSettings></VPU>";
                try
                {
                    // The resolution is handled first. An unmapped value throws before any
                    // placeholder is replaced, so xmlData is left holding the unfilled template
                    // when the method returns ErrorGenericElse.
                    switch (resolution)
                    {
                        case StrmResolution.RES_320X180:
                            // String.Replace substitutes every occurrence, so all five @res
                            // placeholders become "320x180".
                            xmlData = xmlData.Replace("@res", "320x180");
                            break;
                        case StrmResolution.RES_640X360:
                            xmlData = xmlData.Replace("@res", "640x360");
                            break;
                        default:
                            throw new Exception("invalid resolution data value. / " + resolution.ToString());
                    }
                    // The integer value of the enum member is written as-is. For example, a member
                    // whose value is 1000000 gives bps="1000000" in all five entries.
                    xmlData = xmlData.Replace("@bps", ((int)bitrate).ToString());
                    // The frame rate fills @fps the same way; neither this nor the bitrate is
                    // range-checked here.
                    xmlData = xmlData.Replace("@fps", ((int)framerate).ToString());
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception",
                                                e.Message }), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Parse the streaming configuration XML.
            /// </summary>
            /// <param name="xml">Streaming configuration XML.</param>
            /// <param name="camConfig">Camera enable states.</param>
            /// <param name="audioConfig">Audio enable states.</param>
            /// <param name="camAudioConfig">Camera audio enable states.</param>
            /// <param name="audioMuteStatus">Audio mute states.</param>
            /// <param name="camAudioMuteStatus">Camera audio mute states.</param>
            /// <returns>Error ID.</returns>
            public BesErrorID ParseStreamingConfig(string xml, out bool[] camConfig, out bool[] audioConfig, out bool[] camAudioConfig, out bool[] audioMuteStatus, out bool[] camAudioMuteStatus)
            {
                //Set Default.
                camConfig = null;
                // Each output stays null when its elements are absent, so the caller must check
                // each array separately even after ErrorSuccess.
                audioConfig = null;
                camAudioConfig = null;
                audioMuteStatus = null;
                camAudioMuteStatus = null;
                try
                {
                    //Create return structure.
                    XmlDocument xd = new XmlDocument();
                    // Malformed XML throws here, and every output is still null when the catch
                    // returns the error.
                    xd.LoadXml(xml);

                    // Confirm whether Cam exists.
                    XmlNodeList camNodeList = xd.SelectNodes("//StreamSettings/CameraIn");
                    // camConfig has one slot per CameraIn node. camAudioConfig is one shorter
                    // because camera 1 gets no camera-audio slot: camera id n uses index n - 2.
                    // For example, ids 1, 2 and 3 give lengths 3 and 2.
                    if (camNodeList != null && camNodeList.Count > 0)
                    {
                        camConfig = new bool[camNodeList.Count];
                        camAudioConfig = new bool[camNodeList.Count - 1];
                        for (int i = 0; i < camNodeList.Count; i++)
                        {
                            XmlNode camNode = camNodeList.Item(i);
                            if (camNode.Attributes != null && camNode.Attributes.GetNamedItem("id") != null)
                            {
                                // Slots are chosen by the id attribute, not by node position, so
                                // ids must run from 1 to the node count. An out-of-range id
                                // throws, and arrays already built stay assigned while the error
                                // is returned.
                                int id = int.Parse(camNode.Attributes.GetNamedItem("id").Value);
                                if (camNode.Attributes.GetNamedItem("sw") != null)
                                {
                                    // A node without an sw attribute leaves its slot at the array
                                    // default, false. Only the exact, case-sensitive value "ON"
                                    // sets true.
                                    camConfig[id - 1] = false;
                                    if ("ON".Equals(camNode.Attributes.GetNamedItem("sw").Value))
                                    {
                                        camConfig[id - 1] = true;
                                    }
                                }

                                // The camera-audio setting is a Cam-AudioIn child of its CameraIn
                                // node, and it is read only for camera ids 2 and up.
                                XmlNode camAudioNode = camNode.SelectSingleNode("Cam-AudioIn");
                                if (id >= 2 && camAudioNode != null && camAudioNode.Attributes.GetNamedItem("sw") != null)
                                {
                                    camAudioConfig[id - 2] = false;
                                    // Camera audio counts as on only when its own sw is ON and its
                                    // camera is on. For example, camera 2 with sw="OFF" and
                                    // Cam-AudioIn sw="ON" gives camAudioConfig[0] = false.
                                    // camConfig[id - 1] is set earlier in the same iteration.
                                    if ("ON".Equals(camAudioNode.Attributes.GetNamedItem("sw").Value) && camConfig[id - 1])
                                    {
                                        camAudioConfig[id - 2] = true; 
                                    }
                                }
                            }
                        }
                    }

                    // Acquire the parameters of AudioIn.
                    XmlNodeList audioNodeList = xd.SelectNodes("//StreamSettings/AudioIn");
                    if (audioNodeList != null && audioNodeList.Count > 0)
                    {
                        // The AudioIn elements follow the same rules as cameras: sized by node
                        // count and indexed by id - 1, with exact "ON" meaning true.
                        audioConfig = new bool[audioNodeList.Count];
                        for (int i = 0; i < audioNodeList.Count; i++) 
                        {
                            XmlNode audioNode = audioNodeList.Item(i);
                            if (audioNode.Attributes != null && audioNode.Attributes.GetNamedItem("id") != null) 
                            {
                                int id = int.Parse(audioNode.Attributes.GetNamedItem("id").Value);
                                if (audioNode.Attributes.GetNamedItem("sw") != null)
                                {
                                    audioConfig[id - 1] = false;
                                    if ("ON".Equals(audioNode.Attributes.GetNamedItem("sw").Value))
                                    {
                                        audioConfig[id - 1] = true;
                                    }
                                }
                            }
                        }
                    }

                    // The RecAudio element acts only as a gate: when it is missing, both mute
                    // arrays stay null.
                    XmlNode audioInNode = xd.SelectSingleNode("//StreamSettings/RecAudio");
                    if (audioInNode != null)
                    {
                        // Acquire the parameters of RecA-Audio.
                        XmlNodeList recaAudioList = audioInNode.SelectNodes("//RecA-Audio");
                        // An XPath starting with // searches from the document root, so this
                        // collects every RecA-Audio element in the document, not only those under
                        // RecAudio.
                        if (recaAudioList != null && recaAudioList.Count > 0)
                        {
                            // Mute is the inverse of the element text: "ON" means not muted. For
                            // example, <RecA-Audio id="1">OFF</RecA-Audio> sets audioMuteStatus[0]
                            // to true.
                            audioMuteStatus = new bool[recaAudioList.Count];
                            for (int i = 0; i < recaAudioList.Count; i++)
                            {
                                XmlNode recaAudio = recaAudioList.Item(i);
                                if (recaAudio.Attributes != null && recaAudio.Attributes.GetNamedItem("id") != null)
                                {
                                    int id = int.Parse(recaAudio.Attributes.GetNamedItem("id").Value);
                                    // FirstChild is the text node. An empty element has no child,
                                    // so reading Value throws and the whole parse returns
                                    // ErrorGenericElse.
                                    string recaAudioValue = recaAudio.FirstChild.Value;
                                    audioMuteStatus[id - 1] = true;
                                    if ("ON".Equals(recaAudioValue))
                                    {
                                        audioMuteStatus[id - 1] = false;
                                    }
                                }
                            }
                        }

                        // Acquire the parameters of RecA-Cam.
                        XmlNodeList recaCamList = audioInNode.SelectNodes("//RecA-Cam");
                        if (recaCamList != null && recaCamList.Count > 0)
                        {
                            // Sized by the count of RecA-Cam nodes but indexed by id - 2. For
                            // example, ids 1, 2 and 3 give length 3, with indices 0 and 1 set and
                            // the last slot left false.
                            camAudioMuteStatus = new bool[recaCamList.Count];
                            for (int i = 0; i < recaCamList.Count; i++)
                            {
                                XmlNode recaCam = recaCamList.Item(i);
                                if (recaCam.Attributes != null && recaCam.Attributes.GetNamedItem("id") != null)
                                {
                                    int id = int.Parse(recaCam.Attributes.GetNamedItem("id").Value);
                                    string recaCamValue = recaCam.FirstChild.Value;
                                    // Id 1 has no camera-audio slot and is skipped, matching the
                                    // layout of camAudioConfig.
                                    if (id >= 2)
                                    {
                                        camAudioMuteStatus[id - 2] = true;
                                        if ("ON".Equals(recaCamValue))
                                        {
                                            camAudioMuteStatus[id - 2] = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Success is returned even when none of the elements exist and every output is
                    // still null.
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    // Failures are logged with the same tag the other methods use. The outputs are
                    // not reset here, so any arrays built before the exception are still handed
                    // back.
                    BesOutputLog.OutputStreamingEventLog(
                        BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception",
                                                e.Message }), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            #endregion
        }

    }
}
