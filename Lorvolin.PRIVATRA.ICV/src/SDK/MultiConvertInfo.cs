/*
 * Sorts a set of content clips into four groups (MK4, MK3, MK2 and BWC) and holds per-group state
 * for a batch conversion to either MP4 or WMV. The constructor splits the input by content kind,
 * turns each group into serializable detail lists and creates the settings object for the chosen
 * output type. It also picks a starting kind, which many parameterless methods read as "the
 * current group". Callers later build "real" lists, and optionally matching thumbnail lists, from
 * the detail lists with CreateRealList or CreateRealAndThumbnailList. Those real lists are what
 * ToListResultInfo, isExistNotSupportData and GetRealListALL read, so they must be built first.
 * Counts and progress positions all follow the fixed group order MK4, MK3, MK2, BWC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Only fields marked DataMember travel through DataContract serialization. The real and
    /// thumbnail lists do not, so after deserialization they are null until they are rebuilt.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class MultiConvertInfo
    {
        /// <summary>
        /// Decides which of the two settings objects the constructor creates and which branch every
        /// setting, OSD and stabilize call takes.
        /// </summary>
        public enum SettingInfoType
        {
            /// <summary>
            /// WMV is the first member, so it is the value settingInfoType holds when an instance
            /// is made with the parameterless constructor and nothing else sets it.
            /// </summary>
            WMV ,
            MP4 ,
        }

        /// <summary>
        /// Set only by the two-argument constructor. Every Get/Set setting method checks it before
        /// touching settingInfoMP4 or settingInfoWMV.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        private SettingInfoType settingInfoType;

        /// <summary>
        /// Created by the constructor only for MP4. FromListResultInfo(ExportMP4ListResultInfo) may
        /// replace it with whatever the result object carries.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MultiConvertMP4SettingInfo settingInfoMP4;

        /// <summary>
        /// Created by the constructor only for WMV. It is also overwritten by the MP4
        /// FromListResultInfo overload.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MultiConvertWMVSettingInfo settingInfoWMV;

        /// <summary>
        /// Copied to and from ExportMP4ListResultInfo only. The WMV result overloads never touch
        /// the two bitrate fields.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCBitrateInfo bwcBitrateMain;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCBitrateInfo bwcBitrate2nd;

        /// <summary>
        /// The current group. Every parameterless getter and setter here (real list, thumbnails,
        /// settings, OSD, stabilize) works on this kind.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ConvKind kind;

        /// <summary>
        /// Detail lists hold the selected clips per group. Their counts drive cntSel*, isSel* and
        /// the progress positions, and they are the source the real lists are rebuilt from.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        private List<ContentsDetailInfoW> contentsDetailInfoWListMK4;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        private List<ContentsDetailInfoW> contentsDetailInfoWListMK3;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        private List<ContentsDetailInfoW> contentsDetailInfoWListMK2;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        private List<ContentsDetailInfoW> contentsDetailInfoWListBWC;

        /// <summary>
        /// Working lists built from the detail lists and not serialized. Null means "not built" or
        /// "cleared", which getContentsDataForListResult and isExistNotSupportData treat
        /// differently from an empty list.
        /// </summary>
        private List<ContentsInfo> realListMK4;
        private List<ContentsInfo> realListMK3;
        private List<ContentsInfo> realListMK2;
        private List<ContentsInfo> realListBWC;

        /// <summary>
        /// One entry per kept real-list entry when filled by CreateRealAndThumbnailList. They are
        /// not serialized and are only null-reset by CreateRealList.
        /// </summary>
        private List<StreamFilesLocal> thumbnailListMK4;
        private List<StreamFilesLocal> thumbnailListMK3;
        private List<StreamFilesLocal> thumbnailListMK2;
        private List<StreamFilesLocal> thumbnailListBWC;
        #region public----------------------------------------------------
        /// <summary>
        /// 【表示用】現在対象の種類は、AV
        /// </summary>
        public bool IsDispKindAV
        {
            // True for VPUav, the kind that maps to the MK2 lists everywhere below.
            get { return this.kind == ConvKind.VPUav; }
        }

        /// <summary>
        /// 【表示用】現在対象の種類は、MK3
        /// </summary>
        public bool IsDispKindMk3
        {
            get { return this.kind == ConvKind.VPUmk3; }
        }

        /// <summary>
        /// 【表示用】現在対象の種類は、For BWC
        /// </summary>
        public bool IsDispKindBWC
        {
            get { return this.kind == ConvKind.BWC; }
        }
        /// <summary>
        /// 【表示用】現在対象の種類は、MK4
        /// </summary>
        public bool IsDispKindMk4
        {
            get { return this.kind == ConvKind.VPUmk4; }
        }
        #endregion

        #region public 選択内容----------------------------------------------------

        /// <summary>
        /// A null list, such as one not yet restored from FromListResultInfo, counts as zero.
        /// </summary>
        public int cntSelMK4
        {
            get 
            {
                if (this.contentsDetailInfoWListMK4 == null)
                {
                    return 0;
                }
                return this.contentsDetailInfoWListMK4.Count; 
            }
        }
        
        public int cntSelMK3
        {
            get 
            {
                if (this.contentsDetailInfoWListMK3 == null)
                {
                    return 0;
                }
                return this.contentsDetailInfoWListMK3.Count; 
            }
        }

        public int cntSelMK2
        {
            get 
            {
                if (this.contentsDetailInfoWListMK2 == null)
                {
                    return 0;
                }
                return this.contentsDetailInfoWListMK2.Count; 
            }
        }

        public int cntSelBWC
        {
            get 
            {
                if (this.contentsDetailInfoWListBWC == null)
                {
                    return 0;
                }
                return this.contentsDetailInfoWListBWC.Count; 
            }
        }

        /// <summary>
        /// <see cref="cntSel"/>
        /// <see cref="cntFix"/>
        /// </summary>
        public int cntSelALL
        {
            get
            {
                // Total of all four group counts. Example: 3 MK4, 2 MK3, 4 MK2 and 1 BWC give 10.
                return this.cntSelMK4 + this.cntSelMK3 + this.cntSelMK2 + this.cntSelBWC; 
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public int cntSel(ConvKind kind)
        {
            // Kinds other than the four groups, such as WCAM, have no list and count as 0.
            switch (kind)
            {
                case ConvKind.VPUmk3: return this.cntSelMK3;
                // VPUav corresponds to the MK2 group throughout this class.
                case ConvKind.VPUav: return this.cntSelMK2;
                case ConvKind.BWC: return this.cntSelBWC;
                case ConvKind.VPUmk4: return this.cntSelMK4;
                default: return 0;
            }
        }

        /// <summary>
        /// kindより前の種類の選択数の合計
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public int cntFix(ConvKind kind)
        {
            // Sums the groups that come before kind in the order MK4, MK3, MK2, BWC, returning as
            // soon as kind is reached. With counts 3, 2, 4, 1: VPUmk4 gives 0, VPUmk3 gives 3,
            // VPUav gives 5 and BWC gives 9.
            int cnt = 0;
            if (kind == ConvKind.VPUmk4) return cnt;
            cnt += this.cntSelMK4;
            if (kind == ConvKind.VPUmk3) return cnt;
            cnt += this.cntSelMK3;
            if (kind == ConvKind.VPUav) return cnt;
            cnt += this.cntSelMK2;
            if (kind == ConvKind.BWC) return cnt;
            // A kind outside the four groups passes every check and gets the full total, 10 in the
            // example above.
            cnt += this.cntSelBWC;
            return cnt;
        }

        /// <summary>
        /// <see cref="cntSelMK4"/>
        /// </summary>
        public bool isSelMK4
        {
            get
            {
                // Follows cntSelMK4, so a null list and an empty list both read as not selected.
                return (this.cntSelMK4 > 0);
            }
        }

        /// <summary>
        /// <see cref="cntSelMK3"/>
        /// </summary>
        public bool isSelMK3
        {
            get
            {
                return (this.cntSelMK3 > 0);
            }
        }

        /// <summary>
        /// <see cref="cntSelMK2"/>
        /// </summary>
        public bool isSelMK2
        {
            get
            {
                return (this.cntSelMK2 > 0);
            }
        }

        /// <summary>
        /// <see cref="cntSelBWC"/>
        /// </summary>
        public bool isSelBWC
        {
            get
            {
                return (this.cntSelBWC > 0);
            }
        }

        /// <summary>
        /// 複数kindにまたがっていたらＴｒｕｅ
        /// </summary>
        public bool isMultiKind
        {
            get
            {
                // True only when selections span two or more groups.
                return (this.cntMultiKind > 1);
            }
        }

        /// <summary>
        /// kindいくつにまたがっているか（選択したものがある数）
        /// </summary>
        public int cntMultiKind
        {
            get
            {
                // Counts groups with at least one selection. Example: MK3 with 2 and BWC with 1
                // gives 2, so isMultiKind is true.
                int cnt = 0;
                if (this.isSelMK4) cnt++;
                if (this.isSelMK3) cnt++;
                if (this.isSelMK2) cnt++;
                if (this.isSelBWC) cnt++;
                return cnt;
            }
        }
        #endregion

        #region constructor--------------------================================

        /// <summary>
        /// Leaves every list and settings object null. FromListResultInfo or deserialization is
        /// expected to fill the state in.
        /// </summary>
        public MultiConvertInfo()
        {
        }

        /// <summary>
        /// 分けるのが目的
        /// </summary>
        /// <param name="cInfoList"></param>
        public MultiConvertInfo(ref List<ContentsInfo> cInfoList, SettingInfoType aSettingInfoType)
            : this()
        {
            // Stored first because the WithOutAudio case in the loop below depends on the output
            // type.
            this.settingInfoType = aSettingInfoType;

            // All four temporary lists exist even when empty, so each conversion call below gets a
            // non-null source list.
            List<ContentsInfo> cInfoListMK4 = new List<ContentsInfo>();
            List<ContentsInfo> cInfoListMK3 = new List<ContentsInfo>();
            List<ContentsInfo> cInfoListMK2 = new List<ContentsInfo>();
            List<ContentsInfo> cInfoListBWC = new List<ContentsInfo>();
            // Any other content kind falls through the switch and ends up in no group.
            foreach (ContentsInfo cInfo in cInfoList)
            {
                // cInfoList must not be null, because foreach would throw. Its entries are only
                // read, and each clip lands in at most one group.
                switch (cInfo.kind)
                {
                    case ContentsKind.VMB:
                        cInfoListMK3.Add(cInfo);
                        break;
                    case ContentsKind.Movie:
                        cInfoListMK2.Add(cInfo);
                        break;
                    case ContentsKind.Bwc:
                        cInfoListBWC.Add(cInfo);
                        break;
                    // Clips without audio are grouped with BWC, but only when converting to MP4.
                    // For WMV they are dropped from every group.
                    case ContentsKind.WithOutAudio:
                        // WithOutAudioが来るのはＭＰ４だけ
                        if (aSettingInfoType == SettingInfoType.MP4)
                        {
                            cInfoListBWC.Add(cInfo);
                        }
                        break;
                    case ContentsKind.VMsubset:
                        cInfoListMK4.Add(cInfo);
                        break;
                }
            }

            // ここからdtoを作ることのできる中身があればすべて入れる。
            BECCtrlCommonData.ContentsInfoToWorkConvert(cInfoListMK4, out this.contentsDetailInfoWListMK4);
            BECCtrlCommonData.ContentsInfoToWorkConvert(cInfoListMK3, out this.contentsDetailInfoWListMK3);
            BECCtrlCommonData.ContentsInfoToWorkConvert(cInfoListMK2, out this.contentsDetailInfoWListMK2);
            BECCtrlCommonData.ContentsInfoToWorkConvert(cInfoListBWC, out this.contentsDetailInfoWListBWC);

            // Only the settings object for the chosen output type is created. The other one stays
            // null, and the Get/Set setting methods guard against this by checking settingInfoType
            // first.
            switch (aSettingInfoType)
            {
                case SettingInfoType.WMV:
                    // The WMV settings take no MK4 flag, because MK4 (VMsubset) clips are still
                    // grouped but get no WMV settings.
                    this.settingInfoWMV = new MultiConvertWMVSettingInfo(this.isSelMK3, this.isSelMK2, this.isSelBWC);
                    break;
                case SettingInfoType.MP4:
                    this.settingInfoMP4 = new MultiConvertMP4SettingInfo(this.isSelMK4, this.isSelMK3, this.isSelMK2, this.isSelBWC);
                    break;
            }

            // kindの既定値
            if (this.isSelMK4)
            {
                this.kind = ConvKind.VPUmk4;
            }
            else
            if (this.isSelMK3)
            {
                this.kind = ConvKind.VPUmk3;
            }
            else
            if (this.isSelMK2)
            {
                this.kind = ConvKind.VPUav;
            }
            else
            if (this.isSelBWC)
            {
                this.kind = ConvKind.BWC;
            }
        }

        /// <summary>
        /// The settings objects are replaced together with the lists. After this, settingInfoType
        /// may no longer match which of the two settings is non-null.
        /// </summary>
        public void FromListResultInfo(ExportMP4ListResultInfo resInfo)
        {
            // The lists are taken as references from resInfo, so the cntSel* counts change at
            // once. The real and thumbnail lists are not rebuilt here.
            this.bwcBitrateMain = resInfo.bwcBitrateMain;
            this.bwcBitrate2nd = resInfo.bwcBitrate2nd;
            this.contentsDetailInfoWListMK4 = resInfo.contentsDataListMK4;
            this.contentsDetailInfoWListMK3 = resInfo.contentsDataListMK3;
            this.contentsDetailInfoWListMK2 = resInfo.contentsDataListMK2;
            this.contentsDetailInfoWListBWC = resInfo.contentsDataListBWC;
            this.settingInfoMP4 = resInfo.settingInfoMP4;
            this.settingInfoWMV = resInfo.settingInfoWMV;
        }

        /// <summary>
        /// Only the three WMV groups are restored. Bitrates, the MK4 list and the settings are left
        /// as they were.
        /// </summary>
        public void FromListResultInfo(ExportWMVListResultInfo resInfo)
        {
            // Only these three lists are assigned. contentsDetailInfoWListMK4 keeps whatever it
            // had, so cntSelMK4 and the MK4 real list may still reflect earlier state.
            this.contentsDetailInfoWListMK3 = resInfo.contentsDataListMK3;
            this.contentsDetailInfoWListMK2 = resInfo.contentsDataListMK2;
            this.contentsDetailInfoWListBWC = resInfo.contentsDataListBWC;
        }

        /// <summary>
        /// Lists are rebuilt from the real lists, not the selected detail lists. A group whose real
        /// list is null comes back as null.
        /// </summary>
        public void ToListResultInfo(ExportMP4ListResultInfo resInfo)
        {
            // ここで持っているリストを戻す
            resInfo.bwcBitrateMain = this.bwcBitrateMain;
            // The bitrates go back as held. The four lists are produced fresh by converting the
            // current real lists.
            resInfo.bwcBitrate2nd = this.bwcBitrate2nd;
            resInfo.contentsDataListMK3 = getContentsDataForListResult(ConvKind.VPUmk3);
            resInfo.contentsDataListMK2 = getContentsDataForListResult(ConvKind.VPUav);
            resInfo.contentsDataListBWC = getContentsDataForListResult(ConvKind.BWC);
            resInfo.contentsDataListMK4 = getContentsDataForListResult(ConvKind.VPUmk4);
        }

        public void ToListResultInfo(ExportWMVListResultInfo resInfo)
        {
            // ここで持っているリストを戻す
            resInfo.contentsDataListMK3 = getContentsDataForListResult(ConvKind.VPUmk3);
            // MK4 is not returned here, matching the WMV read-back overload that restores only
            // three groups.
            resInfo.contentsDataListMK2 = getContentsDataForListResult(ConvKind.VPUav);
            resInfo.contentsDataListBWC = getContentsDataForListResult(ConvKind.BWC);
        }

        /// <summary>
        /// Returns null when no real list exists for aKind, for example before CreateRealList has
        /// run or after ClearRealList.
        /// </summary>
        private List<ContentsDetailInfoW> getContentsDataForListResult(ConvKind aKind)
        {
            List<ContentsDetailInfoW> ret = null;
            // Reads the real list, so clips dropped by CreateRealAndThumbnailList for missing
            // recording times are absent from the returned data.
            List<ContentsInfo> real = GetRealList(aKind);
            if (real == null)
            {
                return null;
            }
            // The real list is converted back into detail form. ret stays null only if the helper
            // leaves it so.
            BECCtrlCommonData.ContentsInfoToWorkConvert(real, out ret);
            return ret;
        }
        #endregion

        #region create "real" data--------------------================================

        /// <summary>
        /// <see cref="CreateRealAndThumbnailList"/>
        /// </summary>
        public void CreateRealList()
        {
            // Thumbnail lists are cleared here and not refilled. Use CreateRealAndThumbnailList
            // when thumbnails are needed.
            this.CreateRealList(ConvKind.VPUmk3);
            // Each call clears and rebuilds one group independently, so the call order has no
            // effect on the result.
            this.CreateRealList(ConvKind.VPUav);
            this.CreateRealList(ConvKind.BWC);
            this.CreateRealList(ConvKind.VPUmk4);
        }

        /// <summary>
        /// The real and thumbnail lists for aKind are cleared first. If the detail list is null,
        /// both are left null rather than keeping stale data.
        /// </summary>
        private void CreateRealList(ConvKind aKind)
        {
            // Both lists are reset before the null check, so a group with no detail list ends up
            // with null real and thumbnail lists, not stale data.
            ClearRealList(aKind);
            ClearThumbnailList(aKind);

            // Returns null for any kind other than the four groups, so such kinds leave this
            // method here and never reach the conversion.
            var contentsDetailInfoWChoose = this.GetContentsDetailInfoWList(aKind);
            // null is bad
            if (contentsDetailInfoWChoose == null)
            {
                return;
            }
            List<ContentsInfo> real;
            // Unlike CreateRealAndThumbnailList, every converted entry is kept, including those
            // without recording times, and no thumbnails are added.
            BECCtrlCommonData.ContentsInfoFromWorkConvert(contentsDetailInfoWChoose, out real);
            switch (aKind)
            {
                // For kinds without a real list, the converted list is discarded.
                default:
                    return;

                case ConvKind.VPUmk3:
                    // The converted list is stored directly, not copied entry by entry as
                    // AddRealList does in the thumbnail variant.
                    this.realListMK3 = real;
                    return;

                case ConvKind.VPUav:
                    this.realListMK2 = real;
                    return;

                case ConvKind.BWC:
                    this.realListBWC = real;
                    return;

                case ConvKind.VPUmk4:
                    this.realListMK4 = real;
                    return;

                case ConvKind.WCAM:
                    return;
            }
        }

        public void CreateRealAndThumbnailList()
        {
            // Runs in group order MK4, MK3, MK2, BWC. Each group is independent, so the order only
            // affects timing.
            this.CreateRealAndThumbnailList(ConvKind.VPUmk4);
            this.CreateRealAndThumbnailList(ConvKind.VPUmk3);
            this.CreateRealAndThumbnailList(ConvKind.VPUav);
            this.CreateRealAndThumbnailList(ConvKind.BWC);
        }

        private void CreateRealAndThumbnailList(ConvKind aKind)
        {
            ClearRealList(aKind);
            ClearThumbnailList(aKind);

            // Like CreateRealList, a null detail list leaves both lists null after the clears
            // above.
            var contentsDetailInfoWChoose = this.GetContentsDetailInfoWList(aKind);
            // null is bad
            if (contentsDetailInfoWChoose == null)
            {
                return;
            }
            List<ContentsInfo> real;
            // Converted entries are filtered next, so real can be larger than the final real list.
            BECCtrlCommonData.ContentsInfoFromWorkConvert(contentsDetailInfoWChoose, out real);
            foreach (ContentsInfo content in real)
            {
                // An entry is kept only if it has an end time and either a pre-record start or a
                // start time. The pre-record start takes priority when present.
                if ( (content.recordPreST ?? content.recordST) == null
                    || content.recordED == null)
                {
                    // Example: recordPreST null, recordST set and recordED set is kept.
                    // recordPreST set and recordED null is skipped. If every entry is skipped, the
                    // real list stays null, which isExistNotSupportData reports as true.
                    continue;
                }
                // AddRealList creates the list on first use, so the real list for this kind exists
                // only if at least one entry passes the filter.
                this.AddRealList(aKind, content);
                // A blank thumbnail is added for each kept entry, so the real list and thumbnail
                // list for a kind stay the same length, in the same order.
                this.AddThumbnailList(aKind, new StreamFilesLocal());
            }
        }

        public List<ContentsDetailInfoW> GetContentsDetailInfoWList()
        {
            // Uses the current kind, so it returns null when kind is not one of the four groups.
            return this.GetContentsDetailInfoWList(this.kind);
        }

        public List<ContentsDetailInfoW> GetContentsDetailInfoWList(ConvKind aKind)
        {
            switch (aKind)
            {
                case ConvKind.VPUmk4:
                    return this.contentsDetailInfoWListMK4;
                case ConvKind.VPUmk3:
                    return this.contentsDetailInfoWListMK3;
                case ConvKind.VPUav:
                    return this.contentsDetailInfoWListMK2;
                case ConvKind.BWC:
                    return this.contentsDetailInfoWListBWC;
                default:
                    return null;
            }
        }

        public void AddRealList(ConvKind aKind, ContentsInfo info)
        {
            // The list for a group is created on the first Add. Kinds without a list, including
            // WCAM, are ignored and the info is dropped.
            switch (aKind)
            {
                default:
                    return;

                case ConvKind.VPUmk3:
                    if (this.realListMK3 == null)
                    {
                        this.realListMK3 = new List<ContentsInfo>();
                    }
                    this.realListMK3.Add(info);
                    return;

                case ConvKind.VPUav:
                    if (this.realListMK2 == null)
                    {
                        this.realListMK2 = new List<ContentsInfo>();
                    }
                    this.realListMK2.Add(info);
                    return;

                case ConvKind.BWC:
                    if (this.realListBWC == null)
                    {
                        this.realListBWC = new List<ContentsInfo>();
                    }
                    this.realListBWC.Add(info);
                    return;

                case ConvKind.VPUmk4:
                    if (this.realListMK4 == null)
                    {
                        this.realListMK4 = new List<ContentsInfo>();
                    }
                    this.realListMK4.Add(info);
                    return;

                case ConvKind.WCAM:
                    return;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so changes made by the caller change this
        /// object's state.
        /// </summary>
        public List<ContentsInfo> GetRealList(ConvKind aKind)
        {
            switch (aKind)
            {
                case ConvKind.VPUmk3:
                    return this.realListMK3;
                case ConvKind.VPUav:
                    return this.realListMK2;
                case ConvKind.BWC:
                    return this.realListBWC;
                case ConvKind.VPUmk4:
                    return this.realListMK4;
                default:
                    return null;
            }
        }

        /// <summary>
        /// <see cref="ClearRealListALL"/>
        /// </summary>
        /// <returns></returns>
        public List<ContentsInfo> GetRealList()
        {
            // Uses the current kind, so after ClearRealList or before any build it returns null.
            return this.GetRealList(this.kind);
        }

        /// <summary>
        /// 全種類のリストをまとめて返す
        /// </summary>
        /// <returns></returns>
        public List<ContentsInfo> GetRealListALL()
        {
            // The result is always a new list, in the order MK4, MK3, MK2, BWC. It is empty, never
            // null, when nothing has been built.
            List<ContentsInfo> ret = new List<ContentsInfo>();
            // Null groups are skipped rather than treated as errors, so a partly built set still
            // gives a list of the built groups.
            if (this.realListMK4 != null)
            {
                ret.AddRange(this.realListMK4);
            }
            if (this.realListMK3 != null)
            {
                ret.AddRange(this.realListMK3);
            }
            if (this.realListMK2 != null)
            {
                ret.AddRange(this.realListMK2);
            }
            if (this.realListBWC != null)
            {
                ret.AddRange(this.realListBWC);
            }
            return ret;
        }

        /// <summary>
        /// Sets the field to null rather than emptying it, so later reads see "not built".
        /// getContentsDataForListResult then returns null for this group, not an empty list.
        /// </summary>
        public void ClearRealList(ConvKind aKind)
        {
            switch (aKind)
            {
                default:
                    return;

                case ConvKind.VPUmk3:
                    this.realListMK3 = null;
                    return;

                case ConvKind.VPUav:
                    this.realListMK2 = null;
                    return;

                case ConvKind.BWC:
                    this.realListBWC = null;
                    return;

                case ConvKind.VPUmk4:
                    this.realListMK4 = null;
                    return;

                case ConvKind.WCAM:
                    return;
            }
        }

        public void ClearRealList()
        {
            // Clears only the current group's real list. Thumbnails are left as they were.
            this.ClearRealList(this.kind);
        }

        public void ClearRealListALL()
        {
            this.ClearRealList(ConvKind.VPUmk3);
            this.ClearRealList(ConvKind.VPUav);
            this.ClearRealList(ConvKind.BWC);
            this.ClearRealList(ConvKind.VPUmk4);
        }

        /// <summary>
        /// True when any selected group has no usable real entries. This happens, for example, when
        /// CreateRealAndThumbnailList skipped every clip for lacking recording times, or when the
        /// real lists were never built.
        /// </summary>
        public bool isExistNotSupportData
        {
            get
            {
                // Only selected groups are checked. An unselected group with no real list never
                // makes this true.
                if (this.isSelMK4)
                {
                    // Example: 2 MK4 clips are selected, but CreateRealAndThumbnailList kept none,
                    // so realListMK4 is null and the result is true even if other groups are fine.
                    if (this.realListMK4 == null || this.realListMK4.Count <= 0)
                    {
                        return true;
                    }
                }
                if (this.isSelMK3)
                {
                    if (this.realListMK3 == null || this.realListMK3.Count <= 0)
                    {
                        return true;
                    }
                }
                if (this.isSelMK2)
                {
                    if (this.realListMK2 == null || this.realListMK2.Count <= 0)
                    {
                        return true;
                    }
                }
                if (this.isSelBWC)
                {
                    if (this.realListBWC == null || this.realListBWC.Count <= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region thumbnail match or delete-------------------------------

        public void AddThumbnailList(ConvKind aKind, StreamFilesLocal info)
        {
            // Mirrors AddRealList: lazy creation per group, and kinds without a list drop the
            // entry silently.
            switch (aKind)
            {
                default:
                    return;

                case ConvKind.VPUmk4:
                    if (this.thumbnailListMK4 == null)
                    {
                        this.thumbnailListMK4 = new List<StreamFilesLocal>();
                    }
                    this.thumbnailListMK4.Add(info);
                    return;

                case ConvKind.VPUmk3:
                    if (this.thumbnailListMK3 == null)
                    {
                        this.thumbnailListMK3 = new List<StreamFilesLocal>();
                    }
                    this.thumbnailListMK3.Add(info);
                    return;

                case ConvKind.VPUav:
                    if (this.thumbnailListMK2 == null)
                    {
                        this.thumbnailListMK2 = new List<StreamFilesLocal>();
                    }
                    this.thumbnailListMK2.Add(info);
                    return;

                case ConvKind.BWC:
                    if (this.thumbnailListBWC == null)
                    {
                        this.thumbnailListBWC = new List<StreamFilesLocal>();
                    }
                    this.thumbnailListBWC.Add(info);
                    return;

                case ConvKind.WCAM:
                    return;
            }
        }

        /// <summary>
        /// Returns the stored list, not a copy. It is null until an entry is added for that kind.
        /// </summary>
        public List<StreamFilesLocal> GetThumbnailList(ConvKind aKind)
        {
            switch (aKind)
            {
                case ConvKind.VPUmk4:
                    return this.thumbnailListMK4;
                case ConvKind.VPUmk3:
                    return this.thumbnailListMK3;
                case ConvKind.VPUav:
                    return this.thumbnailListMK2;
                case ConvKind.BWC:
                    return this.thumbnailListBWC;
                default:
                    return null;
            }
        }

        public List<StreamFilesLocal> GetThumbnailList()
        {
            return this.GetThumbnailList(this.kind);
        }

        /// <summary>
        /// <see cref="ClearThumbnailListALL"/>
        /// </summary>
        /// <returns></returns>
        public List<StreamFilesLocal> GetThumbnailListALL()
        {
            // The order here is MK3, MK2, BWC, MK4. This differs from GetRealListALL, so the two
            // combined lists do not line up index by index.
            List<StreamFilesLocal> ret = new List<StreamFilesLocal>();
            // Null groups are skipped, so the result is empty, not null, when no thumbnails exist.
            if (this.thumbnailListMK3 != null)
            {
                ret.AddRange(this.thumbnailListMK3);
            }
            if (this.thumbnailListMK2 != null)
            {
                ret.AddRange(this.thumbnailListMK2);
            }
            if (this.thumbnailListBWC != null)
            {
                ret.AddRange(this.thumbnailListBWC);
            }
            if (this.thumbnailListMK4 != null)
            {
                ret.AddRange(this.thumbnailListMK4);
            }
            return ret;
        }

        /// <summary>
        /// Sets the field to null rather than emptying it, as ClearRealList does for the real
        /// lists.
        /// </summary>
        public void ClearThumbnailList(ConvKind aKind)
        {
            switch (aKind)
            {
                default:
                    return;

                case ConvKind.VPUmk3:
                    this.thumbnailListMK3 = null;
                    return;

                case ConvKind.VPUav:
                    this.thumbnailListMK2 = null;
                    return;

                case ConvKind.BWC:
                    this.thumbnailListBWC = null;
                    return;

                case ConvKind.VPUmk4:
                    this.thumbnailListMK4 = null;
                    return;

                case ConvKind.WCAM:
                    return;
            }
        }

        public void ClearThumbnailList()
        {
            // Clears only the current group's thumbnail list.
            this.ClearThumbnailList(this.kind);
        }

        public void ClearThumbnailListALL()
        {
            // Resets all four thumbnail lists. Unlike CreateRealList, the real lists are left
            // untouched.
            this.ClearThumbnailList(ConvKind.VPUmk3);
            this.ClearThumbnailList(ConvKind.VPUav);
            this.ClearThumbnailList(ConvKind.BWC);
            this.ClearThumbnailList(ConvKind.VPUmk4);
        }
        #endregion

        #region setting info------------------------

        /// <summary>
        /// Ignored unless this instance was created for MP4. The setting is stored under the
        /// current kind.
        /// </summary>
        public void SetSettingInfoMP4(ExportMP4SettingInfo uiSetInfo)
        {
            if (this.settingInfoType != SettingInfoType.MP4)
            {
                return;
            }
            // Set kind to the target group before calling. Otherwise the setting is stored under
            // whichever group is current.
            this.settingInfoMP4.SetSettingInfo(uiSetInfo, this.kind);
        }

        public ExportMP4SettingInfo GetSettingInfoMP4(ConvKind aKind)
        {
            if (this.settingInfoType != SettingInfoType.MP4)
            {
                // A WMV instance returns null here rather than reaching into settingInfoMP4.
                return null;
            }
            return this.settingInfoMP4.GetSettingInfo(aKind);
        }

        public ExportMP4SettingInfo GetSettingInfoMP4()
        {
            if (this.settingInfoType != SettingInfoType.MP4)
            {
                return null;
            }
            // Same as the overload above, but uses the current kind.
            return this.settingInfoMP4.GetSettingInfo(this.kind);
        }

        /// <summary>
        /// Ignored unless this instance was created for WMV. The setting is stored under the
        /// current kind.
        /// </summary>
        public void SetSettingInfoWMV(ExportDVDWMVSettingInfo uiSetInfo)
        {
            if (this.settingInfoType != SettingInfoType.WMV)
            {
                return;
            }
            // Stored under the current kind, so switch kind before calling to store settings for
            // another group.
            this.settingInfoWMV.SetSettingInfo(uiSetInfo, this.kind);
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public ExportDVDWMVSettingInfo GetSettingInfoWMV(ConvKind aKind)
        {
            if (this.settingInfoType != SettingInfoType.WMV)
            {
                return null;
            }
            // An MP4 instance returns null here rather than reaching into settingInfoWMV.
            return this.settingInfoWMV.GetSettingInfo(aKind);
        }

        public ExportDVDWMVSettingInfo GetSettingInfoWMV()
        {
            if (this.settingInfoType != SettingInfoType.WMV)
            {
                return null;
            }
            return this.settingInfoWMV.GetSettingInfo(this.kind);
        }

        #region osd------------------

        public OSDPosition GetOSDPosition()
        {
            // Uses the current kind, so it carries the same exception behavior as the overload
            // below.
            return this.GetOSDPosition(this.kind);
        }

        /// <summary>
        /// Throws NotSupportedException when settingInfoType is neither WMV nor MP4. The get/set
        /// OSD-list methods instead return null or do nothing in that case.
        /// </summary>
        public OSDPosition GetOSDPosition(ConvKind aKind)
        {
            switch (this.settingInfoType)
            {
                default:
                    throw new NotSupportedException(string.Format("GetOSDPosition( aKind={0} )", aKind));
                case SettingInfoType.WMV:
                    // The OSD position is held inside the settings object for the chosen output
                    // type. The other settings object is never consulted.
                    return this.settingInfoWMV.GetOSDPosition(aKind);
                case SettingInfoType.MP4:
                    return this.settingInfoMP4.GetOSDPosition(aKind);
            }
        }

        public void SetOSDPosition(OSDPosition aPos)
        {
            // Stores under the current kind.
            this.SetOSDPosition(aPos, this.kind);
        }

        public void SetOSDPosition(OSDPosition aPos, ConvKind aKind)
        {
            switch (this.settingInfoType)
            {
                default:
                    // The message includes the kind and output type to identify the failing call
                    // in logs.
                    throw new NotSupportedException(string.Format("SetOSDPosition( aPos={0}, aKind={1}, settingInfoType={2} )", aPos, aKind, this.settingInfoType));
                case SettingInfoType.WMV:
                    this.settingInfoWMV.SetOSDPosition(aPos, aKind);
                    break;
                case SettingInfoType.MP4:
                    this.settingInfoMP4.SetOSDPosition(aPos, aKind);
                    break;
            }
        }


        public List<OSDDataInfo> GetOSDInfoList()
        {
            // Uses the current kind. The result comes from the active settings object.
            return this.GetOSDInfoList(this.kind);
        }

        public List<OSDDataInfo> GetOSDInfoList(ConvKind aKind)
        {
            switch (this.settingInfoType)
            {
                default:
                    // Returns null rather than throwing when the output type is neither WMV nor
                    // MP4, unlike GetOSDPosition.
                    return null;
                case SettingInfoType.WMV:
                    return this.settingInfoWMV.GetOSDInfoList(aKind);
                case SettingInfoType.MP4:
                    return this.settingInfoMP4.GetOSDInfoList(aKind);
            }
        }

        public void SetOSDInfoList(List<OSDDataInfo> aList)
        {
            // Stores under the current kind.
            this.SetOSDInfoList(aList, this.kind);
        }

        public void SetOSDInfoList(List<OSDDataInfo> aList, ConvKind aKind)
        {
            switch (this.settingInfoType)
            {
                default:
                    // Does nothing rather than throwing for an unexpected output type, unlike
                    // SetOSDPosition.
                    return;
                case SettingInfoType.WMV:
                    this.settingInfoWMV.SetOSDInfoList(aList, aKind);
                    break;
                case SettingInfoType.MP4:
                    this.settingInfoMP4.SetOSDInfoList(aList, aKind);
                    break;
            }
        }

        /// <summary>
        /// Static, so the result depends only on aKind and never on this instance's settings or
        /// selections.
        /// </summary>
        public static List<OSDDataInfo> CreateOSDTagList(ConvKind aKind)
        {
            var tmpList = new List<OSDDataInfo>();
            // The loop runs over tag indices 0 to 18. Each OSDTag that is used must have a value
            // in that range to be considered at all.
            for (int idx = 0 ; idx < 19 ; idx++)
            {
                // BWC and the other kinds exclude different tag sets. BWC drops camera, error,
                // sync and caution tags, while the rest drop ExtInfo and CDInfo.
                if (aKind == ConvKind.BWC)
                {
                    switch (idx)
                    {
                        case (int)OSDTag.LBLCameraInfo:            continue;
                        case (int)OSDTag.TXTCameraInfo:            continue;
                        case (int)OSDTag.LBLErrorMessage1:         continue;
                        case (int)OSDTag.ErrorMessage1:            continue;
                        case (int)OSDTag.Synchronize:              continue;
                        case (int)OSDTag.LBLCautionInfo:           continue;
                    }
                }
                else
                {
                    switch (idx) 
                    {
                        case (int)OSDTag.ExtInfo:       continue;
                        case (int)OSDTag.CDInfo:        continue;
                    }
                }

                // Whatever the exclusions above allow, only the Synchronize and SyncOffset tags
                // are added to the list. For VPUav, the caution-info label is also checked here.
                // For BWC, Synchronize is already skipped above, so a BWC list can hold at most
                // SyncOffset.
                if (idx != (int)OSDTag.LBLCautionInfo || aKind != ConvKind.VPUav)
                {
                    if (idx == (int)OSDTag.Synchronize
                        || idx == (int)OSDTag.SyncOffset)
                    {
                        // Only the tag is set, and the other OSDDataInfo members keep their
                        // default values. Entries come out in ascending tag index order.
                        OSDDataInfo info = new OSDDataInfo( );
                        info.tag = (OSDTag)idx;
                        tmpList.Add(info);
                    }
                }


            }
            return tmpList;
        }
        #endregion

        #region stabilize------------------

        public bool GetStabilize()
        {
            // Uses the current kind. It reads false whenever the output type is not WMV.
            return this.GetStabilize(this.kind);
        }

        /// <summary>
        /// Stabilization exists only for WMV. For MP4 it always reads false.
        /// </summary>
        public bool GetStabilize(ConvKind aKind)
        {
            switch (this.settingInfoType)
            {
                default:
                    return false;
                case SettingInfoType.WMV:
                    return this.settingInfoWMV.GetStabilize(aKind);
            }
        }

        /// <summary>
        /// Despite the name it calls, this sets stabilization, and for MP4 it does nothing.
        /// </summary>
        public void SetStabilize(bool aStabilize)
        {
            this.SetOSDInfoList(aStabilize, this.kind);
        }
        /// <summary>
        /// This bool overload only forwards to the WMV settings. Any other output type returns
        /// without storing anything.
        /// </summary>
        public void SetOSDInfoList(bool aStabilize, ConvKind aKind)
        {
            switch (this.settingInfoType)
            {
                default:
                    return;
                case SettingInfoType.WMV:
                    this.settingInfoWMV.SetStabilize(aStabilize, aKind);
                    break;
            }
        }
        #endregion
        #endregion

        #region convert progress------------------------

        /// <summary>
        /// Returns the clip's position in the overall conversion order. The groups run MK4, MK3,
        /// MK2 (VPUav), then BWC. The result is the sum of the groups before aKind plus
        /// movieInfoListIndex. Example: with 3 MK4 clips and 2 MK3 clips, VPUav index 1 gives 3 + 2
        /// + 1 = 6.
        /// </summary>
        public int GetProgressSafeViewCurrent(ConvKind aKind, int movieInfoListIndex)
        {
            // For the four groups this equals cntFix(aKind) plus movieInfoListIndex. Both walk the
            // same order and sum the same counts.
            int ret = 0;
            if (aKind == ConvKind.VPUmk4)
            {
                // The first group starts at 0, so the index is the position itself.
                ret += movieInfoListIndex;
                return ret;
            }
            ret += this.cntSelMK4;
            if (aKind == ConvKind.VPUmk3)
            {
                ret += movieInfoListIndex;
                return ret;
            }
            ret += this.cntSelMK3;
            if (aKind == ConvKind.VPUav)
            {
                ret += movieInfoListIndex;
                return ret;
            }
            ret += this.cntSelMK2;
            if (aKind == ConvKind.BWC)
            {
                ret += movieInfoListIndex;
                return ret;
            }
            // A kind outside the four groups gets the full selection total, and movieInfoListIndex
            // is not added.
            ret += this.cntSelBWC;

            return ret;
        }
        #endregion

        /// <summary>
        /// Compact one-line dump for logs. Missing settings objects are printed as "&lt;nl&gt;".
        /// </summary>
        public string toDebugString()
        {
            // Reads only the counts, flags and settings. The real and thumbnail lists do not
            // appear in the output.
            StringBuilder ret = new StringBuilder();
            ret.Append(string.Format(" T={0},", this.settingInfoType));
            ret.Append(string.Format(" K={0},", this.kind));
            ret.Append(string.Format(" M={0},", this.isMultiKind));
            ret.Append(string.Format(" mk4={0},", this.cntSelMK4));
            ret.Append(string.Format(" mk3={0},", this.cntSelMK3));
            ret.Append(string.Format(" mk2={0},", this.cntSelMK2));
            ret.Append(string.Format(" bwc={0},", this.cntSelBWC));
            ret.Append(string.Format(" Bit=( {0}, {1} ),", this.bwcBitrateMain, this.bwcBitrate2nd));
            ret.Append(string.Format(" MP4=[ {0} ],", this.settingInfoMP4 != null ? this.settingInfoMP4.toDebugString() : "<nl>"));
            ret.Append(string.Format(" WMV=[ {0} ] ", this.settingInfoWMV != null ? this.settingInfoWMV.toDebugString() : "<nl>"));
            return ret.ToString();
        }
        public static string mkDbgStrOSDList(List<OSDDataInfo> osdList)
        {
            StringBuilder ret = new StringBuilder();
            if (osdList != null && osdList.Count > 0)
            {
                foreach (var osdInfo in osdList)
                {
                    // A separator goes only before the second and later tags, so there is no
                    // leading comma.
                    if (ret.Length > 0)
                    {
                        ret.Append(", ");
                    }
                    ret.Append(osdInfo.tag);
                }
            }
            else
            {
                ret.Append("<none>");
            }
            return ret.ToString();
        }
    }
}
