using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// クリップ履歴情報クラス
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class ClipHistoryInfo
    {
        /// <summary>
        /// 操作対象フラグ true:AdOC追加クリップ 、false:元クリップ
        /// </summary>
        [DataMember]
        public Boolean isAdded;

        /// <summary>
        /// クリップID
        /// </summary>
        [DataMember]
        public Int32 historyNo;

        /// <summary>
        /// クリップ開始時刻（(システム日付 00:00:00) 基準のオフセット秒）
        /// </summary>
        [DataMember]
        public String startTime;

        /// <summary>
        /// クリップ終了時刻（(システム日付 00:00:00) 基準のオフセット秒）
        /// </summary>
        [DataMember]
        public String endTime;

        /// <summary>
        /// 再生時間（秒）
        /// </summary>
        [DataMember]
        public Int32 duration;

    }
}
