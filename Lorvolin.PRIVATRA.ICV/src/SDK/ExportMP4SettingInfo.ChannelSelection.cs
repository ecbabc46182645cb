/*
 * Holds the MP4 export choices for each recorder kind as a data contract and answers whether a
 * given channel was ticked. Each kind has its own fixed set of slots: MK2 has a main and a sub
 * video-with-audio entry plus one audio entry, MK3 and MK4 have five video-with-audio entries plus
 * one audio entry, and BWC has two plus one. Callers pick a kind through MP4_EVENT_TYPE and a
 * 1-based channel number. The query methods map that pair onto one slot and read its checked flag,
 * and return false for any pair the mapping does not cover. The query methods read slots without
 * null checks, so every slot a query reaches must be set first; toDebugString accepts nulls. The
 * OSD corner position and the OSD format list are carried alongside the channel choices.
 */
using System.Collections.Generic;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Runtime.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MP4エクスポート設定情報クラス
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportMP4SettingInfo
    {
        /// <summary>
        /// MK2 M+S チャンネル映像音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK2_VideoAudio mk2VideoAudioMain { get; set; }

        /// <summary>
        /// Second MK2 video-with-audio slot. isCheckedVideo and isCheckedAudioInVideo reach it as
        /// channel 2, and the main slot as channel 1.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK2_VideoAudio mk2VideoAudioSub { get; set; }

        /// <summary>
        /// MK2 Pチャンネル音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK2_Audio mk2Audio { get; set; }

        /// <summary>
        /// MK3 映像音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio1 { get; set; }
        /// <summary>
        /// This slot and the three below join mk3VideoAudio1 as channels 2 to 5. The channel number
        /// passed to the query methods is the digit at the end of the property name.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio2 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio3 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio4 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK3_VideoAudio mk3VideoAudio5 { get; set; }
        /// <summary>
        /// MK3 音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK3_Audio mk3Audio { get; set; }

        /// <summary>
        /// MK4 映像音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio1 { get; set; }
        /// <summary>
        /// The MK4 slots follow the same rule as MK3: the trailing digit is the channel number, 1
        /// to 5.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio2 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio3 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio4 { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK4_VideoAudio mk4VideoAudio5 { get; set; }
        /// <summary>
        /// MK4 音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoMK4_Audio mk4Audio { get; set; }


        /// <summary>
        /// BWC 映像音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoBWC_VideoAudio bwcVideoAudio1 { get; set; }

        /// <summary>
        /// Second and last BWC video slot, queried as channel 2.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoBWC_VideoAudio bwcVideoAudio2 { get; set; }
        /// <summary>
        /// BWC 音声設定情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ExportMP4SettingInfoBWC_Audio bwcAudio { get; set; }


        /// <summary>
        /// Selects which group of slots a query reads. Members take implicit values 0 to 3 in
        /// declaration order, so BWC is 2 and MK4 is 3. Inserting a member in the middle shifts the
        /// later values for any code that stores or compares them as numbers.
        /// </summary>
        public enum MP4_EVENT_TYPE
        {
            MK2,
            MK3,
            BWC,
            MK4
        }

        /// <summary>
        /// ビデオチェック状態がある( Bool)
        /// </summary>
        /// <param name="evType">イベントタイプ</param>
        /// <returns></returns>
        public bool isExistVideoCheckedTrue(MP4_EVENT_TYPE evType)
        {
            // Dispatches to the per-kind scan. Each scan returns true as soon as one video slot of
            // that kind has videoCHChecked set.
            switch (evType)
            {
                case MP4_EVENT_TYPE.MK2:
                    return isExistVideoCheckedTrueMK2();
                case MP4_EVENT_TYPE.MK3:
                    return isExistVideoCheckedTrueMK3();
                case MP4_EVENT_TYPE.BWC:
                    return isExistVideoCheckedTrueBWC();
                case MP4_EVENT_TYPE.MK4:
                    return isExistVideoCheckedTrueMK4();
            }
            // Reached only for a value outside the four named members, such as an integer cast to
            // the enum.
            return false;
        }

        /// <summary>
        /// MK2のビデオチェック状態がある( Bool)
        /// </summary>
        /// <returns></returns>
        public bool isExistVideoCheckedTrueMK2()
        {
            // m+s
            if (mk2VideoAudioMain.videoCHChecked) return true;
            // The sub slot is read only when main is unchecked. When main is checked the result is
            // true without sub ever being dereferenced.
            if (mk2VideoAudioSub.videoCHChecked) return true;
            return false;
        }

        /// <summary>
        /// MK3のビデオチェック状態がある( Bool)
        /// </summary>
        /// <returns></returns>
        public bool isExistVideoCheckedTrueMK3()
        {
            // Scans slots 1 to 5 in order and stops at the first checked one. A null slot throws
            // NullReferenceException when the scan reaches it, and slots after a checked one are
            // never read.
            if (mk3VideoAudio1.videoCHChecked) return true;
            if (mk3VideoAudio2.videoCHChecked) return true;
            if (mk3VideoAudio3.videoCHChecked) return true;
            if (mk3VideoAudio4.videoCHChecked) return true;
            if (mk3VideoAudio5.videoCHChecked) return true;
            return false;
        }
        /// <summary>
        /// MK4のビデオチェック状態がある( Bool)
        /// </summary>
        /// <returns></returns>
        public bool isExistVideoCheckedTrueMK4()
        {
            // Same early-exit scan as MK3, over the five MK4 slots.
            if (mk4VideoAudio1.videoCHChecked) return true;
            if (mk4VideoAudio2.videoCHChecked) return true;
            if (mk4VideoAudio3.videoCHChecked) return true;
            if (mk4VideoAudio4.videoCHChecked) return true;
            if (mk4VideoAudio5.videoCHChecked) return true;
            return false;
        }

        /// <summary>
        /// BWCのビデオチェック状態がある( Bool)
        /// </summary>
        /// <returns></returns>
        public bool isExistVideoCheckedTrueBWC()
        {
            // BWC has only two video slots, so only these two are scanned.
            if (bwcVideoAudio1.videoCHChecked) return true;
            if (bwcVideoAudio2.videoCHChecked) return true;
            return false;
        }


        /******************************************************************
         * 映像チャンネルが有効であるかチェックするメソッド
         * args     : MP4_EVENT_TYPE
         *          : int
         * return   : bool
         ******************************************************************/

        public bool isCheckedVideo(MP4_EVENT_TYPE evType, int chNo)
        {
            // Maps the (kind, channel) pair to one video slot. Channel numbers are 1-based, so 0,
            // negatives and numbers past the kind's slot count give false. Example: (MK3, 4)
            // returns mk3VideoAudio4.videoCHChecked, while (MK2, 3) returns false.
            if (evType == MP4_EVENT_TYPE.MK2)
            {
                switch (chNo)
                {
                    case 1:
                        return mk2VideoAudioMain.videoCHChecked;
                    case 2:
                        return mk2VideoAudioSub.videoCHChecked;
                    default:
                        return false;
                }
            }
            else if (evType == MP4_EVENT_TYPE.MK3)
            {
                switch (chNo)
                {
                    case 1:
                        return mk3VideoAudio1.videoCHChecked;
                    case 2:
                        return mk3VideoAudio2.videoCHChecked;
                    case 3:
                        return mk3VideoAudio3.videoCHChecked;
                    case 4:
                        return mk3VideoAudio4.videoCHChecked;
                    case 5:
                        return mk3VideoAudio5.videoCHChecked;
                    default:
                        return false;
                }
            }
            else if (evType == MP4_EVENT_TYPE.BWC)
            {
                // This switch has no default. Channels other than 1 and 2 leave the branch and
                // reach the final return false.
                switch (chNo)
                {
                    case 1:
                        return bwcVideoAudio1.videoCHChecked;
                    case 2:
                        return bwcVideoAudio2.videoCHChecked;
                }
            }
            else if (evType == MP4_EVENT_TYPE.MK4)
            {
                switch (chNo)
                {
                    case 1:
                        return mk4VideoAudio1.videoCHChecked;
                    case 2:
                        return mk4VideoAudio2.videoCHChecked;
                    case 3:
                        return mk4VideoAudio3.videoCHChecked;
                    case 4:
                        return mk4VideoAudio4.videoCHChecked;
                    case 5:
                        return mk4VideoAudio5.videoCHChecked;
                    default:
                        return false;
                }
            }

            // Reached for unmatched BWC channels and for kind values outside the enum.
            return false;
        }


        /******************************************************************
         * 映像チャンネル内の音声付きチャンネルが有効であるかチェックするメソッド
         * args     : MP4_EVENT_TYPE
         *          : int               :   videoCh
         *          : int               :   chNo
         * return   : bool
         ******************************************************************/
        public bool isCheckedAudioInVideo(MP4_EVENT_TYPE evType, int vCh, int chNo)
        {
            // Two-step lookup: vCh picks the video slot, then chNo picks an audio flag inside that
            // slot's audioCHChecked. An unknown vCh returns false before any slot is read.
            if (evType == MP4_EVENT_TYPE.MK2)
            {
                // Starts null, but every path that reaches the second switch has assigned it,
                // because the default case returns.
                ExportMP4SettingInfoMK2_VideoAudio vaInfo = null;
                switch (vCh)
                {
                    case 1: vaInfo = this.mk2VideoAudioMain; break;
                    case 2: vaInfo = this.mk2VideoAudioSub; break;
                    default: return false;
                }

                // MK2 slots carry four audio flags, numbered 1 to 4.
                switch (chNo)
                {
                    case 1: return vaInfo.audioCHChecked.audio1CHChecked;
                    case 2: return vaInfo.audioCHChecked.audio2CHChecked;
                    case 3: return vaInfo.audioCHChecked.audio3CHChecked;
                    case 4: return vaInfo.audioCHChecked.audio4CHChecked;
                    default: return false;
                }
            }
            else if (evType == MP4_EVENT_TYPE.MK3)
            {
                // Same two-step lookup over the five MK3 slots.
                ExportMP4SettingInfoMK3_VideoAudio vaInfo = null;
                switch (vCh)
                {
                    case 1: vaInfo = this.mk3VideoAudio1; break;
                    case 2: vaInfo = this.mk3VideoAudio2; break;
                    case 3: vaInfo = this.mk3VideoAudio3; break;
                    case 4: vaInfo = this.mk3VideoAudio4; break;
                    case 5: vaInfo = this.mk3VideoAudio5; break;
                    default: return false;
                }

                // MK3 numbering runs 1 to 7. Numbers 1 to 3 read audio1 to audio3, and 4 to 7 read
                // camAudio2 to camAudio5, so each cam number is chNo minus 2. Example: chNo 5
                // reads camAudio3CHChecked.
                switch (chNo)
                {
                    case 1: return vaInfo.audioCHChecked.audio1CHChecked;
                    case 2: return vaInfo.audioCHChecked.audio2CHChecked;
                    case 3: return vaInfo.audioCHChecked.audio3CHChecked;
                    case 4: return vaInfo.audioCHChecked.camAudio2CHChecked;
                    case 5: return vaInfo.audioCHChecked.camAudio3CHChecked;
                    case 6: return vaInfo.audioCHChecked.camAudio4CHChecked;
                    case 7: return vaInfo.audioCHChecked.camAudio5CHChecked;
                    default: return false;
                }
            }
            else if (evType == MP4_EVENT_TYPE.BWC)
            {
                // BWC slots have two audio flags, 1 and 2.
                ExportMP4SettingInfoBWC_VideoAudio vaInfo = null;
                switch (vCh)
                {
                    case 1: vaInfo = this.bwcVideoAudio1; break;
                    case 2: vaInfo = this.bwcVideoAudio2; break;
                    default: return false;
                }

                switch (chNo)
                {
                    case 1: return vaInfo.audioCHChecked.audio1CHChecked;
                    case 2: return vaInfo.audioCHChecked.audio2CHChecked;
                    default: return false;
                }
            }

            // MK4 has no branch in this method, so every MK4 query ends here with false, as does
            // any kind value outside the enum.
            return false;
        }


        /******************************************************************
         * 音声チャンネルが有効であるかチェックするメソッド
         * args     : MP4_EVENT_TYPE
         *          : int               :   chNo
         * return   : bool
         ******************************************************************/
        public bool isCheckedAudio(MP4_EVENT_TYPE evType, int chNo)
        {
            // Reads the kind's standalone audio entry rather than audio inside a video slot. The
            // flag count differs per kind: MK2 has 4, MK3 has 7, BWC has 2 and MK4 has 3. Any chNo
            // outside that range returns false.
            if (evType == MP4_EVENT_TYPE.MK2)
            {
                switch (chNo)
                {
                    case 1: return this.mk2Audio.audio1CHChecked;
                    case 2: return this.mk2Audio.audio2CHChecked;
                    case 3: return this.mk2Audio.audio3CHChecked;
                    case 4: return this.mk2Audio.audio4CHChecked;
                    default: return false;
                }
            }
            else if (evType == MP4_EVENT_TYPE.MK3)
            {
                switch (chNo)
                {
                    case 1: return this.mk3Audio.audio1CHChecked;
                    case 2: return this.mk3Audio.audio2CHChecked;
                    case 3: return this.mk3Audio.audio3CHChecked;
                    // Same offset as in isCheckedAudioInVideo: chNo 4 to 7 map to camAudio2 to
                    // camAudio5.
                    case 4: return this.mk3Audio.camAudio2CHChecked;
                    case 5: return this.mk3Audio.camAudio3CHChecked;
                    case 6: return this.mk3Audio.camAudio4CHChecked;
                    case 7: return this.mk3Audio.camAudio5CHChecked;
                    default: return false;
                }
            }
            else if (evType == MP4_EVENT_TYPE.BWC)
            {
                switch (chNo)
                {
                    case 1: return this.bwcAudio.audio1CHChecked;
                    case 2: return this.bwcAudio.audio2CHChecked;
                    default: return false;
                }
            }
            else if (evType == MP4_EVENT_TYPE.MK4)
            {
                // The MK4 audio entry exposes three flags, channels 1 to 3.
                switch (chNo)
                {
                    case 1: return this.mk4Audio.audio1CHChecked;
                    case 2: return this.mk4Audio.audio2CHChecked;
                    case 3: return this.mk4Audio.audio3CHChecked;
                    default: return false;
                }
            }
            // Reached only for a kind value outside the enum, since every named kind returns
            // inside its own switch.
            return false;
        }


        /******************************************************************
         * OSD出力する座標
         ******************************************************************/
        /// <summary>
        /// OSD出力する座標【4隅】
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public OSDPosition pos { get; set; }


        /******************************************************************
         * OSDを出力するかどうかのフォーマット設定
         ******************************************************************/
        /// <summary>
        /// OSD出力フォーマットの設定情報【制限あり】
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<OSDDataInfo> osddatalist { get; set; }




        /******************************************************************
         * デバッグ出力文字列で返すメソッド
         * 
         * args     : ---
         * return   : string
         ******************************************************************/
        public string toDebugString()
        {
            // Builds one line with a bracketed section per slot. The sections are grouped MK2,
            // MK3, BWC, MK4, which is not the order in which the properties are declared.
            StringBuilder sb = new StringBuilder();

            // Each slot delegates to its own toDebugString. A null slot prints the literal <nl>
            // instead, so the dump also works on a partly filled object.
            sb.Append(string.Format(" mk2vaM=[ {0} ],", (mk2VideoAudioMain != null) ? mk2VideoAudioMain.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk2vaS=[ {0} ],", (mk2VideoAudioSub != null) ? mk2VideoAudioSub.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk2(a)=[ {0} ],", (mk2Audio != null) ? mk2Audio.toDebugString() : "<nl>"));

            sb.Append(string.Format(" mk3va1=[ {0} ],", (mk3VideoAudio1 != null) ? mk3VideoAudio1.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk3va2=[ {0} ],", (mk3VideoAudio2 != null) ? mk3VideoAudio2.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk3va3=[ {0} ],", (mk3VideoAudio3 != null) ? mk3VideoAudio3.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk3va4=[ {0} ],", (mk3VideoAudio4 != null) ? mk3VideoAudio4.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk3va5=[ {0} ],", (mk3VideoAudio5 != null) ? mk3VideoAudio5.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk3(a)=[ {0} ],", (mk3Audio != null) ? mk3Audio.toDebugString() : "<nl>"));

            sb.Append(string.Format(" bwcva1=[ {0} ],", (bwcVideoAudio1 != null) ? bwcVideoAudio1.toDebugString() : "<nl>"));
            sb.Append(string.Format(" bwcva2=[ {0} ],", (bwcVideoAudio2 != null) ? bwcVideoAudio2.toDebugString() : "<nl>"));
            sb.Append(string.Format(" bwc(a)=[ {0} ],", (bwcAudio != null) ? bwcAudio.toDebugString() : "<nl>"));

            sb.Append(string.Format(" mk4va1=[ {0} ],", (mk4VideoAudio1 != null) ? mk4VideoAudio1.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk4va2=[ {0} ],", (mk4VideoAudio2 != null) ? mk4VideoAudio2.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk4va3=[ {0} ],", (mk4VideoAudio3 != null) ? mk4VideoAudio3.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk4va4=[ {0} ],", (mk4VideoAudio4 != null) ? mk4VideoAudio4.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk4va5=[ {0} ],", (mk4VideoAudio5 != null) ? mk4VideoAudio5.toDebugString() : "<nl>"));
            sb.Append(string.Format(" mk4(a)=[ {0} ],", (mk4Audio != null) ? mk4Audio.toDebugString() : "<nl>"));

            // pos is formatted through its own ToString, so the text depends on how OSDPosition
            // renders itself. A null pos becomes an empty value through string.Format.
            sb.Append(string.Format(" pos={0},", pos));
            // The OSD list is rendered by MultiConvertInfo.mkDbgStrOSDList. This method passes the
            // list as it is, with no null check of its own.
            sb.Append(string.Format(" osd=[ {0} ] ", MultiConvertInfo.mkDbgStrOSDList(osddatalist)));

            // Every section begins with a space, so the result starts with one and can be appended
            // directly after other log text.
            return sb.ToString();
        }


    }
}
