/*
 * Runs classify and classify-pattern maintenance (add, delete, change, search, machine and group
 * membership) and classify-file searches as stored-procedure calls. Each public method claims the
 * shared procExe.SyncFlag under a lock and rejects an overlapping call with ErrorGenericBusy.
 * After that, EndServer runs on every return path. The method fills a BaseManager.ProcInfo with a
 * ProcID and the request object, and passes it to a protected helper that runs ExecuteSQL and
 * unpacks rows or output parameters into info.retData. GetQuery maps the same ProcID values to
 * builders that read the request back from e.Info and produce one stored-procedure call. Helper
 * failures are thrown into a shared catch that copies info.err to the caller and falls back to an
 * operation-specific error code.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Data;
using System.Collections;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// procExe, procUserID, IsDBUse, ExecuteSQL, ProcInit, EndServer and ThrowDisposeExcept are not
    /// declared here and are inherited, so every public method shares the one procExe lock object
    /// and its SyncFlag.
    /// </summary>
    internal class ClassifyManager : BaseManager, IClassifyManager
    {
        /// <summary>
        /// useInfo goes straight to BaseManager; this class declares no fields of its own, so all
        /// state it touches lives in the base class.
        /// </summary>
        public ClassifyManager(bool useInfo) : base(useInfo)
        {
        }

        /// <summary>
        /// Creates a classify type and returns its new id in classifyID. classifyID is 0 and err is
        /// a fresh DBErrorInfo on the busy and invalid-parameter paths, because both are assigned
        /// before any check.
        /// </summary>
        public BesErrorID Add(ClassifySet classifySet, out Int32 classifyID, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            classifyID = 0;

            // Runs before the lock, so if it throws, the busy flag is never claimed and no
            // EndServer call is needed.
            this.ThrowDisposeExcept();
            // Testing and setting SyncFlag inside one lock means two threads cannot both see it
            // false and both proceed; the loser returns ErrorGenericBusy at once instead of
            // waiting.
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // The flag is claimed before the parameter check, so the null-parameter return
                // below calls EndServer itself to release it.
                procExe.SyncFlag = true;
            }

            // reqInfo is required as well as the set itself because AddClassifyQuery reads the
            // name from it; optInfo may be null and only drops the optional parameters.
            if (classifySet == null || classifySet.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            // info carries the request into ExecuteSQL and carries back err, data, output and
            // retData; it is created outside the try so the catch can still read info.err.
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                // ProcInit sits inside the try, so anything it throws goes through the same catch
                // and the finally still calls EndServer.
                ProcInit();
                info.proc = ProcID.ClassifyAdd;
                info.obj = classifySet;

                retValue = AddClassify(ref info);
                // A failed helper result is turned into an exception so that all failures share
                // one catch; retValue already holds the helper's code, and the catch keeps it
                // rather than substituting ErrorClassifyAdd.
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify addtion.");
                }

                // Unboxing needs info.retData to hold an Int32, which AddClassify sets only when
                // IsDBUse is on and the output row has @CTypeID. If the cast throws, retValue is
                // still ErrorSuccess, so the catch reports ErrorClassifyAdd.
                classifyID = (Int32)info.retData;
            }
            catch (Exception exp)
            {
                // err is replaced by the helper's error info, so an errID or message recorded by
                // ExecuteSQL or by a query builder reaches the caller.
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                // The exception text is used only when nothing more specific was recorded. For
                // example, a failed AddClassify whose info.err.err is still null reports the
                // message thrown just above.
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                // Still success here means the exception did not come from a failed helper result,
                // for example a failed cast. A generic add error is then substituted; a helper's
                // own failure code is left as it is.
                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyAdd;
                }
            }
            finally
            {
                // Releases the flag on every path once the try is entered, including after an
                // exception.
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Deletes a classify type by id. It uses the same busy guard, error mapping and release
        /// order as Add, returns no id, and falls back to ErrorClassifyDel.
        /// </summary>
        public BesErrorID Del(ClassifyDel classifyDel, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();
            // Same guard as in Add: a second call on this manager while one is running gets
            // ErrorGenericBusy.
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // Only the object itself is checked here; DelClassifyQuery reads classifyID straight
            // from it, so there is no reqInfo to test.
            if (classifyDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                // The flag was already claimed above, so this early return must release it here.
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyDel;
                info.obj = classifyDel;

                // DelClassify returns only ExecuteSQL's outcome, so any failure arrives here as a
                // non-success code and is kept by the catch.
                retValue = DelClassify(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify deletion.");
                }
            }
            catch (Exception exp)
            {
                // Takes over the error info that the helper or query builder filled, replacing the
                // fresh object created at the top.
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                // Reached with success only when something other than a failed helper result
                // threw, such as ProcInit.
                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyDel;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Updates a classify type's fields from changeInfo through the stored procedure that
        /// ChangeClassifyQuery selects. The guard, release and error copying match Add, and no data
        /// comes back.
        /// </summary>
        public BesErrorID ChangeInfo(ClassifyChangeInfo changeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // Unlike Add, reqInfo is not tested here; ChangeClassifyQuery performs that check when
            // it builds the query.
            if (changeInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyChangeInfo;
                info.obj = changeInfo;

                // ChangeClassify runs the update and returns only ExecuteSQL's outcome, with
                // nothing to unpack.
                retValue = ChangeClassify(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify change.");
                }
            }
            catch (Exception exp)
            {
                // Copies whatever errID and message the failed update recorded into the caller's
                // err.
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyDel;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Searches classify types that match param and returns them in result. result starts as an
        /// empty ClassifySearchResult, so callers get a non-null object on the busy and
        /// invalid-input paths. On success it is replaced by the object SearchClassify stored in
        /// info.retData.
        /// </summary>
        public BesErrorID SearchList(ClassifySearchParam param, out ClassifySearchResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            result = new ClassifySearchResult();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            
            // Only null is rejected; the individual search fields in param are passed on to the
            // query as they are.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();
                info.proc = ProcID.ClassifySearch;
                info.obj = param;

                // SearchClassify can fail either from ExecuteSQL or with ErrorDBRequest when no
                // row list came back; both codes survive the catch.
                retValue = SearchClassify(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify search.");
                }

                // When IsDBUse is off, SearchClassify builds no result and leaves info.retData as
                // it was, so this cast sees that value instead of a fresh search result.
                result = (ClassifySearchResult)info.retData;
            }
            catch (Exception exp)
            {
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    // Covers exceptions thrown inside SearchClassify's row conversion, such as an
                    // InsertDate that yields no value, since those leave retValue at success.
                    retValue = BesErrorID.ErrorClassifySearch;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        public BesErrorID AddPattern(ClassifyPatternSet cpSet, out Int32 cPatternID, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            cPatternID = 0;

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // reqInfo carries the classify ids, name and share flag that AddClassifyPatternQuery
            // reads, so it is mandatory; optInfo holds only the note.
            if (cpSet == null || cpSet.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyPatternAdd;
                info.obj = cpSet;

                // The helper sets info.retData only when IsDBUse is on and the first output row
                // contains @CPatternID.
                retValue = AddClassifyPattern(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify pattern addition.");
                }

                // This uses the same unboxing as in Add. A null or non-Int32 retData throws here
                // and is reported as ErrorClassifyPtrnAdd.
                cPatternID = (Int32)info.retData;
            }
            catch (Exception exp)
            {
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyPtrnAdd;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Deletes a classify pattern by its cPatternID. It mirrors Del, using ErrorClassifyPtrnDel
        /// as the fallback code.
        /// </summary>
        public BesErrorID DelPattern(ClassifyPatternDel cpDel, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // DelClassifyPatternQuery needs only cPatternID, so a null object is the only rejected
            // input.
            if (cpDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyPatternDel;
                info.obj = cpDel;

                // No result is unpacked; success means only that the delete query executed.
                retValue = DelClassifyPattern(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify pattern deletion.");
                }
            }
            catch (Exception exp)
            {
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyPtrnDel;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Changes a pattern's name, note, share flag and its classify membership. Ids to remove
        /// and ids to add each go as XML in the same stored-procedure call built by
        /// ChangeClassifyPatternQuery.
        /// </summary>
        public BesErrorID ChangePatternInfo(ClassifyPatternChangeInfo changeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // reqInfo is not tested here; ChangeClassifyPatternQuery throws with InvalidParam when
            // it is null.
            if (changeInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyPatternChangeInfo;
                info.obj = changeInfo;

                // Returns ExecuteSQL's code unchanged, so a database failure keeps its own code
                // instead of ErrorClassifyPtrnChange.
                retValue = ChangeClassifyPattern(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify pattern change.");
                }
            }
            catch (Exception exp)
            {
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyPtrnChange;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Searches classify patterns. Each pattern in the result carries the list of classify type
        /// ids that SearchClassifyPattern collected from the joined rows.
        /// </summary>
        public BesErrorID SearchPattern(ClassifyPatternSearchParam param, out ClassifyPatternSearchResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            result = new ClassifyPatternSearchResult();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // As in SearchList, result is already an empty object when this early return happens.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyPatternSearch;
                info.obj = param;

                retValue = SearchClassifyPattern(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred during classify pattern search.");
                }

                // This is the ClassifyPatternSearchResult built by SearchClassifyPattern; it is
                // set only when IsDBUse is on.
                result = (ClassifyPatternSearchResult)info.retData;
            }
            catch (Exception exp)
            {
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyPtrnSearch;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Sets which machines belong to a classify pattern. The machine ids to remove and to add
        /// travel as two XML values in one call to the stored procedure built by
        /// BelongToClassifyForHWQuery.
        /// </summary>
        public BesErrorID BelongClassifyForHW(ClassifyPatternBelongHW hwSet, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // reqInfo holds the pattern id and is mandatory; optInfo holds the two id lists and
            // may be null, in which case neither list is sent.
            if (hwSet == null || hwSet.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyPatternBlngHW;
                info.obj = hwSet;

                // Returns ExecuteSQL's result only; nothing is read back from the membership
                // change.
                retValue = BelongToClassifyPatternForHW(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred when let machines belong to the Classify.");
                }
            }
            catch (Exception exp)
            {
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyPtrnBlngHW;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Group counterpart of BelongClassifyForHW: it sends group ids instead of machine ids to
        /// the stored procedure chosen by BelongToClassifyForHWGroupQuery, with
        /// ErrorClassifyPtrnBlngHWGroup as the fallback.
        /// </summary>
        public BesErrorID BelongClassifyForHWGroup(ClassifyPatternBelongHWGroup groupSet, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // The same two-level check as for machines, because the query builder reads
            // reqInfo.cPatternID.
            if (groupSet == null || groupSet.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ClassifyPatternBlngHWGroup;
                info.obj = groupSet;

                retValue = BelongToClassifyPatternForHWGroup(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error occurred when let machine groups belong to the Classify.");
                }
            }
            catch (Exception exp)
            {
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyPtrnBlngHWGroup;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

		/// <summary>
		/// Runs two classify-file searches for the same fileSearch, ClassifyWCamSearch and then
		/// ClassifyWCamSearchForBWC, and merges their rows. It then unpacks each row's ClassifyData
		/// and ContentsWCAM XML columns into classifyList, caseFile and classifyInfo. All outputs
		/// are created up front and filled in place, so after a failure the caller keeps whatever
		/// was added before it.
		/// </summary>
		public BesErrorID ClassifyWCamSearch(ClassifyFileSearch fileSearch, out WCamClassifyInfo classifyInfo, out List<String> classifyList, out List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile, out DBErrorInfo err)
		{
			caseFile = new List<ContentsDetailInfo.ContentsCaseFileDetail>();
			classifyList = new List<String>();
			err = new DBErrorInfo();
			classifyInfo = new WCamClassifyInfo();

			// As in the other entry points, this runs before the busy flag is claimed.
			this.ThrowDisposeExcept();
			lock (procExe)
			{
				if (procExe.SyncFlag)
				{
					BesOutputLog.OutputError("Busy");
					return BesErrorID.ErrorGenericBusy;
				}
				procExe.SyncFlag = true;
			}

			// Only the search object is required; its fields go unchecked into the two queries.
			if (fileSearch == null)
			{
				err.errID = DBErrorID.InvalidParam;
				this.EndServer();

				return BesErrorID.ErrorGenericParam;
			}

			BesErrorID retValue = BesErrorID.ErrorSuccess;
			BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

			try
			{
				// ProcInit is called before each of the two searches that share this info object.
				ProcInit();
				info.proc = ProcID.ClassifyWCamSearch;
				info.obj = fileSearch;

				// Both searches go through the retrying helper. Each may pause twice for one
				// second before giving up, all while this manager's busy flag stays claimed.
				retValue = this.ClassifyFileSearch(ref info);
				if (!retValue.IsSuccess())
				{
					throw new Exception("An error Search WCAM ClassifyFile.");
				}

                // レポート作成分
                List<SQLReadData> resultClassifyData = info.data;

                // 写し作成分
				ProcInit();
				// The info object is reused; only proc and obj are set again, and
				// ClassifyFileSearch clears info.err.err before executing, so a message from the
				// first search does not carry over.
				info.proc = ProcID.ClassifyWCamSearchForBWC;
				info.obj = fileSearch;

				// A failure here keeps the helper's code, and the rows already taken from the
				// first search are discarded with the exception.
				retValue = this.ClassifyFileSearch(ref info);
				if (!retValue.IsSuccess())
				{
					throw new Exception("An error Search WCAM ClassifyFile.");
				}

                // The first search's rows were taken into resultClassifyData before the second
                // call refilled info.data; appending keeps the first search's rows ahead of the
                // second's.
                resultClassifyData.AddRange(info.data);

				// The check list spans every row of both searches, so a CaseFileID that appears in
				// several rows or in both result sets yields one caseFile entry.
				List<String> caseFileIdCheckList = new List<string>();
                foreach (SQLReadData rDat in resultClassifyData)
				{
					_setFromClassifyData(rDat, ref classifyList, ref caseFileIdCheckList, ref caseFile);
					// This also overwrites fileSearch.ContentsId from each ContentsWCAM node's
					// BaseID. That happens after both queries have run, so it does not change what
					// they searched for.
					_setFromContentsWCAM(rDat, ref classifyInfo, ref fileSearch);
				}

			}
			catch (Exception exp)
			{
				// An XML load or number parse failure while unpacking lands here with retValue
				// still success.
				err = info.err;
				BesOutputLog.OutputError(exp.Message);
				if (string.IsNullOrEmpty(err.err))
				{
					err.err = exp.Message;
				}

				if (retValue.IsSuccess())
				{
					// This fallback covers both searches and any parsing error thrown by the two
					// unpacking helpers.
					retValue = BesErrorID.ErrorClassifyFileSearch;
				}
			}
			finally
			{
				this.EndServer();
			}

			return retValue;
		}

		/// <summary>
		/// Runs one classify-file search and reduces its rows to distinct event types, distinct
		/// case files, and the EContentsID values of rows whose TITLE is WCAMEXISTS. Unlike
		/// ClassifyWCamSearch, it reads these from plain columns of each row, not from XML.
		/// </summary>
		public BesErrorID ClassifyFileSearch(ClassifyFileSearch fileSearch, out List<String> classifyList, out List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile, out List<int> baseContentsIdList, out DBErrorInfo err)
        {
            // Holds the CaseFileID strings already turned into caseFile entries. They are compared
            // as strings, so "7" and "07" count as different ids even though both parse to 7.
            List<String> caseFileIdCheckList = new List<string>();
            err = new DBErrorInfo();
            classifyList = new List<String>();
            caseFile = new List<ContentsDetailInfo.ContentsCaseFileDetail>();
            baseContentsIdList = new List<int>();

            this.ThrowDisposeExcept();
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            if (fileSearch == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();

                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                // This is a single search, so ProcInit runs once, and the retrying helper gives
                // the query up to three attempts.
                ProcInit();
                info.proc = ProcID.ClassifyFileSearch;
                info.obj = fileSearch;

                retValue = this.ClassifyFileSearch(ref info);
                if (!retValue.IsSuccess())
                {
                    throw new Exception("An error Search ClassifyFile.");
                }
                List<SQLReadData> resultData = info.data;
                ContentsDetailInfo.ContentsCaseFileDetail caseFileData = new ContentsDetailInfo.ContentsCaseFileDetail();
                // With no rows, all three out lists stay empty and the method returns
                // ErrorSuccess.
                if (resultData.Count != 0)
                {
                    for (int i = 0; i < resultData.Count; i++)
                    {
                        // Null or empty event types are skipped. IndexOf keeps first-seen order
                        // without repeats; for example, rows with EventType A, B, A give
                        // classifyList [A, B].
                        if (resultData[i].data["EventType"] != null && String.Empty != resultData[i].data["EventType"].ToString())
                        {
                            if (-1 == classifyList.IndexOf(resultData[i].data["EventType"].ToString()))
                            {
                                classifyList.Add(resultData[i].data["EventType"].ToString());
                            }
                        }
                        // A case-file entry is built only the first time its CaseFileID appears.
                        // Name and Number come from that first row and are left unset when null.
                        if (resultData[i].data["CaseFileID"] != null && String.Empty != resultData[i].data["CaseFileID"].ToString())
                        {
                            if (-1 == caseFileIdCheckList.IndexOf(resultData[i].data["CaseFileID"].ToString()))
                            {
                                caseFileData = new ContentsDetailInfo.ContentsCaseFileDetail();
                                // int.Parse throws on a non-numeric CaseFileID. The catch then
                                // reports ErrorClassifyFileSearch, and the out lists keep the
                                // entries added from earlier rows.
                                caseFileData.caseFileID = int.Parse(resultData[i].data["CaseFileID"].ToString());
                                if (resultData[i].data["Name"] != null)
                                {
                                    caseFileData.name = resultData[i].data["Name"].ToString();
                                }
                                if (resultData[i].data["Number"] != null)
                                {
                                    caseFileData.number = resultData[i].data["Number"].ToString();
                                }
                                caseFile.Add(caseFileData);
                                caseFileIdCheckList.Add(resultData[i].data["CaseFileID"].ToString());
                            }
                        }

						// ContainsKey is checked first, so rows without a TITLE column are skipped
						// instead of being indexed.
						if(resultData[i].data.ContainsKey("TITLE") && resultData[i].data["TITLE"] != null)
						{
							// Only the exact, case-sensitive string WCAMEXISTS selects a row for
							// baseContentsIdList; any other title leaves the list unchanged.
							if("WCAMEXISTS" == resultData[i].data["TITLE"].ToString())
							{ 
								int allocatedId = -1;
								int.TryParse(resultData[i].data["EContentsID"].ToString(), out allocatedId);
								baseContentsIdList.Add(allocatedId);
							}
						}
                    }
                }
            }
            catch (Exception exp)
            {
                // The out lists are not cleared here, so the caller sees the partial results
                // alongside the error.
                err = info.err;

                BesOutputLog.OutputError(exp.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exp.Message;
                }

                if (retValue.IsSuccess())
                {
                    retValue = BesErrorID.ErrorClassifyFileSearch;
                }
            }
            finally
            {
                this.EndServer();
            }

            return retValue;
        }

        /// <summary>
        /// Calls Disposing only when disposing is true, and returns true in both cases.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            return true;
        }

        protected BesErrorID AddClassify(ref BaseManager.ProcInfo info)
        {
            // Clears any earlier message so that the caller's fallback to the exception text is
            // not blocked by stale text.
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on AddClassify method");

                return retValue;
            }

            // With IsDBUse off, or with no @CTypeID in the first output row, retData is left
            // unchanged and the helper still reports success.
            if (IsDBUse)
            {
                // Only output[0] is inspected. The key must match the output parameter name set in
                // AddClassifyQuery, so renaming one requires renaming the other.
                if ((!IsNullEmptyHashTable(ref info.output)) && (info.output[0].data.Contains("@CTypeID")))
                {
                    info.retData = info.output[0].data["@CTypeID"];
                }
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// There is nothing to unpack from a delete, so success is simply ExecuteSQL's success; the
        /// log line marks which helper failed.
        /// </summary>
        protected BesErrorID DelClassify(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on DelClassify method");

                return retValue;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Like DelClassify, only ExecuteSQL's outcome matters here.
        /// </summary>
        protected BesErrorID ChangeClassify(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on ChangeClassify method");

                return retValue;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Runs the search and, when IsDBUse is on, turns each row into a ClassifyDetailInfo in row
        /// order, then stores the finished ClassifySearchResult in info.retData.
        /// </summary>
        protected BesErrorID SearchClassify(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on SearchClassify method");

                return retValue;
            }

            if (IsDBUse)
            {
                ClassifySearchResult result = new ClassifySearchResult();
                ClassifyDetailInfo ClassifyInof;

                // A null row list after a successful execute is treated as a bad request. errID is
                // set, and ErrorDBRequest goes back to SearchList, which keeps that code.
                if (info.data == null)
                {
                    info.err.errID = DBErrorID.InvalidRequest;

                    return BesErrorID.ErrorDBRequest;
                }

                // An empty list is valid and produces a result with no entries.
                foreach (SQLReadData rDat in info.data)
                {
                    ClassifyInof = new ClassifyDetailInfo();
                    // The column names read here must match what the stored procedure returns;
                    // ConvertInt's second argument is passed exactly as written for each field.
                    ClassifyInof.sysID = (Int16)BesUtil.ConvertInt(rDat.data["SystemID"], 16);
                    ClassifyInof.classifyID = (Int32)BesUtil.ConvertInt(rDat.data["CTypeID"], 32);
                    ClassifyInof.name = BesUtil.ConvertString(rDat.data["Name"]);
                    ClassifyInof.note = BesUtil.ConvertString(rDat.data["Note"]);
                    // .Value throws when ParseDateTime yields no value. SearchList's retValue is
                    // then still success, so it reports ErrorClassifySearch.
                    ClassifyInof.insertDate = BesUtil.ParseDateTime(rDat.data["InsertDate"]).Value;

                    ClassifyInof.cfnRequired = (bool?)BesUtil.ConvertInt(rDat.data["CFNRequired"], 1);
                    ClassifyInof.cfnFormat = BesUtil.ConvertString(rDat.data["CFNFormat"]);
                    ClassifyInof.cfnExample = BesUtil.ConvertString(rDat.data["CFNExample"]);
                    ClassifyInof.cfnDescription = BesUtil.ConvertString(rDat.data["CFNDescription"]);
                    ClassifyInof.offloadOrder = BesUtil.ConvertInt32Null(rDat.data["OffloadOrder"]);
                    ClassifyInof.isDefault = (bool?)BesUtil.ConvertInt(rDat.data["IsDefault"], 1);

                    result.info.Add(ClassifyInof);
                }

                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }

        protected BesErrorID AddClassifyPattern(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on AddClassifyPattern method");

                return retValue;
            }

            if (IsDBUse)
            {
                // As with @CTypeID, this key must stay in step with the output parameter name in
                // the builder.
                if ((!IsNullEmptyHashTable(ref info.output)) && (info.output[0].data.Contains("@CPatternID")))
                {
                    info.retData = info.output[0].data["@CPatternID"];
                }
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Delete helper with no result to unpack; a failure is logged under its own name and
        /// passed back as is.
        /// </summary>
        protected BesErrorID DelClassifyPattern(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on DelClassifyPattern method");

                return retValue;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Only ExecuteSQL's outcome is returned; the new name, note, share flag and membership are
        /// applied by the stored procedure.
        /// </summary>
        protected BesErrorID ChangeClassifyPattern(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on ChangeClassifyPattern method");

                return retValue;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Runs the pattern search and, when IsDBUse is on, folds the returned rows into one
        /// ClassifyPatternDetailInfo per pattern. Each pattern collects its classify type ids from
        /// the rows that share its key.
        /// </summary>
        protected BesErrorID SearchClassifyPattern(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on SearchClassifyPattern method");

                return retValue;
            }

            if (IsDBUse)
            {
                ClassifyPatternSearchResult result = new ClassifyPatternSearchResult();
                ClassifyPatternDetailInfo patternInof;

                // This mirrors SearchClassify: a missing row list becomes ErrorDBRequest with
                // InvalidRequest recorded.
                if (info.data == null)
                {
                    info.err.errID = DBErrorID.InvalidRequest;

                    return BesErrorID.ErrorDBRequest;
                }

                // ht indexes patterns already created under a SystemID-CPatternID key, so rows for
                // the same pattern merge into one entry; result.info keeps the order in which
                // patterns first appear.
                Hashtable ht = new Hashtable();
                String key;
                foreach (SQLReadData rDat in info.data)
                {
                    // For SystemID 1 and CPatternID 10 the key is "1-10". Rows (1,10,CTypeID 5),
                    // (1,10,CTypeID 7) and (1,11,no CTypeID) give two patterns, the first with
                    // classifID [5, 7] and the second with none.
                    key = string.Format("{0}-{1}", BesUtil.ConvertInt(rDat.data["SystemID"], 16), BesUtil.ConvertInt(rDat.data["CPatternID"], 32));
                    if (!ht.Contains(key))
                    {
                        patternInof = new ClassifyPatternDetailInfo();
                        patternInof.sysID = (Int16)BesUtil.ConvertInt(rDat.data["SystemID"], 16);
                        patternInof.cPatternID = (Int32)BesUtil.ConvertInt(rDat.data["CPatternID"], 32);
                        patternInof.name = BesUtil.ConvertString(rDat.data["Name"]);
                        patternInof.note = BesUtil.ConvertString(rDat.data["Note"]);
                        patternInof.share = (bool)BesUtil.ConvertInt(rDat.data["Share"], 1);
                        // As in SearchClassify, .Value throws if InsertDate yields no value, and
                        // SearchPattern then reports ErrorClassifyPtrnSearch.
                        patternInof.insertDate = BesUtil.ParseDateTime(rDat.data["InsertDate"]).Value;

                        result.info.Add(patternInof);
                        ht.Add(key, patternInof);
                    }
                    else
                    {
                        // Later rows for the same key add only their CTypeID; their other columns
                        // are not compared with the first row's.
                        patternInof = (ClassifyPatternDetailInfo)ht[key];
                    }

                    // A null CTypeID adds nothing, so a pattern with no classify types still
                    // appears, with an empty list.
                    if (rDat.data["CTypeID"] != null)
                    {
                        patternInof.classifID.Add((Int32)BesUtil.ConvertInt(rDat.data["CTypeID"], 32));
                    }
                }

                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Machine-membership helper: it runs the query and passes back ExecuteSQL's code, with no
        /// result to read.
        /// </summary>
        protected BesErrorID BelongToClassifyPatternForHW(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on BelongToClassifyPatternFroHW method");

                return retValue;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Group-membership helper with the same behaviour as the machine version.
        /// </summary>
        protected BesErrorID BelongToClassifyPatternForHWGroup(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            retValue = ExecuteSQL(ref info);
            if (!retValue.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred during request on BelongToClassifyPatternFroHWGroup method");

                return retValue;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Runs the file-search query with up to three attempts. It is shared by
        /// ClassifyWCamSearch, ClassifyFileSearch and ClassifyFileSearchForBWC; the other helpers
        /// in this class try only once.
        /// </summary>
        protected BesErrorID ClassifyFileSearch(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;

            BesErrorID retValue = BesErrorID.ErrorSuccess;
            int retryCount = 0;
            while (true)
            {
                retValue = ExecuteSQL(ref info);
                // A success on any attempt breaks out at once, and its rows are left in info.data
                // for the caller.
                if (retValue.IsSuccess()) break;

                retryCount++;
                // Trace: a failure sets retryCount to 1, then logs and sleeps one second; a second
                // failure sets it to 2, then logs and sleeps; a third sets it to 3 and breaks,
                // returning that third failure.
                if (retryCount >= 3) break;


                BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("**** DB error occurred in ClassifyFileSearch. Retrying... ****"), false);
                // The sleep runs while the busy flag is still claimed, so other calls on this
                // manager get ErrorGenericBusy during the pause.
                System.Threading.Thread.Sleep(1000);
            }
            return retValue;
        }

        /// <summary>
        /// Picks a query builder by e.ID. Every ProcID that a public method in this class sets,
        /// fourteen in all, has a branch here.
        /// </summary>
        protected override bool GetQuery(object sender, ref GetQueryArgs e)
        {
            // Cleared first, so an ID with no branch leaves e.Query null; the method returns true
            // either way.
            e.Query = null;
            if(e.ID == ProcID.ClassifyAdd) {
                AddClassifyQuery(ref e);
            } else if(e.ID == ProcID.ClassifyDel) {
                DelClassifyQuery(ref e);
            } else if(e.ID == ProcID.ClassifyChangeInfo) {
                ChangeClassifyQuery(ref e);
            } else if(e.ID == ProcID.ClassifySearch) {
                SearchClassifyQuery(ref e);
            } else if(e.ID == ProcID.ClassifyPatternAdd) {
                AddClassifyPatternQuery(ref e);
            } else if(e.ID == ProcID.ClassifyPatternDel) {
                DelClassifyPatternQuery(ref e);
            } else if(e.ID == ProcID.ClassifyPatternChangeInfo) {
                ChangeClassifyPatternQuery(ref e);
            } else if(e.ID == ProcID.ClassifyPatternSearch) {
                SearchClassifPatternQuery(ref e);
            } else if(e.ID == ProcID.ClassifyPatternBlngHW) {
                BelongToClassifyForHWQuery(ref e);
            } else if(e.ID == ProcID.ClassifyPatternBlngHWGroup) {
                BelongToClassifyForHWGroupQuery(ref e);
            } else if(e.ID == ProcID.ClassifyWCamSearch) {
				ClassifyWCamFileSearchQuery(ref e);
			} else if(e.ID == ProcID.ClassifyFileSearch) {
				ClassifyFileSearchQuery(ref e);
			} else if(e.ID == ProcID.ClassifyFileSearchForBWC) {
				ClassifyFileSearchQueryForBWC(ref e);
			} else if(e.ID == ProcID.ClassifyWCamSearchForBWC) {
				ClassifyWCamFileSearchQueryForBWC(ref e);
			}
            return true;
        }

        /// <summary>
        /// Builds one call to dbo.gsp_ClassifyPatternForHWGroupBlng. It sends the system id, the
        /// pattern id, the optional delete and add group-id XML, and then the user id.
        /// </summary>
        protected void BelongToClassifyForHWGroupQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyPatternBelongHWGroup reqInf = (ClassifyPatternBelongHWGroup)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            // This repeats the public method's check because the builder reads the request only
            // from e.Info; e.ErrID is set before the bare exception so the cause is recorded.
            if (reqInf == null || reqInf.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            // Every builder in this class produces exactly one stored-procedure query with
            // Transaction off and ErrorCheck on.
            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyPatternForHWGroupBlng";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            // The system id comes from BesEnviroment, not from the request, so membership changes
            // always target the running system.
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@CPatternID";
            sqlParam.value = reqInf.reqInfo.cPatternID;
            param.Add(sqlParam);

            // When optInfo is null, @DelID and @AddID are left out of the list entirely rather
            // than sent as null.
            if (reqInf.optInfo != null)
            {
                sqlParam.param = "@DelID";
                // Both group-id lists are turned into XML by CreateClassifyPatternBlgXML, the same
                // helper the machine builder uses.
                sqlParam.value = this.CreateClassifyPatternBlgXML(reqInf.optInfo.delGroupID);
                param.Add(sqlParam);

                sqlParam.param = "@AddID";
                sqlParam.value = this.CreateClassifyPatternBlgXML(reqInf.optInfo.addGroupID);
                param.Add(sqlParam);
            }

            // The classify and pattern builders send procUserID; the four file-search builders
            // below do not.
            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Same layout as the group builder, but it sends machine ids to
        /// dbo.gsp_ClassifyPatternForHWBlng.
        /// </summary>
        protected void BelongToClassifyForHWQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyPatternBelongHW reqInf = (ClassifyPatternBelongHW)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (reqInf == null || reqInf.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyPatternForHWBlng";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@CPatternID";
            sqlParam.value = reqInf.reqInfo.cPatternID;
            param.Add(sqlParam);

            if (reqInf.optInfo != null)
            {
                sqlParam.param = "@DelID";
                // delMachineID and addMachineID take the places that group ids fill in the group
                // builder, under the same parameter names.
                sqlParam.value = this.CreateClassifyPatternBlgXML(reqInf.optInfo.delMachineID);
                param.Add(sqlParam);

                sqlParam.param = "@AddID";
                sqlParam.value = this.CreateClassifyPatternBlgXML(reqInf.optInfo.addMachineID);
                param.Add(sqlParam);
            }

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Sends every search field to dbo.gsp_ClassifyPatternSearch whether or not it is set, so
        /// the filtering is decided by the stored procedure.
        /// </summary>
        protected void SearchClassifPatternQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyPatternSearchParam searchInfo = (ClassifyPatternSearchParam)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (searchInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyPatternSearch";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            // The request's sysID is passed through BesUtil.IsNullEmpty together with
            // BesEnviroment.SystemID and 0; the other pattern builders send BesEnviroment.SystemID
            // directly.
            sqlParam.value = BesUtil.IsNullEmpty(searchInfo.sysID, BesEnviroment.SystemID, 0);
            param.Add(sqlParam);

            sqlParam.param = "@CPatternID";
            sqlParam.value = searchInfo.cPatternID;
            param.Add(sqlParam);

            sqlParam.param = "@Name";
            sqlParam.value = searchInfo.name;
            param.Add(sqlParam);

            sqlParam.param = "@Note";
            sqlParam.value = searchInfo.note;
            param.Add(sqlParam);

            sqlParam.param = "@Share";
            sqlParam.value = searchInfo.share;
            param.Add(sqlParam);

            sqlParam.param = "@Collate";
            // collate is sent as it is here, while SearchClassifyQuery casts its collate to int.
            sqlParam.value = searchInfo.collate;
            param.Add(sqlParam);

            sqlParam.param = "@HardwareID";
            // The machine and group ids let the search be narrowed to patterns tied to a given
            // machine or group.
            sqlParam.value = searchInfo.machineID;
            param.Add(sqlParam);

            sqlParam.param = "@GroupID";
            sqlParam.value = searchInfo.groupID;
            param.Add(sqlParam);

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Builds the pattern change call. It sends the pattern id, and, when optInfo is present,
        /// the new name, note and share flag plus the classify ids to remove and to add.
        /// </summary>
        protected void ChangeClassifyPatternQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyPatternChangeInfo changeInfo = (ClassifyPatternChangeInfo)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            // reqInfo is checked here because ChangePatternInfo does not check it.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyPatternChange";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@CPatternID";
            sqlParam.value = changeInfo.reqInfo.cPatternID;
            param.Add(sqlParam);

            // Without optInfo, only the system, pattern and user ids are sent.
            if (changeInfo.optInfo != null)
            {
                sqlParam.param = "@Name";
                sqlParam.value = changeInfo.optInfo.name;
                param.Add(sqlParam);

                sqlParam.param = "@Note";
                sqlParam.value = changeInfo.optInfo.note;
                param.Add(sqlParam);

                sqlParam.param = "@Share";
                sqlParam.value = changeInfo.optInfo.share;
                param.Add(sqlParam);

                sqlParam.param = "@DelID";
                // delClassifyID and addClassifyID are each converted by CreateClassifyPatternXML,
                // the helper AddClassifyPatternQuery uses for a new pattern's classify ids.
                sqlParam.value = this.CreateClassifyPatternXML(changeInfo.optInfo.delClassifyID);
                param.Add(sqlParam);

                sqlParam.param = "@AddId";
                sqlParam.value = this.CreateClassifyPatternXML(changeInfo.optInfo.addClassifyID);
                param.Add(sqlParam);
            }

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Builds the pattern delete call, which carries only three parameters: system id, pattern
        /// id and user id.
        /// </summary>
        protected void DelClassifyPatternQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyPatternDel cpDel = (ClassifyPatternDel)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (cpDel == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyPatternDel";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@CPatternID";
            sqlParam.value = cpDel.cPatternID;
            param.Add(sqlParam);

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        protected void AddClassifyPatternQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyPatternSet cpSet = (ClassifyPatternSet)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (cpSet == null || cpSet.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyPatternAdd";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@CTypeID";
            // @CTypeID here carries the XML of every classify id for the new pattern, not a single
            // id as in the classify builders.
            sqlParam.value = CreateClassifyPatternXML(cpSet.reqInfo.classifyID);
            param.Add(sqlParam);

            sqlParam.param = "@Name";
            sqlParam.value = cpSet.reqInfo.name;
            param.Add(sqlParam);

            sqlParam.param = "@Share";
            sqlParam.value = cpSet.reqInfo.share;
            param.Add(sqlParam);

            // The note is the only optional field; without optInfo, no @Note parameter is sent.
            if (cpSet.optInfo != null)
            {
                sqlParam.param = "@Note";
                sqlParam.value = cpSet.optInfo.note;
                param.Add(sqlParam);
            }

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            // The value holds SqlDbType.Int and output is set, and AddClassifyPattern reads the id
            // back under this same name.
            sqlParam.param = "@CPatternID";
            sqlParam.value = System.Data.SqlDbType.Int;
            sqlParam.output = true;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Builds the classify search call; like the pattern search, it sends every filter field
        /// whether set or not.
        /// </summary>
        protected void SearchClassifyQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifySearchParam searchInfo = (ClassifySearchParam)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (searchInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifySearch";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            // The same IsNullEmpty choice of system id as in the pattern search builder.
            sqlParam.value = BesUtil.IsNullEmpty(searchInfo.sysID, BesEnviroment.SystemID, 0);
            param.Add(sqlParam);

            sqlParam.param = "@CTypeID";
            sqlParam.value = searchInfo.classifyID;
            param.Add(sqlParam);

            sqlParam.param = "@Name";
            sqlParam.value = searchInfo.name;
            param.Add(sqlParam);

            sqlParam.param = "@Note";
            sqlParam.value = searchInfo.note;
            param.Add(sqlParam);

            sqlParam.param = "@Collate";
            // collate is cast to int before sending, unlike in the pattern search.
            sqlParam.value = (int)searchInfo.collate;
            param.Add(sqlParam);

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            sqlParam.param = "@IsDefault";
            sqlParam.value = searchInfo.isDefault;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Builds the classify change call. When optInfo is present, all eight optional fields are
        /// sent together, including null ones; without it, only the system, type and user ids go.
        /// </summary>
        protected void ChangeClassifyQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyChangeInfo changeInfo = (ClassifyChangeInfo)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            // reqInfo is checked here because ChangeInfo does not check it.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyChange";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@CTypeID";
            sqlParam.value = changeInfo.reqInfo.classifyID;
            param.Add(sqlParam);


            if (changeInfo.optInfo != null)
            {
                sqlParam.param = "@Name";
                sqlParam.value = changeInfo.optInfo.name;
                param.Add(sqlParam);

                sqlParam.param = "@Note";
                sqlParam.value = changeInfo.optInfo.note;
                param.Add(sqlParam);

                sqlParam.param = "@CFNRequired";
                sqlParam.value = changeInfo.optInfo.cfnRequired;
                param.Add(sqlParam);

                sqlParam.param = "@CFNFormat";
                sqlParam.value = changeInfo.optInfo.cfnFormat;
                param.Add(sqlParam);

                sqlParam.param = "@CFNExample";
                sqlParam.value = changeInfo.optInfo.cfnExample;
                param.Add(sqlParam);

                sqlParam.param = "@CFNDescription";
                sqlParam.value = changeInfo.optInfo.cfnDescription;
                param.Add(sqlParam);

                // IsDefault can be changed here but is not sent when adding, and RegMax is sent
                // only when adding.
                sqlParam.param = "@IsDefault";
                sqlParam.value = changeInfo.optInfo.isDefault;
                param.Add(sqlParam);

                sqlParam.param = "@OffloadOrder";
                sqlParam.value = changeInfo.optInfo.offloadOrder;
                param.Add(sqlParam);
            }

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Builds the classify delete call with only system id, type id and user id.
        /// </summary>
        protected void DelClassifyQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyDel cDel = (ClassifyDel)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (cDel == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyDel";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@CTypeID";
            sqlParam.value = cDel.classifyID;
            param.Add(sqlParam);

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        protected void AddClassifyQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifySet cSet = (ClassifySet)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (cSet == null || cSet.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ClassifyAdd";

            param = new List<SQLParameter>();

            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            param.Add(sqlParam);

            sqlParam.param = "@Name";
            sqlParam.value = cSet.reqInfo.name;
            param.Add(sqlParam);

            // With optInfo present, its seven fields are sent together; otherwise only the name is
            // sent along with the system and user ids.
            if (cSet.optInfo != null)
            {
                sqlParam.param = "@Note";
                sqlParam.value = cSet.optInfo.note;
                param.Add(sqlParam);

                sqlParam.param = "@RegMax";
                sqlParam.value = cSet.optInfo.regMax;
                param.Add(sqlParam);

                sqlParam.param = "@CFNRequired";
                sqlParam.value = cSet.optInfo.cfnRequired;
                param.Add(sqlParam);

                sqlParam.param = "@CFNFormat";
                sqlParam.value = cSet.optInfo.cfnFormat;
                param.Add(sqlParam);

                sqlParam.param = "@CFNExample";
                sqlParam.value = cSet.optInfo.cfnExample;
                param.Add(sqlParam);

                sqlParam.param = "@CFNDescription";
                sqlParam.value = cSet.optInfo.cfnDescription;
                param.Add(sqlParam);

                sqlParam.param = "@OffloadOrder";
                sqlParam.value = cSet.optInfo.offloadOrder;
                param.Add(sqlParam);
            }

            sqlParam.param = "@ProcUserID";
            sqlParam.value = procUserID;
            param.Add(sqlParam);

            // This is the same name AddClassify looks up, with the value set to SqlDbType.Int and
            // output on.
            sqlParam.param = "@CTypeID";
            sqlParam.value = System.Data.SqlDbType.Int;
            sqlParam.output = true;
            param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        protected void ClassifyWCamFileSearchQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyFileSearch searchInfo = (ClassifyFileSearch)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            // Reached only through a public search method that has already rejected null, but the
            // builder checks again because it sees the request only through e.Info.
            if (searchInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_SearchClassifyWCam";

            param = new List<SQLParameter>();

            sqlParam.param = "@OID";
            sqlParam.value = searchInfo.officerId;
            param.Add(sqlParam);

            sqlParam.param = "@RecSt";
            sqlParam.value = searchInfo.recStDateTime;
            param.Add(sqlParam);

            sqlParam.param = "@RecEd";
            sqlParam.value = searchInfo.recEdDateTime;
            param.Add(sqlParam);

            sqlParam.param = "@SysID";
            // systemId comes from the request itself, not from BesEnviroment.SystemID as in the
            // classify builders.
            sqlParam.value = searchInfo.systemId;
            param.Add(sqlParam);

			sqlParam.param = "@ContentsId";
			// ContentsId is read when the query is built; in ClassifyWCamSearch,
			// _setFromContentsWCAM writes this field only after both queries have run.
			sqlParam.value = searchInfo.ContentsId;
			param.Add(sqlParam);

            query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }

        /// <summary>
        /// Variant for ProcID.ClassifyFileSearch, used by the public ClassifyFileSearch, with the
        /// same five parameters.
        /// </summary>
        protected void ClassifyFileSearchQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ClassifyFileSearch searchInfo = (ClassifyFileSearch)e.Info;

            SQLParameter sqlParam = new SQLParameter();

            if (searchInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;

                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_SearchClassifyFile";

            param = new List<SQLParameter>();

            sqlParam.param = "@OID";
            sqlParam.value = searchInfo.officerId;
            param.Add(sqlParam);

            sqlParam.param = "@RecSt";
            sqlParam.value = searchInfo.recStDateTime;
            param.Add(sqlParam);

            sqlParam.param = "@RecEd";
            sqlParam.value = searchInfo.recEdDateTime;
            param.Add(sqlParam);

            sqlParam.param = "@SysID";
            sqlParam.value = searchInfo.systemId;
            param.Add(sqlParam);

			sqlParam.param = "@ContentsId";
			sqlParam.value = searchInfo.ContentsId;
			param.Add(sqlParam);

			query.Parameter = param;

            queryList.Add(query);

            e.Query = queryList;
        }


		/// <summary>
		/// Variant for the second query of ClassifyWCamSearch, calling
		/// dbo.gsp_SearchClassifyWCamForBWC.
		/// </summary>
		protected void ClassifyWCamFileSearchQueryForBWC(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryList = new List<QueryParameter>();

			List<SQLParameter> param = null;

			ClassifyFileSearch searchInfo = (ClassifyFileSearch)e.Info;

			SQLParameter sqlParam = new SQLParameter();

			if(searchInfo == null)
			{
				e.ErrID = DBErrorID.InvalidParam;

				throw new Exception();
			}

			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "dbo.gsp_SearchClassifyWCamForBWC";

			param = new List<SQLParameter>();

			sqlParam.param = "@OID";
			sqlParam.value = searchInfo.officerId;
			param.Add(sqlParam);

			sqlParam.param = "@RecSt";
			sqlParam.value = searchInfo.recStDateTime;
			param.Add(sqlParam);

			sqlParam.param = "@RecEd";
			sqlParam.value = searchInfo.recEdDateTime;
			param.Add(sqlParam);

			sqlParam.param = "@SysID";
			sqlParam.value = searchInfo.systemId;
			param.Add(sqlParam);

			sqlParam.param = "@ContentsId";
			sqlParam.value = searchInfo.ContentsId;
			param.Add(sqlParam);

			query.Parameter = param;

			queryList.Add(query);

			e.Query = queryList;
		}

		/// <summary>
		/// Variant used by ClassifyFileSearchForBWC, calling dbo.gsp_SearchClassifyFileForBWC.
		/// </summary>
		protected void ClassifyFileSearchQueryForBWC(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryList = new List<QueryParameter>();

			List<SQLParameter> param = null;

			ClassifyFileSearch searchInfo = (ClassifyFileSearch)e.Info;

			SQLParameter sqlParam = new SQLParameter();

			if(searchInfo == null)
			{
				e.ErrID = DBErrorID.InvalidParam;

				throw new Exception();
			}

			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "dbo.gsp_SearchClassifyFileForBWC";

			param = new List<SQLParameter>();

			sqlParam.param = "@OID";
			sqlParam.value = searchInfo.officerId;
			param.Add(sqlParam);

			sqlParam.param = "@RecSt";
			sqlParam.value = searchInfo.recStDateTime;
			param.Add(sqlParam);

			sqlParam.param = "@RecEd";
			sqlParam.value = searchInfo.recEdDateTime;
			param.Add(sqlParam);

			sqlParam.param = "@SysID";
			sqlParam.value = searchInfo.systemId;
			param.Add(sqlParam);

			sqlParam.param = "@ContentsId";
			sqlParam.value = searchInfo.ContentsId;
			param.Add(sqlParam);

			query.Parameter = param;

			queryList.Add(query);

			e.Query = queryList;
		}

		/// <summary>
		/// Applies the same reduction as ClassifyFileSearch to the ClassifyFileSearchForBWC query,
		/// differing only in how baseContentsIdList is filled.
		/// </summary>
		public BesErrorID ClassifyFileSearchForBWC(ClassifyFileSearch fileSearch, out List<String> classifyList, out List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile, out List<int> baseContentsIdList, out DBErrorInfo err)
		{
			List<String> caseFileIdCheckList = new List<string>();
			err = new DBErrorInfo();
			classifyList = new List<String>();
			caseFile = new List<ContentsDetailInfo.ContentsCaseFileDetail>();
			baseContentsIdList = new List<int>();

			this.ThrowDisposeExcept();
			lock(procExe) {
				if(procExe.SyncFlag) {
					BesOutputLog.OutputError("Busy");
					return BesErrorID.ErrorGenericBusy;
				}
				procExe.SyncFlag = true;
			}

			if(fileSearch == null) {
				err.errID = DBErrorID.InvalidParam;
				this.EndServer();

				return BesErrorID.ErrorGenericParam;
			}

			BesErrorID retValue = BesErrorID.ErrorSuccess;
			BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

			try {
				ProcInit();
				info.proc = ProcID.ClassifyFileSearchForBWC;
				info.obj = fileSearch;

				// This uses the same three-attempt helper as the other file searches.
				retValue = this.ClassifyFileSearch(ref info);
				if(!retValue.IsSuccess()) {
					throw new Exception("An error Search ClassifyFile.");
				}
				List<SQLReadData> resultData = info.data;
				ContentsDetailInfo.ContentsCaseFileDetail caseFileData = new ContentsDetailInfo.ContentsCaseFileDetail();
				if(resultData.Count != 0) {
					for(int i = 0; i < resultData.Count; i++) {
						if(resultData[i].data["EventType"] != null && String.Empty != resultData[i].data["EventType"].ToString()) {
							if(-1 == classifyList.IndexOf(resultData[i].data["EventType"].ToString())) {
								classifyList.Add(resultData[i].data["EventType"].ToString());
							}
						}
						if(resultData[i].data["CaseFileID"] != null && String.Empty != resultData[i].data["CaseFileID"].ToString()) {
							// Case files are removed from repeats by their CaseFileID string,
							// exactly as in ClassifyFileSearch.
							if(-1 == caseFileIdCheckList.IndexOf(resultData[i].data["CaseFileID"].ToString())) {
								caseFileData = new ContentsDetailInfo.ContentsCaseFileDetail();
								caseFileData.caseFileID = int.Parse(resultData[i].data["CaseFileID"].ToString());
								if(resultData[i].data["Name"] != null) {
									caseFileData.name = resultData[i].data["Name"].ToString();
								}
								if(resultData[i].data["Number"] != null) {
									caseFileData.number = resultData[i].data["Number"].ToString();
								}
								caseFile.Add(caseFileData);
								caseFileIdCheckList.Add(resultData[i].data["CaseFileID"].ToString());
							}
						}

						if(resultData[i].data.ContainsKey("TITLE") && resultData[i].data["TITLE"] != null) {
							if("WCAMEXISTS" == resultData[i].data["TITLE"].ToString()) {
								int allocatedId = -1;
								// An id is added only if it parses and is not already listed; for
								// example, two WCAMEXISTS rows with EContentsID 42 give
								// baseContentsIdList [42].
								if(int.TryParse(resultData[i].data["EContentsID"].ToString(), out allocatedId) && !baseContentsIdList.Contains(allocatedId)) {
									baseContentsIdList.Add(allocatedId);
								}
							}
						}
					}
				}
			} catch(Exception exp) {
				err = info.err;

				BesOutputLog.OutputError(exp.Message);
				if(string.IsNullOrEmpty(err.err)) {
					err.err = exp.Message;
				}

				if(retValue.IsSuccess()) {
					retValue = BesErrorID.ErrorClassifyFileSearch;
				}
			} finally {
				this.EndServer();
			}

			return retValue;
		}

		#region sub
		/// <summary>
		/// Applies the same event-type and case-file de-duplication as ClassifyFileSearch, but to
		/// the child elements of a row's ClassifyData XML, with attributes in place of columns. The
		/// three lists are shared across calls, so entries from earlier rows block repeats.
		/// </summary>
		void _setFromClassifyData(SQLReadData rDat, ref List<String> classifyList, ref List<String> caseFileIdCheckList, ref List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile)
        {
            // Rows without the column, or with a null value, add nothing.
            if (rDat.data.Contains("ClassifyData") && rDat.data["ClassifyData"] != null )
            {
                XmlDocument xDoc = new XmlDocument();
                // LoadXml throws on malformed text, which ends ClassifyWCamSearch in its catch
                // with ErrorClassifyFileSearch.
                xDoc.LoadXml(rDat.data["ClassifyData"].ToString());

                // The document's first child node is taken as the container, and each of its
                // children is read as one record.
                XmlNodeList nList = xDoc.ChildNodes[0].ChildNodes;

                foreach (XmlNode nDat in nList)
                {
                    if (BesUtil.GetXmlAttrValue(nDat.Attributes["EventType"]) != null && String.Empty != BesUtil.GetXmlAttrValue(nDat.Attributes["EventType"]).ToString())
                    {
                        if (-1 == classifyList.IndexOf(BesUtil.GetXmlAttrValue(nDat.Attributes["EventType"]).ToString()))
                        {
                            classifyList.Add(BesUtil.GetXmlAttrValue(nDat.Attributes["EventType"]).ToString());
                        }
                    }
                    if (BesUtil.GetXmlAttrValue(nDat.Attributes["CaseFileID"]) != null && String.Empty != BesUtil.GetXmlAttrValue(nDat.Attributes["CaseFileID"]).ToString())
                    {
                        // The check list is shared with every other row of both searches, so the
                        // first record carrying a given CaseFileID supplies the Name and Number.
                        if (-1 == caseFileIdCheckList.IndexOf(BesUtil.GetXmlAttrValue(nDat.Attributes["CaseFileID"]).ToString()))
                        {
                            ContentsDetailInfo.ContentsCaseFileDetail caseFileData = new ContentsDetailInfo.ContentsCaseFileDetail();
                            // A non-numeric CaseFileID attribute makes int.Parse throw, leaving
                            // earlier records already added.
                            caseFileData.caseFileID = int.Parse(BesUtil.GetXmlAttrValue(nDat.Attributes["CaseFileID"]).ToString());
                            if (BesUtil.GetXmlAttrValue(nDat.Attributes["Name"]) != null)
                            {
                                caseFileData.name = BesUtil.GetXmlAttrValue(nDat.Attributes["Name"]).ToString();
                            }
                            if (BesUtil.GetXmlAttrValue(nDat.Attributes["Number"]) != null)
                            {
                                caseFileData.number = BesUtil.GetXmlAttrValue(nDat.Attributes["Number"]).ToString();
                            }
                            caseFile.Add(caseFileData);
                            caseFileIdCheckList.Add(BesUtil.GetXmlAttrValue(nDat.Attributes["CaseFileID"]).ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one WCamClassifyData to classifyInfo for each child of the first node in the row's
        /// ContentsWCAM XML, and copies each node's BaseID into fileSearch.ContentsId.
        /// </summary>
        void _setFromContentsWCAM(SQLReadData rDat, ref WCamClassifyInfo classifyInfo, ref ClassifyFileSearch fileSearch)
        {
            if (rDat.data.Contains("ContentsWCAM") && rDat.data["ContentsWCAM"] != null)
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(rDat.data["ContentsWCAM"].ToString());

                foreach (XmlNode nDat in xDoc.ChildNodes[0].ChildNodes)
                {
                    // SystemID, EContentsID, Path, ClassifyCount, CaseFileCount and CopyKind are
                    // converted with ToString() and parsed, so a parse failure throws. MetaName,
                    // FileName, Field4, Field5 and EventDesc are only cast to string, so a null
                    // passes through. Enum.Parse accepts a ContentsKind member name or a numeric
                    // string.
                    classifyInfo.classifyInfo.Add(new WCamClassifyInfo.WCamClassifyData()
                    {
                        systemId = short.Parse(BesUtil.GetXmlAttrValue(nDat.Attributes["SystemID"]).ToString()),
                        ContentsId = int.Parse(BesUtil.GetXmlAttrValue(nDat.Attributes["EContentsID"]).ToString()),
                        Path = BesUtil.GetXmlAttrValue(nDat.Attributes["Path"]).ToString(),
                        MetaName = (string)BesUtil.GetXmlAttrValue(nDat.Attributes["MetaName"]),
                        FileName = (string)BesUtil.GetXmlAttrValue(nDat.Attributes["FileName"]),
                        Field4 = (string)BesUtil.GetXmlAttrValue(nDat.Attributes["Field4"]),
                        Field5 = (string)BesUtil.GetXmlAttrValue(nDat.Attributes["Field5"]),
                        EventDesc = (string)BesUtil.GetXmlAttrValue(nDat.Attributes["EventDesc"]),
                        ClassifyCount = int.Parse(BesUtil.GetXmlAttrValue(nDat.Attributes["ClassifyCount"]).ToString()),
                        CaseFileNoCount = int.Parse(BesUtil.GetXmlAttrValue(nDat.Attributes["CaseFileCount"]).ToString()),
                        ClassifyTime = BesUtil.ParseDateTime(BesUtil.GetXmlAttrValue(nDat.Attributes["ClassifyTime"])),
                        CopyKind = (ContentsKind)Enum.Parse(typeof(ContentsKind),
                            BesUtil.GetXmlAttrValue(nDat.Attributes["CopyKind"]).ToString())
                    });
                    // This is overwritten for every node, so after the loop ContentsId holds the
                    // last node's BaseID; with nodes whose BaseID is 5 and then 9, it ends as 9.
                    fileSearch.ContentsId = int.Parse(BesUtil.GetXmlAttrValue(nDat.Attributes["BaseID"]).ToString());
                }
            }
        }
        #endregion
    }
}
