using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// OSD公開情報【無料MP4ｺﾝﾊﾞｰﾄ・配布MP4ﾌﾟﾚﾋﾞｭｰ再生】
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class MP4OSDConfigInfo
    {
        /// <summary>
        /// OSD表示文字列情報【左上】
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string OSDLeftUpper;

        /// <summary>
        /// OSD表示文字列情報【右上】
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string OSDRightUpper;

        /// <summary>
        /// OSD表示文字列情報【左下】
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string OSDLeftBottom;

        /// <summary>
        /// OSD表示文字列情報【右下】
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string OSDRightBottom;
    }
}
