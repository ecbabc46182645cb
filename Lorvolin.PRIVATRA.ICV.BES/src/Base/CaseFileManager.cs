/*
 * Runs add, delete, change, fetch and search operations on case files, each as one
 * stored-procedure call through the BaseManager pipeline. Each public method follows the same
 * pattern. It calls ThrowDisposeExcept and then claims the busy flag on procExe under a lock, or
 * returns ErrorGenericBusy. It then calls ProcInit and puts a ProcID and the request object into a
 * ProcInfo. Finally it calls a protected worker, which runs ExecuteSQL and turns returned rows or
 * output parameters into retData. GetQuery branches on the same ProcID values to a builder that
 * fills GetQueryArgs.Query with the procedure name and its parameters. Failures inside the try
 * become a BesErrorID plus a DBErrorInfo, and EndServer is called in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Case file process manager class
    /// </summary>
    internal class CaseFileManager : BaseManager, ICaseFileManager
    {
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="useInfo">Flag for using DB</param>
        public CaseFileManager(bool useInfo) : base(useInfo)
        {
            // The body does no work of its own; all setup, including the useInfo flag, is left to
            // the BaseManager constructor.
            return;
        }

        #endregion

        #region public method

        /// <summary>
        /// Adding case file
        /// </summary>
        /// <param name="caseFileSet">Case file information</param>
        /// <param name="caseFileID">Returned case file ID</param>
        /// <param name="err">Error information</param>
        /// <returns>Result of the process</returns>
        public Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID Add(CaseFileSet caseFileSet, out int caseFileID, out DBErrorInfo err)
        {
            // Both out values are set before any check, so the busy return below still hands back
            // an empty DBErrorInfo and a case file ID of 0.
            err = new DBErrorInfo();
            caseFileID = 0;

            // This runs before the busy flag is taken, so if it throws, the flag has not been
            // claimed and EndServer is not reached.
            this.ThrowDisposeExcept();

            //Synchronization
            lock (procExe)
            {
                // The test and the set of SyncFlag happen inside one lock on procExe, so of two
                // concurrent calls only one can see false and go on. The other returns
                // ErrorGenericBusy at once instead of waiting. This return comes before the try,
                // so a call that never took the flag does not call EndServer.
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                // Check Param
                if (caseFileSet == null ||
                    caseFileSet.reqInfo == null ||
                    caseFileSet.reqInfo.number == null ||
                    string.IsNullOrEmpty(caseFileSet.reqInfo.number.Trim()))
                {
                    // The code is set before the throw, so the catch keeps it. A null set, null
                    // reqInfo, null number, or a number of only whitespace such as "   " all end
                    // as ErrorCaseFileAdd before ProcInit or the database are reached.
                    kekkaErrid = BesErrorID.ErrorCaseFileAdd;
                    throw new Exception("An error occurred during CaseFile addition. CaseFile is empty.");
                }
                // Trim
                caseFileSet.reqInfo.number = caseFileSet.reqInfo.number.Trim();

                // init
                this.ProcInit();

                // Addition
                info.proc = ProcID.CaseFileAdd;
                // The trimmed number was written back into the caller's own CaseFileSet, so " 12 "
                // is sent and also left in that object as "12". The ProcID set just above is the
                // value GetQuery branches on to choose AddCaseFileQuery.
                info.obj = caseFileSet;
                // AddCaseFile runs the procedure and, when the database is in use, puts the
                // @CaseFileID output value into info.retData.
                kekkaErrid = this.AddCaseFile(ref info);
                // A failing code from the worker is turned into an exception, so one catch block
                // fills err both for this path and for unexpected exceptions; the failing code
                // itself survives the catch unchanged.
                if (!BesErrorUtl.IsSuccess(kekkaErrid))
                {
                    throw new Exception("An error occurred during CaseFile addition");
                }
                // retData stays null when the database is not in use or the output parameter was
                // absent, and caseFileID then keeps the 0 set at entry. A value that is not a
                // boxed int makes the unboxing throw, which the catch reports as ErrorCaseFileAdd.
                if (info.retData != null)
                {
                    caseFileID = (int)info.retData;
                }
            }
            catch (Exception ex)
            {
                // err is replaced by the DBErrorInfo carried in info, so an errID or message set
                // further down the pipeline reaches the caller.
                err = info.err;
                // Debug display only
                BesOutputLog.OutputError(ex.Message);
                // Set error message
                if (String.IsNullOrEmpty(err.err))
                {
                    // When no lower layer left a message, the exception text is used, for example
                    // "An error occurred during CaseFile addition".
                    err.err = ex.Message;
                }
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                // A success code here means the exception came from something other than a failing
                // result, such as ProcInit or the retData cast, so it is mapped to
                // ErrorCaseFileAdd. A code already set by the parameter check or by AddCaseFile is
                // kept.
                if ((BesErrorUtl.IsSuccess(kekkaErrid)))
                {
                    kekkaErrid = BesErrorID.ErrorCaseFileAdd;
                }
            }
            finally
            {
                //End of the synchronization process
                EndServer();
            }

            // Reached with ErrorSuccess, a failing code from AddCaseFile, or ErrorCaseFileAdd;
            // ErrorGenericBusy leaves through the earlier return.
            return kekkaErrid;
        }

        /// <summary>
        /// Deleting a case file
        /// </summary>
        /// <param name="caseFileDel">Case file information</param>
        /// <param name="err">Error information</param>
        /// <returns>Result of the process</returns>
        public Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID Del(CaseFileDel caseFileDel, out DBErrorInfo err)
        {
            // Unlike ChangeInfo and GetCaseFileInformation, no null check happens here; a null
            // caseFileDel is passed on to DelCaseFileQuery, which sets InvalidParam and throws.
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();

            //Synchronization
            lock (procExe)
            {
                // This is the same check-and-claim of SyncFlag as in Add; a rejected call returns
                // before the try and does not call EndServer.
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                // init
                this.ProcInit();

                // Deletion
                info.proc = ProcID.CaseFileDel;
                // The ProcID just set is the value GetQuery uses to route to DelCaseFileQuery,
                // which reads caseFileID and checkAssign from this object.
                info.obj = caseFileDel;
                // DelCaseFile leaves retData alone; success is judged only by the code coming back
                // from ExecuteSQL.
                kekkaErrid = this.DelCaseFile(ref info);
                if (!BesErrorUtl.IsSuccess(kekkaErrid))
                {
                    throw new Exception("An error occurred during CaseFile deletion");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                // Debug display only
                BesOutputLog.OutputError(ex.Message);
                // Set error message
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if ((BesErrorUtl.IsSuccess(kekkaErrid)))
                {
                    // Exceptions that left kekkaErrid at success become ErrorCaseFileDel; a
                    // failing code from DelCaseFile is passed through as it is.
                    kekkaErrid = BesErrorID.ErrorCaseFileDel;
                }
            }
            finally
            {
                //End of the synchronization process
                EndServer();
            }

            return kekkaErrid;
        }

        /// <summary>
        /// Change a case file information
        /// </summary>
        /// <param name="changeInfo">Case file information</param>
        /// <param name="err">Error information</param>
        /// <returns>Result of the process</returns>
        public Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID ChangeInfo(CaseFileChangeInfo changeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();

            // The argument is checked before the busy flag is taken, so a null request or null
            // reqInfo returns ErrorGenericParam with errID InvalidParam and never touches procExe
            // or EndServer.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            //Synchronization
            lock (procExe)
            {
                // This is the same SyncFlag claim under the lock as in the other operations.
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                // init
                this.ProcInit();

                // Change case file
                info.proc = ProcID.CaseFileChangeInfo;
                // ChangeCaseFileQuery sends reqInfo.caseFileID and, only when optInfo is present,
                // the new name and number.
                info.obj = changeInfo;
                // Only the result code matters here; ChangeCaseFile sets no retData.
                kekkaErrid = this.ChangeCaseFile(ref info);
                if (!BesErrorUtl.IsSuccess(kekkaErrid))
                {
                    throw new Exception("An error occurred during CaseFile change");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                // Debug display only
                BesOutputLog.OutputError(ex.Message);
                // Set error message
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if ((BesErrorUtl.IsSuccess(kekkaErrid)))
                {
                    // The mapping applies only when no failing code was recorded, so a database
                    // error code from ChangeCaseFile is kept.
                    kekkaErrid = BesErrorID.ErrorCaseFileChange;
                }
            }
            finally
            {
                //End of the synchronization process
                EndServer();
            }

            return kekkaErrid;
        }

        /// <summary>
        /// Get the case file info
        /// </summary>
        /// <param name="param">Acquisition conditions</param>
        /// <param name="caseFileInfo">Obtained case file information</param>
        /// <param name="err">Error information</param>
        /// <returns>Result of the process</returns>
        public Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID GetCaseFileInformation(CaseFileGetInformation param, out CaseFileDetailInfo caseFileInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // caseFileInfo starts as a new empty CaseFileDetailInfo. The caller receives it on the
            // busy, parameter and failure paths, because it is replaced only after a successful
            // worker call.
            caseFileInfo = new CaseFileDetailInfo();

            this.ThrowDisposeExcept();

            // Only a null request is rejected here; its fields are passed on to the procedure as
            // given.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            //Synchronization
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                // init
                this.ProcInit();

                // Get case file
                info.proc = ProcID.CaseFileGetInformation;
                info.obj = param;
                // GetCaseFile returns ErrorDBRead with errID CaseFileNoExists when no row came
                // back. The catch then keeps ErrorDBRead and hands that errID to the caller
                // through info.err.
                kekkaErrid = this.GetCaseFile(ref info);
                if (!BesErrorUtl.IsSuccess(kekkaErrid))
                {
                    throw new Exception("An error occurred during CaseFile acquisition");
                }
                // This is reached only on success; when IsDBUse is true it is the
                // CaseFileDetailInfo built from the first returned row.
                caseFileInfo = (CaseFileDetailInfo)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                // Debug display only
                BesOutputLog.OutputError(ex.Message);
                // Set error message
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if ((BesErrorUtl.IsSuccess(kekkaErrid)))
                {
                    // Only exceptions that did not come with a failing code are mapped to
                    // ErrorCaseFileGetInfo.
                    kekkaErrid = BesErrorID.ErrorCaseFileGetInfo;
                }
            }
            finally
            {
                //End of the synchronization process
                EndServer();
            }

            return kekkaErrid;
        }

        /// <summary>
        /// Searching case file list
        /// </summary>
        /// <param name="param">Search condition</param>
        /// <param name="result">case file information</param>
        /// <param name="err">Error information</param>
        /// <returns>Result of the process</returns>
        public Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID SearchList(CaseFileSearchParam param, out CaseFileSearchResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // result starts as an empty CaseFileSearchResult and is replaced only after a
            // successful search.
            result = new CaseFileSearchResult();

            this.ThrowDisposeExcept();

            //Synchronization
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                // init
                this.ProcInit();

                // Search case file
                info.proc = ProcID.CaseFileSearch;
                // No null check comes before this; SearchCaseFileQuery rejects a null param by
                // setting InvalidParam and throwing.
                info.obj = param;
                // SearchCaseFile turns every returned row into a CaseFileInfo. Zero rows is
                // therefore a success with an empty list, whereas GetCaseFile treats zero rows as
                // an error.
                kekkaErrid = this.SearchCaseFile(ref info);
                if (!BesErrorUtl.IsSuccess(kekkaErrid))
                {
                    throw new Exception("An error occurred during CaseFile search");
                }
                result = (CaseFileSearchResult)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                // Debug display only
                BesOutputLog.OutputError(ex.Message);
                // Set error message
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if ((BesErrorUtl.IsSuccess(kekkaErrid)))
                {
                    // Search failures without their own code are reported as ErrorCaseFileGetInfo,
                    // the same code GetCaseFileInformation uses.
                    kekkaErrid = BesErrorID.ErrorCaseFileGetInfo;
                }
            }
            finally
            {
                //End of the synchronization process
                EndServer();
            }

            return kekkaErrid;
        }

        #endregion

        #region private method

        /// <summary>
        /// Adding case file
        /// </summary>
        /// <param name="info">A process information of the BaseManager</param>
        /// <returns>Result of the process</returns>
        protected BesErrorID AddCaseFile(ref ProcInfo info)
        {
            // The message is cleared first, so a message found in info.err after a failure belongs
            // to this run; otherwise the public method falls back to its exception text.
            info.err.err = null;
            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;

            // ExecuteSQL runs the call described by info; on failure its result code is logged and
            // returned unchanged.
            kekkaErrid = this.ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(kekkaErrid))
            {
                BesOutputLog.OutputError("The error is request error. The position is AddCaseFile method");
                return kekkaErrid;
            }

            // With the database not in use, no output is read and retData stays unset, so Add
            // reports a case file ID of 0.
            if (IsDBUse)
            {
                // The output collection is read only when it exists and is not empty, and then
                // only its first entry. A missing @CaseFileID key is not an error and simply
                // leaves retData unset.
                if (!this.IsNullEmptyHashTable(ref info.output))
                {
                    if (info.output[0].data.Contains("@CaseFileID"))
                    {
                        // Confirm result
                        info.retData = info.output[0].data["@CaseFileID"];

                    }
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Change a case file information
        /// </summary>
        /// <param name="info">A process information of the BaseManager</param>
        /// <returns>Result of the process</returns>
        protected BesErrorID ChangeCaseFile(ref ProcInfo info)
        {
            // As in AddCaseFile, the message is cleared so only text from this run is reported.
            info.err.err = null;
            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;

            // An update has no rows or output to read, so the ExecuteSQL code alone decides the
            // result.
            kekkaErrid = this.ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(kekkaErrid))
            {
                BesOutputLog.OutputError("The error is request error. The position is ChangeCaseFile method");
                return kekkaErrid;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Get a case file information
        /// </summary>
        /// <param name="info">A process information of the BaseManager</param>
        /// <returns>Result of the process</returns>
        protected BesErrorID GetCaseFile(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;

            kekkaErrid = this.ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(kekkaErrid))
            {
                BesOutputLog.OutputError("The error is request error. The position is GetCaseFile method");
                return kekkaErrid;
            }

            if (IsDBUse)
            {
                // An empty result set is an error here: errID becomes CaseFileNoExists and the
                // code ErrorDBRead. When several rows come back, only the first is read.
                if (info.data.Count == 0)
                {
                    info.err.errID = DBErrorID.CaseFileNoExists;
                    BesOutputLog.OutputError("The detail information is no exist");
                    return BesErrorID.ErrorDBRead;
                }
                else
                {
                    CaseFileDetailInfo caseFile = new CaseFileDetailInfo();
                    // Setting the results obtained
                    caseFile.sysID = (short)BesUtil.ConvertInt(info.data[0].data["SystemID"], 16);
                    caseFile.caseFileID = (int)BesUtil.ConvertInt(info.data[0].data["CaseFileID"], 32);
                    caseFile.name = BesUtil.ConvertString(info.data[0].data["Name"]);
                    caseFile.number = BesUtil.ConvertString(info.data[0].data["Number"]);
                    // Retention is cast to int? rather than int, unlike the two IDs above, so the
                    // field can carry a null.
                    caseFile.retention = (int?)BesUtil.ConvertInt(info.data[0].data["Retention"], 32);
                    caseFile.insertDate = BesUtil.ParseDateTimeNoNull(info.data[0].data["InsertDate"]);
                    info.retData = caseFile;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Search the list of case files
        /// </summary>
        /// <param name="info">A process information of the BaseManager</param>
        /// <returns>Result of the process</returns>
        protected BesErrorID SearchCaseFile(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;
            // The result list is created before the query runs, but it is put into retData only
            // when the database is in use.
            CaseFileSearchResult retinfo = new CaseFileSearchResult();

            kekkaErrid = this.ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(kekkaErrid))
            {
                BesOutputLog.OutputError("The error is request error. The position is GetCaseFile method");
                return kekkaErrid;
            }

            if (IsDBUse)
            {
                // Each row yields one CaseFileInfo holding only SystemID, CaseFileID and Number;
                // Name and Retention, which GetCaseFile reads, are not taken here.
                for (int i = 0; i < info.data.Count; i++)
                {
                    CaseFileInfo setInfo = new CaseFileInfo();
                    setInfo.sysID = (short)BesUtil.ConvertInt(info.data[i].data["SystemID"],16);
                    setInfo.caseFileID = (int)BesUtil.ConvertInt(info.data[i].data["CaseFileID"], 32);
                    setInfo.number = BesUtil.ConvertString(info.data[i].data["Number"]);
                    retinfo.info.Add(setInfo);
                }
                info.retData = retinfo;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Deleting a case file
        /// </summary>
        /// <param name="info">A process information of the BaseManager</param>
        /// <returns>Result of the process</returns>
        protected BesErrorID DelCaseFile(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID kekkaErrid = BesErrorID.ErrorSuccess;

            // A delete has nothing to read back, so the ExecuteSQL code alone decides the result.
            kekkaErrid = this.ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(kekkaErrid))
            {
                BesOutputLog.OutputError("The error is request error. The position is DelCaseFile method");
                return kekkaErrid;
            }

            return BesErrorID.ErrorSuccess;
        }

        #endregion

        #region from BaseManager

        protected override bool Dispose(bool disposing)
        {
            // Disposing runs only for an explicit dispose with disposing true; in both cases the
            // method returns true to BaseManager.
            if (disposing)
            {
                this.Disposing();
            }
            return true;
        }

        protected override bool GetQuery(object sender, ref GetQueryArgs e)
        {
            // Query is cleared first, so an ID that matches none of the five branches leaves it
            // null. The method returns true whatever the ID.
            e.Query = null;
            if (e.ID == ProcID.CaseFileAdd) //Addition
            {
                AddCaseFileQuery(ref e);
            }
            else if (e.ID == ProcID.CaseFileChangeInfo) //Change
            {
                ChangeCaseFileQuery(ref e);
            }
            else if (e.ID == ProcID.CaseFileGetInformation) //Get information
            {
                GetCaseFileQuery(ref e);
            }
            else if (e.ID == ProcID.CaseFileSearch) //Search
            {
                SearchCaseFileQuery(ref e);
            }
            else if (e.ID == ProcID.CaseFileDel) //Delete
            {
                DelCaseFileQuery(ref e);
            }

            return true;
        }

        protected void AddCaseFileQuery(ref GetQueryArgs e)
        {
            QueryParameter param = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> sqlParam = null;
            // The request comes from e.Info and must be the CaseFileSet type, or the cast throws
            // before the null check.
            CaseFileSet info = (CaseFileSet)e.Info;
            SQLParameter sql = new SQLParameter();

            // A null request sets e.ErrID to InvalidParam before throwing, so the reason travels
            // in e.ErrID rather than in the exception.
            if (info == null || info.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            // Every builder here turns off the transaction and marks the call as a stored
            // procedure with ErrorCheck on.
            e.Transaction = false;

            // Inserting
            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "dbo.gsp_CaseFileSet";
            // One SQLParameter variable is refilled and added for each parameter in turn. The
            // order is SystemID from the environment, the already trimmed Number, RegMax, optional
            // Name, ProcUserID, optional EntityID, and then the output CaseFileID.
            sqlParam = new List<SQLParameter>();
            sql.param = "@SystemID";
            sql.value = BesEnviroment.SystemID;
            sqlParam.Add(sql);
            sql.param = "@Number";
            sql.value = info.reqInfo.number;
            sqlParam.Add(sql);
            sql.param = "@RegMax";
            sql.value = info.regMax;
            sqlParam.Add(sql);
            //Optional
            if (info.optInfo != null)
            {
                // Name and EntityID are added only when optInfo is present; otherwise those
                // parameters are left out of the call entirely rather than sent as null.
                sql.param = "@Name";
                sql.value = info.optInfo.name;
                sqlParam.Add(sql);
            }
            sql.param = "@ProcUserID";
            sql.value = procUserID;
            sqlParam.Add(sql);

            if (info.optInfo != null)
            {
                sql.param = "@EntityID";
                sql.value = info.optInfo.entityID;
                sqlParam.Add(sql);
            }
            //Output parameter
            sql.param = "@CaseFileID";
            // For this output parameter, value holds the SQL type Int rather than data, and output
            // is set. AddCaseFile later reads the returned value from info.output under the same
            // "@CaseFileID" key.
            sql.value = System.Data.SqlDbType.Int;
            sql.output = true;
            sqlParam.Add(sql);

            param.Parameter = sqlParam;
            list.Add(param);

            e.Query = list;
        }

        protected void ChangeCaseFileQuery(ref GetQueryArgs e)
        {
            QueryParameter param = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> sqlParam = null;
            CaseFileChangeInfo info = (CaseFileChangeInfo)e.Info;
            SQLParameter sql = new SQLParameter();

            if (info == null || info.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            // Updating
            param.Stored = true;
            param.ErrorCheck = true;
            // Change always sends the environment SystemID and the CaseFileID from reqInfo.
            param.Command = "dbo.gsp_CaseFileChange";
            sqlParam = new List<SQLParameter>();
            sql.param = "@SystemID";
            sql.value = BesEnviroment.SystemID;
            sqlParam.Add(sql);
            sql.param = "@CaseFileID";
            sql.value = info.reqInfo.caseFileID;
            sqlParam.Add(sql);
            //Optional
            if (info.optInfo != null)
            {
                // Name and Number are sent together only when optInfo exists; with no optInfo the
                // call carries just SystemID, CaseFileID and ProcUserID.
                sql.param = "@Name";
                sql.value = info.optInfo.name;
                sqlParam.Add(sql);
                sql.param = "@Number";
                sql.value = info.optInfo.number;
                sqlParam.Add(sql);
            }
            sql.param = "@ProcUserID";
            sql.value = procUserID;
            sqlParam.Add(sql);

            param.Parameter = sqlParam;
            list.Add(param);

            e.Query = list;
        }

        protected void GetCaseFileQuery(ref GetQueryArgs e)
        {
            QueryParameter param = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> sqlParam = null;
            CaseFileGetInformation info = (CaseFileGetInformation)e.Info;
            SQLParameter sql = new SQLParameter();

            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "dbo.gsp_CaseFileGet";
            sqlParam = new List<SQLParameter>();
            sql.param = "@SystemID";
            // Add, Change and Delete always send BesEnviroment.SystemID. This builder instead
            // passes the request's sysID through BesUtil.IsNull, with the environment SystemID and
            // (short)0 as its other arguments.
            sql.value = BesUtil.IsNull(info.sysID,BesEnviroment.SystemID,(short)0);
            sqlParam.Add(sql);
            sql.param = "@CaseFileID";
            sql.value = info.caseFileID;
            sqlParam.Add(sql);
            sql.param = "@Retention";
            sql.value = info.retention;
            sqlParam.Add(sql);
            sql.param = "@ProcUserID";
            sql.value = procUserID;
            sqlParam.Add(sql);
            // Both search flags are always sent as true; nothing in CaseFileGetInformation changes
            // them.
            sql.param = "@SearchNewestRules";
            sql.value = true;
            sqlParam.Add(sql);
            sql.param = "@SearchLinkContents";
            sql.value = true;
            sqlParam.Add(sql);
            param.Parameter = sqlParam;
            list.Add(param);

            e.Query = list;
        }

        protected void SearchCaseFileQuery(ref GetQueryArgs e)
        {
            QueryParameter param = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> sqlParam = null;
            CaseFileSearchParam info = (CaseFileSearchParam)e.Info;
            SQLParameter sql = new SQLParameter();

            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "dbo.gsp_CaseFileSearch";
            sqlParam = new List<SQLParameter>();
            sql.param = "@SystemID";
            // SystemID is handled as in GetCaseFileQuery, but through IsNullEmpty with an int 0.
            sql.value = BesUtil.IsNullEmpty(info.sysID, BesEnviroment.SystemID, 0);
            sqlParam.Add(sql);
            sql.param = "@Name";
            sql.value = info.name;
            sqlParam.Add(sql);
            sql.param = "@Number";
            sql.value = info.number;
            sqlParam.Add(sql);
            sql.param = "@Collate";
            // The collate setting is sent as its integer value.
            sql.value = (int)info.collate;
            sqlParam.Add(sql);
            sql.param = "@ProcUserID";
            sql.value = procUserID;
            sqlParam.Add(sql);
            param.Parameter = sqlParam;
            list.Add(param);

            e.Query = list;
        }

        protected void DelCaseFileQuery(ref GetQueryArgs e)
        {
            QueryParameter param = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> sqlParam = null;
            CaseFileDel info = (CaseFileDel)e.Info;
            SQLParameter sql = new SQLParameter();

            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "dbo.gsp_CaseFileDel";
            sqlParam = new List<SQLParameter>();
            sql.param = "@SystemID";
            sql.value = BesEnviroment.SystemID;
            sqlParam.Add(sql);
            sql.param = "@CaseFileID";
            sql.value = info.caseFileID;
            sqlParam.Add(sql);
            // checkAssign from the request is passed to the procedure as @CheckAssgin.
            sql.param = "@CheckAssgin";
            sql.value = info.checkAssign;
            sqlParam.Add(sql);
            sql.param = "@ProcUserID";
            sql.value = procUserID;
            sqlParam.Add(sql);
            param.Parameter = sqlParam;
            list.Add(param);

            e.Query = list;
        }

        #endregion
    }
}
