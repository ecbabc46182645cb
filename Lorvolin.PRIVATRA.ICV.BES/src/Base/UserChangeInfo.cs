using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ変更情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserChangeInfo
    {
        /// <summary>
        /// ユーザ変更情報（登録情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserChangeInfoReq
        {
            /// <summary>
            /// ユーザID
            /// </summary>
            public int userID;
        }

        /// <summary>
        /// ユーザ変更情報（任意情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserChangeInfoOpt
        {
            /// <summary>
            /// 表示名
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
            /// email
            /// </summary>
            public string email;

            /// <summary>
            /// 備考
            /// </summary>
            public string note;

            /// <summary>
            /// 旧パスワード
            /// </summary>
            public string oldPassword;

            /// <summary>
            /// 新パスワード
            /// </summary>
            public string newPassword;

            /// <summary>
            /// 有効フラグ
            /// </summary>
            public bool? validFlag;

            /// <summary>
            /// 無人サーバ利用
            /// </summary>
            public bool? machineUser;

            /// <summary>
            /// 無人同時作業限界
            /// </summary>
            public int machineUserMax;

            /// <summary>
            /// バックワーカー
            /// </summary>
            public bool? backWorker;

            /// <summary>
            /// IDリンク
            /// </summary>
            public bool? adLogin;

            /// <summary>
            /// 内部IDリンクサーバ
            /// </summary>
            public string adDomain;

            /// <summary>
            /// 内部IDリンクパスワード
            /// </summary>
            public string adPassword;

            /// <summary>
            /// 権限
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
            /// AD連携情報のパスワード時間更新用フラグ
            /// </summary>
            [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
            public bool? adPassUpdate;
        }

        /// <summary>
        /// ユーザ変更情報（登録情報）
        /// </summary>
        public UserChangeInfoReq reqInfo = new UserChangeInfoReq();

        /// <summary>
        /// ユーザ変更情報（任意情報）
        /// </summary>
        public UserChangeInfoOpt optInfo = new UserChangeInfoOpt();
    }
}
