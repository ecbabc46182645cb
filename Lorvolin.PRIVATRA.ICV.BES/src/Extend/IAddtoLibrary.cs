/*
 * Runs a background ingest pipeline that takes content entity IDs from a de-duplicated queue and
 * allocates each one to drives, with MP4 entries and other entries going through separate
 * allocation paths. Start queues every entry currently in UploadComp status and launches a
 * dispatcher thread. The dispatcher moves IDs from the queue into a fixed number of worker slots,
 * and it sleeps on a manual-reset event while the queue is empty. Each worker checks for duplicate
 * file keys under a shared lock, runs the allocation, and puts the ID back on the queue for
 * failures that are retried, so RegisterContents is both the public entry point and the internal
 * retry path. Stop sets the shared stop flag, wakes the dispatcher and waits for it, then discards
 * the event and the pending queue. Callers share one instance through CreateInterface.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Data.SqlClient;
using Lorvolin.PRIVATRA.ICV.BES.Extend;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Holds the single shared ingest object and the interface through which callers reach it; the
    /// implementing type itself is private to this class.
    /// </summary>
    internal class AddtoLibrary
    {
        /// <summary>
        /// Implements the queue, the dispatcher thread and the worker threads. The fields below are
        /// shared between the calling thread, the dispatcher and the workers.
        /// </summary>
        private class AddtoLibraryObject : IAddtoLibrary
        {
            /// <summary>
            /// Entity IDs waiting for a worker slot, in arrival order. RegisterContents skips IDs
            /// already present. This list object is also the lock that guards its contents and the
            /// dispatcher's event reset.
            /// </summary>
            protected List<int> registCont = new List<int>();
            /// <summary>
            /// Dispatcher thread running Register. It is null before the first Start and again
            /// after Stop, so each Start builds a fresh thread.
            /// </summary>
            protected Thread registThread = null;
            /// <summary>
            /// Manual-reset event the dispatcher waits on when the queue is empty. RegisterContents
            /// treats null as not running.
            /// </summary>
            protected ManualResetEvent registEvent = null;
            /// <summary>
            /// True while stopped, and it starts true so the first Start is accepted. It is also
            /// passed by reference into both AllocateContents calls.
            /// </summary>
            protected bool stop = true;
            /// <summary>
            /// Lock object that serializes Start's busy check with Stop's shutdown loop.
            /// </summary>
            protected Object stopFlag = new object();
            /// <summary>
            /// One entry per worker slot. A null entry marks a free slot, and each worker sets its
            /// own entry back to null when it finishes.
            /// </summary>
            protected List<Thread> ingesterThread = new List<Thread>();
            /// <summary>
            /// Number of worker slots. It is reread from BesUtil.GetIngesterThreadCount each time
            /// the dispatcher starts.
            /// </summary>
            protected int ingesterMaxThreadCount = 1;
            /// <summary>
            /// Serializes the file-key checks of all workers. Each dispatcher run creates a new
            /// one.
            /// </summary>
            private Object ingesterLock;
            /// <summary>
            /// File key held by each worker slot, at the same index as in ingesterThread. An empty
            /// string means the slot holds no key.
            /// </summary>
            protected List<string> fileKeyList = new List<string>();

            #region IAddtoLibraryのメンバ

            /// <summary>
            /// Has an empty body and does nothing.
            /// </summary>
            public void AddtoLibrary()
            { 
            }

            /// <summary>
            /// Returns ErrorGenericBusy while already running. Otherwise it prepares the queue, the
            /// event and the dispatcher thread, and queues the entries already in UploadComp
            /// status. Only after that does it start the dispatcher as a background thread, which
            /// does not keep the process alive.
            /// </summary>
            public BesErrorID Start()
            {
                lock (this.stopFlag)
                {
                    if (!this.stop)
                    {
                        return BesErrorID.ErrorGenericBusy;
                    }
                }
                this.stop = false;

                if (this.registCont == null)
                {
                    this.registCont = new List<int>();
                }

                if (this.registEvent == null)
                {
                    // The event is created signaled, so the dispatcher's first pass looks at the
                    // queue without waiting.
                    this.registEvent = new ManualResetEvent(true);
                }

                if (this.registThread == null )
                {
                    this.registThread = new Thread(this.Register);
                    this.registThread.Name = "Ingester Thread (AddtoLibraryObject)";
                }
                // This must run after registEvent exists, because RegisterContents returns standby
                // without queueing while the event is null.
                ReallocateForComplete();

                this.registThread.IsBackground = true;
                this.registThread.Start();

                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// Finds every entry in UploadComp status, with searchMP4 set so MP4 entries are
            /// included, and queues each entity ID. IDs already waiting are skipped by
            /// RegisterContents. The search error code is not checked, and a null result or null
            /// list queues nothing.
            /// </summary>
            public void ReallocateForComplete()
            {
                IContentsManager contents = CreateBaseInstance.CreateContentsManager(true);
                try
                {
                    DBErrorInfo err;

                    ContentsSearchParam param = new ContentsSearchParam();
                    param.contStatus = ContentsStatus.UploadComp;
                    param.searchMP4 = true;
                    ContentsSearchResult result;
                    BesErrorID errID = contents.SearchList(param, out result, out err);
                    if (result != null && result.contInfo != null)
                    {
                        foreach (var content in result.contInfo)
                        {
                            RegisterContents(content.entityID);
                        }
                    }
                }
                finally
                {
                    // The contents manager is disposed even when the search or the queueing
                    // throws.
                    if (contents != null)
                    {
                        contents.Dispose();
                        contents = null;
                    }
                }
            }

            /// <summary>
            /// Returns ErrorGenericCntChg when already stopped. Otherwise it repeatedly sets the
            /// stop flag and signals the event, so a dispatcher blocked in WaitOne wakes up and
            /// sees the flag. Each round joins for up to 100 ms, and after about 30 seconds in
            /// total the thread is aborted.
            /// </summary>
            public BesErrorID Stop()
            {
                if (this.stop)
                {
                    return BesErrorID.ErrorGenericCntChg;
                }

                long t = 0;
                DateTime now = System.DateTime.Now;
                t = now.Ticks;

                lock (this.stopFlag)
                {
                    // Ticks are 100 ns units, so dividing the difference by 10000 gives
                    // milliseconds and dividing by 1000 more gives seconds. For example, a
                    // difference of 300,000,000 ticks is 30,000 ms, which is 30 s and ends the
                    // loop.
                    do
                    {
                        this.stop = true;
                        this.registEvent.Set();
                        if (this.registThread.Join(100))
                        {
                            break;
                        }
                        now = System.DateTime.Now;
                    } while (((now.Ticks - t) / 10000 / 1000) < 30);

                    // Reached either after a successful Join or after the time limit. Abort is
                    // used only if the thread is still running.
                    if (this.registThread.IsAlive)
                    {
                        this.registThread.Abort();
                    }
                    this.registThread = null;
                    // With the event closed and set to null, RegisterContents returns
                    // ErrorGenericStandby until the next Start creates a new event.
                    this.registEvent.Close();
                    this.registEvent = null;
                    // The stopped dispatcher's queued IDs go too; the next Start queues the UploadComp ones again.
                    lock (this.registCont) { this.registCont.Clear(); }
                }

                return BesErrorID.ErrorSuccess;
            }

            public BesErrorID RegisterContents(int entityID)
            {
                // Returns standby while the dispatcher's event is missing: before Start and after
                // Stop, whose next Start queues the UploadComp entries again.
                if (this.registEvent == null)
                {
                    return BesErrorID.ErrorGenericStandby;
                }

                // Under the queue lock, an ID already waiting is not added twice, so queueing 5
                // twice leaves one 5. Only an actual addition signals the event. WaitOne(0) tests
                // the signal without blocking, so Set is skipped when the event is already set.
                lock (this.registCont)
                {
                    if (!this.registCont.Contains(entityID))
                    {
                        this.registCont.Add(entityID);

                        if (!this.registEvent.WaitOne(0))
                        {
                            this.registEvent.Set();
                        }
                    }
                }

                return BesErrorID.ErrorSuccess;
            }
            #endregion

            /// <summary>
            /// Dispatcher loop that runs while not stopped. Each pass hands the first queued ID to
            /// the first free worker slot, and it blocks on the event when the queue is empty. It
            /// returns at once if the event or the queue is missing.
            /// </summary>
            protected void Register()
            {
                if (this.registEvent == null || this.registCont == null)
                {
                    return;
                }
                ingesterLock = new object();

                int id;
                // Every slot is reset to null, meaning free, one per configured worker; each
                // temporary Thread object is replaced by null straight away. fileKeyList gains one
                // empty key per slot on each run.
                this.ingesterThread.Clear();
                this.ingesterMaxThreadCount = BesUtil.GetIngesterThreadCount();
                for (int i = 0; i < this.ingesterMaxThreadCount; i++)
                {
                    this.ingesterThread.Add(new Thread(this.RegisterThread));
                    this.ingesterThread[i] = null;
                    this.fileKeyList.Add(string.Empty);
                }
                while (!this.stop)
                {
                    try
                    {
                        lock (this.registCont)
                        {
                            id = -1;
                            // Only the oldest ID is tried on each pass. With two slots and queue
                            // 5, 7, 9, one pass sends 5 to slot 0 and the next sends 7 to slot 1.
                            // Then 9 stays queued until a worker frees its slot.
                            if (this.registCont.Count != 0)
                            {
                                int i;
                                id = this.registCont[0];

                                for (i = 0; i < this.ingesterMaxThreadCount; i++)
                                {
                                    if (this.ingesterThread[i] == null)
                                    {
                                        // An ID leaves the queue only once a slot is found. The
                                        // worker receives its ID and slot index together as an int
                                        // array.
                                        this.registCont.Remove(id);

                                        int[] arg = { id, i };
                                        this.ingesterThread[i] = new Thread(this.RegisterThread);
                                        this.ingesterThread[i].Name = "IngesterThread";
                                        this.ingesterThread[i].IsBackground = true;
                                        this.ingesterThread[i].Start(arg);

                                        break;
                                    }
                                }
                                //スレッド起動できなかった場合は1秒待つ
                                if (this.ingesterMaxThreadCount == i)
                                {
                                    // This sleep runs while the queue lock is held, so
                                    // RegisterContents calls wait until it ends.
                                    Thread.Sleep(1000);
                                    continue;
                                }
                            }
                            else
                            {
                                // The reset happens under the same lock as the empty check. An ID
                                // added afterwards by RegisterContents therefore sets the event
                                // again, and the WaitOne below does not miss it.
                                this.registEvent.Reset();
                            }
                        }
                        if (id < 0)
                        {
                            // Wakes when RegisterContents queues an ID or when Stop sets the
                            // event. The loop condition then rechecks the stop flag.
                            this.registEvent.WaitOne();
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and the loop goes on to its next pass.
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.Ingester_Thread.Exception", ex.ToString()));
                    }
                    // Reached after a worker is launched or after an exception, and pauses 1 ms
                    // before the next pass.
                    Thread.Sleep(1);
                }
            }

            /// <summary>
            /// Worker body for one entity ID in one slot. It first rules out duplicates of the same
            /// file, then allocates the entry according to its kind. It then decides whether a
            /// failure is retried by requeueing, and the finally block frees its slot.
            /// </summary>
            private void RegisterThread(Object o)
            {
                int[] args = (int[])o;;
                int id = args[0];
                int index = args[1];
                BesErrorID errID = BesErrorID.ErrorSuccess;
                DBErrorInfo err;
                bool result = true;
                bool isSuccess = true;
                bool isDelete;
                string FileKey = string.Empty;
                try
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Ingester_Thread", id), true);
                    { // Lock
                        // Holding ingesterLock makes the cleanup, the scan of other slots' keys
                        // and the recording of this slot's key a single step. As a result, two
                        // workers cannot both record the same file key.
                        lock (this.ingesterLock)
                        {
                            // 同一ファイルの登録チェック
                            if (!DBContentsManager.CleanupSameFileKey(id, out isDelete, out FileKey))
                            {
                                // A failed cleanup puts the ID back on the queue for a later
                                // retry; the finally block still frees the slot.
                                RegisterContents(id);
                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.End.Ingester_Thread_ErrorRetry", id));
                                return;
                            }
                            if (isDelete)
                            {
                                // 登録取消しのため後続処理は実施しない
                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.End.Ingester_Thread_DeleteError", id));
                                return;
                            }
                            // If another slot holds the same key, this ID is requeued to be tried
                            // later. For example, with slot 0 holding key K, a worker in slot 1
                            // that gets K returns at once. Otherwise the key is recorded in this
                            // slot until the finally block clears it.
                            if (!string.IsNullOrEmpty(FileKey))
                            {
                                for (int i = 0; i < this.fileKeyList.Count; i++)
                                {
                                    if (i != index && this.fileKeyList[i] == FileKey)
                                    {
                                        RegisterContents(id);
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.End.Ingester_Thread_DuplicateRetry", id));
                                        return;
                                    }
                                }
                                this.fileKeyList[index] = FileKey;
                            }
                        }
                    }
                    // GetContentsDetailInfo returns null when its lookup fails. In that case
                    // neither registration runs, isSuccess stays true, and the success branch
                    // below runs.
                    ContentsDetailInfo detail = this.GetContentsDetailInfo(id);
                    if (detail != null)
                    {
                        // MP4 entries go to RegisterMP4, and all other kinds go to Register.
                        if (detail.entity.kind != ContentsKind.MP4Contents)
                        {
                            isSuccess = BesErrorUtl.IsSuccess(errID = this.Register(id, out err));
                        }
                        else
                        {
                            isSuccess = BesErrorUtl.IsSuccess(errID = this.RegisterMP4(id, out err));
                        }
                    }
                    if (!isSuccess)
                    {
                        // For file standby or read errors, RemoveEmptyFile is tried. When it
                        // succeeds and reports a deletion, the error becomes ErrorGenericElse
                        // before the retry test below.
                        if (errID == BesErrorID.ErrorFileStandby || errID == BesErrorID.ErrorFileRead)
                        {
                            if (DBContentsManager.RemoveEmptyFile(id, out isDelete))
                            {
                                if (isDelete)
                                {
                                    errID = BesErrorID.ErrorGenericElse;
                                }
                            }
                        }
                        // Retries only errors that have no ErrorFile bits set and are not
                        // ErrorContentsSearch, so file errors and entries that were not found are
                        // not requeued. A retried ID is logged at the end with result false.
                        if ((errID & BesErrorID.ErrorFile) == 0 && errID != BesErrorID.ErrorContentsSearch)
                        {
                            result = false;
                            RegisterContents(id);
                        }
                    }
                    else
                    {
                        { // Lock
                            lock (this.ingesterLock)
                            { 
                                // エラーでは無い場合（正常登録完了）、再度重複エントリが存在しないかチェックを行う
                                // 登録途中の素材でチェックしていたか理由で重複エラーが発生している場合、あとから登録された素材は正しい値が取れないので
                                // 登録完了後に再度チェックを行うことで重複を解消する。
                                DBContentsManager.CleanupSameFileKey(id, out isDelete, out FileKey);
                            }
                        }
                        // The entry is force-classified only when the wearable camera license is
                        // present. A classification failure is logged and does not change result.
                        if (WearableCameraLicense.IsWearableCameraLicense())
                        {
                            BESClassifyCheck classify = new BESClassifyCheck();
                            DBErrorInfo errInfo = null;
                            if (!BesErrorUtl.IsSuccess(classify.ForceClassify(id, out errInfo)))
                            {
                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "ForceClassify")
                                                                                               , errInfo.err));
                            }
                        }
                    }
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.End.Ingester_Thread", id), result);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.Ingester_Thread.Exception", ex.ToString()));
                }
                finally
                {
                    // Runs on every exit, including the early returns, so the slot is free and its
                    // key cleared before the dispatcher's next pass.
                    this.ingesterThread[index] = null;
                    this.fileKeyList[index] = string.Empty;
                }
            }

            /// <summary>
            /// Allocates a non-MP4 entry. It reads the entry's evidence-rule attachment for the ID
            /// range entityID to entityID in UploadComp status and groups the target drives.
            /// Entries with an abnormal date are redirected to one fallback drive, and then
            /// AllocateContents is called in Regist mode. Any exception is logged and reported as
            /// ErrorGenericCntChg.
            /// </summary>
            protected BesErrorID Register(int entityID, out DBErrorInfo err)
            {
                err = new DBErrorInfo();

                IContentsManager contents = new ContentsManager(true);
                ISettingsManager settings = null;
                try
                {
                    List<LogicalAllocateDrive> tmpLogicalAllocateDriveList = null;
                    List<LogicalAllocateDrive> logicalAllocateDriveList = null;
                    List<LogicalAllocateDrive> bucketLogicalAllocateDriveList = null;
                    List<int> pendingIDList = null;

                    double maxUsedRate = 0;
                    int successCount = 0;
                    int failCount = 0;
                    ContentsEvidenceRuleAttach param = new ContentsEvidenceRuleAttach();
                    param.startID = entityID;
                    param.endID = entityID;
                    param.status = ContentsStatus.UploadComp;
                    param.ignoreNoChange = true;
                    ContentsEvidenceRuleAttachResult result;
                    BesErrorID errID = errID = contents.SearchEvidenceRuleAttach(param, out result, out err);
                    if (!BesErrorUtl.IsSuccess(errID) || result == null || result.info == null || result.info.Count == 0)
                    {
                        // 取得したIDが削除されている可能性があるため、エラーとしない
                        BesOutputLog.OutputAddToLibEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.NotFindContentsForAddtoLib", entityID, err.errID)
                                                                                   , err.err));
                        // A failed or empty search becomes ErrorContentsSearch, which
                        // RegisterThread does not retry. ErrorNetConnect is returned unchanged so
                        // that the retry test sees it instead.
                        if (errID != BesErrorID.ErrorNetConnect)
                        {
                            return BesErrorID.ErrorContentsSearch;
                        }
                        return errID;
                    }

                    foreach (ContentsEvidenceRuleAttachResult.EntityInfo entityInfo in result.info)
                    {
                        // ファイルに関連する時間は取得したエントリのみから取得する
                        if (entityInfo.entityID == entityID)
                        {
                            BesUtil.GroupInformationForAllocate(entityInfo
                                                               , out logicalAllocateDriveList
                                                               , out bucketLogicalAllocateDriveList
                                                               , out pendingIDList
                                                               , out tmpLogicalAllocateDriveList);
                            break;
                        }
                    }

                    settings = CreateBaseInstance.CreateSettingsManager(true);
                    DriveSearchParam driveparam = new DriveSearchParam();
                    driveparam.attribute = DriveAttribute.CacheDrive;

                    // With neither plain nor bucket targets there is nothing to allocate, and the
                    // entry counts as done.
                    if (logicalAllocateDriveList.Count <= 0 && bucketLogicalAllocateDriveList.Count <= 0)
                    {
                        return BesErrorID.ErrorSuccess;
                    }
                    Nullable<bool> forceReallocate = null;
                    ContentsStatus maxStatus = ContentsStatus.NormalArea;
                    ContentsEvidenceRuleAttachResult.AttachDrive chkDrive = null;
                    bool isAbnormal = IsAbnormalData(entityID, out chkDrive);
                    // When the recording date lies outside the allowed window, all targets are
                    // replaced by the single drive from IsAbnormalData. The status cap then
                    // becomes IntegrityError and reallocation is forced.
                    if (isAbnormal && chkDrive != null)
                    {
                        logicalAllocateDriveList.Clear();
                        bucketLogicalAllocateDriveList.Clear();
                        logicalAllocateDriveList.Add(new LogicalAllocateDrive(chkDrive));
                        maxStatus = ContentsStatus.IntegrityError;
                        forceReallocate = true;
                    }

                    AllocateContentsResponseInfo info = null;
                    // The stop field is passed by reference, so the allocator reads the live field
                    // that Stop sets rather than a copy.
                    errID = BESContentsAllocator.AllocateContents(ReallocateMode.Regist, tmpLogicalAllocateDriveList, ref info, entityID, logicalAllocateDriveList, pendingIDList
                                                                                                      , bucketLogicalAllocateDriveList, ref this.stop, ref maxUsedRate, ref successCount, ref failCount, maxStatus, forceReallocate, null, true, isAbnormal, false, false);

                    if (!BesErrorUtl.IsSuccess(errID))
                    {
                        return errID;
                    }
                }
                catch (Exception ex)
                {
                    // エラーが発生しても続行しない
                    BesOutputLog.OutputAddToLibEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "AddToLibrary")
                                                                               , ex.Message));
                    return BesErrorID.ErrorGenericCntChg;
                }
                finally
                {
                    if (contents != null)
                    {
                        contents.Dispose();
                        contents = null;
                    }
                    if (settings != null)
                    {
                        settings.Dispose();
                        settings = null;
                    }
                }
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// Allocates an MP4 entry while holding a FileDelete lock on it. It looks up the MP4
            /// record under any queue status and deletes the entity if none exists. Otherwise it
            /// maps each drive of the first linked contents entry to a managed drive and calls
            /// AllocateContents in RegistMP4 mode. The lock is released in finally whenever a lock
            /// ID was obtained.
            /// </summary>
            protected BesErrorID RegisterMP4(int entityID, out DBErrorInfo err)
            {
                err = new DBErrorInfo();

                IContentsManager contents = new ContentsManager(true);
                ISettingsManager settings = CreateBaseInstance.CreateSettingsManager(true);
                BesErrorID errID;
                List<LogicalAllocateDrive> bucketLogicalAllocateDriveList = new List<LogicalAllocateDrive>();
                List<int> pendingIDList = null;

                double maxUsedRate = 0;
                int successCount = 0;
                int failCount = 0;

                long contentsLockID = 0;
                try
                {
                    ContentsLock contentsLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, entityID, ContentsLockKind.FileDelete, 300, false);
                    errID = contents.LockContents(contentsLock, out contentsLockID, out err);
                    if (!BesErrorUtl.IsSuccess(errID))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", entityID, Process.GetCurrentProcess().Id, err.errID)
                                                                              ,err.err));
                        return errID;
                    }

                    ContentsMP4SearchResult resultMP4;
                    ContentsMP4SearchParam searchParamMP4 = new ContentsMP4SearchParam();
                    searchParamMP4.mp4contentsID = entityID;
                    searchParamMP4.status = new List<QueueStatus>();
                    // Every QueueStatus value is added, so the search is not narrowed by status.
                    foreach (QueueStatus status in Enum.GetValues(typeof(QueueStatus)))
                    {
                        searchParamMP4.status.Add(status);
                    }
                    errID = contents.SearchMP4List(searchParamMP4, out resultMP4, out err);
                    if (!BesErrorUtl.IsSuccess(errID))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", entityID, err.errID)
                                                                              , err.err));
                        return errID;
                    }
                    if (resultMP4 == null || resultMP4.contInfo == null || resultMP4.contInfo.Count == 0)
                    {
                        // With no MP4 record the entity is removed. deleteEntity takes its own
                        // lock with mp4linkLock set, while this method's lock stays held until the
                        // finally below.
                        return this.deleteEntity(entityID, out err);
                    }

                    {
                        ContentsGetInfomation param = new ContentsGetInfomation();
                        param.sysID = BesEnviroment.SystemID;
                        // Drive details come from the first linked contents entry only.
                        param.entityID = resultMP4.contInfo[0].contentsID;
                        param.load = ContentsInfoLoad.drive              |
                                     ContentsInfoLoad.fileInfo           |
                                     ContentsInfoLoad.editHistory        |
                                     ContentsInfoLoad.evidenceInfo       |
                                     ContentsInfoLoad.entityLinkRelations|
                                     ContentsInfoLoad.pendingAllocate;
                        ContentsDetailInfo detail;
                        errID = contents.GetContentsInformation(param, out detail, out err);
                        if (!BesErrorUtl.IsSuccess(errID))
                        {
                            BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", entityID, err.errID)
                                                                                  , err.err));
                            return errID;
                        }
                        DriveSearchParam driveParam = new DriveSearchParam();
                        driveParam.sysID = BesEnviroment.SystemID;
                        foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
                        {
                            // The same search for all constraint drives, with driveID cleared,
                            // runs once for each drive of the entry.
                            driveParam.driveID = null;
                            driveParam.attribute = DriveAttribute.AllConstraintDrive;
                            DriveSearchResult driveResult;
                            errID = settings.SearchDrive(driveParam, out driveResult, out err);
                            if (!BesErrorUtl.IsSuccess(errID) || driveResult == null || driveResult.info == null || driveResult.info.Count == 0)
                            {
                                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoDrive", ProcID.ContentsGotoArchive));
                                return BesErrorID.ErrorPathNoExists;
                            }
                            DriveDetailInfo driveInfo = null;
                            DriveDetailInfo tmp = null;
                            // A drive that matches at top level is used directly; otherwise the
                            // parent whose SubDrives contain the ID is used.
                            tmp = driveResult.info.Find(delegate(DriveDetailInfo p)
                            {
                                return (p.driveID == drive.driveID);
                            });
                            if (tmp != null)
                            {
                                driveInfo = tmp;
                            }
                            // Nasの場合
                            else
                            {
                                foreach (DriveDetailInfo detailInfo in driveResult.info)
                                {
                                    tmp = detailInfo.SubDrives.Find(delegate(DriveDetailInfo p)
                                    {
                                        return (p.driveID == drive.driveID);
                                    });
                                    if (tmp != null)
                                    {
                                        driveInfo = detailInfo;
                                        break;
                                    }
                                }
                            }
                            // Unmanaged drives and IDs that match nothing are left out. If none
                            // remain, the method returns success without allocating.
                            if (driveInfo != null && driveInfo.attribute != DriveAttribute.Unmanaged)
                            {
                                bucketLogicalAllocateDriveList.Add(new LogicalAllocateDrive(driveInfo));
                            }
                        }
                    }
                    if (bucketLogicalAllocateDriveList.Count <= 0)
                    {
                        return BesErrorID.ErrorSuccess;
                    }
                    Nullable<bool> forceReallocate = null;
                    ContentsStatus maxStatus = ContentsStatus.NormalArea;
                    List<LogicalAllocateDrive> tmpLogicalAllocateDriveList = new List<LogicalAllocateDrive>();

                    AllocateContentsResponseInfo info = null;
                    // The gathered drives go in as the main target list, together with an empty
                    // bucket list and a null pending list.
                    errID = BESContentsAllocator.AllocateContents(ReallocateMode.RegistMP4, tmpLogicalAllocateDriveList, ref info, entityID, bucketLogicalAllocateDriveList, pendingIDList
                                                                                                      , new List<LogicalAllocateDrive>(), ref this.stop, ref maxUsedRate, ref successCount, ref failCount
                                                                                                      , maxStatus, forceReallocate, null, true, false, false, true);

                    if (!BesErrorUtl.IsSuccess(errID))
                    {
                        return errID;
                    }
                }
                catch (Exception ex)
                {
                    // エラーが発生しても続行しない
                    BesOutputLog.OutputAddToLibEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "AddToLibrary")
                                                                               , ex.Message));
                    return BesErrorID.ErrorGenericCntChg;
                }
                finally
                {
                    if (contentsLockID != 0)
                    {
                        ContentsUnlock unlock = new ContentsUnlock();
                        unlock.lockID = contentsLockID;
                        contents.UnlockContents(unlock, out err);
                    }
                    if (contents != null)
                    {
                        contents.Dispose();
                        contents = null;
                    }
                    if (settings != null)
                    {
                        settings.Dispose();
                        settings = null;
                    }
                }
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// エントリの削除
            /// </summary>
            /// <param name="entityID"></param>
            /// <returns></returns>
            private BesErrorID deleteEntity(int entityID, out DBErrorInfo err)
            {
                // Deletes the files first and the entry record second, both under a FileDelete
                // lock that also sets mp4linkLock. If file deletion fails, the record stays. The
                // result is the code from the last step reached.
                BesErrorID errID = BesErrorID.ErrorSuccess;

                IContentsManager contents = new ContentsManager(true);
                long contentsLockID = 0;
                try
                {
                    {
                        ContentsLock contentsLock = ContentsLock.UseNewLock(BesEnviroment.SystemID, entityID, ContentsLockKind.FileDelete, 300, false);
                        contentsLock.NewLock.mp4linkLock = true;
                        errID = contents.LockContents(contentsLock, out contentsLockID, out err);
                        if (!BesErrorUtl.IsSuccess(errID))
                        {
                            BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", entityID, Process.GetCurrentProcess().Id, err.errID)
                                                                                  , err.err));
                            return errID;
                        }
                    }
                    errID = BesUtil.FWrapDeleteFileList(entityID, true, out err);
                    if (!BesErrorUtl.IsSuccess(errID))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteContentsInfo", entityID), true);
                        return errID;
                    }
                    ContentsDel param = new ContentsDel();
                    param.entityID = entityID;
                    errID = contents.Del(param, null, out err);
                    if (!BesErrorUtl.IsSuccess(errID))
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteContentsInfo", entityID), true);
                        return errID;
                    }
                }
                finally
                {
                    // The unlock runs only when LockContents supplied a nonzero lock ID.
                    if (contentsLockID != 0)
                    {
                        ContentsUnlock unlock = new ContentsUnlock();
                        unlock.lockID = contentsLockID;
                        contents.UnlockContents(unlock, out err);
                    }
                    if (contents != null)
                    {
                        contents.Dispose();
                        contents = null;
                    }
                }
                return errID;
            }
            
            /// <summary>
            /// Reports whether the entry's recording date lies outside the configured window, and
            /// if so fills invalidDrive from the SmartCloud drive settings. A day count of zero or
            /// less turns off that side of the check.
            /// </summary>
            protected bool IsAbnormalData(int entityID, out ContentsEvidenceRuleAttachResult.AttachDrive invalidDrive)
            {
                bool isInvalidDateTime = false;
                invalidDrive = null;
                IContentsManager contents = null;
                // Any exception is swallowed, and the value held at that point is returned.
                // Register acts only when invalidDrive is also non-null.
                try
                {
                    contents = CreateBaseInstance.CreateContentsManager(true);

                    ContentsGetInfomation param = new ContentsGetInfomation();
                    param.entityID = entityID;
                    param.load = ContentsInfoLoad.entity      |
                                 ContentsInfoLoad.fileInfo   ;
                    ContentsDetailInfo detailInfo;
                    DBErrorInfo errorInfo;
                    if (!BesErrorUtl.IsSuccess(contents.GetContentsInformation(param, out detailInfo, out errorInfo)) || detailInfo == null)
                    {
                        return isInvalidDateTime;
                    }
                    // Only the calendar day of the recording start is compared.
                    DateTime recDate = detailInfo.fileInfo.recStart.Value.Date;
                    int exceptionDays = BesUtil.GetExceptionDaysPastEx();
                    if (exceptionDays > 0)
                    {
                        // Example: at day 10, 15:00 with 7 past days, the limit is day 3 at
                        // midnight. A recording on day 2 is abnormal, and one on day 3 is not.
                        DateTime minDate = DateTime.Now;
                        minDate = minDate.AddDays(-1 * exceptionDays);
                        DateTime pastDate = minDate.Date;
                        if (recDate < pastDate)
                        {
                            isInvalidDateTime = true;
                        }
                    }
                    if (!isInvalidDateTime)
                    {
                        // The future bound is checked only when the past bound passed. With 2
                        // future days at day 10, a recording on day 13 is abnormal and one on day
                        // 12 is not.
                        exceptionDays = BesUtil.GetExceptionDaysFuture();
                        if (exceptionDays > 0)
                        {
                            DateTime maxDate = DateTime.Now;
                            maxDate = maxDate.AddDays(exceptionDays);
                            DateTime futureDate = maxDate.Date;
                            if (recDate > futureDate)
                            {
                                isInvalidDateTime = true;
                            }
                        }
                    }
                    if (isInvalidDateTime)
                    {
                        invalidDrive = new ContentsEvidenceRuleAttachResult.AttachDrive();
                        DriveDetailInfo cloud;
                        DBServerSettingManager.GetDrivePath(DriveAttribute.SmartCloud, out cloud);
                        invalidDrive.driveID = cloud.driveID;
                        invalidDrive.fullPath = cloud.FullPath;
                        invalidDrive.account = cloud.account;
                        invalidDrive.password = cloud.password;
                    }
                }
                catch
                {
                }
                finally
                {
                    if (contents != null)
                    {
                        contents.Dispose();
                        contents = null;
                    }
                }
                return isInvalidDateTime;
            }

            /// <summary>
            /// Releases nothing and returns true.
            /// </summary>
            protected virtual bool Dispose(bool disposing)
            {
                return true;
            }
            /// <summary>
            /// Loads the entry with its drives, file info, edit history, evidence, link relations,
            /// excluded files and pending allocation. It returns null when the lookup fails, and
            /// RegisterThread then runs neither registration method.
            /// </summary>
            private ContentsDetailInfo GetContentsDetailInfo(int entityID)
            {
                ContentsManager cont = new ContentsManager(true);
                try
                {
                    DBErrorInfo err = new DBErrorInfo();
                    ContentsDetailInfo detail;
                    ContentsGetInfomation param = new ContentsGetInfomation();
                    param.sysID = BesEnviroment.SystemID;
                    param.entityID = entityID;
                    param.load = ContentsInfoLoad.drive              |
                                 ContentsInfoLoad.fileInfo           |
                                 ContentsInfoLoad.editHistory        |
                                 ContentsInfoLoad.evidenceInfo       |
                                 ContentsInfoLoad.entityLinkRelations|
                                 ContentsInfoLoad.excludeFile        |
                                 ContentsInfoLoad.pendingAllocate;
                    if (!BesErrorUtl.IsSuccess(cont.GetContentsInformation(param, out detail, out err)))
                    {
                        return null;
                    }
                    return detail;
                }
                finally
                {
                    if (cont != null)
                    {
                        cont.Dispose();
                        cont = null;
                    }
                }
            }
        }
            
        /// <summary>
        /// Shared instance, created by the first CreateInterface call.
        /// </summary>
        protected static IAddtoLibrary singleObj = null;

        /// <summary>
        /// Returns the shared instance and creates it on first use. Later calls return the same
        /// object, so Start, Stop and RegisterContents all act on one queue.
        /// </summary>
        public static IAddtoLibrary CreateInterface()
        {
            if (singleObj == null)
            {
                singleObj = new AddtoLibraryObject();
            }
            return singleObj;
        }

        /// <summary>
        /// Methods callers use on the shared ingest object. Start and Stop control the dispatcher,
        /// RegisterContents queues one entity ID, and ReallocateForComplete queues all UploadComp
        /// entries.
        /// </summary>
        public interface IAddtoLibrary
        {
            BesErrorID Start();
            BesErrorID Stop();
            BesErrorID RegisterContents(int entityID);
            void ReallocateForComplete();
        }
    }

}
