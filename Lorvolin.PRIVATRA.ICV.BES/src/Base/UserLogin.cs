using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザログイン
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserLogin
    {
        /// <summary>
        /// ログイン用のユーザ名
        /// </summary>
        public string loginName;

        /// <summary>
        /// パスワード
        /// </summary>
        public string passwd;

        /// <summary>
        /// 管理者画面用フラグ
        /// </summary>
        public bool admin;

        /// <summary>
        /// 予約機能用フラグ
        /// </summary>
        public bool reserve;

        /// <summary>
        /// 除外指定権限リスト
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        public List<Permission> exceptLogin;

        /// <summary>
        /// hardwareInfo below is a nullable value type, so null means no hardware information was
        /// supplied. exceptLogin is marked OptionalField, so an older stream without it leaves it
        /// null.
        /// </summary>
        public string version;

        /// <summary>
        /// FEから認証する場合はtrue
        /// </summary>
        public bool accessFromFE;

        /// <summary>
        /// ログインする端末のハードウェア情報
        /// </summary>
        public HardwareInfo? hardwareInfo;
    }
}
