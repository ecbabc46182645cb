using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region ServerConfigInfo
    /// <summary>サーバー構成情報</summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public struct ServerConfigInfo {
        /// <summary>フィールド名配列</summary>
        public string[] fieldName;
        /// <summary>格納情報</summary>
        public object obj;
    }
    #endregion
}
