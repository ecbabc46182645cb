using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// 事件ファイル登録更新情報クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileSet
    {
        /// <summary>保持件数</summary>
        public Int32? regMax;

        /// <summary>必須情報</summary>
        public CaseFileSetReq reqInfo = new CaseFileSetReq();

        /// <summary>任意情報</summary>
        public CaseFileSetOpt optInfo = new CaseFileSetOpt();

        /// -------------------------------------------------------------
        /// <summary>
        /// 事件ファイル登録更新情報必須情報クラス
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class CaseFileSetReq
        {
            /// <summary>事件ファイル番号</summary>
            public String number;
        }

        /// -------------------------------------------------------------
        /// <summary>
        /// 事件ファイル登録更新情報任意情報クラス
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class CaseFileSetOpt
        {
            /// <summary>事件ファイルID</summary>
            public Int32 entityID;

            /// <summary>事件ファイル名</summary>
            public String name = String.Empty;
        }
    }
}
