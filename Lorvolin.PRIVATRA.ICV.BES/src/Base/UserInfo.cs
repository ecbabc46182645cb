using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserInfo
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
        /// ユーザ表示名
        /// </summary>
        public string userName;

        /// <summary>
        /// ユーザ番号
        /// </summary>
        public string userNum;

        /// <summary>
        /// 名
        /// </summary>
        public string first;

        /// <summary>
        /// ミドルネーム
        /// </summary>
        public string middle;

        /// <summary>
        /// 性
        /// </summary>
        public string last;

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
