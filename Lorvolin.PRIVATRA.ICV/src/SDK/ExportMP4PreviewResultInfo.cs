/*
 * Bundles one MP4 export preview result as a data contract: a PreviewControlInfo, an array of
 * MP4PreviewChannelInfo, a single MP4PreviewChannelInfoDitail and an isFirst flag, all serialized.
 */
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4PreviewResultInfo
    {
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public PreviewControlInfo ctrlInfo { get; set; }
        /// <summary>
        /// No length is fixed for this array, and it has no initializer, so an unset value
        /// deserializes as null rather than as an empty array.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4PreviewChannelInfo[] chInfo { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4PreviewChannelInfoDitail chInfoDitail { get; set; }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isFirst { get; set; }

    }
}
