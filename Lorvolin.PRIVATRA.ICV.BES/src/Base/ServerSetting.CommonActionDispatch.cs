/*
 * Dispatches server-setting operations by process ID, runs the drive and database-name searches,
 * and returns a query builder for each process ID. A public call enters CommonPublicAction. If
 * CommonAction reports a running action it returns a busy status; otherwise it calls ProcInit,
 * routes through ActionParam to one handler and always ends with EndServer. Handlers take their
 * input from info.obj, run ExecuteSQL, and leave results in info.retData and error details in
 * info.err. When a handler throws instead of returning an error, ErrIDJug turns the process ID
 * into a specific error code. GetQuery overrides the base query hook, and GetDrive and GetPath
 * split a path into its root and the rest.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal partial class ServerSetting : BaseManager, ISettingsManager
    {
         ///////////////////////////////////////////////////////
        // メソッド名 SearchDrive
        //
        // 概  要  ドライブ情報を検索
        //
        // 引 数
        //         ref BaseManager.ProcInfo info
        //           (I/O) 検索条件 / 結果
        //   
        // 戻り値  BesErrorID ステータス
        //
        ///////////////////////////////////////////////////////
        protected ErrorID.BesErrorID SearchDrive(ref BaseManager.ProcInfo info)
        {
             // Clears the error object in info so that only errors raised by this search are
             // reported through it.
             info.err.err = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // result collects one DriveDetailInfo per returned row and is published as
            // info.retData only when the database is in use.
            DriveSearchResult result = new DriveSearchResult();
            DriveDetailInfo addInfo;
            // These receive the out values of FWrapGetDriveSize; they are shared by every loop
            // iteration and read only after a successful call.
            ulong drivesize = 0;
            ulong driveFreeSpace = 0;
            ulong filelistingfreespace = 0;
            // クエリ作成
            ret = ExecuteSQL(ref info);
            // The rows read below come from info.data after ExecuteSQL; a failure is logged and
            // its code returned unchanged.
            if (BesErrorUtl.IsSuccess(ret) == false)
            {
                 BesOutputLog.OutputError("An error occurred when search drive.");
                return ret;
            }
            // Without a database the rows are not read, and this method does not set info.retData.
            if (this.IsDBUse)
            {
                // 戻り値型チェック
                if (info.data == null)
                {
                     // A null row list counts as a failed search, while an empty list gives an
                     // empty drive list and success.
                     info.err.errID = DBErrorID.SettingDriveSearch;
                    return BesErrorID.ErrorSettingDriveSearch;
                }
                foreach (var item in info.data)
                {
                     // Each row is mapped column by column, and each integer conversion is cast to
                     // the field's type, so the stored value must fit that type.
                     addInfo = new DriveDetailInfo();
                    addInfo.sysID = (Int16)BesUtil.ConvertInt(item.data["SystemID"], 16);
                    addInfo.serverID = (Int16)BesUtil.ConvertInt(item.data["ServerID"], 16);
                    addInfo.driveID = (int)BesUtil.ConvertInt(item.data["DriveID"], 32);
                    addInfo.account = BesUtil.ConvertString(item.data["Account"]);
                    addInfo.attribute = (DriveAttribute)BesUtil.ConvertInt(item.data["DriveAttr"], 16);
                    addInfo.drive = BesUtil.ConvertString(item.data["Drive"]);
                    addInfo.insertDate = BesUtil.ParseDateTimeNoNull(item.data["InsertDate"]);
                    addInfo.password = BesUtil.ConvertString(item.data["Password"]);
                    addInfo.path = BesUtil.ConvertString(item.data["Path"]);
                    addInfo.space = (int)BesUtil.ConvertInt(item.data["Space"], 32);
                    addInfo.status = (DriveStatus)BesUtil.ConvertInt(item.data["InvalidRecord"], 32);
                    // A null ParentDriveId marks a top-level drive; makeHierchicalDriveList uses
                    // this to nest child drives.
                    addInfo.ParentDriveId = BesUtil.ConvertInt32Null(item.data["ParentDriveID"]);
                    addInfo.Priority = BesUtil.ConvertInt32Null(item.data["Priority"]);
                    addInfo.Protocol = (Protocol)(BesUtil.ConvertIntNoNull(item.data["Protocol"], 32));
                    addInfo.Serveraddress = BesUtil.ConvertString(item.data["ServerAddress"]);
                    addInfo.Email = BesUtil.ConvertString(item.data["Email"]);
                    // Keeps a FileAccessTimeout the constructor may already have made, and creates
                    // one otherwise, so that the four timeout fields below can be set.
                    if (addInfo.filetimeout == null) { addInfo.filetimeout = new FileAccessTimeout(); }
                    addInfo.filetimeout.readtimeout = (int)BesUtil.ConvertIntNoNull(item.data["ReadTimeout"], 32);
                    addInfo.filetimeout.readretry = (int)BesUtil.ConvertIntNoNull(item.data["ReadRetry"], 32);
                    addInfo.filetimeout.writetimeout = (int)BesUtil.ConvertIntNoNull(item.data["WriteTimeout"], 32);
                    addInfo.filetimeout.writeretry = (int)BesUtil.ConvertIntNoNull(item.data["WriteRetry"], 32);
                    addInfo.FreeLimitTeraByte = (int)BesUtil.ConvertIntNoNull(item.data["FreeLimitTeraByte"], 32);
                    addInfo.FreeLimitPercentage = (int)BesUtil.ConvertIntNoNull(item.data["FreeLimitPercentage"], 32);
                    addInfo.FreeLimitType = (MinimumFreeSpaceKind)(BesUtil.ConvertIntNoNull(item.data["FreeLimitType"], 32));
                    addInfo.DeletionMethod = (DeletionMethod)(BesUtil.ConvertIntNoNull(item.data["DeletionMethod"], 32));
                    addInfo.ContentsCount = (int)BesUtil.ConvertIntNoNull(item.data["ContentsCount"], 32);
                    // The drive text is normalized only when a path goes with it: trailing
                    // backslashes are stripped and one platform separator appended, so D: followed
                    // by two backslashes becomes D: and then D: with a single separator.
                    if (addInfo.drive != null && !string.IsNullOrEmpty(addInfo.path))
                    {
                        addInfo.drive = (addInfo.drive.TrimEnd(new char[] { '\\' }));
                         addInfo.drive = addInfo.drive + Path.DirectorySeparatorChar;
                    }
                    //クリアランチ容量情報取得
                    addInfo.DriveRolloverInfo = getDriveRolloverInfo(item);
                    // The free-space lookup runs when driveSizeChkFlg is unset. It also runs when
                    // the flag is true and every attribute bit of the drive is also in
                    // driveSizeChkAttribute. Example: attribute 0b0010 with mask 0b0110 gives
                    // 0b0010, which equals the attribute, so the drive is checked; attribute
                    // 0b1010 also gives 0b0010, which is unequal, so it is skipped. A false flag
                    // skips every drive, and attribute 0 always passes.
                    if (!((DriveSearchParam)info.obj).driveSizeChkFlg.HasValue
                        || (((DriveSearchParam)info.obj).driveSizeChkFlg == true
                            && (addInfo.attribute & ((DriveSearchParam)info.obj).driveSizeChkAttribute) == addInfo.attribute)
                        )
                    {
                          // The drive is reached through FullPath with its stored account and
                          // password. A failure here leaves only libraryMarginSize and TotalSize
                          // unset for this drive; it does not stop the loop or change the method's
                          // return value.
                          ret = BesUtil.FWrapGetDriveSize(new WrapperParam(addInfo), addInfo.FullPath, addInfo.account
                                                        , addInfo.password, out drivesize, out driveFreeSpace, out filelistingfreespace);
                        if (BesErrorUtl.IsSuccess(ret))
                        {
                            addInfo.libraryMarginSize = BesUtil.GetLibraryMarginBytes((long)driveFreeSpace);
                            // driveFreeSpace receives the second out value of FWrapGetDriveSize,
                            // which is the disk size, so TotalSize holds the drive's total bytes.
                            addInfo.TotalSize = (long)driveFreeSpace;
                        }
                    }
                    // Every row is added, whether or not the size lookup ran or succeeded.
                    result.info.Add(addInfo);
                }

                // ドライブ一覧を階層化する
                makeHierchicalDriveList(ref result.info);

                // ライブラリ最小空き容量
                result.LibraryMarginbytes = BesUtil.GetMarginBytes();
                result.LibraryMarginPercentage = BesUtil.GetMarginPercentage();

                // Callers read the drive list, now holding only top-level drives with their
                // SubDrives, through info.retData.
                info.retData = result;
            }
            else
            {
                result.LibraryMarginbytes = BesUtil.GetMarginBytes();
                result.LibraryMarginPercentage = BesUtil.GetMarginPercentage();
            }

             // Success is returned even when some size lookups failed; only an ExecuteSQL failure
             // or a null row list yields an error code.
             return BesErrorID.ErrorSuccess;
        }

        private RolloverInfo getDriveRolloverInfo(SQLReadData item)
        {
            // A null ExistsRolloverInfo column counts as no rollover information, so null is
            // returned and none of the rollover columns are read.
            bool hasRollver = item.data["ExistsRolloverInfo"] != null ? (bool)BesUtil.ConvertIntNoNull(item.data["ExistsRolloverInfo"], 1) : false;
            if (!hasRollver)
            {
                return null;
            }
            // SystemID and DriveID are read again from the same row, so the rollover record
            // carries the identifiers of its owning drive.
            return new RolloverInfo()
            {
                SysID = (Int16)BesUtil.ConvertInt(item.data["SystemID"], 16)

                ,
                DriveID = (int)BesUtil.ConvertIntNoNull(item.data["DriveID"], 32)

                ,
                Name = BesUtil.ConvertString(item.data["Name"])

                ,
                Unlimited = (bool)BesUtil.ConvertIntNoNull(item.data["Unlimited"], 1)

                ,
                Retention = (int)BesUtil.ConvertIntNoNull(item.data["Retention"], 32)

                ,
                NextDrive = (int)BesUtil.ConvertIntNoNull(item.data["NextDrive"], 32)

            };
        }

        ///////////////////////////////////////////////////////
        // メソッド名 makeHierchicalDriveList
        //
        // 概  要  ドライブ一覧を階層化する
        //
        // 引 数
        //         List<DriveDetailInfo> drives
        //           (I/O) ドライブ一覧
        //         
        //   
        // 戻り値  なし
        //
        ///////////////////////////////////////////////////////
        private void makeHierchicalDriveList(ref List<DriveDetailInfo> drives)
        {
            // null パラメータは処理しない。
            if (drives == null)
            { return; }
            // 親子関係のドライブ一覧を構築
            foreach ( var drive in drives)
            {
                // Only top-level drives receive SubDrives, built from the drives whose
                // ParentDriveId equals their driveID, so the hierarchy is one level deep. Example:
                // A(1, no parent), B(2, parent 1) and C(3, no parent) give A.SubDrives = [B], and
                // the list becomes [A, C] after the removal below.
                if (drive.ParentDriveId == null)
                {

                    // FindAll returns a new list holding the same DriveDetailInfo objects, so
                    // child drives removed from drives afterwards stay reachable through
                    // SubDrives.
                    drive.SubDrives = drives.FindAll(d => d.ParentDriveId==drive.driveID);
                }
            }

            // 階層化されたドライブは除外する。
            drives.RemoveAll(d => d.ParentDriveId.HasValue);

        }

        ///////////////////////////////////////////////////////
        // メソッド名 ChangeDrive
        //
        // 概  要  ドライブ情報を変更
        //
        // 引 数
        //         ref BaseManager.ProcInfo info
        //           (I/O) ドライブ情報
        //   
        // 戻り値  BesErrorID ステータス
        //
        ///////////////////////////////////////////////////////
        protected ErrorID.BesErrorID ChangeDrive(ref BaseManager.ProcInfo info)
        {
            // 変数初期化
             info.err.err = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // With a database in use and a drive given, the location is logged into with the new
            // account and password before any update is written.
            if (this.IsDBUse )
            {
                // info.obj must be a DriveChangeInfo here; the cast throws for any other type.
                DriveChangeInfo driveChangeInfo = (DriveChangeInfo)info.obj;
                if (!string.IsNullOrEmpty(driveChangeInfo.optInfo.drive))
                {
                    // The login path is the drive joined with the optional path, and a null or
                    // empty path leaves just the drive. Only an invalid-account result aborts;
                    // other login results are overwritten by ExecuteSQL below.
                    ret = BesUtil.FWrapLoginDrive(new WrapperParam(driveChangeInfo.optInfo), Path.Combine(driveChangeInfo.optInfo.drive.ToString(), ((string.IsNullOrEmpty(driveChangeInfo.optInfo.path) == true) ? "" : driveChangeInfo.optInfo.path)), driveChangeInfo.optInfo.account,
                            driveChangeInfo.optInfo.password, true, true);
                    if (ret == BesErrorID.ErrorPathInvalidAccount)
                    {
                         // Records the database-level error in info.err so that callers can tell a
                         // rejected account apart from other failures.
                         info.err.errID = DBErrorID.PathInvalidAccount;
                        return BesErrorID.ErrorPathInvalidAccount;
                    }
                }
            }

            // クエリ作成
             ret = ExecuteSQL(ref info);
            // A failed update is logged and its code returned as is.
            if (!(BesErrorUtl.IsSuccess(ret)))
            {
                 BesOutputLog.OutputError("An error occurred when change drive information.");
                return ret;
            }
             return BesErrorID.ErrorSuccess;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 DeleteDrive
        //
        // 概  要  ドライブ情報を削除
        //
        // 引 数
        //         ref BaseManager.ProcInfo info
        //           (I/O) ドライブ情報
        //   
        // 戻り値  BesErrorID ステータス
        //
        ///////////////////////////////////////////////////////
        protected ErrorID.BesErrorID DeleteDrive(ref BaseManager.ProcInfo info)
        {

            BesErrorID ret = BesErrorID.ErrorSuccess;
            // クエリ作成
             ret = ExecuteSQL(ref info);
            // Deletion is a plain query run; a failing code is returned after logging.
            if (!(BesErrorUtl.IsSuccess(ret)))
            {
                 BesOutputLog.OutputError("An error occurred when delete drive information.");
                return ret;
            }
             return BesErrorID.ErrorSuccess;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 SearchDBInfo
        //
        // 概  要  DB名検索
        //
        // 引 数
        //         ref BaseManager.ProcInfo info
        //           (I/O) DB検索条件 / 結果
        //   
        // 戻り値  BesErrorID ステータス
        //
        ///////////////////////////////////////////////////////
        protected ErrorID.BesErrorID SearchDBInfo(ref BaseManager.ProcInfo info)
        {
             // Both the error ID and the error object are reset, so a search that succeeds leaves
             // info.err at Nothing.
             info.err.errID = DBErrorID.Nothing;
            info.err.err = null;

            // info.obj must be a DBSearchParam; its connection string supplies the server, while
            // the credentials and catalog are replaced below.
            DBSearchParam param = (DBSearchParam)info.obj;
            DBSearchResult result = new DBSearchResult();
            BesErrorID errID = BesErrorID.ErrorSuccess;
            string dbPrefix = null;

            // With a database in use, names are listed directly from the server; otherwise the
            // search goes through ExecuteSQL.
            if (this.IsDBUse)
            {
                string dbName;

                // The access object is created before the try so that the finally block closes and
                // disposes it on every exit, including the early returns.
                IDBAccess dbAccess = CreateBaseInstance.CreateDBAccess(false);

                try
                {
                    //DB名は9文字までとしていたが、非同期DB登録対応で9文字以上になったので、接頭字以外のチェックを外した。
                    dbPrefix = BesUtil.ReadConfig("DBPrefix");
                    // A missing DBPrefix setting ends the search with a server error before any
                    // connection is opened.
                    if (string.IsNullOrEmpty(dbPrefix))
                    {
                         info.err.errID = DBErrorID.ErrorInServer;
                        return BesErrorID.ErrorSettingLogicalDBSearch;
                    }
                    // The stored prefix is decoded with BesEnviroment.PassKey and lower-cased, so
                    // the name matching below ignores case.
                    dbPrefix = StringConvert.DecodingString(dbPrefix, BesEnviroment.PassKey);
                    dbPrefix = dbPrefix.ToLower();

                    // The server and other options come from the caller's connection string; only
                    // the user, password and catalog are overridden.
                    System.Data.SqlClient.SqlConnectionStringBuilder cnctstr = new System.Data.SqlClient.SqlConnectionStringBuilder(param.cnctString);
                    cnctstr.UserID = BesUtil.ReadConfig("DBUFE");
                    cnctstr.Password = BesUtil.ReadConfig("DBPFE");
                    // Both credentials must be present in configuration; otherwise the search
                    // reports an invalid connection without trying to connect.
                    if (string.IsNullOrEmpty(cnctstr.UserID) || string.IsNullOrEmpty(cnctstr.Password))
                    { //ユーザDB側に接続できなかったら処理終了
                         info.err.errID = DBErrorID.InvalidDBConnection;
                        return BesErrorID.ErrorDBOpen;
                    }
                    // The credentials are decoded with the same PassKey as the prefix before they
                    // are used.
                    cnctstr.UserID = StringConvert.DecodingString(cnctstr.UserID, BesEnviroment.PassKey);
                    cnctstr.Password = StringConvert.DecodingString(cnctstr.Password, BesEnviroment.PassKey);

                    // The connection targets the master catalog, whatever catalog param.cnctString
                    // names.
                    cnctstr.InitialCatalog = "master";
                    // An open failure returns the access layer's own code, with
                    // InvalidDBConnection recorded in info.err.
                    if (!BesErrorUtl.IsSuccess(errID = dbAccess.Open(cnctstr.ConnectionString)))
                    {
                         info.err.errID = DBErrorID.InvalidDBConnection;
                        return errID;
                    }

                    // DB名を取得
                    string sql = "sys.sp_databases";
                    List<SQLReadData> rdata;
                    // sys.sp_databases is a SQL Server system procedure that returns one row per
                    // database, with its name in DATABASE_NAME. info.err is passed by ref so that
                    // the query can record its error there.
                    errID = dbAccess.Query(true, false, ref sql, out rdata, ref  info.err);

                    if (!(BesErrorUtl.IsSuccess(errID)))
                    {
                        return errID;
                    }

                    // A null row set is reported as a read error, while an empty one gives an
                    // empty name list.
                    if (rdata == null)
                    {
                         info.err.errID = DBErrorID.InvalidQuery;
                        return BesErrorID.ErrorDBRead;
                    }

                    foreach (var elem in rdata)
                    {
                        // Rows that lack a DATABASE_NAME column, or hold null in it, are skipped.
                        if (elem.data.Contains("DATABASE_NAME")
                            && elem.data["DATABASE_NAME"] != null)
                        {
                            dbName = elem.data["DATABASE_NAME"].ToString();
                            // Keeps names that start with the prefix, compared in lower case. With
                            // prefix abc, ABC_Main is kept, while XabcDB, which matches only at
                            // index 1, is dropped.
                            if (dbName.ToLower().IndexOf(dbPrefix) == 0)
                            {
                                result.dbName.Add(dbName);
                            }
                        }
                    }

                      // result is published only after the full scan, so the early returns above
                      // leave info.retData unchanged.
                      info.retData = result;
                    errID = BesErrorID.ErrorSuccess;
                }
                finally
                {
                    // Runs on every return from the try block, so the connection is closed and
                    // released even after an early error return.
                    if (dbAccess != null)
                    {
                        dbAccess.Close();
                        dbAccess.Dispose();
                        dbAccess = null;
                    }
                }
            }
            else
            {
                // Without a database the generic query path does the search; its code is returned
                // after any failure is logged.
                errID = ExecuteSQL(ref info);
                if (!(BesErrorUtl.IsSuccess(errID)))
                {
                     BesOutputLog.OutputError("Search database drive error");
                }
            }

             return errID;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 CommonPublicAction
        //
        // 概  要  public メソッド共通処理
        //
        // 引 数
        //         ProcID pID
        //           (I) 実行処理ID
        //         string errMsg
        //           (I) エラー時のメッセージ
        //         ref BaseManager.ProcInfo info
        //           (O) 処理結果
        //         DBErrorInfo err
        //           (O) DBエラー情報
        //   
        // 戻り値  BesErrorID ステータス
        //
        ///////////////////////////////////////////////////////
        protected ErrorID.BesErrorID CommonPublicAction(ProcID pID, string errMsg,
             ref BaseManager.ProcInfo info, out DBErrorInfo err)
        {
            // err starts as an empty DBErrorInfo and is replaced by info.err only when the catch
            // block runs, so a successful call returns no database error details.
            err = new DBErrorInfo();
            base.ThrowDisposeExcept();

            // 共通動作クラスが実行中の場合ステータスビジーを返す                
            using (CommonAction action = new CommonAction())
            {
                // When actionCheck on procExe returns false, the call ends with a busy status.
                // This return is outside the try, so neither ProcInit nor EndServer runs, and the
                // CommonAction is disposed as soon as the check is done.
                if (! action.actionCheck(procExe))
                    return BesErrorID.ErrorGenericBusy;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            // Everything from ProcInit onward sits inside try/finally, so EndServer runs whether
            // the action succeeds, fails or throws.
            try
            {
                // 処理初期化
                ProcInit();

                // プロセスIDを記憶
                info.proc = pID;

                // アクション実行
                ret = ActionParam(pID, ref info);

                // A failing status is turned into an exception carrying errMsg so that the catch
                // block logs it; ret keeps the handler's own code.
                if (BesErrorUtl.IsSuccess(ret) == false)
                {
                    throw new Exception(errMsg);
                }
            }
            catch (Exception e)
            {
                err = info.err;
                BesOutputLog.OutputError(e.Message);
                // ret is still success only when the handler threw rather than returning an error,
                // so only in that case is the process ID mapped to an error code by ErrIDJug.
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = ErrIDJug(pID);
                }
            }
            finally
            {
                // 処理終了
                EndServer();
            }

            return ret;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 ActionParam
        //
        // 概  要  アクション実行
        //
        // 引 数
        //         ProcID pID
        //           (I) プロセスID
        //         ref BaseManager.ProcInfo info
        //           (I) プロセス情報
        //   
        // 戻り値  BesErrorID ステータス
        //
        ///////////////////////////////////////////////////////
        protected ErrorID.BesErrorID ActionParam(ProcID pID, ref BaseManager.ProcInfo info)
        {
            // Each process ID runs at most one handler; an ID with no branch here returns success
            // without doing anything.
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // ドライブ情報・ネットワーク情報・スケジュール情報・TitleId情報の一括登録メソッド
            if (pID == ProcID.SettingAllAdd)
            {
                 // Bulk registration returns straight away with the result of SetAllSetting.
                 return SetAllSetting(ref info);
            }
            else if (pID == ProcID.SettingDriveSearch)
            {
                ret = SearchDrive(ref info);
            }

            else if (pID == ProcID.SettingNetworkAdd)
            {
                ret = AddNetwork(ref info);
            }
            else if (pID == ProcID.SettingNetworkSearch)
            {
                ret = SearchNetwork(ref info);
            }
            
            // スケジュール情報の登録
            else if (pID == ProcID.SettingScheduleAdd)
            {
                ret = AddSchedule(ref info);
            }

            // スケジュール情報の検索
            else if (pID == ProcID.SettingScheduleSearch)
            {
                ret = SearchSchedule(ref info);
            }

            // パスワード情報の登録
            else if (pID == ProcID.SettingPasswordAdd)
            {
                ret = this.SetPasswordSetting(ref info);
            }

            // パスワード情報の検索
            else if (pID == ProcID.SettingPasswordSearch)
            {
               ret = this.GetPasswordSetting(ref info);
            }

            // 論理ドライブ情報検索
            else if (pID == ProcID.SettingLogicalDriveSearch)
            {
                ret = this.SearchLogicalDrive(ref info);
            }

            // DBサーバ情報検索
            else if (pID == ProcID.SettingDBServerSearch)
            {
                ret = this.SearchDataBaseServerInfo(ref info);
            }

            // DB検索
            else if (pID == ProcID.SettingDBSearch)
            {
                // SearchDBInfo makes its own IsDBUse check to choose between listing from the
                // server and running ExecuteSQL.
                ret = this.SearchDBInfo(ref info);
            }
            // サーバの「その他」情報の登録
            else if (pID == ProcID.SettingOtherAdd)
            {
                ret = this.AddOther(ref info);
            }

            // サーバの「その他」情報の検索
            else if (pID == ProcID.SettingOtherSearch)
            {
                ret = this.SearchOther(ref info);
            }

            // Streaming ルール情報の変更
            else if (pID == ProcID.SettingStreamingRulesChange)
            {
                ret = this.ChangeStreamingRules(ref info);
            }
            // Streaming ルール情報の検索
            else if (pID == ProcID.SettingStreamingRulesSearch)
            {
                ret = this.SearchStreamingRules(ref info);
            }

            // ライセンス情報の検索
            else if (pID == ProcID.SettingLicenseSearch)
            {
                ret = this.SearchLicense(ref info);
            }
            // DA情報取得
            else if (pID == ProcID.SettingDAInfo)
            {
                ret = this.GetDAInfo(ref info);
            }
            // クラウド機能対応の設定により使える機能を取得
            else if (pID == ProcID.SettingFeatureEnabled)
            {
                ret = this.GetFeatureEnabled(ref info);
            }

            // クラウド機能対応のストレージ許可データ
            else if (pID == ProcID.SettingAzurePermitted)
            {
                ret = this.GetPermittedStorage(ref info);
            }

            // 転送ルール削除後の再配置基準日を取得
            else if (pID == ProcID.SettingReallocateBaseDateTypeSearch)
            {
                ret = this.GetReallocateBaseDateType(ref info);
            }
            // ドライブ情報のシステム設定を変更
            else if (pID == ProcID.SettingDriveChangeSystemSetting)
            {
                ret = this.SetSystemSettingForDrive(ref info);
            }
            // ログ情報のシステム設定を変更
            else if (pID == ProcID.SettingLogChangeSystemSetting)
            {
                ret = this.SetSystemSettingForLog(ref info);
            }

            // サーバーフォルダ作成
            else if (pID == ProcID.CreateServerFolder)
            {
                ret = this.CreateServerFolder(ref info);
            }

            // パスワード履歴情報を登録
            else if (pID == ProcID.SettingPasswordHistoryAdd)
            {
                ret = this.AddPasswordHistory(ref info);
            }
            else if (pID == ProcID.SettingPasswordHistorySearch)
            {
                ret = this.SearchPasswordHistory(ref info);
            }
            else if (pID == ProcID.SettingUploadVideoInBoxNGSearch)
            {
                ret = SearchUploadVideoInboxNG(ref info);
            }
            else if (pID == ProcID.BESDateTimeNowGet)
            {
                ret = this.GetBESDateTimeNow(ref info);
              }

            else if (pID == ProcID.SettingNWAuthFileRemoteUpdateAdd)
            {
                ret = this.SetNWAuthFileRemoteUpdate(ref info);
            }

            else if (pID == ProcID.SettingNWAuthFileRemoteUpdateSearch)
            {
                ret = this.GetNWAuthFileRemoteUpdate(ref info);
            }

            // ret holds the chosen handler's status, or success when no branch matched.
            return ret;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 ErrIDJug
        //
        // 概  要  エラー処理判定
        //
        // 引  数  相定処理
        //   
        // 戻り値  BesErrorID エラーID
        //
        ///////////////////////////////////////////////////////
        protected ErrorID.BesErrorID ErrIDJug(ProcID pID)
        {
             // Maps a process ID to the error code reported when its handler threw; IDs with no
             // branch keep ErrorSuccess.
             BesErrorID errID = BesErrorID.ErrorSuccess;

            // ドライブ登録
            if (pID == ProcID.SettingDriveAdd)
            {
                errID = BesErrorID.ErrorSettingDriveAdd;
            }

            // ドライブ検索
            else if (pID == ProcID.SettingDriveSearch)
            {
                errID = BesErrorID.ErrorSettingDriveSearch;
            }

            // ドライブ検索
            else if (pID == ProcID.SettingDetailDriveSearch)
            {
                errID = BesErrorID.ErrorSettingDetailDriveSearch;
            }

            // ドライブ変更
            else if (pID == ProcID.SettingDriveChange)
            {
                errID = BesErrorID.ErrorSettingDriveChange;
            }

            // ネットワーク登録
            else if (pID == ProcID.SettingNetworkAdd)
            {
                errID = BesErrorID.ErrorSettingNetworkAdd;
            }

            // ネットワーク検索
            else if (pID == ProcID.SettingNetworkSearch)
            {
                errID = BesErrorID.ErrorSettingNetworkSearch;
            }

            // ネットワーク変更
            else if (pID == ProcID.SettingNetworkChange)
            {
                errID = BesErrorID.ErrorSettingNetworkChange;
            }

            // スケジュール登録
            else if (pID == ProcID.SettingScheduleAdd)
            {
                errID = BesErrorID.ErrorSettingScheduleAdd;
            }

            // スケジュール検索
            else if (pID == ProcID.SettingScheduleSearch)
            {
                errID = BesErrorID.ErrorSettingScheduleSearch;
            }

            // スケジュール変更
            else if (pID == ProcID.SettingScheduleChange)
            {
                errID = BesErrorID.ErrorSettingScheduleChange;
            }

            // 論理ドライブ検索
            else if (pID == ProcID.SettingLogicalDriveSearch)
            {
                errID = BesErrorID.ErrorSettingLogicalDriveSearch;
            }

            // DBサーバ情報取得
            else if (pID == ProcID.SettingDBServerSearch)
            {
                // The database-server search is reported with the logical DB search error code.
                errID = BesErrorID.ErrorSettingLogicalDBSearch;
            }

            // サーバーの「その他」情報の登録
            else if (pID == ProcID.SettingOtherAdd)
            {
                errID = BesErrorID.ErrorSettingOtherAdd;
            }

            // サーバーの「その他」情報の検索
            else if (pID == ProcID.SettingOtherSearch)
            {
                errID = BesErrorID.ErrorSettingOtherSearch;
            }

            // Streaming ルール情報の変更
            else if (pID == ProcID.SettingStreamingRulesChange)
            {
                errID = BesErrorID.ErrorSettingStreamingRuleChange;
            }
            // Streaming ルール情報のの検索
            else if (pID == ProcID.SettingStreamingRulesSearch)
            {
                errID = BesErrorID.ErrorSettingStreamingRuleSearch;
            }

            // パスワード履歴情報を登録
            else if (pID == ProcID.SettingPasswordHistoryAdd)
            {
                errID = BesErrorID.ErrorPasswordHistorySettingAdd;
            }
            // パスワード履歴情報を検索
            else if (pID == ProcID.SettingPasswordHistorySearch)
            {
                errID = BesErrorID.ErrorPasswordHistorySettingSearch;
            }
            else if (pID == ProcID.SettingUploadVideoInBoxNGSearch)
            {
                errID = BesErrorID.ErrorUploadVideoInBoxNGSettingSearch;
            }
            else if (pID == ProcID.BESDateTimeNowGet)
            {
                errID = BesErrorID.ErrorBESDateTimeNowGet;
            }

            return errID;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 GetDrive
        //
        // 概  要  パスからドライブ部分を取得
        //
        // 引 数
        //         string prm
        //           (I) パス
        //   
        // 戻り値  string ドライブ（末尾の区切り文字なし）
        //
        ///////////////////////////////////////////////////////
        protected string GetDrive(string prm)
        {
            // Returns the root of the path without trailing backslashes. C:\data\x gives C:\ from
            // GetPathRoot and then C:; a relative path such as data\x has an empty root and gives
            // an empty string; null gives null.
            if (prm != null)
            {
                char[] separators = new char[] { '\\' };
                return Path.GetPathRoot(prm).TrimEnd(separators);
            }
            return null;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 GetPath
        //
        // 概  要  パスからドライブ以外の部分を取得
        //
        // 引 数
        //         string strPath
        //           (I) パス
        //   
        // 戻り値  string ドライブを除いたパス
        //
        ///////////////////////////////////////////////////////
        protected string GetPath(string strPath)
        {
            if (strPath != null)
            {
                char[] separators = new char[] { '\\' };
                // A path that is only its root, such as C:\ or c:, compares equal when case is
                // ignored and yields an empty string.
                if (string.Compare(GetDrive(strPath), strPath.Trim(separators), true) == 0)
                {
                    return "";
                }
                // Otherwise the root's length is cut from the front and backslashes are trimmed
                // from both ends, so C:\data\x\ loses C: and becomes data\x.
                return strPath.Remove(0, GetDrive(strPath).Length).Trim(separators);
            }
            return null;
        }

        /// <summary>
        /// 共通実行
        /// </summary>
        /// <param name="info"></param>
        /// <param name="strErr"></param>
        /// <returns></returns>
        protected BesErrorID CommonExecuteSQL(ref BaseManager.ProcInfo info, string strErr)
        {
            // This shared helper clears the error object, runs ExecuteSQL and logs strErr on
            // failure, returning the failing code unchanged.
            info.err.err = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;
            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError(strErr);
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }

        ///////////////////////////////////////////////////////
        // メソッド名 GetQuery
        //
        // 概  要  クエリ要求
        //
        // 引  数 なし
        //   
        // 戻り値  bool 常に true
        //
        ///////////////////////////////////////////////////////
        protected override bool GetQuery(object sender, ref GetQueryArgs e)
        {
            // e.Query starts as null. Branches that call no builder, such as
            // SettingUploadVideoInBoxNGSearch and BESDateTimeNowGet, leave it null.
            e.Query = null;
            QueryParameter param = new QueryParameter();
            List<QueryParameter> paramList = new List<QueryParameter>();

            #region ドライブ情報登録
            // Each branch passes e by ref to the builder for its process ID and then returns.
            if (e.ID == ProcID.SettingDriveAdd)
            {
                AddDriveQuery(ref e);
                return true;
            }
            #endregion ドライブ情報登録

            #region ドライブ情報検索
            else if (e.ID == ProcID.SettingDriveSearch)
            {
                SearchDriveQuery(ref e);
                return true;
            }
            #endregion ドライブ情報検索

            #region ドライブ情報変更
            else if (e.ID == ProcID.SettingDriveChange)
            {
                ChangeDriveQuery(ref e);
                return true;
            }
            #endregion ドライブ情報変更

            #region ドライブ情報削除
            else if (e.ID == ProcID.SettingDriveDelete)
            {
                DeleteDriveQuery(ref e);
                return true;
            }
            #endregion ドライブ情報削除

            #region ネットワーク情報登録
            else if (e.ID == ProcID.SettingNetworkAdd)
            {
                NetworkAdd(ref e);
                return true;
            }
            #endregion ネットワーク情報登録

            #region ネットワーク情報検索
            else if (e.ID == ProcID.SettingNetworkSearch)
            {
                NetworkSearch(ref e);
                return true;
            }
            #endregion ネットワーク情報検索

            #region スケジュール情報登録
            else if (e.ID == ProcID.SettingScheduleAdd)
            {
                ScheduleAdd(ref e);
                return true;
            }
            #endregion スケジュール情報登録

            #region スケジュール情報検索
            else if (e.ID == ProcID.SettingScheduleSearch)
            {
                ScheduleSearch(ref e);
                return true;
            }
            #endregion スケジュール情報検索

            #region ドライブ・ネットワーク・スケジュール情報登録
            else if (e.ID == ProcID.SettingAllAdd)
            {
                // For bulk registration e.Info must be a ServerSettingAll. A builder runs only for
                // each non-null member, in the order drive, schedule, password, other, and all of
                // them work on the same e.
                ServerSettingAll info = (ServerSettingAll)e.Info;
                if (info.drive != null)
                {
                    AddDriveQuery(ref e);
                }
                if (info.schedule != null)
                {
                    ScheduleAdd(ref e);
                }
                if (info.passwd != null)
                {
                    GetSetPasswordQuery(ref e);
                }
                if (info.other != null)
                {
                    OtherAddQuery(ref e);
                }
                return true;
            }
            #endregion ドライブ・ネットワーク・スケジュール情報登録

            #region バスワード管理登録

            else if (e.ID == ProcID.SettingPasswordAdd)
            {
                GetSetPasswordQuery(ref e);
                return true;
            }
            #endregion バスワード管理登録
            #region バスワード管理検索
            else if (e.ID == ProcID.SettingPasswordSearch)
            {
                GetGetPasswordQuery(ref e);
                return true;
            }
            #endregion バスワード管理検索

            #region IPアドレス登録
            else if (e.ID == ProcID.SettingIPAddrAdd)
            {
                AddIPAddressQuery(ref e);
                return true;
            }
            #endregion IPアドレス登録

            #region IPアドレス検索
            else if (e.ID == ProcID.SettingIPAddrSearch)
            {
                SearchIPAddressQuery(ref e);
                return true;
            }
            #endregion IPアドレス検索

            #region SettingMemo登録
            else if (e.ID == ProcID.SettingMemoAdd)
            {
                AddSettingMemoQuery(ref e);
                return true;
            }
            #endregion SettingMemo登録

            #region SettingMemo削除
            else if (e.ID == ProcID.SettingMemoDel)
            {
                DeleteSettingMemoQuery(ref e);
                return true;
            }
            #endregion SettingMemo削除

            #region SettingMemo変更
            else if (e.ID == ProcID.SettingMemoChange)
            {
                ChangeSettingMemoQuery(ref e);
                return true;
            }
            #endregion SettingMemo変更

            #region SettingMemo検索
            else if (e.ID == ProcID.SettingMemoSearch)
            {
                SearchSettingMemoQuery(ref e);
                return true;
            }
            #endregion SettingMemo検索

            #region サーバの「その他」情報の登録
            else if (e.ID == ProcID.SettingOtherAdd)
            {
                OtherAddQuery(ref e);
                return true;
            }
            #endregion 

            #region サーバの「その他」情報の検索
            else if (e.ID == ProcID.SettingOtherSearch)
            {
                OtherSearchQuery(ref e);
                return true;
            }
            #endregion 

            #region Streaming ルール情報の検索
            else if (e.ID == ProcID.SettingStreamingRulesSearch)
            {
                StreamingRulesSearchQuery(ref e);
                return true;
            }
            #endregion Streaming ルール情報の検索

            #region Streaming ルール情報の変更
            else if (e.ID == ProcID.SettingStreamingRulesChange)
            {
                StreamingRulesChangeQuery(ref e);
                return true;
            }
            #endregion Streaming ルール情報の変更

            #region ドライブ情報のシステム設定を変更
            else if (e.ID == ProcID.SettingDriveChangeSystemSetting)
            {
                SettingDriveChangeSystemSettingQuery(ref e);
                return true;
            }
            #endregion ドライブ情報のシステム設定を変更

            #region ログ情報のシステム設定を変更
            else if (e.ID == ProcID.SettingLogChangeSystemSetting)
            {
                SettingLogChangeSystemSettingQuery(ref e);
                return true;
            }
            #endregion ログのシステム設定を変更

            #region パスワード履歴情報登録
            else if (e.ID == ProcID.SettingPasswordHistoryAdd)
            {
                PasswordHistoryAddQuery(ref e);
                return true;
            }
            #endregion パスワード履歴情報登録

            #region パスワード履歴情報検索
            else if (e.ID == ProcID.SettingPasswordHistorySearch)
            {
                PasswordHistorySearchQuery(ref e);
                return true;
            }
            #endregion パスワード履歴情報検索
            else if (e.ID == ProcID.SettingUploadVideoInBoxNGSearch)
            {
                //do nothing
            }

            else if (e.ID == ProcID.BESDateTimeNowGet)
            {
                //do nothing
            }

            #region Nw認証ファイルリモート更新設定追加
            else if (e.ID == ProcID.SettingNWAuthFileRemoteUpdateAdd)
            {
                NWAuthFileRemoteUpdateAddQuery(ref e);
                return true;
            }
            #endregion

            #region Nw認証ファイルリモート更新設定検索
            else if (e.ID == ProcID.SettingNWAuthFileRemoteUpdateSearch)
            {
                NWAuthFileRemoteUpdateSearchQuery(ref e);
                return true;
            }
            #endregion

            // Every path returns true, including process IDs that have no builder.
            return true;
        }
    }
}
