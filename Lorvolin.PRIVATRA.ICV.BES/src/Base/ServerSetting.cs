/*
 * Exposes the server's setting operations as methods that each return a BesErrorID and report
 * details through a DBErrorInfo out parameter. Most setters and getters wrap their input in a
 * ProcInfo, pass it to the inherited CommonPublicAction with a ProcID and an error message, and
 * read any result back from info.retData. The memo, streaming-rule and IP-address methods run the
 * steps themselves. They claim the shared procExe.SyncFlag under a lock, validate input, call
 * ProcInit, run a dedicated worker, and call EndServer on every exit after the flag is taken. A
 * worker failure is turned into an exception, so one catch block fills err and picks a
 * method-specific code.
 */
using System;
using System.Data;

using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// setting manager
    /// <para>Ver.1alpha  '12/07/15</para>
    /// </summary>
    internal partial class ServerSetting : BaseManager, ISettingsManager
    {
        /// <summary>
        /// Passes useInfo straight to the BaseManager constructor and does nothing else.
        /// </summary>
        public ServerSetting(bool useInfo)
            : base(useInfo)
        {
        }

        /// <summary>
        /// set network setting
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <param name="err">エラーフラグ</param>
        /// <returns>エラーコード</returns>
        public BesErrorID SetServerNetworkSetting(ServerNetworkSetting setting, out DBErrorInfo err)
        {
            // err is assigned first so the out parameter holds a fresh DBErrorInfo on the early
            // return; on the normal path CommonPublicAction assigns it again through its own out
            // parameter.
            err = new DBErrorInfo();

            if (setting == null)
            {
                // A null setting is rejected with InvalidParam in err and ErrorGenericParam as the
                // result, and nothing reaches CommonPublicAction.
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            // ProcInfo(0) only carries the setting in obj. The ProcID goes to CommonPublicAction
            // as an argument instead of being set on info.proc, as the methods that manage the
            // busy flag themselves do.
            ProcInfo info = new ProcInfo(0);
            info.obj = setting;

            return CommonPublicAction(ProcID.SettingNetworkAdd, "Set Network Setting error", ref info, out err);
        }

        /// <summary>
        /// set all setting
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <param name="err">エラーフラグ</param>
        /// <returns>エラーコード</returns>
        public BesErrorID SetAllSetting(ref ServerSettingAll setting, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            // This method uses the same null check and hand-off as SetServerNetworkSetting, and
            // the caller's reference is not reassigned in this method.
            if (setting == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = setting;

            // Only the ProcID and the message differ from the other CommonPublicAction setters.
            return CommonPublicAction(ProcID.SettingAllAdd, "Set all Setting error", ref info, out err);
        }

        /// <summary>
        /// set schedule
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <param name="err">エラーフラグ</param>
        /// <returns>エラーコード</returns>
        public BesErrorID SetScheduleSetting(ScheduleSetting setting, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            if (setting == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = setting;

            // SettingScheduleAdd selects the schedule operation; validation beyond null is not
            // done here.
            return CommonPublicAction(ProcID.SettingScheduleAdd, "Set Schedule Setting error", ref info, out err);
        }

        /// <summary>
        /// set password policy
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <param name="err">エラーフラグ</param>
        /// <returns>エラーコード</returns>
        public BesErrorID SetPasswordPolicy(PasswordSetting setting, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            if (setting == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = setting;

            // The password policy follows the same single-call path; err is whatever
            // CommonPublicAction reports.
            return CommonPublicAction(ProcID.SettingPasswordAdd, "Set Password Setting error", ref info, out err);
        }

        /// <summary>
        /// set other setting
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <param name="err">エラーフラグ</param>
        /// <returns>エラーコード</returns>
        public BesErrorID SetOtherSetting(OtherSetting setting, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            if (setting == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = setting;

            // SettingOtherAdd is the last of the setters that only check for null before
            // delegating.
            return CommonPublicAction(ProcID.SettingOtherAdd, "Set Other Setting error", ref info, out err);

        }
        
        /// <summary>
        /// サーバー処理: 処理実行の登録
        /// </summary>
        /// <param name="memoSet">メモ情報</param>
        /// <param name="memoID">メモID</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID AddServerProcMemo(ServerProcMemoSet memoSet, out long memoID, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            memoID = 0;
            // ThrowDisposeExcept is called before the busy flag is touched, so if it throws,
            // procExe.SyncFlag is left as it was.
            ThrowDisposeExcept();

            // The lock makes the read and the set of SyncFlag one step, so of two concurrent
            // callers only one can see false and continue. The work itself runs outside the lock,
            // and the flag alone marks the manager busy.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    // The busy return skips EndServer because this call never took the flag; err
                    // keeps its fresh value and memoID stays 0.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            // The null check comes after the flag is taken, so this early return must call
            // EndServer itself; the try/finally below covers every later exit.
            if (memoSet == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                // ProcInit runs inside the try, so an exception from it is handled like any other
                // failure. retval is still ErrorSuccess at that point and is mapped to
                // ErrorSettingProcMemoAdd.
                ProcInit(); //init

                info.proc = ProcID.SettingMemoAdd;
                info.obj = memoSet;

                // AddSettingMemo works on info by reference. It returns a code and, on success,
                // info.retData must hold the boxed long that is read below.
                retval = this.AddSettingMemo(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    // Turning a failure code into an exception sends it through the single catch
                    // block, and because retval already holds that code, the catch keeps it.
                    throw new Exception("Add memo error");
                }

                // Unboxing requires retData to be a boxed long. A boxed int or a null throws, and
                // the catch then returns ErrorSettingProcMemoAdd with memoID still 0.
                memoID = (long)info.retData;

                return retval;
            }
            catch (Exception ex)
            {
                // err is replaced by the DBErrorInfo the worker filled in info.err, dropping the
                // fresh object created at entry.
                err = info.err;
                BesOutputLog.OutputError(ex.Message);

                // If the worker left no error text, the exception message is used instead, for
                // example "Add memo error" when AddSettingMemo returned a failure code.
                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                // retval is still ErrorSuccess only when the exception came from something other
                // than a failed worker result, such as ProcInit or the cast above, and that case
                // gets this method's own code.
                if (BesErrorUtl.IsSuccess(retval))
                {
                    retval = BesErrorID.ErrorSettingProcMemoAdd;
                }

                return retval;
            }
            finally
            {
                // finally calls EndServer on both the success and the failure return, pairing it
                // with the flag taken above.
                this.EndServer();
            }
        }

        /// <summary>
        /// サーバー処理: 処理実行の削除
        /// </summary>
        /// <param name="memoDel">削除情報</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID DelServerProcMemo(ServerProcMemoDel memoDel, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            // This method follows the same order as AddServerProcMemo: a dispose check, the busy
            // flag, the null check, then the worker.
            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            // There is no result to return here; only the code from DeleteSettingMemo and the text
            // in err tell the caller what happened.
            if (memoDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                ProcInit(); //init

                info.proc = ProcID.SettingMemoDel;
                info.obj = memoDel;

                // DeleteSettingMemo gets info by reference. A non-success code is rethrown below,
                // so the catch keeps that code and fills err from info.err.
                retval = this.DeleteSettingMemo(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    throw new Exception("Delete setting memo err");
                }

                return retval;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                // Only exceptions not caused by a failed DeleteSettingMemo result reach this point
                // with ErrorSuccess, and they become ErrorSettingProcMemoDel.
                if (BesErrorUtl.IsSuccess(retval))
                {
                    retval = BesErrorID.ErrorSettingProcMemoDel;
                }

                return retval;
            }
            finally
            {
                this.EndServer();
            }
        }

        /// <summary>
        /// サーバー処理: 処理実行の変更
        /// </summary>
        /// <param name="param">変更情報</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID ChangeServerProcMemo(ServerProcMemoChange param, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            // The parameter object and its reqInfo must both be non-null; if either is missing,
            // the method calls EndServer and returns ErrorGenericParam with InvalidParam in err.
            if (param == null || param.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                ProcInit(); //init

                info.proc = ProcID.SettingMemoChange;
                info.obj = param;

                // ChangeSettingMemo reads the change request from info.obj and records any failure
                // detail in info.err.
                retval = this.ChangeSettingMemo(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    // The exception carries an empty message. When ChangeSettingMemo leaves no
                    // text in info.err, err.err is set to that empty string.
                    throw new Exception("");
                }

                return retval;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                if (BesErrorUtl.IsSuccess(retval))
                {
                    // The fallback code for failures that are not a returned error code is
                    // ErrorSettingProcMemoChange.
                    retval = BesErrorID.ErrorSettingProcMemoChange;
                }

                return retval;
            }
            finally
            {
                this.EndServer();
            }
        }

        /// <summary>
        /// サーバー処理: 処理実行の一覧検索
        /// </summary>
        /// <param name="param">検索情報</param>
        /// <param name="result">結果情報</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID SearchServerProcMemo(ServerProcMemoSearch param, out ServerProcMemoResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // result is created up front, so the busy and invalid-parameter returns hand back a
            // new ServerProcMemoResult.
            result = new ServerProcMemoResult();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                ProcInit(); //init

                info.proc = ProcID.SettingMemoSearch;
                info.obj = param;

                // SearchSettingMemo leaves its ServerProcMemoResult in info.retData when it
                // succeeds.
                retval = this.SearchSettingMemo(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    throw new Exception("Search setting memo error");
                }

                // The cast runs only after a successful search. If retData holds another type, the
                // InvalidCastException is mapped to ErrorSettingProcMemoSearch, and result keeps
                // the instance created at entry.
                result = (ServerProcMemoResult)info.retData;

                return retval;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                if (BesErrorUtl.IsSuccess(retval))
                {
                    retval = BesErrorID.ErrorSettingProcMemoSearch;
                }

                return retval;
            }
            finally
            {
                this.EndServer();
            }
        }

        /// <summary>
        /// This is the worker for the public SetStreamingRules overload. It runs ExecuteSQL on the
        /// same ProcInfo, logs and returns its failure code, or returns ErrorSuccess.
        /// </summary>
        protected BesErrorID SetStreamingRules(ref ProcInfo info)
        {
            // Clearing err.err first means the public caller's catch block falls back to its own
            // exception message unless ExecuteSQL writes new text.
            info.err.err = null;
            BesErrorID retval = BesErrorID.ErrorSuccess;

            retval = this.ExecuteSQL(ref  info);

            if (!BesErrorUtl.IsSuccess(retval))
            {
                BesOutputLog.OutputError("An error occurred when change Streaming Rule information.");
                return retval;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// setting streaming rule
        /// </summary>
        /// <param name="param">setting</param>
        /// <param name="err">err</param>
        /// <returns>err code</returns>
        public BesErrorID SetStreamingRules(StreamingRulesChangeParam param, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            // A null parameter is rejected after the flag is taken, so EndServer is called before
            // returning.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                ProcInit(); //init

                info.proc = ProcID.SettingStreamingRulesChange;
                info.obj = param;

                // The ref ProcInfo argument selects the protected overload above rather than this
                // StreamingRulesChangeParam version.
                retval = this.SetStreamingRules(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    throw new Exception("Set Streaming Rule error");
                }

                return retval;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                if (BesErrorUtl.IsSuccess(retval))
                {
                    // An exception that is not a failed ExecuteSQL result is reported as
                    // ErrorSettingStreamingRuleChange.
                    retval = BesErrorID.ErrorSettingStreamingRuleChange;
                }

                return retval;
            }
            finally
            {
                this.EndServer();
            }
        }

        /// <summary>
        /// set IpAddress
        /// </summary>
        /// <param name="ipSet">setting</param>
        /// <param name="err">err</param>
        /// <returns>error code</returns>
        public BesErrorID SetIPAddressSetting(IPAddrSet ipSet, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            if (ipSet == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // A null list is allowed and skips the checks. Otherwise every entry is checked before
            // any database work, and one bad range rejects the whole set.
            if (ipSet.param != null)
            {
                String outputMessage;
                foreach (var param in ipSet.param)
                {
                    // ipFrom and ipTo are passed by ref, so CheckIPAddress can rewrite them inside
                    // the entries of ipSet.param, and those values are what SetIPAddress later
                    // receives through info.obj.
                    if (!BesErrorUtl.IsSuccess(BesUtil.CheckIPAddress(ref param.ipFrom, ref param.ipTo, out outputMessage)))
                    {
                        err.errID = DBErrorID.InvalidParam;
                        // The flag was taken above, so this rejection calls EndServer before
                        // returning; err gets only InvalidParam, with no message text.
                        this.EndServer();
                        return BesErrorID.ErrorGenericParam;
                    }
                }
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                ProcInit(); //init

                info.proc = ProcID.SettingIPAddrAdd;
                info.obj = ipSet;

                // SetIPAddress gets the whole checked set in one ProcInfo; a failure code is
                // rethrown below and kept by the catch.
                retval = this.SetIPAddress(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    throw new Exception("Set IP Address error");
                }

                return retval;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                if (BesErrorUtl.IsSuccess(retval))
                {
                    // Failures that are not a returned error code become ErrorSettingIPAdressAdd.
                    retval = BesErrorID.ErrorSettingIPAdressAdd;
                }

                return retval;
            }
            finally
            {
                this.EndServer();
            }
        }

        /// <summary>
        /// search logical drive infomation
        /// </summary>
        /// <param name="param">[IN] param</param>
        /// <param name="result">[OUT] result</param>
        /// <param name="err">[OUT] err</param>
        /// <returns>error code</returns>
        public BesErrorID SearchLogicalDriveInfo(LogicalDriveSearchParam param, out LogicalDriveInfo result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            result = new LogicalDriveInfo();

            //引数チェック
            err = new DBErrorInfo();
            // Only a null param is rejected. network may be absent, in which case the password
            // step is skipped.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            // When network.encPass is true and a password is present, the password is replaced by
            // EncodingString with BesEnviroment.PassKey and encPass is cleared. This changes the
            // caller's param object, and a second call with the same object skips the step because
            // the flag is then false.
            if (null != param.network && true == param.network.encPass)
            {
                if (!string.IsNullOrEmpty(param.network.password))
                {
                    param.network.password = COMMON.StringConvert.EncodingString(param.network.password, BesEnviroment.PassKey);
                    param.network.encPass = false;
                }

            }
            info.obj = param;

            retval = CommonPublicAction(ProcID.SettingLogicalDriveSearch, "Error logical drive information", ref info, out err);
            // result is taken from retData only on success; on failure the caller gets the new
            // LogicalDriveInfo created at entry.
            if (BesErrorUtl.IsSuccess(retval))
            {
                result = (LogicalDriveInfo)info.retData;
            }

            return retval;
        }

        /// <summary>
        /// create server foloder
        /// </summary>
        /// <param name="param">[IN] param</param>
        /// <param name="result">[OUT] result</param>
        /// <param name="err">[OUT] err</param>
        /// <returns>error code</returns>
        public BesErrorID CreateServerFolder(SrvFolderCreateParam param, out SrvFolderCreateResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            result = new SrvFolderCreateResult();

            //引数チェック
            err = new DBErrorInfo();
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            // The flag works the other way round here. A false isPasswordEncoded with a non-empty
            // password triggers encoding with BesEnviroment.PassKey, and the flag is then set so
            // the same object is not encoded twice. An empty password is left as it is with the
            // flag still false.
            if (!param.isPasswordEncoded)
            {
                if (!string.IsNullOrEmpty(param.password))
                {
                    param.password = COMMON.StringConvert.EncodingString(param.password, BesEnviroment.PassKey);
                    param.isPasswordEncoded = true;
                }

            }
            info.obj = param;

            retval = CommonPublicAction(ProcID.CreateServerFolder, "Error create server folder", ref info, out err);
            // Unlike the search methods, result takes info.retData whatever retval is, so callers
            // should check the return code before using result.
            result = (SrvFolderCreateResult)info.retData;

            return retval;
        }

        /// <summary>
        /// get setting DB server info
        /// </summary>
        /// <param name="result">re sut</param>
        /// <param name="err">err</param>
        /// <returns>err code</returns>
        public BesErrorID SearchDataBaseServerInfo(out DBServerInfo result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            result = new DBServerInfo();

            ProcInfo info = new ProcInfo(0);
            // The lookup needs no input, so obj carries a plain object with no data.
            info.obj = new object();

            // err comes only from CommonPublicAction here, since this method has no early return
            // of its own.
            BesErrorID retval = CommonPublicAction(ProcID.SettingDBServerSearch, "Error DB server information", ref info, out err);
            if (BesErrorUtl.IsSuccess(retval))
            {
                result = (DBServerInfo)info.retData;
            }
            return retval;
        }

        /// <summary>
        /// get setting DB manage info
        /// </summary>
        /// <param name="param">param</param>
        /// <param name="result">result</param>
        /// <param name="err">err</param>
        /// <returns>err code</returns>
        public BesErrorID SearchDataBaseInfo(DBSearchParam param, out DBSearchResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            result = new DBSearchResult();

            //引数チェック
            err = new DBErrorInfo();
            // param must be non-null and its cnctString must be non-empty, or the call ends with
            // InvalidParam before reaching CommonPublicAction.
            if (param == null || string.IsNullOrEmpty(param.cnctString))
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = param;

            BesErrorID retval = CommonPublicAction(ProcID.SettingDBSearch, "Error DB information", ref info, out err);
            if (BesErrorUtl.IsSuccess(retval))
            {
                // On failure the caller keeps the new DBSearchResult created at entry instead of
                // retData.
                result = (DBSearchResult)info.retData;
            }

            return retval;
        }

        /// <summary>
        /// start get network setting
        /// </summary>
        /// <param name="result">result</param>
        /// <param name="err">err</param>
        /// <returns>err code</returns>
        public BesErrorID GetServerNetworkSetting(out ServerNetworkSetting result, out DBErrorInfo err)
        {
            // No input is set on info. CommonPublicAction assigns err, and result is replaced by
            // retData only when the search succeeds.
            ProcInfo info = new ProcInfo(0);
            BesErrorID retval = CommonPublicAction(ProcID.SettingNetworkSearch, "Search Network error", ref info, out err);
            result = new ServerNetworkSetting();
            if (BesErrorUtl.IsSuccess(retval))
            {
                result = (ServerNetworkSetting)info.retData;
            }

            return retval;
        }

        /// <summary>
        /// get schedule setting
        /// </summary>
        /// <param name="result">result</param>
        /// <param name="err">err</param>
        /// <returns>err code</returns>
        public BesErrorID GetScheduleSetting(out ScheduleSetting result, out DBErrorInfo err)
        {
            ProcInfo info = new ProcInfo(0);
            // This follows the same single-call read as GetServerNetworkSetting, and on failure it
            // returns a new ScheduleSetting.
            BesErrorID retval = CommonPublicAction(ProcID.SettingScheduleSearch, "Search Schedule error", ref info, out err);
            result = new ScheduleSetting();
            if (BesErrorUtl.IsSuccess(retval))
            {
                result = (ScheduleSetting)info.retData;
            }

            return retval;
        }

        /// <summary>
        /// get passwd policy
        /// </summary>
        /// <param name="result">result</param>
        /// <param name="err">err</param>
        /// <returns>err code</returns>
        public BesErrorID GetPasswordPolicy(out PasswordSetting result, out DBErrorInfo err)
        {
            result = new PasswordSetting();

            err = new DBErrorInfo();

            ProcInfo info = new ProcInfo(0);
            // err was assigned above but is assigned again through CommonPublicAction's out
            // parameter.
            BesErrorID retval = CommonPublicAction(ProcID.SettingPasswordSearch, "Get Password Setting error", ref info, out err);
            if (BesErrorUtl.IsSuccess(retval))
            {
                result = (PasswordSetting)info.retData;
            }

            return retval;
        }

        /// <summary>
        /// get other setting
        /// </summary>
        /// <param name="result">result</param>
        /// <param name="err">err</param>
        /// <returns>err code</returns>
        public BesErrorID GetOtherSetting(out OtherSetting result, out DBErrorInfo err)
        {
            ProcInfo info = new ProcInfo(0);
            BesErrorID retval = CommonPublicAction(ProcID.SettingOtherSearch, "Search Other error", ref info, out err);
            // This is the fallback value when SettingOtherSearch fails.
            result = new OtherSetting();
            if (BesErrorUtl.IsSuccess(retval))
            {
                result = (OtherSetting)info.retData;
            }

            return retval;
        }
        /// <summary>
        /// 配信規定情報検索
        /// </summary>
        /// <param name="param">検索条件</param>
        /// <param name="result">検索結果</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID GetStreamingRules(StreamingRulesSearchParam param, out StreamingRulesSearchResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            result = new StreamingRulesSearchResult();

            ThrowDisposeExcept();

            // The streaming-rule search claims the same busy flag as the write methods, so a
            // search and a change cannot run at once through this manager.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                ProcInit(); //init

                info.proc = ProcID.SettingStreamingRulesSearch;
                info.obj = param;

                // SearchStreamingRules leaves a StreamingRulesSearchResult in info.retData, which
                // is cast below only after success.
                retval = this.SearchStreamingRules(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    throw new Exception("Search entity error");
                }

                result = (StreamingRulesSearchResult)info.retData;

                return retval;
            }
            catch (Exception ex)
            {
                err = info.err;
                // Besides the error log, the full exception text from ToString, including the
                // stack trace, is written to the schedule event log.
                BesOutputLog.OutputScheduleEventLog("SearchEvidenceRuleAttach() " + ex.ToString(), false);
                BesOutputLog.OutputError(ex.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                if (BesErrorUtl.IsSuccess(retval))
                {
                    // An exception that is not a failed search result, such as a bad cast, is
                    // reported as ErrorContentsRetSearch.
                    retval = BesErrorID.ErrorContentsRetSearch;
                }

                return retval;
            }
            finally
            {
                this.EndServer();
            }
        }

        /// <summary>
        /// This reads the DASetting through CommonPublicAction with no input; on failure result is
        /// a new DASetting.
        /// </summary>
        public ErrorID.BesErrorID GetDASettingInfo(out DASetting result, out DBErrorInfo err)
        {
            ProcInfo info = new ProcInfo(0);
            BesErrorID retval = CommonPublicAction(ProcID.SettingDAInfo, "GetDASettingInfo error", ref info, out err);
            result = new DASetting();
            if (BesErrorUtl.IsSuccess(retval))
            {
                result = (DASetting)info.retData;
            }

            return retval;
        }

        /// <summary>
        /// GetReallocateBaseDateType
        /// </summary>
        /// <param name="raDateType">[OUT] 再配置の基準日付種別</param>
        /// <param name="err">[OUT] エラー情報</param>
        /// <returns>エラーコード</returns>
        public ErrorID.BesErrorID GetReallocateBaseDateType(out ReallocateBaseDateType raDateType, out DBErrorInfo err)
        {
            ProcInfo info = new ProcInfo(0);
            BesErrorID retval = CommonPublicAction(ProcID.SettingReallocateBaseDateTypeSearch, "GetReallocateBaseDateType error", ref info, out err);
            // RecordDate is the value returned when the search fails. On success the boxed retData
            // is unboxed to the enum, which needs it to hold a ReallocateBaseDateType or its
            // underlying type.
            raDateType = ReallocateBaseDateType.RecordDate;
            if (BesErrorUtl.IsSuccess(retval))
            {
                raDateType = (ReallocateBaseDateType)info.retData;
            }

            return retval;
        }


        /// <summary>
        /// get IpAddress
        /// </summary>
        /// <param name="param">[IN] param</param>
        /// <param name="result">[OUT] result</param>
        /// <param name="err">[OUT] err</param>
        /// <returns>error code</returns>
        public BesErrorID GetIPAddressSetting(IPAddrSearchParam param, out IPAddrSearchResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            result = new IPAddrSearchResult();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    procExe.SyncFlag = true;
                }
            }

            // A null param is rejected after the flag is taken, so EndServer runs before the
            // return.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retval = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);
            try
            {
                ProcInit(); //init

                info.proc = ProcID.SettingIPAddrSearch;
                info.obj = param;

                // SearchIPAddress leaves an IPAddrSearchResult in info.retData when it succeeds.
                retval = this.SearchIPAddress(ref info);

                if (!BesErrorUtl.IsSuccess(retval))
                {
                    throw new Exception("Search IP Address error");
                }

                // If the cast fails, the exception maps to ErrorSettingIPAdressSearch, and result
                // stays the new instance created at entry.
                result = (IPAddrSearchResult)info.retData;

                return retval;
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);

                if (string.IsNullOrEmpty(err.err) == true)
                {
                    err.err = ex.Message;
                }

                if (BesErrorUtl.IsSuccess(retval))
                {
                    retval = BesErrorID.ErrorSettingIPAdressSearch;
                }

                return retval;
            }
            finally
            {
                // EndServer runs after either return in the try or the catch, matching the flag
                // taken at the start.
                this.EndServer();
            }
        }


    }
}
