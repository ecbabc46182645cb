using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MK2チャンネルごとビットレート設定対応拡張のレコード画質設定値情報
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class MK2RecordQualityValueInfo
    {
        /// <summary>
        /// Ch1のレコード画質設定値情報リスト
        /// </summary>
        [DataMember]
        public List<RecordQualityValue> vCh1ValueList { get; set; }

        /// <summary>
        /// Ch2のレコード画質設定値情報リスト
        /// </summary>
        [DataMember]
        public List<RecordQualityValue> vCh2ValueList { get; set; }
    }
}
