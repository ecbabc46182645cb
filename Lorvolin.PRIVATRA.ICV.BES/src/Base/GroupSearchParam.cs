using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// グループ検索条件クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class GroupSearchParam
    {
        /// <summary>
        /// 照合処理
        /// </summary>
        public StringCollate collate = StringCollate.GeneralCS;

        //検索条件
        /// <summary>システムID</summary>
        public Int16?	sysID;
        /// <summary>ユーザID</summary>
        public Int32?	userID;
        /// <summary>グループ名</summary>
        public String	name;
        /// <summary>備考</summary>
        public String	note;

        /// <summary>MachineGroup</summary>
        [OptionalField(VersionAdded = 2)]
        public bool? machineGroup;

        /// <summary>ADグループ</summary>
        public bool? adGroup;
        /// <summary>AD同期</summary>
        public bool? adSync;
        /// <summary>AD GUID</summary>
        public String adGUID;
    }
}
