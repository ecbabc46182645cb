/*
 * Handles content requests: reading the verify timeout, searching and adding evidence rules,
 * locking and unlocking contents, and running a video integrity check. Each handler builds a
 * ContentsEventArgs marked as ended, rejects a missing manager as ErrorInServer and a missing
 * parameter as InvalidParam, calls the IContentsManager, and wraps the args in a NORMAL_DATA
 * SendDataPack tagged with the ProcID. VideoVerify first takes a FileRead lock, and lockContents
 * starts a thread that keeps renewing it, storing that thread in args.InnerData. Later
 * chengeVerifyLock takes that thread back out, stops it and takes a FileDelete lock before the
 * contents are moved. RepairBookmark rewrites out-of-range bookmark timestamps in the XML bookmark
 * file.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using System.Web;
using System.IO;
using Lorvolin.PRIVATRA.ICV.NETWORK;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// Reads the verify timeout from the manager and returns it in UserData as a boxed int on
        /// success. On failure the manager's DBErrorInfo is copied into Error. An exception becomes
        /// ErrorInServer and goes only to the error log, not the BEC event log.
        /// </summary>
        protected void GetVerifyTimeout(ref IContentsManager vManager, ProcID pID, out SendDataPack retPack)
        {
            ContentsEventArgs args = new ContentsEventArgs(pID);
            DBErrorInfo dbRes = new DBErrorInfo();

            // レスポンス完成状態とする
            args.End = true;
            // A missing manager counts as a server-side fault, not a bad request, so the response
            // carries ErrorInServer and is returned at once.
            if (vManager == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            try
            {
                int time;

                // タイムアウト時間取得
                if (BesErrorUtl.IsSuccess(vManager.GetVerifyTimeout(out time, out dbRes)))
                {
                    args.IsSuccess = true;
                    // The client reads the timeout from UserData, so the value's type here (int)
                    // is part of the response format.
                    args.UserData = time;
                }
                else
                {
                    args.Error = dbRes;
                    args.IsSuccess = false;
                }
            }
            catch (Exception ex)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputError(ex.Message);
            }

            // Both branches above fall through to here, so the response is built from whatever the
            // try or catch left in args.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
        }


        /// <summary>
        /// Searches evidence rules with the given parameters and returns the
        /// EvidenceRuleSearchResult in UserData. Unlike GetVerifyTimeout, a failed search is also
        /// written to the BEC event log with the error ID and text. An exception is logged there
        /// and in the error log.
        /// </summary>
        protected void SearchEvidenceRule(ref IContentsManager vManager, ProcID pID, ref EvidenceRuleSearchParam param, out SendDataPack retPack)
        {
            ContentsEventArgs args = new ContentsEventArgs(pID);
            DBErrorInfo dbRes = new DBErrorInfo();

            // レスポンス完成状態とする
            args.End = true;
            if (vManager == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }
            // A null search parameter is the caller's fault, so it is reported as InvalidParam
            // rather than ErrorInServer.
            if (param == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            try
            {
                EvidenceRuleSearchResult result;

                // エビデンスルール検索
                if (BesErrorUtl.IsSuccess(vManager.SearchEvidenceRule(param, out result, out dbRes)))
                {
                    args.IsSuccess = true;
                    args.UserData = result;
                }
                else
                {
                    args.Error = dbRes;
                    args.IsSuccess = false;
                    // The error ID and the manager's error text are joined into one log entry, so
                    // the event log shows why the search failed.
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchEvidenceRule", dbRes.errID), dbRes.err), false);
                }
            }
            catch (Exception ex)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
        }


        /// <summary>
        /// Stores a new evidence rule and returns its new ID in UserData. On success it asks the
        /// scheduler, if one can be created, to allocate evidence rules again so the new rule takes
        /// effect.
        /// </summary>
        protected void AddEvidenceRule(ref IContentsManager vManager, ProcID pID, ref EvidenceRuleSet param, out SendDataPack retPack)
        {
            ContentsEventArgs args = new ContentsEventArgs(pID);
            DBErrorInfo dbRes = new DBErrorInfo();

            // レスポンス完成状態とする
            args.End = true;
            if (vManager == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }
            // reqInfo is checked here as well as param, because both log messages below read
            // param.reqInfo.priority.
            if (param == null || param.reqInfo == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            try
            {
                int srID;

                // エビデンスルール登録
                if (BesErrorUtl.IsSuccess(vManager.AddEvidenceRule(param, out srID, out dbRes)))
                {
                    args.IsSuccess = true;
                    args.UserData = srID;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddEvidenceRule", param.reqInfo.priority), true);

                    // Schedulerがあれば再割当
                    IScheduler scheduler = CreateServerInstance.CreateScheduler();
                    // CreateScheduler may return null. In that case the rule is still stored and
                    // the response still reports success, but no reallocation is started from
                    // here.
                    if (scheduler != null)
                    {
                        scheduler.FirstAllocateEvidenceRule();
                    }
                }
                else
                {
                    args.Error = dbRes;
                    args.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddEvidenceRule", param.reqInfo.priority, dbRes.errID), dbRes.err), false);
                }
            }
            catch (Exception ex)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
        }


        /// <summary>
        /// Passes a lock request to the manager and returns the lock key ID in UserData. A granted
        /// play lock is reported as success with a read-only marker.
        /// </summary>
        protected void LockContents(ref IContentsManager vManager, ProcID pID, ref ContentsLock param, out SendDataPack retPack)
        {
            ContentsEventArgs args = new ContentsEventArgs(pID);
            DBErrorInfo dbRes = new DBErrorInfo();

            // レスポンス完成状態とする
            args.End = true;
            if (vManager == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }
            // Since && binds tighter than ||, this reads param == null || (NewLock == null &&
            // UpdateLock == null). A request with only NewLock or only UpdateLock set is accepted.
            if (param == null || param.NewLock == null && param.UpdateLock == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            try
            {
                long keyID;
                BesErrorID res;

                res = vManager.LockContents(param, out keyID, out dbRes);

                if (!BesErrorUtl.IsSuccess(res))
                {
                    args.Error = dbRes;
                    args.IsSuccess = false;
                }
                else
                {
                    args.IsSuccess = true;
                    args.UserData = keyID;
                    // ErrorSuccessPlayLock passes IsSuccess, so the lock counts as granted.
                    // ErrorErrID is set to ContentsLockReadOnly next to IsSuccess = true so the
                    // client can tell that it holds only a read-only lock.
                    if (res == BesErrorID.ErrorSuccessPlayLock)
                    {
                        args.ErrorErrID = DBErrorID.ContentsLockReadOnly;
                    }
                }
            }
            catch (Exception ex)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
        }


        /// <summary>
        /// Releases a lock described by param. On success only IsSuccess is set; no UserData is
        /// returned.
        /// </summary>
        protected void UnlockContents(ref IContentsManager vManager, ProcID pID, ref ContentsUnlock param, out SendDataPack retPack)
        {
            ContentsEventArgs args = new ContentsEventArgs(pID);
            DBErrorInfo dbRes = new DBErrorInfo();

            // レスポンス完成状態とする
            args.End = true;
            if (vManager == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }
            if (param == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            try
            {
                if (!BesErrorUtl.IsSuccess(vManager.UnlockContents(param, out dbRes)))
                {
                    args.Error = dbRes;
                    args.IsSuccess = false;
                }
                else
                {
                    args.IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputError(ex.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
        }


        /// <summary>
        /// Runs the integrity check for one entity. It takes a FileRead lock with a renewal thread,
        /// loads the contents details, optionally checks the user's permission, checks status and
        /// file existence, and runs VideoVerifyExecute. It may then repair the XML bookmark, switch
        /// to a FileDelete lock, and move the contents either to the library or to the invalid
        /// area. retPack is built in finally, so every return inside the try produces a response.
        /// </summary>
        protected void VideoVerify(ref IContentsManager vManager, ProcID pID, ref VideoVerify param, ref ITcpCom com, out SendDataPack retPack)
        {
            ContentsEventArgs args = new ContentsEventArgs(pID);    //デバックClient200Managerに流すリターン
            DBErrorInfo dbRes = new DBErrorInfo();                  //エラー内容

            // レスポンス完成状態とする
            args.End = true;
            if (vManager == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }
            if (param == null)
            {
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args);
                return;
            }

            try
            {
                //コンテンツのロックをする
                ContentsLock cLock = ContentsLock.UseNewLock(0, param.entityID, ContentsLockKind.FileRead, 30, false);//コンテンツの確定

                // コンテンツロック
                if (!lockContents(vManager, cLock, true, pID, param.entityID, ref args))
                {
                    // lockContents has already set IsSuccess = false and copied the manager's
                    // error into args, so the finally block only has to send them.
                    return;
                }

                //整合性確認を行うコンテンツの情報を取得する
                ContentsGetInfomation info = new ContentsGetInfomation();
                // The load flags ask for the entity, drive, file, bookmark, event and stream
                // details, plus the permission state that the checks below read.
                info.sysID = BesEnviroment.SystemID;
                info.entityID = param.entityID;
                info.load =
                    ContentsInfoLoad.Entity |       // コンテンツ管理情報を取得する場合指定
                    ContentsInfoLoad.DriveInfo |        // ドライブ管理情報を取得する場合指定
                    ContentsInfoLoad.Files |        // タイトル情報を取得する場合指定
                    ContentsInfoLoad.FileInfo |          // 外部情報を取得する場合指定
                    ContentsInfoLoad.Bookmark |    // 事象マーク情報を取得する場合指定
                    ContentsInfoLoad.Event |      // UtlMark情報を取得する場合指定
                    ContentsInfoLoad.StreamInfo |      // ネットワーク情報を取得する場合指定
                    ContentsInfoLoad.IsUserPermission;  // 操作許可状態を取得する場合指定
                // The permission state is evaluated for the user the manager runs as, which is the
                // same user named in the not-permitted log entries.
                info.isUserPermissionUser = (int)vManager.ProcessUserID;

                ContentsDetailInfo detail;
                // If the details cannot be read, the manager's error is logged with the entity and
                // ProcID and returned. None of the checks below run.
                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(info, out detail, out dbRes)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", param.entityID, pID, dbRes.errID), dbRes.err), false);
                    args.IsSuccess = false;
                    args.Error = dbRes;
                    return;
                }

                // When permitCheck is set, FixedSecurityContents and ElseContents need the
                // verifyFile right and every other kind needs the verify right. Either missing
                // right ends the request with ContentsNoPermit.
                if (param.permitCheck)
                {
                    // 極秘と極秘以外でPermission確認方法切り替え -->
                    if (detail.entity.kind == ContentsKind.FixedSecurityContents
                        || detail.entity.kind == ContentsKind.ElseContents)
                    {
                        if (!detail.isUserPermission.verifyFile)
                        {
                            BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, ProcID.VideoVerify), false);
                            args.IsSuccess = false;
                            args.Error.errID = DBErrorID.ContentsNoPermit;
                            return;
                        }
                    }
                    else // 極秘以外
                    {
                        if (!detail.isUserPermission.verify)
                        {
                            BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, ProcID.VideoVerify), false);
                            args.IsSuccess = false;
                            args.Error.errID = DBErrorID.ContentsNoPermit;
                            return;
                        }
                    }
                    // 極秘と極秘以外でPermission確認方法切り替え <--
                }

                //■Content のステータスチェック
                if (detail.entity.status != ContentsStatus.NormalArea &&
                    detail.entity.status != ContentsStatus.Archive &&
                    detail.entity.status != ContentsStatus.IntegrityError)
                {
                    // Only NormalArea, Archive and IntegrityError contents can be verified. Any
                    // other status ends the request with VideoVerifyStatusErr before the check
                    // runs.
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.NotMatchContStatus", ProcID.VideoVerify), false);
                    args.IsSuccess = false;
                    args.Error.errID = DBErrorID.VideoVerifyStatusErr;
                    return;
                }

                // 実体ファイルの存在チェック
                if (param.FileExistenceCheck && !Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.FWrapCheckFileExistence(detail))
                {
                    // The physical-file check runs only when the request sets FileExistenceCheck.
                    // If the files are missing, the request ends with ContentsNoExistPhsyFile.
                    args.IsSuccess = false;
                    args.Error.errID = DBErrorID.ContentsNoExistPhsyFile;
                    return;
                }

                //VeifyLockを入れる
                List<ContentsDetailInfo.ContentsDriveDetail> drives;
                string note;
                string badPart;
                // VideoVerifyExecute also returns the drives, a note and badPart, which the steps
                // below use. Its result only sets IsSuccess and Error; processing continues either
                // way, so a failed check can still lead to the contents being moved.
                if (!BesErrorUtl.IsSuccess(VideoVerifyExecute(ref vManager, ref detail, param.check, ref com, out dbRes, out drives, out note, param.azureDownloaded, out badPart)))
                {
                    args.Error = dbRes;
                    args.IsSuccess = false;
                }
                else
                {
                    args.IsSuccess = true;
                }

                // AddXMLブックマークのTimestampの値が撮影開始終了時間を超えている場合、リペア処理を実施
                // 超えているタイムスタンプの値を撮影開始時間に変更する
                //  撮影開始終了時間を取得して判断しているため、整合性エラーのときだけ実施する
                if (args.IsSuccess && param.VerifyCallFromBEC && detail.entity.status == ContentsStatus.IntegrityError && !string.IsNullOrEmpty(badPart))
                {
                    // The bookmark is repaired only after a successful check requested from BEC on
                    // IntegrityError contents that produced a badPart. It also needs one of the
                    // four listed kinds. badPart is joined to the first drive's full path, and
                    // both RepairBookmark's return value and its new size are not used here.
                    if (detail.entity.kind == ContentsKind.Mk3Contents
                     || detail.entity.kind == ContentsKind.Mk4Contents
                     || detail.entity.kind == ContentsKind.Bwc2Contents
                     || detail.entity.kind == ContentsKind.Bwc4Contents)
                    {
                        string path = System.IO.Path.Combine(drives[0].fullPath, badPart);
                        long xmlBMFileLenMod = 0;
                        RepairBookmark(param.entityID, path, out xmlBMFileLenMod);
                    }
                }

                // Without drive information there is nothing to move, so the request ends with the
                // result of the check and keeps the FileRead lock state as it is.
                if (drives == null || drives.Count == 0)
                {
                    return;
                }

                // The FileRead renewal thread is stopped and a FileDelete lock is taken before the
                // move. If that fails, lockContents has put the lock error in args; if an
                // exception was swallowed, args keeps the check result.
                if (!chengeVerifyLock(vManager, pID, param.entityID, ref args))
                {
                    return;
                }

                // 整合性エラー時は別ルート
                if (ContentsStatus.IntegrityError == detail.entity.status)
                {
                    // Contents with IntegrityError go to MoveLibrary with only the first drive and
                    // the note. All other contents go to MoveInvalidArea with every drive.
                    MoveLibrary(vManager, detail, drives[0], note, com, 80, 100);
                }
                else
                {
                    MoveInvalidArea(vManager, detail, drives, com, 80, 100);
                }
                return;

            }
            catch (Exception ex) //整合性検査(エラー発生時)
            {
                // Any exception, including one from RepairBookmark's DateTime.Parse or from the
                // moves, overrides the earlier result with ErrorInServer and is logged in both
                // logs.
                args.IsSuccess = false;
                args.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
                BesOutputLog.OutputError(ex.Message);
                return;
            }
            finally
            {
                // Runs after every return in the try and after the catch, so the out parameter is
                // assigned on all paths and reflects the final state of args.
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, args); //No.81.No.84
            }
        }


        /// <summary>
        /// XMLブックマークのタイムスタンプ値がレコーディング開始終了時刻に収まっているか
        /// おさまっていない場合は、ファイル切出しで切り出された AddXMLブックマークが
        /// タイムスタンプとしてファイル切出しの引数の 切出し開始日時が設定されるため
        /// 切出し開始終了時間を参照し、標準の切出し時間であるか整合性エラーを起こして
        /// 消失したファイルを切り出したものか判断を行い、後者であった場合に
        /// AddXMLブックマーク内 TS値を切り出し開始終了時間の範囲内の値に修正する
        /// </summary>
        /// <param name="eContentsID">コンテンツID</param>
        /// <param name="xmlBMFilePath">XMLブックマークのパス</param>
        /// <param name="newBookmarkFileSize">更新後のXMLブックマークのファイルサイズ</param>
        /// <returns>XMLブックマークを更新した場合return true。それ以外の場合は、false</returns>
        internal static bool RepairBookmark(int eContentsID, string xmlBMFilePath, out long newBookmarkFileSize)
        {
            // 初期値など

            newBookmarkFileSize = 0;

            // The original length is kept only for the before-and-after log line. If the file
            // cannot be read, the method returns false without parsing or writing anything.
            long xmlBMFileLenOrig = 0;
            try
            {
                System.IO.FileInfo xmlFileInfoOrig = new System.IO.FileInfo(xmlBMFilePath);
                xmlBMFileLenOrig = xmlFileInfoOrig.Length;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark :(BEF) File.Length error. ex={0}, CID={1}, Path={2}", ex.Message, eContentsID, xmlBMFilePath), false);
                return false;
            }
            // ブックマークXMLの解析
            DateTime? pressT;
            DateTime? recET;
            XMLBookmarkData readXml;

            // The parser returns the bookmark list and two time bounds, pressT and recET, against
            // which each bookmark timestamp is checked.
            BesErrorID errID = BesUtil.ParseXmlBookmarkForVerifyCheck(xmlBMFilePath, out readXml, out pressT, out recET);
            if (!BesErrorUtl.IsSuccess(errID))
            {
                BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark : ParseXmlBookmarkForVerifyCheck = {0}, CID={1}, Path={2}", errID, eContentsID, xmlBMFilePath), false);
                return false;
            }

            // Both bounds are needed to test the range and to choose the replacement value, so a
            // missing bound stops the repair.
            if (!pressT.HasValue || !recET.HasValue)
            {
                // PressT/RecET がNULLは予期せぬ事象
                BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark : ParseXmlBookmarkForVerifyCheck = {0}, But PreST/RecET Not Found. CID={1}, Path={2}", errID, eContentsID, xmlBMFilePath), false);
                return false;
            }

            // No bookmarks means nothing can be out of range. It returns false and leaves the file
            // unchanged.
            if (readXml.bookmark == null || readXml.bookmark.Count == 0)
            {
                // XMLブックマークがないのは、正常処理なのでここで完了
                return false;
            }

            // 時刻チェック

            bool isUpdated = false;
            // Each timestamp outside [pressT, recET] is replaced by pressT. For example, with
            // pressT 10:00 and recET 10:30, a ts of 09:58 and a ts of 10:31 both become 10:00,
            // while 10:15 is left as it is. DateTime.Parse throws on an unreadable ts, and nothing
            // in this method catches it.
            for (int nIdx = 0; nIdx < readXml.bookmark.Count; nIdx++)
            {
                XMLBookmarkData.XMLBookmark xmlBookmark = readXml.bookmark[nIdx];

                bool isInvalid = false;

                DateTime TS = DateTime.Parse(xmlBookmark.ts);
                // 録画中のコンテンツで、ブックマーク時刻が録画開始時刻以前または
                if (TS < pressT.Value)
                {
                    isInvalid = true;
                    BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark : Invalid TS={0} (<PreST). CID={1}, Path={2}", xmlBookmark.ts, eContentsID, xmlBMFilePath), false);
                }
                // 録画終了時刻
                if (TS > recET.Value)
                {
                    isInvalid = true;
                    BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark : Invalid TS={0} (>RecET). CID={1}, Path={2}", xmlBookmark.ts, eContentsID, xmlBMFilePath), false);
                }

                if (isInvalid)
                {
                    // 該当ブックマーク時刻を録画開始時刻に変更
                    isUpdated = true;
                    // ToString() without a format follows the current culture, while the marker
                    // bookmark added below uses the fixed "yyyy-MM-dd,HH:mm:ss" format.
                    xmlBookmark.ts = pressT.Value.ToString(); // 書式フォーマット指定なし
                    // The modified item is written back into the list by index, so the change is
                    // kept in readXml whether XMLBookmark is a struct or a class.
                    readXml.bookmark[nIdx] = xmlBookmark;
                }
            }

            // The file is rewritten only when at least one timestamp changed. Otherwise it returns
            // false.
            if (!isUpdated)
            {
                // 書き換えとブックマーク削除が無い場合は正常とする
                return false;
            }
            // 更新ブックマーク管理情報作成
            int maxBID = 0;
            // The highest numeric bid is found so the marker gets the next one. Empty and
            // unparsable bids are skipped. For example, bids "1", "3" and "x" give maxBID 3 and a
            // new bid of "4"; if none parse, the new bid is "1".
            foreach (XMLBookmarkData.XMLBookmark b in readXml.bookmark)
            {
                if (string.IsNullOrEmpty(b.bid))
                {
                    continue;
                }
                try
                {
                    int tmpBID = int.Parse(b.bid);
                    if (tmpBID > maxBID)
                    {
                        maxBID = tmpBID;
                    }

                }
                catch
                {
                    // BID変換処理での例外は特に処理しない
                }
            }

            // A UserInput bookmark on all channels at pressT is appended, so the file itself
            // records that timestamps were rectified.
            XMLBookmarkData.XMLBookmark newBookmark = new XMLBookmarkData.XMLBookmark
            {
                bookType = ContentsEventKind.UserInput,
                field5 = null,
                field4 = null,
                utcTs = pressT.Value.ToString("yyyy-MM-dd,HH:mm:ss"),
                ts = pressT.Value.ToString("yyyy-MM-dd,HH:mm:ss"),
                channel = "*",
                bid = (maxBID + 1).ToString(),
                evType = "Timestamp rectified",
            };

            // XMLブックマーク 新規追加
            readXml.bookmark.Add(newBookmark);



            // ここまでで新しいXML構成に変更した XMLBookmarkData readXMLが完成したので、ファイルに書き込む
            BesErrorID errID2 = BesUtil.WriteXmlBookmarkForVerifyCheck(xmlBMFilePath, readXml);

            // If the write fails, it returns false. The changes made in readXml are not kept
            // anywhere else.
            if (!BesErrorUtl.IsSuccess(errID2))
            {
                BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark : WriteXmlBookmarkForVerifyCheck = {0}, CID={1}, Path={2}", errID2, eContentsID, xmlBMFilePath), false);
                return false;
            }

            BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServiceForBEC.VerifyInvalidTS", eContentsID), true);

            // 実施確認

            try
            {
                // The length is read again only for logging and for the out value. If this read
                // fails, it returns false even though the file has already been rewritten.
                System.IO.FileInfo xmlFileInfoMod = new System.IO.FileInfo(xmlBMFilePath);
                long xmlBMFileLenMod = xmlFileInfoMod.Length;
                BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark : File.Length = {0} -> {1}, CID={2}, Path={3}", xmlBMFileLenOrig, xmlBMFileLenMod, eContentsID, xmlBMFilePath), true);
                newBookmarkFileSize = xmlBMFileLenMod;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(string.Format("VideoVerify - RepairBookmark :(AFT) File.Length error. ex={0}, CID={1}, Path={2}", ex.Message, eContentsID, xmlBMFilePath), false);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Takes the renewal thread from args.InnerData and clears that slot, lowers the thread's
        /// priority, waits up to one second for it and then aborts it. It then requests a
        /// FileDelete lock with a 300-second delay through lockContents with noTimeout false, so
        /// the new renewal thread stops after UPDATE_LOCKING_TIMEOUT_SEC. Any exception is
        /// swallowed and gives false.
        /// </summary>
        private bool chengeVerifyLock(IContentsManager vManager, ProcID pID, int entityID, ref ContentsEventArgs args)
        {
            try
            {
                Thread exThread = args.InnerData as Thread;
                args.InnerData = null;

                if (exThread != null)
                {
                    exThread.Priority = ThreadPriority.Lowest;

                    // スレッドの終了を1秒間待つ
                    if (!exThread.Join(1000))
                    {
                        // 1秒待ってもスレッドが終了しない場合は、強制的に終了させる
                        exThread.Abort();
                    }
                    exThread = null;
                }

                // Unlike the FileRead lock in VideoVerify, which passes 0, this lock is requested
                // with the environment's SystemID.
                ContentsLock cLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, entityID, ContentsLockKind.FileDelete, 300, false);

                // verfyを消すので出来るだけ遅くロックタイムアウトが起きないようにする
                cLock.NewLock.mp4linkLock = true;

                return lockContents(vManager, cLock, false, pID, entityID, ref args);
            }
            catch
            {
            }
            return false;
        }


        /// <summary>
        /// コンテンツロック
        /// </summary>
        /// <param name="vManager"></param>
        /// <param name="cLock"></param>
        /// <param name="noTimeout">タイムアウトしない場合はtrue</param>
        /// <param name="pID"></param>
        /// <param name="entityID"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool lockContents(IContentsManager vManager, ContentsLock cLock, bool noTimeout, ProcID pID, int entityID, ref ContentsEventArgs args)
        {
            // On failure it logs the entity, ProcID and error and copies the error into args. On
            // success it turns the request into an update lock for the returned key with the same
            // delay and starts a named renewal thread on it. The thread is stored in
            // args.InnerData, where chengeVerifyLock later finds it.
            DBErrorInfo dbRes;

            // コンテンツ ロック
            long keyID;
            if (!BesErrorUtl.IsSuccess(vManager.LockContents(cLock, out keyID, out dbRes)))
            {
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", entityID, pID, dbRes.errID), dbRes.err), false);
                args.IsSuccess = false;
                args.Error = dbRes;
                return false;
            }

            // NewLock->UpdateLockへ変換

            cLock = ContentsLock.UseUpdateLock(keyID, cLock.DelaySec);
            // noTimeout picks the renewal routine that runs until it is stopped; otherwise the
            // routine stops after UPDATE_LOCKING_TIMEOUT_SEC. The update lock is passed as the
            // thread's start argument.
            args.InnerData = new Thread(noTimeout ? new ParameterizedThreadStart(UpdateLockingNoTimeout) : new ParameterizedThreadStart(UpdateLocking));
            ((Thread)args.InnerData).Name = "Update Locking Thread (ServiceForBEC)";
            ((Thread)args.InnerData).Start(cLock);

            return true;
        }

        /// <summary>Longest time a lock-renewal thread runs unless it is told not to time out.</summary>
        private const int UPDATE_LOCKING_TIMEOUT_SEC = 3600;

        /// <summary>Lock-renewal thread: renews the update lock given as param until it times out or is stopped.</summary>
        private void UpdateLocking(object param)
        {
            // The end time is one hour from the moment the thread starts, measured in UTC, so
            // clock zone changes do not shift it.
            UpdateLockingMain((ContentsLock)param, DateTime.UtcNow.AddSeconds(UPDATE_LOCKING_TIMEOUT_SEC));
        }

        /// <summary>Lock-renewal thread that runs until it is stopped.</summary>
        private void UpdateLockingNoTimeout(object param)
        {
            // DateTime.MaxValue is never reached, so this loop ends only when a renewal fails or
            // the thread is aborted.
            UpdateLockingMain((ContentsLock)param, DateTime.MaxValue);
        }

        /// <summary>
        /// Renews the lock every half of its delay, so that it does not expire while the request
        /// works on the contents. A failed renewal is logged and ends the thread.
        /// </summary>
        private void UpdateLockingMain(ContentsLock cLock, DateTime until)
        {
            // The thread creates and disposes its own manager, so it does not use the request's
            // manager from another thread.
            IContentsManager api = CreateBaseInstance.CreateContentsManager(true);
            try
            {
                // The renewal interval is half the lock delay in milliseconds, with a floor of one
                // second. For example, a delay of 30 gives 15000 ms and 300 gives 150000 ms, while
                // 1 gives 1/2 = 0, raised to 1000 ms.
                int interval = Math.Max(1, cLock.DelaySec / 2) * 1000;
                // Sleep comes before each renewal, so the first renewal happens half a delay after
                // the lock was taken. The end time is checked only before sleeping, so one more
                // renewal can occur up to one interval after it.
                while (DateTime.UtcNow < until)
                {
                    Thread.Sleep(interval);
                    long lockID;
                    DBErrorInfo dbRes;
                    if (!BesErrorUtl.IsSuccess(api.LockContents(cLock, out lockID, out dbRes)))
                    {
                        // The log entry names the lock ID from UpdateLock and ProcID.Nothing,
                        // because this thread is not tied to a request ID.
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", cLock.UpdateLock.lockID, ProcID.Nothing, dbRes.errID), dbRes.err), false);
                        return;
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            finally
            {
                // Runs on normal exit, after a failed renewal and after an abort, so the thread's
                // own manager is disposed in each case.
                api.Dispose();
            }
        }

    }
}
