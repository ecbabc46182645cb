using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ検索（詳細）結果
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserSearchResultDetail
    {
        /// <summary>
        /// 検索結果
        /// </summary>
        public List<UserDetailInfo> userInfo = new List<UserDetailInfo>();
    }
}
