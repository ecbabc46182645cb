using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ別個別コンテンツ検索検索結果情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserSearchContentsInfo
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 sysID;

        /// <summary>
        /// 検索条件ID
        /// </summary>
        public int searchID;

        /// <summary>
        /// ユーザID
        /// </summary>
        public int userID;

        /// <summary>
        /// 名称
        /// </summary>
        public string name;

        /// <summary>
        /// 備考
        /// </summary>
        public string note;

        /// <summary>
        /// 登録日
        /// </summary>
        public DateTime insertDate;

        /// <summary>
        /// ユーザ別コンテンツ検索パラメータ
        /// </summary>
        public UserContentsSearchParam searchParam = new UserContentsSearchParam();
    }
}
