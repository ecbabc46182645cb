/*
 * Holds which audio input source feeds each of a fixed number of audio channels, numbered from
 * zero up to MaxChannel minus one. SetAudioInput and GetAudioInput both reject out-of-range
 * channel numbers instead of throwing.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 音割り当てクラス
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class AudioAllocationInfo
    {
        private AudioInputSource[] audioSelect;

        /// <summary>
        /// 音声の最大数を返します。
        /// </summary>
        public virtual int MaxChannel
        {
            get { return 4; }
        }



		public AudioAllocationInfo()
		{
            // The array is sized from the virtual MaxChannel, so a subclass that overrides it gets
            // its own size. Each slot holds the enum's zero value until it is set.
            audioSelect = new AudioInputSource[MaxChannel];
        }
        
        /// <summary>
        /// 音声入力を設定します。
        /// </summary>
        /// <param name="ch">音声入力の番号。</param>
        /// <param name="input">音声ソース。</param>
        /// <returns>設定できればTrue。</returns>
        public bool SetAudioInput(int ch, AudioInputSource input)
        {
            if (ch < 0 || ch >= MaxChannel)
                return false;
            audioSelect[ch] = input;
            return true;
        }
        /// <summary>
        /// 音声入力を返します。
        /// </summary>
        /// <param name="ch">音声入力の番号。</param>
        /// <returns>正当な音声入力を返す。この音声入力はAudioAllocationInfoであらかじめ占有される。</returns>
        public AudioInputSource GetAudioInput(int ch)
        {
            // An out-of-range channel returns Unknown, so a caller cannot tell an invalid channel
            // from a slot that holds Unknown.
            if (ch < 0 || ch >= MaxChannel)
                return AudioInputSource.Unknown;
            return audioSelect[ch];
        }

    }

}
