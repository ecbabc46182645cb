using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// グループ所属設定情報クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class GroupBelongUserSet
    {
        /// <summary>グループID</summary>
        public Int32 groupID;

        /// <summary>削除エラーのみ通知フラグ</summary>
        [OptionalField(VersionAdded = 3)]
        public bool noDeleteExist = false;

        /// <summary>ユーザIDリスト</summary>
        public List<GroupBelongUserInfo> users = new List<GroupBelongUserInfo>();
    }

    /// -------------------------------------------------------------
    /// <summary>
    /// グループ所属ユーザ情報クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class GroupBelongUserInfo
    {
        /// <summary>ユーザID</summary>
        public Int32 userID;
    }
}
