/*
 * Finds FE units on the network over UDP and serves update modules to them. Init creates the file
 * download/update server, and Start needs it: Start opens a UDP receiver whose callback matches
 * answering FEs to database machine records by MAC address, creates the UDP sender, starts a
 * background broadcast thread and then starts the server. Each cycle of the thread sends search
 * packets to FE addresses drained from BEScanRecvInfo. When polling is enabled it also walks each
 * configured IP range one address at a time. The caller and the thread share the active flag: Stop
 * clears it, joins the thread, then closes the sockets and disposes the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using System.Net;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// Functions to search FE and to provide the update module to FE.
    /// </summary>
    class BERemoteFE : BesDisposable
    {
        #region StreamingTar
        /// <summary>
        /// Pairs an IP address with the time it was last updated; the constructor stamps the
        /// current local time.
        /// </summary>
        protected class StreamingTarget
        {
            protected DateTime lastUpdate;
            protected string ipAddress;
            public DateTime LastUpdate { get { return lastUpdate; } set { lastUpdate = value; } }
            public string IPAddress { get { return ipAddress; } set { ipAddress = value; } }
            public StreamingTarget(string ipAddress)
            {
                this.ipAddress = ipAddress;
                this.lastUpdate = DateTime.Now;
            }
        }
        #endregion

        #region Private or Protected

        /// <summary>
        /// Flag which means the operation has started.
        /// </summary>
        protected bool active = false;

        /// <summary>
        /// The UDP communication object for the broadcast data.
        /// </summary>
        protected IUdpCom bcCom;

        /// <summary>
        /// The thread for the broadcast.
        /// </summary>
        protected Thread bcThread = null;

        /// <summary>
        /// The IFileDownloadUpdate object to handle the update module list.
        /// </summary>
        protected IFileDownloadUpdate downUp = null;

        /// <summary>
        /// The host name.
        /// </summary>
        protected string hostname;

        /// <summary>
        /// The port number to send the search request to FE.
        /// </summary>
        protected int feSearchPort;

        /// <summary>
        /// The port number to provide the update module to FE.
        /// </summary>
        protected int feUpdatePort;

        /// <summary>
        /// The FileUploadUpdateHandler object.
        /// </summary>
        protected FileUploadUpdateHandler uploadhandler = null;

        /// <summary>
        /// The IP range list to send for FE search.
        /// </summary>
        protected List<IPAddressRange> ipList;

        /// <summary>
        /// The UDP wrapper object to receive the response from FE.
        /// </summary>
        protected IUdpCom recFECom = null;

        /// <summary>
        /// Milliseconds to pause after each search packet sent; stays 16 until Init overwrites it.
        /// </summary>
        protected int feSearchWait = 16;

        /// <summary>
        /// The idle period between each search transaction.
        /// </summary>
        protected int feSearchIdlePeriod;
        #endregion

        #region Public

        /// <summary>
        /// Get the host name.
        /// </summary>
        public string HostName { get { return hostname; } }

        /// <summary>
        /// Get whether this object is active or not.
        /// </summary>
        public bool IsActive { get { return active; } }

        /// <summary>
        /// Release all resources.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            Stop();
            return true;
        }

        /// <summary>
        /// Initialize this object.
        /// </summary>
        /// <param name="feSearchPort">The port number to send the search request to FE.</param>
        /// <param name="feUpdatePort">The port number to provide the update module to FE.</param>
        /// <param name="bufferSize">The internal buffer size.</param>
        /// <param name="unitSize">The file chunk size for the update module file transfer.</param>
        /// <param name="uploadhandler">The handler for the update module upload.</param>
        /// <returns>The error factor of the operation.</returns>
        public BesErrorID Init(int feSearchPort, int feSearchWait, int feSearchIdle, int feUpdatePort, int bufferSize, int unitSize, FileUploadUpdateHandler uploadhandler)
        {
            // A non-null downUp means a previous Init succeeded and Stop has not run since, so a
            // second Init is refused rather than replacing the live server.
            if (downUp != null)
            {
                return BesErrorID.ErrorGenericBusy;
            }
            try
            {
                UploadUpdateInfo uploadInfo = new UploadUpdateInfo(false);

                //Use the actual IPAddress.
                hostname = string.Empty;

                // Settings are stored before the server is created, because the broadcast thread
                // and Start read these fields later.
                this.feSearchPort = feSearchPort;
                this.feSearchWait = feSearchWait;
                this.feSearchIdlePeriod = feSearchIdle;
                this.feUpdatePort = feUpdatePort;
                this.uploadhandler = uploadhandler;

                downUp = CreateServerInstance.CreateFileDownloadUpdate();

                // A failed server Init is turned into an exception so the catch below runs Stop,
                // which disposes the half-created downUp and resets it to null, leaving Init
                // callable again.
                if (!(downUp.Init(hostname, feUpdatePort, bufferSize, unitSize, uploadInfo)).IsSuccess())
                {
                    throw new Exception("");
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                // Stop also clears active and releases any other resources, so a failed Init
                // leaves the object as if new.
                Stop();
                return BesErrorID.ErrorGenericCreate;
            }
        }

        /// <summary>
        /// Start the operation.
        /// </summary>
        /// <param name="ipList">The IP address range list to resolve.</param>
        /// <returns>The error factor of this operation.</returns>
        public BesErrorID Start(List<IPAddressRange> ipList)
        {
            try
            {
                // Stored before active is set and the thread is started, because the broadcast
                // thread reads ipList on every cycle.
                this.ipList = ipList;
                active = true;
                // The receive port defaults to 43210 when the ServerReceiveFEPort setting is
                // missing or not an integer; a failed TryParse sets recvPort to 0, so the default
                // is assigned again.
                int recvPort = 43210;
                string tmp = BesUtil.ReadConfig("ServerReceiveFEPort");
                if (string.IsNullOrEmpty(tmp) || !int.TryParse(tmp, out recvPort))
                {
                    recvPort = 43210;
                }
                recFECom = CreateNetworkInstance.CreateUdpCom();
                // Every datagram received on recvPort is handed to ReceiveFEResponse on the
                // receiver's side, not on the broadcast thread.
                if (recFECom.StartReceive(recvPort, new ReceiveDataHandler(ReceiveFEResponse))
                            != NTErrorID.Success)
                {
                    throw new Exception("Cannot create the UDP com to receive the response from FE.");
                }
                // The sender must exist before the thread starts, since the thread sends with
                // bcCom straight away and only logs if it is null.
                bcCom = CreateNetworkInstance.CreateUdpCom();

                // After Stop, bcThread is null, so a fresh Thread is created here for each Start.
                if (bcThread == null)
                {
                    bcThread = new Thread(BroardCastThread);
                    bcThread.Name = "Broadcast Thread (BERemoteFE)";
                }
                if (!bcThread.IsAlive)
                {
                    // A background thread does not keep the process alive at exit.
                    bcThread.IsBackground = true;
                    bcThread.Start();
                }
                // The server is started last; if Init never succeeded, downUp is null, the call
                // throws and the catch rolls everything back.
                if (!(downUp.Start(uploadhandler)).IsSuccess())
                {
                    throw new Exception("Error download module");
                }
            }
            catch (Exception e)
            {
                // Any failure stops the thread, closes both UDP objects and disposes the server
                // before the error is returned.
                Stop();
                BesOutputLog.OutputError(e.Message);
                return BesErrorID.ErrorGenericCreate;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Stop the operation.
        /// You may call this after calling Start().
        /// </summary>
        public void Stop()
        {
            // Clearing active first makes every loop on the broadcast thread exit, since the sleep
            // helpers check it at least every 100 ms.
            active = false;

            if (bcThread != null)
            {
                if (bcThread.IsAlive)
                {
                    // Waits up to 10 seconds for the thread to finish its current step before
                    // forcing it down.
                    if (!bcThread.Join(10 * 1000))
                    {
                        bcThread.Abort();
                    }
                }
                bcThread = null;
            }

            if (recFECom != null)
            {
                recFECom.Close();
                recFECom.Dispose();
                recFECom = null;
            }

            if (bcCom != null)
            {
                // Waits for pending asynchronous sends to drain, for at most 150000 ms by the tick
                // count, before closing the sender; int subtraction keeps the elapsed time right
                // across a tick count wrap.
                int cur = Environment.TickCount;
                while ((int)bcCom.AsyncDoingCount != 0)
                {
                    if (Environment.TickCount - cur > 150000)
                    {
                        break;
                    }
                }
                try
                {
                    bcCom.Close();
                    bcCom.Dispose();
                    bcCom = null;
                }
                catch { }
            }

            // The server is stopped and disposed last, and nulling it lets Init run again.
            if (downUp != null)
            {
                downUp.Stop();
                CreateServerInstance.Dispose(downUp);
                downUp = null;
            }

        }

        /// <summary>
        /// Stop the broadcast operation and Restart the broadcast thread.
        /// You may call this after calling Start().
        /// </summary>
        public BesErrorID ReStartBroadCast(List<IPAddressRange> ipList)
        {
            try
            {
                // Restarts only the broadcast thread; the FE receiver and the download server keep
                // running. The thread is stopped the same way as in Stop.
                active = false;
                if (bcThread != null)
                {
                    if (bcThread.IsAlive)
                    {
                        if (!bcThread.Join(10 * 1000))
                        {
                            bcThread.Abort();
                        }
                    }
                    bcThread = null;
                }
                // The new range list is in place before active is set again, so the new thread
                // walks it from its first cycle.
                this.ipList = ipList;
                active = true;
                if (bcThread == null)
                {
                    bcThread = new Thread(BroardCastThread);
                    bcThread.Name = "Broadcast Thread (BERemoteFE)";
                }
                if (!bcThread.IsAlive)
                {
                    bcThread.IsBackground = true;
                    bcThread.Start();
                }
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                return BesErrorID.ErrorGenericCreate;
            }
            return BesErrorID.ErrorSuccess;
        }

        #endregion

        /// <summary>
        /// Callback method called when receiving the response from FE.
        /// </summary>
        /// <param name="sender">The IUdpCom object.</param>
        /// <param name="e">The ReceiveNetEventArgs object.</param>
        protected void ReceiveFEResponse(object sender, ReceiveNetEventArgs e)
        {

            // Failed or empty receptions are logged and ignored.
            if ((sender == null) || (e == null) || (e.DataPack == null) || (e.DataPack == null) || (e.Success == false))
            {
                BesOutputLog.OutputAddToLibEventLog("<RES>BERemoteClass.BERemoteFE.ErrorResponseFromFE", false);
                return;
            }
            // The payload of an FE answer is read as an UpdateSearchInfo carrying the FE's
            // hardware info.
            UpdateSearchInfo info = (UpdateSearchInfo)e.DataPack.DataObject;

            // MacAddressを使用して、FEのIP情報を一致させる。
            IMachineManager mcMgr = CreateBaseInstance.CreateMachineSetting(true);
            // The machine name prefix defaults to "Recorder" when the setting is absent.
            string prefix = ConfigUtil.GetConfigData("RecorderPrefixForDB", "Recorder");
            MachineSearchParam param = new MachineSearchParam();
            MachineSearchResult ret = null;
            DBErrorInfo error = null;
            MachineChangeInfo changeInfo = new MachineChangeInfo();

            // Bit masks on a machine's processFlag: 32 is tested, 16 is added or removed.
            const int PROCESS_FLAG_V_SKIP = 32;
            const int PROCESS_FLAG_VIA_FE = 16;

            try
            {
                // Without a MAC address there is nothing to match, and the finally block still
                // disposes mcMgr.
                if (!info.hdInfo.HasValue || !info.hdInfo.HasValue || string.IsNullOrEmpty(info.hdInfo.Value.macaddress))
                {
                    return;
                }
                // Both separators are removed: with prefix "Recorder", MAC "00-1A-2B-3C-4D-5E"
                // gives the name "Recorder:001A2B3C4D5E".
                param.name = prefix + ":" + info.hdInfo.Value.macaddress.Replace("-", ":").Replace(":", "");

                mcMgr.SearchMachine(param, out ret, out error);
                if (ret == null || ret.info == null)
                {
                    return;
                }

                // Only VPUFirm and VPUSetting records are changed. The same changeInfo object is
                // reused for each record, so fields set for one record stay set for the next.
                foreach (MachineDetailInfo m in ret.info)
                {
                    if (m.type == MachineType.VPUFirm ||
                        m.type == MachineType.VPUSetting)
                    {
                        changeInfo.reqInfo.machineID = m.machineID;

                        // With bit 32 set, bit 16 is removed and the IP is cleared. Otherwise bit
                        // 16 is added with a time value of 3 and the FE's reported IP is stored.
                        if (((m.processFlag & PROCESS_FLAG_V_SKIP) == PROCESS_FLAG_V_SKIP))
                        {
                            //delete bit16
                            changeInfo.optInfo.processFlagVTime = 0;
                            changeInfo.optInfo.delProcessFlag = PROCESS_FLAG_VIA_FE;
                            //set null because of WebUI
                            changeInfo.optInfo.ipAddress = null;
                        }
                        else
                        {
                            //add bit16
                            changeInfo.optInfo.processFlagVTime = 2 + 1; //2[sec] + 1[sec]
                            changeInfo.optInfo.addProcessFlag = PROCESS_FLAG_VIA_FE;
                            changeInfo.optInfo.ipAddress = info.hdInfo.Value.ipaddress;
                        }

                        // A failed update is logged with its error ID and text, and the loop moves
                        // on to the next record.
                        if (!mcMgr.ChangeMachineInfo(changeInfo, out error).IsSuccess())
                        {
                            BesOutputLog.OutputAddToLibEventLog
                                (BesOutputLog.StringList("<RES>BERemoteClass.BERemoteFE.ErrorChangeFEResponse", error.errID.ToString(), string.IsNullOrEmpty(error.err) ? string.Empty : error.err), false);
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputAddToLibEventLog
                    (BesOutputLog.StringList("<RES>BERemoteClass.BERemoteFE.ErrorChangeFEResponse", ex.Message), false);
            }
            finally
            {
                // Runs on every exit path, including the early returns above.
                if (mcMgr != null)
                {
                    mcMgr.Dispose();
                    mcMgr = null;
                }
            }
        }

        /// <summary>
        /// FE検索実施用スレッド関数.
        /// </summary>
        protected void BroardCastThread()
        {
            // Only logs; the loop still runs and any send through a null bcCom throws into the
            // catch below.
            if (bcCom == null)
            {
                BesOutputLog.OutputError("Invalid bcCom");
            }
            // The packet is built once per thread run. It carries the update port and four
            // interval settings, each -1 when its setting is absent.
            BroadCastInfo bi = new BroadCastInfo();
            bi.port = feUpdatePort;
            bi.UpdateInterval = ConfigUtil.GetConfigData("ViaFE_UpdateInterval", -1);
            bi.UploadInterval = ConfigUtil.GetConfigData("ViaFE_UploadInterval", -1);
            bi.UploadErrInterval = ConfigUtil.GetConfigData("ViaFE_UploadErrorInterval", -1);
            bi.UploadLogInterval = ConfigUtil.GetConfigData("ViaFE_UploadLogInterval", -1);
            bi.Version = "5.28.000.0";
            SendDataPack pack = new SendDataPack(SendDataPack.NORMAL_DATA, 1, bi);
            while (IsActive)
            {

                // While the connection limit check fails, nothing is sent and the check is retried
                // every 5 seconds.
                if (!UploadSuppressController.JudgeConnectLimit())
                {
                    System.Threading.Thread.Sleep(5000);
                    continue;
                }

                try
                {
                    // Each cycle takes at least 5 seconds: for example, if searchFE takes 1200 ms,
                    // the inner loop sleeps for the remaining 3800 ms, waking early to serve FEs
                    // that answered.
                    System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();

                    //V_FLAG
                    bool isPollingEnable = BesUtil.IsPollingEnable();

                    searchFE(pack, isPollingEnable);
                    while ((int)sw.ElapsedMilliseconds < 5000)
                    {
                        BEScanSleep(5000 - (int)sw.ElapsedMilliseconds);
                        // 100msec　ごとにFE返答確認を行なう。
                        bool polling = true;
                        // Drained FEs are treated as polling only when polling is enabled and at
                        // least one range is configured.
                        if (!isPollingEnable ||
                            this.ipList == null || this.ipList.Count == 0)
                        {
                            polling = false;
                        }
                        reciveBEScanAns(pack, polling);
                    }
                    sw.Stop();
                    // After the 5-second window the thread idles for feSearchIdlePeriod
                    // milliseconds before the next cycle.
                    BEScanSleep(feSearchIdlePeriod);
                }
                catch (Exception e)
                {
                    //Log best effort.
                    LogForUpdateRecorder.OutputEventLog(0,
                        string.Format("BroardCastThread failed: {0}", e.Message), false);
                }
            }
        }

        /// <summary>
        /// FE検索メイン.
        /// </summary>
        /// <param name="pack">送信情報</param>
        private void searchFE(SendDataPack pack, bool isPollingEnable)
        {
            // Counts unicast packets across all ranges in this pass; after every 250th send (250,
            // 500, ...) the walk pauses for the idle period.
            int cnt = 0;

            // 最初はブロードキャストする。
            reciveBEScanAns(pack, isPollingEnable);

            // isPollingEnableがfalseまたはipListがnullのときは実行されない。
            if (!isPollingEnable || ipList == null)
            {
                return;
            }

            // Ranges are walked in list order, and each range that fails the address check is
            // skipped.
            for (int i = 0; i < ipList.Count; i++)
            {
                if (!IsActive)
                {
                    break;
                }
                string err;
                string start = ipList[i].Start;
                string end = ipList[i].End;
                if (BesUtil.CheckIPAddress(ref start, ref end, out err).IsSuccess())
                {
                    // Starts at the range's Start and advances with NextIPAddress under the
                    // range's netmask until the address equals End.
                    string currAddr = ipList[i].Start;
                    while (IsActive)
                    {
                        //少し休む.
                        if (0 < cnt && cnt % 250 == 0)
                        {
                            BEScanSleep(feSearchIdlePeriod);
                            if (!IsActive)
                            {
                                break;
                            }
                        }
                        // FEs that answered are drained between unicast sends, so they do not wait
                        // for the whole range to be walked.
                        reciveBEScanAns(pack, true);

                        // While the server is at its connection limit, the walk waits in 3-second
                        // steps. It logs on the first wait and then once every 100 waits, about
                        // every 300 seconds.
                        bool first = false;
                        int waitCntForThrOver = 0;

                        //FE同時接続数を超えている場合、空き回線が出来るまで待機
                        while (downUp.IsLimitOver)
                        {
                            if (!IsActive)
                            {
                                return;
                            }
                            if (!first)
                            {
                                first = true;
                                BesOutputLog.OutputUploadEventLog(
                                    BesOutputLog.StringFormat("<RES>BERemoteClass.BERemoteFE.LimitOverFE", downUp.GetMaxHandleCount.ToString(), currAddr), false);
                            }
                            else
                            {
                                if (100 <= waitCntForThrOver)
                                {
                                    waitCntForThrOver = 0;
                                    BesOutputLog.OutputUploadEventLog(
                                        BesOutputLog.StringFormat("<RES>BERemoteClass.BERemoteFE.LimitOverFE", downUp.GetMaxHandleCount.ToString(), currAddr), false);
                                }
                            }
                            Thread.Sleep(3 * 1000);
                            waitCntForThrOver++;
                        }

                        // The same search packet is sent to each address in the range.
                        bcCom.SendDataAsync(ref pack, currAddr, feSearchPort);

                        cnt++;
                        BEScanSleep(feSearchWait);
                        if (!IsActive)
                        {
                            break;
                        }
                        if (currAddr == ipList[i].End)
                        {
                            break;
                        }
                        // The range ends early if the next address cannot be computed.
                        if (!(BesUtil.NextIPAddress(ref currAddr, ipList[i].NetMask)).IsSuccess())
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drains every address queued in BEScanRecvInfo and sends each a search packet, unless
        /// that FE is already downloading or the server is at its connection limit.
        /// </summary>
        private void reciveBEScanAns(SendDataPack pack, bool isPolling)
        {
            while (BEScanRecvInfo.HasNextFE())
            {
                // The FE's address is taken from the Start field of the queued range.
                IPAddressRange curr = BEScanRecvInfo.NextFE();
                string addr = curr.Start;

                //ダウンロード中だった場合は処理しない.
                if (downUp.CheckFEDownloading(addr))
                {
                    continue;
                }

                // The ignore settings are read once, before the limit check decides whether to
                // replace them.
                IgnoreInfo ign = downUp.GetSetIgnoreInfo;
                // At the limit no packet is sent to this FE. Outside polling, the ignore state is
                // replaced; during polling, any ignore state is cleared instead.
                if (downUp.IsLimitOver)
                {
                    if (!isPolling)
                    {
                        IgnoreInfo ni = new IgnoreInfo();
                        // An ignore state older than 300 seconds is logged and cleared. ni is then
                        // marked as ignoring with a list holding only this address and stored
                        // either way.
                        if (ign.isIgnore)
                        {
                            //IP破棄時間の経過を確認
                            if (300 <= (DateTime.Now - ign.ignoreStartTime).TotalSeconds)
                            {
                                BesOutputLog.OutputUploadEventLog(
                                    BesOutputLog.StringFormat("<RES>BERemoteClass.BERemoteFE.IgnoredFE", downUp.GetSetIgnoreInfo.ignoreCount.ToString(), downUp.GetSetIgnoreInfo.ignoreIPAddress.Count.ToString(), downUp.GetMaxHandleCount.ToString()), false);
                                //突入期間が経過したら破棄向けの設定を解除する
                                ni.isIgnore = false;
                                downUp.GetSetIgnoreInfo = ni;
                            }
                        }
                        //破棄しているFE以外の連打や、他FEのアップエラーを防ぎ、UDP通信料を抑えるためにポーリング時以外はまとめて破棄
                        ni.isIgnore = true;
                        IPAddress ip;
                        if (IPAddress.TryParse(addr, out ip))
                        {
                            ni.ignoreIPAddress = new List<IPAddress>();
                            ni.ignoreIPAddress.Add(ip);
                        }
                        downUp.GetSetIgnoreInfo = ni;
                    }
                    else if (ign.isIgnore)
                        //ポーリング時は破棄向け設定を解除（全FE分の無視を蓄積しない（ExceptFEListと二重管理しない））
                    {
                        IgnoreInfo ni = new IgnoreInfo();
                        ni.isIgnore = false;
                        downUp.GetSetIgnoreInfo = ni;
                    }
                    continue;
                }

                //FE同時接続数を超えていない場合:
                //超えない間は破棄向け設定を解除（ExceptFEListと二重管理しない）
                if (ign.isIgnore)
                {
                    IgnoreInfo ni = new IgnoreInfo();
                    ni.isIgnore = false;
                    downUp.GetSetIgnoreInfo = ni;
                }
                bcCom.SendDataAsync(ref pack, addr, feSearchPort);
                // Pauses feSearchWait ms between sends; the pause is cut short if the object
                // stops.
                sleep(feSearchWait);
                if (!IsActive)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Sleeps for up to msec milliseconds in 100 ms steps, returning early when an FE is queued
        /// or the object stops. For msec = 3800 it polls for about 3700 ms and then sleeps the
        /// rest.
        /// </summary>
        private void BEScanSleep(int msec)
        {
            bool nextState = false;
            if (100 < msec)
            {
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                while (this.IsActive && sw.ElapsedMilliseconds < msec - 100)
                {
                    //次のState処理に行きたいのでスリープ解除.
                    if (BEScanRecvInfo.HasNextFE())
                    {
                        nextState = true;
                        break;
                    }
                    sleep(100);
                }
                if (nextState == false)
                {
                    int rest = msec - (int)sw.ElapsedMilliseconds;
                    if (0 < rest)
                    {
                        sleep(rest);
                    }
                }
            }
            else
            {
                sleep(msec);
            }
        }

        /// <summary>
        /// Sleeps for msec milliseconds in 100 ms steps and returns early once active is cleared;
        /// zero or negative values return at once.
        /// </summary>
        private void sleep(int msec)
        {
            if (100 < msec)
            {
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < msec - 100)
                {
                    if (!this.IsActive)
                    {
                        return;
                    }
                    Thread.Sleep(100);
                }
                int rest = msec - (int)sw.ElapsedMilliseconds;
                if (0 < rest)
                {
                    Thread.Sleep(rest);
                }
            }
            else if (0 < msec)
            {
                if (!this.IsActive)
                {
                    return;
                }
                Thread.Sleep(msec);
            }
        }
    }
}
