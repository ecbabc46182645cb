/*
 * Writes log entries built from one instance's fields to three sinks: the APFW logger, text files
 * under RootPath, and a database step that a subclass can supply by overriding OutputDB. Static
 * switches choose the sinks for each kind of entry. User and auto logs each keep one shared
 * stream, opened on first write and reused while it is non-null. Error, exception, extend and
 * process logs instead open a per-day file for each entry and close it afterwards. A thread-static
 * flag keeps a database write from starting another database write on the same thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// ICV 操作ログ・エラーログの基底クラス。
    /// ユーザ/自動ログは RootPath 配下のファイルへ、エラー/例外ログは EnableErrLog または ForAnalyze の時、
    /// 拡張/処理ログは ForAnalyze の時にファイルへ出力する。Coding*Log の種類は APFW ログ(apfwLogger)にも出す。
    /// DB への出力は派生クラスが OutputDB で行う(errLogInfo.enableLog が false ならエラーは DB に出さない)。
    /// </summary>
    public class ICVLogging
    {
        /// <summary>
        /// ログファイル(開いたままのストリーム)と出力可否
        /// </summary>
        public class LogFileInfo
        {
            /// <summary>
            /// Null means the file is not opened yet or the last open failed; in both cases
            /// WriterFileOpen tries again on the next call.
            /// </summary>
            public FileStream fs;
            /// <summary>
            /// In this class it is read only on errLogInfo, where false makes error and exception
            /// entries skip the database; the file and APFW sinks ignore it.
            /// </summary>
            public bool enableLog = true;
        }

        /// <summary>APFW ログ(アプリケーションが ICVLogging を使う前に設定する)</summary>
        public static IICVApfwLogForSDK apfwLogger = null;
        /// <summary>ログ出力先のルートフォルダ</summary>
        public static string RootPath = null;
        /// <summary>解析用ログ(エラー、例外、拡張、処理)をファイルに出力する</summary>
        public static bool ForAnalyze = false;
        /// <summary>エラー・例外ログをファイルに出力する</summary>
        public static bool EnableErrLog = false;

        /// <summary>種類ごとに APFW ログへも出力するか</summary>
        public static bool CodingUserLog = true;
        public static bool CodingAutoLog = true;
        public static bool CodingErrLog = true;
        public static bool CodingExceptLog = true;
        public static bool CodingExtendLog = true;
        public static bool CodingProcLog = true;
        /// <summary>種類ごとにファイルへ出力するか</summary>
        public static bool FileUserLog = true;
        public static bool FileAutoLog = true;
        /// <summary>
        /// FileErrLog and FileExceptLog are not enough on their own: each also needs EnableErrLog
        /// or ForAnalyze. FileExtendLog and FileProcLog also need ForAnalyze.
        /// </summary>
        public static bool FileErrLog = true;
        public static bool FileExceptLog = true;
        public static bool FileExtendLog = true;
        public static bool FileProcLog = true;

        /// <summary>エラーログ(enableLog: DB へ出力するか)</summary>
        public static LogFileInfo errLogInfo = new LogFileInfo();
        /// <summary>ユーザログ(開いたファイルを次のファイルに切り替えるまで使う)</summary>
        protected static LogFileInfo userLogInfo = new LogFileInfo();
        /// <summary>自動操作ログ</summary>
        protected static LogFileInfo autoLogInfo = new LogFileInfo();

        /// <summary>
        /// One lock covers every stream and thread, so two entries never interleave within a line,
        /// even though the files are opened with FileShare.ReadWrite.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>このスレッドが DB へ出力中か(その出力の失敗を記すログは DB へ出さない)</summary>
        [ThreadStatic]
        private static bool writingDB;

        /// <summary>
        /// Every Output* method sets this before building its message, because ApfwLog reads it to
        /// choose between Error and Info.
        /// </summary>
        protected LogLevel logLevel = LogLevel.LL_NON;
        protected OperationKind operate = OperationKind.OpeKindNothing;
        protected string objectData = string.Empty;
        protected string paramA = string.Empty;
        protected string paramB = string.Empty;
        protected string userName = string.Empty;
        /// <summary>
        /// The base-class messages don't read entityID, type, errorID or deleteSource; success
        /// appears only as the Result of a user or auto entry.
        /// </summary>
        protected int? entityID = null;
        protected string type = null;
        protected bool success = true;
        protected int? errorID = null;
        protected DateTime? deleteSource = null;
        /// <summary>最後に出力したログの日時文字列(ログのキー)</summary>
        protected string outputTime = string.Empty;

        public OperationKind Operate { get { return operate; } set { operate = value; } }
        public string ObjectData { get { return objectData; } set { objectData = value; } }
        public string ParamA { get { return paramA; } set { paramA = value; } }
        public string ParamB { get { return paramB; } set { paramB = value; } }
        public string UserName { get { return userName; } set { userName = value; } }
        public string Type { get { return type; } set { type = value; } }
        public DateTime? DeleteSource { get { return deleteSource; } set { deleteSource = value; } }
        /// <summary>
        /// Changes only when a message is built, so after an Output* call it holds that entry's
        /// timestamp, formatted as year/month/day hour:minute:second.milliseconds.
        /// </summary>
        public string OutputTime { get { return outputTime; } }

        public ICVLogging()
        {
        }

        public ICVLogging(string name, string parA, string parB)
        {
            userName = name;
            paramA = parA;
            paramB = parB;
        }

        /// <summary>
        /// The numeric id becomes the user name as decimal text; for example, 42 gives "42".
        /// </summary>
        public ICVLogging(UInt64 id, string parA, string parB)
            : this(id.ToString(), parA, parB)
        {
        }

        public ICVLogging(string name, OperationKind ope, string data, string parA, string parB)
            : this(name, parA, parB)
        {
            operate = ope;
            objectData = data;
        }

        public ICVLogging(string name, OperationKind ope, int? entityID, string data,
            string type, string parA, string parB, bool success, int? errorID)
            : this(name, ope, data, parA, parB)
        {
            this.entityID = entityID;
            this.type = type;
            this.success = success;
            this.errorID = errorID;
        }

        public ICVLogging(string name, OperationKind ope, int? entityID, string data,
            string type, string parA, string parB, bool success, int? errorID, DateTime? deleteDate)
            : this(name, ope, entityID, data, type, parA, parB, success, errorID)
        {
            this.deleteSource = deleteDate;
        }

        #region ログ出力

        /// <summary>
        /// ユーザログ出力(ファイル UC\UserLog-*.log と DB)
        /// </summary>
        public bool OutputUserLog()
        {
            return OutputOperateLog(LogLevel.LL_USER, CodingUserLog, FileUserLog, userLogInfo, "UserLog-");
        }

        /// <summary>
        /// 自動操作ログ出力(ユーザ名なしの操作。ファイル UC\AutoLog-*.log と DB)
        /// </summary>
        public bool OutputAutLog()
        {
            return OutputOperateLog(LogLevel.LL_AUTO, CodingAutoLog, FileAutoLog, autoLogInfo, "AutoLog-");
        }

        /// <summary>
        /// Returns false if the file open or write fails, or if OutputDB returns false. The APFW
        /// log has no result.
        /// </summary>
        private bool OutputOperateLog(LogLevel level, bool isCoding, bool isFile, LogFileInfo info, string prefix)
        {
            logLevel = level;
            string msg = CreateUserLog();
            bool result = true;
            if (isCoding)
            {
                ApfwLog(msg, null);
            }
            if (isFile && !string.IsNullOrEmpty(RootPath))
            {
                // Because of &&, nothing is written if the open fails. info.fs belongs to a static
                // LogFileInfo, so the stream opened here is reused by every later entry of that
                // kind in the process.
                result = WriterFileOpen(ref info.fs, Path.Combine(RootPath, "UC"), prefix) && OutputLogging(ref info.fs, msg);
            }
            // OutputDBOnce is evaluated first, so the database write is attempted even when the
            // file step already failed.
            return OutputDBOnce() && result;
        }

        /// <summary>
        /// エラーログ出力
        /// </summary>
        /// <param name="ignMethod">呼び出し元として記録しないメソッド名(ログ出力用のラッパー)</param>
        public bool OutputErrLog(params string[] ignMethod)
        {
            logLevel = LogLevel.LL_ERROR;
            // ignMethod lists more method names for GetCallerName to skip, such as a helper that
            // wraps this call, so that the helper's caller is recorded instead.
            string msg = CreateLog("ERROR", GetCallerName(ignMethod), null);
            if (CodingErrLog)
            {
                ApfwLog(msg, null);
            }
            // Error and exception entries share the daily ErrLog- file in the Error folder.
            bool result = WriteAnalyzeLog(FileErrLog && (EnableErrLog || ForAnalyze), "Error", "ErrLog-", msg);
            // The database result is discarded; the return value reflects only the file write.
            if (errLogInfo.enableLog)
            {
                OutputDBOnce();
            }
            return result;
        }

        /// <summary>
        /// 例外ログ出力
        /// </summary>
        public bool OutputExceptLog(Exception ex)
        {
            logLevel = LogLevel.LL_EXCEPT;
            string msg = CreateLog("EXCEPT", GetCallerName(), ex);
            if (CodingExceptLog)
            {
                // The exception goes into the message text and is also passed to the APFW logger
                // as its own argument.
                ApfwLog(msg, ex);
            }
            bool result = WriteAnalyzeLog(FileExceptLog && (EnableErrLog || ForAnalyze), "Error", "ErrLog-", msg);
            if (errLogInfo.enableLog)
            {
                OutputDBOnce();
            }
            return result;
        }

        /// <summary>
        /// 拡張ログ出力
        /// </summary>
        public bool OutputExtendLog(params string[] ignMethod)
        {
            logLevel = LogLevel.LL_EXTEND;
            string msg = CreateLog("EXTEND", GetCallerName(ignMethod), null);
            if (CodingExtendLog)
            {
                ApfwLog(msg, null);
            }
            return WriteAnalyzeLog(FileExtendLog && ForAnalyze, "Extend", "ExtendLog-", msg);
        }

        /// <summary>
        /// 処理ログ出力
        /// </summary>
        public bool OutputProcLog(params string[] ignMethod)
        {
            logLevel = LogLevel.LL_PROC;
            string msg = CreateLog("PROC", GetCallerName(ignMethod), null);
            if (CodingProcLog)
            {
                ApfwLog(msg, null);
            }
            return WriteAnalyzeLog(FileProcLog && ForAnalyze, "Proc", "ProcLog-", msg);
        }

        /// <summary>
        /// DB へ出力する。DB への出力が失敗を記すログはファイルと APFW ログにだけ出し、DB へは出さない
        /// (DB に届かない間、そのログがまた DB へ向かうことはない)。
        /// </summary>
        private bool OutputDBOnce()
        {
            // If OutputDB, while it runs, causes another log call on the same thread, that call
            // returns true without touching the database. Its text still reaches the file and the
            // APFW log.
            if (writingDB)
            {
                return true;
            }
            writingDB = true;
            try
            {
                return OutputDB();
            }
            finally
            {
                // This is reset in finally, so an exception thrown by OutputDB doesn't stop this
                // thread from writing to the database later.
                writingDB = false;
            }
        }

        /// <summary>
        /// DB へ出力する(基底クラスは DB を持たない)
        /// </summary>
        protected virtual bool OutputDB()
        {
            return true;
        }

        #endregion

        #region ログ生成

        /// <summary>
        /// 出力日時を設定する
        /// </summary>
        protected void InputeDateTime()
        {
            outputTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
        }

        /// <summary>
        /// ユーザログを生成する
        /// </summary>
        protected virtual string CreateUserLog()
        {
            InputeDateTime();
            // For example, user "a" with paramA "1", paramB "2" and success true gives "<time>
            // User:a, Action:<operate>, Data:, Before:1, After:2, Result:Success".
            return outputTime + " User:" + userName + ", Action:" + operate + ", Data:" + objectData
                + ", Before:" + paramA + ", After:" + paramB + ", Result:" + (success ? "Success" : "Fail");
        }

        private string CreateLog(string kind, string caller, Exception ex)
        {
            InputeDateTime();
            StringBuilder sb = new StringBuilder();
            // For example, kind ERROR, caller Foo.Bar, user "a" and parameters "1" and "2" give
            // "<time> ERROR [Foo.Bar] User:a, 1, 2".
            sb.Append(outputTime).Append(' ').Append(kind).Append(" [").Append(caller).Append("] User:").Append(userName)
                .Append(", ").Append(paramA).Append(", ").Append(paramB);
            if (ex != null)
            {
                // The exception's ToString text, including its stack trace, follows on new lines,
                // so one entry can span several lines of the file.
                sb.Append(Environment.NewLine).Append(ex);
            }
            return sb.ToString();
        }

        /// <summary>
        /// ユーザ名(ID と名前)を 1 つにする
        /// </summary>
        protected string CreateUserName(string userA, string userB)
        {
            // For example, ("u1", "Name") gives "u1@Name", ("u1", "") gives "u1", and (null, null)
            // gives "".
            if (string.IsNullOrEmpty(userB))
            {
                return userA ?? string.Empty;
            }
            return (userA ?? string.Empty) + "@" + userB;
        }

        /// <summary>
        /// CreateUserName で 1 つにしたユーザ名を分ける
        /// </summary>
        protected void ParseUserName(out string userA, out string userB)
        {
            // Splits at the first '@' only, so "u1@a@b" gives "u1" and "a@b"; a name with no '@'
            // leaves userB empty.
            string[] items = (userName ?? string.Empty).Split(new char[] { '@' }, 2);
            userA = items[0];
            userB = (items.Length > 1) ? items[1] : string.Empty;
        }

        /// <summary>
        /// ログ出力メソッドを除いた呼び出し元のメソッド名
        /// </summary>
        private static string GetCallerName(params string[] ignMethod)
        {
            // GetFrames may return null, so an empty array stands in for it; the result is an
            // empty string when every frame is skipped.
            foreach (StackFrame frame in new StackTrace().GetFrames() ?? new StackFrame[0])
            {
                var method = frame.GetMethod();
                // Skips every frame declared in ICVLogging or a subclass, plus any frame whose
                // method name is in ignMethod, whatever type declares it. The first remaining
                // frame is reported as Type.Method.
                if (method == null || typeof(ICVLogging).IsAssignableFrom(method.DeclaringType) || ignMethod.Contains(method.Name))
                {
                    continue;
                }
                return method.DeclaringType.Name + "." + method.Name;
            }
            return string.Empty;
        }

        #endregion

        #region ファイル

        /// <summary>
        /// ログファイルを開く(開いていなければ folder\prefix日時.log を作る)
        /// </summary>
        protected bool WriterFileOpen(ref FileStream fs, string folder, string prefix)
        {
            if (fs != null)
            {
                return true;
            }
            try
            {
                Directory.CreateDirectory(folder);
                // The name has a millisecond timestamp, such as UserLog-yyyyMMddHHmmssfff.log, so
                // each new open creates a new file rather than reusing an earlier one.
                string file = Path.Combine(folder, prefix + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".log");
                // Append mode with FileShare.ReadWrite lets other handles, including ones in
                // another process, open the same file while it stays open here.
                fs = new FileStream(file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                return true;
            }
            catch (Exception ex)
            {
                // The failure goes only to the APFW log, and fs is left null, so the next entry
                // tries to open the file again.
                ApfwLog("WriterFileOpen : Failed. " + folder, ex);
                fs = null;
                return false;
            }
        }

        /// <summary>
        /// ログを 1 行書く
        /// </summary>
        protected bool OutputLogging(ref FileStream fs, string msg)
        {
            if (fs == null)
            {
                return false;
            }
            try
            {
                lock (lockObj)
                {
                    byte[] data = Encoding.UTF8.GetBytes(msg + Environment.NewLine);
                    fs.Write(data, 0, data.Length);
                    // Flushing after every line leaves nothing buffered in the stream between
                    // entries, because the stream itself stays open.
                    fs.Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                ApfwLog("OutputLogging : Failed.", ex);
                return false;
            }
        }

        private bool WriteAnalyzeLog(bool isOutput, string subFolder, string prefix, string msg)
        {
            // When the switch is off or RootPath is empty, the call counts as success, so an entry
            // the settings turned off is never reported as a failure.
            if (!isOutput || string.IsNullOrEmpty(RootPath))
            {
                return true;
            }
            FileStream fs = null;
            try
            {
                string folder = Path.Combine(RootPath, subFolder);
                Directory.CreateDirectory(folder);
                // One file per day, such as Error\ErrLog-yyyyMMdd.log, is opened and then closed
                // around each entry, so no handle is held between writes.
                fs = new FileStream(Path.Combine(folder, prefix + DateTime.Now.ToString("yyyyMMdd") + ".log"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                return OutputLogging(ref fs, msg);
            }
            catch (Exception ex)
            {
                ApfwLog("WriteAnalyzeLog : Failed. " + subFolder, ex);
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }

        private void ApfwLog(string msg, Exception ex)
        {
            if (apfwLogger == null)
            {
                return;
            }
            // Only error and exception levels go to Error. A WriterFileOpen failure during a user
            // entry is therefore logged as Info, because logLevel is still LL_USER.
            if (logLevel == LogLevel.LL_ERROR || logLevel == LogLevel.LL_EXCEPT)
            {
                apfwLogger.Error(msg, ex);
            }
            else
            {
                apfwLogger.Info(msg, ex);
            }
        }

        #endregion
    }
}
