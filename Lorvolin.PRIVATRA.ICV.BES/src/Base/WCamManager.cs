/*
 * Serves wearable-camera requests for a manager built on BaseManager, in three layers. The small
 * protected and private helpers run one request through base.ExecuteSQL on a ProcInfo, log on
 * failure, and the readers copy the base's retObject into info.retData on success. The public
 * shift-change methods refuse concurrent use through procExe.SyncFlag, call ProcInit, fill a
 * ProcInfo with a ProcID and a key, run the matching helper, unwrap a BESRemoteFunctionResultData
 * and call EndServer in finally. SetWCamUpdateLog and SearchBwc work without ExecuteSQL, writing
 * audit log entries and turning machine search results into camera status entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

using RemoteObjectWCam;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------------------
    /// <summary>
    /// WCAM管理クラス
    /// </summary>
    /// --------------------------------------------------------------------------
    partial class WCamManager : BaseManager, IWCamManager
    {
        //! コンストラクタ
        public WCamManager(bool useInfo)
            : base(useInfo)
        {
        }

        //! 破棄
        protected override bool Dispose(bool disposing)
        {
            // Cleanup runs only when disposing is true; the method reports true either way.
            if (disposing)
            {
                Disposing();
            }

            return true;
        }

        #region WCAM関連Service

        //! WCAM状態取得
        protected BesErrorID GetWCamStatus(ref ProcInfo info)
        {
            // Clears error text left on this ProcInfo by an earlier use so it cannot be reported
            // with this call's outcome.
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            // The ExecuteSQL error is returned unchanged; unlike GetWCamInfo and the other private
            // readers, this method does not copy retObject into info.retData.
            err = base.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(err))
            {
                BesOutputLog.OutputError("An error occurred when Get WCAM Status");
                return err;
            }

            return BesErrorID.ErrorSuccess;
        }


        //! WCAMアップロード情報反映
        protected BesErrorID SetWCamUploadWCamInfo(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            // A write: the error code is the only outcome, and nothing is placed in info.retData.
            err = base.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(err))
            {
                BesOutputLog.OutputError("An error occurred when Set WCAM Info");
                return err;
            }

            return BesErrorID.ErrorSuccess;
        }

        //! WCAMLogReport
        public BesErrorID SetWCamUpdateLog(List<WCamUpdateLog> logInfo)
        {
            // Each log entry is written under the settings manager's ProcessUserID; if
            // CreateSettingsManager returns null, nothing is logged and success is still returned.
            try
            {
                ISettingsManager setting = CreateBaseInstance.CreateSettingsManager(true);
                if (setting != null)
                {
                    // A null logInfo throws here inside the try and is reported as ErrorDB.
                    for (int i = 0; i < logInfo.Count; i++)
                    {
                        switch (logInfo[i].opeKind)
                        {
                            //! 登録
                            case OperationKind.OpeKindGenereMachineWearableCamRegist:
                                // MAC addresses are logged with colons, e.g. 00-11-22-33-44-55
                                // becomes 00:11:22:33:44:55; a null macAddress throws, ending the
                                // loop with ErrorDB while earlier entries stay logged.
                                BesOutputLog.OutputRegisterWearableCamera(setting.ProcessUserID, logInfo[i].macAddress.Replace('-', ':'));
                                break;

                            //! 更新
                            case OperationKind.OpeKindGenereMachineWearableCamUpdate:
                                // Updates also log the entry's type and its pramA and pramB values
                                // as given.
                                BesOutputLog.OutputUpdateWearableCamera(setting.ProcessUserID, logInfo[i].type, logInfo[i].macAddress.Replace('-', ':'), logInfo[i].pramA, logInfo[i].pramB);
                                break;

                            //! 削除
                            case OperationKind.OpeKindGenereMachineWearableCamDelete:
                                BesOutputLog.OutputDeleteWearableCamera(setting.ProcessUserID, logInfo[i].macAddress.Replace('-', ':'));
                                break;

                            //! 上記以外
                            default:
                                // Other operation kinds are skipped without a log entry.
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception, whether from creating the settings manager or from logging, stops
                // the remaining entries and is reported as ErrorDB.
                BesOutputLog.OutputError("An error occurred when WCAM Log");
                return BesErrorID.ErrorDB;
            }

            return BesErrorID.ErrorSuccess;
        }

        //! サブネット情報反映
        protected BesErrorID SetSubnetSetting(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            // Same single ExecuteSQL call as the other setters; only the log text differs.
            err = base.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(err))
            {
                BesOutputLog.OutputError("An error occurred when Set WCAM Subnetmask");
                return err;
            }

            return BesErrorID.ErrorSuccess;
        }

        //! WCAM officer情報反映
        protected BesErrorID SetWCamOfficerID(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            err = base.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(err))
            {
                BesOutputLog.OutputError("An error occurred when Set WCAM OfficerID");
                return err;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Same single-call pattern; on failure it writes the same log message as SetWCamOfficerID.
        /// </summary>
        protected BesErrorID SetWCamLED(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID err = BesErrorID.ErrorSuccess;

            err = base.ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(err))
            {
                BesOutputLog.OutputError("An error occurred when Set WCAM OfficerID");
                return err;
            }

            return BesErrorID.ErrorSuccess;
        }


        #endregion


        #region WCAM関連Func

        //! WCAM情報取得
        private BesErrorID GetWCamInfo(ref ProcInfo info)
        {
            // Unlike the protected helpers, success is an exact match with ErrorSuccess, and
            // info.err.err is not cleared beforehand.
            BesErrorID err = base.ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError("An error occurred when Get WCAM Info");
                return err;
            }
            // On success the manager's retObject is handed back through info.retData; on failure
            // retData is left as it was.
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }

        //! カメラ設定取得
        private BesErrorID GetCameraSetting(ref ProcInfo info)
        {
            // Same read pattern as GetWCamInfo; the ProcID chosen by the caller and the log text
            // are what differ.
            BesErrorID err = base.ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError("An error occurred when Get WCAM Setting");
                return err;
            }
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }

        //! SubnetMask取得
        private BesErrorID GetSubnetSetting(ref ProcInfo info)
        {
            BesErrorID err = base.ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError("An error occurred when Get Subnet Mask");
                return err;
            }
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }

        //! WCAM_License取得
        private BesErrorID GetWCamLicense(ref ProcInfo info)
        {
            BesErrorID err = base.ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError("An error occurred when Get WCAM License");
                return err;
            }
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Bwc情報抽出
        /// </summary>
        public BesErrorID SearchBwc(BwcSearchParam param, out WearableCameraInfo.WcamInfoInfo wcamInfo, out DBErrorInfo error)
        {
            // Declared outside the try so the finally block can dispose it on every path.
            IMachineManager manager = null;

            // Both out values are created before the try, so callers get non-null objects even
            // when the search fails.
            error = new DBErrorInfo();
            wcamInfo = new WearableCameraInfo.WcamInfoInfo();

            try
            {
                // レコード取得機器数の取得
                manager = CreateBaseInstance.CreateMachineSetting(true);

                MachineSearchResult machineSearchResult;
                MachineSearchParam machineParam = new MachineSearchParam();
                // Queries BWCFirm machines with sysID 0 and passes IsRegistOnly through as
                // bwcFiltering.
                machineParam.sysID = 0;
                machineParam.type = MachineType.BWCFirm;
                machineParam.bwcFiltering = param.IsRegistOnly;
                // error receives SearchMachine's error output; if the result or its info list is
                // null, the foreach throws and the catch returns ErrorMachineSetSearch.
                manager.SearchMachine(machineParam, out machineSearchResult, out error);

                foreach (MachineDetailInfo detail in machineSearchResult.info)
                {
                    // Machines without hardwareStatus are left out, since several of the fields
                    // below are read from it.
                    if (detail.hardwareStatus != null)
                    {
                        WearableCameraInfo.WcamInfoInfo.WcamInfo info
                            = new WearableCameraInfo.WcamInfoInfo.WcamInfo();

                        info.CamInfo.Mac = detail.address;
                        info.CamInfo.Ip = detail.ipAddress;
                        info.CamInfo.Title = detail.bwcCameraID;
                        info.CamInfo.Serial = detail.serialNumber;
                        info.CamInfo.Version = detail.recVersion;
                        info.CamInfo.User = officerSplit(detail.officer2);//officerは2個くっついていることがあるので、先頭のほうだけとる
                        info.CamInfo.Password = null;
                        info.CamInfo.LastUploadDate = detail.lastUpload.ToString();
                        info.CamInfo.TimeadjustingString = detail.hardwareStatus.TimeAdjustment;

                        info.CamStat.OpeForm = WearableCameraEnumInfo.WCAM_MODE.WCAM_MODE_NOMAL;
                        // The status officer comes from officer1, while CamInfo.User above comes
                        // from officer2.
                        info.CamStat.OfficerID=officerSplit(detail.officer1);
                        info.CamStat.Port = 0;

                        // 備考コード対応
                        info.CamStat.DwnStatus = (WearableCameraEnumInfo.WCAM_DWNSTAT)detail.hardwareStatus.UploadingStatus;
                        // Every entry starts as WCAM_UPDSTAT_BEFORE and normal mode, with port 0
                        // and all three flags false, whatever the device reports.
                        info.CamStat.UpdStatus = WearableCameraEnumInfo.WCAM_UPDSTAT.WCAM_UPDSTAT_BEFORE;
                        info.CamStat.RemainStr = detail.hardwareStatus.Remain.ToString();

                        info.CamStat.RsvNonMng= false;
                        info.CamStat.Control = false;
                        info.CamStat.Complete = false;

                        // Entries are keyed by the machine's address, the same value stored in
                        // CamInfo.Mac.
                        wcamInfo.CameraStatus.Add(detail.address, info);
                    }
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                // Any exception, including one from CreateMachineSetting, becomes
                // ErrorMachineSetSearch, and wcamInfo keeps whatever entries were added before it.
                BesOutputLog.OutputError("SearchBwcError : " + e.Message);
                return BesErrorID.ErrorMachineSetSearch;
            }
            finally
            {
                // manager is still null here if CreateMachineSetting threw, so only a created
                // manager is disposed.
                if (manager != null)
                {
                    manager.Dispose();
                    manager = null;
                }
            }
        }


        /// <summary>
        /// 従来 officer1 officer2 のDBカラムにカンマ区切りで２つの名前を格納していたため
        /// システムカラムOfficer1またはOfficer2のみを取得したい場合は先頭だけをとるようにする
        /// </summary>
        /// <param name="officer"></param>
        /// <returns></returns>
        private string officerSplit(string officer)
        {
            // Null or empty values are returned unchanged.
            if (string.IsNullOrEmpty(officer))
            {
                return officer;
            }

            try
            {
                // Example: "A,B" gives "A", and a value without a comma comes back whole.
                return officer.Split(',')[0];
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError("officerSplitError: " + e.Message);
                return officer;
            }
        }



        /// <summary>
        /// BWC設定交代対応リクエスト取得依頼要求
        /// </summary>
        /// <returns></returns>
        public BesErrorID GetBWCShiftChangeInfoRequest(string serial, out string reqKey, out DBErrorInfo err)
        {
            var result = BesErrorID.ErrorSuccess;
            var info = new ProcInfo(0);

            // Runs before SyncFlag is touched, so if it throws the flag is left as it was.
            ThrowDisposeExcept();
            // Out values are assigned before the busy check because C# requires them on every
            // return, including the ErrorGenericBusy one.
            reqKey = null;
            err = new DBErrorInfo();

            // Testing and setting the flag under one lock on procExe keeps two callers from both
            // seeing it clear; a caller who finds it set gets ErrorGenericBusy at once instead of
            // waiting.
            lock (procExe)
            {
                //! 処理中フラグ判定 
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }

                //! 処理中フラグON 
                procExe.SyncFlag = true;
            }

            // Everything after the flag is set sits inside this try, so EndServer in the finally
            // runs on success and on every failure.
            try
            {
                //! 前処理　
                ProcInit();

                //! 引数/返却パラメタ生成
                info.proc = ProcID.WCamKindGetShiftChangeInfoRequest;
                // The serial number travels to ExecuteSQL in info.additional.
                info.additional = serial;

                //! 要求を実行 */
                result = GetBWCShiftChangeInfoRequest(ref info);
                // A failing code or a missing payload is turned into an exception so that one
                // catch block builds the error reply.
                if (!BesErrorUtl.IsSuccess(result) || info.retData == null)
                {
                    throw new Exception(string.Format("GetBWCShiftChangeInfoRequest error. ret={0}", result));
                }

                // 取得データからretObject取得
                var retData = info.retData as BESRemoteFunctionResultData;
                if (retData != null)
                {
                    reqKey = retData.RequestKey;
                    result = retData.BesErrID;
                }
                else
                {
                    throw new Exception(string.Format("GetBWCShiftChangeInfoRequest error. ret={0}", result));
                }
            }
            catch (Exception ex)
            {
                // err is replaced by the ProcInfo's error record, and the exception message fills
                // err.err only when ExecuteSQL left no text there.
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                // A failure found while result still reads success, such as a null or wrongly
                // typed payload or a throw from ProcInit, becomes ErrorGenericElse; a real error
                // code from ExecuteSQL is kept.
                if (BesErrorUtl.IsSuccess(result))
                {
                    result = BesErrorID.ErrorGenericElse;
                }
            }
            finally
            {
                // Runs on every path that reached the try, after the busy flag was set.
                EndServer();
            }

            return result;
        }

        /// <summary>
        /// BWC設定交代対応リクエスト取得依頼取得
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private BesErrorID GetBWCShiftChangeInfoRequest(ref ProcInfo info)
        {
            // Leaves info.retData untouched on failure, so the public caller sees both a failing
            // code and the old payload.
            var err = ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError(string.Format("An error occurred when GetBWCShiftChangeInfoRequest : ret={0}", err));
                return err;
            }
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// BWC設定交代対応取得要求
        /// </summary>
        /// <param name="reqKey"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public BesErrorID GetBWCShiftChangeInfoResult(string reqKey, out BWCShiftChangeDispInfo result, out DBErrorInfo err)
        {
            var ret = BesErrorID.ErrorSuccess;
            var info = new ProcInfo(0);

            ThrowDisposeExcept();
            result = null;
            err = new DBErrorInfo();

            lock (procExe)
            {
                //! 処理中フラグ判定 
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }

                //! 処理中フラグON 
                procExe.SyncFlag = true;
            }

            try
            {
                //! 前処理　
                ProcInit();

                //! 引数/返却パラメタ生成
                info.proc = ProcID.WCamKindGetShiftChangeInfoResult;
                // The key passed in travels to ExecuteSQL in info.additional.
                info.additional = reqKey;

                //! 要求を実行 */
                ret = GetBWCShiftChangeInfoResult(ref info);
                if (!BesErrorUtl.IsSuccess(ret) || info.retData == null)
                {
                    throw new Exception(string.Format("GetBWCShiftChangeInfoResult error. ret={0}", ret));
                }

                // 取得データからretObject取得
                var retData = info.retData as BESRemoteFunctionResultData;
                if (retData != null)
                {
                    // ResultData is cast with as, so a payload of another type leaves result null
                    // while ret still takes BesErrID.
                    result = retData.ResultData as BWCShiftChangeDispInfo;
                    ret = retData.BesErrID;
                }
                else
                {
                    throw new Exception(string.Format("GetBWCShiftChangeInfoResult error. ret={0}", ret));
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                // Same rule as in the request method: only a still-successful code is replaced
                // with ErrorGenericElse.
                if (BesErrorUtl.IsSuccess(ret))
                {
                    ret = BesErrorID.ErrorGenericElse;
                }
            }
            finally
            {
                EndServer();
            }

            return ret;
        }

        /// <summary>
        /// BWC設定交代対応取得要求
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private BesErrorID GetBWCShiftChangeInfoResult(ref ProcInfo info)
        {
            // Same ExecuteSQL-then-copy pattern as the request helper; only the log text differs.
            var err = ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError(string.Format("An error occurred when GetBWCShiftChangeInfoResult : ret={0}", err));
                return err;
            }
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// BWC設定交代リクエスト依頼
        /// </summary>
        /// <returns></returns>
        public BesErrorID SetBWCShiftChangeInfoRequest(string serial, BWCShiftChangeInfo param, out string reqKey, out DBErrorInfo err)
        {
            var result = BesErrorID.ErrorSuccess;
            var info = new ProcInfo(0);

            ThrowDisposeExcept();
            reqKey = null;
            err = new DBErrorInfo();

            lock (procExe)
            {
                //! 処理中フラグ判定 
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }

                //! 処理中フラグON 
                procExe.SyncFlag = true;
            }

            try
            {
                //! 前処理　
                ProcInit();

                //! 引数/返却パラメタ生成
                info.proc = ProcID.WCamKindSetShiftChangeInfoRequest;
                // The serial number goes in info.additional and the new shift-change settings in
                // info.obj for ExecuteSQL to send.
                info.additional = serial;
                info.obj = param;

                //! 要求を実行 */
                result = SetBWCShiftChangeInfoRequest(ref info);
                if (!BesErrorUtl.IsSuccess(result) || info.retData == null)
                {
                    throw new Exception(string.Format("SetBWCShiftChangeInfoRequest error. ret={0}", result));
                }

                // 取得データからretObject取得
                var retData = info.retData as BESRemoteFunctionResultData;
                if (retData != null)
                {
                    // As with the read request, the returned key and the payload's error code are
                    // handed back.
                    reqKey = retData.RequestKey;
                    result = retData.BesErrID;
                }
                else
                {
                    throw new Exception(string.Format("SetBWCShiftChangeInfoRequest error. ret={0}", result));
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }

                if (BesErrorUtl.IsSuccess(result))
                {
                    result = BesErrorID.ErrorGenericElse;
                }
            }
            finally
            {
                EndServer();
            }

            return result;
        }

        /// <summary>
        /// BWC設定交代リクエスト依頼
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private BesErrorID SetBWCShiftChangeInfoRequest(ref ProcInfo info)
        {
            // Copies retObject into info.retData only on success.
            var err = ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError(string.Format("An error occurred when SetBWCShiftChangeInfoRequest : ret={0}", err));
                return err;
            }
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// BWC設定交代対応反映実施国処理中止
        /// </summary>
        /// <returns></returns>
        public BesErrorID SetBWCShiftChangeInfoResult(string reqKey, out DBErrorInfo err)
        {
            var result = BesErrorID.ErrorSuccess;
            var info = new ProcInfo(0);

            ThrowDisposeExcept();
            err = new DBErrorInfo();

            lock (procExe)
            {
                //! 処理中フラグ判定 
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }

                //! 処理中フラグON 
                procExe.SyncFlag = true;
            }

            try
            {
                //! 前処理　
                ProcInit();

                //! 引数/返却パラメタ生成
                info.proc = ProcID.WCamKindSetShiftChangeInfoResult;
                // The key passed in travels to ExecuteSQL in info.additional.
                info.additional = reqKey;

                //! 要求を実行 */
                result = SetBWCShiftChangeInfoResult(ref info);
                // Here a missing payload is tested before the error code and always becomes
                // ErrorGenericElse, so it replaces even a real error such as one from ExecuteSQL;
                // the other public methods would keep that code.
                if (info.retData == null)
                {
                    result = BesErrorID.ErrorGenericElse;
                    throw new Exception(string.Format("SetBWCShiftChangeInfoResult error. ret={0}", result));
                }

                // With a payload present, a failing code is thrown and kept as-is by the catch.
                if (!BesErrorUtl.IsSuccess(result))
                {
                    throw new Exception(string.Format("SetBWCShiftChangeInfoResult error. ret={0}", result));
                }

                // 取得データからretObject取得
                var retData = info.retData as BESRemoteFunctionResultData;
                if (retData != null)
                {
                    // Only BesErrID is taken from the payload; no key or data is returned to the
                    // caller.
                    result = retData.BesErrID;
                }
                else
                {
                    throw new Exception(string.Format("SetBWCShiftChangeInfoResult error. ret={0}", result));
                }
            }
            catch (Exception ex)
            {
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(result))
                {
                    result = BesErrorID.ErrorGenericElse;
                }
            }
            finally
            {
                EndServer();
            }

            return result;
        }

        /// <summary>
        /// BWC設定交代対応反映実施国処理中止
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private BesErrorID SetBWCShiftChangeInfoResult(ref ProcInfo info)
        {
            // Same ExecuteSQL-then-copy pattern; retData stays unset on failure, which the public
            // caller turns into ErrorGenericElse.
            var err = ExecuteSQL(ref info);
            if (err != BesErrorID.ErrorSuccess)
            {
                BesOutputLog.OutputError(string.Format("An error occurred when SetBWCShiftChangeInfoResult : ret={0}", err));
                return err;
            }
            info.retData = retObject;
            return BesErrorID.ErrorSuccess;
        }
        #endregion
    }
}
