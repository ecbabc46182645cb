using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// 事件ファイル情報取得クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileGetInformation
    {
        /// <summary>システムID</summary>
        public Int16 sysID;

        /// <summary>事件ファイルID</summary>
        public Int32 caseFileID;

        /// <summary>保持フラグ</summary>
        public bool retention;
    }
}
