using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// エビデンスルール適用クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsEvidenceRuleAttach
    {
        /// <summary>取得開始情報ID</summary>
        public Int32	startID;
        /// <summary>取得終了情報ID</summary>
        public Int32?	endID;
        /// <summary>コンテンツステータス</summary>
        public ContentsStatus status;
        /// <summary>変更のない情報は通知しない</summary>
        public Boolean ignoreNoChange;

        /// <summary>ドライブ変更エビデンスの抽出有無</summary>
        ///  null省略可能
        [OptionalField(VersionAdded = 3)]
        public bool? checkDrive;

        /// <summary>権限変更エビデンスの抽出有無</summary>
        ///  null省略可能
        public bool? checkPermission;

        /// <summary>分納エビデンスを除外して取得</summary>
        [OptionalField(VersionAdded = 4)]
        public bool boWithoutSplit = false;
        /// <summary>取得対象に未配置エビデンスは含むか</summary>
        [OptionalField(VersionAdded = 5)]
        public bool includeUnmanaged = false;
    }
}
