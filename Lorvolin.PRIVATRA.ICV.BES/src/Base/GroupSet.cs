using System;
using System.Collections.Generic;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///グループ設定
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class GroupSet
    {
        /// <summary>
        /// 最大値登録可能数
        /// </summary>
        public int? regMax;

        /// <summary>
        /// グループ設定（登録情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class GroupSetReq
        {
            /// <summary>表示名</summary>
            public string name = string.Empty;
            /// <summary>無人サーバグループ種別</summary>
            [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
            public bool machineGroup;
            /// <summary>ADグループ種別</summary>
            public bool adGroup;
            /// <summary>AD同期対象フラグ</summary>
            public bool adSync;
            /// <summary>ADアクセスSSL有無</summary>
            public bool adSSL;
        }

        /// <summary>
        /// グループ設定（任意登録情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class GroupSetOpt
        {
            /// <summary>
            /// 備考
            /// </summary>
            public string note;
            /// <summary>ADサーバ最終同期時刻</summary>
            [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
            public DateTime? adLastSync;
            /// <summary>ADサーバアドレス</summary>
            public string adDomain;
            /// <summary>ADサーバアクセスユーザ名</summary>
            public string adUser;
            /// <summary>ADサーバアクセスパスワード</summary>
            public string adPassword;
            /// <summary>AD参照用グループ一意のID</summary>
            public string adGUID;
            /// <summary>権限情報</summary>
            public List<Permission> permission = new List<Permission>();
        }

        /// <summary>
        /// グループ設定（登録情報）
        /// </summary>
        public GroupSetReq reqInfo = new GroupSetReq();

        /// <summary>
        /// グループ設定（任意登録情報）
        /// </summary>
        public GroupSetOpt optInfo = new GroupSetOpt();

    }
}
