/*
 * Runs group operations against the database layer inherited from BaseManager: listing groups,
 * listing them with details, adding, deleting and changing a group, setting a group's member
 * users, reading one group's details, and reading the last update time of group information. Each
 * public method claims procExe.SyncFlag under a lock or returns ErrorGenericBusy, fills a ProcInfo
 * with a ProcID and the caller's object, and hands it to a protected worker that calls ExecuteSQL.
 * The worker then turns returned rows or output parameters into result objects. GetQuery maps each
 * of the eight ProcIDs used here to a builder that lists one stored-procedure QueryParameter with
 * its SQL parameters. A worker failure is rethrown as an exception, so one catch block fills the
 * DBErrorInfo and a finally block calls EndServer.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// グループ管理クラス
    /// </summary>
    class GroupManager : BaseManager, IGroupManager
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GroupManager(bool useInfo) : base(useInfo) { }

        /// <summary>
        /// グループ一覧取得
        /// </summary>
        /// <param name="param">パラメータ[in]</param>
        /// <param name="result">検索結果[out]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID SearchList(GroupSearchParam param, out GroupSearchResult result, out DBErrorInfo err)
        {
            // The out values are set before the disposal and busy checks, so every return,
            // including the busy one, gives the caller a freshly created result and error record.
            err = new DBErrorInfo();
            result = new GroupSearchResult();

            ThrowDisposeExcept();
            // The test and the set of procExe.SyncFlag happen inside one lock, so two threads
            // cannot both see false and both go on. A second concurrent call on this manager is
            // turned away rather than queued.
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    // This return comes before the flag is claimed, so unlike the later returns it
                    // does not call EndServer.
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // The parameter is checked only after the busy flag has been claimed. This return
            // happens outside the try, so it calls EndServer itself.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // retc stays ErrorSuccess unless the worker reports a failure. The catch block relies
            // on this to tell a worker failure, whose code it keeps, from any other exception,
            // which it replaces with ErrorGroupSearch.
            BesErrorID retc = BesErrorID.ErrorSuccess;
            // procInfo is declared outside the try so that the catch block can still read
            // procInfo.err when ProcInit, the worker or the result cast throws.
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                // GroupSearch is one of the ProcIDs GetQuery handles; it selects GroupSearchQuery,
                // which names dbo.gsp_GroupInfoSearch.
                procInfo.proc = ProcID.GroupSearch;
                // GroupSearchQuery casts its e.Info to GroupSearchParam, matching the object
                // stored here.
                procInfo.obj = param;

                retc = SearchGroup(ref procInfo);
                // A failing worker code is turned into an exception so that logging and error
                // filling happen in one place, the catch block below. At that point retc already
                // holds the worker's code.
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("Search group Error");
                }

                // SearchGroup assigns retData only on the database path. When IsDBUse is false,
                // this cast sees whatever retData held before the worker ran.
                result = (GroupSearchResult)procInfo.retData;
            }
            catch (Exception ex)
            {
                // On this path err is replaced by the worker's error record, and the DBErrorInfo
                // created at entry is dropped.
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                // Workers clear err.err before calling ExecuteSQL, so empty text here means
                // nothing set one during the call. The exception's own message, such as "Search
                // group Error", is then used.
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                // Example: if SearchGroup returns a failure code, retc keeps that code. If instead
                // the cast above throws, retc is still ErrorSuccess and becomes ErrorGroupSearch.
                if (BesErrorUtl.IsSuccess(retc))
                {
                    retc = BesErrorID.ErrorGroupSearch;
                }
            }
            finally
            {
                // EndServer is reached on every path that claimed SyncFlag: here for the try, and
                // directly in the parameter check above.
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// グループ一覧詳細取得
        /// </summary>
        /// <param name="param">パラメータ[in]</param>
        /// <param name="result">検索結果[out]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID SearchDetailList(
            GroupSearchParam param,
            out GroupSearchResultDetail result,
            out DBErrorInfo err)
        {
            // This follows the same claim, check and error pattern as SearchList. Only the ProcID,
            // the worker and the result type differ.
            err = new DBErrorInfo();
            result = new GroupSearchResultDetail();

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

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retc = BesErrorID.ErrorSuccess;
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                // GroupSearchDetail shares GroupSearchQuery with GroupSearch. The builder only
                // swaps the procedure name to dbo.gsp_GroupInfoSearchDetail, so both send the same
                // parameters.
                procInfo.proc = ProcID.GroupSearchDetail;
                procInfo.obj = param;

                // SearchGroupDetail, unlike SearchGroup, also reads the member list, AD connection
                // fields and permission masks from each row.
                retc = SearchGroupDetail(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("Search group detail Error");
                }

                result = (GroupSearchResultDetail)procInfo.retData;
            }
            catch (Exception ex)
            {
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(retc))
                {
                    // The fallback code is ErrorGroupSearch, the same one SearchList uses, so the
                    // two cannot be told apart by this code alone.
                    retc = BesErrorID.ErrorGroupSearch;
                }
            }
            finally
            {
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// グループ追加
        /// </summary>
        /// <param name="groupSet">グループセットパラメータ[in]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <param name="groupID">グループID[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID Add(GroupSet groupSet, out int groupID, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // groupID stays 0 on every failure path, including the busy and invalid-parameter
            // returns.
            groupID = 0;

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

            // reqInfo must be present because GroupAddQuery reads the name and the machine and AD
            // flags from it. optInfo may be null.
            if ((groupSet == null) || (groupSet.reqInfo == null))
            {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retc = BesErrorID.ErrorSuccess;
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                procInfo.proc = ProcID.GroupAdd;
                // GroupAddQuery casts e.Info back to GroupSet and checks it and reqInfo again
                // before building the call to dbo.gsp_GroupInfoAdd.
                procInfo.obj = groupSet;

                retc = AddGroup(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("Add group Error");
                }

                // AddGroup puts the @GroupID output value into retData, and this unboxing cast
                // needs a boxed int there. If the cast throws, retc is still ErrorSuccess, so the
                // catch maps it to ErrorGroupAdd.
                groupID = (int)procInfo.retData;
            }
            catch (Exception ex)
            {
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(retc))
                {
                    retc = BesErrorID.ErrorGroupAdd;
                }
            }
            finally
            {
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// グループ情報削除
        /// </summary>
        /// <param name="groupDel">パラメータ[in]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID Del(GroupDel groupDel, out DBErrorInfo err)
        {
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

            // Unlike Add, Del looks at nothing in groupDel before claiming the flag and running
            // the worker.
            BesErrorID retc = BesErrorID.ErrorSuccess;
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                // GroupDel selects GroupDelQuery, which sends SystemID, groupDel.groupID and the
                // processing user to dbo.gsp_GroupInfoDel.
                procInfo.proc = ProcID.GroupDel;
                procInfo.obj = groupDel;
                procInfo.version = 1;

                retc = DelGroup(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("Delete group Error");
                }
            }
            catch (Exception ex)
            {
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(retc))
                {
                    retc = BesErrorID.ErrorGroupDel;
                }
            }
            finally
            {
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// グループ情報変更
        /// </summary>
        /// <param name="changeInfo">変更グループ情報パラメータ[in]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID ChangeInfo(
            GroupChangeInfo changeInfo,
            out DBErrorInfo err)
        {
            ThrowDisposeExcept();
            err = new DBErrorInfo();

            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            // changeInfo is not checked here. ChangeGroupInfoQuery rejects a null changeInfo or
            // reqInfo by setting e.ErrID to InvalidParam and throwing.
            BesErrorID retc = BesErrorID.ErrorSuccess;
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                procInfo.proc = ProcID.GroupChangeInfo;
                procInfo.obj = changeInfo;

                // The ref argument makes this call resolve to the protected ChangeInfo(ref
                // ProcInfo) overload, not back to this public method.
                retc = ChangeInfo(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("Change group info error");
                }
            }
            catch (Exception ex)
            {
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(retc))
                {
                    // A failure code from the worker is kept; any other exception is reported as
                    // ErrorGroupChangeInfo.
                    retc = BesErrorID.ErrorGroupChangeInfo;
                }
            }
            finally
            {
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// ユーザ所属グループ設定
        /// </summary>
        /// <param name="param">パラメータ[in]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID BelongUser(GroupBelongUserSet param, out DBErrorInfo err)
        {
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

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retc = BesErrorID.ErrorSuccess;
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                // GroupBelongUser selects SetUserBelongToGroupQuery. That builder passes
                // param.users through CreateIDXML and sends the result as @XMLParam to
                // gsp_BelongGroupSet, with param.noDeleteExist as a separate flag.
                procInfo.proc = ProcID.GroupBelongUser;
                procInfo.obj = param;
                
                retc = SetBelongUser(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("Set user belong to group error");
                }
            }
            catch (Exception ex)
            {
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(retc))
                {
                    retc = BesErrorID.ErrorGroupBelongUser;
                }
            }
            finally
            {
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// グループ詳細情報取得
        /// </summary>
        /// <param name="param">パラメータ[in]</param>
        /// <param name="groupInfo">検索結果[out]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID GetGroupInformation(
            GroupGetInformation param,
            out GroupDetailInfo groupInfo,
            out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            groupInfo = new GroupDetailInfo();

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

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID retc = BesErrorID.ErrorSuccess;
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                procInfo.proc = ProcID.GroupGetInformation;
                procInfo.obj = param;

                // GetGroupDetailInfo runs two queries, the group row and then its member rows. So
                // on the database path, one call here makes two ExecuteSQL calls under the same
                // claimed flag.
                retc = GetGroupDetailInfo(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("An error occured during getting the detail information");
                }

                // retData is assigned only after both queries succeed, or when IsDBUse is false,
                // where whatever ExecuteSQL left is passed on.
                groupInfo = (GroupDetailInfo)procInfo.retData;
            }
            catch (Exception ex)
            {
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(retc))
                {
                    retc = BesErrorID.ErrorGroupGetInfo;
                }
            }
            finally
            {
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// グループ情報取得時最終更新時刻取得
        /// </summary>
        /// <param name="updateTime">グループ情報取得時最終更新時刻[out]</param>
        /// <param name="err">エラー情報[out]</param>
        /// <returns>実行結果</returns>
        public BesErrorID GetGroupInfoUpdateTime(out DateTime? updateTime, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // null is also the successful answer when the procedure returns no rows. Callers must
            // check the return code, not updateTime, to detect a failure.
            updateTime = null;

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

            BesErrorID retc = BesErrorID.ErrorSuccess;
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                ProcInit();

                // No obj is set: GetUpdateTimeQuery sends only the environment SystemID and
                // procUserID, so nothing from the caller reaches the query.
                procInfo.proc = ProcID.GroupSearchUpdateTime;

                retc = GetUpdateTime(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    throw new Exception("An error occured during getting update time");
                }

                // The nullable cast accepts the null that GetUpdateTime stores when the result has
                // no rows.
                updateTime = (DateTime?)procInfo.retData;
            }
            catch (Exception ex)
            {
                err = procInfo.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(retc))
                {
                    // The fallback code ErrorGroupGetInfo is shared with GetGroupInformation.
                    retc = BesErrorID.ErrorGroupGetInfo;
                }
            }
            finally
            {
                EndServer();
            }
            return retc;
        }

        /// <summary>
        /// 各管理クラス破棄処理
        /// </summary>
        /// <param name="disposing">マネージ解放フラグ[in]</param>
        protected override bool Dispose(bool disposing)
        {
            // Managed cleanup goes to Disposing only when disposing is true. The method returns
            // true either way.
            if (disposing)
            {
                Disposing();
            }
            return true;
        }

        /// <summary>
        /// 各管理クラスデータ追加
        /// </summary>
        protected override bool GetQuery(object sender, ref GetQueryArgs e)
        {
            // Clearing Query first means a ProcID not listed below leaves no query at all, while
            // the method still returns true.
            e.Query = null;

            if (e.ID == ProcID.GroupAdd)
            {
                GroupAddQuery(ref e);
            }
            else if (e.ID == ProcID.GroupDel)
            {
                GroupDelQuery(ref e);
            }
            else if (e.ID == ProcID.GroupSearch ||
                e.ID == ProcID.GroupSearchDetail)
            {
                // Search and detailed search share one builder, which chooses the procedure name
                // from e.ID.
                GroupSearchQuery(ref e);
            }
            else if (e.ID == ProcID.GroupGetInformation)
            {
                GroupGetDetailQuery(ref e);
            }
            else if (e.ID == ProcID.GroupChangeInfo)
            {
                ChangeGroupInfoQuery(ref e);
            }
            else if (e.ID == ProcID.GroupSearchMember)
            {
                // GroupSearchMember has no public method of its own. GetGroupDetailInfo sets it on
                // its ProcInfo for the second, member query.
                GroupSearchMemberQuery(ref e);
            }
            else if (e.ID == ProcID.GroupBelongUser)
            {
                SetUserBelongToGroupQuery(ref e);
            }
            else if (e.ID == ProcID.GroupSearchUpdateTime)
            {
                GetUpdateTimeQuery(ref e);
            }

            return true;
        }

        /// <summary>
        /// グループ情報取得時最終更新時刻取得クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ</param>
        protected void GetUpdateTimeQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> paramList = null;
            SQLParameter prm = new SQLParameter();

            // Each builder in this class sets Transaction to false and returns a list with exactly
            // one stored-procedure QueryParameter that has ErrorCheck on.
            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "dbo.gsp_GroupInfoUpdateTimeGet";

            // Only the environment SystemID and the processing user ID are sent.
            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add(prm);

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// グループ一覧取得クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ</param>
        protected void GroupSearchQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            // e.Info is cast without a null check here. SearchList and SearchDetailList reject a
            // null param before the worker runs.
            GroupSearchParam grp = (GroupSearchParam)e.Info;
            SQLParameter prm = new SQLParameter();

            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "dbo.gsp_GroupInfoSearch";
            // Only the procedure name depends on the ProcID. Both procedures get the same nine
            // parameters, from @SystemID to @StrCol.
            if (e.ID == ProcID.GroupSearchDetail)
            {
                q.Command = "dbo.gsp_GroupInfoSearchDetail";
            }

            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            // Here the caller's sysID goes to BesUtil.IsNullEmpty with BesEnviroment.SystemID as
            // the other argument. The add, delete, change and membership builders always send the
            // environment value instead.
            prm.value = BesUtil.IsNullEmpty(grp.sysID, BesEnviroment.SystemID);
            paramList.Add(prm);

            prm.param = "@Name";
            prm.value = grp.name;
            paramList.Add(prm);

            prm.param = "@Note";
            prm.value = grp.note;
            paramList.Add(prm);

            prm.param = "@MachineGroup";
            // The three flags go through BesUtil.BoolValue before being sent, the same conversion
            // the add and change builders apply to these fields.
            prm.value = BesUtil.BoolValue(grp.machineGroup);
            paramList.Add(prm);

            prm.param = "@ADGroup";
            prm.value = BesUtil.BoolValue(grp.adGroup);
            paramList.Add(prm);

            prm.param = "@ADSync";
            prm.value = BesUtil.BoolValue(grp.adSync);
            paramList.Add(prm);

            prm.param = "@ADGUID";
            prm.value = grp.adGUID;
            paramList.Add(prm);

            // The search also accepts a user ID and a collation value, which are sent as given.
            prm.param = "@UserID";
            prm.value = grp.userID;
            paramList.Add(prm);

            prm.param = "@StrCol";
            prm.value = grp.collate;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// グループ情報削除クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ</param>
        protected void GroupDelQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            GroupDel grp = (GroupDel)e.Info;
            SQLParameter prm = new SQLParameter();

            if (q == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new System.Exception();
            }

            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "dbo.gsp_GroupInfoDel";

            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add(prm);

            prm.param = "@GroupID";
            // The group ID is the only value taken from the caller for a delete.
            prm.value = grp.groupID;
            paramList.Add(prm);

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// グループ登録クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ</param>
        protected void GroupAddQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();
            List<SQLParameter> paramList = null;
            GroupSet grp = (GroupSet)e.Info;
            SQLParameter prm = new SQLParameter();

            // This repeats the check Add makes before the worker runs. Setting e.ErrID and
            // throwing lets the failure come out as an exception from query building.
            if ((grp == null) || (grp.reqInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new System.Exception();
            }

            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "dbo.gsp_GroupInfoAdd";

            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add(prm);

            prm.param = "@Name";
            prm.value = grp.reqInfo.name;
            paramList.Add(prm);

            // @MaxRegCount comes from regMax on the GroupSet itself, not from reqInfo or optInfo.
            prm.param = "@MaxRegCount";
            prm.value = grp.regMax;
            paramList.Add(prm);

            prm.param = "@MachineGroup";
            prm.value = BesUtil.BoolValue(grp.reqInfo.machineGroup);
            paramList.Add(prm);

            prm.param = "@ADGroup";
            prm.value = BesUtil.BoolValue(grp.reqInfo.adGroup);
            paramList.Add(prm);

            prm.param = "@ADSync";
            prm.value = BesUtil.BoolValue(grp.reqInfo.adSync);
            paramList.Add(prm);

			// @ADSSL is read from reqInfo on add, while ChangeGroupInfoQuery reads it from
			// optInfo.
			prm.param = "@ADSSL";
            prm.value = BesUtil.BoolValue(grp.reqInfo.adSSL);
            paramList.Add(prm);

            // With optInfo null, the note, last sync time, AD domain, user, password, GUID and
            // both permission parameters are left out of the call entirely.
            if (grp.optInfo != null)
            {
                prm.param = "@Note";
                prm.value = grp.optInfo.note;
                paramList.Add(prm);

                prm.param = "@ADLastSync";
                // adLastSync is sent as a string built by BesUtil.CreateDateString. The read side
                // parses the ADLastSync column back with BesUtil.ParseDateTimeNoNull.
                prm.value = BesUtil.CreateDateString(grp.optInfo.adLastSync);
                paramList.Add(prm);

                prm.param = "@ADDomain";
                prm.value = grp.optInfo.adDomain;
                paramList.Add(prm);

                prm.param = "@ADUser";
                prm.value = grp.optInfo.adUser;
                paramList.Add(prm);

                prm.param = "@ADPassword";
                prm.value = grp.optInfo.adPassword;
                paramList.Add(prm);
				
                prm.param = "@ADGUID";
                prm.value = grp.optInfo.adGUID;
                paramList.Add(prm);

                prm.param = "@Permit";
                // One permission list feeds both @Permit and @DenyPermit. SearchGroupDetail and
                // GetGroupDetailInfo rebuild the list from the two stored columns with
                // BesUtil.SetPermissionList.
                prm.value = BesUtil.GetPermissionSerial(grp.optInfo.permission);
                paramList.Add(prm);

                prm.param = "@DenyPermit";
                prm.value = BesUtil.GetDenyPermissionSerial(grp.optInfo.permission);
                paramList.Add(prm);
            }

            // @ProcUserID is added after the optional block, so it is sent whether or not optInfo
            // is present.
            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add(prm);

            prm.param = "@GroupID";
            // @GroupID is an output parameter: its value slot holds SqlDbType.Int instead of data.
            // AddGroup reads the returned value from info.output[0] under the same name.
            prm.value = System.Data.SqlDbType.Int;
            prm.output = true;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// ユーザ所属グループ設定クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ</param>
        protected void SetUserBelongToGroupQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> paramList = null;
            GroupBelongUserSet info = (GroupBelongUserSet)e.Info;
            SQLParameter prm = new SQLParameter();

            // The users list is passed by ref to CreateIDXML, and the object it returns is sent
            // unchanged as @XMLParam.
            object userID = CreateIDXML(ref info.users);

            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new System.Exception();
            }

            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "gsp_BelongGroupSet";

            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add(prm);

            prm.param = "@GroupID";
            prm.value = info.groupID;
            paramList.Add(prm);

            prm.param = "@XMLParam";
            prm.value = userID;
            paramList.Add(prm);

            // noDeleteExist is sent as it stands, without the BesUtil conversion applied to flags
            // in the other builders.
            prm.param = "@NoDeleteExist";
            prm.value = info.noDeleteExist;
            paramList.Add(prm);

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// グループ情報変更クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ[in,out]</param>
        protected void ChangeGroupInfoQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> paramList = null;
            GroupChangeInfo info = (GroupChangeInfo)e.Info;
            SQLParameter prm = new SQLParameter();

            // A null info or reqInfo is rejected here rather than in the public ChangeInfo, by
            // setting InvalidParam on e.ErrID and throwing.
            if ((info == null) || (info.reqInfo == null))
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new System.Exception();
            }

            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "gsp_GroupInfoChange";

            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            prm.value = BesEnviroment.SystemID;
            paramList.Add(prm);

            prm.param = "@GroupID";
            // The group to change is identified by reqInfo.groupID. Every new field value comes
            // from optInfo.
            prm.value = info.reqInfo.groupID;
            paramList.Add(prm);

            // With optInfo null, only SystemID, GroupID and ProcUserID are sent. The call names a
            // group without supplying any field values.
            if (info.optInfo != null)
            {
                prm.param = "@Name";
                prm.value = info.optInfo.name;
                paramList.Add(prm);

                prm.param = "@Note";
                prm.value = info.optInfo.note;
                paramList.Add(prm);

                prm.param = "@MachineGroup";
                prm.value = BesUtil.BoolValue(info.optInfo.machineGroup);
                paramList.Add(prm);

                prm.param = "@ADGroup";
                prm.value = BesUtil.BoolValue(info.optInfo.adGroup);
                paramList.Add(prm);

                prm.param = "@ADSync";
                prm.value = BesUtil.BoolValue(info.optInfo.adSync);
                paramList.Add(prm);

                prm.param = "@ADLastSync";
                prm.value = BesUtil.CreateDateString(info.optInfo.adLastSync);
                paramList.Add(prm);

                prm.param = "@ADDomain";
                prm.value = info.optInfo.adDomain;
                paramList.Add(prm);

                prm.param = "@ADUser";
                prm.value = info.optInfo.adUser;
                paramList.Add(prm);

                prm.param = "@ADPassword";
                prm.value = info.optInfo.adPassword;
                paramList.Add(prm);
				
				prm.param = "@ADSSL";
                prm.value = BesUtil.BoolValue(info.optInfo.adSSL);
                paramList.Add(prm);
				
                prm.param = "@ADGUID";
                prm.value = info.optInfo.adGUID;
                paramList.Add(prm);

                prm.param = "@Permit";
                prm.value = BesUtil.GetPermissionSerial(info.optInfo.permission);
                paramList.Add(prm);

                prm.param = "@DenyPermit";
                prm.value = BesUtil.GetDenyPermissionSerial(info.optInfo.permission);
                paramList.Add(prm);
            }

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// グループ詳細情報取得クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ</param>
        protected void GroupGetDetailQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> paramList = null;
            GroupGetInformation grp = (GroupGetInformation)e.Info;
            SQLParameter prm = new SQLParameter();

            if (grp == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new System.Exception();
            }

            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "dbo.gsp_GroupDetailInfoGet";

            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            // BesUtil.IsNull receives the caller's sysID, the environment SystemID and (short)0.
            // GroupSearchMemberQuery passes the same three arguments, so both queries of one
            // GetGroupDetailInfo call use the same system value.
            prm.value = BesUtil.IsNull(grp.sysID, BesEnviroment.SystemID, (short)0);
            paramList.Add(prm);

            prm.param = "@GroupID";
            prm.value = grp.groupID;
            paramList.Add(prm);

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// グループメンバー取得クエリ
        /// </summary>
        /// <param name="e">クエリパラメータ[in,out]</param>
        protected void GroupSearchMemberQuery(ref GetQueryArgs e)
        {
            QueryParameter q = new QueryParameter();
            List<QueryParameter> queryList = new List<QueryParameter>();

            List<SQLParameter> paramList = null;
            // The member query casts e.Info to the same GroupGetInformation type as the detail
            // query, because GetGroupDetailInfo keeps the caller's obj for its second call. Unlike
            // GroupGetDetailQuery, it has no null check of its own.
            GroupGetInformation info = (GroupGetInformation)e.Info;
            SQLParameter prm = new SQLParameter();

            e.Transaction = false;

            q.Stored = true;
            q.ErrorCheck = true;
            q.Command = "dbo.gsp_GroupMemberGet";

            paramList = new List<SQLParameter>();
            prm.param = "@SystemID";
            prm.value = BesUtil.IsNull(info.sysID, BesEnviroment.SystemID, (short)0);
            paramList.Add(prm);

            prm.param = "@GroupID";
            prm.value = info.groupID;
            paramList.Add(prm);

            prm.param = "@ProcUserID";
            prm.value = procUserID;
            paramList.Add(prm);

            q.Parameter = paramList;
            queryList.Add(q);
            e.Query = queryList;
        }

        /// <summary>
        /// グループ追加
        /// </summary>
        /// <param name="info">処理情報[in,out]</param>
        /// <returns>実行結果</returns>
        protected BesErrorID AddGroup(ref ProcInfo info)
        {
            // err.err is cleared so that any text left after this call comes from it. The public
            // method falls back to the exception message when it stays empty.
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;

            retc = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                BesOutputLog.OutputError("Add group error");
                return retc;
            }

            //DBIO未使用時は正常時関数終了
            if (IsDBUse == false)
            {
                return BesErrorID.ErrorSuccess;
            }

            //登録したグループIDを返却データに設定
            if (IsNullEmptyHashTable(ref info.output) == false &&
                info.output[0].data.Contains("@GroupID"))
            {
                // If the output is empty or lacks @GroupID, retData is left untouched and success
                // is still returned. The int cast in Add then decides the outcome.
                info.retData = info.output[0].data["@GroupID"];
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// グループ削除
        /// </summary>
        /// <param name="info">処理情報[in,out]</param>
        /// <returns>実行結果</returns>
        protected BesErrorID DelGroup(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;

            // A delete returns no rows, so the ExecuteSQL code is the whole result.
            retc = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                BesOutputLog.OutputError("Delete group error");
                return retc;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// グループ情報を取得
        /// </summary>
        /// <param name="info">処理情報[in]</param>
        /// <returns>実行結果</returns>
        protected BesErrorID SearchGroup(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;
            // result is filled row by row and published to retData only after every row has
            // converted. A conversion exception partway through leaves retData unchanged and
            // reaches the public method's catch.
            GroupSearchResult result = new GroupSearchResult();

            retc = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                BesOutputLog.OutputError("Search group error");
                return retc;
            }

            //DBIO未使用時は正常時関数終了
            if (IsDBUse == false)
            {
                return BesErrorID.ErrorSuccess;
            }

            //データがないとき、エラー
            if (info.data == null)
            {
                // A null row list is treated as a failed query with ErrorDBRequest, whereas an
                // empty list gives an empty result and success.
                info.err.errID = DBErrorID.InvalidQuery;
                BesOutputLog.OutputError("Invalid data");
                return BesErrorID.ErrorDBRequest;
            }

            //データを格納
            for (int i = 0; i < info.data.Count; i++)
            {
                GroupInfo data = new GroupInfo();
                // Each ConvertInt width is paired with the cast on its result: 16 with short, 32
                // with int and 1 with bool. Change each pair together, since the cast must fit
                // what that width produces.
                data.sysID = (short)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                data.groupID = (int)BesUtil.ConvertInt(info.data[i].data["GroupID"], 32);
                data.name = BesUtil.ConvertString(info.data[i].data["GroupName"]);
                data.note = BesUtil.ConvertString(info.data[i].data["Note"]);
                data.machineGroup = (bool)BesUtil.ConvertInt(info.data[i].data["MachineGroup"], 1);
                data.adGroup = (bool)BesUtil.ConvertInt(info.data[i].data["ADGroup"], 1);
                data.adSync = (bool)BesUtil.ConvertInt(info.data[i].data["ADSync"], 1);
                data.adGUID = BesUtil.ConvertString(info.data[i].data["ADGUID"]);

                result.info.Add(data);
            }
            info.retData = result;

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// グループ詳細情報を取得
        /// </summary>
        /// <param name="info">処理情報[in]</param>
        /// <returns>実行結果</returns>
        protected BesErrorID SearchGroupDetail(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;
            // This is built the same way as SearchGroup, with extra columns, the member list and
            // the permission list added for each row.
            GroupSearchResultDetail result = new GroupSearchResultDetail();

            retc = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                BesOutputLog.OutputError("Search group detail error");
                return retc;
            }

            //DBIO未使用時は正常時関数終了
            if (IsDBUse == false)
            {
                return BesErrorID.ErrorSuccess;
            }

            //データがないとき、エラー
            if (info.data == null)
            {
                info.err.errID = DBErrorID.InvalidQuery;
                BesOutputLog.OutputError("Invalid data");
                return BesErrorID.ErrorDBRequest;
            }

            //データを格納
            for (int i = 0; i < info.data.Count; i++)
            {
                GroupDetailInfo data = new GroupDetailInfo();
                data.sysID = (short)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                data.groupID = (int)BesUtil.ConvertInt(info.data[i].data["GroupID"], 32);
                data.name = BesUtil.ConvertString(info.data[i].data["GroupName"]);
                data.note = BesUtil.ConvertString(info.data[i].data["Note"]);
                data.insertDate = BesUtil.ParseDateTimeNoNull(info.data[i].data["InsertDate"]);
                data.machineGroup = (bool)BesUtil.ConvertInt(info.data[i].data["MachineGroup"], 1);
                data.adGroup = (bool)BesUtil.ConvertInt(info.data[i].data["ADGroup"], 1);
                data.adSync = (bool)BesUtil.ConvertInt(info.data[i].data["ADSync"], 1);
                data.adLastSync = BesUtil.ParseDateTimeNoNull(info.data[i].data["ADLastSync"]);
                data.adDomain = BesUtil.ConvertString(info.data[i].data["ADDomain"]);
                data.adUser = BesUtil.ConvertString(info.data[i].data["ADUser"]);
                data.adPassword = BesUtil.ConvertString(info.data[i].data["ADPassword"]);
                data.adSSL = (bool)BesUtil.ConvertInt(info.data[i].data["ADSSL"], 1);
                data.adGUID = BesUtil.ConvertString(info.data[i].data["ADGUID"]);

                long permisson;
                long denyPermission;
                // Members are read from an XML column in this search, whereas GetGroupDetailInfo
                // reads them from a separate member query. A row without the column, or with a
                // null value in it, gets an empty member list.
                if (info.data[i].data.Contains("UserID") && (info.data[i].data["UserID"] != null))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(info.data[i].data["UserID"].ToString());
                    // Every top-level node is cast to XmlElement, and every child must carry
                    // attributes, so the text may contain only elements at those two levels.
                    // Example: a root element with two children whose UserID attributes are 5 and
                    // 9 adds members 5 and 9.
                    foreach (XmlNode node in doc.ChildNodes)
                    {
                        foreach (XmlNode childNode in (XmlElement)node)
                        {
                            int userID = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(childNode.Attributes["UserID"]), 32);
                            data.member.Add(userID);
                        }
                    }
                }

                // Both masks default to 0 when their column is null. SetPermissionList then
                // rebuilds data.permission from the pair.
                permisson = 0;
                denyPermission = 0;
                if (info.data[i].data["Permission"] != null)
                {
                    // The 64 width pairs with the long cast, as the permission masks are handled
                    // as 64-bit values.
                    permisson = (long)BesUtil.ConvertInt(info.data[i].data["Permission"], 64);
                }
                if (info.data[i].data["DenyPermission"] != null)
                {
                    denyPermission = (long)BesUtil.ConvertInt(info.data[i].data["DenyPermission"], 64);
                }
                BesUtil.SetPermissionList(permisson, denyPermission, out data.permission);
                result.info.Add(data);
            }
            info.retData = result;

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ユーザの所属グループを変更
        /// </summary>
        /// <param name="info">処理情報[in,out]</param>
        /// <returns>実行結果</returns>
        protected BesErrorID SetBelongUser(ref ProcInfo info)
        {
            // No rows are read back; the result is only the ExecuteSQL code.
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;

            retc = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                BesOutputLog.OutputError("Set user belong to group error");
                return retc;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// グループ情報を変更
        /// </summary>
        /// <param name="info">処理情報[in,out]</param>
        /// <returns>処理結果</returns>
        protected BesErrorID ChangeInfo(ref ProcInfo info)
        {
            // As with delete and membership, success of ExecuteSQL is the whole result.
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;

            retc = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                BesOutputLog.OutputError("Chage group info error");
                return retc;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// グループ詳細情報取得
        /// </summary>
        /// <param name="info">処理情報[in,out]</param>
        protected BesErrorID GetGroupDetailInfo(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;
            GroupDetailInfo result = new GroupDetailInfo();
            int i;

            // The first query runs on the local procInfo. Before each failing return after a
            // query, info.err is assigned from procInfo.err so the caller sees the query's error
            // record.
            ProcInfo procInfo = info;
            retc = ExecuteSQL(ref procInfo);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                info.err = procInfo.err;
                BesOutputLog.OutputError("Search detail error");
                return retc;
            }

            //DBIO未使用時は正常時関数終了
            if (IsDBUse == false)
            {
                // Without the database, whatever ExecuteSQL left in retData is passed on and no
                // member query runs.
                info.retData = procInfo.retData;
            }
            else
            {
                // Only the first row is used. Zero rows is reported as a missing group with
                // ErrorDBRead rather than as an empty result.
                if (procInfo.data.Count == 0)
                {
                    procInfo.err.errID = DBErrorID.GroupNoExist;
                    BesOutputLog.OutputError("The detail information is no exist");
                    return BesErrorID.ErrorDBRead;
                }

                result.sysID = (short)BesUtil.ConvertInt(procInfo.data[0].data["SystemID"], 16);
                result.groupID = (int)BesUtil.ConvertInt(procInfo.data[0].data["GroupID"], 32);
                result.name = BesUtil.ConvertString(procInfo.data[0].data["GroupName"]);
                result.note = BesUtil.ConvertString(procInfo.data[0].data["Note"]);
                result.insertDate = BesUtil.ParseDateTimeNoNull(procInfo.data[0].data["InsertDate"]);
                result.machineGroup = (bool)BesUtil.ConvertInt(procInfo.data[0].data["MachineGroup"], 1);
                result.adGroup = (bool)BesUtil.ConvertInt(procInfo.data[0].data["ADGroup"], 1);
                result.adSync = (bool)BesUtil.ConvertInt(procInfo.data[0].data["ADSync"], 1);
                result.adLastSync = BesUtil.ParseDateTimeNoNull(procInfo.data[0].data["ADLastSync"]);
                result.adDomain = BesUtil.ConvertString(procInfo.data[0].data["ADDomain"]);
                result.adUser = BesUtil.ConvertString(procInfo.data[0].data["ADUser"]);
                result.adPassword = BesUtil.ConvertString(procInfo.data[0].data["ADPassword"]);
                result.adSSL = (bool)BesUtil.ConvertInt(procInfo.data[0].data["ADSSL"], 1);
                result.adGUID = BesUtil.ConvertString(procInfo.data[0].data["ADGUID"]);

                // Here the Contains checks also let a result that lacks the Permission or
                // DenyPermission column default that mask to 0.
                long permisson = 0;
                long denyPermission = 0;
                if (procInfo.data[0].data.Contains("Permission") && (procInfo.data[0].data["Permission"] != null))
                {
                    permisson = (long)BesUtil.ConvertInt(procInfo.data[0].data["Permission"], 64);
                }
                if (procInfo.data[0].data.Contains("DenyPermission") && (procInfo.data[0].data["DenyPermission"] != null))
                {
                    denyPermission = (long)BesUtil.ConvertInt(procInfo.data[0].data["DenyPermission"], 64);
                }
                BesUtil.SetPermissionList(permisson, denyPermission, out result.permission);

                // procInfo is reset from info, so the member query starts from the caller's
                // request and obj with only proc changed. The first query's rows are no longer
                // needed because result already holds their values.
                procInfo = info;
                procInfo.proc = ProcID.GroupSearchMember;

                retc = ExecuteSQL(ref procInfo);
                if (!BesErrorUtl.IsSuccess(retc))
                {
                    info.err = procInfo.err;
                    BesOutputLog.OutputError("Get member error");
                    return retc;
                }

                //詳細情報にメンバーを設定
                if (procInfo.data.Count != 0)
                {
                    for (i = 0; i < procInfo.data.Count; i++)
                    {
                        if (procInfo.data[i].data["UserID"] != null)
                        {
                            result.member.Add((int)BesUtil.ConvertInt(procInfo.data[i].data["UserID"], 32));
                        }
                    }
                }

                // retData is set only after both queries have succeeded and the members are added.
                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// グループ情報取得時最終更新時刻取得
        /// </summary>
        /// <param name="info">処理情報[in,out]</param>
        protected BesErrorID GetUpdateTime(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID retc = BesErrorID.ErrorSuccess;

            retc = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(retc))
            {
                BesOutputLog.OutputError("Get update time error");
                return retc;
            }

            //DBIO未使用時は正常時関数終了
            if (IsDBUse == false)
            {
                return BesErrorID.ErrorSuccess;
            }

            //データがないとき、エラー
            if (info.data == null)
            {
                // A null row list is a failure reported as GroupNoUpdateTimeErr with
                // ErrorUserInfoUpdate. An empty list is not a failure.
                info.err.errID = DBErrorID.GroupNoUpdateTimeErr;
                BesOutputLog.OutputError("Update time no exists");
                return BesErrorID.ErrorUserInfoUpdate;
            }

            if (info.data.Count == 0)
            {
                // No rows means success with a null time, which GetGroupInfoUpdateTime passes
                // through to its caller.
                info.retData = null;
            }
            else
            {
                // Only the first row's GroupInfoUpdateTime is read; any further rows are ignored.
                DateTime? resultData = BesUtil.ParseDateTime(info.data[0].data["GroupInfoUpdateTime"]);
                info.retData = resultData;
            }

            return BesErrorID.ErrorSuccess;
        }
    }
}
