/*
 * Carries the byte size, duration and bit rates of one preview video or audio channel, plus three
 * flags, all serialized as data members. The four numbers are public fields and the flags are
 * properties; both kinds serialize. A new instance holds zeros and false until it is filled.
 */
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MP4プレビュー映像/音声チャンネルのコンテンツサイズと再生時間情報クラス
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class MP4ContentsSizeAndDurationInfo
    {
        /// <summary>
        /// コンテンツサイズ 
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public long size;

        /// <summary>
        /// 再生時間 
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public long duration;

        /// <summary>
        /// ビットレート 
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int bps;

        /// <summary>
        /// 音声ビットレート 
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int audio_bps;

        /// <summary>
        /// These three isMACh flags repeat those in MP4PreviewChannelInfo and are left out of
        /// toDebugString's output.
        /// </summary>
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
        /// デバッグ出力文字列で返すメソッド
        /// </summary>
        /// <returns></returns>
        public string toDebugString()
        {
            // Prints only the four numeric fields as raw values, without units.
            return string.Format(
                " size={0}, duration={1}, bps={2}, audio_bps={3} ", size, duration, bps, audio_bps);
        }
    }
}
