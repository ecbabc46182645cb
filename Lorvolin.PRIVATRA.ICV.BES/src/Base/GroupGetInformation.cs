using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// グループ情報取得情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class GroupGetInformation
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 sysID;

        /// <summary>
        /// グループID
        /// </summary>
        public int groupID;
    }
}
