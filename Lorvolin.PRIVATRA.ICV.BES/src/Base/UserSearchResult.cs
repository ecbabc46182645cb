using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ検索結果
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserSearchResult
    {
        /// <summary>
        /// 検索結果
        /// </summary>
        public List<UserInfo> userInfo = new List<UserInfo>();
    }
}
