/*
 * Writes log events into a new timestamp-named file on each roll within a single output folder,
 * and prunes older closed files to keep that folder under a file count and a byte size.
 * PreActivateOptions and the rolling step both get the next path from getLogFileDir and
 * getLogFilePathName, which also record the naming time in m_now. When the open file reaches
 * LogFileLimitSizeValue bytes it is closed, renamed with a trailing "E" to mark it closed, and a
 * new file is opened. Cleanup looks only at files that carry that mark and deletes from the front
 * of their sorted list. When IsForAnalyze is set, it spares files that are still inside the
 * ForAnalyzeDays window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;

using log4net;
using log4net.Appender;
using Lorvolin.PRIVATRA.ICV.APFW.Util.SortUtil;
using System.Diagnostics;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using log4net.Util;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log.Appender
{
    /// <summary>
    /// From Text style Rolling by date style Appender.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ICVDateFileRollingFileAppender : ICVRollingFileAppenderBase
    {
        /// <summary>
        /// Passed to LogLog as the source type of this appender's internal diagnostic messages.
        /// </summary>
        private static readonly System.Type declaringType = typeof(
            ICVDateFileRollingFileAppender);

        /// <summary>
        /// クローズ済みログファイルの拡張子末尾文字列
        /// </summary>
        private const string FileClosedSuffix = "E";

        /// <summary>
        /// ログ出力先フォルダのトータルファイル数
        /// </summary>
        public int OutputDirTotalFilesValue { get; set; }
        /// <summary>
        /// ログ出力先フォルダのトータルファイル数(XML)
        /// </summary>
        public string OutputDirTotalFiles
        {
            get
            {
                // Formats with the invariant culture, so the text value does not depend on the
                // process locale.
                return OutputDirTotalFilesValue.ToString(NumberFormatInfo.InvariantInfo);
            }

            set
            {
                int totalFiles = 0;
                // Text that cannot be parsed, or a negative number, keeps the current count. With
                // the default 10000, setting "abc" or "-5" leaves 10000. "0" is accepted and turns
                // off the count limit in PreAppend and DeleteOldLog.
                if (!int.TryParse(value, out totalFiles) || totalFiles < 0) { totalFiles = OutputDirTotalFilesValue; }
                OutputDirTotalFilesValue = totalFiles;
            }
        }

        /// <summary>
        /// ログファイル本体部の出力書式文字列
        /// </summary>
        private string FileBodyFormat { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ICVDateFileRollingFileAppender() : base()
        {
            LogFileLimitSizeValue = 0L; // 無制限
            OutputDirLimitSizeValue = 1000000000L; // 単位：バイト
            OutputDirTotalFilesValue = 10000; // 最大ファイル数
            // Names carry millisecond precision, for example 20130221-093015123; the date part
            // right after the prefix is what IsOverAnalyzeDays parses.
            FileBodyFormat = "yyyyMMdd-HHmmssfff";
        }

        /// <summary>
        /// Emits a log4net internal warning that names the file, for the case where appending is
        /// off but the file already exists.
        /// </summary>
        protected override void OpenFileWarn(string fileName)
        {
            LogLog.Warn(declaringType, "ICVDateFileRollingFileAppender: INTERNAL WARN. Append is False but OutputFile [" + fileName + "] already exists.");
        }

        /// <summary>
        /// Creates the output folder if needed and assigns File a timestamped path that did not
        /// exist when checked, so activation starts a new file rather than reopening an earlier
        /// one.
        /// </summary>
        protected override void PreActivateOptions()
        {
            // フルパスを取得
            string baseDir = getLogFileDir();

            this.File = getLogFilePathName(baseDir);
        }

        /// <summary>
        /// Does two separate jobs in order. First it prunes closed files if either folder limit is
        /// exceeded. Then it rolls the current file once its written byte count reaches
        /// LogFileLimitSizeValue. The folder is listed and sized every time this method runs.
        /// </summary>
        protected override void PreAppend()
        {

            // 出力先フォルダに設定したファイルサイズ、ファイル数の上限に達していたら古いファイルを削除する。
            if (0 < OutputDirLimitSizeValue || 0 < OutputDirTotalFilesValue)
            {

                // The size covers every file in the folder and its subfolders, up to the early
                // stop in GetDirectorySize, including the open file. The count below covers closed
                // files only.
                string baseDir = ConvertToFullPath(this.DirBase);

                // サイズ
                long folderSize = GetDirectorySize(new DirectoryInfo(baseDir), OutputDirLimitSizeValue);

                // 対象ファイルの取得
                string findPtn = "*" + this.FileSuffix + FileClosedSuffix;
                // Only top-level names ending in FileSuffix followed by the closed marker are
                // counted or can be deleted, so the open file, which ends in FileSuffix alone, is
                // not in this list.
                string [] searchFileList = Directory.GetFiles(baseDir, findPtn, SearchOption.TopDirectoryOnly);

                // Cleanup starts when the folder exceeds the byte limit, or when closed files
                // reach the count limit; the count test uses <=, so with the default 10000 it
                // fires at exactly 10000. A limit of zero can still satisfy its half of this test,
                // but DeleteOldLog's loops skip any limit of zero.
                if (OutputDirLimitSizeValue < folderSize || OutputDirTotalFilesValue <= searchFileList.Length)
                {
                    DeleteOldLog(baseDir, searchFileList, OutputDirTotalFilesValue, OutputDirLimitSizeValue);
                }

            }

            // 単体ファイルサイズを超えた場合、ログローリング（ファイル切り替え）
            if (0 < LogFileLimitSizeValue && ((CountingQuietTextWriter)this.QuietWriter).Count >= LogFileLimitSizeValue)
            {
                // ファイルを閉じる
                base.CloseFile();

                // ファイル名を 「.logE」に変更して閉じたことを示す
                RenameFile(this.File);

                // ローリングする旨をログに出力する
                LogLog.Debug(declaringType, "rolling over writer.count [" + ((CountingQuietTextWriter)this.QuietWriter).Count.ToString() + "]");

                // ファイル名を動的生成
                string logDir = getLogFileDir();
                // The writer was closed before the rename so the move is not tried on a file this
                // appender still holds open. The new name is generated after the rename, and the
                // file is then opened with append false. Generating it also advances m_now, which
                // moves the reference date IsOverAnalyzeDays compares against.
                this.File = getLogFilePathName(logDir);

                // ログファイルオープン
                base.SafeOpenFile(this.File, false);
            }
        }

        protected override void PostAppend()
        {
            // 何もしない
        }

        /// <summary>
        /// 出力先ディクレトリを返す。
        /// （存在しなければ作成する）
        /// </summary>
        private string getLogFileDir()
        {
            // フルパスを取得
            string logDir = ConvertToFullPath(this.DirBase);

            // 出力先がなければ作成
            using (SecurityContext.Impersonate(this))
            {
                // CreateDirectory also creates missing parent folders, so a nested DirBase works
                // on first use.
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }
            }

            return logDir;

        }

        /// <summary>
        /// 次に使うログファイル名を動的生成する
        /// </summary>
        private string getLogFilePathName(string aDirPath)
        {

            // 次に出力するファイル名を生成する。
            m_now = DateTimeStrategy.Now;
            // Example: at 2013-02-21 09:30:15.123 the postfix is 20130221-093015123. The invariant
            // culture keeps the digits fixed, so names with the same prefix and app ID all have
            // the same width.
            string postfix = m_now.ToString(FileBodyFormat, DateTimeFormatInfo.InvariantInfo);
            // The layout is FilePrefix + FileAppID + postfix + FileSuffix. IsOverAnalyzeDays
            // depends on it when it reads the date at offset (FilePrefix + FileAppID).Length.
            string logFileName = System.IO.Path.Combine(aDirPath, this.FilePrefix + this.FileAppID + postfix + this.FileSuffix);

            // 同名のログファイルが既に存在する場合は
            // 存在しない名前になるまで時刻を取り直して生成する。

            using (SecurityContext.Impersonate(this))
            {
                // If the name is taken, for example by a second roll within the same millisecond,
                // the clock is read again until the timestamp differs. m_now ends up holding the
                // time of the name actually returned.
                while (System.IO.File.Exists(logFileName))
                {
                    m_now = DateTimeStrategy.Now;
                    postfix = m_now.ToString(FileBodyFormat, DateTimeFormatInfo.InvariantInfo);
                    logFileName = System.IO.Path.Combine(aDirPath, this.FilePrefix + this.FileAppID + postfix + this.FileSuffix);
                }
            }

            return logFileName;
        }

        /// <summary>
        /// 古いログファイルから削除する。
        /// </summary>
        /// <param name="rootDir">ログ出力先フォルダ</param>
        /// <param name="fileList">削除対象ファイル一覧</param>
        /// <param name="filesNumMax">最大ファイル数</param>
        /// <param name="dirSizeMax">最大フォルダサイズ</param>
        private void DeleteOldLog(string rootDir, string[] fileList, int filesNumMax, long dirSizeMax)
        {
            // allows log files auto delete
            Array.Sort(fileList, new StrAscComparer());
            // Both loops treat index 0 as the oldest file, because same-prefix names differ only
            // in their fixed-width timestamp and so sort into time order as strings. Working on a
            // list copy lets entries be removed as they are deleted.
            List<string> deleteFileList = new List<string>(fileList);
            // Deletes until fewer than filesNumMax closed files remain. Example: filesNumMax 3
            // with 5 closed files deletes the first 3 and keeps 2. A file that fails to delete is
            // still dropped from the list.
            while (0 < filesNumMax && filesNumMax <= deleteFileList.Count)
            {
                // 解析用ログを残す場合は残すと設定した日数以下のファイルは削除しない
                if (IsForAnalyze && !IsOverAnalyzeDays(deleteFileList[0]))
                {
                    // The list runs oldest first, so once one file is inside the retention window
                    // the later ones are no older, and stopping here spares all of them.
                    break;
                }
                DeleteFile(deleteFileList[0]);
                deleteFileList.RemoveAt(0);
            }

            DirectoryInfo rootDirInfo = new DirectoryInfo(rootDir);
            // The folder size is recomputed after each deletion, with the same early stop, until
            // it is at or below dirSizeMax. Files removed by the count loop are already gone from
            // the list.
            while (0 < dirSizeMax && (dirSizeMax < GetDirectorySize(rootDirInfo, dirSizeMax)))
            {
                // Stops on an empty list even while the folder is still too large, for example
                // when the size comes from the open file, subfolders or files that do not match
                // the closed pattern.
                if (0 >= deleteFileList.Count || (IsForAnalyze && !IsOverAnalyzeDays(deleteFileList[0])))
                {
                    break;
                }
                DeleteFile(deleteFileList[0]);
                deleteFileList.RemoveAt(0);
            }

        }

        /// <summary>
        /// 解析用ログ用に設定したファイルサイズ/ファイル数判定時に
        /// 独自ログがある場合にはこれを残す。
        /// </summary>
        /// <param name="fileName">判定するファイル名</param>
        /// <returns>保持日数を超えていればtrue</returns>
        private bool IsOverAnalyzeDays(string fileName)
        {
            try
            {
                // prefix文字数(APFWLog_-97250-など)
                int prefixLen = (this.FilePrefix + this.FileAppID).Length;
                // prefix直後の"20130221"を抜いて日付を出す
                string[] items = Path.GetFileName(fileName).Split(new char[] { '-' });
                // Reads yyyy, MM and dd directly after prefix and app ID. Example: if prefix plus
                // app ID is 15 characters long, characters 15-18, 19-20 and 21-22 give the year,
                // month and day. The closed marker sits at the end of the name and does not shift
                // these offsets.
                DateTime target = new DateTime(
                                            Int32.Parse(Path.GetFileName(fileName).Substring(prefixLen + 0, 4)),
                                            Int32.Parse(Path.GetFileName(fileName).Substring(prefixLen + 4, 2)),
                                            Int32.Parse(Path.GetFileName(fileName).Substring(prefixLen + 6, 2)));
                // Age is counted in days from the date of m_now, which is the time the latest file
                // name was generated, not the time of this check. Example: m_now on 2013-02-25 and
                // a file dated 2013-02-21 gives 4, so the file is kept with ForAnalyzeDays 7 but
                // may be deleted with 3.
                if ((m_now.Date - target).TotalDays <= this.ForAnalyzeDays)
                {
                    return false;
                }
            }
            catch
            {
                // 判定失敗時はどちらでもよい。
            }

            // Reached when the file is older than the window, or when its name cannot be parsed
            // (too short, not digits, not a valid date). An unparsable name therefore counts as
            // deletable.
            return true;
        }

        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="delFile">削除するファイル</param>
        private void DeleteFile(string delFile)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(delFile);
                // A file that is already gone counts as done; the caller drops it from its list
                // either way.
                if (!fileInfo.Exists)
                {
                    return;
                }

                //  ReadOnly属性がついていれば属性を解除
                if ((int)FileAttributes.ReadOnly == ((int)fileInfo.Attributes & (int)FileAttributes.ReadOnly))
                {
                    // FileInfo.Delete refuses read-only files, so the attributes are reset first.
                    // Setting Normal replaces every attribute, not only ReadOnly.
                    fileInfo.Attributes = FileAttributes.Normal;
                }

                fileInfo.Delete();

                // Finally Log
                LogLog.Debug(declaringType, "Deleted log file [" + delFile + "]");
            }
            catch (Exception ex)
            {
                // Failures go only to log4net's internal debug output. The exception never reaches
                // DeleteOldLog, which still drops the entry and moves on.
                LogLog.Debug(declaringType, "Exception while deleting [" + delFile + "]", ex);
            }
        }

        /// <summary>
        /// ファイル名を変更
        /// </summary>
        /// <param name="baseFile">変更するファイル</param>
        private void RenameFile(string baseFile)
        {
            try
            {
                // The closed marker is appended after the configured FileSuffix, so cleanup finds
                // these files whatever FileSuffix is.
                System.IO.File.Move(baseFile, baseFile + FileClosedSuffix);
            }
            catch (Exception ex)
            {
                // On failure the file keeps its name without the closed marker, so the cleanup
                // pattern in PreAppend does not match it.
                LogLog.Debug(declaringType, "Exception while rename [" + baseFile + "]", ex);
            }
        }

        /// <summary>
        /// 指定ディレクトリのファイル総容量を取得
        /// ※指定したサイズ以上になったら計算を中断（激重対策）
        /// </summary>
        /// <param name="dirInfo">対象ディレクトリ</param>
        /// <param name="limit">計算を中断するサイズ</param>
        /// <returns>ファイル総容量</returns>
        private long GetDirectorySize(DirectoryInfo dirInfo, long limit)
        {
            long dirSize = 0;

            // ディレクトリ直下のファイル総容量を決定
            FileInfo[] files = dirInfo.GetFiles();
            foreach (FileInfo f in files)
            {
                dirSize += f.Length;
                // Stops adding once the total passes limit, so beyond that point the result is
                // only a lower bound. Example: with limit 100 and files of 60, 50 and 40 bytes it
                // returns 110 without reading the third.
                if (0 < limit && limit < dirSize) { break; }
            }

            // 指定したファイルサイズ以下の場合、配下フォルダを探索
            if (0 < limit && dirSize < limit)
            {
                // Subfolders are visited only when limit is positive and the top-level total is
                // still below it. With limit 0, only the folder's own files are summed.
                DirectoryInfo[] dirs = dirInfo.GetDirectories();
                foreach (DirectoryInfo d in dirs)
                {
                    // Each recursive call gets the full limit rather than what is left, and the
                    // check after it stops at the first subfolder that pushes the total past
                    // limit.
                    dirSize += GetDirectorySize(d, limit);
                    if (0 < limit && limit < dirSize) { break; }
                }
            }

            return dirSize;
        }

        /// <summary>
        /// 次回のファイルチェック年月日を算出する。
        /// </summary>
        /// <param name="currentDateTime">基準日時</param>
        /// <returns>翌日の0時</returns>
        private DateTime NextCheckDate(DateTime currentDateTime)
        {
            DateTime next = currentDateTime;

            // ms,ss,mi,hhにゼロを入れる
            next = next.AddMilliseconds(-next.Millisecond);
            next = next.AddSeconds(-next.Second);
            next = next.AddMinutes(-next.Minute);
            // Subtracting each part brings the time to midnight of the same day. Example:
            // 2013-02-21 09:30:15.123 becomes 2013-02-21 00:00:00.000, and then 2013-02-22
            // 00:00:00.000 after the next step.
            next = next.AddHours(-next.Hour);

            // 次の日付(+1d)を設定する。
            next = next.AddDays(1);

            return next;
        }
    }
}
