/*
 * Drives a WPF player toolbar: it receives application-wide broadcast events through
 * BroadcastEvent, registered in the constructor, and turns each into recomputed button faces,
 * visibility, enablement and event text, raising change notifications by property name for
 * bindings. The toolbar commands are created on first use and forward to viewFunctions,
 * NavigatorManager or a help manager. VpuVersion is cached on ConnectVPU and steers most branches,
 * while mainVideoChannel, selectPreset and presetOnPlaying keep the channel and preset state taken
 * from broadcast parameters. Two one-shot DispatcherTimers rerun EnableButton after preset or
 * channel changes, and a 50 ms timer advances the blink state of the nested LEDInfo objects.
 * Dispose removes the broadcast handler and stops all three timers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.SDK;
using Resources = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource;
using FESDK = Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    /// <summary>
    /// Shared state is read from FEUICommonData, so most methods return early or do nothing while
    /// its dataContainer is null.
    /// </summary>
    public class BEPlayerOperationCtrlViewModel : ViewModelBase
    {
        // [Change] スナップショットの追加
        /// <summary>
        /// スナップショットボタン選択フラグ
        /// </summary>
        public bool IsSelectedSnapshot { get; set; }

        #region Private Member

        /// <summary>
        /// Copied from dataContainer only in ConnectVPU and holds the enum default until then;
        /// comparisons with Ver20 and Ver25 choose the camera-button path or the preset path in
        /// SetButtonFace and gate PC-setting visibility in ShowControl.
        /// </summary>
        private FESDK.VpuType VpuVersion;

        /// <summary>
        /// AVVシステムAPI
        /// </summary>
        private IICVAVVArchiveControllerAPI ctrlApiBase;

        /// <summary>
        /// カメラ制御ビューの表示状態
        /// </summary>
        private bool showCameraControlView = false;

        /// <summary>
        /// Created and started in the constructor with a 50 ms interval and runs until Dispose;
        /// each tick calls OnTimer.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Started, not restarted on its own, by each "V-CH" setting change; its tick stops it, so
        /// it fires once, 3000 ms after the last change, and calls EnableButton.
        /// </summary>
        private DispatcherTimer changePresetTimer;
        /// <summary>
        /// Same one-shot pattern as changePresetTimer with a 500 ms interval, started only from
        /// SetViewingChannel on VPU 2.5 or later in Single view.
        /// </summary>
        private DispatcherTimer changeChannelTimer;
        /// <summary>
        /// Written only by ChangeSetting and read by SetButtonFace on the preset path for VPUs
        /// below 2.5.
        /// </summary>
        private int selectPreset = 0;		// プリセットはチャンネル数-1 の値を入れる
        /// <summary>
        /// Assigned from a PresetIndexChanged broadcast; SetButtonFace prefers it over selectPreset
        /// only in ARCHIVE mode with a non-empty PlayingFile.
        /// </summary>
        VideoAllocationInfo.Preset presetOnPlaying = null;
        /// <summary>
        /// One-based channel number from VPUMainCameraChanged; 0 means no channel, and
        /// SetButtonFace then leaves CameraImage unchanged.
        /// </summary>
        private int mainVideoChannel = 0;
        private const int CHANGE_CHANNEL_INTERVAL = 500;                // [Add 7.11] チャンネル切替ボタンのクリック以外の要因でチャンネル切替が可能となるインターバル
        private const int CHANGE_PRESET_INTERVAL = 3000;                // [Add 7.11] プリセット切替ボタンのクリック以外の要因でプリセットが可能となるインターバル
        /// <summary>
        /// Sizes the connection array in SetButtonFace and bounds the connected-camera count loop
        /// in SetViewingChannel.
        /// </summary>
        private const int CHANNEL_MAX_V25 = 5; // V2.5カメラのみのシステムに於けるチャンネル数(V2.0カメラを含む場合は8)

        #endregion // Private Member

        #region View Commands

        private DelegateCommand<object> changeArchiveCommand;
        /// <summary>
        /// 記録ボタン押下時コマンドです。
        /// </summary>
        public DelegateCommand<object> ChangeArchiveCommand
        {
            // Every command below follows the same pattern: created on the first get and cached,
            // with a canExecute that always returns true, so button availability comes only from
            // the IsEnabled properties.
            get
            {
                if (changeArchiveCommand == null)
                {
                    changeArchiveCommand = new DelegateCommand<object>(ChangeArchiveMode, (obj) => true);
                }
                return changeArchiveCommand;
            }
        }

        private DelegateCommand<object> changePcSettingCommand;
        /// <summary>
        /// PC設定ボタン押下時コマンドです。
        /// </summary>
        public DelegateCommand<object> ChangePcSettingCommand
        {
            get
            {
                if (changePcSettingCommand == null)
                {
                    changePcSettingCommand = new DelegateCommand<object>(ChangePCSettingMode, (obj) => true);
                }
                return changePcSettingCommand;
            }
        }

        private DelegateCommand<object> fullScreenCommand;
        /// <summary>
        /// フルスクリーンボタン押下時のコマンドです。
        /// </summary>
        public DelegateCommand<object> FullScreenCommand
        {
            get
            {
                if (fullScreenCommand == null)
                {
                    fullScreenCommand = new DelegateCommand<object>(fullScreen, (obj) => true);
                }
                return fullScreenCommand;
            }
        }


        private DelegateCommand<object> changeVideoStreamCommand;
        /// <summary>
        /// sub映像ボタン押下時のコマンドです。
        /// </summary>
        public DelegateCommand<object> ChangeVideoStreamCommand
        {
            get
            {
                if (changeVideoStreamCommand == null)
                {
                    changeVideoStreamCommand = new DelegateCommand<object>(changeVideoStream, (obj) => true);
                }
                return changeVideoStreamCommand;
            }
        }

        private DelegateCommand<object> changeVideoResolutionCommand;
        /// <summary>
        /// VGAボタン押下時のコマンドです。
        /// </summary>
        public DelegateCommand<object> ChangeVideoResolutionCommand
        {
            get
            {
                if (changeVideoResolutionCommand == null)
                {
                    changeVideoResolutionCommand = new DelegateCommand<object>(changeVideoResolution, (obj) => true);
                }
                return changeVideoResolutionCommand;
            }
        }

        private DelegateCommand<object> helpShowCommand;
        /// <summary>
        /// ヘルプボタン押下時のコマンドです。
        /// </summary>
        public DelegateCommand<object> HelpShowCommand
        {
            get
            {
                if (helpShowCommand == null)
                {
                    helpShowCommand = new DelegateCommand<object>(requestHelpShow, (obj) => true);
                }
                return helpShowCommand;
            }
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public String title { get; set; }

        /// <summary>
        /// イベント情報
        /// </summary>
        public String eventInfo { get; set; }

        /// <summary>
        /// Set together by setVpuVersion, which never leaves both true.
        /// </summary>
        public bool IsVer25 { get; set; }
        public bool IsVer20 { get; set; }

        /// <summary>
        /// These are plain auto-properties; a binding only sees a new value when a
        /// RaisePropertyChanged call with the exact property name string follows the assignment.
        /// </summary>
        public bool IsValidLive { get; set; }
        public bool IsValidArchive { get; set; }
        public bool IsValidUpload { get; set; }
        public bool IsValidExport { get; set; }
        public bool IsValidDVDBurn { get; set; }
        public bool IsValidRestore { get; set; }
        public bool IsValidConfig { get; set; }
        public bool IsPushedLive { get; set; }
        public bool IsEnabledLive { get; set; }
        public String CommandParameterLive { get; set; }

        public bool IsPushedArchive { get; set; }
        public bool IsEnabledArchive { get; set; }
        public String CommandParameterArchive { get; set; }
        public bool IsPushedUpload { get; set; }
        public bool IsEnabledUpload { get; set; }
        public String CommandParameterUpload { get; set; }
        public bool IsPushedExport { get; set; }
        public bool IsEnabledExport { get; set; }
        public String CommandParameterExport { get; set; }
        public bool IsPushedDVDBurn { get; set; }
        public bool IsEnabledDVDBurn { get; set; }
        public String CommandParameterDVDBurn { get; set; }
        public bool IsPushedConfig { get; set; }
        public bool IsEnabledConfig { get; set; }
        public String CommandParameterConfig { get; set; }
        public bool IsPushedRestore { get; set; }
        public bool IsEnabledRestore { get; set; }
        public String CommandParameterRestore { get; set; }

        /// <summary>
        /// Set by ShowControl: Visible while the stream is Main, Collapsed for any other stream
        /// type.
        /// </summary>
        public Visibility VisibilityChangeVideoStreamSubButton { get; set; }
        public bool IsEnabledVideoStream { get; set; }
        public string VideoStreamSubToolTip { get; set; }
        public string VideoStreamMainToolTip { get; set; }

        /// <summary>
        /// Set by ShowControl: Collapsed while the resolution is VGA, Visible for any other value.
        /// </summary>
        public Visibility VisibilityChangeVideoResolutionVGAButton { get; set; }
        public bool IsEnabledVideoResolution { get; set; }
        public string VGAToolTip { get; set; }
        public string QVGAToolTip { get; set; }


        public BitmapSource PresetImage { get; set; }
        public bool IsEnabledPreset { get; set; }

        /// <summary>
        /// Recomputed by ShowControl on each call, starting from Visible before its three collapse
        /// conditions are checked.
        /// </summary>
        public Visibility VisibilityPcSettingOff { get; set; }
        public bool IsEnabledPcSettingOff { get; set; }
        public string PcSettingToolTip { get; set; }
        public String CommandParameterPcSetting { get; set; }
        /// <summary>
        /// Resource key text built in SetButtonFace; for channel 3 connected it becomes
        /// "ToolButtonView.Camera3V25".
        /// </summary>
        public String CameraImage { get; set; }


        public bool IsEnabledChangeChannel { get; set; }

        public bool IsEnabledHelp { get; set; }
        public string HelpToolTip { get; set; }
        public String FullScreenToolTip { get; set; }
        #endregion // View Commands


        #region Public Methods

        /// <summary>
        /// Routes each broadcast type to one or more refresh methods; types not listed fall to
        /// default and are ignored. The param casts assume the sender's layout, so a missing or
        /// differently typed element throws IndexOutOfRangeException or InvalidCastException here.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            switch (type)
            {
                case BroadcastEventType.ConnectVPU:
                    ConnectVPU();
                    break;
                case BroadcastEventType.DisconnectVPU:
                    DisconnectVPU();
                    break;
                case BroadcastEventType.ChangeInternalMode:
                    ChangeInternalMode();
                    break;
                case BroadcastEventType.ChangedViewMode:
                    ChangeViewMode();
                    EnableButton();
                    break;
				case BroadcastEventType.ToArchiveMode:
                    // The button face is refreshed only when archive mode has no file playing yet;
                    // after that the event text, the snapshot flag and the shared resolution and
                    // stream values are reset.
                    if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE &&
                        string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
                    {
                        SetButtonFace();
                    }
                    SetEventInfo();
                    NavigatorManager.ControlNotify("BEPlayerOperationCtrl", "SetCaretIndex");
                    if (FEUICommonData.avvPlayFile != null)
                    {
                        // The snapshot flag follows the stream file of the current play file and
                        // is false when there is none.
                        IsSelectedSnapshot = AVVUtil.IsSnapshot(FEUICommonData.avvPlayFile.StreamFile);
                    }
                    else
                    {
                        IsSelectedSnapshot = false;
                    }
                    RaisePropertyChanged("IsSelectedSnapshot");
                    // These writes go to the shared data container, so the next ShowControl or
                    // EnableButton sees QVGA and the Main stream; nothing here calls ShowControl
                    // itself.
                    FEUICommonData.dataContainer.VideoResolition = FEDef.VideoResolutionType.QVGA;
                    FEUICommonData.dataContainer.VideoStream = FEDef.VideoStreamType.Main;
                    break;
                case BroadcastEventType.RecordingLiveChanged:
                // Two event types fall through to the same three refreshes.
                case BroadcastEventType.ArchiveModeChange:
                    SetButtonFace();
                    ShowControl();
                    EnableButton();
                    break;
                case BroadcastEventType.ArchiveModeEnd:
                    EnableButton();
                    break;
				case BroadcastEventType.ForwardingDeferred:
                    EnableButton();
                    break;
                case BroadcastEventType.SetUserSetting:
                    ShowControl();
                    break;
                case BroadcastEventType.ChangedDayNightViewType:
                    ChangeDayNightView();
                    break;
				case BroadcastEventType.ChangedVideoResolution: // [Add 8.2]
                    ShowControl();
                    break;
                case BroadcastEventType.ChangedSetting:
                    // Expects param[0] to be the string tag and param[1] the value that
                    // ChangeSetting interprets for that tag.
                    ChangeSetting((string)param[0], param[1]);
                    break;
                case BroadcastEventType.PresetIndexChanged:
                    // The field is assigned before the refresh because SetButtonFace reads
                    // presetOnPlaying rather than the method argument.
                    presetOnPlaying = (VideoAllocationInfo.Preset)param[0];
                    ChangePresetOnPlaying(presetOnPlaying);
                    break;
                case BroadcastEventType.ChangeCameraControlView:
                    ShowCameraControlView((bool)param[0]);
                    break;
                case BroadcastEventType.ChangedRecordingMode:   // [Add P2]
                    ShowControl();
                    break;
                case BroadcastEventType.ChangePCSettingResult:
                    EnableButton();
                    break;
                case BroadcastEventType.VPUMainCameraChanged:   // [Add 10.9]
                    // The whole parameter array is passed so SetViewingChannel can treat an empty
                    // array as channel 0.
                    SetViewingChannel(param);
                    break;
                case BroadcastEventType.VPUMainChannelChanged:    // [Add 13.7]
                    ChangeChannelImage();
                    break;
                // AVViewerのビューモード変更
                case BroadcastEventType.ViewModeChangedAVViewer:
                    SetButtonFace();
                    EnableButton();
                    ShowControl();
                    break;
                default:
                    break;
            }
        }

        #endregion // Public Methods


		#region LEDLight processing method

		/// <summary>
		/// Each LED object starts Off with a steady state; OnTimer advances busy, ready and upload
		/// every tick.
		/// </summary>
		private LEDInfo uploadLEDInfo = new LEDInfo();
		private LEDInfo busyLEDInfo = new LEDInfo();
		private LEDInfo readyLEDInfo = new LEDInfo();
		private LEDInfo streamingLEDInfo = new LEDInfo();

		#endregion // LEDLight processing method

		#region Constructor & Override Method

		/// <summary>
		/// This is the design time constructor for the BEPlayerOperationCtrlViewModel.
		/// </summary>
		public BEPlayerOperationCtrlViewModel()
		{
			// In the XAML designer the constructor stops here, before any API lookup, timer or
			// broadcast registration.
			if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
				return;


			// Looked up once by the name "ControllerProcess" and kept for the object's lifetime.
			ctrlApiBase = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>("ControllerProcess");
			timer = new DispatcherTimer();
			timer.Tick += new EventHandler(OnTimer);
			// 50 ms matches LEDInfo.CLOCK; blink intervals are only observed at this granularity.
			timer.Interval = TimeSpan.FromMilliseconds(50);
			timer.Start();

			// The preset and channel timers are configured here but not started; ChangeSetting and
			// SetViewingChannel start them.
			changePresetTimer = new DispatcherTimer();
			changePresetTimer.Tick += new EventHandler(ChangePresetTimer_Tick);
			changePresetTimer.Interval = TimeSpan.FromMilliseconds(CHANGE_PRESET_INTERVAL);		// [Add] プリセット切替クリック禁止期間を3秒とする

			changeChannelTimer = new DispatcherTimer();
			changeChannelTimer.Tick += new EventHandler(ChangeChannelTimer_Tick);
			changeChannelTimer.Interval = TimeSpan.FromMilliseconds(CHANGE_CHANNEL_INTERVAL);       // [Add] チャンネル切替クリック禁止期間を0.5秒とする

			LoadImage();
            setToolTip();

            // Registration is the last step, so a broadcast delivered afterwards finds the timers
            // and tooltips already set up.
            FEUICommonData.BroadcastHandlerAdd(new BroadcastEventDelegater(BroadcastEvent));
        }

        /// <summary>
        /// リソースを破棄します。
        /// </summary>
        public override void Dispose()
        {
            // A new delegate for the same instance method is passed; C# delegates with the same
            // target and method compare equal, which the removal relies on to match the one added
            // in the constructor.
            FEUICommonData.BroadcastHandlerRemove(new BroadcastEventDelegater(BroadcastEvent));

            // Each timer is disabled before its reference is dropped so no further Tick reaches
            // this object through the dispatcher.
            timer.IsEnabled = false;
            timer = null;

            changePresetTimer.IsEnabled = false;
            changePresetTimer = null;
            changeChannelTimer.IsEnabled = false;
            changeChannelTimer = null;

            base.Dispose();
        }
        /// <summary>
        /// VPUバージョンのフラグを設定します。
        /// </summary>
        private void setVpuVersion()
		{
			// Three independent checks: below Ver20 clears both flags, exactly Ver20 sets IsVer20,
			// and Ver25 or above sets IsVer25. A value strictly between Ver20 and Ver25, if the
			// enum has one, matches none and leaves the flags as they were.
			if (VpuVersion < FESDK.VpuType.Ver20)
			{
				IsVer20 = false;
				IsVer25 = false;
			}

			if (VpuVersion == FESDK.VpuType.Ver20)
			{
				IsVer20 = true;
				IsVer25 = false;
			}

			if( VpuVersion >= FESDK.VpuType.Ver25)
			{
				IsVer20 = false;
				IsVer25 = true;
			}

			// 属性変更通知
			RaisePropertyChanged("IsVer20");
			// Both names are raised on every call so bindings to either flag refresh even when
			// only one changed.
			RaisePropertyChanged("IsVer25");
		}

        /// <summary>
        /// ツールチップの設定
        /// </summary>
        private void setToolTip()
        {
            // AVViewerの場合のみ ツールチップを設定
            if (FEUICommonData.isAVViewer)
            {
                // PC設定
                PcSettingToolTip = ICVResource.GetString("IDS_TOOLTIP_PCSETTING_ON");
                // ヘルプ
                HelpToolTip = ICVResource.GetString("IDS_TOOLTIP_HELP");
                // フルスクリーン
                FullScreenToolTip = ICVResource.GetString("IDS_TOOLTIP_FULLSCREEN");
                // VGA
                VGAToolTip = ICVResource.GetString("IDS_TOOLTIP_RSLT_VGA");
                // QVGA
                QVGAToolTip = ICVResource.GetString("IDS_TOOLTIP_RSLT_QVGA");
                // SUBビデオ
                VideoStreamSubToolTip = ICVResource.GetString("IDS_TOOLTIP_DISP_SUB");
                // MAINビデオ
                VideoStreamMainToolTip = ICVResource.GetString("IDS_TOOLTIP_DISP_MAIN");

                // 属性変更通知
                RaisePropertyChanged("PcSettingToolTip");
                // These notifications run only inside the AVViewer branch; in any other case every
                // tooltip property stays null.
                RaisePropertyChanged("HelpToolTip");
                RaisePropertyChanged("FullScreenToolTip");
                RaisePropertyChanged("VGAToolTip");
                RaisePropertyChanged("QVGAToolTip");
                RaisePropertyChanged("VideoStreamSubToolTip");
                RaisePropertyChanged("VideoStreamMainToolTip");
            }
        }

        #endregion // Constructor & Override Method

        #region Event Handler

		/// <summary>
		/// Each UpdateStatus toggles its LED on its own interval; the returned status is not used
		/// here. With 50 ms ticks, Blink_Fast (interval 125 ms) toggles on the first tick past 125
		/// ms, so roughly every 150 ms.
		/// </summary>
		private void OnTimer(object sender, EventArgs e)
		{
			busyLEDInfo.UpdateStatus();
			readyLEDInfo.UpdateStatus();
			uploadLEDInfo.UpdateStatus();
        }

        private void ChangePresetTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot; a DispatcherTimer otherwise keeps firing at
            // its interval.
            changePresetTimer.Stop();
            EnableButton();
        }

        private void ChangeChannelTimer_Tick(object sender, EventArgs e)
        {
            changeChannelTimer.Stop();
            EnableButton();
        }


        /// <summary>
        /// コントロールを表示する。
        /// </summary>
        private void ShowControl()
        {
            // Without the data container or view functions nothing is updated, and the previous
            // visibility values remain bound.
            if (FEUICommonData.dataContainer == null || FEUICommonData.viewFunctions == null)
            {
                return;
            }

            if (FEUICommonData.dataContainer.VideoResolition == FEDef.VideoResolutionType.VGA)     // [Change]
            {
                VisibilityChangeVideoResolutionVGAButton = Visibility.Collapsed;
            }
            else
            {
                VisibilityChangeVideoResolutionVGAButton = Visibility.Visible;
            }
            RaisePropertyChanged("VisibilityChangeVideoResolutionVGAButton");

            if (FEUICommonData.dataContainer.VideoStream == FEDef.VideoStreamType.Main)
            {
                VisibilityChangeVideoStreamSubButton = Visibility.Visible;
            }
            else
            {
                VisibilityChangeVideoStreamSubButton = Visibility.Collapsed;
            }
            RaisePropertyChanged("VisibilityChangeVideoStreamSubButton");

            // Reset to Visible on each call, then collapsed by the first match of Single view, a
            // VPU below 2.5, or PcSettingVisible being true; so it stays visible only in a
            // non-Single view on VPU 2.5 or later while the PC setting view is hidden.
            VisibilityPcSettingOff = Visibility.Visible;

            if (FEDef.ViewModeType.Single == FEUICommonData.dataContainer.ViewMode)
            {
                VisibilityPcSettingOff = Visibility.Collapsed;
            }
            else if (VpuVersion < FESDK.VpuType.Ver25)
            {
                VisibilityPcSettingOff = Visibility.Collapsed;
            }
            else if (FEUICommonData.dataContainer.PcSettingVisible == true)
            {
                VisibilityPcSettingOff = Visibility.Collapsed;
            }

            RaisePropertyChanged("VisibilityPcSettingOff");
        }

		// [Change 8.5]
		/// <summary>
		/// カメラボタン、プリセットボタンのボタン表示を設定する。
		/// </summary>
        private void SetButtonFace()
        {
            // On VPU 2.5 or later the camera button image is chosen from mainVideoChannel; below
            // that the preset button face is delegated to FEOperationCtrl.
            if (FEUICommonData.dataContainer == null)
            {
                return;
            }
            if (VpuVersion >= FESDK.VpuType.Ver25)
            {
                if (mainVideoChannel > 0)
                {
					// As an out parameter, the array the caller ends up with is the one
					// GetPhysicalConnectedCamera assigns; the one-based channel indexes it at
					// channel minus one.
					FESDK.ConnectingStatus[] conn = new FESDK.ConnectingStatus[CHANNEL_MAX_V25];
                    FEUICommonData.viewFunctions.GetPhysicalConnectedCamera(out conn);
                    // Example: mainVideoChannel 2 reads conn[1]; ON gives
                    // "ToolButtonView.Camera2V25", any other status gives
                    // "ToolButtonView.Camera2DisconnectedV25".
                    if (conn[mainVideoChannel - 1] == FESDK.ConnectingStatus.ON)
                    {
                        CameraImage = "ToolButtonView.Camera" + mainVideoChannel.ToString() + "V25";
                    }
                    else
                    {
                        CameraImage = "ToolButtonView.Camera" + mainVideoChannel.ToString() + "DisconnectedV25";
                    }
                    // 属性変更通知
                    RaisePropertyChanged("CameraImage");
                }
            }
            else
            {   // VPU2.0以下なら、プリセットの値でボタン表示指示
                // A null allocation setting skips the preset face update entirely.
                VideoAllocationInfo allocationSetttings = FEUICommonData.dataContainer.VideoAllocationSettings;
                if (allocationSetttings != null)
                {
                    VideoAllocationInfo.Preset preset;
                    // The playing preset wins only in ARCHIVE mode with a file playing and a
                    // preset already received; otherwise the preset at selectPreset is looked up.
                    if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE && presetOnPlaying != null &&
                        !string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
                    {
                        preset = presetOnPlaying;
                    }
                    else
                    {
                        preset = allocationSetttings.GetPreset(selectPreset);
                    }
                    // The chosen preset object is handed to FEOperationCtrl by control name and
                    // method name, so a renamed control or method will not match.
                    NavigatorManager.ControlNotify("FEOperationCtrl", "SetPresetButtonFace", preset);
                }
            }
        }

        /// <summary>
        /// メニュー項目を有効/無効を制御する。
        /// </summary>
        private void EnableButton()
        {
            if (FEUICommonData.dataContainer == null)
            {
                return;
            }
            // The resolution button is enabled only in LIVE or ARCHIVE display mode.
            if (FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.LIVE && FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE)
            {
                IsEnabledVideoResolution = false;
            }
            else
            {
                IsEnabledVideoResolution = true;
            }
            RaisePropertyChanged("IsEnabledVideoResolution");

            // The first matching rule wins: any mode other than LIVE or ARCHIVE, a recording mode
            // of Immediate or RecieveRec, or Quad view at QVGA disables the stream button; every
            // other case enables it.
            if (FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.LIVE && FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE)
            {
                IsEnabledVideoStream = false;
            }
            else if (
                FEUICommonData.dataContainer.RecordingMode == RecordingModeType.Immediate ||
                FEUICommonData.dataContainer.RecordingMode == RecordingModeType.RecieveRec)
            {
                IsEnabledVideoStream = false;
            }
            else if(FEUICommonData.dataContainer.ViewMode == FEDef.ViewModeType.Quad && FEUICommonData.dataContainer.VideoResolition == FEDef.VideoResolutionType.QVGA)
            {
                IsEnabledVideoStream = false;
            }
            else
            {
                IsEnabledVideoStream = true;
            }
            RaisePropertyChanged("IsEnabledVideoStream");

            // The PC setting button follows the same LIVE or ARCHIVE rule as the resolution
            // button.
            if (FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.LIVE && FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE)
            {
                IsEnabledPcSettingOff = false;
            }
            else
            {
                IsEnabledPcSettingOff = true;
            }
            RaisePropertyChanged("IsEnabledPcSettingOff");

            // Help is disabled while the PC setting view is visible and enabled otherwise.
            if ((FEUICommonData.dataContainer != null) && (FEUICommonData.dataContainer.PcSettingVisible == true))
            {
                IsEnabledHelp = false;
            }
            else
            {
                IsEnabledHelp = true;
            }
            RaisePropertyChanged("IsEnabledHelp");
        }

        #endregion // Event Handler

        #region Private Methods

        /// <summary>
        /// ファンクション設定内のファンクション制御可能設定を取得する 　
        /// </summary>
        /// <param name="functionName">ファンクション名</param>
        /// <returns>制御フラグ</returns>
        private bool getFunctionVisible(string functionName)
        {
            // ファンクション制御可能を取得する（AppSettings.xmlで設定している内容を取得）
            return ICVApplication.AppCtx.IsFunctionEnabled(functionName);
        }

        /// <summary>
        /// ボタン画像の初期化
        /// </summary>
        private void LoadImage()
        {

        }
        #endregion // Private Methods

        #region Commands

        /// <summary>
        /// フルスクリーンボタン押下時のイベントハンドラです。
        /// </summary>
        /// <param name="obj">パラメータ</param>
        private void fullScreen(object obj)
        {
            // The full-screen switch is requested from FEArchiveBaseCtrl by name; this view model
            // keeps no full-screen state of its own.
            NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "ChangeFullScreen");
        }

        /// <summary>
        /// EventIDを取得
        /// </summary>
        public void SetEventInfo()
        {
            // With no play file the text becomes empty; otherwise the text depends on whether the
            // viewer was called for USB and whether the files use the Mk25 layout.
            if (FEUICommonData.avvPlayFile != null)
            {
                StringBuilder sb = new StringBuilder();

                // AVViewer
                if (FEUICommonData.avvPrm.AvvCaller != AVVDef.AVViewerCaller.AVVCallerUSB)
                {
                    // V3.0フォルダ構成
                    if (FEUICommonData.avvPlayFile.IsMk25Files)
                    {
                        EventFileInfo bookmark = new EventFileInfo(FEUICommonData.avvPlayFile.BookmarkFile);
                        sb.Append(bookmark.EventId);
                    }
                    else
                    {
                        // The text after the last "%5c" is kept; the +3 skips those three
                        // characters. If BaseFile has no "%5c", LastIndexOf returns -1 and the
                        // substring starts at index 2.
                        sb.Append(FEUICommonData.avvPlayFile.BaseFile.Substring(FEUICommonData.avvPlayFile.BaseFile.LastIndexOf("%5c") + 3));
                    }
                }
                else
                {
                    // V3.0フォルダ構成
                    if (FEUICommonData.avvPlayFile.IsMk25Files)
                    {
                        EventFileInfo eventFile = new EventFileInfo(FEUICommonData.avvPlayFile.BaseFile);
                        // For the USB caller with Mk25 files the text is the base directory, a
                        // slash and the event ID; BaseDir "D1" and EventId "E5" give "D1/E5".
                        sb.Append(FEUICommonData.avvPlayFile.BaseDir);
                        sb.Append("/");
                        sb.Append(eventFile.EventId);
                    }
                    else
                    {
                        sb.Append(FEUICommonData.avvPlayFile.BaseFile);
                    }                    
                }
                // The property name raised below is the lower-case "eventInfo", matching the
                // property as declared.
                eventInfo = sb.ToString();
            }
            else
            {
                eventInfo = string.Empty;
            }

            RaisePropertyChanged("eventInfo");
        }

        /// <summary>
        /// 「記録」ボタン押下時のイベントハンドラです。
        /// </summary>
        /// <param name="parameter">パラメータ</param>
        private void ChangeArchiveMode(object parameter)
        {
            // Already in ARCHIVE mode, the button is simply shown pressed again and no mode change
            // is requested.
            if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE)
            {
                IsPushedArchive = true;
                RaisePropertyChanged("IsPushedArchive");
                return;
            }

            // On success nothing is set here; on failure the button is released and, unless the
            // result is the cancel code, an error dialog is shown for the result code.
            FESDK.ResultCode ret = FEUICommonData.viewFunctions.ToArchiveMode();

            if (ret != FESDK.ResultCode.Success)
            {
                IsPushedArchive = false;
                RaisePropertyChanged("IsPushedArchive");
                // キャンセル（もとの画面に戻る）でなければエラーダイアログを表示
                if (ret != FESDK.ResultCode.PLAYMODE_CALLERRCV_MP4_CANCEL)
                {
                    // A not-found result is shown as the SD-only variant when the application
                    // settings exist and AlertStreaming is false.
                    if ((ret == FESDK.ResultCode.PLAYMODE_ARCHiVEDATA_NOTFOUND) && (FEUICommonData.dataContainer.ApplicationSettings != null))
                    {
                        if (FEUICommonData.dataContainer.ApplicationSettings.AlertStreaming == false)
                        {
                            ret = FESDK.ResultCode.PLAYMODE_ARCHiVEDATA_NOTFOUND_SDONLY;
                        }
                    }
                    Error.MessageBox((int)ret);
                }
            }
        }

        /// <summary>
        /// PC設定ボタン押下時のイベントハンドラです。
        /// </summary>
        /// <param name="parameter">パラメータ</param>
        private void ChangePCSettingMode(object parameter)
        {
            // The PC setting view is only ever switched on here; a click while it is already
            // visible does nothing.
            if (FEUICommonData.dataContainer == null)
                return;
            if (FEUICommonData.dataContainer.PcSettingVisible == false)
                FEUICommonData.viewFunctions.ChangePcSettingVisible(true);

        }

        /// <summary>
        /// ヘルプを表示
        /// </summary>
        /// <param name="parameter">パラメータ</param>
        private void requestHelpShow(object parameter)
        {

            // A new help manager is built on each click and loads "hmh_p.xml" for the current UI
            // culture name before showing the "AVViewer" entry; a false result shows the help
            // error message.
            HelpManager helpManager = new HelpManager();
            helpManager.LoadSettingXML("hmh_p.xml", ICVApplication.AppCtx.AppCultureInfo.Name);

            if (!helpManager.Show("AVViewer"))
            {
                BECErrorUI.ShowError("ErrMsg.Help.NoAcrobat");
            }
        }

        /// <summary>
        /// VGAボタン押下時のイベントハンドラです。
        /// </summary>
        /// <param name="obj">パラメータ</param>
        private void changeVideoResolution(object obj)
        {
            // This handler updates no properties; ShowControl recomputes the resolution button
            // when a ChangedVideoResolution event is broadcast.
            FEUICommonData.viewFunctions.ChangeVideoResolution();
        }

        /// <summary>
        /// sub(main)映像ボタン押下時のイベントハンドラです。
        /// </summary>
        /// <param name="obj">パラメータ</param>
        private void changeVideoStream(object obj)
        {
            // Stream button visibility and enablement are recomputed later by ShowControl and
            // EnableButton, not here.
            FEUICommonData.viewFunctions.ChangeVideoStream();
        }
        #endregion // Commands

	    #region Broadcast Command Process

        /// <summary>
        /// 機器のコネクトイベント
        /// </summary>
        private void ConnectVPU()
        {
            // The version is cached first because the flag update, button face and visibility
            // rules that follow all read VpuVersion.
            VpuVersion = FEUICommonData.dataContainer.VpuVersion;

            setVpuVersion();
            SetButtonFace();
            ShowControl();
        }

        /// <summary>
        /// 機器のディスコネクトイベント
        /// </summary>
        private void DisconnectVPU()
        {
            // Going through the Pattern setter records the previous pattern and resets the LED to
            // steady off.
            streamingLEDInfo.Pattern = FESDK.LEDPatern.Off;
        }

        /// <summary>
        /// 利用モード変更イベント
        /// </summary>
        private void ChangeInternalMode()
        {
            // InitializeData runs last; it only clears the event text when the caller is the BWC
            // USB path.
            SetButtonFace();
            ShowControl();
            EnableButton();
            InitializeData();
        }

        /// <summary>
        /// 表示モード変更イベント
        /// </summary>
        private void ChangeViewMode()
        {
            SetButtonFace();
            ShowControl();
        }

        /// <summary>
        /// 昼夜切替
        /// </summary>
        private void ChangeDayNightView()
        {
            // The images are reloaded before the button face is rebuilt, so the face uses the
            // images for the new day or night view.
            LoadImage();
            SetButtonFace();
        }
        /// <summary>
        /// カメラ制御ビューの表示状態の変更
        /// </summary>
        private void ShowCameraControlView(bool show)
        {
            // The flag is stored before SetButtonFace runs so the refresh sees the new camera
            // control view state.
            showCameraControlView = show;
            // ポジションコントロールボタンの状態を設定(ボタン表示設定もかけて行う)
            SetButtonFace();
            // 属性変更通知
            RaisePropertyChanged("IsOpenCameraCtrl");
        }

        /// <summary>
        /// 設定を変更された
        /// </summary>
        /// <param name="tag">チャンネル切替など</param>
        /// <param name="param">チャンネルなど</param>
        private void ChangeSetting(string tag, object param)
        {
            // [Change 8.5]
            if (tag == "V-CH")
            {   // プリセット切替
                // Stopping a running timer before Start restarts the 3000 ms window, so
                // EnableButton runs 3 s after the most recent "V-CH" change rather than the first
                // one.
                if (changePresetTimer.IsEnabled)
                {
                    changePresetTimer.Stop();
                }
                changePresetTimer.Start();
                if (VpuVersion < FESDK.VpuType.Ver20)
                {   // VPU2.0以下は、1_2=>CH12, 3_4=>CH34の変換(int=)で値が確定。
                    // Below Ver20 only two presets exist: param 1 gives selectPreset 1 and any
                    // other value gives 0, so param 2 selects preset 0.
                    selectPreset = (((int)param - 1) == 0 ? 1 : 0);
                }
                else
                {   // param=(ch番号)=(プリセット番号)+1で設定。
                    // From Ver20 the preset is the channel minus one; param 3 gives selectPreset
                    // 2.
                    selectPreset = (int)param - 1;
                }
                SetButtonFace();
                EnableButton();
            }
            else if (tag == "ExportOperation")
            {
                // Tags other than "V-CH" and "ExportOperation" are ignored.
                EnableButton();
            }
        }

		//	プリセットボタンが押されたり、プレイリストが切り替わったタイミングで、
		//	該当のプリセットが変更される。
        private void ChangePresetOnPlaying(VideoAllocationInfo.Preset preset)
        {
            // SetButtonFace reads presetOnPlaying from the field, which BroadcastEvent assigns
            // before calling this.
            SetButtonFace();
        }

		// [Change 10.9]
		/// <summary>
		/// 表示主系カメラが変った時に、カメラボタンを再設定する。
		/// </summary>
		/// <param name="param">チャンネル番号</param>
        private void SetViewingChannel(object[] param)
        {
            // Reset to 0 first, so an empty parameter array ends here with no refresh and
            // CameraImage unchanged.
            mainVideoChannel = 0;
            if (param.Length > 0)
            {
                mainVideoChannel = (int)param[0];
            }
            if (mainVideoChannel == 0)
            {
                return;
            }
            SetButtonFace();

            // 全画面で１カメラ以下は ch切替ボタンを使用不能にする。（２つ以上、ボタンを働かせる。）
            int conCamCount = 0;
            // Counts cameras reported connected across channel indexes 0 to 4; with a null
            // container or allocation setting the count stays 0.
            if (FEUICommonData.dataContainer != null && FEUICommonData.dataContainer.VideoAllocationSettings != null)
            {
                for (int i = 0; i < CHANNEL_MAX_V25; i++)
                {
                    if (FEUICommonData.dataContainer.VideoAllocationSettings.IsConnectCamera(i) == true)
                    {
                        conCamCount++;
                    }
                }
            }
            // Exactly one connected camera refreshes enablement at once and skips the channel
            // timer; zero or two or more cameras fall through.
            if (conCamCount == 1)
            {   // 全画面表示で１カメラの場合はここでボタン抑止を行う
                EnableButton();
                return;
            }
            // Only VPU 2.5 or later in Single view restarts the 500 ms channel window;
            // EnableButton runs now and again when the timer ticks.
            if (VpuVersion >= FESDK.VpuType.Ver25)// [Add ST4 Redmine:#7099]
            {
                if (FEUICommonData.dataContainer.ViewMode == FEDef.ViewModeType.Single)
                {
                    if (changeChannelTimer.IsEnabled)
                    {
                        changeChannelTimer.Stop();
                    }
                    changeChannelTimer.Start();
                    EnableButton();
                }
            }
        }

	    // [ADD 13.7]
	    /// <summary>
	    /// 表示ピクセル数の変更
	    /// </summary>
	    private void ChangeChannelImage()
	    {
		    // The channel image is rebuilt from the current mainVideoChannel; no channel value is
		    // taken from the event.
		    SetButtonFace();
	    }

        /// <summary>
        /// データ初期化
        /// </summary>
        private void InitializeData()
        {
            // USB処理
            if (FEUICommonData.isCallerBWCUSB)
            {
                // The event text is cleared only for the BWC USB caller; other callers keep the
                // text from SetEventInfo.
                eventInfo = string.Empty;								// [ADD 13.7]
                RaisePropertyChanged("eventInfo");				// [ADD 13.7]
            }
        }

	    #endregion // Broadcast Command Process

        #region LEDInfo
        /// <summary>
        /// LEDの情報を管理するクラスです。
        /// </summary>
        class LEDInfo
        {
            /// <summary>
            /// 現在のLED状態
            /// </summary>
            int status;
            /// <summary>
            /// 現在のLEDパターン
            /// </summary>
            FESDK.LEDPatern pattern;
            /// <summary>
            /// 直前のLEDパターン
            /// </summary>
            FESDK.LEDPatern lastPattern;
            /// <summary>
            /// Milliseconds between status toggles; -1 for steady On or Off, which UpdateStatus
            /// treats as never toggling.
            /// </summary>
            int interval;
            /// <summary>
            /// How long, in milliseconds, a Double pattern lasts before UpdateStatus restores
            /// lastPattern.
            /// </summary>
            const int interval2 = 500;
            /// <summary>
            /// Tick count of the last toggle or pattern change; lastTime2 marks when the current
            /// Double pattern began.
            /// </summary>
            int lastTime;
            int lastTime2;
            /// <summary>
            /// タイマー間隔 [ms]
            /// </summary>
            public const int CLOCK = 50;

            /// <summary>
            /// LEDの状況を外部に提供します。
            /// </summary>
            public int Status
            {
                get { return status; }
            }

            /// <summary>
            /// LEDのパターンを制御する際に指定します。
            /// </summary>
            public FESDK.LEDPatern Pattern
            {
                get { return pattern; }
                set
                {
                    // The previous pattern is recorded unless both the new and the current pattern
                    // are Double patterns. So Blink_Slow then Alin_Double records Blink_Slow, and
                    // a following Blink_Double keeps Blink_Slow as the pattern to restore.
                    if ((value != FESDK.LEDPatern.Alin_Double) & (value != FESDK.LEDPatern.Blink_Double) ||
                        (pattern != FESDK.LEDPatern.Alin_Double) & (pattern != FESDK.LEDPatern.Blink_Double))
                        lastPattern = pattern;
                    pattern = value;

                    // The Double start time is stamped only when a Double pattern is set, and it
                    // is measured against interval2.
                    if ((pattern == FESDK.LEDPatern.Alin_Double) | (pattern == FESDK.LEDPatern.Blink_Double))
                        lastTime2 = Environment.TickCount;

                    // The toggle clock restarts on every assignment, and Reset must run after
                    // pattern is stored because it reads pattern and status.
                    lastTime = Environment.TickCount;
                    Reset();
                }
            }

            /// <summary>
            /// 初期化を行います。
            /// </summary>
            public LEDInfo()
            {
                // Starting Off means Reset sets status 0 and interval -1, so a new LED never
                // blinks until a pattern is assigned.
                status = 0;
                pattern = FESDK.LEDPatern.Off;
                lastTime = Environment.TickCount;
                Reset();
            }

            /// <summary>
            /// LEDの状態を更新する。
            /// </summary>
            public int UpdateStatus()
            {
                int curTime = Environment.TickCount;

                // A toggle needs strictly more than interval milliseconds since the last one; a
                // negative interval never toggles.
                if (interval >= 0 && (curTime - lastTime) > interval)
                {
                    status = (status == 0) ? 1 : 0;
                    lastTime = curTime;
                }

                // A Double pattern older than 500 ms reverts through the Pattern setter, which
                // also runs Reset and restarts the toggle clock for the restored pattern.
                if ((pattern == FESDK.LEDPatern.Alin_Double) || (pattern == FESDK.LEDPatern.Blink_Double))
                {
                    if ((curTime - lastTime2) > interval2)
                        Pattern = lastPattern;
                }

                return status;
            }
            /// <summary>
            /// 初期化を行います。
            /// </summary>
            private void Reset()
            {
                // On and Off pin the status and disable toggling; blink patterns keep the current
                // status and only set the interval.
                if (pattern == FESDK.LEDPatern.On)
                {
                    status = 1;
                    interval = -1;
                }
                else if (pattern == FESDK.LEDPatern.Off)
                {
                    status = 0;
                    interval = -1;
                }
                else if (pattern == FESDK.LEDPatern.Blink_Fast)
                {
                    // Four blinks per second: 1000 / 8 = 125 ms per half-cycle, against
                    // Blink_Slow's 1000 / 2 = 500 ms.
                    interval = 1000 / (2 * 4);
                }
                else if (pattern == FESDK.LEDPatern.Blink_Slow)
                {
                    interval = 1000 / (2 * 1);
                }
                else if (pattern == FESDK.LEDPatern.Alin_Slow)
                {
                    // The interval is chosen from the status at the time Reset runs: for
                    // Alin_Slow, status 0 gives 250 ms and status 1 gives 750 ms; Alin_Fast
                    // reverses these.
                    interval = (status == 0) ? 1000 / 4 : 1000 * 3 / 4;
                }
                else if (pattern == FESDK.LEDPatern.Alin_Fast)
                {
                    interval = (status == 0) ? 1000 * 3 / 4 : 1000 / 4;
                }
                else if ((pattern == FESDK.LEDPatern.Alin_Double) || (pattern == FESDK.LEDPatern.Blink_Double))
                {
                    // Both Double patterns toggle after more than 100 ms, which is the first tick
                    // at 150 ms with the 50 ms timer. Pattern values not listed here leave
                    // interval and status unchanged.
                    interval = 100;
                }
            }
        }
        #endregion // LEDInfo
	}
}
