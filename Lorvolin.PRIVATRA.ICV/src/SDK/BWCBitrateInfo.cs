using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// XDライン記録BWCIビットレート情報用クラス
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class BWCBitrateInfo
    {
        /// <summary>
        /// ビデオのビットレート[Mbps]
        /// </summary>
        [DataMember]
        public int videoBitrate { get; set; }
        
        /// <summary>
        /// オーディオのビットレート[Mbps]
        /// </summary>
        [DataMember]
        public int audioBitrate { get; set; }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BWCBitrateInfo()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="aVideo">ビデオビットレート</param>
        /// <param name="aAudio">オーディオビットレート</param>
        public BWCBitrateInfo(int aVideo, int aAudio)
        {
            // Values are stored as given, with no range check. A zero or negative bitrate passes
            // through unchanged, and the unit follows the property comments.
            videoBitrate = aVideo;
            // The default constructor leaves both bitrates at 0 until a serializer or caller sets
            // them.
            audioBitrate = aAudio;
        }
    }
}
