/*
 * Partial ContentsManager code that builds stored-procedure requests, runs two synchronous
 * lookups, reshapes joined evidence-rule rows and writes upload event logs. Each *Query method
 * checks e.Info, then fills e with a single QueryParameter that names a stored procedure and its
 * SQLParameter list. GetContentsForLinkCaseFile and GetBESVersion share one pattern: check
 * disposal, claim procExe.SyncFlag under a lock, call ProcInit, put the procedure ID on a
 * ProcInfo, run ExecuteSQL, read info.retData, and call EndServer in finally. GetEvidenceInfo
 * folds flat rows into nested rule, drive, user and group objects. The output*Log helpers build
 * text from resource-keyed formats and swallow their own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// コンテンツマネージャ
    /// </summary>
    internal partial class ContentsManager : BaseManager, IContentsManager
    {
        /// <summary>
        /// Builds the gsp_ContentsKeySearch call from a ContentsKeySearchParam. It sends the file
        /// key, the calling user (procUserID) and the search option as an int.
        /// </summary>
        protected void SearchContentsKeyQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();

            List<SQLParameter> param = null;

            // A direct cast, so an Info of another type throws InvalidCastException here. Only a
            // null Info reaches the check below, which reports it through e.ErrID.
            ContentsKeySearchParam info = (ContentsKeySearchParam)e.Info;

            if (info == null)
            {
                // 引数エラー
                e.ErrID = DBErrorID.InvalidParam;
                // The exception carries no message; the caller learns the reason from e.ErrID,
                // which is set just before the throw.
                throw new Exception();
            }

            // Flags this single read request as running without a transaction, like every builder
            // here.
            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "gsp_ContentsKeySearch";

            param = new List<SQLParameter>();
            {
                // p is a value-type local reused for every entry. Each Add stores a copy, so
                // reassigning param and value afterwards leaves entries already in the list
                // unchanged.
                SQLParameter p;
                p.param = "@FileKey";
                p.value = info.key;
                param.Add(p);
                p.param = "@ProcUserID";
                p.value = procUserID;
                param.Add(p);
                p.param = "@SearchOption";
                // The enum goes in as its integer value, because the procedure receives a number
                // rather than the enum type.
                p.value = (int)info.searchOption;
                param.Add(p);
            }

            query.Parameter = param;

            querys.Add(query);

            e.Query = querys;
        }

        protected void GetRetentinQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ContentsGetRetention info = (ContentsGetRetention)e.Info;

            if (info == null)
            {
                // 引数エラー
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ContentsGetRetention";

            param = new List<SQLParameter>();
            {
                SQLParameter p;
                p.param = "@SystemID";
                // info.sysID goes through BesUtil.IsNull with BesEnviroment.SystemID as the second
                // argument. SearchContentsForLinkCaseFileQuery instead passes its sysID unchanged.
                p.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID);
                param.Add(p);
                p.param = "@StartID";
                // The same entityID is sent as both @StartID and @EndID. This asks for a range
                // that holds one entity, for example 42 to 42.
                p.value = info.entityID;
                param.Add(p);
                p.param = "@EndID";
                p.value = info.entityID;
                param.Add(p);
                p.param = "@ProcUserID";
                p.value = procUserID;
                param.Add(p);
                // For this output parameter, value holds the SQL type Int rather than data, and
                // output is set to true. It is added last, after all the input parameters.
                p.param = "@Retention";
                p.value = SqlDbType.Int;
                p.output = true;
                param.Add(p);
            }

            query.Parameter = param;

            querys.Add(query);

            e.Query = querys;
        }

        protected void GetContentsRetentinRemnantQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ContentsGetRetention info = (ContentsGetRetention)e.Info;

            if (info == null)
            {
                // 引数エラー
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "gsp_GetContentsRetentionRemnant";

            param = new List<SQLParameter>();
            {
                SQLParameter p;
                p.param = "@SystemID";
                p.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID);
                param.Add(p);
                p.param = "@EContentsID";
                p.value = info.entityID;
                param.Add(p);
            }

            query.Parameter = param;

            querys.Add(query);

            e.Query = querys;
        }

        /// <summary>
        /// Builds dbo.gsp_ContentsUnnecessarySearch from a ContentsUnnecessary request. It sends
        /// the system ID, the entity, a video-inbox flag and the calling user.
        /// </summary>
        protected void GetUnnecessaryQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ContentsUnnecessary info = (ContentsUnnecessary)e.Info;

            if (info == null)
            {
                // 引数エラー
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ContentsUnnecessarySearch";

            param = new List<SQLParameter>();
            {

                SQLParameter p;
                p.param = "@SystemID";
                p.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID);
                param.Add(p);
                p.param = "@EContentsID";
                p.value = info.entityID;
                param.Add(p);
                p.param = "@IsVideoInbox";
                // The bool is sent as 1 or 0, so the procedure receives an integer flag.
                p.value = info.isVideoInbox ? 1 : 0;
                param.Add(p);
                p.param = "@ProcUserID";
                p.value = procUserID;
                param.Add(p);
            }

            query.Parameter = param;

            querys.Add(query);

            e.Query = querys;
        }

        private void ContentsCanMoveCheckQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();

            List<SQLParameter> param = null;

            ContentsCanMoveCheck info = (ContentsCanMoveCheck)e.Info;

            if (info == null)
            {
                // 引数エラー
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_ContentsCanMoveCheck";

            param = new List<SQLParameter>();
            {

                SQLParameter p;
                p.param = "@SystemID";
                p.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID);
                param.Add(p);
                p.param = "@EContentsID";
                p.value = info.entityID;
                param.Add(p);
                p.param = "@Result";
                // As with @Retention, value holds the output's SQL type, and this parameter is the
                // final entry in the list.
                p.value = SqlDbType.Bit;
                p.output = true;
                param.Add(p);
            }

            query.Parameter = param;

            querys.Add(query);

            e.Query = querys;
        }

        /// <summary>
        /// Public entry point that lists the contents linked to a case file. On success it returns
        /// ErrorSuccess and fills result; on failure result stays the empty CaseFileLinkContents
        /// created below.
        /// </summary>
        public BesErrorID GetContentsForLinkCaseFile(GetCaseFileLinkContentsParam param, out CaseFileLinkContents result, out DBErrorInfo err)
        {
            // Runs before anything else, so a disposed manager fails before the busy flag is
            // touched.
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            result = new CaseFileLinkContents();

            // The flag is tested and set inside one lock, so only one caller can claim procExe. A
            // second caller gets ErrorGenericBusy at once instead of waiting.
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // This check runs after the flag is claimed but before the try, so EndServer never
            // runs on this path. The flag has to be cleared by hand here.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID berr = BesErrorID.ErrorSuccess;
            // The ProcInfo is created outside the try so the catch block can still copy info.err.
            ProcInfo info = new ProcInfo(0);

            try
            {
                ProcInit();

                // The procedure ID and the request object (info.obj) are what ExecuteSQL receives
                // through info.
                info.proc = ProcID.ContentsForLinkCaseFile;

                info.obj = param;

                berr = SearchContentsForLinkCaseFile(ref info);

                // Turns a failed search into an exception so the catch path below handles it. berr
                // already holds the real error code at this point.
                if (!BesErrorUtl.IsSuccess(berr))
                {
                    throw new Exception("Search Error");
                }

                // Reads back the object that SearchContentsForLinkCaseFile stored in info.retData.
                result = (CaseFileLinkContents)info.retData;

            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                // berr is still success only when the exception came from ProcInit, the search
                // itself or the cast, not from a failed search code. Such cases are reported as
                // ErrorLogAdd; a search failure such as ErrorDBRequest is returned unchanged.
                if (BesErrorUtl.IsSuccess(berr))
                {
                    berr = BesErrorID.ErrorLogAdd;
                }
            }
            finally
            {
                EndServer();
            }

            return berr;
        }

        /// <summary>
        /// Runs the prepared request through ExecuteSQL and converts each returned row into a
        /// CaseFileLinkContentsInfo. The list is stored in info.retData.
        /// </summary>
        protected BesErrorID SearchContentsForLinkCaseFile(ref ProcInfo info)
        {
            // Clears any earlier message so info.err reflects only this execution.
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            err = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(err))
            {
                BesOutputLog.OutputError("Search error");
                return err;
            }

            CaseFileLinkContents data = new CaseFileLinkContents();
            data.info = null;
            // When IsDBUse is false, no list is built and info.retData is left as it was, yet the
            // method still returns ErrorSuccess.
            if (IsDBUse)
            {
                // With the database in use, a null row list counts as a failed request rather than
                // an empty result.
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }
                data.info = new List<CaseFileLinkContents.CaseFileLinkContentsInfo>();
                for (int i = 0; i < info.data.Count; i++)
                {
                    CaseFileLinkContents.CaseFileLinkContentsInfo elem = new CaseFileLinkContents.CaseFileLinkContentsInfo();

                    // Each column is converted with the bit width of its target: 32 for IDs and
                    // retention, 1 for flags cast to bool, and 16 for the DriveAttribute enum.
                    elem.eContentsID = (int)BesUtil.ConvertInt(info.data[i].data["EContentsID"], 32);
                    elem.updateDate = BesUtil.ParseDateTimeNoNull(info.data[i].data["UpdateDate"]);
                    elem.unlimited = (bool)BesUtil.ConvertInt(info.data[i].data["Unlimited"], 1);
                    elem.retention = (int)BesUtil.ConvertInt(info.data[i].data["Retention"], 32);
                    elem.nextDriveAttr = (DriveAttribute)BesUtil.ConvertInt(info.data[i].data["NextDriveAttr"], 16);
                    elem.currentDriveId = (int)BesUtil.ConvertInt(info.data[i].data["DriveID"], 32);

                    data.info.Add(elem);
                }

                info.retData = data;

            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Builds dbo.gsp_GetCaseFileLinkContents from the case file request. Its result rows are
        /// read by SearchContentsForLinkCaseFile, and it sends sysID with no fallback value.
        /// </summary>
        protected void SearchContentsForLinkCaseFileQuery(ref GetQueryArgs e)
        {
            QueryParameter query = new QueryParameter();
            List<QueryParameter> querys = new List<QueryParameter>();

            List<SQLParameter> param = null;

            GetCaseFileLinkContentsParam info = (GetCaseFileLinkContentsParam)e.Info;

            if (info == null)
            {
                // 引数エラー
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;
            query.Command = "dbo.gsp_GetCaseFileLinkContents";

            param = new List<SQLParameter>();
            {
                SQLParameter p;
                p.param = "@SystemID";
                p.value = info.sysID;
                param.Add(p);
                p.param = "@CaseFileID";
                p.value = info.caseFileID;
                param.Add(p);
            }

            query.Parameter = param;

            querys.Add(query);

            e.Query = querys;
        }

        /// <summary>
        /// Calls Disposing only on an explicit dispose (disposing is true). It returns true either
        /// way.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            return true;
        }

        /// <summary>
        /// Folds joined rows into EvidenceRuleDetailInfo objects. Every row repeats its rule's
        /// columns alongside at most one drive, one user permission and one group permission, so
        /// the same rule shows up across many rows.
        /// </summary>
        protected void GetEvidenceInfo(ref List<SQLReadData> list, out EvidenceRuleSearchResult result)
        {
            // result is created before the null check, so a null list gives an empty result rather
            // than null.
            result = new EvidenceRuleSearchResult();

            if (list == null)
            {
                return;
            }

            EvidenceRuleDetailInfo elem;
            // A single Hashtable indexes four kinds of objects by string key. A rule key such as
            // "1-20" is built from SystemID 1 and EvidenceID 20. Children extend it: "1-20D3" for
            // drive 3, "1-20U7" for user 7 and "1-20G5" for group 5.
            Hashtable indexTable = new Hashtable();
            for (int i = 0; i < list.Count; i++)
            {
                string key = BesUtil.ConvertStringNoNull(list[i].data["SystemID"]) + "-" + BesUtil.ConvertStringNoNull(list[i].data["EvidenceID"]);
                // Only the first row of each rule fills the rule's fields; later rows reuse the
                // stored object and add only children.
                if (!indexTable.ContainsKey(key))
                {
                    elem = new EvidenceRuleDetailInfo();
                    elem.sysID = (short)BesUtil.ConvertInt(list[i].data["SystemID"], 16);
                    elem.evidenceID = (int)BesUtil.ConvertInt(list[i].data["EvidenceID"], 32);
                    elem.bookmark = BesUtil.ConvertString(list[i].data["Bookmark"]);
                    elem.name = BesUtil.ConvertString(list[i].data["Name"]);
                    elem.classify = BesUtil.ConvertString(list[i].data["Classify"]);
                    elem.field1 = BesUtil.ConvertString(list[i].data["Field1"]);
                    elem.field2 = BesUtil.ConvertString(list[i].data["Field2"]);
                    elem.field3 = BesUtil.ConvertString(list[i].data["Field3"]);
                    elem.field4 = BesUtil.ConvertString(list[i].data["Field4"]);
                    elem.field5 = BesUtil.ConvertString(list[i].data["Field5"]);
                    elem.officer1 = BesUtil.ConvertString(list[i].data["Officer1"]);
                    elem.officer2 = BesUtil.ConvertString(list[i].data["Officer2"]);
                    elem.shift = BesUtil.ConvertString(list[i].data["Shift"]);
                    elem.priority = (int)BesUtil.ConvertInt(list[i].data["Priority"], 32);
                    elem.retention = (int)BesUtil.ConvertInt(list[i].data["Retention"], 32);
                    elem.invalid = (bool)BesUtil.ConvertInt(list[i].data["InvalidFlag"], 1);
                    elem.insertDate = BesUtil.ParseDateTimeNoNull(list[i].data["InsertDate"]);
                    elem.impossibleDel = (bool)BesUtil.ConvertInt(list[i].data["ImpossibleDel"], 1);
                    elem.permissionDisabled = (bool)BesUtil.ConvertInt(list[i].data["PermissionDisabled"], 1);
                    elem.driveDisabled = (bool)BesUtil.ConvertInt(list[i].data["DriveDisabled"], 1);
                    // ContentsKind is nullable, so a null column leaves contentskind at its
                    // default.
                    if (list[i].data["ContentsKind"] != null)
                    {
                        elem.contentskind = (int?)BesUtil.ConvertInt(list[i].data["ContentsKind"], 32);
                    }
                    // The permission lists are created here so that later rows for this rule can
                    // append user and group entries.
                    elem.permission.userPermission = new List<EvidenceRulePermission.EvidenceRulePermissionUser>();
                    elem.permission.groupPermission = new List<EvidenceRulePermission.EvidenceRulePermissionGroup>();

                    // The rule is both indexed for reuse and added to result.info, so result keeps
                    // the rules in the order they first appear.
                    indexTable.Add(key, elem);

                    result.info.Add(elem);
                }
                else
                {
                    elem = (EvidenceRuleDetailInfo)indexTable[key];
                }

                // The drive, user and group columns are checked with Contains and for null. Rules
                // with no joined child, or queries without these columns, still parse.
                if (list[i].data.Contains("DriveID") && list[i].data["DriveID"] != null)
                {
                    int driveID;
                    driveID = (int)BesUtil.ConvertInt(list[i].data["DriveID"], 32);
                    string drivekey;
                    drivekey = key + "D" + driveID.ToString();
                    // A drive already seen for this rule is skipped whole. Its path, name and
                    // retention values come from the first row that carried it.
                    if (!indexTable.ContainsKey(drivekey))
                    {
                        EvidenceRuleDetailInfo.EvidenceRuleDrive drive = new EvidenceRuleDetailInfo.EvidenceRuleDrive();
                        drive.driveID = driveID;
                        drive.path = BesUtil.ConvertString(list[i].data["Path"]);
                        drive.name = BesUtil.ConvertString(list[i].data["DriveName"]);
                        drive.unlimited = (bool)BesUtil.ConvertInt(list[i].data["Unlimited"], 1);
                        drive.retention = (int)BesUtil.ConvertInt(list[i].data["DriveRetention"], 32);
                        drive.nextDriveID = (int)BesUtil.ConvertInt(list[i].data["NextDrive"], 32);
                        elem.drives.Add(drive);
                        indexTable.Add(drivekey, drive);
                    }
                }
                // The key uses EvidenceUserID, while the IDs collected come from UserID. Several
                // UserID values can share one permission entry.
                if (list[i].data.Contains("EvidenceUserID") && list[i].data["EvidenceUserID"] != null && list[i].data.Contains("UserID") && list[i].data["UserID"] != null)
                {
                    int userID;
                    userID = (int)BesUtil.ConvertInt(list[i].data["EvidenceUserID"], 32);
                    string userkey;
                    userkey = key + "U" + userID.ToString();
                    if (!indexTable.ContainsKey(userkey))
                    {
                        EvidenceRulePermission.EvidenceRulePermissionUser user = new EvidenceRulePermission.EvidenceRulePermissionUser();
                        // userID is reused: it held EvidenceUserID to build the key and now holds
                        // UserID.
                        userID = (int)BesUtil.ConvertInt(list[i].data["UserID"], 32);
                        user.userID.Add(userID);
                        long permission = 0;
                        long denyPermission = 0;
                        // A missing permission column leaves the mask at 0. For example, a row
                        // with only UserPermission = 6 passes 6 and a deny mask of 0 to
                        // SetPermissionList.
                        if (list[i].data.Contains("UserPermission"))
                        {
                            permission = (long)BesUtil.ConvertInt(list[i].data["UserPermission"], 64);
                        }
                        if (list[i].data.Contains("DenyUserPermission"))
                        {
                            denyPermission = (long)BesUtil.ConvertInt(list[i].data["DenyUserPermission"], 64);
                        }
                        BesUtil.SetPermissionList(permission, denyPermission, out user.permission);
                        indexTable.Add(userkey, user);
                        elem.permission.userPermission.Add(user);
                    }
                    else
                    {
                        EvidenceRulePermission.EvidenceRulePermissionUser user = (EvidenceRulePermission.EvidenceRulePermissionUser)indexTable[userkey];
                        userID = (int)BesUtil.ConvertInt(list[i].data["UserID"], 32);
                        // When later rows repeat a known entry, only new UserID values are added;
                        // repeated ones are ignored, so the list has no duplicates.
                        if (!user.userID.Contains(userID))
                        {
                            user.userID.Add(userID);
                        }
                    }
                }
                // Group permissions follow the same steps as user permissions, keyed by
                // EvidenceGroupID and collecting GroupID values.
                if (list[i].data.Contains("EvidenceGroupID") && list[i].data["EvidenceGroupID"] != null && list[i].data.Contains("GroupID") && list[i].data["GroupID"] != null)
                {
                    int groupID;
                    groupID = (int)BesUtil.ConvertInt(list[i].data["EvidenceGroupID"], 32);
                    string groupkey;
                    groupkey = key + "G" + groupID.ToString();
                    if (!indexTable.ContainsKey(groupkey))
                    {
                        EvidenceRulePermission.EvidenceRulePermissionGroup group = new EvidenceRulePermission.EvidenceRulePermissionGroup();
                        groupID = (int)BesUtil.ConvertInt(list[i].data["GroupID"], 32);
                        group.groupID.Add(groupID);
                        long permission = 0;
                        long denyPermission = 0;
                        if (list[i].data.Contains("GroupPermission"))
                        {
                            permission = (long)BesUtil.ConvertInt(list[i].data["GroupPermission"], 64);
                        }
                        if (list[i].data.Contains("DenyGroupPermission"))
                        {
                            denyPermission = (long)BesUtil.ConvertInt(list[i].data["DenyGroupPermission"], 64);
                        }
                        BesUtil.SetPermissionList(permission, denyPermission, out group.permission);
                        indexTable.Add(groupkey, group);
                        elem.permission.groupPermission.Add(group);
                    }
                    else
                    {
                        EvidenceRulePermission.EvidenceRulePermissionGroup group = (EvidenceRulePermission.EvidenceRulePermissionGroup)indexTable[groupkey];
                        groupID = (int)BesUtil.ConvertInt(list[i].data["GroupID"], 32);
                        if (!group.groupID.Contains(groupID))
                        {
                            group.groupID.Add(groupID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes an upload event log entry for a set request. It logs the requested status and one
        /// line per file, numbered from 1.
        /// </summary>
        private void outputContentsSetLog(ContentsEntitySet contSet, int entityID)
        {
            if (contSet == null)
            {
                return;
            }

            try
            {
                string strInfo = string.Empty;

                if (contSet.reqEntity != null)
                {
                    // Log text comes from resource-keyed formats ("<RES>..." names) through
                    // BesOutputLog.StringFormat, with the status written as an integer.
                    strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.ContentsStatus", (int)contSet.reqEntity.status);
                }

                if (contSet.file != null && 0 < contSet.file.Count)
                {
                    int i = 1;
                    foreach (ContentsEntitySet.ContentsFileSet knowdata in contSet.file)
                    {
                        // Each optional file field turns into an empty string when null, so a file
                        // line lists only the values it has. fileStatus is always written.
                        string strFilename = knowdata.fileName != null ? string.Format("  filename = {0}", knowdata.fileName) : string.Empty;
                        string strCompSize = knowdata.compSize != null ? string.Format("  compSize = {0}", knowdata.compSize) : string.Empty;
                        string strRegStart = knowdata.regStart != null ? string.Format("  regStart = {0}", knowdata.regStart) : string.Empty;
                        string strRegEnd = knowdata.regEnd != null ? string.Format("  regEnd = {0}", knowdata.regEnd) : string.Empty;
                        string strStatus = string.Format("  fileStatus = {0}", (int)knowdata.status);

                        strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.FileInfo", i, strFilename, strCompSize, strRegStart, strRegEnd, strStatus);

                        i++;
                    }
                }

                // The entity ID is added, and the log written, only when something was collected.
                // A request with no status and no files logs nothing.
                if (!string.IsNullOrEmpty(strInfo))
                {
                    strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.EntityID", entityID);

                    BesOutputLog.OutputUploadEventLog(strInfo, true);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Logs a change request. It can write two status entries, one from the entity's optInfo
        /// and one from changedStatus, then one line per file that has change details.
        /// </summary>
        private void outputContentsChangeLog(ContentsChangeInfo changeInfo, int? changedStatus)
        {
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                return;
            }

            try
            {
                string strInfo = string.Empty;

                if (changeInfo.entity != null && changeInfo.entity.optInfo != null && changeInfo.entity.optInfo.status != null)
                {
                    strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.ContentsStatus", (int)changeInfo.entity.optInfo.status);
                }

                if (changedStatus != null)
                {
                    strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.ContentsStatus", changedStatus.Value);
                }

                if (changeInfo.file != null && 0 < changeInfo.file.Count)
                {
                    foreach (ContentsChangeInfo.ContentsFileChangeInfo knowdata in changeInfo.file)
                    {
                        // Files whose optIndo is null are left out. The line number comes from the
                        // file's reqInfo.no rather than a running counter.
                        if (knowdata.optIndo != null)
                        {
                            string strFilename = knowdata.optIndo.fileName != null ? string.Format("  filename = {0}", knowdata.optIndo.fileName) : string.Empty;
                            string strCompSize = knowdata.optIndo.compSize != null ? string.Format("  compSize = {0}", knowdata.optIndo.compSize) : string.Empty;
                            string strRegStart = knowdata.optIndo.regStart != null ? string.Format("  regStart = {0}", knowdata.optIndo.regStart) : string.Empty;
                            string strRegEnd = knowdata.optIndo.regEnd != null ? string.Format("  regEnd = {0}", knowdata.optIndo.regEnd) : string.Empty;
                            // Unlike the set log, fileStatus is written here only when a status is
                            // present.
                            string strStatus = knowdata.optIndo.status != null ? string.Format("  fileStatus = {0}", (int)knowdata.optIndo.status) : string.Empty;

                            strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.FileInfo", knowdata.reqInfo.no, strFilename, strCompSize, strRegStart, strRegEnd, strStatus);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strInfo))
                {
                    strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.EntityID", changeInfo.reqInfo.entityID);

                    BesOutputLog.OutputUploadEventLog(strInfo, true);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Logs the files of an add request. Each line carries "-" where the other logs put a file
        /// number; no contents status is written.
        /// </summary>
        private void outputContentsAddInfoLog(ContentsAddInfo addInfo)
        {
            if (addInfo == null || addInfo.reqInfo == null)
            {
                return;
            }

            try
            {
                string strInfo = string.Empty;

                if (addInfo.file != null && 0 < addInfo.file.Count)
                {
                    foreach (ContentsAddInfo.ContentsFileSet knowdata in addInfo.file)
                    {
                        string strFilename = knowdata.fileName != null ? string.Format("  filename = {0}", knowdata.fileName) : string.Empty;
                        string strCompSize = knowdata.compSize != null ? string.Format("  compSize = {0}", knowdata.compSize) : string.Empty;
                        string strRegStart = knowdata.regStart != null ? string.Format("  regStart = {0}", knowdata.regStart) : string.Empty;
                        string strRegEnd = knowdata.regEnd != null ? string.Format("  regEnd = {0}", knowdata.regEnd) : string.Empty;
                        string strStatus = string.Format("  fileStatus = {0}", (int)knowdata.status);

                        strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.FileInfo", "-", strFilename, strCompSize, strRegStart, strRegEnd, strStatus);
                    }
                }

                if (!string.IsNullOrEmpty(strInfo))
                {
                    strInfo = strInfo + BesOutputLog.StringFormat("<RES>BaseClass.ContentsManager.EntityID", addInfo.reqInfo.entityID);

                    BesOutputLog.OutputUploadEventLog(strInfo, true);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Public entry point that returns the version text through versionNo. It uses the same
        /// busy-flag and EndServer handling as GetContentsForLinkCaseFile.
        /// </summary>
        public BesErrorID GetBESVersion(out string versionNo, out DBErrorInfo err)
        {
            // The out values are assigned before ThrowDisposeExcept and the busy check, so they
            // hold empty values on every early return.
            versionNo = string.Empty;
            err = new DBErrorInfo();

            ThrowDisposeExcept();

            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            BesErrorID berr = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                ProcInit();

                // No info.obj is set; the version lookup is chosen by the procedure ID alone.
                info.proc = ProcID.InnerTaskSrvVer;

                // A failed search is not thrown. Its code stays in berr and is returned after the
                // version check below.
                berr = SearchBESVersion(ref info);

                // A Nosupport error or a null retData gives an empty version string rather than an
                // exception. Example: a server that reports Nosupport yields "" along with
                // whatever berr the search returned.
                if (info.err.errID == DBErrorID.Nosupport || info.retData == null)
                {
                    versionNo = string.Empty;
                }
                else
                {
                    versionNo = (string)info.retData;
                }
            }
            catch (Exception ex)
            {
                err = info.err;

                BesOutputLog.OutputError(ex.Message);

                // Copies the exception message into err.err only when the execution left no
                // message of its own.
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }

                // An exception after a successful search code is reported as
                // ErrorContentsSearchEvd.
                if (BesErrorUtl.IsSuccess(berr))
                {
                    berr = BesErrorID.ErrorContentsSearchEvd;
                }
            }
            finally
            {
                EndServer();
            }

            return berr;
        }

        /// <summary>
        /// Runs the version request through ExecuteSQL and returns its error code unchanged.
        /// GetBESVersion reads anything left in info.retData.
        /// </summary>
        protected BesErrorID SearchBESVersion(ref ProcInfo info)
        {
            // Clears any earlier message so GetBESVersion sees only this execution's text.
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            err = ExecuteSQL(ref info);

            if (!BesErrorUtl.IsSuccess(err))
            {
                BesOutputLog.OutputError("Add error");
                return err;
            }

            return BesErrorID.ErrorSuccess;
        }

    }
}
