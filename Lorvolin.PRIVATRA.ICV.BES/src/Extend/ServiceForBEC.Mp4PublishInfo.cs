/*
 * Serves MP4 and publish requests by calling an IContentsManager and wrapping each outcome in a
 * ContentsEventArgs inside a SendDataPack that goes to retPack. The add and change handlers follow
 * one sequence: check the manager and parameters, take a FileRead lock on the target entity, start
 * a thread that runs UpdateLocking with an update-lock descriptor for that lock, confirm through
 * getLockedEntityIDList that locked IDs exist, then make the manager call and log the result.
 * Their finally blocks release the lock when lockID is non-zero and build retPack, so every return
 * from the try block still produces a reply. The search and publish-rule reads make one manager
 * call and take no lock.
 */
using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// MP4情報追加要求に対して実際の動作を行います。
        /// </summary>
        /// <param name="pID">処理ID</param>
        /// <param name="retPack">返信用データ</param>
        protected void AddVideoMP4Info(
            ref IContentsManager vManager,
            ProcID pID,
            string host,
            ref ContentsAddInfo param,
            out SendDataPack retPack)
        {
            // Each handler marks its reply with End set to true before any check, so the
            // early-exit replies below carry it too.
            ContentsEventArgs ret = new ContentsEventArgs(pID);
            // Starts as an empty error object, so the reply has something in Error even on a path
            // where no manager call fills it in.
            DBErrorInfo ee = new DBErrorInfo();
            // A value of zero means no lock is held, and the finally block checks it before
            // unlocking, so it must start at zero before the try block.
            long lockID = 0;
            ret.End = true;
            // A missing manager is reported as a server-side error. retPack is set here directly
            // because this return happens before the try/finally that normally builds it.
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            // Both the parameter object and its reqInfo must exist, because the entity ID to lock
            // is read from reqInfo; otherwise the reply is InvalidParam.
            if (param == null || param.reqInfo == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }

            // Every return inside this block goes through finally, which unlocks and assigns
            // retPack from whatever state ret has reached.
            try
            {
                //参照ロックを行う
                //GETMP4情報要求と互換性
                //チェンジMP4情報要求と排他
                bool mergeAll = param.mergeAllCaseFile;
                // Requests a new FileRead lock on reqInfo.entityID under the current SystemID,
                // passing 300 and false as given.
                ContentsLock vLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, param.reqInfo.entityID, ContentsLockKind.FileRead, 300, false);
                // The request's mergeAllCaseFile flag decides whether the lock also covers linked
                // entities; the same flag is passed later to getLockedEntityIDList.
                vLock.NewLock.linkLock = mergeAll;
                // When the lock fails, ee holds the reason, and it is logged with the entity ID
                // and process ID before being returned to the caller.
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(vLock, out lockID, out ee)))
                {

                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.reqInfo.entityID, pID, ee.errID),
                            ee.err), false);

                    //ロック失敗→処理終了
                    //エラー結果返信
                    ret.IsSuccess = false;
                    // Only Error is set here, not ErrorErrID, so the reply carries the full error
                    // object returned by LockContents.
                    ret.Error = ee;
                    return;
                }

                //ロック更新スレッドの生成
                vLock = ContentsLock.UseUpdateLock(lockID, 300);
                // The thread is stored in InnerData so it travels with the result object; it
                // receives the update-lock descriptor built from lockID on the line above.
                ret.InnerData = new Thread(UpdateLocking);
                ((Thread)ret.InnerData).Name = "Update Locking Thread (ServiceForBEC)";
                ((Thread)ret.InnerData).Start(vLock);

                // Gets the IDs covered by lockID, with mergeAll included. A null or empty list is
                // treated as a lock failure even though LockContents succeeded.
                List<int> lstId = getLockedEntityIDList(vManager, param.reqInfo.entityID, mergeAll, lockID, out ee);
                // The lock is already held at this point, so returning here still passes through
                // finally and releases it.
                if (lstId == null || lstId.Count == 0)
                {

                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.reqInfo.entityID, pID, ee.errID),
                            ee.err), false);

                    //ロック失敗→処理終了
                    //エラー結果返信
                    ret.IsSuccess = false;
                    ret.Error = ee;
                    return;
                }

                //mac address設定
                string macAddress = BesUtil.GetMacAddress(host);
                // GetMacAddress may return null or empty for the host, and Replace is only called
                // on a real string.
                if (!string.IsNullOrEmpty(macAddress))
                {
                    // Changes dash separators to colons, for example a value "AA-BB-CC" becomes
                    // "AA:BB:CC".
                    macAddress = macAddress.Replace("-", ":");
                }
                //MP4情報追加
                if (param.mp4Info != null)
                {
                    // Every MP4 entry in the request gets the same MAC address, which can be null
                    // or empty if the lookup found nothing.
                    foreach (var mp4 in param.mp4Info)
                    {
                        mp4.macaddress = macAddress;
                    }
                }
                // Receives the ID that AddMP4Info reports for the new registration; it is returned
                // to the client in UserData.
                long registedentity = 0;
                if (!BesErrorUtl.IsSuccess(vManager.AddMP4Info(param, out registedentity, out ee)))
                {
                    ret.Error = ee;
                    ret.IsSuccess = false;
                    /////////////////////////////////////////////////
                    //操作結果ログ
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddContentsInfo", param.reqInfo.entityID, ee.errID),
                            ee.err), false);
                    /////////////////////////////////////////////////
                    return;
                }
                //タスクIDをセットする。
                ret.UserData = registedentity;
                // Success is set only after the ID has been stored, so a successful reply always
                // carries the registered value.
                ret.IsSuccess = true;
                /////////////////////////////////////////////////
                //操作結果ログ
                BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddContentsInfo", param.reqInfo.entityID),
                            true);
                /////////////////////////////////////////////////
                return;
            }
            catch (Exception exc)
            {
                // Any exception is reported as a generic server error code, and the exception
                // message goes to both the BEC event log and the error log.
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                        exc.Message), false);
                BesOutputLog.OutputError(exc.Message);
                return;

            }
            finally
            {
                // The lock is released even when the handler returns early or throws, provided an
                // ID was obtained; the update thread started earlier is not touched here.
                if (lockID != 0)
                {
                    //ロック解除
                    ContentsUnlock unlock = new ContentsUnlock();
                    unlock.lockID = lockID;
                    vManager.UnlockContents(unlock, out ee);
                }
                // Built last, from whatever state ret has at this point, so success, failure and
                // exception paths all share the same reply construction.
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            }
        }
        /// <summary>
        /// Reads the publish rule list from the manager and returns it, with no lock and no
        /// parameter checks beyond the manager itself.
        /// </summary>
        protected void GetPublishInfo(
            ref IContentsManager vManager,
            ProcID pID,
            ref ITcpCom com,
            out SendDataPack retPack)
        {
            // retPack is set to null first so the out parameter is assigned before any branch.
            retPack = null;
            ContentsEventArgs ret = new ContentsEventArgs(pID);
            DBErrorInfo ee = new DBErrorInfo();
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            List<ContentsPublishRuleInfoDetail> list = null;
            // On failure the manager's error object is returned as is; on success the list is
            // returned, possibly empty or null as the manager gave it.
            if (!BesErrorUtl.IsSuccess(vManager.GetPublishRuleInformation(out list, out ee)))
            {
                ret.Error = ee;
                ret.IsSuccess = false;
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData = list;
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
        }

        /// <summary>
        /// パブリッシュ情報追加要求に対して実際の動作を行います。
        /// </summary>
        /// <param name="pID">処理ID</param>
        /// <param name="retPack">返信用データ</param>
        protected void AddPublishInfo(
            ref IContentsManager vManager,
            ProcID pID,
            string host,
            ref ContentsPublishAddInfo param,
            out SendDataPack retPack)
        {
            // Follows the same lock sequence as AddVideoMP4Info, but it keys on param.contentsID
            // and never includes linked entities.
            ContentsEventArgs ret = new ContentsEventArgs(pID);
            DBErrorInfo ee = new DBErrorInfo();
            long lockID = 0;
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            // Only a null param is rejected here; contentsID is used as given.
            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }

            try
            {
                //参照ロックを行う
                //GETMP4情報要求と互換性
                //チェンジMP4情報要求と排他
                ContentsLock vLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, param.contentsID, ContentsLockKind.FileRead, 300, false);
                // Hard-wired to false, so only the single content is locked regardless of any
                // merge setting.
                vLock.NewLock.linkLock = false;
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(vLock, out lockID, out ee)))
                {

                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.contentsID, pID, ee.errID),
                            ee.err), false);

                    //ロック失敗→処理終了
                    //エラー結果返信
                    ret.IsSuccess = false;
                    ret.Error = ee;
                    return;
                }

                //ロック更新スレッドの生成
                vLock = ContentsLock.UseUpdateLock(lockID, 300);
                // Starts the same lock-refresh thread as the MP4 add path, built from the lockID
                // just obtained.
                ret.InnerData = new Thread(UpdateLocking);
                ((Thread)ret.InnerData).Name = "Update Locking Thread (ServiceForBEC)";
                ((Thread)ret.InnerData).Start(vLock);

                // Passes false for merging, matching the unlinked lock above, so the list should
                // hold only the requested content's ID.
                List<int> lstId = getLockedEntityIDList(vManager, param.contentsID, false, lockID, out ee);
                if (lstId == null || lstId.Count == 0)
                {

                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.contentsID, pID, ee.errID),
                            ee.err), false);

                    //ロック失敗→処理終了
                    //エラー結果返信
                    ret.IsSuccess = false;
                    ret.Error = ee;
                    return;
                }

                // Loads entity-level details of the target content as the current process user; a
                // failure here stops the handler before any publish data is written.
                ContentsGetInfomation get = new ContentsGetInfomation();
                get.sysID = BesEnviroment.SystemID;
                get.entityID = param.contentsID;
                get.load = ContentsInfoLoad.Entity;
                // The manager's ProcessUserID is cast to int for the permission field, so the
                // lookup runs with that user's rights.
                get.isUserPermissionUser = (int)vManager.ProcessUserID;
                ContentsDetailInfo detail;


                // Only the success of the call is checked; the returned detail object is not read
                // afterwards.
                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(get, out detail, out ee)))
                {
                    ret.Error = ee;
                    ret.IsSuccess = false;
                    return;

                }

                //pulish情報追加
                if (!BesErrorUtl.IsSuccess(vManager.AddPublishInfo(param, out ee)))
                {
                    // A failed add sets the error but does not return, so control continues to the
                    // log call and return below.
                    ret.Error = ee;
                    ret.IsSuccess = false;
                    /////////////////////////////////////////////////
                    //操作結果ログ
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddContentsInfo", param.contentsID, ee.errID),
                            ee.err), false);
                    /////////////////////////////////////////////////

                }
                else
                {
                    ret.IsSuccess = true;
                    // A successful publish add returns no payload; the client only gets IsSuccess.
                    ret.UserData = null;
                }
                /////////////////////////////////////////////////
                //操作結果ログ
                BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddContentsInfo", param.contentsID),
                            true);
                /////////////////////////////////////////////////
                return;
            }
            catch (Exception exc)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                        exc.Message), false);
                BesOutputLog.OutputError(exc.Message);
                return;

            }
            finally
            {
                // Same release rule as the MP4 add path: the unlock runs only when a non-zero lock
                // ID was obtained.
                if (lockID != 0)
                {
                    //ロック解除
                    ContentsUnlock unlock = new ContentsUnlock();
                    unlock.lockID = lockID;
                    vManager.UnlockContents(unlock, out ee);
                }
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            }
        }

        /// <summary>
        /// MP4情報検索を行い、コンテンツの情報をクライアントへ送信
        /// </summary>
        /// <param name="pID">処理ID</param>
        /// <param name="retPack">返信データ</param>
        protected void SearchVideoMP4Info(
            ref IContentsManager vManager,
            ProcID pID,
            ref ContentsMP4SearchParam param,
            out SendDataPack retPack)
        {
            // Runs an MP4 search with the caller's parameters as given; no lock is taken, so it
            // can run alongside the locked handlers.
            ContentsEventArgs ret = new ContentsEventArgs(pID);
            DBErrorInfo ee = new DBErrorInfo();
            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            // Only a null param is rejected; filter contents are left to SearchMP4List.
            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }

            ContentsMP4SearchResult result;
            // A failure is logged with the error ID; on success the whole search result object
            // becomes the payload.
            if (!BesErrorUtl.IsSuccess(vManager.SearchMP4List(param, out result, out ee)))
            {
                ret.Error = ee;
                ret.IsSuccess = false;

                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchContents", ee.errID),
                        ee.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData = result;
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
        }

        /// <summary>
        /// MP4情報を設定要求に対して処理を行います。
        /// </summary>
        /// <param name="pID">処理ID</param>
        /// <param name="retPack">返信先</param>
        protected void ChangeVideoMP4Info(
            ref IContentsManager vManager,
            ProcID pID,
            ref ContentsChangeInfo param,
            out SendDataPack retPack)
        {
            // A placeholder pack with no payload; every later path replaces it, either directly on
            // early exit or in finally.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, null);
            ContentsEventArgs ret = new ContentsEventArgs(pID);
            DBErrorInfo ee = new DBErrorInfo();

            long lockID = 0;

            ret.End = true;
            if (vManager == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }
            // reqInfo is required because its entityID is both the lock target and the log key.
            if (param == null || param.reqInfo == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
                return;
            }

            try
            {
                //参照ロックを行う
                //GETMP4情報要求と互換性
                //チェンジMP4情報要求と排他
                bool mergeAll = param.mergeAllCaseFile;
                // Takes the same FileRead lock as the add path on reqInfo.entityID, widened to
                // linked entities when mergeAllCaseFile is set.
                ContentsLock vLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, param.reqInfo.entityID, ContentsLockKind.FileRead, 300, false);
                vLock.NewLock.linkLock = mergeAll;
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(vLock, out lockID, out ee)))
                {

                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.reqInfo.entityID, pID, ee.errID),
                            ee.err), false);

                    //ロック失敗→処理終了
                    //エラー結果返信
                    ret.IsSuccess = false;
                    ret.Error = ee;
                    return;
                }

                //ロック更新スレッドの生成
                vLock = ContentsLock.UseUpdateLock(lockID, 300);
                // Starts the lock-refresh thread with an update descriptor for lockID, stored on
                // ret like the other handlers.
                ret.InnerData = new Thread(UpdateLocking);
                ((Thread)ret.InnerData).Name = "Update Locking Thread (ServiceForBEC)";
                ((Thread)ret.InnerData).Start(vLock);

                // An empty or null list ends the request as a lock error, with the lock still
                // released in finally.
                List<int> lstId = getLockedEntityIDList(vManager, param.reqInfo.entityID, mergeAll, lockID, out ee);
                if (lstId == null || lstId.Count == 0)
                {

                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.reqInfo.entityID, pID, ee.errID),
                            ee.err), false);

                    //ロック失敗→処理終了
                    //エラー結果返信
                    ret.IsSuccess = false;
                    ret.Error = ee;
                    return;
                }


                // Before changing anything, each MP4 entry's request ID is checked for an existing
                // record; one missing entry stops the whole change.
                if (param.mp4Info != null)
                {
                    //変更パラメータに対応するreqIdとファイルパスが取れることを確認する
                    ContentsMP4SearchResult mp4result = null;
                    // A single search parameter object is reused for every entry, so only its
                    // requestID changes between searches.
                    ContentsMP4SearchParam mp4param = new ContentsMP4SearchParam();
                    //REQ IDだけ指定する
                    mp4param.status = new List<QueueStatus>();
                    // Fills the status filter with every QueueStatus value, so a record is found
                    // whatever state its queue entry is in.
                    foreach (QueueStatus qst in Enum.GetValues(typeof(QueueStatus)))
                    {
                        mp4param.status.Add(qst);
                    }
                    foreach (var mp4ref in param.mp4Info)
                    {
                        // Overwrites the request ID from the previous entry, so each search
                        // matches only the current entry.
                        mp4param.requestID = mp4ref.requestID;
                        if (!BesErrorUtl.IsSuccess(vManager.SearchMP4List(mp4param, out mp4result, out ee)))
                        {
                            ret.IsSuccess = false;
                            ret.Error = ee;
                            return;
                        }
                        // A successful search that returns no contents counts as nonexistent
                        // content and not as a search failure.
                        if (mp4result.contInfo == null || mp4result.contInfo.Count == 0)
                        {
                            // A new error object is built with ContentsNoExist, since ee from the
                            // successful search holds no failure.
                            DBErrorInfo de = new DBErrorInfo();
                            de.errID = DBErrorID.ContentsNoExist;
                            ret.IsSuccess = false;
                            ret.Error = de;
                            return;
                        }
                    }
                }

                //MP4情報変更
                if (!BesErrorUtl.IsSuccess(vManager.ChangeMP4Info(param, out ee)))
                {
                    // The change is applied only after all entries passed validation; its failure
                    // is logged and returned without partial success.
                    ret.Error = ee;
                    ret.IsSuccess = false;
                    /////////////////////////////////////////////////
                    //操作結果ログ
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeContentsInfo", param.reqInfo.entityID, ee.errID),
                            ee.err), false);
                    /////////////////////////////////////////////////
                    return;
                }
                /////////////////////////////////////////////////
                //操作結果ログ
                BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeContentsInfo", param.reqInfo.entityID),
                            true);
                // After the change succeeds, one log line is written per MP4 entry with its
                // request ID and its status and error code as integers.
                if (param.mp4Info != null)
                {
                    foreach (var mp4 in param.mp4Info)
                    {
                        /////////////////////////////////////////////////
                        //操作結果ログ
                        BesOutputLog.OutputBECEventLog(
                                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeClipMP4ContentsInfo", param.reqInfo.entityID, mp4.requestID, (int)mp4.status, (int)mp4.errorcode),
                                    true);
                        /////////////////////////////////////////////////
                    }
                }
                /////////////////////////////////////////////////

                return;
            }
            catch (Exception exc)
            {
                // An exception anywhere in validation or the change gives a generic server error,
                // and finally still releases the lock.
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID),
                        exc.Message), false);
                BesOutputLog.OutputError(exc.Message);
                return;

            }
            finally
            {
                // The lock taken for the change is released here on every path that obtained a
                // non-zero ID.
                if (lockID != 0)
                {
                    //ロック解除
                    ContentsUnlock unlock = new ContentsUnlock();
                    unlock.lockID = lockID;
                    vManager.UnlockContents(unlock, out ee);
                }
                // Replaces the placeholder pack from the start of the method with one that carries
                // the final ret.
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            }

        }
    }
}
