using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// グループ変更情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class GroupChangeInfo
    {
        /// <summary>
        /// グループ変更情報（登録情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class GroupChangeInfoReq
        {
            /// <summary>グループID</summary>
            public int groupID;
        }

        /// <summary>
        /// グループ変更情報（任意情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class GroupChangeInfoOpt
        {
            /// <summary>表示名</summary>
            public string name;
            /// <summary>備考</summary>
            public string note;
            /// <summary>権限情報</summary>
            public List<Permission> permission;
            /// <summary>無人サーバ種別</summary>
            [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
            public bool? machineGroup;
            /// <summary>ADグループ種別</summary>
            public bool? adGroup;
            /// <summary>AD同期対象フラグ</summary>
            public bool? adSync;
            /// <summary>ADサーバ最終同期時刻</summary>
            public DateTime? adLastSync;
            /// <summary>ADサーバアドレス</summary>
            public string adDomain;
            /// <summary>ADサーバアクセスユーザ名</summary>
            public string adUser;
            /// <summary>ADサーバアクセスパスワード</summary>
            public string adPassword;
            /// <summary>ADアクセスSSL有無</summary>
            public bool? adSSL;
            /// <summary>AD参照用グループ一意のID</summary>
            public string adGUID;

        }

        /// <summary>
        /// グループ変更情報（登録情報）
        /// </summary>
        public GroupChangeInfoReq reqInfo = new GroupChangeInfoReq();

        /// <summary>
        /// グループ変更情報（任意情報）
        /// </summary>
        public GroupChangeInfoOpt optInfo = new GroupChangeInfoOpt();
    }
}
