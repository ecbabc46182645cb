using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ情報取得情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserGetInformation
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 sysID;

        /// <summary>
        /// ユーザID
        /// </summary>
        public int userID;
    }
}
