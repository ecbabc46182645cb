/*
 * Runs the background upload/update service for BWC recorders on top of BESRemoteUpdateBase,
 * supplying the BWC connection check, controller and per-device worker. UploadUpdateStartThread
 * loops while the service is active, choosing notPollingProc or pollingProc on each pass and then
 * calling resumeWait. BwcCtrl, created through getRecorderCtrl, starts one BwcUploadUpdateProcess
 * thread per IP address and records it in the shared recorderInfoTable under a lock. Each worker
 * connects through UploadAgentController, registers hardware status, runs either firmware update
 * then upload or an officer get/set request, and then disconnects. Init must run first, since it
 * stores the static upload handler every worker reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Utility;
using System.ServiceProcess;
using Lorvolin.PRIVATRA.ICV.BES.Communication;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Specialization for BWC recorders. It overrides the base hooks for controller creation,
    /// receive-info support, thread name, connect port and function requests, and it hosts the
    /// nested check, controller and worker classes.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class BESRemoteUpdateBwc : BESRemoteUpdateBase
    {
        /// <summary>
        /// スレッド名（BWC直結）
        /// </summary>
        private const string THREAD_NAME_BWC_UPLOAD = "Upload/Update Thread (RemoteUpdateBWC)";
        /// <summary>
        /// スレッド名（VPU直結）
        /// </summary>
        private const string THREAD_NAME_UPLOAD_AGENT = "Upload/Update Thread (FOR BWC-MK2)";
        /// <summary>
        /// ポーリング間隔
        /// </summary>
        private const int THREAD_BLOCK_TIMEOUT = 60000;
        /// <summary>
        /// Returned unchanged by CheckConnectToBwc.getVersionString, so treat it as an exact
        /// literal.
        /// </summary>
        private const string BWC_VERSION_STRING = "Lorvolin.BE.5.28.000.0";

        /// <summary>
        /// BWCの接続確認クラス
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        private class CheckConnectToBwc : CheckConnectToRecorder
        {
            /// <summary>
            /// Default passed to ConfigUtil for ChkConnectBwccheckPortNo. The constructor replaces
            /// it with the configured value.
            /// </summary>
            private const int BWC_CONNECT_SOURCE_PORT = 43214;

            /// <summary>
            /// CheckConnectToBwc.コンストラクタ
            /// </summary>
            public CheckConnectToBwc()
            {
                // BWC用のポート番号とかの設定（デフォルト値を代入しておいて、変更があったら書き換える）
                port = CheckConnectToBwc.BWC_CONNECT_SOURCE_PORT;
                // The constant is stored first so that it serves as the fallback argument to this
                // lookup.
                port = ConfigUtil.GetConfigData("ChkConnectBwccheckPortNo", port);

                // The fallback here is 0 rather than the current interval, so an unset value gives
                // a zero interval below. For example, 500 becomes a 500 ms TimeSpan.
                int msec = ConfigUtil.GetConfigData("ChkConnectBwccheckNetworkInfomationInterval", 0);
                // A negative value is ignored and leaves interval as it stood before this
                // constructor body ran.
                if (0 <= msec)
                {
                    interval = new TimeSpan(0, 0, 0, 0, msec);
                }
                // The send count and the wait use their current values as fallbacks, so unset keys
                // keep those values.
                this.sendNum = ConfigUtil.GetConfigData("ChkConnectBwcSendNum", this.sendNum);
                this.sendWait = ConfigUtil.GetConfigData("ChkConnectBwcSendWait", this.sendWait);

                // Runs after every setting above has been assigned, so initialize sees the
                // configured port, interval, send count and wait.
                this.initialize();
            }

            /// <summary>
            /// ACKコマンドをこちらから送りかけてくるときの対VPUマジックコードを返す。
            /// </summary>
            /// <returns>ACKマジックコード。</returns>
            protected override string getVersionString()
            {
                return BWC_VERSION_STRING;
            }
            /// <summary>
            /// 受信したコマンド群のなかに、VPUからのACKが含まれているかどうかをチェック
            /// </summary>
            /// <param name="param">受信したコマンド群のリスト。</param>
            /// <param name="ipaddress">処理対象のVPUのアドレス。</param>
            /// <param name="ret"></param>
            /// <param name="vpuVersion"></param>
            protected override void checkRcvData(string param, string ipaddress, ref bool ret, ref VpuType vpuVersion)
            {
                // 正常時のレスポンスのチェック
                if ("300" == param)
                    ret = true;
                else
                    // 受信データにエラーが有った場合も、本処理はエラーとして終了する
                    LogForUpdateRecorder.OutputEventLog(0, "Error reply of PIScan. / " + ipaddress + " / " + param, true);
            }
            /// <summary>
            /// 指定のIPアドレス、システム名に指定されたVPUが接続可能かどうかを戻す。
            /// </summary>
            /// <param name="ipaddress">確認対象のVPUのアドレス。</param>
            /// <param name="systemname">確認対象のVPUのシステム名。</param>
            /// <param name="connectport"></param>
            /// <returns>接続可能かどうか。trueならば接続可能。</returns>
            public bool CheckConnect(string ipaddress, string systemname, int connectport)
            {
                // The base check also reports a recorder type, but this wrapper drops it and
                // returns only the yes/no answer. checkRcvData in this class never assigns that
                // type.
                VpuType vpuVersion;
                return this.checkConnect(ipaddress, systemname, out vpuVersion, connectport);
            }
        }

        #region override methods
        /// <summary>
        /// 外部から設定された情報を元に、直結アップデート/アップロード機能を初期化する。
        /// </summary>
        /// <param name="info">直結アップデート/アップロードサービスで利用する情報。</param>
        /// <param name="remotehandler"></param>
        /// <param name="uploadhandler"></param>
        /// <returns></returns>
        public override BesErrorID Init(UploadUpdateInfoDirectRecorder info, BERemoteHandler remotehandler, FileUploadUpdateHandler uploadhandler)
        {
            // Base initialization runs first, and its result is returned unchanged. The handler
            // below is stored even when base.Init reports an error.
            BesErrorID ret = base.Init(info, remotehandler, uploadhandler);

            // This is a static property, so one handler is shared by every BwcUploadUpdateProcess.
            // Each worker passes it to its UploadAgentController, so it must be set before any
            // worker starts.
            BwcUploadUpdateProcess.Uploadhandler = uploadhandler;

            return ret;
        }

        /// <summary>
        /// Factory hook that gives the base class a BwcCtrl for the given port; that controller
        /// uses the BWC connection check.
        /// </summary>
        protected override RecorderCtrl getRecorderCtrl(int connectPort)
        {
            return new BwcCtrl(connectPort);
        }

        protected override void InitDetail()
        {
            // Creates the receive-info helper in its BWC mode.
            _recvSupporter = new BEScanRecvInfoSupporter(Local.BEScanType.BWC);
        }

        /// <summary>
        /// ポーリング処理、直結アップデート（アップロード含む）を実行する。
        /// </summary>
        protected override void UploadUpdateStartThread()
        {
            // Any exception ends the loop and the thread and is logged. The finally block logs the
            // thread's end in both the normal and the exceptional case.
            try
            {
                // Without an address list the thread exits at once, but the finish log in finally
                // is still written.
                if (ipList == null)
                    return;

                // まず直結/更新が有効化チェック
                while (IsActive)
                {
                    // Re-read on every pass, so a settings change takes effect on the next
                    // iteration.
                    bool isPolling = BesUtil.IsPollingEnableBwc();
                    // Reset to null on each pass and filled by pollingProc through ref. Its
                    // contents are not kept from one iteration to the next.
                    List<string> currentIpList = null;    // チェック済みのアドレス一覧
                    if (!isPolling)
                    {
                        // 直結でアップロード指示のあったプロセスの終了確認
                        notPollingProc();
                    }
                    else if (isPolling)
                    {
                        // ポーリングチェック
                        pollingProc(ref currentIpList);
                    }
                    // Called after either branch, with the current mode passed along.
                    resumeWait(isPolling);
                }
            }
            catch (Exception e)
            {
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(
                    "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2",
                    e.Message), false);
            }
            finally
            {
                LogForUpdateRecorder.OutputEventLog(1, "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FinishUpdateUploadThread", true);
            }
        }

        protected override bool IsExistExecuteRecorderRequest()
        {
            // Delegates to the static BESRemoteFunction class, which is also where workers post
            // their function results.
            return BESRemoteFunction.IsExistExecuteRecorderRequest();
        }
        protected override void ExecuteRecorderFunction()
        {
            // Takes the next pending function request. A null request means there is nothing to
            // run, and no call is made. Otherwise the request goes to ctrl.Start with the
            // ExecuteFunciton call type, and the worker built for that address branches on that
            // type to run executeFunctionMain instead of update/upload.
            ExecuteFunctionInfo execFuncInfo =
            BESRemoteFunction.GetExecuteFunctionInfo();
            if (execFuncInfo == null)
                return;

            // 機能実行処理を行う
            this.ctrl.Start(
                execFuncInfo.IPAddress,
                RecorderCtrl.CallType.ExecuteFunciton,
                true, ref this.active, execFuncInfo);
        }
        protected override void setConnectPort(int port)
        {
            // Stores the port in the base field without validating it.
            connectPort = port;
        }
        protected override String getThreadName()
        {
            // Name of the service's polling thread. Each per-device worker uses
            // THREAD_NAME_UPLOAD_AGENT instead.
            return THREAD_NAME_BWC_UPLOAD;
        }
        #endregion override methods


        #region VPUの管理情報
        /// <summary>
        /// Controller for BWC devices. It checks reachability with CheckConnectToBwc and turns a
        /// connect or function request into a BwcUploadUpdateProcess thread that is registered in
        /// recorderInfoTable.
        /// </summary>
        private class BwcCtrl : RecorderCtrl
        {
            #region private methods
            /// <summary>
            /// 通信エラー時の停止処理。
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void _CommunicationError_stop(object sender, ref StopEventArgs e)
            {
                LogForUpdateRecorder.OutputEventLog(0, "<Investigation> BWC Comminucation STOP !!", true);
                // The event is marked handled only when Stop returns ErrorSuccessNoNeed. Any other
                // result leaves e.result as it came in.
                if (Stop() == BesErrorID.ErrorSuccessNoNeed)
                {
                    e.result = true;
                }
            }

            /// <summary>
            /// 対象BWCとの上げ下げを行う作業クラスのインスタンスを生成し、スレッドを起動する。
            /// </summary>
            /// <param name="ipaddress"></param>
            /// <param name="callFlg">command call flag.</param>
            /// <param name="execFuncInfo"></param>
            protected override void uploadUpdateExecute(string ipaddress, CallType callFlg, ExecuteFunctionInfo execFuncInfo)
            {
                // Start the thread for direct connection.
                IUploadUpdateProcess process = new BwcUploadUpdateProcess(ipaddress, callFlg, execFuncInfo);
                // The worker's constructor only stores the address, call type and function info.
                // The thread is created in Start, and a failed start is raised as an exception to
                // the caller.
                if (!BesErrorUtl.IsSuccess(process.Start()))
                {
                    throw new Exception("Cannot start upload and update process.");
                }
                // Registration to the dictionary.
                if (process.IsActive)
                {
                    // Reached only when the thread is still alive. A worker that has already
                    // finished is never added to the table.
                    int connection;
                    // The add and the count share one lock, so the logged count includes this
                    // entry and no concurrent change.
                    lock (BESRemoteUpdateBase.RecorderCtrl.recorderInfoTable)
                    {
                        BESRemoteUpdateBase.RecorderCtrl.recorderInfoTable.Add(ipaddress, process);
                        connection = countBwcProcess();
                    }
                    // Logs the number of BWC workers in the table together with the device MAC
                    // address. The MAC address stays null until the worker thread reads it from
                    // the registered hardware info.
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.ConnectionCountForBWC",
                        connection, process.Macaddress)), true);
                }
            }

            /// <summary>
            /// Count the registered BWC processes.
            /// </summary>
            /// <returns>Number of BWC processes.</returns>
            private int countBwcProcess()
            {
                // Counts only entries whose value is a BwcUploadUpdateProcess, so workers of other
                // kinds in the shared table are left out. Callers hold the table lock.
                return BESRemoteUpdateBase.RecorderCtrl.recorderInfoTable.Count(item => item.Value is BwcUploadUpdateProcess);
            }
            public BwcCtrl(int connectPort) : base(connectPort)
            {
                // This checker is what checkConnectVPU later casts back to CheckConnectToBwc.
                this.chkVPU = new BESRemoteUpdateBwc.CheckConnectToBwc();
            }

            /// <summary>
            /// VPUが接続可能な状態かどうかを確認し、その結果を戻す
            /// </summary>
            /// <param name="ipaddress">確認対象のVPUのIPアドレス。</param>
            /// <param name="systemname">確認対象のシステム名。</param>
            /// <returns>確認の結果。trueならば接続可能。</returns>
            protected override bool checkConnectVPU(String ipaddress, String systemname, int connectPort)
            {
                // A null checker reports the device as not connectable. Otherwise the cast holds,
                // because the constructor stores a CheckConnectToBwc.
                if (this.chkVPU == null)
                {
                    // 何らかの事情で、チェックに利用するパーツが構築できていない場合は常にfalse（接続不可）を返す
                    return false;
                }
                else
                {
                    // アップデート前のVPUの特殊な状態をチェック
                    return ((CheckConnectToBwc)this.chkVPU).CheckConnect(ipaddress, systemname, connectPort);
                }
            }

            /// <summary>
            /// VPUにアップデート要求を送信し、その後、ハードウェア情報を取り直して。管理テーブルを更新する。（直結アップデートで必要)
            /// </summary>
            /// <param name="ip">アップデート対象のVPUのIPアドレス。</param>
            protected override void hardwareInfoUpdate(string ip)
            {
                // 不要なので空処理
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Worker for one device address. Start runs uploadUpdateThread on a background thread, and
        /// that thread owns an UploadAgentController for the session. Stop sets _isStop, asks the
        /// controller to stop downloading, and then joins or aborts the thread. IsActive reports
        /// whether that thread is alive.
        /// </summary>
        private class BwcUploadUpdateProcess : IUploadUpdateProcess
        {
            #region private
            /// <summary>
            /// クライアントと接続して接続処理を実行するスレッドを生成、実行する。
            /// </summary>
            protected void uploadUpdateThread(Object param)
            {
                // Holds the Initialize result. Nothing reads it after the success check.
                UploadControlResult res = UploadControlResult.OtherError;
                ICV.Authentication.IoTAuthInfoCFG authInfo;

                // 初期化ブロック
                try
                {
                    // WCamライセンスのチェック
                    if (!WearableCameraLicense.IsWearableCameraLicense())
                    {
                        // Without a wearable camera license the thread logs and ends before any
                        // controller exists, so the finally block has nothing to disconnect.
                        string tmp = BesOutputLog.StringFormat("<RES>" + "BESExtendServerClass.Startup.WcamLicenseInvalid");
                        LogForUpdateRecorder.OutputEventLog(0, tmp, false);
                        return;
                    }
                    authInfo = BESRemoteUpdateBase.GetNetworkConnectAuthInfoBWC();
                    // Created under the lock, so Stop, which reads _upAgentCtrl under the same
                    // lock, sees either null or a complete controller.
                    lock (this._lockObj)
                    {
                        this._upAgentCtrl = new UploadAgentController(this._ipaddress, authInfo, Uploadhandler);
                    }
                    // 接続
                    res = this._upAgentCtrl.Initialize();
                    // 接続失敗の場合、以降の処理をしない=アップロードと撮影遅延はしない。
                    if (res != UploadControlResult.Success)
                    {
                        // A failed Initialize ends the work here. The controller is already set,
                        // though, so the finally block still clears the flag, disconnects and
                        // disposes it.
                        return;
                    }

                    // Kept for log lines and for the Macaddress property that BwcCtrl reads. Next,
                    // the status is set to 1, process flag 32 is added, flag 17 is removed, and
                    // the last-upload update is requested. The finally block later removes 32 and
                    // sets status 0.
                    this._macaddress = this._upAgentCtrl.RegisterHardwareInfo.macaddress;
                    //ハードウェア情報、ステータス情報登録
                    changeUploadingStatusAndProcessFlag(1, 32, 17, true);

                    // 上げ下げ処理
                    string serial = _upAgentCtrl.RegisterHardwareInfo.serialNo;
                    string nowip = _upAgentCtrl.RegisterHardwareInfo.ipaddress;
                    // Publishes the pairing of serial number and current address before the state
                    // changes below.
                    BESRemoteFunction.PutRecorderIP(serial, nowip);
                    // The inner finally puts the serial's state back to None whether the chosen
                    // work returns or throws, and this happens before the outer catch logs
                    // anything.
                    try
                    {
                        // The call type fixed at construction picks the branch. A function request
                        // runs executeFunctionMain with the stored info, and every other call type
                        // runs the firmware update and then the upload.
                        if (_CallType == RecorderCtrl.CallType.ExecuteFunciton)
                        {
                            BESRemoteFunction.PutRecorderState(serial,
                                BESRemoteFunction.FunctionExecuteState.ExecFunc);
                            executeFunctionMain(_ExecFuncInfo);
                        }
                        else
                        {
                            BESRemoteFunction.PutRecorderState(serial,
                                BESRemoteFunction.FunctionExecuteState.UploadUpdate);
                            uploadUpdateThreadMain();
                        }
                    }
                    finally
                    {
                        // 上げ下げの状態を設定
                        BESRemoteFunction.PutRecorderState(serial,
                            BESRemoteFunction.FunctionExecuteState.None);
                    }
                }
                catch (Exception e)
                {
                    // 例外が起きるようなら、いまどういう状態か分からないので、とにかく切断しておく
                    string tmp2 = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.Exception", THREAD_NAME_UPLOAD_AGENT, this._ipaddress);

                    // Exceptions from any step above end here. They are logged with the thread
                    // name and address and are not rethrown, and cleanup follows in finally.
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(tmp2, e.Message), false);
                }
                finally
                {
                    // Cleanup takes the same lock as Stop, so the controller cannot be torn down
                    // while Stop is calling StopDownloadContents on it.
                    lock (this._lockObj)
                    {
                        // The controller is null when the license check failed. Otherwise the
                        // status returns to 0 and flag 32, which was added at connect, is removed.
                        if (this._upAgentCtrl != null)
                        {
                            // ハードフラグOFF
                            changeUploadingStatusAndProcessFlag(0, null, 32, false);
                            //切断を実行
                            try
                            {
                                // Disconnect and Dispose each have their own try, so a failed
                                // disconnect is logged and Dispose still runs.
                                this._upAgentCtrl.Disconnect();
                            }
                            catch (Exception ex)
                            {
                                // 例外が起きるようなら、いまどういう状態か分からないので、とにかく切断しておく
                                string tmp2 = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.Exception", THREAD_NAME_UPLOAD_AGENT, this._ipaddress);

                                LogForUpdateRecorder.OutputEventLog(0, "[Disconnect]" + BesOutputLog.StringList(tmp2, ex.Message), false);
                            }
                            //リソース開放
                            try
                            {
                                this._upAgentCtrl.Dispose();
                            }
                            catch (Exception ex)
                            {
                                // 例外が起きるようなら、いまどういう状態か分からないので、とにかく切断しておく
                                string tmp2 = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.Exception", THREAD_NAME_UPLOAD_AGENT, this._ipaddress);

                                LogForUpdateRecorder.OutputEventLog(0, "[Dispose]" + BesOutputLog.StringList(tmp2, ex.Message), false);
                            }
                            // Cleared last, so later reads under the lock see that no session is
                            // open.
                            this._upAgentCtrl = null;
                        }
                    }
                }
            }

            private void executeFunctionMain(ExecuteFunctionInfo execFuncInfo)
            {
                // Stays ErrorGenericElse for any function type other than the two officer cases,
                // and that value is then reported as the result.
                BesErrorID bsErr = BesErrorID.ErrorGenericElse;

                // Start and end markers bracket the call in the log, each with the request's debug
                // string, so the end line shows the result set below.
                LogForUpdateRecorder.OutputEventLog(0,
                    String.Format("[ST] executeFunctionMain : {0}", execFuncInfo.toDebugString()), true);

                switch (execFuncInfo.FuncType)
                {
                    case ExecuteFunctionType.GetOfficerInfo:
                        bsErr = _getBWCShiftChangeInfo(execFuncInfo);
                        break;
                    case ExecuteFunctionType.SetOfficerInfo:
                        bsErr = _setBWCShiftChangeInfo(execFuncInfo);
                        break;
                }

                // The outcome is stored on the request itself and then posted to
                // BESRemoteFunction, the same static class the service thread pulls requests from.
                execFuncInfo.Result = bsErr;
                LogForUpdateRecorder.OutputEventLog(0,
                    String.Format("[ED] executeFunctionMain : {0}",
                    execFuncInfo.toDebugString()), true);

                BESRemoteFunction.PutExecuteFunctionResult(execFuncInfo);
            }
            private BesErrorID _getBWCShiftChangeInfo(ExecuteFunctionInfo execFuncInfo)
            {
                // Refuses to read device data once the link is down or a stop is requested. The
                // caller then posts ErrorGenericElse as the result.
                if (!this._upAgentCtrl.Connected || this._isStop)
                {
                    //切断状態
                    return BesErrorID.ErrorGenericElse;
                }
                try
                {
                    BWCShiftChangeDispInfo pRetParam = new BWCShiftChangeDispInfo();

                    // OfficerName is a comma-separated list read by position. For "A1,Jo,,Doe" the
                    // ID is "A1", the first name "Jo", the middle name "" and the last name "Doe".
                    // Fewer than four parts throw IndexOutOfRangeException, which the catch turns
                    // into ErrorGenericElse. Extra parts are ignored.
                    string[] officer_all_name = _upAgentCtrl.HardwareInfo.OfficerName.Split(',');
                    pRetParam._ID = officer_all_name[0];
                    pRetParam._FirstName = officer_all_name[1];
                    pRetParam._MiddleName = officer_all_name[2];
                    pRetParam._LastName = officer_all_name[3];

                    // The five field slots are copied one for one from the hardware info: names,
                    // current values, defaults, and attributes taken from FieldState.
                    pRetParam._Field1Name = _upAgentCtrl.HardwareInfo.FieldName1;
                    pRetParam._Field2Name = _upAgentCtrl.HardwareInfo.FieldName2;
                    pRetParam._Field3Name = _upAgentCtrl.HardwareInfo.FieldName3;
                    pRetParam._Field4Name = _upAgentCtrl.HardwareInfo.FieldName4;
                    pRetParam._Field5Name = _upAgentCtrl.HardwareInfo.FieldName5;

                    pRetParam._Field1Value = _upAgentCtrl.HardwareInfo.Field1;
                    pRetParam._Field2Value = _upAgentCtrl.HardwareInfo.Field2;
                    pRetParam._Field3Value = _upAgentCtrl.HardwareInfo.Field3;
                    pRetParam._Field4Value = _upAgentCtrl.HardwareInfo.Field4;
                    pRetParam._Field5Value = _upAgentCtrl.HardwareInfo.Field5;

                    pRetParam._Field1DefaultValue = _upAgentCtrl.HardwareInfo.FieldDefault1;
                    pRetParam._Field2DefaultValue = _upAgentCtrl.HardwareInfo.FieldDefault2;
                    pRetParam._Field3DefaultValue = _upAgentCtrl.HardwareInfo.FieldDefault3;
                    pRetParam._Field4DefaultValue = _upAgentCtrl.HardwareInfo.FieldDefault4;
                    pRetParam._Field5DefaultValue = _upAgentCtrl.HardwareInfo.FieldDefault5;

                    pRetParam._Field1Attribute = _upAgentCtrl.HardwareInfo.FieldState1;
                    pRetParam._Field2Attribute = _upAgentCtrl.HardwareInfo.FieldState2;
                    pRetParam._Field3Attribute = _upAgentCtrl.HardwareInfo.FieldState3;
                    pRetParam._Field4Attribute = _upAgentCtrl.HardwareInfo.FieldState4;
                    pRetParam._Field5Attribute = _upAgentCtrl.HardwareInfo.FieldState5;

                    // The data object travels back in ResultData, and executeFunctionMain puts the
                    // error code into Result.
                    execFuncInfo.ResultData = pRetParam;
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    // Logs the address and the MAC address with the message, and reports the
                    // failure as ErrorGenericElse.
                    string tmp = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.Exception", this._ipaddress, this._macaddress);
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(tmp, e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            private BesErrorID _setBWCShiftChangeInfo(ExecuteFunctionInfo execFuncInfo)
            {
                // Same guard as the get case: nothing is sent to a disconnected or stopping
                // device.
                if (!_upAgentCtrl.Connected || this._isStop)
                {
                    //切断状態
                    return BesErrorID.ErrorGenericElse;
                }
                try
                {
                    // A missing parameter returns ErrorGenericElse. A parameter of another type
                    // fails the cast below and is reported as a different officer ID.
                    if (execFuncInfo.FuncParam == null)
                    {
                        return BesErrorID.ErrorGenericElse;
                    }
                    BWCShiftChangeInfo wkPrm = execFuncInfo.FuncParam as BWCShiftChangeInfo;
                    UpAgentInterface.Data.Response.HardwareInfo wkHDInfo = _upAgentCtrl.HardwareInfo;
                    // Split returns at least one element, so index 0 exists even for an empty
                    // OfficerName.
                    string[] officer_all_name = wkHDInfo.OfficerName.Split(',');
                    // The request must name the officer now on the device. If _ID_ORG differs from
                    // the first part of OfficerName, nothing is sent.
                    if (wkPrm == null || wkPrm._ID_ORG != officer_all_name[0])
                    {
                        return BesErrorID.ErrorExecFuncDifferenceOfficerID;
                    }
                    // The request values are copied into locals and passed in this order, which
                    // must match the parameter order of ExecuteSetOfficer.
                    string wkID = wkPrm._ID_NEW;
                    string wkIDEnc = wkPrm._ID_NEW_enc;
                    string wkPassword = wkPrm._Password;
                    string wkFirstName = wkPrm._FirstName;
                    string wkMiddleName = wkPrm._MiddleName;
                    string wkLastName = wkPrm._LastName;
                    string wkField1Value = wkPrm._Field1Value;
                    string wkField2Value = wkPrm._Field2Value;
                    string wkField3Value = wkPrm._Field3Value;
                    string wkField4Value = wkPrm._Field4Value;
                    string wkField5Value = wkPrm._Field5Value;
                    UploadControlResult ucr;
                    ucr = _upAgentCtrl.ExecuteSetOfficer(
                       wkID, wkIDEnc, wkPassword,
                       wkFirstName, wkMiddleName, wkLastName,
                       wkField1Value, wkField2Value, wkField3Value,
                       wkField4Value, wkField5Value);
                    // A non-success result is raised as an exception so that it goes through the
                    // same logging catch as other failures and returns ErrorGenericElse. The
                    // report log is then skipped.
                    if (ucr != UploadControlResult.Success)
                    {
                        throw new Exception(String.Format("UpAgentCtrl.ExecuteSetOfficer(id={0}) : {1} ", wkID, ucr));
                    }
                    // wkHDInfo was taken before the set call, and the report compares its values
                    // with the requested ones.
                    _outputReportLogBWCShiftChangeReportLog(ref wkHDInfo, ref wkPrm);
                    // Unlike the get case, ResultData holds only the success code.
                    execFuncInfo.ResultData = BesErrorID.ErrorSuccess;
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    string tmp = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.Exception", this._ipaddress, this._macaddress);
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(tmp, e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            private void _outputReportLogBWCShiftChangeReportLog(ref UpAgentInterface.Data.Response.HardwareInfo wkHDInfo, ref BWCShiftChangeInfo wkPrm)
            {
                // Writes one report line for each changed item, tagged with the requesting user
                // and the device MAC address. Unchanged items and the name parts are not reported.
                string userid = wkPrm._ProcUser;
                string macaddress = wkHDInfo.MacAddress;
                string[] officer_all_name_org = wkHDInfo.OfficerName.Split(',');
                // The ID change is judged from the request alone, by comparing _ID_ORG with
                // _ID_NEW, and it is logged under a localized label.
                if (wkPrm._ID_ORG != wkPrm._ID_NEW)
                {
                    string tmp = ICVResource.GetString("BWCSetOfficerInformation.Report.OfficerID");
                    _outputReportLogBWCShiftChangeReportLogOne(userid, macaddress, tmp, wkPrm._ID_ORG, wkPrm._ID_NEW);
                }
                // Each field compares the device's value with the requested one and logs the field
                // name, the old value and the new value. For example, Field1 "A" requested as "B"
                // gives one line with "A" and "B".
                if (wkHDInfo.Field1 != wkPrm._Field1Value)
                {
                    _outputReportLogBWCShiftChangeReportLogOne(userid, macaddress, wkHDInfo.FieldName1, wkHDInfo.Field1, wkPrm._Field1Value);
                }
                if (wkHDInfo.Field2 != wkPrm._Field2Value)
                {
                    _outputReportLogBWCShiftChangeReportLogOne(userid, macaddress, wkHDInfo.FieldName2, wkHDInfo.Field2, wkPrm._Field2Value);
                }
                if (wkHDInfo.Field3 != wkPrm._Field3Value)
                {
                    _outputReportLogBWCShiftChangeReportLogOne(userid, macaddress, wkHDInfo.FieldName3, wkHDInfo.Field3, wkPrm._Field3Value);
                }
                if (wkHDInfo.Field4 != wkPrm._Field4Value)
                {
                    _outputReportLogBWCShiftChangeReportLogOne(userid, macaddress, wkHDInfo.FieldName4, wkHDInfo.Field4, wkPrm._Field4Value);
                }
                if (wkHDInfo.Field5 != wkPrm._Field5Value)
                {
                    _outputReportLogBWCShiftChangeReportLogOne(userid, macaddress, wkHDInfo.FieldName5, wkHDInfo.Field5, wkPrm._Field5Value);
                }
            }
            private void _outputReportLogBWCShiftChangeReportLogOne(
                string aUserName, string aTarget, string aType, string aPrmA, string aPrmB)
            {
                // Thin wrapper that fixes the last two arguments of OutputBWCShiftChange to true
                // and null.
                BesOutputLog.OutputBWCShiftChange(
                    aUserName, aTarget, aType, aPrmA, aPrmB,
                    true, null);
            }

            /// <summary>
            /// request to execute the Update, execute the Upload and wait until complete.
            /// </summary>
            protected void uploadUpdateThreadMain()
            {
                // Holds the last controller result. Only the update result is checked; the upload
                // result is not.
                UploadControlResult res = UploadControlResult.OtherError;

                try
                {
                    // The link and the stop flag are checked before the update and again before
                    // the upload, because a stop may arrive or the link may drop while the update
                    // runs.
                    if (!this._upAgentCtrl.Connected || this._isStop)
                    {
                        // 切断状態
                        return;
                    }

                    // ファーム更新
                    res = _upAgentCtrl.ExecuteUpdate();

                    // 更新できないときは以降の処理をしない
                    if (res != UploadControlResult.Success)
                    {
                        // A failed update also skips the upload.
                        return;
                    }

                    if (!this._upAgentCtrl.Connected || this._isStop)
                    {
                        // 切断状態
                        return;
                    }

                    // アップロード中の状態に設定する。
                    changeUploadingStatus(2);
                    //アップロード
                    this.IsUploading = true;
                    // Status 2 and IsUploading are set just before this call, so they mark the
                    // time the upload is running.
                    res = _upAgentCtrl.ExecuteUpload();
                    return;
                }
                catch (Exception e)
                {
                    string tmp = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.Exception", this._ipaddress, this._macaddress);
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(tmp, e.Message), false);
                }
                finally
                {
                    // This finally also runs on the early returns above, so status 1 is written
                    // even when no upload started.
                    this.IsUploading = false;

                    // 結果にかかわらず、Uploading状態を戻しておく(画面から、Uploading状態な状態と判断できるように)
                    changeUploadingStatus(1);
                }

            }

            /// <summary>
            /// ハードウェア情報のハードフラグを変更する。
            /// </summary>
            /// <param name="uploadingStatus">uploading_status</param>
            /// <param name="addProcessFlag">処理フラグ 追加分</param>
            /// <param name="delProcessFlag">処理フラグ 削除分</param>
            private void changeUploadingStatusAndProcessFlag(int uploadingStatus, int? addProcessFlag, int? delProcessFlag, bool isUpdateLastUpload)
            {
                // When RegisterHardwareStatus is null the status is left alone, but both
                // registrations still run with that null status.
                if (this._upAgentCtrl.RegisterHardwareStatus != null)
                {
                    this._upAgentCtrl.RegisterHardwareStatus.UploadingStatus = uploadingStatus;
                }
                //ハードウェア情報、ステータス情報登録
                BESRemoteUpdateBase.RegistTarget.RegisterHardwareStatusAndProcessFlag(
                    MachineType.BWCFirm,
                    this._upAgentCtrl.RegisterHardwareInfo,
                    this._upAgentCtrl.RegisterHardwareStatus,
                    addProcessFlag, delProcessFlag, 0, isUpdateLastUpload, true);
                // The same information is registered twice, once as BWCFirm and once as
                // BWCSetting, with the same flag changes.
                BESRemoteUpdateBase.RegistTarget.RegisterHardwareStatusAndProcessFlag(
                    MachineType.BWCSetting,
                    this._upAgentCtrl.RegisterHardwareInfo,
                    this._upAgentCtrl.RegisterHardwareStatus,
                    addProcessFlag, delProcessFlag, 0, isUpdateLastUpload, true);
            }

            /// <summary>
            /// ハードウェア情報のハードフラグを変更する。
            /// </summary>
            /// <param name="statusFlag"></param>
            private void changeUploadingStatus(int uploadingStatus)
            {
                // Requires RegisterHardwareStatus to be non-null. It changes no process flags and
                // registers under both BWCFirm and BWCSetting.
                this._upAgentCtrl.RegisterHardwareStatus.UploadingStatus = uploadingStatus;
                //ハードウェア情報登録
                BESRemoteUpdateBase.RegistTarget.RegisterHardwareInfo(MachineType.BWCFirm,
                    this._upAgentCtrl.RegisterHardwareInfo, this._upAgentCtrl.RegisterHardwareStatus);
                BESRemoteUpdateBase.RegistTarget.RegisterHardwareInfo(MachineType.BWCSetting,
                    this._upAgentCtrl.RegisterHardwareInfo, this._upAgentCtrl.RegisterHardwareStatus);
            }
            #endregion
            #region public methods
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="ipaddress">Target IP address.</param>
            /// <param name="calltype"></param>
            /// <param name="execFuncInfo">exec function info</param>
            public BwcUploadUpdateProcess(string ipaddress, BESRemoteUpdateBase.RecorderCtrl.CallType calltype,
                ExecuteFunctionInfo execFuncInfo)
            {
                // Only stores the inputs. No thread or connection exists until Start.
                this._ipaddress = ipaddress;
                this._CallType = calltype;
                this._ExecFuncInfo = execFuncInfo;
            }

            /// <summary>
            /// Start the upload and update process.
            /// </summary>
            /// <returns>Process result.</returns>
            public BesErrorID Start()
            {
                try
                {
                    // A live thread makes the call return ErrorGenericBusy, so a worker runs at
                    // most one thread at a time.
                    if (this.IsActive) return BesErrorID.ErrorGenericBusy;

                    this._uploadThread = new Thread(new ParameterizedThreadStart(this.uploadUpdateThread));
                    this._uploadThread.Name = BESRemoteUpdateBwc.THREAD_NAME_UPLOAD_AGENT;
                    // A background thread does not keep the process running at shutdown.
                    this._uploadThread.IsBackground = true;
                    // uploadUpdateThread ignores this argument.
                    this._uploadThread.Start(null);

                    // Success means only that the thread started. Connection results are not
                    // reported back here.
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    // If a failure happens after the Thread object was created, Stop(false) clears
                    // it before ErrorGenericElse is returned.
                    string tmp = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.UploadProcessFail", this._ipaddress);

                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(tmp, ex.Message), false);

                    // Thread Stop.
                    if (this._uploadThread != null) this.Stop(false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Stop the upload and update process.
            /// </summary>
            /// <param name="externalStop">external stop.</param>
            /// <returns>Process result.</returns>
            public BesErrorID Stop(bool externalStop)
            {
                try
                {
                    // An inactive worker goes straight to the finally reset.
                    if (this.IsActive)
                    {
                        lock (this._lockObj)
                        {
                            // _isStop is set under the lock so the running thread sees it at its
                            // next check, and StopDownloadContents interrupts a transfer on the
                            // live controller.
                            this._isStop = true;
                            if (this._upAgentCtrl != null)
                            {
                                this._upAgentCtrl.StopDownloadContents();
                            }
                        }
                        // Waits up to THREAD_BLOCK_TIMEOUT, 60000 ms, for the thread to end by
                        // itself before aborting it.
                        if (!this._uploadThread.Join(THREAD_BLOCK_TIMEOUT))
                        {
                            this._uploadThread.Abort();
                        }
                    }
                }
                catch (Exception ex)
                {
                    string tmp = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.ThreadStopFail", this._ipaddress);

                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(tmp, ex.Message), false);
                }
                finally
                {
                    // Runs on every path. Afterward IsActive is false and Start can create a new
                    // thread.
                    _uploadThread = null;
                    System.GC.Collect();
                    // 一旦やめるのであれば～　下げ終わったので　DirectConnectProcess　側でフラグを見たときにすぐに上げたくないため。
                    this._isStop = false;
                }

                // Returns ErrorSuccess even when stopping threw, because the exception is only
                // logged.
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// Stop the upload and update process for streaming.
            /// Not supported.
            /// </summary>
            /// <returns>Process result.</returns>
            public BesErrorID StopForStreaming()
            {
                // Calling this throws NotSupportedException.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Resume the upload and update process.
            /// </summary>
            /// <returns>Process result.</returns>
            public BesErrorID Resume()
            {
                // Start guarded by the same busy check. A finished worker starts again with the
                // same address, call type and function info.
                if (this.IsActive)
                {
                    return BesErrorID.ErrorGenericBusy;
                }
                else
                {
                    return this.Start();
                }
            }
            #endregion
            #region public properties
            /// <summary>
            /// Upload handler.
            /// </summary>
            protected static FileUploadUpdateHandler _uploadhandler;

            /// <summary>
            /// Get log resource.
            /// </summary>
            public string DisconnectLogResource
            {
                get
                {
                    // Fixed log resource key for disconnections of this worker type.
                    return "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.DisconnectionCountForBWC";
                }
            }
            /// <summary>
            /// Upload handler.
            /// </summary>
            public static FileUploadUpdateHandler Uploadhandler
            {
                // Backed by a static field, so it is one value for all workers, set by the outer
                // Init.
                get { return _uploadhandler; }
                set { _uploadhandler = value; }
            }

            /// <summary>
            /// Get the macaddress of target machine.
            /// </summary>
            public string Macaddress
            {
                // Null until the thread has connected and read the registered hardware info.
                get { return this._macaddress; }
            }

            /// <summary>
            /// Get a state whether processing is active.
            /// </summary>
            public bool IsActive
            {
                // False both before Start and after the thread ends on its own, even though in the
                // second case _uploadThread stays set until Stop.
                get { return this._uploadThread != null && this._uploadThread.IsAlive; }
            }

            /// <summary>
            /// Get stste whether Uploading.
            /// </summary>
            public bool IsUploading
            {
                // Written only by uploadUpdateThreadMain: true during ExecuteUpload and false
                // afterward.
                get;
                private set;
            }
            /// <summary>
            /// コール元種別。
            /// </summary>
            public BESRemoteUpdateBase.RecorderCtrl.CallType _CallType
            {
                // Picks function execution or update/upload in uploadUpdateThread.
                get;
                set;
            }
            /// <summary>
            /// 機能実行情報。
            /// </summary>
            public ExecuteFunctionInfo _ExecFuncInfo
            {
                // Used only for ExecuteFunciton calls. It is the same object that receives Result
                // and ResultData and is posted back.
                get;
                set;
            }
            #endregion public properties
            #region variables
            /// <summary>
            /// The thread uploads files.
            /// </summary>
            private Thread _uploadThread;

            /// <summary>
            /// IP address of the VPU.
            /// </summary>
            private string _ipaddress;

            /// <summary>
            /// MAC address of the VPU.
            /// </summary>
            private string _macaddress;

            /// <summary>
            /// UploadAgent Controller
            /// </summary>
            private UploadAgentController _upAgentCtrl;

            /// <summary>
            /// 停止した
            /// </summary>
            private bool _isStop;

            /// <summary>
            /// Guards the creation and cleanup of _upAgentCtrl, Stop's use of it, and Stop's write
            /// to _isStop.
            /// </summary>
            private object _lockObj = new object();
            #endregion
        }
    }
}
