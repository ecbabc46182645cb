/*
 * Describes one API call sent to another process as a DataContract object carried as JSON. It
 * holds the in-arguments as JSON strings in declaration order, the API name and ID, a sync type, a
 * log switch and a retry count. The receiver uses ApiId to choose between methods that share a
 * name.
 */
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// API呼び出しの送信データ (JSONで送る)
    /// </summary>
    [DataContract]
    public class ICVAPIMessage
    {
        /// <summary>in引数のJSON(宣言順)</summary>
        [DataMember]
        public string[] ApiData { get; set; }
        [DataMember]
        public long ApiId { get; set; }
        [DataMember]
        public string apiName { get; set; }
        [DataMember]
        public MsgSyncType msgSyncType { get; set; }
        [DataMember]
        public bool isDisableLog { get; set; }
        [DataMember]
        public long sendRetryNum { get; set; }
    }
}
