using System;
using System.Collections.Generic;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ設定
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserSet
    {
        /// <summary>
        /// 最大値登録可能数
        /// </summary>
        public int? regMax;

        /// <summary>
        /// ユーザ設定（登録情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserSetReq
        {
            /// <summary>
            /// 表示名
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
            /// パスワード
            /// </summary>
            public string password = string.Empty;

            /// <summary>
            /// 有効フラグ
            /// </summary>
            public bool validFlag = true;

            /// <summary>
            /// バックワーカー
            /// </summary>
            public bool backWorker = false;

            /// <summary>
            /// 無人サーバ
            /// </summary>
            public bool machineUser = false;

            /// <summary>
            /// 無人同時作業限界
            /// </summary>
            public int machineUserMax = 0;

            /// <summary>
            /// IDリンク
            /// </summary>
            public bool adLogin;

            /// <summary>
            /// AD同期対象フラグ
            /// </summary>
            [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
            public bool adSync;
        }

        /// <summary>
        /// ユーザ設定(任意登録情報)
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserSetOpt
        {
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
            /// ADサーバ
            /// </summary>
            public string adDomain;

            /// <summary>
            /// ADサーバパスワード
            /// </summary>
            public string adPassword;

            /// <summary>
            /// 権限
            /// </summary>
            public List<Permission> permission = new List<Permission>();

            /// <summary>
            /// AD参照用ユーザ一意のID
            /// </summary>
            [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
            public string adGUID;

        }

        /// <summary>
        /// ユーザ設定（UserSetReq)
        /// </summary>
        public UserSetReq reqInfo = new UserSetReq();

        /// <summary>
        /// ユーザ設定（UserSetOpt)
        /// </summary>
        public UserSetOpt optInfo = new UserSetOpt();

    }
}
