using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// コンテンツキー検索条件クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsKeySearchParam
    {
        /// <summary>コンテンツ検索オプション</summary>
        public enum ContentsKeySearchOption
        {
            /// <summary>一致検索</summary>
            Normal      = 0,
            /// <summary>MD5キー検索</summary>
            SearchMD5Key1,
            /// <summary>あいまい検索</summary>
            SearchLike,
            /// <summary>Unique ID and divided ID search</summary>
            All,
            /// <summary>Unique ID search (exact match)</summary>
            uniqueID = Normal,
        }

        /// <summary>採番キー</summary>
        public String key;

        /// <summary>コンテンツ検索オプション</summary>
        public ContentsKeySearchOption searchOption;
    }
}
