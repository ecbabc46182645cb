using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 配信要求追加情報クラス
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class PublishAddInfo
    {
        /// <summary>
        /// 仮想クリップのコンテンツ情報か
        /// </summary>
        [DataMember]
        public Boolean isMp4EventData;

        /// <summary>
        /// コンテンツID
        /// </summary>
        [DataMember]
        public Int32 contentsID;

        /// <summary>
        /// 仮想クリップのコンテンツID
        /// </summary>
        [DataMember]
        public Int32 mp4ContentsID;

        /// <summary>
        /// 配信要求ID
        /// </summary>
        [DataMember]
        public Int64 requestID;

        /// <summary>
        /// 配信ルールID
        /// </summary>
        [DataMember]
        public Int32 publishRuleID;

        /// <summary>
        /// 配信ルールID表示内容
        /// </summary>
        [DataMember]
        public String publishRuleIdDisplay;

        /// <summary>
        /// 配信ユーザーID
        /// </summary>
        [DataMember]
        public Int32 publishUserID;

        /// <summary>
        /// 配信ルール優先度
        /// </summary>
        [DataMember]
        public Int32 publishRulePriority;

        /// <summary>
        /// 配信ルール優先度表示内容
        /// </summary>
        [DataMember]
        public String publishRulePriorityDisplay;

        /// <summary>
        /// 配信コメント
        /// </summary>
        [DataMember]
        public String publishComments;

        /// <summary>
        /// 配信メールアドレス
        /// </summary>
        [DataMember]
        public String publishEmails;

        /// <summary>
        /// 配信保存期間
        /// </summary>
        [DataMember]
        public Int32 publishRuleRetention;

        /// <summary>
        /// ケース番号
        /// </summary>
        [DataMember]
        public String caseNumber;
    }
}
