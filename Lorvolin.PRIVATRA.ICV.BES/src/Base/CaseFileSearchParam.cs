using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// 事件ファイル検索条件クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileSearchParam
    {
        /// <summary>照合処理</summary>
        public StringCollate collate = StringCollate.GeneralCS;

        /// <summary>システムID</summary>
        public Int16? sysID;

        /// <summary>事件ファイル名</summary>
        public String name;

        /// <summary>事件ファイル番号</summary>
        public String number;
    }
}
