using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// DAコンテンツ判定のレスポンス用クラス
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class JudgeDAContentsResult
    {
        /// <summary>
        /// DAコンテンツ判定結果
        /// </summary>
        [DataMember]
        public Boolean boDAContents;

        /// <summary>
        /// オンラインストレージかどうかの判定結果
        /// </summary>
        [DataMember]
        public Boolean isOnline;
    }
}
