using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// 事件ファイル削除情報クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileDel
    {
        /// <summary>事件ファイルID</summary>
        public Int32 caseFileID;

        /// <summary>割当確認フラグ</summary>
        public bool checkAssign = true;
    }
}
