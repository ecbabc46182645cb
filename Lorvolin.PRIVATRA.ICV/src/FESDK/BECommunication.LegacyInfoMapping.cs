/*
 * Converts configuration and device state objects into the strings, numeric codes and bit masks
 * that BECommunication exchanges with the VPU. It also holds the public entry points for officer
 * information, file transfer timestamps, the SD file list, HDD buffering, server polling and file
 * list refresh. The mapping helpers are pure functions of their arguments; most of them throw an
 * Exception with a "VPU Configuration" message when a value has no mapping. The officer methods
 * share offInfo under offLock, and several other entry points act only when vpuControl reports a
 * Frontend client.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.MultimediaContract;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Timer = System.Threading.Timer;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class BECommunication : FEDisposable, IBECommunication
    {
        /// <summary>
        /// Builds the BWC mode string. When WLAN2AP is in use, the switch value matters: CTB+On
        /// gives "CTB", Off+On gives "WLAN", and any other pair gives "OFF". When WLAN2AP is not in
        /// use, value is ignored and only mode decides, so CTB with SwitchValue.Off still gives
        /// "CTB".
        /// </summary>
        private string BWCModeToStr(WLANInfoVer25 wlanInfoV25, BWCMode mode, SwitchValue value)
        {
            // A null wlanInfoV25 counts as "not in use", so callers without version 2.5 WLAN info
            // take the simpler branch below.
            if (this.IsWLAN2APUse(wlanInfoV25))
            {
                if (BWCMode.CTB == mode && SwitchValue.On == value)
                {
                    return "CTB";
                }
                if (BWCMode.Off == mode && SwitchValue.On == value)
                {
                    return "WLAN";
                }
                return "OFF";
            }
            // "WLAN" can only come from the branch above. Without WLAN2AP every non-CTB mode, Off
            // included, collapses to "OFF".
            if (BWCMode.CTB != mode)
            {
                return "OFF";
            }
            return "CTB";
        }

        /// <summary>
        /// Null-tolerant wrapper so BWCModeToStr can be called with missing WLAN info.
        /// </summary>
        private bool IsWLAN2APUse(WLANInfoVer25 wlanInfoV25)
        {
            if (wlanInfoV25 == null)
            {
                return false;
            }
            return wlanInfoV25.IsWLAN2APUse;
        }

        /// <summary>
        /// Maps the Mk2 record quality to the resolution label sent to the VPU. The label is taken
        /// from the case, not the enum name: VGA_2Mbps becomes "D1 HI" and VGA_1Mbps becomes "D1
        /// 10".
        /// </summary>
        private string GetResolutionStringMk2(RecordQualityValue recordQualityValue)
        {
            switch (recordQualityValue)
            {
                case RecordQualityValue.VGA_2Mbps:
                    return "D1 HI";
                case RecordQualityValue.D1_STD:
                    return "D1 STD";
                case RecordQualityValue.VGA_1Mbps:
                    return "D1 10";
                case RecordQualityValue.CIF:
                    return "CIF";
                // Unknown is grouped with default, so an unset quality fails loudly instead of
                // sending a guessed label.
                case RecordQualityValue.Unknown:
                default:

                    // アプリケーション起動時の処理に失敗しました。
                    throw new Exception(string.Format("VPU Configuration : Invalid resolution definition. / {0}", recordQualityValue.ToString()));
            }
        }

        /// <summary>
        /// Reads the VPU stream settings XML and splits it into per-camera out values for cameras 1
        /// to 5: resolution, bitrate and frame rate from Streaming nodes, and a 0/1 microphone flag
        /// from CameraIn nodes. The parsed XmlDocument is also handed back in xd, so the caller can
        /// read further nodes without fetching the XML again.
        /// </summary>
        private void GetStreamingSettings(
            IConfig config,
            out string cam1ResolutionForStreaming,
            out ushort cam1BitrateForStreaming,
            out byte cam1FramerateForStreaming,
            out string cam2ResolutionForStreaming,
            out ushort cam2BitrateForStreaming,
            out byte cam2FramerateForStreaming,
            out string cam3ResolutionForStreaming,
            out ushort cam3BitrateForStreaming,
            out byte cam3FramerateForStreaming,
            out string cam4ResolutionForStreaming,
            out ushort cam4BitrateForStreaming,
            out byte cam4FramerateForStreaming,
            out string cam5ResolutionForStreaming,
            out ushort cam5BitrateForStreaming,
            out byte cam5FramerateForStreaming,
            out byte cam1Mic,
            out byte cam2Mic,
            out byte cam3Mic,
            out byte cam4Mic,
            out byte cam5Mic,
            out XmlDocument xd)
        {
            // Every out parameter is preset before any work. A camera with no matching node keeps
            // a null resolution and zeros, and the defaults are already in place if the XML fetch
            // below throws.
            cam1ResolutionForStreaming = null;
            cam1BitrateForStreaming = 0;
            cam1FramerateForStreaming = 0;
            cam2ResolutionForStreaming = null;
            cam2BitrateForStreaming = 0;
            cam2FramerateForStreaming = 0;
            cam3ResolutionForStreaming = null;
            cam3BitrateForStreaming = 0;
            cam3FramerateForStreaming = 0;
            cam4ResolutionForStreaming = null;
            cam4BitrateForStreaming = 0;
            cam4FramerateForStreaming = 0;
            cam5ResolutionForStreaming = null;
            cam5BitrateForStreaming = 0;
            cam5FramerateForStreaming = 0;
            cam1Mic = 0;
            cam2Mic = 0;
            cam3Mic = 0;
            cam4Mic = 0;
            cam5Mic = 0;

            ResultCode code;
            string xml = null;

            // A non-Success code aborts with the numeric code in the message. A malformed XML
            // string makes LoadXml throw an XmlException, which also propagates.
            code = config.GetConfigXML("<VPU><StreamSettings>", out xml);
            if (ResultCode.Success != code)
            {
                // アプリケーション起動時の処理に失敗しました。
                throw new Exception(string.Format("VPU Configuration : Error get streaming infomation. / {0}", (int)code));
            }

            // xd is only assigned here, after the fetch succeeded, so on that failure path the
            // caller gets the exception rather than a document.
            xd = new XmlDocument();
            xd.LoadXml(xml);

            // The "//" path matches Streaming children of StreamSettings at any depth. Zero
            // matches leaves all stream outputs at their defaults.
            XmlNodeList recordInfos = xd.SelectNodes("//StreamSettings/Streaming");
            for (int i = 0; i < recordInfos.Count; i++)
            {
                // The id stays 0 when the node has no id attribute, and the switch below then
                // rejects the node.
                int id = 0; // 1-based

                string resolution = null;
                ushort bitrate = 0;
                byte fps = 0;

                XmlAttributeCollection attributes = recordInfos[i].Attributes;

                for (int j = 0; j < attributes.Count; j++)
                {
                    if (attributes[j].Name == "id")
                    {
                        // Attributes are matched by exact, case-sensitive name. Unknown attributes
                        // are skipped, and an attribute missing from a node leaves that value at
                        // null or 0.
                        id = int.Parse(attributes[j].Value);
                    }
                    else if (attributes[j].Name == "resolution")
                    {
                        resolution = attributes[j].Value;
                    }
                    else if (attributes[j].Name == "bps")
                    {
                        // ushort.Parse and byte.Parse throw on non-numeric text and on values out
                        // of range. For example, bps="70000" exceeds 65535 and fps="300" exceeds
                        // 255, so either one aborts the whole read.
                        bitrate = ushort.Parse(attributes[j].Value);
                    }
                    else if (attributes[j].Name == "fps")
                    {
                        fps = byte.Parse(attributes[j].Value);
                    }
                }

                // Duplicate ids are not rejected: a later node with the same id overwrites the
                // values from an earlier one.
                switch (id)
                {
                    case 1:
                        cam1ResolutionForStreaming = resolution;
                        cam1BitrateForStreaming = bitrate;
                        cam1FramerateForStreaming = fps;
                        break;
                    case 2:
                        cam2ResolutionForStreaming = resolution;
                        cam2BitrateForStreaming = bitrate;
                        cam2FramerateForStreaming = fps;
                        break;
                    case 3:
                        cam3ResolutionForStreaming = resolution;
                        cam3BitrateForStreaming = bitrate;
                        cam3FramerateForStreaming = fps;
                        break;
                    case 4:
                        cam4ResolutionForStreaming = resolution;
                        cam4BitrateForStreaming = bitrate;
                        cam4FramerateForStreaming = fps;
                        break;
                    case 5:
                        cam5ResolutionForStreaming = resolution;
                        cam5BitrateForStreaming = bitrate;
                        cam5FramerateForStreaming = fps;
                        break;
                    // Stream ids outside 1..5, including a missing id, are treated as a
                    // configuration error.
                    default:
                        throw new Exception("VPU Configuration : Error get invalid streaming infomation. ");
                }
            }

            // Second pass over the same document. It only fills the microphone flags, which stay 0
            // for cameras with no CameraIn node.
            XmlNodeList streamInfos = xd.SelectNodes("//StreamSettings/CameraIn");
            for (int i = 0; i < streamInfos.Count; i++)
            {
                int id = 0; // 1-based
                byte cameraMic = 0;

                XmlNode node = streamInfos[i];
                XmlAttributeCollection attributes = node.Attributes;

                for (int j = 0; j < attributes.Count; j++)
                {
                    // Only the id attribute is needed here, so the scan stops at the first one
                    // found.
                    if (attributes[j].Name == "id")
                    {
                        id = int.Parse(attributes[j].Value);
                        break;
                    }
                }

                // The Cam-AudioIn descendant is required. If it is absent, SelectSingleNode
                // returns null and the Attributes access throws.
                XmlAttributeCollection attributesIn = node.SelectSingleNode(".//Cam-AudioIn").Attributes;
                // Only the first attribute is tested, whatever its name, and only the exact text
                // "ON" sets the flag. "on" or "On" leave the microphone at 0.
                if (attributesIn[0].Value == "ON")
                {
                   cameraMic = 1;
                }

                // Unlike the streaming pass, there is no default branch here. A CameraIn with an
                // id outside 1..5, or with no id, is ignored silently.
                switch (id)
                {
                    case 1:
                        cam1Mic = cameraMic;
                        break;
                    case 2:
                        cam2Mic = cameraMic;
                        break;
                    case 3:
                        cam3Mic = cameraMic;
                        break;
                    case 4:
                        cam4Mic = cameraMic;
                        break;
                    case 5:
                        cam5Mic = cameraMic;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the Mk3 resolution enum to a "WxH" string.
        /// </summary>
        private string GetResolutionStringMk3(Resolution resolution)
        {
            switch (resolution)
            {
                case Resolution.Resolution_1920x1080:
                    return "1920x1080";
                case Resolution.Resolution_1280x720:
                    return "1280x720";
                case Resolution.Resolution_640x360:
                    return "640x360";
                case Resolution.Resolution_320x180:
                    return "320x180";
                // 640x480 is deliberately grouped with default, so it is rejected for Mk3 along
                // with any unlisted value.
                case Resolution.Resolution_640x480:
                default:

                    // アプリケーション起動時の処理に失敗しました。
                    throw new Exception(string.Format("VPU Configuration : Invalid resolution definition. / {0}", resolution.ToString()));
            }
        }

        /// <summary>
        /// Returns a bitrate number, not a string despite the name. The value is the enum's Mbps
        /// figure times 1024: BitRate_1_5Mps gives 1.5*1024 = 1536 and BitRate_0_25Mps gives 256.
        /// The largest, 14*1024 = 14336, fits in a ushort.
        /// </summary>
        private ushort GetBitrateStringMk3(BitRate bitrate)
        {
            switch (bitrate)
            {
                case BitRate.BitRate_14Mps:
                    return 14 * 1024;
                case BitRate.BitRate_12Mps:
                    return 12 * 1024;
                case BitRate.BitRate_10Mps:
                    return 10 * 1024;
                case BitRate.BitRate_8Mps:
                    return 8 * 1024;
                case BitRate.BitRate_6Mps:
                    return 6 * 1024;
                case BitRate.BitRate_4Mps:
                    return 4 * 1024;
                case BitRate.BitRate_3Mps:
                    return 3 * 1024;
                case BitRate.BitRate_2Mps:
                    return 2 * 1024;
                case BitRate.BitRate_1_5Mps:
                    // The fractional rates are written as literals because 1.5 * 1024 would be a
                    // double and would not convert implicitly to ushort.
                    return 1536;
                case BitRate.BitRate_1Mps:
                    return 1 * 1024;
                case BitRate.BitRate_0_75Mps:
                    return 768;
                case BitRate.BitRate_0_5Mps:
                    return 512;
                case BitRate.BitRate_0_25Mps:
                    return 256;
            }

            // アプリケーション起動時の処理に失敗しました。
            throw new Exception(string.Format("VPU Configuration : Invalid bitrate definition. / {0}", bitrate.ToString()));
        }

        /// <summary>
        /// Produces the Mk2 recording mode code from 0 to 7 from the record settings.
        /// </summary>
        private byte GetRecordingModeMk2(RecordInfo recordInfo)
        {
            // IntermittentRecord takes priority. When it is On, BackgroundRecMod is not read at
            // all, and the result equals the code of RecMode.IntermittentRec.
            if (SwitchValue.On == recordInfo.IntermittentRecord)
            {
                return 1;
            }
            else
            {
                // The codes run in enum-case order: NormalRec 0, IntermittentRec 1, then the three
                // slot variants 2 to 4, and their 1fps counterparts 5 to 7. Any other mode throws.
                switch (recordInfo.BackgroundRecMod)
                {
                    case RecMode.NormalRec:
                        return 0;
                    case RecMode.IntermittentRec:
                        return 1;
                    case RecMode.BackgroundSlot4:
                        return 2;
                    case RecMode.BackgroundSlot34:
                        return 3;
                    case RecMode.BackgroundSlot234:
                        return 4;
                    case RecMode.Background1fpsSlot4:
                        return 5;
                    case RecMode.Background1fpsSlot34:
                        return 6;
                    case RecMode.Background1fpsSlot234:
                        return 7;
                    default:

                        // アプリケーション起動時の処理に失敗しました。
                        throw new Exception(string.Format("VPU Configuration : Invalid Background rec definition. / {0}", recordInfo.BackgroundRecMod.ToString()));
                }
            }
        }

        /// <summary>
        /// Packs the Mk3 background recording channel switches into a 12-bit mask. Camera video
        /// uses bits 0 to 4, camera video plus audio uses bits 5 to 8, and audio uses bits 9 to 11.
        /// </summary>
        private ushort GetBackgroundRecordingChannelsMk3(RecordInfoVer25 recordInfo)
        {
            SwitchValue[] backgroundRecCameraVideo = recordInfo.BackgroundChannelSelectCamera;
            SwitchValue[] backgroundRecCameraInVideoInAudio = recordInfo.BackgroundChannelSelectCameraAudio;
            SwitchValue[] backgroundRecCameraAudio = recordInfo.BackgroundChannelSelectAudio;

            // The arrays must hold at least 5, 4 and 3 entries, or indexing throws. Example:
            // camera 1 video On and audio 1 On, everything else Off, gives 1 | 512 = 513.
            return (ushort)(
                ((SwitchValue.On == backgroundRecCameraVideo[0]) ? 1 : 0) | // カメラ1の映像
                ((SwitchValue.On == backgroundRecCameraVideo[1]) ? 2 : 0) | // カメラ2の映像
                ((SwitchValue.On == backgroundRecCameraVideo[2]) ? 4 : 0) | // カメラ3の映像
                ((SwitchValue.On == backgroundRecCameraVideo[3]) ? 8 : 0) | // カメラ4の映像
                ((SwitchValue.On == backgroundRecCameraVideo[4]) ? 16 : 0) | // 準カメラの映像
                ((SwitchValue.On == backgroundRecCameraInVideoInAudio[0]) ? 32 : 0) | // カメラ1の映像+音声
                ((SwitchValue.On == backgroundRecCameraInVideoInAudio[1]) ? 64 : 0) | // カメラ2の映像+音声
                ((SwitchValue.On == backgroundRecCameraInVideoInAudio[2]) ? 128 : 0) | // カメラ3の映像+音声
                ((SwitchValue.On == backgroundRecCameraInVideoInAudio[3]) ? 256 : 0) | // カメラ4の映像+音声
                ((SwitchValue.On == backgroundRecCameraAudio[0]) ? 512 : 0) | // 音声1
                ((SwitchValue.On == backgroundRecCameraAudio[1]) ? 1024 : 0) | // 音声2
                ((SwitchValue.On == backgroundRecCameraAudio[2]) ? 2048 : 0)); // 音声3
        }

        /// <summary>
        /// Packs the normal recording channels into one byte. Five camera video bits and three
        /// audio bits fill all 8 bits exactly.
        /// </summary>
        private byte GetRecordingChannelsMk3(RecordInfoVer25 recordInfo)
        {
            SwitchValue[] recCameraVideo = recordInfo.RecChannelSelectCamera;
            SwitchValue[] recCameraAudio = recordInfo.RecChannelSelectAudio;

            // Example: camera 2 video On and audio 3 On gives 2 | 128 = 130. The camera array
            // needs 5 entries and the audio array needs 3.
            return (byte)(
                ((SwitchValue.On == recCameraVideo[0]) ? 1 : 0) | // カメラ1の映像
                ((SwitchValue.On == recCameraVideo[1]) ? 2 : 0) | // カメラ2の映像
                ((SwitchValue.On == recCameraVideo[2]) ? 4 : 0) | // カメラ3の映像
                ((SwitchValue.On == recCameraVideo[3]) ? 8 : 0) | // カメラ4の映像
                ((SwitchValue.On == recCameraVideo[4]) ? 16 : 0) | // 準カメラの映像
                ((SwitchValue.On == recCameraAudio[0]) ? 32 : 0) | // 音声1
                ((SwitchValue.On == recCameraAudio[1]) ? 64 : 0) | // 音声2
                ((SwitchValue.On == recCameraAudio[2]) ? 128 : 0)); // 音声3
        }

        /// <summary>
        /// Converts the power-on output choice for video out 1 into the numeric code 0 to 3.
        /// </summary>
        private byte GetVideoOut1OutputAfterPowerOn(DefaultInfo defaultInfo)
        {
            switch (defaultInfo.ThroughOut)
            {
                case InitThroughOut.Last:// between last time. (0 fixed) Four split..
                    return 0; 
                case InitThroughOut._1:// Camera1
                    return 1;
                // The codes are positional, not the camera numbers: InitThroughOut._3 is sent as
                // 2, and Enc_Out as 3.
                case InitThroughOut._3:// Camera3
                    return 2;
                case InitThroughOut.Enc_Out:// Encoder out
                    return 3;
            }

            // Any value not listed above is sent as 0, the same code as Last, instead of raising
            // an error.
            return 0;
        }

        //MK2250644追加 ユーザーフィルタ
        private uint GetStartEventFilterforSimultaneousRecordingMk2(TriggerFilterInfo.RecordInfo[] startInfo)
        {
            // Builds the Mk2 start event filter from the first 24 entries. Indexes 0 to 2 set
            // values 1, 2 and 4. From index 3 on, each index sets 2^(index+1), so the value 8 is
            // never set and index 23 sets 16777216. Example: only index 3 On gives 16.
            return (uint)(
                ((startInfo[0].Value == SwitchValue.On) ? 1 : 0) | //0000.0000.0000.0000.0000.0000.0000.0001
                ((startInfo[1].Value == SwitchValue.On) ? 2 : 0) | //0000.0000.0000.0000.0000.0000.0000.0010
                ((startInfo[2].Value == SwitchValue.On) ? 4 : 0) | //0000.0000.0000.0000.0000.0000.0000.0100
                ((startInfo[3].Value == SwitchValue.On) ? 16 : 0) | //0000.0000.0000.0000.0000.0000.0001.0000
                ((startInfo[4].Value == SwitchValue.On) ? 32 : 0) | //0000.0000.0000.0000.0000.0000.0010.0000
                ((startInfo[5].Value == SwitchValue.On) ? 64 : 0) | //0000.0000.0000.0000.0000.0000.0100.0000
                ((startInfo[6].Value == SwitchValue.On) ? 128 : 0) |  //0000.0000.0000.0000.0000.0000.1000.0000
                ((startInfo[7].Value == SwitchValue.On) ? 256 : 0) |  //0000.0000.0000.0000.0000.0001.0000.0000
                ((startInfo[8].Value == SwitchValue.On) ? 512 : 0) |  //0000.0000.0000.0000.0000.0010.0000.0000
                ((startInfo[9].Value == SwitchValue.On) ? 1024 : 0) | //0000.0000.0000.0000.0000.0100.0000.0000
                ((startInfo[10].Value == SwitchValue.On) ? 2048 : 0) |  //0000.0000.0000.0000.0000.1000.0000.0000
                ((startInfo[11].Value == SwitchValue.On) ? 4096 : 0) |  //0000.0000.0000.0000.0001.0000.0000.0000
                ((startInfo[12].Value == SwitchValue.On) ? 8192 : 0) |  //0000.0000.0000.0000.0010.0000.0000.0000
                ((startInfo[13].Value == SwitchValue.On) ? 16384 : 0) | //0000.0000.0000.0000.0100.0000.0000.0000
                ((startInfo[14].Value == SwitchValue.On) ? 32768 : 0) | //0000.0000.0000.0000.1000.0000.0000.0000
                ((startInfo[15].Value == SwitchValue.On) ? 65536 : 0) | //0000.0000.0000.0001.0000.0000.0000.0000
                ((startInfo[16].Value == SwitchValue.On) ? 131072 : 0) |  //0000.0000.0000.0010.0000.0000.0000.0000
                ((startInfo[17].Value == SwitchValue.On) ? 262144 : 0) |  //0000.0000.0000.0100.0000.0000.0000.0000
                ((startInfo[18].Value == SwitchValue.On) ? 524288 : 0) |  //0000.0000.0000.1000.0000.0000.0000.0000
                ((startInfo[19].Value == SwitchValue.On) ? 1048576 : 0) | //0000.0000.0001.0000.0000.0000.0000.0000
                ((startInfo[20].Value == SwitchValue.On) ? 2097152 : 0) | //0000.0000.0010.0000.0000.0000.0000.0000
                ((startInfo[21].Value == SwitchValue.On) ? 4194304 : 0) | //0000.0000.0100.0000.0000.0000.0000.0000
                ((startInfo[22].Value == SwitchValue.On) ? 8388608 : 0) | //0000.0000.1000.0000.0000.0000.0000.0000
                ((startInfo[23].Value == SwitchValue.On) ? 16777216 : 0)  //0000.0001.0000.0000.0000.0000.0000.0000
                );
        }

        /// <summary>
        /// Mk3 variant of the start filter. It reads entries up to index 28, so the array must hold
        /// at least 29 entries.
        /// </summary>
        private uint GetStartEventFilterforSimultaneousRecordingMk3(TriggerFilterInfo.RecordInfo[] startInfo)
        {
            // Indexes 0 to 4 set 1 to 16. Index 5 jumps to 64, so the value 32 is never set.
            // Indexes 23 to 25 and 27 are not read, and indexes 26 and 28 fill the values 2^24 and
            // 2^25.
            return (uint)(
                ((startInfo[0].Value == SwitchValue.On) ? 1 : 0) | //0000.0000.0000.0000.0000.0000.0000.0001
                ((startInfo[1].Value == SwitchValue.On) ? 2 : 0) | //0000.0000.0000.0000.0000.0000.0000.0010
                ((startInfo[2].Value == SwitchValue.On) ? 4 : 0) | //0000.0000.0000.0000.0000.0000.0000.0100
                ((startInfo[3].Value == SwitchValue.On) ? 8 : 0) | //0000.0000.0000.0000.0000.0000.0000.1000
                ((startInfo[4].Value == SwitchValue.On) ? 16 : 0) | //0000.0000.0000.0000.0000.0000.0001.0000
                ((startInfo[5].Value == SwitchValue.On) ? 64 : 0) | //0000.0000.0000.0000.0000.0000.0100.0000
                ((startInfo[6].Value == SwitchValue.On) ? 128 : 0) |  //0000.0000.0000.0000.0000.0000.1000.0000
                ((startInfo[7].Value == SwitchValue.On) ? 256 : 0) |  //0000.0000.0000.0000.0000.0001.0000.0000
                ((startInfo[8].Value == SwitchValue.On) ? 512 : 0) |  //0000.0000.0000.0000.0000.0010.0000.0000
                ((startInfo[9].Value == SwitchValue.On) ? 1024 : 0) | //0000.0000.0000.0000.0000.0100.0000.0000
                ((startInfo[10].Value == SwitchValue.On) ? 2048 : 0) |  //0000.0000.0000.0000.0000.1000.0000.0000
                ((startInfo[11].Value == SwitchValue.On) ? 4096 : 0) |  //0000.0000.0000.0000.0001.0000.0000.0000
                ((startInfo[12].Value == SwitchValue.On) ? 8192 : 0) |  //0000.0000.0000.0000.0010.0000.0000.0000
                ((startInfo[13].Value == SwitchValue.On) ? 16384 : 0) | //0000.0000.0000.0000.0100.0000.0000.0000
                ((startInfo[14].Value == SwitchValue.On) ? 32768 : 0) | //0000.0000.0000.0000.1000.0000.0000.0000
                ((startInfo[15].Value == SwitchValue.On) ? 65536 : 0) | //0000.0000.0000.0001.0000.0000.0000.0000
                ((startInfo[16].Value == SwitchValue.On) ? 131072 : 0) |  //0000.0000.0000.0010.0000.0000.0000.0000
                ((startInfo[17].Value == SwitchValue.On) ? 262144 : 0) |  //0000.0000.0000.0100.0000.0000.0000.0000
                ((startInfo[18].Value == SwitchValue.On) ? 524288 : 0) |  //0000.0000.0000.1000.0000.0000.0000.0000
                ((startInfo[19].Value == SwitchValue.On) ? 1048576 : 0) | //0000.0000.0001.0000.0000.0000.0000.0000
                ((startInfo[20].Value == SwitchValue.On) ? 2097152 : 0) | //0000.0000.0010.0000.0000.0000.0000.0000
                ((startInfo[21].Value == SwitchValue.On) ? 4194304 : 0) | //0000.0000.0100.0000.0000.0000.0000.0000
                ((startInfo[22].Value == SwitchValue.On) ? 8388608 : 0) | //0000.0000.1000.0000.0000.0000.0000.0000
                ((startInfo[26].Value == SwitchValue.On) ? 16777216 : 0) | //0000.0001.0000.0000.0000.0000.0000.0000
                ((startInfo[28].Value == SwitchValue.On) ? 33554432 : 0) //0000.0010.0000.0000.0000.0000.0000.0000
                );
        }

        /// <summary>
        /// Mk2 stop event filter over indexes 0 to 24, so at least 25 entries are required.
        /// </summary>
        private uint GetStopEventFilterforSimultaneousRecordingMk2(TriggerFilterInfo.StopInfo[] stopInfo)
        {
            // The two entries near the top are crossed over: index 2 sets 2 and index 1 sets 4.
            // Every other index n sets 2^n, up to index 24 = 16777216. Example: only index 1 On
            // gives 4.
            return (uint)(
                ((stopInfo[0].Value == SwitchValue.On) ? 1 : 0) | //0000.0000.0000.0000.0000.0000.0000.0001
                ((stopInfo[2].Value == SwitchValue.On) ? 2 : 0) | //0000.0000.0000.0000.0000.0000.0000.0010
                ((stopInfo[1].Value == SwitchValue.On) ? 4 : 0) | //0000.0000.0000.0000.0000.0000.0000.0100
                ((stopInfo[3].Value == SwitchValue.On) ? 8 : 0) | //0000.0000.0000.0000.0000.0000.0000.1000
                ((stopInfo[4].Value == SwitchValue.On) ? 16 : 0) | //0000.0000.0000.0000.0000.0000.0001.0000
                ((stopInfo[5].Value == SwitchValue.On) ? 32 : 0) | //0000.0000.0000.0000.0000.0000.0010.0000
                ((stopInfo[6].Value == SwitchValue.On) ? 64 : 0) | //0000.0000.0000.0000.0000.0000.0100.0000
                ((stopInfo[7].Value == SwitchValue.On) ? 128 : 0) | //0000.0000.0000.0000.0000.0000.1000.0000
                ((stopInfo[8].Value == SwitchValue.On) ? 256 : 0) | //0000.0000.0000.0000.0000.0001.0000.0000
                ((stopInfo[9].Value == SwitchValue.On) ? 512 : 0) | //0000.0000.0000.0000.0000.0010.0000.0000
                ((stopInfo[10].Value == SwitchValue.On) ? 1024 : 0) |  //0000.0000.0000.0000.0000.0100.0000.0000
                ((stopInfo[11].Value == SwitchValue.On) ? 2048 : 0) |  //0000.0000.0000.0000.0000.1000.0000.0000
                ((stopInfo[12].Value == SwitchValue.On) ? 4096 : 0) |  //0000.0000.0000.0000.0001.0000.0000.0000
                ((stopInfo[13].Value == SwitchValue.On) ? 8192 : 0) |  //0000.0000.0000.0000.0010.0000.0000.0000
                ((stopInfo[14].Value == SwitchValue.On) ? 16384 : 0) | //0000.0000.0000.0000.0100.0000.0000.0000
                ((stopInfo[15].Value == SwitchValue.On) ? 32768 : 0) | //0000.0000.0000.0000.1000.0000.0000.0000
                ((stopInfo[16].Value == SwitchValue.On) ? 65536 : 0) | //0000.0000.0000.0001.0000.0000.0000.0000
                ((stopInfo[17].Value == SwitchValue.On) ? 131072 : 0) | //0000.0000.0000.0010.0000.0000.0000.0000
                ((stopInfo[18].Value == SwitchValue.On) ? 262144 : 0) | //0000.0000.0000.0100.0000.0000.0000.0000
                ((stopInfo[19].Value == SwitchValue.On) ? 524288 : 0) | //0000.0000.0000.1000.0000.0000.0000.0000
                ((stopInfo[20].Value == SwitchValue.On) ? 1048576 : 0) | //0000.0000.0001.0000.0000.0000.0000.0000
                ((stopInfo[21].Value == SwitchValue.On) ? 2097152 : 0) | //0000.0000.0010.0000.0000.0000.0000.0000
                ((stopInfo[22].Value == SwitchValue.On) ? 4194304 : 0) | //0000.0000.0100.0000.0000.0000.0000.0000
                ((stopInfo[23].Value == SwitchValue.On) ? 8388608 : 0) | //0000.0000.1000.0000.0000.0000.0000.0000
                ((stopInfo[24].Value == SwitchValue.On) ? 16777216 : 0) //0000.0001.0000.0000.0000.0000.0000.0000
                );
        }

        /// <summary>
        /// Mk3 stop event filter over indexes 0 to 24.
        /// </summary>
        private uint GetStopEventFilterforSimultaneousRecordingMk3(TriggerFilterInfo.StopInfo[] stopInfo)
        {
            // Indexes 0 to 2 set 1, 2 and 4. From index 3 to 22 each index sets 2^(index+1), so
            // the value 8 is never set. Index 23 is not read, and index 24 sets 2^24.
            return (uint)(
                ((stopInfo[0].Value == SwitchValue.On) ? 1 : 0) | //0000.0000.0000.0000.0000.0000.0000.0001
                ((stopInfo[1].Value == SwitchValue.On) ? 2 : 0) | //0000.0000.0000.0000.0000.0000.0000.0010
                ((stopInfo[2].Value == SwitchValue.On) ? 4 : 0) | //0000.0000.0000.0000.0000.0000.0000.0100
                ((stopInfo[3].Value == SwitchValue.On) ? 16 : 0) | //0000.0000.0000.0000.0000.0000.0001.0000
                ((stopInfo[4].Value == SwitchValue.On) ? 32 : 0) | //0000.0000.0000.0000.0000.0000.0010.0000
                ((stopInfo[5].Value == SwitchValue.On) ? 64 : 0) | //0000.0000.0000.0000.0000.0000.0100.0000
                ((stopInfo[6].Value == SwitchValue.On) ? 128 : 0) | //0000.0000.0000.0000.0000.0000.1000.0000
                ((stopInfo[7].Value == SwitchValue.On) ? 256 : 0) | //0000.0000.0000.0000.0000.0001.0000.0000
                ((stopInfo[8].Value == SwitchValue.On) ? 512 : 0) | //0000.0000.0000.0000.0000.0010.0000.0000
                ((stopInfo[9].Value == SwitchValue.On) ? 1024 : 0) |  //0000.0000.0000.0000.0000.0100.0000.0000
                ((stopInfo[10].Value == SwitchValue.On) ? 2048 : 0) |  //0000.0000.0000.0000.0000.1000.0000.0000
                ((stopInfo[11].Value == SwitchValue.On) ? 4096 : 0) |  //0000.0000.0000.0000.0001.0000.0000.0000
                ((stopInfo[12].Value == SwitchValue.On) ? 8192 : 0) |  //0000.0000.0000.0000.0010.0000.0000.0000
                ((stopInfo[13].Value == SwitchValue.On) ? 16384 : 0) | //0000.0000.0000.0000.0100.0000.0000.0000
                ((stopInfo[14].Value == SwitchValue.On) ? 32768 : 0) | //0000.0000.0000.0000.1000.0000.0000.0000
                ((stopInfo[15].Value == SwitchValue.On) ? 65536 : 0) | //0000.0000.0000.0001.0000.0000.0000.0000
                ((stopInfo[16].Value == SwitchValue.On) ? 131072 : 0) | //0000.0000.0000.0010.0000.0000.0000.0000
                ((stopInfo[17].Value == SwitchValue.On) ? 262144 : 0) | //0000.0000.0000.0100.0000.0000.0000.0000
                ((stopInfo[18].Value == SwitchValue.On) ? 524288 : 0) | //0000.0000.0000.1000.0000.0000.0000.0000
                ((stopInfo[19].Value == SwitchValue.On) ? 1048576 : 0) | //0000.0000.0001.0000.0000.0000.0000.0000
                ((stopInfo[20].Value == SwitchValue.On) ? 2097152 : 0) | //0000.0000.0010.0000.0000.0000.0000.0000
                ((stopInfo[21].Value == SwitchValue.On) ? 4194304 : 0) | //0000.0000.0100.0000.0000.0000.0000.0000
                ((stopInfo[22].Value == SwitchValue.On) ? 8388608 : 0) | //0000.0000.1000.0000.0000.0000.0000.0000
                ((stopInfo[24].Value == SwitchValue.On) ? 16777216 : 0) //0000.0001.0000.0000.0000.0000.0000.0000
                );
        }

        /// <summary>
        /// Converts a video allocation preset into a preset number from 0 to 19. Only element 0 of
        /// the main and sub camera arrays is examined.
        /// </summary>
        private ushort GetPreset(VideoAllocationInfo.Preset preset)
        {
            // Within each recording mode, the pair of main camera and sub camera selects the code.
            // For 4ch and 5ch, the sub split type then chooses between two codes.
            switch (preset.RecordMode)
            {
                case RecordingModeType.Record_1ch:
                    {
                        // 1ch presets need no sub camera (0). Main cameras 1, 2 and 3 give codes
                        // 0, 1 and 2.
                        if (preset.MainStreamCamera[0] == 1
                            && preset.SubStreamCamera[0] == 0)
                            {
                                return 0;
                            }
                        else if (preset.MainStreamCamera[0] == 2
                            && preset.SubStreamCamera[0] == 0)
                            {
                                return 1;
                            }
                        else if (preset.MainStreamCamera[0] == 3
                            && preset.SubStreamCamera[0] == 0)
                            {
                                return 2;
                            }
                        break;
                    }
                case RecordingModeType.Record_2ch:
                    {
                        // 2ch presets use the pairs (1,2), (1,3) and (2,3), which give codes 3, 4
                        // and 5. Unlisted pairs break out and end as 0.
                        if (preset.MainStreamCamera[0] == 1
                            && preset.SubStreamCamera[0] == 2)
                            {
                                return 3;
                            }
                        else if (preset.MainStreamCamera[0] == 1
                            && preset.SubStreamCamera[0] == 3)
                            {
                                return 4;
                            }
                        else if (preset.MainStreamCamera[0] == 2
                            && preset.SubStreamCamera[0] == 3)
                            {
                                return 5;
                            }
                        break;
                    }
                // 4ch presets have main camera 0 and sub camera 1, 2 or 3. A Quad sub split gives
                // 6 to 8, and any other split gives 9 to 11.
                case RecordingModeType.Record_4ch:
                    if (preset.MainStreamCamera[0] == 0
                            && preset.SubStreamCamera[0] == 1)
                    {
                        if (preset.SubVideoSplit == VideoSplitType.Quad)
                        {
                            return 6;
                        }
                        return 9;
                    }
                    else if (preset.MainStreamCamera[0] == 0
                            && preset.SubStreamCamera[0] == 2)
                    {
                        if (preset.SubVideoSplit == VideoSplitType.Quad)
                        {
                            return 7;
                        }
                        return 10;
                    }
                    else if (preset.MainStreamCamera[0] == 0
                            && preset.SubStreamCamera[0] == 3)
                    {
                        if (preset.SubVideoSplit == VideoSplitType.Quad)
                        {
                            return 8;
                        }
                        return 11;
                    }
                    break;

                // 5ch uses four pairs, in order (1,2), (1,3), (2,3) and (3,2). A Quad split gives
                // 12 to 15, and any other split gives 16 to 19. Example: main 3, sub 2, not Quad
                // gives 19.
                case RecordingModeType.Record_5ch:
                    if (preset.MainStreamCamera[0] == 1
                            && preset.SubStreamCamera[0] == 2)
                    {
                        if (preset.SubVideoSplit == VideoSplitType.Quad)
                        {
                            return 12;
                        }
                        return 16;
                    }
                    else if (preset.MainStreamCamera[0] == 1
                            && preset.SubStreamCamera[0] == 3)
                    {
                        if (preset.SubVideoSplit == VideoSplitType.Quad)
                        {
                            return 13;
                        }
                        return 17;
                    }
                    else if (preset.MainStreamCamera[0] == 2
                            && preset.SubStreamCamera[0] == 3)
                    {
                        if (preset.SubVideoSplit == VideoSplitType.Quad)
                        {
                            return 14;
                        }
                        return 18;
                    }
                    else if (preset.MainStreamCamera[0] == 3
                            && preset.SubStreamCamera[0] == 2)
                    {
                        if (preset.SubVideoSplit == VideoSplitType.Quad)
                        {
                            return 15;
                        }
                        return 19;
                    }

                    break;
            }

            // Every combination not matched above ends here. It returns 0, the same code as a 1ch
            // preset with camera 1, so an unmatched preset raises no error.
            return 0;
        }

        /// <summary>
        /// Packs the state of one SD card slot into status bits: bits 0 and 1 for card type, bit 2
        /// for read-only, bits 3 and 4 for format, and bit 5 when the card does not need replacing.
        /// index must be valid for every per-slot array read below.
        /// </summary>
        private byte GetSDCardState(CardInfo cardInfo, int index)
        {
            byte bits = 0;

            CardInfo.CardType card = cardInfo.Card[index];
            byte byteDetailCard = (byte)cardInfo.DetailCard[index];
            byte byteDetailState = (byte)cardInfo.DetailState[index];
            byte byteDetailFormat = (byte)cardInfo.DetailFormat[index];
            CardInfo.ReadWriteType readWrite = cardInfo.ReadWrite[index];
            CardInfo.FormatState format = cardInfo.Format[index];
            bool replace = cardInfo.NeedReplaceCard[index];

            // The card type values are exclusive: NG sets both low bits (3), VERSIONUP only 1 and
            // WARN only 2. Any other type sets neither bit.
            if (CardInfo.CardType.NG == card)
            {
                bits |= 3;		// b0 and b1
            }
            else if (CardInfo.CardType.VERSIONUP == card)
            {
                bits |= 1;
            }
            else if (CardInfo.CardType.WARN == card)
            {
                bits |= 2;
            }

            if (CardInfo.ReadWriteType.ReadOnly == readWrite)
            {
                bits |= 4;
            }

            // Reformatted sets bit 4 (16) and Unformatted sets bit 3 (8). Any other format state
            // leaves both bits clear.
            if (CardInfo.FormatState.Reformatted == format)
            {
                bits |= 16;
            }
            else if (CardInfo.FormatState.Unformatted == format)
            {
                bits |= 8;
            }

            // This bit is set when replacement is not needed. Example: an NG, read-only,
            // unformatted card that needs no replacement gives 3 | 4 | 8 | 32 = 47.
            if (replace == false)
            {
                bits |= 32;
            }
            return bits;
        }

        /// <summary>
        /// SSD variant of GetSDCardState. Bits 0 to 5 follow the same rules, and two bits are
        /// added: bit 6 for a detail type other than EventRec and bit 7 for an occupied slot.
        /// </summary>
        private byte GetSSDCardState(CardInfoVer25 cardInfo, int index)
        {
            byte bits = 0;

            CardInfo.CardType card = cardInfo.Card[index];
            CardInfo.DetailCardType byteDetailCard = cardInfo.DetailCard[index];
            CardInfo.DetailCardState byteDetailState = cardInfo.DetailState[index];
            byte byteDetailFormat = (byte)cardInfo.DetailFormat[index];
            CardInfo.ReadWriteType readWrite = cardInfo.ReadWrite[index];
            CardInfo.FormatState format = cardInfo.Format[index];
            bool selected = cardInfo.Occupied[index];
            bool replace = cardInfo.NeedReplaceCard[index];

            if (CardInfo.CardType.NG == card)
            {
                bits |= 3;		// b0 and b1
            }
            else if (CardInfo.CardType.VERSIONUP == card)
            {
                bits |= 1;
            }
            else if (CardInfo.CardType.WARN == card)
            {
                bits |= 2;
            }

            if (CardInfo.ReadWriteType.ReadOnly == readWrite)
            {
                bits |= 4;
            }

            if (CardInfo.FormatState.Reformatted == format)
            {
                bits |= 16;
            }
            else if (CardInfo.FormatState.Unformatted == format)
            {
                bits |= 8;
            }

            if (replace == false)
            {
                bits |= 32;
            }

            // Bit 6 is set for every detail type except EventRec, so an EventRec slot leaves it
            // clear.
            if (CardInfo.DetailCardType.EventRec != byteDetailCard)
            {
                bits |= 64;
            }

            // Example: the 47 case from the SD variant, on a non-EventRec slot that is occupied,
            // gives 47 | 64 | 128 = 239, the full byte.
            if (selected)
            {
                bits |= 128;
            }

            return bits;
        }

        /// <summary>
        /// 担当者情報の取得
        /// </summary>
        /// <param name="officer">担当者情報</param>
        /// <returns>成功ならSuccess。失敗ならErrorが返る</returns>
        public ResultCode GetOfficerInfo(out Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo officer)
        {
            // officer is cleared first so it is null on every failure path. Any exception,
            // including a disposed object, is turned into ResultCode.Error.
            officer = null;
            try
            {
                if (false == base.CheckDispose(true))
                {
                    ICVApplication.AppLogger.Error("");
                    throw new Exception("");
                }
                // The stored instance itself is returned, so the caller shares the object that the
                // Set*Info methods below modify.
                officer = offInfo;
                return ResultCode.Success;
            }
            catch
            {
                officer = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// 担当者情報の設定の有無
        /// </summary>
        /// <returns>ステータス</returns>
        public bool IsSetOfficerInfo()
        {
            // The answer can be out of date once the lock is released, because
            // SetOfficerInfo(null) on another thread can clear offInfo.
            lock (offLock)
            {
                if (offInfo == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 機関名の設定
        /// </summary>
        /// <param name="value">設定する機関名</param>
        public void SetAgencyInfo(string value)
        {
            // Each field setter changes nothing until SetOfficerInfo has stored a non-null
            // officer. Without one, the call returns silently.
            lock (offLock)
            {
                if (offInfo == null)
                {
                    return;
                }
                // Field slots are fixed: 0 agency, 1 unit, 2 shift, 3 area and 4 free text,
                // matching field1 to field5 in SetOfficerInfo(ref HardwareInfo).
                offInfo.SetFieldValue(0, value);
            }
        }

        /// <summary>
        /// 区域名の設定
        /// </summary>
        /// <param name="value">設定する区域名</param>
        public void SetUnitInfo(string value)
        {
            lock (offLock)
            {
                if (offInfo == null)
                {
                    return;
                }
                offInfo.SetFieldValue(1, value);
            }
        }

        /// <summary>
        /// シフト情報の設定
        /// </summary>
        /// <param name="value">設定するシフト</param>
        /// <param name="start">設定する勤務時間(開始時刻)</param>
        /// <param name="end">設定する勤務時間(終了時刻)</param>
        public void SetShiftInfo(string value, DateTime? start, DateTime? end)
        {
            lock (offLock)
            {
                if (offInfo == null)
                {
                    return;
                }
                offInfo.SetFieldValue(2, value);
                // Both times are stored even when null, so passing null clears an earlier shift
                // time.
                offInfo.ShiftStart = start;
                offInfo.ShiftEnd = end;
            }
        }

        /// <summary>
        /// 応援区情報の設定
        /// </summary>
        /// <param name="value">設定する応援区名</param>
        public void SetAreaInfo(string value)
        {
            lock (offLock)
            {
                if (offInfo == null)
                {
                    return;
                }
                offInfo.SetFieldValue(3, value);
            }
        }

        /// <summary>
        /// 自由記述項目(情報入力 4)の設定
        /// </summary>
        /// <param name="value">設定する値</param>
        public void SetSourceInfo(string value)
        {
            lock (offLock)
            {
                if (offInfo == null)
                {
                    return;
                }
                offInfo.SetFieldValue(4, value);
            }
        }

        /// <summary>
        /// 担当者情報の設定
        /// </summary>
        /// <param name="officer">担当者情報</param>
        public void SetOfficerInfo(Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo officer)
        {
            // A disposed object logs and returns without changing offInfo.
            if (false == base.CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            lock (offLock)
            {
                // A non-null argument is stored as a new OfficerInfo built from it, not as the
                // caller's instance. A null argument removes the officer, which turns every field
                // setter into a no-op.
                if (officer != null)
                {
                    offInfo = new Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo(officer);
                }
                else
                {
                    offInfo = null;
                }
            }
        }

        /// <summary>
        /// 内部管理の担当者情報を設定
        /// </summary>
        /// <param name="hdInfo">VPUに設定する本体情報</param>
        private void SetOfficerInfo(ref HardwareInfo hdInfo)
        {
            // Copies the officer data into the hardware info passed by reference. With no officer,
            // hdInfo is left exactly as received.
            try
            {
                lock (offLock)
                {
                    if (offInfo == null)
                    {
                        return;
                    }
                    // Only the first two names are used. A missing name list or a missing entry
                    // gives null for that officer slot.
                    hdInfo.officer1 = ((offInfo.NameList != null) && (0 < offInfo.NameList.Count)) ? CombineOfficerName(offInfo.NameList[0]) : null;
                    hdInfo.officer2 = ((offInfo.NameList != null) && (1 < offInfo.NameList.Count)) ? CombineOfficerName(offInfo.NameList[1]) : null;
                    hdInfo.field1 = offInfo.GetFieldValue(0);
                    hdInfo.field2 = offInfo.GetFieldValue(1);
                    hdInfo.field3 = offInfo.GetFieldValue(2);
                    hdInfo.field4 = offInfo.GetFieldValue(3);
                    hdInfo.field5 = offInfo.GetFieldValue(4);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed. Any hdInfo fields assigned before the failure
                // keep their new values.
                ICVApplication.AppLogger.Error("Cannot set officer info. In the following, describe the exception string. -{0}", e.Message);
            }
        }

        /// <summary>
        /// 担当者情報文字列作成
        /// </summary>
        /// <param name="info">担当者情報</param>
        /// <returns>成功なら担当者情報文字列、失敗ならnullが返る</returns>
        private string CombineOfficerName(OfficerNameInfo info)
        {
            // Produces "Id,First,Middle,Last". Parts that are null become empty text, and a null
            // info makes the member access throw, which is caught here and returned as null.
            try
            {
                // The leading string.Empty makes the whole + chain string concatenation, whatever
                // the type of Id.
                return (string.Empty + info.Id + "," + info.FirstName + "," + info.MiddleName + "," + info.LastName);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// ファイル転送の日時を初期化(アップロード)
        /// </summary>
        public void InitAutoUploadWait()
        {
            // A disposed object logs and skips the reset.
            if (false == base.CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            if (null != videoTransfer)
            {
                // DateTime.MinValue is the earliest representable time, so the time elapsed since
                // this LastUpdate is as large as it can be.
                videoTransfer.LastUpdate = DateTime.MinValue;
            }
        }

        /// <summary>
        /// ファイル転送の日時を初期化(ダウンロード)
        /// </summary>
        /// <param name="log">ログも転送対象にするかどうか(true:する/false:しない)</param>
        public void InitAutoUpdateWait(bool log)
        {
            // The download reset works the same way as InitAutoUploadWait, on fileTransfer. It can
            // also reset the log upload time.
            if (false == base.CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            if (null != fileTransfer)
            {
                fileTransfer.LastUpdate = DateTime.MinValue;
            }

            if (log)
            {
                // lastLogUpload is reset only on request. It is not tied to fileTransfer, so it is
                // reset even when fileTransfer is null.
                lastLogUpload = DateTime.MinValue;
            }
        }

        /// <summary>
        /// ファイル転送の時刻を更新
        /// </summary>
        /// <param name="update">ダウンロードを更新するかどうか</param>
        /// <param name="upload">アップロードを更新するかどうか</param>
        public void ResetUpdateUploadInterval(bool update, bool upload)
        {
            // The download reset always passes log = true, so resetting downloads through this
            // method also resets the log upload time.
            if (update)
            {
                InitAutoUpdateWait(true);
            }
            if (upload)
            {
                InitAutoUploadWait();
            }
        }

        /// <summary>
        /// SD内ファイルリストと同期状況との取得
        /// </summary>
        /// <param name="list">ファイルリスト</param>
        /// <param name="bufStatus">ファイルの現在の状態</param>
        /// <param name="upStatus">ファイルの転送状態</param>
        /// <param name="sizes">転送済みサイズ。-2 でDLが一度もされていない</param>
        /// <returns>戻り値</returns>
        public ResultCode GetFileListInSd(out StreamFiles[] list, out Object[] bufStatus, out Object[] upStatus, out Int64[] sizes)
        {
            // All four outputs start as null and are filled only on success, as arrays of equal
            // length where index i describes the same file.
            ResultCode ret = ResultCode.Success;
            list = null;
            bufStatus = null;
            upStatus = null;
            sizes = null;

            VideoFileTransferProgress.FileInformation[] ch = videoProgress.GetFileListAll();
            // The call fails when the progress list is null or isFinishedUpdateList is still
            // false. In both cases the outputs stay null.
            if (ch != null && isFinishedUpdateList)
            {
                list = new StreamFiles[ch.Length];
                bufStatus = new Object[ch.Length];
                upStatus = new Object[ch.Length];
                sizes = new Int64[ch.Length];
                for (int i = 0; i < ch.Length; i++)
                {
                    list[i] = ch[i].Files;
                    bufStatus[i] = ch[i].HddBufStatus;
                    upStatus[i] = ch[i].UpStatus;
                    // The transferred size is looked up by the base file name of each entry, not
                    // by array position.
                    sizes[i] = videoProgress.GetUploadTotalSize(list[i].BaseFile);
                }
            }
            else
            {
                ret = ResultCode.Error;
            }

            return ret;
        }

        // バッファリング
        public void BufferingNotify(NotifyCode code, params Object[] param)
        {
            // Notifications reach the buffering thread only on a Frontend client that has GetVpuUR
            // true. In every other case they are dropped without notice.
            if ((ClientType.Frontend == vpuControl.GetClientType()) &&
                vpuControl.GetVpuUR())
            {
                bufferingThread.BufferingNotify(code, param);
            }
        }

        /// <summary>
        /// バッファリング情報の設定
        /// </summary>
        /// <param name="useHDDBuffering">バッファリング機能の使用可否</param>
        /// <param name="hddBufferingFolder">バッファリングフォルダへのパス</param>
        /// <param name="freeSpaceThreshold">バッファリング完了閾値（空き容量）</param>
        /// <param name="bufferSpaceLimit">バッファリング上限（バッファ容量）</param>
        /// <param name="delete">バッファ上限値を超えたときに古いものから削除するかどうか</param>
        /// <returns>戻り値</returns>
        public ResultCode SetBufferingInfo(bool useHDDBuffering, string hddBufferingFolder, int freeSpaceThreshold, int bufferSpaceLimit, bool delete)
        {
            // On a non-Frontend client nothing is changed and Success is returned.
            ResultCode ret = ResultCode.Success;
            if ((ClientType.Frontend == vpuControl.GetClientType()))
            {
                if (vpuControl.GetVpuUR())
                {
                    // Only this branch can return something other than Success, because the return
                    // value comes from the buffering thread.
                    ret = bufferingThread.SetBufferingInfo(useHDDBuffering, hddBufferingFolder, freeSpaceThreshold, bufferSpaceLimit, delete);
                }
                else
                {
                    //SDカードが入っていないとき、バッファリング中断
                    bufferingThread.ChangeBufferingStatusAll(VideoFileTransferProgress.FileInformation.HddBufferingStatus.Disabled);
                    // After all entries are marked Disabled, the files under the folder passed in
                    // are deleted. This branch still returns Success.
                    bufferingThread.DeleteAllFiles(hddBufferingFolder);
                }

            }
            return ret;
        }

        //MK2813986 ポーリング処理
        public ResultCode SetPollingInfo(string serverIPAddressFrom, string serverIPAddressTo, int pollServerInterval)
        {
            // Polling settings take effect only on a Frontend client. Other client types get
            // Success with no change.
            ResultCode ret = ResultCode.Success;

            if (ClientType.Frontend == vpuControl.GetClientType())
            {
                ret = pollingServerIntervalThread.SetPollingInfo(serverIPAddressFrom, serverIPAddressTo, pollServerInterval);
            }

            return ret;
        }

        /// <summary>
        /// Overload that also passes the enable flag on to the polling thread, under the same
        /// Frontend rule.
        /// </summary>
        public ResultCode SetPollingInfo(string serverIPAddressFrom, string serverIPAddressTo, int pollServerInterval, bool pollServerIsEnabled)
        {
            ResultCode ret = ResultCode.Success;

            if (ClientType.Frontend == vpuControl.GetClientType())
            {
                ret = pollingServerIntervalThread.SetPollingInfo(serverIPAddressFrom, serverIPAddressTo, pollServerInterval, pollServerIsEnabled);
            }

            return ret;
        }

        //MK2246213フェース無しIと共通化。LogManage.csUpdateFileList()へ処理移動。
        public void UpdateFileList()
        {
            // Runs the refresh synchronously on the calling thread.
            this.updateFileList();
        }
        //MK2246213 フェース無しIにて処理高速化の為バックグラウンド処理の追加。
        public void UpdateFileList(bool isBackground)
        {
            // With isBackground set, the refresh runs on a worker thread, but this call still
            // waits for it. The wait pumps Windows messages so the UI stays responsive, which also
            // lets other UI event handlers run, and possibly re-enter this object, before the call
            // returns.
            if (isBackground)
            {
                // A background thread does not keep the process alive if the application exits
                // during the refresh.
                System.Threading.Thread updateFileListThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.updateFileList));
                try
                {
                    updateFileListThread.IsBackground = true;
                    updateFileListThread.Name = "Update File List Thread (BECommunication)";
                    updateFileListThread.Start();

                    // 非アクティブで呼ばれる可能性があるので、
                    // スレッド完了前にメインスレッドが死んでしまうので、そのときははスレッドを殺す
                    while (updateFileListThread.IsAlive && this.vpuControl.GetMode() != InternalMode.DISCONNECT_MODE)
                    {
                        // The loop ends when the worker finishes or when vpuControl reports
                        // DISCONNECT_MODE, whichever comes first.
                        System.Threading.Thread.Sleep(1);   // スレッド有効
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                finally
                {
                    // Reached after a disconnect or an exception in the loop. A worker that is
                    // still running is aborted, so the refresh may stop partway through.
                    if (updateFileListThread.IsAlive)
                    {
                        updateFileListThread.Abort();
                    }
                    updateFileListThread = null;
                }
            }
            else
            {
                // Without the flag the refresh runs inline, like the parameterless overload.
                this.updateFileList();
            }
        }
    }
}
