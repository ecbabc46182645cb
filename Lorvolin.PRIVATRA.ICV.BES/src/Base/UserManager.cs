/*
 * Handles user accounts, logins, group membership and saved contents searches. Each public request
 * wraps its argument in a ProcInfo tagged with a ProcID and hands it to ExecuteSQL, and the
 * GetQuery override picks the matching stored-procedure builder for that ProcID. Results come back
 * as rows or output parameters and are turned into result objects. Each public request first
 * claims the SyncFlag of the shared procExe under a lock, returning ErrorGenericBusy if it is
 * taken, and calls EndServer when done. When IsDBUse is false, results are taken from retObject
 * instead of database rows. Logins also pass through a process-wide failure throttle, and domain
 * accounts are checked against Active Directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// UserManager carries no per-request state of its own beyond what BaseManager provides.
    /// Concurrent callers are kept apart by the SyncFlag of procExe, which each public request
    /// method checks and sets before it does any work.
    /// </summary>
    [Obfuscation(Exclude=false, Feature="-constants")]
    internal class UserManager : BaseManager, IUserManager, IBaseManager, IDisposable
    {
        /// <summary>
        /// Static, so the login throttle in LoginUser spans every UserManager in the process. It is
        /// guarded by locking on the stopwatch itself. A running stopwatch means the last throttled
        /// login failed or was refused; a stopped one means the last one succeeded or none has run
        /// yet.
        /// </summary>
        private static Stopwatch swLogin = new Stopwatch();
        /// <summary>
        /// Encoded login name. LoginUser decodes it with StringConvert.DecodingString and
        /// BesEnviroment.PassKey on each call, and a login using exactly that name bypasses the
        /// throttle.
        /// </summary>
        private const string UserID_BackWK = "OwA=";
        /// <summary>
        /// Second encoded login name, handled the same way as UserID_BackWK: a matching login goes
        /// straight to _loginUser without touching swLogin.
        /// </summary>
        private const string UserID_MP4SVC = "SgAXAEgAVwBQABAAWQAtAA==";
        /// <summary>
        /// Throttle window in milliseconds. A login that arrives while swLogin is running and no
        /// more than 3000 ms have passed is refused. Each refusal restarts the clock, so attempts
        /// every 2 seconds keep being refused until a gap longer than 3 seconds occurs.
        /// </summary>
        private const long swLoginMSec = 3000L;

        /// <summary>
        /// Win32 LogonUser. On success it returns true and a token handle that the caller owns and
        /// must release with CloseHandle. The type and provider arguments take the LOGONTYPE and
        /// LOGONPROVIDER values declared at the end of the class.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint="LogonUser", CharSet=CharSet.Auto)]
        protected static extern bool LogonUser(string userName, string domain, string password, LOGONTYPE type, LOGONPROVIDER provider, out IntPtr token);

        /// <summary>
        /// Win32 GetLastError, which gives the error code of the most recent failed native call on
        /// the current thread.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint="GetLastError")]
        private static extern uint GetLastError();

        /// <summary>
        /// Win32 CloseHandle, which releases a handle such as the token returned by LogonUser. It
        /// returns false if the handle is not valid.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="CloseHandle", CharSet=CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// All setup is done by BaseManager; useInfo is passed through unchanged.
        /// </summary>
        public UserManager(bool useInfo) : base(useInfo)
        {
        }

        public BesErrorID Add(UserSet userSet, bool encPasswd, out int userID, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            userID = 0;
            // Runs before the busy flag is claimed, so if it throws, SyncFlag is left as it was.
            base.ThrowDisposeExcept();
            // The check and the set of SyncFlag happen under one lock, so two threads cannot both
            // find it clear. After that, the flag rather than the lock keeps the call exclusive.
            // EndServer is called on each later path of this method to close the claim.
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            // Validation runs after the flag is claimed, so this early return has to call
            // EndServer itself. err.errID tells the caller the input was rejected before any query
            // ran.
            if ((userSet == null) || (userSet.reqInfo == null))
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            // Encoding happens here once; AddUserQuery sends the fields exactly as they stand.
            // With a null optInfo only the main password is encoded.
            if (encPasswd)
            {
                userSet.reqInfo.password = StringConvert.EncodingString(userSet.reqInfo.password, BesEnviroment.PassKey);
                if (userSet.optInfo != null)
                {
                    userSet.optInfo.adPassword = StringConvert.EncodingString(userSet.optInfo.adPassword, BesEnviroment.PassKey);
                }
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            // proc is the ProcID that GetQuery dispatches on, and obj is the request object that
            // the chosen builder casts and reads.
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserAdd;
                info.obj = userSet;
                // A non-success code is turned into an exception so that a single catch block does
                // the logging and the error mapping. innerError already holds the real code, and
                // the catch keeps it.
                innerError = this.AddUser(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Add error");
                }
                // Unboxes the @UserID output. If AddUser found no such output and retData is null,
                // the unbox throws; innerError is still a success code at that point, so the catch
                // reports ErrorUserAdd.
                userID = (int) info.retData;
                rv = innerError;
            }
            catch (Exception exception)
            {
                // err is replaced with the error state collected in info during the call,
                // discarding the DBErrorInfo created at the top. The exception message fills
                // err.err only when the server supplied no text.
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                // innerError is still a success code only when the exception came from ProcInit,
                // from inside the inner call, or from reading retData. Those cases become
                // ErrorUserAdd. A failure code returned by AddUser passes through unchanged.
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserAdd;
                }
                rv = innerError;
            }
            finally
            {
                // Runs after success and after every caught failure, matching the SyncFlag claim
                // made above.
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Updates an existing user through dbo.gsp_UserInformationChange. Only reqInfo is checked
        /// here, but ChangeInfoQuery also requires optInfo and sets InvalidParam and throws without
        /// it. With encPass, the old, new and domain passwords are encoded in place, and only when
        /// optInfo exists.
        /// </summary>
        public BesErrorID ChangeInfo(UserChangeInfo changeInfo, bool encPass, out DBErrorInfo err)
        {
            BesErrorID rv;
            base.ThrowDisposeExcept();
            err = new DBErrorInfo();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            // These null checks mirror the reqInfo test in ChangeInfoQuery. Failing here avoids a
            // database round trip.
            if ((changeInfo == null) || (changeInfo.reqInfo == null))
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            // All three password fields are encoded, even when some are empty or unused for this
            // change.
            if (encPass && (changeInfo.optInfo != null))
            {
                changeInfo.optInfo.oldPassword = StringConvert.EncodingString(changeInfo.optInfo.oldPassword, BesEnviroment.PassKey);
                changeInfo.optInfo.newPassword = StringConvert.EncodingString(changeInfo.optInfo.newPassword, BesEnviroment.PassKey);
                changeInfo.optInfo.adPassword = StringConvert.EncodingString(changeInfo.optInfo.adPassword, BesEnviroment.PassKey);
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserChangeInfo;
                info.obj = changeInfo;
                // ChangeUserInfo clears retData on success, so the return code and err are the
                // whole result.
                innerError = this.ChangeUserInfo(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Change user error");
                }
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserChangeInfo;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Deletes the user identified by userDel.userID on the current system. Only a null
        /// argument is rejected here; the id itself is passed to the procedure as given, and
        /// nothing comes back but the code and err.
        /// </summary>
        public BesErrorID Del(UserDel userDel, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            // UserDel has no inner request object, so a single null test is the whole validation.
            if (userDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserDel;
                info.obj = userDel;
                innerError = this.DelUser(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Del error");
                }
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserDel;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Fetches one user's details together with the ids of the groups that user belongs to.
        /// GetUserDetailInfo runs two procedures in turn, the detail query and then the group
        /// query, both under the single SyncFlag claim taken here.
        /// </summary>
        public BesErrorID GetUserInformation(UserGetInformation param, out UserDetailInfo userInfo, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            // Starts as an empty UserDetailInfo so the out value is non-null even on busy,
            // invalid-input or failed calls.
            userInfo = new UserDetailInfo();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserGetInformation;
                info.obj = param;
                // Succeeds only if exactly one non-BackWorker row comes back; anything else
                // reaches the catch with the code GetUserDetailInfo chose.
                innerError = this.GetUserDetailInfo(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Change user error");
                }
                // Outside database mode retData comes from retObject, so this cast needs the
                // remote side to have returned a UserDetailInfo.
                userInfo = (UserDetailInfo) info.retData;
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserChangeInfo;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Reads the stored time of the last user-information change. updateTime is null on
        /// failure, and also on success when the procedure returns no row. There is no input to
        /// validate.
        /// </summary>
        public BesErrorID GetUserInfoUpdateTime(out DateTime? updateTime, out DBErrorInfo err)
        {
            BesErrorID rv;
            base.ThrowDisposeExcept();
            // Assigned before the busy check because out parameters must be set on every return
            // path, including the ErrorGenericBusy return.
            updateTime = null;
            err = new DBErrorInfo();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserSearchUpdateTime;
                // The null updateTime fills the obj slot only; GetUpdateTimeQuery never reads
                // e.Info.
                info.obj = updateTime;
                innerError = this.GetUserInfoUpDatetime(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Get update time error");
                }
                // Casting a null object to DateTime? is allowed in C#, so a null retData gives a
                // null time instead of an exception.
                updateTime = (DateTime?) info.retData;
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserInfoUpdate;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Logs this process in as a user and reports a version string. On success loginID is entry
        /// 0 of the two-string list that _loginUser leaves in retData, and on the database path
        /// _loginUser also records the id in LoginUserInfo.UserID, because the proc is
        /// UserControlLogin.
        /// </summary>
        public BesErrorID Login(UserLogin userLogin, bool encPass, out int loginID, out string besVersion, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            loginID = 0;
            besVersion = string.Empty;
            base.ThrowDisposeExcept();
            // A non-zero recorded user id means a login is already in place. No request is sent:
            // only the local version is filled in and ErrorSuccessAlready is returned.
            if (LoginUserInfo.UserID != 0)
            {
                // Version of the executing assembly on this side, since no server round trip is
                // made in this case.
                besVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                return BesErrorID.ErrorSuccessAlready;
            }
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // Requires a non-null userLogin. This return happens before SyncFlag is set, so it
                // needs no EndServer call.
                if (string.IsNullOrEmpty(userLogin.loginName))
                {
                    BesOutputLog.OutputError("Invalid param");
                    return BesErrorID.ErrorGenericParam;
                }
                this.procExe.SyncFlag = true;
            }
            // reserve marks the password as already encoded, so retrying with the same UserLogin
            // does not encode it a second time. _loginUser uses the same flag to decide whether to
            // decode it for the domain check.
            if (encPass && (!userLogin.reserve))
            {
                userLogin.passwd = StringConvert.EncodingString(userLogin.passwd, BesEnviroment.PassKey);
                userLogin.reserve = true;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserControlLogin;
                info.obj = userLogin;
                info.getDataAltm = true;
                innerError = this.LoginUser(ref info);
                // The version is read before the success check so that a failed login can still
                // report one. The failure path of _loginUser may leave a two-entry list whose
                // entry 1 is "0", and that "0" ends up in besVersion.
                if ((info.retData != null) && (2 == ((List<string>) info.retData).Count))
                {
                    besVersion = ((List<string>) info.retData)[1];
                }
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Login error");
                }
                // The id arrives as text in entry 0, so int.Parse converts it. A retData that is
                // not a List<string> makes the cast throw, and the catch reports that as
                // ErrorUserLoginOut.
                loginID = int.Parse(((List<string>) info.retData)[0]);
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserLoginOut;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Same flow as Login, but with ProcID UserControlLoginFE and accessFromFE set, which
        /// exempts the request from the client version check in _loginUser. Because the proc is not
        /// UserControlLogin, LoginUserInfo.UserID is not written. An existing non-zero
        /// LoginUserInfo.UserID still short-circuits with ErrorSuccessAlready, and no version is
        /// returned.
        /// </summary>
        public BesErrorID LoginFE(UserLogin userLogin, bool encPass, out int loginID, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            loginID = 0;
            base.ThrowDisposeExcept();
            // Unlike Login, this shortcut returns no version because the method has no version
            // output.
            if (LoginUserInfo.UserID != 0)
            {
                return BesErrorID.ErrorSuccessAlready;
            }
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                if (string.IsNullOrEmpty(userLogin.loginName))
                {
                    BesOutputLog.OutputError("Invalid param");
                    return BesErrorID.ErrorGenericParam;
                }
                this.procExe.SyncFlag = true;
            }
            // Same double-encoding guard as in Login: once reserve is true, later calls with this
            // object leave passwd as it is.
            if (encPass && (!userLogin.reserve))
            {
                userLogin.passwd = StringConvert.EncodingString(userLogin.passwd, BesEnviroment.PassKey);
                userLogin.reserve = true;
            }
            // Set on the caller's object, so the flag stays true if the same UserLogin is later
            // passed to Login or LoginCheck.
            userLogin.accessFromFE = true;
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserControlLoginFE;
                info.obj = userLogin;
                innerError = this.LoginUser(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Login error");
                }
                loginID = int.Parse(((List<string>) info.retData)[0]);
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserLoginOut;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Verifies credentials through dbo.gsp_UserLogin under ProcID UserControlLoginChk. It
        /// neither reads nor writes LoginUserInfo, so it works whether or not a login is recorded.
        /// pid only decides whether accessFromFE is set: UserControlLoginFE sets it, and any other
        /// value leaves the flag as the caller left it.
        /// </summary>
        public BesErrorID LoginCheck(UserLogin userLogin, bool encPass, ProcID pid, out int loginID, out DBErrorInfo err)
        {
            BesErrorID rv;
            base.ThrowDisposeExcept();
            err = new DBErrorInfo();
            loginID = 0;
            // As in Login, the busy and name checks run together under the lock, and the name
            // check returns before the flag is claimed.
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                if (string.IsNullOrEmpty(userLogin.loginName))
                {
                    BesOutputLog.OutputError("Invalid param");
                    return BesErrorID.ErrorGenericParam;
                }
                this.procExe.SyncFlag = true;
            }
            if (userLogin == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }
            if (encPass && (!userLogin.reserve))
            {
                userLogin.passwd = StringConvert.EncodingString(userLogin.passwd, BesEnviroment.PassKey);
                userLogin.reserve = true;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                // Marking the request as coming from FE lets _loginUser accept a UserLogin without
                // a version.
                if (pid == ProcID.UserControlLoginFE)
                {
                    userLogin.accessFromFE = true;
                }
                ProcInit();
                // The query is the same login procedure as Login; only the ProcID differs, which
                // keeps _loginUser from storing the id process-wide.
                info.proc = ProcID.UserControlLoginChk;
                info.obj = userLogin;
                innerError = this.LoginUser(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Login check error");
                }
                loginID = int.Parse(((List<string>) info.retData)[0]);
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserLoginOut;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Ends the current login. With no recorded user id it returns ErrorSuccessNoNeed without
        /// claiming SyncFlag, and a busy manager returns ErrorGenericBusy with the id left in
        /// place. Otherwise the result is always ErrorSuccess. hardwareInfo defaults to null and is
        /// forwarded as given.
        /// </summary>
        public BesErrorID Logout(HardwareInfo? hardwareInfo = new HardwareInfo?())
        {
            base.ThrowDisposeExcept();
            // A zero LoginUserInfo.UserID is the not-logged-in state that Login, LoginFE and
            // _loginUser also test or set.
            if (LoginUserInfo.UserID == 0)
            {
                return BesErrorID.ErrorSuccessNoNeed;
            }
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                // The logout request is sent only when IsDBUse is false. GetQuery has no branch
                // for UserControlLogout, so e.Query stays null for it. Any exception from ProcInit
                // or the send is swallowed by the empty catch.
                if (!this.IsDBUse)
                {
                    info.proc = ProcID.UserControlLogout;
                    // UserLogout carries the recorded user id and the optional hardware
                    // description.
                    UserLogout logout = new UserLogout {
                        UserID = LoginUserInfo.UserID,
                        hardwareInfo = hardwareInfo
                    };
                    info.obj = logout;
                    this.ExecuteSQL(ref info);
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared in finally, so once the busy check passes, a local logout takes effect
                // even if the request failed or was not sent.
                LoginUserInfo.UserID = 0;
                base.EndServer();
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Searches users with the filters in UserSearchParam through dbo.gsp_UserSearch and
        /// returns summary rows. SearchUser drops rows flagged BackWorker, so result.userInfo can
        /// hold fewer entries than the procedure returned.
        /// </summary>
        public BesErrorID SearchList(UserSearchParam param, out UserSearchResult result, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            result = new UserSearchResult();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            // Only null is rejected. Every filter field may be null and is sent as it is by
            // SearchUserQuery.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserSearch;
                info.obj = param;
                // SearchUser reports a null row set as ErrorDBRequest. An empty row set is a
                // success with an empty list.
                innerError = this.SearchUser(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Proc error");
                }
                // Outside database mode retData is retObject, so the cast needs a UserSearchResult
                // from the remote side.
                result = (UserSearchResult) info.retData;
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserSearch;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Uses the same filters as SearchList but calls dbo.gsp_UserSearchDetail and returns full
        /// UserDetailInfo entries. Each entry's group ids are parsed from XML and its permission
        /// list is built from the permission masks.
        /// </summary>
        public BesErrorID SearchDetail(UserSearchParam param, out UserSearchResultDetail result, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            result = new UserSearchResultDetail();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserSearchDetail;
                info.obj = param;
                // Failure codes come from ExecuteSQL or from the null-row check in
                // SearchUserDetail. A parse error in a row surfaces as an exception, which becomes
                // ErrorUserSearch.
                innerError = this.SearchUserDetail(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Proc error");
                }
                result = (UserSearchResultDetail) info.retData;
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserSearch;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        public BesErrorID AddContentsSearchInfo(UserContentsSearchSet vsSet, out int searchID, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            searchID = 0;
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            if ((vsSet == null) || (vsSet.reqInfo == null))
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserAddContentsSearch;
                info.obj = vsSet;
                // Returns ErrorUserAddContentsPrm with UserAddCntSearchErr when the procedure
                // succeeded but produced no @SearchID.
                innerError = this.AddVideoSearchParam(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("An error occured during ContentsSearchParam saving");
                }
                searchID = (int) info.retData;
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserAddContentsPrm;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Edits a saved search identified by reqInfo.searchID. ChangeVideoSearchParamQuery also
        /// requires optInfo. Name and note are always sent; the pattern, status and item lists are
        /// rewritten only when optInfo.param is non-null.
        /// </summary>
        public BesErrorID ChangeContentsSearchInfo(UserChangeContentsSearch changeInfo, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            // Only reqInfo is tested here. A null optInfo is caught later by the query builder,
            // which sets InvalidParam.
            if ((changeInfo == null) || (changeInfo.reqInfo == null))
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserChangeContentsSearch;
                info.obj = changeInfo;
                // No data comes back; the code and err are the whole result.
                innerError = this.ChangeVideoSearchParam(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("An error occured during ContentsSearchParam changing");
                }
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserAddContentsPrm;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Deletes one saved search through dbo.gsp_UserVideoSearchDel by vsDel.searchID; only the
        /// system and the acting user are sent alongside it.
        /// </summary>
        public BesErrorID DelContentsSearchInfo(UserContentsSearchDel vsDel, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            if (vsDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserDeleteContentsSearch;
                info.obj = vsDel;
                // Any failure code from ExecuteSQL passes through unchanged, and only an exception
                // without a code becomes ErrorUserDeleteContentsPrm.
                innerError = this.DeleteVideoSearchParam(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("An error occured during ContentsSearchParam deletion");
                }
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserDeleteContentsPrm;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Finds saved searches that match the filters in param. The procedure returns them as one
        /// XML value, which SearchVideoSearchParam rebuilds into UserSearchContentsInfo items, each
        /// holding its or-lists and and-lists of search items.
        /// </summary>
        public BesErrorID SearchContentsSearchInfo(UserSearchContentsSearch param, out UserSearchContentsSearchResult result, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            result = new UserSearchContentsSearchResult();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserSearchContentsSearch;
                info.obj = param;
                // XML parsing happens inside this call, so malformed XML surfaces as an exception
                // and becomes ErrorUserSearchContentsPrm.
                innerError = this.SearchVideoSearchParam(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("An error occured during ContentsSearchParam search");
                }
                // In database mode this is never null after success, since SearchVideoSearchParam
                // always stores a result object, which may be empty.
                result = (UserSearchContentsSearchResult) info.retData;
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserSearchContentsPrm;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Sends the group ids in param.groups for param.userID to dbo.gsp_UserBelongGroupSet. A
        /// null groups list passes this check but makes BelongGroupQuery set InvalidParam and
        /// throw.
        /// </summary>
        public BesErrorID BelongGroup(UserBelogGroupSet param, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            base.ThrowDisposeExcept();
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserBelogGroup;
                info.obj = param;
                // No data is returned; the procedure's success is the whole result.
                innerError = this.BelongToGroup(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("An error occured while gelonging to the group");
                }
                rv = innerError;
            }
            catch (Exception exception)
            {
                err = info.err;
                BesOutputLog.OutputError(exception.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exception.Message;
                }
                if (BesErrorUtl.IsSuccess(innerError))
                {
                    innerError = BesErrorID.ErrorUserBelongGroup;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

        /// <summary>
        /// Each inner method first clears err.err so that the outer catch can tell whether the
        /// server supplied any text. It then runs the query and only logs on failure.
        /// </summary>
        protected BesErrorID DelUser(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Delete error");
                return besErrorID;
            }
            return BesErrorID.ErrorSuccess;
        }

        protected BesErrorID AddUser(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Add error");
                return besErrorID;
            }
            bool hasOutput = false;
            // hasOutput stays false outside database mode, which also keeps info.output[0] from
            // being read there.
            if (this.IsDBUse) hasOutput = !this.IsNullEmptyHashTable(ref info.output);
            if (hasOutput && info.output[0].data.Contains("@UserID"))
            {
                // The value is stored as it came from the output set; Add unboxes it as an int.
                info.retData = info.output[0].data["@UserID"];
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Turns result rows into UserInfo summaries in database mode. A null row set is a request
        /// error, and an empty one gives an empty list. Outside database mode the object already in
        /// retObject is passed through.
        /// </summary>
        protected BesErrorID SearchUser(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Search error");
                return besErrorID;
            }
            UserSearchResult result = new UserSearchResult();
            // retData is set only on success; the early error return leaves it as it was.
            if (this.IsDBUse)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }
                result.userInfo = new List<UserInfo>();
                for (int i = 0; i < info.data.Count; i++)
                {
                    // BackWorker rows are skipped, so such accounts never appear in search
                    // results. The second argument of ConvertInt matches the cast on its result: 1
                    // for flags, 0x10 for short, 0x20 for int and 0x40 for long.
                    if (!((bool) BesUtil.ConvertInt(info.data[i].data["BackWorker"], 1)))
                    {
                        UserInfo item = new UserInfo {
                            sysID = (short) BesUtil.ConvertInt(info.data[i].data["SystemID"], 0x10),
                            userID = (int) BesUtil.ConvertInt(info.data[i].data["UserID"], 0x20),
                            userNum = BesUtil.ConvertString(info.data[i].data["UserNum"]),
                            first = BesUtil.ConvertString(info.data[i].data["First"]),
                            middle = BesUtil.ConvertString(info.data[i].data["Middle"]),
                            last = BesUtil.ConvertString(info.data[i].data["Last"]),
                            validFlag = (bool) BesUtil.ConvertInt(info.data[i].data["ValidFlag"], 1),
                            machineUser = (bool) BesUtil.ConvertInt(info.data[i].data["MachineUser"], 1),
                            adLogin = (bool) BesUtil.ConvertInt(info.data[i].data["ADLogin"], 1),
                            adSync = (bool) BesUtil.ConvertInt(info.data[i].data["ADSync"], 1),
                            adGUID = BesUtil.ConvertString(info.data[i].data["ADGUID"])
                        };
                        result.userInfo.Add(item);
                    }
                }
                // The list is created even when no row survives, so the result is non-null with
                // zero entries.
                info.retData = result;
            }
            else
            {
                // retObject is passed through as it is; the caller casts it to UserSearchResult.
                info.retData = this.retObject;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Builds full UserDetailInfo entries from each non-BackWorker row. UserID is parsed
        /// through ToString, with null giving 0. SystemID must be non-null because it is read
        /// through ToString and short.Parse. Group ids come from an XML column and permissions from
        /// two 64-bit masks.
        /// </summary>
        protected BesErrorID SearchUserDetail(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Search error");
                return besErrorID;
            }
            UserSearchResultDetail result = new UserSearchResultDetail();
            if (this.IsDBUse)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }
                result.userInfo = new List<UserDetailInfo>();
                for (int i = 0; i < info.data.Count; i++)
                {
                    if (!((bool) BesUtil.ConvertInt(info.data[i].data["BackWorker"], 1)))
                    {
                        UserDetailInfo item = new UserDetailInfo {
                            userID = (info.data[i].data["UserID"] == null) ? 0 : int.Parse(info.data[i].data["UserID"].ToString()),
                            sysID = short.Parse(info.data[i].data["SystemID"].ToString()),
                            email = BesUtil.ConvertString(info.data[i].data["Email"]),
                            first = BesUtil.ConvertString(info.data[i].data["First"]),
                            last = BesUtil.ConvertString(info.data[i].data["Last"]),
                            middle = BesUtil.ConvertString(info.data[i].data["Middle"]),
                            userName = BesUtil.ConvertString(info.data[i].data["UserName"]),
                            insertDate = BesUtil.ParseDateTimeNoNull(info.data[i].data["InsertDate"]),
                            password = BesUtil.ConvertString(info.data[i].data["Password"]),
                            userNum = BesUtil.ConvertString(info.data[i].data["UserNum"]),
                            note = BesUtil.ConvertString(info.data[i].data["Note"]),
                            lastUpdatePW = BesUtil.ParseDateTime(info.data[i].data["LastUpdatePW"]),
                            validFlag = (bool) BesUtil.ConvertInt(info.data[i].data["ValidFlag"], 1),
                            adLogin = (bool) BesUtil.ConvertInt(info.data[i].data["ADLogin"], 1),
                            adDomain = BesUtil.ConvertString(info.data[i].data["ADDomain"]),
                            adPassword = BesUtil.ConvertString(info.data[i].data["ADPassword"]),
                            machineUser = (bool) BesUtil.ConvertInt(info.data[i].data["MachineUser"], 1),
                            adSync = (bool) BesUtil.ConvertInt(info.data[i].data["ADSync"], 1),
                            adGUID = BesUtil.ConvertString(info.data[i].data["ADGUID"])
                        };
                        // GroupID holds an XML document. Each child of each top-level element
                        // carries a GroupID attribute, so a root with two children whose
                        // attributes are 3 and 7 gives groups 3 and 7. Rows without the column, or
                        // with a null value, skip this step.
                        if (info.data[i].data.Contains("GroupID") && (info.data[i].data["GroupID"] != null))
                        {
                            int groupID;
                            XmlDocument document = new XmlDocument();
                            document.LoadXml(info.data[i].data["GroupID"].ToString());
                            foreach (object node in document.ChildNodes)
                            {
                                foreach (object child in (XmlElement) node)
                                {
                                    groupID = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(((XmlNode) child).Attributes["GroupID"]), 0x20);
                                    item.groups.Add(groupID);
                                }
                            }
                        }
                        // A missing mask counts as 0. The granted and denied masks are read as
                        // 64-bit values before being combined.
                        long permit = 0L;
                        long denyPermit = 0L;
                        if (info.data[i].data["Permission"] != null)
                        {
                            permit = (long) BesUtil.ConvertInt(info.data[i].data["Permission"], 0x40);
                        }
                        if (info.data[i].data["DenyPermission"] != null)
                        {
                            denyPermit = (long) BesUtil.ConvertInt(info.data[i].data["DenyPermission"], 0x40);
                        }
                        // SetPermissionList fills item.permission from both masks; the same pair
                        // of serials is sent back by the query builders through
                        // GetPermissionSerial and GetDenyPermissionSerial.
                        BesUtil.SetPermissionList(permit, denyPermit, out item.permission);
                        result.userInfo.Add(item);
                    }
                }
                info.retData = result;
            }
            else
            {
                info.retData = this.retObject;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Wraps _loginUser with a process-wide failure throttle in database mode. Outside database
        /// mode, and for the two special login names, the call goes straight through. Example: a
        /// login fails at 0 s; a try at 2 s is refused and restarts the clock; a try at 4 s, 2 s
        /// after that restart, is refused too; a try at 7.5 s, 3.5 s later, is allowed.
        /// </summary>
        protected BesErrorID LoginUser(ref BaseManager.ProcInfo info)
        {
            if (!this.IsDBUse)
            {
                return this._loginUser(ref info);
            }
            UserLogin obj = (UserLogin) info.obj;
            // The constants are decoded with PassKey on every call, and string.Equals compares
            // them with the login name exactly and with case sensitivity.
            if (StringConvert.DecodingString(UserID_BackWK, BesEnviroment.PassKey).Equals(obj.loginName) || StringConvert.DecodingString(UserID_MP4SVC, BesEnviroment.PassKey).Equals(obj.loginName))
            {
                return this._loginUser(ref info);
            }
            // The lock is held across _loginUser, so throttled logins run one at a time in the
            // process and a slow login delays the others.
            lock (swLogin)
            {
                // A refusal restarts the stopwatch and sets ErrorInServer without contacting the
                // database.
                if (swLogin.IsRunning && (swLogin.ElapsedMilliseconds <= swLoginMSec))
                {
                    swLogin.Reset();
                    swLogin.Start();
                    info.err.errID = DBErrorID.ErrorInServer;
                    return BesErrorID.ErrorUserLoginOut;
                }
                // A failure restarts the window; a success stops the stopwatch so the next attempt
                // is not throttled.
                BesErrorID rv = this._loginUser(ref info);
                if (!BesErrorUtl.IsSuccess(rv))
                {
                    swLogin.Reset();
                    swLogin.Start();
                }
                else
                {
                    swLogin.Stop();
                }
                return rv;
            }
        }

        /// <summary>
        /// Performs the login and leaves a two-entry List&lt;string&gt; in retData: entry 0 is the
        /// login id as text and entry 1 is the version. Requests not marked accessFromFE must carry
        /// a version, or they fail with Nosupport before any query runs. A negative LoginID from
        /// the database marks a domain account, which is then checked against Active Directory.
        /// </summary>
        private BesErrorID _loginUser(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            UserLogin obj = (UserLogin) info.obj;
            List<string> list = new List<string>();
            // version is tested through ToString, so a non-null object whose text is empty is
            // rejected too.
            if (!((UserLogin) info.obj).accessFromFE && ((((UserLogin) info.obj).version == null) || (string.Empty == ((UserLogin) info.obj).version.ToString())))
            {
                BesOutputLog.OutputError("Search error");
                info.err.errID = DBErrorID.Nosupport;
                return BesErrorID.ErrorUserLoginOut;
            }
            // Both entries start empty so later code can assign by index.
            list.Add(string.Empty);
            list.Add(string.Empty);
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                // Only an invalid database connection opens the configured fallback, and both the
                // UFE and PFE configuration values must be present. UFE is stored encoded and
                // decoded with PassKey; PFE is compared as stored with obj.passwd, which is
                // already encoded whenever the caller asked for encoding.
                if (info.err.errID == DBErrorID.InvalidDBConnection)
                {
                    string emergencyUser = BesUtil.ReadConfig("UFE");
                    string emergencyPasswd = BesUtil.ReadConfig("PFE");
                    if (string.IsNullOrEmpty(emergencyUser) || string.IsNullOrEmpty(emergencyPasswd))
                    {
                        return besErrorID;
                    }
                    // The decoded name must match loginName exactly, and the stored password must
                    // match passwd exactly.
                    emergencyUser = StringConvert.DecodingString(emergencyUser, BesEnviroment.PassKey);
                    if ((emergencyUser == obj.loginName) && (emergencyPasswd == obj.passwd))
                    {
                        // A fresh DBErrorInfo drops the connection error so the caller sees a
                        // plain success. retData holds BesEnviroment.EmergencyID rather than the
                        // two-entry list.
                        info.err = new DBErrorInfo();
                        info.retData = BesEnviroment.EmergencyID;
                        return BesErrorID.ErrorSuccess;
                    }
                }
                // If the failed request left neither data nor an error id, entry 1 is set to "0"
                // and the list is stored, so Login still finds two entries and reports "0" as the
                // version.
                BesOutputLog.OutputError("Search error");
                info.getDataAltm = true;
                if ((info.retData == null) && (info.err.errID == default(DBErrorID)))
                {
                    list[1] = "0";
                    info.retData = list;
                }
                return besErrorID;
            }
            // passwd keeps the value as sent. It is decoded below only for the domain check, while
            // userLogin.passwd stays in its encoded form.
            UserLogin userLogin = (UserLogin) info.obj;
            string passwd = userLogin.passwd;
            if (this.IsDBUse)
            {
                // Zero rows means the login name is unknown to the procedure; the failure is
                // logged with that name.
                if (info.data.Count == 0)
                {
                    info.err.errID = DBErrorID.UserNoExist;
                    BesOutputLog.OutputError("No user : " + ((UserLogin) info.obj).loginName);
                    return BesErrorID.ErrorUserLoginOut;
                }
                // The sign of LoginID carries the account type. A non-negative id is used as it
                // is. A negative id is a domain login whose real id is its absolute value, so -42
                // becomes 42 after a successful domain check.
                int id = (int) BesUtil.ConvertInt(info.data[0].data["LoginID"], 0x20);
                string domain = BesUtil.ConvertString(info.data[0].data["Domain"]);
                // Everything in this branch sits in a try whose catch turns any exception into
                // ErrorInServer.
                if (id < 0)
                {
                    try
                    {
                        if (domain == null)
                        {
                            id = 0;
                            info.err.errID = DBErrorID.InvalidParam;
                            return BesErrorID.ErrorUserLoginOut;
                        }
                        // reserve true means the password arrived encoded, so it is decoded for
                        // the directory check; otherwise the text is passed as given.
                        if (userLogin.reserve)
                        {
                            passwd = StringConvert.DecodingString(passwd, BesEnviroment.PassKey);
                        }
                        DBErrorID errorID;
                        // On failure the reason chosen by LogonRemoteComputerConnectCheck, such as
                        // UserNomatchPasswd or InvalidConnection, is returned through info.err.
                        if (!this.LogonRemoteComputerConnectCheck(domain, userLogin.loginName, passwd, out errorID))
                        {
                            info.err.errID = errorID;
                            return BesErrorID.ErrorUserLoginOut;
                        }
                        // Negating turns the marker id into the real user id used in the list and
                        // in LoginUserInfo.
                        id = -id;
                        // After a successful domain check, a non-empty password is written back
                        // through the UserChangeInfo procedure with adPassUpdate set, which makes
                        // ChangeInfoQuery add @ADUserPasswordUpdate. The value written is
                        // userLogin.passwd, which is still encoded when reserve was set. The
                        // return value of this write is not used, so the login result does not
                        // depend on it.
                        if (!string.IsNullOrEmpty(userLogin.passwd))
                        {
                            BaseManager.ProcInfo passUpdateInfo = info;
                            // The nested initializers set fields on the reqInfo and optInfo
                            // objects that the UserChangeInfo constructor already holds; C# does
                            // not create new ones for this syntax.
                            passUpdateInfo.obj = new UserChangeInfo {
                                reqInfo = { userID = id },
                                optInfo = { newPassword = userLogin.passwd, adPassUpdate = true }
                            };
                            passUpdateInfo.proc = ProcID.UserChangeInfo;
                            // ProcessUserID packs the ProcID into the upper 32 bits and the user
                            // id into the lower 32. For user 42 it is (UserChangeInfo << 32) | 42.
                            // The uint cast keeps a negative id from sign-extending into the upper
                            // half.
                            this.ProcessUserID = ((long) (uint) passUpdateInfo.proc << 0x20) | (uint) ((UserChangeInfo) passUpdateInfo.obj).reqInfo.userID;
                            // passUpdateInfo started as a copy of info and now carries its own
                            // proc and obj for this second call.
                            this.ExecuteSQL(ref passUpdateInfo);
                        }
                    }
                    catch
                    {
                        // Any exception in the domain branch, from the decode, the directory check
                        // or the password write, ends here.
                        info.err.errID = DBErrorID.ErrorInServer;
                        return BesErrorID.ErrorUserLoginOut;
                    }
                }
                // Only the plain Login records the id process-wide; LoginFE and LoginCheck return
                // it without changing LoginUserInfo.
                if (info.proc == ProcID.UserControlLogin)
                {
                    LoginUserInfo.UserID = id;
                }
                list[0] = id.ToString();
                // Entry 1 is the version of the executing assembly, not a value read from the
                // database.
                list[1] = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                info.retData = list;
            }
            else
            {
                // Outside database mode retObject is either a bare login id or something else. A
                // bare id gives an empty version and resets LoginUserInfo.UserID to 0 for a plain
                // login. In the other case retData must already be a two-entry list from the
                // remote side, and it is copied entry by entry.
                int loginID;
                if (int.TryParse(this.retObject.ToString(), out loginID))
                {
                    if (info.proc == ProcID.UserControlLogin)
                    {
                        LoginUserInfo.UserID = 0;
                    }
                    list[0] = loginID.ToString();
                    list[1] = string.Empty;
                    info.retData = list;
                }
                else
                {
                    // The recorded id comes from entry 0 of the list the remote side returned.
                    if (info.proc == ProcID.UserControlLogin)
                    {
                        LoginUserInfo.UserID = int.Parse(((List<string>) info.retData)[0]);
                    }
                    list[0] = ((List<string>) info.retData)[0];
                    list[1] = ((List<string>) info.retData)[1];
                    info.retData = list;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Checks credentials against Active Directory and returns only the yes-or-no answer. An
        /// empty domain or user name gives false without a lookup. The directory object is disposed
        /// by the using block, and the result code is discarded.
        /// </summary>
        protected bool LogonRemoteComputer(string domain, string userName, string password, bool bSSL)
        {
            if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(userName))
            {
                return false;
            }
            using (IActiveDirectory directory = CreateBaseInstance.CreateActiveDirectory())
            {
                int resultCode;
                // The fourth argument is passed as false here, and bSSL is not used in this
                // method.
                return directory.CheckValidityWithActiveDirectory(domain, userName, password, false, out resultCode);
            }
        }

        /// <summary>
        /// Runs the same directory check as LogonRemoteComputer but also reports why it failed.
        /// errorID is Nothing on success. An empty domain or user name gives UserNomatchUser
        /// without a lookup. On a failed check, one result code maps to UserNomatchPasswd and every
        /// other code maps to InvalidConnection.
        /// </summary>
        protected bool LogonRemoteComputerConnectCheck(string domain, string userName, string password, out DBErrorID errorID)
        {
            errorID = DBErrorID.Nothing;
            if (!string.IsNullOrEmpty(domain) && !string.IsNullOrEmpty(userName))
            {
                IActiveDirectory directory = CreateBaseInstance.CreateActiveDirectory();
                try
                {
                    int resultCode;
                    bool result = directory.CheckValidityWithActiveDirectory(domain, userName, password, false, out resultCode);
                    // errorID changes only when the check fails; a true result keeps Nothing.
                    if (!result)
                    {
                        // The first listed code and any unlisted code both give InvalidConnection;
                        // only the second listed code is told apart.
                        if (-2147016646 == resultCode)
                        {
                            errorID = DBErrorID.InvalidConnection;
                        }
                        else if (-2147023570 == resultCode)
                        {
                            errorID = DBErrorID.UserNomatchPasswd;
                        }
                        else
                        {
                            errorID = DBErrorID.InvalidConnection;
                        }
                    }
                    return result;
                }
                finally
                {
                    if (directory != null)
                    {
                        directory.Dispose();
                    }
                }
            }
            // Reached only when the domain or user name is empty.
            errorID = DBErrorID.UserNomatchUser;
            return false;
        }

        /// <summary>
        /// In database mode a null row set is an error with UserNoUpdateTimeErr. An empty row set
        /// yields a null time with success, and otherwise the UserInfoUpdateTime of the first row
        /// is parsed, which may itself give null. Outside database mode retData is left as
        /// ExecuteSQL set it.
        /// </summary>
        protected BesErrorID GetUserInfoUpDatetime(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Get update time error");
                return besErrorID;
            }
            if (this.IsDBUse)
            {
                if (info.data == null)
                {
                    info.err.errID = DBErrorID.UserNoUpdateTimeErr;
                    BesOutputLog.OutputError("Update time no exists");
                    return BesErrorID.ErrorUserInfoUpdate;
                }
                // No row is a valid answer meaning no time is stored; it is not reported as an
                // error.
                if (info.data.Count == 0)
                {
                    info.retData = null;
                }
                else
                {
                    // ParseDateTime returns a nullable, so a null column value gives a null time.
                    DateTime? updateTime = BesUtil.ParseDateTime(info.data[0].data["UserInfoUpdateTime"]);
                    info.retData = updateTime;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Runs the change procedure and nothing else. The caller has already encoded any passwords
        /// it wanted encoded.
        /// </summary>
        protected BesErrorID ChangeUserInfo(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Search error");
                return besErrorID;
            }
            // On success retData is always null, so no data left by an earlier step reaches the
            // caller.
            info.retData = null;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Expects exactly one row. Zero or several rows are both reported as UserNoExist with
        /// ErrorDBRequest, and a BackWorker row is treated as nonexistent. After the user fields
        /// and permissions are read, a second query, UserSearchGroup, runs on a copy of info with
        /// proc changed, and its rows supply the group ids.
        /// </summary>
        protected BesErrorID GetUserDetailInfo(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo groupInfo = info;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Get error");
                return besErrorID;
            }
            UserDetailInfo userInfo = new UserDetailInfo();
            if (this.IsDBUse)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }
                // Exactly one row is required, because the lookup is by a single user id and
                // system.
                if (info.data.Count == 1)
                {
                    // A BackWorker user is reported as UserNoExist, as if it did not exist.
                    if (!((bool) BesUtil.ConvertInt(info.data[0].data["BackWorker"], 1)))
                    {
                        userInfo.userID = (info.data[0].data["UserID"] == null) ? 0 : int.Parse(info.data[0].data["UserID"].ToString());
                        userInfo.sysID = short.Parse(info.data[0].data["SystemID"].ToString());
                        userInfo.email = BesUtil.ConvertString(info.data[0].data["Email"]);
                        userInfo.first = BesUtil.ConvertString(info.data[0].data["First"]);
                        userInfo.last = BesUtil.ConvertString(info.data[0].data["Last"]);
                        userInfo.middle = BesUtil.ConvertString(info.data[0].data["Middle"]);
                        userInfo.userName = BesUtil.ConvertString(info.data[0].data["UserName"]);
                        userInfo.insertDate = BesUtil.ParseDateTimeNoNull(info.data[0].data["InsertDate"]);
                        userInfo.password = BesUtil.ConvertString(info.data[0].data["Password"]);
                        // gsp_UserDetailGet returns the user number in a column named UID.
                        userInfo.userNum = BesUtil.ConvertString(info.data[0].data["UID"]);
                        userInfo.note = BesUtil.ConvertString(info.data[0].data["Note"]);
                        userInfo.lastUpdatePW = BesUtil.ParseDateTime(info.data[0].data["LastUpdatePW"]);
                        userInfo.validFlag = (bool) BesUtil.ConvertInt(info.data[0].data["ValidFlag"], 1);
                        userInfo.adLogin = (bool) BesUtil.ConvertInt(info.data[0].data["ADLogin"], 1);
                        userInfo.adDomain = BesUtil.ConvertString(info.data[0].data["ADDomain"]);
                        userInfo.adPassword = BesUtil.ConvertString(info.data[0].data["ADPassword"]);
                        userInfo.machineUser = (bool) BesUtil.ConvertInt(info.data[0].data["MachineUser"], 1);
                        userInfo.adSync = (bool) BesUtil.ConvertInt(info.data[0].data["ADSync"], 1);
                        userInfo.adGUID = BesUtil.ConvertString(info.data[0].data["ADGUID"]);
                        long permit = 0L;
                        long denyPermit = 0L;
                        if (info.data[0].data["Permission"] != null)
                        {
                            permit = (long) BesUtil.ConvertInt(info.data[0].data["Permission"], 0x40);
                        }
                        if (info.data[0].data["DenyPermission"] != null)
                        {
                            denyPermit = (long) BesUtil.ConvertInt(info.data[0].data["DenyPermission"], 0x40);
                        }
                        // Both masks default to 0 when their columns are null, in the same way as
                        // in SearchUserDetail.
                        BesUtil.SetPermissionList(permit, denyPermit, out userInfo.permission);
                        // The copy keeps the same request object, so SearchGroupQuery reads sysID
                        // and userID from the UserGetInformation passed to GetUserInformation.
                        groupInfo = info;
                        groupInfo.proc = ProcID.UserSearchGroup;
                        besErrorID = this.ExecuteSQL(ref groupInfo);
                        if (!BesErrorUtl.IsSuccess(besErrorID))
                        {
                            // The group call's error is copied back into info, since the caller's
                            // catch reads info.err.
                            info.err = groupInfo.err;
                            BesOutputLog.OutputError("Get group error");
                            return besErrorID;
                        }
                        // Rows with a null GroupID are skipped; zero rows leave groups empty
                        // without an error.
                        if (groupInfo.data.Count != 0)
                        {
                            for (int i = 0; i < groupInfo.data.Count; i++)
                            {
                                if (groupInfo.data[i].data["GroupID"] != null)
                                {
                                    int groupID = (int) BesUtil.ConvertInt(groupInfo.data[i].data["GroupID"], 0x20);
                                    userInfo.groups.Add(groupID);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A BackWorker user and a row count other than one both produce
                        // UserNoExist with ErrorDBRequest.
                        info.err.errID = DBErrorID.UserNoExist;
                        BesOutputLog.OutputError("Backworker");
                        return BesErrorID.ErrorDBRequest;
                    }
                }
                else
                {
                    info.err.errID = DBErrorID.UserNoExist;
                    BesOutputLog.OutputError("Multi user");
                    return BesErrorID.ErrorDBRequest;
                }
                info.retData = userInfo;
            }
            else
            {
                info.retData = this.retObject;
            }
            return BesErrorID.ErrorSuccess;
        }

        protected BesErrorID AddVideoSearchParam(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Get error");
                return besErrorID;
            }
            if (this.IsDBUse)
            {
                // IsNullEmptyHashTable guards info.output before output[0] is indexed.
                if (this.IsNullEmptyHashTable(ref info.output) || (!info.output[0].data.Contains("@SearchID")))
                {
                    BesOutputLog.OutputError("Output value is nothing in AddVideoSearchParam method");
                    info.err.errID = DBErrorID.UserAddCntSearchErr;
                    return BesErrorID.ErrorUserAddContentsPrm;
                }
                // ConvertInt with width 0x20 yields the boxed int that AddContentsSearchInfo
                // unboxes.
                info.retData = BesUtil.ConvertInt(info.output[0].data["@SearchID"], 0x20);
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// A deletion returns no data, so only the code matters.
        /// </summary>
        protected BesErrorID DeleteVideoSearchParam(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Deletion error");
                return besErrorID;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// A change returns no data, so only the code matters.
        /// </summary>
        protected BesErrorID ChangeVideoSearchParam(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Change error");
                return besErrorID;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Rebuilds saved searches from one XML value in the column of the first row keyed by an
        /// empty name. The XML nests four levels: a top node, one element per saved search with its
        /// attributes, one element per item list with ListType, and one element per search item. A
        /// null or absent value gives an empty result with success.
        /// </summary>
        protected BesErrorID SearchVideoSearchParam(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Search error");
                return besErrorID;
            }
            if (this.IsDBUse)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }
                UserSearchContentsSearchResult result = new UserSearchContentsSearchResult();
                // A Hashtable indexer returns null for a missing key, so an absent column and a
                // null value both skip parsing.
                if ((info.data.Count != 0) && (info.data[0].data[string.Empty] != null))
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(info.data[0].data[string.Empty].ToString());
                    // The foreach casts each node to XmlElement, so every node at every level must
                    // be an element.
                    foreach (XmlElement element in document.ChildNodes)
                    {
                        foreach (XmlElement searchElement in element.ChildNodes)
                        {
                            // InsertDate must parse, because the nullable result of ParseDateTime
                            // is cast to DateTime. A missing ContentsStatus gives a null status,
                            // and BetweenListPattern is read as a byte before the cast to
                            // SearchPattern.
                            UserSearchContentsInfo item = new UserSearchContentsInfo {
                                insertDate = (DateTime) BesUtil.ParseDateTime(BesUtil.ConvertString(BesUtil.GetXmlAttrValue(searchElement.Attributes["InsertDate"]))),
                                name = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(searchElement.Attributes["Name"])),
                                note = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(searchElement.Attributes["Note"])),
                                searchID = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(searchElement.Attributes["UserSearchID"]), 0x20),
                                sysID = (short) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(searchElement.Attributes["SystemID"]), 0x10),
                                userID = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(searchElement.Attributes["UserID"]), 0x20),
                                searchParam = new UserContentsSearchParam { 
                                    contStatus = (ContentsStatus?) BesUtil.ConvertInt32Null(BesUtil.GetXmlAttrValue(searchElement.Attributes["ContentsStatus"])),
                                    betweenListPattern = (SearchPattern) ((byte) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(searchElement.Attributes["BetweenListPattern"]), 8))
                                }
                            };
                            // Each list element becomes one inner list, and its items stay grouped
                            // together inside orItems or andItems.
                            foreach (XmlElement listElement in searchElement.ChildNodes)
                            {
                                int listType = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(listElement.Attributes["ListType"]), 0x20);
                                List<ContentsSearchParam.IContentsSearchItem> list = new List<ContentsSearchParam.IContentsSearchItem>();
                                foreach (XmlElement itemElement in listElement.ChildNodes)
                                {
                                    // SetAnyValue builds the concrete item for ItemID from the two
                                    // text parameters and the collation read as an int.
                                    ContentsSearchParam.IContentsSearchItem searchItem = ContentsSearchParam.SetAnyValue((ContentsSearchParam.ContentsSearchItemID) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(itemElement.Attributes["ItemID"]), 0x20), BesUtil.ConvertString(BesUtil.GetXmlAttrValue(itemElement.Attributes["Param1"])), BesUtil.ConvertString(BesUtil.GetXmlAttrValue(itemElement.Attributes["Param2"])), (StringCollate) ((int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(itemElement.Attributes["StringCollate"]), 0x20)));
                                    list.Add(searchItem);
                                }
                                // Any ListType other than OrSearch goes to andItems.
                                if (listType == (int)SearchListType.OrSearch)
                                {
                                    item.searchParam.orItems.Add(list);
                                }
                                else
                                {
                                    item.searchParam.andItems.Add(list);
                                }
                            }
                            result.searchInfo.Add(item);
                        }
                    }
                }
                info.retData = result;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Runs the group-membership procedure; no data comes back.
        /// </summary>
        protected BesErrorID BelongToGroup(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Belong group error");
                return besErrorID;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Calls Disposing only when disposing is true, which in the standard dispose pattern means
        /// an explicit Dispose call. It returns true either way.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Disposing();
            }
            return true;
        }

        /// <summary>
        /// BaseManager override that supplies the stored-procedure call for e.ID, after first
        /// resetting e.Query to null. The three login IDs share LoginUserQuery. Every path returns
        /// true, so an ID without a branch, such as UserControlLogout, leaves e.Query null.
        /// Builders report bad input by setting e.ErrID to InvalidParam and throwing.
        /// </summary>
        protected override bool GetQuery(object sender, ref GetQueryArgs e)
        {
            e.Query = null;
            if (e.ID == ProcID.UserAdd)
            {
                this.AddUserQuery(ref e);
                return true;
            }
            if (e.ID == ProcID.UserSearch)
            {
                this.SearchUserQuery(ref e);
                return true;
            }
            if (e.ID == ProcID.UserSearchDetail)
            {
                this.SearchUserDetailQuery(ref e);
                return true;
            }
            if (e.ID == ProcID.UserGetInformation)
            {
                this.GetUserDetailInfoQuery(ref e);
                return true;
            }
            // The login IDs are tested by exclusion, so they skip the rest of the chain and reach
            // LoginUserQuery at the end.
            if ((e.ID != ProcID.UserControlLogin) && (e.ID != ProcID.UserControlLoginChk) && (e.ID != ProcID.UserControlLoginFE))
            {
                if (e.ID == ProcID.UserDel)
                {
                    this.DeleteUserQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserSearchUpdateTime)
                {
                    this.GetUpdateTimeQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserChangeInfo)
                {
                    this.ChangeInfoQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserAddContentsSearch)
                {
                    this.AddVideoSearchParamQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserChangeContentsSearch)
                {
                    this.ChangeVideoSearchParamQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserDeleteContentsSearch)
                {
                    this.DeleteVideoSearchParamQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserSearchContentsSearch)
                {
                    this.SearchVideoSearchParamQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserBelogGroup)
                {
                    this.BelongGroupQuery(ref e);
                    return true;
                }
                if (e.ID == ProcID.UserSearchGroup)
                {
                    this.SearchGroupQuery(ref e);
                }
                return true;
            }
            // Reached only for UserControlLogin, UserControlLoginChk and UserControlLoginFE.
            this.LoginUserQuery(ref e);
            return true;
        }

        protected void AddUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserSet info = (UserSet) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if ((info == null) || (info.reqInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            // Stored marks the command as a procedure name, and ErrorCheck asks the executor to
            // check the result for errors.
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserAdd";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@MaxRegCount";
            sqlParam.value = BesUtil.IsNull((long?) info.regMax, 0L, 0L);
            paramList.Add(sqlParam);
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@ValidFlag";
            sqlParam.value = BesUtil.BoolValue(info.reqInfo.validFlag);
            paramList.Add(sqlParam);
            sqlParam.param = "@First";
            sqlParam.value = BesUtil.ConvertStringNoNull(info.reqInfo.first);
            paramList.Add(sqlParam);
            sqlParam.param = "@Pass";
            sqlParam.value = BesUtil.ConvertStringNoNull(info.reqInfo.password);
            paramList.Add(sqlParam);
            sqlParam.param = "@UserName";
            sqlParam.value = BesUtil.ConvertStringNoNull(info.reqInfo.userName);
            paramList.Add(sqlParam);
            sqlParam.param = "@BackWorker";
            sqlParam.value = BesUtil.BoolValue(info.reqInfo.backWorker);
            paramList.Add(sqlParam);
            sqlParam.param = "@UserNum";
            sqlParam.value = BesUtil.ConvertStringNoNull(info.reqInfo.userNum);
            paramList.Add(sqlParam);
            sqlParam.param = "@MachineUser";
            sqlParam.value = BesUtil.BoolValue(info.reqInfo.machineUser);
            paramList.Add(sqlParam);
            sqlParam.param = "@MachineUserMax";
            sqlParam.value = info.reqInfo.machineUserMax;
            paramList.Add(sqlParam);
            sqlParam.param = "@ADLogin";
            sqlParam.value = info.reqInfo.adLogin;
            paramList.Add(sqlParam);
            // Optional fields are sent only with optInfo. @ADSync sits in this block even though
            // it reads reqInfo.adSync, so it is not sent for a UserSet without optInfo.
            if (info.optInfo != null)
            {
                sqlParam.param = "@Permit";
                sqlParam.value = BesUtil.GetPermissionSerial(info.optInfo.permission);
                paramList.Add(sqlParam);
                sqlParam.param = "@DenyPermit";
                sqlParam.value = BesUtil.GetDenyPermissionSerial(info.optInfo.permission);
                paramList.Add(sqlParam);
                sqlParam.param = "@Email";
                sqlParam.value = info.optInfo.email;
                paramList.Add(sqlParam);
                sqlParam.param = "@Middle";
                sqlParam.value = info.optInfo.middle;
                paramList.Add(sqlParam);
                sqlParam.param = "@Last";
                sqlParam.value = info.optInfo.last;
                paramList.Add(sqlParam);
                sqlParam.param = "@Note";
                sqlParam.value = info.optInfo.note;
                paramList.Add(sqlParam);
                sqlParam.param = "@ADDomain";
                sqlParam.value = info.optInfo.adDomain;
                paramList.Add(sqlParam);
                sqlParam.param = "@ADPassword";
                sqlParam.value = info.optInfo.adPassword;
                paramList.Add(sqlParam);
                sqlParam.param = "@ADSync";
                sqlParam.value = BesUtil.BoolValue(info.reqInfo.adSync);
                paramList.Add(sqlParam);
                sqlParam.param = "@ADGUID";
                sqlParam.value = info.optInfo.adGUID;
                paramList.Add(sqlParam);
            }
            // @ProcUserID identifies the acting user and is sent by every builder here except
            // LoginUserQuery.
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            // For an output parameter the value carries the SQL type, Int, instead of data.
            // AddUser reads the result back under the same name, @UserID.
            sqlParam.value = SqlDbType.Int;
            sqlParam.output = true;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        protected void LoginUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserLogin info = (UserLogin) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserLogin";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Admin";
            sqlParam.value = info.admin;
            paramList.Add(sqlParam);
            sqlParam.param = "@LoginName";
            // The password sent here is in whatever form the caller left it: encoded when encPass
            // was used, as given otherwise.
            sqlParam.value = UtilFunc.EscapeProc(info.loginName, false);
            paramList.Add(sqlParam);
            sqlParam.param = "@Passwd";
            sqlParam.value = UtilFunc.EscapeProc(info.passwd, false);
            paramList.Add(sqlParam);
            // A null or empty list leaves the parameter out of the call entirely.
            if ((info.exceptLogin != null) && (info.exceptLogin.Count > 0))
            {
                sqlParam.param = "@ExceptLogin";
                sqlParam.value = BesUtil.GetPermissionSerial(info.exceptLogin);
                paramList.Add(sqlParam);
            }
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        protected void ChangeInfoQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserChangeInfo info = (UserChangeInfo) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            // All three objects are needed, because nearly every parameter below reads optInfo.
            if (((info == null) || (info.reqInfo == null)) || (info.optInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserInformationChange";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            sqlParam.value = info.reqInfo.userID;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserNum";
            sqlParam.value = info.optInfo.userNum;
            paramList.Add(sqlParam);
            sqlParam.param = "@First";
            sqlParam.value = info.optInfo.first;
            paramList.Add(sqlParam);
            sqlParam.param = "@Middle";
            sqlParam.value = info.optInfo.middle;
            paramList.Add(sqlParam);
            sqlParam.param = "@Last";
            sqlParam.value = info.optInfo.last;
            paramList.Add(sqlParam);
            sqlParam.param = "@OldPasswd";
            sqlParam.value = info.optInfo.oldPassword;
            paramList.Add(sqlParam);
            sqlParam.param = "@Passwd";
            sqlParam.value = info.optInfo.newPassword;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserName";
            sqlParam.value = info.optInfo.userName;
            paramList.Add(sqlParam);
            sqlParam.param = "@Email";
            sqlParam.value = info.optInfo.email;
            paramList.Add(sqlParam);
            sqlParam.param = "@Note";
            sqlParam.value = info.optInfo.note;
            paramList.Add(sqlParam);
            sqlParam.param = "@BackWorker";
            sqlParam.value = BesUtil.BoolValue(info.optInfo.backWorker);
            paramList.Add(sqlParam);
            sqlParam.param = "@MachineUser";
            sqlParam.value = BesUtil.BoolValue(info.optInfo.machineUser);
            paramList.Add(sqlParam);
            sqlParam.param = "@MachineUserMax";
            sqlParam.value = info.optInfo.machineUserMax;
            paramList.Add(sqlParam);
            sqlParam.param = "@ADLogin";
            sqlParam.value = info.optInfo.adLogin;
            paramList.Add(sqlParam);
            sqlParam.param = "@ADDomain";
            sqlParam.value = info.optInfo.adDomain;
            paramList.Add(sqlParam);
            sqlParam.param = "@ADPasswd";
            sqlParam.value = info.optInfo.adPassword;
            paramList.Add(sqlParam);
            sqlParam.param = "@ValidFlag";
            sqlParam.value = BesUtil.BoolValue(info.optInfo.validFlag);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADSync";
            sqlParam.value = BesUtil.BoolValue(info.optInfo.adSync);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADGUID";
            sqlParam.value = info.optInfo.adGUID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Permit";
            sqlParam.value = BesUtil.GetPermissionSerial(info.optInfo.permission);
            paramList.Add(sqlParam);
            sqlParam.param = "@DenyPermit";
            sqlParam.value = BesUtil.GetDenyPermissionSerial(info.optInfo.permission);
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            // GetValueOrDefault treats null as false, so the parameter is left out both for null
            // and for false.
            if (info.optInfo.adPassUpdate.GetValueOrDefault())
            {
                sqlParam.param = "@ADUserPasswordUpdate";
                sqlParam.value = BesUtil.BoolValue(info.optInfo.adPassUpdate);
                paramList.Add(sqlParam);
            }
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        protected void GetUserDetailInfoQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserGetInformation info = (UserGetInformation) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserDetailGet";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID, (short) 0);
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            sqlParam.value = info.userID;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Builds dbo.gsp_UserDel for info.userID on the current system, together with the acting
        /// user.
        /// </summary>
        protected void DeleteUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserDel info = (UserDel) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserDel";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            sqlParam.value = info.userID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Needs no request object: only the system and the acting user are sent, and e.Info is not
        /// read.
        /// </summary>
        protected void GetUpdateTimeQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            SQLParameter sqlParam = default(SQLParameter);
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserInfoUpdateTimeGet";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        protected void SearchUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserSearchParam info = (UserSearchParam) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserSearch";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesUtil.IsNullEmpty(info.sysID, BesEnviroment.SystemID, 0);
            paramList.Add(sqlParam);
            sqlParam.param = "@Email";
            sqlParam.value = info.email;
            paramList.Add(sqlParam);
            sqlParam.param = "@First";
            sqlParam.value = info.first;
            paramList.Add(sqlParam);
            sqlParam.param = "@Middle";
            sqlParam.value = info.middle;
            paramList.Add(sqlParam);
            sqlParam.param = "@Last";
            sqlParam.value = info.last;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserName";
            sqlParam.value = info.userName;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserNum";
            sqlParam.value = info.userNum;
            paramList.Add(sqlParam);
            sqlParam.param = "@Note";
            sqlParam.value = info.note;
            paramList.Add(sqlParam);
            sqlParam.param = "@ValidFlag";
            sqlParam.value = BesUtil.BoolValue(info.validFlag);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADLogin";
            sqlParam.value = info.adLogin;
            paramList.Add(sqlParam);
            sqlParam.param = "@MachineUser";
            sqlParam.value = BesUtil.BoolValue(info.machineUser);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADSync";
            sqlParam.value = BesUtil.BoolValue(info.adSync);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADGUID";
            sqlParam.value = info.adGUID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Permit";
            sqlParam.value = BesUtil.GetPermissionSerial(info.permission);
            paramList.Add(sqlParam);
            sqlParam.param = "@DenyPermit";
            sqlParam.value = BesUtil.GetDenyPermissionSerial(info.permission);
            paramList.Add(sqlParam);
            // The enum is sent as its int value; the procedure receives no name.
            sqlParam.param = "@Collate";
            sqlParam.value = (int) info.collate;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Sends the same filters as SearchUserQuery to dbo.gsp_UserSearchDetail, in a different
        /// order and with sysID passed to IsNull as a long.
        /// </summary>
        protected void SearchUserDetailQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserSearchParam info = (UserSearchParam) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserSearchDetail";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesUtil.IsNull((long?) info.sysID, (long) BesEnviroment.SystemID, 0L);
            paramList.Add(sqlParam);
            sqlParam.param = "@Email";
            sqlParam.value = info.email;
            paramList.Add(sqlParam);
            sqlParam.param = "@Note";
            sqlParam.value = info.note;
            paramList.Add(sqlParam);
            sqlParam.param = "@First";
            sqlParam.value = info.first;
            paramList.Add(sqlParam);
            sqlParam.param = "@Middle";
            sqlParam.value = info.middle;
            paramList.Add(sqlParam);
            sqlParam.param = "@Last";
            sqlParam.value = info.last;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserName";
            sqlParam.value = info.userName;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserNum";
            sqlParam.value = info.userNum;
            paramList.Add(sqlParam);
            sqlParam.param = "@ValidFlag";
            sqlParam.value = BesUtil.BoolValue(info.validFlag);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADLogin";
            sqlParam.value = info.adLogin;
            paramList.Add(sqlParam);
            sqlParam.param = "@MachineUser";
            sqlParam.value = BesUtil.BoolValue(info.machineUser);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADSync";
            sqlParam.value = BesUtil.BoolValue(info.adSync);
            paramList.Add(sqlParam);
            sqlParam.param = "@ADGUID";
            sqlParam.value = info.adGUID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Permit";
            sqlParam.value = BesUtil.GetPermissionSerial(info.permission);
            paramList.Add(sqlParam);
            sqlParam.param = "@DenyPermit";
            sqlParam.value = BesUtil.GetDenyPermissionSerial(info.permission);
            paramList.Add(sqlParam);
            sqlParam.param = "@Collate";
            sqlParam.value = (int) info.collate;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        protected void AddVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserContentsSearchSet info = (UserContentsSearchSet) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if ((info == null) || (info.reqInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchAdd";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            sqlParam.value = BesUtil.IsNull((long) info.reqInfo.userID, (long) BesEnviroment.SystemID, 0L);
            paramList.Add(sqlParam);
            sqlParam.param = "@Name";
            sqlParam.value = info.reqInfo.name;
            paramList.Add(sqlParam);
            sqlParam.param = "@RegMax";
            sqlParam.value = info.regMax;
            paramList.Add(sqlParam);
            sqlParam.param = "@BetPattern";
            // The cast to byte sends the enum's numeric value; SearchVideoSearchParam reads it
            // back with width 8.
            sqlParam.value = (byte) info.reqInfo.param.betweenListPattern;
            paramList.Add(sqlParam);
            sqlParam.param = "@ContStatus";
            sqlParam.value = (int?) info.reqInfo.param.contStatus;
            paramList.Add(sqlParam);
            sqlParam.param = "@Param";
            // The XML built here is the counterpart of the XML that SearchVideoSearchParam parses
            // back into item lists.
            sqlParam.value = this.CreateVideoSearchParamToXML(ref info.reqInfo.param);
            paramList.Add(sqlParam);
            // Without optInfo no @Note is sent.
            if (info.optInfo != null)
            {
                sqlParam.param = "@Note";
                sqlParam.value = info.optInfo.note;
                paramList.Add(sqlParam);
            }
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            // Last in the list, so its output flag cannot carry over to another parameter.
            sqlParam.param = "@SearchID";
            sqlParam.value = SqlDbType.Int;
            sqlParam.output = true;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Name and note are always sent. The pattern, status and XML item lists are sent only when
        /// optInfo.param is present, so a change without param leaves them out of the call.
        /// </summary>
        protected void ChangeVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserChangeContentsSearch info = (UserChangeContentsSearch) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (((info == null) || (info.reqInfo == null)) || (info.optInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchChange";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@SearchID";
            sqlParam.value = info.reqInfo.searchID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Name";
            sqlParam.value = info.optInfo.name;
            paramList.Add(sqlParam);
            sqlParam.param = "@Note";
            sqlParam.value = info.optInfo.note;
            paramList.Add(sqlParam);
            // All three values come from the same param object, so they are sent together or not
            // at all.
            if (info.optInfo.param != null)
            {
                sqlParam.param = "@BetPattern";
                sqlParam.value = (byte) info.optInfo.param.betweenListPattern;
                paramList.Add(sqlParam);
                sqlParam.param = "@ContStatus";
                sqlParam.value = (int?) info.optInfo.param.contStatus;
                paramList.Add(sqlParam);
                sqlParam.param = "@Param";
                sqlParam.value = this.CreateVideoSearchParamToXML(ref info.optInfo.param);
                paramList.Add(sqlParam);
            }
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Only the search id identifies the row; no user id is sent.
        /// </summary>
        protected void DeleteVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserContentsSearchDel info = (UserContentsSearchDel) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchDel";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@SearchID";
            sqlParam.value = info.searchID;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);           
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Sends every filter of UserSearchContentsSearch. sysID goes through IsNullEmpty with
        /// BesEnviroment.SystemID as the alternative, and the collation is sent as an int.
        /// </summary>
        protected void SearchVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserSearchContentsSearch info = (UserSearchContentsSearch) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchSearch";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesUtil.IsNullEmpty(info.sysID, BesEnviroment.SystemID, 0);
            paramList.Add(sqlParam);
            sqlParam.param = "@SearchID";
            sqlParam.value = info.searchID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Collate";
            sqlParam.value = (int) info.collate;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            sqlParam.value = info.userID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Name";
            sqlParam.value = info.name;
            paramList.Add(sqlParam);
            sqlParam.param = "@Note";
            sqlParam.value = info.note;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        private void BelongGroupQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserBelogGroupSet info = (UserBelogGroupSet) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if ((info == null) || (info.groups == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserBelongGroupSet";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            sqlParam.value = BesEnviroment.SystemID;
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            sqlParam.value = info.userID;
            paramList.Add(sqlParam);
            sqlParam.param = "@Param";
            // The whole id list travels as one XML parameter, however many groups it holds.
            sqlParam.value = this.CreateIDXML(ref info.groups);
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);            
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Second query of GetUserDetailInfo, run under ProcID UserSearchGroup with the same
        /// UserGetInformation; its rows provide the GroupID values.
        /// </summary>
        private void SearchGroupQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            UserGetInformation info = (UserGetInformation) e.Info;
            SQLParameter sqlParam = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserGroupGet";
            paramList = new List<SQLParameter>();
            sqlParam.param = "@SystemID";
            // The same sysID fallback as GetUserDetailInfoQuery, so both queries target the same
            // system.
            sqlParam.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID, (short) 0);
            paramList.Add(sqlParam);
            sqlParam.param = "@UserID";
            sqlParam.value = info.userID;
            paramList.Add(sqlParam);
            sqlParam.param = "@ProcUserID";
            sqlParam.value = this.procUserID;
            paramList.Add(sqlParam);
            item.Parameter = paramList;
            list.Add(item);
            e.Query = list;
        }

        /// <summary>
        /// Flat form of one search item: its item id, its position through itemNo and line, its
        /// list type, its collation and its two text parameters.
        /// </summary>
        protected class VideoSearchParamInfo
        {
            /// <summary>
            /// Nullable, so a missing item id can be told apart from id 0.
            /// </summary>
            public ContentsSearchParam.ContentsSearchItemID? itemID;
            public int itemNo;
            public int line;
            public int listType;
            public StringCollate collate;
            public string param1;
            public string param2;
        }

        /// <summary>
        /// Flat form of one saved search, with its or-lists and and-lists kept in Hashtables.
        /// </summary>
        protected class VideoSearchRootInfo
        {
            public short sysID;
            public int searchID;
            public int userID;
            public string name;
            public string note;
            public SearchPattern betPat;
            public ContentsStatus? contstatus;
            public DateTime insertDate;
            /// <summary>
            /// Both tables are created with the object, so they are non-null right after
            /// construction.
            /// </summary>
            public Hashtable orItems = new Hashtable();
            public Hashtable andItems = new Hashtable();
        }

        /// <summary>
        /// Values for the provider argument of LogonUser; with PROVIDER_DEFAULT the system picks
        /// the provider.
        /// </summary>
        protected enum LOGONPROVIDER : uint
        {
            PROVIDER_DEFAULT = 0,
            PROVIDER_WINNT35 = 1,
            PROVIDER_WINNT40 = 2,
            PROVIDER_WINNT50 = 3
        }

        /// <summary>
        /// Values for the logon type argument of LogonUser, matching the Win32 LOGON32_LOGON_
        /// constants; the cleartext network type keeps the credentials for later network access.
        /// </summary>
        protected enum LOGONTYPE : uint
        {
            LOGON_INTERACTIVE = 2,
            LOGON_NETWORK = 3,
            LOGON_BATCH = 4,
            LOGON_SERVICE = 5,
            LOGON_UNLOCK = 7,
            _LOGON_NETWORK_CLEARTEXT = 8,
            LOGON_NEW_CREDENTIALS = 9
        }
    }
}
