using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 配信理由一覧クラス
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class RequestType
    {
        /// <summary>
        /// 配信理由のリスト
        /// </summary>
        [DataMember]
        public List<String> requestTypeList;
    }
}
