using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// コンテンツのDVD書き出し確認メッセージ表示用パラメータ
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class DVDConfirmMsgParams
    {
        /// <summary>
        /// DVDの書き込み枚数
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int numDisk { get; set; }
    }
}
