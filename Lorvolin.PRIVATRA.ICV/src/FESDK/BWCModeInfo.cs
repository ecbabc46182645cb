using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// BWCモード情報クラスVer23
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BWCModeInfo
    {
        /// <summary>
        /// BWCモードコンストラクタ
        /// </summary>
        public BWCModeInfo()
        {
            // A new object defaults to BWC mode.
            this.bwcMode = BWCMode.BWC;
        }

        private BWCMode bwcMode;
        public BWCMode BWCMode
        {
            get
            {
                return bwcMode;
            }

            set
            {
                bwcMode = value;
            }
        }
    }
}
