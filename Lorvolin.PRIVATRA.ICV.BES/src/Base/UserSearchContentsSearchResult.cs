using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ別コンテンツ検索検索結果情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserSearchContentsSearchResult
    {
        /// <summary>
        /// ユーザ別コンテンツ検索情報の一覧
        /// </summary>
        public List<UserSearchContentsInfo> searchInfo = new List<UserSearchContentsInfo>();
    }
}
