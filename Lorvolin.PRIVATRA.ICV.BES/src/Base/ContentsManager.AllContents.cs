/*
 * Fetches entity-ID lists of contents and counts of contents with an integrity error. The public
 * methods pass a ProcID and a parameter object to RequestContents. That method takes the manager's
 * SyncFlag, runs ExecuteSQL with a ProcInfo and turns the database rows into a result object;
 * RequestAllContents adds the rule that an empty ID list is a failure. The query builders fill a
 * GetQueryArgs with a single non-transactional stored-procedure call. They set InvalidParam and
 * throw when the parameter object is missing. While SyncFlag is set, another request through
 * RequestContents returns ErrorGenericBusy instead of waiting.
 */
using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal partial class ContentsManager
    {
        /// <summary>
        /// Entity IDs of all contents (for the Data Archiver list), asked of the server.
        /// </summary>
        public BesErrorID GetAllContents(ContentsAllGetSearchParam param, out ContentsAllGetSearchParamResult result, out DBErrorInfo err)
        {
            // Same path and ProcID as GetAllContentsServer, so an empty list also comes back here
            // as ErrorGenericElse with an empty result.
            return RequestAllContents(ProcID.ContentsAllGet, param, out result, out err);
        }

        /// <summary>
        /// Entity IDs of all contents, read from the database; an empty list is a failure.
        /// </summary>
        public BesErrorID GetAllContentsServer(ContentsAllGetSearchParam param, out ContentsAllGetSearchParamResult result, out DBErrorInfo err)
        {
            return RequestAllContents(ProcID.ContentsAllGet, param, out result, out err);
        }

        /// <summary>
        /// Entity IDs of the contents split by the operation server, read from the database; an
        /// empty list is a failure.
        /// </summary>
        public BesErrorID GetAllContentsServerForSplit(ContentsAllGetSearchParam param, out ContentsAllGetSearchParamResult result, out DBErrorInfo err)
        {
            // Differs from GetAllContentsServer only in the ProcID it passes.
            return RequestAllContents(ProcID.ContentsAllGetForSplit, param, out result, out err);
        }

        /// <summary>
        /// Contents whose mail could not be sent for a reason other than an integrity error.
        /// </summary>
        public BesErrorID SearchUnsentMailIntegrityError(ContentsSearchParam param, out ContentsUnsentResult result, out DBErrorInfo err)
        {
            object data;
            // result is null whenever data is not a ContentsUnsentResult, for example after a
            // failure that leaves data null.
            BesErrorID ret = RequestContents(ProcID.ContentsSearchIntegrityError, param, out data, out err);
            result = data as ContentsUnsentResult;
            return ret;
        }

        /// <summary>
        /// Entity IDs of all contents that reference the given contents (gsp_ContentsAllGet).
        /// </summary>
        private void GetAllContentsQuery(ref GetQueryArgs e)
        {
            AllContentsQuery(ref e, "dbo.gsp_ContentsAllGet");
        }

        /// <summary>
        /// As GetAllContentsQuery, including the contents split by the operation server
        /// (gsp_ContentsAllGetForSplit).
        /// </summary>
        private void GetAllContentsForSplitQuery(ref GetQueryArgs e)
        {
            AllContentsQuery(ref e, "dbo.gsp_ContentsAllGetForSplit");
        }

        /// <summary>
        /// Both all-contents queries share this builder and differ only in the stored procedure
        /// name.
        /// </summary>
        private void AllContentsQuery(ref GetQueryArgs e, string command)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            ContentsAllGetSearchParam info = (ContentsAllGetSearchParam)e.Info;

            if (info == null)
            {
                // 引数エラー
                e.ErrID = DBErrorID.InvalidParam;
                // The exception carries no message; the reason travels in e.ErrID, which is set
                // first.
                throw new Exception();
            }

            // Read-only call, so it runs without a transaction.
            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = command;

            // The list holds @SystemID and then @EContentsID, in that order.
            List<SQLParameter> param = new List<SQLParameter>();
            {
                SQLParameter p = new SQLParameter();
                p.param = "@SystemID";
                p.value = BesUtil.IsNullEmpty(info.systemId, BesEnviroment.SystemID);
                param.Add(p);
                p.param = "@EContentsID";
                p.value = info.ContentsId;
                param.Add(p);
            }

            query.Parameter = param;
            querys.Add(query);
            e.Query = querys;
        }

        /// <summary>
        /// Contents that have an integrity error, on the same conditions as SearchContentsQuery
        /// (gsp_ContentsSearchIntegrityError).
        /// </summary>
        protected void SearchContentsIntegrityErrorQuery(ref GetQueryArgs e)
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            ContentsSearchParam wkData = (ContentsSearchParam)e.Info;
            SQLParameter wkItem = new SQLParameter();

            // 引数チェック
            if (wkData == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            // Read-only search, so no transaction.
            e.Transaction = false;

            wkQuery.Stored = true;
            wkQuery.ErrorCheck = true;
            wkQuery.Command = "gsp_ContentsSearchIntegrityError";

            List<SQLParameter> paramList = new List<SQLParameter>();

            wkItem.param = "@SystemID";
            // SystemID always comes from BesEnviroment here; the search parameter supplies no
            // system ID.
            wkItem.value = BesEnviroment.SystemID;
            paramList.Add(wkItem);

            wkItem.param = "@MaxLimit";
            wkItem.value = wkData.maxLimit;
            paramList.Add(wkItem);

            wkItem.param = "@ContStatus";
            // A null contStatus is sent as a null int; otherwise the value is cast to int.
            wkItem.value = (wkData.contStatus == null ? (int?)null : (int)wkData.contStatus);
            paramList.Add(wkItem);

            wkItem.param = "@Param";
            wkItem.value = CreateSearchParam(wkData);
            paramList.Add(wkItem);

            wkItem.param = "@ProcUserID";
            // The manager's procUserID field, not a value taken from the search parameter.
            wkItem.value = procUserID;
            paramList.Add(wkItem);

            wkQuery.Parameter = paramList;
            queryList.Add(wkQuery);
            e.Query = queryList;
        }

        /// <summary>
        /// Shared by the three all-contents requests. A successful call whose result is missing or
        /// has no IDs is turned into a failure.
        /// </summary>
        private BesErrorID RequestAllContents(ProcID proc, ContentsAllGetSearchParam param, out ContentsAllGetSearchParamResult result, out DBErrorInfo err)
        {
            object data;
            BesErrorID ret = RequestContents(proc, param, out data, out err);
            result = data as ContentsAllGetSearchParamResult;
            // Example: the call succeeds but returns 0 rows, so info.Count is 0, result becomes a
            // new empty object and ErrorGenericElse is returned. On a real failure result may stay
            // null.
            if (BesErrorUtl.IsSuccess(ret) && (result == null || result.info.Count == 0))
            {
                result = new ContentsAllGetSearchParamResult();
                return BesErrorID.ErrorGenericElse;
            }
            return ret;
        }

        /// <summary>
        /// Runs one request the way the other public requests of this manager do (one at a time,
        /// Busy otherwise). With a database the rows become the result here; from the server the
        /// result comes as it answered.
        /// </summary>
        private BesErrorID RequestContents(ProcID proc, object param, out object data, out DBErrorInfo err)
        {
            // Outputs are assigned before any other step, so every return, including Busy, leaves
            // them set.
            data = null;
            err = new DBErrorInfo();
            ThrowDisposeExcept();

            // The lock makes the check and set of SyncFlag one step, so of two concurrent calls
            // only one proceeds; the other returns Busy at once.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // The flag is already taken at this point, so it is cleared by hand before this early
            // return.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = proc;
                info.obj = param;
                ret = ExecuteSQL(ref info);
                // A failure code becomes an exception so the catch block logs it and fills err in
                // one place; ret keeps the failure code.
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception(string.Format("{0} error", proc));
                }
                // With a database the rows are converted here; otherwise the server's answer in
                // info.retData is passed on unchanged.
                if (IsDBUse == true)
                {
                    if (proc == ProcID.ContentsSearchIntegrityError)
                    {
                        ContentsUnsentResult unsent = new ContentsUnsentResult();
                        // The integrity-error search reports only the number of rows, 0 when there
                        // is no data.
                        unsent.hitCount = (info.data == null) ? 0 : info.data.Count;
                        data = unsent;
                    }
                    else
                    {
                        ContentsAllGetSearchParamResult all = new ContentsAllGetSearchParamResult();
                        if (info.data != null)
                        {
                            foreach (SQLReadData row in info.data)
                            {
                                // Each row's EntityID column becomes one int entry, in row order.
                                all.info.Add((int)BesUtil.ConvertInt(row.data["EntityID"], 32));
                            }
                        }
                        data = all;
                    }
                }
                else
                {
                    data = info.retData;
                }
            }
            catch (Exception ex)
            {
                // err is replaced by the ProcInfo's error; if that has no text, the exception
                // message fills it.
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                // An exception thrown after a successful ExecuteSQL, such as during row
                // conversion, still ends as ErrorGenericElse.
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = BesErrorID.ErrorGenericElse;
                }
            }
            finally
            {
                // Runs on every path that entered the try, success or failure; the Busy and
                // null-parameter returns leave before it.
                EndServer();
            }
            return ret;
        }
    }
}
