/*
 * Builds the live (VPU) control, connects it lazily and drives its mode changes, and adds archive
 * teardown, meta/bookmark file lookup and revision checks. The constructor only stores connection
 * values and creates caches. The first ChangeMode away from DISCONNECT_MODE calls Connect, which
 * asks VPUNet for the VPU type and builds the request, notify and config objects for that type.
 * ChangeMode then picks a per-type ChangeMode table, runs it and records the new mode in mode and
 * vpuStatus. Disconnecting drops the table so the next connection rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラ操作クラス: the declarations, constructor and mode change of the live (VPU) control that
    /// the other pieces use, and the revision checks for the VPU the FE is connected to.
    /// </summary>
    public partial class VpuControl : VpuControlBase, IVpuControl
    {
        /// <summary>ライブ用スクロールキー</summary>
        private const string SCROLL_LIVE_KEY = "SCL_LIVE";

        /// <summary>5Fields.txtの項目名の接頭辞</summary>
        private const string FIELD_STR = "Field";

        /// <summary>VPUとの通信(ActiveXのVPUNet)</summary>
        private IVPUNet vpuNet;

        /// <summary>VPUへの要求</summary>
        private Request requestCommand;

        /// <summary>VPUへの通知</summary>
        private Notify notifyCommand;

        /// <summary>VPU設定</summary>
        private Config_V12 config;

        /// <summary>BEとの通信</summary>
        private BECommunication beCommunication;

        /// <summary>接続先VPUのIPアドレス</summary>
        private string ipAddress;

        /// <summary>接続先VPUのポート</summary>
        private int port;

        /// <summary>接続に使うEVのバージョン</summary>
        private string evVersion;

        /// <summary>接続時に名乗るシステム名</summary>
        private string systemName;

        /// <summary>モード切替表</summary>
        private ChangeMode changeMode;

        /// <summary>定期タイマー</summary>
        private TimerWindow timerWnd;

        /// <summary>BEへ中継中のRTP</summary>
        private List<RTPTransfer> listRTP = new List<RTPTransfer>();

        /// <summary>カード情報(バックグラウンド録画)</summary>
        private CardInfo cardInfoCache = new CardInfo();

        /// <summary>録画中か</summary>
        private bool isRecording;

        /// <summary>UR対応VPUか</summary>
        private bool isVpuUR;

        /// <summary>バックグラウンド録画中か</summary>
        private bool isVpuBackgroundRec;

        /// <summary>リストア対象ファイルがあるか</summary>
        private bool isRestoreFile;

        /// <summary>VPU1.2の逆光補正値</summary>
        private int aeShift_V12;

        /// <summary>ライブの最後の表示モード</summary>
        internal LastStandardViewMode lastViewMode = LastStandardViewMode.Init;

        /// <summary>画面を2分割する際の最新のチャンネル</summary>
        protected int[] lastDoubleViewChannels = new int[2];

        /// <summary>シングル表示の最新のチャンネル</summary>
        protected int lastSingleViewChannel;

        /// <summary>シンプル表示の最新のチャンネル</summary>
        protected int lastSimpleChannel;

        /// <summary>シングル表示の最新の表示域</summary>
        protected ViewAreaType lastSingleViewAreaType = ViewAreaType.Panoramic;

        /// <summary>シンプル表示中か</summary>
        protected bool isSimple;

        /// <summary>標準表示へ戻した回数</summary>
        protected int callCountToStandard;

        /// <summary>初回表示前か</summary>
        protected bool beforeFirstShowFlag = true;

        /// <summary>設定から表示チャンネルを決めるか</summary>
        protected bool configToLiveFlag = true;

        /// <summary>WV-VCF41P接続か</summary>
        protected bool isConnectVCF41P;

        /// <summary>WV-VCF41Pの解像度</summary>
        protected Resolution VCF41PResolution = Resolution.Resolution_3840x1080;

        /// <summary>
        /// Constructor. The connection values are kept for the VPU connection (VPUNet.Connect takes them in
        /// the same order).
        /// </summary>
        public VpuControl(string evVersion,
                          string systemName,
                          string ipAddress,
                          int port,
                          ClientType client,
                          out ResultCode res,
                          VpuType version,
                          IICVActiveXAPI actXApi,
                          string actXKey,
                          FEDef.VideoViewInfo viewInfoMain,
                          FEDef.VideoViewInfo viewInfoSub)
        {
            // res starts as Success and only an exception in the body turns it into Error. The
            // object is still created either way, so callers must check res before using it.
            res = ResultCode.Success;
            try
            {
                this.evVersion = evVersion;
                this.systemName = systemName;
                this.ipAddress = ipAddress;
                this.port = port;
                this.clientType = client;
                this.vpuVersion = version;
                log = FECommon.GetLogging();
                // No connection is made here; the first ChangeMode to any other mode runs Connect.
                mode = InternalMode.DISCONNECT_MODE;

                this.mainView = viewInfoMain;
                this.subView = viewInfoSub;
                this.inCarVideoX = actXApi;
                this.actXKey = actXKey;
                // Without an ActiveX API no VPUNet is built and vpuNet stays null, so a later
                // Connect returns NoInstance and the VPU can never be reached.
                if (actXApi != null)
                {
                    this.vpuNet = new VPUNetStub(client, actXApi, actXKey);
                    subscribeVpuNet();
                }

                // Channel lists and file caches are created up front, so later archive and
                // file-lookup code can use them without null checks even before any connection.
                currentChannelList = new List<ChannelWindowRelation>();
                archiveChannelList = new List<ChannelWindowRelation>();
                this.metaFileCache = new FileCache();
                this.bookmarkFileCache = new FileCache();
                this.metaInfoCache = new MetaInfoCache();
                this.timerWnd = new TimerWindow();

                if (debugLog != null) debugLog.Debug($"=====VPUControl[{actXKey}]:Create=====");
            }
            catch (Exception e)
            {
                // The error is written through the application logger, but only when log was
                // already obtained before the exception was thrown.
                if (log != null) ICVApplication.AppLogger.Error(e.Message);
                res = ResultCode.Error;
            }
        }

        /// <summary>
        /// モード切替。接続先VPUの種別ごとの切替表で、今のモードから新しいモードへの処理をする。
        /// </summary>
        internal override ResultCode ChangeMode(bool internalFlg, InternalMode newMode)
        {
            // Asking for the current mode returns Success at once, without contacting the VPU or
            // notifying the GUI.
            if (mode == newMode) { return ResultCode.Success; }
            // Leaving DISCONNECT_MODE requires a connection first. If Connect fails, its code is
            // returned and mode stays DISCONNECT_MODE.
            if (mode == InternalMode.DISCONNECT_MODE)
            {
                ResultCode connected = Connect();
                if (connected != ResultCode.Success)
                {
                    return connected;
                }
            }
            // The table is built after Connect because Connect overwrites vpuVersion with the type
            // the VPU reports. Example: Ver20 with a Backend client gives ChangeMode_V20_BE, and
            // with any other client ChangeMode_V20_FE. Ver25 and every type not listed fall to the
            // V25 tables.
            if (changeMode == null)
            {
                switch (vpuVersion)
                {
                    case VpuType.Ver12:
                        changeMode = new ChangeMode_V12(this);
                        break;
                    case VpuType.Ver19:
                        changeMode = new ChangeMode_V19(this);
                        break;
                    case VpuType.Ver20:
                        changeMode = (clientType == ClientType.Backend) ? (ChangeMode)new ChangeMode_V20_BE(this) : new ChangeMode_V20_FE(this);
                        break;
                    default:
                        changeMode = (clientType == ClientType.Backend) ? (ChangeMode)new ChangeMode_V25_BE(this) : new ChangeMode_V25_FE(this);
                        break;
                }
            }

            // Go receives the old and new modes; on failure mode and vpuStatus keep their old
            // values, so the caller can retry from the same state.
            ResultCode res = changeMode.Go(mode, newMode);
            if (res != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return res;
            }

            // mode is changed only after the table succeeds, and vpuStatus is kept in step with
            // it.
            mode = newMode;
            vpuStatus.SetMode(newMode);
            // A switch to DISCONNECT_MODE also clears the table and the status connection, so a
            // later reconnect to a different VPU type gets a matching table.
            if (newMode == InternalMode.DISCONNECT_MODE)
            {
                setDisconnected();
            }
            // The GUI learns the new mode and whether the change was requested internally.
            GUINotify(NotifyCode.ChangeInternalMode, mode, internalFlg);
            return ResultCode.Success;
        }

        /// <summary>切断状態にする(モード変更はVPUの種別から作り直す)</summary>
        private void setDisconnected()
        {
            // Setting changeMode to null forces ChangeMode to rebuild it from the VPU type
            // reported by the next Connect.
            mode = InternalMode.DISCONNECT_MODE;
            changeMode = null;
            vpuStatus.Disconnect();
        }

        /// <summary>
        /// VPUへ接続し、接続したVPUの種別で要求・通知・設定の経路と、BEとの通信を作る。
        /// </summary>
        private ResultCode Connect()
        {
            // With no VPUNet (no ActiveX API at construction) nothing can connect.
            if (vpuNet == null) { return ResultCode.NoInstance; }

            ResultCode resWaitNotify;
            VPUNetConnectRetCD retDetail;
            // ipAddress is passed by ref, so VPUNet may replace it.
            // ConvertInternalPathToInCarVideoXPath later builds URLs from the updated value.
            VpuType connected = vpuNet.Connect(authInfo, evVersion, ref ipAddress, port, systemName, clientType, out resWaitNotify, out retDetail);
            // Unknown is the failure signal; retDetail says why and is only logged.
            if (connected == VpuType.Unknown)
            {
                ICVApplication.AppLogger.Error("Cannot connect VPU. / {0}", retDetail);
                return ResultCode.CannotConnectToVPU;
            }

            // The reported type replaces the version given to the constructor and decides every
            // object built below.
            vpuVersion = connected;
            // Only Ver25 gets the V25 request/notify classes; every other type, Ver30 included,
            // uses the base Request and Notify.
            if (vpuVersion == VpuType.Ver25)
            {
                requestCommand = new Request_V25(vpuNet, this, vpuVersion, clientType);
                notifyCommand = new Notify_V25(vpuNet, clientType);
            }
            else
            {
                requestCommand = new Request(vpuNet, this, vpuVersion);
                notifyCommand = new Notify(vpuNet, clientType);
            }
            // Ver12, Ver19 and Ver20 have their own config; any other type uses Config_V25.
            switch (vpuVersion)
            {
                case VpuType.Ver12:
                    config = new Config_V12(this, inCarVideoX, actXKey);
                    break;
                case VpuType.Ver19:
                    config = new Config_V19(this, inCarVideoX, actXKey);
                    break;
                case VpuType.Ver20:
                    config = new Config_V20(this, inCarVideoX, actXKey);
                    break;
                default:
                    // Ver30もVer25と同じ設定(StartLiveはConfig_V25を使う)
                    config = new Config_V25(this, inCarVideoX, actXKey);
                    break;
            }
            // Status is started for this client and then marked connected with the reported type.
            vpuStatus.Start(clientType, log);
            vpuStatus.Connect(vpuVersion);
            getVpuVersion();
            // The BE connection is created once and kept across reconnects; only Dispose clears
            // it.
            if (beCommunication == null)
            {
                beCommunication = new BECommunication(inCarVideoX, this, actXKey);
            }
            // The GUI is told which VPU type was connected.
            GUINotify(NotifyCode.Connect, vpuVersion);
            return ResultCode.Success;
        }

        /// <summary>VPUNet_ConnectASyncの返答をVPUNetへ渡す</summary>
        public override void VPUNet_ConnectASync_Response(VpuType type, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail)
        {
            ((VPUNetStub)vpuNet).VPUNet_ConnectASync_Response(type, ipAddress, resWaitNotify, retDetail);
        }

        /// <summary>
        /// 通知経路
        /// </summary>
        public override Notify NotifyCommand
        {
            get { return notifyCommand; }
        }

        /// <summary>
        /// BE通信I/F
        /// </summary>
        public override BECommunication BEComm
        {
            get { return beCommunication; }
        }

        public override IBECommunication GetBECommunicationInterface()
        {
            return beCommunication;
        }

        /// <summary>
        /// Dispose: BEとの通信を止め、VPUとの通信を切る。
        /// </summary>
        public override void Dispose()
        {
            // Teardown order: the notify thread is stopped and the BE connection disposed before
            // the VPU link is cut. Disconnect is sent only if a connection was made.
            stopNotifyThread();
            if (beCommunication != null)
            {
                beCommunication.Dispose();
                beCommunication = null;
            }
            if (vpuNet != null && mode != InternalMode.DISCONNECT_MODE)
            {
                vpuNet.Disconnect();
                vpuStatus.Disconnect();
            }
            // mode is set to disconnected even when vpuNet is null or nothing was connected.
            mode = InternalMode.DISCONNECT_MODE;
        }

        public override void MainView_Resize(int width, int height)
        {
            _mainView_Resize(false, width, height);
        }

        public override void SubView_Resize(int width, int height)
        {
            _subView_Resize(false, width, height);
        }

        protected override EventPathLib.DataType[] _changeArchiveCameraToDoubleDataTypeList()
        {
            return new EventPathLib.DataType[] { EventPathLib.DataType.Video };
        }

        /// <summary>
        /// SecondaryPlayListを作る際に必要なComparison句の実装。URLのファイル名部分で比較する。
        /// </summary>
        protected override int _playListSortComparison(string fi1, string fi2)
        {
            return fi1.Substring(fi1.LastIndexOf('/') + 1).CompareTo(fi2.Substring(fi2.LastIndexOf('/') + 1));
        }

        protected override EventFileInfo _getEventFileInfo(string avFile)
        {
            // EventFileInfo is built from the file name alone, dropping any host or directory part
            // of the URL.
            return new EventFileInfo(avFile.Substring(avFile.LastIndexOf('/') + 1));
        }

        protected override bool _isLocalTimeEventFile(string aFileName)
        {
            return EventUtilityEx.IsLocalTimeEventFile(aFileName);
        }

        public override ResultCode CheckEnterFunction()
        {
            // Entering a function only needs the ActiveX API; no VPU connection is checked.
            if (inCarVideoX == null) return ResultCode.NoInstance;

            return ResultCode.Success;
        }

        /// <summary>
        /// Archiveモードの後始末: 再生モジュールとビューを外し、再生中の状態を消す。
        /// </summary>
        protected override void FinalizeArchiveMode()
        {
            // Outside ARCHIVE_MODE nothing is torn down and no playback state is reset.
            if (mode != InternalMode.ARCHIVE_MODE) return;

            // The lock keeps the channel list from changing while its channels are removed.
            lock (channelListLock)
            {
                // With no archive channels, the ActiveX teardown is skipped, but the connection
                // and playback state below are still reset.
                if (archiveChannelList.Count > 0)
                {
                    // Playback is stopped before playlists are deleted. Camera channels also have
                    // their image cleared and window removed. Then module 0, the meta list and the
                    // player are released, and the event files are unlocked.
                    inCarVideoX.Stop(actXKey, 0);
                    foreach (ChannelWindowRelation channel in archiveChannelList)
                    {
                        inCarVideoX.DeletePlayList(actXKey, channel.InstanceId);
                        if (channel.IsCamera)
                        {
                            inCarVideoX.ClearImage(actXKey, channel.InstanceId);
                            inCarVideoX.RemoveVideoWindow(actXKey, channel.InstanceId);
                        }
                    }
                    inCarVideoX.RemovePlayModule(actXKey, 0);
                    inCarVideoX.DeleteMetaList(actXKey);
                    inCarVideoX.Close(actXKey);
                    EventFileUnlock();
                    archiveChannelList.Clear();
                }
            }
            // Every remembered connection switch is turned off so the next archive session starts
            // clean.
            for (int i = 0; i < lastConnections.Length; i++)
            {
                lastConnections[i] = SwitchValue.Off;
            }
            this.eventData = null;
            this.playingFilePath = null;
            this.playingTimeInfo = null;
            this.playingTime = null;
            slotPathNameV12[0] = null;
            slotPathNameV12[1] = null;
        }

        /// <summary>
        /// 要求経路
        /// </summary>
        public override Request RequestCommand
        {
            get { return requestCommand; }
        }

        /// <summary>
        /// コンフィグインタフェース取得
        /// </summary>
        public override IConfig GetConfigInterface()
        {
            return config;
        }

        /// <summary>
        /// VPU内のパス(slotN/...またはURL)をInCarVideoXが読むURLに変える。isShortならホスト部を付けない。
        /// </summary>
        public override string ConvertInternalPathToInCarVideoXPath(string filePath, bool isShort)
        {
            // null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(filePath))
            {
                return filePath;
            }
            string path = filePath;
            if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                int pos = path.IndexOf('/', "http://".Length);
                path = (pos < 0) ? string.Empty : path.Substring(pos);
            }
            // Leading slashes are trimmed so exactly one '/' separates host and path.
            path = path.TrimStart('/');
            return isShort ? "/" + path : "http://" + ipAddress + "/" + path;
        }

        /// <summary>
        /// 映像ファイルに対応するメタファイルをVPUから取得する(キャッシュ優先)。
        /// </summary>
        public override ResultCode GetMetaFile(string avFile, out string metaFile)
        {
            // Event files take their meta file from the selected stream's list. Other files get
            // the meta URL by swapping the video extension.
            string url = EventFileInfo.IsEventFile(avFile) ? playingEventFile(avFile, Mk25FileType.MetaFile) : EventUtilityEx.ReplaceVideoToMetaFileExtention(avFile);
            return getEventFile(avFile, metaFileCache, url, ResultCode.FailedReadMetaInfo, out metaFile);
        }

        /// <summary>
        /// 映像ファイルに対応するブックマークファイルをVPUから取得する(キャッシュ優先)。
        /// </summary>
        public override ResultCode GetBookmarkFile(string avFile, out string bookmarkFile)
        {
            // Same choice as GetMetaFile, using the stream's single bookmark file or the bookmark
            // extension.
            string url = EventFileInfo.IsEventFile(avFile) ? playingEventFile(avFile, Mk25FileType.BookmarkFile) : EventUtilityEx.ReplaceVideoToBookmarkFileExtention(avFile);
            return getEventFile(avFile, bookmarkFileCache, url, ResultCode.FailedReadBookmark, out bookmarkFile);
        }

        /// <summary>
        /// 記録機のイベントの映像に対応する、選択したイベントのメタファイル(同じ分割番号のもの)またはブックマークファイル。
        /// </summary>
        private string playingEventFile(string avFile, Mk25FileType type)
        {
            // With no stream selected the list is empty and the result is null, which getEventFile
            // turns into the error code.
            List<string> files = playingStreamFiles == null ? new List<string>() : EventUtilityEx.getSameEventFileList(type, avFile,
                type == Mk25FileType.MetaFile ? playingStreamFiles.MetaList : new List<string> { playingStreamFiles.BookmarkFile });
            // Prefer the file with the same split number as the video. Otherwise take the first
            // file of the event, or null if there is none.
            int split = new EventFileInfo(avFile).Split;
            return files.FirstOrDefault(file => new EventFileInfo(file).Split == split) ?? files.FirstOrDefault();
        }

        private ResultCode getEventFile(string avFile, FileCache cache, string url, ResultCode error, out string localFile)
        {
            localFile = null;
            // A null avFile is rejected before the cache is used, since it is the cache key.
            if (avFile == null) return ResultCode.InvalidArgument;

            // A cached copy is reused only if its temp file still exists; otherwise it is
            // downloaded again.
            localFile = cache.Find(avFile);
            if (localFile != null && File.Exists(localFile))
            {
                return ResultCode.Success;
            }

            // No URL means no matching file could be found, so the given error code is logged and
            // returned.
            if (url == null)
            {
                localFile = null;
                ICVApplication.AppLogger.Error(error.ToString());
                return error;
            }
            // The download goes to a new temp file, which is deleted if the download fails so no
            // empty file is left behind.
            string tempFile = Path.GetTempFileName();
            if (DownloadFile(url, tempFile) != ResultCode.Success)
            {
                File.Delete(tempFile);
                localFile = null;
                ICVApplication.AppLogger.Error(error.ToString());
                return error;
            }
            // The temp file is cached under the video file path, so the next request for the same
            // video skips the download.
            cache.Add(avFile, tempFile, true);
            localFile = tempFile;
            return ResultCode.Success;
        }

        public override ResultCode SetSelectFile(string url, StreamFiles streamFiles)
        {
            return _setSelectFile(false, url, streamFiles);
        }

        /// <summary>
        /// The parameterless checks test the connected VPU's revision, and the overloads test the
        /// firmware version string passed in. All of them delegate to the base class FE helpers.
        /// </summary>
        public override bool IsVpuVer30_30()
        {
            return _isIsVpuVer30_30ForFE();
        }

        public override bool IsVpuVer30_30(string firmwareVersion)
        {
            return _isVpuVer30_30ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_40()
        {
            return _isIsVpuVer30_40ForFE();
        }

        public override bool IsVpuVer30_40(string firmwareVersion)
        {
            return _isVpuVer30_40ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_50()
        {
            return _isIsVpuVer30_50ForFE();
        }

        public override bool IsVpuVer30_50(string firmwareVersion)
        {
            return _isVpuVer30_50ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_51()
        {
            return _isIsVpuVer30_51ForFE();
        }

        public override bool IsVpuVer30_51(string firmwareVersion)
        {
            return _isVpuVer30_51ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_60()
        {
            return _isIsVpuVer30_60ForFE();
        }

        public override bool IsVpuVer30_60(string firmwareVersion)
        {
            return _isVpuVer30_60ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_70()
        {
            return _isIsVpuVer30_70ForFE();
        }

        public override bool IsVpuVer30_70(string firmwareVersion)
        {
            return _isVpuVer30_70ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_80()
        {
            return _isIsVpuVer30_80ForFE();
        }

        public override bool IsVpuVer30_80(string firmwareVersion)
        {
            return _isVpuVer30_80ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_90()
        {
            return _isIsVpuVer30_90ForFE();
        }

        public override bool IsVpuVer30_90(string firmwareVersion)
        {
            return _isVpuVer30_90ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_100()
        {
            return _isIsVpuVer30_100ForFE();
        }

        public override bool IsVpuVer30_100(string firmwareVersion)
        {
            return _isVpuVer30_100ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_110()
        {
            return _isIsVpuVer30_110ForFE();
        }

        public override bool IsVpuVer30_110(string firmwareVersion)
        {
            return _isVpuVer30_110ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_120()
        {
            return _isIsVpuVer30_120ForFE();
        }

        public override bool IsVpuVer30_120(string firmwareVersion)
        {
            return _isVpuVer30_120ForFE(firmwareVersion);
        }

        public override bool IsVpuVer30_130()
        {
            return _isIsVpuVer30_130ForFE();
        }

        public override bool IsVpuVer30_130(string firmwareVersion)
        {
            return _isVpuVer30_130ForFE(firmwareVersion);
        }

        public override bool IsVpu4000()
        {
            return _isIsVpu4000ForFE();
        }

        public override bool IsVpu4000(string firmwareVersion)
        {
            return _isVpu4000ForFE(firmwareVersion);
        }

        public override bool IsVpuVer40_20()
        {
            return _isIsVpuVer40_20ForFE();
        }

        public override bool IsVpuVer40_20(string firmwareVersion)
        {
            return _isVpuVer40_20ForFE(firmwareVersion);
        }
    }
}
