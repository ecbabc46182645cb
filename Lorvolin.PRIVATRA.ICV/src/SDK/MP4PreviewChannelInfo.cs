/*
 * Describes which preview channels exist for one recording. It holds a video channel flag with its
 * rate and resolution, three MACh flags, four CACh flags numbered 2 to 5, four ACh flags, a list
 * of record quality values and three InVideo flags. Apart from the constructor no member computes
 * anything, so consistency between the flags is up to the code that fills it.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MP4プレビュー再生チャンネル情報クラス
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class MP4PreviewChannelInfo
    {
        /// <summary>
        /// MCW用映像チャンネルの有無フラグ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistVCh { get; set; }

        /// <summary>
        /// 記録レート
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public RecordQualityValue recRate { get; set; }

        /// <summary>
        /// MCW用Pチャンネルの有無フラグ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistMACh1 { get; set; }
        /// <summary>
        /// MACh flags are numbered 1 to 3, the same range as MicAudio1 to MicAudio3 in
        /// MP4PreviewChannelInfoDitail.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistMACh2 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistMACh3 { get; set; }

        /// <summary>
        /// MCA用CAMの有無フラグ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistCACh2 { get; set; }
        /// <summary>
        /// CACh numbering starts at 2 with isExistCACh2 above. This matches the camAudio2 to
        /// camAudio5 flags and the CamAudio2 to CamAudio5 fields in this namespace.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistCACh3 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistCACh4 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistCACh5 { get; set; }


        /// <summary>
        /// MCA用音声付映像チャンネルの有無フラグ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistACh1 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistACh2 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistACh3 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isExistACh4 { get; set; }


        /// <summary>
        /// 記録解像度
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public Resolution vChResolution { get; set; }

        /// <summary>
        /// Left null by the constructor, so a caller must assign a list before adding to it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<RecordQualityValue> mk2RecordQualityValueList { get; set; }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isMACh1InVideo { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isMACh2InVideo { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isMACh3InVideo { get; set; }

        /// <summary>
        /// Only vChResolution gets a non-default start value; every bool starts false, recRate
        /// starts at its type's default and the list at null. A data-contract serializer skips this
        /// constructor, so a deserialized object whose payload lacks vChResolution holds
        /// default(Resolution).
        /// </summary>
        public MP4PreviewChannelInfo()
        {
            vChResolution = Resolution.Nothing;
        }

    }
}
