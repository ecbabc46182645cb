/*
 * Runs an integrity check of stored content against its primary drive while an optional second
 * checker hashes another copy of the same files in the background, and reports combined progress
 * over the client's TCP connection. The parallel checker is started first and runs on its own; the
 * primary checker is then driven step by step on the calling thread, and the wait methods later
 * poll the parallel checker until it finishes. The primary checker's abort flag is the shared
 * cancel signal: when set, it is passed on to the parallel checker. finishVerify records each
 * drive's outcome and collects drives for MoveLibrary, which deletes every other copy and submits
 * a change request built by getMoveLibraryParam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System.IO;
using Lorvolin.PRIVATRA.ICV.FESDK;
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        #region IVerify メンバ
        
        #region private
        

        /// <summary>
        /// Checks AV3 content: hash info is read first, then each stream is checked until
        /// CheckNextStream returns ErrorSuccessNoNeed, then each meta file the same way, then the
        /// event. Whether the meta loop runs depends on IsSuccess accepting the value that ended
        /// the stream loop. An abort seen after any step returns ErrorSuccessCancel instead of the
        /// checker's result. Any other failure ends the loops and is returned as is.
        /// </summary>
        private BesErrorID parallelAv3Verify(ContentsKind cKind, IIntegrityChecker checker, IIntegrityChecker parallelChecker, ContentsDetailInfo.ContentsDriveDetail drive, ContentsDetailInfo.ContentsDriveDetail parallelDrive, List<string> streamFileList, List<string> metaFileList, string bookmarkFile, ITcpCom com, int cnt, int allcnt, int entityID)
        {
            // Reused for both drives. Each lambda runs at once inside ConvertAll/ToArray, so
            // arrays already built keep the parallel drive's paths after this is reassigned for
            // the primary drive.
            string drivePath;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            try
            {
                if (parallelChecker != null)
                {
                    // Azure drives are mapped to a local path using the client's remote address.
                    // RemotePoint must be an IPEndPoint or the cast throws.
                    if (parallelDrive.protocol == Protocol.MicrosoftAzureHttps)
                    {
                        MSAzGetLocalPath(entityID, parallelDrive.fullPath, ((System.Net.IPEndPoint)com.RemotePoint).Address, out drivePath);
                    }
                    else
                    {
                        drivePath = parallelDrive.fullPath;
                    }

                    // Background hashing is started before SetInfo and StartAsyncCheck, so the
                    // parallel checker is already reading its files while the primary check below
                    // runs.
                    parallelChecker.StartAsyncHashCreate(cKind, streamFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray());
                    parallelChecker.SetInfo(
                        cKind,
                        streamFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray(),
                        metaFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray(),
                        string.IsNullOrEmpty(bookmarkFile) ? null : Path.Combine(drivePath, bookmarkFile)
                    );
                    parallelChecker.StartAsyncCheck();
                }
                if (drive.protocol == Protocol.MicrosoftAzureHttps)
                {
                    MSAzGetLocalPath(entityID, drive.fullPath, ((System.Net.IPEndPoint)com.RemotePoint).Address, out drivePath);
                }
                else
                {
                    drivePath = drive.fullPath;
                }

                checker.SetInfo(
                    cKind,
                    streamFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray(),
                    metaFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray(),
                    string.IsNullOrEmpty(bookmarkFile) ? null : Path.Combine(drivePath, bookmarkFile)
                );

                // read hash of XAD file.
                ret = checker.ReadHashInfo();
                // Returning here still runs the finally block, which resets the primary checker
                // and aborts the parallel one.
                if (checker.IsAbortAsyncHashCreate()) return BesErrorID.ErrorSuccessCancel;

                while (BesErrorUtl.IsSuccess(ret))
                {
                    if (BesErrorID.ErrorSuccessNoNeed == (ret = checker.CheckNextStream())) break;

                    if (checker.IsAbortAsyncHashCreate()) return BesErrorID.ErrorSuccessCancel;

                    // Progress is scaled to at most 80 percent. For example, cnt=1, allcnt=3,
                    // primary 40 and parallel 20 gives (100+40+20)/3*0.8 ≈ 42.67, sent as 42.
                    SendProgress(com, (int)((double)(100 * cnt + checker.GetProgress() + (parallelChecker == null ? 0 : parallelChecker.GetProgress())) / allcnt * 0.8), true);
                }

                while (BesErrorUtl.IsSuccess(ret))
                {
                    if (BesErrorID.ErrorSuccessNoNeed == (ret = checker.CheckNextMeta())) break;

                    if (checker.IsAbortAsyncHashCreate()) return BesErrorID.ErrorSuccessCancel;

                    SendProgress(com, (int)((double)(100 * cnt + checker.GetProgress() + (parallelChecker == null ? 0 : parallelChecker.GetProgress())) / allcnt * 0.8), true);
                }

                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = checker.CheckEvent();
                    if (checker.IsAbortAsyncHashCreate()) return BesErrorID.ErrorSuccessCancel;

                    SendProgress(com, (int)((double)(100 * cnt + checker.GetProgress() + (parallelChecker == null ? 0 : parallelChecker.GetProgress())) / allcnt * 0.8), true);
                }

                return ret;
            }
            finally
            {
                // Runs on every exit, including cancel returns and exceptions. The parallel
                // checker is only aborted here when the primary one was aborted; otherwise it
                // keeps running and is collected by waitParallelDrive.
                checker.ResetHashCreator();
                if (checker.IsAbortAsyncHashCreate() && parallelChecker != null)
                {
                    parallelChecker.AbortAsyncHashCreate();
                }
            }
        }
        
        /// <summary>
        /// Non-AV version of parallelAv3Verify with the same order of steps. There is no content
        /// kind, meta list or event check, and isFixedSecurity is passed through to both checkers.
        /// After ReadHashInfoNonAV, only the stream loop runs.
        /// </summary>
        private BesErrorID parallelNonAVVerify(IIntegrityChecker checker, IIntegrityChecker parallelChecker, ContentsDetailInfo.ContentsDriveDetail drive, ContentsDetailInfo.ContentsDriveDetail parallelDrive, List<string> streamFileList, List<string> metaFileList, string bookmarkFile, ITcpCom com, int cnt, int allcnt, bool isFixedSecurity, int entityID)
        {
            string drivePath;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            try
            {
                if (parallelChecker != null)
                {
                    if (parallelDrive.protocol == Protocol.MicrosoftAzureHttps)
                    {
                        MSAzGetLocalPath(entityID, parallelDrive.fullPath, ((System.Net.IPEndPoint)com.RemotePoint).Address, out drivePath);
                    }
                    else
                    {
                        drivePath = parallelDrive.fullPath;
                    }

                    // As in the AV3 path, hashing starts before the checker is given its file list
                    // and before its asynchronous check is started.
                    parallelChecker.StartAsyncNonAVHashCreate(streamFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray());
                    parallelChecker.SetInfoNonAV(
                        streamFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray(),
                        string.IsNullOrEmpty(bookmarkFile) ? null : Path.Combine(drivePath, bookmarkFile),
                        isFixedSecurity
                    );
                    parallelChecker.StartAsyncCheckNonAV();
                }

                if (drive.protocol == Protocol.MicrosoftAzureHttps)
                {
                    MSAzGetLocalPath(entityID, drive.fullPath, ((System.Net.IPEndPoint)com.RemotePoint).Address, out drivePath);
                }
                else
                {
                    drivePath = drive.fullPath;
                }

                checker.SetInfoNonAV(
                    streamFileList.ConvertAll<string>(item => Path.Combine(drivePath, item)).ToArray(),
                    string.IsNullOrEmpty(bookmarkFile) ? null : Path.Combine(drivePath, bookmarkFile),
                    isFixedSecurity
                );

                // read hash of XAD file.
                ret = checker.ReadHashInfoNonAV();
                // An abort here skips the stream loop. The finally block still resets the primary
                // checker.
                if (checker.IsAbortAsyncHashCreate()) return BesErrorID.ErrorSuccessCancel;

                while (BesErrorUtl.IsSuccess(ret))
                {
                    if (BesErrorID.ErrorSuccessNoNeed == (ret = checker.CheckNonAVNextStream())) break;

                    if (checker.IsAbortAsyncHashCreate()) return BesErrorID.ErrorSuccessCancel;

                    SendProgress(com, (int)((double)(100 * cnt + checker.GetProgressNonAV() + (parallelChecker == null ? 0 : parallelChecker.GetProgressNonAV())) / allcnt * 0.8), true);
                }

                // Holds ErrorSuccessNoNeed when every stream was checked, or the first failing
                // code otherwise.
                return ret;
            }
            finally
            {
                checker.ResetHashCreator();
                if (checker.IsAbortAsyncHashCreate() && parallelChecker != null)
                {
                    parallelChecker.AbortAsyncHashCreate();
                }
            }
        }

        /// <summary>
        /// Blocks until the parallel AV check completes, polling every 100 ms. It checks the
        /// primary checker's abort flag on each poll, so a cancel on the primary also stops the
        /// parallel work. parallelChecker must be non-null. Progress here counts only the parallel
        /// checker's share.
        /// </summary>
        private BesErrorID waitParallelDrive(IIntegrityChecker checker, IIntegrityChecker parallelChecker, ITcpCom com, int cnt, int allcnt)
        {
            int i = 0;
            while (!parallelChecker.IsComplete())
            {
                if (checker.IsAbortAsyncHashCreate())
                {
                    parallelChecker.AbortAsyncHashCreate();
                    return BesErrorID.ErrorSuccessCancel;
                }

                System.Threading.Thread.Sleep(100);

                // The counter reaches 51 before progress is sent, so an update goes out about
                // every 5.1 seconds of waiting.
                if (50 < ++i)
                {
                    SendProgress(com, (int)((double)(100 * cnt + parallelChecker.GetProgress()) / allcnt * 0.8), true);
                    i = 0;
                }
            }
            // Reads Result from the concrete IntegrityChecker. Any other IIntegrityChecker
            // implementation makes this cast throw.
            return ((IntegrityChecker)parallelChecker).Result;
        }

        /// <summary>
        /// Same polling loop as waitParallelDrive, but it uses the non-AV completion flag, progress
        /// value and result.
        /// </summary>
        private BesErrorID waitParallelDriveNonAV(IIntegrityChecker checker, IIntegrityChecker parallelChecker, ITcpCom com, int cnt, int allcnt)
        {
            int i = 0;
            while (!parallelChecker.IsCompleteNonAV())
            {
                if (checker.IsAbortAsyncHashCreate())
                {
                    parallelChecker.AbortAsyncHashCreate();
                    return BesErrorID.ErrorSuccessCancel;
                }

                System.Threading.Thread.Sleep(100);

                if (50 < ++i)
                {
                    SendProgress(com, (int)((double)(100 * cnt + parallelChecker.GetProgressNonAV()) / allcnt * 0.8), true);
                    i = 0;
                }
            }
            return ((IntegrityChecker)parallelChecker).ResultNonAV;
        }
        #endregion


        /// <summary>
        /// Applies one drive's result. A drive is queued in moveDriveList only when the result
        /// contradicts the stored status: an integrity mismatch on content not yet marked
        /// IntegrityError, or a success on content that is marked IntegrityError. A success leaves
        /// ret and err untouched, so across several drives ret ends up holding the last failure.
        /// The log is written in every case.
        /// </summary>
        private void finishVerify(ContentsDetailInfo detail, ContentsDetailInfo.ContentsDriveDetail drive, IIntegrityChecker checker, int userID, BesErrorID result, ref BesErrorID ret, ref DBErrorInfo err, ref List<ContentsDetailInfo.ContentsDriveDetail> moveDriveList)
        {
            if (result == BesErrorID.ErrorContentsIntegrityCheck && ContentsStatus.IntegrityError != detail.entity.status ||
                BesErrorUtl.IsSuccess(result) && ContentsStatus.IntegrityError == detail.entity.status)
            {
                moveDriveList.Add(drive);
            }

            if (!BesErrorUtl.IsSuccess(result))
            {
                ret = result;

                // An integrity mismatch is reported as a video verify error. Any other failure
                // counts as a processing error.
                err.errID = result == BesErrorID.ErrorContentsIntegrityCheck ? DBErrorID.VideoVerifyErr : DBErrorID.ContentsVerifyProcessErr;
            }

            outputVerifyLog(detail, drive, (IntegrityChecker)checker, userID, result);
        }

        /// <summary>
        /// succ is "1" only on success. integrity is true when the check actually finished, whether
        /// the data matched or not. It is false only when verification itself could not be carried
        /// out.
        /// </summary>
        private static void outputVerifyLog(ContentsDetailInfo detail, ContentsDetailInfo.ContentsDriveDetail drive, IntegrityChecker checker, int procUserID, BesErrorID result)
        {
            var succ = BesErrorUtl.IsSuccess(result) ? "1" : "0";
            var integrity = BesErrorUtl.IsSuccess(result) || result == BesErrorID.ErrorContentsIntegrityCheck;

            // WCAM content writes only its own result record and no event-log entry.
            if (ContentsKind.WCAMContents == detail.entity.kind)
            {
                BesOutputLog.OutputWcamVerifyResult(procUserID, detail.entityID, drive.fullPath, detail.entity.title, succ, integrity, null);
            }
            else
            {
                string fileName = string.Empty;
                if (ContentsKind.AVContents == detail.entity.kind)
                {
                    BesOutputLog.OutputVerifyResult(procUserID, detail.entityID, drive.fullPath, succ, integrity, null);
                    // AV content names its stream file in the event log. AV3 and fixed-security
                    // content use the title instead. ElseContents keeps the empty name, so
                    // Path.Combine yields just the drive path.
                    fileName = checker.StreamFile;
                }
                else if (detail.entity.kind.IsAv3EventContents())
                {
                    BesOutputLog.OutputAV3VerifyResult(procUserID, detail.entityID, drive.fullPath, checker, succ, integrity, null);
                    fileName = detail.entity.title ?? string.Empty;
                }
                else if (ContentsKind.ElseContents == detail.entity.kind)
                {
                    BesOutputLog.OutputNonAVVerifyResult(procUserID, detail.entityID, drive.fullPath, checker, succ, integrity, null);
                }
                else if (ContentsKind.FixedSecurityContents == detail.entity.kind)
                {
                    BesOutputLog.OutputNonAVVerifyResult(procUserID, detail.entityID, drive.fullPath, checker, succ, integrity, null);
                    fileName = detail.entity.title ?? string.Empty;
                }


                // For a completed check, the message depends on whether an invalid file was found.
                // The event is flagged as a success only when result is a success code.
                if (integrity)
                {
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringFormat(result == BesErrorID.ErrorContentsIntegrityCheck ? "<RES>BESExtendServerClass.ForBEC.FindInvalidVideo" : "<RES>BESExtendServerClass.ForBEC.ValidVideoFile",
                        Path.Combine(drive.fullPath, fileName),result),
                        BesErrorUtl.IsSuccess(result));
                }
                else
                {
                    BesOutputLog.OutputBECEventLog(
                        BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotProcessVerify", Path.Combine(drive.fullPath, fileName), result),false);
                }
            }
        }

        /// <summary>
        /// Makes moveDrive the only copy of the content. It deletes the folders of the other
        /// drives, then submits the drive and file changes, then registers the content for XML data
        /// addition. Returns ErrorGenericParam without sending progress when moveDrive is null or
        /// not one of detail.drive. Exceptions are logged and turned into ErrorGenericElse.
        /// </summary>
        private BesErrorID MoveLibrary(IContentsManager vManager, ContentsDetailInfo detail, ContentsDetailInfo.ContentsDriveDetail moveDrive, string newUniqueIDForAV, ITcpCom com, int stProgress, int edProgress)
        {

            if (moveDrive == null || !detail.drive.Contains(moveDrive))
            {
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret;
            try
            {
                foreach (ContentsDetailInfo.ContentsDriveDetail dri in detail.drive)
                {
                    // A different drive entry that points at the same folder is skipped, so the
                    // kept data is not deleted through another entry.
                    if (moveDrive != dri && dri.fullPath != moveDrive.fullPath)
                    {
                        // The deletion result is discarded. A failed delete does not stop the
                        // database change below.
                        BesErrorUtl.IsSuccess(deleteFolder(dri));
                    }
                }
                DBErrorInfo err;
                ContentsChangeInfo cinfo = getMoveLibraryParam(detail, moveDrive, newUniqueIDForAV);

                ret = vManager.ChangeInfo(cinfo, out err);

                // The folders have already been deleted at this point, so a failed ChangeInfo
                // leaves the database still listing drives whose data is gone.
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Can not delete drive on MoveLibrary");
                    return ret;
                }

                DBContentsManager.RegistProcToAddXMLData(detail.sysID, detail.entityID, -1);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", ProcID.VideoVerify), ex.Message),false);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                // Runs on success, on failure and on exception, but not on the parameter-check
                // return above the try.
                SendProgress(com, 100, false);
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Builds the change request for MoveLibrary. Status is set to UploadIntChk. moveDrive
        /// stays valid and every other drive is marked for deletion. Some file keys are replaced
        /// with new ones. For AV3 content the note is refreshed, and for WCAM content the title is
        /// refreshed. Files not matched below get no entry in the request.
        /// </summary>
        private static ContentsChangeInfo getMoveLibraryParam(ContentsDetailInfo detail, ContentsDetailInfo.ContentsDriveDetail moveDrive, string newUniqueIDForAV)
        {
            ContentsChangeInfo cinfo = new ContentsChangeInfo();
            cinfo.reqInfo.entityID = detail.entityID;
            cinfo.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
            cinfo.entity.optInfo.status = ContentsStatus.UploadIntChk;
            cinfo.drive = new List<ContentsChangeInfo.ContentsDriveChangeInfo>();
            foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
            {
                ContentsChangeInfo.ContentsDriveChangeInfo dinfo = new ContentsChangeInfo.ContentsDriveChangeInfo();
                dinfo.reqInfo.pathNo = drive.pathNo;
                dinfo.optInfo.contentsID = drive.contentsID;
                // Matched by reference, so only the exact entry passed to MoveLibrary is kept.
                if (moveDrive == drive)
                {
                    dinfo.optInfo.invalid = false;
                }
                else
                {
                    dinfo.reqInfo.delete = true;
                }
                cinfo.drive.Add(dinfo);
            }

            if (null != detail.mp4drive)
            {
                foreach (ContentsDetailInfo.ContentsDriveDetail mp4drive in detail.mp4drive)
                {
                    ContentsChangeInfo.ContentsDriveChangeInfo dinfo = new ContentsChangeInfo.ContentsDriveChangeInfo();
                    dinfo.reqInfo.pathNo = mp4drive.pathNo;
                    dinfo.optInfo.contentsID = mp4drive.contentsID;
                    // MP4 drives are separate entries, so they are matched by driveID rather than
                    // by reference. moveDrive is non-null here because MoveLibrary checks it
                    // first.
                    if (moveDrive.driveID == mp4drive.driveID)
                    {
                        dinfo.optInfo.invalid = false;
                    }
                    else
                    {
                        dinfo.reqInfo.delete = true;
                    }
                    cinfo.drive.Add(dinfo);
                }
            }

            cinfo.file = new List<ContentsChangeInfo.ContentsFileChangeInfo>();
            foreach (ContentsDetailInfo.ContentsFilesDetail files in detail.file)
            {
                if (ContentsKind.AVContents == detail.entity.kind && ContentsFileKind.AvFile == files.kind)
                {
                    ContentsChangeInfo.ContentsFileChangeInfo finfo = new ContentsChangeInfo.ContentsFileChangeInfo();
                    finfo.reqInfo.no = files.no;
                    finfo.optIndo.key = newUniqueIDForAV;
                    cinfo.file.Add(finfo);
                }
                else if (detail.entity.kind.IsAv3EventContents() && detail.file.IndexOf(files) == 0)
                {
                    ContentsChangeInfo.ContentsFileChangeInfo finfo = new ContentsChangeInfo.ContentsFileChangeInfo();
                    finfo.reqInfo.no = files.no;
                    // A missing compressed size counts as 0 in the key.
                    finfo.optIndo.key = EventUtility.GetEventUniqueID(detail.file.ConvertAll<string>(item => item.fileName).ToArray(), detail.file.ConvertAll<long>(item => item.compSize.GetValueOrDefault()).ToArray());
                    cinfo.file.Add(finfo);
                }
                else
                {
                    // スローサムネイルのInitFilesのような（）付きのkeyが保存されていれば、今回の検証時に新しいkeyに差し替えた
                    // ほうがいい。
                    if (!string.IsNullOrEmpty(files.key) && files.key.StartsWith("(") && files.key.EndsWith(")"))
                    {
                        ContentsChangeInfo.ContentsFileChangeInfo finfo = new ContentsChangeInfo.ContentsFileChangeInfo();
                        finfo.reqInfo.no = files.no;
                        // Strips the surrounding parentheses, e.g. "(abc)" becomes "abc".
                        finfo.optIndo.key = files.key.Substring(1, files.key.Length - 2);
                        cinfo.file.Add(finfo);
                    }
                }
            }
            //entityのkey1もInitFilesの場合同様に（ ）付きな物は（）を消して新しいkeyに差し替えたほうが良い。
            if (!string.IsNullOrEmpty(detail.entity.key1) && detail.entity.key1.StartsWith("(") && detail.entity.key1.EndsWith(")"))
            {
                // The entity's key1 gets the same parenthesis stripping as the file keys.
                cinfo.entity.optInfo.key1 = detail.entity.key1.Substring(1, detail.entity.key1.Length - 2);
            }
            
            // MoveLibraryしたタイミングで新しいタイトルを追加する
            if (detail.entity.kind.IsAv3EventContents())
            {
                // AV3 content gets a new note and WCAM content gets a new title, both derived from
                // all file names. Other kinds keep their existing note and title.
                cinfo.entity.optInfo.note = DBContentsManager.GetAv3Title(detail.file.ConvertAll<string>(item => item.fileName).ToArray());
            }
            else if (ContentsKind.WCAMContents == detail.entity.kind)
            {
                cinfo.entity.optInfo.title = DBContentsManager.GetWcamTitle(detail.file.ConvertAll<string>(item => item.fileName).ToArray());
            }
            
            return cinfo;
        }
        #endregion

    }
}
