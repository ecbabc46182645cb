/*
 * Reads integer settings from the upload configuration and builds configuration and install paths
 * from the running executable's location. It also copies, moves, sizes and searches files and
 * folders, reporting outcomes as BesErrorID values and through BesOutputLog. The copy and move
 * methods share one sequence: validate the arguments, create the destination folder, then either
 * move within the same root or stream the bytes. On failure they delete the partial destination,
 * and in every case they afterwards remove folders that were left with no files. CopyFolder drives
 * CopyFile once per file, while GetFolderSize and GetMinMaxFile recurse through subfolders and
 * call LoginDrive for each folder; LoginDrive serializes logins on a shared lock.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using Lorvolin.PRIVATRA.ICV.BES.Local;
    using Lorvolin.PRIVATRA.ICV.Utility;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml;

    internal partial class BesUtil
    {
        /// <summary>
        /// Passes straight through to readUploadConfigIntValue with no range check, so the caller
        /// gets false and val = -1 when the value is missing, not numeric or outside the int range.
        /// </summary>
        public static bool ReadDataArchiverParamIntValue(string key, out int val)
        {
            return readUploadConfigIntValue("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.DataArchiver", key, out val);
        }

        /// <summary>
        /// Returns the configured value when it parses and lies within 0 to 0x15f90 (90000)
        /// inclusive; otherwise it returns 10.
        /// </summary>
        public static int GetBEScanIntervalThreshold()
        {
            int threshold = 10;
            // The out argument replaces the initial 10, and readUploadConfigIntValue sets it to -1
            // on failure, so the default has to be restored on every path.
            if (readUploadConfigIntValue("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload", "BEScanIntervalThreshold", out threshold))
            {
                // Out-of-range values fall back to the default rather than being clamped: 100000
                // or -1 both yield 10.
                if ((threshold < 0) || 0x15f90 < threshold)
                {
                    threshold = 10;
                }
                return threshold;
            }
            threshold = 10;
            return threshold;
        }

        /// <summary>
        /// Same pattern as GetBEScanIntervalThreshold, with a default of 300 and an accepted range
        /// of 0 to 0xa8c0 (43200) inclusive.
        /// </summary>
        public static int GetPeriodIntervalThreshold()
        {
            int threshold = 300;
            if (readUploadConfigIntValue("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload", "PeriodIntervalThreshold", out threshold))
            {
                // Example: a configured 50000 is above 43200, so the method returns 300, while
                // 43200 itself is kept.
                if ((threshold < 0) || 0xa8c0 < threshold)
                {
                    threshold = 300;
                }
                return threshold;
            }
            threshold = 300;
            return threshold;
        }

        /// <summary>
        /// 同時アップロード可能な端末台数の取得
        /// </summary>
        /// <returns></returns>
        public static int GetConnectionTerminalLimit()
        {
            // Zero is both the fallback for a missing or unparsable value and the result for any
            // negative value; there is no upper bound.
            int terminalLimit = 0;
            if (readUploadConfigIntValue("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload", "ConnectionTerminalLimit", out terminalLimit))
            {
                // Negative values are clamped to 0 rather than replaced by a separate default, so
                // -5 and a missing key both return 0.
                if ((terminalLimit < 0))
                {
                    terminalLimit = 0;
                }
                return terminalLimit;
            }
            terminalLimit = 0;
            return terminalLimit;
        }

        /// <summary>
        /// アップロード中の端末台数(-999不具合台数を含む)
        /// </summary>
        /// <returns></returns>
        public static int GetUploadTerminalLimit()
        {
            // Same rules as GetConnectionTerminalLimit, applied to the UploadTerminalLimit key:
            // negative or unreadable values give 0, and large values pass through.
            int terminalLimit = 0;
            if (readUploadConfigIntValue("Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload", "UploadTerminalLimit", out terminalLimit))
            {
                if ((terminalLimit < 0))
                {
                    terminalLimit = 0;
                }
                return terminalLimit;
            }
            terminalLimit = 0;
            return terminalLimit;
        }

        /// <summary>
        /// Parses the text as a double so that decimal values are accepted, rounds it up, and
        /// converts it only when the result fits in an int. On any failure it returns false with
        /// val left at -1.
        /// </summary>
        private static bool readUploadConfigIntValue(string section, string key, out int val)
        {
            val = -1;
            double parsedValue;
            // Parsing fails, and the method returns false, when ReadUploadConfig returns text that
            // is not a number.
            if (!double.TryParse(ReadUploadConfig(section, key), out parsedValue))
            {
                return false;
            }
            // Rounding is toward positive infinity: "12.2" becomes 13 and "-3.7" becomes -3.
            parsedValue = Math.Ceiling(parsedValue);
            // The range check runs after rounding, so a value such as 3000000000 is rejected
            // instead of overflowing in the cast below.
            if (parsedValue < -2147483648.0 || 2147483647.0 < parsedValue)
            {
                return false;
            }
            val = (int)parsedValue;
            return true;
        }

        /// <summary>
        /// 共通設定ファイル名取得関数
        /// </summary>
        /// <returns>共通設定ファイルフルパス</returns>
        public static string GetConfigFileName()
        {
            // 共通設定ファイルは自プロセスの実行ファイル名のパスに拡張子.configが付いたものを共通設定ファイルとして扱う
            string configFileName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath) + ".config";
            // The result is the executable's own path plus ".config" in the same folder, for
            // example app.exe in folder D gives D\app.exe.config.
            return Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), configFileName);
        }

        /// <summary>
        /// BES設定ファイル名取得関数
        /// </summary>
        /// <returns>BES設定ファイルフルパス</returns>
        public static string GetBESUploadConfigFileName()
        {
            string configFileName = "BES_Setting.config";
            // The file name is fixed, and the file is always looked for beside the executable, not
            // in the working directory.
            return Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), configFileName);
        }

        /// <summary>
        /// アプリケーションのパス取得関数
        /// </summary>
        /// <returns>アプリケーションのフォルダパス</returns>
        public static string GetInstallPath()
        {
            // Returns the folder holding the executable, without a trailing separator.
            return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }

        /// <summary>
        /// MP4変換サービス設定ファイル名取得関数
        /// </summary>
        /// <returns>MP4変換サービス設定ファイルフルパス</returns>
        private static string GetMP4_SettingConfigFileName()
        {
            // dir stays empty when no process with that name is running, so Path.Combine then
            // returns the bare file name, which is a relative path.
            string dir = string.Empty;
            string configFileName = "MP4ConvertService_Setting.config";

            //サービスを動かしているPCで設定ファイルを取得する
            foreach (var p in System.Diagnostics.Process.GetProcessesByName("MP4ConvertService"))
                {
                     // When several matching processes exist, each iteration overwrites dir, so
                     // the last process enumerated decides the folder.
                     dir = Path.GetDirectoryName(p.MainModule.FileName);
                }
            return Path.Combine(dir, configFileName);
        }

        #region " File"

        /// <summary>
        /// ファイルコピー関数(※汎用関数の為、データベース等のログで使用しない事。障害ログと動作ログのみ)
        /// </summary>
        /// <param name="src">コピー元ファイルフルパス</param>
        /// <param name="dest">コピー先ファイルフルパス</param>
        /// <param name="overwrite">上書き可否(true:コピー先ファイル名の上書き可能でコピー,false:上書き不可(同名が有ればエラー))</param>
        /// <param name="move">移動(true:移動する(ドライブが一緒なら切り取りに変更))</param>
        /// <param name="stop">コピー中断用(同じ変数のアドレス渡し必須)</param>
        /// <param name="status">コピー状況取得用変数(同じ変数のアドレス渡し可/不可)</param>
        /// <returns>事由ファイルコピー状態ID</returns>
        private static BesErrorID CopyFile(string src, string dest, bool overwrite, bool move, ref bool stop, ref double status)
        {
            // Progress is reset first so that a caller polling status sees 0 even when validation
            // fails.
            status = 0d;
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                BesOutputLog.OutputError("InvalidParam:FileCopy");
                return BesErrorID.ErrorGenericParam;
            }
            if (!File.Exists(src))
            {
                BesOutputLog.OutputError("Not find src:FileCopy");
                return BesErrorID.ErrorFileStandby;
            }
            // This check runs before the same-path test below, so src equal to dest with overwrite
            // false returns ErrorFileCopyExists, not success.
            if (!overwrite && File.Exists(dest))
            {
                BesOutputLog.OutputError("Exists dest file :FileCopy");
                return BesErrorID.ErrorFileCopyExists;
            }
            // Comparison ignores case, so paths differing only in letter case are treated as the
            // same file and nothing is touched.
            if (string.Compare(src, dest, true) == 0)
            {
                return BesErrorID.ErrorSuccess;
            }
            string folder = null;
            BesErrorID errID = BesErrorID.ErrorSuccess;
            bool isCreate = false;
            // Copies in blocks of 0xc800 (51200) bytes; a 102400-byte file therefore takes two
            // reads, and status reads 50 and then 100.
            byte[] buffer = new byte[0xc800];
            long bytesCopied = 0L;
            int bytesRead = 0;
            FileStream input = null;
            FileStream output = null;
            // Counts blocks since the last pause: it climbs from 0 to 11, and the next block
            // sleeps and resets it, so a 1 ms pause follows every twelfth block.
            int blocksSinceSleep = 0;
            try
            {
                folder = Path.GetDirectoryName(dest);
                // GetDirectoryName returns null or empty for a root path, which is reported as
                // ErrorFileCreate through the catch block.
                if (string.IsNullOrEmpty(folder))
                {
                    errID = BesErrorID.ErrorFileCreate;
                    throw new Exception("Not dest folder :FileCopy");
                }
                // isCreate records that this call made the folder, so the finally block removes
                // only folders it created itself.
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                    isCreate = true;
                }
                // The existing destination is deleted up front; overwrite has already been
                // checked, so reaching here means replacing it is allowed.
                if (File.Exists(dest))
                {
                    File.Delete(dest);
                }
                // A move is a rename only when both paths have the same root, compared without
                // case; across roots the bytes are copied and the source is deleted afterwards.
                if (move && (string.Compare(Path.GetPathRoot(src), Path.GetPathRoot(dest), true) == 0))
                {
                    File.Move(src, dest);
                    status = 100d;
                }
                else
                {
                    input = File.Open(src, FileMode.Open, FileAccess.Read);
                    output = File.Open(dest, FileMode.Create, FileAccess.Write);
                    // stop is tested before each block, so a cancel takes effect within one block.
                    // A zero-length source skips the loop and produces an empty destination with
                    // status 100.
                    while (!stop && (bytesCopied < input.Length))
                    {
                        bytesRead = input.Read(buffer, 0, 0xc800);
                        // A zero-byte read before input.Length is reached means the source ended
                        // early, reported as ErrorFileRead.
                        if (bytesRead == 0)
                        {
                            errID = BesErrorID.ErrorFileRead;
                            throw new Exception("ReadError:CopyFile");
                        }
                        output.Write(buffer, 0, bytesRead);
                        bytesCopied += bytesRead;
                        // Progress is a percentage of the source length, e.g. 51200 of 204800
                        // bytes gives 25.
                        status = (((double)bytesCopied) / ((double)input.Length)) * 100d;
                        if (blocksSinceSleep > 10)
                        {
                            Thread.Sleep(1);
                            blocksSinceSleep = 0;
                        }
                        else
                        {
                            blocksSinceSleep++;
                        }
                    }
                    // A cancel goes through the catch block like any error, so the partial
                    // destination is deleted and ErrorGenericCancel is returned.
                    if (stop)
                    {
                        errID = BesErrorID.ErrorGenericCancel;
                        throw new Exception("UserCancel:CopyFile");
                    }
                    status = 100d;
                    // Both streams are closed before the source is deleted, because an open read
                    // handle on src would make that deletion fail.
                    if (input != null)
                    {
                        input.Dispose();
                        input = null;
                    }
                    if (output != null)
                    {
                        output.Dispose();
                        output = null;
                    }
                    // If the source cannot be deleted after a copy-based move, the catch block
                    // deletes the new destination, leaving only the source in place.
                    if (move && !BesErrorUtl.IsSuccess(DeleteFile(src, true)))
                    {
                        throw new Exception("DeleteError:CopyFile");
                    }
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", new string[] { src, dest }), true);
                }
            }
            catch (Exception exception)
            {
                // Logs the access rules of both paths, attaching the exception only to the source
                // entry.
                PermitChk.OutLog_AccessRules(src, exception);
                PermitChk.OutLog_AccessRules(dest, null);
                BesOutputLog.OutputError(exception.Message);
                // Streams are closed here, before the partial destination is deleted, so this
                // method's own handle does not block the delete; disposal errors are swallowed.
                if (input != null)
                {
                    try
                    {
                        input.Dispose();
                    }
                    catch
                    {
                    }
                    input = null;
                }
                if (output != null)
                {
                    try
                    {
                        output.Dispose();
                    }
                    catch
                    {
                    }
                    output = null;
                }
                // Any destination file present at this point is removed, including one renamed
                // there by File.Move before a later step failed.
                if (File.Exists(dest))
                {
                    DeleteFile(dest, true);
                }
                // Failures that did not set a specific code, such as I/O exceptions from the
                // framework, are reported as ErrorFileWrite.
                if (BesErrorID.ErrorSuccess == errID)
                {
                    errID = BesErrorID.ErrorFileWrite;
                }
                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotMoveCopyFile", new string[] { src, dest }), exception.Message }), false);
            }
            finally
            {
                // The streams are already null after the success path or the catch, so this is a
                // last safeguard for exceptions raised outside those paths.
                if (input != null)
                {
                    try
                    {
                        input.Dispose();
                    }
                    catch
                    {
                    }
                    input = null;
                }
                if (output != null)
                {
                    try
                    {
                        output.Dispose();
                    }
                    catch
                    {
                    }
                    output = null;
                }
                try
                {
                    // Directory.GetFiles counts only files, so a created folder that holds only
                    // subfolders passes the test, but Directory.Delete then throws and the error
                    // is swallowed.
                    if ((!string.IsNullOrEmpty(folder) && isCreate) && (Directory.Exists(folder) && (Directory.GetFiles(folder).Length == 0)))
                    {
                        Directory.Delete(folder);
                    }
                }
                catch
                {
                }
                try
                {
                    string path = Path.GetDirectoryName(src);
                    // This runs for copies as well as moves; after a copy the source file still
                    // exists, so in practice the source folder goes only once a move has emptied
                    // it.
                    if ((!string.IsNullOrEmpty(path) && Directory.Exists(path)) && (Directory.GetFiles(path).Length == 0))
                    {
                        Directory.Delete(path);
                    }
                }
                catch
                {
                }
            }
            // errID stays ErrorSuccess on every successful path, including the same-path early
            // exit, which returns before any file access.
            return errID;
        }

        /// <summary>
        /// ファイルコピー関数(※汎用関数の為、データベース等のログで使用しない事。障害ログと動作ログのみ)
        /// </summary>
        /// <param name="src">コピー元ファイルフルパス</param>
        /// <param name="dest">コピー先ファイルフルパス</param>
        /// <param name="overwrite">上書き可否(true:コピー先ファイル名の上書き可能でコピー,false:上書き不可(同名が有ればエラー))</param>
        /// <param name="move">移動(true:移動する(ドライブが一緒なら切り取りに変更))</param>
        /// <param name="status">コピー状況取得用変数(同じ変数のアドレス渡し可/不可)</param>
        /// <returns>事由ファイルコピー状態ID</returns>
        private static BesErrorID CopyFileNoCancel(string src, string dest, bool overwrite, bool move, ref double status)
        {
            // Shares CopyFile's validation and cleanup but cannot be cancelled. Its copy strategy,
            // block size and pauses come from class-level values loaded on first use.
            status = 0d;
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                BesOutputLog.OutputError("InvalidParam:FileCopy");
                return BesErrorID.ErrorGenericParam;
            }
            if (!File.Exists(src))
            {
                BesOutputLog.OutputError("Not find src:FileCopy");
                return BesErrorID.ErrorFileStandby;
            }
            if (!overwrite && File.Exists(dest))
            {
                BesOutputLog.OutputError("Exists dest file :FileCopy");
                return BesErrorID.ErrorFileCopyExists;
            }
            if (string.Compare(src, dest, true) == 0)
            {
                return BesErrorID.ErrorSuccess;
            }
            string path = Path.GetDirectoryName(dest);
            BesErrorID success = BesErrorID.ErrorSuccess;
            bool isCreate = false;
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    success = BesErrorID.ErrorFileCreate;
                    throw new Exception("Not dest folder :FileCopy");
                }
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                    isCreate = true;
                }
                if (File.Exists(dest))
                {
                    File.Delete(dest);
                }
                // Same-root moves are renames and ignore the copy mode; only cross-root moves and
                // plain copies reach the branch below.
                if (move && (string.Compare(Path.GetPathRoot(src), Path.GetPathRoot(dest), true) == 0))
                {
                    File.Move(src, dest);

                    status = 100d;
                }
                else
                {
                    // The copy mode is read once and then kept for later calls.
                    if (!isCopy.HasValue)
                    {
                        isCopy = GetCopyMode();
                    }
                    // False selects the buffered stream copy below, and any other value uses
                    // File.Copy.
                    if (isCopy == false)
                    {
                        // Starts at 1 so that the pause comes after the specifiedNumOfSleep-th
                        // block, not after the first.
                        int specifiedIndex = 1;

                        long bytesCopied = 0L;
                        int bytesRead = 0;
                        FileStream input = null;
                        FileStream output = null;
                        try
                        {
                            // Each tuning value is fetched only while it still holds -1, so later
                            // calls reuse what the first call loaded.
                            if (-1 == bufSize)
                            {
                                bufSize = GetReadWriteBuffer();
                            }
                            if (-1 == waitTime)
                            {
                                waitTime = GetReadWriteWait();
                            }
                            if (-1 == specifiedNumOfSleep)
                            {
                                specifiedNumOfSleep = GetSpecifiedNumOfSleep();
                            }

                            byte[] buffer = new byte[bufSize];

                            input = File.Open(src, FileMode.Open, FileAccess.Read);
                            output = File.Open(dest, FileMode.Create, FileAccess.Write);

                            // With no stop flag, the loop ends only when all bytes are written or
                            // a read fails.
                            while (bytesCopied < input.Length)
                            {
                                bytesRead = input.Read(buffer, 0, bufSize);
                                if (bytesRead == 0)
                                {
                                    success = BesErrorID.ErrorFileRead;
                                    throw new Exception("ReadError:CopyFile");
                                }
                                output.Write(buffer, 0, bytesRead);
                                bytesCopied += bytesRead;
                                status = (((double)bytesCopied) / ((double)input.Length)) * 100d;

                                // 指定された数のファイルの読み出し/書き出しが終わったらメソッドを呼び出したプロセスを指定時間待機させます
                                if (0 != specifiedNumOfSleep)
                                {
                                    // Example with specifiedNumOfSleep = 3: blocks one and two
                                    // raise the index to 2 and 3, and block three sleeps for
                                    // waitTime and resets it to 1.
                                    if (specifiedIndex >= specifiedNumOfSleep)
                                    {
                                        Thread.Sleep(waitTime);
                                        specifiedIndex = 1;
                                    }
                                    else
                                    {
                                        specifiedIndex++;
                                    }
                                }
                            }

                            if (input != null)
                            {
                                input.Dispose();
                                input = null;
                            }
                            if (output != null)
                            {
                                output.Dispose();
                                output = null;
                            }
                        }
                        finally
                        {
                            if (input != null)
                            {
                                try
                                {
                                    input.Dispose();
                                }
                                catch
                                {
                                }
                                input = null;
                            }
                            if (output != null)
                            {
                                try
                                {
                                    output.Dispose();
                                }
                                catch
                                {
                                }
                                output = null;
                            }
                        }
                    }
                    else
                    {
                        // File.Copy without overwrite succeeds here because any existing
                        // destination was deleted earlier in this method.
                        File.Copy(src, dest);
                    }

                    // Progress jumps straight to 100 on the File.Copy path, since File.Copy
                    // reports no intermediate progress.
                    status = 100d;
                    // As in CopyFile, a failed source delete makes the catch block delete the new
                    // copy, so the source is what remains.
                    if (move && !BesErrorUtl.IsSuccess(DeleteFile(src, true)))
                    {
                        throw new Exception("DeleteError:CopyFile");
                    }
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", new string[] { src, dest }), true);
                }
            }
            catch (Exception exception)
            {
                PermitChk.OutLog_AccessRules(src, exception);
                PermitChk.OutLog_AccessRules(dest, null);
                BesOutputLog.OutputError(exception.Message);
                // No stream cleanup is needed here because the inner finally has already closed
                // both streams.
                if (File.Exists(dest))
                {
                    DeleteFile(dest, true);
                }
                if (BesErrorID.ErrorSuccess == success)
                {
                    success = BesErrorID.ErrorFileWrite;
                }
                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotMoveCopyFile", new string[] { src, dest }), exception.Message }), false);
            }
            finally
            {
                try
                {
                    // Removes the destination folder only if this call created it and it holds no
                    // files.
                    if ((!string.IsNullOrEmpty(path) && isCreate) && (Directory.Exists(path) && (Directory.GetFiles(path).Length == 0)))
                    {
                        Directory.Delete(path);
                    }
                }
                catch
                {
                }
                try
                {
                    string srcFolder = Path.GetDirectoryName(src);
                    if ((!string.IsNullOrEmpty(srcFolder) && Directory.Exists(srcFolder)) && (Directory.GetFiles(srcFolder).Length == 0))
                    {
                        Directory.Delete(srcFolder);
                    }
                }
                catch
                {
                }
            }
            return success;
        }

        /// <summary>
        /// ライブラリ自動追加用ファイル移動関数(※汎用関数の為、データベース等のログで使用しない事。障害ログと動作ログのみ)
        /// </summary>
        /// <param name="src">コピー元ファイルフルパス</param>
        /// <param name="dest">コピー先ファイルフルパス</param>
        /// <returns>事由ファイルコピー状態ID</returns>
        public static BesErrorID MoveFileForAutoAddToLib(string src, string dest)
        {
            // Unlike the copy methods, parameter and missing-source failures are returned without
            // writing an error log entry.
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                return BesErrorID.ErrorGenericParam;
            }
            if (!File.Exists(src))
            {
                return BesErrorID.ErrorFileStandby;
            }
            // ライブラリ自動追加用ファイルの場合はドライブが違う場合はなにもしない
            if (string.Compare(Path.GetPathRoot(src), Path.GetPathRoot(dest), true) != 0)
            {
                return BesErrorID.ErrorGenericElse;
            }
            if (string.Compare(src, dest, true) == 0)
            {
                return BesErrorID.ErrorSuccess;
            }
            string path = Path.GetDirectoryName(dest);
            BesErrorID success = BesErrorID.ErrorSuccess;
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    success = BesErrorID.ErrorFileCreate;
                    throw new Exception("Not dest folder :FileMove");
                }
                if (!Directory.Exists(path))
                {
                    // A folder created here is not removed on failure, unlike in CopyFile.
                    Directory.CreateDirectory(path);
                }
                // The destination is always cleared first, with no overwrite option, so an
                // existing file at dest is replaced.
                Lorvolin.PRIVATRA.ICV.Utility.DirFileUtil.DeleteFile(dest);
                File.Move(src, dest);

                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", new string[] { src, dest }), true);
            }
            catch (Exception exception)
            {
                PermitChk.OutLog_AccessRules(src, exception);
                PermitChk.OutLog_AccessRules(dest, null);
                // A missing destination folder keeps ErrorFileCreate, and every other exception
                // becomes ErrorFileWrite.
                if (BesErrorID.ErrorSuccess == success)
                {
                    success = BesErrorID.ErrorFileWrite;
                }
                BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotMoveCopyFile", new string[] { src, dest }), exception.Message }), false);
            }
            return success;
        }

        /// <summary>
        /// フォルダーコピー関数
        /// </summary>
        /// <param name="src">コピー元フォルダフルパス</param>
        /// <param name="dest">コピー先フォルダフルパス</param>
        /// <param name="overwrite">上書き可否(true:コピー先ファイル名の上書き可能でコピー,false:上書き不可(同名が有ればエラー))</param>
        /// <param name="move">移動(true:移動する)</param>
        /// <param name="stop">コピー中断用(同じ変数のアドレス渡しを推奨)</param>
        /// <param name="errContinue">エラー発生時実行(true:処理継続,false:処理中断)</param>
        /// <param name="status">コピー状況取得用変数(同じ変数のアドレス渡し可/不可)</param>
        /// <param name="fileCount">コピー予定件数(同じ変数のアドレス渡し可/不可)</param>
        /// <param name="endFiles">コピー完了ファイルリスト(errContinue=true時つけないと正確なファイルだけの移動が出来ない)</param>
        /// <returns>事由ファイルコピー状態ID</returns>
        private static BesErrorID CopyFolder
            (
            string src,
            string dest,
            bool overwrite,
            bool move,
            ref bool stop,
            bool errContinue,
            ref double status,
            ref int fileCount,
            ref List<string> endFiles
            )
        {
            // Holds only the result of the current file and is not kept across iterations.
            BesErrorID errID;
            status = 0d;
            // endFiles is cleared before validation, so even an early failure leaves the caller
            // with an empty list.
            if (endFiles != null)
            {
                endFiles.Clear();
            }
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                BesOutputLog.OutputError("InvalidParam:FolderCopy");
                return BesErrorID.ErrorGenericParam;
            }
            if (!Directory.Exists(src))
            {
                BesOutputLog.OutputError("Not find src:FolderCopy");
                return BesErrorID.ErrorFileStandby;
            }
            // Only files directly inside src are copied; subfolders are neither copied nor
            // counted.
            string[] files = Directory.GetFiles(src);
            string path = null;
            bool existsDir = Directory.Exists(dest);
            // fileCount is set before copying starts, so a caller watching it sees the planned
            // total at once.
            fileCount = files.Length;
            foreach (var file in files)
            {
                path = Path.Combine(dest, Path.GetFileName(file));
                // CopyFile resets status to 0 for each file, so status shows progress within the
                // current file only. After a move of the last file, CopyFile's cleanup may also
                // remove the emptied src folder.
                errID = CopyFile(file, path, overwrite, move, ref stop, ref status);
                if (BesErrorUtl.IsSuccess(errID) && (endFiles != null))
                {
                    // Locked because the list is passed by reference and may be read by another
                    // thread while copying runs.
                    lock (endFiles)
                    {
                        endFiles.Add(file);
                    }
                }
                else if ((BesErrorID.ErrorGenericCancel == errID) || (!BesErrorUtl.IsSuccess(errID) && !errContinue))
                {
                    try
                    {
                        // The destination folder is removed only if it did not exist before this
                        // call and now holds no files.
                        if ((!existsDir && Directory.Exists(dest)) && (Directory.GetFiles(dest).Length == 0))
                        {
                            Directory.Delete(dest);
                        }
                    }
                    catch (Exception exception)
                    {
                        BesOutputLog.OutputDiskEventLog(exception.Message, false);
                    }
                    return errID;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// フォルダサイズ取得(※汎用関数の為、データベース等のログで使用しない事。障害ログと動作ログのみ)
        /// </summary>
        /// <param name="path">対象フォルダパス</param>
        /// <param name="subFolder">サブフォルダ対象にするか(true:含める,false:含めない)</param>
        /// <param name="account">NASへの認証ログインアカウント(ローカルの場合はNULL)</param>
        /// <param name="passwd">NASへの認証ログインパスワード(ローカルの場合はNULL)</param>
        /// <param name="stop">取り出し中断用(同じ変数のアドレス渡し推奨)</param>
        /// <param name="size">サイズ取得用変数(同じ変数のアドレス渡し可/不可)</param>
        /// <param name="withoutList">除外フォルダのリスト</param>
        /// <returns>事由ファイルコピー状態ID</returns>
        private static BesErrorID GetFolderSize
            (
            string path,
            bool subFolder,
            string account,
            string passwd,
            ref bool stop,
            out long size,
            List<string> withoutList
            )
        {
            // Logs into the folder's drive before reading; a path starting with \\ forces a
            // reconnect in LoginDrive, and each recursive call logs in again for its subfolder.
            size = 0L;
            // NASへの認証ログイン
            BesErrorID errID = LoginDrive(path, account, passwd, true, false);
            if (!BesErrorUtl.IsSuccess(errID))
            {
                return errID;
            }
            long tmpSize = 0L;
            try
            {
                // An excluded path counts as an empty folder, so its size is 0 and the result is
                // success. A null withoutList throws here, and the catch below turns that into
                // ErrorFileRead.
                foreach (var without in withoutList)
                {
                    if (path.StartsWith(without) && path.Contains(without))
                    {
                        return BesErrorID.ErrorSuccess;
                    }
                }

                if (subFolder)
                {
                    foreach (string spath in Directory.GetDirectories(path))
                    {
                        DirectoryInfo dinfo = new DirectoryInfo(spath);
                        var exist = false;
                        foreach (var without in withoutList)
                        {
                            // Excluded subfolders are skipped but still reach the stop check
                            // below.
                            if (dinfo.FullName.StartsWith(without) && dinfo.FullName.Contains(without))
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            // Entries equal to path\. or path\.. are skipped so the recursion
                            // cannot revisit the current or parent folder.
                            if ((string.Compare(spath, Path.Combine(path, "."), true) != 0) && (string.Compare(spath, Path.Combine(path, ".."), true) != 0))
                            {
                                // 認証ログインに成功していた場合はサブディレクトリに対しても認証ログインしなおす
                                errID = GetFolderSize(spath, subFolder, account, passwd, ref stop, out tmpSize, withoutList);
                                // A failure in any subfolder aborts the whole walk, leaving size
                                // with only the amount summed so far.
                                if (!BesErrorUtl.IsSuccess(errID))
                                {
                                    BesOutputLog.OutputError("Get Folder Size > " + spath);
                                    return errID;
                                }
                                size += tmpSize;
                            }

                        }
                        if (stop)
                        {
                            return BesErrorID.ErrorGenericCancel;
                        }
                    }
                }
                
                // Files directly in path are added after any subfolders, and existence is
                // rechecked because a file may disappear after the listing.
                foreach (string filePath in Directory.GetFiles(path))
                {
                    if (File.Exists(filePath))
                    {
                        FileInfo info = new FileInfo(filePath);
                        size += info.Length;
                        info = null;
                    }
                    // stop is tested after each file and each subfolder, so a cancel returns
                    // ErrorGenericCancel with a partial size.
                    if (stop)
                    {
                        return BesErrorID.ErrorGenericCancel;
                    }
                }
            }
            catch (Exception exception)
            {
                BesOutputLog.OutputError(exception.Message);
                return BesErrorID.ErrorFileRead;
            }
            // On success this returns the login result rather than a fixed ErrorSuccess.
            return errID;
        }

        /// <summary>
        /// ファイルかフォルダの作成日時が最小か最大のものを取得(※汎用関数の為、データベース等のログで使用しない事。障害ログと動作ログのみ)
        /// </summary>
        /// <param name="path">取得対象ディレクトリ</param>
        /// <param name="regexFilter">取得対象の正規表現(NULL=無視)</param>
        /// <param name="account">NASへの認証ログインアカウント(ローカルの場合はNULL)</param>
        /// <param name="passwd">NASへの認証ログインパスワード(ローカルの場合はNULL)</param>
        /// <param name="subFolder">サブフォルダ対象にするか(true:含める,false:含めない)</param>
        /// <param name="allTrace">サブフォルダ自体を対象とするか(再帰関数内で使うため、外から呼び出すときはfalseのまま)</param>
        /// <param name="min">最小(true:最小を求める,false:最大を求める)</param>
        /// <param name="stop">取得中断用(同じ変数のアドレス渡し推奨)</param>
        /// <param name="file">取得結果FileInfo格納用(同じ変数のアドレス渡し可/不可)</param>
        /// <param name="withoutList">除外フォルダのリスト</param>
        private static BesErrorID GetMinMaxFile
            (
            string path,
            string regexFilter,
            string account,
            string passwd,
            bool subFolder,
            bool allTrace,
            bool min,
            ref bool stop,
            ref FileInfo file,
            List<string> withoutList
            )
        {
            // NASへの認証ログイン
            BesErrorID errID = LoginDrive(path, account, passwd, true, false);
            // A login failure is returned before any exclusion check, so an excluded network path
            // whose login fails still reports that failure.
            if (!BesErrorUtl.IsSuccess(errID))
            {
                return errID;
            }
            try
            {
                // file carries the best match across all recursive calls; the caller starts with
                // null, and an excluded path leaves it unchanged.
                foreach (var without in withoutList)
                {
                    // 除外フォルダなら処理しない
                    if (path.StartsWith(without) && path.Contains(without))
                    {
                        return BesErrorID.ErrorSuccess;
                    }
                }

                if (subFolder)
                {
                    // Subfolders are searched before the files of the current folder, and the
                    // regex filter applies only to file names, never to folder names.
                    foreach (string spath in Directory.GetDirectories(path))
                    {
                        DirectoryInfo dinfo = new DirectoryInfo(spath);
                        var exist = false;
                        foreach (var without in withoutList)
                        {
                            if (dinfo.FullName.StartsWith(without) && dinfo.FullName.Contains(without))
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            if (Directory.Exists(spath))
                            {
                                if ((string.Compare(spath, Path.Combine(path, "."), true) != 0) && (string.Compare(spath, Path.Combine(path, ".."), true) != 0))
                                {
                                    // A subfolder is searched only if it could hold a better
                                    // match: with no result yet, or when its creation time is
                                    // earlier (min). For max every subfolder is searched, because
                                    // a folder's last write time does not reflect deeper changes.
                                    // allTrace forces every subfolder to be searched.
                                    if (((allTrace || (file == null)) || ((min && (new DirectoryInfo(spath).CreationTime < file.CreationTime)) || !min)))
                                    {
                                        // 認証ログインに成功していた場合はサブディレクトリに対しても認証ログインしなおす
                                        errID = GetMinMaxFile(spath, regexFilter, account, passwd, subFolder, allTrace, min, ref stop, ref file, withoutList);
                                        if (!BesErrorUtl.IsSuccess(errID))
                                        {
                                            BesOutputLog.OutputError("GetMinMaxFile > " + spath);
                                            return errID;
                                        }
                                    }
                                }
                            }
                        }
                        if (stop)
                        {
                            return BesErrorID.ErrorGenericCancel;
                        }
                    }
                }

                // Only files matching regexFilter, ignoring case, are compared; a null or empty
                // filter accepts every file.
                foreach (string filePath in Directory.GetFiles(path))
                {
                    if (File.Exists(filePath))
                    {
                        if (string.IsNullOrEmpty(regexFilter) || Regex.IsMatch(Path.GetFileName(filePath), regexFilter, RegexOptions.IgnoreCase))
                        {
                            FileInfo info = new FileInfo(filePath);
                            // Comparisons are strict, so when creation times tie, the file found
                            // first is kept; both min and max use CreationTime.
                            if (min && (file != null) && (info.CreationTime < file.CreationTime))
                            {
                                file = info;
                            }
                            else if (!min && (file != null) && (info.CreationTime > file.CreationTime))
                            {
                                file = info;
                            }
                            else if (file == null)
                            {
                                file = info;
                            }
                            info = null;
                        }
                    }
                    if (stop)
                    {
                        return BesErrorID.ErrorGenericCancel;
                    }
                }
            }
            catch (Exception exception)
            {
                BesOutputLog.OutputError(exception.Message);
                return BesErrorID.ErrorFileRead;
            }
            return errID;
        }

        #endregion

        /// <summary>
        /// Returns the attribute's text typed as object, or null when the attribute is absent.
        /// </summary>
        public static object GetXmlAttrValue(XmlAttribute xmlAttribute)
        {
            if (xmlAttribute == null)
            {
                return null;
            }
            return xmlAttribute.Value;
        }

        /// <summary>
        /// path must have a parent folder, because the login is made against the parent before the
        /// folder is created. passClear is true for this login.
        /// </summary>
        private static BesErrorID CreateLocalFolder(string path, string account, string passwd, bool isPasswdEncoded)
        {
            DirectoryInfo info = new DirectoryInfo(path);
            BesErrorID errID = LoginDrive(info.Parent.FullName, account, passwd, isPasswdEncoded, true);
            if (!BesErrorUtl.IsSuccess(errID))
            {
                return errID;
            }
            if (Directory.Exists(path))
            {
                // An existing folder is reported as ErrorSuccessAlready, which lets callers tell a
                // no-op apart from a creation.
                return BesErrorID.ErrorSuccessAlready;
            }
            try
            {
                Directory.CreateDirectory(path);
            }
            catch
            {
                // Any failure to create the folder is reported as ErrorPathNoExists, whatever the
                // actual exception was.
                return BesErrorID.ErrorPathNoExists;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// パスが「\\」始まりならネットワークドライブとみなす
        /// </summary>
        private static BesErrorID LoginDrive(string path, string account, string passwd, bool decPasswd, bool passClear)
        {
            var isForceConnect = false;
            // Only paths starting with two backslashes force a reconnect: a \\host\share path sets
            // it to true, and a drive-letter path leaves it false.
            if (path.IndexOf(@"\\") == 0)
            {
                isForceConnect = true;
            }
            return LoginDrive(path, account, passwd, decPasswd, passClear, isForceConnect);
        }

        private static string CreateReLoginDriveDictKey(string root, string account, string passwd)
        {
            // Joins the three values with " @ " between them, e.g. root "X:", account "u" and
            // password "p" give "X: @ u @ p"; string.Format renders null arguments as empty text.
            return string.Format("{0} @ {1} @ {2}", root, account, passwd);
        }

        /// <summary>
        /// ネットワークドライブにログインする
        /// </summary>
        /// <param name="path">「\\」始まりのネットワークパス or ドライブレター「：」</param>
        /// <param name="account">ユーザー名(NULL可)</param>
        /// <param name="passwd">パスワード(NULL可)</param>
        /// <param name="decPasswd">パスワードを暗号/非暗号を表す(true=暗号)</param>
        /// <param name="passClear">パスワードをメモリ上から削除するかどうか /注意：全く別の認証情報を使用する際、PC上にログオンする認証情報は一つしか持てないため、Trueとしておかないと前の認証情報のためログオンしているドライブでは別の認証情報によるログオンはできない</param>
        /// <param name="isForceConnect">アンマウントも含めて作り直すか(true=作り直す)</param>
        /// <returns>事由ファイルコピー状態ID</returns>
        private static BesErrorID LoginDrive(string path, string account, string passwd, 
            bool decPasswd, bool passClear, bool isForceConnect)
        {
            // All logins in this class pass through the shared lock object, so concurrent copies
            // or scans cannot log in at the same time.
            lock (LoginDriveLockObject)
            {
                return _LoginDrive(path, account, passwd, decPasswd, passClear, isForceConnect, false);
            }
        }

    }
}
