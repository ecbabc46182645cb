/*
 * Sends notification commands to the recorder unit over an IVPUNet connection and turns the
 * replies into result codes and info objects. Commands take one of two routes. Most are delegated
 * to a Notify_ method on vpuNet.GetInCarVideoX, together with the client type. Send-only commands
 * build a string array that starts with "*PINotify" and the command name and hand it to
 * vpuNet.SendNotify; a false return is logged and becomes FailedNotifySending. The VPU type stored
 * by SetVpuVersion selects how some replies are parsed, so it should be set before those calls.
 * SGGetSystemInfo keeps its parsed result in a cache until Reset or Dispose clears it.
 */
using System;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Net.NetworkInformation;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Notify通信ライブラリ
    /// </summary>
    public class Notify : IDisposable
    {
        // ネットワークインスタンス
        protected IVPUNet vpuNet;
        /// <summary>
        /// Filled from FECommon.GetLogging in the constructor, though the methods here log through
        /// ICVApplication.AppLogger.
        /// </summary>
        protected ICVLoggingForFE log;
        /// <summary>
        /// Selects the reply layout in SGGetSystemInfo and is passed with several commands; until
        /// SetVpuVersion runs it holds the enum's default value.
        /// </summary>
        protected VpuType vpuVersion;
        // SGGetSystemInfoで取得したシステム情報
        protected SystemInfo systemInfo;
        /// <summary>
        /// Passed as the first argument of every delegated Notify_ call.
        /// </summary>
        protected ClientType client;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="net"></param>
        public Notify(IVPUNet net, ClientType ct)
        {
            // net must not be null, since the next lines use it at once.
            vpuNet = net;
            log = FECommon.GetLogging();
            vpuNet.Notify_SetIsDispose(false);
            client = ct;
        }

        /// <summary>
        /// リセット
        /// </summary>
        public void Reset()
        {
            // Clearing the cache makes the next SGGetSystemInfo query the recorder again. The
            // cache is not tied to vpuVersion, so an entry stored under an earlier VPU type keeps
            // being returned until this runs.
            systemInfo = null;
        }

        /// <summary>
        /// 開放
        /// </summary>
        public void Dispose()
        {
            // Only drops references and closes nothing; a command method called afterwards throws
            // because vpuNet is null.
            vpuNet = null;
            log = null;
            systemInfo = null;
        }

        /// <summary>
        /// VPUのバージョンを設定する
        /// </summary>
        /// <param name="version">VPUバージョン</param>
        public void SetVpuVersion(VpuType version)
        {
            vpuVersion = version;
        }

        #region SGNotify

        /// <summary>
        /// VUPモジュールのバージョン確認
        /// </summary>
        /// <param name="vupFile">VUPファイル</param>
        /// <param name="info">VUPファイル情報</param>
        /// <returns>処理結果</returns>
        public virtual ResultCode SGCheckVUPModule(string vupFile, out VersionUpInfo info)
        {
            // info stays null only when the delegated call fails; once the reply is accepted, a
            // VersionUpInfo exists even if its field count is then rejected.
            info = null;

            string[] param;
            ResultCode result = this.vpuNet.GetInCarVideoX.Notify_SGCheckVUPModule(client, vpuVersion, vupFile, out param);

            if (result != ResultCode.Success)
            {
                return result;
            }

            info = new VersionUpInfo();
            
            // The reply's field count decides which versions are present. With five fields, for
            // example, the recorder version comes from param[3] and the microcontroller version
            // from param[4], and the other two stay unset.
            if (param.Length == 4) //SGCheckVUPModule 01 200 完了 1.04.01
            {
                info.RecorderVersion = param[3];
            }
            else if (param.Length == 5) //SGCheckVUPModule 01 200 完了 1.04.01 1.03.00
            {
                info.RecorderVersion = param[3];
                info.MicrocontrollerVersion = param[4];
            }
            else if (param.Length == 7) //SGCheckVUPModule 01 200 完了 1.04.01 1.03.00 1.03.00 Ver.001.33.33.33/090410
            {
                info.RecorderVersion = param[3];
                info.MicrocontrollerVersion = param[4];
                info.ControlPanelVersion = param[5];
                info.SDControllerVersion = param[6];
            }
            else
            {
                // Any other count is logged with an empty message and returned as FatalError.
                ICVApplication.AppLogger.Error("");
                return ResultCode.FatalError;
            }
            return result;
        }

        /// <summary>
        /// VUP開始
        /// </summary>
        /// <param name="vupFile">VUPファイル</param>
        /// <returns>処理結果</returns>
        public ResultCode SGStartVUP(string vupFile)
        {
            // Sends the current vpuVersion, so SetVpuVersion should already have run.
            return this.vpuNet.GetInCarVideoX.Notify_SGStartVUP(client,vpuVersion, vupFile);
        }

        /// <summary>
        /// VUP中止
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode SGStopVUP()
        {
            // Only the send result is checked, and no reply is read; SGKeepOn, SGPowerOff,
            // SGRebootVUP and the other send-only commands differ just in the command name.
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "SGStopVUP" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// システム情報取得 
        /// </summary>
        /// <param name="info">システム情報</param>
        /// <returns>処理結果</returns>
        public virtual ResultCode SGGetSystemInfo(out SystemInfo info)
        {
            // Once a result is cached the recorder is not queried again; the cached object goes
            // through Utility.CloneObject before it is handed out, as it did when it was stored.
            if (systemInfo != null)
            {
                info = Utility.CloneObject<SystemInfo>(systemInfo);
                return ResultCode.Success;
            }

            info = null;

            string[] param;
            ResultCode result = vpuNet.GetInCarVideoX.Notify_SGGetSystemInfo(client, vpuVersion, out param);

            if (result != ResultCode.Success)
            {
                return result;
            }


            info = new SystemInfo();
          
            // For each known type the fields are copied only if the reply is long enough. A short
            // reply leaves them unset, but the fixed model name is still filled in and the result
            // is still cached and returned as Success.
            if (vpuVersion == VpuType.Ver12)
            {
                if (param.Length >= 6)
                {
                    info.RecorderVersion = param[2];
                    info.MicrocontrollerVersion = param[3];
                    info.RecorderMACAddress1 = param[4];
                    info.BIOSCreationDate = param[5];
                }
                info.RecorderModelName = "AG-CPD10";

            }
            else if (vpuVersion == VpuType.Ver19)
            {
                if (param.Length >= 7)
                {
                    info.RecorderVersion = param[2];
                    info.MicrocontrollerVersion = param[3];
                    info.RecorderMACAddress1 = param[4];
                    info.BIOSCreationDate = param[5];
                    info.ControlPanelVersion = param[6];
                }
                info.RecorderModelName = "AG-CPD15";
            }
            else if (vpuVersion == VpuType.Ver20)
            {
                // Ver20 replies need at least 11 fields; param[8] and param[9] are not read, and
                // the serial number comes from param[10].
                if (param.Length >= 11)
                {
                    info.RecorderVersion = param[2];
                    info.MicrocontrollerVersion = param[3];
                    info.RecorderMACAddress1 = param[4];
                    info.RecorderMACAddress2 = param[5];
                    info.ControlPanelVersion = param[6];
                    info.SDControllerVersion = param[7];
                    info.RecorderSerialNumber = param[10];
                }

                info.RecorderModelName = "AG-CPD20";
            }
            else
            {   //今後のバージョン用
                // Unknown VPU types return Error without caching, though info is already a new,
                // empty SystemInfo at this point.
                ICVApplication.AppLogger.Error("Cannot get system information.");
                return ResultCode.Error;
            }
            
            // Only results for the three known types reach the cache.
            systemInfo = Utility.CloneObject<SystemInfo>(info);
            return result;
        }
        /// <summary>
        /// VUPのためサンバーログオン実施
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode SGSambaVUP()
        {
            return vpuNet.GetInCarVideoX.Notify_SGSambaVUP(client);
        }

        /// <summary>
        /// ユーザー操作の空白化
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode SGKeepOn()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "SGKeepOn" });
            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// ユーザー操作の無効化（電源OFF保持）
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode SGPowerOff()
        {

            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "SGPowerOff" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 再起動のための保守画面呼出
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode SGRebootVUP()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "SGRebootVUP" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }
        #endregion

        #region UINotify

        /// <summary>
        /// CopyPCの起動要求
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode UINetLoadCopyPC()
        {
            // The Load methods delegate with only the client type and return the lower layer's
            // result unchanged.
            return vpuNet.GetInCarVideoX.Notify_UINetLoadCopyPC(client);
        }

        /// <summary>
        /// RegistGunPCの起動要求
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode UINetLoadRGunPC()
        {
            return vpuNet.GetInCarVideoX.Notify_UINetLoadRGunPC(client);
        }

        /// <summary>
        /// VUPPCの起動要求
        /// </summary>
        /// <param name="info">VUPファイル情報</param>
        /// <returns>処理結果</returns>
        public ResultCode UINetLoadVUPPC(out VersionUpInfo info)
        {
            info = null;
            string[] param;
            // The raw reply is parsed by GetVersionUpInfo, which an override may replace.
            ResultCode result = this.vpuNet.GetInCarVideoX.Notify_UINetLoadVUPPC(client, out param);

            if (result != ResultCode.Success)
            {
                return result;
            }

            return this.GetVersionUpInfo(param, out info);
        }

        /// <summary>
        /// Notify_UINetLoadVUPPC応答値からバージョン情報取得
        /// </summary>
        /// <param name="param">Notify_UINetLoadVUPPC応答値</param>
        /// <param name="info">バージョン情報</param>
        /// <returns>処理結果
        /// </returns>
        protected virtual ResultCode GetVersionUpInfo(string[] param, out VersionUpInfo info)
        {
            info = null;
            // Exactly seven fields are required; entries 3 to 6 become the recorder,
            // microcontroller, control panel and SD controller versions, and entries 0 to 2 are
            // not read.
            if (param.Length != 7)//7でなければ適正数ではない
            {
                ICVApplication.AppLogger.Error(ResultCode.FatalError.ToString());
                return ResultCode.FatalError;
            }

            info = new VersionUpInfo();
            info.RecorderVersion = param[3];
            info.MicrocontrollerVersion = param[4];
            info.ControlPanelVersion = param[5];
            info.SDControllerVersion = param[6];

            return ResultCode.Success;
        }

        /// <summary>
        /// VUPPC処理開始
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode UINetStartVUPPC()
        {
            string[] param;
            ResultCode result = this.vpuNet.GetInCarVideoX.Notify_UINetStartVUPPC(client,out param);

            if (result != ResultCode.Success)
            {
                return result;
            }

            // A reply starting with "*PCClose" counts as success without any status check; a
            // successful reply must therefore have at least one element.
            if (param[0] == "*PCClose")
            {
                //PC終了時.エラーで通信できない時
                return ResultCode.Success;
            }

            return CheckPCFinishedVUP(param);
        }

        /// <summary>
        /// PCが正常終了したかどうか
        /// </summary>
        /// <param name="param">Notify応答値</param>
        /// <returns></returns>
        protected virtual ResultCode CheckPCFinishedVUP(string[] param)
        {
            // Fails only when the reply has more than two fields and the second is not "200". For
            // {"x", "500", "y"} this returns FailedVPUUpdating, while a two-field reply passes
            // whatever its status.
            if (param.Length > 2 && param[1] != "200")
            {
                // The logged text is the first reply field, not the status code.
                ICVApplication.AppLogger.Error(param[0]);
                return ResultCode.FailedVPUUpdating;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// VUPPC処理中止
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode UINetStopVUPPC()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UINetStopVUPPC" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }


        /// <summary>
        /// OfficerPCの起動要求
        /// </summary>
        /// <returns>処理結果</returns>
        public virtual ResultCode UINetLoadOfficerPC()
        {
            return vpuNet.GetInCarVideoX.Notify_UINetLoadOfficerPC(client);
        }

        /// <summary>
        /// SourcePCの起動要求
        /// </summary>
        /// <returns>処理結果</returns>
        public virtual ResultCode UINetLoadSourcePC()
        {
            return vpuNet.GetInCarVideoX.Notify_UINetLoadSourcePC(this.client);
        }


        public virtual ResultCode UINetLoadShiftPC()
        {
            return vpuNet.GetInCarVideoX.Notify_UINetLoadShiftPC(this.client);
        }

        public virtual ResultCode UINetLoadAreaPC()
        {
            return vpuNet.GetInCarVideoX.Notify_UINetLoadAreaPC(this.client);
        }

        /// <summary>
        /// エラー発生確認画面終了
        /// </summary>
        /// <param name="errDialogName"></param>
        /// <param name="errTicketNo"></param>
        /// <returns></returns>
        public ResultCode UIConfirmErrorPC(string errDialogName, string errTicketNo)
        {
            // Both arguments are appended after the command name in the order given.
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UIConfirmErrorPC", errDialogName, errTicketNo });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }
    
        public ResultCode UICompleteUpload(string code)
        {
            // The code argument travels as the third field.
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UICompleteUpload", code});

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        public virtual ResultCode UIStartUpdateFE()
        {
            // This method and the Update and Transfer start/stop methods below send only their
            // command name, with no further fields.
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UIStartUpdateFE"});

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        public virtual ResultCode UIStopUpdateFE()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UIStopUpdateFE" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        public virtual ResultCode UIStartUpdateBE()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UIStartUpdateBE" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        public virtual ResultCode UIStopUpdateBE()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UIStopUpdateBE" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        public ResultCode UIStartTransferFE()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UIStartTransferFE" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        public ResultCode UIStopTransferFE()
        {
            bool result = this.vpuNet.SendNotify(new string[] { "*PINotify", "UIStopTransferFE" });

            if (result == false)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            return ResultCode.Success;
        }

        public ResultCode SGExportLog(ModuleReadDestination readDestType, RecorderLogType vpuLogType, out string exportLogFile)
        {
            // Delegated as is; the output values come straight from the lower layer.
            return vpuNet.GetInCarVideoX.Notify_SGExportLog(client, readDestType, vpuLogType, out exportLogFile);
        }

        public ResultCode SGDeleteLog(RecorderLogType vpuLogType)
        {
            return vpuNet.GetInCarVideoX.Notify_SGDeleteLog(client, vpuLogType);
        }

        public ResultCode VSSetBMLive(string bookmarkInfo)
        {
            // Bookmark requests go through Notify_VSSetBMxxx rather than SendNotify, and that call
            // receives the complete array, including the "*PINotify" marker and command name.
            return VSSetBMxxx(new string[] { "*PINotify", "VSSetBMLive", bookmarkInfo });
        }

        public ResultCode VSSetBMPlay(string bookmarkInfo, string url)
        {
            // Play variants add the URL as a fourth field after the bookmark text.
            return VSSetBMxxx(new string[] { "*PINotify", "VSSetBMPlay", bookmarkInfo, url });
        }

        public virtual ResultCode VSAddBMLive(string bookmarkInfo)
        {
            return VSSetBMxxx(new string[] { "*PINotify", "VSAddBMLive", bookmarkInfo });
        }

        public virtual ResultCode VSAddBMPlay(string bookmarkInfo, string url)
        {
            return VSSetBMxxx(new string[] { "*PINotify", "VSAddBMPlay", bookmarkInfo, url });
        }

        /// <summary>
        /// params lets callers pass either a prepared array, as the methods above do, or separate
        /// strings.
        /// </summary>
        protected ResultCode VSSetBMxxx(params string[] param)
        {
            return vpuNet.GetInCarVideoX.Notify_VSSetBMxxx(client, param);
        }

        public ResultCode NWGetNetworkInfo(out string[] response)
        {
            return vpuNet.GetInCarVideoX.Notify_NWGetNetworkInfo(client, out response);
        }

        public virtual ResultCode SGGetSysDate(out DateTime? curTime)
        {
            // The base implementation never contacts the recorder: it always reports
            // FailedNotifySending with a null time, so a working version has to come from an
            // override.
            curTime = null;
            return ResultCode.FailedNotifySending;
        }

        /// <summary>
        /// ReqInterface無しのカメラ側からの送信を受け取るメッセージ
        /// </summary>
        /// <param name="notifyParam"></param>
        /// <returns></returns>
        public ResultCode WaitForPCStartedLive(out string[] notifyParam)
        {
            return vpuNet.GetInCarVideoX.Notify_WaitForPCStartedLive(client, out notifyParam);
        }

        #endregion
    }
}
