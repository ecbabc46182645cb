/*
 * Server-level settings: feature and storage license checks, drive and log retention periods,
 * password history, the UploadVideoInboxNG value, the server clock and the NWAuthFileRemoteUpdate
 * flags. Each public method puts its argument in ProcInfo.obj, runs it through CommonPublicAction
 * under a ProcID with an error text, and on success takes its result from info.retData. The ref
 * ProcInfo handlers answer locally from the license manager, BesUtil or the clock when IsDBUse is
 * true, or call ExecuteSQL or CommonExecuteSQL. The GetQueryArgs builders read e.Info and fill
 * e.Query with stored-procedure calls, choosing whether they run in a transaction.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.License;
using System;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    // Private　extension class
    internal partial class ServerSetting : BaseManager, ISettingsManager
    {
        #region Server level/setting

        #region FeatureEnabled
        protected BesErrorID GetFeatureEnabled(ref ProcInfo info)
        {
            // Both flags start at false. When IsDBUse is true they come from the license manager
            // and no SQL runs. Otherwise ExecuteSQL handles the request, and info.retData is not
            // set here.
            FeatureEnabledInfo resultData = new FeatureEnabledInfo();

            resultData.boAzureStorPAN = false;
            resultData.boAzureStorOWN = false;

            BesErrorID errID = BesErrorID.ErrorSuccess;
            if (IsDBUse == true)
            {
                resultData.boAzureStorPAN = BESLicenseInfoManager.Instance.IsFeatureEnabled_AZURESTORPAN();
                resultData.boAzureStorOWN = BESLicenseInfoManager.Instance.IsFeatureEnabled_AZURESTOROWN();
                info.retData = resultData;
            }
            else
            {
                // A failed query is logged and its code returned at once. A successful one returns
                // ErrorSuccess with whatever ExecuteSQL left in info.
                errID = this.ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(errID))
                {
                    BesOutputLog.OutputError("Get feature enabled error");
                    return errID;
                }
            }
            return errID;
        }

        public BesErrorID GetFeatureEnabled(out FeatureEnabledInfo result, out DBErrorInfo err)
        {
            // result stays a new FeatureEnabledInfo unless the call returns exactly ErrorSuccess.
            // In that case the as cast replaces it, giving null if retData is null or of another
            // type.
            result = new FeatureEnabledInfo();
            ProcInfo info = new ProcInfo(0);
            BesErrorID errID = CommonPublicAction(ProcID.SettingFeatureEnabled, "Get feature enabled error",
                ref info, out err);
            if (errID == BesErrorID.ErrorSuccess)
            {
                result = info.retData as FeatureEnabledInfo;
            }
            return errID;
        }
        #endregion

        #region PermittedStorage
        protected BesErrorID GetPermittedStorage(ref ProcInfo info)
        {
            PermittedStorageInfo resultData = new PermittedStorageInfo();

            BesErrorID errID = BesErrorID.ErrorSuccess;
            if (IsDBUse == true)
            {
                // info.obj must hold a GetPermittedStorageParam: any other type throws at the
                // cast, and a null one fails on param.path. Only this branch reads path and
                // account, asking the license manager whether that storage is permitted for that
                // account.
                GetPermittedStorageParam param = (GetPermittedStorageParam)info.obj;
                resultData.isPermittedStorage = BESLicenseInfoManager.Instance.IsPermittedStorage(param.path, param.account);
                info.retData = resultData;
            }
            else
            {
                errID = this.ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(errID))
                {
                    BesOutputLog.OutputError("Get permitted storage error");
                    return errID;
                }
            }
            return errID;
        }

        public BesErrorID GetPermittedStorage(GetPermittedStorageParam param, out PermittedStorageInfo result, out DBErrorInfo err)
        {
            result = new PermittedStorageInfo();
            // param is passed on in info.obj without a null check, unlike the setters below.
            ProcInfo info = new ProcInfo(0);
            info.obj = param;
            BesErrorID errID = CommonPublicAction(ProcID.SettingAzurePermitted, "Get setting permitted error",
                ref info, out err);
            if (errID == BesErrorID.ErrorSuccess)
            {
                // As with the feature check, the as cast yields null when retData is missing or of
                // another type.
                result = info.retData as PermittedStorageInfo;
            }
            return errID;
        }

        #endregion

        #region SystemSetting (for Drive)
        public BesErrorID SetSystemSettingForDrive(SystemSettingInfoForDrive ssInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // A null ssInfo never reaches CommonPublicAction: err gets InvalidParam and the method
            // returns ErrorGenericParam.
            if (ssInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = ssInfo;
            return this.CommonPublicAction(ProcID.SettingDriveChangeSystemSetting,
                    "Set System Setting (forDrive) error", ref info, out err);
        }

        protected BesErrorID SetSystemSettingForDrive(ref ProcInfo info)
        {
            // There is no local IsDBUse branch for this setting. Every call goes to
            // CommonExecuteSQL with the error text.
            return this.CommonExecuteSQL(ref info, "Set System Setting (forDrive) error");
        }

        protected void SettingDriveChangeSystemSettingQuery(ref GetQueryArgs e)
        {
            QueryParameter param = null;
            List<QueryParameter> paramList = new List<QueryParameter>();
            List<SQLParameter> paramSets = null;
            SQLParameter param1 = new SQLParameter();

            // e.Info must be a SystemSettingInfoForDrive or the cast throws.
            SystemSettingInfoForDrive ssInfo = (SystemSettingInfoForDrive)e.Info;
            e.Transaction = true;

            // The retention period is written only when periodInvalidVideo has a value. Otherwise
            // e.Query is an empty list and nothing is written.
            if (ssInfo.periodInvalidVideo.HasValue)
            {
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;
                param.Command = "gsp_SystemSettingAdd";
                paramSets = new List<SQLParameter>();
                // For gsp_SystemSettingAdd, @IParamID gets the ParamName value as an int and
                // @ParamName gets its enum name, so both name the same setting. @ValN carries the
                // numeric period and @ErrorCode the ProcessCode tied to this setting.
                param1.param = "@SystemID"; param1.value = BesEnviroment.SystemID; paramSets.Add(param1);
                param1.param = "@IParamID"; param1.value = (int)ParamName.SchedulePeriodInvalidVideoName; paramSets.Add(param1);
                param1.param = "@ParamName"; param1.value = ParamName.SchedulePeriodInvalidVideoName.ToString(); paramSets.Add(param1);
                param1.param = "@ValN"; param1.value = ssInfo.periodInvalidVideo; paramSets.Add(param1);
                param1.param = "@ErrorCode"; param1.value = (int)ProcessCode.CSettingPeriodInvalidVideoName; paramSets.Add(param1);
                param1.param = "@ProcUserID"; param1.value = procUserID; paramSets.Add(param1);
                param.Parameter = paramSets;
                paramList.Add(param);
            }

            e.Query = paramList;
        }
        #endregion

        #region SystemSetting (for Log)

        public BesErrorID SetSystemSettingForLog(SystemSettingInfoForLog ssInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // Same null guard as the drive setter: InvalidParam in err and ErrorGenericParam
            // returned.
            if (ssInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = ssInfo;
            return this.CommonPublicAction(ProcID.SettingLogChangeSystemSetting,
                    "Set System Setting (forLog) error", ref info, out err);
        }

        protected BesErrorID SetSystemSettingForLog(ref ProcInfo info)
        {
            return this.CommonExecuteSQL(ref info, "Set System Setting (forLog) error");
        }

        protected void SettingLogChangeSystemSettingQuery(ref GetQueryArgs e)
        {
            QueryParameter param = null;
            List<QueryParameter> paramList = new List<QueryParameter>();
            List<SQLParameter> paramSets = null;
            SQLParameter param1 = new SQLParameter();

            SystemSettingInfoForLog ssInfo = (SystemSettingInfoForLog)e.Info;
            e.Transaction = true;

            // Mirrors the drive builder for the user-log period: one gsp_SystemSettingAdd call
            // when periodUserLog has a value, an empty query list otherwise.
            if (ssInfo.periodUserLog.HasValue)
            {
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;
                param.Command = "gsp_SystemSettingAdd";
                paramSets = new List<SQLParameter>();
                param1.param = "@SystemID"; param1.value = BesEnviroment.SystemID; paramSets.Add(param1);
                param1.param = "@IParamID"; param1.value = (int)ParamName.SchedulePeriodUserLogName; paramSets.Add(param1);
                param1.param = "@ParamName"; param1.value = ParamName.SchedulePeriodUserLogName.ToString(); paramSets.Add(param1);
                param1.param = "@ValN"; param1.value = ssInfo.periodUserLog; paramSets.Add(param1);
                param1.param = "@ErrorCode"; param1.value = (int)ProcessCode.CSettingPeriodUserLogName; paramSets.Add(param1);
                param1.param = "@ProcUserID"; param1.value = procUserID; paramSets.Add(param1);
                param.Parameter = paramSets;
                paramList.Add(param);
            }
            e.Query = paramList;
        }

        #endregion

        #region PasswordHistorySetting

        /// <summary>
        /// Add a password to a PasswordHistory by PasswordType.
        /// </summary>
        public BesErrorID SetPasswordSetting(PasswordHistorySetting setting, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // A null setting is rejected before CommonPublicAction, as in the system-setting
            // setters.
            if (setting == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = setting;
            return this.CommonPublicAction(ProcID.SettingPasswordHistoryAdd,
                    "Set Password History Setting error", ref info, out err);
        }

        /// <summary>
        /// Get passwords for a PasswordHistory by PasswordType.
        /// </summary>
        public BesErrorID GetPasswordSetting(PasswordHistorySearchParam param, out PasswordHistorySetting result, out DBErrorInfo err)
        {
            // param is not null-checked and is passed on in info.obj.
            ProcInfo info = new ProcInfo(0);
            info.obj = param;
            var errID = this.CommonPublicAction(ProcID.SettingPasswordHistorySearch,
                            "Search Password History Setting error", ref info, out err);
            result = new PasswordHistorySetting();
            if (errID == BesErrorID.ErrorSuccess)
            {
                // The direct cast throws if retData holds another type, and result becomes null if
                // retData is null.
                result = (PasswordHistorySetting)info.retData;
            }
            return errID;
        }

        protected void PasswordHistoryAddQuery(ref GetQueryArgs e)
        {
            QueryParameter param = null;
            List<QueryParameter> paramList = new List<QueryParameter>();
            List<SQLParameter> paramSets = null;
            SQLParameter param1 = new SQLParameter();

            // Exactly one gsp_PasswordHistorySettingChange call is queued, always in a
            // transaction. e.Info must be a PasswordHistorySetting.
            PasswordHistorySetting ssInfo = (PasswordHistorySetting)e.Info;
            e.Transaction = true;

            param = new QueryParameter();
            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_PasswordHistorySettingChange";
            paramSets = new List<SQLParameter>();
            param1.param = "@SystemID"; param1.value = BesEnviroment.SystemID; paramSets.Add(param1);
            param1.param = "@ProcUserID"; param1.value = ProcessUserID; paramSets.Add(param1);
            param1.param = "@PasswordType"; param1.value = (int)ssInfo.passwordType; paramSets.Add(param1);
            param1.param = "@PasswordCount"; param1.value = BesUtil.GetSSDPwRetentionPeriod(); paramSets.Add(param1); // Keep passwords as dummy passwords number.
            // When newPassword is null, @Password is left out and the procedure gets only system,
            // user, type and count. Otherwise the password is Blowfish-encoded with the VPU1V06
            // version before being sent.
            if (ssInfo.newPassword != null)
            {
                param1.param = "@Password"; param1.value = BlowfishEncryption.EncodeBlowFish(BlowfishEncryption.VPUVER.VPU1V06, ssInfo.newPassword); paramSets.Add(param1);
            }
            param.Parameter = paramSets;
            paramList.Add(param);
            e.Query = paramList;
        }

        protected void PasswordHistorySearchQuery(ref GetQueryArgs e)
        {
            QueryParameter param = new QueryParameter();
            List<QueryParameter> paramList = new List<QueryParameter>();
            List<SQLParameter> paramSets = null;
            SQLParameter param1 = new SQLParameter();

            PasswordHistorySearchParam searchParam = (PasswordHistorySearchParam)e.Info;
            // This is a read, so it runs without a transaction.
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_PasswordHistorySettingSearch";
            paramSets = new List<SQLParameter>();
            param1.param = "@SystemID"; param1.value = BesEnviroment.SystemID; paramSets.Add(param1);
            param1.param = "@ProcUserID"; param1.value = ProcessUserID; paramSets.Add(param1);
            param1.param = "@PasswordType"; param1.value = (int)searchParam.passwordType; paramSets.Add(param1);
            // @Count is added only when count has a value. Without it the procedure is called with
            // system, user and type alone.
            if (searchParam.count.HasValue)
            {
                param1.param = "@Count"; param1.value = searchParam.count.Value; paramSets.Add(param1);
            }
            param.Parameter = paramSets;
            paramList.Add(param);
            e.Query = paramList;
        }

        protected BesErrorID AddPasswordHistory(ref ProcInfo info)
        {
            // Clears info.err first so no earlier error on this ProcInfo remains in the result.
            info.err.errID = DBErrorID.Nothing;
            info.err.err = null;
            
            var errID = BesErrorID.ErrorSuccess;
            if (IsDBUse)
            {
                // The process of adding SSD Password History is not affected even if BES can not connect to DB.
                if (ProcessUserID != BesEnviroment.EmergencyID)
                {
                    errID = this.ExecuteSQL(ref info);
                    // In both branches a failure is only logged. The code is returned to the
                    // caller, and nothing is retried here.
                    if (!BesErrorUtl.IsSuccess(errID))
                    {
                        BesOutputLog.OutputError("Add password history to DB, error");
                    }
                }
            }
            else
            {
                errID = this.ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(errID))
                {
                    BesOutputLog.OutputError("Add password history to BES, error");
                }
            }
            return errID;
        }

        protected BesErrorID SearchPasswordHistory(ref ProcInfo info)
        {
            PasswordHistorySetting resultData = new PasswordHistorySetting();

            BesErrorID errID = BesErrorID.ErrorSuccess;
            // Under IsDBUse each row becomes one PasswordHistory entry. retData is set only when
            // ExecuteSQL returns ErrorSuccess and info.data is not null, and a failure in this
            // branch is returned without a log line.
            if (IsDBUse)
            {
                errID = this.ExecuteSQL(ref info);
                if (errID == BesErrorID.ErrorSuccess && info.data != null)
                {
                    resultData.passwordHistoryList = new List<PasswordHistorySetting.PasswordHistory>();

                    foreach (SQLReadData row in info.data)
                    {
                        PasswordHistorySetting.PasswordHistory m = new PasswordHistorySetting.PasswordHistory();
                        // PasswordID goes through ConvertInt with 32 and is cast to int.
                        var id = (int)BesUtil.ConvertInt(row.data["PasswordID"], 32);
                        var pw = BesUtil.ConvertString(row.data["Password"]);
                        // The stored password is kept encoded in m.password and decoded with
                        // VPU1V06, the same version PasswordHistoryAddQuery encodes with.
                        var pwDecrypt = BlowfishEncryption.DecodeBlowFish(BlowfishEncryption.VPUVER.VPU1V06, pw);
                        m.id = id;
                        m.password = pw;
                        m.passwordDecrypt = pwDecrypt;
                        resultData.passwordHistoryList.Add(m);
                    }

                    info.retData = resultData;
                }
            }
            else
            {
                // Outside IsDBUse the search goes to ExecuteSQL and no PasswordHistorySetting is
                // built here. Only this branch logs a failure.
                errID = this.ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(errID))
                {
                    BesOutputLog.OutputError("Search database drive error");
                }
            }
            return errID;
        }
        
        #endregion

        #region UploadVideoInboxNG

        public BesErrorID GetUploadVideoInboxNG(out UploadVideoInboxNGSettingInfo result, out DBErrorInfo err)
        {
            ProcInfo info = new ProcInfo(0);
            var errID = this.CommonPublicAction(ProcID.SettingUploadVideoInBoxNGSearch,
                        "Get UploadVideoInboxNG Setting error", ref info, out err);
            // result is a new object until the call returns ErrorSuccess. Then the direct cast of
            // retData replaces it.
            result = new UploadVideoInboxNGSettingInfo();
            if (errID == BesErrorID.ErrorSuccess)
            {
                result = (UploadVideoInboxNGSettingInfo)info.retData;
            }
            return errID;
        }

        protected BesErrorID SearchUploadVideoInboxNG(ref ProcInfo info)
        {
            UploadVideoInboxNGSettingInfo resultData = new UploadVideoInboxNGSettingInfo();

            BesErrorID errID = BesErrorID.ErrorSuccess;
            if (IsDBUse)
            {
                // Under IsDBUse the value comes from BesUtil.GetUploadVideoInboxNG without any
                // query.
                resultData._UploadVideoInboxNG = BesUtil.GetUploadVideoInboxNG();
                info.retData = resultData;
            }
            else
            {
                errID = this.ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(errID))
                {
                    BesOutputLog.OutputError("Search UploadVideoInboxNG error");
                }
            }
            return errID;
        }
        
        #endregion

        #region BESDateTimeNow

        public BesErrorID GetBESDateTimeNow(out BESDateTimeNowInfo result, out DBErrorInfo err)
        {
            ProcInfo info = new ProcInfo(0);
            var errID = this.CommonPublicAction(ProcID.BESDateTimeNowGet,
                        "Get BESDateTimeNow error", ref info, out err);
            result = new BESDateTimeNowInfo();
            if (errID == BesErrorID.ErrorSuccess)
            {
                result = (BESDateTimeNowInfo)info.retData;
            }
            return errID;
        }

        protected BesErrorID GetBESDateTimeNow(ref ProcInfo info)
        {
            BESDateTimeNowInfo resultData = new BESDateTimeNowInfo();
            
            // NOTE: This only support when you can NOT connect to BSM.
            var errID = BesErrorID.ErrorSuccess;
            if (IsDBUse)
            {
                // The clock is read once, so the local and UTC values describe the same instant.
                // ToBinary keeps each value's DateTimeKind, so DateTime.FromBinary can turn both
                // back into DateTime values.
                DateTime currentBesTime = DateTime.Now;
                resultData._BESDateTimeBinaly = currentBesTime.ToBinary();
                resultData._BESDateTimeUTCBinaly = currentBesTime.ToUniversalTime().ToBinary();
                info.retData = resultData;
            }
            else
            {
                errID = this.ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(errID))
                {
                    BesOutputLog.OutputError("Get BESDateTimeNow error");
                }
            }
            return errID;
        }

        #endregion

        #region NSMTransition / E-Learning

        public BesErrorID SetNWAuthFileRemoteUpdateSetting(NWAuthFileRemoteUpdateSettingInfo setting, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // Same null guard as the other setters.
            if (setting == null)
            {
                err.errID = DBErrorID.InvalidParam;
                return BesErrorID.ErrorGenericParam;
            }

            ProcInfo info = new ProcInfo(0);
            info.obj = setting;
            var method = ProcID.SettingNWAuthFileRemoteUpdateAdd;
            return this.CommonPublicAction(method, "Set NWAuthFileRemoteUpdate Setting error", ref info, out err);
        }
        
        public BesErrorID GetNWAuthFileRemoteUpdateSetting(out NWAuthFileRemoteUpdateSettingInfo result, out DBErrorInfo err)
        {
            result = new NWAuthFileRemoteUpdateSettingInfo();
            ProcInfo info = new ProcInfo(0);
            var method = ProcID.SettingNWAuthFileRemoteUpdateSearch;
            var errID = this.CommonPublicAction(method, "Get NWAuthFileRemoteUpdate Setting error", ref info, out err);
            // Success here is judged by BesErrorUtl.IsSuccess rather than equality with
            // ErrorSuccess. The direct cast throws if retData holds another type.
            if (BesErrorUtl.IsSuccess(errID))
            {
                result = (NWAuthFileRemoteUpdateSettingInfo)info.retData;
            }
            return errID;
        }

        protected void NWAuthFileRemoteUpdateAddQuery(ref GetQueryArgs e)
        {
            QueryParameter param = null;
            List<QueryParameter> paramList = new List<QueryParameter>();
            
            var setting = (NWAuthFileRemoteUpdateSettingInfo)e.Info;
            // Two gsp_SystemSettingAdd calls share one transaction, the VPU flag first and the BWC
            // flag second.
            e.Transaction = true;
            param = this.CreateSystemSettingAddParam(ParamName.NWAuthFileRemoteUpdateVPU, setting._EnableVpuFEAuth);
            paramList.Add(param);
            param = this.CreateSystemSettingAddParam(ParamName.NWAuthFileRemoteUpdateBWC, setting._EnableBwcFEAuth);
            paramList.Add(param);

            e.Query = paramList;
        }

        private QueryParameter CreateSystemSettingAddParam(ParamName aParamName, bool aValB)
        {
            // Builds one gsp_SystemSettingAdd call for a boolean setting. The enum's int value and
            // name identify the setting, and @ValB carries the flag. Both NWAuth settings pass the
            // same CSettingNWAuthFileRemoteUpdate code.
            var param = new QueryParameter{ Stored = true, ErrorCheck = true, Command = "gsp_SystemSettingAdd" };
            List<SQLParameter> paramSets = new List<SQLParameter>();
            SQLParameter param1 = new SQLParameter();
            param1.param = "@SystemID"; param1.value = BesEnviroment.SystemID; paramSets.Add(param1);
            param1.param = "@IParamID"; param1.value = (int)aParamName; paramSets.Add(param1);
            param1.param = "@ParamName"; param1.value = aParamName.ToString(); paramSets.Add(param1);
            param1.param = "@ValB"; param1.value = aValB; paramSets.Add(param1);
            param1.param = "@ErrorCode"; param1.value = (int)ProcessCode.CSettingNWAuthFileRemoteUpdate; paramSets.Add(param1);
            param1.param = "@ProcUserID"; param1.value = procUserID; paramSets.Add(param1);
            param.Parameter = paramSets;
            return param;
        }

        protected void NWAuthFileRemoteUpdateSearchQuery(ref GetQueryArgs e)
        {
            QueryParameter param = new QueryParameter();
            List<QueryParameter> paramList = new List<QueryParameter>();
            List<SQLParameter> paramSets = null;
            SQLParameter param1 = new SQLParameter();
            // No e.Info is read. The lookup is keyed only by system and user and runs without a
            // transaction.
            e.Transaction = false;
            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_NWAuthFileRemoteUpdateGet";
            paramSets = new List<SQLParameter>();
            param1.param = "@SystemID"; param1.value = BesEnviroment.SystemID; paramSets.Add(param1);
            param1.param = "@ProcUserID"; param1.value = procUserID; paramSets.Add(param1);
            param.Parameter = paramSets;
            paramList.Add(param);
            e.Query = paramList;
        }

        protected BesErrorID SetNWAuthFileRemoteUpdate(ref ProcInfo info)
        {
            // Under IsDBUse, FEAuthFileUtil.IncludeFEAuthFileInFEApp is applied to the setting
            // first. If it returns false, ErrorDBRead comes back and no SQL runs.
            if (IsDBUse)
            {
                var setting = info.obj as NWAuthFileRemoteUpdateSettingInfo;
                // A null info.obj, or one of another type, skips that step and goes straight to
                // CommonExecuteSQL, as does every call when IsDBUse is false.
                if (setting != null && !FEAuthFileUtil.IncludeFEAuthFileInFEApp(setting))
                {
                    return BesErrorID.ErrorDBRead;
                }
            }
            return this.CommonExecuteSQL(ref info, "Set NWAuthFileRemoteUpdate setting error");
        }

        protected BesErrorID GetNWAuthFileRemoteUpdate(ref ProcInfo info)
        {
            var errID = CommonExecuteSQL(ref info, "Get NWAuthFileRemoteUpdate setting error");
            if (!BesErrorUtl.IsSuccess(errID))
            {
                return errID;
            }

            var resultData = new NWAuthFileRemoteUpdateSettingInfo();
            // Rows are matched on IParamID. IDs that do not parse, or are neither 11091 nor 11092,
            // are ignored, and a later row with the same ID overwrites an earlier one.
            foreach (SQLReadData row in info.data)
            {
                int iparamID;
                if (Int32.TryParse(row.data["IParamID"].ToString(), out iparamID))
                {
                    if (iparamID == 11091)
                    {
                        // A null ValB counts as false. A flag with no matching row keeps the value
                        // the new NWAuthFileRemoteUpdateSettingInfo starts with.
                        bool? valB = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                        resultData._EnableVpuFEAuth = valB.HasValue ? valB.Value : false;
                    }
                    if (iparamID == 11092)
                    {
                        bool? valB = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                        resultData._EnableBwcFEAuth = valB.HasValue ? valB.Value : false;
                    }
                }
            }

            // Success is returned whatever the rows held, so an empty result set yields an object
            // with untouched flags.
            info.retData = resultData;
            return BesErrorID.ErrorSuccess;
        }

        #endregion

        #endregion
    }
}
