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
    [Obfuscation(Exclude=false, Feature="-constants")]
    internal class UserManager : BaseManager, IUserManager, IBaseManager, IDisposable
    {
        private static Stopwatch swLogin = new Stopwatch();
        private const string UserID_BackWK = "OwA=";
        private const string UserID_MP4SVC = "SgAXAEgAVwBQABAAWQAtAA==";
        private const long swLoginMSec = 3000L;

        [DllImport("Advapi32.dll", EntryPoint="LogonUser", CharSet=CharSet.Auto)]
        protected static extern bool LogonUser(string userName, string domain, string password, LOGONTYPE type, LOGONPROVIDER provider, out IntPtr token);

        [DllImport("Kernel32.dll", EntryPoint="GetLastError")]
        private static extern uint GetLastError();

        [DllImport("kernel32.dll", EntryPoint="CloseHandle", CharSet=CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);

        public UserManager(bool useInfo) : base(useInfo)
        {
        }

        public BesErrorID Add(UserSet userSet, bool encPasswd, out int userID, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            userID = 0;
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
            if ((userSet == null) || (userSet.reqInfo == null))
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            if (encPasswd)
            {
                userSet.reqInfo.password = StringConvert.EncodingString(userSet.reqInfo.password, BesEnviroment.PassKey);
                if (userSet.optInfo != null)
                {
                    userSet.optInfo.adPassword = StringConvert.EncodingString(userSet.optInfo.adPassword, BesEnviroment.PassKey);
                }
            }
            BesErrorID innerError = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info = new BaseManager.ProcInfo(0);
            try
            {
                ProcInit();
                info.proc = ProcID.UserAdd;
                info.obj = userSet;
                innerError = this.AddUser(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Add error");
                }
                userID = (int) info.retData;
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
                    innerError = BesErrorID.ErrorUserAdd;
                }
                rv = innerError;
            }
            finally
            {
                base.EndServer();
            }
            return rv;
        }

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
            if ((changeInfo == null) || (changeInfo.reqInfo == null))
            {
                err.errID = DBErrorID.InvalidParam;
                base.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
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

        public BesErrorID GetUserInformation(UserGetInformation param, out UserDetailInfo userInfo, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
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
                innerError = this.GetUserDetailInfo(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Change user error");
                }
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

        public BesErrorID GetUserInfoUpdateTime(out DateTime? updateTime, out DBErrorInfo err)
        {
            BesErrorID rv;
            base.ThrowDisposeExcept();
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
                info.obj = updateTime;
                innerError = this.GetUserInfoUpDatetime(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Get update time error");
                }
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

        public BesErrorID Login(UserLogin userLogin, bool encPass, out int loginID, out string besVersion, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            loginID = 0;
            besVersion = string.Empty;
            base.ThrowDisposeExcept();
            if (LoginUserInfo.UserID != 0)
            {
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
                if (string.IsNullOrEmpty(userLogin.loginName))
                {
                    BesOutputLog.OutputError("Invalid param");
                    return BesErrorID.ErrorGenericParam;
                }
                this.procExe.SyncFlag = true;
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
                ProcInit();
                info.proc = ProcID.UserControlLogin;
                info.obj = userLogin;
                info.getDataAltm = true;
                innerError = this.LoginUser(ref info);
                if ((info.retData != null) && (2 == ((List<string>) info.retData).Count))
                {
                    besVersion = ((List<string>) info.retData)[1];
                }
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

        public BesErrorID LoginFE(UserLogin userLogin, bool encPass, out int loginID, out DBErrorInfo err)
        {
            BesErrorID rv;
            err = new DBErrorInfo();
            loginID = 0;
            base.ThrowDisposeExcept();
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
            if (encPass && (!userLogin.reserve))
            {
                userLogin.passwd = StringConvert.EncodingString(userLogin.passwd, BesEnviroment.PassKey);
                userLogin.reserve = true;
            }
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

        public BesErrorID LoginCheck(UserLogin userLogin, bool encPass, ProcID pid, out int loginID, out DBErrorInfo err)
        {
            BesErrorID rv;
            base.ThrowDisposeExcept();
            err = new DBErrorInfo();
            loginID = 0;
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
                if (pid == ProcID.UserControlLoginFE)
                {
                    userLogin.accessFromFE = true;
                }
                ProcInit();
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

        public BesErrorID Logout(HardwareInfo? hardwareInfo = new HardwareInfo?())
        {
            base.ThrowDisposeExcept();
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
                if (!this.IsDBUse)
                {
                    info.proc = ProcID.UserControlLogout;
                    UserLogout logout1 = new UserLogout {
                        UserID = LoginUserInfo.UserID,
                        hardwareInfo = hardwareInfo
                    };
                    info.obj = logout1;
                    this.ExecuteSQL(ref info);
                }
            }
            catch
            {
            }
            finally
            {
                LoginUserInfo.UserID = 0;
                base.EndServer();
            }
            return BesErrorID.ErrorSuccess;
        }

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
                innerError = this.SearchUser(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("Proc error");
                }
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
                innerError = this.SearchVideoSearchParam(ref info);
                if (!BesErrorUtl.IsSuccess(innerError))
                {
                    throw new Exception("An error occured during ContentsSearchParam search");
                }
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
            bool flag = false;
            if (this.IsDBUse) flag = !this.IsNullEmptyHashTable(ref info.output);
            if (flag && info.output[0].data.Contains("@UserID"))
            {
                info.retData = info.output[0].data["@UserID"];
            }
            return BesErrorID.ErrorSuccess;
        }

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
                info.retData = result;
            }
            else
            {
                info.retData = this.retObject;
            }
            return BesErrorID.ErrorSuccess;
        }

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
                        if (info.data[i].data.Contains("GroupID") && (info.data[i].data["GroupID"] != null))
                        {
                            int num3;
                            XmlDocument document = new XmlDocument();
                            document.LoadXml(info.data[i].data["GroupID"].ToString());
                            foreach (object node in document.ChildNodes)
                            {
                                foreach (object child in (XmlElement) node)
                                {
                                    num3 = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(((XmlNode) child).Attributes["GroupID"]), 0x20);
                                    item.groups.Add(num3);
                                }
                            }
                        }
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

        protected BesErrorID LoginUser(ref BaseManager.ProcInfo info)
        {
            if (!this.IsDBUse)
            {
                return this._loginUser(ref info);
            }
            UserLogin obj = (UserLogin) info.obj;
            if (StringConvert.DecodingString(UserID_BackWK, BesEnviroment.PassKey).Equals(obj.loginName) || StringConvert.DecodingString(UserID_MP4SVC, BesEnviroment.PassKey).Equals(obj.loginName))
            {
                return this._loginUser(ref info);
            }
            lock (swLogin)
            {
                if (swLogin.IsRunning && (swLogin.ElapsedMilliseconds <= swLoginMSec))
                {
                    swLogin.Reset();
                    swLogin.Start();
                    info.err.errID = DBErrorID.ErrorInServer;
                    return BesErrorID.ErrorUserLoginOut;
                }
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

        private BesErrorID _loginUser(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            UserLogin obj = (UserLogin) info.obj;
            List<string> list = new List<string>();
            if (!((UserLogin) info.obj).accessFromFE && ((((UserLogin) info.obj).version == null) || (string.Empty == ((UserLogin) info.obj).version.ToString())))
            {
                BesOutputLog.OutputError("Search error");
                info.err.errID = DBErrorID.Nosupport;
                return BesErrorID.ErrorUserLoginOut;
            }
            list.Add(string.Empty);
            list.Add(string.Empty);
            besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                if (info.err.errID == DBErrorID.InvalidDBConnection)
                {
                    string config = BesUtil.ReadConfig("UFE");
                    string str2 = BesUtil.ReadConfig("PFE");
                    if (string.IsNullOrEmpty(config) || string.IsNullOrEmpty(str2))
                    {
                        return besErrorID;
                    }
                    config = StringConvert.DecodingString(config, BesEnviroment.PassKey);
                    if ((config == obj.loginName) && (str2 == obj.passwd))
                    {
                        info.err = new DBErrorInfo();
                        info.retData = BesEnviroment.EmergencyID;
                        return BesErrorID.ErrorSuccess;
                    }
                }
                BesOutputLog.OutputError("Search error");
                info.getDataAltm = true;
                if ((info.retData == null) && (info.err.errID == default(DBErrorID)))
                {
                    list[1] = "0";
                    info.retData = list;
                }
                return besErrorID;
            }
            UserLogin obj2 = (UserLogin) info.obj;
            string passwd = obj2.passwd;
            if (this.IsDBUse)
            {
                if (info.data.Count == 0)
                {
                    info.err.errID = DBErrorID.UserNoExist;
                    BesOutputLog.OutputError("No user : " + ((UserLogin) info.obj).loginName);
                    return BesErrorID.ErrorUserLoginOut;
                }
                int id = (int) BesUtil.ConvertInt(info.data[0].data["LoginID"], 0x20);
                string str5 = BesUtil.ConvertString(info.data[0].data["Domain"]);
                if (id < 0)
                {
                    try
                    {
                        if (str5 == null)
                        {
                            id = 0;
                            info.err.errID = DBErrorID.InvalidParam;
                            return BesErrorID.ErrorUserLoginOut;
                        }
                        if (obj2.reserve)
                        {
                            passwd = StringConvert.DecodingString(passwd, BesEnviroment.PassKey);
                        }
                        DBErrorID errorID;
                        if (!this.LogonRemoteComputerConnectCheck(str5, obj2.loginName, passwd, out errorID))
                        {
                            info.err.errID = errorID;
                            return BesErrorID.ErrorUserLoginOut;
                        }
                        id = -id;
                        if (!string.IsNullOrEmpty(obj2.passwd))
                        {
                            BaseManager.ProcInfo info2 = info;
                            info2.obj = new UserChangeInfo {
                                reqInfo = { userID = id },
                                optInfo = { newPassword = obj2.passwd, adPassUpdate = true }
                            };
                            info2.proc = ProcID.UserChangeInfo;
                            this.ProcessUserID = ((long) (uint) info2.proc << 0x20) | (uint) ((UserChangeInfo) info2.obj).reqInfo.userID;
                            this.ExecuteSQL(ref info2);
                        }
                    }
                    catch
                    {
                        info.err.errID = DBErrorID.ErrorInServer;
                        return BesErrorID.ErrorUserLoginOut;
                    }
                }
                if (info.proc == ProcID.UserControlLogin)
                {
                    LoginUserInfo.UserID = id;
                }
                list[0] = id.ToString();
                list[1] = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                info.retData = list;
            }
            else
            {
                int num2;
                if (int.TryParse(this.retObject.ToString(), out num2))
                {
                    if (info.proc == ProcID.UserControlLogin)
                    {
                        LoginUserInfo.UserID = 0;
                    }
                    list[0] = num2.ToString();
                    list[1] = string.Empty;
                    info.retData = list;
                }
                else
                {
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

        protected bool LogonRemoteComputer(string domain, string userName, string password, bool bSSL)
        {
            if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(userName))
            {
                return false;
            }
            using (IActiveDirectory directory = CreateBaseInstance.CreateActiveDirectory())
            {
                int num2;
                return directory.CheckValidityWithActiveDirectory(domain, userName, password, false, out num2);
            }
        }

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
                    if (!result)
                    {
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
            errorID = DBErrorID.UserNomatchUser;
            return false;
        }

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
                if (info.data.Count == 0)
                {
                    info.retData = null;
                }
                else
                {
                    DateTime? nullable = BesUtil.ParseDateTime(info.data[0].data["UserInfoUpdateTime"]);
                    info.retData = nullable;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        protected BesErrorID ChangeUserInfo(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = this.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(besErrorID))
            {
                BesOutputLog.OutputError("Search error");
                return besErrorID;
            }
            info.retData = null;
            return BesErrorID.ErrorSuccess;
        }

        protected BesErrorID GetUserDetailInfo(ref BaseManager.ProcInfo info)
        {
            info.err.err = null;
            BesErrorID besErrorID = BesErrorID.ErrorSuccess;
            BaseManager.ProcInfo info2 = info;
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
                if (info.data.Count == 1)
                {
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
                        BesUtil.SetPermissionList(permit, denyPermit, out userInfo.permission);
                        info2 = info;
                        info2.proc = ProcID.UserSearchGroup;
                        besErrorID = this.ExecuteSQL(ref info2);
                        if (!BesErrorUtl.IsSuccess(besErrorID))
                        {
                            info.err = info2.err;
                            BesOutputLog.OutputError("Get group error");
                            return besErrorID;
                        }
                        if (info2.data.Count != 0)
                        {
                            for (int i = 0; i < info2.data.Count; i++)
                            {
                                if (info2.data[i].data["GroupID"] != null)
                                {
                                    int num2 = (int) BesUtil.ConvertInt(info2.data[i].data["GroupID"], 0x20);
                                    userInfo.groups.Add(num2);
                                }
                            }
                        }
                    }
                    else
                    {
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
                if (this.IsNullEmptyHashTable(ref info.output) || (!info.output[0].data.Contains("@SearchID")))
                {
                    BesOutputLog.OutputError("Output value is nothing in AddVideoSearchParam method");
                    info.err.errID = DBErrorID.UserAddCntSearchErr;
                    return BesErrorID.ErrorUserAddContentsPrm;
                }
                info.retData = BesUtil.ConvertInt(info.output[0].data["@SearchID"], 0x20);
            }
            return BesErrorID.ErrorSuccess;
        }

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
                if ((info.data.Count != 0) && (info.data[0].data[string.Empty] != null))
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(info.data[0].data[string.Empty].ToString());
                    foreach (XmlElement element in document.ChildNodes)
                    {
                        foreach (XmlElement element2 in element.ChildNodes)
                        {
                            UserSearchContentsInfo item = new UserSearchContentsInfo {
                                insertDate = (DateTime) BesUtil.ParseDateTime(BesUtil.ConvertString(BesUtil.GetXmlAttrValue(element2.Attributes["InsertDate"]))),
                                name = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(element2.Attributes["Name"])),
                                note = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(element2.Attributes["Note"])),
                                searchID = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(element2.Attributes["UserSearchID"]), 0x20),
                                sysID = (short) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(element2.Attributes["SystemID"]), 0x10),
                                userID = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(element2.Attributes["UserID"]), 0x20),
                                searchParam = new UserContentsSearchParam { 
                                    contStatus = (ContentsStatus?) BesUtil.ConvertInt32Null(BesUtil.GetXmlAttrValue(element2.Attributes["ContentsStatus"])),
                                    betweenListPattern = (SearchPattern) ((byte) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(element2.Attributes["BetweenListPattern"]), 8))
                                }
                            };
                            foreach (XmlElement current1 in element2.ChildNodes)
                            {
                                int num = (int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(current1.Attributes["ListType"]), 0x20);
                                List<ContentsSearchParam.IContentsSearchItem> list = new List<ContentsSearchParam.IContentsSearchItem>();
                                foreach (XmlElement element3 in current1.ChildNodes)
                                {
                                    ContentsSearchParam.IContentsSearchItem item2 = ContentsSearchParam.SetAnyValue((ContentsSearchParam.ContentsSearchItemID) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(element3.Attributes["ItemID"]), 0x20), BesUtil.ConvertString(BesUtil.GetXmlAttrValue(element3.Attributes["Param1"])), BesUtil.ConvertString(BesUtil.GetXmlAttrValue(element3.Attributes["Param2"])), (StringCollate) ((int) BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(element3.Attributes["StringCollate"]), 0x20)));
                                    list.Add(item2);
                                }
                                if (num == 1)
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

        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Disposing();
            }
            return true;
        }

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
            this.LoginUserQuery(ref e);
            return true;
        }

        protected void AddUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserSet info = (UserSet) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if ((info == null) || (info.reqInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserAdd";
            list2 = new List<SQLParameter>();
            parameter2.param = "@MaxRegCount";
            parameter2.value = BesUtil.IsNull((long?) info.regMax, 0L, 0L);
            list2.Add(parameter2);
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@ValidFlag";
            parameter2.value = BesUtil.BoolValue(info.reqInfo.validFlag);
            list2.Add(parameter2);
            parameter2.param = "@First";
            parameter2.value = BesUtil.ConvertStringNoNull(info.reqInfo.first);
            list2.Add(parameter2);
            parameter2.param = "@Pass";
            parameter2.value = BesUtil.ConvertStringNoNull(info.reqInfo.password);
            list2.Add(parameter2);
            parameter2.param = "@UserName";
            parameter2.value = BesUtil.ConvertStringNoNull(info.reqInfo.userName);
            list2.Add(parameter2);
            parameter2.param = "@BackWorker";
            parameter2.value = BesUtil.BoolValue(info.reqInfo.backWorker);
            list2.Add(parameter2);
            parameter2.param = "@UserNum";
            parameter2.value = BesUtil.ConvertStringNoNull(info.reqInfo.userNum);
            list2.Add(parameter2);
            parameter2.param = "@MachineUser";
            parameter2.value = BesUtil.BoolValue(info.reqInfo.machineUser);
            list2.Add(parameter2);
            parameter2.param = "@MachineUserMax";
            parameter2.value = info.reqInfo.machineUserMax;
            list2.Add(parameter2);
            parameter2.param = "@ADLogin";
            parameter2.value = info.reqInfo.adLogin;
            list2.Add(parameter2);
            if (info.optInfo != null)
            {
                parameter2.param = "@Permit";
                parameter2.value = BesUtil.GetPermissionSerial(info.optInfo.permission);
                list2.Add(parameter2);
                parameter2.param = "@DenyPermit";
                parameter2.value = BesUtil.GetDenyPermissionSerial(info.optInfo.permission);
                list2.Add(parameter2);
                parameter2.param = "@Email";
                parameter2.value = info.optInfo.email;
                list2.Add(parameter2);
                parameter2.param = "@Middle";
                parameter2.value = info.optInfo.middle;
                list2.Add(parameter2);
                parameter2.param = "@Last";
                parameter2.value = info.optInfo.last;
                list2.Add(parameter2);
                parameter2.param = "@Note";
                parameter2.value = info.optInfo.note;
                list2.Add(parameter2);
                parameter2.param = "@ADDomain";
                parameter2.value = info.optInfo.adDomain;
                list2.Add(parameter2);
                parameter2.param = "@ADPassword";
                parameter2.value = info.optInfo.adPassword;
                list2.Add(parameter2);
                parameter2.param = "@ADSync";
                parameter2.value = BesUtil.BoolValue(info.reqInfo.adSync);
                list2.Add(parameter2);
                parameter2.param = "@ADGUID";
                parameter2.value = info.optInfo.adGUID;
                list2.Add(parameter2);
            }
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = SqlDbType.Int;
            parameter2.output = true;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void LoginUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserLogin info = (UserLogin) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserLogin";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@Admin";
            parameter2.value = info.admin;
            list2.Add(parameter2);
            parameter2.param = "@LoginName";
            parameter2.value = UtilFunc.EscapeProc(info.loginName, false);
            list2.Add(parameter2);
            parameter2.param = "@Passwd";
            parameter2.value = UtilFunc.EscapeProc(info.passwd, false);
            list2.Add(parameter2);
            if ((info.exceptLogin != null) && (info.exceptLogin.Count > 0))
            {
                parameter2.param = "@ExceptLogin";
                parameter2.value = BesUtil.GetPermissionSerial(info.exceptLogin);
                list2.Add(parameter2);
            }
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void ChangeInfoQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserChangeInfo info = (UserChangeInfo) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (((info == null) || (info.reqInfo == null)) || (info.optInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserInformationChange";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = info.reqInfo.userID;
            list2.Add(parameter2);
            parameter2.param = "@UserNum";
            parameter2.value = info.optInfo.userNum;
            list2.Add(parameter2);
            parameter2.param = "@First";
            parameter2.value = info.optInfo.first;
            list2.Add(parameter2);
            parameter2.param = "@Middle";
            parameter2.value = info.optInfo.middle;
            list2.Add(parameter2);
            parameter2.param = "@Last";
            parameter2.value = info.optInfo.last;
            list2.Add(parameter2);
            parameter2.param = "@OldPasswd";
            parameter2.value = info.optInfo.oldPassword;
            list2.Add(parameter2);
            parameter2.param = "@Passwd";
            parameter2.value = info.optInfo.newPassword;
            list2.Add(parameter2);
            parameter2.param = "@UserName";
            parameter2.value = info.optInfo.userName;
            list2.Add(parameter2);
            parameter2.param = "@Email";
            parameter2.value = info.optInfo.email;
            list2.Add(parameter2);
            parameter2.param = "@Note";
            parameter2.value = info.optInfo.note;
            list2.Add(parameter2);
            parameter2.param = "@BackWorker";
            parameter2.value = BesUtil.BoolValue(info.optInfo.backWorker);
            list2.Add(parameter2);
            parameter2.param = "@MachineUser";
            parameter2.value = BesUtil.BoolValue(info.optInfo.machineUser);
            list2.Add(parameter2);
            parameter2.param = "@MachineUserMax";
            parameter2.value = info.optInfo.machineUserMax;
            list2.Add(parameter2);
            parameter2.param = "@ADLogin";
            parameter2.value = info.optInfo.adLogin;
            list2.Add(parameter2);
            parameter2.param = "@ADDomain";
            parameter2.value = info.optInfo.adDomain;
            list2.Add(parameter2);
            parameter2.param = "@ADPasswd";
            parameter2.value = info.optInfo.adPassword;
            list2.Add(parameter2);
            parameter2.param = "@ValidFlag";
            parameter2.value = BesUtil.BoolValue(info.optInfo.validFlag);
            list2.Add(parameter2);
            parameter2.param = "@ADSync";
            parameter2.value = BesUtil.BoolValue(info.optInfo.adSync);
            list2.Add(parameter2);
            parameter2.param = "@ADGUID";
            parameter2.value = info.optInfo.adGUID;
            list2.Add(parameter2);
            parameter2.param = "@Permit";
            parameter2.value = BesUtil.GetPermissionSerial(info.optInfo.permission);
            list2.Add(parameter2);
            parameter2.param = "@DenyPermit";
            parameter2.value = BesUtil.GetDenyPermissionSerial(info.optInfo.permission);
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            if (info.optInfo.adPassUpdate.GetValueOrDefault())
            {
                parameter2.param = "@ADUserPasswordUpdate";
                parameter2.value = BesUtil.BoolValue(info.optInfo.adPassUpdate);
                list2.Add(parameter2);
            }
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void GetUserDetailInfoQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserGetInformation info = (UserGetInformation) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserDetailGet";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID, (short) 0);
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = info.userID;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void DeleteUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserDel info = (UserDel) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserDel";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = info.userID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void GetUpdateTimeQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            SQLParameter parameter2 = default(SQLParameter);
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserInfoUpdateTimeGet";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void SearchUserQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserSearchParam info = (UserSearchParam) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserSearch";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesUtil.IsNullEmpty(info.sysID, BesEnviroment.SystemID, 0);
            list2.Add(parameter2);
            parameter2.param = "@Email";
            parameter2.value = info.email;
            list2.Add(parameter2);
            parameter2.param = "@First";
            parameter2.value = info.first;
            list2.Add(parameter2);
            parameter2.param = "@Middle";
            parameter2.value = info.middle;
            list2.Add(parameter2);
            parameter2.param = "@Last";
            parameter2.value = info.last;
            list2.Add(parameter2);
            parameter2.param = "@UserName";
            parameter2.value = info.userName;
            list2.Add(parameter2);
            parameter2.param = "@UserNum";
            parameter2.value = info.userNum;
            list2.Add(parameter2);
            parameter2.param = "@Note";
            parameter2.value = info.note;
            list2.Add(parameter2);
            parameter2.param = "@ValidFlag";
            parameter2.value = BesUtil.BoolValue(info.validFlag);
            list2.Add(parameter2);
            parameter2.param = "@ADLogin";
            parameter2.value = info.adLogin;
            list2.Add(parameter2);
            parameter2.param = "@MachineUser";
            parameter2.value = BesUtil.BoolValue(info.machineUser);
            list2.Add(parameter2);
            parameter2.param = "@ADSync";
            parameter2.value = BesUtil.BoolValue(info.adSync);
            list2.Add(parameter2);
            parameter2.param = "@ADGUID";
            parameter2.value = info.adGUID;
            list2.Add(parameter2);
            parameter2.param = "@Permit";
            parameter2.value = BesUtil.GetPermissionSerial(info.permission);
            list2.Add(parameter2);
            parameter2.param = "@DenyPermit";
            parameter2.value = BesUtil.GetDenyPermissionSerial(info.permission);
            list2.Add(parameter2);
            parameter2.param = "@Collate";
            parameter2.value = (int) info.collate;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void SearchUserDetailQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserSearchParam info = (UserSearchParam) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserSearchDetail";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesUtil.IsNull((long?) info.sysID, (long) BesEnviroment.SystemID, 0L);
            list2.Add(parameter2);
            parameter2.param = "@Email";
            parameter2.value = info.email;
            list2.Add(parameter2);
            parameter2.param = "@Note";
            parameter2.value = info.note;
            list2.Add(parameter2);
            parameter2.param = "@First";
            parameter2.value = info.first;
            list2.Add(parameter2);
            parameter2.param = "@Middle";
            parameter2.value = info.middle;
            list2.Add(parameter2);
            parameter2.param = "@Last";
            parameter2.value = info.last;
            list2.Add(parameter2);
            parameter2.param = "@UserName";
            parameter2.value = info.userName;
            list2.Add(parameter2);
            parameter2.param = "@UserNum";
            parameter2.value = info.userNum;
            list2.Add(parameter2);
            parameter2.param = "@ValidFlag";
            parameter2.value = BesUtil.BoolValue(info.validFlag);
            list2.Add(parameter2);
            parameter2.param = "@ADLogin";
            parameter2.value = info.adLogin;
            list2.Add(parameter2);
            parameter2.param = "@MachineUser";
            parameter2.value = BesUtil.BoolValue(info.machineUser);
            list2.Add(parameter2);
            parameter2.param = "@ADSync";
            parameter2.value = BesUtil.BoolValue(info.adSync);
            list2.Add(parameter2);
            parameter2.param = "@ADGUID";
            parameter2.value = info.adGUID;
            list2.Add(parameter2);
            parameter2.param = "@Permit";
            parameter2.value = BesUtil.GetPermissionSerial(info.permission);
            list2.Add(parameter2);
            parameter2.param = "@DenyPermit";
            parameter2.value = BesUtil.GetDenyPermissionSerial(info.permission);
            list2.Add(parameter2);
            parameter2.param = "@Collate";
            parameter2.value = (int) info.collate;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void AddVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserContentsSearchSet info = (UserContentsSearchSet) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if ((info == null) || (info.reqInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchAdd";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = BesUtil.IsNull((long) info.reqInfo.userID, (long) BesEnviroment.SystemID, 0L);
            list2.Add(parameter2);
            parameter2.param = "@Name";
            parameter2.value = info.reqInfo.name;
            list2.Add(parameter2);
            parameter2.param = "@RegMax";
            parameter2.value = info.regMax;
            list2.Add(parameter2);
            parameter2.param = "@BetPattern";
            parameter2.value = (byte) info.reqInfo.param.betweenListPattern;
            list2.Add(parameter2);
            parameter2.param = "@ContStatus";
            parameter2.value = (int?) info.reqInfo.param.contStatus;
            list2.Add(parameter2);
            parameter2.param = "@Param";
            parameter2.value = this.CreateVideoSearchParamToXML(ref info.reqInfo.param);
            list2.Add(parameter2);
            if (info.optInfo != null)
            {
                parameter2.param = "@Note";
                parameter2.value = info.optInfo.note;
                list2.Add(parameter2);
            }
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            parameter2.param = "@SearchID";
            parameter2.value = SqlDbType.Int;
            parameter2.output = true;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void ChangeVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserChangeContentsSearch info = (UserChangeContentsSearch) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (((info == null) || (info.reqInfo == null)) || (info.optInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchChange";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@SearchID";
            parameter2.value = info.reqInfo.searchID;
            list2.Add(parameter2);
            parameter2.param = "@Name";
            parameter2.value = info.optInfo.name;
            list2.Add(parameter2);
            parameter2.param = "@Note";
            parameter2.value = info.optInfo.note;
            list2.Add(parameter2);
            if (info.optInfo.param != null)
            {
                parameter2.param = "@BetPattern";
                parameter2.value = (byte) info.optInfo.param.betweenListPattern;
                list2.Add(parameter2);
                parameter2.param = "@ContStatus";
                parameter2.value = (int?) info.optInfo.param.contStatus;
                list2.Add(parameter2);
                parameter2.param = "@Param";
                parameter2.value = this.CreateVideoSearchParamToXML(ref info.optInfo.param);
                list2.Add(parameter2);
            }
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void DeleteVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserContentsSearchDel info = (UserContentsSearchDel) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchDel";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@SearchID";
            parameter2.value = info.searchID;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);           
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected void SearchVideoSearchParamQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserSearchContentsSearch info = (UserSearchContentsSearch) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserVideoSearchSearch";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesUtil.IsNullEmpty(info.sysID, BesEnviroment.SystemID, 0);
            list2.Add(parameter2);
            parameter2.param = "@SearchID";
            parameter2.value = info.searchID;
            list2.Add(parameter2);
            parameter2.param = "@Collate";
            parameter2.value = (int) info.collate;
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = info.userID;
            list2.Add(parameter2);
            parameter2.param = "@Name";
            parameter2.value = info.name;
            list2.Add(parameter2);
            parameter2.param = "@Note";
            parameter2.value = info.note;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        private void BelongGroupQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserBelogGroupSet info = (UserBelogGroupSet) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if ((info == null) || (info.groups == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserBelongGroupSet";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesEnviroment.SystemID;
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = info.userID;
            list2.Add(parameter2);
            parameter2.param = "@Param";
            parameter2.value = this.CreateIDXML(ref info.groups);
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);            
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        private void SearchGroupQuery(ref GetQueryArgs e)
        {
            QueryParameter item = new QueryParameter();
            List<QueryParameter> list = new List<QueryParameter>();
            List<SQLParameter> list2 = null;
            UserGetInformation info = (UserGetInformation) e.Info;
            SQLParameter parameter2 = default(SQLParameter);
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            item.Stored = true;
            item.ErrorCheck = true;
            item.Command = "dbo.gsp_UserGroupGet";
            list2 = new List<SQLParameter>();
            parameter2.param = "@SystemID";
            parameter2.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID, (short) 0);
            list2.Add(parameter2);
            parameter2.param = "@UserID";
            parameter2.value = info.userID;
            list2.Add(parameter2);
            parameter2.param = "@ProcUserID";
            parameter2.value = this.procUserID;
            list2.Add(parameter2);
            item.Parameter = list2;
            list.Add(item);
            e.Query = list;
        }

        protected class VideoSearchParamInfo
        {
            public ContentsSearchParam.ContentsSearchItemID? itemID;
            public int itemNo;
            public int line;
            public int listType;
            public StringCollate collate;
            public string param1;
            public string param2;
        }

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
            public Hashtable orItems = new Hashtable();
            public Hashtable andItems = new Hashtable();
        }

        protected enum LOGONPROVIDER : uint
        {
            PROVIDER_DEFAULT = 0,
            PROVIDER_WINNT35 = 1,
            PROVIDER_WINNT40 = 2,
            PROVIDER_WINNT50 = 3
        }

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
