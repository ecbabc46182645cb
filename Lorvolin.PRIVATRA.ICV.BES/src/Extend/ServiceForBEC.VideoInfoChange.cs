/*
 * Handles a request to change a content's case-file information on the server, replying with a
 * packed result in every case. ChangeVideoInfo locks the requested entity (and, when merging, its
 * linked entities), then calls CaseFileMetaChanges to rewrite each entity's bookmark file so its
 * case-file list matches the request. It then saves the new information through the contents
 * manager and, when asked, applies it to linked entities and merges their case files.
 * CaseFileMetaChanges uses createCaseFileData to build the case-file list and fills the old and
 * copied file lists that ChangeVideoInfo later passes to removeOldFile and restoreOldFile. The
 * lock ID shared by these steps is released in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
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
    /// BED_ACTIONとのサーバサイドのメインクラス
    /// </summary>
    partial class ServiceForBEC : Lorvolin.PRIVATRA.ICV.BES.Local.BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// コンテンツ情報変更
        /// </summary>
        /// <remarks>
        /// <listheader>TCP/IP http://ワークスアドレス＆メソッド名</listheader>
        /// <list type="bullet">
        /// <item>BasePort/BaseName/Extend/ServiceForBESC.asmx/ChangeContentsInfo</item>
        /// </list>
        /// </remarks>
        /// <param name="pID">処理ID</param>
        /// <param name="param">変更情報</param>
        /// <param name="retPack">各受信側パケットのパック格納先(出力)</param>
        protected void ChangeVideoInfo(ref IContentsManager vManager, ProcID pID, ref ContentsChangeInfo param, out SendDataPack retPack)
        {
            //返却オブジェクトの初期化
            ContentsEventArgs ret = new ContentsEventArgs(pID);
            // err is the out target of every manager call, so after a failure it holds the error
            // of the most recent call, which is what gets copied into ret.Error.
            DBErrorInfo err = new DBErrorInfo();
            // fCancel and dStatus are passed by reference through CaseFileMetaChanges into the
            // drive copy and then to restoreOldFile, so they start as not cancelled with zero
            // progress.
            bool fCancel = false;
            Double dStatus = 0d;
            // lockID stays 0 until LockContents assigns it, and the finally block unlocks only
            // when it is nonzero.
            long lockID = 0;
            // Both lists start empty so that restoreOldFile in the finally block gets real lists
            // even when an exception occurs before CaseFileMetaChanges replaces them through its
            // out parameters.
            List<ContentsDetailInfo.ContentsDriveDetail> oldInfo = new List<ContentsDetailInfo.ContentsDriveDetail>();
            List<ContentsDetailInfo.ContentsDriveDetail> copyInfo = new List<ContentsDetailInfo.ContentsDriveDetail>();

            // End is set before any check, so every reply carries it, whether it reports success
            // or failure.
            ret.End = true;

            // A missing manager is reported as a server error, and the method returns before the
            // try block, so nothing is locked, restored or unlocked.
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }

            // A missing request or request header is reported as an invalid parameter, again
            // before any lock is taken.
            if (param == null || param.reqInfo == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }

            // Every return inside this block still runs the finally block, which restores files,
            // releases the lock and builds retPack from ret.
            try
            {
                //指定のエンティティーをロックする
                bool linkLock = param.mergeAllCaseFile;
                // The lock kind is FileDelete, and it covers linked entities only when the request
                // asks for all case files to be merged. The same 300 value is passed to
                // UseUpdateLock below.
                ContentsLock cLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, param.reqInfo.entityID, ContentsLockKind.FileDelete, 300, false);
                cLock.NewLock.linkLock = linkLock;//変更対象エンティティがロックされて変更が失敗しないように
                // A failed lock is logged with the entity ID, process ID and error ID, and err is
                // returned to the client unchanged.
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(cLock, out lockID, out err)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.reqInfo.entityID, pID, err.errID),
                                                        err.err),
                                                   false);
                    ret.IsSuccess = false;
                    ret.Error = err;
                    return;
                }
                //5分ごとにロックエンティティー情報の更新を行う
                cLock = ContentsLock.UseUpdateLock(lockID, 300);
                // The refresh thread is stored in ret.InnerData and started with the update
                // request built from the new lock ID. Nothing in this method joins or stops it.
                ret.InnerData = new Thread(UpdateLocking);
                ((Thread)ret.InnerData).Name = "Update Locking Thread (ServiceForBEC)";
                ((Thread)ret.InnerData).Start(cLock);
                //リンクされているエントリのエンティティIDを取得する
                List<int> entityIDList = getLockedEntityIDList(vManager, param.reqInfo.entityID, linkLock, lockID, out err);
                if (null == entityIDList || 0 == entityIDList.Count)
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.reqInfo.entityID, pID, err.errID),
                                                        err.err),
                                                   false);
                    ret.IsSuccess = false;
                    ret.Error = err;
                    return;
                }
                //ブックマークの更新
                List<ContentsAddInfo> addBookmarkParam;
                // add is null and change is the request's case-file list, so existing case files
                // are kept unless they are flagged for deletion. The out lists replace the initial
                // empty ones and record which drive files were replaced or copied.
                if (!CaseFileMetaChanges(vManager, pID, entityIDList, null, param.caseFile
                    , param.mergeAllCaseFile, ref fCancel, ref dStatus
                    , out oldInfo, out copyInfo
                    , out addBookmarkParam, out err))
                {
                    ret.Error = err;
                    ret.IsSuccess = false;
                    return;
                }
                //ケースファイル情報を変更する
                if (!BesErrorUtl.IsSuccess(vManager.ChangeInfo(param, out err)))
                {
                    ret.Error = err;
                    ret.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeContentsInfo",
                                                                                  param.reqInfo.entityID,
                                                                                  err.errID),
                                                        err.err),
                                                   false);
                    return;
                }

                // Linked entities are handled only when merging is requested and there is more
                // than one entity. For example, with list [5, 8] and requested entity 5, entity 8
                // is changed and then the case files are merged.
                if (param.mergeAllCaseFile && 1 < entityIDList.Count)
                {
                    //リンク分のケースファイル情報を変更する
                    if (!applyCaseFileChange(vManager, param, entityIDList, out err))
                    {
                        ret.Error = err;
                        ret.IsSuccess = false;
                        return;
                    }
                    //リンク情報をマージ
                    ContentsGetLocked mergeParam = new ContentsGetLocked();
                    // The merge request carries only the lock ID, which is the lock that also
                    // covers the linked entities.
                    mergeParam.lockID = lockID;
                    // A merge failure ends the request with the error from err.
                    if (!BesErrorUtl.IsSuccess(vManager.MergeCaseFile(mergeParam, out err)))
                    {
                        ret.Error = err;
                        ret.IsSuccess = false;
                        return;
                    }
                }

                //ブックマーク情報追加
                foreach (ContentsAddInfo item in addBookmarkParam)
                {
                    // Each item is a bookmark file record for an entity that had no bookmark file.
                    // The item was queued only after the new file was copied to every drive, and
                    // records are added only once the record changes above have succeeded.
                    vManager.AddInfo(item, out err);
                }

                //回収できなかったものを回収
                removeOldFile(ref oldInfo, ref copyInfo);
                //コンテンツ情報の変更情報送信
                ret.IsSuccess = true;
                ret.UserData = null;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeContentsInfo",
                                                                         param.reqInfo.entityID),
                                               true);
                return;
            }
            catch (Exception ex)
            {
                // Any exception becomes a server error. Its message is written both to the event
                // log and to the error log, and the finally block still runs.
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                //イベントログ サーバの内部エラーが発生しました
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                  BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                                                  ex.Message),
                                               false);
                BesOutputLog.OutputError(ex.Message);
                return;
            }
            finally
            {
                //メタファイルトランザクションのうまくいかなかった時に復元する
                restoreOldFile(ref oldInfo, ref copyInfo, ref fCancel, ref dStatus);

                //ロック解除処理
                if (lockID != 0)
                {
                    // Unlocking uses the lock ID from LockContents, so linked entities locked with
                    // it are released together.
                    ContentsUnlock listParam = new ContentsUnlock();
                    listParam.lockID = lockID;
                    vManager.UnlockContents(listParam, out err);
                }

                // The reply is built last so it reflects whatever ret holds after success, failure
                // or exception.
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            }
        }
        /// <summary>
        /// ケースファイル情報を変更して、保存する。
        /// </summary>
        /// <param name="vManager">ベディー</param>
        /// <param name="param">ケースファイルメタ情報の変更パラメータ</param>
        /// <param name="entityIDList">リンクを含んだエンティティリスト</param>
        /// <param name="err">エラー</param>
        /// <returns>成功/失敗</returns>
        private static bool applyCaseFileChange(IContentsManager vManager, ContentsChangeInfo param, List<int> entityIDList, out DBErrorInfo err)
        {
            // With an entity list that holds only the requested entity, no call is made and the
            // method returns true with this fresh error value.
            err = new DBErrorInfo();
            // A single request object is reused for every linked entity. Only its entity ID
            // changes, while the auto-link flag and case-file list are taken from the original
            // request.
            ContentsChangeInfo link = new ContentsChangeInfo();
            link.reqInfo.autoLink = param.reqInfo.autoLink;
            link.caseFile = param.caseFile;
            foreach (int item in entityIDList)
            {
                // The requested entity is skipped because the caller has already changed it.
                if (param.reqInfo.entityID != item)
                {
                    link.reqInfo.entityID = item;
                    if (!BesErrorUtl.IsSuccess(vManager.ChangeInfo(link, out err)))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeContentsInfo",
                                                                                      link.reqInfo.entityID,
                                                                                      err.errID),
                                                            err.err),
                                                       false);
                        // Processing stops at the first failure. Entities changed earlier in the
                        // loop keep their new information.
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// ブックマークファイルのケースファイルメタ情報変動を行う
        /// ブックマークファイルが無ければ、デフォルトのブックマークファイルを作成するようにするが、ここでは、ブックマーク情報を追加しない。
        /// </summary>
        /// <param name="vManager"></param>
        /// <param name="pID"></param>
        /// <param name="entityId">エンティティID</param>
        /// <param name="add">追加するケースファイル情報</param>
        /// <param name="change">変更するケースファイル情報</param>
        /// <param name="oldFile">現在のブックマークファイル</param>
        /// <param name="copyFile">変更があった場合にコピーを行うファイル</param>
        /// <param name="addBookmarkParam">ブックマーク情報追加情報</param>
        /// <param name="stop">中断指定</param>
        /// <param name="status">進捗情報格納</param>
        /// <param name="err">エラー情報</param>
        /// <returns>成功したか失敗したか</returns>
        private bool CaseFileMetaChanges(IContentsManager vManager, ProcID pID, List<int> entityId,
                                         List<ContentsAddInfo.ContentsCaseFileSet> add,
                                         List<ContentsChangeInfo.ContentsCaseFileChangeInfo> change,
                                         bool mergeAllCaseFile,
                                         ref bool stop, ref Double status,
                                         out List<ContentsDetailInfo.ContentsDriveDetail> oldFile, out List<ContentsDetailInfo.ContentsDriveDetail> copyFile,
                                         out List<ContentsAddInfo> addBookmarkParam, out DBErrorInfo err)
        {
            // All out values are set first, so each early return hands back empty lists and a
            // fresh error value unless a later step overwrote err.
            err = new DBErrorInfo();
            oldFile = new List<ContentsDetailInfo.ContentsDriveDetail>();
            copyFile = new List<ContentsDetailInfo.ContentsDriveDetail>();
            addBookmarkParam = new List<ContentsAddInfo>();

            // Each entity is handled in turn: its details are loaded, the permission is checked,
            // and its bookmark file is rebuilt and copied to every drive.
            for (int index = 0; index < entityId.Count; index++)
            {
                //エンティティからブックマークファイルのファイル名を取得する
                ContentsDetailInfo retEnt;
                ContentsGetInfomation sParam = new ContentsGetInfomation();
                sParam.sysID = BesEnviroment.SystemID;
                sParam.entityID = entityId[index];
                sParam.load = ContentsInfoLoad.Drive //ドライブ情報
                             | ContentsInfoLoad.FileInfo //ファイル情報(なるべく軽量にしたいのでブックマークファイルも解析させない)
                             | ContentsInfoLoad.Entity;  //エンティティ情報
                // When merging, the merged case-file information of the linked entities is loaded;
                // otherwise only the entity's own case files are loaded.
                sParam.load |= (mergeAllCaseFile) ? ContentsInfoLoad.MergedCaseFile : ContentsInfoLoad.CaseFile; //リンク情報取得 or ケースファイル情報取得

                //ケースファイル情報の取得
                if (change != null)//変更にはケースファイルの権限を判定する処理が必要
                {
                    // The permission data is requested only when a change list is given, and
                    // ChangeVideoInfo passes the request's list, which may be null.
                    sParam.load |= ContentsInfoLoad.IsUserPermission;
                }
                sParam.isUserPermissionUser = (int)vManager.ProcessUserID;

                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(sParam, out retEnt, out err)))
                {
                    //ドライブの取得が出来ませんでした。
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                          BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.NoDrive", entityId[index], err.errID),
                                                          err.err),
                                                   false);
                    return false;
                }

                //権利判定を行う
                if (retEnt.isUserPermission != null && !retEnt.isUserPermission.caseFileNo)
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, pID), false);
                    err.errID = DBErrorID.CaseFileNoPermit;
                    return false;
                }

                //ケースファイルメタ編集を行う
                if (retEnt != null
                    && retEnt.drive != null && 0 < retEnt.drive.Count
                    && retEnt.entity.kind != ContentsKind.MP4Contents)
                {
                    string bookFile = string.Empty;
                    string srcFile = string.Empty;
                    string srcMeta = string.Empty;
                    int i;
                    // If several files share a kind, the last one wins. AV, WCAM and other files
                    // all feed srcFile, which is used only to name a new bookmark file.
                    for (i = 0; i < retEnt.file.Count; i++)
                    {
                        if (retEnt.file[i].kind == ContentsFileKind.Bookmark)
                        {
                            bookFile = retEnt.file[i].fileName;
                        }
                        else if (retEnt.file[i].kind == ContentsFileKind.MetaFile)
                        {
                            srcMeta = retEnt.file[i].fileName;
                        }
                        else if (retEnt.file[i].kind == ContentsFileKind.AvFile)
                        {
                            srcFile = retEnt.file[i].fileName;
                        }
                        else if (retEnt.file[i].kind == ContentsFileKind.WCAMFile)
                        {
                            srcFile = retEnt.file[i].fileName;
                        }
                        else if (retEnt.file[i].kind == ContentsFileKind.ElseFile)
                        {
                            srcFile = retEnt.file[i].fileName;
                        }
                    }
                    //ブックマークの有無で処理を分岐させる
                    bool fAddBookMark = false;
                    string tempParh = string.Empty;

                    try
                    {
                        // Each entity gets its own unique temp folder under the temp path's BES\Up
                        // folder, and the finally block deletes it.
                        tempParh = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), @"BES\Up"));

                        //ケースファイル情報を編集する
                        XMLBookmarkData book = new XMLBookmarkData();
                        bool localTimeKind = BesUtil.IsLocalTime(retEnt); //UTCかLOCALの判別
                        // An existing bookmark file is parsed from the first drive, using that
                        // drive's credentials and the entity's time zone, and then copied into the
                        // temp folder for editing.
                        if (string.Empty != bookFile)
                        {
                            fAddBookMark = false;
                            if (!BesErrorUtl.IsSuccess(BesOutsideInfo.FWrapParseXmlBookmark(new WrapperParam(retEnt.drive[0]),
                                                                               Path.Combine(retEnt.drive[0].fullPath, bookFile),
                                                                               retEnt.drive[0].account, retEnt.drive[0].password,
                                                                               localTimeKind, retEnt.fileInfo.timeZone, retEnt.fileInfo.timeZoneGmt,
                                                                               out book)))
                            {
                                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                                  BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotConvertFromBook", Path.Combine(retEnt.drive[0].fullPath, bookFile))),
                                                               false);
                                return false;
                            }
                            //ファイルコピー
                            BesUtil.MSAz_FileCopy(new WrapperParam(retEnt.drive[0]), Path.Combine(retEnt.drive[0].fullPath, bookFile), Path.Combine(tempParh, bookFile));
                        }
                        else
                        {
                            fAddBookMark = true;
                            // The name follows the entity kind: AVContents maps to AvFile,
                            // WCAMContents to WCAMFile, and any other kind to ElseFile, combined
                            // with the source file's name. book stays a new empty object in this
                            // case.
                            bookFile = BesFileChecker.GetBookmarkFileName(((retEnt.entity.kind == ContentsKind.AVContents) ? ContentsFileKind.AvFile
                                                                        : ((retEnt.entity.kind == ContentsKind.WCAMContents) ? ContentsFileKind.WCAMFile
                                                                        : ContentsFileKind.ElseFile)), Path.GetFileName(srcFile));
                        }
                        // The case-file list in book is rebuilt here, whether it came from a
                        // parsed file or is empty.
                        if (!createCaseFileData(retEnt, add, change, ref book))
                        {
                            return false;
                        }

                        #region ファイル変更
                        //ブックマークファイルの直接変更は行わない
                        //対象ファイル書き換え
                        string srcBookFile = Path.Combine(tempParh, bookFile);//変更対象ファイル
                        // Only the temp copy is written; the files on the drives are replaced by
                        // the copy step below.
                        if (!BesErrorUtl.IsSuccess(BesUtil.FWrapWriteXmlBookmark(null, srcBookFile, book, localTimeKind, false, false, false, true, false, false)))
                        {
                            //ケースファイルのメタファイル情報の変更に失敗しました
                            BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
                                                                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CaseFileMetaChanges",
                                                                                                  entityId[index],
                                                                                                  err.errID),
                                                                        err.err),
                                                           false);
                            return false;
                        }

                        //変更したブックマークファイルを全部のドライブへコピーする
                        DBErrorID copyErrID;
                        BesErrorID rsltKind;
                        // The old and copied file lists build up across entities, so a failure on
                        // a later entity still leaves earlier copies recorded for restoreOldFile.
                        if (!BesErrorUtl.IsSuccess(rsltKind = copyBookmarkFileToAllDrive(retEnt, srcBookFile, bookFile, ref oldFile, ref copyFile, ref stop, ref status, out copyErrID)))
                        {
                            // The copy's error ID is moved into err so the caller can return it to
                            // the client.
                            err.errID = copyErrID;
                            //ブックマークファイルの変更に失敗しました
                            BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeBookmark",
                                                                                     retEnt.entityID,
                                                                                     ContentsMetaKind.Bookmark,
                                                                                     rsltKind),
                                                           false);
                            return false;
                        }
                        // A new bookmark file is only queued here; ChangeVideoInfo adds the record
                        // after the record changes succeed.
                        if (fAddBookMark)
                        {
                            //ブックマークファイルを追加する
                            ContentsAddInfo addParam = new ContentsAddInfo();
                            addParam.file = new List<ContentsAddInfo.ContentsFileSet>();
                            ContentsAddInfo.ContentsFileSet fileSet = new ContentsAddInfo.ContentsFileSet();
                            // The size is read from the temp file, which must still exist; the
                            // finally block below deletes the folder.
                            fileSet.compSize = new FileInfo(srcBookFile).Length;
                            fileSet.fileName = bookFile;
                            fileSet.kind = ContentsFileKind.Bookmark;
                            // Both registration times are set to the local current time.
                            fileSet.regStart = DateTime.Now;
                            fileSet.regEnd = DateTime.Now;
                            fileSet.status = ContentsFileStatus.Complete;
                            addParam.file.Add(fileSet);
                            addParam.reqInfo.entityID = retEnt.entityID;

                            addBookmarkParam.Add(addParam);
                        }
                        #endregion
                    }
                    finally
                    {
                        // Any exception during deletion is caught and dropped, so cleanup never
                        // changes the result or hides an earlier exception.
                        if (!string.IsNullOrEmpty(tempParh) && Directory.Exists(tempParh))
                        {
                            try
                            {
                                Directory.Delete(tempParh, true);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            return true;
        }

        #region XML創作メソッド

        /// <summary>
        /// ブックマークファイルデータクラスを使用して、ケースファイル情報を書き込む並びを作成する
        /// </summary>
        /// <param name="detail">この情報の中にケースファイル情報格納</param>
        /// <param name="add">追加するケースファイル情報</param>
        /// <param name="change">変更するケースファイル情報</param>
        /// <param name="bookData">変更されたデータ（この中にケースファイル情報格納）</param>
        /// <returns>成功/失敗</returns>
        private bool createCaseFileData(ContentsDetailInfo detail
                                       , List<ContentsAddInfo.ContentsCaseFileSet> add
                                       , List<ContentsChangeInfo.ContentsCaseFileChangeInfo> change
                                       , ref XMLBookmarkData bookData)
        {
            // The list is rebuilt from scratch, so any case files read from the bookmark file are
            // replaced by those in the database details plus the added ones.
            bookData.caseFile = new List<XMLBookmarkData.XMLCaseFile>();

            //データ作成
            if (detail.casefile != null)
            {
                foreach (ContentsDetailInfo.ContentsCaseFileDetail casefile in detail.casefile)
                {
                    // An existing case file is kept unless a change entry has the same case-file
                    // ID with delete set. For example, with existing IDs 3 and 7 and a change
                    // deleting 7, only the number of 3 is written.
                    if (change == null ||
                        false == change.Exists(delegate(ContentsChangeInfo.ContentsCaseFileChangeInfo item)
                        {
                            return (casefile.caseFileID == item.reqInfo.caseFileID && item.reqInfo.delete == true);
                        }))
                    {
                        bookData.caseFile.Add(new XMLBookmarkData.XMLCaseFile() { caseFileNum = casefile.number });
                    }
                }
            }
            //データ追加
            if (add != null)
            {
                foreach (var casefile in add)
                {
                    // An added entry without a number has its number looked up by case-file ID,
                    // and the number is written back into the caller's add item.
                    if (string.IsNullOrEmpty(casefile.caseFileNumber))
                    {
                        CaseFileGetInformation sParam = new CaseFileGetInformation();
                        sParam.sysID = detail.sysID;
                        sParam.caseFileID = casefile.caseFileID;
                        sParam.retention = false;
                        CaseFileDetailInfo retCase;
                        DBErrorInfo err;

                        // A failed lookup or a null result returns false without filling in any
                        // error, so the caller returns false with the error it already holds.
                        if (!BesErrorUtl.IsSuccess(CreateBaseInstance.CreateCaseFileManager(true).GetCaseFileInformation(sParam, out retCase, out err)) || retCase == null)
                        {
                            return false;
                        }
                        casefile.caseFileNumber = retCase.number;
                    }

                    // Duplicates are compared with ordinal, case-insensitive matching, so an
                    // existing "ab1" keeps "AB1" from being added again.
                    if (!bookData.caseFile.Exists(delegate(XMLBookmarkData.XMLCaseFile item)
                    {
                        return (item.caseFileNum.Equals(casefile.caseFileNumber, StringComparison.OrdinalIgnoreCase));
                    }))
                    {
                        bookData.caseFile.Add(new XMLBookmarkData.XMLCaseFile() { caseFileNum = casefile.caseFileNumber });
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
