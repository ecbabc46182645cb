using System;
using System.Reflection;

// No.11202対応 20130117 add
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// コンテンツ検索保持期間クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    internal class ContentsSearchRetentionLimit
    {
        /// <summary>取得開始情報ID</summary>
        public Int32 startID;
        /// <summary>取得終了情報ID</summary>
        public Int32? endID;
        /// <summary>事件ファイル検索フラグ</summary>
        public bool includeCaseFile;		// true:通常情報と結びついた事件ファイルを含む
    }
}
