/*
 * Finds a recorder (VPU) on the local networks and opens a front-end connection to it through
 * per-protocol ActX interface instances. A scan list of broadcast addresses is built from the
 * machine's network adapters, optionally filtered and extended by a scan-range file, and ordered
 * so the route of the last successful connection comes first. For each address the code tries the
 * Ver25 protocol (with an optional challenge-response login), gathers BWC search results, then
 * tries Ver20/Ver30, and finally falls back to a Ver12 direct connection. The scan list and resume
 * index persist between calls, so an asynchronous caller that meets a busy recorder can call again
 * and continue at the same address. After any connection except Ver12, Connect waits for ready and
 * mode-change notifications before returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APL.ACTX;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.SDK;
using UtilFunc = Lorvolin.PRIVATRA.ICV.COMMON.UtilFunc;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Only one instance is created, through StartupInstance; every connection attempt reuses its
    /// shared state, such as the scan list, resume index, stop flag and preferred route.
    /// </summary>
    [Obfuscation(Exclude=false, Feature="-constants")]
    public class VPUNet : RecorderNet
    {
        /// <summary>
        /// Creates the instance only when none exists, so later calls, even with another client
        /// type or key, leave the first instance and its settings in place.
        /// </summary>
        public static void StartupInstance(ClientType client, string actXKey)
        {
            if (_vpuNet == null)
            {
                // The application logger becomes the debug log, and the constructor also looks up
                // the receiver used for indicator notifications.
                _vpuNet = new VPUNet(client, actXKey, ICVApplication.AppLogger);
            }
        }

        /// <summary>
        /// Set only when a Ver25 connection succeeds, to the local adapter IP of the scan entry
        /// that reached the recorder; other protocols leave it unchanged.
        /// </summary>
        public string FEIPAddress { get; set; }

        /// <summary>set/get last connect VPU type for using tryconnect api</summary>
        public VpuType LastConnectVPUType
        {
            get { return _lastConnectVPUType; }
            set { _lastConnectVPUType = value; }
        }
        /// <summary>
        /// Connect passes this value to the scan as the try target; Unknown means every protocol is
        /// tried, while a specific type skips the other protocols' attempts.
        /// </summary>
        private VpuType _lastConnectVPUType = VpuType.Unknown;

        /// <summary>set/get precede use VPU connect route for Preferencial connect BWC</summary>
        public VPUConnectRoute PrecedeVPUConnectRoute
        {
            get { return _precedeVPUConnectRoute; }
            set { _precedeVPUConnectRoute = value; }
        }
        /// <summary>
        /// Starts as Wired and is overwritten by each successful attempt with the route of the
        /// entry that connected; the next first-call scan puts that route's adapters at the front
        /// of the list.
        /// </summary>
        private VPUConnectRoute _precedeVPUConnectRoute = VPUConnectRoute.Wired;

        /// <summary>set/get searched BWC info for Preferencial connect BWC</summary>
        public BWCScanInfo SearchedBWCInfo
        {
            get
            {
                // Created lazily, so the getter never hands out null; _connect replaces the object
                // at the start of each attempt, so references kept from earlier reads go stale.
                if (_searchedBWCInfo == null) _searchedBWCInfo = new BWCScanInfo();
                return _searchedBWCInfo;
            }
            set { _searchedBWCInfo = value; }
        }
        private BWCScanInfo _searchedBWCInfo = null;

        /// <summary>set/get pi scan timeout with connect to V2.5 VPU</summary>
        /// <remarks>unit is [msec]</remarks>
        public int PIScanTimeoutToV25
        {
            get { return _piScanTimeoutToV25; }
            set { _piScanTimeoutToV25 = value; }
        }
        /// <summary>
        /// In milliseconds; the Ver25 attempt uses it as both the connect timeout and the search
        /// time, replacing the 3000 ms default that setInCarVideoXParam writes.
        /// </summary>
        private int _piScanTimeoutToV25 = 3000;

        /// <summary>
        /// Milliseconds slept before a busy recorder is retried in the Ver25 loop; there is no
        /// getter, only the clamping setter below.
        /// </summary>
        private int _connectRetryInterval = 5000;
        /// <summary>
        /// リトライ処理を含む接続動作のリトライ間隔
        /// </summary>
        /// <remarks>デフォルト 5秒</remarks>
        public int ConnectRetryInterval 
        {
            // Values below 1 are raised to 1, so 0 or -5 both give a 1 ms wait and a negative
            // sleep can never be requested.
            set { _connectRetryInterval = value < 1 ? 1 : value; }
        }

        /// <summary>
        /// リトライ処理を含む接続動作を終了させる場合にtrueをセットする
        /// </summary>
        public bool ExitConnectLoop
        {
            get { return _exitConnectLoop; }
            set { _exitConnectLoop = value; }
        }
        /// <summary>
        /// Checked before each scan address, between protocol steps and at the top of every Ver25
        /// retry pass; nothing in this class clears it, so once set it stops all later attempts
        /// until a caller resets it.
        /// </summary>
        private bool _exitConnectLoop = false;

        /// <summary>
        /// Becomes true after the first successful connect and is never reset here; until then
        /// IsAlive answers false without touching ActX.
        /// </summary>
        private bool IsActXVPUConnected { get; set; }

        /// <summary>
        /// アプリケーションとして破棄前状態ならweb接続もstaticクラスを避けて無効にしたい場合に設定。
        /// 破棄途中で不安定なstaticコンストラクタ呼び出しを回避、定期チェックタスクから強制的にVPU再接続になる事象を抑止。
        /// true: 破棄中
        /// false: 破棄していない(通常状態)
        /// </summary>
        public bool _isDispose = true;

        /// <summary>
        /// 破棄中状態を設定する
        /// </summary>
        /// <param name="flg">true: 破棄完了状態, false: 破棄してない(通常状態)</param>
        public void SetIsDispose(bool flg) { _isDispose = flg; }

        /// <summary>
        /// 接続試行で使用するパラメータ。リトライで使用するので残しておく。
        /// </summary>
        private string actXKeyOrg { get; set; }

        /// <summary>
        /// Built only when _connect runs with isFirstCall true and reused unchanged by later calls,
        /// so a first call must come before any resumed call.
        /// </summary>
        private List<VPUScanAddress> broadcastAddress = null;
        /// <summary>
        /// Index in broadcastAddress where the next scan starts; reset to 0 on a first call and set
        /// to the current index when an asynchronous Ver25 attempt finds the recorder occupied, so
        /// the next call retries that same address.
        /// </summary>
        private int forLoopIndex = 0;

        /// <summary>
        /// Clears _isDispose so WaitNotifyForChangeMode treats the instance as live, and keeps the
        /// given key in actXKeyOrg because actXKey is rewritten with a protocol suffix on every
        /// attempt.
        /// </summary>
        private VPUNet(ClientType client, string actXKey, APFW.Log.IICVApfwLogger debugLog)
        {
            _isDispose = false;
            this.client = client;
            this.actXKey = actXKey;
            actXKeyOrg = actXKey;
            IsActXVPUConnected = false;
            this.debugLog = debugLog;
            // This receiver carries the route and occupied-state indicator notifications sent
            // before and after each attempt.
            aplActXRcvr = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
        }

        #region 接続処理
        /// <summary>set at connect</summary>
        /// <param name="vpuType"></param>
        private void setInCarVideoXParam(VpuType vpuType)
        {
            // Looks up the instance under the current actXKey, so callers must create that
            // instance first; all three time values are in milliseconds (3 s connect, 30 s
            // receive, 30 s alive interval).
            ActXInterface actxif = ActXInterfaceManager.GetInstance(actXKey);

            actxif.VpuEvControl_SetParam("ConnTimeout", "3000");
            actxif.VpuEvControl_SetParam("RecvTimeout", (30 * 1000).ToString());
            actxif.VpuEvControl_SetParam("PIAliveInterval", "30000");

            // RtpRetry goes through SetParam rather than VpuEvControl_SetParam and is skipped for
            // Ver25; for Backend clients a longer alive timeout of 120 s is also written.
            if (vpuType != VpuType.Ver25) actxif.SetParam("RtpRetry", "1");

            //VPU3.5連続通信不能対策
            if (client == ClientType.Backend)
                actxif.VpuEvControl_SetParam("PIAliveTimeout", "120000");
        }

        /// <summary>
        /// 録画器と接続する
        /// </summary>
        /// <param name="evVersion">クライアント区分（"Lorvolin.CA.2.30.000.0","Lorvolin.FE.4.28.000.0"）</param>
        /// <param name="ipAddress">録画器IP格納先</param>
        /// <param name="port">接続先ポート</param>
        /// <param name="systemName">空文字列を受け付けます</param>
        /// <param name="client">クライアント区分</param>
        /// <param name="isASyncCall">非同期呼出しとして呼ばれた場合はtrue</param>
        /// <param name="resWaitNotify">FE接続と共にWaitNotifyの状態を応答する（resWaitNotify: ResultCode）</param>
        /// <returns>接続結果（VpuType）</returns>
        /// <remarks>応答するresWaitNotify: （ResultCode）</remarks>
        public VpuType Connect(IoTAuthInfoCFG authInfo, string evVersion, ref string ipAddress, int port, string systemName, ClientType client, bool isASyncCall, bool isFirstCall, out ResultCode resWaitNotify, out VPUNetConnectRetCD retDetail)
        {
            // Both outputs get defaults first, so a failed connect still reports Success for
            // resWaitNotify; callers must judge the outcome by the returned type and retDetail.
            resWaitNotify = ResultCode.Success;
            retDetail = VPUNetConnectRetCD.Unknown;

            // The try target comes from LastConnectVPUType, which lets a caller limit the scan to
            // one protocol family.
            VpuType tryTarget = _lastConnectVPUType;

            VpuType rval = _connectWrapper(authInfo, evVersion, ref ipAddress, port, systemName, client, isASyncCall, isFirstCall, tryTarget, out retDetail);

            // Notifications are awaited only for a real connection other than Ver12; for example,
            // a Ver30 result waits for the recorder's ready messages, while Ver12 or Unknown
            // return at once.
            if ((rval != VpuType.Unknown) && (rval != VpuType.Ver12))
            {
                resWaitNotify = WaitNotifyForChangeMode(rval, client);
            }
            return rval;
        }

        /// <summary>
        /// Runs the scan, marks the instance connected on success and, for Ver25 only, may push the
        /// current UTC time to the recorder before recording vpuTypeForLog.
        /// </summary>
        private VpuType _connectWrapper(IoTAuthInfoCFG authInfo, string evVersion, ref string ipAddress, int port, string systemName, ClientType client, bool isASyncCall, bool isFirstCall, VpuType tryTarget, out VPUNetConnectRetCD retDetail)
        {
            retDetail = VPUNetConnectRetCD.Unknown;
            VpuType rval = _connect(authInfo, evVersion, ref ipAddress, port, systemName, client, isASyncCall, isFirstCall, tryTarget, out retDetail);
            if (rval != VpuType.Unknown)
            {
                // Set on any successful type, which enables IsAlive from now on.
                IsActXVPUConnected = true;

                if (rval == VpuType.Ver25)
                {
                    // The status request must return exactly two fields with "300" first; a null
                    // reply, another length or another code skips the time step without any error.
                    string[] searchParams = SendRequest(new string[] { "PIRequest", "VSGetRecorderStatus" });
                    if (searchParams != null)
                    {
                        if (searchParams.Length == 2)
                        {
                            if (searchParams[0] == "300")
                            {
                                // Time is only sent while the recorder is neither recording nor
                                // writing; for example, a reply of {"300","RECORD"} ends here with
                                // no notify.
                                if ((searchParams[1] != "RECORD") && (searchParams[1] != "WRITE"))
                                {
                                    string[] getParams = SendRequest(new string[] { "PIRequest", "CAGetExtraXML", "ConfigApplication" });
                                    if (getParams != null)
                                    {
                                        if (getParams.Length == 2)
                                        {
                                            if (getParams[0] == "300")
                                            {
                                                // A plain substring test on the returned XML: only
                                                // that exact element text turns on the UTC time
                                                // sync, so any other spelling or spacing of the
                                                // element is treated as off.
                                                if (getParams[1].IndexOf("<PowerOnTimeSync>true</PowerOnTimeSync>") >= 0)
                                                {
                                                    // UTC時刻を送信する
                                                    SendNotify(new string[] { "*PINotify", "SGSetSysDate", DateTime.UtcNow.ToString("MMddHHmmyy.ss") });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Overwrites the type that the try methods stored during their attempts with the final
            // result, which is Unknown when every attempt failed.
            vpuTypeForLog = rval;

            return rval;
        }

        /// <summary>
        /// Does the actual scan for front-end clients only. On a first call it builds the scan
        /// list; then, for each address from forLoopIndex, it tries Ver25, collects BWC results,
        /// tries Ver30/Ver20, clears the occupied indicator and pauses 200 ms. After the loop it
        /// tries Ver12. Any result other than Unknown ends the scan at once.
        /// </summary>
        private VpuType _connect(IoTAuthInfoCFG authInfo, string evVersion, ref string ipAddress, int port, string systemName, ClientType client, bool isASyncCall, bool isFirstCall, VpuType tryTarget, out VPUNetConnectRetCD retDetail)
        {
            retDetail = VPUNetConnectRetCD.Unknown;

            // Only the parameter is checked, not the client field set by the constructor; any
            // other client type is logged and refused.
            if (client != ClientType.Frontend)
            {
                ICVApplication.AppLogger.Error(string.Format("_connect(clientType={0}) is not support.", client));
                return VpuType.Unknown;
            }

            ICVApplication.AppLogger.Info("#*#*#*#*# TryConnect-VPU : TargetVPUType = {0}", tryTarget);

            // A later call skips this block and reuses broadcastAddress and forLoopIndex from the
            // earlier call.
            if (isFirstCall)
            {
                #region 初回のみ IPアドレスを設定する処理を行う処理
                PIScanRangeInfo piScanRangeInfo = null;
                // The scan-range file is optional, but if it exists and cannot be read the connect
                // is abandoned instead of scanning an unfiltered list.
                bool exists = PIScanRange.IsExistFileInFESetting();

                if (exists)
                {
                    PIScanRangeInfo piScanInfo;
                    exists = PIScanRange.readXmlFile(out piScanInfo, true);
                    if (!exists)
                    {
                        // 読み込みに失敗した場合は接続を行わない
                        return VpuType.Unknown;
                    }

                    piScanRangeInfo = piScanInfo;
                }

                // list of broadcast for all connection
                broadcastAddress = GetBroadcastAddressEx(_precedeVPUConnectRoute, piScanRangeInfo);
                
                // GetBroadcastAddress always returns at least a default entry, so an empty list
                // here comes from the scan-range file excluding every address.
                if (broadcastAddress == null || broadcastAddress.Count == 0)
                {
                    ICVApplication.AppLogger.Warn("######### Recorder scan target is not found. Check the setting!!!");
                    return VpuType.Unknown;
                }

                foreach (var vpAddr in broadcastAddress)
                {
                    ICVApplication.AppLogger.Debug("#-------# Recorder scan target {0}", vpAddr.toDbgStr());
                }
                #endregion

                #region 往路設定
                // Only a first call rewinds the resume index; a later call continues from wherever
                // an occupied result left it.
                forLoopIndex = 0;
                #endregion
            }

            // BWC results are restarted on every call and then accumulated across all addresses of
            // this call; results from earlier calls are dropped.
            _searchedBWCInfo = new BWCScanInfo();

            #region 貫通接続
            // A Ver12 target skips the whole loop and goes straight to the direct connection
            // below.
            if ((tryTarget == VpuType.Unknown || tryTarget == VpuType.Ver20 || tryTarget == VpuType.Ver30 || tryTarget == VpuType.Ver25))
            {
                // Starts at forLoopIndex; on a resumed call, earlier addresses in the list are not
                // tried again.
                for (int i = forLoopIndex; i < broadcastAddress.Count; i++)
                {
                    VPUScanAddress addr = broadcastAddress[i];
                    // 接続処理中断の場合は、処理を抜ける
                    if (_exitConnectLoop)
                    {
                        // Stop requests are honoured between every step of the loop, returning
                        // Unknown without disconnecting anything.
                        return VpuType.Unknown;
                    }
                    #region VPU3.5
                    if (tryTarget == VpuType.Unknown || tryTarget == VpuType.Ver25)
                    {
                        // Each protocol gets its own ActX instance named after the original key
                        // plus the enum name, e.g. key "K" becomes "K_Ver25"; Disconnect and
                        // IsAlive later use whichever key was set last.
                        actXKey = actXKeyOrg + "_" + VpuType.Ver25.ToString();
                        retDetail = VPUNetConnectRetCD.Unknown;
                        VpuType retV25 = _tryConnectionToV25(authInfo, addr, ref ipAddress, isASyncCall, isFirstCall, out retDetail);
                        // Occupied in asynchronous mode saves the index and returns so the caller
                        // can retry the same address later; in synchronous mode the Ver25 method
                        // retries on its own. The three NG results end the whole scan; every other
                        // detail lets the scan go on to the next protocol on this address.
                        switch (retDetail)
                        {
                            case VPUNetConnectRetCD.Success: // 続ける
                                break;
                            case VPUNetConnectRetCD.Occupied:
                                if (isASyncCall)
                                {
                                    forLoopIndex = i;
                                    return VpuType.Unknown;
                                }
                                break;
                            case VPUNetConnectRetCD.BreakExit: // 続ける
                                break;
                            case VPUNetConnectRetCD.NGConnectAlreadExeParam: // 抜ける
                                return VpuType.Unknown;
                            case VPUNetConnectRetCD.NGGetRecorderInfo: // 抜ける
                                return VpuType.Unknown;
                            case VPUNetConnectRetCD.NGNotMatchInfoParam: // 抜ける
                                return VpuType.Unknown;
                            case VPUNetConnectRetCD.Unknown: // 続ける
                                break;
                            case VPUNetConnectRetCD.CCodeNone: // 続ける
                                break;
                            case VPUNetConnectRetCD.NGConnectFailPIState: // 続ける
                                break;
                            case VPUNetConnectRetCD.NGConnect: // 続ける
                                break;
                        }

                        // On success the local adapter IP of this entry is kept in FEIPAddress
                        // before returning.
                        if (retV25 != VpuType.Unknown)
                        {
                            FEIPAddress = addr.FEIPAddress;
                            return retV25;
                        }
                    }
                    #endregion

                    if (_exitConnectLoop)
                    {
                        return VpuType.Unknown;
                    }

                    #region BWC 検索処理
                    if (tryTarget == VpuType.Unknown || tryTarget == VpuType.Ver25)
                    {
                        // The search results are read from the instance under the "_Ver25" key
                        // that the attempt just used, even when it failed, and they are appended
                        // so every scanned address adds its finds.
                        _searchedBWCInfo.AppendAll(_searchedBWC(false));
                    }
                    #endregion
                    #region VPU3.0/Layer2
                    if (_exitConnectLoop)
                    {
                        return VpuType.Unknown;
                    }

                    // Ver20 and Ver30 targets share one attempt under the "_Ver30" key; that
                    // method reports success as Ver30.
                    if ((tryTarget == VpuType.Unknown || tryTarget == VpuType.Ver20 || tryTarget == VpuType.Ver30))
                    {
                        actXKey = actXKeyOrg + "_" + VpuType.Ver30.ToString();
                        VpuType retV30orV20 = _tryConnectionToV20orV19(addr, ref ipAddress);
                        if (retV30orV20 != VpuType.Unknown)
                        {
                            return retV30orV20;
                        }
                    }
                    // Reached when neither protocol connected on this address; the indicator is
                    // cleared under the key of the last attempt.
                    aplActXRcvr.VPUNet_IndicatorNotify_OccupiedState(actXKey, VPUOccupiedState.Clear);
                    #endregion
                    // A short 200 ms pause that keeps processing window messages before the next
                    // address.
                    UtilFunc.SleepWithDoEvents(200);
                }
            }
            #endregion

            #region 直接接続
            // The direct fallback runs after all scan addresses fail, or alone when the target is
            // Ver12.
            if (tryTarget == VpuType.Unknown || tryTarget == VpuType.Ver12)
            {
                if (_exitConnectLoop)
                {
                    return VpuType.Unknown;
                }

                // The whole scan list is passed only so the route can be looked up from it.
                VpuType retV19 = _tryConnectionToV12(broadcastAddress, ref ipAddress);
                if (retV19 != VpuType.Unknown)
                {
                    return retV19;
                }
            }
            #endregion

            return VpuType.Unknown;
        }

        /// <summary>
        /// Tries a single direct connection: the route comes from a matching scan entry (Wired if
        /// none), the target is the fixed broadcast address or the caller's earlier IP, and a
        /// return of 300 counts as success. No suffix is applied to actXKey here, so the instance
        /// is created under whatever key the last attempt left.
        /// </summary>
        private VpuType _tryConnectionToV12(List<VPUScanAddress> broadcastAddress, ref string ipAddress)
        {
            ICVApplication.AppLogger.Info("#*******# TryConnect-VPU : _tryConnectionToV12");

            // Looks for the scan entry whose address equals the fixed broadcast address written to
            // PIScanAddr below, only to borrow its route.
            VPUScanAddress ADRS = broadcastAddress.Find(x => "192.168.10.255".Equals(x.IPAddress));
            VPUConnectRoute rt = VPUConnectRoute.Wired;
            if (ADRS != null)
            {
                rt = ADRS.Route;
            }

            //接続経路の通知を先に行う
            aplActXRcvr.VPUNet_IndicatorNotify_ConnectRoute(actXKey, rt);

            vpuTypeForLog = VpuType.Ver12;

            // The instance must exist before setInCarVideoXParam runs, because that method fetches
            // it by the same key.
            ActXInterfaceManager.CreateInstance(actXKey, VpuType.Ver12, ScreenType.FE);
            ActXInterface actxif = ActXInterfaceManager.GetInstance(actXKey);

            setInCarVideoXParam(VpuType.Ver12);

            // One connect try only, so a missing recorder fails fast instead of repeating.
            actxif.VpuEvControl_SetParam("ConnRetry", "1"); //only one time
            actxif.VpuEvControl_SetParam("PIScanAddr", "192.168.10.255");
            // No version string is sent for this protocol, unlike the Ver20 and Ver25 attempts.
            actxif.VpuEvControl_SetParam("EVVersion", "");

            //前回接続先のIPアドレスがあった場合は再度接続を行う
            if (!string.IsNullOrEmpty(ipAddress))
            {
                // A known address from an earlier connection replaces the broadcast, so the same
                // recorder is reached again directly.
                actxif.VpuEvControl_SetParam("PIScanAddr", ipAddress);
            }

            // V12 connect
            if (actxif.VpuEvControl_EVConnectServer() == 300)
            {
                // The caller's address is kept when given; otherwise the address the control
                // actually opened is returned through ipAddress.
                if (string.IsNullOrEmpty(ipAddress))
                {
                    ipAddress = actxif.VpuEvControl_GetPIOpenAddr();
                }
                // 通信経路を記録する
                _precedeVPUConnectRoute = rt;

                // Success clears the occupied indicator; the route was recorded just before so the
                // next scan prefers it.
                aplActXRcvr.VPUNet_IndicatorNotify_OccupiedState(actXKey, VPUOccupiedState.Clear);

                return VpuType.Ver12;
            }

            return VpuType.Unknown;
        }

        /// <summary>
        /// Connects with the Ver20 setup to the entry's broadcast address and then asks for
        /// CaVersion; a connection only counts when that reply has at least one field and the first
        /// is not "405". Success is reported as Ver30, although the instance and vpuTypeForLog are
        /// set up as Ver20.
        /// </summary>
        private VpuType _tryConnectionToV20orV19(VPUScanAddress scanAdrs, ref string ipAddress)
        {
            ICVApplication.AppLogger.Info("#*******# TryConnect-VPU : _tryConnectionToV20orV19");

            // The route is announced before the attempt, so the indicator shows it even when the
            // connect fails.
            VPUConnectRoute rt = scanAdrs.Route;

            //接続経路の通知を先に行う
            aplActXRcvr.VPUNet_IndicatorNotify_ConnectRoute(actXKey, rt);

            vpuTypeForLog = VpuType.Ver20;

            ActXInterfaceManager.CreateInstance(actXKey, VpuType.Ver20, ScreenType.FE);
            ActXInterface actxif = ActXInterfaceManager.GetInstance(actXKey);

            setInCarVideoXParam(VpuType.Ver20);

            actxif.VpuEvControl_SetParam("PIScanAddr", scanAdrs.IPAddress);
            actxif.VpuEvControl_SetParam("EVVersion", "Lorvolin.FE.4.28.000.0");

            // V20 connect
            if (actxif.VpuEvControl_EVConnectServer() == 300)//接続に成功
            {
                // The version request confirms that the device that answered is one this path
                // accepts.
                string[] response = _sendRequest(true, new string[] { "PIRequest", "CAGetData", "CaVersion" });

                if (response == null || response.Length < 1)
                {
                    return VpuType.Unknown;
                }

                // A "405" first field rejects the device, letting the caller go on to the next
                // address.
                if (response[0] == "405")
                {
                    return VpuType.Unknown;
                }

                // Fills ipAddress only when the caller had none, as the other protocol paths do.
                if (string.IsNullOrEmpty(ipAddress))
                {
                    ipAddress = actxif.VpuEvControl_GetPIOpenAddr();
                }
                // 通信経路を記録する
                _precedeVPUConnectRoute = rt;

                aplActXRcvr.VPUNet_IndicatorNotify_OccupiedState(actXKey, VPUOccupiedState.Clear);

                // Ver30 is returned here, matching the label the scan loop expects for this shared
                // attempt.
                return VpuType.Ver30;
            }

            return VpuType.Unknown;
        }

        /// <summary>
        /// Connects with Ver25 to one scan entry. With auth data it runs an auth scan, fetches a
        /// challenge code, builds a response through ChallengeResponseVPU and connects with it;
        /// without it, a plain connect must be followed by a CaVersion reply whose first field is
        /// "499". A busy result loops after the retry interval in synchronous mode and returns
        /// Occupied in asynchronous mode.
        /// </summary>
        private VpuType _tryConnectionToV25(IoTAuthInfoCFG authInfo, VPUScanAddress scanAdrs, ref string ipAddress, bool isASyncCall, bool isFirstCall, out VPUNetConnectRetCD retDetail)
        {
            ICVApplication.AppLogger.Info("#*******# TryConnect-VPU : _tryConnectionToV25");
            retDetail = VPUNetConnectRetCD.Unknown;

            #region 認証データを送信するか否かを判別
            bool isAuthInfoFlag = false;
            // A null or empty auth object selects the plain connect; the flag can also be turned
            // off later by the first auth step.
            if (authInfo != null && !authInfo.IsEmptyAuth)
            {
                isAuthInfoFlag = true;
            }
            #endregion

            VPUConnectRoute rt = scanAdrs.Route;

            //接続経路の通知を先に行う
            aplActXRcvr.VPUNet_IndicatorNotify_ConnectRoute(actXKey, rt);


            vpuTypeForLog = VpuType.Ver25;

            ActXInterfaceManager.CreateInstance(actXKey, VpuType.Ver25, ScreenType.FE);
            ActXInterface actxif = ActXInterfaceManager.GetInstance(actXKey);

            setInCarVideoXParam(VpuType.Ver25);

            // The scan entry's broadcast address is the connect target for this attempt.
            actxif.VpuEvControl_SetParam("PIScanAddr", scanAdrs.IPAddress);

            // 認証データが入力された場合は、V25接続処理の分岐
            if (isAuthInfoFlag)
            {
                // The AES ID and password go with the auth version string; the plain path writes
                // its own version string instead.
                actxif.VpuEvControl_SetParam("EVAuthID", authInfo.GetAES_ID());
                actxif.VpuEvControl_SetParam("EVAuthPW", authInfo.GetAES_PW());
                actxif.VpuEvControl_SetParam("EVVersion", "Lorvolin.FE.5.30.000.0");
            }
            else
            {
                actxif.VpuEvControl_SetParam("EVVersion", "Lorvolin.FE.5.28.000.0");
            }

            // One try per pass, with connect and search timeouts both taken from
            // PIScanTimeoutToV25; the search settings point at the same broadcast address.
            actxif.VpuEvControl_SetParam("ConnRetry", "1"); //only one time
            actxif.VpuEvControl_SetParam("ConnTimeout", PIScanTimeoutToV25.ToString());
            actxif.VpuEvControl_SetParam("PISearchAddr", scanAdrs.IPAddress);
            actxif.VpuEvControl_SetParam("PISearchPort", "50850");
            actxif.VpuEvControl_SetParam("PISearchTime", PIScanTimeoutToV25.ToString());

            // V25 connect
            while (true)
            {
                // 接続処理中断の場合は、処理を抜ける
                if (_exitConnectLoop)
                {
                    // 切断処理は行わない
                    retDetail = VPUNetConnectRetCD.BreakExit;
                    return VpuType.Unknown;
                }
                // Only a starting value: both the auth path and the plain path assign the result
                // before any switch reads it.
                long endServerRet = -999;

                if (isAuthInfoFlag)
                {
                    // First auth step; its result decides whether to go on to the challenge, fail,
                    // retry or fall back to the plain connect.
                    endServerRet = actxif.VpuEvControl_EVScanAuth();
                    #region 1回目の認証処理
                    switch (endServerRet)
                    {
                        // Only 301 leads to the challenge step below.
                        case 301:
                            {
                                // 認証処理を継続する
                                break;
                            }
                        // These codes end the attempt as NGConnect without a retry.
                        case -2:
                        case -1:
                        case 401:
                        case 403:
                        case 404:
                        case 498:
                            {
                                // 認証エラー
                                retDetail = VPUNetConnectRetCD.NGConnect;
                                return VpuType.Unknown;
                            }
                        // Busy: the indicator shows Occupied and the code sleeps for the retry
                        // interval; a synchronous call then repeats the whole pass, including the
                        // stop check and the auth scan.
                        case 405:
                            {
                                #region リトライ対象のエラー
                                aplActXRcvr.VPUNet_IndicatorNotify_OccupiedState(actXKey, VPUOccupiedState.Occupied);
                                UtilFunc.SleepWithDoEvents(_connectRetryInterval);

                                if (isASyncCall)
                                {
                                    retDetail = VPUNetConnectRetCD.Occupied;
                                    return VpuType.Unknown;
                                }

                                continue;
                                #endregion
                            }
                        // The detail depends on the auth object's IsReadStatus flag, and both
                        // details end the entire scan in _connect.
                        case 460:
                            {
                                if (authInfo.IsReadStatus)
                                {
                                    retDetail = VPUNetConnectRetCD.NGGetRecorderInfo;
                                }
                                else
                                {
                                    retDetail = VPUNetConnectRetCD.NGConnectAlreadExeParam;
                                }
                                return VpuType.Unknown;
                            }
                        case 461:
                            {
                                retDetail = VPUNetConnectRetCD.NGNotMatchInfoParam;
                                return VpuType.Unknown;
                            }
                        // Any other positive code switches to the plain connect in this same pass,
                        // and the flag stays off for later passes; zero or negative codes fail.
                        // For example, 302 leads to a plain connect, while -3 returns NGConnect.
                        default:
                            {
                                if (endServerRet > 0)
                                {
                                    // 認証なしで接続を試行する
                                    isAuthInfoFlag = false;
                                }
                                else
                                {
                                    retDetail = VPUNetConnectRetCD.NGConnect;
                                    return VpuType.Unknown;
                                }
                                break;
                            }
                    }
                    #endregion
                }

                // Still true here only after a 301 from the first step.
                if (isAuthInfoFlag)
                {
                    // 認証応答のチャレンジコード取得(VpuEvControl_EVGetChallengeCode)
                    string challengeStr = actxif.VpuEvControl_EVGetChallengeCode();
                    // An empty challenge code cannot be answered, so the attempt fails as
                    // CCodeNone.
                    if (string.IsNullOrEmpty(challengeStr))
                    {
                        retDetail = VPUNetConnectRetCD.CCodeNone;
                        return VpuType.Unknown;
                    }
                    string resCode = null;
                    // The response is built from GetAuthPW, which is a different value from the
                    // AES ID and password sent as parameters.
                    string pw = authInfo.GetAuthPW();
                    bool res;
                    try
                    {
                        // The response builder either reports failure or leaves resCode filled for
                        // the second step.
                        res = ChallengeResponseVPU.CreateResponseCode(challengeStr, pw, out resCode);
                    }
                    catch (TypeInitializationException)
                    {
                        // the challenge-response key was removed: no response code is made
                        res = false;
                    }
                    if (!res)
                    {
                        retDetail = VPUNetConnectRetCD.CCodeNone;
                        return VpuType.Unknown;
                    }

                    // Second auth step: only 300 connects; 461 maps to NGNotMatchInfoParam, and
                    // every other code to NGConnect.
                    endServerRet = actxif.VpuEvControl_EVConnectServerAuth(resCode);
                    #region 2回目の認証処理
                    switch (endServerRet)
                    {
                        case 300:
                            break;
                        case 461:
                            retDetail = VPUNetConnectRetCD.NGNotMatchInfoParam;
                            return VpuType.Unknown;
                        default:
                            // その他の接続エラー
                            // 切断処理は不要とする
                            retDetail = VPUNetConnectRetCD.NGConnect;
                            return VpuType.Unknown;
                    }
                    #endregion

                    // Fills ipAddress only when the caller had none, as on the plain path.
                    if (string.IsNullOrEmpty(ipAddress))
                    {
                        ipAddress = actxif.VpuEvControl_GetPIOpenAddr();
                    }
                    // 通信経路を記録する
                    _precedeVPUConnectRoute = rt;

                    aplActXRcvr.VPUNet_IndicatorNotify_OccupiedState(actXKey, VPUOccupiedState.Clear);

                    retDetail = VPUNetConnectRetCD.Success;
                    return VpuType.Ver25;
                }

                ICVApplication.AppLogger.Debug("#*#*#*#*# TryConnect-VPU : _tryConnectionToV25 (Try-NoAuthConnect)");

                #region 認証情報を付与しない接続処理
                // The plain version string is written again because the auth path may have set the
                // auth version before falling back here.
                actxif.VpuEvControl_SetParam("EVVersion", "Lorvolin.FE.5.28.000.0");
                endServerRet = actxif.VpuEvControl_EVConnectServer();
                switch (endServerRet)
                {
                    // A 300 connect is confirmed only if CaVersion returns "499" as its first
                    // field; a null reply, an empty reply or any other code fails as NGConnect.
                    case 300:
                        {
                            string[] response = _sendRequest(true, new string[] { "PIRequest", "CAGetData", "CaVersion" });

                            if (response == null || response.Length < 1)
                            {
                                retDetail = VPUNetConnectRetCD.NGConnect;
                                return VpuType.Unknown;
                            }

                            if (response[0] != "499")
                            {
                                retDetail = VPUNetConnectRetCD.NGConnect;
                                return VpuType.Unknown;
                            }

                            // 接続成功
                            if (string.IsNullOrEmpty(ipAddress))
                            {
                                ipAddress = actxif.VpuEvControl_GetPIOpenAddr();
                            }
                            // 通信経路を記録する
                            _precedeVPUConnectRoute = rt;

                            aplActXRcvr.VPUNet_IndicatorNotify_OccupiedState(actXKey, VPUOccupiedState.Clear);

                            retDetail = VPUNetConnectRetCD.Success;
                            return VpuType.Ver25;
                        }
                    // Busy on the plain connect is handled like 405 in the auth path: Occupied
                    // indicator, sleep, then return in async mode or loop again in sync mode.
                    case 400:
                        {
                            // ビジーエラー
                            // 切断処理は不要とする
                            // この場合もリトライ処理を行う
                            aplActXRcvr.VPUNet_IndicatorNotify_OccupiedState(actXKey, VPUOccupiedState.Occupied);
                            UtilFunc.SleepWithDoEvents(_connectRetryInterval);

                            //非同期呼び出しの場合は抜ける
                            if (isASyncCall)
                            {
                                retDetail = VPUNetConnectRetCD.Occupied;
                                return VpuType.Unknown;
                            }
                            continue;
                        }
                }

                // その他の接続エラー
                // 切断処理は不要とする
                retDetail = VPUNetConnectRetCD.NGConnect;
                // Any other connect code leaves the loop and returns Unknown with NGConnect.
                break;
                #endregion
            }

            return VpuType.Unknown;
        }

        /// <summary>
        /// Reads every search result held by the instance under the current key and keeps only
        /// entries whose result code is 300, with escape characters removed from the name; a search
        /// count of zero gives an empty BWCScanInfo.
        /// </summary>
        private BWCScanInfo _searchedBWC(bool boNoLog)
        {
            BWCScanInfo bwcInfo = new BWCScanInfo();
            ActXInterface actxif = ActXInterfaceManager.GetInstance(actXKey);

            int searchNum = actxif.VpuEvControl_GetEVSearchNum(boNoLog);
            for (int i = 0; i < searchNum; i++)
            {
                string resultAddr = "";
                string resultId = "";
                string resultName = "";
                long searchRet = actxif.VpuEvControl_GetEVSearchResult(i, boNoLog, out resultAddr, out resultId, out resultName);
                resultName = ICVUtil.RejectEscapeChar(resultName);
                if (searchRet == 300)
                {
                    bwcInfo.Add(resultAddr, resultId, resultName);
                }
            }
            return bwcInfo;
        }

        /// <summary>
        /// Waits until the recorder reports it is ready in a usable mode, feeding each received
        /// notification into chkNotifyCommand until the state reaches END. A receive failure, a
        /// reply that is too short or a ready notification whose status is not "200" disconnects
        /// and returns an error code. The WaitNotifyCore is disposed on every exit path by the
        /// finally block.
        /// </summary>
        private ResultCode WaitNotifyForChangeMode(VpuType vpuVersion, ClientType clientType)
        {
            WaitNotifyCore wnCore = null;
            try
            {
                wnCore = new WaitNotifyCore(this, clientType);
                wnCore.EnableReceiveNotify(true);

                WaitNotifyStatus waitStatus = WaitNotifyStatus.WaitStatus_NONE;

                while (true)
                {
                    string[] notifyParam;
                    ResultCode notifyRet = wnCore.WaitNotify(out notifyParam, 0, new string[] {
                        "*PCReadyUI",
                        "*FEReadyUI",
                        "*BEReadyUI",
                        "*FESetModeUI"
                    });
                    #region 異常時処理
                    // Checked before the result, so during teardown even a failed wait returns its
                    // code without calling Disconnect.
                    if (_isDispose)
                    {
                        return notifyRet;
                    }

                    if (notifyRet != ResultCode.Success)
                    {
                        Disconnect();
                        ICVApplication.AppLogger.Error("WaitNotifyForChangeMode - PCReadyUI/FEReadyUI/BEReadyUI/FESetModeUI:{0}", notifyRet.ToString());
                        return notifyRet;
                    }
                    // Fewer than two fields cannot be judged, so the connection is dropped and a
                    // receive failure is returned.
                    if (notifyParam.Length < 2)
                    {
                        Disconnect();
                        ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                        return ResultCode.VPU_NET_RECIEVE_FAILURE;
                    }

                    if (("*PCReadyUI" == notifyParam[0] ||
                        "*FEReadyUI" == notifyParam[0] ||
                        "*BEReadyUI" == notifyParam[0]) && notifyParam[1] != "200") //200 on READY 
                    {
                        Disconnect();
                        ICVApplication.AppLogger.Error(notifyParam[1]);
                        return ResultCode.NG;
                    }
                    #endregion
                    #region 通常処理
                    // Every accepted notification moves the state forward; the loop ends only when
                    // END is reached.
                    chkNotifyCommand(clientType, notifyParam, ref waitStatus);

                    if (WaitNotifyStatus.WaitStatus_END == waitStatus)
                    {
                        break;
                    }
                    #endregion
                }
            }
            finally
            {
                if (wnCore != null)
                {
                    wnCore.Dispose();
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Advances the wait state. A Backend client ends on its first valid notification. A
        /// Frontend ends on a ready notification from NONE or FEReadyUI. After a CONFIG/PC_ADMIN
        /// mode change it needs both a ready notification and a LIVE/PC_LIVE change: NONE, then
        /// CONFIG gives FEReadyUI_PCLIVE, a ready notification gives PCLIVE, and LIVE gives END.
        /// Notifications that match no branch, such as BEReadyUI for a Frontend, leave the state
        /// unchanged.
        /// </summary>
        private void chkNotifyCommand(ClientType clientType, string[] notifyParam, ref WaitNotifyStatus waitStatus)
        {
            if (clientType == ClientType.Backend)
            {
                waitStatus = WaitNotifyStatus.WaitStatus_END;
                return;
            }

            //設定モード PC権限画面に入った場合
            if ("*FESetModeUI" == notifyParam[0] &&
                "CONFIG" == notifyParam[1] &&
                "PC_ADMIN" == notifyParam[2])
            {
                switch (waitStatus)
                {
                    case WaitNotifyStatus.WaitStatus_NONE:
                        waitStatus = WaitNotifyStatus.WaitStatus_FEReadyUI_PCLIVE;
                        break;
                    case WaitNotifyStatus.WaitStatus_FEReadyUI:
                        waitStatus = WaitNotifyStatus.WaitStatus_FEReadyUI_PCLIVE;
                        break;
                    default:
                        break;
                }
                return;
            }

            //設定モード PC通常権限画面に入った場合
            if ("*FEReadyUI" == notifyParam[0] ||
                "*PCReadyUI" == notifyParam[0])
            {
                switch (waitStatus)
                {
                    case WaitNotifyStatus.WaitStatus_NONE:
                        waitStatus = WaitNotifyStatus.WaitStatus_END;
                        break;
                    case WaitNotifyStatus.WaitStatus_FEReadyUI:
                        waitStatus = WaitNotifyStatus.WaitStatus_END;
                        break;
                    case WaitNotifyStatus.WaitStatus_FEReadyUI_PCLIVE:
                        waitStatus = WaitNotifyStatus.WaitStatus_PCLIVE;
                        break;
                    default:
                        break;
                }
                return;
            }

            // LIVE／PC_LIVEに状態の変更
            if (("*FESetModeUI" == notifyParam[0]) &&
                ("LIVE" == notifyParam[1]) &&
                ("PC_LIVE" == notifyParam[2]))
            {
                switch (waitStatus)
                {
                    case WaitNotifyStatus.WaitStatus_FEReadyUI_PCLIVE:
                        waitStatus = WaitNotifyStatus.WaitStatus_FEReadyUI;
                        break;
                    case WaitNotifyStatus.WaitStatus_PCLIVE:
                        waitStatus = WaitNotifyStatus.WaitStatus_END;
                        break;
                }
                return;
            }
        }

        /// <summary>
        /// Progress states used by chkNotifyCommand; only END stops the wait loop.
        /// </summary>
        private enum WaitNotifyStatus
        {
            WaitStatus_NONE = 0,
            WaitStatus_FEReadyUI = 1,
            WaitStatus_FEReadyUI_PCLIVE = 2,
            WaitStatus_PCLIVE = 3,
            WaitStatus_END = 4,
        }
        #endregion

        #region 切断処理
        /// <summary>
        /// A negative handle disconnects the control directly, otherwise the handle is passed to
        /// EvDisconnectEx; both act on the instance under the current actXKey, which is the key of
        /// the last protocol attempted.
        /// </summary>
        public override bool Disconnect()
        {
            ActXInterface actxif = ActXInterfaceManager.GetInstance(actXKey);
            if (0 > handle)
            {
                return actxif.VpuEvControl_EVDisconnect();
            }
            else
            {
                return actxif.EvDisconnectEx(handle);
            }
        }
        #endregion

        #region 定期死活監視
        /// <summary>
        /// Returns false before any successful connect; after that, liveness is asked of the
        /// instance under the current key.
        /// </summary>
        public override bool IsAlive()
        {
            if (!IsActXVPUConnected) return false;

            ActXInterface actxif = ActXInterfaceManager.GetInstance(actXKey);
            return actxif.VpuEvControl_EVIsAlive(actXKey);
        }
        #endregion

        /// <summary>
        /// One scan target: IPAddress is the broadcast or configured address to scan, FEIPAddress
        /// the local adapter IP and SubNet its mask; the default entry has neither a local IP nor a
        /// subnet.
        /// </summary>
        private class VPUScanAddress
        {
            public VPUConnectRoute Route { get; set; }
            public string IPAddress { get; set; }
            public string FEIPAddress { get; set; }
            public string SubNet { get; set; }
            public VPUScanAddress(VPUConnectRoute route, string ipAddress, string feIpAddress)
            {
                Route = route;
                IPAddress = ipAddress;
                FEIPAddress = feIpAddress;
            }
            public VPUScanAddress(VPUConnectRoute route, string ipAddress, string feIpAddress, string subnet)
                : this(route, ipAddress, feIpAddress)
            {
                SubNet = subnet;
            }

            /// <summary>
            /// Builds a one-line text of all four fields, used only for the debug log of scan
            /// targets.
            /// </summary>
            public string toDbgStr()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(string.Format("( IPAdrs={0}", IPAddress));
                sb.Append(string.Format(", SubNet={0}", SubNet));
                sb.Append(string.Format(", Route={0}", Route));
                sb.Append(string.Format(", FEIP={0}", FEIPAddress));
                sb.Append(" )");
                return sb.ToString();
            }
        }

        #region 新規PCスキャンIPアドレス取得処理
        /// <summary>
        /// ブロードキャストアドレス配列（IP/Subnet）を作成する
        /// 前回接続経路裏配置への対応
        /// </summary>
        private List<VPUScanAddress> GetBroadcastAddressEx(VPUConnectRoute precedeRoute, PIScanRangeInfo aScanRangeInfo)
        {
            // Starts from the adapter-derived list, drops entries listed in NoScanAddress, then
            // appends each ScanAddress entry not already present, but only if an adapter subnet
            // contains it, copying that adapter's route, local IP and mask. Configured addresses
            // outside every adapter subnet are dropped. The result keeps the filtered adapter
            // entries first, then the added ones in file order.
            List<VPUScanAddress> adrsAll = GetBroadcastAddress(precedeRoute);
            if (aScanRangeInfo == null)
            {
                return adrsAll;
            }

            List<VPUScanAddress> addLst = new List<VPUScanAddress>();

            // With no exclusion list the adapter entries are copied unchanged.
            if (aScanRangeInfo.NoScanAddress != null && aScanRangeInfo.NoScanAddress.Length > 0)
            {
                foreach (var adrsData in adrsAll)
                {
                    if (aScanRangeInfo.NoScanAddress.Contains(adrsData.IPAddress))
                    {
                        continue;
                    }
                    addLst.Add(adrsData);
                }
            }
            else
            {
                addLst.AddRange(adrsAll);
            }

            if (aScanRangeInfo.ScanAddress != null && aScanRangeInfo.ScanAddress.Length > 0)
            {
                foreach (var ipAdrs in aScanRangeInfo.ScanAddress)
                {
                    VPUScanAddress exists = addLst.Find(delegate (VPUScanAddress a) { return a.IPAddress == ipAdrs; });
                    if (exists != null)
                    {
                        // 登録済みの場合はスルーする
                        continue;
                    }
                    // The route lookup searches the unfiltered list, so an excluded adapter entry
                    // can still supply the route for a configured address inside its subnet.
                    VPUScanAddress chk = findVPUConnectRouteType(adrsAll, ipAdrs);
                    if (chk != null)
                    {
                        // FESetting.inf にしか存在しないIPアドレスの場合は接続経路判定ができないため
                        // 同一セグメントの情報を元に取得する
                        exists = new VPUScanAddress(chk.Route, ipAdrs, chk.FEIPAddress, chk.SubNet);
                    }
                    if (exists == null)
                    {
                        continue;
                    }

                    addLst.Add(exists);
                }
            }

            return addLst;
        }

        /// <summary>
        /// 引数のブロードキャストアドレス配列を元に、経路判定を行う
        /// </summary>
        private VPUScanAddress findVPUConnectRouteType(List<VPUScanAddress> baseList, string ipAdrs)
        {
            // Callers pass addresses from the scan-range file; an empty entry throws rather than
            // being skipped.
            if (string.IsNullOrEmpty(ipAdrs)) throw new ArgumentNullException();

            if (baseList == null || baseList.Count == 0)
            {
                return null;
            }

            // Only four-part dotted addresses can be compared; anything else gives null.
            string[] cmpRangeSp = ipAdrs.Split('.');
            if (cmpRangeSp.Length != 4)
            {
                // 比較用のIPアドレスが不正
                return null;
            }
            foreach (var scanRange in baseList)
            {
                if (string.IsNullOrEmpty(scanRange.SubNet))
                {
                    continue;
                }

                string[] subNetRange = scanRange.SubNet.Split('.');
                if (subNetRange.Length != 4)
                {
                    continue;
                }

                string[] calcRange = new string[4];
                try
                {
                    for (int i = 0; i < 4; i++)
                    {
                        uint ipWork = uint.Parse(cmpRangeSp[i]);
                        uint subnetWork = uint.Parse(subNetRange[i]);
                        // Applies each entry's mask to the given address to form its broadcast,
                        // e.g. octet 37 under mask octet 0 gives 255 and octet 10 under mask 255
                        // stays 10; a match with the entry's broadcast means the address lies in
                        // that subnet.
                        calcRange[i] = ((ipWork & subnetWork) | ((~subnetWork) & ((uint)255))).ToString();
                    }
                    string scanAddr = string.Join(".", calcRange);
                    if (scanAddr.Equals(scanRange.IPAddress))
                    {
                        return scanRange;
                    }
                }
                catch (Exception e)
                {
                    // A non-numeric part is logged and the next entry is tried.
                    ICVApplication.AppLogger.Debug("RangeIP( {0} ) or SubNet( {1} ) Parse Error. ex={2}", ipAdrs, scanRange.SubNet, e.Message);
                }
            }
            return null;

        }

        /// <summary>
        /// ブロードキャストアドレス配列（IP/Subnet）を作成する
        /// </summary>
        private List<VPUScanAddress> GetBroadcastAddress(VPUConnectRoute precedeRoute)
        {
            // 有線 LAN と 無線 LAN からブロードキャストアドレスを作成する
            List<VPUScanAddress> vpuAddress = new List<VPUScanAddress>();
            // Builds one scan entry per IPv4 address of each adapter, with its broadcast address
            // computed from IP and mask, sorted within the wired and wireless groups and joined
            // with the preferred route's group first. Wireless entries collect here, wired ones in
            // vpuAddress.
            List<VPUScanAddress> ofLine = new List<VPUScanAddress>();
            // Maps adapter description to interface type; with duplicate descriptions the first
            // adapter seen wins.
            Hashtable networkInfo = new Hashtable();

            NetworkInterface[] networks = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface nic in networks)
            {
                if (networkInfo.ContainsKey(nic.Description))
                {
                    continue;
                }
                networkInfo.Add(nic.Description, nic.NetworkInterfaceType);
            }


            // WMI adapter configurations supply the IP and mask arrays; adapters lacking either
            // array are skipped.
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection objMOC = mc.GetInstances();
            foreach (ManagementObject mo in objMOC)
            {
                string[] _ip = (string[])mo["IPAddress"];
                string[] _subnet = (string[])mo["IPSubnet"];

                if (_ip == null || _subnet == null)
                {
                    continue;
                }

                // Only a description found in networkInfo as Wireless80211 makes an adapter
                // wireless; every other case, including an unknown description, counts as wired.
                VPUConnectRoute connType = VPUConnectRoute.Wired;
                string _desc = (string)mo["Description"];
                if (networkInfo.ContainsKey(_desc))
                {
                    NetworkInterfaceType _type = (NetworkInterfaceType)networkInfo[_desc];
                    if (_type == NetworkInterfaceType.Wireless80211)
                    {
                        connType = VPUConnectRoute.Wireless;
                    }
                }

                // IP and mask arrays are paired by index, and the loop stops when the masks run
                // out.
                for (int i = 0; i < _ip.Length; i++)
                {
                    if (!(i < _subnet.Length))
                    {
                        ICVApplication.AppLogger.Error("ip.Length={0} >= subnet.Length={1}", i, _subnet.Length);
                        break;
                    }
                    // Only dotted four-part strings are used, so IPv6 addresses and masks are
                    // skipped.
                    string[] ip_sp = _ip[i].Split('.');
                    if (ip_sp.Length != 4)
                    {
                        // IPアドレスがIPv6の場合は除外
                        ICVApplication.AppLogger.Debug("Exclude IPv6[ip] ( {0} )", _ip[i]);
                        continue;
                    }
                    string[] subnet_sp = _subnet[i].Split('.');
                    if (subnet_sp.Length != 4)
                    {
                        // SubnetMaskがIPv6の場合に除外
                        ICVApplication.AppLogger.Debug("Exclude IPv6[subnet] ( {0} )", _subnet[i]);
                        continue;
                    }

                    string[] broadcastOctets = new string[4];
                    try
                    {
                        // ブロードキャストを算出
                        for (int j = 0; j < 4; j++)
                        {
                            uint ipWork = uint.Parse(ip_sp[j]);
                            uint subnetWork = uint.Parse(subnet_sp[j]);
                            // Host bits are forced to 1 per octet, e.g. IP octet 20 with mask
                            // octet 0 gives (20&0)|(255&255)=255, and octet 168 with mask 255
                            // gives 168|0=168; masking with 255 keeps the inverted mask within one
                            // byte.
                            broadcastOctets[j] = ((ipWork & subnetWork) | ((~subnetWork) & ((uint)255))).ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        // A parse failure is only logged; the entry is still built from whatever
                        // octets were filled.
                        ICVApplication.AppLogger.Error("ip({0}) or subnet({1}) Parse Error. ex={2}", _ip[i], _subnet[i], e.Message);
                    }

                    string broadCast = string.Join(".", broadcastOctets);

                    // Route decides the group; the local IP and mask are kept for later route
                    // lookups in findVPUConnectRouteType.
                    switch (connType)
                    {
                        case VPUConnectRoute.Wired:
                            vpuAddress.Add(new VPUScanAddress(connType, broadCast, _ip[i], _subnet[i]));
                            break;
                        case VPUConnectRoute.Wireless:
                            ofLine.Add(new VPUScanAddress(connType, broadCast, _ip[i], _subnet[i]));
                            break;
                    }
                }
            }
            // Each group is reordered so that its preferred addresses are tried first.
            vpuAddress = sortBroadcastAddress(vpuAddress, VPUConnectRoute.Wired);
            ofLine = sortBroadcastAddress(ofLine, VPUConnectRoute.Wireless);

            List<VPUScanAddress> broadcast = new List<VPUScanAddress>();
            // For any route value other than Wired or Wireless neither group is added, and the
            // default entry below takes their place.
            switch (precedeRoute)
            {
                case VPUConnectRoute.Wired:
                    broadcast.AddRange(vpuAddress);
                    broadcast.AddRange(ofLine);
                    break;
                case VPUConnectRoute.Wireless:
                    broadcast.AddRange(ofLine);
                    broadcast.AddRange(vpuAddress);
                    break;
            }

            // With no usable adapter the limited broadcast address is scanned as a wired route
            // with no local IP, so the returned list is never empty.
            if (broadcast.Count == 0)
            {
                ICVApplication.AppLogger.Warn("broadcast.Count=0 ... Default value added.");
                broadcast.Add(new VPUScanAddress(VPUConnectRoute.Wired, "255.255.255.255", null));
            }

            return broadcast;
        }
        #endregion

        #region 既存PCスキャンIPアドレス取得処理
        /// <summary>
        /// Moves each preferred address found in the list to the front, in array order, so the last
        /// one present ends up first. For example, with [A, X, B], where A is first in the array
        /// and B fourth, A moves to the front, then B gives [B, A, X]. The input list is copied,
        /// and any other route returns the input as is.
        /// </summary>
        private List<VPUScanAddress> sortBroadcastAddress(List<VPUScanAddress> addressList, VPUConnectRoute route)
        {
            string[] sort;
            switch (route)
            {
                case VPUConnectRoute.Wired:
                    sort = new string[] { "10.216.217.255", "172.24.217.255", "192.168.217.255", "192.168.10.255" };
                    break;
                case VPUConnectRoute.Wireless:
                    sort = new string[] { "10.216.218.255", "172.24.218.255", "192.168.218.255", "192.168.11.255" };
                    break;
                default:
                    return addressList;
            }

            List<VPUScanAddress> list = new List<VPUScanAddress>(addressList);

            foreach (var addr in sort)
            {
                // Find moves only the first matching entry; duplicates of that address keep their
                // places.
                VPUScanAddress target = list.Find(x => addr.Equals(x.IPAddress));
                if (target != null)
                {
                    list.Remove(target);
                    list.Insert(0, target);
                }
            }

            return list;
        }

        #endregion
    }
}
