/*
 * Carries out file and folder operations for connections where either side may be Azure storage:
 * copying or moving a file or a folder's files, folder size and oldest or newest file lookups,
 * deletion, drive size, and collision-free file and folder names. The work goes through the MSAz_*
 * helpers, which check existence, enumerate, copy, move and delete. It also goes through the
 * FWrap* methods, which dispatch back into these per-protocol routines. wparam describes the
 * source side, and wparam.CreteFromDstParam() is passed wherever the destination side is queried
 * or changed. When a side is not Azure, System.IO is also used to create, or to remove when they
 * hold no files, local folders around the transfer. Results come back as BesErrorID codes, and
 * most methods log and convert exceptions rather than let them escape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.DataMovement;
namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Azureサーバー操作を行うクラスです。
    /// </summary>
    internal partial class BesUtil
    {
        /// <summary>
        /// Copies or moves one file. Parameters and the existence of src are checked first, then
        /// the destination side. Any existing destination file is deleted before the transfer, and
        /// status becomes 100 once the transfer call returns. Every exception ends in the catch
        /// block, which removes whatever exists at dest and returns an error code, so a failed call
        /// leaves no destination file behind.
        /// </summary>
        private static BesErrorID MSAzCopyFileNoCancel(WrapperParam wparam, string src, string dest, bool overwrite, bool move, ref double status)
        {
            // status stays 0 on every early return, so callers see 0 for a call that never started
            // a transfer.
            status = 0;
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                Local.BesOutputLog.OutputError("InvalidParam:FileCopy");
                return BesErrorID.ErrorGenericParam;
            }
            if (!MSAz_FileExists(wparam, src))
            {
                Local.BesOutputLog.OutputError("Not find src:FileCopy");
                return BesErrorID.ErrorFileStandby;
            }
            // The destination is looked up with the destination-side parameters. With overwrite
            // false, an existing dest fails here before anything is changed, even when dest names
            // the same path as src.
            if (!overwrite && MSAz_FileExists(wparam.CreteFromDstParam(), dest))
            {
                Local.BesOutputLog.OutputError("Exists dest file :FileCopy");
                return BesErrorID.ErrorFileCopyExists;
            }

            // Paths are compared case-insensitively, so "A.txt" to "a.txt" returns success without
            // any transfer. This happens only after src has been found to exist.
            if (0 == string.Compare(src, dest, true)) return BesErrorID.ErrorSuccess;
            string outFolder = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;
            bool fCreateOutDir = false;
            try
            {
                // fCreateOutDir records that this call created the folder, so the finally block
                // removes only a folder it made itself.
                if (wparam.destprotocol != Protocol.MicrosoftAzureHttps) //Azure以外の場合は、コピー先のフォルダは存在チェックして無い場合は作成します。
                {
                    outFolder = Path.GetDirectoryName(dest);
                    if (string.IsNullOrEmpty(outFolder))
                    {
                        ret = BesErrorID.ErrorFileCreate;
                        // ret is set before the throw so the catch block keeps ErrorFileCreate
                        // instead of replacing it with ErrorFileWrite.
                        throw new Exception("Not dest folder :FileCopy");
                    }
                    if (!Directory.Exists(outFolder))
                    {
                        Directory.CreateDirectory(outFolder);
                        fCreateOutDir = true;
                    }
                }
                // Overwriting is done by deleting the old destination first. If the copy then
                // fails, the catch removes dest again, and the old file is not restored.
                if (MSAz_FileExists(wparam.CreteFromDstParam(), dest))
                {
                    MSAz_FileDelete(wparam.CreteFromDstParam(), dest);
                }
                // A native move is used only when both paths have the same root, compared
                // case-insensitively. For example, "C:\a\x.txt" and "C:\b\x.txt" both have root
                // "C:\". Any other move becomes a copy followed by a forced delete of src.
                if (move && (0 == string.Compare(Path.GetPathRoot(src), Path.GetPathRoot(dest), true)))
                {
                    MSAz_FileMove(wparam, src, dest);
                    status = 100;
                }
                else
                {
                    MSAz_FileCopy(wparam, src, dest);
                    status = 100;
                    // If src cannot be deleted after a copy, the exception reaches the catch
                    // block, which deletes the new copy. The file is then left only at src.
                    if (move && !BesErrorUtl.IsSuccess(FWrapDeleteFile(wparam, src, true)))
                    {
                        throw new Exception("DeleteError:CopyFile");
                    }
                    Local.BesOutputLog.OutputDiskEventLog(Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest));
                }
            }
            catch (Exception ex)
            {
                // Access-rule details are logged only for the sides that are not Azure.
                if (wparam.protocol != Protocol.MicrosoftAzureHttps)     //Azure以外の場合
                {
                    PermitChk.OutLog_AccessRules(src, ex);          //PermitChkクラスはBwcなので、Azureはパラメータ無し
                }
                if (wparam.destprotocol != Protocol.MicrosoftAzureHttps)
                {
                    PermitChk.OutLog_AccessRules(dest, ex);
                }
                Local.BesOutputLog.OutputError(ex.Message);
                if (MSAz_FileExists(wparam.CreteFromDstParam(), dest))
                {
                    FWrapDeleteFile(wparam.CreteFromDstParam(), dest, true);
                }
                // A code already chosen before the throw is kept; any other failure reports
                // ErrorFileWrite.
                if (ret == BesErrorID.ErrorSuccess)
                {
                    ret = BesErrorID.ErrorFileWrite;
                }
                Local.BesOutputLog.OutputDiskEventLog(Local.BesOutputLog.StringList(
                    Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotMoveCopyFile", src, dest),
                    ex.Message),
                    false);
            }
            finally
            {    // フォルダ作成していたら消しておく
                // Directory.GetFiles counts only files. A folder created here that now holds only
                // subfolders passes this check, but the non-recursive Directory.Delete then
                // throws, and that exception is swallowed.
                try
                {
                    if (wparam.destprotocol != Protocol.MicrosoftAzureHttps //Azure以外の場合
                        && !string.IsNullOrEmpty(outFolder) && fCreateOutDir
                        && Directory.Exists(outFolder) && Directory.GetFiles(outFolder).Length == 0)
                    {
                        Directory.Delete(outFolder);
                    }
                }
                catch { }
                // Runs after success and after failure. When the source side is not Azure, src's
                // parent folder is deleted once it holds no files, which after a move is usually
                // the case.
                try
                {
                    if (wparam.protocol != Protocol.MicrosoftAzureHttps)     //Azure以外の場合
                    {
                        string googlefoldername = Path.GetDirectoryName(src);
                        if (!string.IsNullOrEmpty(googlefoldername) &&
                        Directory.Exists(googlefoldername) && Directory.GetFiles(googlefoldername).Length == 0)
                            Directory.Delete(googlefoldername);
                    }
                }
                catch { }
            }
            return ret;

        }
        /// <summary>
        /// Copies the files that MSAz_DirectoryGetFiles returns for src into dest, keeping each
        /// file name, one FWrapCopyFile call per file. fileCount is set to the number of files
        /// found before any copy starts. A cancel, or any failure while errContinue is false, stops
        /// the loop and returns that file's code. Failures with errContinue true are skipped, and
        /// the call still ends in success.
        /// </summary>
        private static BesErrorID MSAzCopyFolder(WrapperParam wparam, string src, string dest, bool overwrite, bool move, ref bool stop, bool errContinue, ref double status, ref int fileCount, ref List<string> endFiles)
        {
            status = 0;
            // endFiles may be null. When given, it is emptied so that it lists only source files
            // copied by this call.
            if (endFiles != null) endFiles.Clear();
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                Local.BesOutputLog.OutputError("InvalidParam:FolderCopy");
                return BesErrorID.ErrorGenericParam;
            }
            if (!MSAz_DirectoryExists(wparam, src))
            {
                Local.BesOutputLog.OutputError("Not find src:FolderCopy");
                return BesErrorID.ErrorFileStandby;
            }

            string[] files = MSAz_DirectoryGetFiles(wparam, src);

            BesErrorID e;
            string newDest;
            // Recorded before any copy, so an early stop removes dest only if it did not exist
            // when the call began.
            bool existsDest = MSAz_DirectoryExists(wparam.CreteFromDstParam(), dest);
            fileCount = files.Length;
            foreach (string srcFile in files)
            {
                newDest = Path.Combine(dest, Path.GetFileName(srcFile));
                // The same status variable is passed to every file copy, so it reflects the file
                // most recently copied, not progress over the whole folder.
                e = FWrapCopyFile(wparam, srcFile, newDest, overwrite, move, ref stop, ref status);
                if (BesErrorUtl.IsSuccess(e) && endFiles != null)
                {
                    // The list is locked while an entry is added, so other code that locks the
                    // same list never sees a partial update.
                    lock (endFiles) // ロック追加(2017.12.05追加)
                        endFiles.Add(srcFile);
                }
                else if (e == BesErrorID.ErrorGenericCancel
                || (!BesErrorUtl.IsSuccess(e) && !errContinue))
                {
                    try
                    {
                        // dest is removed only when the destination is not Azure, the folder was
                        // absent at the start, and it now holds no files. Failures here are
                        // logged, and the copy's own error code is still returned.
                        if (wparam.destprotocol != Protocol.MicrosoftAzureHttps //Azure以外の場合
                            && !existsDest && Directory.Exists(dest) && Directory.GetFiles(dest).Length == 0)
                        {
                            Directory.Delete(dest);
                        }
                    }
                    catch(Exception ex)
                    {
                        Local.BesOutputLog.OutputDiskEventLog(ex.Message, false);
                    }
                    return e;
                }
            }
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// フォルダのまとめて情報取得するメソッドです。
        /// </summary>
        /// <param name="path">フォルダパス名。</param>
        /// <param name="subFolder">サブフォルダの計算を行うか(true/false)。</param>
        /// <param name="account">フォルダにアクセスするアカウント (NULL=渡さない)。</param>
        /// <param name="passwd">フォルダにアクセスするパスワード (NULL=渡さない)。</param>
        /// <param name="size">フォルダサイズの情報。</param>
        /// <returns>成功・失敗を戻します。</returns>
        private static BesErrorID MSAzGetFolderSize(WrapperParam wparam, string path, bool subFolder, string account, string passwd, ref bool stop, out long size)// BES v1.0あ3対応リリース2011/07/13 ADD-END
        {
            // size is zeroed first, so a helper exception leaves 0 and returns ErrorFileRead.
            // stop, account and passwd are not read.
            size = 0;
            BesErrorID ret = BesErrorID.ErrorSuccess;
            try
            {
                // BES v1.0あ3対応リリース2011/07/13 ADD-START
                size = MSAz_DirectoryGetFileSize(wparam, path, subFolder);
                // BES v1.0あ3対応リリース2011/07/13 ADD-END
            }
            catch (Exception ex)
            {
                Local.BesOutputLog.OutputError(ex.Message);
                return BesErrorID.ErrorFileRead;
            }

            return ret;
        }
        /// <summary>
        /// フォルダの最小・最大日付時刻

        /// のファイル情報を取得するメソッドです。
        /// </summary>
        /// <param name="path">フォルダパス名。</param>
        /// <param name="extFilter">拡張子フィルター、NULL=すべて。</param>
        /// <param name="account">フォルダにアクセスするアカウント (NULL=渡さない)。</param>
        /// <param name="passwd">フォルダにアクセスするパスワード (NULL=渡さない)。</param>
        /// <param name="subFolder">サブフォルダの計算を行うか(true/false)。</param>
        /// <param name="min">最小/最大のパラメータ(true/false)。</param>
        /// <param name="file">情報を戻すクラス。</param>
        /// <returns>成功・失敗を戻します。</returns>
        private static BesErrorID MSAzGetMinMaxFile(WrapperParam wparam, string path, string extFilter, string account,
            string passwd, bool subFolder, bool allTrace, bool min, ref bool stop, ref FileInfo file)// BES v1.0あ3対応リリース2011/07/13 ADD)
        {
            // Only CreationTime of the caller's file is carried in as the starting value; a file
            // found past it goes back to file.
            MSAz_FileInfo msazfile = null;
            // When file is null, no seed is set, so the first matching file found becomes the
            // first candidate.
            if (file != null)
            {
                msazfile = new MSAz_FileInfo();
                msazfile.CreationTime = file.CreationTime;
            }
            return MSAzGetMinMaxFileSub(wparam, path, extFilter, account, passwd, subFolder, allTrace, min, ref stop, ref msazfile, ref file);
        }
        /// <summary>
        /// Searches subfolders before the files of the current folder. msazfile holds the best
        /// creation time found so far, and file is replaced each time a better file appears. Both
        /// are shared through ref across the recursive calls, so every level compares against one
        /// running best.
        /// </summary>
        private static BesErrorID MSAzGetMinMaxFileSub(WrapperParam wparam, string path, string extFilter, string account,
            string passwd, bool subFolder, bool allTrace, bool min, ref bool stop, ref MSAz_FileInfo msazfile, ref FileInfo file)// BES v1.0あ3対応リリース2011/07/13 ADD)
        {
            try
            {
                if (subFolder)
                {
                    BesErrorID ret;
                    foreach (var item in MSAz_DirectoryGetDirectories(wparam, path))
                    {
                        if (MSAz_DirectoryExists(wparam, item))
                        {
                            // Entries equal to path combined with "." or "..", compared
                            // case-insensitively, are skipped to avoid looping on self and parent.
                            if (0 != string.Compare(item, System.IO.Path.Combine(path, "."), true) &&
                                0 != string.Compare(item, System.IO.Path.Combine(path, ".."), true))
                            {
                                // Without allTrace, the search goes into a subfolder only while no
                                // candidate exists yet. Once any candidate, including a seed
                                // passed by the caller, is set, the remaining subfolders are
                                // skipped. A seeded call with allTrace false therefore compares
                                // only the files at the top level.
                                if (allTrace || msazfile == null)
                                {
                                    ret = MSAzGetMinMaxFileSub(wparam, item, extFilter, account, passwd, subFolder, allTrace, min, ref stop, ref msazfile, ref file);
                                    if (!BesErrorUtl.IsSuccess(ret))
                                    {
						                Local.BesOutputLog.OutputError("GetMinMaxFile > " + item);
                                        return ret;
                                    }
                                }
                            }
                        }
                        // stop is checked after each subfolder and after each file, and a set flag
                        // returns ErrorGenericCancel with the partial result already stored in
                        // file.
                        if (stop)
                        {
                            return BesErrorID.ErrorGenericCancel;
                        }
                    }
                }

                foreach (var item in MSAz_DirectoryGetFiles(wparam, path))
                {
                    if (MSAz_FileExists(wparam, item))
                    {
                        // With extFilter ".log", "a.LOG" matches because the comparison ignores
                        // case. extFilter must include the dot, since Path.GetExtension returns
                        // it.
                        if (string.IsNullOrEmpty(extFilter) ||
                            0 == string.Compare(System.IO.Path.GetExtension(item), extFilter, true))
                        {
                            MSAz_FileInfo msazFolder = new MSAz_FileInfo();
                            msazFolder.CreationTime = MSAz_FileInfoCreationTime(wparam, item);
                            // The comparisons are strict, so when two files share a creation time,
                            // the one seen first stays the candidate.
                            if (min && msazfile != null && msazFolder.CreationTime < msazfile.CreationTime)
                            {
                                msazfile = msazFolder;
                            }
                            else if (!min && msazfile != null && msazFolder.CreationTime > msazfile.CreationTime)
                            {
                                msazfile = msazFolder;
                            }
                            else if (msazfile == null)
                            {
                                msazfile = msazFolder;
                            }
                            // Reference equality tells whether this file has just become the
                            // candidate; only then is file replaced.
                            if (msazfile == msazFolder)
                            {
                                file = new FileInfo(item);
                            }
                            msazFolder = null;
                        }
                    }
                    if (stop)
                    {
                        return BesErrorID.ErrorGenericCancel;
                    }
                }

            }
            catch (Exception ex)
            {
                Local.BesOutputLog.OutputError(ex.Message);
                return BesErrorID.ErrorFileRead;
            }

            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// ローカルフォルダーチェックと作成メソッドです。
        /// </summary>
        /// <param name="path">フォルダパス名。</param>
        /// <param name="account">フォルダにアクセスするアカウント (NULL=渡さない)。</param>
        /// <param name="passwd">フォルダにアクセスするパスワード (NULL=渡さない)。</param>
        /// <param name="isPasswdEncoded">パスワード暗号化されてる。</param>
        /// <returns>成功・失敗を戻します。</returns>// BES v1.0あ3対応リリース2011/07/13 ADD)
        private static BesErrorID MSAzCreateLocalFolder(WrapperParam wparam, string path, string account, string passwd, bool isPasswdEncoded)
        {
            // No folder is checked or created for this connection type; success is returned for
            // every input.
            return BesErrorID.ErrorSuccess;
        }
        private static BesErrorID MSAzLoginDrive(WrapperParam wparam, string path, string account, string passwd, bool decPasswd, bool passClear, bool isForceConnect)
        {
            // No login is performed; success is returned for every input.
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// ファイルを削除するメソッドです、削除対象がディレクトリの場合はエラー戻りますので、DeleteFolderメソッドを利用してください。
        /// </summary>
        /// <param name="path">ファイルパス名。</param>
        /// <param name="account">フォルダにアクセスするアカウント (NULL=渡さない)。</param>
        /// <param name="passwd">フォルダにアクセスするパスワード (NULL=渡さない)。</param>
        /// <param name="tryForce">場合によっては強制的に削除を試みるかどうかの指定flag(trueは行う)。</param>
        /// <returns>成功・失敗を戻します。</returns>
        private static BesErrorID MSAzDeleteFile(WrapperParam wparam, string path, string account, string passwd, bool tryForce)// BES v1.0あ3対応リリース2011/07/13 ADD)
        {
            // Forwards to FWrapDeleteFile without account or passwd. Exceptions become
            // ErrorFileDelete, with both an error log and a disk event entry.
            if (string.IsNullOrEmpty(path))
            {
                Local.BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;

            }

            try
            {
                return FWrapDeleteFile(wparam, path, tryForce);

            }
            catch (Exception ex)
            {
                Local.BesOutputLog.OutputError(ex.Message);
                Local.BesOutputLog.OutputDiskEventLog(Local.BesOutputLog.StringList(
                    Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path),
                    ex.Message),
                    false);
                return BesErrorID.ErrorFileDelete;
            }


        }
        /// <summary>
        /// Deletes one file through MSAz_FileDelete after an existence check. A missing file
        /// returns ErrorNotFindFile without logging. tryForce is not read.
        /// </summary>
        private static BesErrorID MSAzDeleteFile(WrapperParam wparam, string path, bool tryForce)
        {
            if (string.IsNullOrEmpty(path))
            {
                Local.BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                return BesErrorID.ErrorGenericParam;

            }

            try
            {
                if (!MSAz_FileExists(wparam, path))
                {
                    return BesErrorID.ErrorNotFindFile;
                }
                MSAz_FileDelete(wparam, path);
                Local.BesOutputLog.OutputDiskEventLog(Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanDeleteFile", path));
                // Removing the parent folder is extra tidying; its failures are swallowed so that
                // they never turn a completed delete into an error.
                try
                {
                    if (wparam.protocol != Protocol.MicrosoftAzureHttps) //Azure以外の場合
                    {
                        string googlefoldername = Path.GetDirectoryName(path);
                        if (!string.IsNullOrEmpty(googlefoldername) &&
                        Directory.Exists(googlefoldername) && Directory.GetFiles(googlefoldername).Length == 0)
                            Directory.Delete(googlefoldername);
                    }
                }
                catch { }
            }
            catch (Exception ex)
            {
                Local.BesOutputLog.OutputError(ex.Message);
                Local.BesOutputLog.OutputDiskEventLog(Local.BesOutputLog.StringList(
                    Local.BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", path),
                    ex.Message),
                    false);
                return BesErrorID.ErrorFileDelete;
            }

            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// No check is performed; success is returned for every input.
        /// </summary>
        private static BesErrorID MSAzCheckDeleteFile(WrapperParam wparam, string path, string account, string passwd, bool tryForce)
        {
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// フォルダを削除するメソッドです。
        /// </summary>
        /// <param name="path">フォルダパス名。</param>
        /// <param name="account">フォルダにアクセスするアカウント (NULL=渡さない)。</param>
        /// <param name="passwd">フォルダにアクセスするパスワード (NULL=渡さない)。</param>
        /// <param name="tryForce">場合によっては強制的に削除を試みるかどうかの指定flag(trueは行う)。</param>
        /// <returns>成功・失敗を戻します。</returns>
        private static BesErrorID MSAzDeleteFolder(WrapperParam wparam, string path, string account, string passwd, bool tryForce)// BES v1.0あ3対応リリース2011/07/13 ADD)
        {
            // Deletes each file of the folder through FWrapDeleteFile, and the first failing file
            // returns its code with the earlier files already gone. Only when the side is not
            // Azure is the folder itself then removed. A local folder with subfolders passes the
            // GetFiles check, but Directory.Delete throws, which gives ErrorPathDelete.
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    Local.BesOutputLog.OutputError("Invalid param of path on DeleteFile method.");
                    return BesErrorID.ErrorGenericParam;

                }
                BesErrorID ret;
                foreach (var file in MSAz_DirectoryGetFiles(wparam, path))
                {
                    ret = FWrapDeleteFile(wparam, file, account, passwd, tryForce);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        return ret;
                    }
                }
                if (wparam.protocol != Protocol.MicrosoftAzureHttps) //Azure以外の場合
                {
                    if (Directory.Exists(path) && Directory.GetFiles(path).Length == 0)
                    {
                        // With tryForce, the ReadOnly attribute is cleared from the folder before
                        // it is deleted.
                        if (tryForce)
                            File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
                        Directory.Delete(path);
                    }
                }
            }
            catch (Exception ex)
            {
                Local.BesOutputLog.OutputError(ex.Message);
                return BesErrorID.ErrorPathDelete;
            }
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// ドライブ状態を情報を取得するメソッドです。
        /// </summary>
        /// <param name="drive">ドライブ名。</param>
        /// <param name="account">ドライブにアクセスするアカウント (NULL=渡さない)。</param>
        /// <param name="password">ドライブにアクセスするパスワード(NULL=渡さない)。</param>
        /// <param name="availableSize">空きサイズ(バイト単位)。</param>
        /// <param name="diskSize">全体サイズ(バイト単位)。</param>
        /// <param name="freeSize">空きサイズ(バイト単位)。</param>
        /// <returns>成功・失敗を戻します。</returns>// BES v1.0あ3対応リリース2011/07/13 ADD)
        private static BesErrorID MSAzGetDriveSize(WrapperParam wparam, string drive, string account, string password, out ulong availableSize, out ulong diskSize, out ulong freeSize)// BES v1.0あ3対応リリース2011/07/13 ADD)
        {
            // 取りあえずExceptionはでないから
            availableSize = 1024 * 1024 * 1024 * 10240L;
            // availableSize works out to 1,073,741,824 × 10,240 = 10,995,116,277,760 bytes (10
            // TiB). The int product 1024³ still fits in an int before the long factor widens it.
            // All three outputs report this fixed value, and drive is not read.
            diskSize = availableSize;
            freeSize = availableSize;

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Returns filePath unchanged when no file exists there. Otherwise a trailing "-N" is
        /// stripped from the name and counting continues from N. For example, an existing
        /// "report-3.txt" gives base "report" and index 3, so "report-3" is tried and found, and
        /// the result is "report-4.txt". "data.txt" becomes "data-1.txt".
        /// </summary>
        private static BesErrorID MSAzCreateUniqFileName(WrapperParam wparam, string filePath, string account, string password, out string newName)
        {
            newName = string.Empty;
            if (string.IsNullOrEmpty(filePath))
            {
                return BesErrorID.ErrorGenericParam;
            }
            // 重複がなければそのまま戻す
            if (!MSAz_FileExists(wparam, filePath))
            {
                newName = filePath;
                return BesErrorID.ErrorSuccess;
            }

            var tmpFileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            var parentPath = System.IO.Path.GetDirectoryName(filePath);
            int index = 1;

            int pos;
            pos = tmpFileName.LastIndexOf("-");
            if (0 <= pos && pos + 1 < tmpFileName.Length)
            {
                // A failed TryParse sets index to 0, hence the reset to 1. For example, "a-b.txt"
                // keeps its whole name as base and becomes "a-b-1.txt". A name ending in "-", such
                // as "x-.txt", skips parsing and becomes "x--1.txt".
                if (int.TryParse(tmpFileName.Substring(pos + 1), out index))
                {
                    tmpFileName = tmpFileName.Substring(0, pos);
                }
                else
                {
                    index = 1;
                }
            }

            do
            {
                // Post-increment: the first candidate uses the parsed index, and index then points
                // at the next number to try.
                newName = string.Format("{0}-{1}", tmpFileName, index++);
            } while (MSAz_FileExists(wparam, System.IO.Path.Combine(parentPath, newName) + System.IO.Path.GetExtension(filePath)));
            // Inside the loop newName holds only the name without extension, so the full path with
            // extension is rebuilt here.
            newName = System.IO.Path.Combine(parentPath, newName) + System.IO.Path.GetExtension(filePath);
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Unlike the file variant, an existing folder that holds no files is returned as it is.
        /// Otherwise a trailing "-N" is stripped, and counting starts from N. For example,
        /// "C:\out\job-2" holding files gives "C:\out\job" and index 2, and the result is
        /// "C:\out\job-3". newName is built as a full path here.
        /// </summary>
        private static BesErrorID MSAzCreateUniqFolderName(WrapperParam wparam, string folderPath, string account, string password, out string newName)
        {
            newName = string.Empty;
            if (string.IsNullOrEmpty(folderPath))
            {
                return BesErrorID.ErrorGenericParam;
            }
            // 重複がなければそのまま戻す
            if (!MSAz_DirectoryExists(wparam, folderPath))
            {
                newName = folderPath;
                return BesErrorID.ErrorSuccess;
            }
            if (MSAz_DirectoryGetFiles(wparam, folderPath).Length == 0)
            {
                newName = folderPath;
                return BesErrorID.ErrorSuccess;
            }

            int index = 1;
            string foldername = folderPath;
            var tmpFoldername = System.IO.Path.GetFileName(foldername);

            int pos;
            pos = tmpFoldername.LastIndexOf("-");
            if (0 <= pos && pos + 1 < tmpFoldername.Length)
            {
                if (int.TryParse(tmpFoldername.Substring(pos + 1), out index))
                {
                    // The last "-" of the whole path is used. When the last segment contains a
                    // dash, this is the same dash that was found in the segment.
                    pos = folderPath.LastIndexOf("-");
                    foldername = folderPath.Substring(0, pos);
                }
                else
                {
                    index = 1;
                }
            }

            // A trailing backslash is trimmed so that the suffix follows the name. For example,
            // "C:\out\job\" gives an empty GetFileName, no parsing, and "C:\out\job-1".
            foldername = foldername.TrimEnd(new char[] { '\\' });
            // firstIndex keeps the starting number, so the check after the loop can count the
            // tries.
            int firstIndex = index;

            do
            {
                newName = string.Format("{0}-{1}", foldername, index++);
            } while (MSAz_DirectoryExists(wparam, newName));
            // The loop above runs with no upper bound; the limit is checked only after a free name
            // is found, so a name found after more than 1000 tries is still returned in newName
            // while the call reports ErrorGenericCreate.
            if (1000 < index - firstIndex + 1)
            {
                return BesErrorID.ErrorGenericCreate;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// create, account and password are not read; newName and the result come from
        /// FWrapCreateUniqFolderName.
        /// </summary>
        private static BesErrorID MSAzCreateUniqFolderName(WrapperParam wparam, string folderPath, string account, string password, bool create, out string newName)
        {
            // GetUniqFolderPathで作成してくれるから作成オプション無視して、この接続タイプのCreateUniqFolderNameを作成しただけとする
            return FWrapCreateUniqFolderName(wparam, folderPath, account, password, out newName);
        }

    }
}
