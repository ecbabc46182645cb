/*
 * Moves the invalid part of a contents item to the storage drive marked as the invalid area, and
 * copies library contents to an archive drive. MoveInvalidArea finds the invalid-area drive and
 * widens the move list with matching Mp4 drives. For each drive entry it calls moveInvalidArea,
 * which copies the files with FWrapCopyFolder and adds the drive record changes through
 * getMoveUnprocessParam into one shared ContentsChangeInfo. That change is written to the DB once,
 * and only then are the source folders deleted. GetArchiveDriveInfo looks up the archive drive
 * record that CopyFileForArchive then allocates and copies into.
 */
#region using

using System;
using System.IO;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
#endregion

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// BEC需要的Service的基类
    /// </summary>
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// 将素材的无效部分移动到另外一个存储服务器
        /// </summary>
        /// <param name="vManager">访问DB的接口</param>
        /// <param name="detail">素材的详细信息</param>
        /// <param name="moveDriveList">移动无效部分的路径</param>
        /// <param name="com">通信接口</param>
        /// <param name="stProgress">开始进度</param>
        /// <param name="edProgress">结束进度</param>
        /// <returns>函数执行结果</returns>
        protected BesErrorID MoveInvalidArea(IContentsManager vManager, ContentsDetailInfo detail, List<ContentsDetailInfo.ContentsDriveDetail> moveDriveList, ITcpCom com, int stProgress, int edProgress)
        {
            // The move list must hold at least one entry. It is also used below as the divisor for
            // each item's share of the progress range.
            if (null == moveDriveList || 0 == moveDriveList.Count)
            {
                BesOutputLog.OutputError("Invalid param on MoveInvalidArea");
                return BesErrorID.ErrorGenericParam;
            }

            // One ServerSetting instance serves the drive search and every moveInvalidArea call;
            // it is disposed in the outer finally.
            ServerSetting sManager = new ServerSetting(true);
            try
            {
                BesErrorID err = BesErrorID.ErrorSuccess;

                DBErrorInfo dbErr = null; //数据库错误信息

                //取得无效区域的驱动器信息
                DriveSearchParam param = new DriveSearchParam();
                // The search uses system ID 0 with the InvalidArea attribute, and only the first
                // result (info[0]) is used afterwards as the move target.
                param.sysID = 0;
                param.attribute = DriveAttribute.InvalidArea;
                DriveSearchResult driveInfo;
                err = sManager.SearchDrive(param, out driveInfo, out dbErr);

                //如果不存在无效区域,直接异常返回
                if (!BesErrorUtl.IsSuccess(err) || null == driveInfo || 0 == driveInfo.info.Count || string.IsNullOrEmpty(driveInfo.info[0].path))
                {
                    BesOutputLog.OutputError("Invalid drive info on MoveInvalidArea");
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotDrive",
                        new object[] { ProcID.VideoVerify }),
                        false);

                    // A search that succeeded but found no usable drive reports ErrorPathNoExists;
                    // a failed search passes its own error code back.
                    return BesErrorUtl.IsSuccess(err) ? BesErrorID.ErrorPathNoExists : err;
                }

                //去掉无效的Mp4Drive
                if (detail.mp4drive != null)
                {
                    // Mp4 drive entries flagged invalid are dropped from detail.mp4drive itself,
                    // so the caller's detail object changes too.
                    detail.mp4drive.RemoveAll(
                        delegate(ContentsDetailInfo.ContentsDriveDetail item)
                        {
                            return item.invalid;
                        }
                    );
                    //复制父素材目录失败,需要把Mp4目录一起复制
                    //父素材需要拷贝的素材目录
                    List<ContentsDetailInfo.ContentsDriveDetail> parentMoveList =
                        moveDriveList.FindAll(
                            delegate(ContentsDetailInfo.ContentsDriveDetail p)
                            {
                                return p.contentsID == detail.entityID;
                            });
                    //追加Mp4Drive的信息
                    moveDriveList.AddRange(detail.mp4drive.FindAll(
                        delegate(ContentsDetailInfo.ContentsDriveDetail mp4)
                        {
                            return parentMoveList.Exists(
                                delegate(ContentsDetailInfo.ContentsDriveDetail p)
                                {
                                    return (p.driveID == mp4.driveID);
                                });
                        })
                    );
                }

                // srcInvalVolPath carries a destination that is already allocated into
                // moveInvalidArea. dstInvalVolPath receives the destination that the call
                // produced.
                string srcInvalVolPath = null;
                string dstInvalVolPath = null;
                bool Allocated = false;
                // Allocatedpath and AllocatedpathNew are parallel lists: index k pairs a source
                // fullPath already handled with the destination path it was given.
                List<string> Allocatedpath = new List<string>();
                List<string> AllocatedpathNew = new List<string>();
                string deletionFolder = null;
                List<string> deletionFolders = new List<string>();
                string deletionFolderBase = string.Empty;
                // Maps each source folder to the drive parameters needed to delete it. These
                // deletions run only after the DB change succeeds.
                Dictionary<string, WrapperParam> deletionParamDecideInFunction = new Dictionary<string, WrapperParam>();
                WrapperParam deletionParamDecided = null;
                ContentsChangeInfo changeInfo = new ContentsChangeInfo();
                changeInfo.reqInfo.entityID = detail.entityID;

                // The step is computed after the Mp4 entries were appended. Example: stProgress
                // 10, edProgress 90 and 4 entries give a step of 20, so item i=1 reports from 30
                // to 50.
                double stepProgress = ((double)(edProgress - stProgress)) / ((double)moveDriveList.Count);

                try
                {
                    for (int i = 0; i < moveDriveList.Count; i++)
                    {
                        //无效目录重复时做个标识
                        Allocated = false;

                        //无效目录重复时，使用已经复制成功的无效目录。
                        int ii = 0;
                        // If an earlier entry had the same source fullPath, its destination is
                        // reused and no second copy is made. When several entries match, the last
                        // one wins.
                        foreach (string p in Allocatedpath)
                        {
                            if (p == moveDriveList[i].fullPath)
                            {
                                Allocated = true;
                                srcInvalVolPath = AllocatedpathNew[ii];
                            }
                            ii += 1;
                        }

                        List<ContentsDetailInfo.ContentsFilesDetail> fileList = null;
                        // Parent entries move the parent's file list. Other entries move only the
                        // Mp4 files whose contentsID matches the entry.
                        if (moveDriveList[i].contentsID == detail.entityID)
                        {
                            fileList = detail.file;
                        }
                        else
                        {
                            fileList = detail.mp4File.FindAll(
                                delegate(ContentsDetailInfo.ContentsFilesDetail p)
                                {
                                    return (p.contentsID == moveDriveList[i].contentsID);
                                });
                        }

                        // The changeStatus argument is "True" only when every one of the parent's
                        // drives is in the move list and i equals the number of parent entries
                        // minus one. Example: detail.drive has 2 entries and both are listed, so i
                        // == 1 passes "True".
                        err = moveInvalidArea(
                            vManager,
                            sManager,
                            detail,
                            moveDriveList[i],
                            driveInfo,
                            (moveDriveList.FindAll(
                                delegate(ContentsDetailInfo.ContentsDriveDetail p)
                                {
                                    return p.contentsID == detail.entityID;
                                }).Count == detail.drive.Count
                            && moveDriveList.FindAll(
                                delegate(ContentsDetailInfo.ContentsDriveDetail p)
                                {
                                    return p.contentsID == detail.entityID;
                                }).Count - 1
                            == i) ? bool.TrueString : bool.FalseString,
                            com,
                            (stProgress + (int)(stepProgress * (i))),
                            (stProgress + (int)(stepProgress * (i + 1))),
                            srcInvalVolPath,
                            out dstInvalVolPath,
                            Allocated,
                            fileList,
                            out deletionFolder,
                            out deletionParamDecided,
                            ref changeInfo,
                            out deletionFolderBase);

                        // Processing stops at the first failing entry. The finally block below
                        // then removes the work folders of the entries that already completed.
                        if (!BesErrorUtl.IsSuccess(err))
                        {
                            return err;
                        }
                        // The entry is recorded only after success, so later duplicates of the
                        // same source reuse a destination that really holds the files.
                        Allocatedpath.Add(moveDriveList[i].fullPath);
                        AllocatedpathNew.Add(dstInvalVolPath);

                        if (!string.IsNullOrEmpty(deletionFolder) && null != deletionParamDecided)
                        {
                            // A duplicate source fullPath arrives here as Allocated with an empty
                            // deletionFolder, so each source folder is keyed only once.
                            deletionParamDecideInFunction.Add(deletionFolder, deletionParamDecided);
                        }

                        //when err is not ErrorSuccess , need to remove work folder
                        if (!Allocated && !string.IsNullOrEmpty(deletionFolderBase))
                        {
                            // deletionFolderBase is the destination folder created for this entry.
                            // It is kept so the copy can be removed if a later step fails.
                            deletionFolders.Add(deletionFolderBase);
                        }
                    }
                }
                finally
                {
                    // Cleanup runs only when err holds a failure code. All folders are deleted
                    // with the invalid-area drive's credentials, because they were created on that
                    // drive.
                    if (!BesErrorUtl.IsSuccess(err))
                    {
                        foreach (string p in deletionFolders)
                        {
                            BesUtil.FWrapDeleteFolder(new WrapperParam(driveInfo.info[0]), p, driveInfo.info[0].account, driveInfo.info[0].password, true);
                        }
                    }
                }

                // All drive, entity, file and parameter changes gathered in changeInfo are written
                // in a single call. The sources are kept until this succeeds.
                err = vManager.ChangeInfo(changeInfo, out dbErr);
                if (!BesErrorUtl.IsSuccess(err))
                {
                    BesOutputLog.OutputError("Can not delete drive on MoveInvalidArea");
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotWriteMemo",
                        new object[] { ProcID.VideoVerify }),
                        false);

                    return err;
                }

                // The sources are deleted last, each with the drive parameters and credentials
                // that moveInvalidArea gave for it.
                foreach (string p in deletionParamDecideInFunction.Keys)
                {
                    WrapperParam param4del = deletionParamDecideInFunction[p];
                    BesUtil.FWrapDeleteFolder(param4del, p, param4del.account, param4del.password, true);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown inside the loop, is logged as an event and
                // turned into ErrorGenericElse.
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception",
                    new object[] { ProcID.VideoVerify }), ex.Message),
                    false);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                if (null != sManager)
                {
                    sManager.Dispose();
                    sManager = null;
                }

                // Progress 100 is sent on every exit path, including errors and the early return
                // for a missing invalid-area drive.
                SendProgress(com, 100, false);
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Handles one drive entry. It allocates or reuses a destination folder on the invalid-area
        /// drive, copies the files there, and adds the drive record change to changeInfo. Through
        /// deletionFolder and deletionParam it tells the caller which folder to delete afterwards.
        /// Through path it returns the destination folder it created.
        /// </summary>
        private BesErrorID moveInvalidArea(
           IContentsManager vManager,
           ServerSetting sManager,
           ContentsDetailInfo detail,
           ContentsDetailInfo.ContentsDriveDetail drive,
           DriveSearchResult drvResult,
           string changeStatus,
           ITcpCom com,
           int stProgress,
           int edProgress,

           string srcInvalVolPath,
           out string dstInvalVolPath,
           bool Allocated,
           List<ContentsDetailInfo.ContentsFilesDetail> files,
           out string deletionFolder,
           out WrapperParam deletionParam,
           ref ContentsChangeInfo changeInfo,
           out string path)
        {
            deletionFolder = string.Empty;
            deletionParam = null;

            // The candidate destination is the invalid-area drive's root joined with the entry's
            // own relative path. For an allocated entry this value is still returned through path,
            // but the caller ignores it in that case.
            path = drvResult.info[0].FullPath;

            path = Path.Combine(path, drive.path);

            dstInvalVolPath = null;
            string dstSrcInvalVolPath;
            BesErrorID err;
            DBErrorInfo dbErr;
            // A reused destination needs no new folder and no copy. Only the DB record is pointed
            // at the existing path.
            if (Allocated)
            {
                //路径已经分配好
                dstSrcInvalVolPath = srcInvalVolPath;

                dstInvalVolPath = srcInvalVolPath;

                err = BesErrorID.ErrorSuccess;
            }
            else
            {
                //找一个没有使用过的无效区域路径(模拟一个不存在的路径,但是当存在时自动+1)
                err = BesUtil.FWrapCreateUniqFolderName(new WrapperParam(drvResult.info[0]),
                                                        path,
                                                        drvResult.info[0].account,
                                                        drvResult.info[0].password,
                                                        true,
                                                        out path);

                // When the folder name cannot be created, path and the relative destination are
                // cleared, so the copy is skipped. The status check after the copy region then
                // decides whether the call goes on.
                if (BesErrorID.ErrorGenericCreate == err)
                {
                    path = null;
                    dstSrcInvalVolPath = null;
                }
                else if (!BesErrorUtl.IsSuccess(err))
                {
                    BesOutputLog.OutputError("Invalid account info on MoveInvalidArea");
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NotDrive",
                        new object[] { ProcID.VideoVerify }),
                        false);

                    return err;
                }
                else
                {
                    // The relative destination stored in the DB is derived from the new folder and
                    // the drive root.
                    BesUtil.ParsePath(path, drvResult.info[0].FullPath, out dstSrcInvalVolPath);
                }
            }

            #region copy files
            //1、判断要移动的bk盘是否在当前服务器正确的路径下面存在, 以判断是否MOVE过
            //2、移动
            if (!Allocated)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    deletionFolder = path; // might delete here when return is not success

                    deletionParam = new WrapperParam(drvResult.info[0]);

                    // The wrapper parameters combine the source drive and the invalid-area drive.
                    // delete=false keeps the source files, because they are removed only after the
                    // DB update in MoveInvalidArea.
                    err = FWrapCopyFolder(new WrapperParam(drive,drvResult.info[0]),
                                            drive.fullPath, //shipfolder
                                            drive.account, drive.password,  //firstaccount, firstpassword
                                            ref path, //dstfolder
                                            files, //file
                                            false, //delete
                                            true, //overwrite
                                            com,
                                            stProgress,  //stPorgress
                                            edProgress, //edProgress
                                            out dbErr);
                }

                if (!BesErrorUtl.IsSuccess(err))
                {
                    BesOutputLog.OutputError("Can not move the file on MoveInvalidArea");

                    return err;
                }
                else
                {
                    // The relative destination goes back to the caller so that a later entry with
                    // the same source can reuse it.
                    dstInvalVolPath = dstSrcInvalVolPath;
                }
            }
            #endregion

            //update db info
            getMoveUnprocessParam(detail,
                                drive,
                                drvResult.info[0].driveID,
                                dstSrcInvalVolPath,
                                changeStatus,
                                ref changeInfo);

            // After a successful copy, the source folder replaces the destination as the deletion
            // target. An allocated entry leaves deletionFolder empty, so its source is not deleted
            // a second time.
            if (!Allocated)
            {
                //wait all things finished , then delete the source 
                deletionFolder = drive.fullPath;

                deletionParam = new WrapperParam(drive);

                SendProgress(com, edProgress, false);
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Adds one drive change to changeInfo and returns the same object; the caller relies on
        /// the ref argument. An empty newPath marks the drive record for deletion. Otherwise the
        /// record is flagged invalid and pointed at the new drive ID and path.
        /// </summary>
        private static ContentsChangeInfo getMoveUnprocessParam(ContentsDetailInfo detail,
                                                               ContentsDetailInfo.ContentsDriveDetail moveDrive,
                                                               int newDriveID,
                                                               string newPath,
                                                               string changeStatus,
                                                               ref ContentsChangeInfo changeInfo)
        {
            ContentsChangeInfo.ContentsDriveChangeInfo driveinfo = new ContentsChangeInfo.ContentsDriveChangeInfo();
            driveinfo.reqInfo.pathNo = moveDrive.pathNo;
            driveinfo.optInfo.contentsID = moveDrive.contentsID;
            if (string.IsNullOrEmpty(newPath))
            {
                driveinfo.reqInfo.delete = true;
            }
            else
            {
                driveinfo.optInfo.invalid = true;
                driveinfo.optInfo.driveID = newDriveID;
                driveinfo.optInfo.path = newPath;
            }
            if (null == changeInfo.drive)
            {
                changeInfo.drive = new List<ContentsChangeInfo.ContentsDriveChangeInfo>();
            }
            changeInfo.drive.Add(driveinfo);

            //be sure to add the entity change info
            if (moveDrive.contentsID == changeInfo.reqInfo.entityID)
            {
                if (bool.Parse(changeStatus))
                {
                    changeInfo.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                    // The contents is marked IntegrityError. Each non-empty file key is wrapped in
                    // parentheses; for example, the key ABC becomes (ABC).
                    changeInfo.entity.optInfo.status = ContentsStatus.IntegrityError;
                    foreach (ContentsDetailInfo.ContentsFilesDetail fileInfo in detail.file)
                    {
                        if (!string.IsNullOrEmpty(fileInfo.key))
                        {
                            if (null == changeInfo.file)
                            {
                                changeInfo.file = new List<ContentsChangeInfo.ContentsFileChangeInfo>();
                            }
                            ContentsChangeInfo.ContentsFileChangeInfo fileWk = new ContentsChangeInfo.ContentsFileChangeInfo();
                            fileWk.reqInfo.no = fileInfo.no;
                            fileWk.optIndo.key = "(" + fileInfo.key + ")";
                            changeInfo.file.Add(fileWk);
                        }
                    }

                    // Only Mk3 and Mk4 contents also get key1 wrapped in parentheses in the same
                    // way.
                    if (ContentsKind.Mk3Contents == detail.entity.kind ||
                        ContentsKind.Mk4Contents == detail.entity.kind)
                    {
                        if (!string.IsNullOrEmpty(detail.entity.key1))
                        {
                            changeInfo.entity.optInfo.key1 = "(" + detail.entity.key1 + ")";
                        }
                    }

                    // Only the first parameter record is changed: its param5 is set to the string
                    // "1".
                    if (null != detail.parameter && 0 < detail.parameter.Count)
                    {
                        changeInfo.parameter = new List<ContentsChangeInfo.ContentsParameterChangeInfo>();
                        ContentsChangeInfo.ContentsParameterChangeInfo param = new ContentsChangeInfo.ContentsParameterChangeInfo();
                        param.reqInfo.no = (short)detail.parameter[0].no;
                        param.optInfo.param5 = 1.ToString();
                        changeInfo.parameter.Add(param);
                    }
                }
            }

            return changeInfo;
        }

        /// <summary>
        /// Logs in to the drive root, which is obtained by removing drive.path from fullPath, and
        /// then deletes fullPath recursively if it exists. A login failure is returned without
        /// trying the delete. A missing folder counts as success.
        /// </summary>
        private static BesErrorID deleteFolder(ContentsDetailInfo.ContentsDriveDetail drive)
        {
            BesErrorID err = BesErrorID.ErrorSuccess;

            err = BesUtil.FWrapLoginDrive(new WrapperParam(drive),
                                        //去除掉装备的有path
                                        drive.fullPath.Replace(drive.path, ""),
                                        drive.account,
                                        drive.password,
                                        true,
                                        false);

            if (false == BesErrorUtl.IsSuccess(err))
            {
                return err;
            }

            if (Directory.Exists(drive.fullPath))
            {
                err = BesUtil.FWrapDeleteFolder(new WrapperParam(drive),
                                              drive.fullPath,
                                              drive.account,
                                              drive.password,
                                              true);

                if (false == BesErrorUtl.IsSuccess(err))
                {
                    return err;
                }
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Allocates a physical drive for the contents within the given archive drive and copies
        /// the files of the first Library drive entry whose copy succeeds into a new unique folder
        /// there. copiedPath returns the relative path, fullPath the absolute one, and dstDrive the
        /// allocated drive.
        /// </summary>
        protected BesErrorID CopyFileForArchive(ref ContentsDetailInfo detail,
                                            ref ITcpCom com,
                                            int driveID,
                                            DriveDetailInfo archiveDrive,
                                            out string copiedPath,
                                            out string fullPath,
                                            out PhysicalAllocateDrive dstDrive,
                                            out DBErrorInfo err)
        {
            copiedPath = string.Empty;
            fullPath = string.Empty;
            dstDrive = null;
            err = new DBErrorInfo();
            if (null == detail || null == com || null == detail.entity || null == detail.drive || null == detail.file)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // res starts as ErrorPathNoExists, so a contents with no Library drive entry returns
            // that code.
            BesErrorID res = BesErrorID.ErrorPathNoExists;
            if (null == archiveDrive)
            {
                BesOutputLog.OutputError("Archive drive is nothing on CopyFileArchive method");
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoDrive",
                    new object[] { ProcID.ContentsGotoArchive }),
                    false);
                return BesErrorID.ErrorPathNoExists;
            }
            LogicalAllocateDrive logicArchive = new LogicalAllocateDrive(archiveDrive);
            // The archive drive is wrapped as a logical drive, and the allocator picks the
            // physical drive that receives the copy.
            BesErrorID allocRes = BESContentsAllocator.getAvailableDriveToAllocate(detail, logicArchive, out dstDrive);
            if (!BesErrorUtl.IsSuccess(allocRes))
            {
                return allocRes;
            }

            // If the allocator picked a sub drive, the matching DriveDetailInfo replaces the local
            // archiveDrive reference. The caller's reference does not change.
            if (dstDrive.driveID != archiveDrive.driveID)
            {
                DriveDetailInfo physicalDrv = null;
                foreach (DriveDetailInfo subPhysicalDrv in archiveDrive.SubDrives)
                {
                    if (subPhysicalDrv.driveID == dstDrive.driveID)
                    {
                        physicalDrv = subPhysicalDrv;
                    }
                }

                if (null != physicalDrv)
                {
                    archiveDrive = physicalDrv;
                }
            }

            if (!BesErrorUtl.IsSuccess(allocRes))
            {
                return allocRes;
            }

            foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
            {
                if (DriveAttribute.Library == drive.attr)
                {
                    // The destination is the allocated drive's root joined with the source entry's
                    // relative path, made unique by FWrapCreateUniqFolderName.
                    fullPath = dstDrive.fullPath;
                    fullPath = Path.Combine(fullPath, drive.path);

                    res = BesUtil.FWrapCreateUniqFolderName(new WrapperParam(dstDrive),
                                                        fullPath,
                                                        dstDrive.account,
                                                        dstDrive.password,
                                                        out fullPath);
                    // An invalid account stops the search at once and returns that code. Other
                    // results go on to the copy.
                    if (BesErrorID.ErrorPathInvalidAccount == res)
                    {
                        BesOutputLog.OutputError("Invalid account info on CopyFileForArchive");
                        BesOutputLog.OutputBECEventLog(
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoDrive",
                            new object[] { ProcID.ContentsGotoArchive }),
                            false);
                        break;
                    }
                    else
                    {
                        BesUtil.ParsePath(fullPath, dstDrive.fullPath, out copiedPath);
                        // Files are copied, not moved (delete=false), with the fixed progress
                        // range 0 to 90.
                        res = FWrapCopyFolder(new WrapperParam(drive,dstDrive),
                                                drive.fullPath,
                                                drive.account,
                                                drive.password,
                                                ref fullPath,
                                                detail.file,
                                                false, //delete
                                                true, //overwrite
                                                com,
                                                0,
                                                90,
                                                out err);

                        // The first successful copy ends the loop. After a failure both paths are
                        // cleared and the next Library entry is tried.
                        if (BesErrorUtl.IsSuccess(res))
                        {
                            //复制成功，直接跳出
                            break;
                        }
                        else
                        {
                            //复制失败
                            copiedPath = string.Empty;
                            fullPath = string.Empty;
                        }
                    }
                }
            }

            if (!BesErrorUtl.IsSuccess(res))
            {
                archiveDrive = null;
            }
            return res;
        }

        /// <summary>
        /// Searches the Library drives of this system and returns the one whose driveID matches the
        /// argument. If several match, the last one wins. A failed search or an empty result gives
        /// ErrorPathNoExists, and so does the lack of a match.
        /// </summary>
        protected BesErrorID GetArchiveDriveInfo(int driveID, out DriveDetailInfo archiveDrive, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            archiveDrive = null;

            DriveSearchParam srcParam = new DriveSearchParam();
            DriveSearchResult srcResult;
            ISettingsManager sManager = CreateBaseInstance.CreateSettingsManager(true);
            try
            {
                srcParam.sysID = BesEnviroment.SystemID;
                srcParam.attribute = DriveAttribute.Library;

                if (!BesErrorUtl.IsSuccess(sManager.SearchDrive(srcParam, out srcResult, out err)) || null == srcResult || null == srcResult.info || 0 == srcResult.info.Count)
                {
                    BesOutputLog.OutputError("Archive drive is nothing on GetArchiveDriveInfo method");
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoDrive",
                        new object[] { ProcID.ContentsGotoArchive }),
                        false);
                    return BesErrorID.ErrorPathNoExists;
                }
            }
            finally
            {
                // The settings manager is disposed right after the search. srcResult stays usable
                // in the loop below because it was already filled by the out parameter.
                sManager.Dispose();
                sManager = null;
            }

            foreach (DriveDetailInfo info in srcResult.info)
            {
                if (info.driveID == driveID)
                {
                    archiveDrive = info;
                }
            }
            if (null == archiveDrive)
            {
                BesOutputLog.OutputError("Archive drive is nothing on CopyFileArchive method");
                BesOutputLog.OutputBECEventLog(
                    BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.NoDrive",
                    new object[] { ProcID.ContentsGotoArchive }),
                    false);
                return BesErrorID.ErrorPathNoExists;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Copies (with delete: moves) the listed files of a contents from srcFolder (logged in
        /// with account and password) to dstFolder on the drives of wparam, one file at a time,
        /// and tells the client the progress from stProgress to edProgress.
        /// </summary>
        private BesErrorID FWrapCopyFolder(WrapperParam wparam, string srcFolder, string account, string password,
            ref string dstFolder, List<ContentsDetailInfo.ContentsFilesDetail> files, bool delete, bool overwrite,
            ITcpCom com, int stProgress, int edProgress, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // One login to the source folder covers all files. A failed login returns at once with
            // ContentsNoExistFile in err.
            BesErrorID ret = BesUtil.FWrapLoginDrive(wparam, srcFolder, account, password, true, false);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                err.errID = DBErrorID.ContentsNoExistFile;
                return ret;
            }
            // stop is shared by reference with every FWrapCopyFile call, and status is reset for
            // each file.
            bool stop = false;
            // An empty file list copies nothing and returns success after the login.
            for (int i = 0; i < files.Count; ++i)
            {
                double status = 0;
                ret = BesUtil.FWrapCopyFile(wparam, Path.Combine(srcFolder, files[i].fileName), Path.Combine(dstFolder, files[i].fileName),
                    overwrite, delete, ref stop, ref status);
                // The first failed file ends the copy. Files copied before it stay in place.
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    err.errID = DBErrorID.ErrorInServer;
                    return ret;
                }
                // The multiplication comes before the integer division. Example: range 0 to 90
                // with 4 files reports 22, 45, 67 and 90.
                SendProgress(com, stProgress + (edProgress - stProgress) * (i + 1) / files.Count, true);
            }
            return BesErrorID.ErrorSuccess;
        }
    }                   
}
