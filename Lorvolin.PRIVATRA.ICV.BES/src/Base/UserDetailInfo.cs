using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ検索（詳細）結果
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserDetailInfo
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 sysID;

        /// <summary>
        /// ユーザID
        /// </summary>
        public int userID;

        /// <summary>
        /// ミドルネーム
        /// </summary>
        public string middle;

        /// <summary>
        /// 性
        /// </summary>
        public string last;

        /// <summary>
        /// email
        /// </summary>
        public string email;

        /// <summary>
        /// 備考
        /// </summary>
        public string note;

        /// <summary>
        /// パスワード
        /// </summary>
        public string password;

        /// <summary>
        /// 有効フラグ
        /// </summary>
        public bool validFlag;

        /// <summary>
        /// 無人サーバ利用
        /// </summary>
        public bool machineUser;

        /// <summary>
        /// IDリンク利用
        /// </summary>
        public bool adLogin;

        /// <summary>
        /// IDリンクサーバ
        /// </summary>
        public string adDomain;

        /// <summary>
        /// IDリンクサーバパスワード
        /// </summary>
        public string adPassword;

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public DateTime? lastUpdatePW;

        /// <summary>
        /// 登録日時
        /// </summary>
        public DateTime insertDate;

        /// <summary>
        /// ユーザ表示名
        /// </summary>
        public string userName = string.Empty;

        /// <summary>
        /// ユーザ番号
        /// </summary>
        public string userNum = string.Empty;

        /// <summary>
        /// 名
        /// </summary>
        public string first = string.Empty;

        /// <summary>
        /// 権限
        /// </summary>
        public List<Permission> permission = new List<Permission>();

        /// <summary>
        /// 所属グループ
        /// </summary>
        public List<int> groups = new List<int>();

        /// <summary>
        /// AD同期対象フラグ
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public bool adSync;

        /// <summary>
        /// AD参照用ユーザ一意のID
        /// </summary>
        public string adGUID;

    }
}
