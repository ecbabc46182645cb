using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MK4 Configurationの格納クラス
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BWCmk4ConfigData
    {
        /// <summary>
        /// Config0
        /// </summary>
        [DataMember]
        public byte[] Config0 { get; set; }
        /// <summary>
        /// Config0a
        /// </summary>
        [DataMember]
        public byte[] Config0a { get; set; }
        /// <summary>
        /// Config1
        /// </summary>
        [DataMember]
        public byte[] Config1 { get; set; }
        /// <summary>
        /// Config2
        /// </summary>
        [DataMember]
        public byte[] Config2 { get; set; }

        /// <summary>
        /// Config0が正常に読み込めたかどうか
        /// </summary>
        public bool IsReadOKConfig0 { get { return Config0 != null && Config0.Length > 0; } }
        /// <summary>
        /// Config0aが正常に読み込めたかどうか
        /// </summary>
        public bool IsReadOKConfig0a { get { return Config0a != null && Config0a.Length > 0; } }
        /// <summary>
        /// Config1が正常に読み込めたかどうか
        /// </summary>
        public bool IsReadOKConfig1 { get { return Config1 != null && Config1.Length > 0; } }
        /// <summary>
        /// Config2が正常に読み込めたかどうか
        /// </summary>
        public bool IsReadOKConfig2 { get { return Config2 != null && Config2.Length > 0; } }
        /// <summary>
        /// 全て正常に読み込めたかどうか
        /// </summary>
        public bool IsReadSuccess { get { return IsReadOKConfig0 && IsReadOKConfig0a && IsReadOKConfig1 && IsReadOKConfig2; } }
    }
}
