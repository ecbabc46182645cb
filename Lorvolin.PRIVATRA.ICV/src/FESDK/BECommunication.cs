/*
 * Listens for UDP broadcasts from a server and decides, from each one, whether to start an update
 * transfer or an automatic video upload; it also handles manual uploads, auto-mode switches and
 * streaming control. A broadcast enters UdpReceiveData. There it is filtered by sender address
 * range and VPU state, its sender is recorded as the upload target and its interval values are
 * applied. It then either starts an update through fileTransfer or hands an auto upload to a
 * background thread that drives videoProgress and videoTransfer. While HDD buffering is busy, both
 * auto and manual requests are stacked instead of started. A finished update raises FinishUpdate,
 * which replays the saved packet so the same broadcast can still lead to an upload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Utility = Lorvolin.PRIVATRA.ICV.COMMON.Utility;
using Lorvolin.PRIVATRA.ICV.VPURouteUpdateFE;
using System.Diagnostics;


namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// BESDK側通信クラスを表します。
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public partial class BECommunication : FEDisposable, IBECommunication
    {
        #region 変数定義
        /// <summary>デフォルトアップロード インターバル時間（単位：１ミリ秒）</summary>
        private int TimerValueForUploading = 120000;
        /// <summary>デフォルトアップロード失敗時 インターバル時間（単位：１ミリ秒）</summary>
        private int TimerValueForUploadingErr = 60000;
        /// <summary>デフォルトアップデート インターバル時間（単位：１ミリ秒）</summary>
        private int TimerValueForUpdating = 120000;
        /// <summary>デフォルトアップログ インターバル時間</summary>
        private TimeSpan TimerValueForUpLog = new TimeSpan(24, 0, 0);
        /// <summary>最終ログアップロード日時</summary>
        private DateTime lastLogUpload = DateTime.MinValue;

        /// <summary>アップデートコントロールへのインターフェース</summary>
        private IVpuControl vpuControl;
        /// <summary>インカーバー制御SDKへのインターフェース</summary>
        private IICVActiveXAPI inCarVideoX;
        /// <summary>アップデートオブジェクト</summary>
        private FileTransfer fileTransfer;
        /// <summary>映像アップロード オブジェクト</summary>
        private FileTransfer videoTransfer;
        /// <summary>ファイルダウンロードオブジェクト</summary>
        private DownloadingVideo downloadVideo;
        /// <summary>ActiveX識別子</summary>
        private string actXKey;
        /// <summary>vpu routeパスワード</summary>
        private string besSSDPassword;

        /// <summary>VPURoute更新処理のメインクラスインスタンス</summary>
        private VPURouteUpdaterFE vpuRouteUpdaterFE;

        /// <summary>WEB-API用ログクラス</summary>
        private ICVLoggingForFE log;

        /// <summary>アップデートが行われる時０、２に設定する。マニュアルとオートが混在した場合、操作中断。</summary>
        UploadUpdateID curPhaseUpdate;
        /// <summary>アップロードが行われる時０、２に設定する。マニュアルとオートが混在した場合、操作中断。</summary>
        UploadUpdateID curPhaseUpload;
        /// <summary>ダウンロードフォルダ(ActiveX配置フォルダ)</summary>
        private string downloadFolder;
        /// <summary>アップロード許可有無</summary>
        private bool enableAutoUpload = false;
        /// <summary>アップデート許可有無</summary>
        private bool enableAutoUpdate = false;
        /// <summary>ファイル転送有無</summary>
        private bool isFileUploading = false;
        /// <summary>テンポラリフォルダ</summary>
        private string tmpFolder;

        /// <summary>ストリーミングオブジェクト</summary>
        private FEStreamingClient streaming;

        /// <summary>ファイルアップロード先IPアドレス</summary>
        private string ipAddressForUpload = "";      //REM#16559

        /// <summary>UDP通信オブジェクト</summary>
        private IUdpCom bc;
        /// <summary>Udp受信データ処理代理者</summary>
        private ReceiveDataHandler udpReceiveDataHanderWrapper;

        /// <summary>VPU MACアドレス</summary>
        private string vpuMacAddress;
        /// <summary>VPU バージョン</summary>
        private string vpuVersion;
        /// <summary>Officerタグを追加定義</summary>
        private const string officerSeparate = ",";
        /// <summary>搭乗員情報</summary>
        OfficerInfo offInfo;
        /// <summary>搭乗員情報ロック</summary>
        private object offLock = new object();
        /// <summary>VPUログフォルダー名</summary>
        private const string vpuLogFolderName = "LogVPU";
        /// <summary>動作環境情報</summary>
        private SystemInfo sysInfo = new SystemInfo();
        /// <summary>ファイルアップロード進捗情報</summary>
        private VideoFileTransferProgress videoProgress;
        /// <summary>FE会社選択のリスト形式IPアドレス範囲</summary>
        private List<Utility.IPAddressRange> ipAddressForAutoUpload = new List<Utility.IPAddressRange>();
        /// <summary>ポート情報</summary>
        private PortInfo portInfo;

        /// <summary>アプリケーション更新結果処理デリゲート</summary>
        private ResultApplicationUpdateDelegater resultApplicationUpdateDelegate;
        /// <summary>アプリケーション更新結果処理の非同期結果</summary>
        private IAsyncResult resultApplicationUpdateAsync;
        /// <summary>HDDバッファリングスレッド</summary>
        private BufferingThread bufferingThread;
        /// <summary>HDDバッファリングフォルダ</summary>
        private string hddBufferedFolder;
        /// <summary>スタックされたアップロード引数</summary>
        private object[] uploadArgStack;
        /// <summary>スタックされたアップロード種別</summary>
        public UploadType? uploadStack;
        /// <summary>サーバーポーリングスレッド</summary>
        private PollingServerIntervalThread pollingServerIntervalThread;
        /// <summary>FE連絡用オブジェクト</summary>
        private UpdateSearchFE notifyFE;
        /// <summary>FEログアップロード有無</summary>
        private bool upFELog;
        /// <summary>分類ダイアログ表示中かどうか</summary>
        private bool isClassifyDialogDsp;
        /// <summary>ファイルリスト更新中かどうか</summary>
        private bool isUpdateFileList;
        /// <summary>認証用サーバーアドレス保持有無</summary>
        private bool isHavingServerAddressForAuth;
        /// <summary>アップロード中止要求</summary>
        private bool cancelUpload;
        /// <summary>ファイルリスト更新完了有無</summary>
        private bool isFinishedUpdateList;
        /// <summary>アップデートバージョン情報</summary>
        private ConfigApplication.UpdateVersionInfo updateVersion;
        /// <summary>再実行用 UdpReceiveDataのsender</summary>
        private object reserveSender;
        /// <summary>再実行用 UdpReceiveDataのe</summary>
        private ReceiveNetEventArgs reserveArgs;
        /// <summary>UdpReceiveData実行中かどうか</summary>
        private static bool executingUdpReceiveData;


        #endregion 変数定義

        #region BECommunication
        /// <summary>
        /// Returns the address last recorded as the upload target; UdpReceiveData overwrites it
        /// with the sender of each accepted broadcast, so a value set through SetUploadIPAddress
        /// lasts only until the next such packet from another address.
        /// </summary>
        public string GetUploadIPAddress()
        {
            return ipAddressForUpload;
        }
        /// <summary>
        /// Replaces the upload target without any format check; a later accepted broadcast from a
        /// different sender replaces it again and raises ChangedFEIpAddress.
        /// </summary>
        public void SetUploadIPAddress(string ipAddress)
        {
            ipAddressForUpload = ipAddress;
        }

        /// <summary>
        /// Closes the UDP listener early so no new broadcast is handled while the rest is torn
        /// down, then waits through EndInvoke for a pending application-update result, which blocks
        /// until that call finishes. FinishUpdate is detached before fileTransfer is disposed, so a
        /// late completion cannot replay a saved packet into half-released objects.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            // FE連絡用オブジェクト解放
            if (this.notifyFE != null)
            {
                this.notifyFE.Dispose();
                this.notifyFE = null;
            }

            // UDP通信オブジェクト解放
            if ( bc != null )
            {
                bc.Close();         // REM#3565 bool Close(bool force)
                bc.Dispose();
                bc = null;
            }
            if (resultApplicationUpdateAsync != null)
            {
                resultApplicationUpdateDelegate.EndInvoke(resultApplicationUpdateAsync);
                resultApplicationUpdateAsync = null;
            }
            if (fileTransfer != null)
            {
                fileTransfer.FinishUpdate -= new EventHandler(FinishUpdate);
            }

            StopStreamingViaFEMain();

            // Checked again after StopStreamingViaFEMain because that helper leaves the field set
            // when the object's Dispose throws.
            if (streaming != null)
            {
                streaming.Dispose();
                streaming = null;
            }
            if ( videoTransfer != null )
            {
                videoTransfer.Dispose();       //#REM#23535
                videoTransfer = null;
            }
            if (fileTransfer != null)
            {
                fileTransfer.Dispose();       //#REM#23535
                fileTransfer = null;
            }
            if (bufferingThread != null)
            {
                bufferingThread.Dispose();
                bufferingThread = null;
            }
            if (pollingServerIntervalThread != null)
            {
                // The polling thread is only stopped before its reference is dropped; it is not
                // disposed here.
                pollingServerIntervalThread.Stop();
                pollingServerIntervalThread = null;
            }
            if (downloadVideo != null)
            {
                downloadVideo.Dispose();
                downloadVideo = null;
            }
            try
            {
                // Empties the whole temporary root that tmpFolder was created under, not only this
                // instance's folder; any exception is ignored so disposal still completes and
                // returns true.
                DirFileUtil.DeleteDirectoryContents(GetTempFolderRoot());    //REV0245#23535
            }
            catch
            {
                // do nothing
            }

            tmpFolder = null;
            hddBufferedFolder = null;

            return true;
        }

        /// <summary>
        /// VPU制御クラス取得
        /// </summary>
        /// <returns>VPU制御クラス</returns>
        public IVpuControl VPUControl
        {
            get { return this.vpuControl; }
        }

        /// <summary>
        /// インカーバー制御SDK取得
        /// </summary>
        /// <returns>インカーバー制御SDK</returns>
        public IICVActiveXAPI InCarVideoXControl
        {
            get { return this.inCarVideoX; }
        }

        /// <summary>
        /// VPUバージョン　VPUVersion
        /// 連絡ファイル使用
        /// </summary>
        /// <returns>バージョン値</returns>
        public string VPUVersion
        {
            get { return vpuVersion; }
        }

        /// <summary>
        /// VPU MACアドレス VPUMacAddress
        /// 接続コンテンツサーバを特定するため
        /// </summary>
        /// <returns>MACアドレス</returns>
        public string VPUMacAddress
        {
            get { return vpuMacAddress; }
        }

        /// <summary>
        /// UDP、TCPポート情報を取得します。
        /// 各機能に指定されているポートの定義を取得します。
        /// </summary>
        /// <returns>ポート情報クラス</returns>
        public PortInfo PortInformation
        {
            get { return portInfo; }
        }

        /// <summary>
        /// アップデートファイルに記載されているアップデートバージョンを取得します。
        /// </summary>
        /// <returns>アップデートバージョン情報</returns>
        public ConfigApplication.UpdateVersionInfo UpdateVersion
        {
            get { return updateVersion; }
        }

        /// <summary>
        /// アップデートファイルに記載されているユーザーリストバージョンを取得します。
        /// </summary>
        /// <returns>ユーザーリストバージョン</returns>
        public String UserListVersion
        {
            get
            {
                // Returns null both when no update file has been read and when it has no user-list
                // entry; an empty string is also reported as null.
                if (updateVersion != null && !String.IsNullOrEmpty(updateVersion.UserList))
                {
                    return updateVersion.UserList;
                }
                else
                {
                    // アップデートファイルにUserListのバージョン記載がないとき
                    return null;
                }
            }
            set
            {
                // Unlike the getter, the setter needs updateVersion to be non-null; after storing
                // the value it notifies the GUI with ChangedUpdateVersionInfo tagged as a
                // user-list change.
                updateVersion.UserList = value;
                vpuControl.GUINotify(NotifyCode.ChangedUpdateVersionInfo, SDK.UpdateVersion_Parser.ConfigType.UserList, updateVersion.UserList);
            }
        }

        /// <summary>
        /// アップデートファイルに記載されているフィールド定義バージョンを取得します。
        /// </summary>
        /// <returns>フィールド定義バージョン</returns>
        public String FieldNameVersion
        {
            get
            {
                // Same rule as UserListVersion: a missing update file, a missing entry and an
                // empty string all give null.
                if (updateVersion != null && !String.IsNullOrEmpty(updateVersion.Fields))
                {
                    return updateVersion.Fields;
                }
                else
                {
                    // アップデートファイルにFieldsのバージョン記載がないとき
                    return null;
                }
            }
            set
            {
                // Needs updateVersion to be non-null; the GUI is notified with the Fields config
                // type after the value is stored.
                updateVersion.Fields = value;
                vpuControl.GUINotify(NotifyCode.ChangedUpdateVersionInfo, SDK.UpdateVersion_Parser.ConfigType.Fields, updateVersion.Fields);
            }
        }

        /// <summary>
        /// ICVSDK API生成メソッド
        /// </summary>
        /// <param name="activeX">ActiveXハンドル</param>
        /// <param name="control">sdkcontrol</param>
        /// <param name="actXKey">ActiveX識別子</param>
        public BECommunication(IICVActiveXAPI activeX, IVpuControl control, String actXKey)
        {
            this.actXKey = actXKey;

            // The temporary root is emptied at construction and again in Dispose, so leftovers
            // from an earlier run are removed before a fresh unique subfolder is taken for
            // tmpFolder.
            string rootTempFolderPath = GetTempFolderRoot();

            DirFileUtil.DeleteDirectoryContents(rootTempFolderPath);

            // Each interval is read from configuration with the field's initializer as the
            // fallback, e.g. 120000 ms for uploading when IntervalForUploading is absent;
            // broadcasts may overwrite these fields later.
            TimerValueForUploading = ConfigUtil.GetConfigData("IntervalForUploading", this.TimerValueForUploading);
            TimerValueForUploadingErr = ConfigUtil.GetConfigData("IntervalForUploadingError", this.TimerValueForUploadingErr);
            TimerValueForUpdating = ConfigUtil.GetConfigData("IntervalForUpdating", this.TimerValueForUpdating);
            this.inCarVideoX = activeX;
            this.vpuControl = control;

            // The update transfer gets -1 as its error interval, while the video upload transfer
            // gets the separate error retry interval; both receive the values read just above.
            fileTransfer = new FileTransfer(TimerValueForUpdating, -1);
            videoTransfer = new FileTransfer(TimerValueForUploading, TimerValueForUploadingErr);
            log = FESDK.GetLogging();
            this.downloadFolder = vpuControl.GetConfigInterface().GetConfigDirectory();
            tmpFolder = TempManager.GetUniqTempFolder(rootTempFolderPath);
            downloadVideo = new DownloadingVideo(control, activeX, actXKey);
            portInfo = new PortInfo();
            this.resultApplicationUpdateDelegate = new ResultApplicationUpdateDelegater(_ResultApplicationUpdate);   //軽量化対策
            // FinishUpdate is the hook that replays a broadcast after an update transfer; Dispose
            // removes it.
            fileTransfer.FinishUpdate += new EventHandler(FinishUpdate);
            // Only front-end clients get the UDP listener, upload progress, buffering and polling
            // objects; on other client types videoProgress, bufferingThread and bc stay null, so
            // GetProgress returns null and UdpReceiveData is never registered.
            if (ClientType.Frontend == control.GetClientType())
            {
                this.udpReceiveDataHanderWrapper = new ReceiveDataHandler(UdpReceiveData);
                this.videoProgress = new VideoFileTransferProgress(videoTransfer, control, activeX);
                this.bufferingThread = new BufferingThread(control, activeX, actXKey, videoProgress, videoTransfer);
                pollingServerIntervalThread = new PollingServerIntervalThread();

                try
                {
                    // If creating the listener or UpdateSearchFE throws, the exception is dropped
                    // and notifyFE may stay null; a failed StartReceive only logs, leaving bc set
                    // but not receiving on the auto-upload port.
                    bc = CreateNetworkInstance.CreateUdpCom();
                    if (NTErrorUtl.IsSuccess(bc.StartReceive(portInfo.AutoUpload, udpReceiveDataHanderWrapper))) { }
                    else
                    {
                        // 動作停止。
                        ICVApplication.AppLogger.Error("Cannot standby autoupload : {0}", portInfo.AutoUpload.ToString());
                    }

                    // FE I/F情報提供送信クラス
                    notifyFE = new UpdateSearchFE(this, 150000);
                }
                catch
                {
                    // do nothing
                }
            }
        }
        #endregion VideoFileTransfer

        #region ストリーミング
        /// <summary>
        ///  FE周りのストリーミング制御中かどうか
        /// </summary>
        /// <returns>true=FE周りのストリーミング制御中</returns>
        public Boolean IsStreamingViaFE()
        {
            // False when no streaming object exists, for instance after StartStreamingViaFEMain
            // failed or on clients that are not front end.
            return (null != streaming && streaming.IsStreamingViaFE());
        }
        #endregion ストリーミング

        /// <summary>
        /// ストリーミング用ハンドラ
        /// </summary>
        /// <remarks>Streamingオブジェクトのハンドラ</remarks>
        public void StreamingNotifyCallback
        (
            Boolean tcp,
            NotifyCode code, //結果コード
            params Object[] param //各メッセージに応じたオプションパラメータ
        )
        {
            // dispose後
            if (!CheckDispose(true))
            {
                // エラー表示(Exceptionは使わない)
                ICVApplication.AppLogger.Error("");
                return;
            }

            // Notifications arriving while no streaming session exists are ignored.
            if (streaming != null)
            {
                streaming.NotifyCallback(tcp, code, param);
            }

        }

        #region プライベート処理
        /// <summary>
        /// 受信処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">受信データ</param>
        protected void UdpReceiveData(object sender, ReceiveNetEventArgs e)
        {
            // UdpReceiveDataのみを、リソースの競合から保護する。
            // Mutexクラスで、複数プロセスからの占有を可能にできるが、
            // FESDK.dllの後処理で、当メソッドを中断させ、
            // Mutexstate が放棄された状態で残るといった不安定な動作が確認された。
            // よって、簡易占有を使用する。
            try
            {
                // Only one broadcast is handled at a time across every instance, because the flag
                // is static. A packet that arrives while another is being processed is dropped
                // with a debug log and is not queued. This return sits outside the try/finally
                // below, so it does not clear the flag held by the running call.
                if (executingUdpReceiveData)
                {
                    ICVApplication.AppLogger.Debug(string.Format("UdpReceiveData Skip...", string.Empty));
                    return;
                }
                executingUdpReceiveData = true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
                return;
            }

            try
            {
                // bc is null on clients that are not front end and after Dispose, so packets
                // delivered late are ignored.
                if (null == bc)
                {
                    ICVApplication.AppLogger.Error("No need uploading or updating process to receive udp packet.");

                    return;
                }
                if (null == e)
                {
                    return;
                }
                // Packets whose payload is not a BroadCastInfo are logged by their ToString text
                // and ignored.
                BroadCastInfo broad = e.DataPack.DataObject as BroadCastInfo;
                if (null == broad)
                {
                    ICVApplication.AppLogger.Error(e.DataPack.DataObject.ToString());
                    return;
                }

                // No action is taken while disconnected or before the VPU type is known.
                InternalMode wkMode = vpuControl.GetMode();
                if (InternalMode.DISCONNECT_MODE == wkMode)
                {
                    return;
                }
                VpuType wkType = vpuControl.GetVpuVersion();
                if (VpuType.Unknown == wkType)
                {
                    return;
                }
                ICVApplication.AppLogger.Debug(string.Format("UdpReceiveData wkMode={0}, wkType={1}", wkMode, wkType));

                // バージョン記載のない通知は、新しいVPUでは処理しない
                if (string.IsNullOrEmpty(broad.Version) && VpuType.Ver12 < wkType)
                {
                    // Broadcasts without a version string are still accepted by Ver12 or older
                    // units, but any newer type ignores them.
                    return;
                }

                #region FEサーチの処理
                // FE会社で範囲内か
                bool ipRange = false;

                // Walks each configured range address by address from Start toward End, stopping
                // at a match, at End, or when NextIPAddress can step no further. For a range of
                // three consecutive addresses and a sender equal to the second, it tests the
                // first, steps once and matches. Ranges failing CheckIPAddress are skipped
                // entirely. On a match with a new sender, the upload target is replaced and
                // ChangedFEIpAddress is raised.
                foreach (Utility.IPAddressRange ipAddressRange in ipAddressForAutoUpload)
                {
                    string ipAddressBegin = ipAddressRange.Start;
                    string ipAddressEnd = ipAddressRange.End;

                    string errMessage;
                    if (Utility.CheckIPAddress(ref ipAddressBegin, ref ipAddressEnd, out errMessage))
                    {
                        IPAddress validFESearchIP;
                        string validAddressBegin = ipAddressRange.Start;
                        while (true)
                        {
                            
                            if (!string.IsNullOrEmpty(validAddressBegin) && IPAddress.TryParse(validAddressBegin, out validFESearchIP) && e.Remote.Address.Equals(validFESearchIP))
                            {
                                ipRange = true;
                                if (e.Remote.Address.ToString() != ipAddressForUpload)
                                {
                                    ipAddressForUpload = e.Remote.Address.ToString();
                                    vpuControl.Callback(NotifyCode.ChangedFEIpAddress, string.Format(ICVResource.GetString("StatusSubView.statusTextBox.SetFESearch"), ipAddressForUpload));
                                }
                                break;
                            }
                            
                            // The comparison with End is by string, so the walk stops there only
                            // when NextIPAddress produces exactly the same text; otherwise it runs
                            // until NextIPAddress fails.
                            if (validAddressBegin == ipAddressRange.End || !Utility.NextIPAddress(ref validAddressBegin, "0.0.0.0"))
                            {
                                break;
                            }
                        }
                        if (ipRange)
                        {
                            break;
                        }
                    }
                }

                // With ranges configured, a sender outside all of them ends processing here; with
                // no ranges, the next block accepts any sender and adopts its address as the
                // upload target.
                if (0 != ipAddressForAutoUpload.Count && !ipRange)
                {
                    // 特定のFE会社以外からのアップロードEBRのため、処理を行わない。
                    return;
                }

                if (0 == ipAddressForAutoUpload.Count && e.Remote.Address.ToString() != ipAddressForUpload)
                {
                    ipAddressForUpload = e.Remote.Address.ToString();
                    vpuControl.Callback(NotifyCode.ChangedFEIpAddress, string.Format(ICVResource.GetString("StatusSubView.statusTextBox.SetFESearch"), ipAddressForUpload));
                }
                #endregion FEサーチの処理

                #region IntervalTimer更新
                // Only positive values replace the current intervals; zero or negative fields in
                // the broadcast leave them unchanged.
                if (0 < broad.UpdateInterval)
                {
                    // アップデートのスケジュールを即時反映
                    TimerValueForUpdating = broad.UpdateInterval;
                }
                if (0 < broad.UploadInterval)
                {
                    // アップロードのスケジュールを即時反映
                    TimerValueForUploading = broad.UploadInterval;
                }
                if (0 < broad.UploadErrInterval)
                {
                    TimerValueForUploadingErr = broad.UploadErrInterval;
                }
                // The log interval arrives in milliseconds, e.g. 3600000 becomes one hour; it
                // decides below whether a log upload is included in an update.
                if (0 < broad.UploadLogInterval)
                {
                    TimerValueForUpLog = new System.TimeSpan(0, 0, 0, 0, broad.UploadLogInterval);
                }
                #endregion IntervalTimer更新

                //FE連絡
                if (string.IsNullOrEmpty(vpuMacAddress) == false)
                {
                    // The server is notified about this client only once the VPU MAC address is
                    // known; a failed notification is logged and processing continues.
                    ResultCode retCode;
                    retCode = this.notifyFE.NotifyToBES(e.Remote.Address.ToString());
                    if (ResultCode.Success != retCode)
                    {
                        ICVApplication.AppLogger.Error("Cannot notify for searching FE. / {0}", retCode.ToString());
                    }
                }

                //初期化
                reserveSender = null;
                // The saved packet is cleared on every pass and set again only when an update
                // transfer starts, so FinishUpdate replays at most the latest packet that began an
                // update.
                reserveArgs = null;

                #region バージョン間更新
                // Starts false on every pass and becomes true only when an update transfer is
                // launched below, which keeps the auto-upload branch from also starting in the
                // same pass.
                bool IsSentFromAutoUpload = false;      //オートアップロードで送信しているかどうか



                // An update needs auto update enabled, a known MAC address, no update transfer
                // running, and fileTransfer's own interval check to pass.
                if (!IsSentFromAutoUpload && enableAutoUpdate && !string.IsNullOrEmpty(vpuMacAddress) && !fileTransfer.IsActive() && fileTransfer.IsChkInterval())
                {
                    #region 開始通知
                    if (ResultCode.Success == vpuControl.NotifyCommand.UIStartUpdateFE())
                    {
                        upFELog = false;
                        // Video files and trash are left out of the update request, and Ver12
                        // units also skip the user list. The log part is dropped when less than
                        // TimerValueForUpLog has passed since lastLogUpload; at its initial
                        // DateTime.MinValue, this check cannot drop it.
                        UploadUpdateInfo upInfo = new UploadUpdateInfo(true);
                        if (VpuType.Ver12 == vpuControl.GetVpuVersion())
                        {
                            upInfo.upUserList = false;
                        }
                        upInfo.upFile = false;
                        if ((DateTime.Now - lastLogUpload) < TimerValueForUpLog)
                        {
                            upInfo.upLog = false;
                        }
                        upInfo.upTrash = false;

                        ResultCode retResultCode;
                        // Broadcasts naming the manual-upload port use the overload carrying the
                        // configured socket and application buffer sizes; other ports use the one
                        // without them. A failed start is not treated as an error; it only leaves
                        // the packet unsaved, so no replay follows.
                        if (portInfo.ManualUpload == broad.port)
                        {
                            retResultCode = fileTransfer.Start(e.Remote.Address.ToString(), broad.port, sendBufferSizeForUpload, appBufferSizeForUpload, OnUpdateTransfer, upInfo, bufferingThread.UseHDDBuffering);  //エラーとはしない
                        }
                        else
                        {
                            retResultCode = fileTransfer.Start(e.Remote.Address.ToString(), broad.port, OnUpdateTransfer, upInfo, bufferingThread.UseHDDBuffering);  //エラーとはしない
                        }
                        if (retResultCode == ResultCode.Success)
                        {
                            reserveSender = sender;
                            reserveArgs = e;
                            IsSentFromAutoUpload = true;
                        }
                    }
                    else
                    {
                        ICVApplication.AppLogger.Error("Cannot send update start notify.");
                    }
                    #endregion 開始通知
                }
                #endregion バージョン間更新

                #region アップロード


                // Reached only when no update was launched in this pass. The VPU must accept
                // StartAutoUpload before the thread starts; if it refuses, EndAutoUpload is sent
                // to close the attempt.
                if (!IsSentFromAutoUpload && CanAutoUpload(e.Remote.Address))
                {
                    if ((Int32)vpuControl.ExtendCommand((int)ExtendCommandType.StartAutoUpload, null) == (Int32)ResultCode.Success)
                    {

                        //カスタマイズフリーズ対策　バグ報告書【No.302】2016/07/06
                        //↓↓↓↓↓↓↓
                        cancelUpload = false;
                        // cancelUpload is reset just before this, so a stop from an earlier upload
                        // does not abort the new file-list scan. The work runs on a background
                        // thread so this handler returns and clears the receive flag quickly, and
                        // the thread does not keep the process alive.
                        AutoUploadThreadArgs args = new AutoUploadThreadArgs();
                        args.sender = sender;
                        args.e = e;
                        Thread autoUploadThreadObj = new Thread(new ParameterizedThreadStart(autoUploadThread));
                        autoUploadThreadObj.IsBackground = true;
                        autoUploadThreadObj.Name = "Auto Upload Thread (BECommunication)";
                        autoUploadThreadObj.Start(args);
                        //↑↑↑↑↑↑↑
                    }
                    else
                    {
                        vpuControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, null);
                    }
                }

                #endregion アップロード
            }
            catch
            {
                // Any exception while handling the packet is swallowed; finally still clears the
                // flag so later broadcasts are processed.
                return;
            }
            finally
            {
                executingUdpReceiveData = false;
            }
        }


        /// <summary>
        /// 状態通知UpDownLoad遅延対策　バグ報告書【No.302】2016/07/06
        /// </summary>
        /// <param name="args"></param>
        private void autoUploadThread(object args)
        {
            // Runs with the packet saved in AutoUploadThreadArgs. Every exit that abandons the
            // upload calls stopAutoUpload so the VPU leaves auto-upload state; the exceptions are
            // a non-BroadCastInfo payload and a successful start, where the transfer takes over.
            try
            {
                System.Object sender = ((AutoUploadThreadArgs)args).sender;
                ReceiveNetEventArgs e = ((AutoUploadThreadArgs)args).e;

                BroadCastInfo broad = e.DataPack.DataObject as BroadCastInfo;

                if (null == broad)
                {
                    ICVApplication.AppLogger.Error(e.DataPack.DataObject.ToString());
                    return;
                }

                // The GUI is told the list is being refreshed (false) here and ready (true) once
                // the scan has succeeded.
                vpuControl.Callback(NotifyCode.UpdatedFileListViaAutoUpload, new object[] { false });

                if (bufferingThread.ThreadStatus == BufferingThread.BufferingThreadStatus.Buffering || !bufferingThread.UseHDDBuffering)
                {

                    // The flag blocks a second scan while one is marked as running. It is cleared
                    // only after the buffering check below, so when a request is stacked it stays
                    // set and later runs reuse the earlier isFinishedUpdateList. cancelUpload is
                    // passed by reference so StopFileUploadMain can interrupt the scan.
                    if (!isUpdateFileList)
                    {
                        isUpdateFileList = true;
                        isFinishedUpdateList = videoProgress.UpdateFileList(vpuControl, inCarVideoX, actXKey, bufferingThread.UseHDDBuffering ? VideoFileTransferProgress.FileInformation.HddBufferingStatus.HddBufferingBuffering : VideoFileTransferProgress.FileInformation.HddBufferingStatus.HddBufferingClosing, ref cancelUpload);
                    }
                }
                // While HDD buffering is active or its hash check is unfinished, the packet is
                // stacked for later and the current auto upload is closed.
                if (bufferingThread.ThreadStatus != BufferingThread.BufferingThreadStatus.None || !bufferingThread.IsFinishedCheckHashKey())
                {
                    //hddbuffering
                    stackUpload(sender, e);
                    return;
                }
                isUpdateFileList = false;

                // A cancelled or failed scan ends the upload without switching back to live view
                // afterward.
                if (!isFinishedUpdateList)
                {
                    vpuControl.ChgLiveAfterAutoUploading = false;
                    stopAutoUpload();
                    return;
                }
                vpuControl.Callback(NotifyCode.UpdatedFileListViaAutoUpload, new object[] { true });

                // Uploads are refused while HDD buffering is closing.
                if (bufferingThread.UseHDDBuffering && bufferingThread.IsClosingBuffering())
                {
                    vpuControl.ChgLiveAfterAutoUploading = false;
                    stopAutoUpload();
                    return;
                }

                // The first cued file decides whether anything is left to send; with none,
                // LastUpdate is set to the current UTC time and the attempt ends.
                videoProgress.InitUpload();
                videoProgress.NextCueingFileList();
                if (null == videoProgress.GetFile(0))
                {
                    //ソートで脱落した場合など
                    videoTransfer.LastUpdate = DateTime.UtcNow;
                    stopAutoUpload();
                    return;
                }
                try
                {
                    callback(NotifyCode.FileUpload, new object[] { ResultCode.StartFileListTransfer });
                }
                catch
                {
                    ICVApplication.AppLogger.Error(string.Empty);
                }

                UploadUpdateInfo upInfo = new UploadUpdateInfo(false);
                upInfo.upFile = true;
                // The transfer goes to the broadcast sender at the port named in the packet, with
                // the configured buffer sizes; progress is delivered to OnUploadTransfer.
                ResultCode retResultCode = videoTransfer.Start(e.Remote.Address.ToString(), broad.port, sendBufferSizeForUpload, appBufferSizeForUpload, OnUploadTransfer, upInfo, bufferingThread.UseHDDBuffering);
                if (ResultCode.Success != retResultCode)
                {
                    // 転送開始失敗
                    try
                    {
                        // A failed start reports FileUploadError with the file that was current,
                        // then closes the auto upload.
                        callback(NotifyCode.FileUpload, new object[] { ResultCode.FileUploadError, videoProgress.GetCurrentFile() });
                    }
                    catch
                    {
                        ICVApplication.AppLogger.Error(string.Empty);
                    }
                    stopAutoUpload();
                }
                
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                stopAutoUpload();
            }
        }

        /// <summary>
        /// Forwards to vpuControl.Callback; callers wrap it in try/catch and log an empty message
        /// on failure.
        /// </summary>
        private object callback(NotifyCode code, params object[] param)
        {
            return vpuControl.Callback(code, param);
        }

        /// <summary>
        /// Tells the VPU that auto upload has ended; used on abandoned auto-upload paths and by
        /// stackUpload.
        /// </summary>
        private void stopAutoUpload()
        {
            vpuControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, null);
        }

        //Udp受信時のスタック処理
        private void stackUpload(object sender, ReceiveNetEventArgs e)
        {
            // Stacks the request as UploadType.Auto with the original sender and packet, reports
            // the buffering notification as completed, and ends auto-upload state so the VPU is
            // not held in it while the request waits.
            StackUpload(UploadType.Auto, sender, e);
            BufferingNotify(NotifyCode.FileUpload, new object[] { true });          //アップロード完了
            vpuControl.ChgLiveAfterAutoUploading = false;
            stopAutoUpload();
        }

        /// <summary>
        /// UdpReceiveData時の処理が、
        /// Fileトランスファーを使用した処理に
        /// 進む場合は、当メソッドにて、再びUdpReceiveData処理を呼ぶ。
        /// </summary>
        /// <param name="sender">UdpReceiveDataのsender</param>
        /// <param name="e">UdpReceiveDataのe</param>
        public void FinishUpdate(object sender, EventArgs e)
        {
            // Nothing is replayed unless the last pass started an update. The replay goes through
            // the same receive guard, so if the original UdpReceiveData call is still running when
            // the update finishes, the replay is skipped.
            if (reserveSender == null || reserveArgs == null)
            {
                return;
            }

            UdpReceiveData(reserveSender, reserveArgs);
        }

        /// <summary>
        /// 
        /// 自動アップロード可能かどうかを判別する。
        /// （アップロードパラメータのチェックは行わない。）
        /// </summary>
        /// <param name="serverIP">アップロード先候補</param>
        /// <returns></returns>
        private bool CanAutoUpload(IPAddress serverIP)
        {
            #region 動作チェック

            // Checks in order: auto upload enabled, no upload transfer active, upload interval
            // elapsed, sender inside a configured range (any sender when none is set), VPU not
            // already auto uploading, and no classification dialog shown.
            if (!enableAutoUpload)
            {
                return false;
            }

            if (videoTransfer.IsActive())
            {
                return false;
            }

            if (!videoTransfer.IsChkInterval())
            {
                return false;
            }

            bool ipRange = false;

            // Same address walk as in UdpReceiveData, but without CheckIPAddress and without
            // changing the upload target.
            foreach (Utility.IPAddressRange ipAddressRange in ipAddressForAutoUpload)
            {
                string ipAddressBegin = ipAddressRange.Start;
                

                IPAddress validFESearchIP;
                while (true)
                {
                    if (!string.IsNullOrEmpty(ipAddressBegin) && IPAddress.TryParse(ipAddressBegin, out validFESearchIP))
                    {
                        if (serverIP.Equals(validFESearchIP))
                        {
                            ipRange = true;
                            break;
                        }
                    }

                    if (ipAddressBegin == ipAddressRange.End || !Utility.NextIPAddress(ref ipAddressBegin, "0.0.0.0"))
                    {
                        break;
                    }
                }

                if (ipRange)
                {
                    break;
                }
            }

            if (0 != ipAddressForAutoUpload.Count && !ipRange)
            {
                return false;
            }

            // Prevents a broadcast from starting a second auto upload while one is already
            // running.
            if (vpuControl.IsAutoUploading)
            {
                // オートアップロード中に、オートチェックが入った場合
                return false;
            }

            if (isClassifyDialogDsp)
            {
                return false;
            }
            #endregion 動作チェック

            return true;
        }

        /// <summary>
        /// FE糸ストリーミング処理を開始する
        /// </summary>
        /// @return ResultCode：開始成功/失敗
        private ResultCode StartStreamingViaFEMain()
        {

            // Any previous session is released first; if that fails, its error code is returned
            // and nothing new starts.
            ResultCode ret = StopStreamingViaFEMain();
            if (ResultCode.Success != ret)
            {
                return ret;
            }

            // 指定のバージョン未満では利用できないメソッド
            if ((vpuControl == null) || (VpuType.Ver19 > vpuControl.GetVpuVersion()))
            {
                // Requires a VPU of Ver19 or later; without a control object the method is
                // reported as unsupported too.
                return ResultCode.NotSupportMethod;
            }
            // FECLIENT以外の場合は、OKを返却。※処理は行わない。
            if (ClientType.Frontend != vpuControl.GetClientType())
            {
                // Other client types get Success without a streaming object being created.
                return ResultCode.Success;
            }

            // On a failed Start the reference is dropped, so IsStreamingViaFE and
            // SetStreamingIPAddress then see no session.
            streaming = new FEStreamingClient(this);
            ret = streaming.Start();
            if (ResultCode.Success != ret)
            {
                streaming = null;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// ストリーミングを停止する。
        /// （ストリーミングオブジェクトを解放する。）
        /// </summary>
        /// @return ResultCode：停止成功/失敗
        private ResultCode StopStreamingViaFEMain()
        {

            try
            {
                // If Dispose throws, Error is returned and streaming keeps its reference, so a
                // later stop or Dispose of this class tries again.
                if (null != streaming)
                {
                    streaming.Dispose();
                    streaming = null;
                }
                return ResultCode.Success;
            }
            catch
            {
                return ResultCode.Error;
            }
        }
        #endregion プライベート処理

        #region インターフェースメソッド

        /// <summary>
        /// After disposal it logs and returns Error; otherwise it defers to StartFileUploadMain.
        /// </summary>
        public ResultCode StartFileUpload(StreamFiles[] list, string ipAddress, int port)
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.Error;
            }

            return StartFileUploadMain(list, ipAddress, port);
        }

        private ResultCode StartFileUploadMain(StreamFiles[] list, string ipAddress, int port)
        {
            // Manual uploads are allowed only in UPLOAD_MODE; otherwise the GUI is told why.
            if (InternalMode.UPLOAD_MODE != vpuControl.GetMode())
            {
                ICVApplication.AppLogger.Error(ResultCode.NotUploadOperationInCurrentMode.ToString());
                vpuControl.Callback(NotifyCode.FileUpload, ResultCode.NotUploadOperationInCurrentMode);
                return ResultCode.NotUploadOperationInCurrentMode;
            }

            // Any running upload is stopped first, which also sets cancelUpload and discards a
            // stacked request.
            StopFileUploadMain(true);

            if (bufferingThread.ThreadStatus == BufferingThread.BufferingThreadStatus.Buffering || !bufferingThread.UseHDDBuffering)
            {
                // The file list is refreshed only while buffering or when HDD buffering is not
                // used, matching the auto path.
                UpdateFileList();
            }

            // Port 0 selects the manual-upload port from PortInfo.
            if (port == 0)
            {
                port = portInfo.ManualUpload;
            }

            IPAddress toIP;
            if (!IPAddress.TryParse(ipAddress, out toIP))
            {
                //エラー表示(ログ・メッセージ通知)
                vpuControl.Callback(NotifyCode.FileUpload, ResultCode.NotUploadForInvalidIPAddress);
                // An address that does not parse is reported to the GUI before anything is
                // started.
                return ResultCode.NotUploadForInvalidIPAddress;
            }

            // While buffering is busy, the request is stacked as UploadType.Manual and Success is
            // returned, since the upload is deferred rather than refused.
            if (bufferingThread.ThreadStatus != BufferingThread.BufferingThreadStatus.None || !bufferingThread.IsFinishedCheckHashKey())
            {
                StackUpload(UploadType.Manual, list, ipAddress, port);
                BufferingNotify(NotifyCode.FileUpload, new object[] { true });          //アップロード完了
                return ResultCode.Success;
            }

            // While HDD buffering is closing, both the refusal and transfer completion are
            // signalled so the GUI does not wait for a transfer.
            if (bufferingThread.UseHDDBuffering && bufferingThread.IsClosingBuffering())
            {
                vpuControl.Callback(NotifyCode.FileUpload, ResultCode.ClosingHDDBuffering);
                vpuControl.Callback(NotifyCode.FileUpload, ResultCode.CompleteFileTransfer);
                return ResultCode.ClosingHDDBuffering;
            }

            // The endpoint is wrapped in a ReceiveNetEventArgs only to reuse its Remote address
            // and port; it carries no payload.
            IPEndPoint toEndPoint = new IPEndPoint(toIP, port);
            ReceiveNetEventArgs dummy = new ReceiveNetEventArgs("", toEndPoint);

            // The files sent come from videoProgress's cued list; list itself is used here only
            // for a stacked request and the error report.
            videoProgress.InitUpload();
            videoProgress.NextCueingFileList();
            try
            {
                vpuControl.Callback(NotifyCode.FileUpload, ResultCode.StartFileListTransfer);
            }
            catch
            {
                // do nothing;
            }


            UploadUpdateInfo upInfo = new UploadUpdateInfo(false);
            upInfo.upFile = true;
            ResultCode retResultCode = videoTransfer.ManualStart(dummy.Remote.Address.ToString(), dummy.Remote.Port, sendBufferSizeForUpload, appBufferSizeForUpload, OnUploadTransfer, upInfo, bufferingThread.UseHDDBuffering);
            if (ResultCode.Success != retResultCode)
            {
                // 接続エラー
                // チェック自体が失敗した場合は、正常時モードに設定する
                ICVApplication.AppLogger.Error(retResultCode.ToString());
                // An empty list throws at list[0] inside this try, which also skips the
                // CompleteFileTransfer and buffering notices after it.
                try
                {
                    vpuControl.Callback(NotifyCode.FileUpload, retResultCode, list[0].BaseFile);
                    vpuControl.Callback(NotifyCode.FileUpload, ResultCode.CompleteFileTransfer);
                    BufferingNotify(NotifyCode.FileUpload, new object[] { false });      //アップロード失敗
                }
                catch
                {
                    // do nothing;
                }

                // The file list is refreshed and ChangeFileListInSd sent even when the notices
                // above failed.
                UpdateFileList();
                vpuControl.Callback(NotifyCode.FileUpload, ResultCode.ChangeFileListInSd);
                return retResultCode;
            }

            // Set only after a successful start and cleared by StopFileUploadMain; stacked
            // requests do not set it.
            isFileUploading = true;
            return ResultCode.Success;
        }

        /// <summary>
        /// Uploads the files listed on the SD card; unlike the other entry points it returns
        /// FailedUpload after disposal. The folders, thumbnails and sizes from the listing are
        /// discarded.
        /// </summary>
        public ResultCode StartFileUpload(string ipAddress, int port)
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.FailedUpload;
            }

            StreamFiles[] list;
            object[] folders;
            object[] thumbs;
            long[] sizes;
            GetFileListInSd(out list, out folders, out thumbs, out sizes);

            return StartFileUploadMain(list, ipAddress, port);
        }

        /// <summary>
        /// Stops the upload without the live-mode change that StopFileUpload performs.
        /// </summary>
        public ResultCode StopFileUploadNotChgLiveMode()
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.Error;
            }

            return StopFileUploadMain(false);
        }

        public ResultCode StopFileUpload()
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.Error;
            }

            return StopFileUploadMain(true);
        }

        /// <summary>
        /// waitupload is read before stopping because StopFileUploadMain clears the stacked
        /// request; it is true when a request was waiting.
        /// </summary>
        public ResultCode StopFileUpload(out bool waitupload)
        {
            waitupload = (uploadStack == null) ? false : true;

            return StopFileUpload();
        }

        private ResultCode StopFileUploadMain(bool chgLiveMode)
        {
            // cancelUpload is read by reference in the file-list scan of autoUploadThread, so
            // setting it interrupts a scan in progress.
            cancelUpload = true;
            if (null != downloadVideo)
            {
                // サムネイルのダウンロードを中止
                downloadVideo.Stop();
            }
            // chgLiveMode chooses between Stop, which includes the mode change, and
            // StopNotChgLiveMode, which leaves the mode as it is.
            if (null != videoTransfer)
            {
                if (chgLiveMode)
                {
                    // ファイル転送を中止
                    videoTransfer.Stop();
                }
                else
                {
                    // 上記から、モードセットを抜いた仕組み
                    videoTransfer.StopNotChgLiveMode();
                }
            }
            //スタックされた通信を行わない
            uploadArgStack = null;
            // Always returns Success, even when nothing was running.
            uploadStack = null;

            isFileUploading = false;
            return ResultCode.Success;
        }

        /// <summary>
        /// After disposal it logs and returns Error; otherwise it switches automatic upload and may
        /// replace the allowed sender range.
        /// </summary>
        public ResultCode AutoUpload(bool isAuto, string ipAddress, string ipAddressTo)
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.Error;
            }

            enableAutoUpload = isAuto;
            // Disabling also stops any current upload with the live-mode change and resets the
            // auto-upload wait.
            if (!enableAutoUpload)
            {
                StopFileUploadMain(true);
                InitAutoUploadWait();
            }

            // null keeps the current ranges, and an empty string clears them so any sender is
            // accepted. Any other value replaces them with one range from ipAddress to
            // ipAddressTo, stored without a check here.
            if (!Object.ReferenceEquals(ipAddress, null))       //引数がnullの場合は現行維持
            {
                ipAddressForAutoUpload.Clear();
                if (!string.IsNullOrEmpty(ipAddress))
                {
                    ipAddressForAutoUpload.Add(new Utility.IPAddressRange(ipAddress, ipAddressTo));
                }
            }

            ICVApplication.AppLogger.Info("<<BeCom>> Set auto upload({0}).", isAuto.ToString());
            return ResultCode.Success;
        }

        public bool IsAutoUpLoadMode()
        {
            return enableAutoUpload;
        }

        /// <summary>
        /// After disposal it logs and returns Error; otherwise it applies the setting and resets
        /// the wait when disabling.
        /// </summary>
        public ResultCode AutoUpdate(bool isAuto)
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.Error;
            }

            return AutoUpdateMain(isAuto, true);
        }

        /// <summary>
        /// Disabling stops any update transfer at once; the update wait is reset only when
        /// updateInterval is true, which the public AutoUpdate always passes.
        /// </summary>
        private ResultCode AutoUpdateMain(bool isAuto, bool updateInterval)
        {
            enableAutoUpdate = isAuto;
            if (!enableAutoUpdate)
            {
                fileTransfer.Stop();
            }

            if (updateInterval)
            {
                if (!isAuto)
                {
                    InitAutoUpdateWait(false);
                }
            }

            ICVApplication.AppLogger.Info("<<BeCom>> Set auto update({0}).", isAuto.ToString());
            return ResultCode.Success;
        }

        /// <summary>
        /// Returns null after disposal and on clients that are not front end, where no progress
        /// object was created.
        /// </summary>
        public IFileTransferProgress GetProgress()
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return null;
            }

            return videoProgress;
        }

        public Boolean IsFileUploading()
        {
            return (isFileUploading);
        }

        public Boolean IsClassifyDialogDsp()
        {
            return isClassifyDialogDsp;
        }

        /// <summary>
        /// Fails when no streaming session exists; otherwise the list is passed on unchecked.
        /// </summary>
        public ResultCode SetStreamingIPAddress(string[] ipAddress)
        {
            if (!CheckDispose(true))
            {
                ICVApplication.AppLogger.Error("");
                return ResultCode.Error;
            }

            if (null == streaming)
            {
                return ResultCode.Error;
            }
            return streaming.SetStreamingList(ipAddress);
        }

        /// <summary>
        /// Defaults used for every upload start and for update starts on the manual-upload port:
        /// 32768 for the send buffer and 256 for the application buffer.
        /// </summary>
        private Int32 sendBufferSizeForUpload = 32768;
        private Int32 appBufferSizeForUpload = 256;

        /// <summary>
        /// No range check is made; the sizes are passed at each Start, so they apply to the next
        /// transfer and not to one already running.
        /// </summary>
        public ResultCode SetUploadBufferSize(Int32 sendBufferSize, Int32 appBufferSize)
        {
            this.sendBufferSizeForUpload = sendBufferSize;
            this.appBufferSizeForUpload = appBufferSize;
            return ResultCode.Success;
        }

        /// <summary>
        /// While the flag is true, CanAutoUpload refuses every broadcast, so automatic uploads wait
        /// until it is cleared.
        /// </summary>
        public ResultCode SetClassifyDialogDsp(bool isDspFlag)
        {
            isClassifyDialogDsp = isDspFlag;
            ICVApplication.AppLogger.Info("<<BeCom>> Set Classify Dialog Dsp({0}).", isDspFlag.ToString());
            return ResultCode.Success;
        }

        #endregion インターフェースメソッド
    }
}
