/*
 * Groups the size and duration data for every preview channel of one recording: five video
 * channels, three wireless-mic audio channels and four in-car mic channels numbered 2 to 5. The
 * constructor fills every field with an empty MP4ContentsSizeAndDurationInfo, so an object built
 * with new can be written through any channel without a null check. toDebugString joins the
 * per-channel dumps into one line.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MP4Preview再生用 映像チャンネル情報情報詳細クラス
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class MP4PreviewChannelInfoDitail
    {
        /// <summary>
        /// 記録映像情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo Video1;
        /// <summary>
        /// Video2 to Video5 continue the numbering begun by Video1. There are five video fields,
        /// the same count as the MK3 and MK4 video slots in ExportMP4SettingInfo.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo Video2;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo Video3;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo Video4;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo Video5;

        /// <summary>
        /// ワイヤレスマイク音声情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo MicAudio1;
        /// <summary>
        /// MicAudio channels stop at 3.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo MicAudio2;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo MicAudio3;

        /// <summary>
        /// 車内マイク音声情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo CamAudio2;
        /// <summary>
        /// Cam audio numbering starts at 2 with CamAudio2 above; there is no CamAudio1 field.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo CamAudio3;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo CamAudio4;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MP4ContentsSizeAndDurationInfo CamAudio5;


        /******************************************************************
         * コンストラクタ
         * 
         * args     : ---
         * return   : ---
         ******************************************************************/
        public MP4PreviewChannelInfoDitail()
        {
            // Each field gets its own instance, so a write to one channel never shows up in
            // another. All instances start with zero size, duration and bit rates.
            Video1 = new MP4ContentsSizeAndDurationInfo();
            Video2 = new MP4ContentsSizeAndDurationInfo();
            Video3 = new MP4ContentsSizeAndDurationInfo();
            Video4 = new MP4ContentsSizeAndDurationInfo();
            Video5 = new MP4ContentsSizeAndDurationInfo();

            MicAudio1 = new MP4ContentsSizeAndDurationInfo();
            MicAudio2 = new MP4ContentsSizeAndDurationInfo();
            MicAudio3 = new MP4ContentsSizeAndDurationInfo();

            CamAudio2 = new MP4ContentsSizeAndDurationInfo();
            CamAudio3 = new MP4ContentsSizeAndDurationInfo();
            CamAudio4 = new MP4ContentsSizeAndDurationInfo();
            CamAudio5 = new MP4ContentsSizeAndDurationInfo();
        }


        /******************************************************************
         * デバッグ出力文字列で返すメソッド
         * 
         * args     : ---
         * return   : string
         ******************************************************************/
        public string toDebugString()
        {
            // The fields are public, and a data-contract serializer does not run this class's
            // constructor, so any field can still be null here. Each field is therefore checked
            // before its dump is taken.
            StringBuilder sb = new StringBuilder();

            // A null channel prints <nl>; otherwise the channel prints its own size, duration and
            // bit-rate text. The sections follow the field order: v1 to v5, m1 to m3, c2 to c5.
            sb.Append(string.Format(" v1=[ {0} ],", (Video1 != null) ? Video1.toDebugString() : "<nl>"));
            sb.Append(string.Format(" v2=[ {0} ],", (Video2 != null) ? Video2.toDebugString() : "<nl>"));
            sb.Append(string.Format(" v3=[ {0} ],", (Video3 != null) ? Video3.toDebugString() : "<nl>"));
            sb.Append(string.Format(" v4=[ {0} ],", (Video4 != null) ? Video4.toDebugString() : "<nl>"));
            sb.Append(string.Format(" v5=[ {0} ],", (Video5 != null) ? Video5.toDebugString() : "<nl>"));

            sb.Append(string.Format(" m1=[ {0} ],", (MicAudio1 != null) ? MicAudio1.toDebugString() : "<nl>"));
            sb.Append(string.Format(" m2=[ {0} ],", (MicAudio2 != null) ? MicAudio2.toDebugString() : "<nl>"));
            sb.Append(string.Format(" m3=[ {0} ],", (MicAudio3 != null) ? MicAudio3.toDebugString() : "<nl>"));

            sb.Append(string.Format(" c2=[ {0} ],", (CamAudio2 != null) ? CamAudio2.toDebugString() : "<nl>"));
            sb.Append(string.Format(" c3=[ {0} ],", (CamAudio3 != null) ? CamAudio3.toDebugString() : "<nl>"));
            sb.Append(string.Format(" c4=[ {0} ],", (CamAudio4 != null) ? CamAudio4.toDebugString() : "<nl>"));
            // The last section ends with a space instead of a comma.
            sb.Append(string.Format(" c5=[ {0} ] ", (CamAudio5 != null) ? CamAudio5.toDebugString() : "<nl>"));

            return sb.ToString();
        }

    }
}
