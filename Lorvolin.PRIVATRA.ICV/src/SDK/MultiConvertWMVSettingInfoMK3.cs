/*
 * Defines three serializable export settings records, one for each ConvKind used here (VPUmk3,
 * VPUav and BWC), each holding video, audio and on-screen-display choices. A new record turns on
 * every channel flag and fills its OSD list from MultiConvertInfo.CreateOSDTagList for its kind.
 * SetSettingInfo pulls the record's subset of fields from the UI-side ExportDVDWMVSettingInfo
 * object, and GetSettingInfo builds a fresh ExportDVDWMVSettingInfo from them. This lets a record
 * be loaded from UI values, serialized, and later turned back into UI values. toDebugString
 * renders the same fields as one compact debug line.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [DataContract, Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertWMVSettingInfoMK3
    {
        /// <summary>
        /// Starts as the default tag list for ConvKind.VPUmk3 built in the constructor;
        /// SetSettingInfo replaces it with whatever list the UI object holds.
        /// </summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public List<OSDDataInfo> osdList;

        /// <summary>カメラ入力映像　Channel1 (フロント)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoChannel1Checked = true;

        /// <summary>カメラ入力映像　Channel2 (レフト)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoChannel2Checked = true;

        /// <summary>カメラ入力映像　Channel3 (リア)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoChannel3Checked = true;

        /// <summary>カメラ入力映像　Channel4 (ライト)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoChannel4Checked = true;

        /// <summary>カメラ入力映像　Channel5</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoChannel5Checked = true;

        /// <summary>カメラ入力音声　Channel2 (フロント)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool cameraAudio2Checked = true;

        /// <summary>カメラ入力音声　Channel3 (レフト)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool cameraAudio3Checked = true;

        /// <summary>カメラ入力音声　Channel4 (リア)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool cameraAudio4Checked = true;

        /// <summary>カメラ入力音声　Channel5 (ライト)</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool cameraAudio5Checked = true;

        /// <summary>音声チャンネル Microphone1</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel1Checked = true;

        /// <summary>音声チャンネル Microphone2</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel2Checked = true;

        /// <summary>音声チャンネル Microphone3</summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel3Checked = true;

        /// <summary>
        /// The field initializers set every flag to true and the position to LEFT_UPPER for records
        /// built with new. DataContractSerializer runs neither the initializers nor the constructor
        /// when deserializing, so a member missing from stored data comes back as false, null or
        /// the enum's zero value instead.
        /// </summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public OSDPosition osdPos = OSDPosition.LEFT_UPPER;

        
        /// <summary>
        /// Seeds the OSD list for the VPUmk3 kind, so a record created in code has tags before any
        /// UI values are applied.
        /// </summary>
        public MultiConvertWMVSettingInfoMK3()
        {
            osdList = MultiConvertInfo.CreateOSDTagList(ConvKind.VPUmk3);
        }

        /// <summary>
        /// Copies the twelve MK3 flags, the OSD position and the OSD list from the UI object.
        /// Fields of ExportDVDWMVSettingInfo used by the other kinds, such as chkVideoMainChecked
        /// or chkStabilizeChecked, are ignored.
        /// </summary>
        public void SetSettingInfo(ExportDVDWMVSettingInfo uiSetInfo)
        {
            videoChannel1Checked = uiSetInfo.chkVideoChannel1Checked;
            videoChannel2Checked = uiSetInfo.chkVideoChannel2Checked;
            videoChannel3Checked = uiSetInfo.chkVideoChannel3Checked;
            videoChannel4Checked = uiSetInfo.chkVideoChannel4Checked;
            videoChannel5Checked = uiSetInfo.chkVideoChannel5Checked;
            cameraAudio2Checked = uiSetInfo.chkCameraAudio2Checked;
            cameraAudio3Checked = uiSetInfo.chkCameraAudio3Checked;
            cameraAudio4Checked = uiSetInfo.chkCameraAudio4Checked;
            cameraAudio5Checked = uiSetInfo.chkCameraAudio5Checked;
            audioChannel1Checked = uiSetInfo.chkAudioChannel1Checked;
            audioChannel2Checked = uiSetInfo.chkAudioChannel2Checked;
            audioChannel3Checked = uiSetInfo.chkAudioChannel3Checked;
            osdPos = uiSetInfo.pos;
            // No copy of the list is made here, so this record keeps whatever list object the UI
            // side exposes; a null list replaces the default tags with null.
            osdList = uiSetInfo.osddatalist;
        }

        /// <summary>
        /// Builds a new ExportDVDWMVSettingInfo and fills only the MK3 fields; every other field
        /// keeps the value the ExportDVDWMVSettingInfo constructor gives it.
        /// </summary>
        public ExportDVDWMVSettingInfo GetSettingInfo()
        {
            ExportDVDWMVSettingInfo uiSetInfo = new ExportDVDWMVSettingInfo();

            uiSetInfo.chkVideoChannel1Checked = videoChannel1Checked;
            uiSetInfo.chkVideoChannel2Checked = videoChannel2Checked;
            uiSetInfo.chkVideoChannel3Checked = videoChannel3Checked;
            uiSetInfo.chkVideoChannel4Checked = videoChannel4Checked;
            uiSetInfo.chkVideoChannel5Checked = videoChannel5Checked;
            uiSetInfo.chkCameraAudio2Checked = cameraAudio2Checked;
            uiSetInfo.chkCameraAudio3Checked = cameraAudio3Checked;
            uiSetInfo.chkCameraAudio4Checked = cameraAudio4Checked;
            uiSetInfo.chkCameraAudio5Checked = cameraAudio5Checked;
            uiSetInfo.chkAudioChannel1Checked = audioChannel1Checked;
            uiSetInfo.chkAudioChannel2Checked = audioChannel2Checked;
            uiSetInfo.chkAudioChannel3Checked = audioChannel3Checked;
            uiSetInfo.pos = osdPos;
            // The record's list is passed on as is; no copy is made here.
            uiSetInfo.osddatalist = osdList;

            return uiSetInfo;
        }

        /// <summary>
        /// Produces one line in the order video, microphone, camera audio, position, OSD. The a
        /// group lists the audioChannel flags and the c group the cameraAudio flags, the reverse of
        /// their declaration order. With all defaults the line starts " v=( True, True, True, True,
        /// True ), a=( True, True, True ), c=( True, True, True, True ), pos=LEFT_UPPER," and ends
        /// with the text from MultiConvertInfo.mkDbgStrOSDList inside " osd=[ ... ] ".
        /// </summary>
        public string toDebugString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(
                String.Format(" v=( {0}, {1}, {2}, {3}, {4} ),", 
                    videoChannel1Checked, 
                    videoChannel2Checked, 
                    videoChannel3Checked, 
                    videoChannel4Checked, 
                    videoChannel5Checked)
            );
            sb.Append(
                String.Format(" a=( {0}, {1}, {2} ),",
                    audioChannel1Checked,
                    audioChannel2Checked,
                    audioChannel3Checked)
            );
            sb.Append(
                String.Format(" c=( {0}, {1}, {2}, {3} ),",
                    cameraAudio2Checked,
                    cameraAudio3Checked,
                    cameraAudio4Checked,
                    cameraAudio5Checked)
            );
            sb.Append(
                String.Format(" pos={0},", osdPos)
            );
            sb.Append(
                String.Format(" osd=[ {0} ] ", 
                    MultiConvertInfo.mkDbgStrOSDList(osdList))
            );
            return sb.ToString();
        }
    }
    
    /// <summary>
    /// Settings record for ConvKind.VPUav, with a main and a sub video flag and four audio channel
    /// flags in place of MK3's numbered video and camera-audio sets.
    /// </summary>
    [DataContract, Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertWMVSettingInfoMK2
    {
        /// <summary>
        /// Unlike MK3 and BWC, this position has no initializer, so a new record holds
        /// OSDPosition's zero value until SetSettingInfo runs.
        /// </summary>
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public OSDPosition osdPos;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public List<OSDDataInfo> osdList;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoMainChecked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoSubChecked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel1Checked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel2Checked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel3Checked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel4Checked = true;
     
        public MultiConvertWMVSettingInfoMK2()
        {
            osdList = MultiConvertInfo.CreateOSDTagList(ConvKind.VPUav);
        }
        
        /// <summary>
        /// Reads chkVideoMainChecked, chkVideoSubChecked and the four chkAudioChannel flags; the
        /// numbered chkVideoChannel and chkCameraAudio fields used by MK3 are not consulted.
        /// </summary>
        public void SetSettingInfo(ExportDVDWMVSettingInfo uiSetInfo)
        {
            videoMainChecked = uiSetInfo.chkVideoMainChecked;
            videoSubChecked = uiSetInfo.chkVideoSubChecked;
            audioChannel1Checked = uiSetInfo.chkAudioChannel1Checked;
            audioChannel2Checked = uiSetInfo.chkAudioChannel2Checked;
            audioChannel3Checked = uiSetInfo.chkAudioChannel3Checked;
            audioChannel4Checked = uiSetInfo.chkAudioChannel4Checked;
            osdPos = uiSetInfo.pos;
            // As in MK3, the list is taken over with no copy made here.
            osdList = uiSetInfo.osddatalist;
        }

        /// <summary>
        /// Only the MK2 fields are filled; the rest of the new ExportDVDWMVSettingInfo keeps its
        /// constructor values.
        /// </summary>
        public ExportDVDWMVSettingInfo GetSettingInfo()
        {
            ExportDVDWMVSettingInfo uiSetInfo = new  ExportDVDWMVSettingInfo();

            uiSetInfo.chkVideoMainChecked = videoMainChecked;
            uiSetInfo.chkVideoSubChecked = videoSubChecked;
            uiSetInfo.chkAudioChannel1Checked = audioChannel1Checked;
            uiSetInfo.chkAudioChannel2Checked = audioChannel2Checked;
            uiSetInfo.chkAudioChannel3Checked = audioChannel3Checked;
            uiSetInfo.chkAudioChannel4Checked = audioChannel4Checked;
            uiSetInfo.pos = osdPos;
            uiSetInfo.osddatalist = osdList;

            return uiSetInfo;
        }

        /// <summary>
        /// With defaults the line begins " v=( True, True ), a=( True, True, True, True ),"
        /// followed by the position and the OSD list text.
        /// </summary>
        public string toDebugString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(
                String.Format(" v=( {0}, {1} ),", videoMainChecked, videoSubChecked)
            );
            sb.Append(
                String.Format(" a=( {0}, {1}, {2}, {3} ),",
                    audioChannel1Checked,
                    audioChannel2Checked,
                    audioChannel3Checked,
                    audioChannel4Checked)
            );
            sb.Append(
                String.Format(" pos={0},", osdPos)
            );
            sb.Append(
                String.Format(" osd=[ {0} ] ",
                    MultiConvertInfo.mkDbgStrOSDList(osdList))
            );
            return sb.ToString();
        }
    }

    /// <summary>
    /// Settings record for ConvKind.BWC: two video and two audio channel flags plus a stabilize
    /// flag. Having no initializer, the stabilize flag starts false while the channel flags start
    /// true.
    /// </summary>
    [DataContract, Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertWMVSettingInfoBWC
    {
        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public List<OSDDataInfo> osdList;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool stabilizeChecked;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoChannel1Checked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool videoChannel2Checked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel1Checked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public bool audioChannel2Checked = true;

        [DataMember, Obfuscation(Feature = "-rename", Exclude = false)]
        public OSDPosition osdPos = OSDPosition.LEFT_UPPER;


        public MultiConvertWMVSettingInfoBWC()
        {
            osdList = MultiConvertInfo.CreateOSDTagList(ConvKind.BWC);
        }

        /// <summary>
        /// Besides the channel flags, position and list, this also copies chkStabilizeChecked, the
        /// only ExportDVDWMVSettingInfo field read by BWC and by neither MK3 nor MK2.
        /// </summary>
        public void SetSettingInfo(ExportDVDWMVSettingInfo uiSetInfo)
        {
            videoChannel1Checked = uiSetInfo.chkVideoChannel1Checked;
            videoChannel2Checked = uiSetInfo.chkVideoChannel2Checked;
            audioChannel1Checked = uiSetInfo.chkAudioChannel1Checked;
            audioChannel2Checked = uiSetInfo.chkAudioChannel2Checked;
            osdPos = uiSetInfo.pos;
            osdList = uiSetInfo.osddatalist;
            stabilizeChecked = uiSetInfo.chkStabilizeChecked;
        }

        /// <summary>
        /// Mirrors SetSettingInfo field for field, so a Set followed by a Get returns the same flag
        /// and position values.
        /// </summary>
        public ExportDVDWMVSettingInfo GetSettingInfo()
        {
            ExportDVDWMVSettingInfo uiSetInfo = new ExportDVDWMVSettingInfo();

            uiSetInfo.chkVideoChannel1Checked = videoChannel1Checked;
            uiSetInfo.chkVideoChannel2Checked = videoChannel2Checked;
            uiSetInfo.chkAudioChannel1Checked = audioChannel1Checked;
            uiSetInfo.chkAudioChannel2Checked = audioChannel2Checked;
            uiSetInfo.pos = osdPos;
            uiSetInfo.osddatalist = osdList;
            uiSetInfo.chkStabilizeChecked = stabilizeChecked;

            return uiSetInfo;
        }

        /// <summary>
        /// The line covers the channel flags, position and OSD list; with defaults it begins " v=(
        /// True, True ), a=( True, True ),".
        /// </summary>
        public string toDebugString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(
                String.Format(" v=( {0}, {1} ),", videoChannel1Checked, videoChannel2Checked)
            );
            sb.Append(
                String.Format(" a=( {0}, {1} ),",
                    audioChannel1Checked,
                    audioChannel2Checked)
            );
            sb.Append(
                String.Format(" pos={0},", osdPos)
            );
            sb.Append(
                String.Format(" osd=[ {0} ] ",
                    MultiConvertInfo.mkDbgStrOSDList(osdList))
            );
            return sb.ToString();
        }
    }
}
