/*
 * Wraps one named log4net logger. It offers per-level methods (Fatal, Error, Warn, Info, Debug,
 * Trace), a PutLog family that takes a level enum, and putLogS, putLogP and putLogE, which log at
 * Trace with optional brace-list formatting. Each level method checks its level first, then builds
 * the message as prefix plus text, formatting with string.Format for the params overloads. It
 * passes the result to ILogger.Log with this class as the stack boundary, so log4net reports the
 * caller's location. Two internal helpers search all log4net repositories for the first
 * ICVDateFolderRollingFileAppender with IsProcessSync set.
 */
using log4net;
using log4net.Appender;
using log4net.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Log.Appender;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log
{
    /// <summary>
    /// ICVApfwLogManager caches one instance per logger name. The only per-instance state is the
    /// wrapped log4net logger, set in the constructor.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ICVApfwLogger : IICVApfwLoggerInternal, IICVApfwLogger
    {
        /// <summary>
        /// ログプレフィクス（静的情報）
        /// </summary>
        private const string PreS = "";
        /// <summary>
        /// ログプレフィクス（処理時間）
        /// </summary>
        private const string PreP = "";
        /// <summary>
        /// ログプレフィクス（エラー情報）
        /// </summary>
        private const string PreE = "";
		/// <summary>
		/// ログプレフィクス（ネットワーク）
		/// </summary>
		private const string PreN = "";
        /// <summary>
        /// ログ出力オブジェクト
        /// </summary>
        private ILog logger;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="loggerName">ロガー名</param>
        public ICVApfwLogger(string loggerName)
        {
            // log4net returns the same logger object for the same name, so all wrappers made with
            // one name write through one logger and its configured appenders.
            this.logger = LogManager.GetLogger(loggerName);
        }

        /// <summary>
        /// PSyncログトレースファイル名を取得する
        /// </summary>
        internal string GetPSyncLogFileName()
        {
            // Repositories and their appenders are scanned in the order log4net returns them, and
            // the first match wins. The result is null when no process-sync appender is found.
            foreach (var repos in LogManager.GetAllRepositories())
            {
                foreach (var appender in repos.GetAppenders())
                {
                    var tmp = appender as ICVDateFolderRollingFileAppender;
                    // Substring drops as many leading characters as the base folder's full path
                    // has. That leaves the part below the folder when File starts with that path;
                    // a File shorter than that path makes Substring throw.
                    if (tmp != null && tmp.IsProcessSync)
                    {
                        // 実ログの出力ディレクトリを除いた部分が格納されているので、
                        // ファイル自体のパスと同じ値になるようにしている。
                        return tmp.File.Substring(tmp.GetDirBaseFullPath().Length);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// プロセス同期ログのアペンダーを再アクティブ化する
        /// </summary>
        internal void PSyncActivateOptions()
        {

            // Only the first matching appender is reactivated; with no match, nothing happens.
            foreach (var repos in LogManager.GetAllRepositories())
            {
                foreach (var appender in repos.GetAppenders())
                {
                    var tmp = appender as ICVDateFolderRollingFileAppender;
                    if (tmp != null && tmp.IsProcessSync)
                    {
                        tmp.ActivateOptions();
                        return;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// 指定したロガーがFatalレベルで登録されているかどうか
        /// </summary>
        public bool IsFatalEnabled()
        {
            // Each Is...Enabled query reads log4net's state at call time, so it reflects the
            // configuration currently loaded.
            return this.logger.IsFatalEnabled;
        }

        /// <summary>
        /// 指定したロガーがErrorレベルで登録されているかどうか
        /// </summary>
        public bool IsErrorEnabled()
        {
            return this.logger.IsErrorEnabled;
        }

        /// <summary>
        /// 指定したロガーがWarnレベルで登録されているかどうか
        /// </summary>
        public bool IsWarnEnabled()
        {
            return this.logger.IsWarnEnabled;
        }

        /// <summary>
        /// 指定したロガーがInfoレベルで登録されているかどうか
        /// </summary>
        public bool IsInfoEnabled()
        {
            return this.logger.IsInfoEnabled;
        }

        /// <summary>
        /// 指定したロガーがDebugレベルで登録されているかどうか
        /// </summary>
        public bool IsDebugEnabled()
        {
            return this.logger.IsDebugEnabled;
        }

        /// <summary>
        /// 指定したロガーがTraceレベルで登録されているかどうか
        /// </summary>
        public bool IsTraceEnabled()
        {
            // ILog has no Trace members, so the Trace level is tested on the underlying ILogger.
            return this.logger.Logger.IsEnabledFor(Level.Trace);
        }

        /// <summary>
        /// プレフィクス付きのログメッセージを作成
        /// </summary>
        private string MakeMsg(string strPre, string msg)
        {
            // A null msg yields just the prefix, because C# string concatenation treats null as
            // empty.
            return strPre + msg;
        }

        /// <summary>
        /// プレフィクス付きのフォーマット処理済のログメッセージを作成
        /// </summary>
        private string MakeMsg(string strPre, string fmt, params object[] args)
        {
            // string.Format throws FormatException for a malformed fmt or an index past the end of
            // args, and ArgumentNullException for a null fmt. The level methods call this only
            // after their level check, so a disabled level does no formatting.
            string formatted = string.Format(fmt, args);

            return strPre + formatted;
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Fatalレベルでメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        public void Fatal(string msg)
        {
            // The early return skips building the message when Fatal is off. Every level method
            // below follows the same check-then-log pattern.
            if (!this.logger.IsFatalEnabled)
            {
                return;
            }

            // Passing this class's type as the boundary makes log4net report the first stack frame
            // outside ICVApfwLogger as the location, which is the code that called Fatal.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Fatal, MakeMsg(PreS, msg), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Fatalレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        /// <param name="ex">例外</param>
        public void Fatal(string msg, Exception ex)
        {
            if (!this.logger.IsFatalEnabled)
            {
                return;
            }

            // The exception is passed apart from the message, so appenders receive it as the
            // event's exception rather than as text.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Fatal, MakeMsg(PreS, msg), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Fatalレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="ex">例外</param>
        public void Fatal(Exception ex)
        {
            if (!this.logger.IsFatalEnabled)
            {
                return;
            }

            // With only an exception, the message is the prefix alone and the entry's content
            // comes from the exception.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Fatal, MakeMsg(PreS, ""), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Fatalレベルで格式付きメッセージ列をログに記録
        /// </summary>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Fatal(string fmt, params object[] args)
        {
            // A call such as Fatal("failed {0}", someException) binds to Fatal(string, Exception)
            // instead of this overload. The text is then logged unformatted, with the exception
            // attached.
            if (!this.logger.IsFatalEnabled)
            {
                return;
            }

            // Formatting uses the current culture, since string.Format is called without a format
            // provider.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Fatal, MakeMsg(PreS, fmt, args), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Fatalレベルで例外付きフォーマット済メッセージを記録
        /// </summary>
        /// <param name="ex">例外オブジェックト</param>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Fatal(Exception ex, string fmt, params object[] args)
        {
            if (!this.logger.IsFatalEnabled)
            {
                return;
            }

            // Putting the exception first keeps it out of args, so it is attached to the event
            // rather than formatted into the text.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Fatal, MakeMsg(PreS, fmt, args), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Errorレベルでメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        public void Error(string msg)
        {
            if (!this.logger.IsErrorEnabled)
            {
                return;
            }

            // Same flow as the Fatal overloads but with Level.Error. The Warn, Info, Debug and
            // Trace groups below differ only in the level they check and log.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Error, MakeMsg(PreS, msg), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Errorレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        /// <param name="ex">例外</param>
        public void Error(string msg, Exception ex)
        {
            if (!this.logger.IsErrorEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Error, MakeMsg(PreS, msg), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Errorレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="ex">例外</param>
        public void Error(Exception ex)
        {
            if (!this.logger.IsErrorEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Error, MakeMsg(PreS, ""), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Errorレベルで格式付きメッセージ列をログに記録
        /// </summary>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Error(string fmt, params object[] args)
        {
            if (!this.logger.IsErrorEnabled)
            {
                return;
            }

            // As with Fatal, a single Exception after fmt binds to Error(string, Exception) and is
            // not formatted.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Error, MakeMsg(PreS, fmt, args), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Errorレベルで例外付きフォーマット済メッセージを記録
        /// </summary>
        /// <param name="ex">例外オブジェックト</param>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Error(Exception ex, string fmt, params object[] args)
        {
            if (!this.logger.IsErrorEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Error, MakeMsg(PreS, fmt, args), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Warnレベルでメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        public void Warn(string msg)
        {
            if (!this.logger.IsWarnEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Warn, MakeMsg(PreS, msg), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Warnレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        /// <param name="ex">例外</param>
        public void Warn(string msg, Exception ex)
        {
            if (!this.logger.IsWarnEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Warn, MakeMsg(PreS, msg), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Warnレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="ex">例外</param>
        public void Warn(Exception ex)
        {
            if (!this.logger.IsWarnEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Warn, MakeMsg(PreS, ""), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Warnレベルで格式付きメッセージ列をログに記録
        /// </summary>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Warn(string fmt, params object[] args)
        {
            // Warn(fmt) with no extra arguments binds to Warn(string) rather than to this
            // overload, so braces in a plain message are not treated as placeholders.
            if (!this.logger.IsWarnEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Warn, MakeMsg(PreS, fmt, args), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Warnレベルで例外付きフォーマット済メッセージを記録
        /// </summary>
        /// <param name="ex">例外オブジェックト</param>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Warn(Exception ex, string fmt, params object[] args)
        {
            if (!this.logger.IsWarnEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Warn, MakeMsg(PreS, fmt, args), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Infoレベルでメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        public void Info(string msg)
        {
            if (!this.logger.IsInfoEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Info, MakeMsg(PreS, msg), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Infoレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        /// <param name="ex">例外</param>
        public void Info(string msg, Exception ex)
        {
            if (!this.logger.IsInfoEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Info, MakeMsg(PreS, msg), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Infoレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="ex">例外</param>
        public void Info(Exception ex)
        {
            if (!this.logger.IsInfoEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Info, MakeMsg(PreS, ""), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Infoレベルで格式付きメッセージ列をログに記録
        /// </summary>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Info(string fmt, params object[] args)
        {
            if (!this.logger.IsInfoEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Info, MakeMsg(PreS, fmt, args), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Infoレベルで例外付きフォーマット済メッセージを記録
        /// </summary>
        /// <param name="ex">例外オブジェックト</param>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Info(Exception ex, string fmt, params object[] args)
        {
            if (!this.logger.IsInfoEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Info, MakeMsg(PreS, fmt, args), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Debugレベルでメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        public void Debug(string msg)
        {
            if (!this.logger.IsDebugEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Debug, MakeMsg(PreS, msg), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Debugレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        /// <param name="ex">例外</param>
        public void Debug(string msg, Exception ex)
        {
            if (!this.logger.IsDebugEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Debug, MakeMsg(PreS, msg), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Debugレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="ex">例外</param>
        public void Debug(Exception ex)
        {
            if (!this.logger.IsDebugEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Debug, MakeMsg(PreS, ""), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Debugレベルで格式付きメッセージ列をログに記録
        /// </summary>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Debug(string fmt, params object[] args)
        {
            if (!this.logger.IsDebugEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Debug, MakeMsg(PreS, fmt, args), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Debugレベルで例外付きフォーマット済メッセージを記録
        /// </summary>
        /// <param name="ex">例外オブジェックト</param>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Debug(Exception ex, string fmt, params object[] args)
        {
            if (!this.logger.IsDebugEnabled)
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Debug, MakeMsg(PreS, fmt, args), ex);
        }

        /// <summary>
        /// Traceレベルで呼び出し元の通過を記録(メッセージなし、呼び出し元はログのロケーション情報に出る)
        /// </summary>
        public void Trace()
        {
            // Delegating to Trace(string) keeps both frames inside ICVApfwLogger. The boundary
            // type still skips past them, so the reported location is the code that called
            // Trace().
            Trace(string.Empty);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Traceレベルでメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        public void Trace(string msg)
        {
            if (!this.logger.Logger.IsEnabledFor(Level.Trace))
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, MakeMsg(PreS, msg), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Traceレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="msg">記録するメッセージ</param>
        /// <param name="ex">例外</param>
        public void Trace(string msg, Exception ex)
        {
            if (!this.logger.Logger.IsEnabledFor(Level.Trace))
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, MakeMsg(PreS, msg), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Traceレベルで例外付きメッセージをログに記録
        /// </summary>
        /// <param name="ex">例外</param>
        public void Trace(Exception ex)
        {
            if (!this.logger.Logger.IsEnabledFor(Level.Trace))
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, MakeMsg(PreS, ""), ex);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Traceレベルで格式付きメッセージ列をログに記録
        /// </summary>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Trace(string fmt, params object[] args)
        {
            if (!this.logger.Logger.IsEnabledFor(Level.Trace))
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, MakeMsg(PreS, fmt, args), null);
        }

        /// <summary>
        /// 指定したログレベルに等しい、または大きいときは、Traceレベルで例外付きフォーマット済メッセージを記録
        /// </summary>
        /// <param name="ex">例外オブジェックト</param>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void Trace(Exception ex, string fmt, params object[] args)
        {
            if (!this.logger.Logger.IsEnabledFor(Level.Trace))
            {
                return;
            }

            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, MakeMsg(PreS, fmt, args), ex);
        }

        /// <summary>
        /// 指定したログレベルでログ識別子付きメッセージをログに記録
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="msg">記録するメッセージ</param>
        public void PutLog(ICVLogLV level, string msg)
        {
            // PutLog has no level check of its own. The message is built first, and log4net's
            // Logger.Log then drops it if the mapped level is disabled.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, GetLog4NetLevel(level), MakeMsg(PreS, msg), null);
        }
        /// <summary>
        /// 指定したログレベルでログ識別子付きメッセージをログに記録
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="msg">記録するメッセージ</param>
        /// <param name="ex">例外</param>
        public void PutLog(ICVLogLV level, string msg, Exception ex)
        {
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, GetLog4NetLevel(level), MakeMsg(PreS, msg), ex);
        }
        /// <summary>
        /// 指定したログレベルで例外情報付きメッセージをログに記録
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="ex">例外</param>
        public void PutLog(ICVLogLV level, Exception ex)
        {
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, GetLog4NetLevel(level), MakeMsg(PreS, ""), ex);

        }
        /// <summary>
        /// 指定したログレベルで、ログ識別子付き格式メッセージ列をログに記録
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="fmt">格式化文字列</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void PutLog(ICVLogLV level, string fmt, params object[] args)
        {
            // Unlike the level methods, this formats even when the level is off, so a malformed
            // fmt throws whatever the configuration.
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, GetLog4NetLevel(level), MakeMsg(PreS, fmt, args), null);
        }
        /// <summary>
        /// 指定したログレベルで、ログ識別子付き格式メッセージ列をログに記録
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="ex">例外オブジェックト</param>
        /// <param name="fmt">文字列フォーマット</param>
        /// <param name="args">文字列フォーマット用パラメータ</param>
        public void PutLog(ICVLogLV level, Exception ex, string fmt, params object[] args)
        {
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, GetLog4NetLevel(level), MakeMsg(PreS, fmt, args), ex);
        }

        /// <summary>
        /// Log4Net用のLevelクラスを取得
        /// </summary>
        private Level GetLog4NetLevel(ICVLogLV level)
        {
            // Maps each of the six ICVLogLV values to the log4net level of the same name. Any
            // other value, such as an out-of-range cast, logs at Info.
            switch (level)
            {
                case ICVLogLV.Fatal:
                    return Level.Fatal;
                case ICVLogLV.Error:
                    return Level.Error;
                case ICVLogLV.Warn:
                    return Level.Warn;
                case ICVLogLV.Info:
                    return Level.Info;
                case ICVLogLV.Debug:
                    return Level.Debug;
                case ICVLogLV.Trace:
                    return Level.Trace;
                default:
                    return Level.Info;
            }
        }

        /// <summary>
        /// スタック情報を記録(静的情報)
        /// </summary>
        /// <param name="format">
        /// 書式文字列
        /// 省略可(null)
        /// 指定しない場合はprams[]をそのまま[param1][param2]…と出力
        /// args配列要素に対する参照番号はstring.Formatに準拠
        /// </param>
        /// <param name="args">
        /// 書式文字列に設定する値
        /// </param>
        public void putLogS(
            string format,
            params object[] args)
        {
            // The prefix is joined to format before MakeLogMsg runs, so the brace-list branch
            // there is taken only when this joined string is empty.
            string msg = MakeMsg(PreS, format);
            // putLogS, putLogP and putLogE always log at Trace and have no level check, so
            // MakeLogMsg runs, and can throw on a bad format, even when Trace is off.
            string formattedMsg = MakeLogMsg(msg, args);

            // ログレベルを動的型から決定出来ない（LEVELが必要）
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, formattedMsg, null);
        }

        /// <summary>
        /// スタック情報を記録(処理時間)
        /// </summary>
        /// <param name="format">
        /// 書式文字列
        /// 省略可(null)
        /// 指定しない場合はprams[]をそのまま[param1][param2]…と出力
        /// args配列要素に対する参照番号はstring.Formatに準拠
        /// </param>
        /// <param name="args">
        /// 書式文字列に設定する値
        /// </param>
        public void putLogP(
            string format,
            params object[] args)
        {
            // Differs from putLogS only in using PreP as the prefix.
            string msg = MakeMsg(PreP, format);
            string formattedMsg = MakeLogMsg(msg, args);

            // ログレベルを動的型から決定出来ない（LEVELが必要）
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, formattedMsg, null);
        }

        /// <summary>
        /// スタック情報を記録(エラー情報)
        /// </summary>
        /// <param name="format">
        /// 書式文字列
        /// 省略可(null)
        /// 指定しない場合はprams[]をそのまま[param1][param2]…と出力
        /// args配列要素に対する参照番号はstring.Formatに準拠
        /// </param>
        /// <param name="args">
        /// 書式文字列に設定する値
        /// </param>
        public void putLogE(
            string format,
            params object[] args)
        {
            // Uses PreE as the prefix and, like the other two, logs at Trace.
            string msg = MakeMsg(PreE, format);
            string formattedMsg = MakeLogMsg(msg, args);

            // ログレベルを動的型から決定出来ない（LEVELが必要）
            this.logger.Logger.Log(
                MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, formattedMsg, null);
        }

        /// <summary>
        /// 整形された文字列を作成する。
        /// </summary>
        /// <param name="format">フォーマットを含んだ文字列(なければ配列を{}で整形して返却)</param>
        /// <param name="args">フォーマットしたい文字列</param>
        /// <returns>格式付された文字列</returns>
        private string MakeLogMsg(
            string format,
            params object[] args)
        {
            // The non-empty branch follows string.Format rules, so a format using {1} needs at
            // least two args or FormatException is thrown.
            StringBuilder fmtAfterSb = new StringBuilder();

            // Example: an empty format with args 1 and "x" yields "{ 1 x }", and with no args
            // yields "{ }". Null elements print as nothing between the spaces. args must not be
            // null on this branch, because its Length is read.
            if (string.IsNullOrEmpty(format))
            {
                // 書式指定がなければ全て出力
                fmtAfterSb.Append("{ ");
                for (int i = 0; i < args.Length; i++)
                {
                    fmtAfterSb.AppendFormat("{0} ", args[i]);
                }
                fmtAfterSb.Append("}");
            }
            else
            {
                // 書式指定されていたら整形
                fmtAfterSb.AppendFormat(format, args);
            }

            return fmtAfterSb.ToString();
        }
    }
}
