/*
 * Extends the WMV list result with two BWCBitrateInfo members and one more contents list. It also
 * adds isVer40, which is worked out from the inherited dvdKind instead of being stored. Clearing
 * first empties whatever the base class holds and then drops the extra list, so one call resets
 * both levels.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4ListResultInfo : ExportWMVListResultInfo
    {
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCBitrateInfo bwcBitrateMain { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCBitrateInfo bwcBitrate2nd { get; set; }

        /// <summary>
        /// ver4.0のコンテンツ情報リスト
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<ContentsDetailInfoW> contentsDataListMK4 { get; set; }
        /// <summary>
        /// ver4.0かどうか
        /// </summary>
        public bool isVer40
        {
            // True only when dvdKind equals ConvKind.VPUmk4. Without a DataMember attribute, this
            // value is recomputed on every read and is never serialized.
            get { return dvdKind == ConvKind.VPUmk4; }
        }

        /// <summary>
        /// コンテンツ情報リストの初期化（エクスポートリスト情報生成時にマウント解除で呼ばれる）
        /// </summary>
        public override void ClearContentsDataList()
        {
            // Running the base clear first, then nulling contentsDataListMK4, stops a list that
            // the base class does not know about from outliving a clear.
            base.ClearContentsDataList();
            contentsDataListMK4 = null;
        }


    }

 
}
