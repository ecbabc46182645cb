using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region UpdateSearchStruct
    /// <summary>ラン・レポートの共通情報</summary>
    [Serializable][System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public struct UpdateSearchInfo {
        /// <summary>ハード情報</summary>
        public HardwareInfo? hdInfo;
        /// <summary>処理継続中状況(0:終了,1:継続中)</summary>
        public uint status;
        /// <summary>次回更新日</summary>
        public DateTime? nextUpdateTime;
        /// <summary>次回アップロード日</summary>
        public DateTime? nextUploadTime;
        /// <summary>格納情報</summary>
        public object obj;
    }
    #endregion
}
