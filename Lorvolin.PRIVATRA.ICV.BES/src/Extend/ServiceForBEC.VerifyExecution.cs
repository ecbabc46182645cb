/*
 * Verifies the stored copies of a content item on each of its drives and reports progress to the
 * connected client over the given session. VideoVerifyExecute sorts the item's files into stream,
 * meta and bookmark names with getFileList, then walks the drive list. checkVerifyDrive logs in to
 * each drive, confirms every file exists and, for Azure drives, downloads the files into a local
 * temp folder. For Azure drives the local folder is recorded per client address in the shared
 * azureTempPath map, so that MSAzGetLocalPath can later turn the drive path into that folder. Some
 * content kinds pair the current drive with the next usable one from getParallelDrive and hash
 * both at once.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using static Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// ServiceクラスのBEC用partial
    /// </summary>
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// 動画検証
        /// </summary>
        /// <param name="vManager">VideoManager</param>
        /// <param name="detail">ベースにしたいコンテンツ情報</param>
        /// <param name="check">IntegrityCheckPriority</param>
        /// <param name="com">BWCとのセッション</param>
        /// <param name="err">ErrLevel</param>
        /// <param name="moveDriveList">整合性汚染の無かったドライブの情報リスト。
        ///                             整合性汚染時の有効系以外を返す。</param>
        /// <param name="newUniqueIDForAV">Av3eventのUnicID</param>
        /// <param name="azureDownloaded">Azure DL済みならtrue(VideoPlayer経由のリトライ時に使用)</param>
        /// <param name="aBookmarkFileName">ブックマークファイル名</param>
        /// <returns>エラーID</returns>
        protected BesErrorID VideoVerifyExecute(ref IContentsManager vManager, ref ContentsDetailInfo detail, AddtoLibCheck check, ref ITcpCom com, out DBErrorInfo err, out List<ContentsDriveDetail> moveDriveList, out string newUniqueIDForAV, bool azureDownloaded, out string aBookmarkFileName)
        {
            // All out values are set first, so every early return below leaves them defined:
            // moveDriveList and the others stay null, and err holds the reason.
            err = new DBErrorInfo();
            moveDriveList = null;
            newUniqueIDForAV = null;
            aBookmarkFileName = null;

            // A null item is a parameter error, while an item with no drives or no files is
            // reported as a missing file.
            if(null == detail) {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            if (null == detail.drive || null == detail.file || detail.drive.Count == 0 || detail.file.Count == 0) {
                err.errID = DBErrorID.NotFindFile;
                return BesErrorID.ErrorNotFindFile;
            }

            // BWC2の場合、引数で送られてきたコンテンツがスナップショットならすぐに通知する
            if (ContentsKind.Bwc2Contents == detail.entity.kind) {
                // A BWC2 item that holds any snapshot file is reported as 100% done and succeeds
                // with no drive checked and no checker created.
                if(detail.file.Exists(item => ContentsFileKind.Snapshot == item.kind)) {
                    SendProgress(com, 100);
                    return BesErrorID.ErrorSuccess;
                }
            }

            // This checker serves the current drive of every loop pass. The same object is
            // registered in verifyList and aborted in the outer finally.
            IIntegrityChecker checker = CreateBaseInstance.CreateIntegrityChecker();
            BesErrorID ret = BesErrorID.ErrorSuccess;

            //検証対象ファイルリスト(stream or metaのみ)を作成
            List<string> streamFileList;
            List<string> metaFileList;
            string bookmarkFile;
            // Only names relative to a drive come back here; each drive's root is joined to them
            // later.
            getFileList(detail, out streamFileList, out metaFileList, out bookmarkFile);
            aBookmarkFileName = bookmarkFile;

            //av3eventのときはキャッシュ登録機構がorgファイルの有無しか見ないため、ここではチェックしない
            if (!ContentsKindExtension.IsAv3EventContents(detail.entity.kind) && streamFileList.Count == 0) {
                // Every other kind needs at least one stream file. Without one, nothing on any
                // drive can be verified.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotFindFileForProcess", detail.entityID, ProcID.VideoVerify, err.errID), err.err), false);
                err.errID = DBErrorID.NotFindFile;
                return BesErrorID.ErrorNotFindFile;
            }

            // The client gets 0% before any drive work starts. The loop then reports up to 80%,
            // and the end of the method sends 80% or 100%.
            SendProgress(com, 0);//0%

            // The checker is registered under the client's endpoint while the lock is held. If the
            // connection is already down, or the add throws, the line-down event is logged and the
            // call ends as a cancel without touching any drive.
            lock (verifyList) {
                //destination by connection
                try {
                    if (false == com.Connected) {
                        throw new Exception("Com is invalid");
                    }
                    verifyList.Add(com.RemotePoint, checker);
                } catch {
                    //destination line down
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.LineDown", streamFileList[0], ProcID.VideoVerify), false);
                    return BesErrorID.ErrorSuccessCancel;
                }
            }

            try {
                // This removal edits detail.drive itself, so the caller sees the shorter list.
                // Items already flagged as IntegrityError keep their invalid drives, so they are
                // checked again.
                if (ContentsStatus.IntegrityError != detail.entity.status) {
                    //If not abnormal, it is necessary to tell only the drive that is not abnormal.
                    detail.drive.RemoveAll(item => item.invalid);
                }

                // The list is created here, after the early returns, so the end-of-method code
                // below can read its Count without a null check.
                moveDriveList = new List<ContentsDriveDetail>();

                // One client wrapper over the session serves every drive check and Azure download
                // in this call.
                IBESClient bc = new TCPClient(com);

                // The loop index may jump forward inside the body when a parallel drive is used,
                // so this is not a plain one-by-one walk over the list.
                for (int i = 0; i < detail.drive.Count; ++i) {
                    ContentsDriveDetail checkDetail = null;
                    IIntegrityChecker parallelChecker = null;
                    try {
                        ContentsDriveDetail currentDetail = detail.drive[i];

                        //対象ファイル・メタファイルがすべて存在するかチェック
                        if (false == checkVerifyDrive(currentDetail, streamFileList, metaFileList, bookmarkFile, ((IPEndPoint)com.RemotePoint).Address, detail.entityID, i, azureDownloaded, bc)) {
                            // A drive that fails login, misses a file or fails its Azure download
                            // is skipped. The finally block below still sends progress for it.
                            continue;
                        }

                        string drivePath;
                        // Azure drives are read from the local temp folder their files were just
                        // downloaded into. MSAzGetLocalPath finds that folder by entity ID and the
                        // drive's fullPath, and yields null if no download was recorded.
                        if (Protocol.MicrosoftAzureHttps == currentDetail.protocol) {
                            MSAzGetLocalPath(detail.entityID, currentDetail.fullPath, ((IPEndPoint)com.RemotePoint).Address, out drivePath);
                        } else {
                            drivePath = currentDetail.fullPath;
                        }

                        //先にコンテンツの検証を行う
                        BesErrorID currenDriveResult = BesErrorID.ErrorSuccess;
                        // Each kind is checked its own way. A kind that matches none of these
                        // branches keeps ErrorSuccess, and finishVerify is still called for it.
                        if (ContentsKind.WCAMContents == detail.entity.kind) {
                            //--------- 差分TS対応,旧WCAM対応 Start 
                            List<string> filelist = streamFileList.ConvertAll(item => Path.Combine(drivePath, item));
                            string currentMetaFile = metaFileList.Count == 0 ? null : Path.Combine(drivePath, metaFileList[0]);
                            string newBookmarkFile = string.IsNullOrEmpty(bookmarkFile) ? null : Path.Combine(drivePath, bookmarkFile);
                            // WCAM items are checked in one synchronous call over all their stream
                            // files, with no background hashing and no parallel drive.
                            currenDriveResult = checker.Check(filelist, currentMetaFile, newBookmarkFile);
                            //--------- 差分TS対応,旧WCAM対応 End
                        } else if (ContentsKind.AVContents == detail.entity.kind)
                        {
                            //並列検証開始
                            string filePath = Path.Combine(drivePath, streamFileList[0]);
                            // For AV items only the first stream file is hashed in the background.
                            // getFileList keeps at most one stream name for this kind.
                            checker.StartAsyncHashCreate(filePath, false);

                            //--------- 差分TS対応,旧WCAM対応 Start 
                            string currentStreamFile = Path.Combine(drivePath, streamFileList[0]);
                            string currentMetaFile = metaFileList.Count == 0 ? null : Path.Combine(drivePath, metaFileList[0]);
                            string newBookmarkFile = string.IsNullOrEmpty(bookmarkFile) ? null : Path.Combine(drivePath, bookmarkFile);
                            checker.SetInfo(currentStreamFile, currentMetaFile, newBookmarkFile);
                            //--------- 差分TS対応,旧WCAM対応 End 

                            string dummyKey2;
                            string dummyorgFilePath;
                            long dummymaxBlockFileSize;
                            // This check also fills newUniqueIDForAV. A later drive that reaches
                            // this line overwrites it, and the other out values are dropped.
                            currenDriveResult = checker.Check(check, out newUniqueIDForAV, out dummyKey2, out dummyorgFilePath, out dummymaxBlockFileSize);

                            // A failed check is treated as a cancel only when the background
                            // hashing was aborted. Returning here still runs both finally blocks,
                            // which abort hashing, send progress and unregister the checker.
                            if (BesErrorID.ErrorSuccess != currenDriveResult && checker.IsAbortAsyncHashCreate()) {
                                return BesErrorID.ErrorSuccessCancel;
                            }
                        }
                        else if (ContentsKindExtension.IsAv3EventContents(detail.entity.kind))
                        {
                            //並列検証開始
                            checker.StartAsyncHashCreate(detail.entity.kind, streamFileList.ConvertAll(item => Path.Combine(drivePath, item)).ToArray());

                            //次の有効なドライブを検索する。無ければ null が返る
                            getParallelDrive(detail, i, streamFileList, metaFileList, bookmarkFile, out checkDetail, out parallelChecker, ((IPEndPoint)com.RemotePoint).Address, detail.entityID, azureDownloaded, bc);

                            //二系統検証：並列のドライブと検証をする
                            currenDriveResult = parallelAv3Verify(detail.entity.kind, checker, parallelChecker, currentDetail, checkDetail, streamFileList, metaFileList, bookmarkFile, com, i, detail.drive.Count, detail.entityID);

                            if (BesErrorID.ErrorSuccess != currenDriveResult && checker.IsAbortAsyncHashCreate())
                            {
                                return BesErrorID.ErrorSuccessCancel;
                            }
                        }
                        else if ((ContentsKind.ElseContents == detail.entity.kind) || (ContentsKind.FixedSecurityContents == detail.entity.kind))
                        {
                            //並列検証開始(検証対象はストリームだけ)
                            checker.StartAsyncNonAVHashCreate(streamFileList.ConvertAll(item => Path.Combine(drivePath, item)).ToArray());

                            //次の有効なドライブを検索する。無ければ null が返る
                            getParallelDrive(detail, i, streamFileList, metaFileList, bookmarkFile, out checkDetail, out parallelChecker, ((IPEndPoint)com.RemotePoint).Address, detail.entityID, azureDownloaded, bc);

                            //二系統検証：並列のドライブと検証をする
                            bool isFixedSecurityContents = false;
                            // FixedSecurity and Else items share this path, and the flag is the
                            // only thing that tells them apart for parallelNonAVVerify.
                            if (ContentsKind.FixedSecurityContents == detail.entity.kind) {
                                isFixedSecurityContents = true;
                            }
                            currenDriveResult = parallelNonAVVerify(checker, parallelChecker, currentDetail, checkDetail, streamFileList, metaFileList, bookmarkFile, com, i, detail.drive.Count, isFixedSecurityContents, detail.entityID);

                            if (BesErrorID.ErrorSuccess != currenDriveResult && checker.IsAbortAsyncHashCreate()) {
                                return BesErrorID.ErrorSuccessCancel;
                            }
                        }

                        //ハッシュ待ちから前までに行われた結果を反映する（オリジナル系）
                        finishVerify(detail, currentDetail, checker, (int)vManager.ProcessUserID, currenDriveResult, ref ret, ref err, ref moveDriveList);

                        //整合性汚染があれば、ドライブチェックを打ち切る
                        if (ContentsStatus.IntegrityError == detail.entity.status && 0 < moveDriveList.Count) {
                            // Once the entity is in the IntegrityError state and finishVerify has
                            // put at least one drive in moveDriveList, no more drives are checked.
                            // The parallel drive's result is not collected either.
                            break;
                        }

                        //並列をやっていた場合、ハッシュ待ちから結果を取得する
                        if (null != parallelChecker) {

                            // Non-AV kinds wait through their own routine. Every other kind that
                            // found a parallel drive, which here means the Av3Event kinds, uses
                            // waitParallelDrive.
                            if ((ContentsKind.ElseContents == detail.entity.kind || ContentsKind.FixedSecurityContents == detail.entity.kind))
                            {
                                currenDriveResult = waitParallelDriveNonAV(checker, parallelChecker, com, i + 1, detail.drive.Count);
                            }
                            else
                            {
                                currenDriveResult = waitParallelDrive(checker, parallelChecker, com, i + 1, detail.drive.Count);
                            }

                            // The parallel checker's hash state is reset before finishVerify reads
                            // it. The finally block then aborts any hashing still running on it.
                            parallelChecker.ResetHashCreator();

                            //ハッシュ待ちから前までに行われた結果を反映する（並列系）
                            finishVerify(detail, checkDetail, parallelChecker, (int)vManager.ProcessUserID, currenDriveResult, ref ret, ref err, ref moveDriveList);

                            //整合性汚染があれば、ドライブチェックを打ち切る
                            if (ContentsStatus.IntegrityError == detail.entity.status && 0 < moveDriveList.Count) {
                                break;
                            }

                            // Moving the index to the parallel drive makes the loop's ++i resume
                            // after it. Drives in between already failed checkVerifyDrive inside
                            // getParallelDrive. Example: with drives 0 to 3, at i = 0 with drive 2
                            // as parallel, i becomes 2 and the next pass handles drive 3.
                            i = detail.drive.IndexOf(checkDetail);
                        }
                    } finally {
                        //---------------------------------------------
                        //異常時はハッシュ作成を中断する
                        if (null != parallelChecker) {
                            // Progress for the loop is capped at 80% and uses i after any jump to
                            // the parallel drive. Example: 4 drives, i = 0, parallel drive 1, so i
                            // becomes 1 and 100 / 4 * 0.8 * 2 = 40%.
                            parallelChecker.AbortAsyncHashCreate();
                        }

                        //BECに進捗を送信する
                        SendProgress(com, (int)((double)100 / detail.drive.Count * 0.8 * (i + 1)), true);
                        //---------------------------------------------
                    }
                }
            } catch(Exception e) {
                // When an exception escapes the drive loop because the client is gone, it becomes
                // a logged cancel. Any other exception is thrown again to the caller.
                try {
                    if (false == com.Connected) {
                        throw new Exception("Com is invalid");
                    }
                } catch {
                    //destination line down
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.LineDown", streamFileList[0], ProcID.VideoVerify), false);
                    return BesErrorID.ErrorSuccessCancel;
                }
                throw e;
            } finally {
                // This runs on every exit from the try, including returns, so no background
                // hashing outlives the call.
                checker.AbortAsyncHashCreate();

                //destination by connection
                lock (verifyList) {
                    // The entry is found by its value, not its key, so only the entry holding this
                    // call's checker is removed. Entries for other sessions stay.
                    foreach (EndPoint point in verifyList.Keys) {
                        if (verifyList[point] == checker) {
                            verifyList.Remove(point);
                            break;
                        }
                    }
                }
            }

            //終了処理
            if (0 < moveDriveList.Count) {
                // When drives ended up in moveDriveList, the result depends on the entity's state.
                // An item already in IntegrityError counts as success with no DB error. Any other
                // item becomes an integrity error with VideoVerifyErr.
                ret = (ContentsStatus.IntegrityError == detail.entity.status) ? BesErrorID.ErrorSuccess : BesErrorID.ErrorIntegrityError;
                err.errID = (ContentsStatus.IntegrityError == detail.entity.status) ? DBErrorID.Nothing : DBErrorID.VideoVerifyErr;
                SendProgress(com, 80);
            } else {
                //汚染してなくて，検証してないなら
                if ((ContentsStatus.IntegrityError == detail.entity.status) && (err.errID == DBErrorID.Nothing)) {
                    // An item already in IntegrityError that got no usable drive and no recorded
                    // error fails with a generic error here, so the caller does not treat it as
                    // verified.
                    ret = BesErrorID.ErrorGenericElse;
                    //無検証でdeleting更新に行かないため，テンポラリErrorとしてerrInfoを埋める
                    err.errID = DBErrorID.ContentsVerifyProcessErr;
                }
                // This 100% is sent on the path with no moved drives, whether or not an error was
                // set. The other path stops at 80%.
                SendProgress(com, 100);
            }

            return ret;
        }

        /// <summary>
        /// 検証対象ファイルとバックアップファイルのFullPathリスト作成
        /// </summary>
        /// <param name="detail">ContentsDetailInfo</param>
        /// <param name="streamFileList">out 検証対象のストリームファイル名（フルパスでは無い）</param>
        /// <param name="metaFileList">out 検証対象のメタファイル名（フルパスでは無い）</param>
        /// <param name="bookmarkFile">out ブックマークファイル名（フルパスでは無い）</param>
        private static void getFileList(ContentsDetailInfo detail, out List<string> streamFileList, out List<string> metaFileList, out string bookmarkFile)
        {
            // Later files of the same role replace earlier ones where only one is kept. The
            // bookmark is always the last one in detail.file.
            streamFileList = new List<string>();
            metaFileList = new List<string>();
            bookmarkFile = null;

            foreach (ContentsFilesDetail file in detail.file) {
                if (ContentsFileKind.Bookmark == file.kind) {
                    bookmarkFile = file.fileName;
                } else if (ContentsFileKind.MetaFile == file.kind) {
                    // Only Av3Event items keep every meta file. Every other kind keeps a single
                    // meta name, and the last one seen replaces the first.
                    if (false == ContentsKindExtension.IsAv3EventContents(detail.entity.kind) && 0 < metaFileList.Count) {
                        metaFileList[0] = file.fileName;
                    } else {
                        metaFileList.Add(file.fileName);
                    }
                //AVContents(av2.0)への対応を追加
                } else if (ContentsKind.AVContents == detail.entity.kind && ContentsFileKind.AvFile == file.kind) { // av first stream
                    // AV items keep one stream name, the last AvFile listed. Example: AvFile
                    // entries a then b leave only b.
                    if (0 < streamFileList.Count) {
                        streamFileList[0] = file.fileName;
                    } else {
                        streamFileList.Add(file.fileName);
                    }
                } else if(((ContentsKind.Mk3Contents == detail.entity.kind) && (ContentsFileKind.AvFile == file.kind)) // mk3      first stream
                          || ((ContentsKind.WCAMContents == detail.entity.kind) && (ContentsFileKind.WCAMFile == file.kind)) // env      first stream
                          || ((ContentsKind.Bwc2Contents == detail.entity.kind) && ((ContentsFileKind.AvFile == file.kind) || (ContentsFileKind.Snapshot == file.kind))) // bwc2     first stream && OriginalScreen
                          || ((ContentsKind.Bwc4Contents == detail.entity.kind) && (ContentsFileKind.AvFile == file.kind)) // bwc4     first stream
                          || ((ContentsKind.Mk4Contents == detail.entity.kind) && (ContentsFileKind.AvFile == file.kind)) // mk4      first stream
                          || ((ContentsKind.ElseContents == detail.entity.kind) && (ContentsFileKind.ElseFile == file.kind))  // else
                          || ((ContentsKind.FixedSecurityContents == detail.entity.kind) && (ContentsFileKind.ElseFile == file.kind))) {  //  fixedsecurity
                    // These kinds collect every matching file in list order. For BWC2, snapshot
                    // files are gathered alongside the AV files.
                    streamFileList.Add(file.fileName);
                }
            }
        }

        /// <summary>
        /// Verify対象のドライブとファイルの存在確認
        /// </summary>
        /// <param name="drive">ドライブ情報</param>
        /// <param name="streamFileList">検証対象ストリームファイル名</param>
        /// <param name="metaFileList">検証対象メタファイル名</param>
        /// <param name="becAddress">BESIPアドレス</param>
        /// <param name="entityID">エンティティID</param>
        /// <param name="driveIndex">検証ドライブのインデックス</param>
        /// <param name="azureDownloaded">Azure DL済みフラグ(VideoPlayer経由でリトライ時のみtrue)</param>
        /// <returns>成功：true</returns>
        private static bool checkVerifyDrive(ContentsDriveDetail drive, List<string> streamFileList, List<string> metaFileList, string bookmarkFile, IPAddress becAddress, int entityID, int driveIndex, bool azureDownloaded, IBESClient besClient = null)
        {
            // Each drive is logged into first with its own account. A failed login marks the drive
            // unusable, just like a missing file.
            if (false == BesErrorUtl.IsSuccess(BesUtil.FWrapLoginDrive(new WrapperParam(drive), drive.fullPath, drive.account, drive.password, true, false))) {
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", drive.fullPath, ProcID.VideoVerify), false);
                return false;
            }

            string path;
            // Each existence check runs through the MSAz helper with this drive's own wrapper, so
            // local and Azure drives use the same path. The first missing stream, meta or bookmark
            // file stops the check.
            foreach (string fileName in streamFileList) {
                path = Path.Combine(drive.fullPath, fileName);
                if (false == BesUtil.MSAz_FileExists(new WrapperParam(drive), path)) {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", path, ProcID.VideoVerify), false);
                    return false;
                }
            }
            foreach (string fileName in metaFileList) {
                path = Path.Combine(drive.fullPath, fileName);
                if (false == BesUtil.MSAz_FileExists(new WrapperParam(drive), path)) {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", path, ProcID.VideoVerify), false);
                    return false;
                }
            }
            if(false == string.IsNullOrEmpty(bookmarkFile)) {
                path = Path.Combine(drive.fullPath, bookmarkFile);
                if(false == BesUtil.MSAz_FileExists(new WrapperParam(drive), path)) {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoFilePath", path, ProcID.VideoVerify), false);
                    return false;
                }
            }

            // Called only after every file has been confirmed to exist. A failed download makes
            // the drive unusable.
            if (false == MSAzDLAllFile(drive, streamFileList, metaFileList, bookmarkFile, becAddress, entityID, driveIndex, azureDownloaded, besClient)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Azureのファイルをすべて、ローカルにダウンロードする
        /// </summary>
        /// <param name="drive"></param>
        /// <param name="streamFileList"></param>
        /// <param name="metaFileList"></param>
        /// <returns>成功：true</returns>
        private static bool MSAzDLAllFile(ContentsDriveDetail drive, List<string> streamFileList, List<string> metaFileList, string bookmarkFile, IPAddress becAddress, int entityID, int driveIndex, bool azureDownloaded, IBESClient besClient = null)
        {
            // AzureプロトコルであればDL処理へ
            if (Protocol.MicrosoftAzureHttps == drive.protocol) {
                string localPath;
                // The local folder name comes from the entity ID. An existing folder is reused
                // only when azureTempPath already maps it to this entity and this Azure folder for
                // this client.
                CreateUniqBESTempFolderName(entityID, drive.fullPath, becAddress, out localPath);
                //ローカルBL保存パスがなければ作成
                if (false == System.IO.Directory.Exists(localPath)) {
                    // A folder that cannot be created makes the whole drive unusable, because none
                    // of its files can be downloaded.
                    try {
                        System.IO.Directory.CreateDirectory(localPath);
                    } catch (Exception) {
                        BesOutputLog.OutputHTTPEventLog(string.Format("Failed to create the temporary folder. path = {0}", localPath), false);
                        return false;
                    }
                }

                //対象ファイルのDL
                foreach (string fileName in streamFileList) {
                    // The files are fetched one by one into the same local folder under their own
                    // names. The first failed download stops the rest and rejects the drive.
                    if (false == MSAzDLFile(new WrapperParam(drive), Path.Combine(drive.fullPath, fileName), Path.Combine(localPath, fileName), becAddress, entityID, azureDownloaded, besClient)) {
                        return false;
                    }
                }
                //メタファイルのDL
                foreach (string fileName in metaFileList) {
                    if (false == MSAzDLFile(new WrapperParam(drive), Path.Combine(drive.fullPath, fileName), Path.Combine(localPath, fileName), becAddress, entityID, azureDownloaded, besClient)) {
                        return false;
                    }
                }
                // The bookmark is passed false for the downloaded flag, so it is fetched from
                // Azure again even on a retry that reuses the other files.
                if (!string.IsNullOrEmpty(bookmarkFile) && false == MSAzDLFile(new WrapperParam(drive), Path.Combine(drive.fullPath, bookmarkFile), Path.Combine(localPath, bookmarkFile), becAddress, entityID, false, besClient)) {
                    return false;
                } 
            }
            return true;
        }

        /// <summary>
        /// AzureからFileをダウンロード
        /// </summary>
        /// <param name="wparam">ダウンロードに使用する情報</param>
        /// <param name="azurePath">取得対象ファイルのAzureパス</param>
        /// <param name="localPath">ダウンロード先ローカルファイルパス</param>
        /// <returns>成功：true</returns>
        private static bool MSAzDLFile(WrapperParam wparam, string azurePath, string localPath, IPAddress becAddress, int entityID, bool azureDownloaded, IBESClient besClient = null)
        {
            // On a retry where the local copy already exists, the download is skipped and nothing
            // is added to azureTempPath. That lookup then depends on an entry recorded by the
            // earlier download.
            if(azureDownloaded && System.IO.File.Exists(localPath)) {
                return true;
            }

            string lastModified;
            // The lastModified value is used below as a file path. Its directory part is stored as
            // the local temp folder for this download.
            if (false == BesErrorUtl.IsSuccess(BesUtil.MSAz_GetBlob(wparam, azurePath, localPath, out lastModified, besClient))) {
                return false;
            }

            AzureFolderPath tempPath = new AzureFolderPath();
            tempPath.entityID = entityID;
            //フォルダ用に \でAzureのパス区切りにする
            tempPath.azurefolderPath = Path.GetDirectoryName(azurePath);
            // MSAzGetLocalPath later matches the stored Azure folder against a drive's fullPath,
            // so the value taken from azurePath must compare equal to that path for the lookup to
            // work.
            tempPath.besTempfolderPath = Path.GetDirectoryName(lastModified);
            // Entries are kept per client address. An identical triple of entity, Azure folder and
            // local folder is stored only once, however many files of the same folder are
            // downloaded.
            if (azureTempPath.ContainsKey(becAddress)) {
                bool isExist = false;
                foreach (AzureFolderPath ap in azureTempPath[becAddress]) {
                    if (ap.entityID == tempPath.entityID && ap.azurefolderPath == tempPath.azurefolderPath && ap.besTempfolderPath == tempPath.besTempfolderPath) {
                        isExist = true;
                        break;
                    }
                }
                if (!isExist) {
                    azureTempPath[becAddress].Add(tempPath);
                }
            }
            else {
                List<AzureFolderPath> azureFolderPath = new List<AzureFolderPath>();
                azureFolderPath.Add(tempPath);
                azureTempPath.Add(becAddress, azureFolderPath);
            }
            return true;
        }
        /// <summary>
        /// Downloads one Azure file described by a download request into a unique temp folder.
        /// Non-Azure requests succeed without doing anything.
        /// </summary>
        private static bool MSAzDLFile(ContentsDownLoadFile param, string azurePath, IPAddress becAddress, IBESClient besClient = null)
        {
            // AzureプロトコルであればDL処理へ
            if ((int)Protocol.MicrosoftAzureHttps == param.protocol) {
                //ローカルBL保存フォルダ作成
                string lockalPath;
                // Here the Azure folder is the directory of the file's own path, while the
                // drive-based overload passes the drive's fullPath.
                CreateUniqBESTempFolderName(param.entityID, Path.GetDirectoryName(azurePath), becAddress, out lockalPath);
                //ローカルBL保存パスがなければ作成
                if (false == System.IO.Directory.Exists(lockalPath)) {
                    try {
                        System.IO.Directory.CreateDirectory(lockalPath);
                    } catch (Exception) {
                        BesOutputLog.OutputHTTPEventLog(string.Format("Failed to create the temporary folder. path = {0}", lockalPath), false);
                        return false;
                    }
                }

                //対象ファイルのDL
                string localPath = Path.Combine(lockalPath, Path.GetFileName(azurePath));
                // This overload passes the request's own downloaded flag, so a retry can reuse an
                // existing local copy.
                if (false == MSAzDLFile(new WrapperParam(param), azurePath, localPath, becAddress, param.entityID, param.azureDownloaded, besClient)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 作成するフォルダ名にContentIDを付けるが、同じ名前のフォルダがあった場合、ディレクトリ名+数字を追加
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="azureFolderPath"></param>
        /// <param name="newName">新しいテンポラリフォルダ名</param>
        private static void CreateUniqBESTempFolderName(int entityID, string azureFolderPath, IPAddress becAddress, out string newName)
        {
            // Candidate names are tried in order: <AzureTempPath>\AzureDL\<entityID>, then
            // <entityID>-1, <entityID>-2 and so on.
            string parentName = Path.Combine(AzureTempFolder.AzureTempPath, "AzureDL");
     
            string tempName = Path.Combine(parentName, entityID.ToString());
            int index = 0;
            // An existing folder is returned only if this client's entries map it to the same
            // entity and Azure folder. Example: for entity 42, if "42" exists but is unmapped and
            // "42-1" exists and is mapped, the result is "42-1".
            while (Directory.Exists(tempName)) {
                //既使用中のフォルダ名にある場合、entityIDとAzureのフォルダパスが一致したらそのフォルダ名を返す
                if (azureTempPath.ContainsKey(becAddress)) {
                    foreach (AzureFolderPath ap in azureTempPath[becAddress]) {
                        if (ap.entityID == entityID && ap.azurefolderPath == azureFolderPath && ap.besTempfolderPath == tempName) {
                            newName = tempName;
                            return;
                        }
                    }
                }
                // The first name that does not exist on disk ends the loop and is returned, so the
                // caller must still create that folder.
                index++;
                tempName = Path.Combine(parentName, string.Format("{0}-{1}", entityID.ToString(), index));
            }
            //存在しないテンポラリフォルダ名であれば、新規の使用可能なフォルダ名を返す
            newName = tempName;
        }

        /// <summary>
        /// Azureのフォルダパスから対応したローカルパス取得
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="azureFolderPath"></param>
        /// <param name="becAddress"></param>
        /// <param name="localPath">新しいテンポラリフォルダ名</param>
        private static void MSAzGetLocalPath(int entityID, string azureFolderPath, IPAddress becAddress, out string localPath)
        {
            // The result stays null when no entry matches, including when the client address has
            // no entries at all.
            string path = null;

            if (azureTempPath.ContainsKey(becAddress)) {
                // The loop does not stop at the first match, so when several entries share the
                // entity and folder, the last one in the list wins.
                foreach (AzureFolderPath ap in azureTempPath[becAddress]) {
                    if (ap.entityID == entityID && ap.azurefolderPath == azureFolderPath) {
                            path = ap.besTempfolderPath;
                    }
                }
            }
            localPath = path;
        }

        /// <summary>
        /// 並列チェックを行うドライブの取得
        /// </summary>
        /// <param name="detail">コンテンツ情報</param>
        /// <param name="nowIdx">現在のインデックス</param>
        /// <param name="streamFileList">検証対象ストリームファイル名</param>
        /// <param name="metaFileList">検証対象メタファイル名</param>
        /// <param name="parallelDrive">out 並列情報</param>
        /// <param name="parallelChecker">out 並列IIntegrityChecker</param>
        /// <param name="becAddress">BESIPアドレス</param>
        /// <param name="entityID">エンティティID</param>
        private void getParallelDrive(ContentsDetailInfo detail, int nowIdx, List<string> streamFileList, List<string> metaFileList, string bookmarkFile, out ContentsDriveDetail parallelDrive, out IIntegrityChecker parallelChecker, IPAddress becAddress, int entityID, bool azureDownloaded, IBESClient besClient = null)
        {
            // Both outputs are null when no later drive passes the checks, and the caller then
            // runs the single-drive path.
            parallelDrive = null;
            parallelChecker = null;

            //今のインデックスの次から探索する
            for (int i = nowIdx + 1; i < detail.drive.Count; ++i) {
                //ドライブ情報とファイル実在チェック(Azureからファイルを落としてくる)
                if (true == checkVerifyDrive(detail.drive[i], streamFileList, metaFileList, bookmarkFile, becAddress, entityID, i, azureDownloaded, besClient)) {
                    // Only the first later drive that passes checkVerifyDrive is chosen, and its
                    // Azure files are already downloaded. It gets a fresh checker, so its hashing
                    // can run beside the current drive's.
                    parallelDrive = detail.drive[i];
                    parallelChecker = CreateBaseInstance.CreateIntegrityChecker();
                    break;
                }
            }
        }
    }
}
