/*
 * Manages one body-worn camera link, selected by the key given at construction, and forwards calls
 * to an IBWCNet stub, to request and notify command objects, or straight to the ActiveX API.
 * Device discovery runs on a BackgroundWorker: it searches each adapter broadcast address in turn,
 * merges the hits, then sorts them into directly attached units and units on a BES network, using
 * three address lists that grow as units are probed. Config and firmware uploads block the caller
 * until an upload event reports completion or a ten-minute timer fires. Event callbacks from the
 * native side act only when their key matches this control's key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BWC;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using System.IO;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.APFW.Log;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class BwcControl : IDisposable
    {
        protected ICVLoggingForFE log;
        /// <summary>
        /// ActiveX API shared with the stub built in the constructor; FsRead, FsSeek, FsClose and
        /// the upload methods call it directly with actXKey instead of going through bwcNet.
        /// </summary>
        protected Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI inCarVideoX;
        /// <summary>
        /// Key that selects this link inside the ActiveX API; every event callback compares the key
        /// it receives with this value and returns early on a mismatch, so a null or empty key
        /// makes all of them ignore every event.
        /// </summary>
        protected String actXKey;
        protected ClientType clientType;

        /// <summary>
        /// The scan worker checks this for null before each UI notification, so without the
        /// UIProcess API a scan still runs but its result and cancel notices go nowhere.
        /// </summary>
        private SDK.IICVFEBaseUIAPI uiApiBase;
        /// <summary>
        /// Holds the BWCNetStub created in the constructor; discovery, connection, file listing and
        /// most device queries go through it.
        /// </summary>
        private IBWCNet bwcNet;
        /// <summary>
        /// Both command objects are created over bwcNet in the constructor and set to null by
        /// Dispose, after which their wrapper methods can't be used.
        /// </summary>
        private RequestBWC requestCommand;
        private NotifyBWC notifyCommand;
        /// <summary>
        /// Maps the first element of a notify message to its handler; filled once in the
        /// constructor and only read afterwards by BWCNet_Notify.
        /// </summary>
        private Dictionary<String, ReceiveNotifyDelegate> receiveNotifyTable;
        /// <summary>
        /// Invoked with actXKey when the link is reported lost: by BwcNet_Disconnect,
        /// BWCNet_Timeout and the PCClose and PCRelease notifications. While null, those events are
        /// only logged.
        /// </summary>
        public BWCDisconnectedHandler bwcDisconnectedHandler;

        /// <summary>
        /// Taken from the application logger when the instance is created; both places that use it
        /// check it for null and catch exceptions from it, so logging can't break construction or
        /// Dispose.
        /// </summary>
        protected IICVApfwLogger debugLog = Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger;

        /// <summary>
        /// One worker per control, so only one scan can run at a time; RunWorkerAsync throws
        /// InvalidOperationException if it's called while a scan is still busy.
        /// </summary>
        private BackgroundWorker bgWorkerScanBroadCastAsync = new BackgroundWorker();

        /// <summary>FE-Network直結候補IPアドレスリスト</summary>
        private List<string> feNetworkAddressList { get; set; } = new List<string>() ;
        /// <summary>BES-Network直結候補IPアドレスリスト</summary>
        private List<string> besIPAddressList { get; set; } = new List<string>();
        /// <summary>スキャン除外アドレスリスト</summary>
        private List<string> excludeScanAddressList { get; set; } = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="client">クライアント種別</param>
        /// <param name="res">ResultCode：Success or Error</param>
        /// <param name="actXApi">ICVActiveXAPI：ActiveXモジュール制御API</param>
        /// <param name="actXKey">ICVActiveXAPI：識別子</param>
        public BwcControl(ClientType client,
                        out ResultCode res,
                        Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI actXApi,
                        String actXKey)
        {
            // Set to Success first so that only an exception in the body below changes it; the
            // instance is still created on Error, so callers must check res before using it.
            res = ResultCode.Success;

            try
            {
                this.uiApiBase = Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.GetApi<SDK.IICVFEBaseUIAPI>("UIProcess");
                this.clientType = client;
                this.inCarVideoX = actXApi;
                this.actXKey = actXKey;
                this.log = SDK.FECommon.GetLogging();
                
                // The stub gets the same client type, API and key, and both command objects are
                // built over it, so all three work on the same link.
                BWCNetStub wrapperClient = new BWCNetStub(client, actXApi, actXKey);
                bwcNet = wrapperClient;
                requestCommand = new RequestBWC(bwcNet, client);
                notifyCommand = new NotifyBWC(bwcNet, client);

                // Cancellation support has to be enabled for ScanBroadCastCancel to call
                // CancelAsync; without it CancelAsync throws InvalidOperationException.
                bgWorkerScanBroadCastAsync.DoWork += this.bgWorkerScanBroadCastAsync_DoWork;
                bgWorkerScanBroadCastAsync.WorkerSupportsCancellation = true;

                // Keys are compared exactly and case-sensitively with args.Message[0] in
                // BWCNet_Notify; Add throws on a duplicate key, so each key can appear only once.
                receiveNotifyTable = new Dictionary<string, ReceiveNotifyDelegate>();
                receiveNotifyTable.Add("*PCClose", this.ReceivePCClose);
                receiveNotifyTable.Add("*PCRelease", this.ReceivePCRelease);
                receiveNotifyTable.Add("*FEFinishedRemoteUpdate", this.ReceiveFEFinishedRemoteUpdate);
                receiveNotifyTable.Add("FEDeletedRecData", this.ReceiveFEDeletedRecData);
                receiveNotifyTable.Add("BWHMPAARFZ42", this.ReceiveBWSDFormatted);

                try
                {
                    // Logging has its own try so a failing debug logger can't turn a completed
                    // construction into an Error result.
                    if (debugLog != null) 
                        debugLog.Debug("=====BWCControl[{0}]:Create=====", this.actXKey);
                }
                catch (Exception e)
                {
                    ICVApplication.AppLogger.Trace(e);
                }
            }
            catch (System.Exception e)
            {
                ICVApplication.AppLogger.Error(e.Message);
                res = ResultCode.Error;
                return;
            }
        }

        #region Dispose
        public void Dispose()
        {
            // The stub is told it is being disposed only while the shared isExit flag is not set;
            // the command objects are disposed and set to null in both cases.
            if (!Lorvolin.PRIVATRA.ICV.SDK.FECtrlCommonData.isExit)
            {
                bwcNet.SetIsDispose(true);
            }
            if (requestCommand != null)
            {
                requestCommand.Dispose();
                requestCommand = null;
            }
            if (notifyCommand != null)
            {
                notifyCommand.Dispose();
                notifyCommand = null;
            }

            try
            {
                if (debugLog != null) 
                    debugLog.Debug(String.Format("=====BWCControl[{0}]:Dispose=====", this.actXKey));
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Trace(e);
            }
        }
        #endregion // Dispose

        #region 接続・切断
        /// <summary>
        /// デバイスを検索する（非同期）。
        /// </summary>
        /// <param name="aAuthInfo">認証情報オブジェクト。（指定可能項目：IP、MAC、SERIAL NO）</param>
        /// <param name="aBroadCastAddress">ブロードキャストIPアドレス文字列。</param>
        /// <param name="aSearchTime">検索時間（ms）</param>
        /// <param name="boNoLog">Logを記録しない場合はtrue</param>
        public void SearchDevice(IoTAuthInfoCFG aAuthInfo, string aBroadCastAddress, int aSearchTime, Boolean boNoLog)
        {
            // Returns without doing anything when the stub, auth info or broadcast address is
            // missing; hits are read later with GetSearchResult, so the caller has to wait out the
            // search time first, as the scan worker does.
            if (bwcNet == null) { return; }
            if (aAuthInfo == null) { return ; }
            if (string.IsNullOrEmpty(aBroadCastAddress)) { return; }

            bwcNet.SearchDevice(aAuthInfo, aBroadCastAddress, aSearchTime, boNoLog);
        }

        /// <summary>
        /// SearchDevice関数で検索したデバイスの結果を取得します。
        /// </summary>
        /// <returns>取得結果</returns>
        /// <param name="boNoLog">Logを記録しない場合はtrue</param>
        public BWCScanInfo GetSearchResult(Boolean boNoLog)
        {
            if (bwcNet == null) { return null; }
            return bwcNet.GetSearchResult(boNoLog);
        }
        /// <summary>
        /// 指定の認証情報に一致するBWCを検索します。（非同期）
        /// </summary>
        public void ScanBroadCastAsync(IoTAuthInfoCFG authInfo)
        {
            // Results and cancel notices come back through the UI API, not a return value; calling
            // this again before the running scan ends throws InvalidOperationException.
            bgWorkerScanBroadCastAsync.RunWorkerAsync(authInfo);
        }

        /// <summary>BGワーカースレッドのキャンセル</summary>
        public void ScanBroadCastCancel() 
        {
            // CancelAsync only raises CancellationPending; the worker checks it after the current
            // address finishes, so a cancel can take one full 1000 ms search wait before it takes
            // effect.
            if (bgWorkerScanBroadCastAsync.IsBusy)
            {
                ICVApplication.AppLogger.Debug("Canceled to Search BWC");
                bgWorkerScanBroadCastAsync.CancelAsync();
            }
        }

        private void bgWorkerScanBroadCastAsync_DoWork(object sender, DoWorkEventArgs e)
        {
            ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

            // Both casts throw on a wrong type; an exception thrown in DoWork ends the worker and
            // goes to RunWorkerCompleted, which this class doesn't subscribe to, so it is not
            // reported to the UI.
            var clsThis = sender as BackgroundWorker;
            if (clsThis == null) { throw new ArgumentException("param is not BackgroundWorker.", "sender"); }

            var clsAuthInfo = e.Argument as IoTAuthInfoCFG;
            if (clsAuthInfo == null) { throw new ArgumentException("param is not IoTAuthInfoCFG.", "e"); }

            // 検索処理
            BWCScanInfo clsAccumulator = new BWCScanInfo();

            // FeSetting.xmlファイル存在して設定を読んだかどうか
            // OKの場合に、FeSetting.xmlファイルからの設定を取る。
            PIScanRangeInfo _piScanRange = null;
            // If the settings file exists but can't be read, the worker returns with neither a
            // result nor a cancel notice; if the file is absent, _piScanRange stays null and only
            // adapter addresses are scanned.
            if (PIScanRange.IsExistFileInFESetting())
            {
                // FeSetting.xmlファイルの内容取得
                PIScanRangeInfo _info;
                if ( !PIScanRange.readXmlFile(out _info, true) ) {
                    return;
                }
                _piScanRange = _info;
            }

            // Addresses are searched one after another, each with a 1000 ms wait, so three
            // addresses take at least three seconds; hits are appended across addresses before any
            // filtering.
            foreach (string dst in GetBroadcastAddressesEx(_piScanRange))
            {
                const int WEAITING = 1000;

                bwcNet.SearchDevice(clsAuthInfo, dst, WEAITING, false);

                ICVApplication.AppLogger.Trace("Start Waiting to Search BWC: {0}", dst);
                // Waits the same WEAITING period passed to SearchDevice, so GetSearchResult reads
                // the hits only after that search window has ended.
                WPFUtil.SleepWithDoEvents(WEAITING);
                ICVApplication.AppLogger.Trace("End Waiting to Search BWC: {0}", dst);

                BWCScanInfo accumulatorTemp = bwcNet.GetSearchResult(false);
                clsAccumulator.AppendAll(accumulatorTemp);

                // Stops on a user cancel or when the shared bwcConnectInfo reports IsConnectLAN;
                // in both cases the hits gathered so far are discarded and only the canceled
                // notice is sent.
                if (clsThis.CancellationPending || FECtrlCommonData.bwcConnectInfo.IsConnectLAN)
                {
                    if (uiApiBase != null)
                    {
                        uiApiBase.BwcUI_ScanBroadCastAsyncCanceled();
                    }
                    return;
                }
            }

            // IPアドレスチェック & 除外アドレス取得
            clsAccumulator = CheckIPAddress(clsAccumulator, clsAuthInfo);
            // 結果通知
            if (uiApiBase != null)
            {
                // The filtered list from CheckIPAddress is reported, not the raw hits; that
                // filtering may connect to undecided units, so it can take far longer than the
                // broadcast search itself.
                uiApiBase.BwcUI_ScanBroadCastAsyncResult(clsAccumulator);
            }
        }

        /// <summary>
        /// スキャンリストのアドレスデチェック
        /// BWC検出リストの各BWCから「FE-Network直結」「BES-Network直結」「判定保留」を仕分けます。
        /// 判定保留対象は、引数で指定された認証情報で接続試行して判定を行います。
        /// </summary>
        /// <param name="aScanInfo">BWC検出リスト</param>
        /// <param name="aBwcAuthInfo">認証情報</param>
        /// <returns>選別済みのBWC検出リスト</returns>
        public BWCScanInfo CheckIPAddress(BWCScanInfo aScanInfo, IoTAuthInfoCFG aBwcAuthInfo)
        {
            // PCのNW情報リストを取得
            List<ScanAddressInfo> pcNwInfoList = GetScanAddressList();
            // 新たにBWC検出されたリストに取り替える変数
            BWCScanInfo swapScanInfo = new BWCScanInfo();


            // 1回目のチェック
            List<BWCScanInfoUnit> checkList = new List<BWCScanInfoUnit>();
            // First pass: each unit is dropped if its PC-side network is excluded or matches a
            // known BES address, accepted if its network is already recorded as directly attached,
            // and otherwise probed by connecting to it. Probing records the unit's BES ranges,
            // which can change how later units are judged.
            foreach(BWCScanInfoUnit bwcSacnUnitTargetOne in aScanInfo.GetScanList())
            {
                // 除外リスト判定
                if (!JudgeDetectedIPAddress(bwcSacnUnitTargetOne.IPAddress))
                {
                    ICVApplication.AppLogger.Debug("BWCScanInfo CheckIPAddress[1] - Check_1 : {0} {1} is BES Network BWC. Remove ScanList", bwcSacnUnitTargetOne.Serial, bwcSacnUnitTargetOne.IPAddress);
                    continue;
                }

                // PCのNWリストから、PCのIPアドレスのネットワークアドレスを取得
                string feNwAddress = GetNWAddress(bwcSacnUnitTargetOne.IPAddress, pcNwInfoList);

                // FE-Network直結候補リストに登録されているか？
                if (IsExistFENetworkAddress(feNwAddress))
                {
                    ICVApplication.AppLogger.Debug("BWCScanInfo CheckIPAddress[1] - Check_OK*: {0} {1} is FE-Network BWC.", bwcSacnUnitTargetOne.Serial, bwcSacnUnitTargetOne.IPAddress);

                    // FE-Network直結のリストに登録
                    swapScanInfo.Add(bwcSacnUnitTargetOne);

                    continue;
                }

                // Connectに進むかの判定リストに登録(2016/11/24 追加) 
                // この時点ではConnectはしておらず、次の処理で判定
                // Connectに進むものはチリング機能が必ずONになる。
                if (!CheckIPAddress(bwcSacnUnitTargetOne, aBwcAuthInfo))
                {
                    // The probe returned false: the unit's own BES ranges place it on a BES
                    // network, or its config couldn't be read, or the probe threw.
                    ICVApplication.AppLogger.Debug("BWCScanInfo CheckIPAddress[1] - Check_2 : {0} {1} is BES-Network BWC. Remove ScanList", bwcSacnUnitTargetOne.Serial, bwcSacnUnitTargetOne.IPAddress);
                    continue;
                }

                ICVApplication.AppLogger.Debug("BWCScanInfo CheckIPAddress[1] - Check_UND: {0} {1} is Undecided BWC.", bwcSacnUnitTargetOne.Serial, bwcSacnUnitTargetOne.IPAddress);
                // A true result covers both a unit confirmed outside known BES networks and one
                // the probe couldn't connect to; both wait for the second pass.
                checkList.Add(bwcSacnUnitTargetOne);
            }

            // 2回目のチェック
            foreach (BWCScanInfoUnit bwcSacnUnitTargetOne in checkList)
            {
                // Repeats the exclusion check because probes of later units in the first pass may
                // have added BES ranges. Example: units A and B are both undecided; probing B
                // reads a BES range that shares A's network, so A is dropped here.
                if (!JudgeDetectedIPAddress(bwcSacnUnitTargetOne.IPAddress))
                {
                    ICVApplication.AppLogger.Debug("BWCScanInfo CheckIPAddress[2] - Check_1 : {0} {1} is BES Network BWC. Remove ScanList", bwcSacnUnitTargetOne.Serial, bwcSacnUnitTargetOne.IPAddress);
                    continue;
                }

                // PCのNWリストから、PCのIPアドレスのネットワークアドレスを取得
                string feNwAddress = GetNWAddress(bwcSacnUnitTargetOne.IPAddress, pcNwInfoList);

                // FE-Network直結候補リストに登録されているか？
                if (IsExistFENetworkAddress(feNwAddress))
                {
                    ICVApplication.AppLogger.Debug("BWCScanInfo CheckIPAddress[2] - Check_OK*: {0} {1} is FE-Network BWC.", bwcSacnUnitTargetOne.Serial, bwcSacnUnitTargetOne.IPAddress);

                    // FE-Network直結のリストに登録
                    swapScanInfo.Add(bwcSacnUnitTargetOne);

                    continue;
                }

                // 判定保留しておいたBWCはここで「FE-Network直結」と見做します。
                // あとは、たまたま知らないNW割り込みが、BWC検出リストに入ってしまう場合は、
                // BWCSettingApをもう一度起動すれば改善するはず。
                PutFeNetworkAddressFromRecorder(feNwAddress); // FE-Network直結アドレスを更新
                // A unit still undecided is taken as directly attached and its network is
                // recorded, so later units on the same network pass the IsExistFENetworkAddress
                // check above; a null network is not recorded.
                ICVApplication.AppLogger.Debug("BWCScanInfo CheckIPAddress[2] - Check_OK#: {0} {1} is FE-Network BWC.", bwcSacnUnitTargetOne.Serial, bwcSacnUnitTargetOne.IPAddress);

                // FE-Network直結のリストに登録
                swapScanInfo.Add(bwcSacnUnitTargetOne);
            }

            // Units keep their order within each pass, and first-pass acceptances come before
            // second-pass ones; an empty input gives an empty result without any unit being
            // probed.
            return swapScanInfo;
        }

        /// <summary>
        /// スキャンリストのアドレスデチェック内部処理。
        /// BWC検出リストの中には「FE-Network直結」「BES-Network直結」「判定保留」がまじっております。
        /// 「判定保留」に入っている「BES-Network直結」を判別する為に、
        /// 引数で指定されたBWCの情報で実際に接続を試行して判定を行います。
        /// </summary>
        /// <param name="aScanUntiTargetOne">対象BWC情報</param>
        /// <param name="aBwcAuthInfo">認証情報</param>
        /// <returns>false=BES-Network直結</returns>
        private bool CheckIPAddress(BWCScanInfoUnit aScanUntiTargetOne, IoTAuthInfoCFG aBwcAuthInfo)
        {
            try
            {

                // Uses the shared link, so a probe replaces whatever connection the control held;
                // the finally block below calls Disconnect after every probe, including a failed
                // connect.
                Lorvolin.PRIVATRA.ICV.SDK.VPUNetConnectRetCD con_ret = this.Connect(aScanUntiTargetOne.IPAddress, aBwcAuthInfo);
                switch (con_ret)
                {
                    case VPUNetConnectRetCD.Success:
                        // 接続に成功したら設定値を取る。
                        break;
                    // 以下エラーなので「判定不能」として呼び出し側くに返す。
                    case VPUNetConnectRetCD.Unknown: // なんかの原因で応答が無い場合にくる。結構長いこと回線つながねぇぞ。
                    case VPUNetConnectRetCD.BreakExit:
                    // 認証エラー系はもう何すれば直るのがわかんないのでここで諦める。
                    case VPUNetConnectRetCD.Occupied:
                    case VPUNetConnectRetCD.NoneAuth:
                    case VPUNetConnectRetCD.ReqRegAuth:
                    case VPUNetConnectRetCD.AuthError:
                    case VPUNetConnectRetCD.CCodeNone:
                    // TimeOut系もだめ
                    case VPUNetConnectRetCD.TimeOut:
                    // そしてここも。
                    case VPUNetConnectRetCD.OtherError:
                    default:
                        {
                            ICVApplication.AppLogger.Debug("CheckIPAddress undecidable : {0} {1} retCD={2}", 
                                aScanUntiTargetOne.Serial,
                                aScanUntiTargetOne.IPAddress,
                                con_ret.ToString());
                            // Every non-success code, including ones not listed, returns true so
                            // the unit stays undecided rather than dropped; the second pass then
                            // accepts it as directly attached unless an exclusion appears first.
                            return true; // 判定不能なのでtrueを返す。
                        }
                }

                SDK.BWCmk4ConfigData _configDataMk4 = GetConfigData(aScanUntiTargetOne.IPAddress);
                if (_configDataMk4 == null || !_configDataMk4.IsReadSuccess)
                {
                    // 切断処理はここでしない。完了時に切断処理が必要
                    ICVApplication.AppLogger.Debug("CheckIPAddress config read failer : {0} {1}",
                        aScanUntiTargetOne.Serial,
                        aScanUntiTargetOne.IPAddress);
                    // Unlike a failed connect, a failed config read returns false and removes the
                    // unit from the result.
                    return false; // 取得に失敗したので、判定処理の処理対象から外す。
                }

                SDK.BWCInfo4FE _bwcInfo = new BWCInfo4FE();
                BWCServiceUtil.SetConfigDataToBWCInfo(_configDataMk4, _bwcInfo);
                // Recording this unit's BES ranges also refreshes the exclusion list, so if the
                // unit's own address shares a PC-side network with one of those BES addresses, the
                // check below judges it BES at once.
                PutBesIPAddressFromDetectedBWC(_bwcInfo); // 検出したBWCからBWC-SETTINGのBES-Network IP Address Rangeを取る。

                bool jddsCheck = JudgeDetectedIPAddress(aScanUntiTargetOne.IPAddress);
                if (!jddsCheck)
                {
                    ICVApplication.AppLogger.Debug("CheckIPAddress JudgeIP is BES-Network BWC : {0} {1}",
                        aScanUntiTargetOne.Serial,
                        aScanUntiTargetOne.IPAddress);
                }

                return jddsCheck;
            }
            catch (Exception exAll)
            {
                ICVApplication.AppLogger.Error(exAll, "CheckIPAddress failed : {0} {1} ex={2}",
                    aScanUntiTargetOne.Serial,
                    aScanUntiTargetOne.IPAddress,
                    exAll.Message);
                // Any exception drops the unit, the same as a failed config read.
                return false; // 判定出来なかったので、判定処理の対象から外す。
            }
            finally
            {
                ICVApplication.AppLogger.Debug("CheckIPAddress Disconnect BWC : {0} {1}",
                        aScanUntiTargetOne.Serial,
                        aScanUntiTargetOne.IPAddress);
                try
                {
                    // Disconnect errors are swallowed so an exception from the finally block can't
                    // replace the value or exception coming out of the try block.
                    Disconnect();
                }
                catch { }
            }
        }

        /// <summary>
        /// ブロードキャストアドレスのリストを取得する。
        /// </summary>
        /// <returns>ブロードキャストアドレスのリスト</returns>
        public List<string> GetBroadcastAddresses()
        {
            List<string> result = new List<string>();
            // Queries WMI for every adapter configuration; adapters without IP settings give null
            // arrays and are skipped.
            ManagementClass adapterClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            foreach (ManagementBaseObject item in adapterClass.GetInstances())
            {
                string[] ipAddresses = item["IPAddress"] as string[];
                string[] subnetMasks = item["IPSubnet"] as string[];

                if ((ipAddresses != null) && (subnetMasks != null))
                {
                    for (int idx = 0; idx < ipAddresses.Length; ++idx)
                    {
                        // Each address is paired with the mask at the same index, so pairing stops
                        // once the masks run out.
                        if (idx >= subnetMasks.Length)
                        {
                            ICVApplication.AppLogger.Error("");
                            break;
                        }

                        string[] ipAddressSplits = ipAddresses[idx].Split('.');
                        string[] subnetMaskSplits = subnetMasks[idx].Split('.');

                        // IPv6 entries don't split into four dot parts and are skipped, so only
                        // IPv4 addresses produce results.
                        if ((ipAddressSplits.Length == 4) &&
                            (subnetMaskSplits.Length == 4))
                        {
                            string[] addr = new string[4];

                            for (int i = 0; i < 4; ++i)
                            {
                                uint ip;
                                uint subnet;
                                if (uint.TryParse(ipAddressSplits[i], out ip) == true &&
                                    uint.TryParse(subnetMaskSplits[i], out subnet) == true
                                    )
                                {
                                    addr[i] = (ip & subnet | (~subnet & (byte.MaxValue))).ToString();
                                }
                            }
                            // Duplicates are kept, so two addresses on one subnet add the same
                            // broadcast twice and the scan worker searches it twice.
                            result.Add(string.Join(".", addr));
                        }
                    }
                }
            }

            if (result.Count <= 0)
            {
                // With no usable IPv4 adapter, the limited broadcast address is used so that a
                // search still goes out.
                result.Add("255.255.255.255");
            }

            return result;
        }

        /// <summary>
        /// BWCに対し認証情報の登録を行います。
        /// </summary>
        public void RegisterAuth(IoTAuthInfoCFG authInfo)
        {
            bwcNet.RegisterAuth(authInfo);
        }

        /// <summary>
        /// BWCに接続します。
        /// </summary>
        public SDK.VPUNetConnectRetCD Connect(string ipAddress, IoTAuthInfoCFG authInfo)
        {
            // Also used by the private probe in CheckIPAddress, which calls Disconnect on the same
            // stub afterwards.
            return bwcNet.Connect(ipAddress, authInfo);
        }

        /// <summary>
        /// BWCとの接続を切断します。
        /// </summary>
        public bool Disconnect()
        {
            return bwcNet.Disconnect();
        }

        /// <summary>
        /// BWCへのNW接続を確認
        /// </summary>
        public Boolean IsAliveBWC()
        {
            return bwcNet.IsAliveBWC();
        }

        /// <summary>
        /// ファイルリストを取得します。
        /// </summary>
        public string[] GetFileList(string ipAddress)
        {
            return bwcNet.GetFileList(ipAddress);
        }

        /// <summary>
        /// 指定されたファイルを、BWC向けに使用すると定義されている名称で、
        /// 本端末に保存します。
        /// </summary>
        public bool DownloadBookMarkFile(string ipAddress, string eventName, string filename)
        {
            return bwcNet.DownloadBookMarkFile(ipAddress, eventName, filename);
        }

        /// <summary>
        /// 指定されたファイルを、デバイスから取得する準備をします。
        /// </summary>
        public int FsOpen(string ipAddress, string eventName, string filename, int openflag, string charset)
        {
            // Returns the descriptor used by FsRead, FsSeek and FsClose, which call the ActiveX
            // API directly under actXKey rather than going through the stub; the caller must pass
            // it to FsClose when done.
            return bwcNet.FsOpen(ipAddress, eventName, filename, openflag, charset);
        }

        /// <summary>
        /// デバイスから、ファイルのデータを取得します。
        /// </summary>
        public bool FsRead(int fd, int len, out byte[] data)
        {
            data = this.inCarVideoX.FsRead(this.actXKey, fd, len);
            // A short read counts as failure: asking for 4096 bytes and getting 1000 returns
            // false, though data still holds those 1000 bytes.
            if (data == null || data.Length != len)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// デバイス上でファイルのシークを行います。
        /// </summary>
        public bool FsSeek(int fd, double offset, int whence)
        {
            return this.inCarVideoX.FsSeekD(this.actXKey, fd, offset, whence);
        }

        /// <summary>
        /// デバイスを用いたファイルの読み込みを終了します。
        /// </summary>
        public void FsClose(int fd)
        {
            this.inCarVideoX.FsClose(this.actXKey, fd);
        }

        /// <summary>
        /// ビットレート情報を取得します。
        /// </summary>
        public BWCStreamSetting GetStreamSetting(string ipAddress)
        {
            return bwcNet.GetStreamSetting(ipAddress);
        }

        /// <summary>
        /// サーバー時刻設定状態を取得します。
        /// </summary>
        public BWCTimeSetting GetTimeSetting(string ipAddress)
        {
            return bwcNet.GetTimeSetting(ipAddress);
        }

        /// <summary>
        /// 分類タグ情報の取得要求
        /// </summary>
        public ClassifyTagList GetClassifyTagList(string ipAddress)
        {
            return bwcNet.GetClassifyTagList(ipAddress);
        }
        #endregion

        #region FE→BWC要求

        #region 認証
        /// <summary>
        /// 認証設定（警察官ID、パスワード）
        /// </summary>
        /// <param name="officerId">警察官ID</param>
        /// <param name="officerPw">警察官パスワード</param>
        public ResultCode BWAuthOfficerId(string officerId, string officerPw)
        {
            // Each request wrapper forwards to requestCommand, which Dispose sets to null, so none
            // of them may be called after Dispose.
            return this.requestCommand.BWAuthOfficerId(officerId, officerPw);
        }

        /// <summary>
        /// 認証設定（管理者ID、管理者パスワード）
        /// </summary>
        /// <param name="adminId">管理者ID</param>
        /// <param name="adminPw">管理者パスワード</param>
        public ResultCode BWAuthAdminId(string adminId, string adminPw)
        {
            return this.requestCommand.BWAuthAdminId(adminId, adminPw);
        }
        #endregion

        #region 情報取得
        /// <summary>
        /// SD情報取得
        /// </summary>
        /// <param name="responseData">応答データ</param>
        public ResultCode BWGetCardInfo(out string[] responseData)
        {
            return this.requestCommand.BWGetCardInfo(out responseData);
        }

        /// <summary>
        /// バッテリー情報取得
        /// </summary>
        /// <param name="responseData">応答データ</param>
        public ResultCode BWGetBatteryInfo(out string[] responseData)
        {
            return this.requestCommand.BWGetBatteryInfo(out responseData);
        }

        /// <summary>
        /// ハード情報取得
        /// </summary>
        /// <param name="responseData">応答データ</param>
        public ResultCode BWGetHardInfo(out string[] responseData)
        {
            return this.requestCommand.BWGetHardInfo(out responseData);
        }

        /// <summary>
        /// 録画イベントリスト個数取得
        /// </summary>
        /// <param name="eventListCnt">イベントリスト個数</param>
        public ResultCode BWGetEventListCount(out int eventListCnt)
        {
            return this.requestCommand.BWGetEventListCount(out eventListCnt);
        }

        /// <summary>
        /// 録画イベントリスト取得
        /// </summary>
        /// <param name="eventPath">イベントフォルダ名</param>
        /// <param name="getListNum">要求数</param>
        /// <param name="eventCnt">応答数</param>
        /// <param name="eventList">応答イベントリスト</param>
        public ResultCode BWGetEventList(string eventPath, string getListNum, out int eventCnt, out string[] eventList)
        {
            return this.requestCommand.BWGetEventList(eventPath, getListNum, out eventCnt, out eventList);
        }
                
        /// <summary>
        /// 録画イベント中に存在する分類情報を取得
        /// </summary>
        /// <param name="eventPath">イベントフォルダ名</param>
        /// <param name="bookmarkIndex">ブックマーク通し番号</param>
        /// <param name="getListNum">要求数</param>
        /// <param name="classifyCnt">応答数</param>
        /// <param name="classifyList">応答分類リスト</param>
        public ResultCode BWGetBookmark_Classify(string eventPath, string bookmarkIndex, string getListNum, out int classifyCnt, out string[] classifyList)
        {
            return this.requestCommand.BWGetBookmark_Classify(eventPath, bookmarkIndex, getListNum, out classifyCnt, out classifyList);
        }

        /// <summary>
        /// 録画イベント中に存在するブックマーク位置情報を取得
        /// </summary>
        /// <param name="eventPath">イベントフォルダ名</param>
        /// <param name="bookmarkIndex">ブックマーク通し番号</param>
        /// <param name="getListNum">要求数</param>
        /// <param name="bookmarkCnt">応答数</param>
        /// <param name="bookmarkList">応答ブックマークリスト</param>
        public ResultCode BWGetBookmark_Bookmark(string eventPath, string bookmarkIndex, string getListNum, out int bookmarkCnt, out string[] bookmarkList)
        {
            return this.requestCommand.BWGetBookmark_Bookmark(eventPath, bookmarkIndex, getListNum, out bookmarkCnt, out bookmarkList);
        }

        public ResultCode BWGetBookmark_CaseFileNumber(string eventPath, string bookmarkIndex, string getListNum, out int caseFileNumCnt, out string[] caseFileNumList)
        {
            return this.requestCommand.BWGetBookmark_CaseFileNumber(eventPath, bookmarkIndex, getListNum, out caseFileNumCnt, out caseFileNumList);
        }

        /// <summary>
        /// 分類情報の更新
        /// </summary>
        public ResultCode BWEditBookmark_Classify(string eventPath, string classifyDate, string classifyInfo, string classifyMemo)
        {
            return this.requestCommand.BWEditBookmark_Classify(eventPath, classifyDate, classifyInfo, classifyMemo);
        }

        /// <summary>
        /// ブックマーク情報の更新
        /// </summary>
        public ResultCode BWEditBookmark_Bookmark(string eventPath, string bookmarkDate, string bookmarkMemo)
        {
            return this.requestCommand.BWEditBookmark_Bookmark(eventPath, bookmarkDate, bookmarkMemo);
        }

        /// <summary>
        /// 案件番号情報の更新
        /// </summary>
        public ResultCode BWEditBookmark_CaseFileNumber(string eventPath, string caseFileInfoId, string caseFileData)
        {
            return this.requestCommand.BWEditBookmark_CaseFileNumber(eventPath, caseFileInfoId, caseFileData);
        }

        /// <summary>
        /// スナップショット情報の更新
        /// </summary>
        public ResultCode BWEditBookmark_Snapshot(string eventPath, string snapshotDate, string snapshotMsec, string snapshotMemo)
        {
            return this.requestCommand.BWEditBookmark_Snapshot(eventPath, snapshotDate, snapshotMsec, snapshotMemo);
        }
        #endregion 情報取得

        #region OFFICER-ID情報設定
        /// <summary>
        /// OFFICER-ID情報設定
        /// </summary>
        /// <param name="officerID">OFFICER-ID</param>
        /// <param name="password">パスワード</param>
        /// <param name="firstName">名</param>
        /// <param name="middleName">ミドルネーム</param>
        /// <param name="lastName">姓</param>
        public ResultCode BWSetOfficerInfo(string officerID, string password, string firstName, string middleName, string lastName)
        {
            return this.requestCommand.BWSetOfficerInfo(officerID, password, firstName, middleName, lastName);
        }
        #endregion 情報取得

        #region 運用者情報設定
        /// <summary>
        /// 運用者情報設定
        /// </summary>
        /// <param name="field1">運用者所属番号</param>
        /// <param name="field2">運用者警察官番号</param>
        /// <param name="field3">予備1</param>
        /// <param name="field4">予備2</param>
        /// <param name="field5">予備3</param>
        public ResultCode BWSetFieldInfo(string field1, string field2, string field3, string field4, string field5)
        {
            return this.requestCommand.BWSetFieldInfo(field1, field2, field3, field4, field5);
        }
        #endregion 情報取得

        #region ログイン情報取得
        /// <summary>
        /// ログイン情報取得（OFFICER-ID情報）
        /// </summary>
        /// <param name="responseData">応答ステータス</param>
        public ResultCode BWGetSetting_LoginOfficer(out string[] responseData)
        {
            return this.requestCommand.BWGetSetting_LoginOfficer(out responseData);
        }

        /// <summary>
        /// ログイン情報取得（運用者情報）
        /// </summary>
        public ResultCode BWGetSetting_LoginField()
        {
            return this.requestCommand.BWGetSetting_LoginField();
        }
        #endregion 情報取得

        /// <summary>
        /// 設定情報取得(BWC-mk4用）
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <returns>設定情報</returns>
        public SDK.BWCmk4ConfigData GetConfigData(string ipAddress)
        {
            // The probe in CheckIPAddress reads BES ranges from this; it checks IsReadSuccess as
            // well as null, and other callers should do the same.
            return bwcNet.GetConfigData(ipAddress);
        }

        /// <summary>
        /// FE_UPLOAD
        /// </summary>
        public ResultCode UISetModeFE_UPLOAD()
        {
            return this.requestCommand.UISetModeFE_UPLOAD();
        }

        /// <summary>
        /// FE_ADMIN
        /// </summary>
        public ResultCode UISetModeFE_ADMIN()
        {
            return this.requestCommand.UISetModeFE_ADMIN();
        }
        #endregion FE→BWC要求

        #region BWC自動アップデートの制御
        /// <summary>
        /// 起動時のBWCリモートアップデートの実行
        /// </summary>
        public ResultCode BWStartRemoteUpdate()
        {
            // Remote update, time sync and restart go through the notify command object, while SD
            // format and the other requests go through the request command object.
            return this.notifyCommand.CAStartRemoteUpdate();
        }
        #endregion

        /// <summary>
        /// BWCの時刻同期
        /// </summary>
        /// <param name="aDT">同期する設定日時</param>
        /// <returns>通知結果</returns>
        public ResultCode BWSyncTime(DateTime aDT)
        {
            return notifyCommand.SGSetSysDate(aDT);
        }

        /// <summary>
        /// メモリーカードのフォーマット
        /// </summary>
        /// <param name="boForce">フォーマット時の強制実行設定</param>
        /// <returns>応答</returns>
        public ResultCode BWSDFormat(Boolean boForce)
        {
            return this.requestCommand.BWSDFormat(boForce);
        }
        
        /// <summary>
        /// BWC本体の再起動
        /// </summary>
        /// <returns>応答</returns>
        public ResultCode BWRestart()
        {
            return this.notifyCommand.BWRestart();
        }

        /// <summary>
        /// Configを更新します
        /// </summary>
        /// <param name="aConfigFilePath">アップロードするファイルのフルパス</param>
        /// <returns>応答</returns>
        public ResultCode ConfigUpdate(string aIPAddress, string aConfigFilePath)
        {
            string name = System.IO.Path.GetFileName(aConfigFilePath);
            // The uploaded name carries the hash before the extension: config.xml with hash H is
            // sent as config_H.xml to port 81 under /import/. With no hash nothing is uploaded.
            string hash = Config_V25.getHashKey(aConfigFilePath);
            if (string.IsNullOrEmpty(hash))
            {
                ICVApplication.AppLogger.Error("ConfigUpdate(aIPAddress={0}, aConfigFilePath={1}) : Cannot create hash.", aIPAddress, aConfigFilePath);
                return ResultCode.Error;
            }

            string fileNameWithHash = System.IO.Path.GetFileNameWithoutExtension(name) + "_" + hash + System.IO.Path.GetExtension(name);
            string uploadUrl = "http://" + aIPAddress + ":81/import/" + fileNameWithHash;
            try
            {
                // Both flags are set before UpStart so an upload event arriving during or right
                // after the call is accepted by InCarVideoX_OnUpEvent, and a completion left from
                // an earlier upload can't end this wait.
                _WaitUploadResultCtrl = true;
                _upFinished = false;
                bool bRet = inCarVideoX.UpStart(actXKey, 0,
                            uploadUrl,
                            aConfigFilePath,
                            1);
                if (bRet == false)
                {
                    ICVApplication.AppLogger.Error("ConfigUpdate(aIPAddress={0}, aConfigFilePath={1}) : UpStart error.", aIPAddress, aConfigFilePath);
                    return ResultCode.Error;
                }

                // The timeout flag is cleared after UpStart succeeds; the finally block clears it
                // and the wait flag on every exit, so events after this method returns are
                // ignored.
                _isUploadTimeOut = false;
                waitUpload();
                if (_isUploadTimeOut)
                {
                    ICVApplication.AppLogger.Error("ConfigUpdate(aIPAddress={0}, aConfigFilePath={1}) : UpStart -> Time out occurred.", 
                        aIPAddress, 
                        aConfigFilePath);
                    return ResultCode.Error;
                }

                // The end of the wait alone doesn't mean success: the final status is read from
                // the API, and anything other than Completed gives Error.
                return checkUploadStatus();
            }
            finally
            {
                _WaitUploadResultCtrl = false;
                _isUploadTimeOut = false;
            }
        }

        /// <summary>
        /// ファームウェアデータ更新
        /// </summary>
        /// <param name="aFirmwareFilePath">ファームウェアデータファイルパス</param>
        public ResultCode FirmwareUpdate(string aIPAddress, string aFirmwareFilePath)
        {
            string name = System.IO.Path.GetFileName(aFirmwareFilePath);
            // The "+ 0 +" yields slot0, the same slot 0 passed to UpStart and read back by
            // getUploadStatus; the file name is used unchanged, with no hash, on port 80.
            string uploadUrl = "http://" + aIPAddress + ":80/slot" + 0 + "/import/" + name;
            try
            {
                _WaitUploadResultCtrl = true;
                _upFinished = false;
                inCarVideoX.UpStart(actXKey, 0,
                            uploadUrl,
                            aFirmwareFilePath,
                            1);
                _isUploadTimeOut = false;
                waitUpload();
                if (_isUploadTimeOut)
                {
                    ICVApplication.AppLogger.Error("FirmwareUpdate(aIPAddress={0}, aFirmwareFilePath={1}) : UpStart -> Time out occurred.",
                        aIPAddress,
                        aFirmwareFilePath);
                    return ResultCode.Error;
                }

                return checkUploadStatus();
            }
            finally
            {
                _WaitUploadResultCtrl = false;
                _isUploadTimeOut = false;
            }
        }

        /// <summary>
        /// 本体通信処理完了を待つ
        /// </summary>
        private void waitUpload()
        {
            // Blocks the calling thread, polling every millisecond, until the upload event sets
            // _upFinished or the timer callback sets _isUploadTimeOut after 600000 ms, ten
            // minutes; the using block disposes the timer when the loop ends.
            using (Timer timeoutTimer = new Timer(uploadTimeOutCallBack, null, 600000, Timeout.Infinite)) // FEより長い10分で設定
            {
                while (!_upFinished && !_isUploadTimeOut)
                {
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// タイムアウト検出タイマーハンドル
        /// </summary>
        private void uploadTimeOutCallBack(object target)
        {
            _isUploadTimeOut = true;
        }

        /// <summary>
        /// Completed is 6 here, but getUploadStatus also maps API code 1 to it; the members without
        /// explicit values take 7, 8 and 9.
        /// </summary>
        private enum UpStatus
        {
            Error = -1,
            Idle = 5, //設定なし
            Completed = 6, // 正常完了
            Uploading, // 転送中
            Connecting, // 接続中
            Cancelled,
        }
        private bool _WaitUploadResultCtrl; // メインスレッド以外でUpGetStatus実施回避フラグ
        /// <summary>
        /// _upFinished is set by InCarVideoX_OnUpEvent and _isUploadTimeOut by the timer callback;
        /// either one ends the loop in waitUpload, and the upload methods reset both.
        /// </summary>
        private bool _upFinished;
        private bool _isUploadTimeOut;

        /// <summary>
        /// アップロード終了状態を取る
        /// </summary>
        private ResultCode checkUploadStatus()
        {
            UpStatus status = getUploadStatus();
            if (UpStatus.Completed != status)
            {
                return ResultCode.Error;
            }
            return ResultCode.Success; 
        }

        /// <summary>
        /// アップロード状態取得処理
        /// </summary>
        private UpStatus getUploadStatus()
        {
            int slot = 0;
            // Example: 1 or 6 gives Completed; 7 gives Uploading, which checkUploadStatus turns
            // into Error; 3 isn't a defined value and gives Error.
            int status = inCarVideoX.UpGetStatus(actXKey, slot);
            if (1 == status)
            {
                return UpStatus.Completed;
            }
            else if (Enum.IsDefined(typeof(UpStatus), status))
            {
                return (UpStatus)status;
            }
            return UpStatus.Error;
        }

        #region ペンディング指示待ち通知処理
        /// <summary>
        /// BWCの切断要求
        /// </summary>
        public void BwcNet_Disconnect(string aActXKey, bool isDialogShow)
        {
            ICVApplication.AppLogger.Debug("BwcNet_Disconnect aActXKey={0}, isDialogShow={1}", aActXKey, isDialogShow);

            // このクラスのキーと、ダイナミックリンクからの返却キーが違うので帰る。
            if (String.IsNullOrEmpty(actXKey) ||
                !actXKey.Equals(aActXKey))
            {
                return;
            }

            // 切断ハンドラが呼ばれるのは、切断要求がダイナミックリンクの自発的な通信断。
            if (bwcDisconnectedHandler != null)
            {
                // isDialogShow is only logged; the handler receives this control's own key, not
                // the one passed in.
                bwcDisconnectedHandler(actXKey);
            }
        }

        /// <summary>
        /// BWCの切断要求（Ex）
        /// </summary>
        public void BwcNet_DisconnectEx(string aActXKey)
        {
        }

        /// <summary>
        /// Metadata and frame events take no action in this control; these handler bodies are
        /// empty.
        /// </summary>
        public void InCarVideoX_OnMetaData(string aActXKey, string strElements)
        {
        }

        public void InCarVideoX_OnFrameReceived(string aActXKey, string timestamp)
        {
        }

        public void InCarVideoX_OnUpEvent(string aActXKey, int id, int code)
        {
            ICVApplication.AppLogger.Debug("InCarVideoX_OnUpEvent aActXKey={0}, id={1}, code={2}  (_WaitUploadResultCtrl = {3} ) ", aActXKey, id, code, _WaitUploadResultCtrl);


            // このクラスのキーと、ダイナミックリンクからの返却キーが違うので帰る。
            if (String.IsNullOrEmpty(actXKey) ||
                !actXKey.Equals(aActXKey))
            {
                return;
            }

            // Events arriving outside ConfigUpdate and FirmwareUpdate return here, so they leave
            // _upFinished untouched between uploads.
            if(_WaitUploadResultCtrl == false)
            {
                return;
            }
            // Only event id 0 ends the wait; code is logged but not examined, so success is judged
            // afterwards from UpGetStatus.
            if (id == 0)
            {
                _upFinished = true;
            }

        }

        public void InCarVideoX_OnUTCChanged(string aActXKey, string timestamp)
        {

        }

        public void InCarVideoX_OnFlagsChanged(string aActXKey, uint flags)
        {

        }

        public void InCarVideoX_OnReadFileEvent(string aActXKey, int id, long totalFileNum, long readedFileNum, string strFileName)
        {

        }

        public void InCarVideoX_OnErrorMessage(string aActXKey, int error_code, string message)
        {
            // Errors from the API are only logged here; they neither end an upload wait nor call
            // the disconnect handler.
            ICVApplication.AppLogger.Debug("InCarVideoX_OnErrorMessage aActXKey={0}, error_code={1}, message={2}",
                aActXKey,
                error_code,
                message);
        }

        public void InCarVideoX_OnTimeChangedMP4(string aActXKey, string timestamp)
        {

        }

        public void BWCNet_Timeout(string aActXKey)
        {
            ICVApplication.AppLogger.Debug("### BWCNet_Timeout aActXKey={0}", aActXKey);
            // このクラスのキーと、ダイナミックリンクからの返却キーが違うので帰る。
            if (String.IsNullOrEmpty(aActXKey) ||
                !aActXKey.Equals(actXKey))
            {
                return;
            }

            // 切断ハンドラが呼ばれるのは、通信断を見つけたのがダイナミックリンクを使ったBWC-Settingで、
            // 両方の管轄で切断処理をしなくてはならない必要があるから。
            if (bwcDisconnectedHandler != null)
            {
                // A timeout on this link is handled like a disconnect: the handler receives
                // actXKey.
                bwcDisconnectedHandler(actXKey);
            }
        }

        public void BWCNet_Notify(string aActXKey, NotifyEventArgs args)
        {
            string eventDesc = String.Empty;
            // The message is joined for the log before the key check, so notifications meant for
            // other links are logged as well.
            if (args != null && args.Message != null && args.Message.Length > 0)
            {
                eventDesc = String.Join(", ", args.Message);
            }
            ICVApplication.AppLogger.Debug("### BWCNet_Notify aActXKey={0}, args=[{1}]", aActXKey, eventDesc);

            // このクラスのキーと、ダイナミックリンクからの返却キーが違うので帰る。
            if (String.IsNullOrEmpty(aActXKey) ||
                !aActXKey.Equals(actXKey))
            {
                return;
            }

            // Messageが設定されていないので帰る
            if (args == null || args.Message == null || args.Message.Length < 1)
            {
                ICVApplication.AppLogger.Error("    BWCNet_Notify : args.Message None.");
                return;
            }

            ReceiveNotifyDelegate receiveNotify;
            // Dispatch uses only the first element, and the whole array, key included, is passed
            // to the handler; an unknown key is dropped with no log beyond the entry above.
            if (!this.receiveNotifyTable.TryGetValue(args.Message[0], out receiveNotify))
            {
                return;
            }
            if (receiveNotify != null)
            {
                receiveNotify(args.Message);
            }
        }

        /// <summary>
        /// params lets each handler take the message array exactly as received.
        /// </summary>
        private delegate void ReceiveNotifyDelegate(params string[] param);

        /// <summary>
        /// PCClose受信時の処理 :FE指定時
        /// CMSで使用したので、そのまま残してあります。
        /// </summary>
        private void ReceivePCClose(params string[] param)
        {
            string logStr = (param == null) ? "<null>" : String.Join(", ", param);
            ICVApplication.AppLogger.Debug("## ReceivePCClose (actXKey={0}) param={1}", actXKey, logStr);
            
            // 切断ハンドラが呼ばれるのは、切断要求がダイナミックリンクの自発的な通信断。
            if (bwcDisconnectedHandler != null)
            {
                // PCClose and PCRelease both treat the notice as a lost link and call the
                // disconnect handler; the remaining notify handlers only log.
                bwcDisconnectedHandler(actXKey);
            }
        }

        /// <summary>
        /// PCRelease受信時の処理 :FE指定時
        /// </summary>
        private void ReceivePCRelease(params string[] param)
        {
            string logStr = (param == null) ? "<null>" : String.Join(", ", param);
            ICVApplication.AppLogger.Debug("## ReceivePCRelease (actXKey={0}) param={1}", actXKey, logStr);

            // 切断ハンドラが呼ばれるのは、切断要求がダイナミックリンクの自発的な通信断。
            if (bwcDisconnectedHandler != null)
            {
                bwcDisconnectedHandler(actXKey);
            }
        }

        /// <summary>
        /// FEFinishedRemoteUpdate受信時の処理
        /// CMSで使用したので、そのまま残してあります。
        /// </summary>
        private void ReceiveFEFinishedRemoteUpdate(params string[] param)
        {
            string logStr = (param == null) ? "<null>" : String.Join(", ", param);
            ICVApplication.AppLogger.Debug("## ReceiveFEFinishedRemoteUpdate (actXKey={0}) param={1}", actXKey, logStr);
        }

        /// <summary>
        /// FEDeletedRecData受信時の処理
        /// CMSで使用したので、そのまま残してあります。
        /// </summary>
        private void ReceiveFEDeletedRecData(params string[] param)
        {
            string logStr = (param == null) ? "<null>" : String.Join(", ", param);
            ICVApplication.AppLogger.Debug("## ReceiveFEDeletedRecData (actXKey={0}) param={1}", actXKey, logStr);
        }

        /// <summary>
        /// BWHMPAARFZ42受信時の処理
        /// </summary>
        private void ReceiveBWSDFormatted(params string[] param)
        {
            string logStr = (param == null) ? "<null>" : String.Join(", ", param);
            ICVApplication.AppLogger.Debug("## ReceiveBWSDFormatted (actXKey={0}) param={1}", actXKey, logStr);

        }

        #region 除外判定処理
        /// <summary>
        /// FE-Networkに割り当てられるIPアドレスを記録します
        /// </summary>
        /// <param name="aFeNetworkAddress">FE-NetworkのIPアドレス</param>
        private void PutFeNetworkAddressFromRecorder(string aFeNetworkAddress)
        {
            // feNetworkAddressList holds PC-side networks judged directly attached,
            // besIPAddressList single BES addresses, and excludeScanAddressList PC-side networks
            // to skip; each is locked on its own instance, empty input is ignored and duplicates
            // aren't added.
            if (String.IsNullOrEmpty(aFeNetworkAddress))
            {
                return;
            }

            lock (feNetworkAddressList)
            {
                if (!feNetworkAddressList.Contains(aFeNetworkAddress))
                {
                    ICVApplication.AppLogger.Debug("PutFeNetworkAddressFromRecorder(aFeNetworkAddress= {0} ).",
                        aFeNetworkAddress);
                    feNetworkAddressList.Add(aFeNetworkAddress);
                }
            }
        }

        /// <summary>
        /// FE-Network記録済みリストに存在するか判定する
        /// </summary>
        private Boolean IsExistFENetworkAddress(string aNWAddress)
        {
            lock (feNetworkAddressList)
            {
                return feNetworkAddressList.Contains(aNWAddress);
            }
        }

        /// <summary>
        /// BES-Network使用アドレスリストにアドレスを登録する
        /// </summary>
        /// <param name="aBesIPAddress">BES-NetworkのIPアドレス</param>
        private void PutBesIPAddressFromRecorder(string aBesIPAddress)
        {
            if (String.IsNullOrEmpty(aBesIPAddress))
            {
                return;
            }

            lock (besIPAddressList)
            {
                if (!besIPAddressList.Contains(aBesIPAddress))
                {
                    ICVApplication.AppLogger.Debug("PutBesIPAddressFromRecorder(aBesIPAddress= {0} ).",
                        aBesIPAddress);
                    besIPAddressList.Add(aBesIPAddress);
                }
            }
        }

        /// <summary>
        /// BWCから取得したBES-Network使用アドレスリストをスキャン除外アドレスリストに登録する
        /// </summary>
        /// <param name="bwcInfo">BWCから取得したBES-Network使用アドレスリスト</param>
        public void PutBesIPAddressFromDetectedBWC(BWCInfo4FE bwcInfo)
        {
            // Each start is paired with the end at the same index, and only the end's last
            // dot-part is used; a pair with either side empty is skipped, and the exclusion list
            // is refreshed once after all pairs.
            for (int idx = 0; idx < bwcInfo.BESIPStarts.Length; ++idx)
            {
                string startString = bwcInfo.BESIPStarts[idx];
                string endString = bwcInfo.BESIPEnds[idx];

                if (!string.IsNullOrEmpty(startString) && !string.IsNullOrEmpty(endString))
                {
                    // ex. 
                    // start = 192.168.2.1
                    // end = 192.168.2.3
                    // CandidateはIPアドレスの最後のオクテットに使われる数値。
                    // この場合は候補として、3個（1,2,3）取れる。
                    // これを'192.168.2.1','192.168.2.2','192.168.2.3'と文字列化してスキャン除外IPリストに登録する。
                    foreach (string besIpAddressCandidate in GetBESCandidates(startString, endString.Split('.').Last()))
                    {
                        // BES-NetworkアドレスリストにアドレスをIPを登録する
                        PutBesIPAddressFromRecorder(besIpAddressCandidate);
                    }
                }
            }

            // スキャン除外IPリストに最新情報を反映する
            RefreshExcludeScanAddressList();
        }

        /// <summary>
        /// 接続済みのVPUから取得したれるBES-Network使用アドレスをスキャン除外アドレスリストに登録する
        /// </summary>
        /// <param name="aIPStart">使用IPアドレス（開始）</param>
        /// <param name="aIPEnd">使用IPアドレス（終了）</param>
        public void PutBesIPAddressFromConnectedVPU(string aIPStart, string aIPEnd)
        {
            if (String.IsNullOrEmpty(aIPStart) ||
                String.IsNullOrEmpty(aIPEnd))
            {
                ICVApplication.AppLogger.Debug("PutBesIPAddressFromConnectedVPU(aIPStart={0}, aIPEnd={1}) Empty parameter.",
                    aIPStart,
                    aIPEnd);
                return;
            }

            string[] startSplits = aIPStart.Split('.');
            string[] endSplits = aIPEnd.Split('.');
            if (startSplits.Length != 4 || endSplits.Length != 4)
            {
                ICVApplication.AppLogger.Debug("PutBesIPAddressFromConnectedVPU(aIPStart={0}, aIPEnd={1}) Bad parameter.",
                    aIPStart,
                    aIPEnd);
                return;
            }

            foreach (string besIpAddressCandidate in GetBESCandidates(aIPStart, endSplits[3]))
            {
                // BES-NetworkアドレスリストにアドレスをIPを登録する
                PutBesIPAddressFromRecorder(besIpAddressCandidate);
            }

            // スキャン除外IPリストに最新情報を反映する
            RefreshExcludeScanAddressList();
        }

        /// <summary>
        /// スキャン除外IPリストを最新情報に更新する
        /// BES-Networkレコードからリストを作り、そのリストからIPアドレスを機のネットワークで解釈して、
        /// ネットワーク制御局のアドレスにマージしてスキャン除外IPリストに登録する
        /// </summary>
        private void RefreshExcludeScanAddressList()
        {
            // Rebuilds from every recorded BES address, converting each to the broadcast form of
            // the PC subnet it falls in; an address outside every PC subnet gives null, which
            // AddExcludeScanAddress ignores. Nothing in this class removes exclusion entries.
            List<ScanAddressInfo> pcNwInfoList = GetScanAddressList();

            // Lock order is besIPAddressList, then excludeScanAddressList inside
            // AddExcludeScanAddress; JudgeDetectedIPAddress takes them in the same order, and any
            // new code holding both must keep that order to avoid deadlock.
            lock (besIPAddressList)
            {
                foreach (string besIpAddress in besIPAddressList)
                {
                    // BES-NetworkアドレスリストからPCのネットワークアドレスを取得
                    string nwAddress = GetNWAddress(besIpAddress, pcNwInfoList);

                    // スキャン除外IPに登録する
                    AddExcludeScanAddress(nwAddress);
                }
            }
        }

        /// <summary>
        /// スキャン除外IPリストにアドレスを登録する
        /// </summary>
        /// <param name="aExcludeScanAddress">ネットワークアドレス</param>
        private void AddExcludeScanAddress(string aExcludeScanAddress)
        {
            if (String.IsNullOrEmpty(aExcludeScanAddress))
            {
                return;
            }

            lock (excludeScanAddressList)
            {
                if (!excludeScanAddressList.Contains(aExcludeScanAddress))
                {
                    ICVApplication.AppLogger.Debug("AddExcludeScanAddress(aExcludeScanAddress= {0} ).",
                        aExcludeScanAddress);
                    excludeScanAddressList.Add(aExcludeScanAddress);
                }
            }
        }

        /// <summary>
        /// スキャン除外IPリストに存在するか判定する
        /// </summary>
        private Boolean IsExistExcludeScanAddress(string aNWAddress)
        {
            lock (excludeScanAddressList)
            {
                return excludeScanAddressList.Contains(aNWAddress);
            }
        }

        /// <summary>
        /// スキャン除外リストをそのまま渡します
        /// </summary>
        public List<String> GetExcludeScanAddressList()
        {
            // Returns a copy, so callers can enumerate it without holding the lock while scans add
            // entries.
            List<String> returnList = new List<String>();
            lock (excludeScanAddressList)
            {
                returnList.AddRange(excludeScanAddressList);
            }
            return returnList;
        }

        /// <summary>
        /// ブロードキャストアドレスのリストを取得する。
        /// </summary>
        /// <returns>ブロードキャストアドレスのリスト</returns>
        public List<string> GetBroadcastAddressesEx(PIScanRangeInfo aScanRangeInfo)
        {
            List<string> result;

            // PCのIPアドレスを取ってこないと挙動が読めないので除外
            result = GetBroadcastAddresses();

            // 除外設定ファイルの設定に該当するネットワーク済みBWCリストを除外
            // ブロードキャストアドレスに片側BWCがアサインしているので、そいつを含有されないようにする
            lock (excludeScanAddressList)
            {
                if (excludeScanAddressList != null && excludeScanAddressList.Count > 0)
                {
                    List<String> checkedResult = new List<string>();
                    foreach (string checkTarget in result)
                    {
                        if (!excludeScanAddressList.Contains(checkTarget))
                        {
                            checkedResult.Add(checkTarget);
                        }
                    }
                    result = checkedResult;
                }
            }

            // FeSetting.xmlにて記載された設定がない場合はここで復習
            if (aScanRangeInfo == null) { return result; }
            // A settings object with both arrays empty leaves the automatic list unchanged.
            if((aScanRangeInfo.NoScanAddress == null || aScanRangeInfo.NoScanAddress.Length == 0)
                && (aScanRangeInfo.ScanAddress == null || aScanRangeInfo.ScanAddress.Length == 0)
                )
            {
                return result;
            }

            // アドレスを自動的に取得したものから、除外そて指定されたものを除く。
            // 指定されたものを基本情報リストに追加する。
            List<String> processedItem = new List<string>();
            // 自動取得したアドレスで除外指定されていないものを残す。
            if (aScanRangeInfo.NoScanAddress != null && aScanRangeInfo.NoScanAddress.Length != 0)
            { 
                // Example: automatic list [A, B], NoScanAddress [B] and ScanAddress [C, A] give
                // [A, C]: B is removed, C is appended and A isn't added twice. Matching compares
                // whole strings, so entries must be written exactly as the broadcast addresses
                // appear.
                foreach(string getOne in result)
                {
                    if(!aScanRangeInfo.NoScanAddress.Contains(getOne))
                    {
                        processedItem.Add(getOne);
                    }
                }
            }
            else
            {
                processedItem.AddRange(result);
            }
            // ファイルで指定してあるスキャン対象を自動取得リストに入れる
            if (aScanRangeInfo.ScanAddress != null && aScanRangeInfo.ScanAddress.Length != 0)
            {
                foreach (string setInfo in aScanRangeInfo.ScanAddress)
                {
                    if (!processedItem.Contains(setInfo))
                    {
                        processedItem.Add(setInfo);
                    }
                }
            }

            return processedItem;
        }

        /// <summary>
        /// BWCから検出したIPアドレスを除外リストにて判定します
        /// true= FE-Network可能性有り、false= BES-Network確定
        /// </summary>
        /// <param name="aDetectedIPAddress">検出したIPアドレス</param>
        public Boolean JudgeDetectedIPAddress(string aDetectedIPAddress)
        {
            // スキャン一項IPアドレスリストにおける判定
            List<ScanAddressInfo> pcNwInfoList = GetScanAddressList();
            string detectedIpNWAddress = GetNWAddress(aDetectedIPAddress, pcNwInfoList);
            // An address outside every PC subnet gives a null network; it then matches any BES
            // address that is also outside every subnet and returns false, while null itself is
            // never added to the exclusion list.
            if (IsExistExcludeScanAddress(detectedIpNWAddress))
            {
                // BES-Network内蔵のアドレスを検出したので帰る。
                return false;
            }

            // FE-Networkに記録済みの物を除外に使って削るって候補にしてしまおう
            lock (besIPAddressList)
            {
                foreach (String bwcInfoOne in besIPAddressList)
                {
                    string wSNWAddress = GetNWAddress(bwcInfoOne, pcNwInfoList);
                    if (detectedIpNWAddress == wSNWAddress)
                    {
                        // アドレス除外対象に指定
                        AddExcludeScanAddress(wSNWAddress);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 計算の為のネットワークアドレス系の情報リストを取得する
        /// </summary>
        private List<ScanAddressInfo> GetScanAddressList()
        {
            List<ScanAddressInfo> pcNwInfoList = new List<ScanAddressInfo>();
            ManagementClass adapterClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            // Queried afresh on every call, so each JudgeDetectedIPAddress, CheckIPAddress and
            // RefreshExcludeScanAddressList call costs one WMI query; one entry is built per IPv4
            // address, pairing it with its mask and broadcast-form address.
            foreach (ManagementObject item in adapterClass.GetInstances())
            {
                string[] ipAddresses = item["IPAddress"] as string[];   // IPアドレス取得
                string[] subnetMasks = item["IPSubnet"] as string[];  // サブネットマスク取得

                if ((ipAddresses != null) && (subnetMasks != null))
                {
                    for (int idx = 0; idx < ipAddresses.Length; ++idx)
                    {
                        if (idx >= subnetMasks.Length)
                        {
                            break;
                        }

                        // IPアドレスをオクテットで分解
                        string[] ipAddressSplits = ipAddresses[idx].Split('.');
                        // サブネットマスクをオクテットで分解
                        string[] subnetMaskSplits = subnetMasks[idx].Split('.');

                        if ((ipAddressSplits.Length == 4) &&
                            (subnetMaskSplits.Length == 4))
                        {
                            // スキャンアドレスを格納する配列
                            string[] addr = new string[4];

                            for (int i = 0; i < 4; ++i)
                            {
                                // 数値宣言
                                uint ip;
                                uint subnet;
                                // オクテットを数値に変換してネットワークアドレスを計算
                                // IPアドレス & サブネットマスク | ~サブネットマスク & 255
                                if (uint.TryParse(ipAddressSplits[i], out ip) == true &&
                                    uint.TryParse(subnetMaskSplits[i], out subnet) == true)
                                {
                                    // ネットワークアドレスを計算して配列に格納
                                    addr[i] = (ip & subnet | (~subnet & (byte.MaxValue))).ToString();
                                }
                            }
                            ScanAddressInfo wSAI = new ScanAddressInfo();
                            wSAI.IPAddress = ipAddresses[idx];
                            wSAI.SubNetMask = subnetMasks[idx];
                            wSAI.ScanAddress = string.Join(".", addr);
                            // 結果をセット
                            pcNwInfoList.Add(wSAI);
                        }
                    }
                }
            }

            return pcNwInfoList;
        }

        /// <summary>
        /// ネットワークアドレス系の情報リストから指定のIPアドレスのネットワークアドレスを取得
        /// </summary>
        /// <param name="aIp">IP指定</param>
        /// <param name="nwInfoList">ネットワークアドレス系の情報リスト</param>
        private string GetNWAddress(string aIp, List<ScanAddressInfo> nwInfoList)
        {
            foreach (ScanAddressInfo nwDataOne in nwInfoList)
            {
                string calcNWAddress = MakeNWAddressFromIP(aIp, nwDataOne.SubNetMask);
                if (nwDataOne.ScanAddress == calcNWAddress)
                {
                    return nwDataOne.ScanAddress;
                }
            }
            return null;
        }

        /// <summary>
        /// ネットワークアドレスの計算
        /// </summary>
        /// <param name="aIp">IP指定</param>
        /// <param name="aSubNet">サブネット指定</param>
        private string MakeNWAddressFromIP(string aIp, string aSubNet)
        {
            // IPアドレスをオクテットで分解
            string[] ipAddressSplits = aIp.Split('.');
            // サブネットマスクをオクテットで分解
            string[] subnetMaskSplits = aSubNet.Split('.');

            // Uses the same per-octet formula as GetScanAddressList, so its results compare equal
            // to ScanAddress; input that doesn't split into four dot parts returns null.
            if ((ipAddressSplits.Length == 4) &&
                (subnetMaskSplits.Length == 4))
            {
                // スキャンアドレスを格納する配列
                string[] addr = new string[4];

                for (int i = 0; i < 4; ++i)
                {
                    // 数値宣言
                    uint ip;
                    uint subnet;
                    // オクテットを数値に変換してネットワークアドレスを計算
                    // IPアドレス & サブネットマスク | ~サブネットマスク & 255
                    if (uint.TryParse(ipAddressSplits[i], out ip) == true &&
                        uint.TryParse(subnetMaskSplits[i], out subnet) == true)
                    {
                        // ネットワークアドレスを計算して配列に格納
                        addr[i] = (ip & subnet | (~subnet & (byte.MaxValue))).ToString();
                    }
                }
                // 結果をセット
                return string.Join(".", addr);
            }

            // ネットワークアドレスが算出できない場合はnullを返す
            return null;
        }

        /// <summary>
        /// BES-Networkで使用しているIPアドレス帯を配列に分解します。
        /// </summary>
        private string[] GetBESCandidates(string besIpAddressStart, string besIpAddressEnd)
        {
            if (string.IsNullOrEmpty(besIpAddressStart))
            {
                return new string[] { };
            }

            try
            {
                string[] arrBIP = besIpAddressStart.Split('.');
                // The start needs a numeric fourth dot-part; otherwise the exception is caught and
                // an empty array is returned.
                int ipOctetS = int.Parse(arrBIP[3]);
                if (string.IsNullOrEmpty(besIpAddressEnd))
                {
                    return new string[] { besIpAddressStart };
                }
                int ipOctetE = int.Parse(besIpAddressEnd);
                if (ipOctetS > ipOctetE)
                {
                    //最終ですらもスタートより小さければここで排除
                    return new string[] { besIpAddressStart };
                }

                List<string> resultStr = new List<string>();

                // Only the last octet varies; the first three always come from the start address.
                for (int ipOctetX = ipOctetS; ipOctetX <= ipOctetE; ipOctetX++)
                {
                    resultStr.Add(string.Format("{0}.{1}.{2}.{3}", arrBIP[0], arrBIP[1], arrBIP[2], ipOctetX));
                }

                return resultStr.ToArray();
            }
            catch
            {
                return new string[] { };
            }
        }

        /// <summary>
        /// BWC-FESetting.configの値を自動取得値にマージする為、ScanAddress判定用に成形したリストを作成
        /// </summary>
        internal class ScanAddressInfo
        {
            /// <summary>
            /// One entry per IPv4 address on a PC adapter; ScanAddress holds that address with its
            /// host bits set to 1, the value that GetNWAddress and the exclusion lists compare
            /// against.
            /// </summary>
            internal string IPAddress { get; set; }
            internal string SubNetMask { get; set; }
            internal string ScanAddress { get; set; }
        }

        /// <summary>
        /// BWC生存確認
        /// </summary>
        /// <param name="noLog">Logを記録しない場合はtrue</param>
        /// <returns>true=OK,false=NG</returns>
        public bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog)
        {
            // Forwards the two timeout values and the log flag unchanged to the stub.
            return bwcNet.BWCNet_PIAlive(aTOmsBEF, aTOmsAFT, noLog);
        }
        #endregion
    }
}
