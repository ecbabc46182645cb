/*
 * Runs each content operation (magazine mail, temporary Azure file cleanup, evidence rules, free
 * and officer fields, classify checks, verify timeout, retention and the month-crossing move
 * check) through a public wrapper that hands a BaseManager.ProcInfo by reference to a worker
 * overload. The wrappers share one sequence: claim procExe.SyncFlag under a lock or return
 * ErrorGenericBusy, reject a null argument where one is taken, call ProcInit, fill info.proc and
 * info.obj, run the worker, then unbox info.retData where a result is expected. A failing worker
 * code is turned into an exception, so a single catch block copies info.err, logs the message and
 * chooses a fallback code. EndServer runs in finally once the try is entered. RestoreArchive is a
 * worker in the same ProcInfo style that passes the request to ExecuteSQL.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading;
using System.Security;
using System.Security.Cryptography.X509Certificates;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using System.Data.SqlClient;

using Microsoft.Azure.Storage;                      //NuGetからDLL取得
using Microsoft.Azure.Storage.Blob;                 //NuGetからDLL取得
using Microsoft.Azure.Storage.Auth;
using Microsoft.Azure.Storage.DataMovement;         //NuGetからDLL取得
using System.Runtime.CompilerServices;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal partial class ContentsManager : BaseManager, IContentsManager
    {
        /// <summary>
        /// Sends the magazine mail by passing param to the ref overload under
        /// ProcID.ContentsSendMail. It has no out error parameter, so the caller sees only the
        /// returned code; the DBErrorInfo built here stays local.
        /// </summary>
        public ErrorID.BesErrorID SendMagazineMail(ContentsSendMail param)
        {
            DBErrorInfo err = new DBErrorInfo();
            // This call comes before the lock, so it runs even when another operation already
            // holds the busy flag.
            ThrowDisposeExcept();
            // The lock covers only the test-and-set of SyncFlag, so two threads cannot both see it
            // false and both proceed. A caller that finds it set does not wait; it gets
            // ErrorGenericBusy at once.
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // The null check comes after the flag is claimed but before the try, so the finally
            // with EndServer does not run on this path. The flag is cleared by hand because
            // nothing else on this path would reset it, and later calls would then see a busy
            // manager.
            if (null == param)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            // Created before the try so that the catch block can still read info.err. It carries
            // the step id, the input object, the result data and the error details between this
            // wrapper and the worker.
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                //初期化
                ProcInit();

                //Send Mail ファイル操作
                info.proc = ProcID.ContentsSendMail;
                // The worker reads its input from info.obj, so the argument travels only through
                // this field.
                info.obj = param;

                // Calls the same-named overload that takes ProcInfo by ref, which lets the worker
                // fill info.err and info.retData for this method to read back.
                ret = SendMagazineMail(ref info);
                if (!ret.IsSuccess())
                {
                    // Turning a failing code into an exception sends worker failures and
                    // unexpected exceptions through the same catch. ret already holds the worker's
                    // code when this throws, so that code is what gets returned.
                    throw new Exception("An error occurred when send a magazine mail.");
                }
            }
            catch (Exception ex)
            {
                // Replaces the empty DBErrorInfo with whatever the worker recorded. If the worker
                // left the text empty, the exception message fills it in.
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                // ret is still success only when the exception came from ProcInit or from inside
                // the worker, not from the failure check. For example, if ProcInit throws, ret
                // stays ErrorSuccess and becomes ErrorContentsGetInfo here.
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsGetInfo; }
            }
            finally
            {
                // Runs on both success and failure once the try has been entered. The early busy
                // and parameter returns never reach it.
                EndServer();
            }

            return ret;
        }

        /// <summary>
        /// Runs the AzureTempFileDelete worker under ProcID.ContentsAzureTempFileDelete. It takes
        /// no input, so the busy check leads straight into the try with no parameter path.
        /// </summary>
        public ErrorID.BesErrorID AzureTempFileDelete(out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            // Only info.proc is set below. The worker receives whatever the ProcInfo(0)
            // constructor leaves in the other fields.
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);

            try
            {
                ProcInit();

                info.proc = ProcID.ContentsAzureTempFileDelete;

                // The worker's failure code passes through unchanged. Only a thrown exception
                // falls back to ErrorContentsGetInfo in the catch.
                ret = AzureTempFileDelete(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred during the contents information getting");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsGetInfo; }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }

        #region 証拠ルール追加
        /// <summary>
        /// 証拠ルール追加
        /// </summary>
        /// <param name="evidenceSet">証拠ルール情報</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        public ErrorID.BesErrorID AddEvidenceRule(EvidenceRuleSet evidenceSet, out int evidenceID, out DBErrorInfo err)
        {
            // Out parameters are set before any early return, as C# requires, so a busy or
            // rejected call reports evidenceID 0.
            evidenceID = 0;
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // Both the rule set and its reqInfo must be present. Either one being null returns
            // ErrorGenericParam with errID InvalidParam.
            if ((null == evidenceSet) || (null == evidenceSet.reqInfo))
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            // A fresh ProcInfo per call keeps retData and err from an earlier call from leaking
            // into this one.
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();

                info.proc = ProcID.ContentsEvdAdd;
                info.obj = evidenceSet;

                // AddEvidence is the worker. It is expected to put the new rule's id into
                // info.retData as a boxed int.
                ret = AddEvidence(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("Add EvidenceRule error");
                }

                // Unboxing throws if retData is null or not an int. Because ret is still
                // ErrorSuccess in that case, the catch returns ErrorAddEvidence and evidenceID
                // stays 0.
                evidenceID = (int)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorAddEvidence; }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        #endregion

        #region 証拠ルール検索
        /// <summary>
        /// 証拠ルール検索
        /// </summary>
        /// <param name="param">検索パラメータ</param>
        /// <param name="result">出力検索結果</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラー情報</returns>
        public ErrorID.BesErrorID SearchEvidenceRule(EvidenceRuleSearchParam param, out EvidenceRuleSearchResult result, out DBErrorInfo err)
        {
            // result starts as an empty EvidenceRuleSearchResult rather than null, so the busy,
            // parameter and failure paths all hand back an object.
            result = new EvidenceRuleSearchResult();
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (null == param)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();

                info.proc = ProcID.ContentsEvdSearch;
                info.obj = param;

                // SearchEvidence receives the search parameters through info.obj and returns its
                // result object in info.retData.
                ret = SearchEvidence(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("Search EvidenceRule error");
                }

                // A failing cast leaves the empty result in place, and the catch turns the
                // still-successful ret into ErrorContentsSearchEvd.
                result = (EvidenceRuleSearchResult)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsSearchEvd; }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }
        #endregion

        #region 証拠削除
        /// <summary>
        /// 証拠削除
        /// </summary>
        /// <param name="evidenceDel">証拠ルール削除パラメータ</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        public ErrorID.BesErrorID DelEvidenceRule(EvidenceRuleDel evidenceDel, out DBErrorInfo err)
        {
            // Deletion yields no data beyond the code and err, so there is no out result to
            // initialise.
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (null == evidenceDel)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();

                info.proc = ProcID.ContentsEvdDel;
                info.obj = evidenceDel;

                // The worker has a different name from the wrapper, DeleteEvidenceRule, and
                // receives evidenceDel through info.obj.
                ret = DeleteEvidenceRule(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred during EvidenceRule deletion.");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                // The fallback applies only when the exception did not come from the failure
                // check, for example when ProcInit throws.
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsDelEvd; }

            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion

        #region 証拠変更
        /// <summary>
        /// 証拠変更
        /// </summary>
        /// <param name="changeInfo">証拠変更パラメータ</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        public ErrorID.BesErrorID ChangeEvidenceRule(EvidenceRuleChangeInfo changeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // As in AddEvidenceRule, the change request is refused unless its nested reqInfo is
            // also present.
            if ((null == changeInfo) || (null == changeInfo.reqInfo))
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ContentsEvdChangeInfo;
                info.obj = changeInfo;

                // The worker ChangeEvidenceInfo returns no data, so the wrapper reads nothing from
                // info.retData.
                ret = ChangeEvidenceInfo(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred druing the EvidenceRule change");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsVerifyTimeout; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion

        #region Contents Free Field
        /// <summary>
        /// Contents Free Field Update
        /// </summary>
        /// <param name="freeInfo">Contents Free Field Update</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        public ErrorID.BesErrorID UpdateFreeField(ContentsInfoUpdate freeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // A null request is refused before ProcInit runs, so no server-side work starts for
            // it.
            if (freeInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                // UpdateFreeField and UpdateOfficerField take the same ContentsInfoUpdate type.
                // They differ only in the ProcID, the worker and the fallback code.
                info.proc = ProcID.ContentsFreeFieldChangeInfo;
                info.obj = freeInfo;

                // UpdateFreeFieldInfo gets the request through info.obj. Any failing code it
                // returns becomes this method's result.
                ret = UpdateFreeFieldInfo(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred druing the Contents Free Field Update change.");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                // ErrorContentsFreeFieldUpdate is used only when the exception came from ProcInit
                // or from inside the worker.
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsFreeFieldUpdate; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion

        #region Contents Officer Field
        /// <summary>
        /// Contents Officer Field Update
        /// </summary>
        /// <param name="officerInfo">Contents Officer Field Update</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        public ErrorID.BesErrorID UpdateOfficerField(ContentsInfoUpdate officerInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (officerInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                // The officer variant sets ContentsOfficerFieldChangeInfo, which is the only
                // difference from the free-field request that reaches the worker.
                info.proc = ProcID.ContentsOfficerFieldChangeInfo;
                info.obj = officerInfo;

                // UpdateOfficerFieldInfo is the worker for this path.
                ret = UpdateOfficerFieldInfo(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred druing the Contents Officer Field Update change.");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsOfficerUpdate; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion

        #region Check Classify Update

        /// <summary>
        /// Checks a classify update by passing classifyInfo to the ref overload with the same name
        /// under ProcID.ContentsCheckClassifyUpdate. Like the field updates, it reports only a code
        /// and err, with no result value.
        /// </summary>
        public ErrorID.BesErrorID CheckClassifyUpdate(ContentsCheckClassifyUpdate classifyInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (classifyInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ContentsCheckClassifyUpdate;
                info.obj = classifyInfo;

                // Overload resolution picks the ProcInfo worker because info is passed by ref, not
                // the public method that takes a ContentsCheckClassifyUpdate.
                ret = CheckClassifyUpdate(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred druing the Contents Classify check.");
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsOfficerUpdate; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        #endregion

        #region KVSVerifyTimeout取得
        /// <summary>
        /// Contents Verify Timeout
        /// </summary>
        /// <param name="timeoutvalue">タイムアウト値</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        public ErrorID.BesErrorID GetVerifyTimeout(out int timeoutvalue ,out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // -1 is what the caller sees on busy and failure paths. It is replaced only after the
            // worker succeeds and retData unboxes to int.
            timeoutvalue = -1;
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            // There is no argument to validate, so this is the only wrapper where info.obj is
            // explicitly set to null.
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ContentGetVerifyTimeout;
                info.obj = null;

                ret = GetVerifyTimeout(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred during the contents verify timeout.");
                }
                // For example, if the worker succeeds but leaves retData null, the unbox throws,
                // ret is still success and becomes ErrorContentsVerifyTimeout, and timeoutvalue
                // remains -1.
                timeoutvalue = (int)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsVerifyTimeout; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        #endregion

        #region 保持期間取得
        /// <summary>
        /// 保持期間取得
        /// </summary>
        /// <param name="retention">保持期間</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        public ErrorID.BesErrorID GetRetention(ContentsGetRetention param, out int retention, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // retention keeps -1 unless the worker succeeds and its retData is a boxed int.
            retention = -1;
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (null == param)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ContentsGetRetention;
                info.obj = param;

                // Runs the GetRetention worker. Its boxed int result is read from info.retData
                // only after the success check.
                ret = GetRetention(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred druing the contents retention getting.");
                }
                retention = (int)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsGetRetention; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }

        /// <summary>
        /// Has the same shape, input type, failure message and fallback code as GetRetention. Only
        /// the ProcID ContentsGetRetentionRemnant and the worker GetContentsRetentionRemnant
        /// differ.
        /// </summary>
        public ErrorID.BesErrorID GetContentsRetentionRemnant(ContentsGetRetention param, out int retention, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            retention = -1;
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (null == param)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.ContentsGetRetentionRemnant;
                info.obj = param;

                // The worker receives the same ContentsGetRetention object, and the ProcID tells
                // the two retention requests apart.
                ret = GetContentsRetentionRemnant(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("An error occurred druing the contents retention getting.");
                }
                // The value is unboxed exactly as in GetRetention. A null or non-int retData
                // leaves -1 and returns ErrorContentsGetRetention.
                retention = (int)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsGetRetention; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion

        #region 月跨ぎ移動可否判定
        /// <summary>
        /// 月跨ぎ移動可否判定
        /// </summary>
        /// <param name="param">月跨ぎ移動可否判定パラメータ</param>
        /// <param name="result">結果</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラー情報</returns>
        public ErrorID.BesErrorID CanMoveCheck(ContentsCanMoveCheck param, out bool result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // false is reported on every busy, parameter or failure path, so callers have to check
            // the returned code before trusting result.
            result = false;
            ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return ErrorID.BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (null == param)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return ErrorID.BesErrorID.ErrorGenericParam;
            }

            //変数初期化
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();

                info.proc = ProcID.ContentsCanMoveCheck;
                info.obj = param;

                // MoveCheck is the worker. It is expected to place a boxed bool in info.retData.
                ret = MoveCheck(ref info);
                if (!ret.IsSuccess())
                {
                    throw new Exception("MoveCheck error");
                }

                // If retData is null or not a bool, the cast throws, and the call returns
                // ErrorContentsCanMoveCheck with result still false.
                result = (bool)info.retData;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err)) { err.err = ex.Message; }
                if (ret.IsSuccess()) { ret = ErrorID.BesErrorID.ErrorContentsCanMoveCheck; }
            }
            finally
            {
                EndServer();
            }
            return ret;
        }
        #endregion

        #region アーカイブ復元
        /// <summary>
        /// アーカイブ復元
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラー情報</returns>
        protected ErrorID.BesErrorID RestoreArchive(ref BaseManager.ProcInfo info)
        {
            // Clears only the message text of the caller's ProcInfo, so text left in info.err by
            // an earlier step is not reported for this one.
            info.err.err = null;
            ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorSuccess;

            // When IsDBUse is true, the method returns ErrorGenericSupport without calling
            // ExecuteSQL. Only the other mode runs it.
            if (IsDBUse)
            {
                return ErrorID.BesErrorID.ErrorGenericSupport;
            }

            // ExecuteSQL works on the caller's ProcInfo by reference, using the same proc and obj
            // the caller set.
            ret = ExecuteSQL(ref info);
            if (!ret.IsSuccess())
            {
                // The log line is generic. The specific failure code from ExecuteSQL is what the
                // caller gets back.
                BesOutputLog.OutputError("Add error");
                return ret;
            }

            return ErrorID.BesErrorID.ErrorSuccess;
        }
        #endregion
    }
}
