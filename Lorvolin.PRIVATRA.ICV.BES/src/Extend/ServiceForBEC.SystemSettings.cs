/*
 * Handles settings requests from the BEC side: each method takes a settings manager, a process ID
 * and sometimes a request parameter, makes one get or set call on the manager, and returns the
 * outcome as a SrvSettingEventArgs wrapped in a SendDataPack through an out parameter. A null
 * manager is answered with ErrorInServer, and a null parameter, where one is checked, with
 * InvalidParam; neither case reaches the manager. Successful reads put the fetched object in
 * UserData. Successful writes of other settings and streaming rules also write operation logs
 * tagged with the manager's ProcessUserID. The license, feature, storage and password-history
 * handlers pass the same pattern to ManagerReply as an anonymous method.
 */
using System;
using System.Text;
using System.ServiceProcess;
using System.Web.Hosting;

// .NET Framework
using System.Runtime.Remoting;

// ICV independent library

// ICV server
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    // クラウドBES-W独自の拡張クラスです。
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        // サーバ設定内容
        protected void SettingOtherAdd(ref ISettingsManager sSetting, ProcID pID, ref OtherSetting param, out SendDataPack retPack)
        {
            // End is set before any check, so early error replies carry it as well as normal ones.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            // The manager is checked before the parameter, so a request where both are null is
            // reported as ErrorInServer, not InvalidParam.
            if (sSetting == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }
            if (param == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            // Snapshot of the settings before the write; the request-type log further down
            // receives both this prior state and the new param.
            OtherSetting oldSetting;
            // The status of this read is not checked, and sErr is overwritten by the
            // SetOtherSetting call right after, so only the write's error info can reach the
            // reply.
            sSetting.GetOtherSetting(out oldSetting, out sErr);

            // Success is judged only by the write's result; the read above has no effect on which
            // branch runs.
            if (BesErrorUtl.IsSuccess(sSetting.SetOtherSetting(param, out sErr))== false)
            {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                // The failure log pairs a formatted message carrying errID with the raw err text
                // from the manager.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetOther", sErr.errID), sErr.err), false);
            }
            else
            {
                sCTRLEA.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetOther"), true);

                // ストリーミング関連設定
				if (param.strmVideoOnlyWhileRec != null) {
					// Each of these four nullable flags is logged only when the request carries
					// it: true logs "1", false logs "0", and null logs nothing, e.g. strmRemoteRec
					// = false logs "0" while an absent strmRemoteRecStop is skipped.
					BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.ServerBesStreamVideoOnlyWhileRec), param.strmVideoOnlyWhileRec.Value == true ? "1" : "0", true, null);
				}
				if (param.strmAudioOnlyWhileRec != null) {
					BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.ServerBesStreamAudioOnlyWhileRec), param.strmAudioOnlyWhileRec.Value == true ? "1" : "0", true, null);
				}
				if (param.strmRemoteRec != null) {
					BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.ServerBesStreamRemoteRec), param.strmRemoteRec.Value == true ? "1" : "0", true, null);
				}
                if (param.strmRemoteRecStop != null)
                {
                    BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.ServerBesStreamRemoteRecStop), param.strmRemoteRecStop.Value == true ? "1" : "0", true, null);
                }

                // Unlike the flags above, the six VPU streaming values are logged on every
                // successful write; bitrate and framerate go through ToString and resolution is
                // passed as given.
                BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.VPUMk2StreamingBitrate), param.vpuMk2StreamingBitrate.ToString(), true, null);
                BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.VPUMk2StreamingResolution), param.vpuMk2StreamingResolution, true, null);
                BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.VPUMk2StreamingFramerate), param.vpuMk2StreamingFramerate.ToString(), true, null);
                BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.VPUMk3StreamingBitrate), param.vpuMk3StreamingBitrate.ToString(), true, null);
                BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.VPUMk3StreamingResolution), param.vpuMk3StreamingResolution, true, null);
                BesOutputLog.OutputOtherSettingForStreaming((int)sSetting.ProcessUserID, nameof(ParamName.VPUMk3StreamingFramerate), param.vpuMk3StreamingFramerate.ToString(), true, null);

                // ストリーミングOSD設定
                if (param.strmOSDInfo != null)
                {
                    // OSD logging happens only when strmOSDInfo is present, and needs
                    // fieldNameList to hold at least five names, one paired with each of field1 to
                    // field5.
                    string operationType = ICVResource.GetString("<RES>BESExtendServiceForBEC.OperationLog.StreamingOSD.Type");
                    // The 22 arguments fill placeholders {0} to {21} of the ParamA resource in
                    // this order: five name/flag pairs, then the officer, GPS, radar,
                    // vehicle-area, trigger and timestamp flags; every flag, including the officer
                    // name ones, is logged as "0" or "1".
                    string detail = string.Format(ICVResource.GetString("<RES>BESExtendServiceForBEC.OperationLog.StreamingOSD.ParamA"),
                        param.strmOSDInfo.fieldNameList[0], osdInfoValueToString(param.strmOSDInfo.field1),
                        param.strmOSDInfo.fieldNameList[1], osdInfoValueToString(param.strmOSDInfo.field2),
                        param.strmOSDInfo.fieldNameList[2], osdInfoValueToString(param.strmOSDInfo.field3),
                        param.strmOSDInfo.fieldNameList[3], osdInfoValueToString(param.strmOSDInfo.field4),
                        param.strmOSDInfo.fieldNameList[4], osdInfoValueToString(param.strmOSDInfo.field5),
                        osdInfoValueToString(param.strmOSDInfo.officer1Id), osdInfoValueToString(param.strmOSDInfo.officer1Name),
                        osdInfoValueToString(param.strmOSDInfo.officer2Id), osdInfoValueToString(param.strmOSDInfo.officer2Name),
                        osdInfoValueToString(param.strmOSDInfo.gpslat), osdInfoValueToString(param.strmOSDInfo.gpslon),
                        osdInfoValueToString(param.strmOSDInfo.gpsspd), osdInfoValueToString(param.strmOSDInfo.radarown),
                        osdInfoValueToString(param.strmOSDInfo.radartgt), osdInfoValueToString(param.strmOSDInfo.vehicleidatarea),
                        osdInfoValueToString(param.strmOSDInfo.trigger), osdInfoValueToString(param.strmOSDInfo.timestamp));
                    // The operation log is attributed to the manager's ProcessUserID cast to int,
                    // as with every other log on this path.
                    BesOutputLog.OutputStreamingOSDSetting((int)sSetting.ProcessUserID, operationType, null, detail, true, null);
                }

                // リクエストタイプ設定
                BesOutputLog.OutputOtherSettingRequestType(param, (int)sSetting.ProcessUserID, oldSetting);

                // オフロードルール設定
                {
                    // The bare braces give operationType and detail their own scope; C# rejects a
                    // local in the enclosing else block that shares a name with one declared in
                    // the nested OSD block.
                    string operationType = ICVResource.GetString("<RES>BESExtendServiceForBEC.OperationLog.OffloadRule.Type.Default");
                    string detail = string.Format(ICVResource.GetString("<RES>BESExtendServiceForBEC.OperationLog.OffloadRule.ParamA"),
                        param.offloadRuleClassifiedDefault, param.offloadRuleUnclassifiedDefault);
                    // Offload rule defaults for classified and unclassified data are logged on
                    // every successful write, whether or not they changed.
                    BesOutputLog.OutputOtherSettingForOffloadRule((int)sSetting.ProcessUserID, operationType, null, detail, true, null);
                }
            }
            // Both the success and failure branches end here, so the reply is built once with
            // whatever IsSuccess and Error were set above.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }

        /// <summary>
        /// Turns an optional flag into the "0"/"1" text used in the OSD log: null → "0", false →
        /// "0", true → "1".
        /// </summary>
        private string osdInfoValueToString(bool? aVal)
        {
            // An unset flag is treated as off, so a missing value and an explicit false log the
            // same way.
            if (aVal == null)
            {
                return "0";
            }
            return aVal == false ? "0" : "1";
        }

        // サーバ設定内容
        protected void SettingOtherSearch(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            // Read-only counterpart of SettingOtherAdd; it takes no parameter, so only the manager
            // is checked.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            if (sSetting == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            OtherSetting sOtherSetting;
            // The fetched settings go into UserData only on success; on failure the reply carries
            // the error info instead.
            if (BesErrorUtl.IsSuccess(sSetting.GetOtherSetting(out sOtherSetting, out sErr)) == false)
            {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetOther", sErr.errID), sErr.err), false);
            }
            else
            {
                sCTRLEA.IsSuccess = true;
                sCTRLEA.UserData = sOtherSetting;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanGetOther"), true);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }

        // ストリーミング設定変更
        protected void SettingStreamingRulesChange(ref ISettingsManager sSetting, ProcID pID, ref StreamingRulesChangeParam param, out SendDataPack retPack)
        {
            // Replaces streaming rules through the manager and, on success, writes one operation
            // log per rule in the request.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            if (sSetting == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }
            if (param == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            // No logs are written for individual rules if the manager rejects the change.
            if (BesErrorUtl.IsSuccess(sSetting.SetStreamingRules(param, out sErr)) == false)
            {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetStreamingRule", sErr.errID), sErr.err), false);
            }
            else
            {
                sCTRLEA.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetStreamingRule"), true);

                // オペレーションログ出力
                string operationType = ICVResource.GetString("<RES>BESExtendServiceForBEC.OperationLog.StreamingRule.Type");
                // The detail format is read once and reused for every rule in the loop.
                string detailFormat = ICVResource.GetString("<RES>BESExtendServiceForBEC.OperationLog.StreamingRule.ParamA");

                // A rule with empty criteria, user or group lists still gets a log line, with
                // empty strings in those positions.
                foreach (StreamingRule rule in param.streamingRules)
                {
                    StringBuilder criteriaSb = new StringBuilder();
                    // Criteria IDs are 1-based: id 1 reads criteriaNameList[0], id 3 reads [2], so
                    // the name list must cover the highest id in use; each entry is written as
                    // name=targetValue.
                    foreach (StreamingRuleCriteria crit in rule.criteriaList)
                    {
                        // The separator is added only once something is already in the builder,
                        // giving "a=1, b=2" with no leading or trailing comma.
                        if (criteriaSb.Length > 0) { criteriaSb.Append(", "); }
                        // IDから項目名を特定して追加
                        criteriaSb.Append(string.Format("{0}={1}", param.criteriaNameList[(int)crit.id - 1], crit.targetValue));
                    }
                    string strCriteria = criteriaSb.ToString();

                    StringBuilder userSb = new StringBuilder();
                    // Users are listed by name only, in the order of rule.userList.
                    foreach (StreamingRuleUser usr in rule.userList)
                    {
                        if (userSb.Length > 0) { userSb.Append(", "); }
                        userSb.Append(string.Format("{0}", usr.name));
                    }
                    string strUsers = userSb.ToString();

                    StringBuilder groupSb = new StringBuilder();
                    // Groups follow the same comma-separated pattern as users.
                    foreach (StreamingRuleGroup grp in rule.groupList)
                    {
                        if (groupSb.Length > 0) { groupSb.Append(", "); }
                        groupSb.Append(string.Format("{0}", grp.name));
                    }
                    string strGroups = groupSb.ToString();

                    // The placeholders are filled as {0} name, {1} note, {2} criteria, {3} users,
                    // {4} groups.
                    string detail = string.Format(detailFormat, rule.name, rule.note, strCriteria, strUsers, strGroups);

                    BesOutputLog.OutputStreamingRuleSetting((int)sSetting.ProcessUserID, operationType, null, detail, true, null);
                }
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }

        // ストリーミング設定検索
        protected void SettingStreamingRulesSearch(ref ISettingsManager sSetting, ProcID pID, ref StreamingRulesSearchParam param, out SendDataPack retPack)
        {
            // Unlike the change handler, only the manager is checked here; param goes to
            // GetStreamingRules as received.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            if (sSetting == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            StreamingRulesSearchResult sStreamingRulesSearchResult;
            if (BesErrorUtl.IsSuccess(sSetting.GetStreamingRules(param, out sStreamingRulesSearchResult, out sErr)) == false)
            {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetStreamingRule", sErr.errID), sErr.err), false);
            }
            else
            {
                sCTRLEA.IsSuccess = true;
                // The search result object is returned as is in UserData for the caller to unpack.
                sCTRLEA.UserData = sStreamingRulesSearchResult;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanGetStreamingRule"), true);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }

        // DA連携設定
        protected void GettingDASetting(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            // Reads the DA link settings; there is no request parameter, so only the manager is
            // checked.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            if (sSetting == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            DASetting daSetting;
            if (BesErrorUtl.IsSuccess(sSetting.GetDASettingInfo(out daSetting, out sErr)) == false)
            {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetDASettingInfo", sErr.errID), sErr.err), false);
            }
            else
            {
                sCTRLEA.IsSuccess = true;
                // daSetting goes into UserData only when GetDASettingInfo reports success.
                sCTRLEA.UserData = daSetting;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetDASettingInfo"), true);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }

        // ライセンス情報検索
        protected void SearchLicense(ref ISettingsManager sSetting, ProcID pID, ref LicenseSearchParam param, out SendDataPack retPack)
        {
            // The ref parameters are copied to locals because C# does not allow an anonymous
            // method to capture a ref parameter.
            ISettingsManager set = sSetting;
            LicenseSearchParam p = param;
            // ManagerReply receives the event args, the manager, the process ID, a validity flag
            // (false here when the search parameter is null) and a delegate that makes the manager
            // call and hands back its result as object.
            retPack = ManagerReply(new SrvSettingEventArgs(pID), set, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                LicenseSearchResult r;
                // The typed LicenseSearchResult is moved into the object out parameter after the
                // call, and the manager's status is returned unchanged.
                BesErrorID ret = set.GetLicenseInfo(p, out r, out err);
                result = r;
                return ret;
            });
        }

        // 機能有効設定取得
        protected void GetFeatureEnabled(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            ISettingsManager set = sSetting;
            // The validity flag is always true because this request has no parameter to check.
            retPack = ManagerReply(new SrvSettingEventArgs(pID), set, pID, true, delegate (out object result, out DBErrorInfo err)
            {
                FeatureEnabledInfo r;
                BesErrorID ret = set.GetFeatureEnabled(out r, out err);
                result = r;
                return ret;
            });
        }

        // 許可されたストレージの取得
        protected void GetPermittedStorage(ref ISettingsManager sSetting, ProcID pID, ref GetPermittedStorageParam param, out SendDataPack retPack)
        {
            ISettingsManager set = sSetting;
            GetPermittedStorageParam p = param;
            // Same pattern as the license search; the flag is false when the storage request
            // parameter is null.
            retPack = ManagerReply(new SrvSettingEventArgs(pID), set, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                PermittedStorageInfo r;
                BesErrorID ret = set.GetPermittedStorage(p, out r, out err);
                result = r;
                return ret;
            });
        }

        // パスワード履歴の登録
        protected void SettingPasswordHistoryAdd(ref ISettingsManager sSetting, ProcID pID, ref PasswordHistorySetting param, out SendDataPack retPack)
        {
            ISettingsManager set = sSetting;
            PasswordHistorySetting p = param;
            // A null password-history setting gives a false validity flag for ManagerReply.
            retPack = ManagerReply(new SrvSettingEventArgs(pID), set, pID, p != null, delegate (out object result, out DBErrorInfo err)
            {
                // The write returns no data, so the result is null and only the status from
                // SetPasswordSetting counts.
                result = null;
                return set.SetPasswordSetting(p, out err);
            });
        }

        // 配置Sourceデータ獲得日算出元日付設定
        protected void GetReallocateBaseDateTypeSetting(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            // Hand-written form of the same read pattern, fetching which date type serves as the
            // base for reallocation.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            if (sSetting == null)
            {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            ReallocateBaseDateType reallocateBaseDateType = ReallocateBaseDateType.RecordDate;
            if (BesErrorUtl.IsSuccess(sSetting.GetReallocateBaseDateType(out reallocateBaseDateType, out sErr)) == false)
            {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetReallocateBaseDateTypeSetting", sErr.errID), sErr.err), false);
            }
            else
            {
                sCTRLEA.IsSuccess = true;
                // The enum value is boxed into UserData, so the receiver has to cast it back to
                // ReallocateBaseDateType.
                sCTRLEA.UserData = reallocateBaseDateType;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanGetReallocateBaseDateTypeSetting"), true);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }

        // Drive設定内容変更
        protected void SetSystemSettingForDrive(ref ISettingsManager sSetting, ProcID pID, ref SystemSettingInfoForDrive param, out SendDataPack retPack)
        {
            // Writes the drive part of the system settings; the manager is checked first, then the
            // parameter.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            if (sSetting == null) {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }
            if (param == null) {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            // Only the status and error info from SetSystemSettingForDrive reach the reply; no
            // operation log is written on this path.
            if (BesErrorUtl.IsSuccess(sSetting.SetSystemSettingForDrive(param, out sErr))== false) {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetSystemSetting", sErr.errID), sErr.err), false);
            }
            else {
                sCTRLEA.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetSystemSetting"), true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }

        // Log設定内容変更
        protected void SetSystemSettingForLog(ref ISettingsManager sSetting, ProcID pID, ref SystemSettingInfoForLog param, out SendDataPack retPack)
        {
            // Same flow as the drive handler, applied to the log part of the system settings.
            SrvSettingEventArgs sCTRLEA = new SrvSettingEventArgs(pID);
            DBErrorInfo sErr = new DBErrorInfo();
            sCTRLEA.End = true;
            if (sSetting == null) {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }
            if (param == null) {
                sCTRLEA.IsSuccess = false;
                sCTRLEA.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
                return;
            }

            // Success and failure use the same message resources as the drive handler, so the
            // event log does not tell a drive write from a log write.
            if (BesErrorUtl.IsSuccess(sSetting.SetSystemSettingForLog(param, out sErr))== false) {
                sCTRLEA.Error = sErr;
                sCTRLEA.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetSystemSetting", sErr.errID), sErr.err), false);
            }
            else {
                sCTRLEA.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetSystemSetting"), true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, sCTRLEA);
        }
    }
}
