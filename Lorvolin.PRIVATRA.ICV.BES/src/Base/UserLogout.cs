using System;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザログアウト
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserLogout
    {
        /// <summary>
        /// ログインしているユーザID
        /// </summary>
        public int UserID;

        /// <summary>
        /// ログインする端末のハードウェア情報
        /// </summary>
        public HardwareInfo? hardwareInfo;
    }
}
