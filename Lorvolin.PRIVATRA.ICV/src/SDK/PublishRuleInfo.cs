using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 配信ルール情報クラス
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class PublishRuleInfo
    {
        /// <summary>
        /// 配信ルールID
        /// </summary>
        [DataMember]
        public Int32 publishRuleID;

        /// <summary>
        /// 配信ルール名称
        /// </summary>
        [DataMember]
        public String publishRuleName;

        /// <summary>
        /// 配信ルール優先度
        /// </summary>
        [DataMember]
        public Int32 publishRulePriority;

        /// <summary>
        /// 配信ルール保存期間
        /// </summary>
        [DataMember]
        public Int32 publishRuleRetention;

        /// <summary>
        /// 配信ルールで指定された選択対象分数ごとの配信分数
        /// </summary>
        [DataMember]
        public Int32 collate;
    }
}
