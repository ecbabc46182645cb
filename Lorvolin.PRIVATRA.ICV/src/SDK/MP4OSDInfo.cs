using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// OSD情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class MP4OSDInfo
    {
        /// <summary>
        /// OSD表示文字列情報設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4OSDConfigInfo osdConfigInfo;

        /// <summary>
        /// Preview画面OSD貼付位置情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4PreviewOSDPostion osdPosition;

        /// <summary>
        /// OSD種類表示設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<OSDDataInfo> osdDataInfo;
    }

}
