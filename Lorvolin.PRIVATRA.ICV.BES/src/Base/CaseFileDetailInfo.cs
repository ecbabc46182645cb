using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// --------------------------------------------
    /// <summary>
    /// 事件ファイル情報クラス（詳細）
    /// </summary>
    /// --------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileDetailInfo
    {
        /// <summary>システムID</summary>
        public Int16 sysID;

        /// <summary>事件ファイルID</summary>
        public Int32 caseFileID;

        /// <summary>事件ファイル名</summary>
        public String name;

        /// <summary>事件ファイル番号</summary>
        public String number;

        /// <summary>保持件数</summary>
        public Int32? retention;

        /// <summary>登録日時</summary>
        public DateTime insertDate;
    }
}
