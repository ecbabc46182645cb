/*
 * Describes one row of the export list as a data contract with four string members and an
 * ExportStatus. Nothing here computes or checks values, so the caller fills every member.
 * ExportTime is a plain string, so any time formatting happens before it is stored. A string left
 * unset stays null.
 */
using System.Runtime.Serialization;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// エクスポートリスト情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportListItem
    {
        /// <summary>
        /// gridTag has no format rule in this class, so whatever a caller stores in it goes through
        /// serialization unchanged.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string gridTag { get; set; }

        /// <summary>
        /// ファイル名（フォルダ名込み）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// コンテンツ種類
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string ContentsKind { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportStatus Status { get; set; }

        /// <summary>
        /// 変換完了にかかった時間
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string ExportTime { get; set; }

    }
}
