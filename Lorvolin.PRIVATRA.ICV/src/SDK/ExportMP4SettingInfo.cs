/*
 * Data contracts for the checkbox states on the MP4 export screen. Each audio class holds its own
 * set of channel flags: two, three, four or seven of them. Each video-audio class pairs a
 * videoCHChecked flag with the matching audio class, except the MK4 one, which holds only the
 * video flag. Every class has a toDebugString method that builds a short text fragment. The
 * video-audio versions nest the audio fragment inside "a=[ ... ]" and write "<nl>" when the audio
 * member is null, so logging never dereferences a missing audio object. Only the MK2 audio class
 * can report whether any of its channels is checked.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MP4VPU様向け：音声チェックボックス情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoMK2_Audio
    {
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio1CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio2CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio3CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio4CHChecked { get; set; }

        

        /// <summary>
        /// 全チャンネル分読み取り、チェックがあるかを返す
        /// エクスポートの可不可の判定に使用する
        /// </summary>
        /// <returns></returns>
        public bool isExistAudioCheckedTrue()
        {
            // Any single checked channel is enough. For example, with only audio3CHChecked set it
            // returns true, and with all four flags false it returns false.
            if (audio1CHChecked || audio2CHChecked || audio3CHChecked || audio4CHChecked)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The fragment is meant for logs, and nothing reads it back.
        /// </summary>
        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();

            // Bool values print as True or False. With only channel 1 checked, the result is " a=(
            // True, False, False, False ) ".
            t.Append(string.Format(" a=( {0}, {1}, {2}, {3} ) ", audio1CHChecked, audio2CHChecked, audio3CHChecked, audio4CHChecked));

            return t.ToString();
        }
    }

    /// <summary>
    /// MP4VPU様向け：音声チェックボックス情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoMK4_Audio
    {
        /// <summary>
        /// This variant has three audio channels and no helper for checking whether any of them is
        /// set.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio1CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio2CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio3CHChecked { get; set; }

        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();

            // With channel 2 checked, the output is " a=( False, True, False ), ", which ends in a
            // comma and a space.
            t.Append(string.Format(" a=( {0}, {1}, {2} ), ", audio1CHChecked, audio2CHChecked, audio3CHChecked));

            return t.ToString();
        }
    }

    /// <summary>
    /// MP4VPU様向け：音声チェックボックス情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoMK3_Audio
    {
        /// <summary>
        /// Two groups of flags are kept: audio channels 1 to 3, and camAudio channels 2 to 5.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio1CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio2CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio3CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool camAudio2CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool camAudio3CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool camAudio4CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool camAudio5CHChecked { get; set; }

        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();

            // The "a" group is written before the "c" group. With nothing checked, the full result
            // is " a=( False, False, False ),  c=( False, False, False, False ) ".
            t.Append(string.Format(" a=( {0}, {1}, {2} ), ", audio1CHChecked, audio2CHChecked, audio3CHChecked));
            t.Append(string.Format(" c=( {0}, {1}, {2}, {3} ) ", camAudio2CHChecked, camAudio3CHChecked, camAudio4CHChecked, camAudio5CHChecked));

            return t.ToString();
        }
    }

    /// <summary>
    /// MP4VPU様向け：音声チェックボックス情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoBWC_Audio
    {
        /// <summary>
        /// This variant has two audio channels.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio1CHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool audio2CHChecked { get; set; }

        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();

            // With both channels checked, the output is " a=( True, True ) ".
            t.Append(string.Format(" a=( {0}, {1} ) ", audio1CHChecked, audio2CHChecked));

            return t.ToString();
        }
    }


    /// <summary>
    /// MP4VPU様向け：エクスポート画面で映像音声チェックボックスの情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoMK2_VideoAudio
    {
        /// <summary>
        /// Combines the video checkbox with the MK2 audio flags. The audio member has no
        /// initializer, so it can be null.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool videoCHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK2_Audio audioCHChecked { get; set; }

        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();


            t.Append(string.Format(" v={0},", videoCHChecked));
            // Nested output with the audio member set: " v=True, a=[  a=( False, True, False,
            // False )  ] ". With audioCHChecked null, the output is " v=True, a=[ <nl> ] ".
            t.Append(string.Format(" a=[ {0} ] ", audioCHChecked != null ? audioCHChecked.toDebugString() : "<nl>"));


            return t.ToString();
        }
    }
    /// <summary>
    /// MP4VPU様向け：エクスポート画面で映像音声チェックボックスの情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoMK4_VideoAudio
    {
        /// <summary>
        /// This variant has only the video flag. There is no audio member, so its debug output has
        /// no "a=[ ]" part.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool videoCHChecked { get; set; }

        /// <summary>
        /// Output is just " v=False," or " v=True,".
        /// </summary>
        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();

            t.Append(string.Format(" v={0},", videoCHChecked));

            return t.ToString();
        }
    }

    /// <summary>
    /// MP4VPU様向け：エクスポート画面で映像音声チェックボックスの情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoMK3_VideoAudio
    {
        /// <summary>
        /// Pairs the video checkbox with the MK3 audio flags, which include the camAudio group.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool videoCHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK3_Audio audioCHChecked { get; set; }

        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();

            t.Append(string.Format(" v={0},", videoCHChecked));
            // A null audio member prints as "<nl>". Otherwise the MK3 fragment, with both its "a"
            // and "c" groups, sits inside the brackets.
            t.Append(string.Format(" a=[ {0} ] ", audioCHChecked != null ? audioCHChecked.toDebugString() : "<nl>"));
             

            return t.ToString();
        }
    }


    /// <summary>
    /// MP4VPU様向け：エクスポート画面で映像音声チェックボックスの情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfoBWC_VideoAudio
    {
        /// <summary>
        /// Pairs the video checkbox with the two-channel BWC audio flags.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool videoCHChecked { get; set; }
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoBWC_Audio audioCHChecked { get; set; }

        public string toDebugString()
        {
            StringBuilder t = new StringBuilder();

            t.Append(string.Format(" v={0},", videoCHChecked));
            // Example with nothing checked: " v=False, a=[  a=( False, False )  ] ". A null audio
            // member gives " v=False, a=[ <nl> ] ".
            t.Append(string.Format(" a=[ {0} ] ", audioCHChecked != null ? audioCHChecked.toDebugString() : "<nl>"));

            return t.ToString();
        }
    }
}
