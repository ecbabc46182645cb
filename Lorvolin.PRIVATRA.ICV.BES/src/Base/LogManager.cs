/*
 * Runs log operations as stored-procedure calls on a manager that lets only one operation run at a
 * time: search, add, single delete, batch delete, rollover add and content-ID change. Each public
 * method checks disposal, then claims procExe.SyncFlag under a lock, returning ErrorGenericBusy if
 * the flag is already set. It then packs a ProcID and its argument into a ProcInfo and hands it to
 * a worker, which calls ExecuteSQL. GetQuery dispatches on that ProcID to a builder that turns the
 * argument into a procedure name and an SQLParameter list. Workers copy output parameters or
 * result rows into info.retData, the public method casts that to its out value, and EndServer is
 * called on every exit after SyncFlag is claimed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;

using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Base {
    /// <summary>
    /// <br>Log</br>
    /// </summary>
    internal class LogManager : BaseManager, ILogManager {
        #region コンストラクタ

	    /// <summary>
	    /// <br>コンストラクタ</br>
	    /// </summary>
        /// <param name="useInfo">...[in]</param>
	    public LogManager(bool useInfo):base(useInfo) {
        }
        #endregion

        #region IDispose メンバ

        /// <summary>
        /// <br>終了処理実行</br>
        /// </summary>
        /// <param name="disposing">[in]Disposeメソッド実行からの呼出であるか</param>
        /// <returns>[out]正常フラグ(正常:true)</returns>
        protected override Boolean Dispose(Boolean disposing) {

            // ディスポーズ処理の共通部分はこちらを実行する
            if (disposing) {
                // 終了処理
                Disposing();
            }
            // Returns true whether or not disposing is set; with disposing false nothing is
            // released here.
            return true;
        }
        #endregion

        /// <summary>
        /// Runs gsp_LogSearch for param and hands back the rows as result; result stays an empty
        /// LogSearchResult unless SearchLog succeeds and the cast below succeeds too.
        /// </summary>
        public BesErrorID Search(LogSearchParam param, out LogSearchResult result, out DBErrorInfo err) {
            // Dispose確認
            ThrowDisposeExcept();

            // The out values get fresh objects first, so the busy and parameter-error returns
            // still hand back non-null err and result.
            err = new DBErrorInfo();
            result = new LogSearchResult();

            // ExclusiveCheck
            lock(procExe) {
                // The test and the set share one lock on procExe, so when two calls race here only
                // one sees SyncFlag false; the other returns ErrorGenericBusy with err still at
                // its defaults and never reaches EndServer.
                if(procExe.SyncFlag) {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                } else {
                    procExe.SyncFlag = true;
                }
            }

            // This check runs only after SyncFlag has been set. The early return does not pass
            // through the finally block below, so EndServer is called directly on this path.
            if(param == null) {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // Log参照
            BesErrorID errID = BesErrorID.ErrorSuccess;
            // ProcInfo is created before the try so the catch can still read info.err from it.
            ProcInfo info=new ProcInfo(0);

            try {
                // ProcInit runs inside the try, so an exception from it is also logged by the
                // catch and turned into an error code there.
                ProcInit();

                info.proc = ProcID.LogSearch;
                info.obj = param;
                // A non-success code from the worker is turned into an exception, so the catch is
                // the single place that copies info.err and logs.
                errID = SearchLog(ref info);
                if(!BesErrorUtl.IsSuccess(errID)) {
                    throw new Exception("Search log Error");
                }
                // retData holds what SearchLog stored: a LogSearchResult built from rows, or
                // retObject when IsDBUse is false; a non-null value of another type makes this
                // cast throw into the catch.
                result = (LogSearchResult)info.retData;

            } catch(Exception e) {
                // DBエラー詳細取得
                err = info.err;

                BesOutputLog.OutputError(e.Message);
                // errID is still ErrorSuccess only when the exception came from outside a failed
                // worker call, such as ProcInit or the cast above; such failures get a fixed error
                // code here, while a worker's own failure code is kept.
                if(BesErrorUtl.IsSuccess(errID)) {
                    errID = BesErrorID.ErrorLogAdd;
                }
            } finally {
                EndServer();
            }

            return errID;
        }

        public BesErrorID Add(LogSet logSet, out long logNo, out DBErrorInfo err) {
            // Dispose確認
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            logNo = 0;

            // ExclusiveCheck
            lock(procExe) {
                if(procExe.SyncFlag) {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                } else {
                    procExe.SyncFlag = true;
                }
            }

            // パラメータチェック
            if(logSet == null) {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // ログ登録
            BesErrorID errID = BesErrorID.ErrorSuccess;
            ProcInfo info=new ProcInfo(0);

            try {
                ProcInit();

                info.proc = ProcID.LogAdd;
                info.obj = logSet;
                errID = AddLog(ref info);
                if(!BesErrorUtl.IsSuccess(errID)) {
                    throw new Exception("Add log Error");
                }
                // (Int64) unboxes retData, which works only for a boxed long; a null or any other
                // type throws, and the catch reports it as ErrorLogAdd.
                logNo = (Int64)info.retData; 

            } catch(Exception e) {
                // DBエラー詳細取得
                err = info.err;

                BesOutputLog.OutputError(e.Message);
                if(BesErrorUtl.IsSuccess(errID)) {
                    errID = BesErrorID.ErrorLogAdd;
                }
            } finally {
                EndServer();
            }

            return errID;
        }

        /// <summary>
        /// Deletes one log entry by logDel.logNo through gsp_LogDel; only err and the return code
        /// come back.
        /// </summary>
        public BesErrorID Del(LogDel logDel, out DBErrorInfo err) {
            // Dispose確認
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            // ExclusiveCheck
            lock(procExe) {
                if(procExe.SyncFlag) {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                } else {
                    procExe.SyncFlag = true;
                }
            }

            // パラメータチェック
            if(logDel == null) {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // Log 1件削除
            BesErrorID errID = BesErrorID.ErrorSuccess;
            ProcInfo info=new ProcInfo(0);

            try {
                ProcInit();

                info.proc = ProcID.LogDel;
                info.obj = logDel;
                errID = DelLog(ref info);
                if(!BesErrorUtl.IsSuccess(errID)) {
                    throw new Exception("Del log Error");
                }

            } catch(Exception e) {
                // DBエラー詳細取得
                err = info.err;

                BesOutputLog.OutputError(e.Message);
                if(BesErrorUtl.IsSuccess(errID)) {
                    // Failures not already coded by DelLog are reported as ErrorLogDel.
                    errID = BesErrorID.ErrorLogDel;
                }
            } finally {
                EndServer();
            }

            return errID;
        }

        public BesErrorID BatchDel(LogBatchDel logDel, out Int64 delCnt, out DBErrorInfo err) {
            // Dispose確認
            ThrowDisposeExcept();

            delCnt = 0;
            err = new DBErrorInfo();
            // ExclusiveCheck
            lock(procExe) {
                if(procExe.SyncFlag) {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                } else {
                    procExe.SyncFlag = true;
                }
            }

            // パラメータチェック
            if(logDel == null) {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // Log 一括削除
            BesErrorID errID = BesErrorID.ErrorSuccess;
            ProcInfo info=new ProcInfo(0);

            try {
                ProcInit();

                info.proc = ProcID.LogBatchDel;
                info.obj = logDel;
                errID = BatchDelLog(ref info);
                if(!BesErrorUtl.IsSuccess(errID)) {
                    throw new Exception("Del log Error");
                }

                // Needs a boxed Int64 in retData, matching the BigInt type declared for @ProcCount
                // in LogBathcDelQuery.
                delCnt = (Int64)info.retData;
                
            } catch(Exception e) {
                // DBエラー詳細取得
                err = info.err;

                BesOutputLog.OutputError(e.Message);
                if(BesErrorUtl.IsSuccess(errID)) {
                    errID = BesErrorID.ErrorLogDel;
                }
            } finally {
                EndServer();
            }

            return errID;
        }

        /// <summary>
        /// Records a rollover entry (entity ID plus source and target drive IDs) through
        /// gsp_LogRolloverAdd; nothing is read back.
        /// </summary>
        public BesErrorID AddRolloverLog(LogRolloverSet logSet, out DBErrorInfo err) {
            // Dispose確認
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            // ExclusiveCheck
            lock(procExe) {
                if(procExe.SyncFlag) {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                } else {
                    procExe.SyncFlag = true;
                }
            }

            // パラメータチェック
            if(logSet == null) {
                err.errID = DBErrorID.InvalidParam;
                EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // ロールオーバーログ登録
            BesErrorID errID = BesErrorID.ErrorSuccess;
            ProcInfo info=new ProcInfo(0);

            try {
                ProcInit();

                info.proc = ProcID.LogRolloverAdd;
                info.obj = logSet;
                errID = AddRolloverLog(ref info);
                if(!BesErrorUtl.IsSuccess(errID)) {
                    throw new Exception("Add log Error");
                }

            } catch(Exception e) {
                // DBエラー詳細取得
                err = info.err;

                BesOutputLog.OutputError(e.Message);
                if(BesErrorUtl.IsSuccess(errID)) {
                    errID = BesErrorID.ErrorLogAdd;
                }
            } finally {
                EndServer();
            }

            return errID;
        }

        public BesErrorID ChangeContentsID(int entityID, out int updateCnt, out DBErrorInfo err) {
            // Dispose確認
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            updateCnt = 0;

            // ExclusiveCheck
            lock(procExe) {
                if(procExe.SyncFlag) {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                } else {
                    procExe.SyncFlag = true;
                }
            }

            // コンテンツID変更
            BesErrorID errID = BesErrorID.ErrorSuccess;
            ProcInfo info=new ProcInfo(0);

            try {
                ProcInit();

                info.proc = ProcID.LogChangeContentsID;
                // entityID is boxed into info.obj; LogChangeContentsIDQuery unboxes it with (int),
                // which needs exactly this boxed int.
                info.obj = entityID;
                errID = ChangeContentsIDLog(ref info);
                if(!BesErrorUtl.IsSuccess(errID)) {
                    throw new Exception("Update log Error");
                }

                // Needs a boxed Int32 in retData, matching the SqlDbType.Int declared for @Count.
                updateCnt = (int)info.retData;

            } catch(Exception e) {
                // DBエラー詳細取得
                err = info.err;

                BesOutputLog.OutputError(e.Message);
                if(BesErrorUtl.IsSuccess(errID)) {
                    errID = BesErrorID.ErrorLogAdd;
                }
            } finally {
                EndServer();
            }

            return errID;
        }

        #region DBアクセス

        /// <summary>
        /// <br>Query取得</br>
        /// </summary>
        /// <param name="sender">[in]送信元</param>
        /// <param name="e">[out]引数</param>
        /// <returns>[out]正常フラグ(正常:true)</returns>
        protected override Boolean GetQuery(Object sender, ref GetQueryArgs e) {

            // Query is cleared first, so a ProcID with no branch below leaves it null; the method
            // returns true either way.
            e.Query = null;

            if(e.ID == ProcID.LogAdd) {
                LogAddQuery(ref e);

            } else if(e.ID == ProcID.LogSearch) {
                LogSearchQuery(ref e);

            } else if(e.ID == ProcID.LogDel) {
                LogDelQuery(ref e);

            } else if(e.ID == ProcID.LogBatchDel) {
                LogBathcDelQuery(ref e);

            } else if(e.ID == ProcID.LogRolloverAdd) {
                LogAddRolloverQuery(ref e);
            
            } else if(e.ID == ProcID.LogChangeContentsID) {
                LogChangeContentsIDQuery(ref e);
            }

            return true;
        }

        /// <summary>
        /// <br>Log Query発行</br>
        /// </summary>
        /// <param name="e">[in,out]GetQueryの引数情報</param>
        protected void LogDelQuery(ref GetQueryArgs e) {
            // Builds the single gsp_LogDel call from the system ID in BesEnviroment, the log
            // number and procUserID. Like every builder here, it reuses one SQLParameter p,
            // overwriting param and value before each Add.
            QueryParameter query = new QueryParameter();
            // Del places a LogDel in info.obj, and this cast throws for any other type.
            LogDel logDel = (LogDel)e.Info;
            List<QueryParameter> qList = new List<QueryParameter>();

            List<SQLParameter> param = null;
            SQLParameter p = new SQLParameter();

            // Every builder in this class sets Transaction to false and queues exactly one
            // stored-procedure call.
            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;

            // gsp_LogDel
            query.Command = "dbo.gsp_LogDel";

            param = new List<SQLParameter>();
            // システムID
            p.param = "@SystemID";
            p.value = BesEnviroment.SystemID;
            param.Add(p);
            // ログ番号(検索対象)
            p.param = "@LogNo";
            p.value = logDel.logNo;
            param.Add(p);
            // 対象となるユーザ識別子
            p.param = "@ProcUserID";
            p.value = procUserID;
            param.Add(p);

            query.Parameter = param;

            qList.Add(query);
            
            e.Query = qList;
        }

        /// <summary>
        /// <br>log Query発行</br>
        /// </summary>
        /// <param name="e">[in,out]GetQueryの引数情報</param>
        protected void LogBathcDelQuery(ref GetQueryArgs e) {
            // Builds the gsp_LogBatchDel call, ending with the @ProcCount output that BatchDelLog
            // reads back.
            QueryParameter query = new QueryParameter();
            LogBatchDel logDel = (LogBatchDel)e.Info;
            List<QueryParameter> qList = new List<QueryParameter>();

            List<SQLParameter> param = null;
            SQLParameter p = new SQLParameter();

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;

            // gsp_LogBatchDel
            query.Command = "dbo.gsp_LogBatchDel";

            param = new List<SQLParameter>();
            // システムID
            p.param = "@SystemID";
            // Unlike LogDelQuery, the system ID comes from the request's sysID, passed through
            // BesUtil.IsNullEmpty with BesEnviroment.SystemID as the second argument.
            p.value = BesUtil.IsNullEmpty(logDel.sysID, BesEnviroment.SystemID);
            param.Add(p);
            // 削除日
            p.param = "@LogDeleteDate";
            p.value = logDel.deleteDate;
            param.Add(p);
            // 無期限削除
            p.param = "@DeleteEternal";
            p.value = logDel.deleteEternal;
            param.Add(p);
            // 実行件数
            p.param = "@ProcLimit";
            p.value = logDel.procLimit;
            param.Add(p);
            // 対象となるユーザ識別子
            p.param = "@ProcUserID";
            p.value = procUserID;
            param.Add(p);
            // 処理件数
            p.param = "@ProcCount";
            // For an output parameter, the value slot carries the SQL type (BigInt) instead of
            // data, and output is set; BatchDelLog looks the result up by the name @ProcCount, so
            // both names must stay equal.
            p.value = SqlDbType.BigInt;
            p.output = true;
            param.Add(p);

            query.Parameter = param;

            qList.Add(query);

            e.Query = qList;
        }
        
        /// <summary>
        /// <br>Log Query発行</br>
        /// </summary>
        /// <param name="e">[in,out]GetQueryの引数情報</param>
        protected void LogSearchQuery(ref GetQueryArgs e) {
            // Builds gsp_LogSearch from LogSearchParam. System ID, log number, user, the kind and
            // user filters and the eternal flag are always sent; content, date, delete-date and
            // count parameters are added only when their filter is present.
            QueryParameter query = new QueryParameter();
            LogSearchParam param = (LogSearchParam)e.Info;
            List<QueryParameter> qList = new List<QueryParameter>();

            List<SQLParameter> plist = null;
            SQLParameter p = new SQLParameter();

            // Check
            if(param == null) {
                // Sets ErrID so the failure carries InvalidParam and not only the empty exception
                // message.
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("");
            }

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;

            // gsp_LogSearch
            query.Command = "dbo.gsp_LogSearch";

            plist = new List<SQLParameter>();
            // システムID
            p.param = "@SystemID";
            p.value = BesUtil.IsNullEmpty(param.sysID, BesEnviroment.SystemID);
            plist.Add(p);
            // ログ番号(検索対象) 
            p.param = "@LogNo";
            p.value = param.logNo;
            plist.Add(p);
            // 対象となるユーザ識別子
            p.param = "@ProcUserID";
            p.value = procUserID;
            plist.Add(p);
            // コンテンツ削除フラグ
            if (param.filterContents != null) {
                // With filterContents set, @DelEntity and @FltContents are always sent, and
                // entityID only decides @EContentsALL: entityID set gives false, entityID null
                // gives true. With filterContents null, only @EContentsALL = true is sent, and
                // @DelEntity and @FltContents are left out.
                p.param = "@DelEntity";
                p.value = param.filterContents.delContents;
                plist.Add(p);
                // コンテンツフィルタ
                if (param.filterContents.entityID != null) {
                    // 指定ありはXMLフィルタ
                    p.param = "@FltContents";
                    p.value = CreateLogXML(param.filterContents);
                    plist.Add(p);

                    p.param = "@EContentsALL";
                    p.value = false;
                    plist.Add(p);

                } else {
                    // すべて対象
                    p.param = "@FltContents";
                    p.value = CreateLogXML(param.filterContents);
                    plist.Add(p);

                    p.param = "@EContentsALL";
                    p.value = true;
                    plist.Add(p);
                }

            } else {
                // すべて対象
                p.param = "@EContentsALL";
                p.value = true;
                plist.Add(p);
            }

            // 操作種別
            p.param = "@FltKind";
            // @FltKind and @FltUser are always sent as whatever CreateLogXML returns for their
            // filter, even when that filter is null.
            p.value = CreateLogXML(param.filterKind);
            plist.Add(p);
            // ユーザ
            p.param = "@FltUser";
            p.value = CreateLogXML(param.filterUser);
            plist.Add(p);
            // 無期限フラグ
            p.param = "@Eternal";
            p.value = param.filterEternal;
            plist.Add(p);

            // 操作日
            if (param.filterDate != null) {
                // Each date range adds its from/to pair only when the range object is set; from
                // and to are passed exactly as they are.
                p.param = "@STDate";
                p.value = param.filterDate.from;
                plist.Add(p);
                p.param = "@ETDate";
                p.value = param.filterDate.to;
                plist.Add(p);
            }
            // 削除日
            if (param.filterDeleteDate != null) {
                p.param = "@STDelDate";
                p.value = param.filterDeleteDate.from;
                plist.Add(p);
                p.param = "@ETDelDate";
                p.value = param.filterDeleteDate.to;
                plist.Add(p);
            }

            // 最大件数
            if (param.maxCounts.HasValue && param.maxCounts > 0) {
                p.param = "@MaxCount";
                p.value = param.maxCounts;
                plist.Add(p);
            }

            query.Parameter = plist;

            qList.Add(query);

            e.Query = qList;
        }

        /// <summary>
        /// <br>Log Query発行</br>
        /// </summary>
        /// <param name="e">[in,out]GetQueryの引数情報</param>
        protected void LogAddQuery(ref GetQueryArgs e) {
            // Builds gsp_LogAdd with one parameter per LogSet field, each passed as is except
            // kind, which is sent as its int value. The list ends with the @LogNo output that
            // AddLog reads back.
            QueryParameter query = new QueryParameter();
            LogSet logSet = (LogSet)e.Info;
            List<QueryParameter> qList = new List<QueryParameter>();

            List<SQLParameter> param = null;
            SQLParameter p = new SQLParameter();

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;

            // gsp_LogAdd
            query.Command = "gsp_LogAdd";

            param = new List<SQLParameter>();
            // システムID
            p.param = "@SystemID";
            p.value = BesEnviroment.SystemID;
            param.Add(p);
            // EContentsID(詳細情報は、gsp_LogContentsInfoAddで登録する)only1
            p.param = "@EContentsID";
            p.value = logSet.entityID;
            param.Add(p);
            // OperationID
            p.param = "@OpeKind";
            p.value = (int)logSet.kind;
            param.Add(p);
            // 操作ユーザID
            p.param = "@User1";
            p.value = logSet.operateUserNum1;
            param.Add(p);
            // 操作ベースユーザID
            p.param = "@User2";
            p.value = logSet.operateUserNum2;
            param.Add(p);
            // 操作元オブジェクト名
            p.param = "@Source";
            p.value = logSet.sourceObject;
            param.Add(p);
            // コマンドタイプ
            p.param = "@Type";
            p.value = logSet.type;
            param.Add(p);
            // 操作レベル
            p.param = "@Param1";
            p.value = logSet.param1;
            param.Add(p);
            // 操作パラメータ
            p.param = "@Param2";
            p.value = logSet.param2;
            param.Add(p);
            // 無期限フラグ
            p.param = "@Eternal";
            p.value = logSet.eternal;
            param.Add(p);
            // 成功フラグ
            p.param = "@Success";
            p.value = logSet.success;
            param.Add(p);
            // エラーコード
            p.param = "@ErrorID";
            p.value = logSet.errorID;
            param.Add(p);
            // 削除元
            p.param = "@DeleteSource";
            p.value = logSet.deleteSource;
            param.Add(p);
            // 対象となるユーザ識別子
            p.param = "@ProcUserID";
            p.value = procUserID;
            param.Add(p);
            // ログ番号
            p.param = "@LogNo";
            // @LogNo is declared BigInt here and Add unboxes it as Int64, so these two types must
            // change together.
            p.value = SqlDbType.BigInt;
            p.output = true;
            param.Add(p);

            query.Parameter = param;

            qList.Add(query);
            
            e.Query = qList;
        }

        /// <summary>
        /// Builds gsp_LogRolloverAdd from the LogRolloverSet: entity ID, from/to drive IDs and
        /// procUserID. It declares no output, and AddRolloverLog reads none.
        /// </summary>
        private void LogAddRolloverQuery(ref GetQueryArgs e) {
            QueryParameter query = new QueryParameter();
            LogRolloverSet logSet = (LogRolloverSet)e.Info;
            List<QueryParameter> qList = new List<QueryParameter>();

            List<SQLParameter> param = null;
            SQLParameter p = new SQLParameter();

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;

            // gsp_LogRolloverAdd
            query.Command = "gsp_LogRolloverAdd";

            param = new List<SQLParameter>();
            // システムID
            p.param = "@SystemID";
            p.value = BesEnviroment.SystemID;
            param.Add(p);
            // EContentsID(詳細情報は、gsp_LogContentsInfoAddで登録する)only1
            p.param = "@EContentsID";
            p.value = logSet.entityID;
            param.Add(p);
            // FromDriveID
            p.param = "@FromDriveID";
            p.value = logSet.fromDriveId;
            param.Add(p);
            // ToDriveID
            p.param = "@ToDriveID";
            p.value = logSet.toDriveId;
            param.Add(p);
            // 対象となるユーザ識別子
            p.param = "@ProcUserID";
            p.value = procUserID;
            param.Add(p);

            query.Parameter = param;

            qList.Add(query);
            
            e.Query = qList;
        }

        private void LogChangeContentsIDQuery(ref GetQueryArgs e) {
            QueryParameter query = new QueryParameter();
            int entityID = (int)e.Info;
            List<QueryParameter> qList = new List<QueryParameter>();

            List<SQLParameter> param = null;
            SQLParameter p = new SQLParameter();

            e.Transaction = false;

            query.Stored = true;
            query.ErrorCheck = true;

            // gsp_LogChangeContentsID
            query.Command = "gsp_LogChangeContentsID";

            param = new List<SQLParameter>();
            // システムID
            p.param = "@SystemID";
            p.value = BesEnviroment.SystemID;
            param.Add(p);
            // Old EContentsID
            p.param = "@EContentsID";
            p.value = entityID;
            param.Add(p);
            // Count
            p.param = "@Count";
            p.value = SqlDbType.Int;
            p.output = true;
            param.Add(p);

            query.Parameter = param;

            qList.Add(query);
            
            e.Query = qList;
        }
        #endregion

        #region スレッド処理
        /// <summary>
        /// <br>ログ登録処理</br>
        /// </summary>
        /// <param name="info">[in,out]引数</param>
        /// <returns>[out]エラーID</returns>
        protected BesErrorID AddLog(ref ProcInfo info) {
            
            // エラー初期化
            info.err.err = null;
            // Runs the insert and copies @LogNo from the first output set into retData only when
            // IsDBUse is true and the entry exists. With IsDBUse false, an empty output table or
            // no @LogNo, retData is left untouched here and ErrorSuccess is still returned.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL起動
            ret = ExecuteSQL(ref info);
            if(!BesErrorUtl.IsSuccess(ret)) {
                BesOutputLog.OutputError("Add log error");
                return ret;
            }

            // ログ番号を取得
            if(IsDBUse==true) {
                if((IsNullEmptyHashTable(ref info.output)==false)) {
                    if(info.output[0].data.Contains("@LogNo")) {
                        info.retData = info.output[0].data["@LogNo"];
                    }
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Same shape as DelLog: run ExecuteSQL, log and pass on a failure code, otherwise succeed
        /// without setting retData.
        /// </summary>
        private BesErrorID AddRolloverLog(ref ProcInfo info) {
            // エラー初期化
            info.err.err = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL起動
            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret)) {
                BesOutputLog.OutputError("Add log error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }

        private BesErrorID ChangeContentsIDLog(ref ProcInfo info) {
            // 呼び出し元のeError.logにエラー出してるのでここではLogに出力しない
            info.err.err = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // ExecuteSQL is tried up to three times. Failure 1 sets the count to 1, logs a retry
            // notice and sleeps 1000 ms; failure 2 sets 2 and sleeps again; failure 3 reaches 3
            // and returns that code. The worst case is three calls and about two seconds of sleep,
            // and nothing here clears SyncFlag, so other calls on this manager get
            // ErrorGenericBusy meanwhile.
            int logRetryCount = 0;
            while (true) {
                // SQL起動
                ret = ExecuteSQL(ref info);
                if (BesErrorUtl.IsSuccess(ret) == true) {
                    break;
                }
                logRetryCount++;

                if (3 <= logRetryCount) {
                    return ret;
                }

                BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("**** DB error occurred in ChangeContentsIDLog. Retrying... ****"), false);
                System.Threading.Thread.Sleep(1000);
            }

            // 件数を取得
            if (IsDBUse == true) {
                // @Count is read the same way AddLog reads @LogNo; ChangeContentsID then unboxes
                // it as int.
                if ((IsNullEmptyHashTable(ref info.output) == false)) {
                    if (info.output[0].data.Contains("@Count")) {
                        info.retData = info.output[0].data["@Count"];
                    }
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ログ参照処理
        /// </summary>
        /// <param name="info">[in,out]引数</param>
        /// <returns>[out]エラーID</returns>
        protected BesErrorID SearchLog(ref ProcInfo info) {
            // エラー初期化
            info.err.err = null;
            // After ExecuteSQL, with IsDBUse true, each row of info.data becomes a LogDetailInfo
            // read by column name, and a null info.data is a read error with InvalidQuery in err.
            // With IsDBUse false, the rows are skipped and retData takes retObject.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL起動
            ret = ExecuteSQL(ref info);
            if(!BesErrorUtl.IsSuccess(ret)) {
                BesOutputLog.OutputError("Search log error");
                return ret;
            }

            // Search結果取得
            if(IsDBUse==true) {
                if(info.data==null) {
                    info.err.errID = DBErrorID.InvalidQuery;
                    BesOutputLog.OutputError("Search no exist");

                    return BesErrorID.ErrorDBRead;
                }
                // Zero rows is not an error: the result simply carries an empty info list.
                LogSearchResult tblResult = new LogSearchResult();
                tblResult.info = new List<LogDetailInfo>();

                // The second argument of BesUtil.ConvertInt follows the cast around it: 16 for
                // Int16, 64 for Int64, 32 for int? and 1 for Boolean. Column names must match what
                // gsp_LogSearch returns.
                for(int i=0; i<info.data.Count; i++) {
                    // Dates are read two ways: DeleteSourceDate goes to ParseDateTime as the raw
                    // value, while InsertDate goes to ParseDateTimeNoNull as the value's
                    // ToString() text.
                    LogDetailInfo lInfo = new LogDetailInfo();
                    // システムID
                    lInfo.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"],16);
                    // ログ番号
                    lInfo.logNo = (Int64)BesUtil.ConvertInt(info.data[i].data["LogNo"],64);
                    // 操作種別
                    lInfo.kind = (OperationKind)BesUtil.ConvertInt32Null(info.data[i].data["OperationID"]);
                    // ユーザ番号(1)
                    lInfo.operateUserNum1 = BesUtil.ConvertString(info.data[i].data["OperateUser1"]);
                    // ユーザ番号(2)
                    lInfo.operateUserNum2 = BesUtil.ConvertString(info.data[i].data["OperateUser2"]);
                    // 無期限フラグ
                    lInfo.eternal = (Boolean)BesUtil.ConvertInt(info.data[i].data["Eternal"],1);
                    // エラーフラグ
                    lInfo.errorID = (int?)BesUtil.ConvertInt(info.data[i].data["ErrorID"], 32);
                    // 動画ID
                    lInfo.entityID = (int?)BesUtil.ConvertInt(info.data[i].data["EContentsID"],32);
                    // 削除日
                    lInfo.deleteSource = BesUtil.ParseDateTime(info.data[i].data["DeleteSourceDate"]);
                    // 発生元オブジェクト名
                    lInfo.sourceObject = BesUtil.ConvertString(info.data[i].data["SourceObject"]);
                    // 成功フラグ
                    lInfo.success = (Boolean)BesUtil.ConvertInt(info.data[i].data["Success"],1);
                    // 登録日
                    lInfo.insertDate = BesUtil.ParseDateTimeNoNull(info.data[i].data["InsertDate"].ToString());
                    //コマンドタイプ
                    lInfo.type = BesUtil.ConvertString(info.data[i].data["Type"]);
                    //操作レベル
                    lInfo.param1 = BesUtil.ConvertString(info.data[i].data["Param1"]);
                    //操作パラメータ
                    lInfo.param2 = BesUtil.ConvertString(info.data[i].data["Param2"]);
                    //コンテンツ種別
                    lInfo.ContentsKind = (int?)BesUtil.ConvertInt(info.data[i].data["ContentsKind"], 32);
                    tblResult.info.Add(lInfo);
                }
                info.retData = tblResult;
            }else {
                info.retData = retObject;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// <br>ログ削除処理</br>
        /// </summary>
        /// <param name="info">[in,out]引数</param>
        /// <returns>[out]エラーID</returns>
        protected BesErrorID DelLog(ref ProcInfo info) {
            
            // エラー初期化
            info.err.err = null;
            // Only runs the delete; gsp_LogDel declares no output, so retData is not set and Del
            // reads nothing from it.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL起動
            ret = ExecuteSQL(ref info);
            if(!BesErrorUtl.IsSuccess(ret)) {
                BesOutputLog.OutputError("Delete log error");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// <br>ログ一括削除処理</br>
        /// </summary>
        /// <param name="info">[in,out]引数</param>
        /// <returns>[out]エラーID</returns>
        protected BesErrorID BatchDelLog(ref ProcInfo info) {
            
            // エラー初期化
            info.err.err = null;
            // Works like AddLog: after ExecuteSQL, @ProcCount from the first output set goes to
            // retData only when IsDBUse is true and the entry exists, and BatchDel then unboxes it
            // as Int64.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // SQL起動
            ret = ExecuteSQL(ref info);
            if(!BesErrorUtl.IsSuccess(ret)) {
                BesOutputLog.OutputError("Delete log error");
                return ret;
            }

            // 件数を取得
            if(IsDBUse==true) {
                if((IsNullEmptyHashTable(ref info.output)==false)) {
                    if(info.output[0].data.Contains("@ProcCount")) {
                        info.retData = info.output[0].data["@ProcCount"];
                    }
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        #endregion
    }
}
