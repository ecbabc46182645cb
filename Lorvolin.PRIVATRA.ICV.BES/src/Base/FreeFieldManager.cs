/*
 * Registers and searches free-field records through stored procedures for callers. Both public
 * methods follow the same sequence: reject a disposed manager, raise procExe.SyncFlag under a lock
 * or return ErrorGenericBusy, run ProcInit, wrap the request in a ProcInfo tagged with a ProcID,
 * and pass it to the internal SetFreeField or SearchFreeField, which call ExecuteSQL. GetQuery
 * maps the same two ProcID values to SetFreeFieldQuery and GetFreeFieldQuery, and each of those
 * builds one stored-procedure call. Failures become exceptions so that one catch block fills the
 * DBErrorInfo out parameter, and EndServer runs on every exit after the flag is raised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Security;
using System.Xml.XPath;
using Microsoft.Win32;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///フリーフィールド制御
    /// </summary>
    internal class FreeFieldManager : BaseManager, IFreeFieldManager
    {
        #region クラス生成/破棄

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="useInfo">処理ユーザ情報利用</param>
        public FreeFieldManager(bool useInfo) :
            base(useInfo)
        {
            // All initialisation is left to the base constructor, which receives useInfo.
            return;
        }

        #endregion

        #region IFreeFieldManagerメソッド実装(パブリックメソッド)

        /// <summary>
        /// フリーフィールド情報登録
        /// </summary>
        /// <param name="ffSet">フリーフィールド情報</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID SetFreeField(FreeFieldSet ffSet, out DBErrorInfo err)
        {
            //エラー情報初期化
            err = new DBErrorInfo();

            //すでに解放されていないかチェック
            base.ThrowDisposeExcept();

            //多重起動状態
            lock (this.procExe)
            {
                // The flag is tested and raised inside one lock, so only one of two concurrent
                // calls proceeds; the other returns ErrorGenericBusy without touching the flag or
                // calling EndServer.
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                //シンクフラグを上げる
                this.procExe.SyncFlag = true;
            }

            //パラメータが存在しない     
            if (ffSet == null)
            {
                // This check sits before the try block, so EndServer is called by hand here to
                // pair with the flag raised above; the caller gets InvalidParam in err and
                // ErrorGenericParam as the return code.
                err.errID = DBErrorID.InvalidParam;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }

            // Starts as success so the catch block can tell a failure code returned by
            // SetFreeField apart from an exception thrown before any code was returned.
            BesErrorID berr = BesErrorID.ErrorSuccess;

            //パラメータ
            ProcInfo procInfo = new ProcInfo(0);


            try
            {
                //BES/DB共通処理
                ProcInit();

                //プロシージャ識別
                procInfo.proc = ProcID.FreeFieldSet;
                // ProcID.FreeFieldSet is the value GetQuery routes to SetFreeFieldQuery, which
                // casts e.Info to FreeFieldSet, so the proc and obj values set here must match.
                procInfo.obj = ffSet;

                //フリーフィールド情報登録
                berr = this.SetFreeField(ref procInfo);
                // A failure code is turned into an exception so that every failure goes through
                // the catch below; berr keeps the specific code, and the catch leaves it in place.
                if (!berr.IsSuccess())
                {
                    //DBSvrにエラー
                    throw new Exception("An error occured while FreeField setting");
                }
            }
            catch (Exception e)
            {
                // The caller receives the DBErrorInfo held in procInfo, the object the internal
                // methods write to; when it has no message, the exception text is filled in.
                err = procInfo.err;

                BesOutputLog.OutputError(e.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = e.Message;
                }

                //エラーが設定されていなければエラーに設定する
                if (berr.IsSuccess())
                {
                    // berr is still success only when the exception came from somewhere other than
                    // a failed return code, such as ProcInit, so the general registration error
                    // code is used.
                    berr = BesErrorID.ErrorFreeFieldAdd;
                }
            }
            finally
            {
                //終了処理
                this.EndServer();
            }
            return berr;
        }

        /// <summary>
        /// フリーフィールド情報検索
        /// </summary>
        /// <param name="param">フリーフィールド情報検索パラメータ</param>
        /// <param name="result">フリーフィールド情報検索結果</param>
        /// <param name="err">エラー情報</param>
        /// <returns>エラーコード</returns>
        public BesErrorID GetFreeFieldInfo(FreeFieldGetParam param, out FreeFieldResult result, out DBErrorInfo err)
        {
            //エラー情報初期化
            err = new DBErrorInfo();
            // Assigned before the busy check so the out parameter holds an empty result on every
            // early return.
            result = new FreeFieldResult();

            //すでに解放されていないかチェック
            base.ThrowDisposeExcept();

            //多重起動状態
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                //シンクフラグを上げる
                this.procExe.SyncFlag = true;
            }

            BesErrorID berr = BesErrorID.ErrorSuccess;

            //パラメータ
            ProcInfo procInfo = new ProcInfo(0);

            try
            {
                //BES/DB共通処理
                ProcInit();

                //プロシージャ識別
                procInfo.proc = ProcID.FreeFieldGet;
                procInfo.obj = param;

                //フリーフィールド情報検索
                berr = this.SearchFreeField(ref procInfo);
                if (!berr.IsSuccess())
                {
                    //DBSvrにエラー
                    throw new Exception("An error occured while FreeField search");
                }

                //結果設定
                result = (FreeFieldResult)procInfo.retData;
            }
            catch (Exception e)
            {
                err = procInfo.err;

                BesOutputLog.OutputError(e.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = e.Message;
                }

                //エラーが設定されていなければエラーに設定する
                if (berr.IsSuccess())
                {
                    // Uses the same fallback as registration, with the search-specific code
                    // ErrorFreeFieldGet.
                    berr = BesErrorID.ErrorFreeFieldGet;
                }
            }
            finally
            {
                //終了処理
                this.EndServer();
            }
            return berr;
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="disposing">マネージ開放要求</param>
        /// <returns>オブジェクト削除フラグ</returns>
        protected override bool Dispose(bool disposing)
        {
            // Resources are released only when disposing is true, and the method returns true in
            // both cases.
            if (disposing)
            {
                //リソース開放
                Disposing();
            }
            return true;
        }
        #endregion

        #region FreeFieldManagerメソッド実装

        /// <summary>
        /// フリーフィールド設定内部処理(SQL処理)
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID SetFreeField(ref ProcInfo info)
        {
            // Clearing the message makes the public method's catch fall back to the exception text
            // unless ExecuteSQL stores its own message.
            info.err.err = null;
            BesErrorID berr = BesErrorID.ErrorSuccess;

            berr = ExecuteSQL(ref info);
            if (!berr.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred when set FreeField");
                return berr;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// フリーフィールド検索実行内部処理
        /// </summary>
        /// <param name="info">処理情報</param>
        /// <returns>エラーコード</returns>
        protected BesErrorID SearchFreeField(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID berr = BesErrorID.ErrorSuccess;
            // Created first so the no-data branch can return an empty list instead of null.
            FreeFieldResult result = new FreeFieldResult();

            berr = ExecuteSQL(ref info);
            if (!berr.IsSuccess())
            {
                BesOutputLog.OutputError("An error occurred when get FreeField");
                return berr;
            }

            // Rows are mapped only when IsDBUse is set; otherwise retData keeps whatever
            // ExecuteSQL left in it.
            if (this.IsDBUse)
            {
                //DB検索結果設定
                if (info.data == null)
                {
                    BesOutputLog.OutputError("FreeField data is nothing");
                    // FreeFieldNoExist is written to info.err, but the method still returns
                    // success, so GetFreeFieldInfo skips its catch and its err out parameter stays
                    // the new, empty DBErrorInfo; the caller sees only an empty list.
                    info.err.errID = DBErrorID.FreeFieldNoExist;
                    info.retData = result;
                    return BesErrorID.ErrorSuccess;
                }

                foreach (var readData in info.data)
                {
                    var ffInfo = new FreeFieldResult.FreeFieldDetailInfo();

                    // Each row's data is keyed by column name. SystemID goes through
                    // BesUtil.ConvertInt and is then narrowed to Int16, and the five text columns
                    // and InsertDate are converted one at a time.
                    ffInfo.sysID = (Int16)BesUtil.ConvertInt(readData.data["SystemID"], 16);
                    ffInfo.field1 = BesUtil.ConvertString(readData.data["Field1"]);
                    ffInfo.field2 = BesUtil.ConvertString(readData.data["Field2"]);
                    ffInfo.field3 = BesUtil.ConvertString(readData.data["Field3"]);
                    ffInfo.field4 = BesUtil.ConvertString(readData.data["Field4"]);
                    ffInfo.field5 = BesUtil.ConvertString(readData.data["Field5"]);
                    ffInfo.insertDate = BesUtil.ParseDateTimeNoNull(readData.data["InsertDate"]);

                    result.info.Add(ffInfo);
                }
                info.retData = result;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// SQL情報取得処理
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">取得引数</param>
        /// <returns>処理結果</returns>
        protected override bool GetQuery(object sender, ref GetQueryArgs e)
        {
            //クエリ初期化
            e.Query = null;

            //プロシージャID判定
            if (e.ID == ProcID.FreeFieldSet)
            {
                //フリーフィールドクエリ設定
                SetFreeFieldQuery(ref e);
            }
            else if (e.ID == ProcID.FreeFieldGet)
            {
                //フリーフィールド検索クエリ設定
                GetFreeFieldQuery(ref e);
            }

            // Always returns true; for any ID other than the two free-field values, e.Query stays
            // null because it was cleared at the start.
            return true;
        }

        /// <summary>
        /// フリーフィールド設定情報SQLクエリ設定
        /// </summary>
        /// <param name="e">情報取得引数</param>
        protected void SetFreeFieldQuery(ref GetQueryArgs e)
        {
            //クエリ格納用
            QueryParameter query = new QueryParameter();
            List<QueryParameter> retVal = new List<QueryParameter>();
            List<SQLParameter> par = null;

            //パラメータ取得
            FreeFieldSet info = (FreeFieldSet)e.Info;

            //実行パラメータ
            SQLParameter par1 = new SQLParameter();

            //実行パラメータ必須チェック
            if (info == null)
            {
                // A missing parameter records InvalidParam in e.ErrID and stops the build with an
                // exception instead of a return value.
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            //実行種別
            e.Transaction = false;
            // Builds one stored-procedure call with error checking, run without a transaction.
            query.Stored = true;

            //エラーチェック有無
            query.ErrorCheck = true;

            //ストアド設定   
            query.Command = "dbo.gsp_FreeFieldSet";

            //パラメータ数分設定
            par = new List<SQLParameter>();

            //パラメータ設定  
            par1.param = "@SystemID";
            // SystemID comes from BesEnviroment and not from the FreeFieldSet, so every record is
            // registered under the current environment's system.
            par1.value = BesEnviroment.SystemID;
            par.Add(par1);
            
            par1.param = "@Field1";
            par1.value = info.field1;
            par.Add(par1);

            par1.param = "@Field2";
            par1.value = info.field2;
            par.Add(par1);

            par1.param = "@Field3";
            par1.value = info.field3;
            par.Add(par1);

            par1.param = "@Field4";
            par1.value = info.field4;
            par.Add(par1);

            par1.param = "@Field5";
            par1.value = info.field5;
            par.Add(par1);

            par1.param = "@ProcUserID";
            // procUserID is inherited from the base class.
            par1.value = procUserID;
            par.Add(par1);

            query.Parameter = par;

            //実行リストに設定
            retVal.Add(query);

            //実行リストに設定
            e.Query = retVal;
        }

        /// <summary>
        /// フリーフィールド情報SQLクエリ設定
        /// </summary>
        /// <param name="e">情報取得引数</param>
        protected void GetFreeFieldQuery(ref GetQueryArgs e)
        {
            //クエリ格納用
            QueryParameter query = new QueryParameter();
            List<QueryParameter> retVal = new List<QueryParameter>();
            List<SQLParameter> par = null;

            //パラメータ取得
            FreeFieldGetParam info = (FreeFieldGetParam)e.Info;

            //実行パラメータ
            SQLParameter par1 = new SQLParameter();

            //実行パラメータ必須チェック
            if (info == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception();
            }

            //実行種別
            e.Transaction = false;
            query.Stored = true;

            //エラーチェック有無
            query.ErrorCheck = true;


            //ストアド設定   
            query.Command = "dbo.gsp_FreeFieldGet";

            //パラメータ数分設定
            par = new List<SQLParameter>();

            //パラメータ設定  
            par1.param = "@SystemID";
            // Unlike registration, the search passes the caller's sysID, BesEnviroment.SystemID
            // and 0 to BesUtil.IsNullEmpty, and sends its result as the system ID.
            par1.value = BesUtil.IsNullEmpty(info.sysID, BesEnviroment.SystemID, 0);
            par.Add(par1);

            par1.param = "@ProcUserID";
            par1.value = procUserID;
            par.Add(par1);

            query.Parameter = par;

            //実行リストに設定
            retVal.Add(query);

            //実行リストに設定
            e.Query = retVal;
        }
        #endregion
    }
}
