using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ所属グループ設定
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserBelogGroupSet
    {
        /// <summary>
        /// ユーザID
        /// </summary>
        public int userID;

        /// <summary>
        /// ユーザ所属グループ情報
        /// </summary>
        public List<UserBelongGroupInfo> groups = new List<UserBelongGroupInfo>();
    }
}
