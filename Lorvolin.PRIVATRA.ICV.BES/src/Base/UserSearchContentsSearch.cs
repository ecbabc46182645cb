using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ別コンテンツ検索条件
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserSearchContentsSearch
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16? sysID;
        
        /// <summary>
        /// 検索条件ID
        /// </summary>
        public int? searchID;
        
        /// <summary>
        /// ユーザID
        /// </summary>
        public int? userID;
        
        /// <summary>
        /// 名称検索パターン
        /// </summary>
        public string name;
        
        /// <summary>
        /// 備考検索パターン
        /// </summary>
        public string note;

        /// <summary>
        /// 比較時の文字比較方法
        /// </summary>
        public StringCollate collate = StringCollate.GeneralCS;
    }
}
