using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ別コンテンツ検索条件削除
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserContentsSearchDel
    {
        /// <summary>
        /// 検索条件ID
        /// </summary>
        public int searchID;
    }
}
