/*
 * Handles user-related requests from back-end clients, plus a worker that moves archived content
 * back into the normal area. ProcUser casts the incoming pack, creates a user manager tagged with
 * a combined key/user ID, and dispatches on ProcID to a handler. Each handler fills a
 * UserEventArgs reply wrapped in a SendDataPack, and ProcUser sends it; if anything throws,
 * ProcUser sends an ErrorInServer reply and rethrows. RestoreThread finds the entity's archived
 * rule attachment, derives drive groups from it and calls the allocator, writing its outcome back
 * into the shared RestoreArchiveInfo (ret, err, status and counters).
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{

    /// <summary>
    /// Service proxy for back end client
    /// </summary>
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        /// <summary>
        /// Thread for archive allocation
        /// </summary>
        /// <param name="args"></param>
        protected void RestoreThread(Object args)
        {
            // A null argument returns at once, and no result is recorded anywhere, because there
            // is no parameter object to write to.
            if (args == null)
            {
                return;
            }

            // Any argument other than a RestoreArchiveInfo throws InvalidCastException here,
            // before the contents manager exists.
            var param = (RestoreArchiveInfo)args;

            // Created outside the try block; it is disposed either early, after the search, or by
            // the finally block on an early return or an exception.
            var cManager = new ContentsManager(useInfo: true);
            try
            {
                ContentsEvidenceRuleAttach paramReq = new ContentsEvidenceRuleAttach();

                // Setting startID and endID to the same entityID limits the range search to
                // exactly one entity.
                paramReq.startID = param.entityID;
                paramReq.endID = param.entityID;
                paramReq.status = ContentsStatus.Archive;
                paramReq.ignoreNoChange = true;

                ContentsEvidenceRuleAttachResult resultBody;

                // The search's return code is stored in param.ret, so on failure the caller sees
                // the search error; param.err is filled through the out parameter.
                param.ret = cManager.SearchEvidenceRuleAttach(paramReq, out resultBody, out param.err);
                if (!BesErrorUtl.IsSuccess(param.ret))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", param.entityID, param.err.errID), param.err.err), false);
                    return;
                }

                // Disposed and nulled as soon as the search ends, so it is not held during
                // allocation and the finally block skips it.
                cManager.Dispose();
                cManager = null;

                // These stay null if resultBody.info has no entry for entityID, and the allocator
                // is then called with null groups.
                List<LogicalAllocateDrive> primaryGroups = null;
                List<LogicalAllocateDrive> secondaryGroups = null;
                List<int> priorityGroups = null;
                List<LogicalAllocateDrive> tertiaryGroups = null;

                if (resultBody != null && resultBody.info != null)
                {
                    foreach (var result in resultBody.info)
                    {
                        if (result.entityID == param.entityID)
                        {
                            // Only the first entry whose entityID matches is used; the break
                            // ignores any later duplicates.
                            BesUtil.GroupInformationForAllocate(result, out primaryGroups,
                                out secondaryGroups, out priorityGroups, out tertiaryGroups);
                            break;
                        }
                    }
                }
                else
                {
                    // The search itself returned success here, so param.ret is forced to
                    // ErrorContentsRestore to report the empty result.
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetContInfoForAllocate", param.entityID, param.err.errID), param.err.err), false);
                    param.ret = BesErrorID.ErrorContentsRestore;
                    return;
                }

                AllocateContentsResponseInfo responseInfo = null;
                // Moves the entity from archive into the normal area. stopFlag is passed by ref so
                // the allocator sees a stop request, and status, curCount and maxCount are updated
                // in place inside the shared param.
                param.ret = BESContentsAllocator.AllocateContents(ReallocateMode.FromArchive, tertiaryGroups, ref responseInfo, param.entityID,
                    primaryGroups, priorityGroups, secondaryGroups, ref this.stopFlag, ref param.status, ref param.curCount, ref param.maxCount, ContentsStatus.NormalArea,
                    noAutoDelete: null, setUserID: param.userID, changeDrive: true, isAbnormalData: false, isRestore: true, isMP4Regist: false);

                // param.ret keeps the allocator's BesErrorID, and err.errID gets a DB-level code.
                // Write or create errors map to FileWriteError, a cancel maps to UserAbort, and
                // any other failure maps to ErrorInServer.
                if (param.ret == BesErrorID.ErrorFileWrite || param.ret == BesErrorID.ErrorFileCreate)
                {
                    // error in creating archive
                    param.err.errID = DBErrorID.FileWriteError;
                    return;
                }
                else if (param.ret == BesErrorID.ErrorGenericCancel)
                {
                    // canceled
                    param.err.errID = DBErrorID.UserAbort;
                    return;
                }
                else if (!BesErrorUtl.IsSuccess(param.ret))
                {
                    param.err.errID = DBErrorID.ErrorInServer;
                    return;
                }

                // On success err is replaced with a fresh DBErrorInfo, which discards anything the
                // search wrote into it.
                param.err = new DBErrorInfo();
            }
            finally
            {
                // Non-null only when the method left before the early dispose, by a failed search
                // or an exception thrown from the search.
                if (cManager != null)
                {
                    cManager.Dispose();
                    cManager = null;
                }
            }
        }

        /// <summary>
        /// Process for user related procID
        /// </summary>
        /// <param name="pack">Data from client</param>
        /// <param name="com">Communication path</param>
        protected void ProcUser(ref SendDataPack pack, ref ITcpCom com)
        {
            // Both are needed: pack supplies the request, and com is the only channel for sending
            // a reply.
            if (pack == null || com == null)
            {
                throw new Exception("Invalid param");
            }

            // This cast and the next line run before the try block, so an unexpected payload
            // throws without sending any error reply.
            var recPack = (SendBECPack)pack.DataObject;

            var procID = (ProcID)pack.PackID;
            var uManager = CreateBaseInstance.CreateUserManager(useInfo: true);
            SendDataPack retPack = null;
            UserEventArgs retData = null;

            // ProcKey goes in the upper 32 bits and ProcUser in the lower 32. The (uint) cast
            // zero-extends ProcUser so its sign cannot overwrite the key bits. Example: ProcKey 2
            // and ProcUser -1 give 0x2_FFFF_FFFF.
            uManager.ProcessUserID = ((long)recPack.ProcKey << 32) | (uint)recPack.ProcUser;

            try
            {
                // Each case casts DataObject to the type its handler expects. A mismatched payload
                // throws, and the catch block turns that into an ErrorInServer reply.
                switch (procID)
                {
                    case ProcID.UserAdd:
                        var uSet = (UserSet)recPack.DataObject;
                        this.AddUser(ref uManager, procID, ref uSet, out retPack);
                        break;
                    case ProcID.UserSearch:
                    case ProcID.UserSearchDetail:
                        var uSearch = (UserSearchParam)recPack.DataObject;
                        this.SearchUser(ref uManager, procID, ref uSearch, out retPack);
                        break;
                    case ProcID.UserGetInformation:
                        var uGet = (UserGetInformation)recPack.DataObject;
                        this.GetUserInformation(ref uManager, procID, ref uGet, out retPack);
                        break;
                    case ProcID.UserControlLogin:
                    case ProcID.UserControlLoginChk:
                        var login = (UserLogin)recPack.DataObject;

                        // The client's IP string comes from the remote endpoint, which is cast to
                        // IPEndPoint. It is null when no endpoint is known.
                        string clientIP = (com != null && com.RemotePoint != null) ? ((IPEndPoint)(com.RemotePoint)).Address.ToString() : null;

                        this.LoginUser(ref uManager, procID, ref login, out retPack, clientIP);
                        break;
                    case ProcID.UserControlLoginFE:
                        var loginFE = (UserLogin)recPack.DataObject;
                        this.LoginUserFE(ref uManager, procID, ref loginFE, out retPack);
                        break;
                    case ProcID.UserDel:
                        var uDel = (UserDel)recPack.DataObject;
                        this.DeleteUser(ref uManager, procID, ref uDel, out retPack);
                        break;
                    case ProcID.UserChangeInfo:
                        var uInfo = (UserChangeInfo)recPack.DataObject;
                        this.ChangeUserInfo(ref uManager, procID, ref uInfo, out retPack);
                        break;
                    case ProcID.UserSearchUpdateTime:
                        this.GetUserInfoUpdatetime(ref uManager, procID, out retPack);
                        break;
                    case ProcID.UserAddContentsSearch:
                        var userContentsSearchSet = (UserContentsSearchSet)recPack.DataObject;
                        this.AddUserVideoSearchParam(ref uManager, procID, ref userContentsSearchSet, out retPack);
                        break;
                    case ProcID.UserChangeContentsSearch:
                        var userChangeContentsSearch = (UserChangeContentsSearch)recPack.DataObject;
                        this.ChangeUserVideoSearchParam(ref uManager, procID, ref userChangeContentsSearch, out retPack);
                        break;
                    case ProcID.UserDeleteContentsSearch:
                        var userContentsSearchDel = (UserContentsSearchDel)recPack.DataObject;
                        this.DeleteUserVideoSearchParam(ref uManager, procID, ref userContentsSearchDel, out retPack);
                        break;
                    case ProcID.UserSearchContentsSearch:
                        var userSearchContentsSearch = (UserSearchContentsSearch)recPack.DataObject;
                        this.SearchUserVideoSearchParam(ref uManager, procID, ref userSearchContentsSearch, out retPack);
                        break;
                    case ProcID.UserBelogGroup:
                        var userBelogGroupSet = (UserBelogGroupSet)recPack.DataObject;
                        this.BelongGroup(ref uManager, procID, ref userBelogGroupSet, out retPack);
                        break;
                    // Logout accepts either a bare int user ID or a UserLogout that carries
                    // hardware info. Any other payload type leaves retPack null when it reaches
                    // SendResult.
                    case ProcID.UserControlLogout:
                        if (recPack.DataObject is int)
                        {
                            var param = (int)recPack.DataObject;
                            this.LogoutUser(param, procID, out retPack);
                        }
                        else if (recPack.DataObject is UserLogout)
                        {
                            var param = (UserLogout)recPack.DataObject;
                            string clientIp = (com != null && com.RemotePoint != null) ? ((IPEndPoint)(com.RemotePoint)).Address.ToString() : null;
                            this.LogoutUser(param.UserID, procID, out retPack, clientIp, param.hardwareInfo);
                        }

                        break;

                    // An unknown ProcID gets a completed, failed reply with Nosupport instead of
                    // an exception, so the client still receives an answer.
                    default:
                        retData = new UserEventArgs(procID);
                        retData.End = true;
                        retData.IsSuccess = false;
                        retData.ErrorErrID = DBErrorID.Nosupport;
                        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)procID, retData);
                        break;
                }

                // A send failure becomes an exception, so the catch block below also tries to send
                // an error reply on the same channel.
                if (SendResult(ref com, ref retPack) != BesErrorID.Success)
                {
                    throw new Exception("Error to send result");
                }
            }
            catch (Exception e)
            {
                // Builds an ErrorInServer reply that carries the exception message. If that send
                // also fails, the "Error to send result" exception replaces the original one.
                retData = new UserEventArgs(procID);
                retData.End = true;
                retData.ErrorErrID = DBErrorID.ErrorInServer;
                retData.ErrorErr = e.Message;
                retData.IsSuccess = false;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)procID, retData);

                if (retPack != null && SendResult(ref com, ref retPack) != BesErrorID.Success)
                {
                    throw new Exception("Error to send result");
                }

                // Rethrows as a new Exception that carries only the message, so the original
                // exception type and stack trace are lost.
                throw new Exception(e.Message);
            }
            finally
            {
                // Runs on every path after creation, including the rethrow, so the manager created
                // for this request is always disposed.
                uManager.Dispose();
                uManager = null;
            }
        }

        /// <summary>
        /// Logout user
        /// </summary>
        /// <param name="param">User ID / Terminal ID</param>
        /// <param name="pID">Process ID</param>
        /// <param name="retPack">Data to client</param>
        protected void LogoutUser(int param, ProcID pID, out SendDataPack retPack, string clientip = null, HardwareInfo? hardwareInfo = null)
        {
            // The reply is marked successful before the lookup and never changed. The user lookup
            // below only decides which log entry is written.
            var retData = new UserEventArgs(pID);
            // A separate manager from the one ProcUser created, disposed in this method's own
            // finally block.
            var uManager = CreateBaseInstance.CreateUserManager(useInfo: true);
            retData.IsSuccess = true;
            retData.End = true;
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);

            try
            {
                UserDetailInfo user;
                DBErrorInfo err;

                string tip_addr = null;
                int? h_id = null;
                MachineType? machine_type = null;

                // Hardware ID, client IP and machine type are recorded only when hardware info was
                // sent. A type string other than the two checked leaves machine_type null.
                if (hardwareInfo != null)
                {
                    h_id = GetHardwareID(hardwareInfo.Value);
                    tip_addr = clientip;

                    // Set machine type
                    if ("BackEndOperate" == hardwareInfo.Value.type) { machine_type = MachineType.BEOperate; }
                    else if ("BackEndAdmin" == hardwareInfo.Value.type) { machine_type = MachineType.BEAdmin; }
                }

                UserGetInformation uGet = new UserGetInformation();
                uGet.sysID = 0;
                uGet.userID = param;

                // On success the user's userNum goes to both the event log and the logout record.
                // On failure only the event log gets the raw ID and error. Exceptions are not
                // caught here and reach ProcUser's catch block.
                if (BesErrorUtl.IsSuccess(uManager.GetUserInformation(uGet, out user, out err)))
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanLogout", user.userNum), true);
                    BesOutputLog.OutputUserSettingLogout(user.userNum, machine_type, h_id, tip_addr);
                }
                else
                {
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotLogout", param, err.errID), err.err), false);
                }
            }
            finally
            {
                if (uManager != null)
                {
                    uManager.Dispose();
                    uManager = null;
                }
            }
        }

        /// <summary>
        /// Belong user to group
        /// </summary>
        /// <param name="uManager">User manager instance</param>
        /// <param name="pID">Process ID</param>
        /// <param name="param">Param</param>
        /// <param name="retPack">Data to client</param>
        protected void BelongGroup(ref IUserManager uManager, ProcID pID, ref UserBelogGroupSet param, out SendDataPack retPack)
        {
            // Every handler below follows the same shape: a reply marked End, a null manager
            // mapped to ErrorInServer, a bad parameter mapped to InvalidParam, one manager call,
            // success or failure logging, and exceptions caught into ErrorInServer.
            var retData = new UserEventArgs(pID);
            var err = new DBErrorInfo();

            retData.End = true;

            if (uManager == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            // A null groups list is rejected before the manager is called.
            if (param == null || param.groups == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            try
            {
                if (BesErrorUtl.IsSuccess(uManager.BelongGroup(param, out err)))
                {
                    retData.IsSuccess = true;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanBelongGroup", param.userID), true);
                }
                else
                {
                    // On failure the whole DBErrorInfo from the manager is passed to the client,
                    // not just an error ID.
                    retData.Error = err;
                    retData.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotBelongGroup", param.userID, err.errID), err.err), false);
                }
            }
            catch (Exception e)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), e.Message), false);
                BesOutputLog.OutputError(e.Message);
            }

            // A single pack is built after the try block, so success, failure and exception paths
            // all reply the same way.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
        }

        /// <summary>
        /// Search user video search parameter
        /// </summary>
        /// <param name="uManager">User manager instance</param>
        /// <param name="pID">Process ID</param>
        /// <param name="param">Param</param>
        /// <param name="retPack">Data to client</param>
        protected void SearchUserVideoSearchParam(ref IUserManager uManager, ProcID pID, ref UserSearchContentsSearch param, out SendDataPack retPack)
        {
            var retData = new UserEventArgs(pID);
            var err = new DBErrorInfo();

            retData.End = true;

            if (uManager == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            if (param == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            try
            {
                UserSearchContentsSearchResult retVal;
                // The search result is sent back as UserData only when the call succeeds. On
                // failure UserData stays unset.
                if (BesErrorUtl.IsSuccess(uManager.SearchContentsSearchInfo(param, out retVal, out err)))
                {
                    retData.IsSuccess = true;
                    retData.UserData = retVal;
                }
                else
                {
                    retData.Error = err;
                    retData.IsSuccess = false;
                    // The log identifies the caller by the combined ProcKey/ProcUser value set in
                    // ProcUser, because this request has no user field of its own to log.
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchVdoSearch", uManager.ProcessUserID, err.errID), err.err), false);
                }
            }
            catch (Exception e)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), e.Message), false);
                BesOutputLog.OutputError(e.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
        }

        /// <summary>
        /// Delete user video search parameter
        /// </summary>
        /// <param name="uManager">User manager instance</param>
        /// <param name="pID">Process ID</param>
        /// <param name="param">Param</param>
        /// <param name="retPack">Data to client</param>
        protected void DeleteUserVideoSearchParam(ref IUserManager uManager, ProcID pID, ref UserContentsSearchDel param, out SendDataPack retPack)
        {
            var retData = new UserEventArgs(pID);
            var err = new DBErrorInfo();

            retData.End = true;

            if (uManager == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            if (param == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            try
            {
                // Success and failure are both logged with the caller and the searchID, so each
                // delete attempt can be traced.
                if (BesErrorUtl.IsSuccess(uManager.DelContentsSearchInfo(param, out err)))
                {
                    retData.IsSuccess = true;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDelVdoSearch", uManager.ProcessUserID, param.searchID), true);
                }
                else
                {
                    retData.Error = err;
                    retData.IsSuccess = false;
                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDelVdoSearch", uManager.ProcessUserID, param.searchID, err.errID), err.err), false);
                }
            }
            catch (Exception e)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), e.Message), false);
                BesOutputLog.OutputError(e.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
        }

        /// <summary>
        /// Add user video search parameter
        /// </summary>
        /// <param name="uManager">User manager instance</param>
        /// <param name="pID">Process ID</param>
        /// <param name="param">Param</param>
        /// <param name="retPack">Data to client</param>
        protected void AddUserVideoSearchParam(ref IUserManager uManager, ProcID pID, ref UserContentsSearchSet param, out SendDataPack retPack)
        {
            var retData = new UserEventArgs(pID);
            var err = new DBErrorInfo();

            retData.End = true;

            if (uManager == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            // reqInfo is required because both log paths read its userID and name.
            if (param == null || param.reqInfo == null)
            {
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
                return;
            }

            try
            {
                int searchID;
                // The manager assigns the new searchID, which is returned to the client as
                // UserData so it can later change or delete the entry.
                if (BesErrorUtl.IsSuccess(uManager.AddContentsSearchInfo(param, out searchID, out err)))
                {
                    retData.IsSuccess = true;
                    retData.UserData = searchID;

                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddVdoSearch", param.reqInfo.userID, param.reqInfo.name), true);
                }
                else
                {
                    retData.Error = err;
                    retData.IsSuccess = false;

                    BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddVdoSearch", param.reqInfo.userID, param.reqInfo.name, err.errID), err.err), false);
                }
            }
            catch (Exception e)
            {
                // Unlike the manager-failure path, an exception leaves retData.Error unset and
                // reports only ErrorInServer. The message goes only to the logs.
                retData.IsSuccess = false;
                retData.ErrorErrID = DBErrorID.ErrorInServer;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), e.Message), false);
                BesOutputLog.OutputError(e.Message);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, retData);
        }
    }
}
