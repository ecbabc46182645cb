/*
 * Applies an uploaded bookmark metadata file to one contents item and to the contents that share
 * bookmarks with it. UpdateMetaFile checks the request and takes a contents lock. It then starts a
 * thread that keeps the lock updated, loads the contents details and turns the local file into
 * add/change parameters plus merged bookmark lists keyed by an int. After checking permissions it
 * copies the bookmark file to every drive and records the changes. updateMergedBookmark repeats
 * the file rewrite and the database update for each merged key. Both methods share the
 * oldFile/copyFile lists and the clustered/status values by reference, and hand them to
 * restoreOldFile when their try block ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// BECに関する機能を実装するクラスです。
    /// </summary>
    partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// コンテンツにブックマークファイルを書き込みます。
        /// </summary>
        /// <param name="vManager">処理主体</param>
        /// <param name="pID">処理ID</param>
        /// <param name="param">パラメータ</param>
        /// <param name="metaFile">ローカルのメタファイル</param>
        /// <param name="retPack">送信データ</param>
        protected void UpdateMetaFile(ref IContentsManager vManager, ProcID pID, ref ContentsUpdateMetaFile param, string metaFile, out SendDataPack retPack)
        {
            // Every exit reports through args, which is wrapped into retPack with the same pID;
            // End is set at the start so each reply, success or failure, is marked as final.
            ContentsEventArgs args = new ContentsEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();

            args.End = true;

            // These three checks run before the try block, so on these early returns the finally
            // block does not run and metaFile is not deleted.
            if (param == null || string.IsNullOrEmpty(metaFile))
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            if (!File.Exists(metaFile))
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.NotFindFile;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            // Only bookmark metadata is handled here; any other metaKind is rejected as an invalid
            // parameter rather than as unsupported.
            if (ContentsMetaKind.Bookmark != param.metaKind)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            // oldFile and copyFile collect the files that copyBookmarkFileToAllDrive replaces and
            // writes; clustered and copyStatus travel with them into every copy and restore call.
            BesErrorID wrapErr;
            bool clustered = false;
            double copyStatus = 0d;
            var oldFile = new List<ContentsDetailInfo.ContentsDriveDetail>();
            var copyFile = new List<ContentsDetailInfo.ContentsDriveDetail>();

            long lockLinkID = 0;
            // The new lock is of kind FileDelete, for the entity in param, and passes carePlayLock
            // through; the link lock flag is set on it just below, inside the try block.
            ContentsLock lockParam = ContentsLock.UseNewLock(0, param.entityID, ContentsLockKind.FileDelete, 180, false, param.carePlayLock);
            // A link lock is requested only for CleanUpdate, so with
            // CleanUpdateWithoutClassifyPerm or any other option only the entity itself is locked.
            bool linkLock = (ContentsUpdateMetaFile.UploadOption.CleanUpdate == param.uploadOption);
            try
            {
                // From here on, any return still runs the finally block, which deletes metaFile,
                // restores replaced files and builds retPack.
                lockParam.NewLock.linkLock = linkLock;

                // ①ロック
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(lockParam, out lockLinkID, out error)))
                {
                    // When locking fails, no update thread is started and args.InnerData stays
                    // unset.
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.entityID, pID, error.errID),
                            error.err),
                        false);

                    args.IsSuccess = false;
                    args.Error = error;

                    return;
                }

                // The lock ID returned by LockContents is turned into an update-lock parameter,
                // and UpdateLocking receives it on its own thread; the thread object is kept in
                // args.InnerData so that it travels back with the reply.
                lockParam = ContentsLock.UseUpdateLock(lockLinkID, 180);
                args.InnerData = new Thread(UpdateLocking);
                (args.InnerData as Thread).Name = "Update Locking Thread (ServiceForBEC)";
                (args.InnerData as Thread).Start(lockParam);

                // ②リンク先の取得
                List<int> entityIDList = getLockedEntityIDList(vManager, param.entityID, linkLock, lockLinkID, out error);
                // An empty list is treated like a failure: the request stops and reports whatever
                // error getLockedEntityIDList put in error.
                if (entityIDList == null || entityIDList.Count == 0)
                {
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.entityID, pID, error.errID),
                            error.err),
                        false);

                    args.IsSuccess = false;
                    args.Error = error;

                    return;
                }

                // ③情報取得
                ContentsGetInfomation getParam = new ContentsGetInfomation()
                {
                    sysID = 0,
                    entityID = param.entityID,
                    load =
                        ContentsInfoLoad.Entity |
                        ContentsInfoLoad.Drive |
                        ContentsInfoLoad.File |
                        ContentsInfoLoad.Book |
                        ContentsInfoLoad.IsUserPermission,
                    isUserPermissionUser = (int)vManager.ProcessUserID,
                };
                // Book data and the caller's permission flags are loaded together, because
                // getBookName and the permission checks below both read from detail.
                ContentsDetailInfo detail;
                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(getParam, out detail, out error)))
                {
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", param.entityID, pID, error.errID),
                            error.err),
                        false);

                    args.IsSuccess = false;
                    args.Error = error;

                    return;
                }

                // isLocal decides whether timestamps are read and written as local time during
                // conversion; the same flag is later handed to each merged update.
                bool isLocal = BesUtil.IsLocalTime(detail);
                bool noBook;
                string bookName;
                getBookName(param, detail, out noBook, out bookName);

                // ブックの全削除権限チェック
                if (!param.noPermissionCheck)
                {
                    // Clearing all classify bookmarks needs the classify permission on the main
                    // contents, unless the request asks to skip permission checks.
                    if (ContentsUpdateMetaFile.UploadOption.CleanUpdateWithoutClassifyPerm == param.uploadOption &&
                        !detail.isUserPermission.classify)
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, pID), false);
                        args.IsSuccess = false;
                        args.Error.errID = DBErrorID.ContentsNoPermit;
                        return;
                    }
                }

                // パラメータ変換
                ContentsAddInfo add;
                ContentsChangeInfo change;
                Dictionary<int, List<XMLBookmarkData.XMLMergedBookmark>> mergeBook;
                bool mergedBook;
                // This check runs even when noPermissionCheck is set. mainFile is the first file's
                // name, or null when detail has no files.
                if (ContentsUpdateMetaFile.UploadOption.CleanUpdateWithoutClassifyPerm == param.uploadOption)
                {
                    // Bookmark判定のみのため、事前に確認しておく
                    ContentsCheckClassifyUpdate checkParam = new ContentsCheckClassifyUpdate()
                    {
                        entityID = param.entityID,
                        mainFile =
                            (detail.file != null && detail.file.Count > 0 ? detail.file[0].fileName : null),
                        classifyInfo = param.classify,
                    };

                    if (!BesErrorUtl.IsSuccess(vManager.CheckClassifyUpdate(checkParam, out error)))
                    {
                        args.IsSuccess = false;
                        args.Error = error;
                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringList(
                                BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeBookmark", param.entityID, param.metaKind, error.errID),
                                error.err),
                            false);

                        return;
                    }
                }

                // The conversion is given the locked entity list and detail. When fileInfo, its
                // timeZone or its timeZoneGmt is missing, an empty string is passed in its place.
                // It yields add/change parameters for the main contents, merged bookmark lists
                // keyed by an int, and mergedBook.
                if (!BesErrorUtl.IsSuccess(wrapErr = BesUtil.FWrapConvertMetaToData(null,
                    metaFile, null, null, isLocal, detail != null && detail.fileInfo != null && detail.fileInfo.timeZone != null ? detail.fileInfo.timeZone : string.Empty, detail != null && detail.fileInfo != null && detail.fileInfo.timeZoneGmt != null ? detail.fileInfo.timeZoneGmt : string.Empty, false, param.entityID, entityIDList,
                    detail,
                    out add, out change, out mergeBook, out mergedBook)))
                {
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeBookmark", param.entityID, param.metaKind, wrapErr),
                        false);

                    args.IsSuccess = false;
                    // Any conversion failure is reported to the client as Nosupport; the wrapper's
                    // own error code only goes to the event log.
                    args.ErrorErrID = DBErrorID.Nosupport;

                    return;
                }

                // 権限チェック
                bool cleanUpdate = false, needBook = false, needClassify = false, needSnapshot = false;
                // cleanUpdate can only become true here, so when noPermissionCheck is set it stays
                // false and the merged block further down runs whenever mergeBook is not null.
                if (!param.noPermissionCheck)
                {
                    if (ContentsUpdateMetaFile.UploadOption.CleanUpdate == param.uploadOption)
                    {
                        cleanUpdate = true;

                        // Add Snapshot, Classify権限チェック
                        if (add != null && add.book != null)
                        {
                            // Because of the else-if chain each added bookmark can set at most one
                            // flag per pass. The loop stops once snapshot, classify and bookmark
                            // needs are all found.
                            for (int i = 0; i < add.book.Count; i++)
                            {
                                if (!needSnapshot && ContentsEventKind.Snapshot == add.book[i].eventKind)
                                {
                                    needSnapshot = true;
                                }
                                else if (!needClassify && ContentsBookmarkKind.Classify == add.book[i].bookmarkKind)
                                {
                                    needClassify = true;
                                }
                                else if (!needBook && ContentsBookmarkKind.Bookmark == add.book[i].bookmarkKind)
                                {
                                    needBook = true;
                                }

                                if (needBook && needClassify)
                                {
                                    if (needSnapshot)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // Change Snapshot, ブックマーク権限チェック
                        if (change != null && change.book != null)
                        {
                            // For a changed bookmark marked for deletion its request info is
                            // inspected; otherwise its option info is. Each matched kind sets its
                            // flag and skips to the next entry.
                            for (int i = 0; i < change.book.Count; i++)
                            {
                                if (needBook && needClassify)
                                {
                                    if (needSnapshot)
                                    {
                                        break;
                                    }
                                }

                                if (change.book[i].reqInfo != null && change.book[i].reqInfo.delete)
                                {
                                    if (!needSnapshot && ContentsEventKind.Snapshot == change.book[i].reqInfo.eventKind)
                                    {
                                        needSnapshot = true;
                                        continue;
                                    }

                                    if (!needClassify && ContentsBookmarkKind.Classify == change.book[i].reqInfo.bookmarkKind)
                                    {
                                        needClassify = true;
                                        continue;
                                    }

                                    if (!needBook && ContentsBookmarkKind.Bookmark == change.book[i].reqInfo.bookmarkKind)
                                    {
                                        needBook = true;
                                    }
                                }
                                else if (change.book[i].optInfo != null)
                                {
                                    if (!needSnapshot && ContentsEventKind.Snapshot == change.book[i].optInfo.eventKind)
                                    {
                                        needSnapshot = true;
                                        continue;
                                    }

                                    if (!needClassify && ContentsBookmarkKind.Classify == change.book[i].optInfo.bookmarkKind)
                                    {
                                        needClassify = true;
                                        continue;
                                    }
                                    
                                    if (!needBook && ContentsBookmarkKind.Bookmark == change.book[i].optInfo.bookmarkKind)
                                    {
                                        needBook = true;
                                    }
                                }
                            }
                        }

                        // When bookmark-kind entries are involved, every merged bookmark's own
                        // contents is read, and the caller must hold classify permission on each
                        // of them.
                        if (needBook && mergeBook != null)
                        {
                            ContentsGetInfomation getBookParam = new ContentsGetInfomation();
                            foreach (int drive in mergeBook.Keys)
                            {
                                List<XMLBookmarkData.XMLMergedBookmark> books = mergeBook[drive];
                                for (int i = 0; i < books.Count; i++)
                                {
                                    getBookParam.sysID = 0;
                                    getBookParam.entityID = books[i].entityID;
                                    getBookParam.load = ContentsInfoLoad.IsUserPermission;
                                    getBookParam.isUserPermissionUser = (int)vManager.ProcessUserID;

                                    ContentsDetailInfo getBookDetail;
                                    if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(getBookParam, out getBookDetail, out error)))
                                    {
                                        BesOutputLog.OutputBECEventLog(
                                            BesOutputLog.StringList(
                                                BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", getBookParam.entityID, pID, error.errID),
                                                error.err),
                                            false);

                                        args.IsSuccess = false;
                                        args.Error = error;

                                        return;
                                    }
                                    if (!getBookDetail.isUserPermission.classify)
                                    {
                                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, pID), false);
                                        args.IsSuccess = false;
                                        args.Error.errID = DBErrorID.ContentsNoPermit;
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When no bookmark-kind entry was found, a merged entry marked deleted
                            // still sets needBook. The break only leaves the inner loop of the
                            // current key.
                            if (mergeBook != null)
                            {
                                foreach (int drive in mergeBook.Keys)
                                {
                                    for (int i = 0; i < mergeBook[drive].Count; i++)
                                    {
                                        if (mergeBook[drive][i].deleted)
                                        {
                                            needBook = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Each flag that was set is tested against one of the caller's permission
                        // flags on the main contents, and any failed test refuses the whole
                        // update.
                        if ((needBook && !detail.isUserPermission.classify ||
                            needClassify && !detail.isUserPermission.bookmark ||
                            needSnapshot && !detail.isUserPermission.snapshots))
                        {
                            BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, pID), false);
                            args.IsSuccess = false;
                            args.Error.errID = DBErrorID.ContentsNoPermit;
                            return;
                        }
                    }
                }

                // ④ブックマークファイルの上書き
                // ⑤コンテンツ情報の変更
                if ((detail.book != null && detail.book.Count > 0) ||
                    (!noBook || !mergedBook))
                {
                    DBErrorID errorID;
                    // The file is copied to every drive before the database is changed; if the
                    // copy fails, nothing is recorded and the finally block restores the replaced
                    // files.
                    if (!BesErrorUtl.IsSuccess(wrapErr = copyBookmarkFileToAllDrive(detail, metaFile, bookName, ref oldFile, ref copyFile, ref clustered, ref copyStatus, out errorID)))
                    {
                        args.IsSuccess = false;
                        args.ErrorErrID = errorID;
                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeBookmark", param.entityID, param.metaKind, wrapErr),
                            false);

                        return;
                    }

                    // The local metaFile and its name are passed only when the contents had no
                    // bookmark file, so that a new bookmark file entry can be registered;
                    // otherwise null is passed for both.
                    if (!updateBookmarkChanges(vManager, param.entityID, param.caseFileAsgn,
                        noBook ? metaFile : null,
                        noBook ? bookName : null,
                        add, change,
                        out error))
                    {
                        args.IsSuccess = false;
                        args.Error = error;
                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringList(
                                BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeBookmark", param.entityID, param.metaKind, error.errID),
                                error.err),
                            false);

                        return;
                    }

                    // 成功したので、古いブックマークファイルを削除します
                    removeOldFile(ref oldFile, ref copyFile);
                }

                // ④相乗りブックマークファイルの上書き
                // ⑤相乗りコンテンツ情報の変更
                if ((!cleanUpdate || needBook) && mergeBook != null)
                {
                    foreach (int drive in mergeBook.Keys)
                    {
                        // Each key of mergeBook is passed on as the entityID of
                        // updateMergedBookmark. The first failure stops the loop, leaving args as
                        // that call set it, and keys already handled stay updated.
                        if (!updateMergedBookmark(
                                vManager, pID, drive, isLocal,
                                mergeBook[drive],
                            ref oldFile, ref copyFile, ref clustered, ref copyStatus, ref args))
                        {
                            // ブックマークファイルの生成に失敗したら、そこで終了
                            return;
                        }
                    }
                }

                // Success is reported only after the main contents and every merged key have been
                // processed.
                args.IsSuccess = true;

                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeBookmark", param.entityID, param.metaKind),
                    true);
            }
            catch (System.Exception err)
            {
                // Exceptions thrown inside updateMergedBookmark, such as a failure to parse or
                // write the bookmark file, also land here and are reported as ErrorInServer.
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                        err.Message),
                    false);
                BesOutputLog.OutputError(err.Message);
            }
            finally
            {
                try
                {
                    // The uploaded meta file is consumed by this request, so it is deleted whether
                    // the update worked or not; a failed delete is ignored so that it cannot hide
                    // the real result.
                    File.Delete(metaFile);
                }
                catch
                {
                }

                // restoreOldFile receives whatever the copy lists still hold; after a successful
                // removeOldFile these are the same lists that were just processed.
                restoreOldFile(ref oldFile, ref copyFile, ref clustered, ref copyStatus);
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
            }
        }

        /// <summary>
        /// ブック名を取得します。
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <param name="detail">コンテンツ情報</param>
        /// <param name="noBook">true:依頼ファイルなし</param>
        /// <param name="bookName">依頼ファイル名</param>
        private static void getBookName(
            ContentsUpdateMetaFile param,
            ContentsDetailInfo detail,
            out bool noBook,
            out string bookName)
        {
            // The first file of kind Bookmark supplies the name. If there is no such file, or its
            // name is empty, noBook becomes true and the name falls back to the file name part of
            // param.localFile.
            noBook = false;
            bookName = null;

            if (detail.file != null)
            {
                var bookFile = detail.file
                    .Find(item => item.kind == ContentsFileKind.Bookmark);
                if (bookFile != null)
                {
                    bookName = bookFile.fileName;
                }
            }

            if (string.IsNullOrEmpty(bookName))
            {
                noBook = true;
                bookName = Path.GetFileName(param.localFile);
            }
        }

        /// <summary>
        /// 相乗りコンテンツを更新します。
        /// </summary>
        /// <param name="vManager">処理主体</param>
        /// <param name="pID">処理ID</param>
        /// <param name="entityID">コンテンツID</param>
        /// <param name="isLocal">true:ローカルTS</param>
        /// <param name="mergedClassify">相乗りブックマークリスト</param>
        /// <param name="oldFile">退避する古いファイルのリスト</param>
        /// <param name="copyFile">退避した新しいファイルのリスト</param>
        /// <param name="stop">true:削除されたのでコピー中止</param>
        /// <param name="status">コピーの進捗状況</param>
        /// <param name="args">戻り値</param>
        private static bool updateMergedBookmark(
            IContentsManager vManager,
            ProcID pID,
            int entityID,
            bool isLocal,
            List<XMLBookmarkData.XMLMergedBookmark> mergedClassify,
            ref List<ContentsDetailInfo.ContentsDriveDetail> oldFile,
            ref List<ContentsDetailInfo.ContentsDriveDetail> copyFile,
            ref bool stop,
            ref double status,
            ref ContentsEventArgs args)
        {
            // Each merged key is handled as its own contents item: its details are reloaded with
            // FileInfo, because its time zone is needed to parse its bookmark file.
            BesErrorID wrapErr;
            string newFile = null;
            DBErrorInfo error = new DBErrorInfo();
            ContentsGetInfomation getParam = new ContentsGetInfomation()
            {
                sysID = 0,
                entityID = entityID,
                load =
                    ContentsInfoLoad.Entity |
                    ContentsInfoLoad.Drive |
                    ContentsInfoLoad.File |
                    ContentsInfoLoad.Book |
                    ContentsInfoLoad.FileInfo |
                    ContentsInfoLoad.IsUserPermission,
                isUserPermissionUser = (int)vManager.ProcessUserID,
            };
            ContentsDetailInfo detail;
            // These failures return before the try block, so restoreOldFile is not called for them
            // here; the caller's finally block still restores the shared lists.
            if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(getParam, out detail, out error)))
            {
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", entityID, pID, error.errID),
                        error.err),
                    false);

                args.IsSuccess = false;
                args.Error = error;

                return false;
            }
            // The caller must hold classify permission on every merged contents, even when the
            // main request skipped permission checks.
            if (!detail.isUserPermission.classify)
            {
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, pID), false);
                args.IsSuccess = false;
                args.Error.errID = DBErrorID.ContentsNoPermit;
                return false;
            }

            try
            {
                // 削除されたブックマークを省く
                mergedClassify.RemoveAll(item => item.deleted);

                string mainName = null;

                // ブックマーク情報の作成
                XMLBookmarkData book;
                // For a contents item with status Deleted, no file is read or copied. The bookmark
                // set is built only from the merged entries, and ts takes the local or UTC value
                // according to isLocal, with utcTs left null, so that only the database side is
                // compared below.
                if (ContentsStatus.Deleted == detail.entity.status)
                {
                    // 廃棄
                    book = new XMLBookmarkData();
                    book.bookmark = new List<XMLBookmarkData.XMLBookmark>();
                    book.bookmark.AddRange(
                        mergedClassify.ConvertAll(item => new XMLBookmarkData.XMLBookmark()
                        {
                            field4 = item.field4,
                            field5 = item.field5,
                            ts = (isLocal ? item.ts : item.utcTs),
                            utcTs = null,
                            evType = item.evType,
                            desc = item.desc,
                            frame = item.frame,
                            md5Key = item.md5Key,
                            bookType = item.bookType,
                        }));
                }
                else
                {
                    // 有効なコンテンツ
                    if (detail.file != null)
                    {
                        var bookFile = detail.file
                            .Find(item => item.kind == ContentsFileKind.Bookmark);
                        if (bookFile != null)
                        {
                            mainName = bookFile.fileName;
                        }
                    }

                    // The existing bookmark file is read from the first drive using that drive's
                    // path and credentials and the contents' time zones; a missing name or a parse
                    // failure throws, and the exception reaches the caller's catch block.
                    if (string.IsNullOrEmpty(mainName) || !BesErrorUtl.IsSuccess(BesUtil.FWrapParseXmlBookmark(new WrapperParam(detail.drive[0]),
                        Path.Combine(detail.drive[0].fullPath, mainName), detail.drive[0].account, detail.drive[0].password, isLocal, detail.fileInfo.timeZone, detail.fileInfo.timeZoneGmt, false, out book)))
                    {
                        throw new Exception("Cannot parse bookmark file.");
                    }

                    // All classify entries are replaced by the merged list, and other bookmark
                    // kinds in the file are kept. Here both ts and utcTs are copied unchanged.
                    book.bookmark.RemoveAll(item =>
                        ContentsBookmarkKind.Classify == item.bookKind);
                    book.bookmark.AddRange(
                        mergedClassify.ConvertAll(item => new XMLBookmarkData.XMLBookmark()
                        {
                            field4 = item.field4,
                            field5 = item.field5,
                            ts = item.ts,
                            utcTs = item.utcTs,
                            evType = item.evType,
                            desc = item.desc,
                            frame = item.frame,
                            md5Key = item.md5Key,
                            bookType = item.bookType,
                        }));

                    // 新しいファイル名の形成
                    string newFileName = Path.Combine(
                        TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up")),
                        mainName);

                    if (!BesErrorUtl.IsSuccess(BesUtil.FWrapWriteXmlBookmark(WrapperParam.Default,
                        newFileName, book, isLocal)))
                    {
                        throw new Exception("Cannot write bookmark file.");
                    }

                    // 新しいブックマークファイルのコピー
                    newFile = newFileName;

                    DBErrorID errorID;
                    if (!BesErrorUtl.IsSuccess(wrapErr = copyBookmarkFileToAllDrive(detail, newFile, mainName, ref oldFile, ref copyFile, ref stop, ref status, out errorID)))
                    {
                        args.IsSuccess = false;
                        args.ErrorErrID = errorID;
                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeBookmark", entityID, ContentsMetaKind.Bookmark, wrapErr),
                            false);

                        return false;
                    }
                }

                // コンテンツ情報の変更

                ContentsAddInfo add = new ContentsAddInfo();
                ContentsChangeInfo change = new ContentsChangeInfo();

                // The difference between the stored bookmarks and the rebuilt set is turned into
                // add/change parameters; the database update that follows passes false, null and
                // null, so it does not register a new bookmark file.
                BesUtil.CheckBookmarkDiffAndCreateParam(detail, book, false, ref add, ref change);

                if (!updateBookmarkChanges(vManager, entityID, false, null, null, add, change, out error))
                {
                    args.IsSuccess = false;
                    args.Error = error;
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeBookmark", entityID, ContentsMetaKind.Bookmark, error.errID),
                            error.err),
                        false);

                    return false;
                }

                // On success the files replaced on this contents' drives are removed before
                // returning true; the finally block still runs afterwards.
                removeOldFile(ref oldFile, ref copyFile);
                return true;
            }
            finally
            {
                try
                {
                    if (!string.IsNullOrEmpty(newFile))
                    {
                        File.Delete(newFile);
                    }
                }
                catch
                {
                }

                // The shared lists are restored at the end of every call, so a failure on one
                // merged key does not leave its drives holding a half-applied copy.
                restoreOldFile(ref oldFile, ref copyFile, ref stop, ref status);
            }
        }
    }
}
