using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK {
    /// <summary>
    /// 照合対象情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class VerifyInfo {
        #region メンバ変数

        /// <summary>
        /// コンテンツID(明細)物理<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string contentsID;

        /// <summary>
        /// 録画開始時刻(明細)物理<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string recordST;
        #endregion
    }
}
