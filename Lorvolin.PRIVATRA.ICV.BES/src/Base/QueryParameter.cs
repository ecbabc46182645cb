/*
 * Holds one database command: its text, its parameter list, whether it is a stored procedure, and
 * whether errors should be checked. Static helpers give the yyyy-MM-dd short date pattern and
 * build a culture that uses it together with a 24-hour HH:mm:ss long time pattern. The helper
 * hands back the thread's current culture through an out parameter and does not change the
 * thread's culture itself.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// クエリ作成インターフェース
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class QueryParameter
    {
        #region プロパティ
        /// <summary>
        /// クエリ。
        /// </summary>
        protected string command;
        /// <summary>
        /// クエリ。
        /// </summary>
        public string Command
        {
            get { return command; }
            set { command = value; }
        }

        /// <summary>
        /// クエリに付与するパラメータ。
        /// </summary>
        protected List<SQLParameter> param;
        /// <summary>
        /// クエリに付与するパラメータ。
        /// </summary>
        public List<SQLParameter> Parameter
        {
            // The list is not created by the constructor, so it stays null until someone assigns
            // it.
            get { return param; }
            set { param = value; }
        }

        /// <summary>
        /// ストアドかどうか。
        /// </summary>
        protected bool stored;
        /// <summary>
        /// ストアドであればTrue。
        /// </summary>
        public bool Stored
        {
            get { return stored; }
            set { stored = value; }
        }

        /// <summary>
        /// エラー検出の有無
        /// </summary>
        protected bool errorCheck = true;
        /// <summary>
        /// エラー検出の有無
        /// </summary>
        public bool ErrorCheck
        {
            get { return errorCheck; }
            set { errorCheck = value; }
        }

       /// <summary>
        /// Microsoft SQL Server 側でサポートされている ISO 日付形式の文字列
        /// </summary>
        public static string SqlServerIsoStandardDateFormat
        {
            get { return "yyyy-MM-dd"; }
        }

        /// <summary>
        /// Microsoft SQL Server 側で正しく認識される日付文字列の形式にて初期化を行う。
        /// </summary>
        /// <param name="currentCulture">以前のカルチャ</param>
        /// <returns>Microsoft SQL Server 側で正しく認識される日付文字列の形式にて初期化されたカルチャ情報</returns>
        public static CultureInfo GetIsoStandardFormatCulture(out CultureInfo currentCulture)
        {
            // The current culture is captured before the try so the out parameter is assigned on
            // both the success and the failure path.
            currentCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The culture is rebuilt from the current LCID with user overrides kept. Only the
                // short date and long time patterns are replaced, so a nine o'clock time renders
                // as 09:00:00. Other settings, such as number separators, stay as they were.
                return new CultureInfo(currentCulture.LCID, true)
                {
                    DateTimeFormat =
                    {
                        ShortDatePattern = SqlServerIsoStandardDateFormat,
                        LongTimePattern = "HH:mm:ss"
                    }
                };
            }
            catch 
            {
                // If building the culture throws, the thread's own culture is returned. It is the
                // same object as currentCulture, and its date patterns are unchanged.
                return Thread.CurrentThread.CurrentCulture;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// クラスの初期化を行う。
        /// </summary>
        public QueryParameter()
        {

        }

        #endregion
    }
}
