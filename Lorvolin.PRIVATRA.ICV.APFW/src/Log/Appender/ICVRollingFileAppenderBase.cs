/*
 * Base for log4net file appenders whose output file is chosen by a subclass. ActivateOptions makes
 * sure a security context exists, lets the subclass set File in PreActivateOptions, and then has
 * FileAppender open it. Every Append runs PreAppend before writing and PostAppend after, so the
 * subclass can switch files. The writer is replaced with a byte-counting one for size checks, and
 * string properties let XML configuration set the size limits.
 */
using System;
using System.Globalization;
using System.IO;
using log4net.Appender;
using log4net.Core;
using log4net.Util;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log.Appender
{
    /// <summary>
    /// ICV ローリングファイルアペンダーの基底クラス。
    /// 出力ファイル名(DirBase\FilePrefix + FileAppID + 日時 + FileSuffix)は派生クラスがPreActivateOptionsで決め、
    /// 出力ごとのローリング判定はPreAppendで行う。
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public abstract class ICVRollingFileAppenderBase : FileAppender
    {
        /// <summary>
        /// 最後にファイル名を作成した時刻
        /// </summary>
        protected DateTime m_now;

        /// <summary>
        /// ログファイル1つの上限サイズ(バイト、0以下は無制限)
        /// </summary>
        public long LogFileLimitSizeValue;

        /// <summary>
        /// ログ出力先フォルダの上限サイズ(バイト、0以下は無制限)
        /// </summary>
        public long OutputDirLimitSizeValue;

        /// <summary>
        /// ファイル名の時刻の取得方法(既定はローカル時刻)
        /// </summary>
        public IDateTime DateTimeStrategy = new LocalDateTime();

        /// <summary>
        /// ログ出力先フォルダ(相対パスはアプリケーションフォルダ基準)
        /// </summary>
        public string DirBase { get; set; }

        /// <summary>
        /// ファイル名のアプリケーションID部分
        /// </summary>
        public string FileAppID { get; set; }

        /// <summary>
        /// ファイル名の先頭
        /// </summary>
        public string FilePrefix { get; set; }

        /// <summary>
        /// ファイル名の末尾(拡張子)
        /// </summary>
        public string FileSuffix { get; set; }

        /// <summary>
        /// 解析用ログを残すか否か(trueならForAnalyzeDays日以内のファイルは削除しない)
        /// </summary>
        public bool IsForAnalyze { get; set; }

        /// <summary>
        /// 解析用ログを残す日数
        /// </summary>
        public int ForAnalyzeDays { get; set; }

        /// <summary>
        /// ログファイル1つの上限サイズ(XML)
        /// </summary>
        public string LogFileLimitSize
        {
            // Invariant culture makes the value read back the same under any locale.
            get { return LogFileLimitSizeValue.ToString(NumberFormatInfo.InvariantInfo); }
            // ToFileSize accepts KB, MB and GB suffixes, so "10MB" becomes 10485760. An unparsable
            // value keeps the current value as the default.
            set { LogFileLimitSizeValue = OptionConverter.ToFileSize(value, LogFileLimitSizeValue); }
        }

        /// <summary>
        /// ログ出力先フォルダの上限サイズ(XML)
        /// </summary>
        public string OutputDirLimitSize
        {
            get { return OutputDirLimitSizeValue.ToString(NumberFormatInfo.InvariantInfo); }
            // Parsed the same way as LogFileLimitSize.
            set { OutputDirLimitSizeValue = OptionConverter.ToFileSize(value, OutputDirLimitSizeValue); }
        }

        protected ICVRollingFileAppenderBase()
        {
            // The default "." is resolved by ConvertToFullPath, so it means the application folder
            // itself.
            DirBase = ".";
            FileAppID = string.Empty;
            FilePrefix = string.Empty;
            FileSuffix = ".log";
        }

        /// <summary>
        /// ログ出力先フォルダのフルパス
        /// </summary>
        public string GetDirBaseFullPath()
        {
            return ConvertToFullPath(this.DirBase);
        }

        public override void ActivateOptions()
        {
            // Must be set before PreActivateOptions, because subclasses create folders under this
            // context while choosing File.
            if (this.SecurityContext == null)
            {
                this.SecurityContext = SecurityContextProvider.DefaultProvider.CreateSecurityContext(this);
            }
            // Order matters: File must be chosen before base.ActivateOptions opens it.
            PreActivateOptions();
            base.ActivateOptions();
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            // Runs before the event is written, so a switch made in PreAppend already applies to
            // this event.
            PreAppend();
            base.Append(loggingEvent);
            PostAppend();
        }

        protected override void Append(LoggingEvent[] loggingEvents)
        {
            // A whole batch goes to one file, because rolling is checked once per batch, not per
            // event.
            PreAppend();
            base.Append(loggingEvents);
            PostAppend();
        }

        protected override void OpenFile(string fileName, bool append)
        {
            if (!append && System.IO.File.Exists(fileName))
            {
                // Only warns. The file is still opened, and without append its existing content is
                // replaced.
                OpenFileWarn(fileName);
            }
            base.OpenFile(fileName, append);
        }

        /// <summary>
        /// 書き込んだバイト数を数えるライターにする(PreAppendのサイズ判定用)
        /// </summary>
        protected override void SetQWForFiles(TextWriter writer)
        {
            // Each newly opened file gets a new writer, so its byte count starts at zero.
            this.QuietWriter = new CountingQuietTextWriter(writer, this.ErrorHandler);
        }

        /// <summary>出力ファイルを決める(ActivateOptionsの前)</summary>
        protected abstract void PreActivateOptions();

        /// <summary>出力の前(ローリング判定)</summary>
        protected abstract void PreAppend();

        /// <summary>出力の後</summary>
        protected abstract void PostAppend();

        /// <summary>追記しない設定で既存ファイルを開くときの警告</summary>
        protected abstract void OpenFileWarn(string fileName);
    }
}
