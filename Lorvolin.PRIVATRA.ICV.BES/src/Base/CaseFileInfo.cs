using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// --------------------------------------------
    /// <summary>
    /// 事件ファイル情報クラス
    /// </summary>
    /// --------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileInfo
    {
        /// <summary>システムID</summary>
        public Int16 sysID;

        /// <summary>事件ファイルID</summary>
        public Int32 caseFileID;

        /// <summary>事件ファイル番号</summary>
        public String number;
    }
}
