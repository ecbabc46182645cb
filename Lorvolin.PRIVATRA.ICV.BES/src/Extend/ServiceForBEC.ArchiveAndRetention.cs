/*
 * Handles client requests to change a content item's officer field, to move an item and the MP4
 * items found for it onto an archive drive, and to read a content's parameters and retention
 * values. Each handler checks the contents manager and the request, calls IContentsManager,
 * records the outcome in a ContentsEventArgs marked End, and returns it wrapped in a NORMAL_DATA
 * SendDataPack tagged with the ProcID. GotoArchive is the long path. It locks the item, gathers
 * the MP4 IDs, copies each item's files to the archive drive, applies all status and drive changes
 * in one ChangeInfo call, then deletes the old library and archive folders, reporting progress
 * over the TCP connection. Folders it cannot delete are stored as ArchiveProc server processing
 * memos.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Xml.XPath;
using System.Net.Mail;
using System.Security.Cryptography;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        #region 返却処理
        /// <summary>
        /// Asks the contents manager to update the officer field, and reports success or the
        /// manager's DBErrorInfo in retPack. There is no try/catch here, so an exception thrown by
        /// UpdateOfficerField leaves this method without setting retPack.
        /// </summary>
        protected void ContentsUpdateOfficerField(ref IContentsManager cManager, ProcID pID, ref ContentsInfoUpdate param, out SendDataPack retPack)
        {
            ContentsEventArgs retEventArgs = new ContentsEventArgs(pID);
            DBErrorInfo       resError     = new DBErrorInfo();
            retEventArgs.End = true;
            // A missing manager is a server-side fault (ErrorInServer), while a missing request
            // further down is the caller's fault (InvalidParam). The client can tell the two apart
            // by the error ID.
            if (cManager == null) {
                retEventArgs.IsSuccess    = false;
                retEventArgs.ErrorErrID   = DBErrorID.ErrorInServer;
                retPack                   = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            if (param == null) {
                retEventArgs.IsSuccess    = false;
                retEventArgs.ErrorErrID   = DBErrorID.InvalidParam;
                retPack                   = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            // Success is judged by BesErrorUtl.IsSuccess on the returned code. On failure,
            // resError filled by the manager is passed back whole rather than as a bare error ID.
            if (BesErrorUtl.IsSuccess(cManager.UpdateOfficerField(param, out resError))) {
                retEventArgs.IsSuccess    = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeOfficerField", param.entityID), true);
            }
            else {
                retEventArgs.Error        = resError;
                retEventArgs.IsSuccess    = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeOfficerField", param.entityID, resError.errID), resError.err }),
                                    false);
            }
            // Built after both branches, so the success and failure cases share one reply.
            retPack                       = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
        }
        /// <summary>
        /// Archives param.entityID together with every MP4 item that SearchMP4List returns for it.
        /// Every item's files are copied before any database change is made, so a copy failure
        /// leaves the database untouched. The outer finally always disposes settingChange and
        /// rebuilds retPack from retEventArgs. That rebuilt pack is the reply even on the paths
        /// that return without assigning retPack themselves.
        /// </summary>
        protected void GotoArchive(ref IContentsManager vManager, ProcID pID, ref ContentsArchive param, ref ITcpCom com, out SendDataPack retPack)
        {          
            
            
            ContentsEventArgs       retEventArgs    = new ContentsEventArgs(pID);
            DBErrorInfo             resError        = new DBErrorInfo();
            
            // End is set up front so every reply, early failures included, is marked as the final
            // message for this request.
            retEventArgs.End = true;            
            if (vManager == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.ErrorInServer;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            if (param == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.InvalidParam;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            ContentsGetInfomation   pInfo           = new ContentsGetInfomation();
            DriveDetailInfo         aDrive          = new DriveDetailInfo();
            ContentsDetailInfo      contDetailInfo  = new ContentsDetailInfo();
            ContentsChangeInfo      changeInfo      = new ContentsChangeInfo();
            long                    newID;
            ServerSetting           settingChange   = new ServerSetting(true);
            ServerProcMemoSet       memoSet;
            // A BES-only lock on the entity is requested with ID 0. LockContents hands back the
            // real lock ID, which the update lock below is built from using the same 300 value.
            ContentsLock cLock = ContentsLock.UseNewLock(0, param.entityID, ContentsLockKind.BESOnly, 300, false);
            try
            {
                // mp4link locking is switched on before LockContents, so the flag is part of the
                // lock request.
                cLock.NewLock.mp4linkLock = true;
                long lockID = 0;
                if (!BesErrorUtl.IsSuccess(vManager.LockContents(cLock, out lockID, out resError)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.LockedContents", param.entityID, pID, resError.errID), resError.err }),
                                    false);
                    retEventArgs.IsSuccess    = false;
                    retEventArgs.Error        = resError;
                    retPack                   = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                    return;
                }                
                // From here on, cLock no longer describes the new lock. It refers to the granted
                // lock by lockID.
                cLock = ContentsLock.UseUpdateLock(lockID, 300);
                // The thread runs UpdateLocking with the update lock and is stored in InnerData,
                // so it travels back to the caller inside retEventArgs.
                retEventArgs.InnerData = new Thread(new ParameterizedThreadStart(UpdateLocking));
                (retEventArgs.InnerData as Thread).Name = "Update Locking Thread (ServiceForBEC)";
                (retEventArgs.InnerData as Thread).Start(cLock);
                bool hasLibrary;
                ContentsChangeInfo.ContentsDriveChangeInfo driveChangeInfo;
                PhysicalAllocateDrive newArchiveDrive;
                Dictionary<int, string> copyedFileInfo = new Dictionary<int, string>();
                Dictionary<int, ContentsDetailInfo> contDetailInfoList = new Dictionary<int, ContentsDetailInfo>();
                Dictionary<int, PhysicalAllocateDrive> physicalDrive = new Dictionary<int, PhysicalAllocateDrive>();
                string path = null;
                string registPath;
                List<int> VUList = new List<int>();

                // Only MP4 entries whose queue status is one of the five listed count as items to
                // archive along with the main entity.
                ContentsMP4SearchResult vuinfo = null;
                ContentsMP4SearchParam vuparam = new ContentsMP4SearchParam();
                vuparam.contentsID = param.entityID;
                vuparam.status = new List<QueueStatus>();
                vuparam.status.Add(QueueStatus.REGISTERD);
                vuparam.status.Add(QueueStatus.REDACT_COMPLETE);
                vuparam.status.Add(QueueStatus.PUBLISH_RUN);
                vuparam.status.Add(QueueStatus.PUBLISH_ERROR);
                vuparam.status.Add(QueueStatus.PUBLISH_COMPLETE);
                if (!BesErrorUtl.IsSuccess(vManager.SearchMP4List(vuparam, out vuinfo, out resError)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", param.entityID, pID, resError.errID), resError.err }),
                                    false);                    
                    retEventArgs.IsSuccess = false;
                    retEventArgs.Error     = resError;
                    retPack                = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                    return;
                }
                // A null result or a null contInfo list is treated as "no MP4 items" rather than
                // as an error.
                if (vuinfo != null) 
                {
                    if (vuinfo.contInfo != null)
                    {
                        foreach(ContentsMP4Info info in vuinfo.contInfo)
                        {
                            VUList.Add(info.mp4contentsID);
                        }
                    }
                }
                // The main entity is added last. For example, MP4 IDs 11 and 12 for entity 5 give
                // VUList [11, 12, 5], and items are copied and recorded in that order.
                VUList.Add(param.entityID);
                // This overload reports its outcome as a BesErrorID. On failure, the return leaves
                // the reply to the outer finally, which still builds retPack from retEventArgs.
                BesErrorID driveGetResult = GetArchiveDriveInfo(param.driveID, out aDrive, out resError);
                if (!BesErrorUtl.IsSuccess(driveGetResult))
                {
                    BesOutputLog.OutputError("Can not copy the file to archive");
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotCopytoArchive", param.entityID, resError.errID), false);
                    retEventArgs.IsSuccess = false;
                    retEventArgs.Error = resError;
                    return;
                }
                // This inner try/finally covers only the copy phase, so its cleanup can remove
                // folders already copied when a later item fails or throws.
                try 
                { 
                foreach (int entID in VUList)
                {
                    // pInfo is reused for every item, and only entityID changes between
                    // iterations. Loading AllDrive makes contDetailInfo.drive list every drive
                    // that holds the item, and that list drives both the change list and the later
                    // deletions.
                    pInfo.sysID = BesEnviroment.SystemID;
                    pInfo.entityID = entID;
                    pInfo.load = ContentsInfoLoad.AllDrive;
                    pInfo.isUserPermissionUser = (int)vManager.ProcessUserID;
                    // A null entity is treated like a failed lookup, since the permission and
                    // status checks below read from it.
                    if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(pInfo, out contDetailInfo, out resError))
                        || contDetailInfo.entity == null)
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForProcess", param.entityID, pID, resError.errID), resError.err }),
                        
                        false);
                        retEventArgs.IsSuccess = false;
                        retEventArgs.Error = resError;
                        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                        return;
                    }
                    // The archive permission is checked per item, so one MP4 item without
                    // permission stops the whole request.
                    if (!contDetailInfo.isUserPermission.archive)
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotPermission", vManager.ProcessUserID, pID), false);
                        retEventArgs.IsSuccess = false;
                        retEventArgs.Error.errID = DBErrorID.ContentsNoPermit;
                        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                        return;
                    }
                    // Any item whose status is not NormalArea is refused with
                    // ContentsArcvStatusErr before its files are copied.
                    if (contDetailInfo.entity.status != ContentsStatus.NormalArea && contDetailInfo.entity.status != ContentsStatus.NormalArea)
                    {
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.NotMatchContStatus", pID), false);
                        retEventArgs.IsSuccess = false;
                        retEventArgs.Error.errID = DBErrorID.ContentsArcvStatusErr;
                        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                        return;
                    }
                    // Copies this item's files to the archive drive. It returns the path to
                    // register in the database (registPath), the folder that was written (path),
                    // and the physical drive used. The folder and drive are what cleanup deletes
                    // if a later step fails.
                    BesErrorID copyResult = CopyFileForArchive(ref contDetailInfo, ref com, param.driveID, aDrive, out registPath, out path, out newArchiveDrive, out resError);
                    if (!BesErrorUtl.IsSuccess(copyResult))
                    {
                        BesOutputLog.OutputError("Can not copy the file to archive");
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotCopytoArchive", param.entityID, resError.errID), false);
                        retEventArgs.IsSuccess = false;
                        retEventArgs.Error = resError;
                        return;
                    }                    
                    // changeInfo is shared by all iterations. Its entity status and parameter list
                    // are rebuilt for each item, but its drive list is created once and keeps
                    // growing, so one ChangeInfo call carries the drive changes of every item.
                    changeInfo.reqInfo.entityID = param.entityID;
                    changeInfo.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                    changeInfo.entity.optInfo.status = ContentsStatus.Archive;
                    if (changeInfo.drive == null)
                    {
                        changeInfo.drive = new List<ContentsChangeInfo.ContentsDriveChangeInfo>();
                    }
                    // Each pass replaces the parameter list with a single entry, parameter no 1
                    // with param6 set to "1".
                    changeInfo.parameter = new List<ContentsChangeInfo.ContentsParameterChangeInfo>();
                    ContentsChangeInfo.ContentsParameterChangeInfo workNoChange = new ContentsChangeInfo.ContentsParameterChangeInfo();
                    workNoChange.reqInfo.no = 1;
                    workNoChange.optInfo.param6 = "1";
                    changeInfo.parameter.Add(workNoChange);
                    // hasLibrary is reset per item, so each item keeps at most one rewritten drive
                    // entry.
                    hasLibrary = false;
                    // Library, Archive and Deleted drives are handled; any other attribute is left
                    // unchanged. The first Library or Archive drive is repointed to the new
                    // archive drive and registPath, and every later one, plus each Deleted drive,
                    // is marked for deletion. For example, [Library, Archive, Deleted] gives
                    // rewrite, delete, delete, and [Deleted, Library] gives delete, rewrite.
                    for (int i = 0; i < contDetailInfo.drive.Count; i++)
                    {
                        if (DriveAttribute.Library == contDetailInfo.drive[i].attr
                            || DriveAttribute.Archive == contDetailInfo.drive[i].attr
                            || DriveAttribute.Deleted == contDetailInfo.drive[i].attr)
                        {
                            driveChangeInfo = new ContentsChangeInfo.ContentsDriveChangeInfo();
                            driveChangeInfo.reqInfo.pathNo = contDetailInfo.drive[i].pathNo;
                            if (hasLibrary || DriveAttribute.Deleted == contDetailInfo.drive[i].attr)
                            {
                                driveChangeInfo.reqInfo.delete = true;
                                // contentsID ties each drive entry to its own item, because the
                                // shared list mixes entries from several items.
                                driveChangeInfo.optInfo.contentsID = entID;
                            }
                            else
                            {
                                driveChangeInfo.optInfo.driveID = newArchiveDrive.driveID;
                                driveChangeInfo.optInfo.path = registPath;
                                driveChangeInfo.optInfo.invalid = false;
                                driveChangeInfo.optInfo.contentsID = entID;
                                hasLibrary = true;
                            }
                            changeInfo.drive.Add(driveChangeInfo);
                        }
                    }
                    // The three dictionaries are keyed by item ID and filled only after a full
                    // successful pass, so cleanup code can look up every ID they contain. A
                    // duplicate ID in VUList would make Add throw.
                    copyedFileInfo.Add(entID, path);
                    contDetailInfoList.Add(entID, contDetailInfo);
                    physicalDrive.Add(entID, newArchiveDrive);
                }
                }
                finally
                {
                    // This runs whenever the copy loop is left. If retEventArgs.IsSuccess is false
                    // at that moment, it deletes the copied folder of each item already recorded
                    // in physicalDrive, using that drive's account and password.
                    if (!retEventArgs.IsSuccess)
                    {
                        foreach (int entID in VUList)
                        {
                        if (physicalDrive.ContainsKey(entID))
                        {
                            PhysicalAllocateDrive newArcvDrive = physicalDrive[entID];
                            string folderPath = copyedFileInfo[entID];
                            BesUtil.FWrapDeleteFolder(new WrapperParam((AllocateDrive)newArcvDrive), folderPath, newArcvDrive.account, newArcvDrive.password, true);
                            }
                        }
                    }
                }
                // Progress reaches 90 once all copies are done and before the database is changed.
                SendProgress(com, 90, false);
                // On failure, the copies just made are removed from each item's archive drive.
                // This loop indexes copyedFileInfo and physicalDrive for every ID in VUList, which
                // relies on all items having been recorded.
                if (!BesErrorUtl.IsSuccess(vManager.ChangeInfo(changeInfo, out resError)))
                {
                    retEventArgs.IsSuccess = false;
                    retEventArgs.Error = resError;
                    foreach (int entID in VUList)
                    {
                    string folderPath = copyedFileInfo[entID];
                    PhysicalAllocateDrive newArcvDrive = physicalDrive[entID];
                    DriveDetailInfo archiveBefor = null;
                    // Resolves the drive the item was written to (the archive drive or one of its
                    // sub-drives) into a DriveDetailInfo, so the delete uses that drive's
                    // connection details.
                    GetArchiveDriveInfo(newArcvDrive.driveID, aDrive, out archiveBefor);
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeArchive", param.entityID, resError.errID), false);
                    // If a copied folder cannot be deleted, its path, credentials, protocol,
                    // deletion method, server address and timeouts are stored as an ArchiveProc
                    // memo under the item's ID. The result of AddServerProcMemo is not checked
                    // here.
                    if (!BesErrorUtl.IsSuccess(BesUtil.FWrapDeleteFolder(new WrapperParam(archiveBefor), folderPath, archiveBefor.account, archiveBefor.password, true)))
                    {
                        memoSet = new ServerProcMemoSet();
                        memoSet.item = ServerProcMemoItem.ArchiveProc;
                        memoSet.number = entID;
                        memoSet.param1 = folderPath;
                        memoSet.param2 = archiveBefor.account;
                        memoSet.param3 = archiveBefor.password;
                        memoSet.protocol = archiveBefor.Protocol;
                        memoSet.deletetype = archiveBefor.DeletionMethod;
                        memoSet.serveraddress = archiveBefor.Serveraddress;
                        memoSet.filetimeout = archiveBefor.filetimeout != null ? archiveBefor.filetimeout.Clone() : new FileAccessTimeout();
                        settingChange.AddServerProcMemo(memoSet, out newID, out resError);
                    }
                }
                    return;
                }
                // The database now points at the archive copies, so the request counts as
                // successful from here. Failures while deleting the old folders are only logged or
                // stored as memos.
                SendProgress(com, 95, false);                
                retEventArgs.IsSuccess = true;
                  // Progress starts at 95 and rises by 3 only while it is below 97. The first
                  // deletion reports 98, and every later one reports 98 again, until the final
                  // 100.
                  int pro = 95;                
                foreach (int entID in VUList)
                {
                ContentsDetailInfo contInfoDet = contDetailInfoList[entID];
                string folderPath = copyedFileInfo[entID];

                // Only Library and Archive folders are deleted here. Deleted-drive entries were
                // handled by the database change alone.
                foreach (ContentsDetailInfo.ContentsDriveDetail contDrive in contInfoDet.drive)
                {
                    if (DriveAttribute.Library == contDrive.attr
                        || DriveAttribute.Archive == contDrive.attr)
                    {
                        BesErrorID deleteResult = BesUtil.FWrapDeleteFolder(new WrapperParam(contDrive),
                                    contDrive.fullPath,
                                    contDrive.account,
                                    contDrive.password,
                                    true);
                        if (!BesErrorUtl.IsSuccess(deleteResult))
                        {
                            // The memo gets the old folder with its own drive settings; a
                            // missing deletion method is taken from this item's archive drive.
                            DriveDetailInfo newArcvDrive = null;
                            // newArcvDrive is read only when contDrive.deletionMethod is null.
                            GetArchiveDriveInfo(physicalDrive[entID].driveID, aDrive, out newArcvDrive);
                            memoSet = new ServerProcMemoSet();
                            memoSet.item = ServerProcMemoItem.ArchiveProc;
                            memoSet.number = entID;
                            memoSet.param1 = contDrive.fullPath;
                            memoSet.param2 = contDrive.account;
                            memoSet.param3 = contDrive.password;
                            memoSet.protocol = contDrive.protocol;
                            memoSet.deletetype = contDrive.deletionMethod ?? newArcvDrive.DeletionMethod;
                            memoSet.serveraddress = contDrive.serveraddress;
                            memoSet.filetimeout = contDrive.filetimeout != null ? contDrive.filetimeout.Clone() : new FileAccessTimeout();
                            // The two log messages tell whether the undeleted folder was recorded
                            // as a memo or not.
                            if (BesErrorUtl.IsSuccess(settingChange.AddServerProcMemo(memoSet, out newID, out resError)))
                            {
                                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDeleteFileForAcv", path, deleteResult.ToString()), false);
                            }
                            else
                            {
                                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDeleteFileForAcv2", path, deleteResult.ToString()), false);
                            }
                        }
                        if (pro < 97)
                        {
                            pro += 3;
                        }
                        SendProgress(com, pro, false);
                        }
                    }
                }
                // Sent after every item's old folders have been handled, whatever the individual
                // deletion results.
                SendProgress(com, 100, false);
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanMovetoArchive", param.entityID, path), true);
                return;
            }
            catch (Exception e)
            {
                // Any exception escaping the steps above, including one raised after a partial
                // copy, turns into ErrorInServer. The cause is written both to the event log and
                // to the error log.
                retEventArgs.IsSuccess  = false;
                retEventArgs.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), e.Message }),
                                               false);
                BesOutputLog.OutputError(e.Message);
                return;
            }
            finally
            {
                // The finally block also runs on every early return, so settingChange is disposed
                // on all paths.
                if (settingChange != null)
                {
                    settingChange.Dispose();
                    settingChange        = null;
                }
                // This is the final assignment of retPack on every path, replacing any pack built
                // earlier from the same retEventArgs.
                retPack                  = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
            }
        }

        /// <summary>
        /// Picks the DriveDetailInfo for driveID: the archive drive itself when the IDs match,
        /// otherwise the matching sub-drive. For example, with archive drive 3 and sub-drives 7 and
        /// 8, driveID 7 returns sub-drive 7, and driveID 9 falls back to drive 3.
        /// </summary>
        private void GetArchiveDriveInfo(int driveID, DriveDetailInfo archiveDrive, out DriveDetailInfo newArchiveDrive)
        {
            newArchiveDrive = archiveDrive;

            if (driveID != archiveDrive.driveID)
            {
                DriveDetailInfo subDrivePath = null;
                // The scan does not stop at the first match, so if two sub-drives share an ID, the
                // last one wins.
                foreach (DriveDetailInfo subDrive in archiveDrive.SubDrives)
                {
                    if (subDrive.driveID == driveID)
                    {
                        subDrivePath = subDrive;
                    }
                }
                // When no sub-drive matches, the archive drive set above is kept rather than
                // returning null.
                if (subDrivePath != null)
                {
                    newArchiveDrive = subDrivePath;
                }
            }
        }

        /// <summary>
        /// Fetches content parameters through GetParameter and returns the ContentsGetParamResult
        /// as UserData on success.
        /// </summary>
        protected void GetContentsParameter(ref IContentsManager vManager, ProcID pID, ref ContentsGetParam param, out SendDataPack retPack)
        {
            ContentsEventArgs retEventArgs = new ContentsEventArgs(pID);
            DBErrorInfo       resError     = new DBErrorInfo();    
            retEventArgs.End = true;            
            if (vManager == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.ErrorInServer;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);                
                return;
            }
            // A request without reqInfo is rejected here as well as a null request.
            if (param == null || param.reqInfo == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.InvalidParam;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            try
            {
                ContentsGetParamResult result;
                // Manager failures are logged to the event log with the error ID and text.
                // Exceptions are logged to both logs and reported as ErrorInServer.
                if (BesErrorUtl.IsSuccess(vManager.GetParameter(param, out result, out resError)))
                {
                    retEventArgs.IsSuccess  = true;
                    retEventArgs.UserData   = result;
                }
                else
                {
                    retEventArgs.Error      = resError;
                    retEventArgs.IsSuccess  = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContentsParam", resError.errID), resError.err }),
                                    false);
                }
            }
            catch (Exception e)
            {
                retEventArgs.IsSuccess      = false;
                retEventArgs.ErrorErrID     = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), e.Message }),
                                               false);
                BesOutputLog.OutputError(e.Message);
            }
            retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);           
        }
        /// <summary>
        /// Returns the retention value from GetRetention as an int in UserData.
        /// </summary>
        protected void GetContentsRetention(ref IContentsManager vManager, ProcID pID, ref ContentsGetRetention param, out SendDataPack retPack)
        {
            ContentsEventArgs retEventArgs  = new ContentsEventArgs(pID);
            DBErrorInfo       resError      = new DBErrorInfo();            
            retEventArgs.End                   = true;            
            if (vManager == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.ErrorInServer;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            if (param == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.InvalidParam;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            try
            {
                int result;
                // A manager failure passes resError back without writing an event log entry. Only
                // exceptions are logged, to the error log alone.
                if (BesErrorUtl.IsSuccess(vManager.GetRetention(param, out result, out resError)))
                {
                    retEventArgs.IsSuccess  = true;
                    retEventArgs.UserData   = result;
                }
                else
                {
                    retEventArgs.Error      = resError;
                    retEventArgs.IsSuccess  = false;
                }
            }
            catch (Exception e)
            {
                retEventArgs.IsSuccess  = false;
                retEventArgs.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputError(e.Message);
            }
            retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);           
        }
        /// <summary>
        /// Same shape as GetContentsRetention, but it calls GetContentsRetentionRemnant and returns
        /// that int as UserData.
        /// </summary>
        protected void GetContentsRetentionRemnant(ref IContentsManager vManager, ProcID pID, ref ContentsGetRetention param, out SendDataPack retPack)
        {
            ContentsEventArgs retEventArgs  = new ContentsEventArgs(pID);
            DBErrorInfo       resError      = new DBErrorInfo(); 
            retEventArgs.End                   = true;
            if (vManager == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.ErrorInServer;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            if (param == null)
            {
                retEventArgs.IsSuccess          = false;
                retEventArgs.ErrorErrID         = DBErrorID.InvalidParam;
                retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);
                return;
            }
            try
            {
                int result;
                // As in GetContentsRetention, a failure is only reported through
                // retEventArgs.Error and not logged.
                if (BesErrorUtl.IsSuccess(vManager.GetContentsRetentionRemnant(param, out result, out resError)))
                {
                    retEventArgs.IsSuccess  = true;
                    retEventArgs.UserData   = result;
                }
                else
                {
                    retEventArgs.Error      = resError;
                    retEventArgs.IsSuccess  = false;
                }
            }
            catch (Exception e)
            {
                retEventArgs.IsSuccess  = false;
                retEventArgs.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputError(e.Message);
            }
            retPack                         = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retEventArgs);           
        }
        #endregion
    }
}
