/*
 * Removes a content's files and drive records from disk and from the contents manager, finds
 * unused file and folder names on drives that may need a login first, and turns meta and bookmark
 * files into add and change requests. DeleteFileList creates one IContentsManager and lends it to
 * UpdateBookmarkTS, which rebuilds bookmark data from the first drive. That is why the timestamp
 * step must run before any file is deleted. FWrapConvertMetaToData runs meta conversion, then a
 * time zone fallback, then bookmark conversion, and sets to null any request that holds nothing to
 * send.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {

        /// <summary>コンテンツID指定のファイル削除</summary>
        /// <param name="entityID">コンテンツID</param>
        /// <param name="tsUpdate">タイムスタンプ更新フラグ</param>
        /// <param name="exceptInvalidDrive">ドライブ管理=>"does not contain to contents"drive delete except</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        private static ErrorID.BesErrorID DeleteFileList(int entityID, bool tsUpdate, bool exceptInvalidDrive, out DBErrorInfo err)
        {
            // err starts as a new object so early returns still hand back a non-null value. Later
            // manager calls overwrite it, so on return it holds the last call's details.
            err = new DBErrorInfo();

            ErrorID.BesErrorID berr;
            // The manager is disposed in the finally block, which also runs on every return from
            // inside the try. UpdateBookmarkTS uses this same instance, so it must not dispose it.
            IContentsManager cman = Base.CreateBaseInstance.CreateContentsManager(true);
            ContentsDetailInfo detail;
            ContentsGetInfomation request = new ContentsGetInfomation();
            bool remainFile;
            bool remainCont = false;

            try
            {
                request.entityID = entityID;
                request.sysID = 0;
                // Drive, file and basic data are loaded together because the loop below pairs
                // every drive path with every file name.
                request.load = ContentsInfoLoad.ContLoadDrive | ContentsInfoLoad.ContLoadFiles | ContentsInfoLoad.ContLoadBasic;
                berr = cman.GetContentsInformation(request, out detail, out err);
                if (ErrorID.BesErrorUtl.IsSuccess(berr) == false)
                {
                    return berr;
                }

                if (detail == null)
                {
                    return ErrorID.BesErrorID.ErrorContentsGetInfo;
                }

                if (detail.drive == null || detail.file == null)
                {
                    //物理情報がないので削除完了
                    return ErrorID.BesErrorID.ErrorSuccess;
                }

                // The bookmark file is read from disk during the timestamp update, so the update
                // only works while the files still exist.
                if (tsUpdate == true)
                {
                    //ファイルを削除する前にコンテンツのしおりタイムスタンプを更新しておく
                    berr = UpdateBookmarkTS(cman, detail, out err);
                    if (ErrorID.BesErrorUtl.IsSuccess(berr) == false)
                    {
                        return berr;
                    }
                }

                // Each drive is handled on its own. remainFile tracks only the current drive,
                // while remainCont collects a failure from any drive.
                foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
                {
                    remainFile = false;
                    // When exceptInvalidDrive is true, an invalid drive is left alone on disk. Its
                    // remainFile stays false, though, so its drive record is still deleted below.
                    if (exceptInvalidDrive == false || drive.invalidDrive == false)
                    {
                        //ドライブが有効な場合のみファイル・フォルダを削除する
                        foreach (ContentsDetailInfo.ContentsFilesDetail file in detail.file)
                        {
                            // Every file record is tried on every drive under that drive's path.
                            // Pairs with an empty path or an empty file name are skipped.
                            if (string.IsNullOrEmpty(drive.fullPath) == false && string.IsNullOrEmpty(file.fileName) == false)
                            {
                                berr = DeleteFile(Path.Combine(drive.fullPath, file.fileName), drive.account, drive.password, true);
                                // A missing file or a missing path counts as already deleted. Only
                                // other failures keep the drive record.
                                if (ErrorID.BesErrorUtl.IsSuccess(berr) == false
                                    && berr != ErrorID.BesErrorID.ErrorNotFindFile
                                    && berr != ErrorID.BesErrorID.ErrorPathNoExists)
                                {
                                    remainFile = true;
                                }
                            }
                        }

                        try
                        {
                            // Directory.GetFiles counts only top-level files. Directory.Delete is
                            // not recursive, so it throws if subfolders remain, and it also throws
                            // for an empty path. Any such exception is swallowed.
                            int fileCount = Directory.GetFiles(drive.fullPath).Length;

                            if (fileCount == 0)
                            {
                                // An empty folder means nothing is left, so an earlier delete
                                // failure on this drive no longer keeps the drive record.
                                remainFile = false;

                                Directory.Delete(drive.fullPath);
                            }
                        }
                        catch { }
                    }

                    if (remainFile == false)
                    {
                        //ファイルが枝に残ってない時、ドライブ情報（物理情報管理）を削除する
                        ContentsChangeInfo cinfo = new ContentsChangeInfo();
                        ContentsChangeInfo.ContentsDriveChangeInfo drv = new ContentsChangeInfo.ContentsDriveChangeInfo();
                        cinfo.drive = new List<ContentsChangeInfo.ContentsDriveChangeInfo>();

                        drv.reqInfo.pathNo = drive.pathNo;
                        drv.reqInfo.delete = true;
                        cinfo.drive.Add(drv);

                        cinfo.reqInfo.entityID = entityID;

                        // The return code of ChangeInfo is not inspected. Only err reflects it,
                        // and it does not affect this method's result.
                        cman.ChangeInfo(cinfo, out err);
                    }
                    else
                    {
                        // One drive with remaining files makes the whole call return
                        // ErrorFileDelete, but the loop still goes on to the other drives.
                        remainCont = true;
                    }
                }
            }
            catch
            {
                // Records already removed for earlier drives stay removed when a later step
                // throws.
                return ErrorID.BesErrorID.ErrorGenericElse;
            }
            finally
            {
                if (cman != null)
                {
                    cman.Dispose();
                    cman = null;
                }
            }

            if (remainCont == false)
            {
                return ErrorID.BesErrorID.ErrorSuccess;
            }
            else
            {
                return ErrorID.BesErrorID.ErrorFileDelete;
            }
        }

        /// <summary>
        /// Stamps the content's ID on the add and change requests built from its bookmark data and
        /// applies them through the caller's manager. It returns success without doing anything
        /// when there is nothing to update.
        /// </summary>
        public static ErrorID.BesErrorID UpdateBookmarkTS(IContentsManager manager, ContentsDetailInfo detail, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            if (detail == null || detail.book == null || detail.book.Count == 0)
            {
                return ErrorID.BesErrorID.ErrorSuccess;
            }

            // Both neighbour names must be empty or the text "NULL" (any case) to skip. If either
            // prevFName or nextFName holds a real name, the update goes ahead.
            if (detail.fileInfo == null || ((string.IsNullOrEmpty(detail.fileInfo.prevFName) || detail.fileInfo.prevFName.Equals("NULL", StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(detail.fileInfo.nextFName) || detail.fileInfo.nextFName.Equals("NULL", StringComparison.OrdinalIgnoreCase))))
            {
                return ErrorID.BesErrorID.ErrorSuccess;
            }

            string metaPath = null;
            // Only the first file of kind Bookmark is used. Its fileName is relative to the drive
            // path.
            foreach (ContentsDetailInfo.ContentsFilesDetail file in detail.file)
            {
                if (file.kind == ContentsFileKind.Bookmark)
                {
                    metaPath = file.fileName;
                    break;
                }
            }

            // Local-time bookmarks return here, so the isLocal value passed in the call below is
            // always false.
            if (string.IsNullOrEmpty(metaPath) || IsLocalTimeBookMark(metaPath))
            {
                return ErrorID.BesErrorID.ErrorSuccess;
            }

            // Only the first drive is read, so detail.drive must have at least one entry at this
            // point.
            ContentsDetailInfo.ContentsDriveDetail drv = detail.drive[0];
            ContentsAddInfo add;
            ContentsChangeInfo change;
            ErrorID.BesErrorID berr = FWrapConvertMetaToData(new WrapperParam(drv), Path.Combine(drv.fullPath, metaPath), drv.account, drv.password,
                                          IsLocalTimeBookMark(metaPath), detail.fileInfo.timeZone, detail.fileInfo.timeZoneGmt,
                                            true, detail, out add, out change);

            if (ErrorID.BesErrorUtl.IsSuccess(berr) == false)
            {
                return berr;
            }

            // The add request is applied before the change request. A failure stops the method, so
            // an add that already went through is not undone.
            if (add != null)
            {
                add.reqInfo.entityID = detail.entityID;
                berr = manager.AddInfo(add, out err);
                if (ErrorID.BesErrorUtl.IsSuccess(berr) == false)
                {
                    return berr;
                }
            }

            if (change != null)
            {
                change.reqInfo.entityID = detail.entityID;
                berr = manager.ChangeInfo(change, out err);
                if (ErrorID.BesErrorUtl.IsSuccess(berr) == false)
                {
                    return berr;
                }
            }

            return ErrorID.BesErrorID.ErrorSuccess;
        }

        /// <summary>オンライン同名ファイル作成</summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="account">アカウント</param>
        /// <param name="password">パスワード</param>
        /// <param name="newName">新しいファイル名</param>
        /// <returns>エラーコード</returns>
        private static ErrorID.BesErrorID CreateUniqFileName(string filePath, string account, string password, out string newName)
        {
            // newName stays empty on every error return.
            newName = string.Empty;

            if (string.IsNullOrEmpty(filePath))
            {
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            // Only ErrorPathInvalidAccount from the login stops the method. Any other login result
            // falls through to the file checks.
            if (BesUtil.LoginDrive(Path.GetDirectoryName(filePath), account, password, true, false) == ErrorID.BesErrorID.ErrorPathInvalidAccount)
            {
                return ErrorID.BesErrorID.ErrorPathInvalidAccount;
            }

            if (File.Exists(filePath) == false)
            {
                newName = filePath;
                return ErrorID.BesErrorID.ErrorSuccess;
            }

            string name = Path.GetFileNameWithoutExtension(filePath);
            string path = Path.GetDirectoryName(filePath);

            int counter = 1;
            // A trailing "-number" is taken as a previous suffix and removed, so the counter does
            // not stack. Here counter keeps the parsed value, so numbering starts from that value and
            // not from 1. For example, "clip-3.mp4" tries "clip-3", then "clip-4", and so on.
            int cur = name.LastIndexOf("-");
            if (0 <= cur && cur + 1 < name.Length)
            {
                if (int.TryParse(name.Substring(cur + 1), out counter))
                {
                    name = name.Substring(0, cur);
                }
                else
                {
                    // TryParse sets counter to 0 when it fails, so counter is put back to 1.
                    counter = 1;
                }
            }

            // For example, if "rec.mp4" and "rec-1.mp4" both exist, the loop tries "rec-1", then
            // "rec-2", and stops there. The loop has no upper bound.
            do
            {
                newName = string.Format("{0}-{1}", name, counter++);
            }
            while (File.Exists(Path.Combine(path, newName) + Path.GetExtension(filePath)));

            // Inside the loop newName holds only the bare name. Here it becomes the full path with
            // the original extension.
            newName = Path.Combine(path, newName) + Path.GetExtension(filePath);

            return ErrorID.BesErrorID.ErrorSuccess;
        }

        /// <summary>オンライン同名フォルダ作成</summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <param name="account">アカウント</param>
        /// <param name="password">パスワード</param>
        /// <param name="newName">新しいフォルダ名</param>
        /// <returns>エラーコード</returns>
        private static ErrorID.BesErrorID CreateUniqFolderName(string folderPath, string account, string password, out string newName)
        {
            newName = string.Empty;

            if (string.IsNullOrEmpty(folderPath))
            {
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            // The login is made on the folder itself, and its result decides whether the folder is
            // free, reusable or taken.
            ErrorID.BesErrorID berr = BesUtil.LoginDrive(folderPath, account, password, true, false);
            if (berr == ErrorID.BesErrorID.ErrorPathInvalidAccount)
            {
                return ErrorID.BesErrorID.ErrorPathInvalidAccount;
            }
            // A folder that does not exist can be used as it is.
            if (berr == ErrorID.BesErrorID.ErrorPathNoExists)
            {
                newName = folderPath;
                return ErrorID.BesErrorID.ErrorSuccess;
            }

            //ドライブ認証先にファイル無し
            if (berr == ErrorID.BesErrorID.ErrorSuccess && Directory.GetFiles(folderPath).Length == 0)
            {
                newName = folderPath;
                return ErrorID.BesErrorID.ErrorSuccess;
            }

            string _folderPath = folderPath;
            int counter = 1;

            // FileInfo is used only to get the last path part. For a path ending in a backslash,
            // Name is empty, so no suffix is found and only the trim below applies.
            FileInfo fi = new FileInfo(_folderPath);

            //フォルダ名に[-]が含まれてるか
            int cur = fi.Name.LastIndexOf("-");
            if (0 <= cur && cur + 1 < fi.Name.Length)
            {
                if (int.TryParse(fi.Name.Substring(cur + 1), out counter))
                {
                    //後方の数値が数値に変換でき、コンテンツ名として作成可能で、
                    //且つ[-]以前の文字もコンテンツ名として作成可能
                    cur = folderPath.LastIndexOf("-");
                    // The cut is made at the last "-" of the full path. For example,
                    // "D:\rec\cam-2" becomes "D:\rec\cam", and that name is returned if no such
                    // folder exists.
                    _folderPath = folderPath.Substring(0, cur);

                    if (Directory.Exists(_folderPath) == false)
                    {
                        newName = _folderPath;
                        return ErrorID.BesErrorID.ErrorSuccess;
                    }
                }

                // counter is reset on every path through this block, so the parsed suffix is only used
                // to strip the name and is never a starting counter. Numbering always restarts at
                // 1.
                counter = 1;
            }

            // A trailing backslash is removed so the "-number" suffix lands on the folder name and
            // not after a separator.
            _folderPath = _folderPath.TrimEnd('\\');

            // Only Directory.Exists is checked, so a file with the candidate name does not stop
            // the loop.
            do
            {
                newName = string.Format("{0}-{1}", _folderPath, counter++);
            }
            while (Directory.Exists(newName));

            // After the loop, counter is one past the number used. A value above 1000 means the
            // chosen suffix is 1000 or higher, and an error is returned even though newName is
            // already set.
            if (1000 < counter)
            {
                return ErrorID.BesErrorID.ErrorGenericCreate;
            }

            return ErrorID.BesErrorID.ErrorSuccess;
        }

        /// <summary>オンライン同名フォルダ作成</summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <param name="account">アカウント</param>
        /// <param name="password">パスワード</param>
        /// <param name="create">フォルダ作成可否(true:作成する false:作成しない)</param>
        /// <param name="newName">新しいフォルダ名</param>
        /// <returns>エラーコード</returns>
        private static ErrorID.BesErrorID CreateUniqFolderName(string folderPath, string account, string password, bool create, out string newName)
        {
            // The four-argument overload picks the name. Only its invalid-account and create
            // errors are passed straight back.
            ErrorID.BesErrorID berr = CreateUniqFolderName(folderPath, account, password, out newName);
            if (berr == ErrorID.BesErrorID.ErrorPathInvalidAccount || berr == ErrorID.BesErrorID.ErrorGenericCreate)
            {
                return berr;
            }

            // Logging in again on the chosen name tells a folder that must be created apart from
            // an existing empty folder that is being reused.
            berr = BesUtil.LoginDrive(newName, account, password, true, false);

            if (berr == ErrorID.BesErrorID.ErrorPathNoExists)
            {
                try
                {
                    //フォルダが存在しない場合作成する。
                    Directory.CreateDirectory(newName);
                    berr = ErrorID.BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "New folder create"), newName, e.Message), false);

                    // A failed create clears newName and reports ErrorPathNoExists. Any other
                    // login result, such as success for a reused folder, is returned unchanged.
                    newName = string.Empty;
                    berr = ErrorID.BesErrorID.ErrorPathNoExists;
                }
            }

            return berr;
        }

        /// <summary>パスを分解し、ドライブからのパスを取得</summary>
        /// <param name="fullPath">フルパス</param>
        /// <param name="basePath">パス(\\192.168.253.43\x)</param>
        /// <param name="path">分割後のパス(y\z)</param>
        /// <returns>エラーコード</returns>
        public static ErrorID.BesErrorID ParsePath(string fullPath, string basePath, out string path)
        {
            path = string.Empty;

            //親パスは存在する（ドライブでログイン済み）ので、
            //ファイルパスからドライブを差し引いて作成すべきフォルダだけにする
            if (string.IsNullOrEmpty(fullPath))
            {
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            // Replace removes every occurrence of basePath, not just a leading one. For example,
            // basePath + "\y\z" gives "\y\z", which the trim turns into "y\z". String.Replace
            // throws when basePath is null or empty, and this method does not catch it.
            path = fullPath.Replace(basePath, "");
            path = path.Trim('\\');

            return ErrorID.BesErrorID.ErrorSuccess;
        }

        /// <summary>情報の整理</summary>
        /// <returns>エラーコード</returns>
        public static ErrorID.BesErrorID GroupInformationForAllocate(ContentsEvidenceRuleAttachResult.EntityInfo item,
                                out List<LogicalAllocateDrive> newDrive,
                                out List<LogicalAllocateDrive> curDrive,
                                out List<int> evidenceID,
                                out List<LogicalAllocateDrive> datDrive)
        {
            // All four lists are created before the null check, so callers get empty lists even
            // when ErrorGenericParam is returned.
            newDrive = new List<LogicalAllocateDrive>();
            curDrive = new List<LogicalAllocateDrive>();
            evidenceID = new List<int>();
            datDrive = new List<LogicalAllocateDrive>();

            if (item == null)
            {
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            if (item.newEvidence != null)
            {
                foreach (ContentsEvidenceRuleAttachResult.EvidenceInfo info in item.newEvidence)
                {
                    // Evidence IDs are collected for new and current evidence only. Dat evidence
                    // adds drives but no IDs.
                    evidenceID.Add(info.id);
                    // Each drive is wrapped in a new LogicalAllocateDrive, in the order it appears
                    // in the source list.
                    newDrive.AddRange(info.drive.ConvertAll<LogicalAllocateDrive>(drive => { return new LogicalAllocateDrive(drive); }));
                }
            }

            if (item.curEvidence != null)
            {
                foreach (ContentsEvidenceRuleAttachResult.EvidenceInfo info in item.curEvidence)
                {
                    evidenceID.Add(info.id);
                    curDrive.AddRange(info.drive.ConvertAll<LogicalAllocateDrive>(drive => { return new LogicalAllocateDrive(drive); }));
                }
            }

            if (item.datEvidence != null)
            {
                foreach (ContentsEvidenceRuleAttachResult.EvidenceInfo info in item.datEvidence)
                {
                    datDrive.AddRange(info.drive.ConvertAll<LogicalAllocateDrive>(drive => { return new LogicalAllocateDrive(drive); }));
                }
            }

            return ErrorID.BesErrorID.ErrorSuccess;
        }

        private static ErrorID.BesErrorID ConvertMetaToData(string[] metaPath, string bookPath, string account, string password, bool isLocal, ref string timeZone, ref string timeDiff,
            ContentsDetailInfo det, bool removeSameClassify, bool ignoreError, out ContentsAddInfo add, out ContentsChangeInfo change)
        {
            // Same as the wrapper variant, but with no WrapperParam.
            return FWrapConvertMetaToData(null, metaPath, bookPath, account, password, isLocal, ref timeZone, ref timeDiff, det, removeSameClassify, ignoreError, out add, out change);

        }
        public static ErrorID.BesErrorID FWrapConvertMetaToData(WrapperParam wparam, string[] metaPath, string bookPath, string account, string password, bool isLocal, ref string timeZone, ref string timeDiff,
            ContentsDetailInfo det, bool removeSameClassify, bool ignoreError, out ContentsAddInfo add, out ContentsChangeInfo change)
        {
            // Every list starts out empty so the converters can append without null checks. Lists
            // that are still empty are set to null further down.
            change = new ContentsChangeInfo();    //変更登録用の情報を生成
            change.book = new List<ContentsChangeInfo.ContentsBookmarkChangeInfo>();
            change.officer = new List<ContentsChangeInfo.ContentsOfficerChangeInfo>();
            change.gpio = new List<ContentsChangeInfo.ContentsGPIOChangeInfo>();
            change.events = new List<ContentsChangeInfo.ContentsEventChangeInfo>();
            change.caseFile = new List<ContentsChangeInfo.ContentsCaseFileChangeInfo>();
			change.inputInfo = new List<ContentsChangeInfo.ContentsInputChangeInfo>();
			change.streamInfo = new List<ContentsChangeInfo.ContentsStreamChangeInfo>();
			change.presetInfo = new List<ContentsChangeInfo.ContentsPresetChangeInfo>();

            add = new ContentsAddInfo();       //登録用の情報を生成
            add.book = new List<ContentsAddInfo.ContentsBookSet>();
            add.officer = new List<ContentsAddInfo.ContentsOfcrSet>();
            add.gpio = new List<ContentsAddInfo.ContentsGPIOSet>();
            add.events = new List<ContentsAddInfo.ContentsEventSet>();
            add.caseFile = new List<ContentsAddInfo.ContentsCaseFileSet>();
            add.caseFileNumber = new List<ContentsAddInfo.ContentsCaseFileSet>();
			add.inputInfo = new List<ContentsAddInfo.ContentsInputInfoSet>();
			add.streamInfo = new List<ContentsAddInfo.ContentsStreamInfoSet>();
			add.presetInfo = new List<ContentsAddInfo.ContentsPresetInfoSet>();

            if (metaPath == null || metaPath.Length == 0)
            {
                // When no meta files are given but the content has a Snapshot file, bookPath
                // becomes the only meta path. det must be non-null here.
                if (det.file.Exists(item => { return ContentsFileKind.Snapshot == item.kind; }))
                {
                    metaPath = new string[1];
                    metaPath[metaPath.Length - 1] = bookPath;
                }
            }

            ErrorID.BesErrorID ret = FWrapconvertMetaToData(wparam, metaPath, account, password, isLocal, ref timeZone, ref timeDiff, det, ref add, ref change);
            // If meta conversion left any of the three time zone fields empty, all three are taken
            // from the OS. The ref timeZone and timeDiff are changed only to non-empty values, so
            // the bookmark step below uses the same zone.
            if (add != null && add.fileInfo != null && (string.IsNullOrEmpty(add.fileInfo.timeZone) || string.IsNullOrEmpty(add.fileInfo.timeZone2) || string.IsNullOrEmpty(add.fileInfo.timeZoneGmt)))
            {
                UtilFunc.SetOSTimeZoneInfo(out add.fileInfo.timeZone2, out add.fileInfo.timeZone, out add.fileInfo.timeZoneGmt);
                timeZone = (string.IsNullOrEmpty(add.fileInfo.timeZone)) ? timeZone : add.fileInfo.timeZone;
                timeDiff = (string.IsNullOrEmpty(add.fileInfo.timeZoneGmt)) ? timeDiff : add.fileInfo.timeZoneGmt;
            }

            // Bookmark conversion runs after meta conversion because it needs the time zone
            // settled above. It is skipped after a meta failure unless ignoreError is set.
            if (ErrorID.BesErrorUtl.IsSuccess(ret) || ignoreError)
            {
                ret = FWrapconvertBookmarkToData(wparam, bookPath, account, password, isLocal, timeZone, timeDiff, removeSameClassify, det, ref add, ref change);
            }

            // With ignoreError set, no conversion error is returned. The method reports success
            // from here on.
            if (ErrorID.BesErrorUtl.IsSuccess(ret) == false && ignoreError == false)
            {
                return ret;
            }

            // 未割り当てドライブへの登録、および、登録・変更の場合は、無し（[-]0個の場合）をUserViewServerへ送信しない。
            int cnt = 0;

            // Each list that is still empty is set to null and counted. There are nine add lists
            // in all.
            if (add.book.Count == 0)
            {
                add.book = null;
                cnt++;
            }

            if (add.caseFile.Count == 0)
            {
                add.caseFile = null;
                cnt++;
            }

            if (add.caseFileNumber.Count == 0)
            {
                add.caseFileNumber = null;
                cnt++;
            }

            if (add.events.Count == 0)
            {
                add.events = null;
                cnt++;
            }

            if (add.gpio.Count == 0)
            {
                add.gpio = null;
                cnt++;
            }

            if (add.officer.Count == 0)
            {
                add.officer = null;
                cnt++;
            }

			if (add.inputInfo.Count == 0)
			{
				add.inputInfo = null;
				cnt++;
			}
			
			if (add.streamInfo.Count == 0)
			{
				add.streamInfo = null;
				cnt++;
			}

			if (add.presetInfo.Count == 0)
			{
				add.presetInfo = null;
				cnt++;
			}

            // add is dropped only when all nine lists are empty, there is no bookClear request and
            // there is no fileInfo. A single bookmark keeps add, with the other lists set to null.
            if (cnt == 9 && add.reqInfo.bookClear == false && add.fileInfo == null)
            {
                //対象データが全て0個でかつ、しおりクリア指示がない場合、UVSへ通知が不要なので、UVSへの通知を行わない
                add = null;
            }

            // change has eight lists. It has no equivalent of caseFileNumber.
            cnt = 0;
            if (change.book.Count == 0)
            {
                change.book = null;
                cnt++;
            }

            if (change.caseFile.Count == 0)
            {
                change.caseFile = null;
                cnt++;
            }

            if (change.events.Count == 0)
            {
                change.events = null;
                cnt++;
            }

            if (change.gpio.Count == 0)
            {
                change.gpio = null;
                cnt++;
            }

            if (change.officer.Count == 0)
            {
                change.officer = null;
                cnt++;
            }

			if (change.inputInfo.Count == 0)
			{
				change.inputInfo = null;
				cnt++;
			}

			if (change.streamInfo.Count == 0)
			{
				change.streamInfo = null;
				cnt++;
			}

			if (change.presetInfo.Count == 0)
			{
				change.presetInfo = null;
				cnt++;
			}

            // A set entity or fileInfo keeps change alive even when all eight lists are empty.
            if (cnt == 8 && change.entity == null && change.fileInfo == null)
            {
                //対象データが全て0個の場合、変更不要なので、UVSへの通知を行わない
                change = null;
            }

            // Success is returned even when ret holds an error that was passed over because of
            // ignoreError.
            return ErrorID.BesErrorID.ErrorSuccess;
        }
        private static ErrorID.BesErrorID convertMetaToData(string[] metaPath, string account, string password, bool isLocal, ref string timeZone, ref string timeDiff,
            ContentsDetailInfo det, ref ContentsAddInfo add, ref ContentsChangeInfo change)
        {
            // Passes a null WrapperParam through to the wrapper version.
            return FWrapconvertMetaToData(null, metaPath, account, password, isLocal, ref timeZone, ref timeDiff, det, ref add, ref change);
        }
    }
}
