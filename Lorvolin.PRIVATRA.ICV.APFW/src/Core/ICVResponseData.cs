using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセスサービス呼び出しの応答データ
    /// </summary>
    [DataContract]
    public class ICVResponseData
    {
        /// <summary>ICVAPIResponseのJSON</summary>
        [DataMember]
        public object ReturnObject { get; set; }
        /// <summary>呼び出し先で発生した例外の情報(正常時null)</summary>
        [DataMember]
        public string ExceptionInfo { get; set; }
    }
}
