/*
 * Reads recorder metadata XML into a MetaInfo passed by reference: recorder and firmware versions,
 * the MD5 key, video and audio allocation, officer fields, recording control values, OSD settings
 * and the file name. MetaFile loads a file, reads the MD5 key under META, then runs the V-Info
 * parse before the F-Info parse. The order matters because RecorderVersion, set from V-Info, is
 * parsed as a number to choose between the older and newer layouts of F-Info, video and audio
 * data. Most getters catch their own exceptions and fall back to a default, so missing or
 * malformed elements usually produce default values rather than an error code. The bookmark and
 * change-file readers at the end can then overwrite OfficerSetting with values from separate XML
 * files.
 */
using System;
using System.Xml;

using Lorvolin.PRIVATRA.ICV.APFW.Core;

using Lorvolin.PRIVATRA.ICV.COMMON;

/// <summary>
/// Metaファイル解析クラス
/// </summary>
/// <remarks>Metaの解析を行う</remarks>
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// メタ解析用クラス
    /// </summary>
    public class MetaParser
    {
        #region --- Public Method ---

        /// <summary>
        /// .metaファイルの解析
        /// </summary>
        /// <remarks>.metaファイルを解析する</remarks>
        /// <param name="file">metaファイルパス</param>
        /// <param name="info">metaファイル情報</param>
        /// <returns>
        /// 解析が正しく行われたかどうか
        /// true    ：正しく行われている
        /// false   ：行われていない
        /// </returns>
        public static ResultCode MetaFile(string file, ref MetaInfo info)
        {
            // XmlDocument.Load throws on a missing file or malformed XML; the catch below returns
            // FailedReadMetaInfo before info is touched.
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(file);
            }
            catch
            { return ResultCode.FailedReadMetaInfo; }
            // The parent "META" plus "/MD5-Key1" gives the XPath "META/MD5-Key1"; GetMD5HashKey1
            // returns "" when the element is absent.
            info.MD5Key1 = GetMD5HashKey1(xml, "META");

            // result keeps the most recent non-success code. Both sections run even if the first
            // fails, so an F-Info failure code would replace a V-Info one.
            ResultCode result = ResultCode.Success;
            // V-Info must be parsed first because the F-Info parse reads info.RecorderVersion. The
            // trailing slash in "META/" joins with "V-Info" to give "META/V-Info".
            ResultCode ret = VInfo(xml, "META/", ref info);
            if (ret != ResultCode.Success)
            {
                FESDK.GetLogging().OutputErrLogging(ret.ToString());
                result = ret;
            }
            ret = FInfo(xml, "META/", ref info);
            if (ret != ResultCode.Success)
            {
                FESDK.GetLogging().OutputErrLogging(ret.ToString());
                result = ret;
            }

            return result;
        }
        /// <summary>
        /// V-Infoタグを解析する
        /// </summary>
        /// <param name="xmlText">The XML text.</param>
        /// <param name="info">The info.</param>
        /// <returns>Result Code</returns>
        public static ResultCode VInfo(string xmlText, ref MetaInfo info)
        {
            // String overload for a fragment whose root element is V-Info itself; the empty prefix
            // makes the lookups "V-Info/RecorderVersion" and "V-Info/FirmwareVersion".
            XmlDocument xml = new XmlDocument();
            try
            {
                // LoadXml throws on malformed text, which is reported as FailedReadMetaInfo
                // without changing info.
                xml.LoadXml(xmlText);
            }
            catch
            { return ResultCode.FailedReadMetaInfo; }

            return VInfo(xml, "", ref info);
        }
        /// <summary>
        /// F-Infoタグを解析する
        /// </summary>
        /// <param name="xmlText">The XML text.</param>
        /// <param name="info">The info.</param>
        /// <returns>Return Code</returns>
        public static ResultCode FInfo(string xmlText, ref MetaInfo info)
        {
            // String overload for a fragment whose root element is F-Info. info.RecorderVersion
            // must already hold a numeric string. Otherwise the version parse in GetVideoSetting
            // throws, and the private FInfo's catch stops every later field from being filled.
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(xmlText);
            }
            catch
            { return ResultCode.FailedReadMetaInfo; }

            // The empty prefix makes each getter's XPath start at "F-Info/…".
            return FInfo(xml, "", ref info);
        }
        /// <summary>
        /// MD5Keyを設定する
        /// </summary>
        /// <param name="xmlText">The XML text.</param>
        /// <param name="info">The info.</param>
        /// <returns>Return Code</returns>
        public static ResultCode MD5HashKey(string xmlText, ref MetaInfo info)
        {
            // Expects a fragment whose root element is MD5-Key1. With the empty prefix the XPath
            // becomes "/MD5-Key1", an absolute path to the document root.
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(xmlText);
                // GetMD5HashKey1 already swallows lookup errors, so the catch below only handles
                // malformed text from LoadXml.
                info.MD5Key1 = GetMD5HashKey1(xml, "");
                return ResultCode.Success;
            }
            catch
            { return ResultCode.FailedReadMetaInfo; }
        }
        #endregion

        #region --- Private Method ---
        /// <summary>
        /// V-Infoタグ解析
        /// </summary>
        /// <remarks>解析したV-Infoタグの情報をメタ情報としてobjに格納する</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <param name="info">metaファイル情報</param>
        /// <returns>
        /// 解析が正しく行われたかどうか
        /// true    ：正しく行われている
        /// false   ：行われていない
        /// </returns>
        static ResultCode VInfo(XmlDocument xml, string parentTag, ref MetaInfo info)
        {
            // A missing RecorderVersion yields "0100". That parses to 100, which selects the older
            // layouts for a non-BWC recorder.
            info.RecorderVersion = GetRecorderVersion(xml, parentTag + "V-Info");
            // A missing FirmwareVersion yields an empty string.
            info.FirmwareVersion = GetFirmwareVersion(xml, parentTag + "V-Info");

            // Returns Success even when both values came from fallbacks.
            return ResultCode.Success;
        }

        /// <summary>
        /// F-Infoタグ解析
        /// </summary>
        /// <remarks>解析したF-Infoタグの情報をメタ情報としてobjに格納する</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <param name="info">metaファイル情報</param>
        /// <returns>
        /// 解析が正しく行われたかどうか
        /// true    ：正しく行われている
        /// false   ：行われていない
        /// </returns>
        static ResultCode FInfo(XmlDocument xml, string parentTag, ref MetaInfo info)
        {
            // Sheet-1 動画画質・音声設定
            try
            {
                // All assignments share one try. The first exception ends the sequence, and the
                // remaining fields keep whatever info held before. The video and audio getters
                // receive info by ref only to read IsBWC and RecorderVersion.
                info.VideoSetting = GetVideoSetting(xml, parentTag + "F-Info", ref info);
                info.AudioSetting = GetAudioSetting(xml, parentTag + "F-Info", ref info);

                // Sheet-2 警察特有情報設定
                info.OfficerSetting = GetOfficerSetting(xml, parentTag + "F-Info");

                // Sheet-3 録画制御情報
                info.TimeZone = GetTimeZone(xml, parentTag + "F-Info");
                // Each getter from here to GetVideoChannel handles its own errors and returns a
                // default, so none of them normally aborts the sequence.
                info.RecordTrigger = GetRecordTrigger(xml, parentTag + "F-Info");
                info.GPISetting = GetGPISetting(xml, parentTag + "F-Info");
                info.SpeedUnit = GetSpeedUnit(xml, parentTag + "F-Info");
                info.RecordStartTime = GetRecordStartTime(xml, parentTag + "F-Info");
                info.RecordEndTime = GetRecordEndTime(xml, parentTag + "F-Info");
                info.RecordDuration = GetRecordDuration(xml, parentTag + "F-Info");
                info.IntermittentRecord = GetIntermittentRecord(xml, parentTag + "F-Info");
                info.VideoChannel = GetVideoChannel(xml, parentTag + "F-Info");
                // 機種名によってファイルの仕様が違うので判定して読み込む
                if (!info.IsBWC && long.Parse(info.RecorderVersion) < 200.0)
                {
                    // The older layout is used for a non-BWC recorder whose version is below 200,
                    // for example "0150" → 150. OSD is a single F-Info/OSD element and the record
                    // rate is F-Info/RecRate; RecordRateV2 is set to Unknown. A non-numeric
                    // version throws here and is caught below.
                    info.OSDSetting = GetOSDSettingV1(xml, parentTag + "F-Info");
                    info.RecordRate = GetRecordRate(xml, parentTag + "F-Info");
                    info.RecordRateV2 = RecordQualityValue.Unknown;
                }
                else
                {
                    // The newer layout is used for BWC recorders or versions of 200 and above, for
                    // example "0250" → 250. OSD and record rate come from the StreamInfo/Stream
                    // elements. RecordRate is set to Unknown, so only one of the two rate fields
                    // ever carries a parsed value.
                    RecordQualityValue recordRateV2local = RecordQualityValue.Unknown;
                    info.OSDSetting = GetOSDSettingV2(xml, parentTag + "F-Info", out recordRateV2local);
                    info.RecordRate = RecordQualityValue.Unknown;
                    info.RecordRateV2 = recordRateV2local;
                }

                // Read last, so FileName stays unchanged if any earlier step threw.
                info.FileName = GetFileName(xml, parentTag + "F-Info");
            }
            catch
            {
            }

            // Always reports Success; parse problems appear only as default values in info.
            return ResultCode.Success;
        }

        /// <summary>
        /// レコーダバージョン解析
        /// </summary>
        /// <remarks>metaファイル情報（V-Infoタグ）よりレコーダバージョンを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>レコーダバージョン</returns>
        static string GetRecorderVersion(XmlDocument xml, string parentTag)
        {
            try
            {
                // SelectSingleNode returns null for an absent element, and the InnerText access
                // then throws; the catch turns that into the "0100" fallback.
                return xml.SelectSingleNode(parentTag + "/RecorderVersion").InnerText;
            }
            catch
            {
                return "0100";
            }
        }

        /// <summary>
        /// Pasicファームウェアバージョン解析
        /// </summary>
        /// <remarks>metaファイル情報よりPasicファームウェアバージョンを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>Pasicファームウェアバージョン</returns>
        static string GetFirmwareVersion(XmlDocument xml, string parentTag)
        {
            try
            {
                // Same null-then-throw pattern as the recorder version, falling back to an empty
                // string.
                return xml.SelectSingleNode(parentTag + "/FirmwareVersion").InnerText;
            }
            catch
            {
                return "";
            }
        }
        
        /// <summary>
        /// レコーダモデル解析
        /// </summary>
        /// <remarks>metaファイル情報よりレコーダモデルを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>レコーダモデル</returns>
        static string GetRecorderModel(XmlDocument xml, string parentTag)
        {
            try
            {
                // A missing element gives a null cast and an exception, which returns "". A
                // present element without a model attribute also gives "", because GetAttribute
                // returns an empty string for absent attributes.
                return ((XmlElement)xml.SelectSingleNode(parentTag + "/Recorder")).GetAttribute("model");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// OSD Version#1
        /// </summary>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        static OSDInfo GetOSDSettingV1(XmlDocument xml, string parentTag)
        {
            // Starts from a default OSDInfo. Each field is overwritten only when its attribute
            // converts successfully.
            OSDInfo setting = new OSDInfo();

            try
            {
                XmlNode node = xml.SelectSingleNode(parentTag + "/OSD");
                // A missing OSD element makes node null, so this call throws and the catch returns
                // the setting as it stands.
                string temp = ((XmlElement)node).GetAttribute("sw");
                SwitchValue _switch = SwitchValue.On;
                if (Utility.VPUStringToEnum(temp, ref _switch))
                {
                    setting.ShowMainOSD = _switch == SwitchValue.On;
                    // This layout has one on/off switch, so the sub-stream OSD mirrors the main
                    // one.
                    setting.ShowSubOSD = setting.ShowMainOSD;
                }

                temp = ((XmlElement)node).GetAttribute("date");
                // Each conversion is seeded with On again, so the date and GPIO conversions start
                // from the same value as the first.
                _switch = SwitchValue.On;
                if (Utility.VPUStringToEnum(temp, ref _switch))
                {
                    setting.ShowTime = _switch == SwitchValue.On;
                }

                temp = ((XmlElement)node).GetAttribute("gpio");
                _switch = SwitchValue.On;
                if (Utility.VPUStringToEnum(temp, ref _switch))
                {
                    setting.ShowGPI = _switch == SwitchValue.On;
                }

                //VPUにはOSD_Dateタグがないため、読み込まない
                //デフォルトは西暦
                setting.DateStyle = DateTimeStyle.USA;

                // Only the main display position exists in this layout; SubDisplayPosition keeps
                // its default.
                temp = ((XmlElement)node).GetAttribute("pos");
                OSDDisplayPosition pos = OSDDisplayPosition._1Line_Upper;
                if (Utility.VPUStringToEnum(temp, ref pos))
                {
                    setting.MainDisplayPosition = pos;
                }
            }
            catch
            {
            }

            return setting;
        }

        /// <summary>
        /// OSD Version#2
        /// </summary>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        static OSDInfo GetOSDSettingV2(XmlDocument xml, string parentTag, out RecordQualityValue recordRateV2local)
        {
            // One OSDInfo is built across all streams. Later video streams overwrite values set by
            // earlier ones for the same target field.
            OSDInfo setting = new OSDInfo();

            // Assigned before the try so every path leaves the out parameter set, with Unknown
            // when no rate is found.
            recordRateV2local = RecordQualityValue.Unknown;
            try
            {
                // Each Stream element must carry "out" and "type" attributes. If either is
                // missing, GetNamedItem returns null, the Value access throws, and the outer catch
                // ends the loop with the values gathered so far.
                XmlNodeList nodeList = xml.SelectNodes(parentTag + "/StreamInfo/Stream");

                foreach (XmlNode node in nodeList)
                {
                    string videoOSD_OnOff = "";
                    string videoOSD_Date = "";
                    string videoOSD_Gpio = "";
                    string videoOSD_Style = "";
                    string videoOSD_Position = "";

                    //nodeチェック
                    int? outchk = new int?(Int32.Parse(node.Attributes.GetNamedItem("out").Value));
                    // The "out" value parsed just above selects the target: 1 is the main stream,
                    // any other number the sub stream.
                    string type = node.Attributes.GetNamedItem("type").Value;

                    // Only streams whose type is exactly "video" contribute. Other stream types
                    // are skipped entirely.
                    if (outchk != null
                        && type != null
                        && type == "video"
                        )
                    { //指定videoの場合

                        //RecRate取得
                        try
                        {
                            // A nested try, so a stream without RecRate does not stop its OSD
                            // parsing. The last video stream with a convertible rate decides
                            // recordRateV2local.
                            string temp = node.SelectSingleNode("RecRate").InnerText;
                            RecordQualityValue recordRate = RecordQualityValue.Unknown;
                            if (Utility.VPUStringToEnum(temp, ref recordRate))
                            {
                                recordRateV2local = recordRate;
                            }
                        }
                        catch
                        {
                        }


                        //OSD取得
                        XmlNode nodeOSD = node.SelectSingleNode("OSD");
                        // Without an OSD child the five strings stay empty and are passed to the
                        // conversions below as "".
                        if (nodeOSD != null)
                        {
                            videoOSD_OnOff = ((XmlElement)nodeOSD).GetAttribute("sw");
                            videoOSD_Gpio = ((XmlElement)nodeOSD).GetAttribute("gpio");
                            videoOSD_Date = ((XmlElement)nodeOSD).GetAttribute("date");
                            videoOSD_Style = ((XmlElement)nodeOSD).GetAttribute("style");
                            videoOSD_Position = ((XmlElement)nodeOSD).GetAttribute("pos");
                        }


                        SwitchValue _switch = SwitchValue.On;
                        if (Utility.VPUStringToEnum(videoOSD_OnOff, ref _switch))
                        {
                            // For example, out="1" sets ShowMainOSD; out="2" (or any other value)
                            // sets ShowSubOSD.
                            if (outchk == 1)
                            {
                                setting.ShowMainOSD = _switch == SwitchValue.On;
                            }
                            else
                            {
                                setting.ShowSubOSD = _switch == SwitchValue.On;
                            }
                        }
                        _switch = SwitchValue.On;
                        if (Utility.VPUStringToEnum(videoOSD_Date, ref _switch))
                        {
                            // The date and GPIO switches are taken only from the out 1 stream; the
                            // same attributes on other streams are ignored.
                            if (outchk == 1)
                            {
                                setting.ShowTime = _switch == SwitchValue.On;
                            }
                        }

                        _switch = SwitchValue.On;
                        if (Utility.VPUStringToEnum(videoOSD_Gpio, ref _switch))
                        {
                            if (outchk == 1)
                            {
                                setting.ShowGPI = _switch == SwitchValue.On;
                            }
                        }

                        // DateStyle is taken from any video stream, whatever its out value, so the
                        // last stream with a convertible style wins. The ISO seed is used only as
                        // the conversion's starting value.
                        DateTimeStyle style = DateTimeStyle.ISO;
                        if (Utility.VPUStringToEnum(videoOSD_Style, ref style))
                        {
                            setting.DateStyle = style;
                        }


                        // The same rule as the OSD switch: out 1 sets the main position, any other
                        // out the sub position.
                        OSDDisplayPosition pos = OSDDisplayPosition._1Line_Upper;
                        if (Utility.VPUStringToEnum(videoOSD_Position, ref pos))
                        {
                            if (outchk == 1)
                            {
                                setting.MainDisplayPosition = pos;
                            }
                            else
                            {
                                setting.SubDisplayPosition = pos;
                            }
                        }
                    }
                }

            }
            catch
            {
            }

            return setting;
        }

        /// <summary>
        /// v-Preset解析
        /// </summary>
        /// <remarks>
        /// metaファイル情報（v-Presetタグ）より
        /// 本線映像情報、副録映像情報を解析
        /// さらに
        /// 本線、副録画画質情報を解析
        /// </remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <param name="metaInfo">The meta info.</param>
        /// <returns>映像記録割当情報</returns>
        static VideoAllocationInfo GetVideoSetting(XmlDocument xml, string parentTag,ref MetaInfo metaInfo)
        {
            // VideoAllocationInfoVer25 is chosen for BWC recorders or versions above 300, for
            // example "0310" → 310; "0300" itself gets the base type. The version parse sits
            // outside any try here, so a non-numeric version throws to the caller.
            VideoAllocationInfo setting ; //1.5 PAV-333対応
            //PAV-419 Ver2.5はファイル名が"SV"なのでBWC指定に修正
            if (metaInfo.IsBWC || long.Parse(metaInfo.RecorderVersion) > 300)//3.0
                setting = new VideoAllocationInfoVer25();
            else
                setting = new VideoAllocationInfo();

            try
            {
                // Each V-Preset/CH element carries a 1-based channel number in "no". A missing or
                // non-numeric value throws, and the catch abandons all remaining presets.
                foreach (XmlNode node in xml.SelectNodes(parentTag + "/V-Preset/CH"))
                {
                    int ch = Int32.Parse(node.Attributes.GetNamedItem("no").Value);

                    foreach (XmlNode node2 in node.SelectNodes("PresetVideo"))
                    {
                        // Presets are indexed from zero, so channel "1" maps to preset 0. A null
                        // preset ends only this channel's PresetVideo loop, and the next CH is
                        // still processed.
                        VideoAllocationInfo.Preset preset = setting.GetPreset(ch - 1);
                        if (preset == null)
                        {
                            break;
                        }

                        // All four attributes (out, numinputs, style, in) are required. A missing
                        // one throws out of the whole preset parse.
                        int output = Int32.Parse(node2.Attributes.GetNamedItem("out").Value);
                        int numinputs = Int32.Parse(node2.Attributes.GetNamedItem("numinputs").Value);
                        string style = node2.Attributes.GetNamedItem("style").Value;
                        string inputs = node2.Attributes.GetNamedItem("in").Value;
                        int[] cameras;
                        VideoSplitType videoSplitType;

                        // numinputs="0" means no split: a single entry, camera 0, shown full
                        // screen.
                        if (numinputs == 0)
                        {
                            cameras = new int[1];
                            cameras[0] = 0;
                            videoSplitType = VideoSplitType.Full;
                        }
                        else
                        {
                            // Each character of "in" is one camera digit, and '-' means no camera
                            // (0). For example, numinputs="4" with in="12-4" gives {1,2,0,4}. An
                            // "in" string longer than numinputs indexes past the array and throws.
                            // A shorter one leaves the trailing entries 0.
                            cameras = new int[numinputs];

                            for (int index = 0; index < inputs.Length; index++)
                            {
                                if (inputs[index] == '-')
                                {
                                    cameras[index] = 0;
                                }
                                else
                                {
                                    cameras[index] = Int32.Parse(inputs[index].ToString());
                                }
                            }

                            // Split types apply only to four inputs. numinputs="4" with style "P"
                            // gives Panorama and style "Q" gives Quad; anything else, such as two
                            // inputs with "Q", gives Full.
                            if (numinputs == 4 && style == "P")
                            {
                                videoSplitType = VideoSplitType.Panorama;
                            }
                            else if (numinputs == 4 && style == "Q")
                            {
                                videoSplitType = VideoSplitType.Quad;
                            }
                            else
                            {
                                videoSplitType = VideoSplitType.Full;
                            }
                        }

                        // out 1 stores only the cameras for the main stream; the split type is
                        // kept only for out 2, the sub stream. Other out values are ignored.
                        if (output == 1)
                        {
                            preset.MainStreamCamera = cameras;
                        }
                        else if (output == 2)
                        {
                            preset.SubStreamCamera = cameras;
                            preset.SubVideoSplit = videoSplitType;
                        }
                    }
                }
            }
            catch
            {
            }

            try
            {
                // A second, separate pass reads the recording quality per stream, so a failure in
                // the preset pass above does not prevent it.
                XmlNodeList nodeList = xml.SelectNodes(parentTag + "/StreamInfo/Stream");

                foreach (XmlNode node in nodeList)
                {
                    // Reset for each stream, so non-video streams, or video streams without
                    // RecRate, pass "" to the conversion below.
                    string recrate = "";
                    //nodeチェック
                    int? outchk = new int?(Int32.Parse(node.Attributes.GetNamedItem("out").Value));
                    string type = node.Attributes.GetNamedItem("type").Value;

                    if (outchk != null
                        && type != null
                        && type == "video"
                        )
                    { //指定videoの場合
                        //RecRate取得
                        XmlNode nodeRecrate = node.SelectSingleNode("RecRate");
                        if (nodeRecrate != null)
                        {
                            recrate = nodeRecrate.InnerText;
                        }
                    }
                    // The conversion runs for every stream, not only video ones. SetQuality uses a
                    // zero-based index: out="2" → index 1.
                    RecordQualityValue recordRate = RecordQualityValue.Unknown;
                    if (Utility.VPUStringToEnum(recrate, ref recordRate))
                    {
                        setting.SetQuality(outchk.Value - 1, recordRate);
                    }

                }
            }
            catch
            {
            }

            //PAV-419 Ver2.5はファイル名が"SV"なのでBWC指定に修正
            if (metaInfo.IsBWC || long.Parse(metaInfo.RecorderVersion) >300)//3.0
            {
                try
                {
                    // The camera section runs under the same condition that chose
                    // VideoAllocationInfoVer25 above, which is what makes the casts to that type
                    // below valid.
                    XmlNodeList nodeList = xml.SelectNodes(parentTag + "/VideoIn/CH");


                    // Five camera slots, all Off. SetConnection is called once before the loop and
                    // once after it, so the Off array is applied even if a CH element throws
                    // before the final call.
                    SwitchValue[] cc = 
                    { 
                        SwitchValue.Off, 
                        SwitchValue.Off,
                        SwitchValue.Off, 
                        SwitchValue.Off,
                        SwitchValue.Off 
                    };
                    setting.SetCameraConnection(cc);
                    foreach (XmlNode node in nodeList)
                    { 
                        int cameraNo = 0;
                        // "no" is a 1-based camera number from 1 to 5, and both "no" and "sw" are
                        // required. For example, no="6" indexes past the five slots, throws, and
                        // ends camera parsing at the catch.
                        int? outchk = new int?(Int32.Parse(node.Attributes.GetNamedItem("no").Value));
                        string sw = node.Attributes.GetNamedItem("sw").Value;

                        if (outchk != null)
                        {
                            cameraNo = outchk.Value;
                            // Only the exact text "ON" marks a camera as connected; any other
                            // value leaves its slot Off.
                            if (sw != null && sw == "ON")
                            {
                                cc[cameraNo - 1] = SwitchValue.On;
                            }
                                
                        }

                        if (outchk != null)
                        {
                            string cameraName = "";
                            // The camera name is read from the NAME child, or "" when that child
                            // is absent.
                            XmlNode nodeRecrate = node.SelectSingleNode("NAME");
                            if (nodeRecrate != null)
                            {
                                cameraName = nodeRecrate.InnerText;
                            }

                            // Camera 1 maps to FrontCameraName and cameras 2–5 to
                            // Other1–Other4CameraName. Other numbers set no name.
                            if (cameraNo == 1)
                            {
                                ((VideoAllocationInfoVer25)setting).FrontCameraName = cameraName;
                            }
                            else if (cameraNo == 2)
                            {
                                ((VideoAllocationInfoVer25)setting).Other1CameraName = cameraName;
                            }
                            else if (cameraNo == 3)
                            {
                                ((VideoAllocationInfoVer25)setting).Other2CameraName = cameraName;
                            }
                            else if (cameraNo == 4)
                            {
                                ((VideoAllocationInfoVer25)setting).Other3CameraName = cameraName;
                            }
                            else if (cameraNo == 5)
                            {
                                ((VideoAllocationInfoVer25)setting).Other4CameraName = cameraName;
                            }
                        }
                    }
                    // Applies the filled array. This call is reached only when every CH element
                    // parsed without an exception.
                    setting.SetCameraConnection(cc);
                }
                catch
                {
                }
            }

            return setting;
        }

        /// <summary>
        /// AudioIn解析
        /// </summary>
        /// <remarks>
        /// metaファイル情報（AudioInタグ）より認識マイク情報（認識マイク1～4）を解析
        /// </remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <param name="metaInfo">The meta info.</param>
        /// <returns>音声記録割当情報</returns>
        static AudioAllocationInfo GetAudioSetting(XmlDocument xml, string parentTag, ref MetaInfo metaInfo)
        {
            //2.5
            AudioAllocationInfo setting;

            // The same layout selection as GetVideoSetting: AudioAllocationInfoVer25 for BWC
            // recorders or versions above 300. The version parse is again outside the try.
            if (metaInfo.IsBWC || long.Parse(metaInfo.RecorderVersion) > 300)//3.0
                setting = new AudioAllocationInfoVer25();
            else
                setting = new AudioAllocationInfo();


            try
            {
                // Each AudioIn/CH element is handled on its own; a bad channel number or a missing
                // switch skips just that element.
                foreach (XmlNode node in xml.SelectNodes(parentTag + "/AudioIn/CH"))
                {
                    int ch = 0;
                    try
                    {
                        // A non-numeric "no" skips the element. A missing "no" attribute makes
                        // GetNamedItem return null, and that exception is caught below with the
                        // same effect.
                        if (!int.TryParse(node.Attributes.GetNamedItem("no").Value, out ch))
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        //PAV-646 対応
                        //Micが10を超えるとMetaに"Mic10"という値でMic情報が入ってくるので、
                        //パース失敗になってMic1の設定上書きされていた。
                        //トライキャッチを入れて、処理がさからった箇所はコンティニュー実施する
                        continue;
                    }


                    string sw = string.Empty;
                    try
                    {
                        // A missing "sw" attribute throws and skips this channel, leaving its slot
                        // untouched.
                        sw = node.Attributes.GetNamedItem("sw").Value;
                    }
                    catch
                    {
                        //PAV-646 同上
                        continue;
                    }

                    AudioInputSource input = AudioInputSource.Unknown;

                    // The conversion's return value is not checked, so input is passed on as the
                    // conversion left it, starting from Unknown.
                    Utility.VPUStringToEnum(sw, ref input);

                    // The channel number is 1-based and the slot is 0-based: no="3" → slot 2.
                    setting.SetAudioInput(ch - 1, input);
                }
            }
            catch
            {
            }

            return setting;
        }

        /// <summary>
        /// 警察特有情報設定
        /// </summary>
        /// <remarks>metaファイル情報（FTP Option : Officerタグ）より警察特有情報を解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>警察特有項目</returns>
        static OfficerInfo GetOfficerSetting(XmlDocument xml, string parentTag)
        {
            // Field slots are filled as follows: 0 Agency, 1 UnitName, 2 Shift/PTN, 3 Area, 4
            // V-ID. An absent child writes "" into its slot.
            OfficerInfo setting = new OfficerInfo();

            try
            {
                XmlNode node = null;

                // Selects the parent element itself, such as F-Info or a bookmark's Login element.
                // If several elements match, the last one's values remain.
                foreach (XmlNode node2 in xml.SelectNodes(parentTag))
                {
                    // Agency
                    node = node2.SelectSingleNode("Agency");
                    setting.SetFieldValue(0, node != null ? node.InnerText : "");

                    // UnitName
                    node = node2.SelectSingleNode("UnitName");
                    setting.SetFieldValue(1, node != null ? node.InnerText : "");

                    // Area
                    node = node2.SelectSingleNode("Area");
                    setting.SetFieldValue(3, node != null ? node.InnerText : "");

                    // V-ID
                    node = node2.SelectSingleNode("V-ID");
                    setting.SetFieldValue(4, node != null ? node.InnerText : "");
                }

                // Shift data is optional. Without a Shift element, slot 2 and the shift times keep
                // their defaults.
                foreach (XmlNode node2 in xml.SelectNodes(parentTag + "/Shift"))
                {
                    node = node2.SelectSingleNode("PTN");
                    setting.SetFieldValue(2, node != null ? node.InnerText : "");

                    node = node2.SelectSingleNode("S-TD");
                    // A missing or empty S-TD gives DateTime.MinValue instead of a conversion.
                    setting.ShiftStart = node != null && !string.IsNullOrEmpty(node.InnerText)
                        ? Utility.ConvertStringToDateTime(node.InnerText) : DateTime.MinValue;

                    node = node2.SelectSingleNode("E-TD");
                    setting.ShiftEnd = node != null && !string.IsNullOrEmpty(node.InnerText)
                        ? Utility.ConvertStringToDateTime(node.InnerText) : DateTime.MinValue;
                }

                // Officer entries are collected into a new list. A missing First, Middle, Last or
                // O-ID child is passed on as null.
                XmlNodeList nodeList = xml.SelectNodes(parentTag + "/Officers/Officer");
                OfficerNameList officerList = new OfficerNameList();
                foreach (XmlNode node2 in nodeList)
                {
                    node = node2.SelectSingleNode("First");
                    string First = node != null ? node.InnerText : null;

                    node = node2.SelectSingleNode("Middle");
                    string Middle = node != null ? node.InnerText : null;

                    node = node2.SelectSingleNode("Last");
                    string Last = node != null ? node.InnerText : null;

                    node = node2.SelectSingleNode("O-ID");
                    string WinID = node != null ? node.InnerText : null;


                    officerList.Add(new OfficerNameInfo(WinID, First, Middle, Last, ""));
                }
                // NameList is replaced even when no Officer element exists, giving an empty list.
                // If an exception occurs earlier, the default NameList is kept.
                setting.NameList = officerList;
            }
            catch
            {
            }

            return setting;
        }

        /// <summary>
        /// MD5Key解析
        /// </summary>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>MD5Key</returns>
        static string GetMD5HashKey1(XmlDocument xml, string parentTag)
        {
            try
            {
                // The same null-then-throw pattern: a missing MD5-Key1 element yields "".
                return xml.SelectSingleNode(parentTag + "/MD5-Key1").InnerText;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Time Zone解析
        /// </summary>
        /// <remarks>metaファイル情報よりTime Zoneを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>Time Zone</returns>
        static string GetTimeZone(XmlDocument xml, string parentTag)
        {
            try
            {
                // The gmt attribute of TZoneInfo is preferred. A missing element or attribute
                // throws and falls through to the TZone lookup below.
                return xml.SelectSingleNode(parentTag + "/TZoneInfo").Attributes.GetNamedItem("gmt").Value;
            }
            catch
            {
                try
                {
                    // The fallback reads a TZone element and maps it to a TimeZoneValue, then
                    // returns that zone's TimeDifference from a fresh TimeInfo.
                    string temp = xml.SelectSingleNode(parentTag + "/TZone").InnerText;
                    // The Hawaii value is only the conversion's starting value. It is used only if
                    // the conversion reports success with it unchanged.
                    TimeZoneValue value = TimeZoneValue.HawaiiStandardTime;
                    if (Utility.VPUStringToEnum(temp, ref value))
                    {
                        TimeInfo info = new TimeInfo();
                        info.TimeZone = value;
                        return info.CurrentTimeZone.TimeDifference;
                    }
                }
                catch
                {
                    // An empty string is returned when neither TZoneInfo nor TZone can be read.
                    return "";
                }

                // Also reached when TZone exists but its text does not convert.
                return "";
            }
        }

        /// <summary>
        /// Record Trigger解析
        /// </summary>
        /// <remarks>metaファイル情報よりRecord Triggerを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>Record Trigger</returns>
        static RecStartType GetRecordTrigger(XmlDocument xml, string parentTag)
        {
            // RecButton is the result for a missing EV element, an unlisted EV value, or any
            // failure in the GPIO lookup.
            RecStartType setting = RecStartType.RecButton;

            try
            {
                string temp = xml.SelectSingleNode(parentTag + "/EV").InnerText;

                // EV values map as follows: REC, CAM, PC and CPREC → RecButton; GPS, RADAR and SPD
                // → Speed; ACC → PowerOn; G1–G16 → a GPIO-based trigger.
                if (temp == "REC" || temp == "CAM" || temp == "PC" || temp == "CPREC")
                {
                    setting = RecStartType.RecButton;
                }
                else if (temp == "GPS" || temp == "RADAR" || temp == "SPD")
                {
                    setting = RecStartType.Speed;
                }
                else if (temp == "ACC")
                {
                    setting = RecStartType.PowerOn;
                }
                else if (temp == "G1" || temp == "G2" || temp == "G3" || temp == "G4" || temp == "G5" ||
                        temp == "G6" || temp == "G7" || temp == "G8" || temp == "G9" || temp == "G10" ||
                        temp == "G11" || temp == "G12" || temp == "G13" || temp == "G14" || temp == "G15" ||
                        temp == "G16")
                {
                    // The digits after "G" give the 1-based GPIO number: "G12" → 12.
                    int gpio = int.Parse(temp.Substring(1));

                    if (gpio <= 0)
                    {
                        throw new Exception();
                    }

                    // Takes the ICON text of the gpio-th GPIO/ASN element. Item returns null past
                    // the list's end, and char.Parse rejects text that is not exactly one
                    // character; both cases throw and keep RecButton.
                    char icon = char.Parse(xml.SelectNodes(parentTag + "/GPIO/ASN").Item(gpio - 1).SelectSingleNode("ICON").InnerText);

                    // An icon of "-" means the input has no symbol, which is reported as
                    // OtherTrigger.
                    if (icon == '-')
                    {
                        setting = RecStartType.OtherTrigger;
                    }
                    else
                    {
                        int index = 0;
                        // The letter's offset from 'A' is added to GPISymbol_1. For example, icon
                        // 'C' → index 2 → GPISymbol_1 + 2. A character outside 'A'–'Z' leaves
                        // RecButton.
                        for (char col = 'A'; col <= 'Z'; col++)
                        {
                            if (col == icon)
                            {
                                setting = RecStartType.GPISymbol_1 + index;
                                break;
                            }
                            index++;
                        }
                    }
                }
            }
            catch
            {
            }

            return setting;
        }

        /// <summary>
        /// GPI入力解析
        /// </summary>
        /// <remarks>metaファイル情報よりGPI入力情報を解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>GPI入力情報</returns>
        static GPIInfo GetGPISetting(XmlDocument xml, string parentTag)
        {
            // The default instance is returned if GPIO/ASN cannot be queried at all.
            GPIInfo setting = new GPIInfo();

            try
            {
                XmlNodeList asnList = xml.SelectNodes(parentTag + "/GPIO/ASN");

                // Rebuilt with one entry per ASN element, so GetGPI(index) below stays within that
                // count.
                setting = new GPIInfo(asnList.Count);

                for (int index = 0; index < asnList.Count; index++)
                {
                    XmlNode asnNode = asnList.Item(index);
                    if (asnNode != null)
                    {
                        TriggerDetection detection = TriggerDetection.High;
                        // A missing "ev" attribute throws, which ends the loop and also skips the
                        // Enable read further down.
                        if (Utility.VPUStringToEnum(asnNode.Attributes.GetNamedItem("ev").Value, ref detection))
                        {
                            setting.GetGPI(index).Detection = detection;
                        }

                        // NAME is required. Without it the exception ends the loop, leaving later
                        // GPIs and Enable at their defaults.
                        setting.GetGPI(index).Name = asnNode.SelectSingleNode("NAME").InnerText;

                        XmlNode iconNode = asnNode.SelectSingleNode("ICON");
                        if (iconNode != null)
                        {
                            // "-"追加対応
                            setting.GetGPI(index).Printable = iconNode.Attributes.GetNamedItem("sw").Value;

                            if (setting.GetGPI(index).Printable != "OFF")
                            {
                                setting.GetGPI(index).Printable = asnNode.SelectSingleNode("ICON").InnerText;
                            }
                        }
                    }
                }

                // The GPIO element's sw attribute enables the GPI inputs only when it is exactly
                // "ON". It is read after the ASN loop, so a failure there skips it.
                XmlAttributeCollection attributes = xml.SelectSingleNode(parentTag + "/GPIO").Attributes;
                if (attributes != null)
                {
                    string enabled = attributes.GetNamedItem("sw").Value;
                    setting.Enable = (enabled == "ON");
                }
            }
            catch
            {
            }

            return setting;
        }

        /// <summary>
        /// 速度単位解析
        /// </summary>
        /// <remarks>metaファイル情報より速度単位を解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>速度単位</returns>
        static SpeedUnit GetSpeedUnit(XmlDocument xml, string parentTag)
        {
            // MPH is returned when R-Speed/Unit is missing. Both return paths below return the
            // same variable.
            SpeedUnit setting = SpeedUnit.MPH;

            try
            {
                string temp = xml.SelectSingleNode(parentTag + "/R-Speed/Unit").InnerText;

                if (Utility.VPUStringToEnum(temp, ref setting))
                {
                    return setting;
                }
            }
            catch { }

            return setting;
        }

        /// <summary>
        /// PreRec(エンジン始動時間、イグニッションON時間)
        /// </summary>
        /// <remarks>metaファイル情報よりPreRecを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>PreRec</returns>
        static DateTime GetRecordStartTime(XmlDocument xml, string parentTag)
        {
            try
            {
                //存在チェック
                XmlNode node = xml.SelectSingleNode(parentTag + "/PreST");
                // A missing or empty PreST gives DateTime(0), the same value as DateTime.MinValue.
                if (node == null || string.IsNullOrEmpty(node.InnerText))
                {
                    return new DateTime(0);
                }

                //文字列切り出し
                string str = node.InnerText;
                // The value is read from fixed positions in a "YYYY-MM-DD hh:mm:ss" shaped string.
                // The characters at positions 4, 7, 10, 13 and 16 are skipped whatever they are.
                // Text shorter than 19 characters, or non-digits in a field, throws.
                int y = int.Parse(str.Substring(0, 4));
                int m = int.Parse(str.Substring(5, 2));
                int d = int.Parse(str.Substring(8, 2));
                int h = int.Parse(str.Substring(11, 2));
                int n = int.Parse(str.Substring(14, 2));
                int s = int.Parse(str.Substring(17, 2));

                // The DateTime constructor also throws on out-of-range parts, such as month 13.
                // That exception is caught below like a parse error.
                return new DateTime(y, m, d, h, n, s);
            }
            catch
            {
                // Logs with an empty message, then falls through to new DateTime(), which equals
                // the not-present result above.
                FESDK.GetLogging().OutputErrLogging("");
            }

            return new DateTime();
        }

        /// <summary>
        /// Recording End Time + Post Recording
        /// </summary>
        /// <remarks>metaファイル情報よりRecording End Time + Post Recordingを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>Recording End Time</returns>
        static DateTime GetRecordEndTime(XmlDocument xml, string parentTag)
        {
            try
            {
                //存在チェック
                XmlNode node = xml.SelectSingleNode(parentTag + "/RecET");
                // The same rules as PreST: a missing or empty RecET gives DateTime(0).
                if (node == null || string.IsNullOrEmpty(node.InnerText))
                {
                    return new DateTime(0);
                }


                //文字列切り出し
                string str = node.InnerText;
                // The same fixed-position slicing as GetRecordStartTime, over the first 19
                // characters.
                int y = int.Parse(str.Substring(0, 4));
                int m = int.Parse(str.Substring(5, 2));
                int d = int.Parse(str.Substring(8, 2));
                int h = int.Parse(str.Substring(11, 2));
                int n = int.Parse(str.Substring(14, 2));
                int s = int.Parse(str.Substring(17, 2));

                return new DateTime(y, m, d, h, n, s);

            }
            catch
            {
                // Failure is logged with an empty message and returns the same zero DateTime as a
                // missing element.
                FESDK.GetLogging().OutputErrLogging("");
            }

            return new DateTime();
        }

        /// <summary>
        /// Recording Duration
        /// </summary>
        /// <remarks>metaファイル情報よりRecording Durationを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>Recording Duration</returns>
        static int GetRecordDuration(XmlDocument xml, string parentTag)
        {
            // 0 is returned for a missing RecDR or a non-integer value.
            int setting = 0;

            try
            {
                string temp = xml.SelectSingleNode(parentTag + "/RecDR").InnerText;
                setting = int.Parse(temp);
            }
            catch { }

            return setting;
        }

        /// <summary>
        /// 間欠録画
        /// </summary>
        /// <remarks>metaファイル情報より間欠録画状態を解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>間欠録画状態</returns>
        static bool GetIntermittentRecord(XmlDocument xml, string parentTag)
        {
            string temp = "";

            try
            {
                // A missing RecMode element or interval attribute throws; it is logged and temp
                // stays "".
                temp = xml.SelectSingleNode(parentTag + "/RecMode").Attributes.GetNamedItem("interval").Value;
            }
            catch 
            {
                FESDK.GetLogging().OutputErrLogging("");
            }
            // Intermittent recording is on only for the exact text "ON"; missing values and any
            // other text give false.
            if (temp == "ON") return true;
            return false;
        }
        /// <summary>
        /// 画質C2～C15
        /// </summary>
        /// <remarks>metaファイル情報より画質C2～C15を解析（文字列、VGAなど）</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>Record Rate</returns>
        static RecordQualityValue GetRecordRate(XmlDocument xml, string parentTag)
        {
            // Reads F-Info/RecRate directly. FInfo uses this only on the older-layout path.
            RecordQualityValue setting = RecordQualityValue.Unknown;

            try
            {
                string temp = xml.SelectSingleNode(parentTag + "/RecRate").InnerText;

                // Both return paths return setting. A missing element is logged and returns
                // Unknown.
                if (Utility.VPUStringToEnum(temp, ref setting))
                {
                    return setting;
                }
            }
            catch
            {
                FESDK.GetLogging().OutputErrLogging("");
            }

            return setting;
        }

        /// <summary>
        /// metaファイル名情報よりファイル名を解析
        /// </summary>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>ファイル名</returns>
        static string GetFileName(XmlDocument xml, string parentTag)
        {
            string setting = "";

            try
            {
                // The F-Name text is returned as is. A missing element is logged and gives "".
                string temp = xml.SelectSingleNode(parentTag + "/F-Name").InnerText;

                return temp;
            }
            catch 
            {
                FESDK.GetLogging().OutputErrLogging("");
            }

            return setting;
        }

        /// <summary>
        /// Video Channel
        /// </summary>
        /// <remarks>metaファイル情報よりVideo Channelを解析</remarks>
        /// <param name="xml">metaファイルのxmlデータ</param>
        /// <param name="parentTag">親のタグ</param>
        /// <returns>Video Channel</returns>
        static int GetVideoChannel(XmlDocument xml, string parentTag)
        {
            int setting = 1;

            try
            {
                // 1 is returned for a missing V-CH or non-integer text.
                setting = int.Parse(xml.SelectSingleNode(parentTag + "/V-CH").InnerText);
            }
            catch
            {
            }

            return setting;
        }
        #endregion
        #region Take over from VUAME APP
        /// <summary>
        /// Bookmarkファイルから警察特有情報を取得
        /// </summary>
        /// <param name="bmFile">Bookmarkファイルのパス</param>
        /// <param name="info">情報取得オブジェクト</param>
        /// <returns>ResultCode</returns>
        public static ResultCode GetBookMarkOfficers(string bmFile, ref MetaInfo info)
        {
            // An empty path is treated as "no bookmark": info is left unchanged and Success is
            // returned.
            if (string.IsNullOrEmpty(bmFile))
                return ResultCode.Success;

            try
            {
                XmlDocument doc = new XmlDocument();
                // Load and lookup errors are caught below and reported as Error after a debug log
                // entry.
                doc.Load(bmFile);

                // With the Login element as parent, Agency, UnitName, Area, V-ID, Shift and
                // Officers are read directly under Login. Without a Login element, the
                // OfficerSetting from the meta file is kept.
                if (doc.SelectNodes("GENERAL/EVENTINFO/LoginInfo/Login").Count > 0)
                {
                    info.OfficerSetting = GetOfficerSetting(doc, "GENERAL/EVENTINFO/LoginInfo/Login");
                }

                // Field elements are applied after GetOfficerSetting, so they override it: Field
                // id n writes slot n-1, for example id=3 → slot 2, the Shift/PTN slot.
                XmlNode node = doc.SelectSingleNode("GENERAL/EVENTINFO/LoginInfo/Login/Field[@id=1]");
                if (node != null)
                {
                    info.OfficerSetting.SetFieldValue(0, node.InnerText);
                }

                node = doc.SelectSingleNode("GENERAL/EVENTINFO/LoginInfo/Login/Field[@id=2]");
                if (node != null)
                {
                    info.OfficerSetting.SetFieldValue(1, node.InnerText);
                }

                node = doc.SelectSingleNode("GENERAL/EVENTINFO/LoginInfo/Login/Field[@id=3]");
                if (node != null)
                {
                    info.OfficerSetting.SetFieldValue(2, node.InnerText);
                }

                node = doc.SelectSingleNode("GENERAL/EVENTINFO/LoginInfo/Login/Field[@id=4]");
                if (node != null)
                {
                    info.OfficerSetting.SetFieldValue(3, node.InnerText);
                }
                node = doc.SelectSingleNode("GENERAL/EVENTINFO/LoginInfo/Login/Field[@id=5]");
                if (node != null)
                {
                    info.OfficerSetting.SetFieldValue(4, node.InnerText);
                }

                // Success is returned even when no Login or Field element was found.
                return ResultCode.Success;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug(string.Format("LoginInfo/Login Parse Error BM={0}, EX={1}", bmFile, ex.ToString()));
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// BmkChanges.xmlから警察特有情報を取得
        /// </summary>
        /// <param name="bmFile">BmkChanges.xmlのパス</param>
        /// <param name="info">情報取得オブジェクト</param>
        /// <returns>ResultCode</returns>
        public static ResultCode GetMetaChanges(string bmFile, ref MetaInfo info)
        {
            if (string.IsNullOrEmpty(bmFile))
                return ResultCode.Success;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(bmFile);

                // The whole officer setting is replaced only when a METADATA_USERCHANGES element
                // exists. That element is used as the parent, so its direct Agency, Shift and
                // Officers children are read.
                if (doc.SelectNodes("GENERAL/METADATA_USERCHANGES").Count > 0)
                {
                    info.OfficerSetting = GetOfficerSetting(doc, "GENERAL/METADATA_USERCHANGES");
                }

                // A file without METADATA_USERCHANGES still returns Success and leaves info
                // unchanged.
                return ResultCode.Success;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug(String.Format("METADATA_USERCHANGES Parse Error BM={0}, EX={1}:{2}",bmFile,ex.GetType().Name,ex.Message));
                return ResultCode.Error;
            }

        }
        #endregion
    }
}
