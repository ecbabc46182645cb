using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// API呼び出しの応答データ (JSONで返る)
    /// </summary>
    [DataContract]
    public class ICVAPIResponse
    {
        /// <summary>戻り値のJSON(voidはnull)</summary>
        [DataMember]
        public string ApiReturn { get; set; }
        /// <summary>out引数のJSON(宣言順)</summary>
        [DataMember]
        public string[] ApiOutData { get; set; }
    }
}
