/*
 * Request handlers for one part of the BEC service: classify operations, free-field get and set,
 * and log operations. Every handler builds an event-args reply holding success and error fields,
 * then hands it back through the out retPack as a NORMAL_DATA SendDataPack keyed by the ProcID.
 * ProcFreeField and ProcLog are dispatchers. Each unwraps the SendBECPack, creates a manager for
 * the one request, stamps it with the caller's ProcessUserID, routes by ProcID and sends the reply
 * over the ITcpCom, then disposes the manager in a finally block. Several classify operations
 * answer Nosupport without calling the manager at all.
 */
using System;
using System.Runtime.Remoting;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        #region クラス処理

        /// <summary>
        /// 機種紐付け検索を行います
        /// </summary>
        protected void BelongToClassifyForHWGroup(IClassifyManager cManager, ProcID pID, ref ClassifyPatternBelongHWGroup param, out SendDataPack retPack)
        {
            // Stub reply: cManager and param are never read, and the result is always IsSuccess
            // false with a fresh DBErrorInfo and Nosupport. Unlike the working handlers, End is
            // not set here, so it keeps whatever value ClassifyEventArgs gives it by default.
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);

            ret.IsSuccess = false;
            ret.Error     = new DBErrorInfo();
            ret.ErrorErrID = DBErrorID.Nosupport;

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        /// <summary>
        /// 機種紐付け検索を行います
        /// </summary>
        protected void BelongToClassifyForHW(IClassifyManager cManager, ProcID pID, ref ClassifyPatternBelongHW param, out SendDataPack retPack)
        {
            // Same fixed Nosupport reply as the handler above, for the ClassifyPatternBelongHW
            // request type.
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);

            ret.IsSuccess = false;
            ret.Error     = new DBErrorInfo();
            ret.ErrorErrID = DBErrorID.Nosupport;

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        /// <summary>
        /// 分類パターン検索を行います
        /// </summary>
        protected void SearchClassifyPattern(IClassifyManager cManager, ProcID pID, ref ClassifyPatternSearchParam param, out SendDataPack retPack)
        {
            // Pattern search is answered with Nosupport as well; the search parameters are not
            // validated or used.
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);

            ret.IsSuccess = false;
            ret.Error     = new DBErrorInfo();
            ret.ErrorErrID = DBErrorID.Nosupport;

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        /// <summary>
        /// 分類パターンの変更を行います
        /// </summary>
        protected void ChangeClassifyPattern(IClassifyManager cManager, ProcID pID, ref ClassifyPatternChangeInfo param, out SendDataPack retPack)
        {
            // Pattern changes are rejected with Nosupport before anything reaches cManager.
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);

            ret.IsSuccess = false;
            ret.Error     = new DBErrorInfo();
            ret.ErrorErrID = DBErrorID.Nosupport;

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        /// <summary>
        /// 分類パターンの削除を行います
        /// </summary>
        protected void DelClassifyPattern(IClassifyManager cManager, ProcID pID, ref ClassifyPatternDel param, out SendDataPack retPack)
        {
            // Pattern deletion is rejected with Nosupport, so nothing is deleted.
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);

            ret.IsSuccess = false;
            ret.Error     = new DBErrorInfo();
            ret.ErrorErrID = DBErrorID.Nosupport;

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        /// <summary>
        /// 分類パターンの追加を行います
        /// </summary>
        protected void AddClassifyPattern(IClassifyManager cManager, ProcID pID, ref ClassifyPatternSet param, out SendDataPack retPack)
        {
            // Pattern addition is rejected with Nosupport, and no new pattern id is produced.
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);

            ret.IsSuccess = false;
            ret.Error     = new DBErrorInfo();
            ret.ErrorErrID = DBErrorID.Nosupport;

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        /// <summary>
        /// 分類検索を行います
        /// </summary>
        protected void SearchClassify(IClassifyManager cManager, ProcID pID, ref ClassifySearchParam param, out SendDataPack retPack)
        {
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);
            // err starts out with a value of its own, but SearchList replaces it through its out
            // parameter before it is read.
            DBErrorInfo       err = new DBErrorInfo();

            // End is set before the guard checks, so the early-return error replies are also
            // marked as final.
            ret.End = true;

            // The manager is checked before param, so when both are null the reply is
            // ErrorInServer, a server-side fault, rather than InvalidParam.
            if (cManager == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }
            if (param == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }

            ClassifySearchResult list;
            // The manager's return code is judged only through BesErrorUtl.IsSuccess. On failure,
            // the manager's err is copied into the reply and logged with its errID and text. The
            // false flag is the one every failure log in this file passes, while success logs pass
            // true.
            if (!BesErrorUtl.IsSuccess(cManager.SearchList(param, out list, out err)))
            {
                ret.Error     = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchClassify", err.errID), err.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                // UserData carries the ClassifySearchResult only on success; on the failure path
                // it is left unset.
                ret.UserData  = list;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            return;
        }
        /// <summary>
        /// 分類の変更を行います
        /// </summary>
        protected void ChangeClassify(IClassifyManager cManager, ProcID pID, ref ClassifyChangeInfo param, out SendDataPack retPack)
        {
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);
            DBErrorInfo       err = new DBErrorInfo();

            ret.End = true;

            if (cManager == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }
            // reqInfo has to be non-null because both log calls below read
            // param.reqInfo.classifyID. Without this guard, a null reqInfo would throw
            // NullReferenceException after the change had already been attempted.
            if (param == null || param.reqInfo == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }

            // Success and failure are both written to the event log, each tagged with the classify
            // id from the request.
            if (!BesErrorUtl.IsSuccess(cManager.ChangeInfo(param, out err)))
            {
                ret.Error     = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeClassify", param.reqInfo.classifyID, err.errID), err.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeClassify", param.reqInfo.classifyID), true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        /// <summary>
        /// 分類の削除を行います
        /// </summary>
        protected void DelClassify(IClassifyManager cManager, ProcID pID, ref ClassifyDel param, out SendDataPack retPack)
        {
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);
            DBErrorInfo       err = new DBErrorInfo();

            ret.End = true;

            if (cManager == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }
            if (param == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }

            // A deletion is logged either way using param.classifyID, which is why a null param
            // has to be rejected first.
            if (!BesErrorUtl.IsSuccess(cManager.Del(param, out err)))
            {
                ret.Error     = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDeleteClassify", param.classifyID, err.errID), err.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteClassify", param.classifyID), true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            return;
        }
        /// <summary>
        /// 分類の追加を行います
        /// </summary>
        protected void AddClassify(IClassifyManager cManager, ProcID pID, ref ClassifySet param, out SendDataPack retPack)
        {
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);
            DBErrorInfo       err = new DBErrorInfo();

            ret.End = true;

            if (cManager == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }
            // The name is checked as well as reqInfo, because the add is logged by name on both
            // the success and the failure path.
            if (param == null || param.reqInfo == null || param.reqInfo.name == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }

            int clsID;
            // clsID comes from Add and is returned to the client as UserData, but only when the
            // add succeeded.
            if (!BesErrorUtl.IsSuccess(cManager.Add(param, out clsID, out err)))
            {
                ret.Error     = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddClassify", param.reqInfo.name, err.errID), err.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                ret.UserData  = clsID;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddClassify", param.reqInfo.name), true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            return;
        }
        /// <summary>
        /// 分類ファイル検索を行います
        /// </summary>
        protected void ClassifyFileSearch(IClassifyManager cManager, ProcID pID, ref ClassifyFileSearch param, out SendDataPack retPack)
        {
            // Classify file search is another stub that always replies Nosupport.
            ClassifyEventArgs ret = new ClassifyEventArgs(pID);

            ret.IsSuccess = false;
            ret.Error     = new DBErrorInfo();
            ret.ErrorErrID = DBErrorID.Nosupport;

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);
            return;
        }
        #endregion

        #region FreeField
        /// <summary>
        /// FreeFieldに対する処理を行います
        /// </summary>
        private void ProcFreeField(ref SendDataPack pack, ref ITcpCom com)
        {
            // This check runs before any manager exists. With no connection there is nowhere to
            // send an error reply, so the caller gets an exception instead.
            if (pack == null || com == null)
            {
                throw new Exception("Invalid param");
            }

            // These casts sit outside the try block. A pack whose DataObject is not a SendBECPack
            // throws straight to the caller, with no error reply sent and no manager created yet.
            SendBECPack   sp  = (SendBECPack)pack.DataObject;
            ProcID        pID = (ProcID)pack.PackID;
            // A new manager is created for each request and released in the finally block below,
            // so no manager state carries over from one request to the next.
            IFreeFieldManager fManager = CreateBaseInstance.CreateFreeFieldManager(true);

            SendDataPack rp = null;
            FreeFieldEventArgs ps = null;

            // ProcKey goes into the high 32 bits and ProcUser into the low 32. The uint cast stops
            // a negative ProcUser from being sign-extended. With ProcKey 2 and ProcUser -1 the
            // result is 0x2FFFFFFFF, whereas a sign-extended -1 would OR in all ones and give -1.
            fManager.ProcessUserID = ((long)sp.ProcKey << 32) | (uint)sp.ProcUser;

            try
            {
                // The parameter cast happens inside try, so a payload of the wrong type is caught
                // below and reported to the client as ErrorInServer along with the exception text.
                if (pID == ProcID.FreeFieldSet)
                {
                    FreeFieldSet param = (FreeFieldSet)sp.DataObject;
                    SetFreeField(ref fManager, pID, ref param, out rp);
                }
                else if (pID == ProcID.FreeFieldGet)
                {
                    FreeFieldGetParam param = (FreeFieldGetParam)sp.DataObject;
                    GetFreeField(ref fManager, pID, ref param, out rp);
                }
                else
                {
                    // Any other ProcID gets a final Nosupport reply instead of an exception, so
                    // the client is still answered.
                    ps = new FreeFieldEventArgs(pID);
                    ps.End           = true;
                    ps.ErrorErrID    = DBErrorID.Nosupport;
                    ps.IsSuccess     = false;
                    rp = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ps);
                }

                if (rp != null)
                {
                    // A failed send throws into the catch block, which then tries to send a
                    // second, error reply over the same connection.
                    if (SendResult(ref com, ref rp) != BesErrorID.ErrorSuccess)
                    {
                        throw new Exception("Error to send result");
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Every exception, including a send failure or a cast error, becomes an
                // ErrorInServer reply that carries ex.Message, so the client sees why the request
                // failed.
                ps = new FreeFieldEventArgs(pID);
                ps.End = true;
                ps.ErrorErrID = DBErrorID.ErrorInServer;
                ps.ErrorErr = ex.Message;
                ps.IsSuccess = false;
                rp = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ps);

                if (rp != null)
                {
                    if (SendResult(ref com, ref rp) != BesErrorID.ErrorSuccess)
                    {
                        // If even the error reply cannot be sent, this exception replaces the
                        // original one, and the finally block still runs.
                        throw new Exception("Error to send result");
                    }
                }

                // After the client has been told of the failure, the caller is told too, through a
                // new Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on every path: a normal return, the rethrow, or a failed error send. This
                // guarantees the per-request manager is disposed.
                fManager.Dispose();
                fManager = null;
            }
        }

        /// <summary>
        /// FreeFieldを取得を行います
        /// </summary>
        protected void GetFreeField(ref IFreeFieldManager fManager, ProcID pID, ref FreeFieldGetParam param, out SendDataPack retPack)
        {
            // Same guard pattern as the classify handlers. fManager is taken by ref but is only
            // read, never reassigned, here and in SetFreeField.
            FreeFieldEventArgs ret = new FreeFieldEventArgs(pID);
            DBErrorInfo        err = new DBErrorInfo();

            ret.End = true;

            // A null manager is reported as a server-side error, and it is checked before param,
            // as in the classify handlers.
            if (fManager == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }
            if (param == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }

            FreeFieldResult list;
            // On failure only the errID and the error text are logged; a successful read writes no
            // event log.
            if (!BesErrorUtl.IsSuccess(fManager.GetFreeFieldInfo(param, out list, out err)))
            {
                ret.Error     = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetFreeField", err.errID), err.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                // The FreeFieldResult is passed back as UserData only when GetFreeFieldInfo
                // reported success.
                ret.UserData = list;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            return;
        }
        /// <summary>
        /// FreeFieldを設定を行います
        /// </summary>
        protected void SetFreeField(ref IFreeFieldManager fManager, ProcID pID, ref FreeFieldSet param, out SendDataPack retPack)
        {
            FreeFieldEventArgs ret = new FreeFieldEventArgs(pID);
            DBErrorInfo        err = new DBErrorInfo();

            ret.End = true;

            if (fManager == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }
            if (param == null)
            {
                ret.IsSuccess = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }

            // strLog collects one multi-line message so the whole successful set is written as a
            // single log entry.
            string strLog = string.Empty;
            if (!BesErrorUtl.IsSuccess(fManager.SetFreeField(param, out err)))
            {
                ret.Error = err;
                ret.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetFreeField", err.errID), err.err), false);
            }
            else
            {
                ret.IsSuccess = true;
                // The success message comes first, then each non-null field1 to field5 on its own
                // line. With field1 "a", field2 null and field3 "c", the entry is the message,
                // then "a", then "c". An empty string still adds a blank line.
                strLog += BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetFreeField") + Environment.NewLine;
                if (param.field1 != null)
                {
                    strLog += param.field1 + Environment.NewLine;
                }
                if (param.field2 != null)
                {
                    strLog += param.field2 + Environment.NewLine;
                }
                if (param.field3 != null)
                {
                    strLog += param.field3 + Environment.NewLine;
                }
                if (param.field4 != null)
                {
                    strLog += param.field4 + Environment.NewLine;
                }
                if (param.field5 != null)
                {
                    strLog += param.field5 + Environment.NewLine;
                }
                // This is the only log call for a successful set, and it is written with the
                // success flag true.
                BesOutputLog.OutputBECEventLog(strLog, true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            return;
        }
        #endregion

        #region ログ処理

        /// <summary>
        /// Logに対する処理を行います
        /// </summary>
        protected void ProcLog(ref SendDataPack pack, ref ITcpCom com)
        {
            if (pack == null || com == null)
            {
                throw new Exception("Invalid param");
            }

            // Same unwrapping as ProcFreeField. A DataObject that is not a SendBECPack throws
            // here, before try, and no reply is sent.
            SendBECPack   sp  = (SendBECPack)pack.DataObject;
            ProcID        pID = (ProcID)pack.PackID;
            // The log manager is created per request and disposed in the finally block below on
            // every path.
            ILogManager   lManager = CreateBaseInstance.CreateLogManager(true);

            SendDataPack rp = null;
            LogEventArgs ps = null;

            // Same packing as in ProcFreeField: ProcKey in the high 32 bits and ProcUser in the
            // low 32 bits, with no sign extension.
            lManager.ProcessUserID = ((long)sp.ProcKey << 32) | (uint)sp.ProcUser;

            try
            {
                if (pID == ProcID.LogAdd)
                {
                    LogSet param = (LogSet)sp.DataObject;
                    // Unlike the free-field handlers, the log handlers take param by value; only
                    // the manager is passed by ref.
                    AddLog(ref lManager, pID, param, out rp);
                }
                else if (pID == ProcID.LogSearch)
                {
                    LogSearchParam param = (LogSearchParam)sp.DataObject;
                    SearchLog(ref lManager, pID, param, out rp);
                }
                else if (pID == ProcID.LogDel)
                {
                    LogDel param = (LogDel)sp.DataObject;
                    DelLog(ref lManager, pID, param,out rp);
                }
                else
                {
                    // Unknown log ProcIDs get a final Nosupport reply, so the client is still
                    // answered.
                    ps = new LogEventArgs(pID);
                    ps.End = true;
                    ps.ErrorErrID = DBErrorID.Nosupport;
                    ps.IsSuccess = false;
                    rp = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ps);
                }

                if (rp != null)
                {
                    // A send failure is thrown into the catch block, which then attempts an
                    // ErrorInServer reply on the same connection.
                    if (SendResult(ref com, ref rp) != BesErrorID.ErrorSuccess)
                    {
                        throw new Exception("Error to send result");
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // The client gets ErrorInServer with the exception message before the exception is
                // rethrown to the caller.
                ps = new LogEventArgs(pID);
                ps.End = true;
                ps.ErrorErrID = DBErrorID.ErrorInServer;
                ps.ErrorErr = ex.Message;
                ps.IsSuccess = false;
                rp = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ps);

                if (rp != null)
                {
                    if (SendResult(ref com, ref rp) != BesErrorID.ErrorSuccess)
                    {
                        throw new Exception("Error to send result");
                    }
                }

                // Only ex.Message survives the rethrow; the original exception type is not passed
                // on.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Disposal happens whether handling returned normally or threw.
                lManager.Dispose();
                lManager = null;
            }
        }

        /// <summary>
        /// ログの削除をします
        /// </summary>
        protected void DelLog(ref ILogManager lManager, ProcID pID, LogDel param, out SendDataPack retPack)
        {
            // Same guards as the other handlers: a null manager gives ErrorInServer and a null
            // param gives InvalidParam, both marked End.
            LogEventArgs ret = new LogEventArgs(pID);
            DBErrorInfo  err = new DBErrorInfo();

            ret.End = true;

            if (lManager == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }
            if (param == null)
            {
                ret.IsSuccess  = false;
                ret.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

                return;
            }

            // Unlike DelClassify, neither outcome writes an event log here. On failure the
            // manager's err is returned to the client in the reply.
            if (!BesErrorUtl.IsSuccess(lManager.Del(param, out err)))
            {
                ret.Error = err;
                ret.IsSuccess = false;
            }
            else
            {
                // Success carries no UserData; the client only learns that the deletion was
                // accepted.
                ret.IsSuccess = true;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, ret);

            return;
        }
        
        #endregion
    }
}
