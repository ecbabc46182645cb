/*
 * Writes log4net output into one folder per day under DirBase. Each file is named from the prefix,
 * the app ID and a millisecond timestamp, and a new file starts when the date changes or the size
 * limit is reached. With IsProcessSync and a known shared name, the appender first appends to that
 * shared file. It applies its own date and size rolling only while its current file still matches
 * the shared name, and after rolling it publishes the new relative name through ICVApfwLogManager.
 */
using System;
using System.Globalization;
using System.IO;
using log4net.Util;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log.Appender
{
    /// <summary>
    /// 日付フォルダ(DirBase\yyyyMMdd\)にログを出力し、日付が変わるか上限サイズを超えると新しいファイルに切り替えるアペンダー。
    /// IsProcessSyncの場合はプロセス同期ログ(親子プロセスが同じファイルに出力する)で、
    /// 子プロセスは親プロセスから渡されたファイル名(ICVApfwLogManager.PSyncLogFileName)に出力する。
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ICVDateFolderRollingFileAppender : ICVRollingFileAppenderBase
    {
        /// <summary>
        /// Passed to LogLog so that log4net's internal messages name this type.
        /// </summary>
        private static readonly Type declaringType = typeof(ICVDateFolderRollingFileAppender);

        /// <summary>
        /// Both formats use the invariant culture, so folder and file names don't depend on the
        /// locale's digits or calendar.
        /// </summary>
        private const string DateFolderFormat = "yyyyMMdd";
        /// <summary>
        /// Millisecond resolution makes name clashes rare; getLogFilePathName still loops until the
        /// name is unused.
        /// </summary>
        private const string FileBodyFormat = "yyyyMMdd-HHmmssfff";

        /// <summary>
        /// プロセス同期ログか否か
        /// </summary>
        public bool IsProcessSync { get; set; }

        /// <summary>
        /// Both limits start at 0, which means unlimited, until configuration sets them through the
        /// string properties.
        /// </summary>
        public ICVDateFolderRollingFileAppender() : base()
        {
            LogFileLimitSizeValue = 0L;
            OutputDirLimitSizeValue = 0L;
        }

        protected override void PreActivateOptions()
        {
            // 親プロセスから渡されたプロセス同期ログファイルがあればそれに追記する
            if (IsProcessSync && !string.IsNullOrEmpty(ICVApfwLogManager.PSyncLogFileName))
            {
                // PreAppend compares m_now's date with the clock. Left at its default, the first
                // append would see a different date and roll at once.
                m_now = DateTimeStrategy.Now;
                // Appending is forced so the process joins the shared file instead of truncating
                // it.
                this.AppendToFile = true;
                // The shared name is relative to DirBase's full path, and getRelativeName strips
                // the same prefix, so the two stay inverse.
                this.File = GetDirBaseFullPath() + ICVApfwLogManager.PSyncLogFileName;
                return;
            }
            // Otherwise a fresh, unused name is generated, which also sets m_now.
            this.File = getLogFilePathName();
        }

        protected override void PreAppend()
        {
            // 子プロセスのプロセス同期ログは親プロセスの通知で切り替える
            if (IsProcessSync && !string.IsNullOrEmpty(ICVApfwLogManager.PSyncLogFileName) && ICVApfwLogManager.PSyncLogFileName != getRelativeName(this.File))
            {
                // This process's file no longer matches the shared name, so it neither rolls nor
                // publishes here and keeps writing to its current file.
                return;
            }

            DateTime now = DateTimeStrategy.Now;
            // Count is the number of bytes written through this file's counting writer, not the
            // file's size on disk, so content from other processes or from before an append is not
            // included. A limit of 0 skips the size check.
            bool isOverSize = 0 < LogFileLimitSizeValue && ((CountingQuietTextWriter)this.QuietWriter).Count >= LogFileLimitSizeValue;
            // Example: with a 10 MB limit and 4 MB written on the same day, no roll; after the
            // date changes or at 10 MB, the file rolls.
            if (now.Date == m_now.Date && !isOverSize)
            {
                return;
            }

            base.CloseFile();
            LogLog.Debug(declaringType, "rolling over [" + this.File + "]");
            // getLogFilePathName also resets m_now, so the next date check compares against the
            // new file's day.
            this.File = getLogFilePathName();
            // false opens a new file without appending; the name was just checked to be unused.
            base.SafeOpenFile(this.File, false);

            if (IsProcessSync)
            {
                // 新しいファイル名を子プロセスへ通知する
                ICVApfwLogManager.PSyncLogFileName = getRelativeName(this.File);
                // The shared name is set first, so this process's own next PreAppend matches its
                // new file and it keeps rolling normally.
                ICVApfwLogManager.ByCallOnRollingLogFileNameChanged(ICVApfwLogManager.PSyncLogFileName);
            }
        }

        protected override void PostAppend()
        {
        }

        protected override void OpenFileWarn(string fileName)
        {
            LogLog.Warn(declaringType, "ICVDateFolderRollingFileAppender: Append is False but OutputFile [" + fileName + "] already exists.");
        }

        /// <summary>
        /// 日付フォルダ内に、存在しない新しいファイル名を作る
        /// </summary>
        private string getLogFilePathName()
        {
            // The folder and later date checks use this captured time, but the file body reads the
            // clock again on every try, so a retry waits for a later, unused millisecond.
            m_now = DateTimeStrategy.Now;
            string dir = Path.Combine(GetDirBaseFullPath(), m_now.ToString(DateFolderFormat, DateTimeFormatInfo.InvariantInfo));
            // Runs under the appender's security context, which the base ActivateOptions sets
            // before PreActivateOptions calls this.
            using (SecurityContext.Impersonate(this))
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                string fileName;
                do
                {
                    // Name parts are joined with no separator, so any separator must be part of
                    // FilePrefix or FileAppID.
                    fileName = Path.Combine(dir, this.FilePrefix + this.FileAppID + DateTimeStrategy.Now.ToString(FileBodyFormat, DateTimeFormatInfo.InvariantInfo) + this.FileSuffix);
                }
                while (System.IO.File.Exists(fileName));
                return fileName;
            }
        }

        private string getRelativeName(string file)
        {
            // Requires file to lie under DirBase's full path; the result is the rest of the path
            // after that prefix.
            return file.Substring(GetDirBaseFullPath().Length);
        }
    }
}
