/*
 * Handles log and group requests that arrive over a BEC connection by calling a log or group
 * manager and wrapping the outcome in a SendDataPack reply. ProcGroup unpacks the received pack
 * and creates a group manager tagged with the caller's identity. It dispatches on the process ID
 * to one group helper, sends that helper's reply over the TCP connection, and disposes the
 * manager. Most helpers share one shape: they mark the event args as ending, return early with a
 * server error for a null manager or an invalid-parameter error for a null parameter, then copy
 * either the manager's error or its result into the args. SearchLog and AddLog follow that shape
 * for logs but only build the reply pack. SetUserBelongGroup is the one helper that runs a
 * dummy-packet thread on the connection while it sends users to the manager in batches of 100.
 */
using System;
using System.Threading;

using System.ServiceProcess;
using System.Management;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// BEC接続時の処理クラスの拡張クラス
    /// </summary>
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// ログ検索を行うメソッド
        /// </summary>
        protected void SearchLog(ref ILogManager lManager, ProcID pID, LogSearchParam param, out SendDataPack retPack)
        {
            LogEventArgs evArgs = new LogEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            // End is set before any branch, so every pack this method returns carries it, whether
            // it reports an error or a success.
            evArgs.End = true;
            // A missing manager is reported to the client as a server error rather than thrown,
            // and the method returns before the parameter is looked at.
            if (lManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            if (param == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            LogSearchResult result;
            // Success is judged by BesErrorUtl.IsSuccess on the manager's return code. On failure,
            // the manager's whole DBErrorInfo is copied into the args and no result is attached.
            if (!BesErrorUtl.IsSuccess(lManager.Search(param, out result, out error)))
            {
                evArgs.Error = error;
                evArgs.IsSuccess = false;
            }
            else
            {
                evArgs.IsSuccess = true;
                evArgs.UserData = result;
            }
            // Both outcomes leave through this single pack construction. The error and success
            // cases differ only in the fields set on evArgs.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }

        /// <summary>
        /// ログ追加処理を行うメソッド
        /// </summary>
        protected void AddLog(ref ILogManager lManager, ProcID pID, LogSet param, out SendDataPack retPack)
        {
            LogEventArgs evArgs = new LogEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evArgs.End = true;
            if (lManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            Int64 retEventID;
            // On success, the event ID that the manager assigns to the new log entry is returned
            // to the client as UserData.
            if (!BesErrorUtl.IsSuccess(lManager.Add(param, out retEventID, out error)))
            {
                evArgs.Error = error;
                evArgs.IsSuccess = false;
                // A failed add is also written to the BEC event log, with the log kind as a number
                // and the error ID in the message and the error detail as a second string. The
                // false flag is used on failure paths and true on success paths throughout this
                // file.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddOperationLog", ((int)param.kind).ToString(), error.errID), error.err), false);
            }
            else
            {
                evArgs.IsSuccess = true;
                evArgs.UserData = retEventID;
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }

        /// <summary>
        /// グループ関連処理を行うメソッド
        /// </summary>
        protected void ProcGroup(ref SendDataPack pack, ref ITcpCom com)
        {
            // With no pack or no connection there is nothing to read and nowhere to reply, so the
            // method throws instead of building an error reply.
            if (pack == null || com == null)
                throw new Exception("Invalid param");
            // These casts run before the try block. A DataObject that is not a SendBECPack throws
            // before the manager exists and before any error reply can be sent.
            SendBECPack rcvPcPack = (SendBECPack)pack.DataObject;
            ProcID pID = (ProcID)pack.PackID;
            // A fresh group manager is created for each request and disposed in the finally block,
            // so no manager state carries over between requests.
            IGroupManager gManager = CreateBaseInstance.CreateGroupManager(true);
            SendDataPack retPack = null;
            GroupEventArgs evArgs = null;
            // ProcKey goes into the upper 32 bits and ProcUser into the lower 32. For example, key
            // 3 and user 7 give 3 << 32 = 12884901888, OR 7 = 12884901895. The UInt32 cast keeps a
            // signed user value from sign-extending over the key bits.
            gManager.ProcessUserID = (((Int64)rcvPcPack.ProcKey) << 32) | ((UInt32)rcvPcPack.ProcUser);
            // 各処理
            try
            {
                // Each branch casts the inner DataObject to the type its helper expects. A
                // mismatch throws and is turned into a server-error reply by the catch below.
                if (pID == ProcID.GroupAdd)
                {
                    GroupSet p = (GroupSet)rcvPcPack.DataObject;
                    AddGroup(ref gManager, pID, ref p, out retPack);
                }
                else if (pID == ProcID.GroupDel)
                {
                    GroupDel p = (GroupDel)rcvPcPack.DataObject;
                    DelGroup(ref gManager, pID, ref p, out retPack);
                }
                else if (pID == ProcID.GroupSearch ||
                    pID == ProcID.GroupSearchDetail)
                {
                    // Both search IDs share SearchGroup, which branches on pID again to choose the
                    // list or the detail search.
                    GroupSearchParam p = (GroupSearchParam)rcvPcPack.DataObject;
                    SearchGroup(ref gManager, pID, ref p, out retPack);
                }
                else if (pID == ProcID.GroupGetInformation)
                {
                    GroupGetInformation p = (GroupGetInformation)rcvPcPack.DataObject;
                    GetGroupInformation(ref gManager, pID, ref p, out retPack);
                }
                else if (pID == ProcID.GroupChangeInfo)
                {
                    GroupChangeInfo p = (GroupChangeInfo)rcvPcPack.DataObject;
                    ChangeGroupInfo(ref gManager, pID, ref p, out retPack);
                }
                else if (pID == ProcID.GroupBelongUser)
                {
                    GroupBelongUserSet p = (GroupBelongUserSet)rcvPcPack.DataObject;
                    // Only this helper receives the connection, because it runs a dummy-packet
                    // thread on it while it works.
                    SetUserBelongGroup(ref gManager, pID, ref p, ref com, out retPack);
                }
                else if (pID == ProcID.GroupSearchUpdateTime)
                {
                    // No payload is read for this request, so its DataObject is ignored.
                    GetGroupUpdateTime(ref gManager, pID, out retPack);
                }
                else
                {
                    // An unrecognised process ID gets a Nosupport reply instead of an exception,
                    // so the client still receives an answer.
                    evArgs = new GroupEventArgs(pID);
                    evArgs.End = true;
                    evArgs.ErrorErrID = DBErrorID.Nosupport;
                    evArgs.IsSuccess = false;
                    retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                }
                // A failed send throws, which lands in the catch below. That catch then tries to
                // send a second reply, a server error, for the same pID.
                if (retPack != null)
                    if (SendResult(ref com, ref retPack) != BesErrorID.OK)
                        throw new Exception("Error to send result");
            }
            catch (Exception ex)
            {
                // Any failure in dispatch, in a helper cast, or in sending is turned into a
                // server-error reply that carries the exception message to the client.
                evArgs = new GroupEventArgs(pID);
                evArgs.End = true;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                evArgs.ErrorErr = ex.Message;
                evArgs.IsSuccess = false;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                if (retPack != null)
                    if (SendResult(ref com, ref retPack) != BesErrorID.OK)
                        throw new Exception("Error to send result");
                // After replying, the failure is rethrown so the caller also sees it. Only the
                // message is kept, not the original exception type or stack trace. If the send
                // just above fails, its exception is thrown instead.
                throw new Exception(ex.Message);
            }
            finally
            {
                // This runs on every path, including both throws in the catch, so the manager is
                // always disposed once dispatch has begun.
                gManager.Dispose();
                gManager = null;
            }
        }

        /// <summary>
        /// グループ
        /// </summary>
        protected void GetGroupUpdateTime(ref IGroupManager gManager, ProcID pID, out SendDataPack retPack)
        {
            GroupEventArgs evArgs = new GroupEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evArgs.End = true;
            if (gManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            try
            {
                DateTime? updateTime;
                // The update time is a nullable DateTime and is passed to the client as UserData
                // exactly as the manager returns it.
                if (!BesErrorUtl.IsSuccess(gManager.GetGroupInfoUpdateTime(out updateTime, out error)))
                {
                    evArgs.Error = error;
                    evArgs.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetUpdateTime", error.errID), error.err), false);
                }
                else
                {
                    evArgs.IsSuccess = true;
                    evArgs.UserData = updateTime;
                }
            }
            catch (Exception ex)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                // Exceptions are logged twice: to the BEC event log keyed by pID and to the error
                // output. The reply carries a server error but no exception text.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
                BesOutputLog.OutputError(ex.Message);
            }
            // The reply is built after the try/catch, so a manager exception still produces a
            // reply rather than escaping to ProcGroup.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }

        /// <summary>
        /// ユーザーを所属させるメソッド
        /// </summary>
        protected void SetUserBelongGroup(ref IGroupManager gManager, ProcID pID, ref GroupBelongUserSet param, ref ITcpCom com, out SendDataPack retPack)
        {
            GroupEventArgs evArgs = new GroupEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evArgs.End = true;
            // The two guards below mirror the other helpers. Both return before any dummy-packet
            // thread is started, so there is nothing to stop.
            if (gManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            if (param == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            // The thread and state are given values before the try, so the finally block always
            // has something to pass to StopDummyPacketThread.
            Thread dummyPacketThread = null;
            DummyPackectThreadInfo stateInfo = new DummyPackectThreadInfo();
            // reqParam is the batch buffer. It collects up to 100 users and is reused for each
            // manager call.
            GroupBelongUserSet reqParam = new GroupBelongUserSet();
            try
            {
                // The dummy-packet thread starts before any database work and is stopped in the
                // finally block on every path, including failures.
                StartDummyPacketThread(ref com, out dummyPacketThread, out stateInfo);
                // A non-empty user list is sent in batches. An empty list is passed to the manager
                // unchanged in a single call.
                if (param.users.Count > 0)
                {
                    reqParam.groupID = param.groupID;
                    reqParam.noDeleteExist = param.noDeleteExist;
                    // count tracks the users taken from the caller's list across all batches, not
                    // just the current one.
                    int count = 0;
                    foreach (GroupBelongUserInfo p in param.users)
                    {
                        reqParam.users.Add(p);
                        count++;
                        // stopFlag is checked after each user is added. When it is set, the loop
                        // ends without sending the partly filled batch and reports
                        // InvalidConnection.
                        if (stopFlag)
                        {
                            evArgs.Error.errID = DBErrorID.InvalidConnection;
                            evArgs.IsSuccess = false;
                            break;
                        }
                        // A batch is sent whenever the buffer reaches 100 users or the last user
                        // has been added. For 250 users, the manager is called at counts 100, 200
                        // and 250, the last call carrying 50 users. Exactly 100 users make one
                        // call.
                        if (0 == (reqParam.users.Count % 100) || count == param.users.Count)
                        {
                            // A failed batch stops all later batches. Batches that were already
                            // accepted are not undone here.
                            if (!BesErrorUtl.IsSuccess(gManager.BelongUser(reqParam, out error)))
                            {
                                evArgs.Error = error;
                                evArgs.IsSuccess = false;
                                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetGroupInfo", param.groupID, error.errID), error.err), false);
                                break;
                            }
                            else
                            {
                                evArgs.IsSuccess = true;
                                // Progress is logged as users done over the total, for example
                                // 200/250 after the second batch of 250.
                                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetGroupInfo", param.groupID), count.ToString() + "/" + param.users.Count.ToString()), true);
                                reqParam.users.Clear();
                                // After the first successful batch, later batches are always sent
                                // with noDeleteExist set to true, whatever the caller asked for.
                                // Only the first batch carries the caller's value.
                                reqParam.noDeleteExist = true;
                            }
                        }
                    }
                }
                else
                {
                    // With no users, the caller's parameter goes to the manager as the only
                    // request, using its own noDeleteExist value.
                    if (!BesErrorUtl.IsSuccess(gManager.BelongUser(param, out error)))
                    {
                        evArgs.Error = error;
                        evArgs.IsSuccess = false;
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetGroupInfo", param.groupID, error.errID), error.err), false);
                    }
                    else
                    {
                        evArgs.IsSuccess = true;
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetGroupInfo", param.groupID), true);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the result marked as failed and is logged only to the error
                // output. No error ID is set in this catch.
                evArgs.IsSuccess = false;
                evArgs.UserData = null;
                BesOutputLog.OutputError(ex.Message);
            }
            finally
            {
                StopDummyPacketThread(ref dummyPacketThread, ref stateInfo);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }

        /// <summary>
        /// グループ情報を変更するメソッド
        /// </summary>
        protected void ChangeGroupInfo(ref IGroupManager gManager, ProcID pID, ref GroupChangeInfo param, out SendDataPack retPack)
        {
            GroupEventArgs evArgs = new GroupEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evArgs.End = true;
            if (gManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            // reqInfo must also be present, because its groupID is used in both the success and
            // the failure log messages.
            if (param == null || param.reqInfo == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            try
            {
                // Success is logged as well as failure, so every group change is recorded in the
                // BEC event log by group ID.
                if (!BesErrorUtl.IsSuccess(gManager.ChangeInfo(param, out error)))
                {
                    evArgs.Error = error;
                    evArgs.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeGroupInfo", param.reqInfo.groupID, error.errID), error.err), false);
                }
                else
                {
                    evArgs.IsSuccess = true;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeGroupInfo", param.reqInfo.groupID), true);
                }
            }
            catch (Exception ex)
            {
                evArgs.IsSuccess = false;
                evArgs.UserData = null;
                BesOutputLog.OutputError(ex.Message);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }

        /// <summary>
        /// グループの詳細情報取得を行うメソッド
        /// </summary>
        protected void GetGroupInformation(ref IGroupManager gManager, ProcID pID, ref GroupGetInformation param, out SendDataPack retPack)
        {
            GroupEventArgs evArgs = new GroupEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evArgs.End = true;
            if (gManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            if (param == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            try
            {
                GroupDetailInfo data;
                // On success, the group's detail record is returned to the client as UserData.
                if (!BesErrorUtl.IsSuccess(gManager.GetGroupInformation(param, out data, out error)))
                {
                    evArgs.Error = error;
                    evArgs.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetGroupInfo", param.groupID, error.errID), error.err), false);
                }
                else
                {
                    evArgs.IsSuccess = true;
                    evArgs.UserData = data;
                }
            }
            catch (Exception ex)
            {
                evArgs.IsSuccess = false;
                evArgs.UserData = null;
                BesOutputLog.OutputError(ex.Message);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }

        /// <summary>
        /// グループ一覧取得を行うメソッド
        /// </summary>
        protected void SearchGroup(ref IGroupManager gManager, ProcID pID, ref GroupSearchParam param, out SendDataPack retPack)
        {
            GroupEventArgs evArgs = new GroupEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evArgs.End = true;
            if (gManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            if (param == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            try
            {
                // The search kind is chosen again from pID. GroupSearch returns a
                // GroupSearchResult and GroupSearchDetail returns a GroupSearchResultDetail, each
                // through a different manager call.
                if (pID == ProcID.GroupSearch)
                {
                    GroupSearchResult ret;
                    if (!BesErrorUtl.IsSuccess(gManager.SearchList(param, out ret, out error)))
                    {
                        evArgs.Error = error;
                        evArgs.IsSuccess = false;
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchGroup", error.errID), error.err), false);
                    }
                    else
                    {
                        evArgs.IsSuccess = true;
                        evArgs.UserData = ret;
                    }
                }
                else if (pID == ProcID.GroupSearchDetail)
                {
                    GroupSearchResultDetail ret;
                    if (!BesErrorUtl.IsSuccess(gManager.SearchDetailList(param, out ret, out error)))
                    {
                        evArgs.Error = error;
                        evArgs.IsSuccess = false;
                        BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchGroupDetail", error.errID), error.err), false);
                    }
                    else
                    {
                        evArgs.IsSuccess = true;
                        evArgs.UserData = ret;
                    }
                }
                else
                {
                    // This branch is reached only when the method is called with some other ID,
                    // because ProcGroup passes only the two search IDs here.
                    evArgs.IsSuccess = false;
                    evArgs.ErrorErrID = DBErrorID.Nosupport;
                }
            }
            catch (Exception ex)
            {
                // Exceptions become a server error in the reply and are logged to both the BEC
                // event log and the error output.
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
                BesOutputLog.OutputError(ex.Message);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }

        /// <summary>
        /// グループを削除を行うメソッド
        /// </summary>
        protected void DelGroup(ref IGroupManager gManager, ProcID pID, ref GroupDel param, out SendDataPack retPack)
        {
            GroupEventArgs evArgs = new GroupEventArgs(pID);
            DBErrorInfo error = new DBErrorInfo();
            evArgs.End = true;
            if (gManager == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            if (param == null)
            {
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
                return;
            }
            try
            {
                // A group deletion is logged by group ID whether it succeeds or fails.
                if (!BesErrorUtl.IsSuccess(gManager.Del(param, out error)))
                {
                    evArgs.Error = error;
                    evArgs.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDelGroup", param.groupID, error.errID), error.err), false);
                }
                else
                {
                    evArgs.IsSuccess = true;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDelGroup", param.groupID), true);
                }
            }
            catch (Exception ex)
            {
                // Unlike ChangeGroupInfo and GetGroupInformation, this catch also sets
                // ErrorInServer, so the reply carries an explicit server error ID.
                evArgs.IsSuccess = false;
                evArgs.ErrorErrID = DBErrorID.ErrorInServer;
                evArgs.UserData = null;
                BesOutputLog.OutputError(ex.Message);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        }
    }
}
