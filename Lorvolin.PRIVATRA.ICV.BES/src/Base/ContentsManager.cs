/*
 * Exposes content operations (searches, permission checks, adds, deletes and info changes) as
 * public methods that all follow one call protocol built on BaseManager. Each public method first
 * calls ThrowDisposeExcept, then claims procExe.SyncFlag under a lock so only one operation runs
 * per manager at a time; a caller that finds the flag already set gets ErrorGenericBusy. The
 * method then fills a BaseManager.ProcInfo with a ProcID and the caller's argument, calls
 * ProcInit, and passes the ProcInfo by ref to a worker method. Where the operation returns data,
 * the method reads it back from info.retData. Failures inside the try become an error code plus a
 * DBErrorInfo, and every path that enters the try ends in EndServer.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal partial class ContentsManager:BaseManager,IContentsManager
    {
        private const string                    ARCHIVE_RULE_NAME = "Archived";

        /// <summary>
        /// useInfo is passed unchanged to the BaseManager constructor.
        /// </summary>
        public ContentsManager(bool useInfo)
            : base(useInfo)
        {
        }

        #region IContentsManager 메서드
        /// <summary>
        /// 보관 기간 초과 컨텐츠 리스트 확인
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID SearchRetentionLimitContents(ContentsSearchRetentionLimit param,out ContentsRetentionResult result,out DBErrorInfo err)
        {
            // Both out values are assigned before any check, so the busy and parameter-error
            // returns still give the caller an empty result and an error object.
            err = new DBErrorInfo();
            result = new ContentsRetentionResult();
            // Called before the flag is claimed, so a disposed manager throws without leaving
            // SyncFlag set.
            ThrowDisposeExcept();

            // The lock only makes the test-and-set of SyncFlag atomic; the work itself runs
            // outside it, guarded by the flag. If two threads call at once, the first sets the
            // flag and the second sees true and gets ErrorGenericBusy.
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    // The busy return leaves the flag untouched, because it belongs to the call
                    // that is already running.
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // The null check comes after the flag is claimed, so this return must clear the flag
            // itself: it exits before the try whose finally calls EndServer.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID  ret = BesErrorID.ErrorSuccess;
            // ProcInfo carries the request in through proc and obj, and carries the outcome back
            // through retData and err, between this method and the worker.
            BaseManager.ProcInfo            info = new BaseManager.ProcInfo(0);

            try
            {
                // ProcInit runs inside the try, so an exception from it still reaches the catch
                // and the finally.
                ProcInit();

                info.proc = ProcID.ContentRetentionOvrSearch;
                info.obj = param;

                // SearchRetentionOver fills info.retData and info.err. A failing code is turned
                // into an exception so that every error takes the same catch path.
                ret = SearchRetentionOver(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Search entity error");
                }

                // The cast expects the worker to have stored a ContentsRetentionResult. Any other
                // type throws InvalidCastException, which reaches the catch while ret still holds
                // a success code.
                result = (ContentsRetentionResult)info.retData;
            }
            catch (System.Exception e)
            {
                // The caller gets the worker's error object in place of the empty one created at
                // entry.
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                // Besides the error log, this method also writes the full exception text,
                // including the stack trace, to the schedule event log.
                BesOutputLog.OutputScheduleEventLog($"SearchRetentionLimitContents() {e.ToString()}", false);

                // Keeps any message the worker already wrote and falls back to the exception text
                // only when none is present.
                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                // ret is still a success code only when the exception did not come from a failing
                // worker result, for example a failed cast or ProcInit throwing. Such cases get
                // ErrorContentsRetSearch, while a worker failure keeps the worker's own code.
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    ret = BesErrorID.ErrorContentsRetSearch;
                }
            }
            finally
            {
                // Runs after both success and failure once the try has been entered.
                EndServer();
            }
            // On failure, result keeps the empty instance created at entry.
            return ret;
        }

        /// <summary>
        /// 미사용 컨텐츠 리스트 확인
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID SearchUnnecessaryContentsList(ContentsUnnecessary param, out ContentsUnnecessaryResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // The empty result is returned unchanged on the busy, parameter-error and failure
            // paths.
            result = new ContentsUnnecessaryResult();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                // Cleared here because this return skips the finally block below.
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentUnnecessarySearch tells the worker which search to run on info.obj.
                info.proc = ProcID.ContentUnnecessarySearch;
                info.obj = param;

                // SearchUnnecessary reports through its return code and fills info.retData with
                // the result on success.
                ret = SearchUnnecessary(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Search entity error");
                }

                // A retData that is not a ContentsUnnecessaryResult throws here and is reported
                // through the catch.
                result = (ContentsUnnecessaryResult)info.retData;
            }
            catch (System.Exception e)
            {
                err = info.err;

                // Only the message goes to the error log here; no schedule event log entry is
                // written.
                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                // The fallback code is ErrorContentsRetSearch, the same one the retention search
                // uses.
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    ret = BesErrorID.ErrorContentsRetSearch;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        /// <summary>
        /// 컨텐츠 사용권한 확인
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID GetContentsPermission(List<GetContentsPermissionParam> param, out List<ContentsDetailInfo> result, out DBErrorInfo err)
        {
            // result starts as an empty list, so the busy, parameter and failure returns give the
            // caller zero entries rather than null.
            result = new List<ContentsDetailInfo>();
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // Only a null list is refused; an empty list still goes on to the worker.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // The whole list is stored in info.obj, so the worker handles every permission
                // request in a single pass.
                info.proc = ProcID.ContentsGetPermission;
                info.obj = param;

                // This resolves to the GetContentsPermission overload taking a ProcInfo by ref,
                // not back to this method, because the argument type differs.
                ret = GetContentsPermission(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Get entity permission error");
                }

                // Replaces the empty list with the worker's list. A retData of any other type
                // throws and is reported through the catch.
                result = (List<ContentsDetailInfo>)info.retData;
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    // The permission check shares the ErrorContentsRetSearch fallback with the
                    // searches above.
                    ret = BesErrorID.ErrorContentsRetSearch;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        /// <summary>
        /// 평가룰아카이브 첨부 검색
        /// </summary>
        /// <param name="attach"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID SearchEvidenceRuleAttach(ContentsEvidenceRuleAttach attach, out ContentsEvidenceRuleAttachResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // An empty ContentsEvidenceRuleAttachResult is what the caller sees on every
            // non-success path.
            result = new ContentsEvidenceRuleAttachResult();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // The null check is on attach, the only input, before the ProcInfo is built.
            if (attach == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentEvidenceAtchSearch selects the attachment search for the worker.
                info.proc = ProcID.ContentEvidenceAtchSearch;
                info.obj = attach;

                // SearchEvidenceAttach receives the ProcInfo by ref and leaves its result in
                // info.retData.
                ret = SearchEvidenceAttach(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Search entity error");
                }

                result = (ContentsEvidenceRuleAttachResult)info.retData;
            }
            catch (System.Exception e)
            {
                err = info.err;
                // The schedule event log entry is written before the error log here, the reverse
                // of the retention search. Both carry the method name and the full exception text.
                BesOutputLog.OutputScheduleEventLog($"SearchEvidenceRuleAttach() {e.ToString()}", false);

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    // Falls back to ErrorContentsRetSearch when ret was still successful.
                    ret = BesErrorID.ErrorContentsRetSearch;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        /// <summary>
        /// 컨텐츠 검색
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID SearchList(ContentsSearchParam param,out ContentsSearchResult result,out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // Starts empty so the busy, parameter and failure returns give a non-null result.
            result = new ContentsSearchResult();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param==null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID  ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo            info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsSearch selects the general content search for the worker.
                info.proc = ProcID.ContentsSearch;
                info.obj = param;

                // SearchEntity fills info.retData with a ContentsSearchResult on success.
                ret = SearchEntity(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Search entity error");
                }

                // A wrong retData type throws here and ends in the ErrorContentsSearch fallback
                // below.
                result = (ContentsSearchResult)info.retData;                
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err)==true)
                {
                    err.err = e.Message;
                }                
                if (BesErrorUtl.IsSuccess(ret)==true)
                {
                    // The general search falls back to ErrorContentsSearch, not the
                    // ErrorContentsRetSearch used by the retention-style searches.
                    ret = BesErrorID.ErrorContentsSearch;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        /// <summary>
        /// 검색 Key 검색(GetCondType==CONTENTSCONDTYPE.NA && GetCondIndexKeyType == INDEXKEYTYPE.INDEXKEY_VIDEO_ID 조건에서만 사용)
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID SearchKey(ContentsKeySearchParam param,out ContentsSearchKeyResult result,out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // An empty key result is returned unchanged whenever the search does not complete.
            result = new ContentsSearchKeyResult();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsKeySearch selects the key search for the worker.
                info.proc = ProcID.ContentsKeySearch;
                info.obj = param;

                // This resolves to the protected SearchKey(ref ProcInfo) overload, not back to
                // this method, because the argument type differs.
                ret = SearchKey(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Search key error");
                }

                // A retData that is not a ContentsSearchKeyResult throws and is reported through
                // the catch.
                result = (ContentsSearchKeyResult)info.retData;
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    // Shares the ErrorContentsSearch fallback with SearchList.
                    ret = BesErrorID.ErrorContentsSearch;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        public BesErrorID Add(ContentsEntitySet contSet, out int entityID, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // The caller sees 0 whenever the call does not reach the assignment from retData
            // below.
            entityID = 0;
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (contSet == null)
            {
                err.errID=DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID  ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo            info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsEntityAdd selects the add operation; the whole contSet goes to the
                // worker through info.obj.
                info.proc = ProcID.ContentsEntityAdd;
                info.obj = contSet;

                // AddEntity returns a status code and stores the new entity id in info.retData.
                ret = AddEntity(ref info);
                if (BesErrorUtl.IsSuccess(ret)==false)
                {
                    throw new Exception("An error occurred when add video");
                }

                // Unboxing requires retData to hold an int. For example, a retData boxing 57 gives
                // entityID 57, while a null or another type throws and the catch maps the
                // still-successful ret to ErrorContentsAdd.
                entityID = (int)info.retData;

                // Logged only after the id is known, so a failed add writes no contents-set log
                // entry.
                outputContentsSetLog(contSet, entityID);

                
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err)==true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret)==true)
                {
                    // ErrorContentsAdd is the fallback when the worker itself reported success.
                    ret = BesErrorID.ErrorContentsAdd;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        public BesErrorID Del(ContentsDel contDel,ManagerWorkingProgressHandler working, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // Cleared before returning because this path never reaches EndServer.
            if (contDel == null)
            {
                err.errID=DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID  ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo            info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsEntityDel selects the delete operation for the worker.
                info.proc = ProcID.ContentsEntityDel;
                info.obj = contDel;
                // The progress handler is stored in the shared workingHdl field before DelEntity
                // runs, so it is in place during the deletion. It is not reset after the call.
                workingHdl = working;

                // DelEntity returns only a status code; nothing is read from retData for a delete.
                ret = DelEntity(ref info);
                if (BesErrorUtl.IsSuccess(ret)==false)
                {
                    throw new Exception("Del entity error");
                }
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err)==true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret)==true)
                {
                    // ErrorContentsDel is used when the exception did not come from a failing
                    // DelEntity result.
                    ret = BesErrorID.ErrorContentsDel;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        public BesErrorID ChangeInfo(ContentsChangeInfo changeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // A null reqInfo is refused as well as a null argument, so the worker receives both
            // set.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                err.errID=DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID  ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo            info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsChangeInfo selects the info change for ChangeVideoInfo.
                info.proc = ProcID.ContentsChangeInfo;
                info.obj = changeInfo;

                // ChangeVideoInfo is shared with ChangeMP4Info; only info.proc differs between the
                // two calls.
                ret = ChangeVideoInfo(ref info);
                if (BesErrorUtl.IsSuccess(ret)==false)
                {
                    throw new Exception("Change info error");
                }
                // retData is cast to int?, so a null retData reaches the log as null, while a
                // non-int value throws and is reported through the catch.
                outputContentsChangeLog(changeInfo, ((int?)info.retData));
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err)==true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret)==true)
                {
                    // ErrorContentsChangeInfo is the fallback when ChangeVideoInfo itself
                    // succeeded.
                    ret = BesErrorID.ErrorContentsChangeInfo;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        public BesErrorID AddInfo(ContentsAddInfo addInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            BesErrorID  ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo            info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsInfoAdd selects the info add; addInfo is passed to the worker as given.
                info.proc = ProcID.ContentsInfoAdd;
                info.obj = addInfo;

                // AddVideoInfo returns only a status code; no data is read back from retData.
                ret = AddVideoInfo(ref info);
                if (BesErrorUtl.IsSuccess(ret)==false)
                {
                    throw new Exception("Add Infomation error");
                }

                // The event log entry is written only after the worker succeeds.
                outputContentsAddInfoLog(addInfo);                
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err)==true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret)==true)
                {
                    // ErrorContentsAddItem is the fallback for exceptions raised while ret was
                    // still successful.
                    ret = BesErrorID.ErrorContentsAddItem;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        public BesErrorID AddMP4Info(ContentsAddInfo addInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // Uses ContentsMP4InfoAdd and AddVideoMP4Info, the same pair as the overload
                // below, which also returns a request id.
                info.proc = ProcID.ContentsMP4InfoAdd;
                info.obj = addInfo;

                // Any retData the worker sets is not read by this overload.
                ret = AddVideoMP4Info(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Add Infomation error");
                }

                //add event-log
                outputContentsAddInfoLog(addInfo);
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    // Shares the ErrorContentsAddItem fallback with AddInfo.
                    ret = BesErrorID.ErrorContentsAddItem;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        public BesErrorID AddMP4Info(ContentsAddInfo addInfo, out long requestid, out DBErrorInfo err)
        {
            // requestid stays 0 on the busy return, and also when retData is null or its text is
            // empty.
            requestid = 0;
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // Same ProcID and worker as the overload above; only the request id read differs.
                info.proc = ProcID.ContentsMP4InfoAdd;
                info.obj = addInfo;

                ret = AddVideoMP4Info(ref info);
                // The id is read before the success check, so requestid can be set even when the
                // worker reports failure. retData's text is parsed as a long: a retData of 1024
                // gives 1024, while text that is not a number makes long.Parse throw, and the
                // catch reports ErrorContentsAddItem if ret was still successful.
                if (info.retData != null && info.retData != null && !string.IsNullOrEmpty(info.retData.ToString()))
                    requestid = long.Parse(info.retData.ToString());
                // The failure check runs after the parse, so a worker failure is still raised here
                // when the parse succeeded or was skipped.
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Add Infomation error");
                }

                //add event-log
                outputContentsAddInfoLog(addInfo);
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    // Reached with ret successful when only the parse or the logging threw.
                    ret = BesErrorID.ErrorContentsAddItem;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        public BesErrorID AddPublishInfo(ContentsPublishAddInfo addPublishInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsPublishInfoAdd selects the publish step for the worker below.
                info.proc = ProcID.ContentsPublishInfoAdd;
                info.obj = addPublishInfo;

                // AddPublishInfomation passes this ProcInfo straight to ExecuteSQL.
                ret = AddPublishInfomation(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Publish error");
                }
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    // Publishing shares the ErrorContentsAddItem fallback code with the add-info
                    // methods.
                    ret = BesErrorID.ErrorContentsAddItem;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        /// <summary>
        /// Worker for AddPublishInfo. It clears any earlier error text, runs ExecuteSQL on the
        /// given ProcInfo, logs a failure, and returns ExecuteSQL's code unchanged whether it
        /// succeeded or not.
        /// </summary>
        protected BesErrorID AddPublishInfomation(ref BaseManager.ProcInfo info)
        {
            // Clearing the text first means AddPublishInfo falls back to the exception message
            // unless ExecuteSQL writes its own.
            info.err.err = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            //query execute
            ret = ExecuteSQL(ref info);
            // On failure only a log line is added; the code itself goes back to the caller
            // unchanged.
            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                BesOutputLog.OutputError("Publish error");
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// 이사안 MP4파일 폴더경로 정보 등록
        /// </summary>
        /// <param name="changeInfo"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID ChangeMP4Info(ContentsChangeInfo changeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // As in ChangeInfo, both the argument and its reqInfo must be non-null.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                // ContentsMP4ChangeInfo is the only difference from ChangeInfo; the same
                // ChangeVideoInfo worker receives it.
                info.proc = ProcID.ContentsMP4ChangeInfo;
                info.obj = changeInfo;

                ret = ChangeVideoInfo(ref info);
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception("Change info error");
                }
                // Logged with retData cast to int?, in the same way as ChangeInfo.
                outputContentsChangeLog(changeInfo, ((int?)info.retData));
            }
            catch (System.Exception e)
            {
                err = info.err;

                BesOutputLog.OutputError(e.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = e.Message;
                }
                if (BesErrorUtl.IsSuccess(ret) == true)
                {
                    // ErrorContentsChangeInfo is the fallback when ChangeVideoInfo reported
                    // success.
                    ret = BesErrorID.ErrorContentsChangeInfo;
                }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion

    }
}
