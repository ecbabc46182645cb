using System;
using System.Collections.Generic;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ検索情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserSearchParam
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16? sysID;

        /// <summary>
        /// ユーザ表示名検索パターン
        /// </summary>
        public string userName;

        /// <summary>
        /// 名検索パターン
        /// </summary>
        public string first;

        /// <summary>
        /// ミドルネーム検索パターン
        /// </summary>
        public string middle;

        /// <summary>
        /// 性検索パターン
        /// </summary>
        public string last;

        /// <summary>
        /// email検索パターン
        /// </summary>
        public string email;

        /// <summary>
        /// 備考検索パターン
        /// </summary>
        public string note;

        /// <summary>
        /// ユーザ番号検索パターン
        /// </summary>
        public string userNum;

        /// <summary>
        /// 有効フラグ検索パターン
        /// </summary>
        public bool? validFlag;

        /// <summary>
        /// 無人サーバ利用検索パターン
        /// </summary>
        public bool? machineUser;

        /// <summary>
        /// IDリンク利用検索パターン
        /// </summary>
        public bool? adLogin;

        /// <summary>
        /// 権限検索パターン
        /// </summary>
        public List<Permission> permission;

        /// <summary>
        /// AD同期対象フラグ
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public bool? adSync;

        /// <summary>
        /// AD参照用ユーザ一意のID
        /// </summary>
        public string adGUID;

        /// <summary>
        /// 比較時の文字比較方法
        /// </summary>
        public StringCollate collate = StringCollate.GeneralCS;
    }
}
