/*
 * Carries a message resource id as the exception Message, optionally with an inner exception and
 * three strings of DB and BES error data. Constructors that take the DB data set UseDBErrorInfo to
 * true, which makes BECError_CTRL.CreateShowErrorInfo append a DB error message and a numeric link
 * suffix. The others leave it false and the strings empty. Enum-based constructors pass their
 * values on as ToString names, which ConverDBErroID matches by name.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// ビジネス下位層クラスの共通例外クラス。
    /// </summary>
    /// <remarks>
    /// このクラスを使用して、コントロール層へ例外を通知する。
    /// </remarks>
    public class BECException : System.Exception
    {
        /// <summary>
        /// Tureの場合、下記プロパティを転送する。
        /// </summary>
        public bool UseDBErrorInfo = false;

        /// <summary>
        /// DBエラーコード文字列
        /// </summary>
        public string strDBErrorInfoErr = string.Empty;

        /// <summary>
        /// DBエラーコード
        /// </summary>
        public string strDBErrorInfoErrID = string.Empty;

        /// <summary>
        /// 上位コンポーネントエラーコード
        /// </summary>
        public string strBesErrorID = string.Empty;

        /// <summary>
        /// 例外をを発生させたリソースのパスを指定してビジネス下位層の共通例外クラスの
        /// インスタンスを初期化する。
        /// </summary>
        /// <param name="resID">例外をを発生させたリソースのパス</param>
        public BECException(string resID)
            : base(resID)
        {

        }

        /// <summary>
        /// 例外を発生させたリソースのパス、ビジネス下位層の共通例外クラスを指定し
        /// てビジネス下位層の共通例外クラスのインスタンスを初期化する。
        /// </summary>
        /// <param name="resID">例外をを発生させたリソースのパス</param>
        /// <param name="e">ビジネス下位層の共通例外クラス</param>
        public BECException(string resID, Exception e)
            : base(resID, e)
        {

        }

        /// <summary>
        /// 例外を発生させたリソースのパス、DBエラー情報クラス、上位エラー情報クラスを指定してビジネス下位層の共通例外クラスの
        /// インスタンスを初期化する。
        /// </summary>
        public BECException(string resID, DBErrorInfo dbErrorInfo, Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID besErrorID)
            : this(resID, dbErrorInfo.err, dbErrorInfo.errID.ToString(), besErrorID.ToString())
        {

        }

        /// <summary>
        /// Chains to the five-argument constructor, keeping e as InnerException and turning the DB
        /// error id and the BES id into their enum names.
        /// </summary>
        public BECException(string resID, Exception e, DBErrorInfo dbErrorInfo, Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID besErrorID)
            : this(resID, e, dbErrorInfo.err, dbErrorInfo.errID.ToString(), besErrorID.ToString())
        {

        }

        /// <summary>
        /// 例外を発生させたリソースのパス、DBエラー情報文字列、ビジネス下位層の共
        /// 通例外クラスを指定してビジネス下位層の共通例外クラスのインスタンスを
        /// 初期化する。
        /// </summary>
        /// <param name="resID">例外をを発生させたリソースのパス</param>
        /// <param name="strDBErrorInfoErr">DBエラー情報文字列</param>
        /// <param name="strDBErrorInfoErrID">ビジネス下位層の共通例外クラス</param>
        public BECException(string resID, string strDBErrorInfoErr, string strDBErrorInfoErrID,string strBesErrorID)
            : base(resID)
        {
            this.strDBErrorInfoErr = strDBErrorInfoErr;
            this.strDBErrorInfoErrID = strDBErrorInfoErrID;
            this.strBesErrorID = strBesErrorID;
            // Set whatever values were passed, so even empty strings cause the DB detail and the
            // link suffix to be added when the error is shown.
            this.UseDBErrorInfo = true;
        }

        /// <summary>
        /// Same as the four-string constructor, but also keeps e as the inner exception.
        /// </summary>
        public BECException(string resID, Exception e, string strDBErrorInfoErr, string strDBErrorInfoErrID,string strBesErrorID)
            : base(resID, e)
        {
            this.strDBErrorInfoErr = strDBErrorInfoErr;
            this.strDBErrorInfoErrID = strDBErrorInfoErrID;
            this.strBesErrorID = strBesErrorID;
            this.UseDBErrorInfo = true;
        }
        
    }
}
