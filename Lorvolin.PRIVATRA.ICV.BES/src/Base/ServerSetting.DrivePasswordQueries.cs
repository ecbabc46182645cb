/*
 * Builds the stored-procedure calls that ServerSetting runs for schedule settings, password policy
 * and network credentials, and drive add, change, search and delete, and holds the public
 * drive-delete and license-lookup entry points. Each query builder takes a GetQueryArgs by ref,
 * reads its request from e.Info, sets e.Transaction, and leaves one or more QueryParameter entries
 * in e.Query. Each entry names a procedure and carries a list of SQLParameter name and value
 * pairs. Several builders reject a missing request by setting e.ErrID to DBErrorID.InvalidParam
 * and throwing. DeleteDrive claims procExe.SyncFlag under a lock before any work, and calls
 * EndServer in finally once it holds the flag.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Server設定情報管理
    /// </summary>
    partial class ServerSetting : BaseManager,ISettingsManager
    {
        #region SQL定義
        /// <summary>
        /// スケジュール情報検索Query
        /// </summary>
        /// <param name="e">Query情報</param>
        protected void ScheduleSearch(ref GetQueryArgs e)
        {
            // Builds a single read call with no transaction: the procedure gets only the system ID
            // and the processing user. The user comes from the ProcessUserID property here, while
            // the other builders read the procUserID field.
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> param = null;
            // One SQLParameter variable is refilled for every parameter: its param and value are
            // set just before the Add that records them, so each pair of assignments must stay
            // next to its Add.
            SQLParameter tempParam = new SQLParameter();

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "gsp_SettingScheduleSearch";
            param = new List<SQLParameter>();
            tempParam.param = "@SystemID";
            tempParam.value = BesEnviroment.SystemID;
            param.Add(tempParam);
            tempParam.param = "@ProcUserID";
            tempParam.value = this.ProcessUserID;
            param.Add(tempParam);
            query.Parameter = param;
            querys.Add(query);
            // e.Query is replaced, not appended to, so whatever the caller had put there is
            // dropped.
            e.Query = querys;
        }
        /// <summary>
        /// スケジュール情報設定Query
        /// </summary>
        /// <param name="e">Query情報</param>
        protected void ScheduleAdd(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> param = null;
            SQLParameter tempParam = new SQLParameter();
            ScheduleSetting info = null;
            // The request is either a ServerSettingAll, of which only the schedule part is used,
            // or a ScheduleSetting itself. The test compares exact runtime types, so a subclass of
            // ServerSettingAll goes to the else branch and is cast to ScheduleSetting. e.Info must
            // not be null, since GetType is called on it.
            if (e.Info.GetType() == new ServerSettingAll().GetType())
            {
                info = ((ServerSettingAll)e.Info).schedule;
            }
            else
            {
                info = (ScheduleSetting)e.Info;
            }
            // A ServerSettingAll without a schedule part is rejected. The reason is stored only in
            // e.ErrID; the exception thrown carries no message of its own.
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = true;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "gsp_SettingScheduleAdd";
            param = new List<SQLParameter>();
            tempParam.param = "@SystemID";
            tempParam.value = BesEnviroment.SystemID;
            param.Add(tempParam);
            // Each schedule item is sent only when set, and always as a pair: its value and the
            // name of the matching ParamName member. For example, a set delSchedule adds
            // @delSchedule and @delScheduleName with the value "ScheduleDelScheduleName". Items
            // left null are left out of the call rather than sent as null.
            if (info.delSchedule != null)
            {
                tempParam.param = "@delSchedule";
                tempParam.value = info.delSchedule;
                param.Add(tempParam);
                tempParam.param = "@delScheduleName";
                tempParam.value = Enum.GetName(typeof(ParamName), ParamName.ScheduleDelScheduleName);
                param.Add(tempParam);
            }
            if (info.alertUploading != null)
            {
                tempParam.param = "@AlertUpload";
                tempParam.value = info.alertUploading;
                param.Add(tempParam);
                tempParam.param = "@AlertUploadName";
                tempParam.value = Enum.GetName(typeof(ParamName), ParamName.ScheduleAlertUploadingName);
                param.Add(tempParam);
            }
            if (info.caseFileRetension != null)
            {
                tempParam.param = "@CaseFileRetention";
                tempParam.value = info.caseFileRetension;
                param.Add(tempParam);
                tempParam.param = "@CaseFileRetentionName";
                tempParam.value = Enum.GetName(typeof(ParamName), ParamName.ScheduleCaseFileRetentionName);
                param.Add(tempParam);
            }
            if (info.sendToGroup != null)
            {
                tempParam.param = "@SendtoGroup";
                tempParam.value = info.sendToGroup;
                param.Add(tempParam);
                tempParam.param = "@SendtoGroupName";
                // The name sent for this item is the ParamName member ScheduleSendtoGroup itself,
                // as written.
                tempParam.value = Enum.GetName(typeof(ParamName), ParamName.ScheduleSendtoGroup);
                param.Add(tempParam);
            }
            if (info.workTime != null)
            {
                tempParam.param = "@WorkTime";
                tempParam.value = info.workTime;
                param.Add(tempParam);
                tempParam.param = "@WorkTimeName";
                tempParam.value = Enum.GetName(typeof(ParamName), ParamName.ScheduleWorkTimeName);
                param.Add(tempParam);
            }
            // @ProcUserID is added after all optional pairs, so it is present even when no
            // schedule item is set. The call then carries only the system ID and the user.
            tempParam.param = "@ProcUserID";
            tempParam.value = this.procUserID;
            param.Add(tempParam);
            query.Parameter = param;
            querys.Add(query);
            e.Query = querys;
        }
        /// <summary>
        /// 認証情報取得Query
        /// </summary>
        /// <param name="e">Query情報</param>
        protected void GetGetPasswordQuery(ref GetQueryArgs e)
        {
            // Reads the password policy in one call with no transaction, passing only system ID
            // and processing user. e.Info is never read, so no request object is needed.
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> param = null;
            SQLParameter tempParam = new SQLParameter();
            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "gsp_PasswordPolicyGet";
            param = new List<SQLParameter>();
            tempParam.param = "@SystemID";
            tempParam.value = BesEnviroment.SystemID;
            param.Add(tempParam);
            tempParam.param = "@ProcUserID";
            tempParam.value = procUserID;
            param.Add(tempParam);
            query.Parameter = param;
            querys.Add(query);
            e.Query = querys;
        }
        /// <summary>
        /// ドライブ設定変更クエリ
        /// </summary>
        /// <param name="e">Query情報</param>
        protected void ChangeDriveQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> sqlParams = null;
            // The direct cast means e.Info must be a DriveChangeInfo or null. A null e.Info gives
            // a null param and is rejected below as InvalidParam; any other type throws
            // InvalidCastException at this cast.
            DriveChangeInfo param = (DriveChangeInfo)e.Info;
            SQLParameter tempParam = new SQLParameter();
            if (param == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            // Transaction stays false: the whole change is a single procedure call.
            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_DriveChange";
            sqlParams = new List<SQLParameter>();
            tempParam.param = "@SystemID";
            tempParam.value = BesEnviroment.SystemID;
            sqlParams.Add(tempParam);
            // @SystemID and @DriveID are always sent. When optInfo is null, the call carries only
            // these two and @ProcUserID.
            tempParam.param = "@DriveID";
            tempParam.value = param.reqDriveID;
            sqlParams.Add(tempParam);
            if (param.optInfo != null)
            {
                tempParam.param = "@ServerID";
                tempParam.value = param.optInfo.serverID;
                sqlParams.Add(tempParam);
                tempParam.param = "@Drive";
                // All trailing backslashes are dropped from the drive, so "D:\" becomes "D:". A
                // null drive stays null instead of becoming a string.
                tempParam.value = (param.optInfo.drive == null ? null : param.optInfo.drive.TrimEnd(new char[] { '\\' }));
                sqlParams.Add(tempParam);
                tempParam.param = "@Path";
                // The path loses every leading and trailing backslash, so "\share\folder\" becomes
                // "share\folder". Backslashes inside the path are kept.
                tempParam.value = (param.optInfo.path == null ? null : param.optInfo.path.Trim(new char[] { '\\' }));
                sqlParams.Add(tempParam);
                tempParam.param = "@Account";
                tempParam.value = param.optInfo.account;
                sqlParams.Add(tempParam);
                tempParam.param = "@Password";
                tempParam.value = param.optInfo.password;
                sqlParams.Add(tempParam);
                tempParam.param = "@Space";
                tempParam.value = param.optInfo.space;
                sqlParams.Add(tempParam);
                // Attribute, status, parent drive and priority are optional: each is added only
                // when it holds a value, so an unset one is absent from the call instead of being
                // sent as null. The null check is also what keeps the integer conversion from
                // running on an unset value. Attribute is narrowed to short; the other three are
                // sent as int.
                if (param.optInfo.attribute != null)
                {
                    tempParam.param = "@Attr";
                    tempParam.value = (short)((int)param.optInfo.attribute);
                    sqlParams.Add(tempParam);
                }
                if (param.optInfo.status != null)
                {
                    tempParam.param = "@Status";
                    tempParam.value = (int)((int)param.optInfo.status);
                    sqlParams.Add(tempParam);
                }
                if (param.optInfo.ParentDriveId != null)
                {
                    tempParam.param = "@ParentDriveID";
                    tempParam.value = (int)((int)param.optInfo.ParentDriveId);
                    sqlParams.Add(tempParam);
                }
                if (param.optInfo.Priority != null)
                {
                    tempParam.param = "@Priority";
                    tempParam.value = (int)((int)param.optInfo.Priority);
                    sqlParams.Add(tempParam);
                }
                //Hierarchical migration
                tempParam.param = "@ChangeHierarchicalInfo";
                // From here on every field is sent whenever optInfo exists, null or not, unlike
                // the four optional ones above.
                tempParam.value = param.optInfo.ChangeHierarchicalInfo;
                sqlParams.Add(tempParam);
                tempParam.param = "@ChangeSubDrive";
                // @ChangeSubDrive is always true whenever optInfo is present.
                tempParam.value = true;
                sqlParams.Add(tempParam);
                tempParam.param = "@Protocol";
                tempParam.value = param.optInfo.Protocol;
                sqlParams.Add(tempParam);
                tempParam.param = "@ServerAddress";
                tempParam.value = param.optInfo.Serveraddress;
                sqlParams.Add(tempParam);
                tempParam.param = "@Email";
                tempParam.value = param.optInfo.Email;
                sqlParams.Add(tempParam);
                tempParam.param = "@ReadTimeout";
                tempParam.value = param.optInfo.ReadTimeout;
                sqlParams.Add(tempParam);
                tempParam.param = "@ReadRetry";
                tempParam.value = param.optInfo.ReadRetry;
                sqlParams.Add(tempParam);
                tempParam.param = "@WriteTimeout";
                tempParam.value = param.optInfo.WriteTimeout;
                sqlParams.Add(tempParam);
                tempParam.param = "@WriteRetry";
                tempParam.value = param.optInfo.WriteRetry;
                sqlParams.Add(tempParam);
                tempParam.param = "@FreeLimitTeraByte";
                tempParam.value = param.optInfo.FreeLimitTeraByte;
                sqlParams.Add(tempParam);
                tempParam.param = "@FreeLimitPercentage";
                tempParam.value = param.optInfo.FreeLimitPercentage;
                sqlParams.Add(tempParam);
                tempParam.param = "@FreeLimitType";
                // FreeLimitType and DeletionMethod become a nullable int: a set value goes out as
                // its numeric code, and an unset one goes out as null.
                tempParam.value = (param.optInfo.FreeLimitType == null ? null : (int?)param.optInfo.FreeLimitType);
                sqlParams.Add(tempParam);
                tempParam.param = "@DeletionMethod";
                tempParam.value = (param.optInfo.DeletionMethod == null ? null : (int?)param.optInfo.DeletionMethod);
                sqlParams.Add(tempParam);
                tempParam.param = "@Name";
                tempParam.value = param.optInfo.Name;
                sqlParams.Add(tempParam);
                tempParam.param = "@Unlimited";
                tempParam.value = param.optInfo.Unlimited;
                sqlParams.Add(tempParam);
                tempParam.param = "@Retention";
                tempParam.value = param.optInfo.Retention;
                sqlParams.Add(tempParam);
                tempParam.param = "@NextDrive";
                tempParam.value = param.optInfo.NextDrive;
                sqlParams.Add(tempParam);
            }
            // @ProcUserID sits outside the optInfo block, so every call ends with it.
            tempParam.param = "@ProcUserID";
            tempParam.value = procUserID;
            sqlParams.Add(tempParam);
            query.Parameter = sqlParams;
            querys.Add(query);
            e.Query = querys;
        }
        /// <summary>
        /// ドライブ情報追加クエリ
        /// </summary>
        /// <param name="e">Query情報</param>
        protected void AddDriveQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> sqlParams = null;
            // As in ChangeDriveQuery, a null e.Info ends as InvalidParam, while a request of
            // another type throws at the cast.
            DriveSet param = (DriveSet)e.Info;
            SQLParameter tempParam = new SQLParameter();
            if (param == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_DriveAdd";
            sqlParams = new List<SQLParameter>();
            tempParam.param = "@SystemID";
            tempParam.value = BesEnviroment.SystemID;
            sqlParams.Add(tempParam);
            // The drives to remove and the drives to add are each turned into a value by
            // CreateDelDriveXML and CreateAddDriveXML. Both go into the same gsp_DriveAdd call, so
            // one call carries both lists.
            tempParam.param = "@DelDrive";
            tempParam.value = this.CreateDelDriveXML(param.delDrives);
            sqlParams.Add(tempParam);
            tempParam.param = "@AddDrive";
            tempParam.value = this.CreateAddDriveXML(param.drives);
            sqlParams.Add(tempParam);
            tempParam.param = "@RegMaxSubDrive";
            // @RegMaxSubDrive is copied from the request as is; @CheckAddDrive is always true.
            tempParam.value = param.RegMaxSubDrive;
            sqlParams.Add(tempParam);
            tempParam.param = "@CheckAddDrive";
            tempParam.value = true;
            sqlParams.Add(tempParam);
            tempParam.param = "@ProcUserID";
            tempParam.value = procUserID;
            sqlParams.Add(tempParam);
            query.Parameter = sqlParams;
            querys.Add(query);
            e.Query = querys;
        }
        /// <summary>
        /// ドライブ情報検索クエリ
        /// </summary>
        /// <param name="e">Query情報</param>
        protected void SearchDriveQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> sqlParams = null;
            // Same cast and null rule as the other drive builders: null is rejected as
            // InvalidParam, and a wrong type throws here.
            DriveSearchParam param = (DriveSearchParam)e.Info;
            SQLParameter tempParam = new SQLParameter();
            if (param == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_DriveSearch";
            sqlParams = new List<SQLParameter>();
            tempParam.param = "@SystemID";
            // The system ID here comes from BesUtil.IsNullEmpty applied to the request's sysID,
            // with the environment SystemID and 0 as its other arguments. The other builders
            // always use the environment value directly.
            tempParam.value = BesUtil.IsNullEmpty(param.sysID, BesEnviroment.SystemID, 0);
            sqlParams.Add(tempParam);
            tempParam.param = "@DriveID";
            tempParam.value = param.driveID;
            sqlParams.Add(tempParam);
            tempParam.param = "@ServerID";
            tempParam.value = param.serverID;
            sqlParams.Add(tempParam);
            tempParam.param = "@Drive";
            tempParam.value = param.drive;
            sqlParams.Add(tempParam);
            tempParam.param = "@Path";
            tempParam.value = param.path;
            sqlParams.Add(tempParam);
            tempParam.param = "@Account";
            tempParam.value = param.account;
            sqlParams.Add(tempParam);
            // @Collate is always sent, narrowed to short. Attribute and status below are added
            // only when they hold a value.
            tempParam.param = "@Collate";
            tempParam.value = (short)param.collate;
            sqlParams.Add(tempParam);
            if (param.attribute != null)
            {
                tempParam.param = "@Attr";
                tempParam.value = (short)param.attribute;
                sqlParams.Add(tempParam);
            }
            if (param.status != null)
            {
                tempParam.param = "@Status";
                tempParam.value = (int)param.status;
                sqlParams.Add(tempParam);
            }
            tempParam.param = "@ProcUserID";
            tempParam.value = procUserID;
            sqlParams.Add(tempParam);
            // @CountExec comes after @ProcUserID in this list, with its value taken from the
            // request's ContentCountExec.
            tempParam.param = "@CountExec";
            tempParam.value = param.ContentCountExec;
            sqlParams.Add(tempParam);
            query.Parameter = sqlParams;
            querys.Add(query);
            e.Query = querys;
        }
        /// <summary>
        /// Builds the delete call from the system ID and the processing user alone. e.Info is not
        /// read and no drive is named, so what gsp_DriveDelete removes is decided by the procedure
        /// from those two values.
        /// </summary>
        protected void DeleteDriveQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> sqlParams = null;
            SQLParameter tempParam = new SQLParameter();
            e.Transaction = false;
            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_DriveDelete";
            sqlParams = new List<SQLParameter>();
            tempParam.param = "@SystemID";
            tempParam.value = BesEnviroment.SystemID;
            sqlParams.Add(tempParam);
            tempParam.param = "@ProcUserID";
            tempParam.value = procUserID;
            sqlParams.Add(tempParam);
            query.Parameter = sqlParams;
            querys.Add(query);
            e.Query = querys;
        }
        /// <summary>
        /// Runs the ProcID.SettingDriveDelete process through the DeleteDrive overload that takes a
        /// ProcInfo, and turns any failure into an error ID plus DBErrorInfo. It returns
        /// ErrorSuccess only when that overload reports success and nothing throws.
        /// </summary>
        public BesErrorID DeleteDrive(out DBErrorInfo err)
        {
            // err is assigned first, so the out parameter has a value even on the early busy
            // return.
            err = new DBErrorInfo();
            ThrowDisposeExcept();
            // Checking and setting SyncFlag inside one lock on procExe makes the test and the set
            // a single step. Of two concurrent callers, only one sees false and goes on; the other
            // logs Busy and returns ErrorGenericBusy.
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    // ビジー
                    Local.BesOutputLog.OutputError("Busy");
                    // This return is outside the try block, so EndServer in finally does not run
                    // for a call that never claimed the flag.
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            BesErrorID resultErrID = BesErrorID.ErrorSuccess;

            // 共通情報
            ProcInfo comInfo = new ProcInfo(0);

            try
            {
                // ProcInit runs inside try, so an exception from it is reported as
                // ErrorSettingDriveDel and EndServer still runs.
                this.ProcInit();

                // delete
                comInfo.proc = ProcID.SettingDriveDelete;
                // A non-success code from the overload is turned into an exception so that it
                // reaches the same handling in catch as any thrown error.
                resultErrID = this.DeleteDrive(ref comInfo);
                if (BesErrorUtl.IsSuccess(resultErrID) == false)
                {
                    throw new Exception("Drive delete error");
                }
            }
            catch (Exception exc)
            {
                // The reported error info is whatever comInfo.err holds. If it has no message
                // text, the exception's message is used, for example "Drive delete error" when the
                // overload failed without filling it.
                err = comInfo.err;
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = exc.Message;
                }
                // A failure code already returned by the overload is kept. Only when the exception
                // came while the code was still ErrorSuccess, as from ProcInit, is it replaced by
                // ErrorSettingDriveDel.
                if (BesErrorUtl.IsSuccess(resultErrID))
                {
                    resultErrID = BesErrorID.ErrorSettingDriveDel;
                }
            }
            finally
            {
                // Runs for every call that got past the busy check, whether it succeeded or
                // failed.
                this.EndServer();
            }

            return resultErrID;
        }
        /// <summary>
        /// 認証情報設定Query
        /// </summary>
        /// <param name="e">Query情報</param>
        protected void GetSetPasswordQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();
            List<SQLParameter> param = null;
            PasswordSetting info = null;
            SQLParameter tempParam = new SQLParameter();
            // Same exact-type test as in ScheduleAdd: a ServerSettingAll contributes only its
            // passwd part, and any other request is cast to PasswordSetting.
            if (e.Info.GetType() == new ServerSettingAll().GetType())
            {
                info = ((ServerSettingAll)e.Info).passwd;
            }
            else
            {
                info = (PasswordSetting)e.Info;
            }
            // Rejects the request when none of six core fields is set: effective days, maximum
            // length, minimum length, case mixing, the policy-valid flag and the numeric
            // requirement. The OS login, AD password, length and duration policy flags and the
            // network credentials are not part of this test, so a request that sets only those is
            // also rejected with InvalidParam.
            if (info == null || (info.effectiveDay == null
                && info.maxStrLeng == null && info.minStrLeng == null
                && info.mixStringSize == null && info.serverPassPolicyValid == null
                && info.withNumeric == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }
            // All settings below run as one transaction over several gsp_SystemSettingAdd calls,
            // one per set field. They are appended in the fixed order of the blocks below,
            // whichever fields are set. For example, setting only minStrLeng and effectiveDay
            // yields two queries, the one with ID 11011 followed by the one with ID 11014.
            e.Transaction = true;
            #region 最大文字数
            if (info.maxStrLeng != null)
            {
                // Each setting gets its own QueryParameter and a fresh parameter list, so no
                // parameter of one setting carries into the next.
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                // Every inline block here pairs a hard-coded @IParamID with a ParamName member's
                // name; the two must change together.
                tempParam.value = 11010;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassMaxStr.ToString();
                param.Add(tempParam);
                // Numeric settings are sent in @ValN, flag settings in @ValB, and the network
                // credentials further down in @ValS.
                tempParam.param = "@ValN";
                tempParam.value = info.maxStrLeng;
                param.Add(tempParam);
                // Every policy setting in this method passes 515 as @ErrorCode, while the
                // credential calls built by CreateSystemSettingAddParam pass 509.
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #endregion
            #region 最小文字数
            if (info.minStrLeng != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11011;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassMinStr.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValN";
                tempParam.value = info.minStrLeng;
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #endregion
            #region 英数文字必須
            if (info.withNumeric != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11012;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassWithNum.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValB";
                // withNumeric, mixStringSize, lengthPolicy and durationPolicy are passed as they
                // are. osLogin, saveADuserPassword and serverPassPolicyValid go through
                // BesUtil.BoolString first.
                tempParam.value = info.withNumeric;
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #endregion
            #region 大文字、小文字の混用が必要
            if (info.mixStringSize != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11013;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassMixStrSize.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValB";
                tempParam.value = info.mixStringSize;
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #endregion
            #region 有効期間日数
            if (info.effectiveDay != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11014;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassEffectiveDay.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValN";
                tempParam.value = info.effectiveDay;
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #endregion
            #region OSログインパスワード
            if (info.osLogin != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11016;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassOSLogin.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValB";
                tempParam.value = BesUtil.BoolString(info.osLogin);
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #endregion
            #region AD認証を利用する
            if (info.saveADuserPassword != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11019;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassSaveADuserPassValid.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValB";
                tempParam.value = BesUtil.BoolString(info.saveADuserPassword);
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                // Only the AD password setting adds @OnTransact, set to BesUtil.BoolString(true).
                tempParam.param = "@OnTransact";
                tempParam.value = BesUtil.BoolString(true);
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #endregion
            // 16点セットパスワード利用
            if (info.serverPassPolicyValid != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11015;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassPolicyValid.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValB";
                tempParam.value = BesUtil.BoolString(info.serverPassPolicyValid);
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            // 文字数6～16点セットパスワード利用
            if (info.lengthPolicy != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11017;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassLengthPolicyValid.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValB";
                tempParam.value = info.lengthPolicy;
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            // 有効期間6～16点セットパスワード利用
            if (info.durationPolicy != null)
            {
                query = new QueryParameter();
                query.Stored = true;
                query.ErrorCheck = true;
                query.Command = "gsp_SystemSettingAdd";
                param = new List<SQLParameter>();
                tempParam.param = "@SystemID";
                tempParam.value = BesEnviroment.SystemID;
                param.Add(tempParam);
                tempParam.param = "@IParamID";
                tempParam.value = 11018;
                param.Add(tempParam);
                tempParam.param = "@ParamName";
                tempParam.value = ParamName.ServerPassDurationPolicyValid.ToString();
                param.Add(tempParam);
                tempParam.param = "@ValB";
                tempParam.value = info.durationPolicy;
                param.Add(tempParam);
                tempParam.param = "@ErrorCode";
                tempParam.value = 515;
                param.Add(tempParam);
                tempParam.param = "@ProcUserID";
                tempParam.value = procUserID;
                param.Add(tempParam);
                query.Parameter = param;
                querys.Add(query);
            }
            #region ネットワーク設定

            #region VPU ID
            // Sixteen network credential strings follow: current, previous (Bef), FE and FE
            // previous values of the VPU and BWC IDs and passwords. Each is sent through
            // CreateSystemSettingAddParam only when non-null, so an empty string is still sent.
            if (info._vpuID != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUid, info._vpuID);
                querys.Add(query);
            }
            #endregion

            #region VPU PW
            if (info._vpuPW != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUpassword, info._vpuPW);
                querys.Add(query);
            }
            #endregion

            #region BWC ID
            if (info._bwcID != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCid, info._bwcID);
                querys.Add(query);
            }
            #endregion

            #region BWC PW
            if (info._bwcPW != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCpassword, info._bwcPW);
                querys.Add(query);
            }
            #endregion

            #region VPU ID BEFORE
            if (info._vpuID_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUidBef, info._vpuID_Bef);
                querys.Add(query);
            }
            #endregion

            #region VPU PW BEFORE
            if (info._vpuPW_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUpasswordBef, info._vpuPW_Bef);
                querys.Add(query);
            }
            #endregion

            #region BWC ID BEFORE
            if (info._bwcID_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCidBef, info._bwcID_Bef);
                querys.Add(query);
            }
            #endregion

            #region BWC PW BEFORE
            if (info._bwcPW_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCpasswordBef, info._bwcPW_Bef);
                querys.Add(query);
            }
            #endregion


            #region VPU ID FE
            if (info._vpuFeID != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUFEid, info._vpuFeID);
                querys.Add(query);
            }
            #endregion

            #region VPU PW FE
            if (info._vpuFePW != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUFEpassword, info._vpuFePW);
                querys.Add(query);
            }
            #endregion

            #region BWC ID FE
            if (info._bwcFeID != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCFEid, info._bwcFeID);
                querys.Add(query);
            }
            #endregion

            #region BWC PW FE
            if (info._bwcFePW != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCFEpassword, info._bwcFePW);
                querys.Add(query);
            } 
            #endregion

            #region VPU ID FE BEFORE
            if (info._vpuFeID_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUFEidBef, info._vpuFeID_Bef);
                querys.Add(query);
            }
            #endregion

            #region VPU PW FE BEFORE
            if (info._vpuFePW_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthVPUFEpasswordBef, info._vpuFePW_Bef);
                querys.Add(query);
            }
            #endregion

            #region BWC ID FE BEFORE
            if (info._bwcFeID_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCFEidBef, info._bwcFeID_Bef);
                querys.Add(query);
            }
            #endregion

            #region BWC PW FE BEFORE
            if (info._bwcFePW_Bef != null)
            {
                query = this.CreateSystemSettingAddParam(ParamName.NetworkConnectAuthBWCFEpasswordBef, info._bwcFePW_Bef);
                querys.Add(query);
            } 
            #endregion

            #endregion
            // e.Query is assigned only at the end, after every optional query has been appended.
            e.Query = querys;
        }
        private QueryParameter CreateSystemSettingAddParam(ParamName aParamName,string aValS)
        {
            #region ネットワーク認証情報

            QueryParameter query = new QueryParameter()
                                       {
                                           Stored = true,
                                           ErrorCheck = true,
                                           Command = "gsp_SystemSettingAdd"
                                       };
                      
            var param = new List<SQLParameter>();
            var tempParam = new SQLParameter();

            tempParam.param = "@SystemID";
            tempParam.value = BesEnviroment.SystemID;
            param.Add(tempParam);

            tempParam.param = "@IParamID";
            tempParam.value = (int)aParamName;
            param.Add(tempParam);

            tempParam.param = "@ParamName";
            tempParam.value = aParamName.ToString();
            param.Add(tempParam);

            tempParam.param = "@ValS";
            tempParam.value = aValS;
            param.Add(tempParam);

            tempParam.param = "@ErrorCode";
            tempParam.value = 509;
            param.Add(tempParam);

            tempParam.param = "@ProcUserID";
            tempParam.value = procUserID;
            param.Add(tempParam);

            query.Parameter = param;

            return query;
            #endregion
        }
        #endregion

        /// <summary>
        /// ライセンス情報取得
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID GetLicenseInfo(LicenseSearchParam param, out LicenseSearchResult result, out DBErrorInfo err)
        {
            // result starts as an empty LicenseSearchResult, so the out parameter is set even when
            // the search fails.
            result = new LicenseSearchResult();
            BaseManager.ProcInfo comInfo = new BaseManager.ProcInfo(0);
            // The search parameters travel in comInfo.obj to CommonPublicAction, which runs
            // ProcID.SettingLicenseSearch and is handed the text "Search License error" along with
            // err.
            comInfo.obj = param;
            BesErrorID resultErrID = CommonPublicAction(ProcID.SettingLicenseSearch, "Search License error", ref comInfo, out err);
            // Only an exact ErrorSuccess copies the data back. The as cast leaves result null if
            // retData is not a LicenseSearchResult.
            if (resultErrID == BesErrorID.ErrorSuccess)
            {
                result = comInfo.retData as LicenseSearchResult;
            }
            return resultErrID;
        }
        /// <summary>
        /// ライセンス情報を検索する
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID SearchLicense(ref BaseManager.ProcInfo info)
        {
            BesErrorID resultErrID = BesErrorID.ErrorSuccess;
            // When IsDBUse is true, the license data is taken from
            // BESLicenseInfoManager.Instance.LicenseInfo through COMMON.Utility.CloneObject, and
            // no SQL runs. When it is false, the query for info runs through ExecuteSQL.
            if (this.IsDBUse)
            {
                try
                {
                    LicenseSearchResult result = new LicenseSearchResult();
                    result.licenseInfo = COMMON.Utility.CloneObject(License.BESLicenseInfoManager.Instance.LicenseInfo);
                    info.retData = result;
                }
                catch
                {
                    // Any exception while reading or cloning the license info is returned as
                    // ErrorSettingOtherSearch with no log entry, and the exception itself is
                    // discarded.
                    return BesErrorID.ErrorSettingOtherSearch;
                }
            }
            else
            {
                resultErrID = ExecuteSQL(ref info);
                if (BesErrorUtl.IsSuccess(resultErrID) == false)
                {
                    // A failing ExecuteSQL is logged, and its error code is still returned
                    // unchanged.
                    Local.BesOutputLog.OutputError("Search license error");
                }
            }
            return resultErrID;
        }
    }
}
