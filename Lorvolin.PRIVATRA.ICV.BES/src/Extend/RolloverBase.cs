/*
 * Moves one content entity, together with any linked mp4 entities, from its current drive to a
 * next drive while a database content lock is held, then rewrites the entity's drive records and
 * removes folders that are no longer needed. Execute runs the steps in order: lock, copy through
 * _CopyContents, record through _UpdateDB, and in its finally block it always runs
 * _DeleteUnnecessaryContents and then unlocks. The protected fields carry state between the steps:
 * the copy fills _dstDrive and _mp4dstDrive, updateEntityPath fills _deletingDrives, and _result
 * decides during cleanup whether the old drives or the new copy are deleted. Subclasses can
 * override the virtual steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Each instance is built for one entity, and its lists fill up as Execute runs, so reusing an
    /// instance would carry queued drives into the next run.
    /// </summary>
    abstract class RolloverBase
    {
        protected int _entityId;
        protected ContentsDetailInfo _contents;

        protected PhysicalAllocateDrive _currentDrive;
        /// <summary>
        /// This is the logical target; the copy picks a physical location inside it and reports
        /// that location in _dstDrive.
        /// </summary>
        protected LogicalAllocateDrive _nextDirve;
        /// <summary>
        /// Execute sets this to _currentDrive before copying, and _GetSourceDrive can replace it.
        /// </summary>
        protected PhysicalAllocateDrive _srcDrive;
        protected PhysicalAllocateDrive _dstDrive;
        /// <summary>
        /// This holds the outcome of the latest step and is read in cleanup to choose what to
        /// delete, so every step must store its result here before the finally block runs.
        /// </summary>
        protected BesErrorID _result;
        /// <summary>
        /// These are the linked entities and their current drives, paired through contentsID ==
        /// entityID; the constructor does not check either list, so both may be null.
        /// </summary>
        protected List<ContentsDetailInfo> _mp4contents;
        protected List<PhysicalAllocateDrive> _mp4currentDrive;
        /// <summary>
        /// These are the old physical drives, queued by updateEntityPath and deleted only when the
        /// whole run succeeds.
        /// </summary>
        protected List<PhysicalAllocateDrive> _deletingDrives = new List<PhysicalAllocateDrive>();
        /// <summary>
        /// This holds one destination per mp4 entity that was copied, in copy order, and
        /// updateEntityPath looks entries up by contentsID.
        /// </summary>
        protected List<PhysicalAllocateDrive> _mp4dstDrive = new List<PhysicalAllocateDrive>();

        /// <summary>
        /// The constructor rejects contents that lack a file or drive list, because
        /// updateEntityPath walks contents.drive.
        /// </summary>
        public RolloverBase(int entityId, ContentsDetailInfo contents, PhysicalAllocateDrive currentDrive, LogicalAllocateDrive nextDrive, List<ContentsDetailInfo> mp4contents, List<PhysicalAllocateDrive> mp4currentDrive)
        {
            if ((contents == null) || (contents.file == null) || (contents.drive == null))
                throw new ArgumentNullException("contents");
            if (currentDrive == null)
                throw new ArgumentNullException("currentDrive");
            if (nextDrive == null)
                throw new ArgumentNullException("nextDrive");

            this._entityId = entityId;
            this._contents = contents;
            this._currentDrive = currentDrive;
            this._nextDirve = nextDrive;
            this._mp4contents = mp4contents;
            this._mp4currentDrive = mp4currentDrive;
        }

        public BesErrorID Execute()
        {
            long lockID = 0;
            // Failure is the default, so a failed lock or an exception before any step still
            // reports failure.
            _result = BesErrorID.ErrorGenericElse;

            try
            {
                BesOutputLog.OutputScheduleEventLog
                    (BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.StartingRollover",
                    _entityId, _currentDrive.fullPath, _currentDrive.attr, _nextDirve.fullPath, _nextDirve.attr, this.GetType().Name), true);

                // If locking fails, _dstDrive is still null, so the cleanup in finally deletes
                // nothing for any entity.
                if (!BesErrorUtl.IsSuccess(this.contentsLock(out lockID)))
                {
                    return _result;
                }

                // The current drive is used directly as the source; _GetSourceDrive is not called
                // here.
                _srcDrive = _currentDrive;

                // If it's succeed in COPY process,  DB entities of the original data is 
                // rewritten after the deletion process of the original data.
                if (!BesErrorUtl.IsSuccess((_result = this._CopyContents())))
                {
                    return _result;
                }

                // The database is changed only after the main copy and every mp4 copy have
                // succeeded.
                if (!BesErrorUtl.IsSuccess((_result = this._UpdateDB())))
                {
                    return _result;
                }

                return _result;

                // Nothing to do when it's failed in COPY process. (The Original entities are unchanged.)
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputScheduleEventLog
                    (BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "Rollover"),
                        ex.Message),
                    false);

                // A specific error code from a failed step is kept; only an exception thrown after
                // a success is turned into the generic error.
                if (BesErrorUtl.IsSuccess(_result))
                {
                    _result = BesErrorID.ErrorGenericElse;
                }
                return _result;
            }
            finally
            {
                // When _result is success, the old drives are deleted; otherwise only the new main
                // copy at _dstDrive is deleted.
                _DeleteUnnecessaryContents();   // Delete files without regarding for succeed or failed. It might have already deleted.

                // Unlocking comes after deletion, so folders are removed while the lock is still
                // held.
                this.contentsUnlock(lockID);

                // The last flag marks the finish log entry as a success or a failure according to
                // _result.
                BesOutputLog.OutputScheduleEventLog
                    (BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.FinishRollover",
                    _entityId, _currentDrive.fullPath, _currentDrive.attr, _nextDirve.fullPath, _nextDirve.attr, _result),
                    BesErrorUtl.IsSuccess(_result));
            }
        }

        /// <summary>
        /// Get source driver which can access correctly.
        /// </summary>
        /// <returns></returns>
        protected virtual BesErrorID _GetSourceDrive()
        {
            // This asks the allocator for a reachable source for the entity and overwrites
            // _srcDrive with its answer.
            return BESContentsAllocator.GetAvailableSrcPath(_entityId, _contents, out _srcDrive);
        }

        /// <summary>
        /// Copy contents to the next driver.
        /// </summary>
        /// <returns></returns>
        protected virtual BesErrorID _CopyContents()
        {
            // The main entity is copied first; if that copy fails, no mp4 copy is attempted.
            BesErrorID result = BESContentsAllocator.CopyContents(_contents, _srcDrive, _nextDirve, out _dstDrive);

            if (!BesErrorUtl.IsSuccess(result))
            {
                return result;
            }

            if (_mp4contents != null && _mp4contents.Count() > 0)
            {
                foreach (ContentsDetailInfo detail in _mp4contents)
                {
                    // Each mp4 entity's source is the drive whose contentsID matches its entityID;
                    // Find gives null when none matches.
                    PhysicalAllocateDrive srcDrive = _mp4currentDrive.Find(p => { return p.contentsID == detail.entityID; });

                    PhysicalAllocateDrive dstDrive = null;
                    result = BESContentsAllocator.CopyContents(detail, srcDrive, _nextDirve, out dstDrive);
                    // The loop stops at the first failed mp4 copy, and destinations already copied
                    // stay in _mp4dstDrive.
                    if (!BesErrorUtl.IsSuccess(result))
                    {
                        return result;
                    }
                    _mp4dstDrive.Add(dstDrive);
                }
            }

            return result;
        }

        /// <summary>
        /// Update DB.
        /// </summary>
        /// <returns></returns>
        protected virtual BesErrorID _UpdateDB()
        {
            // Contents status changes only after the drive records are written, and the rollover
            // log is added only when both steps succeed.
            BesErrorID result = this.updateEntityPath();

            if (BesErrorUtl.IsSuccess(result))
            {
                result = this.updateContentsStatus();
            }

            if (BesErrorUtl.IsSuccess(result))
            {
                // addLog catches its own exceptions, so a logging failure does not change the
                // result.
                this.addLog();
            }
            return result;
        }

        /// <summary>
        /// Delete unnecessary contents which isn't driven in DB. 
        /// </summary>
        /// <returns></returns>
        protected virtual BesErrorID _DeleteUnnecessaryContents()
        {
            // The mp4 entity ids come first and the main entity id comes last; each id is checked
            // against the database on its own.
            List<int> entityids = new List<int>();
            if (_mp4contents != null)
            {
                foreach (ContentsDetailInfo contents in _mp4contents)
                {
                    entityids.Add(contents.entityID);
                }
            }
            entityids.Add(_entityId);

            foreach (var item in entityids)
            {
                var entityid = item;
                ContentsDetailInfo detail = null;

                // The entity's drives are read again from the database, so a folder still listed
                // there is kept even if it is a deletion candidate.
                using (IContentsManager contMgr = CreateBaseInstance.CreateContentsManager(true))
                {
                    DBErrorInfo errorInfo;
                    ContentsGetInfomation reqInfo = new ContentsGetInfomation();
                    reqInfo.entityID = entityid;
                    reqInfo.load =
                        ContentsInfoLoad.Entity
                        | ContentsInfoLoad.Drive;
                    // When the lookup fails, detail becomes null and the match check below is
                    // skipped, so every candidate drive for this id is deleted.
                    if (!BesErrorUtl.IsSuccess(contMgr.GetContentsInformation(reqInfo, out detail, out errorInfo))
                        || detail == null)
                    {
                        BesOutputLog.OutputScheduleEventLog
                            (BesOutputLog.StringList(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotChangeContStatus", _entityId, ScheduleCode.AutoMoveContents, errorInfo.errID),
                                errorInfo.err),
                            false);
                        //Continue. not return
                        detail = null;
                    }
                }

                List<PhysicalAllocateDrive> drives = null;
                // On success the candidates are the old drives; on failure the only candidate is
                // the new main copy, so mp4 copies in _mp4dstDrive are not candidates here.
                if (BesErrorUtl.IsSuccess(_result))
                {
                    drives = _deletingDrives;
                }
                else
                {
                    drives = this._dstDrive != null ? new List<PhysicalAllocateDrive> { this._dstDrive } : new List<PhysicalAllocateDrive>();
                }

                // Only candidates whose contentsID equals the current id are handled, so the
                // shared _deletingDrives list is split per entity.
                foreach (PhysicalAllocateDrive drive in drives.FindAll(p => { return p.contentsID == entityid; }))
                {
                    if (drive != null)
                    {
                        if (detail != null && detail.drive != null && !string.IsNullOrEmpty(drive.fullPath))
                        {
                            bool matched = false;
                            foreach (ContentsDetailInfo.ContentsDriveDetail eachDrv in detail.drive)
                            {
                                // A trailing backslash is trimmed from both paths, so a path
                                // written with and without one counts as the same folder.
                                if (eachDrv.fullPath.TrimEnd('\\') == drive.fullPath.TrimEnd('\\'))
                                {
                                    matched = true;
                                    break;
                                }
                            }

                            if (matched)
                            {
                                continue;
                            }
                        }

                        // A folder is deleted only when it is no longer listed among the entity's
                        // drives in the database.
                        BesUtil.FWrapDeleteFolder(new WrapperParam(drive), drive.fullPath, drive.account, drive.password, true);
                    }
                }
            }

            // Success is returned in every case; lookup errors are only logged.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// update's EntityPath>
        /// </summary>
        /// <returns>execution result</returns>
        private BesErrorID updateEntityPath()
        {
            // The old drives are queued before the request is built, because the filters below use
            // the queue to leave them out of the new drive list.
            this._deletingDrives.Add(this._currentDrive);
            if (this._mp4currentDrive != null)
            {
                foreach (PhysicalAllocateDrive drive in _mp4currentDrive)
                {
                    this._deletingDrives.Add(drive);
                }
            }

            ContentsAddInfo reqInfo = new ContentsAddInfo();
            reqInfo.reqInfo.driveClear = true; // This is specific for Rollover.
            reqInfo.reqInfo.entityID = _entityId;
            reqInfo.drive = new List<ContentsAddInfo.ContentsDriveSet>();

            // drives which is not relevant the deleting file.
            foreach (ContentsDetailInfo.ContentsDriveDetail drive in _contents.drive)
            {
                // An existing drive row of the main entity is kept unless it is queued for
                // deletion.
                if (!this._deletingDrives.Exists(d => { return d.driveID == drive.driveID && d.contentsID == _entityId; }))
                {
                    reqInfo.drive.Add(new ContentsAddInfo.ContentsDriveSet
                    {
                        driveID = drive.driveID,
                        path = drive.path,
                        invalid = drive.invalid,
                        updateDate = this._dstDrive.driveID != drive.driveID ? (drive.updateDate ?? DateTime.Now) : DateTime.Now,
                        contentsID = _entityId,
                    });
                }
            }

            // The destination is added only if it is not already kept, so an existing row on the
            // target drive is not written twice.
            if (!reqInfo.drive.Exists(item => { return item.driveID == this._dstDrive.driveID; }))
            {
                reqInfo.drive.Add(new ContentsAddInfo.ContentsDriveSet
                {
                    driveID = this._dstDrive.driveID,
                    path = this._dstDrive.path,
                    updateDate = DateTime.Now,
                    contentsID = _entityId,
                });
            }


            if (_mp4contents != null)
            {
                foreach (var detail in _mp4contents)
                {
                    foreach (var drive in detail.drive)
                    {
                        // The same filter is applied to each mp4 entity's rows, matching on both
                        // driveID and that entity's id.
                        if (!this._deletingDrives.Exists(d => { return d.driveID == drive.driveID && d.contentsID == detail.entityID; }))
                        {
                            reqInfo.drive.Add(new ContentsAddInfo.ContentsDriveSet
                            {
                                driveID = drive.driveID,
                                path = drive.path,
                                invalid = drive.invalid,
                                updateDate = this._dstDrive.driveID != drive.driveID ? (drive.updateDate ?? DateTime.Now) : DateTime.Now,
                                contentsID = detail.entityID,
                            });
                        }
                    }
                }
            }

            if (_mp4contents != null && _mp4dstDrive != null)
            {
                foreach (var detail in _mp4contents)
                {
                    // Each mp4 entity's new location is found by contentsID and is added unless a
                    // row with the same drive and entity already exists.
                    var dstDrive = _mp4dstDrive.Find(p => { return p.contentsID == detail.entityID; });
                    if (!reqInfo.drive.Exists(item => { return item.driveID == dstDrive.driveID && item.contentsID == dstDrive.contentsID; }))
                    {
                        reqInfo.drive.Add(new ContentsAddInfo.ContentsDriveSet
                        {
                            driveID = dstDrive.driveID,
                            path = dstDrive.path,
                            updateDate = DateTime.Now,
                            contentsID = detail.entityID,
                        });
                    }
                }
            }

            // Rows are ordered by the invalid flag first and then by driveID.
            reqInfo.drive = reqInfo.drive.OrderBy(d => { return d.invalid; }).ThenBy(d => { return d.driveID; }).ToList();

            using (IContentsManager contMgr = CreateBaseInstance.CreateContentsManager(true))
            {
                DBErrorInfo errorInfo;
                BesErrorID result = contMgr.AddInfo(reqInfo, out errorInfo);
                if (!BesErrorUtl.IsSuccess(result))
                {
                    BesOutputLog.OutputScheduleEventLog
                        (BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotChangeContStatus", _entityId, ScheduleCode.AutoMoveContents, errorInfo.errID),
                            errorInfo.err),
                        false);

                    // After a failed write the database still refers to the old drives, so they
                    // are taken out of the deletion queue.
                    this._deletingDrives.Clear();
                }

                return result;
            }
        }

        /// <summary>
        /// update contents status
        /// </summary>
        /// <returns></returns>
        private BesErrorID updateContentsStatus()
        {
            ContentsChangeInfo changeInfo = new ContentsChangeInfo();
            changeInfo.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
            // The request carries this entity's id and a default-built entity change.
            changeInfo.reqInfo.entityID = _entityId;

            using (IContentsManager contMgr = CreateBaseInstance.CreateContentsManager(true))
            {
                DBErrorInfo errorInfo;
                BesErrorID result = contMgr.ChangeInfo(changeInfo, out errorInfo);
                if (!BesErrorUtl.IsSuccess(result))
                {
                    BesOutputLog.OutputScheduleEventLog
                        (BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotChangeContStatus", _entityId, ScheduleCode.AutoMoveContents, errorInfo.errID),
                            errorInfo.err),
                        false);
                }

                return result;
            }
        }

        /// <summary>
        /// Lock content
        /// </summary>
        /// <param name="lockID"></param>
        /// <returns></returns>
        private BesErrorID contentsLock(out long lockID)
        {
            ContentsLock param = ContentsLock.UseNewLock(0, _entityId, ContentsLockKind.FileDelete, 900, false);
            param.NewLock.mp4linkLock = true;

            using (IContentsManager contMgr = CreateBaseInstance.CreateContentsManager(true))
            {
                DBErrorInfo errorInfo;
                // The lock id comes back through lockID, and Execute passes it to contentsUnlock
                // in its finally block.
                BesErrorID result = contMgr.LockContents(param, out lockID, out errorInfo);
                if (!BesErrorUtl.IsSuccess(result))
                {
                    BesOutputLog.OutputScheduleEventLog
                        (BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotlockContents" , _entityId, ScheduleCode.ReAllocateContents, errorInfo.errID),
                            errorInfo.err),
                        false);
                }
                return result;
            }
        }

        /// <summary>
        /// Lock content release
        /// </summary>
        /// <param name="lockID"></param>
        private void contentsUnlock(long lockID)
        {
            using (IContentsManager contMgr = CreateBaseInstance.CreateContentsManager(true))
            {
                DBErrorInfo errorInfo;
                // A lockID of 0 means there is nothing to release, and the result of the unlock
                // call is not checked.
                if (lockID != 0)
                {
                    ContentsUnlock param = new ContentsUnlock();
                    param.lockID = lockID;
                    contMgr.UnlockContents(param, out errorInfo);
                }
            }
        }

        /// <summary>
        /// Add log
        /// </summary>
        /// <returns></returns>
        private void addLog()
        {
            try
            {
                using (ILogManager logMgr = CreateBaseInstance.CreateLogManager(true))
                {
                    DBErrorInfo err;
                    // The log records the id of the old physical drive and the id of the next
                    // logical drive, not the id of _dstDrive.
                    LogRolloverSet param = new LogRolloverSet { entityID = _entityId, fromDriveId = _currentDrive.driveID, toDriveId = _nextDirve.driveID };
                    logMgr.AddRolloverLog(param, out err);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown, so the caller's result is unaffected.
                BesOutputLog.OutputScheduleEventLog
                    (BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "Rollover"),
                        ex.Message),
                    false);
            }
        }
    }
}
