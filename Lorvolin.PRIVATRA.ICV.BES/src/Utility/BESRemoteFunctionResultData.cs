/*
 * Carries the outcome of a remote function call: its BES error code, the request key it answers
 * and an untyped result object.
 */
using System;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// リモート関数実行結果情報クラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class BESRemoteFunctionResultData
    {
        #region プロパティ
        /// <summary>
        /// BESエラーID
        /// </summary>
        public BesErrorID BesErrID { get; set; }

        /// <summary>
        /// リモート関数リクエストキー
        /// </summary>
        public string RequestKey { get; set; }

        /// <summary>
        /// リモート関数実行結果データ
        /// </summary>
        public object ResultData { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BESRemoteFunctionResultData()
        {
            // A new instance holds ErrorGenericElse rather than success until the code is set
            // explicitly, and the key and data start as null.
            this.BesErrID = BesErrorID.ErrorGenericElse;
            this.RequestKey = null;
            this.ResultData = null;
        }
        #endregion
    }
}
