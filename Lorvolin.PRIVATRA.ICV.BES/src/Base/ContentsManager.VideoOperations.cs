/*
 * Implements the content operations of ContentsManager: MP4 search, case-file merge, meta-file
 * upload, download, verification, locking, archiving, and parameter and information queries. Each
 * public wrapper follows the same pattern. It sets its out values to defaults, then, under a lock
 * on procExe, either returns ErrorGenericBusy because SyncFlag is already set or sets the flag
 * itself, so only one operation runs at a time on an instance. It then fills a
 * BaseManager.ProcInfo with a ProcID and the request object and passes it by ref to a worker
 * method, whose proc.retData becomes the caller's result. Worker failures are turned into
 * exceptions, caught, logged and folded into a DBErrorInfo and a method-specific BesErrorID, and
 * EndServer runs in a finally block once the try is entered.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    // class ContentsManager
    internal partial class ContentsManager : BaseManager, IContentsManager
    {
        // Interface IContentsManager
        #region Method
        //***********************************
        // Name     :SearchMP4List
        // Function : Search MP4 contents
        // Argument :param - param Object
        // Argument :result - result Object
        // Argument :err - Error information
        // Return   :Output result
        //***********************************
        public BesErrorID SearchMP4List(ContentsMP4SearchParam param, out ContentsMP4SearchResult result, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();
            // Both out values are assigned before any early return. The busy and invalid-parameter
            // paths therefore still hand the caller an empty result and an error object rather
            // than unassigned outputs.
            result = new ContentsMP4SearchResult();

            // This runs before the busy lock and outside the try block. Anything it raises goes
            // straight to the caller: SyncFlag is not set, and EndServer is not called.
            ThrowDisposeExcept();

            // Locking procExe makes reading SyncFlag and setting it one atomic step. Two threads
            // calling any of these wrappers on the same instance cannot both get through; the
            // second sees true and receives ErrorGenericBusy.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    // Returning here leaves SyncFlag set to true, because the flag belongs to the
                    // operation that is already running.
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (param == null)
            {
                // InvalidParam is recorded in err so the caller can see the cause, even though no
                // worker ran.
                err.errID = DBErrorID.InvalidParam;
                // This early return comes before the try, so the finally block with EndServer
                // never runs. Clearing SyncFlag by hand here is what stops every later call from
                // seeing the manager as busy.
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            // Created before the try so the catch block can still read proc.err if ProcInit, the
            // worker or the result cast throws.
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                // ProcInit sits inside the try. If it throws, the exception is caught, reported as
                // ErrorContentsSearch, and EndServer still runs.
                ProcInit();

                proc.proc = ProcID.ContentsMP4Search;
                proc.obj = param;

                // The worker returns its status as the result. This method then reads the search
                // result from proc.retData on success, or error details from proc.err on failure;
                // passing proc by ref is what carries those fields back.
                ret = SearchMP4Entity(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    // A failure code is turned into an exception so every failure goes through the
                    // one catch block. ret already holds the worker's code, and the catch keeps
                    // it.
                    throw new Exception("Search entity error");
                }

                // The cast runs only after success. If retData is of another type, the cast throws
                // while ret is still ErrorSuccess, so the catch reports ErrorContentsSearch.
                result = (ContentsMP4SearchResult)proc.retData;
            }
            catch (Exception ex)
            {
                // The fresh DBErrorInfo made at the start is replaced by the worker's error
                // object. Its text is filled from the exception message only when the worker left
                // it empty.
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                // ret is still ErrorSuccess only when the exception did not come from a failure
                // code: for example ProcInit throwing, the worker throwing, or the cast failing.
                // Such cases become ErrorContentsSearch, while a worker that returned a failure
                // code keeps its own code.
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = BesErrorID.ErrorContentsSearch;
                }
            }
            finally
            {
                // Reached after success and after every caught failure once the parameter check
                // has passed. The busy and null-parameter returns never get here.
                EndServer();
            }

            return ret;
        }
        //***********************************
        // Name     :MergeCaseFile
        // Function : Merge caseFile
        // Argument :param - param Object
        // Argument :err - Error infomation
        // Return   :Retrun a status that describers whether this procedure is success or not
        //***********************************
        public BesErrorID MergeCaseFile(ContentsGetLocked param, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // No parameter check comes before this, so param goes to the worker in proc.obj
            // exactly as given, including null.
            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                proc.proc = ProcID.ContentsMergeCaseFile;
                proc.obj = param;

                // This resolves to the MergeCaseFile overload that takes a ref ProcInfo, not back
                // to this public method. Only the status is used; nothing is read from
                // proc.retData.
                ret = MergeCaseFile(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Merge CaseFile error");
                }

            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // A failure not carried in ret is reported as ErrorContentsAddItem, not as a
                    // merge-specific code.
                    ret = BesErrorID.ErrorContentsAddItem;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        //***********************************
        // Name        : UpdateMetaFile
        // Function    : Upload attach file for Metafile use.
        // Parameter   : metaInfo      - upload and merge file for meta file.
        //               sending       - progress hundling.
        //               err           - Error information
        // Return      : BesErrorID
        //***********************************
        public BesErrorID UpdateMetaFile(ContentsUpdateMetaFile metaInfo, ManagerSendingProgressHandler sending, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (metaInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // UploadAttachFile does the work for the ContentsUPMeta request, with metaInfo
                // carried in proc.obj. Only the status comes back to the caller.
                proc.proc = ProcID.ContentsUPMeta;
                proc.obj = metaInfo;

                ret = UploadAttachFile(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Upload attachfile error");
                }

            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // A failure outside ret becomes ErrorContentsUpAttach.
                    ret = BesErrorID.ErrorContentsUpAttach;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        //***********************************
        // Name        : DownloadFile
        // Function    : Download a contents file
        //                  to the local save path (see ContentsDownLoadFile for detail)
        // Parameter   : dlInfo        - download file.
        //               receiving     - progress handling.
        //               err           - Error information
        // Return      : BesErrorID
        //***********************************
        public BesErrorID DownloadFile(ContentsDownLoadFile dlInfo, ManagerReceivingProgressHandler receiving, out DBErrorInfo err)
        {
            // Receives the local path from the fuller overload and then discards it. Callers of
            // this form get only the status code and err.
            String besLocalPathforAzure;
            return DownloadFile(dlInfo, receiving, out err, out besLocalPathforAzure);
        }
        public BesErrorID DownloadFile(ContentsDownLoadFile dlInfo, ManagerReceivingProgressHandler receiving, out DBErrorInfo err, out String besLocalPathforAzure)
        {
            // Initialize
            err = new DBErrorInfo();

            // Set to null before the busy and parameter checks, so any early return or failure
            // leaves it null. It is assigned only after the worker reports success and the cast
            // succeeds.
            besLocalPathforAzure = null;
            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (dlInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // The receiving handler goes into the instance field recvingHdl rather than being
                // passed as an argument. The SyncFlag guard keeps any other wrapper on this
                // instance from running while it is in use.
                recvingHdl = receiving;
                proc.proc = ProcID.ContentsDLFile;
                proc.obj = dlInfo;
                // Sets the Timeout member to 3,600,000 milliseconds, which is one hour, before the
                // download starts. This method does not restore the previous value afterwards.
                Timeout = 3600000;

                // saveFilePath is passed as its own argument, while the whole dlInfo object also
                // travels in proc.obj.
                ret = DownloadFile(ref proc, dlInfo.saveFilePath);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Download file error");
                }
                // retData is cast to string. A null value gives a null path, and any other type
                // makes the cast throw, which the catch turns into ErrorContentsDLFile even though
                // the worker reported success.
                besLocalPathforAzure = (string)proc.retData;
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // ErrorContentsDLFile is used only when ret was still ErrorSuccess at the time
                    // of the exception.
                    ret = BesErrorID.ErrorContentsDLFile;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }

        //***********************************
        // Name     : Verify
        // Function : Start Verify
        // Argument : VideoVerify videoVerify - Video Verify Data
        // Argument : ManagerWorkingProgressHandler working - Working Callback Handler
        // Argument : DBErrorInfo err - Error Information
        // Return   : BesErrorID - Process result
        //***********************************
        public BesErrorID Verify(VideoVerify videoVerify, ManagerWorkingProgressHandler working, out DBErrorInfo err)
        {
            // The three-argument form fixes the verification timeout at 3,600,000 milliseconds,
            // which is one hour, and delegates to the overload below.
            return Verify(videoVerify, working, 3600000, out err);
        }
        public BesErrorID Verify(VideoVerify videoVerify, ManagerWorkingProgressHandler working, int verifyTimeoutMilliseconds, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock(procExe)
            {
                // Same busy guard as the other wrappers, so a verification cannot start while a
                // download, archive or any other operation holds SyncFlag.
                if(procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (videoVerify == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);
            
            try
            {
                // process initial setting
                ProcInit();

                // save VideoverifyData for communication
                workingHdl = working;
                // Unlike DownloadFile, the timeout is not stored in the Timeout member; it is
                // passed directly to the ref Verify worker along with proc.
                proc.proc = ProcID.VideoVerify;
                proc.obj = videoVerify;

                // execute processing
                ret = Verify(ref proc, verifyTimeoutMilliseconds);

                // Check : Result of processing
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Verify contents error");
                }
            }
            catch(Exception ex)
            {
                // set error code to error structure variable respond to caller
                err = proc.err;

                // output error log
                BesOutputLog.OutputError(ex.Message);
                if(String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if(BesErrorUtl.IsSuccess(ret))
                {
                    // A failure outside ret is reported with the general ErrorContents code.
                    ret = BesErrorID.ErrorContents;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        //***********************************
        // Name     :LockContents
        // Function : Lock video
        // Argument :contLock - Lock Object
        // Argument :lockID - Lock Id
        // Argument :err - Error information
        // Return   :Process result
        //***********************************
        public BesErrorID LockContents(ContentsLock contLock, out long lockID, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();
            // lockID starts at 0, so a busy, invalid or failed call returns 0. It takes the
            // worker's value only after success.
            lockID = 0;

            // No ThrowDisposeExcept call comes before this lock; the method goes straight to the
            // busy check.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (contLock == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                proc.proc = ProcID.ContentsLock;
                proc.obj = contLock;

                // The ref LockContents overload does the locking; the new lock identifier comes
                // back in proc.retData.
                ret = LockContents(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Lock video error");
                }
                // retData must hold a boxed long for this unboxing cast. A boxed int, for example,
                // throws InvalidCastException; the catch then returns ErrorContentsLockError and
                // lockID stays 0.
                lockID = (long)proc.retData;
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = BesErrorID.ErrorContentsLockError;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        //***********************************
        // Name     :UnlockContents
        // Function : Unlock video
        // Argument :contUnlock - Unlock Object
        // Argument :err - Error information
        // Return   :Process result
        //***********************************
        public BesErrorID UnlockContents(ContentsUnlock contUnlock, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();

            // Like LockContents, this skips ThrowDisposeExcept and starts with the busy check.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (contUnlock == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                proc.proc = ProcID.ContentsUnlock;
                proc.obj = contUnlock;

                // Only the status is used; nothing is read from proc.retData.
                ret = UnlockContents(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Unlock video error");
                }
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // Failures outside ret from lock, unlock and get-locked all share
                    // ErrorContentsLockError.
                    ret = BesErrorID.ErrorContentsLockError;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        /// <summary>
        /// Queries locked contents. It has no ThrowDisposeExcept call, uses the same busy guard and
        /// null check as the other wrappers, and returns the LockedContentsResult that the ref
        /// GetLockedContents worker leaves in proc.retData.
        /// </summary>
        public BesErrorID GetLockedContents(ContentsGetLocked contLocked, out LockedContentsResult result, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();
            // Starts as an empty object so early returns and failures still yield a non-null
            // result.
            result = new LockedContentsResult();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (contLocked == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                proc.proc = ProcID.ContentsGetLocked;
                proc.obj = contLocked;

                ret = GetLockedContents(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Unlock video error");
                }
                // If this cast throws, result keeps the empty LockedContentsResult from the start,
                // and the catch maps the failure to ErrorContentsLockError.
                result = (LockedContentsResult)proc.retData;
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = BesErrorID.ErrorContentsLockError;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        //***********************************
        // Name     :Movetoarchive
        // Function : Move contents to Archive
        // Argument :contAcv - Archive Object
        // Argument :working - Working Callback Handler
        // Argument :err - Error information
        // Return   :Process result
        //***********************************
        public BesErrorID MovetoArchive(ContentsArchive contAcv, ManagerWorkingProgressHandler working, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (contAcv == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // workingHdl is the same field that Verify and RestorefromArchive set, so the
                // handler given here replaces whatever an earlier call left in it.
                workingHdl = working;
                proc.proc = ProcID.ContentsGotoArchive;
                proc.obj = contAcv;

                // GotoArchiveContents does the move for the ContentsGotoArchive request; only its
                // status is returned.
                ret = GotoArchiveContents(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("An error occurred when go to archive the contents.");
                }
            }
            catch (Exception ex)
            {
                err = proc.err;                    
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // A failure outside ret becomes ErrorContentsArchive.
                    ret = BesErrorID.ErrorContentsArchive;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        //***********************************
        // Name     :RestorefromArchive
        // Function : Restore from archive
        // Argument :contRst - Archive Object
        // Argument :working - Working Callback Handler
        // Argument :err - Error information
        // Return   :Process result
        //***********************************
        public BesErrorID RestorefromArchive(ContentsArchive contRst, ManagerWorkingProgressHandler working, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // No null check comes before this, so contRst reaches RestoreArchive through proc.obj
            // exactly as given.
            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // The working handler is stored in the shared workingHdl field before the worker
                // runs.
                workingHdl = working;
                proc.proc = ProcID.ContentsRestoreArchive;
                proc.obj = contRst;

                ret = RestoreArchive(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("An error occurred when restore the contents from archive");
                }
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // A failure outside ret becomes ErrorContentsRestore.
                    ret = BesErrorID.ErrorContentsRestore;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        //***********************************
        // Name     :GetParameter
        // Function : Get parameter
        // Argument :param - Info Object
        // Argument :result - Parameter Object
        // Argument :err - Error information
        // Return   :Process result
        //***********************************
        public BesErrorID GetParameter(ContentsGetParam param, out ContentsGetParamResult result, out DBErrorInfo err)
        {
            // Initialize
            result = new ContentsGetParamResult();
            // result is assigned before err here; both are set before the busy check, so every
            // return path has them.
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if ((param == null) || (param.reqInfo == null))
            {
                // InvalidParam is returned both when param is null and when param.reqInfo is null.
                // The left test is checked first, so reqInfo is never read from a null param.
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                proc.proc = ProcID.ContentsGetParameter;
                proc.obj = param;

                // The ref GetParameter overload runs the ContentsGetParameter request; its result
                // object comes back in proc.retData.
                ret = GetParameter(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("An error occurred during the parameter getting.");
                }

                // Cast only after success. A failing cast leaves result as the empty
                // ContentsGetParamResult and yields ErrorContentsGetParam.
                result = (ContentsGetParamResult)proc.retData;
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = BesErrorID.ErrorContentsGetParam;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        //***********************************
        //!Name     :ReconstructParameter
        //!Function  :reconstruct parameter
        //!Argument :param - Info  Object
        //!Argument :err - error information
        //!Return   :Process result
        //***********************************
        public BesErrorID ReconstructParameter(ContentsGetParam param, out DBErrorInfo err)
        {
            // Initialize
            err = new DBErrorInfo();

            // No ThrowDisposeExcept call comes before this lock in this wrapper.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // Uses ContentsGetParam, the same request type as GetParameter, but with
                // ProcID.ContentsParameterReconstruct and with no result object returned.
                proc.proc = ProcID.ContentsParameterReconstruct;
                proc.obj = param;

                ret = ReconstructParameter(ref proc);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Reconstruct parameter error");
                }
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // A failure outside ret becomes the generic ErrorGenericElse code.
                    ret = BesErrorID.ErrorGenericElse;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        #region getPblishRuleInfo
        //***********************************
        //Name     :GetPublishRuleInformation
        //Function : Get publishrule information
        //Argument :ruleList - Publish Rule Information List
        //Argument :err - Error information
        //Return   :Process result
        //***********************************
        public BesErrorID GetPublishRuleInformation(out List<ContentsPublishRuleInfoDetail> ruleList, out DBErrorInfo err)
        {
            // Starts as an empty list so the busy return and any failure still give the caller a
            // non-null list.
            ruleList = new List<ContentsPublishRuleInfoDetail>();

            // Initialize
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // This method takes no request object. proc.obj keeps whatever ProcInfo(0) gives it,
            // and only the ProcID names the request.
            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                proc.proc = ProcID.ContentsGetPublishRuleInfo;

                ret = GetPublishRuleInfomation(ref proc);
                // ruleListに結果を突っ込んで、結果も詰めて返す
                if (proc.retData != null)
                {
                    // The list is taken from retData before the status is checked. If a failing
                    // worker still set retData, the caller receives that list together with the
                    // error code.
                    ruleList = (List<ContentsPublishRuleInfoDetail>)proc.retData;
                }
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("An error occurred during the contents information getting");
                }
            }
            catch (Exception ex)
            {
                err = proc.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // A failure outside ret becomes ErrorContentsGetInfo.
                    ret = BesErrorID.ErrorContentsGetInfo;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion
        //***********************************
        //Name     :GetContentsInformation
        //Function : Get contents information
        //Argument :param - Info  Object
        //Argument :detail - Contents Info
        //Argument :err - Error information
        //Return   :Process result
        //***********************************
        public BesErrorID GetContentsInformation(ContentsGetInfomation param, out ContentsDetailInfo detail, out DBErrorInfo err)
        {
            // Initialize
            detail = new ContentsDetailInfo();
            // detail is an empty ContentsDetailInfo until the worker supplies one.
            err = new DBErrorInfo();

            // Method not valid if dispose is started.
            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                // Processing inizialization.
                ProcInit();

                // Saving data for communication.
                proc.proc = ProcID.ContentsGetInfo;
                proc.obj = param;
                // getDataAltm is set to true only by this wrapper among the operations here.
                proc.getDataAltm = true;

                // thumbSavePath is passed as its own argument, while the whole param object also
                // travels in proc.obj.
                ret = GetInfomation(ref proc, param.thumbSavePath);
                // datailに結果を突っ込んで返していただく
                if (proc.retData != null)
                {
                    // As with the publish-rule list, detail takes retData before the status check,
                    // so it can be filled even when an error code is returned. When retData is
                    // null it stays the empty object.
                    detail = (ContentsDetailInfo)proc.retData;
                }
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("An error occurred during the contents information getting");
                }
            }
            catch (Exception ex)
            {
                err = proc.err;

                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = BesErrorID.ErrorContentsGetInfo;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        //***********************************
        //Name     :GetContentsDAInformation
        //Function : Get contents DA information
        //Argument :param - Info  Object
        //Argument :ret_Info - Contents DA Info
        //Argument :err - Error information
        //Return   :Process result
        //***********************************
        public BesErrorID GetContentsDAInformation(ContentsGetDAInfo param, out ContentsGetDAInfo ret_Info, out DBErrorInfo err)
        {
            // Initialize
            ContentsGetDAInfo detail = new ContentsGetDAInfo();
            // ret_Info first refers to a new empty ContentsGetDAInfo, so early returns give an
            // empty object. The request and the result share the ContentsGetDAInfo type.
            ret_Info = detail;
            err = new DBErrorInfo();
            // Method not valid if dispose is started.
            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The process which is executing synchronization returns PWM_ERR_BUSY.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Execute the synchronous process.
                procExe.SyncFlag = true;
            }

            // Parameter validity check.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo proc = new BaseManager.ProcInfo(0);

            try
            {
                // Processing inizialization.
                ProcInit();

                // Saving data for communication.
                proc.proc = ProcID.ContentsGetDAInfo;
                proc.obj = param;

                // GetDAInfomation runs the ContentsGetDAInfo request with param in proc.obj.
                ret = GetDAInfomation(ref proc);
                // datailに結果を突っ込んで返していただく
                if (proc.retData != null)
                {
                    // Replaced by the worker's object whenever retData is non-null, before the
                    // status is checked, so it can come back filled together with a failure code.
                    ret_Info = (ContentsGetDAInfo)proc.retData;
                }
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("An error occurred during the contents information getting");
                }
            }
            catch (Exception ex)
            {
                err = proc.err;

                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(ret))
                {
                    // Shares ErrorContentsGetInfo with GetContentsInformation and
                    // GetPublishRuleInformation for failures outside ret.
                    ret = BesErrorID.ErrorContentsGetInfo;
                }
            }
            finally
            {
                // EndServer runs here as in every wrapper, once the busy and parameter checks have
                // passed.
                EndServer();
            }
            return ret;
        }

        #endregion
    }
}
