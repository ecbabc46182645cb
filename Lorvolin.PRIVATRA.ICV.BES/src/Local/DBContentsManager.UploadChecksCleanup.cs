/*
 * Classifies uploaded file lists, trims AV files that are longer than expected, removes duplicate
 * or empty contents, tracks paths that are being uploaded, and runs integrity checks before
 * contents are registered. The parseFileList overloads take bare file names, rebase them onto a
 * save directory and sort them by kind. checkAvFileSize uses adjustFileSize to cut a file down to
 * its expected length. CleanupSameFileKey and RemoveEmptyFile query the contents manager and
 * remove records and files, using DeleteContents for whole entities. The static uploadingTable is
 * shared by the uploading helpers and CleanupSameFileKey, and every access except the logging dump
 * takes its lock. The Integritycheck overloads all lead to the eleven-argument overload, except
 * the array overload, which forwards elsewhere.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Diagnostics.Eventing;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal partial class DBContentsManager
    {
        /// <summary>
        /// Splits fileList into AV3, meta, bookmark and snapshot paths under savePath. sizeList
        /// must be index-aligned with fileList and at least as long. Returns false when there is
        /// neither a meta file nor a snapshot; in that case the three array outputs stay null,
        /// although bookmarkFilePath may already be set. Any exception is rethrown as a plain
        /// Exception whose message starts with "parseFileList() Failed:".
        /// </summary>
        private bool parseFileList(string[] fileList, long[] sizeList, string savePath, out string[] av3FilePathList, out string[] metaFilePathList, out string bookmarkFilePath, out long[] av3FileSizeList, out string snapshotPath)
        {
            av3FilePathList = null;
            av3FileSizeList = null;
            metaFilePathList = null;
            bookmarkFilePath = null;
            snapshotPath = null;

            // Dictionary.Add throws on a duplicate key, so two entries with the same file name in
            // different folders combine to one path and make the whole parse fail.
            Dictionary<string, long> av3FileDic = new Dictionary<string, long>();
            List<string> av3FilePathArray = new List<string>();
            List<long> av3FileSizeArray = new List<long>();
            List<string> metaFilePathArray = new List<string>();

            try
            {
                for (int i = 0; i < fileList.Length; i++)
                {
                    // Only the file name is kept, so any folder part of an entry is replaced by
                    // savePath.
                    string fileName = Path.GetFileName(fileList[i]);
                    string filePath = Path.Combine(savePath, fileName);

                    // IsAv3File is tested before the kind, so an AV3 file goes to the AV3 lists
                    // whatever kind GetFileKindEx reports for it.
                    ContentsFileKind fileKind = GetFileKindEx(null, fileList, filePath, true);
                    if (IsAv3File(filePath))
                    {
                        av3FileDic.Add(filePath, sizeList[i]);
                        av3FilePathArray.Add(filePath);
                        av3FileSizeArray.Add(sizeList[i]);
                    }
                    else if (ContentsFileKind.MetaFile == fileKind)
                    {
                        metaFilePathArray.Add(filePath);
                    }
                    else if (ContentsFileKind.Bookmark == fileKind)
                    {
                        // If several entries classify as bookmarks, the last one wins. The
                        // snapshot branch below behaves the same way.
                        bookmarkFilePath = filePath;
                    }
                    else if (ContentsFileKind.Snapshot == fileKind)
                    {
                        snapshotPath = filePath;
                    }
                }

                if (metaFilePathArray.Count == 0 && snapshotPath == null)
                {
                    return false;
                }

                // The lists are converted only after the meta/snapshot check, so a false return
                // never hands out partial arrays.
                av3FilePathList = av3FilePathArray.ToArray();
                av3FileSizeList = av3FileSizeArray.ToArray();
                metaFilePathList = metaFilePathArray.ToArray();
            }
            catch (Exception e)
            {
                // Only the inner message is kept. Callers cannot tell the original exception type
                // from this one.
                throw new Exception(string.Format("parseFileList() Failed:{0}", e.Message));
            }

            return true;
        }

        /// <summary>
        /// Collects non-AV files and the bookmark path under savePath. Unlike the other overload,
        /// this one returns true on every normal path, even when no file matches. Exceptions are
        /// rethrown with the same prefixed message.
        /// </summary>
        private bool parseFileList(string[] fileList, long[] sizeList, string savePath, out string[] nonAVFilePathList, out string bookmarkFilePath, out long[] nonAVFileSizeList)
        {
            nonAVFilePathList = null;
            nonAVFileSizeList = null;
            bookmarkFilePath = null;

            Dictionary<string, long> nonAVFileDic = new Dictionary<string, long>();
            List<string> nonAVFilePathArray = new List<string>();
            List<long> nonAVFileSizeArray = new List<long>();

            try
            {
                for (int i = 0; i < fileList.Length; i++)
                {
                    string fileName = Path.GetFileName(fileList[i]);
                    string filePath = Path.Combine(savePath, fileName);

                    ContentsFileKind fileKind = GetFileKind(filePath, true);

                    // && binds tighter than ||, so the test reads (ElseFile and not AV3) or
                    // (ElseFile and FixedSecurityContents). An AV3 file of kind ElseFile is
                    // included only when the whole list's contents kind is FixedSecurityContents.
                    // GetContentsKind runs only for such entries, because || short-circuits.
                    if (ContentsFileKind.ElseFile == fileKind && !IsAv3File(filePath)
                        || (ContentsFileKind.ElseFile == fileKind && (ContentsKind.FixedSecurityContents == GetContentsKind(fileList, true)))
                        )
                    {
                        // As in the other overload, a repeated combined path throws from Add and
                        // fails the parse.
                        nonAVFileDic.Add(filePath, sizeList[i]);
                        nonAVFilePathArray.Add(filePath);
                        nonAVFileSizeArray.Add(sizeList[i]);
                    }
                    else if (ContentsFileKind.Bookmark == fileKind)
                    {
                        bookmarkFilePath = filePath;
                    }
                }

                nonAVFilePathList = nonAVFilePathArray.ToArray();
                nonAVFileSizeList = nonAVFileSizeArray.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("parseFileList() Failed:{0}", e.Message));
            }

            return true;
        }

        /// <summary>
        /// Builds a title when any entry ends in ".mp4" or ".mp4" plus the uploading extension,
        /// ignoring case. Otherwise it returns null. The prefix comes from the first entry, whether
        /// or not that entry is an mp4. For example, with three mp4 entries and a first name of
        /// "ABCDEFGHIJKLMNxyz.mp4", the result is "ABCDEFGHIJKLMNW(3)". A single match gives
        /// "ABCDEFGHIJKLMNW".
        /// </summary>
        public static string GetWcamTitle(string[] fileList)
        {
            string title = null;
            int count = 0;

            foreach (string fileName in fileList)
            {
                if (fileName.EndsWith(".mp4", StringComparison.OrdinalIgnoreCase)
                    || fileName.EndsWith(".mp4" + FILE_EXTENTION_UPLOADING, StringComparison.OrdinalIgnoreCase))
                {
                    ++count;
                }
            }

            if (0 < count)
            {
                // Substring(0, 14) throws ArgumentOutOfRangeException when the first file name is
                // shorter than 14 characters.
                title = string.Format("{0}W", Path.GetFileName(fileList[0]).Substring(0, 14));
                if (1 < count)
                {
                    title = string.Format("{0}({1})", title, count);
                }
            }

            return title;
        }

        /// <summary>
        /// Returns true as soon as one non-empty entry ends with FILE_EXTENTION_UPLOADING. This
        /// EndsWith call uses the default culture-sensitive, case-sensitive comparison, unlike the
        /// ordinal, case-insensitive checks in GetWcamTitle.
        /// </summary>
        public static bool CheckContentsUploading(string[] fileList)
        {
            bool uploading = false;
            foreach (string file in fileList)
            {
                if (string.IsNullOrEmpty(file)) continue;

                if (file.EndsWith(DBContentsManager.FILE_EXTENTION_UPLOADING))
                {
                    uploading = true;
                    break;
                }
            }
            return uploading;
        }

        // <summary>
        // Check a size of stream.
        // </summary>
        // <param name="file">AV(mp4,m2ts..) file</param>
        // <param name="size">original file size.</param>
        private ULErrorID checkAvFileSize(string file, long size, out bool changeFileSize)
        {
            changeFileSize = false;

            // A size of zero or less is treated as nothing to compare: the result is success and
            // changeFileSize stays false.
            if (size <= 0)
            {
                return ULErrorID.ERR_SUCCESS;
            }

            // FileInfo.Length throws FileNotFoundException for a missing file. That exception is
            // not caught here and goes to the caller.
            FileInfo info = new FileInfo(file);
            // A file shorter than expected is reported as ERR_CTRL_FILE_NOT_FOUND and is left
            // untouched.
            if (info.Length < size)
            {
                return ULErrorID.ERR_CTRL_FILE_NOT_FOUND;
            }
            else if (size < info.Length)
            {
                // A longer file is logged and trimmed. For example, a file of 1050000 bytes on
                // disk with size 1000000 logs "Adjust file size.1050000 -> 1000000", is cut to
                // 1000000 bytes, and sets changeFileSize to true.
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()),
                    string.Format("Adjust file size.{0} -> {1}", info.Length, size)
                }), false);

                if (adjustFileSize(file, size))
                {
                    changeFileSize = true;
                    return ULErrorID.ERR_SUCCESS;
                }
                else
                {
                    return ULErrorID.ERR_CTRL_FILE_NOT_FOUND;
                }
            }

            return ULErrorID.ERR_SUCCESS;
        }

        /// <summary>
        /// Copies the first size bytes of file into a randomly named file in the same directory,
        /// then deletes the original and moves the copy into its place. Returns true only when the
        /// result is exactly size bytes long. Copy errors are logged and return false, and the
        /// original is left as it was.
        /// </summary>
        private bool adjustFileSize(string file, long size)
        {
            string tmp = Path.Combine(Path.GetDirectoryName(file), Path.GetRandomFileName());
            BinaryReader reader = null;
            BinaryWriter writer = null;
            try
            {
                reader = new BinaryReader(System.IO.File.OpenRead(file));
                writer = new BinaryWriter(System.IO.File.Open(tmp, FileMode.Create));
                // The copy works in 128 KiB (131072-byte) chunks. For size 307200, the loop reads
                // 131072 and then 131072, reaching 262144, and then the last 45056 bytes.
                int bufSize = 128 * 1024;
                long total = 0;
                while (total < size)
                {
                    // Because the comparison is strict, a chunk that would end exactly at size
                    // goes to the else branch, which also ends the loop.
                    if ((total + bufSize) < size)
                    {
                        writer.Write(reader.ReadBytes(bufSize));
                        total += bufSize;
                    }
                    else
                    {
                        // The else branch is taken only when total + bufSize >= size, so size -
                        // total is at most bufSize and the int cast cannot overflow.
                        writer.Write(reader.ReadBytes((int)(size - total)));
                        // total counts requested bytes, not bytes actually read. A source that
                        // ends early is caught by the length check after the move.
                        total = size;
                    }
                }
            } // try   
            catch (Exception e)
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", this.GetEntityIDString()),
                e.Message}), false);
                DirFileUtil.DeleteFile(tmp);
                return false;
            }
            finally
            {
                // Both streams are closed before the original is deleted. A handle from
                // File.OpenRead shares reading only, so deleting the file while it is still open
                // would fail.
                if (reader != null) { try { reader.Close(); } catch { } }
                if (writer != null) { try { writer.Close(); } catch { } }
            }

            try
            {
                // Between the delete and the move, no file exists at the original path. If the
                // move throws, the temp copy is deleted too and the exception goes to the caller.
                DirFileUtil.DeleteFile(file);
                File.Move(tmp, file);
                FileInfo info = new FileInfo(file);
                if (info.Length == size)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                DirFileUtil.DeleteFile(tmp);
                throw e;
            }
        }

        /// <summary>
        /// Runs the normal, non-retry cleanup.
        /// </summary>
        public static bool CleanupSameFileKey(int entityID, out bool deleted, out string fileKey)
        {
            return CleanupSameFileKey(entityID, out deleted, out fileKey, false);
        }

        /// <summary>
        /// Looks up unnecessary VideoInbox contents for entityID and deletes the matching ones.
        /// fileKey is taken from the first result. Returns true when there is nothing to do or the
        /// loop has finished; per-entry failures are only logged. Returns false when the search,
        /// the VideoInbox path lookup or anything else outside the loop fails. The manager is
        /// disposed in every case.
        /// </summary>
        public static bool CleanupSameFileKey(int entityID, out bool deleted, out string fileKey, bool forICErrorRetry)
        {
            deleted = false;
            IContentsManager manager = null;
            fileKey = string.Empty;

            try
            {
                ContentsUnnecessary unnecessary = new ContentsUnnecessary();
                unnecessary.entityID = entityID;
                unnecessary.isVideoInbox = true;

                manager = CreateBaseInstance.CreateContentsManager(true);
                ContentsUnnecessaryResult unnecessaryResult;
                DBErrorInfo err;
                if (!BesErrorUtl.IsSuccess(manager.SearchUnnecessaryContentsList(unnecessary, out unnecessaryResult, out err)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot search unnecessary contents info.", err, false));
                }

                if (unnecessaryResult.info.Count == 0)
                {
                    return true;
                }

                fileKey = unnecessaryResult.info[0].fileKey;

                // In retry mode, work happens only when the search returns exactly one entry with
                // entityID -1. Any other result returns true without deleting anything.
                if (forICErrorRetry)
                {
                    if ((1 == unnecessaryResult.info.Count)
                        && (-1 == unnecessaryResult.info[0].entityID))
                    {
                        // Rewriting the id makes the loop match it as the caller's own entity.
                        // DeleteContents is then called with entityID instead of -1.
                        unnecessaryResult.info[0].entityID = entityID;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // In normal mode, that same single -1 entry means there is nothing to delete.
                    if ((1 == unnecessaryResult.info.Count)
                        && (-1 == unnecessaryResult.info[0].entityID))
                    {
                        return true;
                    }
                }

                int drivePathLen;
                string drivePath;
                // The VideoInbox root is combined with each entry's relative path to form the key
                // checked in uploadingTable. An entry is protected only if it was registered under
                // that same combined form.
                if (!DBServerSettingManager.GetVideoInboxPath(false, out drivePathLen, out drivePath))
                {
                    throw new Exception("Cannot get VideoInbox path.");
                }

                foreach (ContentsUnnecessaryResultInfo info in unnecessaryResult.info)
                {
                    try
                    {
                        // The caller's own entity is deleted whatever its status is.
                        if (entityID == info.entityID)
                        {
                            // deleted is set before the deletion is tried, so it is true even when
                            // DeleteContents fails.
                            deleted = true;
                            if (!DeleteContents(manager, info.sysID, info.entityID))
                            {
                                throw new Exception("Cannot delete duplicate contents.");
                            }
                        }
                        else if (!IsComplete(info.status))
                        {
                            // The lock is held across DeleteContents, so InputUploading, which
                            // takes the same lock, cannot register this path until the delete
                            // decision has been carried out.
                            lock (uploadingTable)
                            {
                                // Because && short-circuits, an entry whose path is registered as
                                // uploading is skipped without an error.
                                if (!uploadingTable.ContainsKey(Path.Combine(drivePath, info.path))
                                    && !DeleteContents(manager, info.sysID, info.entityID))
                                {
                                    throw new Exception("Cannot delete duplicate contents.");
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // One failed entry is logged under its own entity id, and the loop goes on
                        // to the next entry.
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                            BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", info.entityID.ToString()),
                            e.Message}), false);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", entityID.ToString()),
                    e.Message}), false);
                return false;
            }
            finally
            {
                if (manager != null)
                {
                    manager.Dispose();
                    manager = null;
                }
            }
        }

        /// <summary>
        /// Same as the full overload with exceptInvalidDrive false.
        /// </summary>
        public static bool DeleteContents(IContentsManager manager, short sysID, int entityID)
        {
            return DeleteContents(manager, sysID, entityID, false);
        }

        /// <summary>
        /// Deletes one entity in a fixed order. It locks the contents for FileDelete, sets the
        /// status to DeletionProc, deletes the entity's files, deletes the record, and finally
        /// releases the lock. Any failed step is logged and returns false, and the later steps are
        /// skipped. A null manager returns false at once.
        /// </summary>
        public static bool DeleteContents(IContentsManager manager, short sysID, int entityID, bool exceptInvalidDrive)
        {
            if (manager == null)
            {
                return false;
            }

            DBErrorInfo err;
            long lockID;

            try
            {
                ContentsLock toLock = ContentsLock.UseNewLock(sysID, entityID, ContentsLockKind.FileDelete, 1800, false);
                if (!BesErrorUtl.IsSuccess(manager.LockContents(toLock, out lockID, out err)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("cannot lock contents.", err, true));
                }
            }
            catch (Exception e)
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", entityID.ToString()),
                    e.Message}), false);

                // If the lock fails, the method returns before the second try block, so
                // UnlockContents is called only for a lock that was actually taken.
                return false;
            }

            try
            {
                ContentsChangeInfo info = new ContentsChangeInfo();
                info.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                info.reqInfo.entityID = entityID;
                // The status is changed before any file is removed, so a failure in the later
                // steps leaves the entity marked DeletionProc.
                info.entity.optInfo.status = ContentsStatus.DeletionProc;
                if (!BesErrorUtl.IsSuccess(manager.ChangeInfo(info, out err)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("cannot change info.", err, true));
                }

                if (!BesErrorUtl.IsSuccess(BesUtil.FWrapDeleteFileList(entityID, false, exceptInvalidDrive, out err)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("cannot delete file.", err, true));
                }

                ContentsDel del = new ContentsDel();
                del.entityID = entityID;
                if (!BesErrorUtl.IsSuccess(manager.Del(del, null, out err)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("cannot delete contents.", err, true));
                }

                return true;
            }
            catch (Exception e)
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] {
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", entityID.ToString()),
                    e.Message}), false);

                return false;
            }
            finally
            {
                // The unlock runs after both success and failure. Its result is ignored.
                ContentsUnlock unlock = new ContentsUnlock();
                unlock.lockID = lockID;
                manager.UnlockContents(unlock, out err);
            }
        }

        /// <summary>
        /// Removes file entries whose files are empty from an entity's record. It fetches the
        /// entity's files and drives, deletes the empty copies found on disk, then marks those
        /// entries deleted in a single ChangeInfo call. deleted is true only when that call
        /// succeeds. Returns false when the fetch fails, when drives or files are missing, or when
        /// any exception occurs.
        /// </summary>
        public static bool RemoveEmptyFile(int entityID, out bool deleted)
        {
            deleted = false;
            bool result = true;
            IContentsManager manager = null;

            try
            {
                ContentsGetInfomation get = new ContentsGetInfomation();
                get.sysID = 0;
                get.entityID = entityID;
                get.load = ContentsInfoLoad.Files | ContentsInfoLoad.Drives;

                manager = CreateBaseInstance.CreateContentsManager(true);
                ContentsDetailInfo detail;
                DBErrorInfo err;
                if (!BesErrorUtl.IsSuccess(manager.GetContentsInformation(get, out detail, out err)))
                {
                    return false;
                }

                if (detail.drive == null || detail.drive.Count == 0 || detail.file == null || detail.file.Count == 0)
                {
                    return false;
                }

                ContentsChangeInfo change = new ContentsChangeInfo();
                change.file = new List<ContentsChangeInfo.ContentsFileChangeInfo>();
                // The loop starts at index 1, so the first file entry is never checked or removed.
                for (int iFile = 1; iFile < detail.file.Count; iFile++)
                {
                    long size = -1;

                    bool empty = true;
                    ContentsDetailInfo.ContentsFilesDetail file = detail.file[iFile];
                    foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
                    {
                        FileInfo info = new FileInfo(Path.Combine(drive.fullPath, file.fileName));
                        if (info.Exists)
                        {
                            // Only the first copy found sets size. If it has content, the file is
                            // kept and the other drives are not looked at. If it is zero bytes,
                            // the loop goes on, and copies on later drives are deleted without
                            // their own length being checked.
                            if (size < 0)
                            {
                                size = info.Length;
                                if (0 < size)
                                {
                                    empty = false;
                                    break;
                                }
                            }

                            // Each copy is deleted with the drive's own account and password. One
                            // failed delete keeps the entry and makes the whole call return false.
                            if (!BesErrorUtl.IsSuccess(BesUtil.FWrapDeleteFile(new WrapperParam(drive), info.FullName, drive.account, drive.password, true)))
                            {
                                empty = false;
                                result = false;
                                break;
                            }
                        }
                    }

                    // empty also stays true when no drive holds the file at all, so a file that is
                    // missing everywhere is removed from the record.
                    if (empty)
                    {
                        ContentsChangeInfo.ContentsFileChangeInfo info = new ContentsChangeInfo.ContentsFileChangeInfo();
                        info.reqInfo.no = file.no;
                        info.reqInfo.delete = true;
                        change.file.Add(info);
                    }
                }

                // When nothing is to be removed, no ChangeInfo call is made. The result then only
                // reflects failed file deletions.
                if (change.file.Count == 0)
                {
                    return result;
                }

                change.reqInfo.entityID = entityID;
                if (!BesErrorUtl.IsSuccess(manager.ChangeInfo(change, out err)))
                {
                    result = false;
                }
                else
                {
                    deleted = true;
                }

                return result;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (manager != null)
                {
                    manager.Dispose();
                    manager = null;
                }
            }
        }

        /// <summary>
        /// Always returns ERR_SUCCESS. The result of IsRegistered does not affect what is returned.
        /// </summary>
        public ULErrorID CancelUploadFile(string file, string uniqueID)
        {
            IsRegistered();

            return ULErrorID.ERR_SUCCESS;
        }

        /// <summary>
        /// Registers the entity with the AddXMLDataToDB interface. Returns false when creation or
        /// registration fails; the thrown empty-message exception only serves to reach the catch.
        /// The finally block only clears the local reference.
        /// </summary>
        public static bool RegistProcToAddXMLData(short sysID, int entityID, int userID)
        {
            AddXMLDataToDB.IAddXMLDataToDB addXMLDataToDB = null;

            try
            {
                addXMLDataToDB = AddXMLDataToDB.CreateInterface();

                if (!BesErrorUtl.IsSuccess(addXMLDataToDB.RegisterContents(sysID, entityID, userID)))
                {
                    throw new Exception("");
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (addXMLDataToDB != null)
                {
                    addXMLDataToDB = null;
                }
            }
        }

        /// <summary>
        /// Resolves this instance's stream, meta, bookmark and main file paths under GetSavePath()
        /// from the stored file list. Requires IsRegistered to be true. Returns true with all
        /// outputs null when there are no files. Returns false, again with all outputs null, on any
        /// failure.
        /// </summary>
        internal bool SearchFiles(out string stream, out string meta, out string bookmark, out string main)
        {
            stream = null;
            meta = null;
            bookmark = null;
            main = null;

            if (!IsRegistered())
            {
                return false;
            }

            DBErrorInfo err;
            IContentsManager manager = null;
            try
            {
                ContentsGetInfomation get = new ContentsGetInfomation();
                get.sysID = sysID;
                get.entityID = entityID;
                get.load = ContentsInfoLoad.Files;

                manager = CreateBaseInstance.CreateContentsManager(true);
                ContentsDetailInfo detail;
                if (!BesErrorUtl.IsSuccess(manager.GetContentsInformation(get, out detail, out err)))
                {
                    throw new Exception("");
                }

                if (detail.file == null || 0 >= detail.file.Count)
                {
                    return true;
                }

                for (int i = 0; i < detail.file.Count; i++)
                {
                    // The first AvFile sets both stream and main, even if an ElseFile had already
                    // set main. So main is the first AV file when one exists, and otherwise the
                    // first ElseFile. Later files of a kind already found are ignored.
                    if (string.IsNullOrEmpty(stream)
                        && ContentsFileKind.AvFile == detail.file[i].kind)
                    {
                        stream = Path.Combine(GetSavePath(), detail.file[i].fileName);
                        main = stream;
                    }
                    else if (string.IsNullOrEmpty(meta)
                        && ContentsFileKind.MetaFile == detail.file[i].kind)
                    {
                        meta = Path.Combine(GetSavePath(), detail.file[i].fileName);
                    }
                    else if (string.IsNullOrEmpty(bookmark)
                        && ContentsFileKind.Bookmark == detail.file[i].kind)
                    {
                        bookmark = Path.Combine(GetSavePath(), detail.file[i].fileName);
                    }
                    else if (string.IsNullOrEmpty(main)
                            && ContentsFileKind.ElseFile == detail.file[i].kind)
                    {
                        main = Path.Combine(GetSavePath(), detail.file[i].fileName);
                    }
                }

                return true;
            }
            catch
            {
                stream = null;
                meta = null;
                bookmark = null;
                main = null;
                return false;
            }
            finally
            {
                if (manager != null)
                {
                    manager.Dispose();
                    manager = null;
                }
            }
        }

        /// <summary>
        /// Returns true only when upPath is registered and its entry's ChkInterval still holds. An
        /// entry that has expired is logged as timed out, removed, and reported as not uploading.
        /// Any exception returns false.
        /// </summary>
        private static bool IsUploading(string upPath)
        {
            try
            {
                lock (uploadingTable)
                {
                    if (uploadingTable.ContainsKey(upPath))
                    {
                        if (!((DBContentsManager.CtsUpInfo)uploadingTable[upPath]).ChkInterval())
                        {
                            BesOutputLog.OutputUploadEventLog("Time out uploading.", false);
                            uploadingTable.Remove(upPath);
                            return false;
                        }

                        return true;
                    }

                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Marks the registered entry for upPath as active. Paths not in the table are left alone,
        /// and exceptions are swallowed.
        /// </summary>
        private static void ActiveUploadingProcess(string upPath, bool active)
        {
            try
            {
                lock (uploadingTable)
                {
                    if (uploadingTable.ContainsKey(upPath))
                    {
                        ((DBContentsManager.CtsUpInfo)uploadingTable[upPath]).Active = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers upPath under the lock and returns false if it is already registered or the add
        /// throws. The finally block logs the table after the lock is released, and it runs on
        /// every return, including the duplicate case.
        /// </summary>
        private static bool InputUploading(string upPath)
        {
            try
            {
                lock (uploadingTable)
                {
                    if (uploadingTable.ContainsKey(upPath))
                    {
                        return false;
                    }

                    uploadingTable.Add(upPath, new CtsUpInfo(upPath));

                    BesOutputLog.OutputUploadEventLog("Regist uploading(" + upPath + ")", true);
                    return true;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                outputRegisteredUploadingPath();
            }
        }

        /// <summary>
        /// Unregisters upPath if it is present. A path that is not registered is ignored. The table
        /// is logged afterwards in every case.
        /// </summary>
        private static void FinishUploading(string upPath)
        {
            try
            {
                lock (uploadingTable)
                {
                    if (0 < uploadingTable.Count && uploadingTable.ContainsKey(upPath))
                    {
                        uploadingTable.Remove(upPath);
                        BesOutputLog.OutputUploadEventLog("Unregist uploading(" + upPath + ")", true);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                outputRegisteredUploadingPath();
            }
        }

        /// <summary>
        /// Logs the table's count and every key, each followed by CRLF. It reads the table without
        /// taking the lock, and any exception is swallowed, so a logging failure never reaches
        /// InputUploading or FinishUploading.
        /// </summary>
        private static void outputRegisteredUploadingPath()
        {
            try
            {
                StringBuilder pathes = new StringBuilder();
                foreach (string path in uploadingTable.Keys)
                {
                    pathes.AppendFormat("{0}\r\n", path);
                }

                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.RegisteredUploading", uploadingTable.Count, pathes.ToString()), true);
            }
            catch { }

            return;
        }

        /// <summary>
        /// Runs every check (AddtoLibCheck.All) with a new checker and writes the user verify log
        /// on failure. fileKey, fileSize and detailErr are discarded.
        /// </summary>
        public static ULErrorID Integritycheck(short sysID, int entityID, string stream, string meta, string bookmark)
        {
            BesErrorID detailErr;
            string fileKey;
            long fileSize;
            return Integritycheck(null, AddtoLibCheck.All, sysID, entityID, stream, meta, bookmark, true, out fileKey, out fileSize, out detailErr);
        }

        /// <summary>
        /// Same as above, but the caller chooses whether to write the user log and gets detailErr
        /// back.
        /// </summary>
        public static ULErrorID Integritycheck(short sysID, int entityID, string stream, string meta, string bookmark, bool outputUserLog, out BesErrorID detailErr)
        {
            string fileKey;
            long fileSize;

            return Integritycheck(null, AddtoLibCheck.All, sysID, entityID, stream, meta, bookmark, outputUserLog, out fileKey, out fileSize, out detailErr);
        }

        /// <summary>
        /// Forwards with no additional file extension.
        /// </summary>
        public static ULErrorID Integritycheck(IIntegrityChecker checker, AddtoLibCheck checkkind, short sysID, int entityID, string stream, string meta, string bookmark, bool outputUserLog, out string fileKey, out long fileSize, out BesErrorID detailErr)
        {
            return Integritycheck(checker, checkkind, sysID, entityID, stream, meta, bookmark, outputUserLog, null, out fileKey, out fileSize, out detailErr);
        }

        /// <summary>
        /// Checks stream, meta and bookmark consistency for an entity. Returns ERR_SUCCESS, or
        /// ERR_CTRL_FILE_NOT_FOUND on any failure. detailErr is ErrorGenericStandby when ActiveX is
        /// unavailable, ErrorGenericSupport for lookup, name-match or check failures, and
        /// ErrorGenericElse otherwise. fileSize stays -1 unless a Check call sets it, and fileKey
        /// stays empty on failure.
        /// </summary>
        public static ULErrorID Integritycheck(IIntegrityChecker checker, AddtoLibCheck checkkind, short sysID, int entityID, string stream, string meta, string bookmark, bool outputUserLog, string additionalFileExt, out string fileKey, out long fileSize, out BesErrorID detailErr)
        {
            BesErrorID bErr = BesErrorID.ErrorGenericElse;
            detailErr = BesErrorID.ErrorSuccess;
            fileKey = string.Empty;
            fileSize = -1;
            try
            {
                // Only a checker supplied by the caller is waited on. One created below has no
                // pending hash to wait for.
                if(checker != null)
                {
                    checker.WaitCompleteAsyncHashCreate();
                }

                // Without a meta file, the check details come from the ActiveX interface. With
                // one, they come from the meta file itself.
                if (string.IsNullOrEmpty(meta))
                {
                    string contentsID = null;
                    string entityIDStr = null;
                    string savePath = null;
                    IBesActiveX activeX = ICVActiveX.GetActiveX();
                    if (activeX == null)
                    {
                        detailErr = BesErrorID.ErrorGenericStandby;
                        throw new Exception("Cannot get IBesActiveX IF.");
                    }

                    // GetIntChkInfo is tried at most twice. If attempts 0 and 1 both fail, retry
                    // ends at 2 and the check fails.
                    int retry = 0;
                    for (; retry < 2; retry++)
                    {
                        if (activeX.GetIntChkInfo(stream, out contentsID, out entityIDStr, out savePath))
                        {
                            break;
                        }
                    }
                    if (2 == retry)
                    {
                        detailErr = BesErrorID.ErrorGenericSupport;
                        throw new Exception("Cannot get integrity check information.");
                    }

                    if (!IsMatchStreamFile(sysID, entityID, contentsID, stream, additionalFileExt))
                    {
                        detailErr = BesErrorID.ErrorGenericSupport;
                        throw new Exception("Not match stream file name.");
                    }

                    if (checker == null)
                    {
                        checker = CreateBaseInstance.CreateIntegrityChecker();
                    }

                    checker.SetInfo(stream, meta, bookmark, additionalFileExt);
                    if (!BesErrorUtl.IsSuccess(bErr = checker.Check(checkkind, entityIDStr, savePath, out fileSize)))
                    {
                        detailErr = BesErrorID.ErrorGenericSupport;
                        throw new Exception("Error check integrity check.");
                    }
                    // On this route the key is the entity id string that ActiveX returned.
                    fileKey = entityIDStr;
                }
                else
                {
                    if (!IsMatchStreamFileInMetaFile(sysID, entityID, meta, stream, additionalFileExt))
                    {
                        detailErr = BesErrorID.ErrorGenericSupport;
                        throw new Exception("Not match stream file name.");
                    }

                    if (checker == null)
                    {
                        checker = CreateBaseInstance.CreateIntegrityChecker();
                    }

                    checker.SetInfo(stream, meta, bookmark, additionalFileExt);

                    string entitySavePath;
                    string avSavePath;
                    string metaSavePath;
                    if (!BesErrorUtl.IsSuccess(bErr = checker.Check(checkkind, out entitySavePath, out avSavePath, out metaSavePath, out fileSize)))
                    {
                        detailErr = BesErrorID.ErrorGenericSupport;
                        throw new Exception("Error check integrity check.");
                    }
                    // On the meta-file route the key is the entity save path that Check returned.
                    fileKey = entitySavePath;
                }

                return ULErrorID.ERR_SUCCESS;
            }
            catch (Exception e)
            {
                // detailErr is still ErrorSuccess only for failures outside the categorised steps,
                // such as WaitCompleteAsyncHashCreate or CreateIntegrityChecker throwing. These
                // are reported as ErrorGenericElse.
                if (BesErrorID.ErrorSuccess == detailErr)
                {
                    detailErr = BesErrorID.ErrorGenericElse;
                }

                if (!string.IsNullOrEmpty(e.Message))
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[] { 
                        BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString(entityID)),
                        e.Message }), false);
                }

                // The user-facing verify result is written only on failure and only when
                // outputUserLog is set. It records "0" and false against the stream.
                if (outputUserLog)
                {
                    BesOutputLog.OutputVerifyResult(BesEnviroment.BackWorkerName, entityID, stream, "0", false);
                }

                // bErr holds a Check failure code only if Check ran. A failure at an earlier step
                // logs ErrorGenericElse's integer value.
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.IntegrityCheck", GetEntityIDString(entityID), ((int)bErr).ToString()), false);
                return ULErrorID.ERR_CTRL_FILE_NOT_FOUND;
            }
        }

        /// <summary>
        /// Array form: forwards to another Integritycheck overload with no checker, true for the
        /// flag after cKind, and no additional extension. The fileSize array is discarded.
        /// </summary>
        public static ULErrorID Integritycheck(ContentsKind cKind, short sysID, int entityID, string[] stream, string[] meta, string bookmark, bool outputUserLog, out BesErrorID detailErr)
        {
            long[] fileSize;
            return Integritycheck(null, cKind, true, sysID, entityID, stream, meta, bookmark, outputUserLog, null, out fileSize, out detailErr);
        }
    }
}
