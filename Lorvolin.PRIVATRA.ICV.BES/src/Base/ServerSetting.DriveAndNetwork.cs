/*
 * Implements the drive, memo, IP address, network and other-settings operations of the settings
 * manager. The three public drive methods (add, search, change) follow one shape. Each returns a
 * busy error if procExe.SyncFlag is already set, otherwise sets the flag under a lock, then checks
 * its input and calls ProcInit. It then fills a ProcInfo with a ProcID and the request object,
 * hands it to an inner worker, and clears the busy state through EndServer. The protected workers
 * take a ProcInfo by reference, run ExecuteSQL and, for searches, turn the returned rows into
 * result objects stored in info.retData. When IsDBUse is false, the add methods only call
 * ExecuteSQL and the search methods leave info.retData unset.
 */
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Settingマネージャ管理クラス
    /// </summary>
    internal partial class ServerSetting: BaseManager, ISettingsManager
    {
        /// <summary>
        /// ドライブ追加処理
        /// </summary>
        /// <param name="driveSet"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID AddDelDrive(DriveSet driveSet, out DBErrorInfo err)
        {
            // err is created before any early return, so the busy and null-parameter paths give
            // the caller an empty error object; the catch block below replaces it with info.err.
            err = new DBErrorInfo();

            // This runs before the busy flag is taken, so if it throws, SyncFlag is left as it
            // was.
            ThrowDisposeExcept();
            

            // Checking and setting the flag inside one lock means two callers cannot both see it
            // clear. The second caller gets ErrorGenericBusy at once instead of waiting.
            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                // From here on the flag stays set until EndServer runs, so every later exit path
                // has to reach EndServer.
                procExe.SyncFlag = true;
            }
            
            // This early return comes after SyncFlag has been set and before the try/finally
            // that calls EndServer, so it clears the flag itself.
            if (driveSet == null)
            {
                err.errID = DBErrorID.InvalidParam ;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            
            BesErrorID ret = BesErrorID.ErrorSuccess;
            // info is created outside the try so the catch block can still read info.err after any
            // failure inside it.
            ProcInfo info = new ProcInfo(0);

            try
            {
                //初期化してサーバー開始状態にする
                ProcInit();

                // Passwords marked with encPassword are encoded in place with
                // BesEnviroment.PassKey and the mark is cleared, so a second call with the same
                // DriveSet does not encode them twice. This changes the caller's object, and it
                // happens before the length check, so a request rejected below still leaves its
                // passwords encoded.
                if (driveSet.drives != null)
                {
                    for (int i = 0; i < driveSet.drives.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(driveSet.drives[i].password) && driveSet.drives[i].encPassword)
                        {
                            driveSet.drives[i].password = StringConvert.EncodingString(driveSet.drives[i].password, BesEnviroment.PassKey);
                            driveSet.drives[i].encPassword = false;
                        }
                    }
                }                

                //処理進捗に必要なデータの登録
                info.proc = ProcID.SettingDriveAdd;
                info.obj = driveSet;
                if (driveSet.drives != null)
                {
                    for (int i = 0; i < driveSet.drives.Count; i++)
                    {
                        // Only entries with a non-empty path are length-checked. A null drive on
                        // such an entry makes TrimEnd throw, which ends in the catch block with
                        // ErrorSettingDriveAdd.
                        if (string.IsNullOrEmpty(driveSet.drives[i].path) == false)
                        {
                            // An over-long path is rejected only for the Archive, ContentsInBox,
                            // Invalid and Library attributes. Any other attribute goes on to
                            // AddNewDrive whatever its length. Each throw leaves ret at
                            // ErrorSuccess, so the catch turns it into ErrorSettingDriveAdd.
                            if (pathLengthCheck(driveSet.drives[i].path, driveSet.drives[i].drive) == false)
                            {
                                if (DriveAttribute.Archive == driveSet.drives[i].attribute)
                                {
                                    throw new System.InvalidOperationException("Add error");
                                }
                                else if (DriveAttribute.ContentsInBox == driveSet.drives[i].attribute)
                                {
                                    throw new System.InvalidOperationException("Add error");
                                }
                                else if (DriveAttribute.Invalid == driveSet.drives[i].attribute)
                                {
                                    throw new System.InvalidOperationException("Add error");
                                }
                                else if (DriveAttribute.Library == driveSet.drives[i].attribute)
                                {
                                    throw new System.InvalidOperationException("Add error");
                                }
                            }
                        }
                    }
                }

                // AddNewDrive reports failure only through its return code. The throw sends that
                // case into the shared catch path, which keeps this non-success ret rather than
                // overwriting it.
                ret = AddNewDrive(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    throw new System.InvalidOperationException("Add error");
                }
            }
            catch (System.Exception e)
            {
                // The worker's error details reach the caller through info.err. The exception
                // message is used only when the worker left no text, and ret is replaced only if
                // it is still success, so a specific code from the worker survives.
                err = info.err;
                BesOutputLog.OutputError(e.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = e.Message;
                }

                if (BesErrorUtl.IsSuccess (ret)) ret = BesErrorID.ErrorSettingDriveAdd;
            }
            finally
            {
                //サーバー終了状態にする
                EndServer();
            }
            return ret;
        }

        /// <summary>
        /// Driveパスの長さをチェック
        /// Pathを含め163文字以内
        /// </summary>
        /// <param name="path">ドライブのパス</param>
        /// <param name="drive">ドライブのURL、Networkは\\\\</param>
        /// <returns>長さのチェック結果、TRUE：正常、FALSE：エラー</returns>
        private bool pathLengthCheck(string path, string drive)
        {
            //ドライブパスの最大長を示す 
            int maxdrivepath = 163;

            // Both parts are trimmed of trailing separators and one separator is counted between
            // them, and the total must not exceed 162. For example, drive "C:\" trims to "C:" (2
            // characters). With a 160-character path the total is 2 + 160 + 1 = 163, which is over
            // 162, so the check fails. A 159-character path gives 162 and passes.
            if (drive.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + 1 > maxdrivepath - 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ドライブ検索処理
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID SearchDrive(DriveSearchParam param, out DriveSearchResult result, out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            // result is created up front so the busy, null-parameter and failure paths return an
            // empty result object to the caller.
            result = new DriveSearchResult();

            ThrowDisposeExcept();


            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }
            // Like the other public entry points, this return comes after SyncFlag is set and
            // outside the finally that calls EndServer, so it clears the flag itself.
            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam ;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            
            BesErrorID ret = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                //初期化してサーバー開始状態にする
                ProcInit();


                //処理進捗に必要なデータの登録
                info.proc = ProcID.SettingDriveSearch;
                info.obj = param;
                // This calls the protected overload that takes ProcInfo by reference. It is the
                // worker, not this public method, and it is expected to leave a DriveSearchResult
                // in info.retData.
                ret = SearchDrive(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    throw new System.InvalidOperationException("Search error");
                }

                // If retData holds some other type, the cast throws InvalidCastException. That
                // lands in the catch below and turns ret into ErrorSettingDriveSearch.
                result = (DriveSearchResult)info.retData;

            }
            catch (System.Exception e)
            {
                err = info.err;
                BesOutputLog.OutputError(e.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = e.Message;
                }

                if (BesErrorUtl.IsSuccess (ret)) ret = BesErrorID.ErrorSettingDriveSearch;
            }
            finally
            {
                //サーバー終了状態にする
                EndServer();
            }

            return ret;
        }

        /// <summary>
        /// ドライブ情報変更処理
        /// </summary>
        /// <param name="changeInfo"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID ChangeDriveInfo(DriveChangeInfo changeInfo, out DBErrorInfo err)
        {
            err = new DBErrorInfo();

            ThrowDisposeExcept();


            lock (procExe)
            {
                if (procExe.SyncFlag == true)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }
            // Same early exit as in AddDelDrive. EndServer is called directly because the finally
            // block does not cover this point.
            if (changeInfo == null)
            {
                err.errID = DBErrorID.InvalidParam ;
                this.EndServer();
                return BesErrorID.ErrorGenericParam;
            }
            
            BesErrorID ret = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            try
            {
                //初期化してサーバー開始状態にする
                ProcInit();

                // A change carries a single optInfo instead of a list. Its password is encoded in
                // place under the same encPassword rule, before the length check.
                if(changeInfo.optInfo != null)
                {
                    if (!string.IsNullOrEmpty(changeInfo.optInfo.password) && changeInfo.optInfo.encPassword)
                    {
                        changeInfo.optInfo.password = StringConvert.EncodingString(changeInfo.optInfo.password, BesEnviroment.PassKey);
                        changeInfo.optInfo.encPassword = false;
                    }
                }
                
                //処理進捗に必要なデータの登録
                info.proc = ProcID.SettingDriveChange;
                info.obj = changeInfo;
                // A null optInfo skips both encoding and the length check, and the request goes
                // straight to ChangeDrive.
                if (changeInfo.optInfo != null)
                {
                    if (string.IsNullOrEmpty(changeInfo.optInfo.path) == false)
                    {
                        if (pathLengthCheck(changeInfo.optInfo.path, changeInfo.optInfo.drive) == false)
                        {
                            // The four attributes that reject an over-long path in AddDelDrive are
                            // combined into one condition here. Other attributes pass through
                            // whatever their length.
                            if (DriveAttribute.Archive == changeInfo.optInfo.attribute ||
                                DriveAttribute.ContentsInBox == changeInfo.optInfo.attribute ||
                                DriveAttribute.Invalid == changeInfo.optInfo.attribute ||
                                DriveAttribute.Library == changeInfo.optInfo.attribute)
                            {
                                throw new System.InvalidOperationException("Change error");
                            }
                        }
                    }
                }
                    

                ret = ChangeDrive(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    throw new System.InvalidOperationException("Change error");
                }
            }
            catch (System.Exception e)
            {
                err = info.err;
                BesOutputLog.OutputError(e.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = e.Message;
                }

                if (BesErrorUtl.IsSuccess (ret)) ret = BesErrorID.ErrorSettingDriveChange;
            }
            finally
            {
                //サーバー終了状態にする
                EndServer();
            }

            return ret;
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing"></param>
        /// <returns></returns>
        protected override bool Dispose(bool disposing)
        {
            // Disposing runs only on the explicit dispose path. With disposing false nothing is
            // released, and the method returns true either way.
            if (disposing)
            {
                Disposing();
            }
            return true;
        }

        /// <summary>
        /// 設定情報メモ検索
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID SearchSettingMemo(ref ProcInfo info)
        {
            // Only the message text from any earlier step is cleared; info.err.errID is left as it
            // was.
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;
            ServerProcMemoResult result = new ServerProcMemoResult();

            // ExecuteSQL works from the info.proc and info.obj set by the caller and leaves any
            // returned rows in info.data.
            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("An error occurred when change setting memo");
                return ret;
            }

            // Rows are read only in database mode. Otherwise the method returns success without
            // setting info.retData.
            if (this.IsDBUse)
            {
                // A successful ExecuteSQL that still leaves info.data null is reported as
                // InvalidQuery with ErrorDBRequest.
                if (info.data == null)
                {
                    info.err.errID = DBErrorID.InvalidQuery;
                    return BesErrorID.ErrorDBRequest;
                }

                // Each row becomes one detail entry, in row order, and the column names must match
                // the query's result set. Number is kept as a nullable long, while InsertDate is
                // cast to a non-nullable DateTime.
                foreach (SQLReadData rd in info.data)
                {
                    ServerProcMemoResult.ServerProcMemoDetailInfo res = new ServerProcMemoResult.ServerProcMemoDetailInfo();
                    res.memoID = (long)BesUtil.ConvertInt(rd.data["MemoID"], 64);
                    res.item = (ServerProcMemoItem)BesUtil.ConvertInt(rd.data["Item"], 32);
                    res.param1 = BesUtil.ConvertString(rd.data["Param1"]);
                    res.param2 = BesUtil.ConvertString(rd.data["Param2"]);
                    res.param3 = BesUtil.ConvertString(rd.data["Param3"]);
                    res.param4 = BesUtil.ConvertString(rd.data["Param4"]);
                    res.param5 = BesUtil.ConvertString(rd.data["Param5"]);
                    res.param6 = BesUtil.ConvertString(rd.data["Param6"]);
                    res.number = (long?)BesUtil.ConvertInt(rd.data["Number"], 64);
                    res.insertDate = (DateTime)BesUtil.ParseDateTime(rd.data["InsertDate"]);
                    result.info.Add(res);
                }
                // info.retData is assigned only after every row has been converted.
                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 設定情報メモ変更
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID ChangeSettingMemo(ref ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // Memo changes return no data, so success depends only on ExecuteSQL.
            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("An error occurred when change setting memo");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 設定情報メモ削除
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID DeleteSettingMemo(ref ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // Deletion, like change, returns only the ExecuteSQL status.
            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("An error occurred when add setting memo");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 設定情報メモ追加
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID AddSettingMemo(ref ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("An error occurred when add setting memo");
                return ret;
            }

            // The new memo's ID is read from the @MemoID output parameter of the first output set.
            // If there is no output or the key is missing, info.retData is left unchanged and
            // success is still returned.
            if (this.IsDBUse && !IsNullEmptyHashTable(ref info.output) && info.output[0].data.Contains("@MemoID"))
            {
                // The value is stored exactly as the output set holds it, with no type conversion.
                info.retData = info.output[0].data["@MemoID"];
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// IPアドレス設定
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID SetIPAddress(ref ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // Setting IP addresses produces no result data; only the ExecuteSQL status is passed
            // back.
            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("An error occurred when add IPAddress information.");
                return ret;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// IPアドレス情報検索
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID SearchIPAddress(ref ProcInfo info)
        {
            info.err.err = null;

            BesErrorID ret = BesErrorID.ErrorSuccess;

            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                BesOutputLog.OutputError("An error occurred when search IPAddress information.");
                return ret;
            }

            // The result is built only after the query succeeds, and it is stored only in database
            // mode.
            IPAddrSearchResult result = new IPAddrSearchResult();

            if (this.IsDBUse)
            {
                // An empty data set after a successful query is marked InvalidRequest and returned
                // as ErrorDBRequest.
                if (info.data == null)
                {
                    info.err.errID = DBErrorID.InvalidRequest;
                    return BesErrorID.ErrorDBRequest;
                }

                foreach (SQLReadData rd in info.data)
                {
                    IPAddrSearchResult.IPAddrDetailInfo res = new IPAddrSearchResult.IPAddrDetailInfo();
                    // SystemID and MachineType are both read as 16-bit integers before being cast
                    // to their field types.
                    res.sysID = (short)BesUtil.ConvertInt(rd.data["SystemID"], 16);
                    res.type = (IPMachineType)BesUtil.ConvertInt(rd.data["MachineType"], 16);
                    res.ipFrom = BesUtil.ConvertString(rd.data["IPFrom"]);
                    res.ipTo = BesUtil.ConvertString(rd.data["IPTo"]);
                    result.info.Add(res);
                }
                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 通信設定登録
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID AddNetwork(ref ProcInfo info)
        {
            // Unlike the memo and IP methods, both the error ID and the text are reset here.
            info.err.errID = DBErrorID.Nothing;
            info.err.err = null;

            // info.obj must hold a ServerNetworkSetting; any other type throws
            // InvalidCastException out of this method.
            ServerNetworkSetting param = (ServerNetworkSetting)info.obj;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            if (this.IsDBUse)
            {
                //読み込んだ値をファイルに書き込み
                ret = WriteNetworkSetting(ref param, out info.err);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Add network to File, error");
                    return ret;
                }

                // For the emergency user only the file is written. The database step is skipped
                // and ret stays at the file write's success.
                if (this.ProcessUserID != BesEnviroment.EmergencyID)
                {
                    ret = ExecuteSQL(ref info);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        // A database failure is logged and returned, but the file written above is
                        // left in place.
                        BesOutputLog.OutputError("Add network to DB, error");
                    }
                }
            }
            else
            {
                // Outside database mode the request goes only through ExecuteSQL and its status is
                // returned.
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Add network to BES, error");
                }
            }

            return ret;
        }

        /// <summary>
        /// 通信設定検索
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID SearchNetwork(ref ProcInfo info)
        {
            // Fields not supplied by a database row or by the configuration below keep the values
            // a new ServerNetworkSetting starts with.
            ServerNetworkSetting result = new ServerNetworkSetting();
            int readData;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            if (this.IsDBUse)
            {
                // A failed query or null data is not reported. ret stays ErrorSuccess and the
                // result is built from the configuration reads alone.
                if (ExecuteSQL(ref info) == BesErrorID.ErrorSuccess && info.data != null)
                {
                    foreach (SQLReadData rd in info.data)
                    {
                        // IParamID selects the field to fill: numeric settings come from ValN and
                        // text settings from ValS. Unknown IDs are ignored, and if an ID repeats,
                        // the last row wins.
                        readData = (int)BesUtil.ConvertInt(rd.data["IParamID"], 32);

                        switch (readData)
                        {
                            case (int)ParamName.ServerBecPortName:
                                result.becPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerBecUpPortForClientName:
                                result.becUpPortForClient = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerBecUpPortForAdminName:
                                result.becUpPortForAdmin = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerSearchFEPortName:
                                result.broadCastPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerBecStreamPortName:
                                result.strmClientPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerFEStreamPortName:
                                result.strmFEPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerHttpPortName:
                                result.httpPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerBesStreamVideoPortName:
                                result.strmBesVdoPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerBesStreamAudioPortName:
                                result.strmBesAdoPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerBeStreamCtrlPortName:
                                result.strmBeCtrlPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerStrmIPName:
                                System.Net.IPAddress ipAddress;
                                // An unparsable address leaves strmIPAddr null instead of failing
                                // the search.
                                if (IPAddress.TryParse(BesUtil.ConvertString (rd.data["ValS"]), out ipAddress))
                                {
                                    result.strmIPAddr = ipAddress;
                                }
                                else
                                {
                                    result.strmIPAddr = null;
                                }
                                break;
                            case (int)ParamName.ServerOfficeCodeName:
                                result.officeName = BesUtil.ConvertString(rd.data["ValS"]);
                                break;
                            case (int)ParamName.ServerFEUpPort:
                                result.feUpPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerSMTPServer:
                                result.smtpServer = BesUtil.ConvertString(rd.data["ValS"]);
                                break;
                            case (int)ParamName.ServerSMTPAccount:
                                result.smtpAccount = BesUtil.ConvertString(rd.data["ValS"]);
                                break;
                            case (int)ParamName.ServerSMTPPassword:
                                // The SMTP password is copied as stored, without the PassKey
                                // decoding applied to the connection string below.
                                result.smtpPassword = BesUtil.ConvertString(rd.data["ValS"]);
                                break;
                            case (int)ParamName.ServerSMTPPort:
                                result.smtpPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.SereverPollingSetting:
                                result.pollingSetting = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerBesStreamMetaPortName:
                                result.strmBesMetaPort = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            case (int)ParamName.ServerPollingSettingForBWC:
                                result.bwcPollingSetting = (int)BesUtil.ConvertInt(rd.data["ValN"], 32);
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Configuration values are read after the database rows, so a present integer
                // value overrides the database value for these ports. A missing or non-numeric
                // entry keeps what the rows gave. port is reused for each read and is assigned to
                // a field only when parsing succeeds.
                int port = 0;
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerBecPortName.ToString()), out port))
                {
                    result.becPort = port;
                }
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerBecUpPortForAdminName.ToString()), out port))
                {
                    result.becUpPortForAdmin = port;
                }
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerBecUpPortForClientName.ToString()), out port))
                {
                    result.becUpPortForClient = port;
                }
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerFEUpPort.ToString()), out port))
                {
                    result.feUpPort = port;
                }
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerSearchFEPortName.ToString()), out port))
                {
                    result.broadCastPort = port;
                }
                // The connection string comes only from configuration and may be null or empty, in
                // which case it is passed back unchanged.
                result.conectDBString = BesUtil.ReadConfig(ParamName.ServerConnectDBName.ToString());
                try
                {
                    if (!string.IsNullOrEmpty(result.conectDBString))
                    {
                        // The stored UserID and Password are decoded with BesEnviroment.PassKey
                        // and the string is rebuilt. If parsing or decoding throws, the error is
                        // logged and conectDBString keeps the raw configured text.
                        SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(result.conectDBString);
                        csBuilder.UserID = StringConvert.DecodingString(csBuilder.UserID, BesEnviroment.PassKey);
                        csBuilder.Password = StringConvert.DecodingString(csBuilder.Password, BesEnviroment.PassKey);
                        result.conectDBString = csBuilder.ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputError(ex.Message);
                }
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerHttpPortName.ToString()), out port))
                {
                    result.httpPort = port;
                }
                // The two scan ports are the only settings given fixed fallbacks here: 43212 for
                // the front end and 43213 for the recorder, used when the entry is missing or not
                // an integer.
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerBEScanPortForFEName.ToString()), out port))
                {
                    result.beScanPortForFE = port;
                }
                else
                {
                    result.beScanPortForFE = 43212;
                }
                if (int.TryParse(BesUtil.ReadConfig(ParamName.ServerBEScanPortForVPUName.ToString()), out port))
                {
                    result.beScanPortForRecorder = port;
                }
                else
                {
                    result.beScanPortForRecorder = 43213;
                }
                // Buffer sizes come from the upload configuration and are set only when the helper
                // reports that it read a value.
                if (BesUtil.ReadUploadConfigIntValue(ParamName.BESAppBufferSize.ToString(), out port))
                {
                    result.besAppBufferSize = port;
                }
                if (BesUtil.ReadUploadConfigIntValue(ParamName.BESReceiveBufferSize.ToString(), out port))
                {
                    result.besReceiveBufferSize = port;
                }
                if (BesUtil.ReadUploadConfigIntValue(ParamName.FEAppBufferSize.ToString(), out port))
                {
                    result.feAppBufferSize = port;
                }
                if (BesUtil.ReadUploadConfigIntValue(ParamName.FESendBufferSize.ToString(), out port))
                {
                    result.feSendBufferSize = port;
                }
                // Search wait and idle period come from the search configuration and follow the
                // same only-if-read rule.
                if (BesUtil.ReadSearchConfigIntValue(ParamName.FESearchWait.ToString(), out port))
                {
                    result.feSearchWait = port;
                }
                if (BesUtil.ReadSearchConfigIntValue(ParamName.FESearchIdlePeriod.ToString(), out port))
                {
                    result.feSearchIdlePeriod = port;
                }
                // タイムアウト時間を画面に渡す
                if (BesUtil.ReadTimeoutConfigIntValue(ParamName.BECVerifyTimeout.ToString(), out port))
                {
                    result.BecVerifyTimeout = port;
                }
                if (BesUtil.ReadTimeoutConfigIntValue(ParamName.DBAccessTimeout.ToString(), out port))
                {
                    result.DBAccessTimeout = port;
                }

                // info.retData is set even when the query failed, so callers still get the
                // configuration-based values.
                info.retData = result;
            }
            else
            {
                // Outside database mode the ExecuteSQL status is returned, and info.retData is not
                // set by this method.
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Search database drive error");
                }
            }

            return ret;
        }

        /// <summary>
        /// その他の設定登録
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected BesErrorID AddOther(ref ProcInfo info)
        {
            // Both error fields are cleared so a stale error cannot be reported after a successful
            // run.
            info.err.errID = DBErrorID.Nothing;
            info.err.err = null;

            OtherSetting param = (OtherSetting)info.obj;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            if (this.IsDBUse)
            {
                // For the emergency user nothing is written in database mode, and ErrorSuccess is
                // returned.
                if (this.ProcessUserID != BesEnviroment.EmergencyID)
                {
                    ret = ExecuteSQL(ref info);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        BesOutputLog.OutputError("Add other to DB, error");
                    }
                }
            }
            else
            {
                // Outside database mode the request always goes through ExecuteSQL, whoever the
                // user is.
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Add other to BES, error");
                }
            }

            return ret;
        }
    }
}
