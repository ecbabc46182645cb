using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ所属グループ情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserBelongGroupInfo
    {
        /// <summary>
        /// グループID
        /// </summary>
        public int groupID;
    }
}
