/*
 * Builds the stored-procedure calls for contents operations and unpacks the results of three of
 * them into ProcInfo.retData. GetQuery switches on e.ID and hands the GetQueryArgs to a builder.
 * Every builder here casts e.Info to its input type, and if that input is null it sets e.ErrID to
 * InvalidParam and throws. Otherwise it leaves e.Query as a one-item list holding a single
 * non-transactional stored call with ErrorCheck on. GetContentsPermission, GetRetention and
 * GetContentsRetentionRemnant each run ExecuteSQL on the same ProcInfo and copy results into
 * retData only when IsDBUse is set.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    partial class ContentsManager : BaseManager, IContentsManager
    {
        /// <summary>
        /// Runs the request through ExecuteSQL and turns the XML held in the Permission column of
        /// the first result row into a List&lt;ContentsDetailInfo&gt;, with one entry per element
        /// found under each top-level node. It returns ErrorSuccess once ExecuteSQL succeeds,
        /// unless IsDBUse is set and no row set came back at all.
        /// </summary>
        protected BesErrorID GetContentsPermission(ref ProcInfo info)
        {
            // Reset before the call so any error text left on info comes only from this request.
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            // リクエスト
            err = ExecuteSQL(ref info);
            // ExecuteSQL's own code is returned as is and info.retData is not touched, so the
            // caller sees the database layer's error.
            if (BesErrorUtl.IsSuccess(err) == false)
            {
                BesOutputLog.OutputError("An error occurred during getting contents permission.");
                return err;
            }

            // With IsDBUse off nothing is read back, yet the method still reports success and
            // leaves retData as it was.
            if (IsDBUse)
            {
                // Built in a local list and given to retData only after the whole document is
                // read, so an exception while parsing leaves retData unchanged.
                List<ContentsDetailInfo> lstVideoInfo = new List<ContentsDetailInfo>();

                // 取得データがない場合
                if (info.data == null)
                {
                    // A null row set counts as a failed read (errID InvalidQuery, result
                    // ErrorDBRead). An empty row set is not an error: it falls through and yields
                    // an empty list.
                    BesOutputLog.OutputError("An error occurred during DB requesting, On GetContentsPermission method.");
                    info.err.errID = DBErrorID.InvalidQuery;
                    return BesErrorID.ErrorDBRead;
                }

                // XMLのロード
                if (info.data.Count > 0)
                {
                    // Only the first row is read. If it has no Permission column, or the value is
                    // null, retData becomes an empty list rather than an error.
                    if (info.data[0].data.Contains("Permission") && info.data[0].data["Permission"] != null)
                    {
                        System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                        // XmlDocument.LoadXml throws XmlException on text that is not well-formed
                        // XML, and nothing here catches it, so the exception reaches the caller.
                        xDoc.LoadXml(info.data[0].data["Permission"].ToString());

                        // データを詰め替える
                        foreach (object xNode in xDoc.ChildNodes)
                        {
                            // Both the document's child nodes and each of their children are cast
                            // to XmlElement, so the XML is expected to hold only element nodes at
                            // these two levels.
                            foreach (System.Xml.XmlElement xData in (System.Xml.XmlElement)xNode)
                            {
                                // 権限の結果を取得する
                                int nResult = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Result"]), 32);

                                // 権限情報の生成
                                ContentsDetailInfo videoInfo = new ContentsDetailInfo();
                                // The width given to BesUtil.ConvertInt matches the cast on its
                                // result: 16 with short here, 32 with int for IDs and the user ID,
                                // 1 with bool for flags, and 64 with long for the permission bits.
                                videoInfo.sysID = (short)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["SystemID"]), 16);
                                videoInfo.entityID = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["EContentsID"]), 32);

                                // 権限の問合せをして成功している場合は、権限情報を取得する
                                if (nResult == 0)
                                {
                                    // ユーザが操作可能かどうかをまとめたものを格納する
                                    videoInfo.isUserPermission = new ContentsDetailInfo.ContentsIsUserPrmtDetail();
                                    // The flag block is filled only when Result is 0. For an
                                    // element with Result="5", the entry keeps just sysID and
                                    // entityID, and this method never assigns its
                                    // isUserPermission.
                                    videoInfo.isUserPermission.archive = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Archive"]), 1);
                                    videoInfo.isUserPermission.delete = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Del"]), 1);
                                    videoInfo.isUserPermission.allFileInfo = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["AllFiles"]), 1);
                                    videoInfo.isUserPermission.ownFile = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["OwnFile"]), 1);
                                    videoInfo.isUserPermission.noOID = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["NoAnyOID"]), 1);
                                    videoInfo.isUserPermission.bookmark = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Bookmark"]), 1);
                                    videoInfo.isUserPermission.classify = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Classify"]), 1);
                                    videoInfo.isUserPermission.snapshots = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Snapshots"]), 1);
                                    videoInfo.isUserPermission.property = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Property"]), 1);
                                    videoInfo.isUserPermission.export = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Export"]), 1);
                                    videoInfo.isUserPermission.play = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Play"]), 1);
                                    videoInfo.isUserPermission.regInfo = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["RegInfo"]), 1);
                                    videoInfo.isUserPermission.verify = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Verify"]), 1);
                                    videoInfo.isUserPermission.verifyFile = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["VerifyFile"]), 1);
                                    // UserID is the only non-flag value in this block and is read
                                    // at width 32.
                                    videoInfo.isUserPermission.userID = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["UserID"]), 32);
                                    videoInfo.isUserPermission.redact = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Redact"]), 1);
                                    videoInfo.isUserPermission.publish = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(xData.Attributes["Publish"]), 1);

                                    // 権限を格納する
                                    long PrmtBit = (long)BesUtil.ConvertIntNoNull(BesUtil.GetXmlAttrValue(xData.Attributes["Permission"]), 64);

                                    // SetPermissionList receives the Permission attribute value
                                    // plus a redact value that is always 0 in this method. It
                                    // writes its result into prmtForContents through the out
                                    // parameter.
                                    long RedactPrmtBit = 0;
                                    BesUtil.SetPermissionList(PrmtBit, RedactPrmtBit, out videoInfo.isUserPermission.prmtForContents);
                                }

                                // Added whatever the Result, so the list has one entry per element
                                // read, in document order. Entries whose query failed are the ones
                                // whose isUserPermission was not set here.
                                lstVideoInfo.Add(videoInfo);
                            }
                        }
                    }
                }

                // Replaces retData even when the list is empty, so no earlier value survives a
                // read made with IsDBUse on.
                info.retData = lstVideoInfo;
            }

            // Success is returned even when some or all elements reported a non-zero Result.
            return BesErrorID.ErrorSuccess;
        }

        protected BesErrorID GetRetention(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;
            ContentsGetRetention input = (ContentsGetRetention)info.obj;

            // リクエスト
            err = ExecuteSQL(ref info);
            if (BesErrorUtl.IsSuccess(err) == false)
            {
                BesOutputLog.OutputError("Get retention request error");
                return err;
            }

            if (IsDBUse)
            {
                // When info.output is null or empty, or its first entry lacks @Retention, retData
                // is left unchanged and the success code from ExecuteSQL is still returned.
                if (IsNullEmptyHashTable(ref info.output) == false)
                {
                    if (info.output[0].data.Contains("@Retention"))
                    {
                        // Stored as the raw object taken from the output entry, with no conversion
                        // to a number here.
                        info.retData = info.output[0].data["@Retention"];
                    }
                }
            }

            return err;
        }

        /// <summary>
        /// After a successful ExecuteSQL, copies the Retention column of the result rows into
        /// info.retData as an int.
        /// </summary>
        protected BesErrorID GetContentsRetentionRemnant(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            // リクエスト
            err = ExecuteSQL(ref info);
            if (BesErrorUtl.IsSuccess(err) == false)
            {
                BesOutputLog.OutputError("Search error");
                return err;
            }

            if (IsDBUse)
            {
                // 取得データがない場合
                if (info.data == null)
                {
                    // A null row set returns ErrorDBRequest without setting info.err.errID.
                    // GetContentsPermission differs here: it sets InvalidQuery and returns
                    // ErrorDBRead.
                    BesOutputLog.OutputError("GetContentsRetentionReaming request error");
                    return BesErrorID.ErrorDBRequest;
                }

                // Each row overwrites retData, so only the last row counts. For example, rows with
                // Retention 30 and then 12 leave retData at 12. With zero rows, retData is left as
                // it was.
                for (int i = 0; i < info.data.Count; i++)
                {
                    // The Retention column is indexed without a Contains check, so every returned
                    // row has to carry it.
                    info.retData = (int)BesUtil.ConvertInt(info.data[i].data["Retention"], 32);
                }
            }

            return err;
        }

        /// <summary>
        /// Fills e.Query for the procedure chosen by e.ID by delegating to one builder per ID.
        /// Builders that reject their input throw, and that exception passes straight through this
        /// switch.
        /// </summary>
        protected override Boolean GetQuery(System.Object sender, ref GetQueryArgs e)
        {
            // Cleared first so that an unknown ID, which falls to the empty default, yields a null
            // query rather than whatever e.Query held before.
            e.Query = null;

            switch (e.ID)
            {
                case ProcID.ContentsEntityAdd:
                    // バディ及び映像実体を追加する
                    VideoEntityAddQuery(ref e);
                    break;

                case ProcID.ContentsInfoAdd:
                    // 映像情報を追加する
                    AddInformationQuery(ref e);
                    break;

                case ProcID.ContentsChangeInfo:
                    // 映像情報を変更する
                    ChangeInformationQuery(ref e);
                    break;

                case ProcID.ContentsMergeCaseFile:
                    // 紐付け事件更新
                    MergeCaseFileQuery(ref e);
                    break;

                case ProcID.ContentsSearch:
                    // 映像情報を検索する
                    SearchContentsQuery(ref e);
                    break;

                case ProcID.ContentsMP4Search:
                    // MP4コンテンツ検索
                    SearchMP4ContentsQuery(ref e);
                    break;
                case ProcID.ContentsSearchIntegrityError:
                    // 整合性エラー情報を検索する
                    SearchContentsIntegrityErrorQuery(ref e);
                    break;

                case ProcID.ContentsKeySearch:
                    // キー情報を指定して映像情報を検索する
                    SearchContentsKeyQuery(ref e);
                    break;

                case ProcID.ContentsGetInfo:
                    // 映像情報を取得する
                    GetInformationQuery(ref e);
                    break;

                case ProcID.ContentsEntityDel:
                    // バディ及び映像実体を削除する
                    VideoEntityDelQuery(ref e);
                    break;

                case ProcID.ContentsEvdAdd:
                    // 証拠物規定を追加する
                    AddEvidenceRuleQuery(ref e);
                    break;

                case ProcID.ContentsEvdSearch:
                    // 証拠物規定を取得する
                    SearchEvidenceRuleQuery(ref e);
                    break;

                case ProcID.ContentsGetParameter:
                    // パラメータを取得する
                    GetParameterQuery(ref e);
                    break;

                case ProcID.ContentsParameterReconstruct:
                    // 再構成パラメータを取得する
                    ReconstructParameterQuery(ref e);
                    break;

                case ProcID.ContentsEvdDel:
                    // 証拠物規定を削除する
                    DelEvidenceRuleQuery(ref e);
                    break;

                case ProcID.ContentsEvdChangeInfo:
                    // 証拠物規定を変更する
                    ChangeEvidenceRuleQuery(ref e);
                    break;

                case ProcID.ContentsLock:
                    // ロック情報の挿入/更新
                    LockContentsQuery(ref e);
                    break;

                case ProcID.ContentsUnlock:
                    // ロック情報の削除
                    UnlockContentsQuery(ref e);
                    break;

                case ProcID.ContentsGetLocked:
                    // USBコピーコンテンツリスト取得
                    GetLockedContentsQuery(ref e);
                    break;

                case ProcID.ContentRetentionOvrSearch:
                    // リテンション超過実体取得
                    SearchRetentionOverQuery(ref e);
                    break;

                case ProcID.ContentEvidenceAtchSearch:
                    // 暫定格納対象検索
                    SearchEvidenceAttachQuery(ref e);
                    break;

                case ProcID.ContentsGetPermission:
                    // 権限情報一括取得
                    GetContentsPermissionQuery(ref e);
                    break;

                case ProcID.ContentsFreeFieldChangeInfo:
                    // フリー項目更新
                    UpdateFreeFieldQuery(ref e);
                    break;

                case ProcID.ContentsOfficerFieldChangeInfo:
                    // 担当者項目更新
                    UpdateOfficerFieldQuery(ref e);
                    break;

                case ProcID.ContentsCheckClassifyUpdate:
                    // 区分更新チェック
                    CheckClassifyUpdateQuery(ref e);
                    break;

                case ProcID.ContentsGetRetention:
                    // 残存日数取得
                    GetRetentinQuery(ref e);
                    break;
                case ProcID.ContentUnnecessarySearch:
                    // 不要情報削除
                    GetUnnecessaryQuery(ref e);
                    break;
                case ProcID.ContentsAllGet:
                    // 全コンテンツ取得
                    GetAllContentsQuery(ref e);
                    break;
                case ProcID.ContentsAllGetForSplit:
                    // 全コンテンツ取得(コンテンツ分割用)
                    GetAllContentsForSplitQuery(ref e);
                    break;
                case ProcID.ContentsCanMoveCheck:
                    // コンテンツ移動可能チェック
                    ContentsCanMoveCheckQuery(ref e);
                    break;
                case ProcID.ContentsForLinkCaseFile:
                    // 事件紐付け用コンテンツ取得
                    SearchContentsForLinkCaseFileQuery(ref e);
                    break;
                case ProcID.ContentsGetRetentionRemnant:
                    // リテンション残存日数取得
                    GetContentsRetentinRemnantQuery(ref e);
                    break;
                // The MP4 add and change IDs reuse the builders of ContentsInfoAdd and
                // ContentsChangeInfo, so both IDs of each pair produce whatever that builder makes
                // from the given e.
                case ProcID.ContentsMP4InfoAdd:
                    AddInformationQuery(ref e);
                    break;
                case ProcID.ContentsMP4ChangeInfo:
                    ChangeInformationQuery(ref e);
                    break;
                case ProcID.ContentsGetPublishRuleInfo:
                    GetPulishRuleQuery(ref e);
                    break;
                case ProcID.ContentsPublishInfoAdd:
                    AddPublishInformationQuery(ref e);
                    break;
                // An unmatched ID builds nothing; e.Query stays null from the first line.
                default:
                    break;
            }

            // True for every ID, including unknown ones. Failure is signalled by the builders
            // through exceptions and e.ErrID, not by this return value.
            return true;
        }

        #region contents permission

        /// <summary>
        /// Builds the call to dbo.gsp_ContentsGetPermission, passing the whole list of requested
        /// contents as one XML parameter made by CreateGetPermissionXML. Only a null list is
        /// rejected; an empty list is passed on to the XML builder as it is.
        /// </summary>
        protected void GetContentsPermissionQuery(ref GetQueryArgs e)
        {
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            List<GetContentsPermissionParam> lstVideo =
                (List<GetContentsPermissionParam>)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (lstVideo == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;

            // 権限情報一括取得処理
            param_query.Command = "dbo.gsp_ContentsGetPermission";
            lstSql = new List<SQLParameter>();

            pr.param = "@Param";
            // The whole list is serialized into the single @Param value, so the procedure is
            // called once for any number of contents.
            pr.value = CreateGetPermissionXML(lstVideo);
            lstSql.Add(pr);
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }

        #endregion contents permission

        #region evideceRuleAllocate

        /// <summary>
        /// Builds the call to dbo.gsp_EvideceRuleAllocate for a range of contents IDs. The system
        /// ID comes from BesEnviroment rather than from the input.
        /// </summary>
        protected void SearchEvidenceAttachQuery(ref GetQueryArgs e)
        {
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            ContentsEvidenceRuleAttach param =
                (ContentsEvidenceRuleAttach)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (param == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;

            // 証拠物規定久遠開始番号取得処理
            param_query.Command = "dbo.gsp_EvideceRuleAllocate";
            lstSql = new List<SQLParameter>();

            pr.param = "@SystemID";
            pr.value = BesEnviroment.SystemID;
            lstSql.Add(pr);
            pr.param = "@StartID";
            // startID and endID are passed as given; no check is made here that the start is not
            // past the end.
            pr.value = param.startID;
            lstSql.Add(pr);
            pr.param = "@EndID";
            pr.value = param.endID;
            lstSql.Add(pr);
            pr.param = "@ContStatus";
            pr.value = param.status;
            lstSql.Add(pr);
            pr.param = "@IgnoreNoChange";
            pr.value = param.ignoreNoChange;
            lstSql.Add(pr);
            pr.param = "@CheckDrive";
            // A null checkDrive or checkPermission is sent as true, so leaving either unset keeps
            // that check on. The remaining flags are passed through unchanged.
            pr.value = (param.checkDrive == null) ? (bool?)true : param.checkDrive;
            lstSql.Add(pr);
            pr.param = "@CheckPermission";
            pr.value = (param.checkPermission == null) ? (bool?)true : param.checkPermission;
            lstSql.Add(pr);
            pr.param = "@boWithoutSplit";
            pr.value = param.boWithoutSplit;
            lstSql.Add(pr);
            pr.param = "@IncludeUnmanaged";
            pr.value = param.includeUnmanaged;
            lstSql.Add(pr);
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }
        #endregion evideceRuleAllocate
        #region contentsRetentionSearch

        protected void SearchRetentionOverQuery(ref GetQueryArgs e)
        {
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            ContentsSearchRetentionLimit param =
                (ContentsSearchRetentionLimit)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (param == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;

            // リテンション超過実体検索プロシージャ
            param_query.Command = "dbo.gsp_ContentsRetentionSearch";
            lstSql = new List<SQLParameter>();

            pr.param = "@SystemID";
            pr.value = BesEnviroment.SystemID;
            lstSql.Add(pr);
            pr.param = "@StartID";
            pr.value = param.startID;
            lstSql.Add(pr);
            pr.param = "@EndID";
            pr.value = param.endID;
            lstSql.Add(pr);

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }
        #endregion contentsRetentionSearch
        #region USB Copy

        // ロック情報の削除
        protected void UnlockContentsQuery(ref GetQueryArgs e)
        {
            // Builds the call to dbo.gsp_ContentsUnlock. The lock is named only by lockID, with no
            // system or contents ID, and the acting user is sent alongside it.
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            ContentsUnlock param = (ContentsUnlock)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (param == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;

            param_query.Command = "dbo.gsp_ContentsUnlock";
            lstSql = new List<SQLParameter>();

            pr.param = "@LockID";
            pr.value = param.lockID;
            lstSql.Add(pr);
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }

        // ロック情報の挿入/更新
        protected void LockContentsQuery(ref GetQueryArgs e)
        {
            // Builds one of three lock calls from ContentsLock: an update of an existing lock, a
            // check of whether a contents item is locked, or a new lock whose ID comes back
            // through an output parameter. The input is rejected unless at least one of UpdateLock
            // and NewLock is set.
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            ContentsLock param = (ContentsLock)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if ((param == null) ||
                ((param.UpdateLock == null) && (param.NewLock == null)))
            { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;

            // UpdateLock wins when both are set, so NewLock and CheckOnly are then ignored. The
            // update sends only the lock ID and DelaySec before the user ID.
            if (param.UpdateLock != null)
            {   // ロック情報の更新
                param_query.Command = "dbo.gsp_ContentsLockUpdate";
                lstSql = new List<SQLParameter>();

                pr.param = "@LockID";
                pr.value = param.UpdateLock.lockID;
                lstSql.Add(pr);

                pr.param = "@DelaySec";
                pr.value = param.DelaySec;
                lstSql.Add(pr);
            }
            else
            {               // ロック情報の挿入
                if (param.NewLock != null)
                {
                    // CheckOnly sends gsp_ContentsIsLock the same system ID, contents ID, kind and
                    // share values as an insert. It sends none of DelaySec, the two link flags or
                    // the output @LockID.
                    if (param.CheckOnly)
                    {
                        param_query.Command = "dbo.gsp_ContentsIsLock";
                        lstSql = new List<SQLParameter>();

                        pr.param = "@SystemID";
                        pr.value = BesUtil.IsNull(param.NewLock.sysID, BesEnviroment.SystemID, (short)0);
                        lstSql.Add(pr);

                        pr.param = "@EContentsID";
                        pr.value = param.NewLock.entityID;
                        lstSql.Add(pr);

                        pr.param = "@LockKind";
                        pr.value = (int)param.LockKind;
                        lstSql.Add(pr);

                        pr.param = "@Share";
                        pr.value = param.Share;
                        lstSql.Add(pr);
                    }
                    else
                    {
                        // ロック情報の挿入
                        param_query.Command = "dbo.gsp_ContentsLock";
                        lstSql = new List<SQLParameter>();

                        pr.param = "@SystemID";
                        pr.value = BesUtil.IsNull(param.NewLock.sysID, BesEnviroment.SystemID, (short)0);
                        lstSql.Add(pr);

                        pr.param = "@EContentsID";
                        pr.value = param.NewLock.entityID;
                        lstSql.Add(pr);

                        pr.param = "@LockKind";
                        pr.value = (int)param.LockKind;
                        lstSql.Add(pr);

                        pr.param = "@DelaySec";
                        pr.value = param.DelaySec;
                        lstSql.Add(pr);

                        pr.param = "@Share";
                        pr.value = param.Share;
                        lstSql.Add(pr);

                        // The link flags come from NewLock, while LockKind, DelaySec and Share are
                        // taken from the outer ContentsLock.
                        pr.param = "@LinkLock";
                        pr.value = param.NewLock.linkLock;
                        lstSql.Add(pr);

                        pr.param = "@MP4LinkLock";
                        pr.value = param.NewLock.mp4linkLock;
                        lstSql.Add(pr);

                        // For this output parameter, the value slot holds SqlDbType.BigInt, the
                        // SQL type in which the new lock ID is returned, instead of an input
                        // value.
                        pr.param = "@LockID";
                        pr.value = SqlDbType.BigInt;
                        pr.output = true;
                        lstSql.Add(pr);
                        // Cleared right after the add so that @ProcUserID, which is added next
                        // through the same pr, is not marked as output.
                        pr.output = false;
                    }
                }
            }

            // Appended after whichever branch ran, so @ProcUserID is the last parameter of all
            // three lock procedures. lstSql cannot be null here because the input check guarantees
            // that one branch built it.
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }

        // USBコピーコンテンツリスト取得
        protected void GetLockedContentsQuery(ref GetQueryArgs e)
        {
            // Builds the call to dbo.gsp_ContentsGetLocked, asking for the contents held under one
            // lock ID on behalf of the acting user.
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            ContentsGetLocked param = (ContentsGetLocked)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (param == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;

            // コピーコンテンツリスト取得プロシージャ
            param_query.Command = "dbo.gsp_ContentsGetLocked";
            lstSql = new List<SQLParameter>();

            pr.param = "@LockID";
            pr.value = param.lockID;
            lstSql.Add(pr);
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }
        #endregion USB Copy
        #region Free Field

        /// <summary>
        /// フリー項目更新クエリー
        /// </summary>
        /// <param name="e"></param>
        protected void UpdateFreeFieldQuery(ref GetQueryArgs e)
        {
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            // Both field updates take a ContentsInfoUpdate. This one uses only its entity ID, main
            // file and the five free-field pairs.
            ContentsInfoUpdate param = (ContentsInfoUpdate)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (param == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;
            param_query.Command = "dbo.gsp_ContentsFreeFieldUpdate";
            lstSql = new List<SQLParameter>();

            pr.param = "@SystemID";
            pr.value = BesEnviroment.SystemID;
            lstSql.Add(pr);
            pr.param = "@EContentsID";
            pr.value = param.entityID;
            lstSql.Add(pr);
            // The @SourceID parameter is fed from mainFile.
            pr.param = "@SourceID";
            pr.value = param.mainFile;
            lstSql.Add(pr);
            // The five free fields are sent twice: all five old values first, then all five new
            // ones, so the procedure receives both the before and the after text.
            pr.param = "@Field1Old";
            pr.value = param.field1old;
            lstSql.Add(pr);
            pr.param = "@Field2Old";
            pr.value = param.field2old;
            lstSql.Add(pr);
            pr.param = "@Field3Old";
            pr.value = param.field3old;
            lstSql.Add(pr);
            pr.param = "@Field4Old";
            pr.value = param.field4old;
            lstSql.Add(pr);
            pr.param = "@Field5Old";
            pr.value = param.field5old;
            lstSql.Add(pr);
            pr.param = "@Field1New";
            pr.value = param.field1new;
            lstSql.Add(pr);
            pr.param = "@Field2New";
            pr.value = param.field2new;
            lstSql.Add(pr);
            pr.param = "@Field3New";
            pr.value = param.field3new;
            lstSql.Add(pr);
            pr.param = "@Field4New";
            pr.value = param.field4new;
            lstSql.Add(pr);
            pr.param = "@Field5New";
            pr.value = param.field5new;
            lstSql.Add(pr);
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }
        #endregion Free Field
        #region Officer Field

        /// <summary>
        /// 担当者項目更新クエリ
        /// </summary>
        /// <param name="e"></param>
        protected void UpdateOfficerFieldQuery(ref GetQueryArgs e)
        {
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            // Sends the same contents key as the free-field update. Two officers follow, each
            // given as an ID plus last, first and middle name, first in old and then in new form.
            ContentsInfoUpdate param = (ContentsInfoUpdate)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (param == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;
            param_query.Command = "dbo.gsp_ContentsOfficerFieldUpdate";
            lstSql = new List<SQLParameter>();

            pr.param = "@SystemID";
            pr.value = BesEnviroment.SystemID;
            lstSql.Add(pr);
            pr.param = "@EContentsID";
            pr.value = param.entityID;
            lstSql.Add(pr);
            pr.param = "@SourceID";
            pr.value = param.mainFile;
            lstSql.Add(pr);
            pr.param = "@Officer1Old";
            pr.value = param.officer1old;
            lstSql.Add(pr);
            pr.param = "@Officer1LastOld";
            pr.value = param.officer1lastold;
            lstSql.Add(pr);
            pr.param = "@Officer1FirstOld";
            pr.value = param.officer1firstold;
            lstSql.Add(pr);
            pr.param = "@Officer1MiddleOld";
            pr.value = param.officer1middleold;
            lstSql.Add(pr);
            pr.param = "@Officer1New";
            pr.value = param.officer1new;
            lstSql.Add(pr);
            pr.param = "@Officer1LastNew";
            pr.value = param.officer1lastnew;
            lstSql.Add(pr);
            pr.param = "@Officer1FirstNew";
            pr.value = param.officer1firstnew;
            lstSql.Add(pr);
            pr.param = "@Officer1MiddleNew";
            pr.value = param.officer1middlenew;
            lstSql.Add(pr);
            pr.param = "@Officer2Old";
            pr.value = param.officer2old;
            lstSql.Add(pr);
            pr.param = "@Officer2LastOld";
            pr.value = param.officer2lastold;
            lstSql.Add(pr);
            pr.param = "@Officer2FirstOld";
            pr.value = param.officer2firstold;
            lstSql.Add(pr);
            pr.param = "@Officer2MiddleOld";
            pr.value = param.officer2middleold;
            lstSql.Add(pr);
            pr.param = "@Officer2New";
            pr.value = param.officer2new;
            lstSql.Add(pr);
            pr.param = "@Officer2LastNew";
            pr.value = param.officer2lastnew;
            lstSql.Add(pr);
            pr.param = "@Officer2FirstNew";
            pr.value = param.officer2firstnew;
            lstSql.Add(pr);
            pr.param = "@Officer2MiddleNew";
            pr.value = param.officer2middlenew;
            lstSql.Add(pr);
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);
            pr.output = false;

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }

        #endregion Officer Field
        #region 区分変更チェック

        /// <summary>
        /// 区分更新チェッククエリ
        /// </summary>
        /// <param name="e"></param>
        protected void CheckClassifyUpdateQuery(ref GetQueryArgs e)
        {
            QueryParameter param_query = new QueryParameter();
            List<QueryParameter> lstQuery = new List<QueryParameter>();
            List<SQLParameter> lstSql = null;
            // Builds the call to dbo.gsp_ContentsIsClassifyUpdate, sending the contents key
            // together with an XML @Param built from the whole input by CreateClassifyCheckXML.
            ContentsCheckClassifyUpdate param = (ContentsCheckClassifyUpdate)e.Info;
            SQLParameter pr = new SQLParameter();

            // 入力チェック
            if (param == null) { e.ErrID = DBErrorID.InvalidParam; throw new Exception(); }

            e.Transaction = false;

            param_query.Stored = true;
            param_query.ErrorCheck = true;
            param_query.Command = "dbo.gsp_ContentsIsClassifyUpdate";
            lstSql = new List<SQLParameter>();

            pr.param = "@SystemID";
            pr.value = BesEnviroment.SystemID;
            lstSql.Add(pr);
            pr.param = "@EContentsID";
            pr.value = param.entityID;
            lstSql.Add(pr);
            pr.param = "@SourceID";
            pr.value = param.mainFile;
            lstSql.Add(pr);
            pr.param = "@Param";
            // param is passed by ref, so CreateClassifyCheckXML may replace it; nothing after this
            // line reads param again.
            pr.value = CreateClassifyCheckXML(ref param);
            lstSql.Add(pr);
            pr.param = "@ProcUserID";
            pr.value = procUserID;
            lstSql.Add(pr);
            pr.output = false;

            param_query.Parameter = lstSql;

            lstQuery.Add(param_query);

            e.Query = lstQuery;
        }

        #endregion 区分変更チェック
    }
}
