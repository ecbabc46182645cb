/*
 * Builds the stored-procedure calls for content and evidence-rule operations. Each method casts
 * e.Info to its own request type and rejects a null request by setting e.ErrID and throwing. It
 * then turns off e.Transaction and fills one QueryParameter with the procedure name and an ordered
 * SQLParameter list, which it places in e.Query as a one-element list. Most lists carry
 * BesEnviroment.SystemID and the manager's procUserID. XML, permit and search payloads come from
 * the CreateXxx helpers, which are called while the list is being built. Output parameters carry
 * an SqlDbType in place of a data value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using ContentsParamItem = Lorvolin.PRIVATRA.ICV.BES.Base.ContentsGetParam.ParamKind;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// コンテンツ管理マネージャ
    /// </summary>
    partial class ContentsManager : BaseManager , IContentsManager
    {
        #region ルール設定
        /// <summary>
        /// 証拠品ルール設定クエリ実行パラメータ作成
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void ChangeEvidenceRuleQuery( ref GetQueryArgs e )
        {
            // Every builder in this class follows the same pattern: one QueryParameter and one
            // parameter list per call, with a fresh list assigned to e.Query each time, so nothing
            // is carried over between calls.
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // The cast runs before the null check. A null e.Info passes the cast and is caught
            // below, but an object of another type throws InvalidCastException here, before ErrID
            // is set.
            EvidenceRuleChangeInfo wkData = (EvidenceRuleChangeInfo)e.Info;
            // prm is a single variable reused for every parameter in the list. Anything set for an
            // earlier parameter, such as output or size, stays set for later ones until it is
            // assigned again.
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null || wkData.reqInfo == null )
            {
                // ErrID is written before the bare Exception is thrown. Because e is passed by
                // ref, the caller still sees this error ID after catching, and e.Query is left
                // unassigned.
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_EvidenceRuleChange";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            // The system ID always comes from the environment here, with no per-request override,
            // unlike the search and get builders that read a sysID from the request.
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@EvidenceID";
            prm.value = wkData.reqInfo.evidenceID;
            paramList.Add( prm );

            // When optInfo is null, the list holds only @SystemID, @EvidenceID and @ProcUserID.
            // The optional rule columns are not sent at all, not even as nulls.
            if( wkData.optInfo != null )
            {
                prm.param = "@Priority";
                prm.value = wkData.optInfo.priority;
                paramList.Add( prm );

                prm.param = "@Impossible";
                prm.value = wkData.optInfo.impossibleDel;
                paramList.Add( prm );

                prm.param = "@Retention";
                prm.value = wkData.optInfo.retention;
                paramList.Add( prm );

                prm.param = "@Drives";
                // The drive list is not sent as a collection; CreateEvidenceDriveXML turns it into
                // a single value first, and that value becomes @Drives.
                prm.value = CreateEvidenceDriveXML( wkData.optInfo.drives );
                paramList.Add( prm );

                prm.param = "@Bookmark";
                prm.value = wkData.optInfo.Bookmark;
                paramList.Add( prm );

                prm.param = "@Name";
                prm.value = wkData.optInfo.name;
                paramList.Add( prm );

                prm.param = "@Classify";
                prm.value = wkData.optInfo.classify;
                paramList.Add( prm );

                prm.param = "@Field1";
                prm.value = wkData.optInfo.field1;
                paramList.Add( prm );

                prm.param = "@Field2";
                prm.value = wkData.optInfo.field2;
                paramList.Add( prm );

                prm.param = "@Field3";
                prm.value = wkData.optInfo.field3;
                paramList.Add( prm );

                prm.param = "@Field4";
                prm.value = wkData.optInfo.field4;
                paramList.Add( prm );

                prm.param = "@Field5";
                prm.value = wkData.optInfo.field5;
                paramList.Add( prm );

                prm.param = "@Officer1";
                prm.value = wkData.optInfo.officer1;
                paramList.Add( prm );

                prm.param = "@Officer2";
                prm.value = wkData.optInfo.officer2;
                paramList.Add( prm );

                prm.param = "@Shift";
                prm.value = wkData.optInfo.shift;
                paramList.Add( prm );
 
                prm.param = "@Invalid";
                prm.value = wkData.optInfo.invalid;
                paramList.Add( prm );

                prm.param = "@ContentsKind";
                prm.value = wkData.optInfo.contentskind;
                paramList.Add( prm );

                // If both flags are null, both parameters take the invalid value instead.
                // Otherwise each flag is sent as it is, so one of them can still be null. Example:
                // invalid=true, both flags null gives true and true; permissionDisabled=null with
                // driveDisabled=false gives null and false.
                if( wkData.optInfo.permissionDisabled == null && wkData.optInfo.driveDisabled == null )
                {
                    prm.param = "@PermissionDisabled";
                    prm.value = wkData.optInfo.invalid;
                    paramList.Add( prm );

                    prm.param = "@DriveDisabled";
                    prm.value = wkData.optInfo.invalid;
                    paramList.Add( prm );
                }
                else
                {
                    prm.param = "@PermissionDisabled";
                    prm.value = wkData.optInfo.permissionDisabled;
                    paramList.Add( prm );

                    prm.param = "@DriveDisabled";
                    prm.value = wkData.optInfo.driveDisabled;
                    paramList.Add( prm );
                }


                prm.param = "@Permit";
                // The permission data is converted by CreateEvidencePermit. It is added last in
                // the optional block, after the disabled flags.
                prm.value = CreateEvidencePermit( wkData.optInfo.permission );
                paramList.Add( prm );
            }

            // @ProcUserID is added whether or not optInfo was present, so it always closes the
            // list. Its value comes from the manager's procUserID field, not from the request.
            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            // The list goes into a new one-element query list, and that list replaces whatever
            // e.Query held before.
            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// 証拠品ルール削除クエリ実行パラメータ作成
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void DelEvidenceRuleQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // Only wkData itself is checked. evidenceID is read straight off it, with no reqInfo
            // layer as in the change and add builders.
            EvidenceRuleDel wkData = (EvidenceRuleDel)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_EvidenceRuleDel";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@EvidenceID";
            // Three parameters make up the whole delete call: system, rule and user.
            prm.value = wkData.evidenceID;
            paramList.Add( prm );

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// 機能付加情報設定ルール情報一括取得クエリ作成
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void GetParameterQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            ContentsGetParam wkData = (ContentsGetParam)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null || wkData.reqInfo == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_ContentsParameterGet";

            // The kind is read as an unsigned bit mask so that the flag operations below can clear
            // and set single bits.
            uint li_LoadInfo = (uint)wkData.reqInfo.kind;
            // カメラ設定取得が指定されている場合、代わりにカメラ設定＆表示モード設定取得を指定
            if ((li_LoadInfo & (uint)ContentsParamItem.CameraParam) != 0)
            {
                // The camera bit is cleared and the screen bit set. Example: kind = CameraParam |
                // X becomes ScreenParam | X. If ScreenParam was already set it stays set. A kind
                // without CameraParam is sent unchanged.
                li_LoadInfo &= ~(uint)ContentsParamItem.CameraParam;
                li_LoadInfo |= (uint)ContentsParamItem.ScreenParam;
            }

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            // optInfo is not covered by the null check above, so it has to be non-null here or the
            // sysID read throws. The value is chosen by BesUtil.IsNullEmpty from optInfo.sysID,
            // BesEnviroment.SystemID and (short)0.
            prm.value = BesUtil.IsNullEmpty(wkData.optInfo.sysID, BesEnviroment.SystemID, (short)0);
            paramList.Add( prm );

            prm.param = "@Data";
            // reqInfo.data is passed through as it is; this builder does no conversion on it.
            prm.value = wkData.reqInfo.data;
            paramList.Add( prm );

            prm.param = "@LoadInfo";
            // The remapped mask, not the original kind, is what the procedure receives as
            // @LoadInfo.
            prm.value = (int)li_LoadInfo;
            paramList.Add( prm );

            // ログインの可否はログイン時にチェックしているので、ストアド側ではチェックしない

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// 機能付加情報設定ルール情報一括取得クエリ作成
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void ReconstructParameterQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // This uses the same request type as GetParameterQuery, but it calls the reconstruct
            // procedure and sends the kind under a different parameter name.
            ContentsGetParam wkData = (ContentsGetParam)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null || wkData.reqInfo == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_ContentsParameterReconstruct";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            // As in GetParameterQuery, optInfo must be non-null for this sysID read to succeed.
            prm.value = BesUtil.IsNullEmpty(wkData.optInfo.sysID, BesEnviroment.SystemID, (short)0);
            paramList.Add( prm );

            prm.param = "@ItemID";
            // The kind goes out as @ItemID without the CameraParam-to-ScreenParam remapping that
            // GetParameterQuery applies, so a camera request reaches this procedure unchanged.
            prm.value = (int)wkData.reqInfo.kind;
            paramList.Add( prm );

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// コンテンツ一件情報取得クエリ実行パラメータ作成
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void GetInformationQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // Only the null check guards this request; every field below is read from wkData
            // directly.
            ContentsGetInfomation wkData = (ContentsGetInfomation)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_ContentsInfoGet";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            // This uses BesUtil.IsNull rather than IsNullEmpty on the request's own sysID, with
            // BesEnviroment.SystemID and (short)0 as the further arguments.
            prm.value = BesUtil.IsNull(wkData.sysID, BesEnviroment.SystemID, (short)0);
            paramList.Add( prm );

            prm.param = "@EContentID";
            prm.value = wkData.entityID;
            paramList.Add( prm );

            prm.param = "@Load";
            // load is converted to uint first and then to int before it is sent.
            prm.value = (int)(uint)wkData.load;
            paramList.Add( prm );

            prm.param = "@IsPrmtUserID";
            // isUserPermissionUser is sent as @IsPrmtUserID alongside the entity ID and load mask.
            prm.value = wkData.isUserPermissionUser;
            paramList.Add( prm );

            // ログイン情報チェックは、ログイン時にチェックするので、ストアド側ではチェックしない

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            // ID管理KIND1（情報取得仮ID）
            prm.param = "@RequestID";
            // Here @RequestID is an input taken from the request. AddInformationQuery, by
            // contrast, declares @RequestID as an output that the procedure fills.
            prm.value = wkData.requestID;
            paramList.Add( prm );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// 証拠品ルール検索クエリ実行パラメータ作成
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void SearchEvidenceRuleQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // The search request is flat, with no reqInfo/optInfo split. Every criterion below is
            // sent on every call, including any that are null.
            EvidenceRuleSearchParam wkData = (EvidenceRuleSearchParam)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_EvidenceRuleSearch";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            // The system ID is chosen by BesUtil.IsNullEmpty from the request's sysID, with the
            // environment ID and (short)0 as the further arguments.
            prm.value = BesUtil.IsNullEmpty(wkData.sysID, BesEnviroment.SystemID, (short)0);
            paramList.Add( prm );

            prm.param = "@EvidenceID";
            prm.value = wkData.evidenceID;
            paramList.Add( prm );

            prm.param = "@Name";
            prm.value = wkData.name;
            paramList.Add( prm );

            prm.param = "@Priority";
            prm.value = wkData.priority;
            paramList.Add( prm );

            prm.param = "@Bookmark";
            prm.value = wkData.bookmark;
            paramList.Add( prm );

            prm.param = "@Classify";
            prm.value = wkData.classify;
            paramList.Add( prm );

            prm.param = "@Field1";
            prm.value = wkData.field1;
            paramList.Add( prm );

            prm.param = "@Field2";
            prm.value = wkData.field2;
            paramList.Add( prm );

            prm.param = "@Field3";
            prm.value = wkData.field3;
            paramList.Add( prm );

            prm.param = "@Field4";
            prm.value = wkData.field4;
            paramList.Add( prm );

            prm.param = "@Field5";
            prm.value = wkData.field5;
            paramList.Add( prm );

            prm.param = "@Officer1";
            prm.value = wkData.officer1;
            paramList.Add( prm );

            prm.param = "@Officer2";
            prm.value = wkData.officer2;
            paramList.Add( prm );

            prm.param = "@Shift";
            prm.value = wkData.shift;
            paramList.Add( prm );

            prm.param = "@Impossible";
            // The search request supplies impossibleDel, retention and invalid directly, not
            // through an options object as in the change and add builders.
            prm.value = wkData.impossibleDel;
            paramList.Add( prm );

            prm.param = "@Retention";
            prm.value = wkData.retention;
            paramList.Add( prm );

            prm.param = "@Invalid";
            prm.value = wkData.invalid;
            paramList.Add( prm );

            // ログインの可否はログイン時にチェックしているので、ストアド側ではチェックしない

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            prm.param = "@ContentsKind";
            // @ContentsKind is appended after @ProcUserID here, while the change and add builders
            // place it inside the optional block.
            prm.value = wkData.contentskind;
            paramList.Add( prm );


            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// 証拠品ルール新規クエリ実行パラメータ作成
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void AddEvidenceRuleQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // The required columns come from reqInfo and the optional ones from optInfo. Only
            // reqInfo is validated; a null optInfo simply leaves the optional block out.
            EvidenceRuleSet wkData = (EvidenceRuleSet)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null || wkData.reqInfo == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_EvidenceRuleAdd";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@Priority";
            prm.value = wkData.reqInfo.priority;
            paramList.Add( prm );

            prm.param = "@Impossible";
            prm.value = wkData.reqInfo.impossibleDel;
            paramList.Add( prm );

            prm.param = "@Retention";
            prm.value = wkData.reqInfo.retention;
            paramList.Add( prm );

            prm.param = "@Name";
            prm.value = wkData.reqInfo.name;
            paramList.Add( prm );

            prm.param = "@Drives";
            // Drives are required on add, so they are built from reqInfo. In
            // ChangeEvidenceRuleQuery they are optional and come from optInfo.
            prm.value = CreateEvidenceDriveXML( wkData.reqInfo.drives );
            paramList.Add( prm );

            // With optInfo null, the list goes straight from @Drives to @ProcUserID, and
            // @PermissionDisabled and @DriveDisabled are not sent.
            if( wkData.optInfo != null )
            {
                prm.param = "@Bookmark";
                prm.value = wkData.optInfo.Bookmark;
                paramList.Add( prm );

                prm.param = "@Classify";
                prm.value = wkData.optInfo.classify;
                paramList.Add( prm );

                prm.param = "@Field1";
                prm.value = wkData.optInfo.field1;
                paramList.Add( prm );

                prm.param = "@Field2";
                prm.value = wkData.optInfo.field2;
                paramList.Add( prm );

                prm.param = "@Field3";
                prm.value = wkData.optInfo.field3;
                paramList.Add( prm );

                prm.param = "@Field4";
                prm.value = wkData.optInfo.field4;
                paramList.Add( prm );

                prm.param = "@Field5";
                prm.value = wkData.optInfo.field5;
                paramList.Add( prm );

                prm.param = "@Officer1";
                prm.value = wkData.optInfo.officer1;
                paramList.Add( prm );

                prm.param = "@Officer2";
                prm.value = wkData.optInfo.officer2;
                paramList.Add( prm );

                prm.param = "@Shift";
                prm.value = wkData.optInfo.shift;
                paramList.Add( prm );

                prm.param = "@Permit";
                prm.value = CreateEvidencePermit( wkData.optInfo.permission );
                paramList.Add( prm );

                prm.param = "@Invalid";
                prm.value = wkData.optInfo.invalid;
                paramList.Add( prm );

                prm.param = "@ContentsKind";
                prm.value = wkData.optInfo.contentskind;
                paramList.Add( prm );

                // This is the same fallback as in ChangeEvidenceRuleQuery. Both flags null means
                // both parameters take optInfo.invalid; otherwise each flag is sent as it is.
                if( wkData.optInfo.permissionDisabled == null && wkData.optInfo.driveDisabled == null )
                {
                    prm.param = "@PermissionDisabled";
                    prm.value = wkData.optInfo.invalid;
                    paramList.Add( prm );

                    prm.param = "@DriveDisabled";
                    prm.value = wkData.optInfo.invalid;
                    paramList.Add( prm );
                }
                else
                {
                    prm.param = "@PermissionDisabled";
                    prm.value = wkData.optInfo.permissionDisabled;
                    paramList.Add( prm );

                    prm.param = "@DriveDisabled";
                    prm.value = wkData.optInfo.driveDisabled;
                    paramList.Add( prm );
                }

            }

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            // This output parameter receives the new rule's ID. Its value holds the SqlDbType.Int
            // enum member instead of data, and the output flag is switched on for it.
            prm.param = "@EvidenceID";
            prm.value = System.Data.SqlDbType.Int;
            prm.output = true;
            paramList.Add( prm );

            prm.param = "@RegMax";
            prm.value = wkData.regMax;
            // The output flag has to be turned off again here. prm is reused, so without this line
            // @RegMax and @CheckDrive would also be marked as outputs.
            prm.output = false;
            paramList.Add( prm );

            // 運用ID登録先Drive名コストチェックあり
            prm.param = "@CheckDrive";
            // The drive check is switched on for every add; no field of the request affects it.
            prm.value = true;
            prm.output = false;
            paramList.Add( prm );

            prm.output = false;

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }
        #endregion

        /// <summary>
        /// コンテンツ新規クエリ実行パラメータ
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void VideoEntityAddQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // The check covers wkData and reqEntity, while @AutoLink below reads reqInfo.
            ContentsEntitySet wkData = (ContentsEntitySet)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null || wkData.reqEntity == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_ContentsAdd";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@AutoLink";
            prm.value = wkData.reqInfo.autoLink;
            paramList.Add( prm );

            prm.param = "@EventsWrite";
            // The event-table flag comes from BesUtil.GetEventTableUpdateFlg on each call, not
            // from the request.
            prm.value = BesUtil.GetEventTableUpdateFlg();
            paramList.Add( prm );

            prm.param = "@Param";
            // CreateAddEntityParam takes wkData by ref, so it can replace the object this local
            // points to before the remaining parameters are read.
            prm.value = CreateAddEntityParam( ref wkData );
            paramList.Add( prm );

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            prm.param = "@EContentID";
            // The new content ID comes back through this output, typed by the SqlDbType.Int placed
            // in value.
            prm.value = System.Data.SqlDbType.Int;
            prm.output = true;
            paramList.Add( prm );

            // Resetting output after the final Add leaves prm clean; no more parameters follow in
            // this method.
            prm.output = false;

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// コンテンツ新規クエリ実行パラメータ
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void AddInformationQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // This overload feeds the same gsp_ContentsAdd procedure as VideoEntityAddQuery. It
            // adds @ProcEContID, the clear flags and a @RequestID output.
            ContentsAddInfo wkData = (ContentsAddInfo)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null || wkData.reqInfo == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_ContentsAdd";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@ProcEContID";
            // entityID from the request is sent as @ProcEContID, separate from the @EContentID
            // output that returns the stored ID.
            prm.value = wkData.reqInfo.entityID;
            paramList.Add( prm );

            prm.param = "@AutoLink";
            prm.value = wkData.reqInfo.autoLink;
            paramList.Add( prm );

            prm.param = "@EventsWrite";
            prm.value = BesUtil.GetEventTableUpdateFlg();
            paramList.Add( prm );

            prm.param = "@Param";
            // wkData is passed by ref, and the clear flags below are read after this call. They
            // therefore come from whatever object wkData points to once CreateAddEntityParam
            // returns.
            prm.value = CreateAddEntityParam( ref wkData );
            paramList.Add( prm );

            // Thirteen clear flags follow, each taken straight from reqInfo. Note that
            // @ParamInfoClear is read from parameterClear.
            prm.param = "@FileClear";
            prm.value = wkData.reqInfo.fileClear;
            paramList.Add( prm );

            prm.param = "@BookClear";
            prm.value = wkData.reqInfo.bookClear;
            paramList.Add( prm );

            prm.param = "@OfficerClear";
            prm.value = wkData.reqInfo.officerClear;
            paramList.Add( prm );

            prm.param = "@EventsClear";
            prm.value = wkData.reqInfo.eventsClear;
            paramList.Add( prm );

            prm.param = "@FileInfoClear";
            prm.value = wkData.reqInfo.fileinfoClear;
            paramList.Add( prm );

            prm.param = "@GPIOClear";
            prm.value = wkData.reqInfo.gpioClear;
            paramList.Add( prm );

            prm.param = "@CaseFileClear";
            prm.value = wkData.reqInfo.caseFileClear;
            paramList.Add( prm );

            prm.param = "@DriveClear";
            prm.value = wkData.reqInfo.driveClear;
            paramList.Add( prm );

            prm.param = "@InputInfoClear";
            prm.value = wkData.reqInfo.inputInfoClear;
            paramList.Add( prm );

            prm.param = "@StreamInfoClear";
            prm.value = wkData.reqInfo.streamInfoClear;
            paramList.Add( prm );

            prm.param = "@PresetInfoClear";
            prm.value = wkData.reqInfo.presetInfoClear;
            paramList.Add( prm );

            prm.param = "@ParamInfoClear";
            prm.value = wkData.reqInfo.parameterClear;
            paramList.Add( prm );

            prm.param = "@LoginInfoClear";
            prm.value = wkData.reqInfo.loginInfoClear;
            paramList.Add( prm );

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            // Two outputs close the list: the stored content ID and the request ID. Both use
            // SqlDbType.Int as their value.
            prm.param = "@EContentID";
            prm.value = System.Data.SqlDbType.Int;
            prm.output = true;
            paramList.Add( prm );

            // 要求IDの設定
            prm.param = "@RequestID";
            // output is still true from @EContentID; it is set again here so this parameter is
            // marked as an output on its own terms.
            prm.value = System.Data.SqlDbType.Int;
            prm.output = true;
            paramList.Add( prm );

            prm.output = false;

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// コンテンツ更新クエリ実行パラメータ
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void ChangeInformationQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // Only wkData and reqInfo are checked. The entity ID, autoLink and logAdd all come
            // from reqInfo.
            ContentsChangeInfo wkData = (ContentsChangeInfo)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null || wkData.reqInfo == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_ContentsChange";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@EContentID";
            prm.value = wkData.reqInfo.entityID;
            paramList.Add( prm );

            prm.param = "@AutoLink";
            prm.value = wkData.reqInfo.autoLink;
            paramList.Add( prm );

            prm.param = "@Param";
            // CreateChangeEntityParam takes wkData by ref. Here @Param is added before
            // @EventsWrite, the reverse of the order used by the add builders.
            prm.value = CreateChangeEntityParam( ref wkData );
            paramList.Add( prm );

            prm.param = "@EventsWrite";
            prm.value = BesUtil.GetEventTableUpdateFlg();
            paramList.Add( prm );

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            prm.param = "@LogAdd";
            // logAdd is converted to int before it is sent.
            prm.value = (int)wkData.reqInfo.logAdd;
            paramList.Add( prm );

            prm.param = "@ChangedStatus";
            // @ChangedStatus is returned as an int output. @DelFileName, which follows, is an
            // NVarChar output limited to 255 characters by size.
            prm.value = System.Data.SqlDbType.Int;
            prm.output = true;
            paramList.Add( prm );

            prm.param = "@DelFileName";
            prm.value = System.Data.SqlDbType.NVarChar;
            // size stays set on prm after this line. No further parameter is added in this method,
            // so it affects only @DelFileName.
            prm.size = 255;
            prm.output = true;
            paramList.Add( prm );


            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// 案件結合開始クエリ実行パラメータ
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void MergeCaseFileQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // The merge is identified only by lockID. No system ID is sent, unlike the other
            // content builders.
            ContentsGetLocked wkData = (ContentsGetLocked)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_ContentsMergeCaseFile";

            paramList = new List<SQLParameter>();

            prm.param = "@LockID";
            prm.value = wkData.lockID;
            paramList.Add( prm );

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// コンテンツ削除クエリ実行パラメータ
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void VideoEntityDelQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            ContentsDel wkData = (ContentsDel)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            // The procedure name has no dbo. schema prefix, unlike the evidence-rule and add
            // builders, so SQL Server resolves it through the connection's default schema.
            wkQuery.Command = "gsp_ContentsDel";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@EContentID";
            prm.value = wkData.entityID;
            paramList.Add( prm );

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add( prm );

            // The procedure returns a file name through this output, with value carrying
            // SqlDbType.NVarChar and size limiting it to 255 characters.
            prm.param = "@DelFileName";
            prm.value = System.Data.SqlDbType.NVarChar;
            prm.size = 255;
            prm.output = true;
            paramList.Add( prm );


            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// コンテンツ横断または、フラグ設定呼出時
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void SearchContentsQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            ContentsSearchParam wkData = (ContentsSearchParam)e.Info;
            // This builder names its reused parameter variable wkItem; it works the same way as
            // prm elsewhere.
            SQLParameter wkItem = new SQLParameter();

            // 引数チェック
            if (wkData == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "gsp_ContentsSearch";

            // GPIOName criteria are rewritten to GPIOAndFileInfoEv in both the OR groups and the
            // AND groups. A null or empty group list is skipped.
            if(wkData.orItems != null && wkData.orItems.Count != 0)
            {
                foreach (List<ContentsSearchParam.IContentsSearchItem> searchItemList in wkData.orItems)
                {
                    foreach (ContentsSearchParam.IContentsSearchItem searchItem in searchItemList)
                    {
                        // The lists hold interface references, so this assignment changes the
                        // caller's search item itself. A second call with the same request
                        // therefore finds no GPIOName left to rewrite.
                        if (searchItem.ItemID == ContentsSearchParam.ContentsSearchItemID.GPIOName)
                        {
                            searchItem.ItemID = ContentsSearchParam.ContentsSearchItemID.GPIOAndFileInfoEv;
                        }
                    }
                }
            }
            if(wkData.andItems != null && wkData.andItems.Count != 0)
            {
                foreach (List<ContentsSearchParam.IContentsSearchItem> searchItemList in wkData.andItems)
                {
                    foreach (ContentsSearchParam.IContentsSearchItem searchItem in searchItemList)
                    {
                        if (searchItem.ItemID == ContentsSearchParam.ContentsSearchItemID.GPIOName)
                        {
                            searchItem.ItemID = ContentsSearchParam.ContentsSearchItemID.GPIOAndFileInfoEv;
                        }
                    }
                }
            }

            
            // Param 設定
            paramList = new List<SQLParameter>();

            wkItem.param = "@SystemID";
            wkItem.value = BesEnviroment.SystemID;
            paramList.Add( wkItem );

            wkItem.param = "@MaxLimit";
            wkItem.value = wkData.maxLimit;
            paramList.Add( wkItem );

            wkItem.param = "@ContStatus";
            // A null status stays null. Otherwise the status is converted to int, so a status
            // given as an enum is sent as its numeric value.
            wkItem.value = ( wkData.contStatus == null ? (int?)null : (int)wkData.contStatus );
            paramList.Add( wkItem );

            wkItem.param = "@Param";
            // CreateSearchParam runs after the rewrite above, so the GPIOName criteria it
            // serialises already carry the GPIOAndFileInfoEv ID.
            wkItem.value = CreateSearchParam( wkData );
            paramList.Add( wkItem );

            wkItem.param = "@ProcUserID";
            wkItem.value = procUserID;
            paramList.Add( wkItem );

            wkItem.param = "@SearchAV3";
            // GetValueOrDefault turns a null here into its type's default value, so the procedure
            // never receives null for these switches.
            wkItem.value = wkData.searchAv3.GetValueOrDefault();
            paramList.Add( wkItem );

            wkItem.param = "@SearchMP4";
            wkItem.value = wkData.searchMP4.GetValueOrDefault();
            paramList.Add( wkItem );

            wkItem.param = "@CanDevideResult";
            wkItem.value = wkData.canDevideResult.GetValueOrDefault();
            paramList.Add( wkItem );

            wkItem.param = "@DevideTargetIDs";
            // The IDs are joined with a comma and a space. Example: [3, 7, 12] gives "3, 7, 12". A
            // null list sends null, and an empty list sends an empty string.
            wkItem.value = ( wkData.devideTargetIDs == null ? (string)null
                : string.Join( ", ", wkData.devideTargetIDs.ConvertAll<string>( x => x.ToString() ).ToArray() ) );
            paramList.Add( wkItem );

            wkItem.param = "@ExcludeDivideUnmanaged";
            // excludeDevideUnmanaged is sent without GetValueOrDefault, so whatever value it
            // holds, null included, passes through unchanged.
            wkItem.value = wkData.excludeDevideUnmanaged;
            paramList.Add( wkItem );

            wkItem.param = "@boSplitIncludeCtrlFlag";
            wkItem.value = wkData.boSplitIncludeCtrlFlag.GetValueOrDefault();
            paramList.Add( wkItem );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// コンテンツ横断または、フラグ設定呼出時
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void SearchMP4ContentsQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // Only the null check guards the request. No @ProcUserID is sent for this search.
            ContentsMP4SearchParam wkData = (ContentsMP4SearchParam)e.Info;
            SQLParameter wkItem = new SQLParameter();

            // 引数チェック
            if( wkData == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "gsp_ContentsMP4Search";

            // Param 設定
            paramList = new List<SQLParameter>();

            wkItem.param = "@SystemID";
            wkItem.value = BesEnviroment.SystemID;
            paramList.Add( wkItem );

            wkItem.param = "@EContentsID";
            // The content ID and MP4 content ID go out as separate parameters, followed by the
            // request ID used by the procedure.
            wkItem.value = wkData.contentsID;
            paramList.Add( wkItem );

            wkItem.param = "@MP4EContentsID";
            wkItem.value = wkData.mp4contentsID;
            paramList.Add( wkItem );

            // ID管理KIND1（情報取得仮ID）
            wkItem.param = "@RequestID";
            wkItem.value = wkData.requestID;
            paramList.Add( wkItem );

            wkItem.param = "@Param";
            // The search criteria are serialised by CreateMP4SearchParam into the single @Param
            // value.
            wkItem.value = CreateMP4SearchParam( wkData );
            paramList.Add( wkItem );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }


        #region ディスク書込

        /// <summary>
        /// ディスク書込ルール検索クエリ実行パラメータ
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void GetPulishRuleQuery( ref GetQueryArgs e )
        {
            // This builder reads nothing from e.Info and has no argument check. The list holds
            // only the system ID, so any e.Info is ignored.
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            SQLParameter prm = new SQLParameter();

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "gsp_PublishRulesSearch";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }

        /// <summary>
        /// ディスク書込開始クエリ実行パラメータ
        /// </summary>
        /// <param name="e">クエリ実行用パラメータ</param>
        protected void AddPublishInformationQuery( ref GetQueryArgs e )
        {
            QueryParameter wkQuery = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // Only the null check guards the request. The rule, priority, retention, comments,
            // e-mails and case number are all read from wkData.
            ContentsPublishAddInfo wkData = (ContentsPublishAddInfo)e.Info;
            SQLParameter prm = new SQLParameter();

            // 引数チェック
            if( wkData == null )
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            e.Transaction = false;      // 処理の中でトランザクションを張る

            wkQuery.Stored = true;      // ストアド設定
            wkQuery.ErrorCheck = true;  // エラーチェック
            wkQuery.Command = "dbo.gsp_PublishAdd";

            paramList = new List<SQLParameter>();

            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add( prm );

            prm.param = "@EContentsID";
            prm.value = wkData.contentsID;
            paramList.Add( prm );

            prm.param = "@PublishRuleID";
            prm.value = wkData.publishRuleID;
            paramList.Add( prm );


            prm.param = "@PublishUserID";
            // The publishing user is always the manager's procUserID, not a value from the
            // request.
            prm.value = procUserID;
            paramList.Add( prm );

            prm.param = "@PublishPriority";
            prm.value = wkData.publishRulePriority;
            paramList.Add( prm );

            prm.param = "@PublishComments";
            prm.value = wkData.publishComments;
            paramList.Add( prm );

            prm.param = "@PublishEmails";
            prm.value = wkData.publishEmails;
            paramList.Add( prm );

            prm.param = "@PublishRetention";
            prm.value = wkData.publishRuleRetention;
            paramList.Add( prm );

            prm.param = "@PublishCaseFile";
            // caseNumber is sent under the name @PublishCaseFile.
            prm.value = wkData.caseNumber;
            paramList.Add( prm );

            prm.param = "@PublishID";
            // The ID of the new publish entry comes back through this output, typed by
            // SqlDbType.Int.
            prm.value = System.Data.SqlDbType.Int;
            prm.output = true;
            paramList.Add( prm );

            // output is cleared after the last Add, so prm is left with the flag off when the
            // method ends.
            prm.output = false;

            wkQuery.Parameter = paramList;  // パラメータ設定
            queryList.Add( wkQuery );       // クエリリスト追加
            e.Query = queryList;            // クエリパラメータ設定
        }
        
        #endregion
    }
}
