/*
 * Handles video content requests: deleting an entity and its files, looking up details, fetching
 * trimmed info with an optional thumbnail, searching and adding. Every method takes an
 * IContentsManager and a ProcID, puts its outcome in a ContentsEventArgs with End set, and returns
 * it through a SendDataPack built with NORMAL_DATA and the ProcID, also on the early null-manager
 * exits. Deletion holds a content lock for its whole run, renewed by a background thread and
 * released in a finally block, and sends per-file progress over the ITcpCom. GetContentsInfo
 * widens the requested load flags before the query and uses updateDetailInfo to cut the result
 * back to what the caller asked for.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    partial class ServiceForBEC
    {
        // 共通処理
        protected void DeleteVideo(ref IContentsManager vManager, ProcID pID, ref ContentsDel param, ref ITcpCom com, out SendDataPack retPack)
        {
            // Deletes one entity in stages: it locks the entity, checks the caller's delete
            // permission, marks it DeletionProc, updates bookmarks, deletes files drive by drive
            // and then removes the management record. Every return inside the try still runs the
            // finally block, which unlocks and builds retPack from ret. Only the two guard exits
            // before the try build the pack themselves.
            var ret = new ContentsEventArgs(pID);
            var err = new DBErrorInfo();
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            var getInfo = new ContentsGetInfomation();
            ContentsDetailInfo detail;
            // Requests a new FileDelete lock on the entity with 300 as its time value. The lock is
            // held only once LockContents succeeds and yields a lockID.
            var tmpLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, param.entityID,
                ContentsLockKind.FileDelete, 300, false);
            // Stays 0 unless the lock is taken, and the finally block unlocks only a non-zero ID,
            // so a failed lock attempt is never released.
            long lockID = 0;
            int EachCount = 0;
            try
            {
                // 他の送信元ではないか確認
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(tmpLock, out lockID, out err)))
                {
                    // The entity is already locked elsewhere and nothing has been changed yet, so
                    // the request ends here with the manager's error.
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                    {
                        //コンテンツのロック取得に失敗したため処理を中断する
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents",
                            param.entityID, pID, err.errID ),
                        //詳細エラー情報
                        err.err
                    }), false);
                    ret.IsSuccess = false;
                    ret.Error = err;
                    return;
                }
                // ロックを更新用に取得しなおし
                tmpLock = ContentsLock.UseUpdateLock(lockID, 300);
                // tmpLock is now an update lock for the held lockID. A thread running
                // UpdateLocking receives it, and the thread object is kept in ret.InnerData.
                ret.InnerData = new Thread(this.UpdateLocking);
                ((Thread)ret.InnerData).Name = "Update Locking Thread (ServiceForBEC)";
                ((Thread)ret.InnerData).Start(tmpLock);
                // The query loads entity data under the process user's ID, so the result carries
                // that user's permission flags, which are checked below.
                getInfo.sysID = BesEnviroment.SystemID;
                getInfo.entityID = param.entityID;
                getInfo.load = ContentsInfoLoad.Entity;
                getInfo.isUserPermissionUser = (int)vManager.ProcessUserID;
                    // 対象コンテンツの情報を取得
                    if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(getInfo, out detail, out err)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]{
                        //ドライブの情報を取得できなかったため削除処理を中断する
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoDrive", pID),
                        //詳細エラー情報
                        err.errID.ToString(),
                        err.err
                    }), false);
                    ret.Error = err;
                    ret.IsSuccess = false;
                    return;
                }
                // A successful call can still return no detail, and that case is reported as
                // ContentsNotFindDrive.
                if (detail == null)
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat(
                        "<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", param.entityID, pID, 0), false);
                    ret.IsSuccess = false;
                    ret.Error.errID = DBErrorID.ContentsNotFindDrive;
                    return;
                }
                // Permission is checked before any state changes, so a user without delete rights
                // leaves the content untouched. The retPack set here is replaced by the one the
                // finally block builds.
                if (detail.isUserPermission == null ||
                    detail.isUserPermission.delete == false)
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat(
                        //ユーザ({0})は({1})を指定された行為を実施する権限を持たないため処理を中断する
                        "<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID,
                        pID), false);
                    ret.IsSuccess = false;
                    ret.Error.errID = DBErrorID.ContentsNoPermit;
                    //部分的に削除処理を実施しないように権限チェックを実施する
                    retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                    return;
                }
                // 状態を「Deletion Proc.」
                var changeInfo = new ContentsChangeInfo();
                // The first change sets the entity status to DeletionProc before any file is
                // touched.
                changeInfo.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                changeInfo.reqInfo.entityID = param.entityID;
                changeInfo.entity.optInfo.status = ContentsStatus.DeletionProc;
                // Archived content also gets noAutoDelete set in the same change.
                if (ContentsStatus.Archive == detail.entity.status)
                {
                    changeInfo.entity.optInfo.noAutoDelete = true;  // Archive指定は自動削除除外設定とする
                }
                // If the status change fails, nothing has been modified yet, so the request stops
                // before bookmarks or files are touched.
                if (!BesErrorUtl.IsSuccess(vManager.ChangeInfo(changeInfo, out err)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                    {
                        BesOutputLog.StringFormat(
                            //コンテンツ({0})情報の削除に失敗しました
                        "<RES>BESExtendServerClass.ForBEC.CannotDeleteContentsInfo", param.entityID, err.errID),
                        err.err
                    }), false);
                    ret.Error = err;
                    ret.IsSuccess = false;
                    return;
                }
                // ブックマーク情報更新
                var saveRet = true;
                // A bookmark update failure is logged but does not return. Instead it clears
                // saveRet, which skips the file deletion and the record removal below.
                if (!BesErrorUtl.IsSuccess(BesUtil.UpdateBookmarkTS(vManager, detail, out err)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                    {
                        BesOutputLog.StringFormat(
                            //コンテンツ({0})情報の削除に失敗しました
                            "<RES>BESExtendServerClass.ForBEC.CannotDeleteContentsInfo", param.entityID, err.errID),
                        err.err
                    }), false);
    //この段でエラー発生しても削除処理は止めない
                    saveRet = false;
                }

                // ファイル削除準備
                var allFileCnt = 0;
                // allFileCnt is the progress denominator and fileCnt the numerator.
                var fileCnt = 0;
                // retFiles holds drive entries and driveDetails holds file entries. Each gathers
                // the mp4 pair and the capture pair, but a pair is added only when both of its
                // lists are present.
                var retFiles = new List<ContentsDetailInfo.ContentsDriveDetail>();
                var driveDetails = new List<ContentsDetailInfo.ContentsFilesDetail>();
                    // 動画情報
                if (saveRet &&
                    detail.mp4drive != null && detail.mp4File != null)
                {
                    retFiles.AddRange(detail.mp4drive);
                    driveDetails.AddRange(detail.mp4File);
                }
                // キャプチャーファイル情報
                if (saveRet &&
                    detail.drive != null && detail.file != null)
                {
                    retFiles.AddRange(detail.drive);
                    driveDetails.AddRange(detail.file);
                }
                // Counts, per drive, the files whose driveID matches it. A file is counted once
                // for each drive entry that shares its driveID, matching how the deletion loop
                // below visits files.
                if (saveRet && retFiles != null && driveDetails != null)
                {
                    foreach (var drive in retFiles)
                    {
                        var files = driveDetails.FindAll(
                            obj =>
                                drive.driveID == obj.driveID);
                        allFileCnt += files.Count;
                    }
                }

                /* ファイル削除処理 */
                if (saveRet && retFiles != null && driveDetails != null)
                {
                    // Holds full paths already handled. A path met again under another entry is
                    // not deleted a second time, but it still advances the progress count.
                    var Skips = new List<string>();
                    foreach (var drive in retFiles)
                    {
                        // Marks a failed file delete on this drive. A failure keeps the drive's
                        // placement record and blocks the final record removal.
                        var fidleterr = false;
                        // Files are matched to this drive by driveID, and each full path is the
                        // drive path combined with the file name.
                        var driveDetail = driveDetails.FindAll(obj => drive.driveID == obj.driveID);
                        foreach (var file in driveDetail)
                        {
                            var doDel = false;
                            // 対象動画ファイルのじょ理済みかどうか
                            var fullPath =
                                Path.Combine(drive.fullPath, file.fileName);
                            foreach (var skip in Skips)
                            {
                                if (skip == fullPath)
                                {
                                    doDel = true;
                                    break;
                                }
                            }
                            // 削除処理がまだならを実施
                            if (!doDel)
                            {
                                // A failure is logged and recorded in fidleterr, but the loop
                                // continues with the remaining files.
                                var res = BesUtil.FWrapDeleteFile(
                                    new WrapperParam(drive), fullPath,
                                    drive.account, drive.password, true);
                                if (!BesErrorUtl.IsSuccess(res))
                                {
                                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat(
                                        "<RES>BESExtendServerClass.ForBEC.CannotDeleteFileofCont", fullPath,
                                        res.ToString()), false);
                                    //戻り値としてエラーというわけではない
                                    fidleterr = true;    //なんかあっても削除処理はとめない
                                }
                                // 削除処理実施した場合は、リストに追加
                                Skips.Add(fullPath);
                            }
                            // 動画ファイル削除処理ごとに、カウントアップ
                            fileCnt++;
                            EachCount++;
                            // Sends the percentage of files handled. For example, with allFileCnt
                            // 4 the third file sends (int)(25.0*3) = 75. allFileCnt is at least 1
                            // whenever this runs, since the same matching files were counted into
                            // it.
                            SendProgress(com, (int)(100d / allFileCnt * fileCnt), false);
                        }
                        var entityDir = drive.fullPath;
                        // If the drive directory has no files left, it is deleted and any earlier
                        // delete failure on this drive is cleared, because the files are gone
                        // anyway. Any exception here is swallowed and leaves fidleterr as it was.
                        try
                        {
                            //ファイルが残ってないか
                            if (Directory.GetFiles(entityDir).Length==0)
                            {
                                fidleterr = false;
                                Directory.Delete(entityDir);
                            }
                        }
                        catch { }
                        //ファイル削除にエラーがなければ配置情報を削除する
                        if (!fidleterr)
                        {
                            // Removes this drive's placement from the entity by pathNo with delete
                            // set. The result of ChangeInfo is not checked.
                            changeInfo = new ContentsChangeInfo();
                            var tmpDrvInfo = new ContentsChangeInfo.ContentsDriveChangeInfo();
                            changeInfo.drive = new List<ContentsChangeInfo.ContentsDriveChangeInfo>();
                            tmpDrvInfo.reqInfo.pathNo = drive.pathNo;
                            tmpDrvInfo.reqInfo.delete = true;
                            changeInfo.drive.Add(tmpDrvInfo);
                            changeInfo.reqInfo.entityID = param.entityID;
                            vManager.ChangeInfo(changeInfo, out err);
                        }
                        else
                        {
                            // One drive with a failed file keeps the management record from being
                            // removed, while later drives are still processed.
                            saveRet = false;
                        }
                    }
                }

                // Record removal runs only if the bookmark update succeeded and every drive ended
                // without a file error. A failed removal is logged but does not change the
                // reported result.
                if (saveRet)
                {
                    // 管理情報の削除
                    if (BesErrorUtl.IsSuccess(vManager.Del(param, null, out err)))
                    {
                        BesOutputLog.OutputBECEventLog(
                            //動画情報({0})情報 削除成功
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteContentsInfo", param.entityID),
                            true);
                    }
                    else
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                        {
                            //動画情報({0})情報 削除失敗
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDeleteContentsInfo",
                                param.entityID, err.errID),
                            err.err
                        }), false);
                    }
                }
                // 終了
                ret.IsSuccess = true;
                // Reached after all stages that carry on past errors, so the final progress of 100
                // is sent even when some files or the record were kept.
                ret.UserData = null;
                SendProgress(com, 100, false);
            }
            catch (Exception ex)
            {
                // Any exception is reported as ErrorInServer, and the finally block still unlocks
                // and builds the reply.
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                {
                    //動画の削除時にエラーが発生した(ProcID=>{0} 呼び出し元モジュールID <= {1} ユーザ<= {2} システムID <= {3})
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                    ex.Message
                }), false);
                BesOutputLog.OutputError(ex.Message);
                return;
            }
            finally
            {
                // ロック解除
                if (lockID != 0)
                {
                    // Releases the lock taken at the start. The unlock result is not checked.
                    var unLock = new ContentsUnlock();
                    unLock.lockID = lockID;
                    vManager.UnlockContents(unLock, out err);
                }
                // This is where retPack is built for every path through the try, including its
                // early returns.
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            }
        }

        protected void SearchVideoDetail(ref IContentsManager vManager, ProcID pID, ref ContentsGetInfomation param, out SendDataPack retPack)
        {
            // Returns the detail for the caller's query unchanged in UserData. param is passed on
            // without a null check, and any exception is logged and reported as ErrorInServer.
            var ret = new ContentsEventArgs(pID);
            var err = new DBErrorInfo();
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            try
            {
                ContentsDetailInfo pInfo;
                // 情報取得
                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(param, out pInfo, out err)))
                {
                    ret.Error = err;
                    ret.IsSuccess = false;
                }
                else
                {
                    ret.IsSuccess = true;
                    ret.UserData = pInfo;
                }
            }
            catch (Exception ex)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                {
                    //情報の照会時にエラーが発生した(ProcID=>{0} 呼び出し元モジュールID <= {1} ユーザ<= {2} システムID <= {3})
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                    ex.Message
                }), false);
                BesOutputLog.OutputError(ex.Message);
            }
            // The pack is built after the try, so success, failure and caught exceptions all reply
            // the same way.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
        }

        protected void GetContentsInfo(ref IContentsManager vManager, ProcID pID, ref ContentsGetInfomation param, ref ITcpCom com, out SendDataPack retPack)
        {
            // Starts as null. After a successful query, GetThumbnail may fill it, and its FilePath
            // is then carried into the final pack.
            retPack = null;
            var ret = new ContentsEventArgs(pID);
            var err = new DBErrorInfo();
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            // The load flags are widened below, and because param is passed by ref, the caller's
            // param.load changes too. saveLoad keeps the original flags for trimming the result.
            ContentsDetailInfo pInfo;
            // AEのコンテンツ情報取得では以下の情報がダミーの情報としてロードされる
            //  キャプチャー動画、キャプチャーサムネイル、キャプチャーセカンダリ動画、キーワード、シートNo、お気に入り、サムネイル
            var saveLoad = param.load;   // ダミー情報を取り除いたロード情報を所持
            /* AE独自のロード情報 */
            var thumbnailLoad = (ContentsInfoLoad.thumbnail ==
                                 (param.load & ContentsInfoLoad.thumbnail));
            // Requesting thumbnail adds entity, file and drive data and clears thumbSavePath,
            // while FileExistence adds file and invalidFile data. For example, load set to
            // thumbnail alone queries entity, file and drive, but updateDetailInfo later nulls
            // file, entity and drive again.
            var invalidFlg = (ContentsInfoLoad.FileExistence ==
                              (param.load & ContentsInfoLoad.FileExistence));
            // サムネイル取得がある場合は、基本情報・ファイル・ドライブ情報も取得する
            if (thumbnailLoad)
            {
                param.load |= ContentsInfoLoad.entity | ContentsInfoLoad.file | ContentsInfoLoad.drive;
                param.thumbSavePath = null;
            }
            //ファイルの存在確認
            if (invalidFlg)
            {
                param.load |= ContentsInfoLoad.file | ContentsInfoLoad.invalidFile;
            }

            // 情報取得
            if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(param, out pInfo, out err)))
            {
                // On a failed query retPack stays null, so a plain reply is built at the end.
                ret.Error = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                {
                    //動画コンテンツ({0})情報の取得に失敗しました
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContentsInfo", param.entityID, err.errID),
                    err.err
                }), false);
            }
            else
            {
                ret.IsSuccess = true;
                //サムネイル取得時はMMS側でサムネイルの取得処理をバックグラウンドで起動するようにする
                if (thumbnailLoad &&
                    !GetThumbnail(ref vManager, pID, ref com, ref param, ref pInfo, out retPack))
                {
                    // When GetThumbnail fails, its reply's error becomes this reply's error and
                    // its pack is dropped, but the detail below is still filled in.
                    ret.IsSuccess = false;
                    ret.Error = ((ContentsEventArgs)retPack.DataObject).Error;
                    retPack = null;
                }

                // キャプチャー動画の有無チェック
                if (invalidFlg)
                {
                    // existsFile is computed from the file and invalid-file data that the widened
                    // load brought in.
                    pInfo.existsFile = BesUtil.FWrapCheckFileExistence(pInfo);
                }
                // 動画情報の絞込み
                ret.UserData = updateDetailInfo(saveLoad, pInfo);
            }
            // A thumbnail pack is rebuilt around ret with its FilePath, so the file goes back
            // together with the detail.
            if (retPack != null)
            {
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret,
                    retPack.FilePath, 0, 0);
            }
            else
            {
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            }
        }
        /// <summary>
        /// Trims detail in place to the caller's original load flags and returns the same object.
        /// file and entity are set to null when they were not requested. drive is set to null when
        /// neither drive nor invalidFile was requested, and when drive was requested without
        /// invalidFile, only invalid entries are removed. For example, drive alone keeps only the
        /// valid drives, while invalidFile alone keeps the whole drive list.
        /// </summary>
        private ContentsDetailInfo updateDetailInfo(ContentsInfoLoad orgLoad, ContentsDetailInfo detail)
        {
            var tmpRet = detail;
            // 要求がないものはNULLにする
            if (ContentsInfoLoad.file != (ContentsInfoLoad.file & orgLoad))
            {
                tmpRet.file = null;
            }
            if (ContentsInfoLoad.entity != (ContentsInfoLoad.entity & orgLoad))
            {
                tmpRet.entity = null;
            }
            // 退避ドライブはNULLにする
            if (ContentsInfoLoad.drive !=
                    (ContentsInfoLoad.drive & orgLoad ) &&
                ContentsInfoLoad.invalidFile !=
                    (ContentsInfoLoad.invalidFile & orgLoad))
            {
                tmpRet.drive = null;
            }
            // 退避ファイルは取り除く
            else if (ContentsInfoLoad.invalidFile !=
                        (ContentsInfoLoad.invalidFile & orgLoad))
            {
                if (tmpRet.drive != null)
                {
                    tmpRet.drive.RemoveAll(item =>
                    {
                        return item.invalid;
                    });
                }
            }
            return tmpRet;
        }

        protected void SearchVideo(ref IContentsManager vManager, ProcID pID, ref ContentsSearchParam param, out SendDataPack retPack)
        {
            // Runs a list search and returns the result in UserData. There is no catch here, so an
            // exception from SearchList propagates to the caller without a reply pack.
            var ret = new ContentsEventArgs(pID);
            var err = new DBErrorInfo();
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }

            ContentsSearchResult pResult;
            // 動画情報の一覧情報取得
            if (!BesErrorUtl.IsSuccess(vManager.SearchList(param, out pResult, out err)))
            {
                ret.Error = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                {
                    //動画コンテンツの検索に失敗しました
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchContents", err.errID),
                    err.err
                }), false);
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData = pResult;
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
        }

        protected void AddVideo(ref IContentsManager vManager, ProcID pID, ref ContentsEntitySet param, out SendDataPack retPack)
        {
            // Adds an entity from param and returns the new entity ID in UserData. param, its
            // reqInfo and its reqEntity must all be non-null, or InvalidParam is returned without
            // calling the manager.
            var ret = new ContentsEventArgs(pID);
            var err = new DBErrorInfo();
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            if (param == null || param.reqInfo == null || param.reqEntity == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            try
            {
                int pEntityID;
                if (!BesErrorUtl.IsSuccess(vManager.Add(param, out pEntityID, out err)))
                {
                    // 実行結果失敗
                    ret.Error = err;
                    ret.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                    {
                        //動画情報の追加に失敗しました
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddContents", err.errID),
                        err.err
                    }), false);
                }
                else
                {
                    // 実行結果成功
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat(
                        //動画コンテンツ({0})を追加しました。
                        "<RES>BESExtendServerClass.ForBEC.CanAddContents", pEntityID), true);
                    ret.IsSuccess = true;
                    ret.UserData = pEntityID;
                }
            }
            catch (Exception ex)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new[]
                {
                    //動画の追加時にエラーが発生した(ProcID=>{0} 呼び出し元モジュールID <= {1} ユーザ<= {2} システムID <= {3})
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                    ex.Message
                }), false);
                BesOutputLog.OutputError(ex.Message);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
        }
    }
}
