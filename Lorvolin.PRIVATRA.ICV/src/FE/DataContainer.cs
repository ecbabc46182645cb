/*
 * Keeps the front end's picture of one connected recorder unit. Display state such as view mode,
 * stream, resolution, play state and the day/night theme lives in fields whose setters announce
 * each change through FEUICommonData.BroadCast. Most settings are forwarded to a VPU data
 * container that is swapped by unit version. Data read from the unit (card info, officer info, tag
 * lists, rule files) is fetched lazily through the base and file controller APIs, cached until
 * ResetSettings clears it, and usually handed out as a BinaryFormatter deep copy. GetSettings and
 * SetSettings reach the config API by reflection, building method names from the settings type
 * name. The stored-file list is filled by a background thread, and PlayingFile blocks on a monitor
 * until SetSelectFileResult reports how a file selection ended.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using OperationKind = Lorvolin.PRIVATRA.ICV.COMMON.OperationKind;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// SDKで使用するDataContainer
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class DataContainer : IDataContainer, IDisposable
    {
        #region IDisposable メンバー

        /// <summary>
        /// Stops a still-running URL-list worker first, then disposes the current VPU container. If
        /// ChangeVPUDataContainer swapped containers, earlier ones were already disposed at the
        /// swap, so only the latest is disposed here.
        /// </summary>
        public void Dispose()
        {
            if (updateUrlListThread != null && updateUrlListThread.IsAlive)
            {
                updateUrlListThread.Abort();
            }
            this._vpuDataContainer.Dispose();
        }

        #endregion

        /// <summary>
        /// 映像表示モード
        /// </summary>
        private ViewModeType viewMode;

        /// <summary>
        /// 映像ストリーム
        /// </summary>
        private VideoStreamType videoStream;

        /// <summary>
        /// 単チャンネル記録時に使う映像ストリーム
        /// </summary>
        private VideoStreamType twoVideoStream;

        /// <summary>
        /// 映像記録モード
        /// </summary>
        private RecordingModeType recordingMode;

        /// <summary>
        /// 録画自動停止を行うか
        /// </summary>
        private bool autoPowerOffMode;

        /// <summary>
        /// 自動アップロード機能(録画ファイルのPCへの転送機能)使用の有無
        /// </summary>
        private bool isAutoUpload;

        /// <summary>
        /// ストリーミング状態
        /// </summary>
        private bool isStreaming;

        /// <summary>
        /// 自動アップロードにてファイルを更新したかどうか(更新を行った場合trueを返す)
        /// </summary>
        private bool isUpdatedFileListViaAutoUpload;

        /// <summary>
        /// SDKの状態
        /// </summary>
        private SDKLockType sdkLock;

        /// <summary>
        /// ログインしているユーザーの権限
        /// </summary>
        private LoginPermission loginUserPermission;

        /// <summary>
        /// 管理者情報
        /// </summary>
        private AdminInfo adminInfo;

        /// <summary>
        /// カード情報
        /// </summary>
        private CardInfo cardInfo;

        /// <summary>
        /// レストアの要否
        /// </summary>
        private bool isNeedRestore;

        /// <summary>
        /// 遠隔制御設定でのサーバーIPアドレスの要／不要区分
        /// </summary>
        private bool isNeedServerIPAddress;

        /// <summary>
        /// 5項目スキームを使うかどうか
        /// </summary>
        private bool isNeedFiveFieldAttibute;

        /// <summary>
        /// 再生状態
        /// </summary>
        private PlayStateType playState;

        /// <summary>
        /// 再生中のファイルに含まれる内部予約記録の時間情報
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.PlayTimeInfo playingDateTimeInfo;

        /// <summary>
        /// ディスク書き込み中かどうか
        /// </summary>
        private bool isDVDActive;

        /// <summary>
        /// PCから設定中状態の設定
        /// </summary>
        private bool pcSettingVisible;

        /// <summary>
        /// BWC USBモードの表示状態
        /// </summary>
        private bool bwcUsbModeVisible;

        /// <summary>
        /// VPUのバージョン
        /// </summary>
        private VpuType vpuVersion;

        /// <summary>
        /// 動作状態
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.InternalMode sdkMode;

        /// <summary>
        /// WV-VCF41Pが利用可能かどうか(初回取得時にキャッシュする)
        /// </summary>
        private bool? isVCF41PAvailable;

        /// <summary>
        /// ライブ映像等の解像度
        /// </summary>
        private VideoResolutionType videoResolition = VideoResolutionType.QVGA;

        /// <summary>
        /// VPU上のObjectを保持する
        /// </summary>
        private VPUDataContainer _vpuDataContainer = null;

        /// <summary>
        /// 基本制御API
        /// </summary>
        private IICVFEBaseControllerAPI ctrlApiBase { get; set; }

        /// <summary>
        /// ファイル制御API
        /// </summary>
        private IICVFEFileControllerAPI ctrlApiFile { get; set; }

        /// <summary>
        /// 設定API
        /// </summary>
        private ConfigAPI iConfigApi { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ctrlApiBase">基本制御API</param>
        /// <param name="param">起動パラメータ</param>
        public DataContainer(IICVFEBaseControllerAPI ctrlApiBase, StealthApplicationStartParam param)
        {
            // The file controller is looked up from the application under the name
            // "ControllerProcess", while the base controller is passed in. Both must be usable
            // before any property below that calls them.
            this.ctrlApiFile = ICVApplication.GetApi<IICVFEFileControllerAPI>("ControllerProcess");
            this.ctrlApiBase = ctrlApiBase;
            // ConfigAPI wraps the base controller and is the object that GetSettings and
            // SetSettings invoke their reflected Get/Set methods on.
            this.iConfigApi = new ConfigAPI(ctrlApiBase);
            this.lMemData = param.LMemDat;
            this.SupportMajorVersion = param.SupportMajorVersion;
            this.SupportMinorVersion = param.SupportMinorVersion;
            // A base-version container is created here. ChangeVPUDataContainer replaces it once
            // the unit version is known, using the Ver25 subtype for Ver25 and later.
            this._vpuDataContainer = new VPUDataContainer(this.ctrlApiBase);
            // These assignments go through the property setters rather than the fields, so each
            // restored value already raises its Changed broadcast during construction.
            this.VideoResolition = (VideoResolutionType)param.LMemDat.dtCntnr.VideoResolution;
            this.ViewMode = (ViewModeType)param.LMemDat.dtCntnr.ViewMode;
            this.VideoStream = (VideoStreamType)param.LMemDat.dtCntnr.VideoStream;

            // The stored day/night state is the enum name as text, since SetLastMemory writes
            // DayNightView.ToString(). Only an exact "NightView" match selects night; any other
            // text, null included, falls back to DayView. Assigning DayNightView also switches the
            // resource theme.
            if (param.LMemDat.dtCntnr.DayNightState == DayNightViewType.NightView.ToString())
            {
                this.DayNightView = DayNightViewType.NightView;
            }
            else
            {
                this.DayNightView = DayNightViewType.DayView;
            }
        }

        /// <summary>
        /// 保持している設定オブジェクトの一覧
        /// </summary>
        public object[] ObjectItems
        {
            get
            {
                // Entries come in this fixed order and may be null. adminInfo, classifyTagList,
                // caseFileNumberList and defaultClassifyTag are read straight from their fields
                // rather than through the lazy getters, so nothing is fetched here and they stay
                // null after ResetSettings until something loads them.
                return new object[]
                {
                    this._vpuDataContainer.VideoAllocationSettings,
                    this._vpuDataContainer.AudioAllocationSettings,
                    this._vpuDataContainer.TimeSettings,
                    this.adminInfo,
                    this._vpuDataContainer.CameraSettings,
                    this._vpuDataContainer.RecordSettings,
                    this._vpuDataContainer.AdminSetSettings,
                    this._vpuDataContainer.PCSettings,
                    this._vpuDataContainer.GPISettings,
                    this._vpuDataContainer.GPOSettings,
                    this._vpuDataContainer.OSDSettings,
                    this._vpuDataContainer.GPSSettings,
                    this._vpuDataContainer.RadarGunSettings,
                    this._vpuDataContainer.WLANSettings,
                    this._vpuDataContainer.DefaultSettings,
                    this._vpuDataContainer.ApplicationSettings,
                    this.classifyTagList,
                    this._vpuDataContainer.NetworkSettings,
                    this.caseFileNumberList,
                    this.defaultClassifyTag,
                    this._vpuDataContainer.BWCSettings,
                    this._vpuDataContainer.BWCModeSettings,
                    this._vpuDataContainer.TrigerFilterSettings
                };
            }

            set
            {
                // Each element is tested against every type independently rather than in an
                // else-if chain, so an object that passes several tests is stored in each matching
                // slot. Elements of an unknown type are ignored, and slots not present in the
                // array keep their current value. The array need not follow the getter's order.
                foreach (object item in value)
                {
                    if (item is VideoAllocationInfo)
                    {
                        this._vpuDataContainer.VideoAllocationSettings = item as VideoAllocationInfo;
                    }
                    if (item is AudioAllocationInfo)
                    {
                        this._vpuDataContainer.AudioAllocationSettings = item as AudioAllocationInfo;
                    }
                    if (item is TimeInfo)
                    {
                        this._vpuDataContainer.TimeSettings = item as TimeInfo;
                    }
                    if (item is AdminInfo)
                    {
                        this.adminInfo = item as AdminInfo;
                    }
                    if (item is CameraInfo)
                    {
                        this._vpuDataContainer.CameraSettings = item as CameraInfo;
                    }
                    if (item is RecordInfo)
                    {
                        this._vpuDataContainer.RecordSettings = item as RecordInfo;
                    }
                    if (item is AdminSetInfo)
                    {
                        this._vpuDataContainer.AdminSetSettings = item as AdminSetInfo;
                    }
                    if (item is PCSetInfo)
                    {
                        this._vpuDataContainer.PCSettings = item as PCSetInfo;
                    }
                    if (item is GPIInfo)
                    {
                        this._vpuDataContainer.GPISettings = item as GPIInfo;
                    }
                    if (item is GPOInfo)
                    {
                        this._vpuDataContainer.GPOSettings = item as GPOInfo;
                    }
                    if (item is OSDInfo)
                    {
                        this._vpuDataContainer.OSDSettings = item as OSDInfo;
                    }
                    if (item is GPSInfo)
                    {
                        this._vpuDataContainer.GPSSettings = item as GPSInfo;
                    }
                    if (item is RadarGunInfo)
                    {
                        // 機種リストは設定値に含まれないことがあるため、現在の値を引き継ぐ
                        string[] modelList = this._vpuDataContainer.RadarGunSettings.ModelList;
                        // The current model list is captured before the replacement and written
                        // back only when the incoming object is the Ver25 type and carries no list
                        // of its own. A non-Ver25 object keeps whatever list it brings.
                        this._vpuDataContainer.RadarGunSettings = item as RadarGunInfo;
                        if (item is RadarGunInfoVer25 && this._vpuDataContainer.RadarGunSettings.ModelList == null)
                        {
                            this._vpuDataContainer.RadarGunSettings.ModelList = modelList;
                        }
                    }
                    if (item is NetworkInfo)
                    {
                        if (item is NetworkInfoVer25)
                        {
                            NetworkInfoVer25 newNetwork = (NetworkInfoVer25)item;
                            // When the incoming Ver25 network info has no WLAN2 part but the
                            // stored one does, the stored port 3 entry is copied across (except on
                            // a VPU4000) and the flag is set, so assigning a partial object keeps
                            // the WLAN2 setup. The incoming object itself is modified, and the
                            // stored settings are cast to NetworkInfoVer25, so both must be that
                            // type here.
                            if (newNetwork.IsSettedWLAN2 == false && ((NetworkInfoVer25)this._vpuDataContainer.NetworkSettings).IsSettedWLAN2 == true)
                            {
                                if (this.IsVPU4000 == false)
                                {
                                    newNetwork.SetPortInfo(3, this._vpuDataContainer.NetworkSettings.GetPortInfo(3));
                                }
                                newNetwork.IsSettedWLAN2 = true;
                            }
                        }
                        this._vpuDataContainer.NetworkSettings = item as NetworkInfo;
                    }
                    if (item is WLANInfo)
                    {
                        if (item is WLANInfoVer25)
                        {
                            WLANInfoVer25 newWlan = (WLANInfoVer25)item;
                            WLANInfoVer25 currentWlan = (WLANInfoVer25)this._vpuDataContainer.WLANSettings;
                            // Applies the same carry-over to WLAN. An incoming Ver25 object
                            // without WLAN2 inherits the stored WLAN2 access-point settings and is
                            // marked as having them, before it replaces the stored object.
                            if (newWlan.IsSettedWLAN2 == false && currentWlan.IsSettedWLAN2 == true)
                            {
                                newWlan.WLAN2APSettings = currentWlan.WLAN2APSettings;
                                newWlan.IsSettedWLAN2 = true;
                            }
                        }
                        this._vpuDataContainer.WLANSettings = item as WLANInfo;
                    }
                    if (item is DefaultInfo)
                    {
                        this._vpuDataContainer.DefaultSettings = item as DefaultInfo;
                    }
                    if (item is ConfigApplication)
                    {
                        this._vpuDataContainer.ApplicationSettings = item as ConfigApplication;
                    }
                    if (item is ClassifyTagList)
                    {
                        this.classifyTagList = item as ClassifyTagList;
                    }
                    if (item is CFNRule)
                    {
                        this.caseFileNumberList = item as CFNRule;
                    }
                    if (item is DefaultClassifyTag)
                    {
                        this.defaultClassifyTag = item as DefaultClassifyTag;
                    }
                    if (item is BWCFEInfo)
                    {
                        this._vpuDataContainer.BWCSettings = item as BWCFEInfo;
                    }
                    if (item is BWCModeInfo)
                    {
                        this._vpuDataContainer.BWCModeSettings = item as BWCModeInfo;
                    }
                    if (item is TriggerFilterInfo)
                    {
                        this._vpuDataContainer.TrigerFilterSettings = item as TriggerFilterInfo;
                    }
                }
            }
        }

        /// <summary>
        /// 表示状態をLastMemoryに保存する
        /// </summary>
        public void SetLastMemory()
        {
            // Writes the four display values into the shared FEUICommonData.lMemDat container, not
            // the lMemData reference kept by the constructor, and pushes that container through
            // the base controller. Enums are stored as ints and day/night as its enum name,
            // matching how the constructor reads them back.
            FEUICommonData.lMemDat.dtCntnr.VideoResolution = (int)this.VideoResolition;
            FEUICommonData.lMemDat.dtCntnr.ViewMode = (int)this.ViewMode;
            FEUICommonData.lMemDat.dtCntnr.VideoStream = (int)this.VideoStream;
            FEUICommonData.lMemDat.dtCntnr.DayNightState = this.DayNightView.ToString();
            this.ctrlApiBase.LMem_Set_DataContainer(FEUICommonData.lMemDat.dtCntnr);
        }

        /// <summary>
        /// 設定の変更を取り消しする
        /// </summary>
        public void ResetSettings()
        {
            // Drops the lazily fetched caches, so the next read of LoginOfficerInfo,
            // AdminSettings, ClassifyTags, DefaultClassify, CFNRules or CardSlotInfo asks the unit
            // again. isNeedRestore is cleared through the field, so no NoticeRestoreFile broadcast
            // is raised.
            this.loginOfficerInfo = null;
            this.fileOfficerInfo = null;
            this.adminInfo = null;
            this.classifyTagList = null;
            this.cardInfo = null;
            this.isNeedRestore = false;
            this.caseFileNumberList = null;
            this.defaultClassifyTag = null;

            this._vpuDataContainer.ResetSettings();

            ICVApplication.AppLogger.Debug("ResetSettings : isConnectVPU = {0}, IsConnectBWCOnly = {1}", FEUICommonData.isConnectVPU, FEUICommonData.bwcConnectInfo.IsConnectBWCOnly);

            // The auto-upload mode is pushed to the unit only when a VPU is connected and the
            // connection is not BWC-only. Either early return skips the push, while the caches
            // above are still cleared.
            if (FEUICommonData.bwcConnectInfo.IsConnectBWCOnly)
            {
                return;
            }

            if (FEUICommonData.isConnectVPU == false)
            {
                return;
            }
            //録画自動停止状態の自動アップロード絡み処理
            AdminSetInfo setInfo = this.AdminSetSettings;
            // AdminSetSettings is read from the freshly reset container. When it is available,
            // UploadMode Auto becomes true and any other mode false, passed to the controller
            // together with two null arguments.
            if (setInfo != null)
            {
                bool isAutoUp = (setInfo.UploadMode == UploadType.Auto);

                this.ctrlApiBase.VpuControl_BECommIF_AutoUpload(isAutoUp, null, null);
            }
        }

        /// <summary>
        /// 起動時に呼ばれ、cachedFieldを空にする
        /// </summary>
        public void InitState()
        {
            // Resets only the auto power-off flag and the remembered 2ch/5ch stream. Both fields
            // are written directly, so no broadcast is raised, unlike assigning through the
            // AutoPowerOffMode setter.
            this.autoPowerOffMode = false;

            this.twoVideoStream = VideoStreamType.Main;
        }

        #region IDataContainer メンバー

        /// <summary>
        /// 映像表示
        /// </summary>
        public ViewModeType ViewMode
        {
            get
            {
                return this.viewMode;
            }

            set
            {
                // As in the other broadcasting setters, every assignment broadcasts, even when the
                // new value equals the old one.
                this.viewMode = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedViewMode);
            }
        }

        /// <summary>
        /// PCから設定可能状態
        /// </summary>
        public bool PcSettingVisible
        {
            get
            {
                return pcSettingVisible;
            }
            set
            {
                this.pcSettingVisible = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedPcSettingVisible);
            }
        }

        /// <summary>
        /// BWC USBモードの表示状態
        /// </summary>
        public bool BwcUsbModeVisible
        {
            get
            {
                return bwcUsbModeVisible;
            }
            set
            {
                this.bwcUsbModeVisible = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedBWCVisible);
            }
        }

        /// <summary>
        /// 現在の映像の解像度
        /// </summary>
        public VideoResolutionType VideoResolition
        {
            get
            {
                return this.videoResolition;
            }

            set
            {
                this.videoResolition = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedVideoResolution);
            }
        }

        /// <summary>
        /// 映像ストリーム
        /// </summary>
        public VideoStreamType VideoStream
        {
            get
            {
                return this.videoStream;
            }

            set
            {
                this.videoStream = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedVideoStream);
            }
        }

        /// <summary>
        /// 映像記録モード
        /// </summary>
        public RecordingModeType RecordingMode
        {
            get
            {
                return this.recordingMode;
            }

            set
            {
                // The stream in use is remembered only when leaving 2ch or 5ch. After that, 1ch
                // forces Main, 4ch forces Sub, and any other mode restores the remembered stream.
                // Example: in 2ch with Sub shown, switching to 1ch saves Sub and shows Main;
                // switching back to 2ch saves nothing because the old mode is 1ch, and restores
                // Sub. ChangedRecordingMode is broadcast before the stream changes, and the
                // VideoStream setter then broadcasts ChangedVideoStream.
                if (this.recordingMode == RecordingModeType.Record_2ch ||
                    this.recordingMode == RecordingModeType.Record_5ch)
                {
                    this.twoVideoStream = this.VideoStream;
                }

                this.recordingMode = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedRecordingMode);

                if (this.recordingMode == RecordingModeType.Record_1ch)
                {
                    this.VideoStream = VideoStreamType.Main;
                }
                else if (this.recordingMode == RecordingModeType.Record_4ch)
                {
                    this.VideoStream = VideoStreamType.Sub;
                }
                else
                {
                    // 2 or 5
                    this.VideoStream = this.twoVideoStream;
                }

            }
        }

        /// <summary>
        /// 無操作時間後の再生停止
        /// </summary>
        public bool AutoPowerOffMode
        {
            get
            {
                return this.autoPowerOffMode;
            }

            set
            {
                this.autoPowerOffMode = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedAutoPowerOffMode);
            }
        }

        /// <summary>
        /// 自動アップロード機能(録画ファイルのPCへの転送機能)
        /// </summary>
        public bool IsAutoUpload
        {
            get
            {
                return this.isAutoUpload;
            }

            set
            {
                // A user-log entry is written only on a false-to-true change. Turning the flag
                // off, or setting true again, logs nothing, and no broadcast is raised either way.
                if (this.isAutoUpload == false && value == true)
                {
                    FECommon.GetLogging().OutputUserLogging(OperationKind.AutoBackup, string.Empty, string.Empty, string.Empty, true);
                }
                this.isAutoUpload = value;
            }
        }

        /// <summary>
        /// ファイルリストを自動更新したかどうか
        /// </summary>
        public bool IsUpdatedFileListViaAutoUpload
        {
            get { return this.isUpdatedFileListViaAutoUpload; }
            set { this.isUpdatedFileListViaAutoUpload = value; }
        }

        /// <summary>
        /// ログインしているユーザーの権限
        /// </summary>
        public LoginPermission IsAdmin
        {
            get
            {
                return this.loginUserPermission;
            }

            set
            {
                this.loginUserPermission = value;
            }
        }

        /// <summary>
        /// SDKの状態
        /// </summary>
        public SDKLockType SDKLock
        {
            get
            {
                return this.sdkLock;
            }

            set
            {
                this.sdkLock = value;
            }
        }

        /// <summary>
        /// パトロールもしくはLPR
        /// </summary>
        private LPRModeType lprMode = LPRModeType.Patrol;

        /// <summary>
        /// 取得したLPRシャッタースピード値
        /// </summary>
        private ShutterSpeedValue lprSutterSpeed = ShutterSpeedValue.Auto;

        /// <summary>
        /// 取得したパトロールシャッタースピード値
        /// </summary>
        private ShutterSpeedValue patrolSutterSpeed = ShutterSpeedValue.Auto;

        /// <summary>
        /// 取得したLPRズーム距離値
        /// </summary>
        private int lprZoomTarget = 10;

        /// <summary>
        /// 取得したパトロールズーム距離値
        /// </summary>
        private int patrolZoomTarget = 10;

        /// <summary>
        /// 動作中のモードを返す
        /// </summary>
        public LPRModeType LPRMode
        {
            get
            {
                // Each read asks the unit and overwrites the field through the out parameter, so
                // the field only holds the last reply. The result code is not checked, so after a
                // failed call the field holds whatever the controller wrote to the out argument.
                this.ctrlApiBase.VpuControl_LiveOpeIF_GetLPRMode(out this.lprMode);
                return this.lprMode;
            }
        }

        /// <summary>
        /// 指定したLPRモードのシャタースピード値を返す
        /// </summary>
        public ShutterSpeedValue LPRSutterSpeed
        {
            get
            {
                // The shutter-speed and zoom getters follow the same pattern. The mode argument
                // selects LPR or Patrol, and the matching per-mode field is overwritten on every
                // read.
                this.ctrlApiBase.VpuControl_LiveOpeIF_GetCameraSutterSpeed(LPRModeType.LPR, out this.lprSutterSpeed);
                return this.lprSutterSpeed;
            }
        }

        /// <summary>
        /// 指定したLPRモードのシャタースピード値を返す
        /// </summary>
        public ShutterSpeedValue PatrolSutterSpeed
        {
            get
            {
                this.ctrlApiBase.VpuControl_LiveOpeIF_GetCameraSutterSpeed(LPRModeType.Patrol, out this.patrolSutterSpeed);
                return this.patrolSutterSpeed;
            }
        }

        /// <summary>
        /// 指定したLPRモードのズーム距離値を返す
        /// </summary>
        public int LPRZoomTarget
        {
            get
            {
                this.ctrlApiBase.VpuControl_LiveOpeIF_GetCameraZoomTarget(LPRModeType.LPR, out this.lprZoomTarget);
                return this.lprZoomTarget;
            }
        }

        /// <summary>
        /// 指定したLPRモードのズーム距離値を返す
        /// </summary>
        public int PatrolZoomTarget
        {
            get
            {
                this.ctrlApiBase.VpuControl_LiveOpeIF_GetCameraZoomTarget(LPRModeType.Patrol, out this.patrolZoomTarget);
                return this.patrolZoomTarget;
            }
        }


        /// <summary>
        /// 旧機種モードかどうかを返す
        /// </summary>
        public bool OldMode
        {
            get
            {
                // Recomputed on each read from the stored VpuVersion, the container's cached
                // system information, and the supported recorder version given in the start
                // parameters.
                return OldModeCheck(VpuVersion, SystemInformation, SupportMajorVersion, SupportMinorVersion);
            }
        }

        /// <summary>
        /// 旧機種モードかどうかを返す
        /// </summary>
        private bool OldModeCheck(VpuType vpuVersion, SystemInfo systemInformation, long supportMajorVersion, long supportMinorVersion)
        {
            try
            {
                // Returns true only when a Ver30-or-later unit reports a recorder version below
                // the supported one. An earlier unit, missing version text, text that does not
                // match the pattern, or an exception while parsing all give false.
                if (vpuVersion < VpuType.Ver30)
                {//VPUが3.0未満は旧型
                    return false;
                }
                else
                {//VPUが3.0以上
                    if (systemInformation == null ||
                        string.IsNullOrEmpty(systemInformation.RecorderVersion))
                    {//バージョン情報がない
                        return false;
                    }
                    else
                    {//バージョン情報がある
                        // The pattern needs digits, a dot, digits and another dot at the start, so
                        // "3.10.5" matches (major 3, minor 10) but "3.10" does not. With a
                        // supported version of 3.12, "3.10.5" gives true because 12 > 10. With
                        // 2.99 it gives false, because 2 < 3 and the minors are never compared.
                        Regex r = new Regex(@"^(?<major>[0-9]+)\.(?<minor>[0-9]+)\.");
                        Match m = r.Match(systemInformation.RecorderVersion);
                        if (m.Success == true)
                        {
                            // long.Parse throws on digit runs too long for a long, and the empty
                            // catch turns that into false.
                            long currentMajor = long.Parse(m.Groups["major"].Value);
                            long currentMinor = long.Parse(m.Groups["minor"].Value);

                            if (supportMajorVersion > currentMajor)
                            {//Majorバージョン大小比較
                                return true;
                            }
                            else if (supportMajorVersion == currentMajor)
                            {//Majorバージョン一致
                                if (supportMinorVersion > currentMinor)
                                {//Minorバージョン大小比較
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// 動作状態(ライブ、再生)を取得、切り替えるためのプロパティ
        /// </summary>
        public InternalMode SDKMode
        {
            get
            {
                return this.sdkMode;
            }

            set
            {
                this.sdkMode = value;
            }
        }

        /// <summary>
        /// GetSDKMode
        /// </summary>
        /// <returns></returns>
        public DisplayMode GetSDKMode()
        {
            // While a DVD burn is marked, the result is DVD whatever SDKMode holds. Otherwise the
            // stored internal mode is mapped to a display mode.
            if (IsDVDBurning)
            {
                return DisplayMode.DVD;
            }

            return ICVUtil.ConvertInternalModeToDisplayMode(SDKMode);
        }

        /// <summary>
        /// SetSDKMode
        /// </summary>
        /// <param name="mode"></param>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SetSDKMode(DisplayMode mode)
        {
            return SetSDKMode(mode, false);
        }

        /// <summary>
        /// SetSDKMode
        /// </summary>
        /// <param name="mode"></param>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SetSDKMode(DisplayMode mode, bool isforce)
        {
            // Asking for the current display mode succeeds without contacting the unit unless
            // isforce is set. Because GetSDKMode reports DVD while a burn is marked, a DVD request
            // during a burn also returns here.
            if (GetSDKMode() == mode && isforce == false)
            {
                return Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success;
            }

            // Leaving archive mode clears PlayingFile first. That setter sends a null selection to
            // the unit and blocks until SetSelectFileResult answers, or is queued to the UI thread
            // when called from another thread. SDKMode is not assigned here; only the controller
            // is asked to change mode.
            if (GetSDKMode() == DisplayMode.ARCHIVE)
            {
                PlayingFile = null;
            }
            Lorvolin.PRIVATRA.ICV.FESDK.InternalMode intMode = ICVUtil.ConvertDisplayModeToInternalMode(mode);

            return this.ctrlApiBase.VpuControl_ChangeMode(intMode);
        }

        /// <summary>
        /// VPUのバージョン
        /// </summary>
        public VpuType VpuVersion
        {
            get
            {
                return this.vpuVersion;
            }

            set
            {
                this.vpuVersion = value;
            }
        }

        /// <summary>
        /// VPUのバージョンを取得
        /// </summary>
        /// <returns></returns>
        public VpuType GetVpuVersion()
        {
            // Refreshes the cached VpuVersion from the unit. OldMode, IsStreaming, CardSlotInfo,
            // RadarGunSpeedTrigger and OfficerList read the cached value, so they follow whatever
            // was last fetched or assigned.
            this.VpuVersion = this.ctrlApiBase.VpuControl_GetVpuVersion();
            return this.vpuVersion;
        }

        /// <summary>
        /// VPUのバージョンが3.0以降か
        /// </summary>
        public bool IsVer30_12Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_12();
            }
        }

        /// <summary>
        /// VPUのバージョンが3.0以降か
        /// </summary>
        public bool IsVer30_20Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_20();
            }
        }

        /// <summary>
        /// VPUのバージョンが3.0以降か
        /// </summary>
        public bool IsVer30_30Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_30();
            }
        }

        public bool IsVer30_40Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_40();
            }
        }

        public bool IsVer30_50Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_50();
            }
        }

        public bool IsVer30_51Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_51();
            }
        }

        public bool IsVer30_60Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_60();
            }
        }

        public bool IsVer30_70Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_70();
            }
        }

        public bool IsVer30_80Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_80();
            }
        }

        public bool IsVer30_90Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_90();
            }
        }

        public bool IsVer30_100Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_100();
            }
        }

        public bool IsVer30_110Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_110();
            }
        }

        public bool IsVer30_120Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_120();
            }
        }

        public bool IsVer30_130Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer30_130();
            }
        }

        public bool IsVer4000Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpu4000();
            }
        }

        public bool IsVer40_20Check
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVer40_20();
            }
        }

        public bool IsVpuVerGet
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuVerGet();
            }
        }

        /// <summary>
        /// Probes from the newest sub-version down and returns the first check that answers true.
        /// Each probe is a separate controller call, so up to 14 calls are made. When no probe
        /// answers true, the result is Ver30_10.
        /// </summary>
        public VpuVer30_Detail Ver30_Detail
        {
            get
            {
                // VPUのバージョンが3.0以降か
                if (this.IsVer30_130Check == true)
                {
                    return VpuVer30_Detail.Ver30_130;
                }
                else if (this.IsVer30_120Check == true)
                {
                    return VpuVer30_Detail.Ver30_120;
                }
                else if (this.IsVer30_110Check == true)
                {
                    return VpuVer30_Detail.Ver30_110;
                }
                else if (this.IsVer30_100Check == true)
                {
                    return VpuVer30_Detail.Ver30_100;
                }
                else if (this.IsVer30_90Check == true)
                {
                    return VpuVer30_Detail.Ver30_90;
                }
                else if (this.IsVer30_80Check == true)
                {
                    return VpuVer30_Detail.Ver30_80;
                }
                else if (this.IsVer30_70Check == true)
                {
                    return VpuVer30_Detail.Ver30_70;
                }
                else if (this.IsVer30_60Check == true)
                {
                    return VpuVer30_Detail.Ver30_60;
                }
                else if (this.IsVer30_51Check == true)
                {
                    return VpuVer30_Detail.Ver30_51;
                }
                else if (this.IsVer30_50Check == true)
                {
                    return VpuVer30_Detail.Ver30_50;
                }
                else if (this.IsVer30_40Check == true)
                {
                    return VpuVer30_Detail.Ver30_40;
                }
                else if (this.IsVer30_30Check == true)
                {
                    return VpuVer30_Detail.Ver30_30;
                }
                else if (this.IsVer30_20Check == true)
                {
                    return VpuVer30_Detail.Ver30_20;
                }
                else if (this.IsVer30_12Check == true)
                {
                    return VpuVer30_Detail.Ver30_12;
                }

                return VpuVer30_Detail.Ver30_10;
            }
        }

        /// <summary>
        /// Makes the same controller call as IsVer4000Check. Both ask the unit on every read.
        /// </summary>
        public bool IsVPU4000
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpu4000();
            }
        }

        public VpuVer40_Detail Ver40_Detail
        {
            get
            {
                // The 40_20 probe runs before the plain VPU4000 probe, so a unit answering true to
                // both reports Ver40_20. If neither answers true, the result is Unknown.
                if (IsVer40_20Check == true)
                {
                    return VpuVer40_Detail.Ver40_20;
                }
                else if (IsVPU4000 == true)
                {
                    return VpuVer40_Detail.Ver40_10;
                }
                else
                {
                    return VpuVer40_Detail.Unknown;
                }
            }
        }

        /// <summary>
        /// The controller's availability answer is fetched on the first read and kept in the
        /// nullable field. Later reads reuse it but still AND it with a fresh IsVer40_20Check call,
        /// so the result is false on any unit failing that check.
        /// </summary>
        public bool IsVCF41PAvailable
        {
            get
            {
                if (isVCF41PAvailable.HasValue == false)
                {//SDKが初回に呼ばれた時に取得する。次回以降は値をキャッシュしておき、VPU4000でなければfalseを返す。
                    isVCF41PAvailable = ctrlApiBase.IDef_Get_WV_VCF41PIsAvailable();
                }
                return isVCF41PAvailable.Value && IsVer40_20Check;
            }
        }

        /// <summary>
        /// カード情報
        /// </summary>
        public CardInfo CardSlotInfo
        {
            get
            {
                // While the BWC USB mode display is on and the SDK is not locked for upload, BWC
                // card info is fetched on every read. It is not cached, not cloned, and returned
                // whatever result code came back.
                if (this.BwcUsbModeVisible == true && this.sdkLock != SDKLockType.Upload)
                {
                    CardInfo tmpBWCCardInfo = null;
                    this.ctrlApiFile.VpuControl_FileOpeIF_GetCardInfoBWC(out tmpBWCCardInfo);
                    return tmpBWCCardInfo;
                }

                // Otherwise card info is fetched once and cached, and a failed fetch leaves the
                // cache null so the next read tries again. The restore flag is taken from the card
                // only for Ver20 or later units, and it is written to the field rather than
                // through IsNeedRestore, so no NoticeRestoreFile broadcast is raised.
                if (this.cardInfo == null)
                {
                    Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = ctrlApiFile.VpuControl_FileOpeIF_GetCardInfo(out cardInfo);
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        this.cardInfo = null;
                        return null;
                    }

                    //ここでレストア必要なカードか判定して保持しておく。
                    if (this.VpuVersion >= VpuType.Ver20)
                    {
                        this.isNeedRestore = cardInfo != null ? cardInfo.NeedRestore : false;
                    }
                }

                // Callers get a deep copy, so changing the returned object does not alter the
                // cache; replacing the cache goes through the setter.
                return this.CloneObject(this.cardInfo);
            }

            set
            {
                // The cache keeps a copy of the given value. In archive mode a new URL-list worker
                // starts after joining any previous one, and that join blocks the caller until the
                // earlier fetch ends. In any other mode the stored file list is dropped, so
                // FileList fetches again on its next read.
                this.cardInfo = this.CloneObject(value);

                if (GetSDKMode() == Lorvolin.PRIVATRA.ICV.SDK.FEDef.DisplayMode.ARCHIVE)
                {
                    if (updateUrlListThread != null)
                    {
                        updateUrlListThread.Join();
                    }
                    updateUrlListThread = new Thread(UpdateUrlList);
                    ICVUtil.SetupThreadCultureInfo(updateUrlListThread);
                    updateUrlListThread.IsBackground = true;
                    updateUrlListThread.Start();
                }
                else
                {
                    lock (this.urlListOnVpuLock)
                    {
                        this.urlListOnVpu = null;
                    }
                }
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedCardSlotInfo);
            }
        }
        /// <summary>
        /// LastMemory情報を取得する
        /// 取得はBootStrapから行う
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.SDK.LastMemoryData lMemData = null;
        /// <summary>
        /// サポートするレコーダーのバージョン
        /// </summary>
        private long SupportMajorVersion { get; set; }
        private long SupportMinorVersion { get; set; }

        /// <summary>
        /// レストアの要否
        /// </summary>
        public bool IsNeedRestore
        {
            // Unlike the field writes in CardSlotInfo and ResetSettings, assigning through this
            // setter broadcasts NoticeRestoreFile.
            get { return isNeedRestore; }
            set
            {
                isNeedRestore = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.NoticeRestoreFile);
            }
        }

        /// <summary>
        /// 記録中かどうかを返す
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return this.ctrlApiBase.VpuControl_LiveOpeIF_IsRecording();
            }
        }

        /// <summary>
        /// 読込中かどうかを返す
        /// </summary>
        public bool IsImporting
        {
            get
            {
                return this.ctrlApiFile.VpuControl_FileOpeIF_IsImporting();
            }
        }

        /// <summary>
        /// BWCアップロード中かどうかを返す
        /// </summary>
        public bool IsBWCUploading
        {
            get
            {
                return this.ctrlApiBase.StealthApplication_IsBWCUploading();
            }
        }

        /// <summary>
        /// レストア中かどうかを返す
        /// </summary>
        public bool IsRestoring
        {
            get
            {
                return this.ctrlApiBase.VpuControl_RestoreIF_IsRestoring();
            }
        }

        /// <summary>
        /// アップロード中かどうかを返す
        /// </summary>
        public bool IsUploading
        {
            get
            {
                return this.ctrlApiBase.VpuControl_BECommIF_IsUploading();
            }
        }

        /// <summary>
        /// DVDを取り込み中に取り込みボタンは押せないため、その判定を行う
        /// </summary>
        public bool IsDVDBurning { get; set; }

        /// <summary>
        /// ディスク書き込み中
        /// </summary>
        public bool IsDVDActive
        {
            get
            {
                return isDVDActive;
            }
            set
            {
                isDVDActive = value;
            }
        }


        /// <summary>
        /// CMDVD_DVD_ACTIVEの結果
        /// </summary>
        public bool IsActiveDVD { get; set; }

        /// <summary>
        /// CMDVD_DVD_LAST_ERROR
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode DVDLastError
        {
            get
            {
                return this.ctrlApiBase.VpuControl_DVDOpeIF_LastError();
            }
        }

        /// <summary>
        /// DVD転送中
        /// </summary>
        public bool IsDVDTransferring
        {
            get
            {
                // True only when the DVD is reported active while no burn is marked. Both flags
                // are set from outside this class, and a burn in progress gives false.
                if (IsActiveDVD == true && IsDVDBurning == false)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// ストリーミング状態かどうかを返す
        /// Ver2.0の場合はfalseを返す
        /// </summary>
        public bool IsStreaming
        {
            get
            {
                // Ver20 and earlier units always report false, whatever was stored. The setter
                // still keeps the value, so it shows again if VpuVersion later rises above Ver20.
                if (this.VpuVersion <= VpuType.Ver20)
                {
                    return false;
                }

                return isStreaming;
            }

            set
            {
                isStreaming = value;
            }
        }

        /// <summary>
        /// 再生状態
        /// </summary>
        public PlayStateType PlayState
        {
            get
            {
                return playState;
            }

            set
            {
                playState = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedPlayState);
            }
        }

        /// <summary>
        /// 再生状態の速度
        /// </summary>
        private PlaySpeedType playSpeed = Lorvolin.PRIVATRA.ICV.SDK.FEDef.PlaySpeedType.zero;

        /// <summary>
        /// 再生状態の速度
        /// </summary>
        public PlaySpeedType PlaySpeed
        {
            get
            {
                return playSpeed;
            }

            set
            {
                playSpeed = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.ChangedPlaySpeed);
            }
        }

        /// <summary>
        /// ストリーミング再生対象ファイル
        /// </summary>
        public StreamFiles StreamFiles
        {
            get;
            set;
        }

        /// <summary>
        /// 再生中のファイル(バインディング用)
        /// </summary>
        private string nowPlayingFile { get; set; }

        /// <summary>
        /// ファイル選択の結果を受け取り、待機中の処理を再開させる
        /// </summary>
        /// <param name="res">ファイル選択の結果</param>
        public void SetSelectFileResult(Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res)
        {
            this.setSelectFileResult = res;
            // Pulse wakes only one thread already waiting in the PlayingFile setter; if none is
            // waiting yet, the flag keeps the result for it.
            lock (setSelectFileLocker)
            {
                this.isSelectFileResultSet = true;
                System.Threading.Monitor.Pulse(setSelectFileLocker);
            }
        }

        /// <summary>
        /// 再生中のファイル
        /// </summary>
        public string PlayingFile
        {
            get
            {
                return nowPlayingFile;
            }

            set
            {
                // Called from a thread other than the UI thread, the assignment is re-posted to
                // the dispatcher and the call returns at once, before any selection has happened.
                // Everything below runs only on the UI thread.
                if (Application.Current.Dispatcher.CheckAccess() == false)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => { this.PlayingFile = value; }));
                    return;
                }

                // The new name is stored and announced before the unit is asked, so listeners see
                // it even if the open later fails. A null value also drops StreamFiles, so no
                // stream list goes with the null selection.
                nowPlayingFile = value;
                FEUICommonData.BroadCast(this, BroadcastEventType.SelectingPlayFile);

                if (value == null)
                {
                    StreamFiles = null;
                }

                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Error;
                // The main window is disabled for the selection. The flag is cleared under the
                // lock before the request, so a result left over from an earlier selection is not
                // taken as the answer to this one.
                Application.Current.MainWindow.IsEnabled = false;
                lock (setSelectFileLocker)
                {
                    this.isSelectFileResultSet = false;
                }
                this.ctrlApiFile.VpuControl_FileOpeIF_SetSelectFile(value, FEBaseUtil.CnvToStreamFiles(this.StreamFiles));
                // Blocks this thread until SetSelectFileResult has reported the result; the result
                // field is written before the flag is set, so it is read only after the wake-up. A
                // result reported before this Wait starts is seen through the flag.
                lock (setSelectFileLocker)
                {
                    while (this.isSelectFileResultSet == false)
                    {
                        System.Threading.Monitor.Wait(setSelectFileLocker);
                    }
                    res = this.setSelectFileResult;
                }
                // A failed open of a real file pauses playback at zero speed, drops the officer
                // and play-time data of the previous file, and broadcasts SelectedPlayFile with
                // the result code as its argument. A failed null selection falls through to the
                // success branch instead.
                if ((value != null) && (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success))
                {
                    // ファイルのオープンが失敗した
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(res.ToString());
                    this.PlayState = PlayStateType.Pause;
                    this.PlaySpeed = Lorvolin.PRIVATRA.ICV.SDK.FEDef.PlaySpeedType.zero;

                    // 正常ファイルが存在しない為、クリアしておく。
                    fileOfficerInfo = null;
                    playingDateTimeInfo = null;
                    FEUICommonData.BroadCast(this, BroadcastEventType.SelectedPlayFile, (int)res);
                }
                else
                {
                    // A null selection while only a BWC is connected pauses playback and returns
                    // here. It skips the officer and time queries and the SelectedPlayFile
                    // broadcast.
                    if (FEUICommonData.bwcConnectInfo.IsConnectBWCOnly == true && value == null)
                    {
                        //BWC-Only再生状態では取り込みしないので、ここで抜ける
                        this.PlayState = PlayStateType.Pause;
                        this.PlaySpeed = PlaySpeedType.zero;
                        return;
                    }
                    Lorvolin.PRIVATRA.ICV.SDK.FEBase.OfficerInfo info;
                    // Officer and play-time info are converted and stored even when their queries
                    // fail. Such failures are only logged at debug level and do not change the
                    // SelectedPlayFile broadcast.
                    res = this.ctrlApiFile.VpuControl_FileOpeIF_GetFileOfficerInfo(out info);
                    fileOfficerInfo = FEBaseUtil.CnvFromOfficerInfo(info);
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(res.ToString());
                    }

                    Lorvolin.PRIVATRA.ICV.SDK.FEBase.PlayTimeInfo dateInfo;
                    res = this.ctrlApiFile.VpuControl_FileOpeIF_GetPlayTimeInfo(out dateInfo);
                    playingDateTimeInfo = FEBaseUtil.CnvFromPlayTimeInfo(dateInfo);
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(res.ToString());
                    }

                    if (value == null)
                    {
                        this.PlayState = PlayStateType.Pause;
                        this.PlaySpeed = Lorvolin.PRIVATRA.ICV.SDK.FEDef.PlaySpeedType.zero;
                    }

                    // 選択ファイルが正常に変更された
                    FEUICommonData.BroadCast(this, BroadcastEventType.SelectedPlayFile);
                }
            }
        }

        /// <summary>
        /// 再生中のファイルに含まれる内部予約記録の時間情報
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.PlayTimeInfo PlayingDateTimeInfo
        {
            get
            {
                // Returns null whenever no file name is set, even if an earlier play-time value is
                // still stored.
                if (string.IsNullOrEmpty(this.PlayingFile))
                {
                    return null;
                }

                return playingDateTimeInfo;
            }
        }

        /// <summary>
        /// VPUに保管されているファイルの一覧
        /// </summary>
        private List<string> urlListOnVpu;
        /// <summary>
        /// Guards every read and write of urlListOnVpu, which the UI side and the UpdateUrlList
        /// worker share.
        /// </summary>
        private object urlListOnVpuLock = new object();

        /// <summary>
        /// The one URL-list worker. FileList and CardSlotInfo replace it, and Dispose checks it.
        /// </summary>
        private Thread updateUrlListThread;
        /// <summary>
        /// Monitor object for the PlayingFile / SetSelectFileResult handshake.
        /// isSelectFileResultSet is only changed and read while this lock is held.
        /// </summary>
        private object setSelectFileLocker = new object();
        private bool isSelectFileResultSet = false;
        private Lorvolin.PRIVATRA.ICV.FESDK.ResultCode setSelectFileResult = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Error;

        /// <summary>
        /// VPUに保管されているファイルの一覧
        /// </summary>
        public List<string> FileList
        {
            get
            {
                // An empty or missing list starts a new worker unless one is still running, so a
                // finished fetch that returned no files is repeated on the next read.
                List<string> returnList = new List<string>();
                bool isEmpty;
                lock (this.urlListOnVpuLock)
                {
                    isEmpty = this.urlListOnVpu == null || this.urlListOnVpu.Count == 0;
                }

                if (isEmpty)
                {
                    if (updateUrlListThread == null || updateUrlListThread.IsAlive == false)
                    {
                        updateUrlListThread = new Thread(UpdateUrlList);
                        ICVUtil.SetupThreadCultureInfo(updateUrlListThread);
                        updateUrlListThread.IsBackground = true;
                        updateUrlListThread.Start();
                    }
                }

                if (updateUrlListThread == null)
                {
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(string.Empty);
                    return returnList;
                }
                // Waits at most 10 * 1000 ms = 10 s for the worker. On timeout the current list,
                // possibly still null, is used. The join also runs when the list was already
                // filled, and returns at once if the worker has finished.
                updateUrlListThread.Join(10 * 1000);

                lock (this.urlListOnVpuLock)
                {
                    // A null list yields an empty list rather than null. The list is null after a
                    // failed fetch, a timeout before the first result, or a non-archive
                    // CardSlotInfo assignment.
                    if (this.urlListOnVpu == null)
                    {
                        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(string.Empty);
                        return returnList;
                    }
                    returnList.AddRange(this.urlListOnVpu);
                }

                // The collected list is cloned once more, so the caller may change the returned
                // list freely.
                return this.CloneObject(returnList);
            }
            set
            {
                if (value != null)
                {
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(string.Empty);
                }

                // Stores the caller's list reference under the lock, so later changes the caller
                // makes to that list are seen by FileList. Assigning null makes the next read
                // start a fetch.
                lock (this.urlListOnVpuLock)
                {
                    this.urlListOnVpu = value;
                }
            }
        }

        private void UpdateUrlList()
        {
            try
            {
                string[] retList;
                // Runs on a background thread. Any exception, including the one from AddRange when
                // retList is null, resets the list to null and is logged only at debug level.
                this.ctrlApiFile.VpuControl_FileOpeIF_GetUrlList(-1, out retList);
                lock (this.urlListOnVpuLock)
                {
                    this.urlListOnVpu = new List<string>();
                    this.urlListOnVpu.AddRange(retList);
                }
            }
            catch (Exception e)
            {
                lock (this.urlListOnVpuLock)
                {
                    this.urlListOnVpu = null;
                }
                Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(e.Message);
            }
        }

        /// <summary>
        /// 昼夜表示モードを管理する変数
        /// </summary>
        private DayNightViewType dayNightView;

        public DayNightViewType DayNightView
        {
            get
            {
                return dayNightView;
            }

            set
            {
                // The field is set first, then the resource theme is switched and
                // ChangedDayNightViewType is broadcast. If either step throws, the catch runs a
                // garbage collection, the exception is not passed on and the broadcast may be
                // skipped, but the field keeps the new value.
                try
                {
                    dayNightView = value;
                    if (dayNightView == DayNightViewType.DayView)
                    {
                        ICVResource.ChangeDayNight(ICVResource.DayNight.Day);

                    }
                    else
                    {
                        ICVResource.ChangeDayNight(ICVResource.DayNight.Night);

                    }
                    FEUICommonData.BroadCast(this, BroadcastEventType.ChangedDayNightViewType);
                }
                catch
                {
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// アプリケーション設定
        /// </summary>
        public ConfigApplication ApplicationSettings
        {
            get
            {
                // Plain pass-throughs like this read and write whichever container is current, so
                // after ChangeVPUDataContainer they refer to the new one. No copy is made here,
                // unlike the lazy caches.
                return this._vpuDataContainer.ApplicationSettings;
            }

            set
            {
                this._vpuDataContainer.ApplicationSettings = value;
            }
        }

        private Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo loginOfficerInfo = null;

        /// <summary>
        /// ライブ表示の文字列に使用するCPUを登録する
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo LoginOfficerInfo
        {
            get
            {
                // The unit is asked only when nothing is cached and the mode is not DISCONNECT.
                // The converted reply is cached before the result code is checked, so a failed
                // call returns null this time, while later reads return the cached conversion
                // without asking again.
                if (this.loginOfficerInfo == null && GetSDKMode() != DisplayMode.DISCONNECT)
                {
                    Lorvolin.PRIVATRA.ICV.SDK.FEBase.OfficerInfo info;
                    Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = ctrlApiBase.VpuControl_LiveOpeIF_GetOfficerInfo(out info);
                    this.loginOfficerInfo = FEBaseUtil.CnvFromOfficerInfo(info);
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        return null;
                    }

                    // Placeholder values are blanked in the cache. A field equal to its entry in
                    // ConstDefine.DefaultField becomes empty. In each name entry, an Id of eight
                    // dashes, a first or last name of four dashes, or a middle name of one dash
                    // becomes empty. DefaultField needs at least FieldValueNum entries.
                    for (int i = 0; i < this.loginOfficerInfo.FieldValueNum; ++i)
                    {
                        if (this.loginOfficerInfo.GetFieldValue(i) == ConstDefine.DefaultField[i])
                        {
                            this.loginOfficerInfo.SetFieldValue(i, string.Empty);
                        }
                    }

                    for (int i = 0; i < this.loginOfficerInfo.NameList.Count; i++)
                    {
                        this.loginOfficerInfo.NameList[i].Id = this.loginOfficerInfo.NameList[i].Id == "--------" ? string.Empty : this.loginOfficerInfo.NameList[i].Id;
                        this.loginOfficerInfo.NameList[i].FirstName = this.loginOfficerInfo.NameList[i].FirstName == "----" ? string.Empty : this.loginOfficerInfo.NameList[i].FirstName;
                        this.loginOfficerInfo.NameList[i].MiddleName = this.loginOfficerInfo.NameList[i].MiddleName == "-" ? string.Empty : this.loginOfficerInfo.NameList[i].MiddleName;
                        this.loginOfficerInfo.NameList[i].LastName = this.loginOfficerInfo.NameList[i].LastName == "----" ? string.Empty : this.loginOfficerInfo.NameList[i].LastName;
                    }

                    // The IDs of the first two name entries, empty when fewer exist, become the
                    // user names for both the local logger and the controller's logging.
                    string id1 = this.loginOfficerInfo.NameList.Count >= 1 ? this.loginOfficerInfo.NameList[0].Id : string.Empty;
                    string id2 = this.loginOfficerInfo.NameList.Count >= 2 ? this.loginOfficerInfo.NameList[1].Id : string.Empty;
                    FECommon.GetLogging().SetUserName(id1, id2);
                    this.ctrlApiBase.Logging_SetUserName(id1, id2);
                }

                return this.CloneObject(this.loginOfficerInfo);
            }

            set
            {
                string id1 = string.Empty;
                string id2 = string.Empty;
                if (value != null)
                {
                    // A non-null value is sent to the unit first. On failure a failed
                    // ChangeCPInformation log and a CommunicationVPUError broadcast follow, and
                    // the cache and user names stay as they were. On success the change is logged
                    // against the old cached value.
                    Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo beforeList = this.loginOfficerInfo;
                    Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = this.ctrlApiBase.VpuControl_ConfigIF_SetOfficerInfo(FEBaseUtil.CnvToOfficerInfo(value));

                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        // 失敗の場合は何もしない。
                        FECommon.GetLogging().OutputUserLogging(OperationKind.ChangeCPInformation, string.Empty, string.Empty, string.Empty, false);
                        FEUICommonData.BroadCast(this, BroadcastEventType.CommunicationVPUError, (int)res);
                        return;
                    }

                    FECommon.GetLogging().OutputOfficerInfoLog(beforeList, value);
                }

                // Null skips the unit entirely: the cache is cleared and both user names are set
                // to empty strings.
                this.loginOfficerInfo = this.CloneObject(value);
                if (this.loginOfficerInfo != null)
                {
                    if (this.loginOfficerInfo.NameList.Count >= 1)
                    {
                        id1 = this.loginOfficerInfo.NameList[0].Id;
                    }
                    if (this.loginOfficerInfo.NameList.Count >= 2)
                    {
                        id2 = this.loginOfficerInfo.NameList[1].Id;
                    }
                }
                FECommon.GetLogging().SetUserName(id1, id2);
                this.ctrlApiBase.Logging_SetUserName(id1, id2);
            }
        }

        private Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo fileOfficerInfo = null;

        /// <summary>
        /// 再生時に選択したファイルの取得
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo FileOfficerInfo
        {
            // Filled only by the PlayingFile setter and cleared on failed opens and by
            // ResetSettings. Each read returns a copy.
            get { return this.CloneObject(fileOfficerInfo); }
        }

        /// <summary>
        /// 再生状態のBwcカメラIDを取得する
        ///  ・BWCモードではないときは""を返す
        ///  ・Bookmarkファイル名に何も設定されていないときは""を返す
        /// </summary>
        private string bwcCameraId { get; set; }

        public string BwcCameraId
        {
            get
            {
                // Empty unless the caller is the BWC USB path and the shared play file names a
                // bookmark file. The camera id is then read from that bookmark file's metadata,
                // with an empty string on any result other than Success.
                if (FEUICommonData.isCallerBWCUSB == false)
                {
                    return string.Empty;
                }

                if (FEUICommonData.avvPlayFile == null ||
                        string.IsNullOrEmpty(FEUICommonData.avvPlayFile.BookmarkFile))
                {
                    return string.Empty;
                }

                string bookmarkFileName = FEUICommonData.avvPlayFile.BookmarkFile;
                Lorvolin.PRIVATRA.ICV.FESDK.MetaInfo metaInfoIn = new Lorvolin.PRIVATRA.ICV.FESDK.MetaInfo();
                Lorvolin.PRIVATRA.ICV.SDK.FEBase.MetaInfo metaInfoOut;
                if (this.ctrlApiFile.VpuControl_FileOpeIF_GetMetaInfo(bookmarkFileName, FEBaseUtil.CnvToMetaInfo(metaInfoIn), out metaInfoOut) != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    return string.Empty;
                }
                metaInfoIn = FEBaseUtil.CnvFromMetaInfo(metaInfoOut);
                return metaInfoIn.BwcCameraId;
            }
        }

        /// <summary>
        /// 映像のストリームの設定
        /// </summary>
        public VideoAllocationInfo VideoAllocationSettings
        {
            get
            {
                return this._vpuDataContainer.VideoAllocationSettings;
            }

            set
            {
                this._vpuDataContainer.VideoAllocationSettings = value;
            }
        }

        /// <summary>
        /// 音声のストリームの設定
        /// </summary>
        public AudioAllocationInfo AudioAllocationSettings
        {
            get
            {
                return this._vpuDataContainer.AudioAllocationSettings;
            }

            set
            {
                this._vpuDataContainer.AudioAllocationSettings = value;
            }
        }

        /// <summary>
        /// 時刻の設定
        /// </summary>
        public TimeInfo TimeSettings
        {
            get
            {
                return this._vpuDataContainer.TimeSettings;
            }

            set
            {
                this._vpuDataContainer.TimeSettings = value;
            }
        }

        /// <summary>
        /// カメラの設定
        /// </summary>
        public CameraInfo CameraSettings
        {
            get
            {
                return this._vpuDataContainer.CameraSettings;
            }

            set
            {
                this._vpuDataContainer.CameraSettings = value;
            }
        }

        /// <summary>
        /// カメラモデルの設定
        /// </summary>
        public CameraInfo CameraModelSettings
        {
            get
            {
                return this._vpuDataContainer.CameraModelSettings;
            }

            set
            {
                this._vpuDataContainer.CameraModelSettings = value;
            }
        }

        /// <summary>
        /// 管理者設定
        /// </summary>
        public AdminSetInfo AdminSetSettings
        {
            get
            {
                return this._vpuDataContainer.AdminSetSettings;
            }

            set
            {
                this._vpuDataContainer.AdminSetSettings = value;
            }
        }

        /// <summary>
        /// PCとの通信設定
        /// </summary>
        public PCSetInfo PCSettings
        {
            get
            {
                return this._vpuDataContainer.PCSettings;
            }

            set
            {
                this._vpuDataContainer.PCSettings = value;
            }
        }

        /// <summary>
        /// 記録で行う処理
        /// </summary>
        public RecordInfo RecordSettings
        {
            get
            {
                return this._vpuDataContainer.RecordSettings;
            }

            set
            {
                this._vpuDataContainer.RecordSettings = value;
            }
        }

        /// <summary>
        /// 予約記録の設定
        /// </summary>
        public ProgramedRecordInfo ProgramedRecordSettings
        {
            get
            {
                return this._vpuDataContainer.ProgramedRecordInfo;
            }

            set
            {
                this._vpuDataContainer.ProgramedRecordInfo = value;
            }
        }

        /// <summary>
        /// レーダーガンの設定
        /// </summary>
        public RadarGunInfo RadarGunSettings
        {
            get
            {
                return this._vpuDataContainer.RadarGunSettings;
            }

            set
            {
                this._vpuDataContainer.RadarGunSettings = value;
            }
        }

        public GPSInfo GPSSettings
        {
            get
            {
                return this._vpuDataContainer.GPSSettings;
            }

            set
            {
                this._vpuDataContainer.GPSSettings = value;
            }
        }

        /// <summary>
        /// GPIの設定
        /// </summary>
        public GPIInfo GPISettings
        {
            get
            {
                return this._vpuDataContainer.GPISettings;
            }

            set
            {
                this._vpuDataContainer.GPISettings = value;
            }
        }

        /// <summary>
        /// GPOの設定
        /// </summary>
        public GPOInfo GPOSettings
        {
            get
            {
                return this._vpuDataContainer.GPOSettings;
            }

            set
            {
                this._vpuDataContainer.GPOSettings = value;
            }
        }

        /// <summary>
        /// オンスクリーン表示設定
        /// </summary>
        public OSDInfo OSDSettings
        {
            get
            {
                return this._vpuDataContainer.OSDSettings;
            }

            set
            {
                this._vpuDataContainer.OSDSettings = value;
            }
        }

        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode GetNetworkInfo(out NetworkInfo info, bool dhcp)
        {
            info = null;
            return this.ctrlApiBase.VpuControl_ConfigIF_GetNetworkInfo(dhcp, out info);
        }

        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SetNetworkInfo(NetworkInfo info)
        {
            //いったん旧情報取得
            Lorvolin.PRIVATRA.ICV.FESDK.NetworkInfo beforeNwInfo;
            // The old settings are read first only so the change log can compare them with the new
            // ones. On failure each operation kind registered for NetworkInfo is logged as failed
            // and the result is returned without the change log.
            this.ctrlApiBase.VpuControl_ConfigIF_GetNetworkInfo(false, out beforeNwInfo);

            Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = this.ctrlApiBase.VpuControl_ConfigIF_SetNetworkInfo(info);
            if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
            {
                foreach (Lorvolin.PRIVATRA.ICV.COMMON.OperationKind opk in this.GetOperationKind(typeof(Lorvolin.PRIVATRA.ICV.FESDK.NetworkInfo).Name))
                {
                    FECommon.GetLogging().OutputUserLogging(opk, string.Empty, string.Empty, string.Empty, false);
                }
                return res;
            }

            FECommon.GetLogging().OutputNetworkInfoLog(beforeNwInfo, info);
            return res;
        }

        public Lorvolin.PRIVATRA.ICV.FESDK.AdminInfo AdminSettings
        {
            get
            {
                // Fetched lazily through GetSettings into adminInfo. The setter stores what
                // SetSettings returns, which is null after a failed write or a null value, so the
                // next read fetches from the unit again.
                return this.GetSettings(ref this.adminInfo);
            }

            set
            {
                this.adminInfo = this.SetSettings(value, this.adminInfo);
            }
        }

        /// <summary>
        /// WLANの設定
        /// </summary>
        public WLANInfo WLANSettings
        {
            get
            {
                return this._vpuDataContainer.WLANSettings;
            }

            set
            {
                this._vpuDataContainer.WLANSettings = value;
            }
        }

        /// <summary>
        /// システムの設定
        /// </summary>
        public SystemInfo SystemInformation
        {
            get
            {
                // Read by OldMode on every call; ClearSystemInfo empties the container's copy.
                return this._vpuDataContainer.SystemInformation;
            }
        }

        /// <summary>
        /// VPUのデフォルト設定
        /// </summary>
        public DefaultInfo DefaultSettings
        {
            get
            {
                return this._vpuDataContainer.DefaultSettings;
            }

            set
            {
                this._vpuDataContainer.DefaultSettings = value;
            }
        }

        /// <summary>
        /// サービス情報(写真,録画を行うかどうか)
        /// </summary>
        public ServiceInfo ServiceInfomation
        {
            get
            {
                return this._vpuDataContainer.ServiceInfomation;
            }
        }

        /// <summary>
        /// 分類タグ一覧
        /// </summary>
        private ClassifyTagList classifyTagList;

        public ClassifyTagList ClassifyTags
        {
            get
            {
                // Fetched once when no list is cached and the mode is not DISCONNECT, and the same
                // call also fills defaultClassifyTag. The download retry limit is raised to 3 for
                // this call only and set back to 0 in finally, even if the call throws.
                if (this.classifyTagList == null && GetSDKMode() != DisplayMode.DISCONNECT)
                {
                    //VPUの存在確認のために3回の再試行
                    this.ctrlApiBase.VpuControl_ConfigIF_SetDownloadListFileRetryMax(3);
                    try
                    {
                        if (this.ctrlApiBase.VpuControl_ConfigIF_GetClassifyTagList(out this.classifyTagList, out this.defaultClassifyTag) != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                        {
                            return null;
                        }
                    }
                    finally
                    {
                        this.ctrlApiBase.VpuControl_ConfigIF_SetDownloadListFileRetryMax(0);
                    }
                }
                return this.CloneObject(this.classifyTagList);
            }

            set
            {
                this.classifyTagList = this.CloneObject(value);
            }
        }

        private DefaultClassifyTag defaultClassifyTag;

        /// <summary>
        /// デフォルト分類タグ
        /// </summary>
        public DefaultClassifyTag DefaultClassify
        {
            get
            {
                // Fetched lazily like ClassifyTags but without the retry limit. The cached
                // instance itself is returned rather than a copy, so every caller shares it, and
                // CFNRules below works the same way.
                if (this.defaultClassifyTag == null &&
                    GetSDKMode() != DisplayMode.DISCONNECT)
                {
                    if (this.ctrlApiBase.VpuControl_ConfigIF_GetDefaultClassifyTag(out this.defaultClassifyTag) != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        return null;
                    }
                }

                return this.defaultClassifyTag;
            }

            set
            {
                this.defaultClassifyTag = value;
            }
        }

        private CFNRule caseFileNumberList;

        /// <summary>
        /// CFN情報
        /// </summary>
        public CFNRule CFNRules
        {
            get
            {
                if (this.caseFileNumberList == null &&
                    GetSDKMode() != DisplayMode.DISCONNECT)
                {
                    if (this.ctrlApiBase.VpuControl_ConfigIF_GetCFNRuleFile(out this.caseFileNumberList) != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        return null;
                    }
                }
                return this.caseFileNumberList;
            }

            set
            {
                this.caseFileNumberList = value;
            }
        }

        private Permission permissionList;

        /// <summary>
        /// 分類タグ権限リストファイル一覧
        /// </summary>
        public Permission Permission
        {
            get
            {
                // Unlike the other rule files, this is fetched again on every read while the mode
                // is not DISCONNECT. NotSupportMethod gives null and any other failure an empty
                // Permission. In DISCONNECT mode the last stored value, possibly null, is
                // returned.
                if (GetSDKMode() != DisplayMode.DISCONNECT)
                {
                    Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = this.ctrlApiBase.VpuControl_ConfigIF_GetPermissionRuleFile(out this.permissionList);
                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                    {
                        if (res == Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.NotSupportMethod)
                        {//サポート外は権限リストファイルを保持していない。
                            return null;
                        }
                        else
                        {//存在しないを含むエラーの場合はnullではない固定値を返す。
                            return new Lorvolin.PRIVATRA.ICV.FESDK.Permission();
                        }
                    }
                }
                return this.permissionList;
            }

            set
            {
                this.permissionList = value;
            }
        }

        /// <summary>
        /// 管理者リスト取得
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.AdminInfo AdminList
        {
            get
            {
                Lorvolin.PRIVATRA.ICV.FESDK.AdminInfo list = null;
                // Asks the unit on every read and does not touch the adminInfo cache used by
                // AdminSettings.
                if (this.ctrlApiBase.VpuControl_ConfigIF_GetAdminInfo(out list) != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    return null;
                }

                return list;
            }
        }

        /// <summary>
        /// BWCの再生記録設定（FE）
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo BWCSettings
        {
            get
            {
                return this._vpuDataContainer.BWCSettings;
            }

            set
            {
                this._vpuDataContainer.BWCSettings = value;
            }
        }

        /// <summary>
        /// BWCの再生記録の運用モード
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.BWCModeInfo BWCModeSettings
        {
            get
            {
                return this._vpuDataContainer.BWCModeSettings;
            }

            set
            {
                this._vpuDataContainer.BWCModeSettings = value;
            }
        }

        /// <summary>
        /// トリガーフィルタの運用モード
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.TriggerFilterInfo TriggerFilterSettings
        {
            get
            {
                return this._vpuDataContainer.TrigerFilterSettings;
            }

            set
            {
                this._vpuDataContainer.TrigerFilterSettings = value;
            }
        }

        /// <summary>
        /// CPリストを取得
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList _officerNameList = null;

        /// <summary>
        /// CPリストを取得
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList OfficerList
        {
            // The officer list is cached once loaded. While the cache is empty, each read searches
            // the configuration directory for *.usr files. When at least one exists and the unit
            // is not Ver25, the first path Directory.GetFiles returns is read with a 40 * 1000 ms
            // = 40 s timeout; otherwise the list comes from the unit through OfficerListFromVPU.
            get
            {
                if (this._officerNameList == null)
                {
                    //指定したファイルのｐｂがあるかを確認する
                    string[] officerFile = Directory.GetFiles(this.ctrlApiBase.VpuControl_ConfigIF_GetConfigDirectory(), "*.usr");

                    //バージョン限定するわけではないが、パスを上書きして呼ぶAPIを使う場合の影響範囲が未確認の状態
                    if (Lorvolin.PRIVATRA.ICV.FESDK.VpuType.Ver25 != this.VpuVersion && officerFile.Length > 0)
                    {
                        string path;
                        Lorvolin.PRIVATRA.ICV.SDK.FEBase.OfficerNameList retFe;
                        Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = this.ctrlApiBase.VpuControl_ConfigIF_GetOfficerList_WithPath(officerFile[0], 40 * 1000, out retFe, out path);
                        // The conversion is cached before the result check, so a failed file read
                        // returns null this time and the cached conversion on later reads.
                        this._officerNameList = FEBaseUtil.CnvFromOfficerNameList(retFe);

                        if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                        {
                            return null;
                        }
                    }
                    else
                    {
                        this._officerNameList = this.OfficerListFromVPU;
                    }
                }

                return this.CloneObject(this._officerNameList);
            }

            set
            {
                this._officerNameList = value;
            }
        }

        /// <summary>
        /// CPリストを取得
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList OfficerListFromVPU
        {
            get
            {
                Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList res = null;
                Lorvolin.PRIVATRA.ICV.SDK.FEBase.OfficerNameList retFe;
                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode resultCode = this.ctrlApiBase.VpuControl_ConfigIF_GetOfficerList(out retFe);
                res = FEBaseUtil.CnvFromOfficerNameList(retFe);

                if (resultCode != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    return null;
                }

                return res;
            }
        }

        /// <summary>
        /// 指定したフィールド内のリストを取得する
        /// </summary>
        /// <param name="fieldNo">①～⑤</param>
        /// <returns>指定したフィールド内のリスト</returns>
        public Lorvolin.PRIVATRA.ICV.FESDK.FieldList GetFieldList(int fieldNo)
        {
            // Valid field numbers are 0 to 4; anything else is logged and gives null without
            // contacting the unit. A failed query is logged, but the converted reply is still
            // returned.
            if (fieldNo < 0 || fieldNo >= 5)
            {
                Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error("fieldNo={0} is OutOfRange.", fieldNo.ToString());
                return null;
            }

            Lorvolin.PRIVATRA.ICV.SDK.FEBase.FieldList retList;
            Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = this.ctrlApiBase.VpuControl_ConfigIF_GetFieldList(fieldNo, out retList);
            Lorvolin.PRIVATRA.ICV.FESDK.FieldList returnValue = FEBaseUtil.CnvFromFieldList(retList);
            if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
            {
                Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(fieldNo.ToString());
            }
            return returnValue;
        }

        public int[] RadarGunSpeedTrigger
        {
            get
            {
                // Ver20 and earlier units give null. Otherwise the unit is asked every time, and
                // the result is the two-element array {target speed, own speed}, or null on any
                // failure.
                if (this.VpuVersion <= VpuType.Ver20)
                {
                    return null;
                }

                int targetSpeed = 0;
                int ownSpeed = 0;
                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = this.ctrlApiBase.VpuControl_LiveOpeIF_GetRadarGunSpeed(out targetSpeed, out ownSpeed);
                if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(res.ToString());
                    return null;
                }
                return new int[2] { targetSpeed, ownSpeed };
            }

            set
            {
                // settingLastError is reset first, so on a Ver20-or-earlier unit, where the value
                // is ignored, it reads Success. A missing or wrong-length array records
                // FailedRadarSpeedSetting and sends nothing to the unit.
                this.settingLastError = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success;
                if (this.VpuVersion <= VpuType.Ver20)
                {
                    return;
                }

                if (value == null || value.Length != 2)
                {
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedRadarSpeedSetting.ToString());
                    this.settingLastError = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.FailedRadarSpeedSetting;
                    return;
                }

                // The current speeds are read from the unit before the write, only so the old
                // values can be logged. This read may return null, which OutputTriggerSpeedLog
                // handles.
                int[] oldInfo = this.RadarGunSpeedTrigger;

                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = this.ctrlApiBase.VpuControl_LiveOpeIF_SetRadarGunSpeed(value[0], value[1]);
                this.settingLastError = res;
                // The failure log lines carry the item name but no values. LIVE mode logs target
                // speed under RadrGunSetting, and other modes log target and own speed under
                // ChangeRadarSetting.
                if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    // 値をログに出すので、ヒストリの一覧表示で設定値が表示される同名の操作ログを追加する
                    if (GetSDKMode() == Lorvolin.PRIVATRA.ICV.SDK.FEDef.DisplayMode.LIVE)
                    {
                        FECommon.GetLogging().OutputUserLogging(OperationKind.RadrGunSetting, "Log.Data_TargetSpeed", string.Empty, string.Empty, false);
                    }
                    else
                    {
                        FECommon.GetLogging().OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_TargetSpeed", string.Empty, string.Empty, false);
                        FECommon.GetLogging().OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_OwnSpeed", string.Empty, string.Empty, false);
                    }
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(res.ToString());
                }
                else
                {
                    // On success the cached radar settings take the new speeds. For Ver25 units
                    // the detection speed of the first GPI entry with action TGTREC gets value[0]
                    // and the first with OWNREC gets value[1]. The GPI settings are reassigned
                    // only if at least one such entry was found.
                    if (this._vpuDataContainer.RadarGunSettings != null)
                    {
                        this._vpuDataContainer.RadarGunSettings.TargetSpeed = value[0];
                        this._vpuDataContainer.RadarGunSettings.OwnSpeed = value[1];
                    }

                    if (Lorvolin.PRIVATRA.ICV.FESDK.VpuType.Ver25 == this.VpuVersion && this._vpuDataContainer.GPISettings != null)
                    {
                        Lorvolin.PRIVATRA.ICV.FESDK.GPIInfoVer25 oneGpiInfo = (Lorvolin.PRIVATRA.ICV.FESDK.GPIInfoVer25)this._vpuDataContainer.GPISettings;

                        Lorvolin.PRIVATRA.ICV.FESDK.GPIInfoVer25.GPIVer25 triggerTSItem = oneGpiInfo.Information.FirstOrDefault(item => Lorvolin.PRIVATRA.ICV.FESDK.ActionType.TGTREC == item.ActionInfo.Action);
                        Lorvolin.PRIVATRA.ICV.FESDK.GPIInfoVer25.GPIVer25 triggerOSItem = oneGpiInfo.Information.FirstOrDefault(item => Lorvolin.PRIVATRA.ICV.FESDK.ActionType.OWNREC == item.ActionInfo.Action);

                        if (triggerTSItem != null)
                        {
                            triggerTSItem.DetectionSpeed = value[0];
                        }
                        if (triggerOSItem != null)
                        {
                            triggerOSItem.DetectionSpeed = value[1];
                        }

                        if (triggerTSItem != null || triggerOSItem != null)
                        {
                            this._vpuDataContainer.GPISettings = oneGpiInfo;
                        }
                    }
                }

                // The change log runs after both success and failure, with the same old and new
                // arrays.
                this.OutputTriggerSpeedLog(oldInfo, value);
            }
        }

        /// <summary>
        /// 最後にエラーがあったかどうか
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode SettingLastError
        {
            get
            {
                return this.settingLastError;
            }

            set
            {
                this.settingLastError = value;
            }
        }

        /// <summary>
        /// 最後にエラーがあったかどうか
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.ResultCode settingLastError = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success;

        #endregion

        /// <summary>
        /// 設定値を取得する
        /// </summary>
        /// <typeparam name="SettingsType">設定型</typeparam>
        /// <param name="settings">記録する設定値オブジェクトへのポインタ</param>
        /// <returns>設定のコピー</returns>
        public SettingsType GetSettings<SettingsType>(ref SettingsType settings) where SettingsType : class, new()
        {
            // In DISCONNECT mode with no reconnect phase running, null is returned and the cache
            // is left untouched.
            if (GetSDKMode() == DisplayMode.DISCONNECT && FEUICommonData.reconnectPhaseCounter == 0)
                return default(SettingsType);

            // A fetch happens when nothing is cached, and always for WLANInfoVer25 while a
            // reconnect phase is running. The config API method is found by name: "Get" plus the
            // type name, with one by-ref parameter of that type, e.g. AdminInfo gives
            // GetAdminInfo(ref AdminInfo). If no such method exists, GetMethod returns null and
            // the Invoke call throws.
            if (settings == null || ((FEUICommonData.reconnectPhaseCounter > 0) && ("WLANInfoVer25".Equals(typeof(SettingsType).Name))))
            {
                settings = new SettingsType();
                object[] args = new object[] { settings };
                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode)typeof(IConfigAPI).GetMethod("Get" + typeof(SettingsType).Name, new Type[] { typeof(SettingsType).MakeByRefType() }).Invoke(this.iConfigApi, args);
                if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    settings = default(SettingsType);

                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.NotSupportMethod)
                    {
                        FEUICommonData.BroadCast(this, BroadcastEventType.CommunicationVPUError, (int)res);
                    }
                    return default(SettingsType);
                }
                // The by-ref result comes back through the args array, so it is read from args[0].
                // On failure the cache is cleared to null, and only results other than
                // NotSupportMethod are broadcast as CommunicationVPUError.
                settings = (SettingsType)args[0];
            }

            // The caller gets a deep copy, while the cached object stays with this class.
            return this.CloneObject(settings);
        }

        /// <summary>
        /// 設定値の更新を行う
        /// </summary>
        /// <typeparam name="SettingsType">設定型</typeparam>
        /// <param name="newSettings">更新後に持っておきたい設定値</param>
        /// <param name="oldSettings">更新前の設定値</param>
        /// <returns>設定のコピー</returns>
        public SettingsType SetSettings<SettingsType>(SettingsType newSettings, SettingsType oldSettings) where SettingsType : class
        {
            // A null newSettings skips the unit and the logging, leaves settingLastError as it
            // was, and returns null.
            if (newSettings != null)
            {
                this.settingLastError = Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success;
                string opkName = typeof(SettingsType).Name;
                // The operation name drops a trailing "Ver25", so NetworkInfoVer25 becomes
                // NetworkInfo; that name is used for the operation-kind lookup and the log method.
                // The setter itself is found under the full type name, here SetNetworkInfoVer25.
                if (opkName.EndsWith("Ver25"))
                {
                    int idx = opkName.LastIndexOf("Ver25");
                    opkName = opkName.Substring(0, idx);

                }

                Lorvolin.PRIVATRA.ICV.FESDK.ResultCode res = (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode)typeof(IConfigAPI).GetMethod("Set" + typeof(SettingsType).Name).Invoke(this.iConfigApi, new object[] { newSettings });
                this.settingLastError = res;
                // On failure every operation kind for the name is logged as failed,
                // CommunicationVPUError is broadcast unless the result is NotSupportMethod, and
                // null is returned. A caller that stores the return, as AdminSettings does,
                // therefore clears its cache.
                if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                {
                    foreach (Lorvolin.PRIVATRA.ICV.COMMON.OperationKind opk in this.GetOperationKind(opkName))
                    {
                        FECommon.GetLogging().OutputUserLogging(opk, string.Empty, string.Empty, string.Empty, false);
                    }

                    if (res != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.NotSupportMethod)
                    {
                        FEUICommonData.BroadCast(this, BroadcastEventType.CommunicationVPUError, (int)res);
                    }

                    return default(SettingsType);
                }

                //ログ出力
                MethodInfo logMethod = typeof(Lorvolin.PRIVATRA.ICV.FESDK.ICVLoggingForFE).GetMethod("Output" + opkName + "Log");
                object[] logArgs = new object[] { oldSettings, newSettings };
                if (logMethod != null)
                {
                    logMethod.Invoke(FECommon.GetLogging(), logArgs);
                }
            }
            return this.CloneObject(newSettings);
        }

        /// <summary>
        /// 引数から直列化と直列化復元を用いたクローン生成を行って返す
        /// </summary>
        /// <typeparam name="ObjectType">直列化可能な型</typeparam>
        /// <param name="obj">直列化可能なオブジェクト</param>
        /// <returns>objのクローンオブジェクト</returns>
        public ObjectType CloneObject<ObjectType>(ObjectType obj) where ObjectType : class
        {
            // Makes a deep copy by a BinaryFormatter round trip through memory, so the whole
            // object graph is copied. Serialize throws SerializationException if any object in
            // that graph is of a type not marked serializable. Null passes through as null.
            if (obj == null)
            {
                return default(ObjectType);
            }

            using (MemoryStream memStream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(memStream, obj);
                memStream.Position = 0;
                return (ObjectType)formatter.Deserialize(memStream);
            }
        }

        /// <summary>
        /// クラスの設定名称を渡し、操作ログを記録するためのOperationKindRecordを返す
        /// </summary>
        /// <param name="settingInfoName">操作ログを必要とする設定値クラスの名称</param>
        /// <returns>対象の設定記録に必要なログ記録に必要なリスト</returns>
        public Lorvolin.PRIVATRA.ICV.COMMON.OperationKind[] GetOperationKind(string settingInfoName)
        {
            // ConfigApplication uses the local four-entry list below, and every other name is
            // resolved by the logger. The local array itself is returned, not a copy.
            if (settingInfoName == "ConfigApplication")
            {
                return this.configAppliOperationKind;
            }
            return FECommon.GetLogging().GetOperationKind(settingInfoName);
        }

        /// <summary>
        /// アプリケーション設定の操作ログに使用する操作種別
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.COMMON.OperationKind[] configAppliOperationKind = new Lorvolin.PRIVATRA.ICV.COMMON.OperationKind[]{
            OperationKind.TimeContinue ,
            OperationKind.Continue24 ,
            OperationKind.WarningSoundChange ,
            OperationKind.OffWarningSoundChange };

        /// <summary>
        /// 車速変更のログを出す
        /// </summary>
        /// <param name="newInfo">変更後情報</param>
        /// <param name="oldInfo">変更前情報</param>
        private void OutputTriggerSpeedLog(int[] oldInfo, int[] newInfo)
        {
            // ログを取る
            Lorvolin.PRIVATRA.ICV.FESDK.ICVLoggingForFE log = FECommon.GetLogging();

            // Both null logs nothing. Only new, or only old, logs that side with the other side
            // empty. When both are present, only changed elements are logged: old {50, 30} and new
            // {60, 30} outside LIVE log target 50 → 60 only. In LIVE mode own speed is never
            // logged, only target speed under RadrGunSetting. Non-null arrays need at least two
            // elements.
            if (log == null || (oldInfo == null && newInfo == null))
            {
                return;
            }
            else if (oldInfo == null && newInfo != null)
            {
                if (GetSDKMode() == Lorvolin.PRIVATRA.ICV.SDK.FEDef.DisplayMode.LIVE)
                {
                    log.OutputUserLogging(OperationKind.RadrGunSetting, "Log.Data_TargetSpeed", string.Empty, newInfo[0].ToString(), true);
                }
                else
                {
                    log.OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_TargetSpeed", string.Empty, newInfo[0].ToString(), true);
                    log.OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_OwnSpeed", string.Empty, newInfo[1].ToString(), true);
                }
            }
            else if (oldInfo != null && newInfo == null)
            {
                if (GetSDKMode() == Lorvolin.PRIVATRA.ICV.SDK.FEDef.DisplayMode.LIVE)
                {
                    log.OutputUserLogging(OperationKind.RadrGunSetting, "Log.Data_TargetSpeed", oldInfo[0].ToString(), string.Empty, true);
                }
                else
                {
                    log.OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_TargetSpeed", oldInfo[0].ToString(), string.Empty, true);
                    log.OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_OwnSpeed", oldInfo[1].ToString(), string.Empty, true);
                }
            }
            else
            {
                if (oldInfo[0] != newInfo[0])
                {
                    if (GetSDKMode() == Lorvolin.PRIVATRA.ICV.SDK.FEDef.DisplayMode.LIVE)
                    {
                        log.OutputUserLogging(OperationKind.RadrGunSetting, "Log.Data_TargetSpeed", oldInfo[0].ToString(), newInfo[0].ToString(), true);
                    }
                    else
                    {
                        log.OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_TargetSpeed", oldInfo[0].ToString(), newInfo[0].ToString(), true);
                    }
                }
                if (oldInfo[1] != newInfo[1])
                {
                    if (GetSDKMode() != Lorvolin.PRIVATRA.ICV.SDK.FEDef.DisplayMode.LIVE)
                    {
                        log.OutputUserLogging(OperationKind.ChangeRadarSetting, "Log.Data_OwnSpeed", oldInfo[1].ToString(), newInfo[1].ToString(), true);
                    }
                }
            }
        }

        /// <summary>
        /// VPUが遠隔制御可能かを確認する
        /// </summary>
        public bool isVpuUR
        {
            get
            {
                return this.ctrlApiBase.VpuControl_GetVpuUR();
            }
        }

        public bool IsNeedServerIPAddress
        {
            get { return isNeedServerIPAddress; }
            set { isNeedServerIPAddress = value; }
        }

        /// <summary>
        /// VPUが5項目スキームに対応しているかを確認する
        /// </summary>
        public bool IsVpuFiveFields
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuFiveFields();
            }
        }

        /// <summary>
        /// コンフィグアプリで5項目スキームを使うかどうか
        /// </summary>
        public bool IsNeedFiveFieldAttibute
        {
            get { return isNeedFiveFieldAttibute; }
            set { isNeedFiveFieldAttibute = value; }
        }

        /// <summary>
        /// バージョンアップ対応 マスキング処理共通化
        /// </summary>
        private string[] fieldDefault = new string[5];
        /// <summary>
        /// FieldDefault and FieldAttribute start as arrays of five null slots and are plain
        /// get/set. The setter replaces the array reference without checking its length.
        /// </summary>
        public string[] FieldDefault
        {
            get { return fieldDefault; }
            set { fieldDefault = value; }
        }

        private string[] fieldAttribute = new string[5];
        public string[] FieldAttribute
        {
            get { return fieldAttribute; }
            set { fieldAttribute = value; }
        }

        /// <summary>
        /// VPUが事件記録をサポートしているか確認する
        /// </summary>
        public bool IsVpuBackgroundRec
        {
            get
            {
                return this.ctrlApiBase.VpuControl_IsVpuBackgroundRec();
            }
        }

        public bool IsVpuVer20_60
        {
            get { return ctrlApiBase.VpuControl_IsVpuVer20_60(); }
        }

        /// <summary>
        /// デフォルトで使用するVPUのデータコンテナを変更する
        /// </summary>
        public void ChangeVPUDataContainer(VpuType vpuVersion)
        {
            // The old container is disposed before its replacement is created, and its settings
            // are not carried over, so the new container starts fresh. Ver25 and later get the
            // Ver25 subtype.
            if (this._vpuDataContainer != null)
            {
                this._vpuDataContainer.Dispose();
            }

            if (VpuType.Ver25 <= vpuVersion)
            {
                _vpuDataContainer = new VPUDataContainerVer25(this.ctrlApiBase);
            }
            else
            {
                _vpuDataContainer = new VPUDataContainer(this.ctrlApiBase);
            }

            if (VpuType.Ver25 <= vpuVersion)
            {
                ConfigApplication configApp = this._vpuDataContainer.ApplicationSettings;

                VPUSettingData dataSetInfo;
                // For Ver25 and later, the unit's setting data is fetched through FEUICommonData
                // and handed to the new container as a list.
                FEUICommonData.VpuControl_ConfigIF_GetVpuInfo(true, this.ctrlApiBase, true, false, out dataSetInfo);
                ((VPUDataContainerVer25)_vpuDataContainer).SetVpuDataInfo(dataSetInfo.ToList());
            }
        }

        /// <summary>
        /// システム情報のキャッシュデータをクリアする
        /// </summary>
        public void ClearSystemInfo()
        {
            // Clears only the container's cached system information, which OldMode reads.
            this._vpuDataContainer.ClearSystemInfo();
        }

        /// <summary>
        /// 指定したスロットに現在入っているSSDの用途を取得する
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.FESDK.SSDUsage GetSSDUsage(int slot)
        {
            return ctrlApiFile.VpuControl_FileOpeIF_GetSSDUsage(slot);
        }

        /// <summary>
        /// 指定したスロットに現在入っているSSDの用途を変更する
        /// </summary>
        public void SetSSDUsage(int slot, SSDUsage usage)
        {
            ctrlApiFile.VpuControl_FileOpeIF_SetSSDUsage(slot, usage);
        }

        /// <summary>
        /// VPUにWLAN2(WLAN-AP)ハードウェアがあるかどうかを返す
        /// </summary>
        public bool IsExistWLAN2Hardware
        {
            get
            {
                FESDK.WLAN1Device wlan1;
                FESDK.WLAN2Device wlan2;
                this.ctrlApiBase.VpuControl_GetWirelessDeviceInfo(out wlan1, out wlan2);
                // Asks the unit on every read. Any WLAN2 device value other than NONE counts as
                // present, and the WLAN1 result is not used.
                return wlan2 != FESDK.WLAN2Device.NONE;
            }
        }

        /// <summary>
        /// "前方カメラ初期化モード"の設定・取得を行う(外部I/F追加メソッド) 
        /// </summary>
        /// <param name="initMode">"前方カメラ初期化モード"のデータ設定を行う</param>
        public void SetFrontCameraInitMode(string initMode)
        {
            // Forwarded only when the container's runtime type is exactly VPUDataContainerVer25. A
            // base container, or any further subtype, ignores the call.
            if (this._vpuDataContainer.GetType() == typeof(VPUDataContainerVer25))
            {
                ((VPUDataContainerVer25)_vpuDataContainer).SetFrontCameraInitMode(initMode);
            }
        }

        /// <summary>
        /// FEとCONFIGアプリの実行に依存関係を持たない文字列の取得用メソッド
        /// </summary>
        /// <returns></returns>
        public string GetFEVersionInVPU()
        {
            return this.ctrlApiFile.VpuControl_FileOpeIF_GetFEVerInVPU();
        }

        public string GetCPVersionInVPU()
        {
            return this.ctrlApiFile.VpuControl_FileOpeIF_GetCPVerInVPU();
        }

        public UDEModeInfo UDEModeSettings
        {
            get
            {
                return this._vpuDataContainer.UDEModeSettings;
            }

            set
            {
                this._vpuDataContainer.UDEModeSettings = value;
            }
        }

        public SSDInfo SSDSettings
        {
            get
            {
                return this._vpuDataContainer.SSDSettings;
            }

            set
            {
                this._vpuDataContainer.SSDSettings = value;
            }
        }

        public SSLInfo SSLSettings
        {
            get
            {
                return this._vpuDataContainer.SSLSettings;
            }

            set
            {
                this._vpuDataContainer.SSLSettings = value;
            }
        }

        /// <summary>
        /// UEMSモードで動作しているか
        /// </summary>
        public bool IsUEMSMode
        {
            // True only on a VPU4000 whose UDE mode settings exist and have ModeUDE false. Other
            // units and missing settings give false.
            get
            {
                // VPU4000でない
                if (this.IsVPU4000 == false)
                {
                    return false;
                }

                UDEModeInfo modeInfo = this.UDEModeSettings;
                if (modeInfo != null)
                {
                    if(modeInfo.ModeUDE == false)
                    {
                        return true;
                    }
                }

                // それ以外はUMCモードで動作
                return false;
            }
        }

        /// <summary>
        /// UDEモードで動作しているか
        /// </summary>
        public bool IsUDEMode
        {
            get
            {
                // Unlike IsUEMSMode, no VPU4000 check is made; the flag is read straight from the
                // container's settings and is false when they are absent. Both properties can be
                // false at once, e.g. on a VPU4000 with no UDE settings.
                UDEModeInfo modeInfo = this.UDEModeSettings;
                if (modeInfo != null)
                {
                    return modeInfo.ModeUDE;
                }

                return false;
            }
        }
    }
}
