/*
 * Holds the MP4 export settings for up to four device kinds and routes reads and writes to the
 * right one by ConvKind. The top-level MultiConvertMP4SettingInfo owns one optional sub-object per
 * kind: VPUmk4 goes to the MK4 object, VPUmk3 to MK3, VPUav to MK2 and BWC to BWC. Each sub-object
 * fills itself with defaults on construction. It then trades its channel selections, OSD position
 * and OSD tag list with an ExportMP4SettingInfo through SetSettingInfo and GetSettingInfo. A kind
 * must be enabled at construction before the dispatch methods touch it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK {
    #region MP4情報リスト関連データ構造
    /// <summary>
    /// Root of the MP4 settings. Each of its four fields stays null unless the matching flag was
    /// passed to the flagged constructor. Every dispatch method below dereferences the field chosen
    /// by ConvKind without a null check, so calling one for a kind that was not created throws
    /// NullReferenceException.
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertMP4SettingInfo {

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public MultiConvertMP4SettingInfoMK4 mcInfoMK4;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public MultiConvertMP4SettingInfoMK3 mcInfoMK3;

        /// <summary>
        /// Settings selected by ConvKind.VPUav.
        /// </summary>
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public MultiConvertMP4SettingInfoMK2 mcInfoMK2;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public MultiConvertMP4SettingInfoBWC mcInfoBWC;


        /// <summary>
        /// Leaves all four kinds null. Callers of this overload must set the fields themselves
        /// before using any ConvKind dispatch method.
        /// </summary>
        public MultiConvertMP4SettingInfo() { }


        /// <summary>
        /// Creates a default sub-object only for each kind whose flag is true. For example, (true,
        /// false, false, true) gives MK4 and BWC defaults and leaves MK3 and MK2 null, so later
        /// calls with VPUmk3 or VPUav would hit a null field.
        /// </summary>
        public MultiConvertMP4SettingInfo(bool boMK4, bool boMK3, bool boMK2, bool boBWC) {
            if ( boMK4 ) {
                mcInfoMK4 = new MultiConvertMP4SettingInfoMK4();
            }
            if ( boMK3 ) {
                mcInfoMK3 = new MultiConvertMP4SettingInfoMK3();
            }
            if ( boMK2 ) {
                mcInfoMK2 = new MultiConvertMP4SettingInfoMK2();
            }
            if ( boBWC ) {
                mcInfoBWC = new MultiConvertMP4SettingInfoBWC();
            }
        }


        /// <summary>
        /// Forwards the UI settings to the sub-object for aKind, which replaces its stored members
        /// with the ones in uiSetInfo. WCAM and any unlisted kind are ignored without error, unlike
        /// GetOSDPosition and SetOSDPosition, which throw for them.
        /// </summary>
        public void SetSettingInfo(ExportMP4SettingInfo uiSetInfo, ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    mcInfoMK3.SetSettingInfo(uiSetInfo);
                    break;
                case ConvKind.VPUav:
                    mcInfoMK2.SetSettingInfo(uiSetInfo);
                    break;
                case ConvKind.BWC:
                    mcInfoBWC.SetSettingInfo(uiSetInfo);
                    break;
                case ConvKind.VPUmk4:
                    mcInfoMK4.SetSettingInfo(uiSetInfo);
                    break;
                case ConvKind.WCAM:
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh ExportMP4SettingInfo from the sub-object for aKind, filling only that
        /// kind's members plus pos and osddatalist. Returns null for WCAM and any other unlisted
        /// kind, so callers must handle a null result.
        /// </summary>
        public ExportMP4SettingInfo GetSettingInfo(ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    return mcInfoMK3.GetSettingInfo();
                case ConvKind.VPUav:
                    return mcInfoMK2.GetSettingInfo();
                case ConvKind.BWC:
                    return mcInfoBWC.GetSettingInfo();
                case ConvKind.VPUmk4:
                    return mcInfoMK4.GetSettingInfo();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the stored OSD position for aKind. Unlike the getters that return null, an
        /// unlisted kind such as WCAM raises NotSupportedException here.
        /// </summary>
        public OSDPosition GetOSDPosition(ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    return mcInfoMK3.osdPos;
                case ConvKind.VPUav:
                    return mcInfoMK2.osdPos;
                case ConvKind.BWC:
                    return mcInfoBWC.osdPos;
                case ConvKind.VPUmk4:
                    return mcInfoMK4.osdPos;
                default:
                    throw new NotSupportedException(string.Format("GetOSDPosition( aKind={0} )", aKind));
            }
        }

        /// <summary>
        /// Writes only the OSD position of one kind, and the other kinds keep their own values.
        /// Unlisted kinds throw NotSupportedException, with both arguments in the message.
        /// </summary>
        public void SetOSDPosition(OSDPosition aPos, ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    mcInfoMK3.osdPos = aPos;
                    break;
                case ConvKind.VPUav:
                    mcInfoMK2.osdPos = aPos;
                    break;
                case ConvKind.BWC:
                    mcInfoBWC.osdPos = aPos;
                    break;
                case ConvKind.VPUmk4:
                    mcInfoMK4.osdPos = aPos;
                    break;
                default:
                    throw new NotSupportedException(string.Format("SetOSDPosition( OSDPosition={0}, aKind={1} )", aPos, aKind));
            }
        } // end of SetOSDPosition(..)


        /// <summary>
        /// Returns the sub-object's own list instance, not a copy, so adding or removing entries
        /// through the result changes the stored settings. Unlisted kinds give null.
        /// </summary>
        public List<OSDDataInfo> GetOSDInfoList(ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    return mcInfoMK3.osdList;
                case ConvKind.VPUav:
                    return mcInfoMK2.osdList;
                case ConvKind.BWC:
                    return mcInfoBWC.osdList;
                case ConvKind.VPUmk4:
                    return mcInfoMK4.osdList;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Stores aList itself as the kind's OSD list, so the caller and this object share one list
        /// afterwards. A null aList is stored as is, and WCAM and unlisted kinds are ignored.
        /// </summary>
        public void SetOSDInfoList(List<OSDDataInfo> aList, ConvKind aKind) {
            switch ( aKind ) {
                case ConvKind.VPUmk3:
                    mcInfoMK3.osdList = aList;
                    break;
                case ConvKind.VPUav:
                    mcInfoMK2.osdList = aList;
                    break;
                case ConvKind.BWC:
                    mcInfoBWC.osdList = aList;
                    break;
                case ConvKind.VPUmk4:
                    mcInfoMK4.osdList = aList;
                    break;
                case ConvKind.WCAM:
                default:
                    break;
            }
        }

        /// <summary>
        /// Concatenates one bracketed section per kind in the fixed order mk4, mk3, mk2, bwc,
        /// writing &lt;nl&gt; for a kind that was not created. For example, with only MK3 enabled
        /// the output is ' mk4=[ &lt;nl&gt; ], mk3=[ ... ], mk2=[ &lt;nl&gt; ], bwc=[ &lt;nl&gt; ]
        /// '.
        /// </summary>
        public string toDebugString(){
            StringBuilder aSB = new StringBuilder();
            aSB.Append(String.Format(" mk4=[ {0} ],",(this.mcInfoMK4!=null)?this.mcInfoMK4.toDebugString():"<nl>"));
            aSB.Append(String.Format(" mk3=[ {0} ],",(this.mcInfoMK3!=null)?this.mcInfoMK3.toDebugString():"<nl>"));
            aSB.Append(String.Format(" mk2=[ {0} ],",(this.mcInfoMK2!=null)?this.mcInfoMK2.toDebugString():"<nl>"));
            aSB.Append(String.Format(" bwc=[ {0} ] ",(this.mcInfoBWC!=null)?this.mcInfoBWC.toDebugString():"<nl>"));
            return aSB.ToString();
        }
    }
    #endregion

    #region MK4用のMP4設定情報のデータ構造
    /// <summary>
    /// MK4 MP4 settings: five video/audio channel entries, one separate audio entry, an OSD tag
    /// list and an OSD position.
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertMP4SettingInfoMK4 {
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio1;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio2;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio3;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio4;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio5;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK4_Audio mk4Audio;

        /// <summary>
        /// Starts as the tag list MultiConvertInfo builds for VPUmk4. SetSettingInfo replaces it
        /// with whatever list the UI passes, including null.
        /// </summary>
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public List<OSDDataInfo> osdList;

        /// <summary>
        /// The initializer runs on every constructor call, so a new instance starts at BottomLeft
        /// until SetSettingInfo or SetOSDPosition changes it.
        /// </summary>
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public OSDPosition osdPos = OSDPosition.BottomLeft;


        /// <summary>
        /// Fills every member so a fresh instance is usable without any prior Set call. All five
        /// video/audio entries start with video selected, the separate audio entry starts with its
        /// three channels off, and the OSD list comes from the shared MultiConvertInfo factory for
        /// this kind.
        /// </summary>
        public MultiConvertMP4SettingInfoMK4() {
            this.mk4VideoAudio1 = MultiConvertMP4SettingInfoMK4.CreateAllChecked_VideoAudio(true, true);
            this.mk4VideoAudio2 = MultiConvertMP4SettingInfoMK4.CreateAllChecked_VideoAudio(true, true);
            this.mk4VideoAudio3 = MultiConvertMP4SettingInfoMK4.CreateAllChecked_VideoAudio(true, true);
            this.mk4VideoAudio4 = MultiConvertMP4SettingInfoMK4.CreateAllChecked_VideoAudio(true, true);
            this.mk4VideoAudio5 = MultiConvertMP4SettingInfoMK4.CreateAllChecked_VideoAudio(true, true);
            this.mk4Audio = MultiConvertMP4SettingInfoMK4.CreateAllChecked_Audio(false);

            this.osdList = MultiConvertInfo.CreateOSDTagList(ConvKind.VPUmk4);
        }


        /// <summary>
        /// Returns a new entry on each call, so the five fields never share one object. Only
        /// videoCHChecked is set here, from aVChk, and the entry's other members keep the values
        /// its own construction gives them.
        /// </summary>
        private static ExportMP4SettingInfoMK4_VideoAudio CreateAllChecked_VideoAudio(bool aVChk, bool aAChk) {
            ExportMP4SettingInfoMK4_VideoAudio aNew;
            aNew = new ExportMP4SettingInfoMK4_VideoAudio();
            aNew.videoCHChecked = aVChk;
            return aNew;
        }


        /// <summary>
        /// Applies one flag to all three audio channels. The constructor passes false, so a new MK4
        /// setting has audio channels 1 to 3 unchecked.
        /// </summary>
        private static ExportMP4SettingInfoMK4_Audio CreateAllChecked_Audio(bool aChk) {
            ExportMP4SettingInfoMK4_Audio aNew;
            aNew = new ExportMP4SettingInfoMK4_Audio();
            aNew.audio1CHChecked = aChk;
            aNew.audio2CHChecked = aChk;
            aNew.audio3CHChecked = aChk;
            return aNew;
        }


        /// <summary>
        /// Replaces every member with the value held in uiSetInfo, including pos and osddatalist,
        /// with no null checks. A null member in uiSetInfo becomes null here and shows as
        /// &lt;nl&gt; in toDebugString, while a null uiSetInfo throws.
        /// </summary>
        public void SetSettingInfo(ExportMP4SettingInfo uiSetInfo) {
            this.mk4VideoAudio1 = uiSetInfo.mk4VideoAudio1;
            this.mk4VideoAudio2 = uiSetInfo.mk4VideoAudio2;
            this.mk4VideoAudio3 = uiSetInfo.mk4VideoAudio3;
            this.mk4VideoAudio4 = uiSetInfo.mk4VideoAudio4;
            this.mk4VideoAudio5 = uiSetInfo.mk4VideoAudio5;
            this.mk4Audio = uiSetInfo.mk4Audio;

            this.osdPos = uiSetInfo.pos;
            this.osdList = uiSetInfo.osddatalist;
        }


        /// <summary>
        /// Mirrors SetSettingInfo in the other direction. It fills only the MK4 members, pos and
        /// osddatalist of a new ExportMP4SettingInfo, and hands over the OSD list as the same
        /// instance this object holds.
        /// </summary>
        public ExportMP4SettingInfo GetSettingInfo() {
            ExportMP4SettingInfo aInfo;
            aInfo = new ExportMP4SettingInfo();
            aInfo.mk4VideoAudio1 = this.mk4VideoAudio1;
            aInfo.mk4VideoAudio2 = this.mk4VideoAudio2;
            aInfo.mk4VideoAudio3 = this.mk4VideoAudio3;
            aInfo.mk4VideoAudio4 = this.mk4VideoAudio4;
            aInfo.mk4VideoAudio5 = this.mk4VideoAudio5;
            aInfo.mk4Audio = this.mk4Audio;

            aInfo.pos = this.osdPos;
            aInfo.osddatalist = this.osdList;
            return aInfo;
        }

        /// <summary>
        /// Lists the five video/audio entries as va1 to va5 and the separate audio entry as (a). It
        /// then adds pos and the OSD list as formatted by MultiConvertInfo.mkDbgStrOSDList,
        /// printing &lt;nl&gt; for a null entry.
        /// </summary>
        public string toDebugString() {
            StringBuilder aSB = new StringBuilder();
            aSB.Append(String.Format(" va1=[ {0} ],", (this.mk4VideoAudio1!=null) ? this.mk4VideoAudio1.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va2=[ {0} ],", (this.mk4VideoAudio2!=null) ? this.mk4VideoAudio2.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va3=[ {0} ],", (this.mk4VideoAudio3!=null) ? this.mk4VideoAudio3.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va4=[ {0} ],", (this.mk4VideoAudio4!=null) ? this.mk4VideoAudio4.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va5=[ {0} ],", (this.mk4VideoAudio5!=null) ? this.mk4VideoAudio5.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" (a)=[ {0} ],", (this.mk4Audio!=null) ? this.mk4Audio.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" pos={0},", osdPos));
            aSB.Append(String.Format(" osd=[ {0} ] ", MultiConvertInfo.mkDbgStrOSDList(osdList))); 
            return aSB.ToString();
        }
    }
    #endregion

    #region MK3用のMP4設定情報のデータ構造
    /// <summary>
    /// MK3 MP4 settings, selected by ConvKind.VPUmk3. The layout matches MK4, but each video/audio
    /// entry also carries its own nested audio-channel object.
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertMP4SettingInfoMK3 {

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio1;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio2;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio3;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio4;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio5;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK3_Audio mk3Audio;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public List<OSDDataInfo> osdList;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public OSDPosition osdPos = OSDPosition.BottomLeft;


        /// <summary>
        /// Each of the five video/audio entries is built with (true, true), so video is selected
        /// and all seven flags of its nested audio object are true. The separate mk3Audio entry
        /// gets all seven flags false.
        /// </summary>
        public MultiConvertMP4SettingInfoMK3() {
            this.mk3VideoAudio1 = MultiConvertMP4SettingInfoMK3.CreateAllChecked_VideoAudio(true, true);
            this.mk3VideoAudio2 = MultiConvertMP4SettingInfoMK3.CreateAllChecked_VideoAudio(true, true);
            this.mk3VideoAudio3 = MultiConvertMP4SettingInfoMK3.CreateAllChecked_VideoAudio(true, true);
            this.mk3VideoAudio4 = MultiConvertMP4SettingInfoMK3.CreateAllChecked_VideoAudio(true, true);
            this.mk3VideoAudio5 = MultiConvertMP4SettingInfoMK3.CreateAllChecked_VideoAudio(true, true);
            this.mk3Audio = MultiConvertMP4SettingInfoMK3.CreateAllChecked_Audio(false);

            this.osdList = MultiConvertInfo.CreateOSDTagList(ConvKind.VPUmk3);
        }


        /// <summary>
        /// Builds the nested audio object through CreateAllChecked_Audio with aAChk, giving every
        /// entry its own audio object rather than a shared one.
        /// </summary>
        private static ExportMP4SettingInfoMK3_VideoAudio CreateAllChecked_VideoAudio(bool aVChk, bool aAChk) {
            ExportMP4SettingInfoMK3_VideoAudio aNew;
            aNew = new ExportMP4SettingInfoMK3_VideoAudio();
            aNew.videoCHChecked = aVChk;
            aNew.audioCHChecked = CreateAllChecked_Audio(aAChk);
            return aNew;
        }


        /// <summary>
        /// Sets the three audio channel flags and the camAudio flags 2 to 5 to the same value,
        /// seven flags in all.
        /// </summary>
        private static ExportMP4SettingInfoMK3_Audio CreateAllChecked_Audio(bool aChk) {
            ExportMP4SettingInfoMK3_Audio aNew;
            aNew = new ExportMP4SettingInfoMK3_Audio();
            aNew.audio1CHChecked = aChk;
            aNew.audio2CHChecked = aChk;
            aNew.audio3CHChecked = aChk;
            aNew.camAudio2CHChecked = aChk;
            aNew.camAudio3CHChecked = aChk;
            aNew.camAudio4CHChecked = aChk;
            aNew.camAudio5CHChecked = aChk;
            return aNew;
        }


        /// <summary>
        /// Same replacement rule as the MK4 version, but it reads the mk3 members of uiSetInfo. The
        /// mk4, mk2 and bwc members of the argument are not looked at.
        /// </summary>
        public void SetSettingInfo(ExportMP4SettingInfo uiSetInfo) {
            this.mk3VideoAudio1 = uiSetInfo.mk3VideoAudio1;
            this.mk3VideoAudio2 = uiSetInfo.mk3VideoAudio2;
            this.mk3VideoAudio3 = uiSetInfo.mk3VideoAudio3;
            this.mk3VideoAudio4 = uiSetInfo.mk3VideoAudio4;
            this.mk3VideoAudio5 = uiSetInfo.mk3VideoAudio5;
            this.mk3Audio = uiSetInfo.mk3Audio;
            
            this.osdPos = uiSetInfo.pos;
            this.osdList = uiSetInfo.osddatalist;
        }


        /// <summary>
        /// Returns a new ExportMP4SettingInfo in which only the mk3 members, pos and osddatalist
        /// are set. The members for other kinds keep whatever ExportMP4SettingInfo's constructor
        /// leaves in them.
        /// </summary>
        public ExportMP4SettingInfo GetSettingInfo() {
            ExportMP4SettingInfo aInfo;
            aInfo = new ExportMP4SettingInfo();
            aInfo.mk3VideoAudio1 = this.mk3VideoAudio1;
            aInfo.mk3VideoAudio2 = this.mk3VideoAudio2;
            aInfo.mk3VideoAudio3 = this.mk3VideoAudio3;
            aInfo.mk3VideoAudio4 = this.mk3VideoAudio4;
            aInfo.mk3VideoAudio5 = this.mk3VideoAudio5;
            aInfo.mk3Audio = this.mk3Audio;

            aInfo.pos = this.osdPos;
            aInfo.osddatalist = this.osdList;
            return aInfo;
        }

        /// <summary>
        /// Same format as the MK4 version: va1 to va5, (a), pos and osd, with &lt;nl&gt; for a null
        /// entry.
        /// </summary>
        public string toDebugString() {
            StringBuilder aSB = new StringBuilder();
            aSB.Append(String.Format(" va1=[ {0} ],", (this.mk3VideoAudio1!=null) ? this.mk3VideoAudio1.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va2=[ {0} ],", (this.mk3VideoAudio2!=null) ? this.mk3VideoAudio2.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va3=[ {0} ],", (this.mk3VideoAudio3!=null) ? this.mk3VideoAudio3.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va4=[ {0} ],", (this.mk3VideoAudio4!=null) ? this.mk3VideoAudio4.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va5=[ {0} ],", (this.mk3VideoAudio5!=null) ? this.mk3VideoAudio5.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" (a)=[ {0} ],", (this.mk3Audio!=null) ? this.mk3Audio.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" pos={0},", osdPos));
            aSB.Append(String.Format(" osd=[ {0} ] ", MultiConvertInfo.mkDbgStrOSDList(osdList))); 
            return aSB.ToString();
        }
    }
    #endregion

    #region MK2用のMP4設定情報のデータ構造
    /// <summary>
    /// MK2 MP4 settings, reached through ConvKind.VPUav: a main and a sub video/audio entry, one
    /// separate audio entry, the OSD position and the OSD tag list.
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertMP4SettingInfoMK2 {
        // mk2
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK2_VideoAudio mk2VideoAudioMain;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK2_VideoAudio mk2VideoAudioSub;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoMK2_Audio mk2Audio;

        // OSD
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public OSDPosition osdPos;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public List<OSDDataInfo> osdList;


        /// <summary>
        /// Unlike the other kinds, osdPos has no initializer and is not set here, so a new MK2
        /// instance holds the enum's zero value until SetSettingInfo or SetOSDPosition writes it.
        /// The OSD list is built for ConvKind.VPUav.
        /// </summary>
        public MultiConvertMP4SettingInfoMK2() {
            this.mk2VideoAudioMain = MultiConvertMP4SettingInfoMK2.CreateAllChecked_VideoAudio(true, true);
            this.mk2VideoAudioSub = MultiConvertMP4SettingInfoMK2.CreateAllChecked_VideoAudio(true, true);
            this.mk2Audio = MultiConvertMP4SettingInfoMK2.CreateAllChecked_Audio(false);

            this.osdList = MultiConvertInfo.CreateOSDTagList(ConvKind.VPUav);
        }


        /// <summary>
        /// Gives the entry its own nested audio object whose four channel flags all equal aAChk.
        /// </summary>
        private static ExportMP4SettingInfoMK2_VideoAudio CreateAllChecked_VideoAudio(bool aVChk, bool aAChk) {
            ExportMP4SettingInfoMK2_VideoAudio aNew;
            aNew = new ExportMP4SettingInfoMK2_VideoAudio();
            aNew.videoCHChecked = aVChk;
            aNew.audioCHChecked = CreateAllChecked_Audio(aAChk);
            return aNew;
        }


        /// <summary>
        /// MK2 has four audio channels, against three for MK4 and two for BWC, and all four take
        /// the same flag.
        /// </summary>
        private static ExportMP4SettingInfoMK2_Audio CreateAllChecked_Audio(bool aChk) {
            ExportMP4SettingInfoMK2_Audio aNew;
            aNew = new ExportMP4SettingInfoMK2_Audio();
            aNew.audio1CHChecked = aChk;
            aNew.audio2CHChecked = aChk;
            aNew.audio3CHChecked = aChk;
            aNew.audio4CHChecked = aChk;
            return aNew;
        }


        /// <summary>
        /// Assigns the mk2 main, sub and audio members plus pos and osddatalist from uiSetInfo,
        /// with no null checks.
        /// </summary>
        public void SetSettingInfo(ExportMP4SettingInfo uiSetInfo) {
            this.mk2VideoAudioMain = uiSetInfo.mk2VideoAudioMain;
            this.mk2VideoAudioSub = uiSetInfo.mk2VideoAudioSub;
            this.mk2Audio = uiSetInfo.mk2Audio;

            this.osdPos = uiSetInfo.pos;
            this.osdList = uiSetInfo.osddatalist;
        }


        /// <summary>
        /// Only the mk2 members, pos and osddatalist of the new ExportMP4SettingInfo are filled.
        /// </summary>
        public ExportMP4SettingInfo GetSettingInfo() {
            ExportMP4SettingInfo aInfo;
            aInfo = new ExportMP4SettingInfo();
            aInfo.mk2VideoAudioMain = this.mk2VideoAudioMain;
            aInfo.mk2VideoAudioSub = this.mk2VideoAudioSub;
            aInfo.mk2Audio = this.mk2Audio;

            aInfo.pos = this.osdPos;
            aInfo.osddatalist = this.osdList;
            return aInfo;
        }

        /// <summary>
        /// Uses vaM and vaS for the main and sub entries; otherwise the format matches the other
        /// kinds.
        /// </summary>
        public string toDebugString() {
            StringBuilder aSB = new StringBuilder();
            aSB.Append(String.Format(" vaM=[ {0} ],", (this.mk2VideoAudioMain!=null) ? this.mk2VideoAudioMain.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" vaS=[ {0} ],", (this.mk2VideoAudioSub!=null) ? this.mk2VideoAudioSub.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" (a)=[ {0} ],", (this.mk2Audio!=null) ? this.mk2Audio.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" pos={0},", osdPos));
            aSB.Append(String.Format(" osd=[ {0} ] ", MultiConvertInfo.mkDbgStrOSDList(osdList))); 
            return aSB.ToString();
        }
    }
    #endregion

    #region BWC用のMP4設定情報のデータ構造
    /// <summary>
    /// BWC MP4 settings: two video/audio entries, one separate two-channel audio entry, the OSD tag
    /// list and the OSD position, which starts at BottomLeft.
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class MultiConvertMP4SettingInfoBWC {
        // BWC
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoBWC_VideoAudio bwcVideoAudio1;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoBWC_VideoAudio bwcVideoAudio2;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public ExportMP4SettingInfoBWC_Audio bwcAudio;

        // OSD
        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public List<OSDDataInfo> osdList;

        [DataMember]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        public OSDPosition osdPos = OSDPosition.BottomLeft;


        /// <summary>
        /// Both video/audio entries start with video selected and both nested audio channels on.
        /// The separate bwcAudio entry starts with both channels off, and the OSD list is built for
        /// ConvKind.BWC.
        /// </summary>
        public MultiConvertMP4SettingInfoBWC() {
            this.bwcVideoAudio1 = MultiConvertMP4SettingInfoBWC.CreateAllChecked_VideoAudio(true, true);
            this.bwcVideoAudio2 = MultiConvertMP4SettingInfoBWC.CreateAllChecked_VideoAudio(true, true);
            this.bwcAudio = MultiConvertMP4SettingInfoBWC.CreateAllChecked_Audio(false);

            this.osdList = MultiConvertInfo.CreateOSDTagList(ConvKind.BWC);
        }


        /// <summary>
        /// Builds a separate nested audio object for each entry from aAChk via
        /// CreateAllChecked_Audio.
        /// </summary>
        private static ExportMP4SettingInfoBWC_VideoAudio CreateAllChecked_VideoAudio(bool aVChk, bool aAChk) {
            ExportMP4SettingInfoBWC_VideoAudio aNew;
            aNew = new ExportMP4SettingInfoBWC_VideoAudio();
            aNew.videoCHChecked = aVChk;
            aNew.audioCHChecked = CreateAllChecked_Audio(aAChk);
            return aNew;
        }


        private static ExportMP4SettingInfoBWC_Audio CreateAllChecked_Audio(bool aChk) {
            ExportMP4SettingInfoBWC_Audio aNew;
            aNew = new ExportMP4SettingInfoBWC_Audio();
            aNew.audio1CHChecked = aChk;
            aNew.audio2CHChecked = aChk;
            return aNew;
        }


        /// <summary>
        /// Replaces the two entries, the audio entry, pos and the OSD list with the ones in
        /// uiSetInfo. The other kinds' members in the argument are ignored.
        /// </summary>
        public void SetSettingInfo(ExportMP4SettingInfo uiSetInfo) {
            this.bwcVideoAudio1 = uiSetInfo.bwcVideoAudio1;
            this.bwcVideoAudio2 = uiSetInfo.bwcVideoAudio2;
            this.bwcAudio = uiSetInfo.bwcAudio;

            this.osdPos = uiSetInfo.pos;
            this.osdList = uiSetInfo.osddatalist;
        }


        /// <summary>
        /// Fills only the bwc members, pos and osddatalist of a new ExportMP4SettingInfo.
        /// </summary>
        public ExportMP4SettingInfo GetSettingInfo() {
            ExportMP4SettingInfo aInfo;
            aInfo = new ExportMP4SettingInfo();
            aInfo.bwcVideoAudio1 = this.bwcVideoAudio1;
            aInfo.bwcVideoAudio2 = this.bwcVideoAudio2;
            aInfo.bwcAudio = this.bwcAudio;

            aInfo.pos = this.osdPos;
            aInfo.osddatalist = this.osdList;
            return aInfo;
        }

        /// <summary>
        /// Here (a) is followed by a space rather than a comma, so the output reads ' va1=[ ... ],
        /// va2=[ ... ], (a)=[ ... ]  pos=..., osd=[ ... ] '.
        /// </summary>
        public string toDebugString() {
            StringBuilder aSB = new StringBuilder();
            aSB.Append(String.Format(" va1=[ {0} ],", (this.bwcVideoAudio1!=null) ? this.bwcVideoAudio1.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" va2=[ {0} ],", (this.bwcVideoAudio2!=null) ? this.bwcVideoAudio2.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" (a)=[ {0} ] ",(this.bwcAudio!=null) ? this.bwcAudio.toDebugString() : "<nl>"));
            aSB.Append(String.Format(" pos={0},", osdPos));
            aSB.Append(String.Format(" osd=[ {0} ] ", MultiConvertInfo.mkDbgStrOSDList(osdList))); 
            return aSB.ToString();
        }
    }
    #endregion

}
