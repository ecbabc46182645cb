/*
 * Serializable pair of stream rates, total and audio bitrate, kept as plain integers with no
 * checks or unit conversion.
 */
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [DataContract]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BWCStreamSetting
    {
        /// <summary>
        /// 総転送レート
        /// </summary>
        [DataMember]
        public int Bps { get; set; }
        /// <summary>
        /// 音声転送ビットレート
        /// </summary>
        [DataMember]
        public int AudioBps { get; set; }
    }
}
