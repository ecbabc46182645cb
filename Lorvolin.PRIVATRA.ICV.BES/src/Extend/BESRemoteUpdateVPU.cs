/*
 * Runs remote upload and update sessions for VPU devices. A worker loop (UploadUpdateStartThread)
 * keeps fetching the VPU stream addresses from the hardware database and runs either the polling
 * or the non-polling procedure. It then re-registers the VPUStreaming flag for each listed address
 * that has no active session. VPUCtrl probes a device through CheckConnectToVPU, which learns the
 * device type from the scan reply. It then starts one VPUUploadUpdateProcess for that address and
 * stores it in recorderInfoTable under a lock. Each process owns a background thread and an
 * EventStatus that NotifyCallback updates as device notifications arrive; Init places the handlers
 * in static fields shared by every process.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    using Form = System.Windows.Forms.Form;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using Lorvolin.PRIVATRA.ICV.BES.Communication;
    using Lorvolin.PRIVATRA.ICV.BES.Base;
    using Lorvolin.PRIVATRA.ICV.BES.Utility;
    using Lorvolin.PRIVATRA.ICV.BES.Local;
    using PRIVATRA.ICV.NETWORK.ErrorID;
    using PRIVATRA.ICV.NETWORK;
    using EventPathLib;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using System.Security.Cryptography;
    using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
    using Lorvolin.PRIVATRA.ICV.Utility;
    using System.Security.Cryptography.X509Certificates;
    using Microsoft.Azure.Storage.Auth;
    using Microsoft.Azure.Storage.Blob;
    using System.Threading;
    using Microsoft.Azure.Storage;

    #region -RemoteUpdateVPU-
    /// <summary>
    /// for VPU
    /// </summary>
    internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
        public override BesErrorID Init(UploadUpdateInfoDirectRecorder info, BERemoteHandler remotehandler, FileUploadUpdateHandler uploadhandler)
        {
            // The base initialization runs first, but the handlers below are stored whatever
            // result it returns, and that result is passed back unchanged.
            var ret = base.Init(info, remotehandler, uploadhandler);

            VPUUploadUpdateProcess.remotehandler = remotehandler;
            VPUUploadUpdateProcess.uploadhandler = uploadhandler;
            return ret;
        }

        /// <summary>
        /// The base class calls this factory to get the controller for a port, so every VPUCtrl
        /// comes with its own CheckConnectToVPU prober.
        /// </summary>
        protected override RecorderCtrl getRecorderCtrl(int connectPort)
        {
            return new VPUCtrl(connectPort);
        }


        /// <summary>
        /// for VPU数据管理
        /// </summary>
        private class VPUCtrl : RecorderCtrl
        {
            /// <summary>
            /// Filled as an out value by checkConnectVPU and read by uploadUpdateExecute when it
            /// builds a process, so a new session uses the type from the latest probe by this
            /// controller.
            /// </summary>
            protected VpuType _vpuVersion;

            public VPUCtrl(int connectPort)
                : base(connectPort)
            {
                chkVPU = new CheckConnectToVPU();
            }

            /// <summary>
            /// Without a prober it reports no connection and does not probe. Otherwise the cast
            /// holds because the constructor assigns a CheckConnectToVPU, and the probe writes the
            /// detected type into _vpuVersion.
            /// </summary>
            protected override bool checkConnectVPU(string ipaddress, string systemname, int connectPort)
            {
                if (chkVPU == null)
                {
                    return false;
                }
                return ((CheckConnectToVPU)chkVPU).CheckConnect(ipaddress, systemname, out _vpuVersion, connectPort);
            }

            protected override void hardwareInfoUpdate(string ip)
            {
                // The same registration that the worker loop repeats for addresses without an
                // active session: a VPUStreaming hardware entry for this address, with the
                // auto-delete flag set to 1.
                HardwareInfo hardwareVPU = new HardwareInfo("VPUStreaming", null);
                hardwareVPU.ipaddress = ip;
                RegistTarget.UpdateProcessFlagAutoDelete(MachineType.VPUStream, hardwareVPU, null, 1);
            }

            protected override void uploadUpdateExecute(string ipaddress, CallType callFlg, ExecuteFunctionInfo execFuncInfo)
            {
                // Start blocks until the worker thread signals initialization or five minutes
                // pass. A failure code becomes an exception, while a timeout still returns success
                // and shows up only as an inactive process below.
                IUploadUpdateProcess uploadProc = new VPUUploadUpdateProcess(ipaddress, _vpuVersion);
                if (!BesErrorUtl.IsSuccess(uploadProc.Start()))
                {
                    throw new Exception("Cannot start upload and update process.");
                }
                if (uploadProc.IsActive)
                {
                    int VpuConnCount;
                    // The insert and the count happen under the same lock, so the logged count
                    // includes the new entry and cannot interleave with another thread's insert.
                    lock (recorderInfoTable)
                    {
                        recorderInfoTable.Add(ipaddress, uploadProc);
                        VpuConnCount = countVpuProcess();
                    }
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.ConnectionCountForVPU", VpuConnCount, uploadProc.Macaddress)), true);
                }
                else
                {
                    // A process that did not become active is torn down and never added to the
                    // table.
                    uploadProc.Stop(/*externalStop =*/true);
                }
            }

            private int countVpuProcess()
            {
                // Counts only entries whose value is a VPU process; for example, a table holding
                // two VPU processes and one other recorder gives 2. Callers hold the lock on
                // recorderInfoTable.
                return recorderInfoTable.Count(item => item.Value is VPUUploadUpdateProcess);
            }

            //更新中断時の制御メソッド
            private void _CommunicationError_stop(object sender, ref StopEventArgs e)
            {
                // e.result is set to true only when Stop reports ErrorSuccessNoNeed; any other
                // result leaves e.result as the caller set it.
                BesErrorID retcode = Stop();
                if (retcode == BesErrorID.ErrorSuccessNoNeed)
                {
                    e.result = true;
                }
            }
        }

        /// <summary>
        /// Probes a device with the base checkConnect logic, using a port, check interval, send
        /// count and send wait taken from configuration, and turns the reply parameter into a
        /// VpuType.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        private class CheckConnectToVPU : CheckConnectToRecorder
        {
            // VPUがソースポートとして使用するポート番号
            // 危険防止のため，低容量無線側で利用しているポート番号を避ける
            private const int VPU_CONNECT_SOURCE_PORT = 43211;

            public CheckConnectToVPU()
            {
                // The constant is only a default: the config lookup below uses it as its fallback,
                // so a missing key keeps it.
                port = VPU_CONNECT_SOURCE_PORT;

                //ポート番号の取得
                port = ConfigUtil.GetConfigData("ChkConnectVPUcheckPortNo", port);

                //トリガーチェック間隔
                int temp = ConfigUtil.GetConfigData("ChkConnectVPUcheckNetworkInfomationInterval", 0);
                // Zero is accepted and gives a zero interval (the default when the key is absent);
                // for example, 500 gives 500 ms, while a negative value keeps the inherited
                // interval.
                if (0 <= temp)
                    interval = new TimeSpan(0, 0, 0, 0, temp);

                // The inherited values are the fallbacks, so missing keys keep the base defaults.
                sendNum = ConfigUtil.GetConfigData("ChkConnectVPUSendNum", sendNum);
                sendWait = ConfigUtil.GetConfigData("ChkConnectVPUSendWait", sendWait);

                //check
                initialize();

            }

            /// <summary>
            /// Returns FEObject.evversionVer20, not the FEObject.evversion field that InitDetail
            /// may overwrite from configuration.
            /// </summary>
            protected override string getVersionString()
            {
                return BESRemoteUpdateVPU.FEObject.evversionVer20;
            }

            /// <summary>
            /// Uses exact string equality: "300" gives Vpu and "401" gives FEVpu, and both set ret
            /// to true. Any other value, including null, is logged, sets Unknown and leaves ret as
            /// the caller passed it in.
            /// </summary>
            protected override void checkRcvData(string param, string ipaddress, ref bool ret, ref VpuType vpuVersion)
            {
                if ("300" == param)
                {
                    ret = true;
                    vpuVersion = VpuType.Vpu;
                }
                else if ("401" == param)
                {
                    ret = true;
                    vpuVersion = VpuType.FEVpu;
                }
                else
                {
                    LogForUpdateRecorder.OutputEventLog(0, "Error reply of PIScan. / " + ipaddress + " / " + param, true);
                    vpuVersion = VpuType.Unknown;
                }
            }

            /// <summary>
            /// Public wrapper so VPUCtrl can reach the protected base checkConnect.
            /// </summary>
            public bool CheckConnect(string ipaddress, string systemname, out VpuType vpuVersion, int connectport)
            {
                return checkConnect(ipaddress, systemname, out vpuVersion, connectport);
            }
        }

        protected override void InitDetail()
        {
            // The scan receive supporter is recreated as the VPU variant on each InitDetail call.
            _recvSupporter = new BEScanRecvInfoSupporter(BEScanType.VPU);

            string evversion = ConfigUtil.GetConfigData("updateVPUEvVersion", "");

            // An empty or missing configured value keeps whatever FEObject.evversion already held.
            if (!string.IsNullOrEmpty(evversion))
            {
                FEObject.evversion = evversion;
            }

            //更新接続関連
            if (string.Compare("FE", BesUtil.GetUpdateTerminal(), true) == 0)
            {
                // The comparison ignores case, so "FE" or "fe" disables update connections in the
                // shared EventStatus flag; any other value, including an empty one, enables them.
                // The upload flag below follows the same rule.
                EventStatus.canUpdateConnection = false;
            }
            else
            {
                EventStatus.canUpdateConnection = true;
            }

            //アップロード接続関連
            if (string.Compare("FE", BesUtil.GetUploadTerminal(), true) == 0)
            {
                EventStatus.canUploadConnection = false;
            }
            else
            {
                EventStatus.canUploadConnection = true;
            }
        }

        /// <summary>
        /// A positive port overwrites the static FEObject.connectport, while zero or a negative
        /// port keeps the previous static value. The instance field always copies the static value:
        /// with 5000 stored, port 0 gives 5000, and port 6000 makes both 6000.
        /// </summary>
        protected override void setConnectPort(int port)
        {
            if (0 < port)
            {
                FEObject.connectport = port;
            }

            this.connectPort = FEObject.connectport;
        }

        protected override string getThreadName()
        {
            return "Upload/Update Thread (RemoteUpdateVPU)";
        }

        /// <summary>
        /// Returns at once when ipList is null. Otherwise each pass fetches the addresses, runs one
        /// detection procedure, re-flags idle addresses and waits, until IsActive turns false. Any
        /// exception from a pass ends the loop after it is logged, and the finally block logs the
        /// end of the thread on every exit.
        /// </summary>
        protected override void UploadUpdateStartThread()
        {
            try
            {
                if (ipList == null)
                {
                    return;
                }

                while (IsActive)
                {
                    // Fetched before the procedures run; pollingProc gets it by reference and may
                    // change it, while the non-polling path leaves the database list as it is.
                    List<string> removeList = null;
                    //dataAccessのIF変更
                    removeList = DBHardwareManager.GetIPList(MachineType.VPUStream);

                    //ポーリング設定を取得
                    bool pollingFlg = BesUtil.IsPollingEnable();
                    // Exactly one of the two procedures runs on each pass.
                    if (pollingFlg == false)
                    {
                        //非ポーリングモード処理※端末検知をして接続
                        notPollingProc();
                    }
                    else if (pollingFlg == true)
                    {
                        //ポーリングモード処理
                        pollingProc(ref removeList);
                    }

                    //フラグを消去した端末に対して録画開始通知
                    if (removeList != null && IsActive)
                    {
                        // The empty catch abandons only the rest of this pass's list; the loop
                        // still reaches resumeWait and the next pass.
                        try
                        {
                            for (int i = 0; i < removeList.Count; i++)
                            {
                                // Addresses whose session the controller reports as active are
                                // skipped, so the flag is registered again only where no process
                                // is running.
                                if (!ctrl.IsActive(removeList[i]))
                                {
                                    LogForUpdateRecorder.OutputEventLog(0, "Support streaming flag. / " + removeList[i], true);
                                    HardwareInfo hardwareVPU = new HardwareInfo("VPUStreaming", null);
                                    hardwareVPU.ipaddress = removeList[i];
                                    RegistTarget.UpdateProcessFlagAutoDelete(MachineType.VPUStream, hardwareVPU, null, 1);
                                }
                            }
                        }
                        catch { }
                    }

                    // Pauses according to the polling mode; IsActive is checked again before the
                    // next pass.
                    resumeWait(pollingFlg);
                }
            }
            catch (System.Exception ex)
            {
                //想定外の例外発生時
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", ex.Message), false);
            }
            finally
            {
                LogForUpdateRecorder.OutputEventLog(1, "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FinishUpdateUploadThread", true);
            }
        }

        /// <summary>
        /// 無線/ダイレクト共通処理Process管理機能
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        private partial class VPUUploadUpdateProcess : IUploadUpdateProcess
        {

            /// <summary>
            /// Created unsignaled. The worker signals it, and Start waits on it before closing it
            /// and setting it to null, which is why UploadRun checks for null before calling Set.
            /// </summary>
            public ManualResetEvent initEvent = new ManualResetEvent(false);

            /// <summary>
            /// Per-process status that NotifyCallback, Stop and upAgent_CommunicationError update
            /// and that StopForStreaming checks.
            /// </summary>
            public EventStatus evstat = new EventStatus();

            public string ipaddress;

            private string macaddress;

            private VpuType vpuVersion;

            /// <summary>
            /// The worker thread created by Start; Stop clears it in its finally block.
            /// </summary>
            public Thread th;

            /// <summary>
            /// Read through IsActive. While it is true, Start refuses with ErrorGenericBusy, and
            /// Stop sets it back to false.
            /// </summary>
            public bool active = false;
            /// <summary>
            /// NotifyCallback records results here and signals its eventFinish.
            /// </summary>
            private UploadDataInfo uploadInfo;

            #region -設備品番用の文字列-
            private string vpuFirmUpdate;
            private string vpuUsrList;
            private string vpuFieldName;
            private string vpuUsrPermissionList;
            #endregion

            /// <summary>
            /// True only during the Stop call inside StopForStreaming; that method's finally block
            /// resets it.
            /// </summary>
            private bool stopForStrm;
            /// <summary>
            /// Holds the argument of the most recent Stop call.
            /// </summary>
            private bool stopExternal;
            public string DisconnectLogResource
            {
                get { return "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.DisconnectionCountForVPU"; }
            }
            public bool IsUploading { get; private set; }
            public string Macaddress { get { return macaddress; } }
            public bool IsActive { get { return active; } }

            public VPUUploadUpdateProcess(string ipaddress, VpuType vpuVersion)
            {
                this.ipaddress = ipaddress;
                this.vpuVersion = vpuVersion;
            }

            /// <summary>
            /// Only one worker per instance: while active, the call returns Busy. Any exception is
            /// logged and reported as ErrorGenericElse.
            /// </summary>
            public BesErrorID Start()
            {
                try
                {
                    if (IsActive)
                    {
                        return BesErrorID.ErrorGenericBusy;
                    }

                    th = new Thread(new ParameterizedThreadStart(UploadRun));
                    th.Name = "Upload/Update Thread (UploadUpdateProcess)";
                    th.IsBackground = true;
                    th.Start(vpuVersion);
                    // 300000 ms is five minutes; the second argument false is the exitContext flag
                    // of WaitOne.
                    bool initSignaled = initEvent.WaitOne(300000, false);
                    if (!initSignaled)
                    {
                        //生成に5分以上かかったら異常接続と見なして終了する
                        LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", "Time out connect process."), false);
                    }
                    // The event is closed after the first wait whatever the outcome, so the
                    // instance waits on initialization only once.
                    initEvent.Close();
                    initEvent = null;
                    // The join happens only when the worker signaled but did not become active, so
                    // its thread ends before Start returns. A timed-out worker is not joined, and
                    // an active one keeps running.
                    if (initSignaled && (!IsActive) && th.IsAlive)
                    {
                        th.Join();
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            private void upAgent_CommunicationError(object sender, EventArgs e)
            {
                // The order is: cancel the upload in the status, stop the contents list, then mark
                // the status as Finishing.
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("UpAgent Communication Error"), false);
                evstat.CancelUpload();
                StopContentsList();
                evstat.SetStatus(EventStatus.UpStatus.Finishing);
            }

            /// <summary>
            /// FEVpu runs the upload loop directly on this thread. Every other type, Unknown
            /// included, runs a message loop for BESUploadUpdateForm on this thread until the form
            /// closes, and the using block then disposes the form.
            /// </summary>
            private void UploadRun(Object vpuVersion)
            {
                if (((VpuType)vpuVersion) == VpuType.FEVpu)
                {
                    try
                    {
                        UploadUpdateThread(vpuVersion);
                    }
                    catch (Exception)
                    {
                        // An exception still sets the event, so Start stops waiting at once
                        // instead of at the five-minute timeout. The null check covers the case
                        // where Start has already closed the event.
                        if (initEvent != null)
                            initEvent.Set();
                    }
                    System.GC.Collect();
                }
                else
                {
                    using (BESUploadUpdateForm form = new BESUploadUpdateForm(this, (VpuType)vpuVersion))
                    {
                        System.Windows.Forms.Application.Run(form);
                    }
                }
            }

            /// <summary>
            /// Sets the status to Finishing first so the worker can end, then waits up to (1000 *
            /// 60) * 5 = 300000 ms. Exceptions are only logged, the thread reference and active
            /// flag are always cleared, and ErrorSuccess is returned even after an error or when no
            /// thread existed.
            /// </summary>
            public BesErrorID Stop(bool externalStop)
            {
                try
                {
                    //データ取得設定終了>データ受信終了>データ登録終了
                    stopExternal = externalStop;
                    evstat.SetStatus(EventStatus.UpStatus.Finishing);

                    if (th != null && th.IsAlive)
                    {
                        if (!th.Join((1000 * 60) * 5))
                        {
                            //処理が5分以上終了しなかった場合スレッドを削除する
                            th.Abort();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", e.Message), false);
                }
                finally
                {
                    th = null;
                }
                active = false;

                return BesErrorID.ErrorSuccess;
            }

            public BesErrorID StopForStreaming()
            {
                try
                {
                    // The first matching check decides the result: VPU config, then FE admin mode,
                    // then ACC off, then lid open. For example, a device with ACC off and the lid
                    // open gets ErrorStreamingACCOff.
                    if (evstat.IsVPUConfig())
                    {
                        return BesErrorID.ErrorStreamingVPUSetting;
                    }
                    else if (evstat.IsFEConfig())
                    {
                        return BesErrorID.ErrorStreamingAdminMode;
                    }
                    else if (evstat.IsACCOff())
                    {
                        return BesErrorID.ErrorStreamingACCOff;
                    }
                    else if (evstat.IsLidOpen())
                    {
                        return BesErrorID.ErrorStreamingLidOpen;
                    }
                    //メディア切り替え可能にするためVPUStreamingフラグを削除
                    stopForStrm = true;
                    return Stop(/*externalStop=*/true);
                }
                catch (System.Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    stopForStrm = false;
                }
            }

            /// <summary>
            /// Every path returns null, because ret is never set to anything else. Exceptions from
            /// any branch are logged with the address, MAC and status, and null is returned.
            /// </summary>
            public object NotifyCallback(NotifyCode code, params object[] param)
            {
                object ret = null;
                try
                {
                    if (code == NotifyCode.ReceiveRequestAccept)
                    {
                        try
                        {
                            // UnderUploadContents skips all the handling below, but the finally
                            // block still runs for it.
                            if (ResultCode.UnderUploadContents != (ResultCode)param[0])
                            {
                                if (ResultCode.WaitStartupSync == (ResultCode)param[0])
                                {
                                    ULErrorID retcode = RequestContentsFile();
                                    if (!ULErrorUtl.IsSuccess(retcode))
                                    {
                                        //請求失敗ならUpが中断されてないことがあるので明示的に中断する
                                        uploadInfo.SetResult(retcode);
                                    }
                                }
                                else if (ResultCode.UploadFileRequest == (ResultCode)param[0])
                                {
                                    ULErrorID retcode = RegisterContentsFile();
                                    // The contents index advances only after a successful
                                    // registration; a failed one is recorded as the result
                                    // instead.
                                    if (ULErrorUtl.IsSuccess(retcode))
                                    {
                                        uploadInfo.dataInfo.IndexInc();
                                    }
                                    else
                                    {
                                        uploadInfo.SetResult(retcode);
                                    }
                                }
                                else if (ResultCode.EndOfFile == (ResultCode)param[0])
                                {
                                    uploadInfo.SetResult(CompleteContentsList());
                                }
                                else if (ResultCode.CompleteUpload == (ResultCode)param[0])
                                {//最後のファイル以降も登録を中継し続ける
                                    uploadInfo.SetResult(RegisterContentsFile());
                                }
                                else if (ResultCode.FinishUpload == (ResultCode)param[0])
                                {
                                    // WaitOne(0) tests the event without blocking, so Set is
                                    // called only if the event is not yet signaled.
                                    if (!uploadInfo.eventFinish.WaitOne(0))
                                    {
                                        uploadInfo.eventFinish.Set();
                                    }
                                }
                                else
                                {
                                    // For any other result code, the device's code is recorded
                                    // first and then the result of another registration attempt.
                                    uploadInfo.SetResult((ResultCode)param[0]);
                                    uploadInfo.SetResult(RegisterContentsFile());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            //この例外は、想定外の例外なので、エラーログを出す
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, Macaddress, evstat.GetStatus()), ex.Message), false);
                            // Even after an unexpected exception, a registration is attempted and
                            // its result is recorded.
                            uploadInfo.SetResult(RegisterContentsFile());
                        }
                        finally
                        {
                            // Runs on every ReceiveRequestAccept, so eventFinish is signaled as
                            // soon as uploadInfo reports the upload finished, whichever branch got
                            // it there.
                            if (uploadInfo.IsFinishUpload())
                            {
                                if (!uploadInfo.eventFinish.WaitOne(0))
                                {
                                    uploadInfo.eventFinish.Set();
                                }
                            }
                            else
                            {
                                BesOutputLog.OutputUploadEventLog(string.Format("************ FinishUpload : false : {0}", (ResultCode)param[0]), true);
                            }
                        }
                        return ret;
                    }

                    if (code == NotifyCode.ChangeInternalMode)
                    {
                        // A missing mode or flag throws, which the outer catch logs before
                        // returning null.
                        if (param.Length < 2 || param[1] == null)
                        {
                            throw new Exception("Parameter err : NotifyCode.ChangeInternalMode");
                        }
                        // The three checks are independent. For example, (ADMIN_MODE, true) clears
                        // FE uploading, sets FE config and cancels the upload, while (UPLOAD_MODE,
                        // false) clears both flags. IDLE mode is only ever set here, never
                        // cleared.
                        if ((InternalMode.UPLOAD_MODE == (InternalMode)param[0]) && (Boolean)param[1])
                        {
                            //あえて使用している。VPU側の停止待ちを要求するよりもUp同士の接続は優先する。
                            evstat.SetFEUploading(true);
                        }
                        else
                        {
                            evstat.SetFEUploading(false);
                        }

                        if ((InternalMode.ADMIN_MODE == (InternalMode)param[0]) && (Boolean)param[1])
                        {
                            evstat.SetFEConfig(true);
                            evstat.CancelUpload();
                        }
                        else
                        {
                            evstat.SetFEConfig(false);
                        }

                        if ((InternalMode.IDLE_MODE == (InternalMode)param[0]) && (Boolean)param[1])
                        {
                            evstat.SetIDLEMode();
                        }

                        return ret;
                    }

                    if ((NotifyCode.Disconnect == code) || (NotifyCode.Disconnect == code))
                    {
                        // A disconnect notification only changes the status; nothing is torn down
                        // here.
                        evstat.ChangeDisconnect();
                        return ret;
                    }

                    if (code == NotifyCode.UpdateFrontLidState)
                    {
                        // A missing lid state is ignored; Open sets the flag and every other state
                        // clears it.
                        if (param.Length < 1 || param[0] == null)
                        {
                            return ret;
                        }

                        if ((FrontLidState)param[0] == FrontLidState.Open)
                        {
                            evstat.SetLidOpen(true);
                        }
                        else
                        {
                            evstat.SetLidOpen(false);
                        }

                        return ret;
                    }
                    // ACC off and on toggle one flag. The upload requests below are forwarded to
                    // the status object, and each of these branches returns at once.
                    if (code == NotifyCode.AccOff)
                    {
                        evstat.SetAccOff(true);
                        return ret;
                    }
                    if (code == NotifyCode.AccOn)
                    {
                        evstat.SetAccOff(false);
                        return ret;
                    }
                    if (code == NotifyCode.RequestUploadByAccOff)
                    {
                        evstat.RequestUploadByAccOff();
                        return ret;
                    }
                    if (code == NotifyCode.CPRequestManualUpload)
                    {
                        evstat.RequestUploadByCP();
                        return ret;
                    }
                    if (code == NotifyCode.NetTimeout)
                    {
                        evstat.SetVPUNetTimeOut();
                        return ret;
                    }


                    // From here on no branch returns early, so control falls through the remaining
                    // checks to the final return; each code still matches at most one branch.
                    if (code == NotifyCode.UpdateCardInfo)
                    {
                        CardInfo info = (CardInfo)param[0];
                        evstat.UpdateCardInfo(info.EntryNumber);
                    }

                    if (code == NotifyCode.UpdateWirelessInfo)
                    {
                        ConnectionValue cnct = (ConnectionValue)param[0];
                        // Only Connect and DisConnect are accepted; any other value throws and is
                        // logged by the outer catch.
                        if (cnct == ConnectionValue.DisConnect)
                        {
                            evstat.ConnectWirelessLAN = false;
                        }
                        else if (ConnectionValue.Connect == cnct)
                        {
                            evstat.ConnectWirelessLAN = true;
                        }
                        else
                        {
                            throw new Exception("Unsupport connection value.");
                        }
                    }

                    if (code == NotifyCode.UpdatedOfficerList)
                    {
                        evstat.IsUpdateOfficerInfo = true;
                    }
                    if (code == NotifyCode.UpdateLEDSimple)
                    {
                        LEDType type = (LEDType)param[0];
                        // Only the streaming LED matters: Flush sets FEStreaming, Off clears it,
                        // and any other pattern leaves it unchanged.
                        if (type == LEDType.StreamingLED)
                        {
                            LEDPatern LeDPatern = (LEDPatern)param[1];
                            if (LEDPatern.Flush == LeDPatern)
                            {
                                evstat.FEStreaming = true;
                            }
                            else if (LEDPatern.Off == LeDPatern)
                            {
                                evstat.FEStreaming = false;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", ipaddress, Macaddress, evstat.GetStatus()), e.Message), false);
                    ret = null;
                }
                return ret;
            }

            public BesErrorID Resume()
            {
                try
                {
                    // Forwards the request to the status object. Any exception is logged and
                    // turned into ErrorGenericElse; otherwise the method returns ErrorSuccess.
                    evstat.RequestUpdateUpload();
                }
                catch (Exception e)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception2", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
                return BesErrorID.ErrorSuccess;
            }

        }

    }
    #endregion
}
