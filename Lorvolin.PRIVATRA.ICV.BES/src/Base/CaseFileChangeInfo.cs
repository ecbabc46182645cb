using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// 事件ファイル更新要求クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileChangeInfo
    {
        /// <summary>必須情報</summary>
        public CaseFileChangeInfoReq reqInfo = new CaseFileChangeInfoReq();

        /// <summary>任意情報</summary>
        public CaseFileChangeInfoOpt optInfo = new CaseFileChangeInfoOpt();

        /// -------------------------------------------------------------
        /// <summary>
        /// 事件ファイル更新情報必須情報クラス
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class CaseFileChangeInfoReq
        {
            /// <summary>事件ファイルID</summary>
            public Int32 caseFileID;
        }

        /// -------------------------------------------------------------
        /// <summary>
        /// 事件ファイル更新情報任意情報クラス
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class CaseFileChangeInfoOpt
        {
            /// <summary>事件ファイル名</summary>
            public String name;

            /// <summary>事件ファイル番号</summary>
            public String number;
        }
    }
}
