using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------
    /// <summary>
    /// グループ検索結果クラス
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class GroupSearchResult
    {
        /// <summary>グループ情報</summary>
        public List<GroupInfo> info    = new List<GroupInfo>();
    }

    /// -------------------------------------------------------
    /// <summary>
    /// グループ検索結果（詳細）クラス
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class GroupSearchResultDetail
    {
        /// <summary>グループ情報</summary>
        public List<GroupDetailInfo> info = new List<GroupDetailInfo>();
    }

    /// -------------------------------------------------------
    /// <summary>
    /// グループ情報クラス
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class GroupInfo
    {
        /// <summary>システムID</summary>
        public Int16	sysID;
        /// <summary>グループID</summary>
        public Int32	groupID;
        /// <summary>グループ名</summary>
        public String	name;
        /// <summary>備考</summary>
        public String	note;

        /// <summary>MachineGroup</summary>
        [OptionalField(VersionAdded = 2)]
        public bool machineGroup;

        /// <summary>ADグループ</summary>
        public bool		adGroup;
        /// <summary>AD同期</summary>
        public bool		adSync;
        /// <summary>ADGUID</summary>
        public String	adGUID;
    }

    /// -------------------------------------------------------
    /// <summary>
    /// グループ情報クラス（詳細）
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class GroupDetailInfo
    {
        /// <summary>システムID</summary>
        public Int16 sysID;
        /// <summary>グループID</summary>
        public Int32 groupID;
        /// <summary>グループ名</summary>
        public String name;
        /// <summary>備考</summary>
        public String note;
        /// <summary>登録日時</summary>
        public DateTime insertDate;

        /// <summary>MachineGroup</summary>
        [OptionalField(VersionAdded = 2)]
        public bool machineGroup;

        /// <summary>ADグループ</summary>
        public bool		adGroup;
        /// <summary>AD同期</summary>
        public bool		adSync;
        /// <summary>AD最終同期</summary>
        public DateTime? adLastSync;
        /// <summary>ADドメイン</summary>
        public String	adDomain;
        /// <summary>ADユーザ</summary>
        public String	adUser;
        /// <summary>ADパスワード</summary>
        public String	adPassword;
        /// <summary>AD SSL</summary>
        public bool		adSSL;
        /// <summary>AD GUID</summary>
        public String adGUID;
        /// <summary>所属ユーザ</summary>
        public List<Int32> member	= new List<Int32>();
        /// <summary>権限情報</summary>
        public List<Permission> permission = new List<Permission>();
    }
}
