/*
 * Shows a tabbed property panel for meta info, officer info, status, bookmarks, snapshots,
 * classification and the BWC, and relays application-wide broadcast notifications to the view
 * model behind each tab. The constructor sets the panel's own view model and loads its images and
 * colours. It subscribes the bookmark, snapshot and classify view models to tab-change
 * notifications and then registers BroadcastEvent with FEUICommonData. BroadcastEvent moves each
 * notification onto the UI thread, checks that the shared data container exists, and dispatches on
 * the event type to private handlers. Each handler fetches the relevant tabs' DataContext objects
 * and calls matching methods on them in a fixed order. State is shared through the static
 * FEUICommonData (data container, viewer and caller flags, view functions) and through the cached
 * VpuVersion field. Which of the two classify tabs is active is decided fresh on each call by
 * GetClassifyDataContext.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// FEPropertyCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class FEPropertyCtrl : ControlViewBase 
    {
        /// <summary>
        /// 選択タブ変更イベント
        /// </summary>
        public event EventHandler SelectedPropertyTabChanged;

        /// <summary>
        /// 選択タブ
        /// </summary>
        protected string selectTab = META_INFO_TAB;

        /// <summary>
        /// メタ情報タブ
        /// </summary>
        public const string META_INFO_TAB = "MetaInfo";
        /// <summary>
        /// 警察官情報タブ
        /// </summary>
        public const string OFFICER_INFO_TAB = "OfficerInfo";
        /// <summary>
        /// ステータスタブ
        /// </summary>
        public const string STATUS_TAB = "Status";
        /// <summary>
        /// ブックマークタブ
        /// </summary>
        public const string BOOKMARK_TAB = "Bookmark";
        /// <summary>
        /// スナップショットタブ
        /// </summary>
        public const string SNAPSHOT_TAB = "Snapshot";
        /// <summary>
        /// 分類タブ
        /// </summary>
        public const string CLASSIFY_TAB = "Classify";
        /// <summary>
        /// カ台情報登録タブ
        /// </summary>
        public const string BWC_INFO_TAB = "BWC";

        /// <summary>
        /// VPUバージョン
        /// </summary>
        private VpuType VpuVersion = VpuType.Ver20; // 初期値で2.0を入れておく

        #region タブ

        /// <summary>
        /// 選択タブ
        /// </summary>
        private string SelectTab
        {
            get
            {
                return this.selectTab;
            }
            set
            {
                // The notification fires only on a real change. Assigning the tab that is already
                // selected does nothing, so subscribers are not told twice about the same tab.
                if (this.selectTab != value)
                {
                    this.selectTab = value;
                    // 選択タブ変更
                    if (this.SelectedPropertyTabChanged != null)
                    {
                        // The event is raised after the field is updated, so any subscriber that
                        // reads SelectTab during the callback already sees the new tab name.
                        // Subscribers include the bookmark, snapshot and classify view models
                        // wired up in the constructor.
                        this.SelectedPropertyTabChanged(this, new TabEventArgs(this.selectTab));
                    }
                }
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// タブ変更時引数
        /// </summary>
        public class TabEventArgs : EventArgs
        {
            /// <summary>
            /// Set once by the constructor and exposed read-only through Tab, so a handler cannot
            /// change the tab name seen by the other subscribers.
            /// </summary>
            private string tab;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="val"></param>
            public TabEventArgs(string val)
            {
                this.tab = val;
            }

            /// <summary>
            /// タブ値
            /// </summary>
            public string Tab
            {
                get { return this.tab; }
            }
        }

        /// <summary>
        /// DateTime引数
        /// </summary>
        public class DateTimeEventArgs : EventArgs
        {
            /// <summary>
            /// Set once by the constructor and exposed read-only through Dt.
            /// </summary>
            private DateTime dt;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="val"></param>
            public DateTimeEventArgs(DateTime val)
            {
                this.dt = val;
            }

            /// <summary>
            /// DateTime値
            /// </summary>
            public DateTime Dt
            {
                get { return this.dt; }
            }
        }

        #endregion

        #region ブロードキャスト

        /// <summary>
        /// Single entry point for all broadcast notifications, registered with FEUICommonData in
        /// the constructor. It may be invoked from any thread. The param array's meaning and
        /// expected length depend on the event type, and each handler below checks or assumes its
        /// own layout.
        /// </summary>
        public virtual void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            // Off the UI thread, the call is re-queued asynchronously on this control's dispatcher
            // with the same sender, type and arguments, and the current call returns immediately.
            // The handlers touch WPF elements and their DataContext objects, which must be
            // accessed on the dispatcher thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)(() => { this.BroadcastEvent(sender, type, param); }));
                return;
            }
            // Most handlers dereference the shared data container. When it is not yet set, the
            // notification is dropped here rather than deferred, so nothing is replayed once the
            // container appears.
            if (FEUICommonData.dataContainer == null)
            {
                return;
            }
            switch (type)
            {
                case BroadcastEventType.VPUConnectResult:
                    ConnectVPU();
                    break;
                case BroadcastEventType.ChangeInternalMode:
                    ChangeInternalMode();
                    break;
                case BroadcastEventType.ChangingInternalMode:
                    {
                        // The second argument is optional. With one element the BWC flag defaults
                        // to false, for example {InternalMode} gives ChangingInternalMode(mode,
                        // false). Any other length, including zero, is silently ignored.
                        if (param.Length == 1)
                        {
                            this.ChangingInternalMode((InternalMode)param[0], false);
                        }
                        else if (param.Length == 2)
                        {
                            this.ChangingInternalMode((InternalMode)param[0], (bool)param[1]);
                        }
                    }
                    break;
                case BroadcastEventType.EventChanged:
                    ChangeView();
                    break;
                case BroadcastEventType.CreatedBookmark:
                    CreatedBookmark(param);
                    break;
                case BroadcastEventType.CreatedClassify:
                    CreatedClassify(param);
                    break;
                case BroadcastEventType.CreatedSnapshot:
                    CreatedSnapshot(param);
                    break;

                case BroadcastEventType.ChangedGPSInfo:
                    ChangeGPSInfo(param);
                    break;
                case BroadcastEventType.ChangedRadarGunInfo:
                    ChangeRadarGunInfo(param);
                    break;
                case BroadcastEventType.ChangedGPIOInfo:
                    ChangeGPIOInfo(param);
                    break;
                case BroadcastEventType.SelectedPlayFile:
                    SelectedPlayFile();
                    break;
                case BroadcastEventType.SelectingPlayFile:
                    SelectingPlayFile();
                    break;
                case BroadcastEventType.ChangedPlayingTime:
                    ChangedPlayingTime(param);
                    break;
                case BroadcastEventType.ChangedPlayState:
                    ChangedPlayState();
                    break;
                case BroadcastEventType.CheckEditProperty:
                    // The selection flag defaults to false. It is taken from the array only when
                    // the array is non-null and holds exactly one element, so an empty or longer
                    // array behaves like false.
                    bool select = false;
                    if (param != null && param.Length == 1) { select = (bool)param[0]; }
                    CheckEditProperty(select);
                    break;
                case BroadcastEventType.ChangeRecordingState:
                    ChangeRecordingState();
                    break;
                case BroadcastEventType.ChangedDayNightViewType:
                    ChangedDayNightViewType();
                    break;
                case BroadcastEventType.ChangedCardSlotInfo:
                    ChangedCardSlotInfo();
                    break;

                case BroadcastEventType.CommunicationVPUError:
                    CommunicationVPUError(param);
                    break;
                case BroadcastEventType.OutputMessageToStatus:
                    OutputMessageToStatus(param);
                    break;
                case BroadcastEventType.ChangedSetting:
                    // This case does no length check. It requires at least two elements: param[0]
                    // is the setting tag as a string and param[1] is the new value, which is
                    // passed through untouched.
                    ChangeSetting((String)param[0], param[1]);
                    break;
                case BroadcastEventType.Login:
                    Login();
                    break;
                case BroadcastEventType.ChangeLoginOfficer:
                    ChangeLoginOfficer();
                    break;
                case BroadcastEventType.CreatingClassify:
                    CreatingClassify(param);
                    break;
                case BroadcastEventType.ChangedClassify:
                    ChangedClassify();
                    break;
                case BroadcastEventType.BWC_AMuteChanged:
                    ChangeBWCAMute(param);
                    break;
                case BroadcastEventType.BWC_CameraInChanged:
                    ChangeBWCCameraIn(param);
                    break;
                case BroadcastEventType.ChangedBWCVisible:
                    ChangeBWCUsbMode();
                    break;
                case BroadcastEventType.BWCCardInfoCompleted:
                    UpdateBWCCardInfo();
                    break;
                case BroadcastEventType.OnTimeChanged:
                // Both time-related notifications fall through to the same refresh of the officer
                // tab's body-worn button.
                case BroadcastEventType.TimeSettingResult:
                    UpdateOfficerBodyWornButton();
                    break;
                case BroadcastEventType.OnGPIOEnableModeChanged:
                    this.JudgeSetBodyWornButtonEnabled();
                    break;
                // Event types not listed above are ignored by this control.
                default:
                    break;
            };
        }

        #endregion

        #region コンストラクタ

        public FEPropertyCtrl()
        {
            InitializeComponent();
            // Inside the XAML designer the static application data is not available, so
            // construction stops right after the visual tree is built.
            if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            //ViewModelの設定
            this.VpuVersion = FEUICommonData.dataContainer.VpuVersion;
            // The view model must be in place before ConnectVPU runs, because ConnectVPU casts
            // DataContext to FEPropertyCtrlViewModel.
            this.DataContext = new FEPropertyCtrlViewModel();
            this.LoadImages();
            this.SetColor();
            // The VPU-dependent setup runs immediately if a connection already exists or the VPU
            // is not Ver20. For example, a Ver30 container triggers it even while isConnectVPU is
            // false. For Ver20 it waits for the VPUConnectResult broadcast instead.
            if ((FEUICommonData.isConnectVPU) || (FEUICommonData.dataContainer.VpuVersion != VpuType.Ver20))
            {
                this.ConnectVPU();
            }
            //コントロールの設定
            ((FEPropertyCtrlViewModel)this.DataContext).ChangeSelectTab += new SelectTabDelegate(changeTab);
            // The three list tabs subscribe to tab changes so they can react when their tab is
            // shown or hidden. Their view models come from the sub-controls' own DataContext,
            // which InitializeComponent has already set up at this point.
            FEArchiveBookmarkSubCtrlViewModel fEArchiveBookmarkSubCtrl_vm = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            this.SelectedPropertyTabChanged += new EventHandler(fEArchiveBookmarkSubCtrl_vm.SelectedPropertyTabChanged);
            FESnapshotSubCtrlViewModel fESnapshotSubCtrl_vm = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
            this.SelectedPropertyTabChanged += new EventHandler(fESnapshotSubCtrl_vm.SelectedPropertyTabChanged);
            // Only the classify view model that GetClassifyDataContext resolves at construction
            // time is subscribed. The other classify tab's view model does not receive tab-change
            // notifications.
            FEClassifySubCtrlViewModel fEClassifySubCtrl_vm = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            this.SelectedPropertyTabChanged += new EventHandler(fEClassifySubCtrl_vm.SelectedPropertyTabChanged);

            // Registration comes last, after every tab is wired, because any broadcast arriving
            // from then on is routed to those tab view models.
            FEUICommonData.BroadcastHandlerAdd(new BroadcastEventDelegater(this.BroadcastEvent));
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FEPropertyCtrl()
        {
            // A fresh delegate over the same instance method compares equal to the one added in
            // the constructor, since delegate equality is based on target and method.
            FEUICommonData.BroadcastHandlerRemove(new BroadcastEventDelegater(this.BroadcastEvent));
        }

        #endregion

        #region ビュー制御

        /// <summary>
        /// 初期表示処理
        /// </summary>
        public override void OnViewOpen(ViewChangeEventArgs args)
        {
        }

        /// <summary>
        /// ビュー間呼出処理
        /// </summary>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
        }

        #endregion

        #region 画像・色の読み込み、設定

        /// <summary>
        /// 画像の読み込み
        /// </summary>
        private void LoadImages()
        {
            //タブボタン
            this.metaInfoTabButton.LoadBitmapSource("PropertyView_MetaInfo");
            // LoadImages runs again on day/night changes and whenever the control becomes visible.
            // It only assigns image sources and adds nothing, so repeated calls leave the same
            // state.
            this.officerInfoTabButton.LoadBitmapSource("PropertyView_OfficerInfo");
            this.snapshotTabButton.LoadBitmapSource("PropertyView_Snapshot");
            this.bookmarkTabButton.LoadBitmapSource("PropertyView_Bookmark");
            this.bwcInfoTabButton.LoadBitmapSource("PropertyView_BWC");
            // The classify tab icon depends on the mode. In the AV viewer it depends on
            // BwcUsbModeVisible ("ClassifyCase2" when visible, otherwise "ClassifyCase").
            // Otherwise a Ver30 or newer VPU gets "ClassifyCase" and an older VPU, or a missing
            // container, gets "Classify".
            if (FEUICommonData.isAVViewer)
            {
                if (FEUICommonData.dataContainer.BwcUsbModeVisible)
                {
                    this.classifyTabButton.LoadBitmapSource("PropertyView.ClassifyCase2");
                }
                else
                {
                    this.classifyTabButton.LoadBitmapSource("PropertyView.ClassifyCase");
                }
            }
            else
            {
                if (FEUICommonData.dataContainer != null && FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30)
                {
                    this.classifyTabButton.LoadBitmapSource("PropertyView.ClassifyCase");
                }
                else
                {
                    this.classifyTabButton.LoadBitmapSource("PropertyView.Classify");
                }
            }
            ((this.BackBottomLeftPanel.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("PropertyView_BackButtonLeft");
            ((this.BackBottomEdgePanel.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("PropertyView_BackButtonEdge");
            ((this.BackBottomRightPanel.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("PropertyView_BackButtonRight");
            ((this.BackBottomCenterPanel.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("PropertyView_BackButtonCenter");

            //背景（左）
            ((this.BackLeftPanel.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("BackRightSide");

            ((this.BackLeftPanel2.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("BackRightSide");
        }

        /// <summary>
        /// Creates new brushes from the current resource colours on each call, so re-running it
        /// after a day/night switch picks up the new palette.
        /// </summary>
        private void SetColor()
        {
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.ViewBg"));
            this.boundaryLine.BorderBrush = new SolidColorBrush(ICVResource.GetColor("PropertyView.ViewTopLine"));
        }

        #endregion

        #region サブコントロールイベント

        /// <summary>
        /// タブ変更時処理
        /// </summary>
        /// <param name="selectTab"></param>
        private void changeTab(string selectTab)
        {
            // Routes the view model's ChangeSelectTab callback through the SelectTab property
            // rather than the field, so the change-detection and SelectedPropertyTabChanged
            // notification in the setter apply.
            this.SelectTab = selectTab;
        }

        /// <summary>
        /// VPU接続通知時処理
        /// </summary>
        private void ConnectVPU()
        {
            // The cached version is refreshed first because GetGPIInfo reads this field, not the
            // container, to choose between the GPI structures.
            this.VpuVersion = FEUICommonData.dataContainer.VpuVersion;

            FEMetaInfoSubCtrlViewModel metaInfoTab_vm = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            // ConnectVPU on the meta-info view model runs before ClearText, so text fields are
            // cleared after the connection-dependent state has been applied.
            metaInfoTab_vm.ConnectVPU();
            metaInfoTab_vm.ClearText();
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).ChangeVPUVersion();
            (this.statusTab.DataContext as FEStatusSubCtrlViewModel).ConnectVPU();
            (this.DataContext as FEPropertyCtrlViewModel).ConnectVPU();

        }

        /// <summary>
        /// 内部モード変更時処理
        /// </summary>
        private void ChangeInternalMode()
        {
            /// フォームからインターフェース層のプロパティにGPI情報をセット
            this.MetaInfoTab_SetGPIInfo();
            (this.DataContext as FEPropertyCtrlViewModel).ChangeInternalMode();
            // The GPI settings were pushed into the meta-info view model just above, before the
            // mode switch. The GPIO layout and speed unit are then derived from the current
            // display mode after ChangeInternalMode has run on it.
            FEMetaInfoSubCtrlViewModel metaInfoTab_vm = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            metaInfoTab_vm.ChangeInternalMode();
            metaInfoTab_vm.ChangeLayoutGpioTextBox(this.GetGPIInfo());
            metaInfoTab_vm.ChangeSpeedUnit(this.GetSpeedUnit());
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).ChangeInternalMode();
            (this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel).ChangeInternalMode();
            (this.statusTab.DataContext as FEStatusSubCtrlViewModel).ChangeInternalMode();
            // The classify view model is resolved at call time, so it follows the current VPU
            // version, viewer flag and BWC USB visibility.
            FEClassifySubCtrlViewModel fEClassifySubCtrl_vm = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrl_vm.ChangeInternalMode();
            FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            fEBookmarkSubCtrlViewModel.ChangeInternalMode();
        }

        /// <summary>
        /// Chooses the GPI settings to hand to the meta-info tab by display mode. In ARCHIVE they
        /// come from the playing file's metadata, and only when a file is playing and view
        /// functions exist. In LIVE they come from the container's current settings. In any other
        /// mode, or when the metadata read fails, null is passed on.
        /// </summary>
        private void MetaInfoTab_SetGPIInfo()
        {
            GPIInfo GPISettings = null;
            if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE)
            {
                // バックアップされているファイルを Viewer で再生中の場合
                // インターフェース層のプロパティにイベントの GPI 設定情報を取得
                if (!string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile)
                    && FEUICommonData.viewFunctions != null)
                {
                    MetaInfo metaInfoStruct = new MetaInfo();
                    // The mask tells GetMetaInfo which part of the structure to fill. Only the GPI
                    // setting is requested here.
                    metaInfoStruct.Mask = MetaInfo.GPI_SETTING;
                    ResultCode result_GetMetaInfo = FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfoStruct);
                    if (result_GetMetaInfo == ResultCode.Success)
                    {
                        GPISettings = metaInfoStruct.GPISetting;
                    }
                }
            }
            else if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.LIVE)
            {
                // VPU とリアルタイム通信をしている場合
                // インターフェース層のプロパティに VPU の GPI 設定情報を取得
                GPISettings = FEUICommonData.dataContainer.GPISettings;
            }
            // フォームからインターフェース層のプロパティにGPI情報をセット
            (this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel).SetGPIInfo(GPISettings);
        }

        /// <summary>
        /// Does the same lookup as MetaInfoTab_SetGPIInfo but returns the result for the GPIO
        /// text-box layout. A failed metadata read returns null at once.
        /// </summary>
        private GPIInfo GetGPIInfo()
        {
            GPIInfo GPISettings = null;
            if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE)
            {
                // バックアップされているファイルを Viewer で再生中の場合
                // インターフェース層のプロパティにイベントの GPI 設定情報を取得
                if (!String.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile)
                    && FEUICommonData.viewFunctions != null)
                {
                    MetaInfo metaInfoStruct = new MetaInfo();
                    metaInfoStruct.Mask = MetaInfo.GPI_SETTING;
                    ResultCode result_GetMetaInfo = FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfoStruct);
                    if (result_GetMetaInfo != ResultCode.Success)
                    {
                        return GPISettings;
                    }
                    // The structure returned depends on the cached VPU version. For example, an
                    // archive file played with VpuVersion Ver20 yields GPISetting, while Ver30 or
                    // newer yields GPIInfoVer25. Both come from the same GPI_SETTING request.
                    if (this.VpuVersion < VpuType.Ver30)
                    {
                        GPISettings = metaInfoStruct.GPISetting;
                    }
                    else
                    {
                        GPISettings = metaInfoStruct.GPIInfoVer25;
                    }
                }
            }
            else if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.LIVE)
            {
                // VPU とリアルタイム通信をしている場合
                // インターフェース層のプロパティに VPU の GPI 設定情報を取得
                GPISettings = FEUICommonData.dataContainer.GPISettings;
            }
            return GPISettings;
        }

        private SpeedUnit GetSpeedUnit()
        {
            // KPH is the fallback. It is returned when no file is playing, when view functions are
            // missing, when the metadata read fails, when LIVE has no radar gun settings, or when
            // the mode is neither ARCHIVE nor LIVE.
            SpeedUnit result = SpeedUnit.KPH;
            if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE)
            {
                // バックアップされているファイルを Viewer で再生中の場合
                // インターフェース層のプロパティにイベントの速度単位を取得
                if (!String.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile)
                    && FEUICommonData.viewFunctions != null)
                {
                    MetaInfo metaInfoStruct = new MetaInfo();
                    // Only the speed unit is requested from the playing file's metadata.
                    metaInfoStruct.Mask = MetaInfo.SPEED_UNIT;
                    ResultCode result_GetMetaInfo = FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfoStruct);
                    if (result_GetMetaInfo != ResultCode.Success)
                    {
                        return result;
                    }
                    result = metaInfoStruct.SpeedUnit;
                }
            }
            else if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.LIVE)
            {
                // VPU とリアルタイム通信をしている場合
                // インターフェース層のプロパティに VPU の速度単位を取得
                RadarGunInfo info = FEUICommonData.dataContainer.RadarGunSettings;
                // In LIVE mode the unit comes from the container's radar gun settings when they
                // exist. Otherwise the KPH default stands.
                if (info != null)
                {
                    result = info.Unit;
                }
            }
            return result;
        }
        /// <summary>
        /// 内部モードが変わる時処理
        /// </summary>
        /// <param name="nextMode"></param>
        /// <param name="changebwc"></param>
        private void ChangingInternalMode(FESDK.InternalMode nextMode, Boolean changebwc)
        {
            // Passes the upcoming mode and the BWC flag to the three list tabs before the mode
            // actually changes. ChangeInternalMode handles the completed switch separately.
            FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            fEBookmarkSubCtrlViewModel.ChangingInernalMode(nextMode, changebwc);
            FESnapshotSubCtrlViewModel fESnapshotSubCtrlViewModel = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
            fESnapshotSubCtrlViewModel.ChangingInernalMode(nextMode, changebwc);
            FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrlViewModel.ChangingInernalMode(nextMode, changebwc);

        }

        /// <summary>
        /// ビュー状態が変わる時処理
        /// </summary>
        private void ChangeView()
        {
            (this.DataContext as FEPropertyCtrlViewModel).ChangeView();
        }

        /// <summary>
        /// ブックマーク作成時処理
        /// </summary>
        /// <param name="param"></param>
        private void CreatedBookmark(params object[] param)
        {
            // Exactly one element, a Bookmark, is expected. Any other count is logged and ignored.
            // The cast below throws if the element is of another type.
            if (param.Length != 1)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            // Only archive playback reacts. In other modes the new bookmark is not reflected in
            // this panel.
            if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE)
            {
                Bookmark bookmark = (Bookmark)param[0];

                FEPropertyCtrlViewModel fEPropertyCtrlViewModel = (FEPropertyCtrlViewModel)this.DataContext;
                fEPropertyCtrlViewModel.CreatedBookmark();
                FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
                // The list is rebuilt before selecting, so the new bookmark is already present
                // when it is looked up by its time stamp.
                fEBookmarkSubCtrlViewModel.ChangeBookmarkList();
                fEBookmarkSubCtrlViewModel.SelectBookmark(bookmark.TimeStamp,true);
            }
        }

        private void CreatedClassify(params object[] param)
        {
            // Two elements are expected: the Classify and a bool flag. Any other count is logged
            // and ignored.
            if (param.Length != 2)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            // 再生中の場合
            if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE && !(bool)param[1])
            {
                Classify classify = param[0] as Classify;
                if (classify != null)
                {
                    FEPropertyCtrlViewModel fEPropertyCtrlViewModel = (FEPropertyCtrlViewModel)this.DataContext;
                    fEPropertyCtrlViewModel.CreatedClassify();
                    FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
                    // As with bookmarks, the list is rebuilt first so the new entry can be found
                    // and selected by its time stamp.
                    fEClassifySubCtrlViewModel.ChangeClassifyList();
                    fEClassifySubCtrlViewModel.SelectClassify(classify.TimeStamp, true);
                }
            }
        }

        /// <summary>
        /// スナップショット作成時処理
        /// </summary>
        /// <param name="param"></param>
        private void CreatedSnapshot(params object[] param)
        {
            // Unlike the bookmark handler, this checks both the count and the type before going
            // further, so a wrong type is logged instead of failing in a cast.
            if (param.Length != 1 || !(param[0] is Snapshot))
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            // バックアップされているファイルを Viewer で再生中の場合
            if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE)
            {
                Snapshot snapshot = param[0] as Snapshot;

                FEPropertyCtrlViewModel fEPropertyCtrlViewModel = (FEPropertyCtrlViewModel)this.DataContext;
                fEPropertyCtrlViewModel.CreatedSnapshot();
                FESnapshotSubCtrlViewModel fESnapshotSubCtrlViewModel = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
                // The snapshot list is rebuilt before the new snapshot is selected, and the
                // selection is made by the snapshot object itself rather than by a time stamp.
                fESnapshotSubCtrlViewModel.SnapshotTab_ChangeSnapshotList();
                fESnapshotSubCtrlViewModel.SelectSnapshot(snapshot, true);
            }
        }

        /// <summary>
        /// GPS情報の変更時
        /// </summary>
        /// <param name="param"></param>
        protected void ChangeGPSInfo(params object[] param)
        {
            // Exactly three string elements are expected and forwarded in order to the meta-info
            // tab. Any other count is logged and ignored.
            if (param.Length != 3)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            fEMetaInfoSubCtrlViewModel.ChangeGPSInfo((string)param[0], (string)param[1], (string)param[2]);
        }

        /// <summary>
        /// 無線機情報の変更時
        /// </summary>
        /// <param name="param"></param>
        protected void ChangeRadarGunInfo(params object[] param)
        {
            // Exactly two string elements are expected for the speed display. Any other count is
            // logged and ignored.
            if (param.Length != 2)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            fEMetaInfoSubCtrlViewModel.ChangeRadarGunSpeed((string)param[0], (string)param[1]);
        }

        /// <summary>
        /// GPIO情報の変更時
        /// </summary>
        /// <param name="param"></param>
        protected void ChangeGPIOInfo(params object[] param)
        {
            // One element is expected, an object array of boxed bools.
            if (param.Length != 1)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            // The boxed values are copied into a bool array. For example, {true, false} becomes
            // bool[2] {true, false}. If the element is not an object array, or the array is empty,
            // nothing is sent to the meta-info tab.
            object[] gpio = param[0] as object[];
            if (gpio != null)
            {
                bool[] gpioData;
                if (gpio.Length > 0)
                {
                    gpioData = new bool[gpio.Length];
                    for (int i = 0; i < gpio.Length; i++)
                    {
                        gpioData[i] = (bool)gpio[i];
                    }
                    fEMetaInfoSubCtrlViewModel.ChangeGPIOInfo(gpioData);
                }
            }
        }

        /// <summary>
        /// ファイル再生実行時
        /// </summary>
        private void SelectedPlayFile()
        {
            // Only archive playback is handled. In live mode, or without a container, selecting a
            // play file leaves the panel untouched.
            if (FEUICommonData.dataContainer == null ||
                FEUICommonData.dataContainer.GetSDKMode() != SDK.FEDef.DisplayMode.ARCHIVE)
            {
                return;
            }

            /// メタ情報の設定
            this.MetaInfoTab_SetGPIInfo();
            // The GPI settings were set on the meta-info tab just before this, so the
            // file-dependent layout is computed from the newly selected file.
            FEMetaInfoSubCtrlViewModel metaInfoTab_vm = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            metaInfoTab_vm.SelectedPlayFile();
            metaInfoTab_vm.ChangeLayoutGpioTextBox(this.GetGPIInfo());
            metaInfoTab_vm.ChangeSpeedUnit(this.GetSpeedUnit());


            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).SelectedPlayFile();

            FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            // The time zone is set before the bookmark list is rebuilt, so the list is built using
            // the current file's zone.
            fEBookmarkSubCtrlViewModel.SetTimeZone();
            fEBookmarkSubCtrlViewModel.ChangeBookmarkList();
            fEBookmarkSubCtrlViewModel.SelectedPlayFile();

            // The classify tab is prepared in dependency order: time zone, playing start time,
            // case file number, list rebuild, rule validation, button state, selection reset, then
            // the file-selected notification.
            FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrlViewModel.SetTimeZone();
            fEClassifySubCtrlViewModel.SetPlayingStartTime();
            fEClassifySubCtrlViewModel.ChangeCaseFileNumber();
            fEClassifySubCtrlViewModel.ChangeClassifyList();
            fEClassifySubCtrlViewModel.ValidateCFNRules();
            fEClassifySubCtrlViewModel.InitButton();
            fEClassifySubCtrlViewModel.InitSelected();
            fEClassifySubCtrlViewModel.SelectedPlayFile();

            // Recording rate, time zone and intermittent-recording settings are applied before the
            // snapshot list is rebuilt.
            FESnapshotSubCtrlViewModel fESnapshotSubCtrlViewModel = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
            fESnapshotSubCtrlViewModel.SnapshotTab_SetRecordRate();
            fESnapshotSubCtrlViewModel.SnapshotTab_SetTimeZone();
            fESnapshotSubCtrlViewModel.SnapshotTab_SetIntermittentRecord();
            fESnapshotSubCtrlViewModel.SnapshotTab_ChangeSnapshotList();
            fESnapshotSubCtrlViewModel.SelectedPlayFile();

            // The status tab's start time is set only outside the AV viewer and when the
            // connection is not BWC-only. It also requires a container with a current time zone
            // and available view functions.
            if (!FEUICommonData.isAVViewer && !FEUICommonData.bwcConnectInfo.IsConnectBWCOnly)
            {
                ///状態タブ開始時刻設定
                DateTime localTime = DateTime.Now;
                if (FEUICommonData.viewFunctions != null
                    && FEUICommonData.dataContainer != null
                    && FEUICommonData.dataContainer.TimeSettings != null
                    && FEUICommonData.dataContainer.TimeSettings.CurrentTimeZone != null)
                {
                    // On Ver30 or newer, the local time comes from the event file's trigger time
                    // converted from UTC, and an empty file path yields a no-contents result.
                    // Older versions derive it from the file path using the time zone's offset.
                    ResultCode result = ResultCode.Success;
                    if (FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30)
                    {
                        if (String.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
                        {
                            result = ResultCode.FeFE_PLAYBACK_RESULT_CODE_NOCONTENTSPLAYING;
                        }
                        else
                        {
                            localTime = TimeZoneInfoEx.ConvertTimeFromUtc(new EventPathLib.EventFileInfo(FEUICommonData.dataContainer.PlayingFile).TriggerTime, null);
                        }
                    }
                    else
                    {
                        result = FEUICommonData.viewFunctions.GetLocalTimeFromFilePath(FEUICommonData.dataContainer.PlayingFile,
                            FEUICommonData.dataContainer.TimeSettings.CurrentTimeZone.TimeDifference,
                            out localTime);
                    }

                    FEStatusSubCtrlViewModel fEStatusSubCtrlViewModel = this.statusTab.DataContext as FEStatusSubCtrlViewModel;
                    // The status tab gets a start time only when the lookup succeeded. On failure
                    // the DateTime.Now default is discarded.
                    if (result == ResultCode.Success)
                    {
                        fEStatusSubCtrlViewModel.SelectedPlayFile(localTime);
                    }

                    // An empty playing-file path also resets the status tab. On Ver30 or newer
                    // that case has just produced a non-success result, so only the reset happens.
                    if (String.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
                    {
                        fEStatusSubCtrlViewModel.ResetPlayFile();
                    }
                }
            }

            // 再生ファイルがbwcの場合
            if (FEUICommonData.isAVViewer || FEUICommonData.isCallerBWCUSB)
            {
                // Both flags default to false. They are computed only for Ver30 or newer or for
                // the BWC USB caller. In any other case false is still pushed to the tabs, which
                // clears an earlier selection.
                bool isBwc = false;
                var isIcon = false;
                if (FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30 || FEUICommonData.isCallerBWCUSB)
                {
                    StreamFiles streamData = FEUICommonData.dataContainer.StreamFiles;
                    isBwc = AVVUtil.IsBWCEvent(streamData);
                    // With no stream data the snapshot flag stays false.
                    if (streamData != null)
                    {
                        isIcon = AVVUtil.IsSnapshot(streamData.StreamFile);
                    }
                    else
                    {
                        isIcon = false;
                    }
                }
                IsSelectedBWCEvent(isBwc);
                IsSelectedSnapshot(isIcon);
            }
        }

        /// <summary>
        /// ファイル再生選択時
        /// </summary>
        private void SelectingPlayFile()
        {

            // Sent while a file is being chosen, before SelectedPlayFile. Only the three list tabs
            // are notified.
            FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            fEBookmarkSubCtrlViewModel.SelectingPlayFile();
            FESnapshotSubCtrlViewModel fESnapshotSubCtrlViewModel = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
            fESnapshotSubCtrlViewModel.SelectingPlayFile();
            FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrlViewModel.SelectingPlayFile();
        }

        /// <summary>
        /// プログレスバー移動時
        /// </summary>
        /// <param name="param"></param>
        private void ChangedPlayingTime(object[] param)
        {
            // The raw argument array is passed unchanged to each list tab, which interprets the
            // playing time itself.
            FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            fEBookmarkSubCtrlViewModel.ChangedPlayingTime(param);
            FESnapshotSubCtrlViewModel fESnapshotSubCtrlViewModel = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
            fESnapshotSubCtrlViewModel.ChangedPlayingTime(param);
            FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrlViewModel.ChangedPlayingTime(param);
        }

        /// <summary>
        /// 再生/停止時
        /// </summary>
        private void ChangedPlayState()
        {
            // The list tabs are told first, then the meta-info tab refreshes its GPS input state
            // for the new play or stop state.
            FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            fEBookmarkSubCtrlViewModel.ChangedPlayState();
            FESnapshotSubCtrlViewModel fESnapshotSubCtrlViewModel = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
            fESnapshotSubCtrlViewModel.ChangedPlayState();
            FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrlViewModel.ChangedPlayState();

            /// 再生停止時のメタデータGPS部分の入力イベント
            FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            fEMetaInfoSubCtrlViewModel.ChangedPlayState();
        }

        /// <summary>
        /// The same selection flag is passed to the bookmark, snapshot and classify tabs, in that
        /// order.
        /// </summary>
        private void CheckEditProperty(bool select)
        {
            FEArchiveBookmarkSubCtrlViewModel fEBookmarkSubCtrlViewModel = this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel;
            fEBookmarkSubCtrlViewModel.CheckEditProperty(select);
            FESnapshotSubCtrlViewModel fESnapshotSubCtrlViewModel = this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel;
            fESnapshotSubCtrlViewModel.CheckEditProperty(select);
            FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrlViewModel.CheckEditProperty(select);
        }

        /// <summary>
        /// 録画状態が変わる時処理
        /// </summary>
        private void ChangeRecordingState()
        {
            // Only the meta-info tab reacts to a change in recording state.
            FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            fEMetaInfoSubCtrlViewModel.ChangeRecordingState();
        }

        /// <summary>
        /// 昼夜モード時
        /// </summary>
        private void ChangedDayNightViewType()
        {
            // Refreshes this panel's own images and colours first, then each tab control and its
            // view model. Both classify tabs are refreshed whichever one is active. The BWC tab is
            // refreshed only on a VPU4000 container.
            this.ChangeButtonImageDayNight();
            this.metaInfoTab.ChangeButtonImageDayNight();
            (this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel).ChangeButtonImageDayNight();
            this.officerInfoTab.ChangeButtonImageDayNight();
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).ChangeButtonImageDayNight();
            this.archiveBookmarkTab.ChangeButtonImageDayNight();
            this.snapshotTab.ChangeButtonImageDayNight();
            this.classifyTab.ChangeButtonImageDayNight();
            this.classifyTabVer20.ChangeButtonImageDayNight();
            this.statusTab.ChangeButtonImageDayNight();
            if (FEUICommonData.dataContainer.IsVPU4000)
            {
                this.bwcTab.ChangeButtonImageDayNight();
            }
            (this.statusTab.DataContext as FEStatusSubCtrlViewModel).ChangeButtonImageDayNight();
        }

        /// <summary>
        /// Reloads images and colours and then tells the panel's view model. It is shared by the
        /// day/night handler and by Control_Loaded.
        /// </summary>
        private void ChangeButtonImageDayNight()
        {
            this.LoadImages();
            this.SetColor();
            FEPropertyCtrlViewModel fEPropertyCtrlViewModel = (FEPropertyCtrlViewModel)this.DataContext;
            fEPropertyCtrlViewModel.ChangeButtonImageDayNight();
        }

        /// <summary>
        /// カードスロット情報変更時処理
        /// </summary>
        private void ChangedCardSlotInfo()
        {
            // Card slot changes affect only the status tab.
            FEStatusSubCtrlViewModel fEStatusSubCtrlViewModel = this.statusTab.DataContext as FEStatusSubCtrlViewModel;
            fEStatusSubCtrlViewModel.ChangedCardSlotInfo();
        }

        #region ステータス通知

        /// <summary>
        /// VPU通信エラー通知時処理
        /// </summary>
        /// <param name="param"></param>
        protected void CommunicationVPUError(object[] param)
        {
            // The status view model handles the error and returns a flag, which is passed on
            // unchanged to the panel's view model.
            Boolean isOver = false;
            FEStatusSubCtrlViewModel fEStatusSubCtrlViewModel = this.statusTab.DataContext as FEStatusSubCtrlViewModel;
            isOver = fEStatusSubCtrlViewModel.CommunicationVPUError(param);
            FEPropertyCtrlViewModel fEPropertyCtrlViewModel = this.DataContext as FEPropertyCtrlViewModel;
            fEPropertyCtrlViewModel.CommunicationVPUError(isOver);
        }

        /// <summary>
        /// VPUから送られてきたメッセージをメッセージフィールドに表示
        /// </summary>
        /// <param name="param"></param>
        protected void OutputMessageToStatus(object[] param)
        {
            // Follows the same pattern as the VPU error handler: the status tab consumes the
            // message and its returned flag is forwarded to the panel's view model.
            Boolean isOver = false;
            FEStatusSubCtrlViewModel fEStatusSubCtrlViewModel = this.statusTab.DataContext as FEStatusSubCtrlViewModel;
            isOver = fEStatusSubCtrlViewModel.OutputMessageToStatus(param);
            FEPropertyCtrlViewModel fEPropertyCtrlViewModel = this.DataContext as FEPropertyCtrlViewModel;
            fEPropertyCtrlViewModel.OutputMessageToStatus(isOver);
        }

        #endregion

        /// <summary>
        /// 設定値変更時処理
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="param"></param>
        protected void ChangeSetting(string tag, object param)
        {
            // Only the meta-info tab receives setting changes. The tag and value are passed
            // through as received.
            FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
            fEMetaInfoSubCtrlViewModel.ChangeSetting(tag, param);
        }

        /// <summary>
        /// ログイン時処理
        /// </summary>
        private void Login()
        {
            // Unlike ChangeLoginOfficer, login updates the officer tab in any display mode.
            FEOfficerInfoSubCtrlViewModel fEOfficerInfoSubCtrlViewModel = this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel;
            fEOfficerInfoSubCtrlViewModel.ChangeOfficerInfo(FEUICommonData.dataContainer.LoginOfficerInfo);
        }

        /// <summary>
        /// ログイン者情報変更時処理
        /// </summary>
        private void ChangeLoginOfficer()
        {
            // A change of logged-in officer is shown only in LIVE mode. During archive playback
            // the officer tab keeps the officer shown for that recording.
            if (FEUICommonData.dataContainer != null &&
                FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.LIVE)
            {
                FEOfficerInfoSubCtrlViewModel fEOfficerInfoSubCtrlViewModel = this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel;
                fEOfficerInfoSubCtrlViewModel.ChangeOfficerInfo(FEUICommonData.dataContainer.LoginOfficerInfo);
            }
        }

        /// <summary>
        /// 作成中の分類情報ステータスに応じた初期化処理時
        /// </summary>
        /// <param name="param"></param>
        private void CreatingClassify(params object[] param)
        {
            // On Ver30 or newer outside the AV viewer, or for the BWC USB caller, only the panel's
            // view model is told, and param is ignored (its length is not checked). In every other
            // case, one Classify element during archive playback is required.
            if ((FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30 && !FEUICommonData.isAVViewer)
                || FEUICommonData.isCallerBWCUSB)
            {
                FEPropertyCtrlViewModel fEPropertyCtrlViewModel = (FEPropertyCtrlViewModel)this.DataContext;
                fEPropertyCtrlViewModel.CreatingClassify();
                return;
            }

            if (param.Length != 1)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }
            // バックアップされているファイルを Viewer で再生中の場合
            if (FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE)
            {
                Classify classify = param[0] as Classify;

                if (classify != null)
                {
                    FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
                    // The pending classify is parked in cfTemp only while the panel's view model
                    // and the list rebuild run, and it is cleared to null right afterwards. Code
                    // that reads cfTemp sees it only within this window.
                    fEClassifySubCtrlViewModel.cfTemp = classify;

                    FEPropertyCtrlViewModel fEPropertyCtrlViewModel = (FEPropertyCtrlViewModel)this.DataContext;
                    fEPropertyCtrlViewModel.CreatingClassify();

                    fEClassifySubCtrlViewModel.ChangeClassifyList();
                    fEClassifySubCtrlViewModel.SelectClassify(classify.TimeStamp, true);

                    fEClassifySubCtrlViewModel.cfTemp = null;
                }
            }
        }

        /// <summary>
        /// 分類情報変更時処理
        /// </summary>
        private void ChangedClassify()
        {
            // Uses the same condition as CreatingClassify. Classification changes refresh the
            // classify tab only on Ver30 or newer outside the AV viewer, or for the BWC USB
            // caller.
            if ((FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30 && !FEUICommonData.isAVViewer)
                || FEUICommonData.isCallerBWCUSB)
            {
                FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
                fEClassifySubCtrlViewModel.ChangeCaseFileNumber();
                fEClassifySubCtrlViewModel.ChangeClassifyList();
                fEClassifySubCtrlViewModel.ValidateCFNRules();
                fEClassifySubCtrlViewModel.InitButton();
            }
        }

        /// <summary>
        /// 分類タブのデータコンテキスト取得
        /// </summary>
        /// <returns></returns>
        private object GetClassifyDataContext()
        {
            // Picks the active classify tab from the container's VPU version, not from the cached
            // field. For example, Ver20 with BwcUsbModeVisible false uses classifyTab, while Ver30
            // outside the AV viewer uses classifyTabVer20. The AV viewer with BwcUsbModeVisible
            // true also uses classifyTabVer20.
            if (FEUICommonData.dataContainer.VpuVersion < VpuType.Ver30 ||
                FEUICommonData.isAVViewer)
            {
                if (!FEUICommonData.dataContainer.BwcUsbModeVisible)
                {
                    return this.classifyTab.DataContext;
                }
            }
            return this.classifyTabVer20.DataContext;
        }

        #endregion

        /// <summary>
        /// Only in live VPU mode, outside the AV viewer and the BWC USB caller, does loading replay
        /// the internal-mode setup followed by the day/night image refresh.
        /// </summary>
        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            if (FEUICommonData.isAVViewer ||
                FEUICommonData.isCallerBWCUSB ||
                FEUICommonData.dataContainer.GetSDKMode() == SDK.FEDef.DisplayMode.ARCHIVE)
            {
                return;
            }
            ChangeInternalMode();
            ChangeButtonImageDayNight();
        }

        /// <summary>
        /// 選択イベントの情報をプロパティにセット
        /// </summary>
        /// <param name="IsBWCEvent">BWCイベント判定フラグ</param>
        public void IsSelectedBWCEvent(bool IsBWCEvent)
        {
            (this.DataContext as FEPropertyCtrlViewModel).IsSelectedBWCEvent=IsBWCEvent;
            (this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel).IsSelectedBWCEvent=IsBWCEvent;
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).IsSelectedBWCEvent=IsBWCEvent;
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).SetCameraID();
        }

        /// <summary>
        /// 選択イベントの情報をプロパティにセット
        /// </summary>
        /// <param name="IsSelectedSnapshot">スナップショット選択フラグ</param>
        public void IsSelectedSnapshot(bool IsSelectedSnapshot)
        {
            // The flag is set before ChangeInternalMode, so the panel's view model recomputes its
            // mode-dependent state using the new snapshot selection.
            FEPropertyCtrlViewModel fEPropertyCtrlViewModel = this.DataContext as FEPropertyCtrlViewModel;
            fEPropertyCtrlViewModel.IsSelectedSnapshot = IsSelectedSnapshot;
            fEPropertyCtrlViewModel.ChangeInternalMode();
            (this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel).IsSelectedSnapshot=IsSelectedSnapshot;
        }

        #region ブロードキャスト

        /// <summary>
        /// カメラケーブル接続切替後
        /// </summary>
        /// <param name="param">param[0]:ミュートイベントの判定結果</param>
        private void ChangeBWCAMute(params object[] param)
        {
            // One element is expected. Only a non-empty string is forwarded to the meta-info tab.
            // A non-string or empty value is ignored without logging.
            if (param.Length != 1)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            string strCamMute = param[0] as string;
            if (!string.IsNullOrEmpty(strCamMute))
            {
                FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
                fEMetaInfoSubCtrlViewModel.ChangeBWCAMute(strCamMute);
            }
        }

        /// <summary>
        /// カメラのIN/OUT状態返信　正常受付後処理
        /// </summary>
        /// <param name="param"></param>
        private void ChangeBWCCameraIn(params object[] param)
        {
            // Follows the same rules as ChangeBWCAMute: one element, and it is forwarded only when
            // it is a non-empty string.
            if (param.Length != 1)
            {
                ICVApplication.AppLogger.Error("");
                return;
            }

            string strCamIn = param[0] as string;
            if (!string.IsNullOrEmpty(strCamIn))
            {
                FEMetaInfoSubCtrlViewModel fEMetaInfoSubCtrlViewModel = this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel;
                fEMetaInfoSubCtrlViewModel.ChangeBWCCameraIn(strCamIn);
            }
        }

        /// <summary>
        /// USBモード切替完了後処理
        /// </summary>
        private void ChangeBWCUsbMode()
        {
            (this.DataContext as FEPropertyCtrlViewModel).ChangeBWCUsbMode();
            (this.metaInfoTab.DataContext as FEMetaInfoSubCtrlViewModel).ChangeBWCUsbMode();
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).ChangeBWCUsbMode();
            (this.statusTab.DataContext as FEStatusSubCtrlViewModel).ChangeBWCUsbMode();
            (this.snapshotTab.DataContext as FESnapshotSubCtrlViewModel).ChangeBWCUsbMode();
            // Resolved at call time, so after BwcUsbModeVisible changes this may be a different
            // classify view model from the one subscribed to tab changes in the constructor.
            FEClassifySubCtrlViewModel fEClassifySubCtrlViewModel = (FEClassifySubCtrlViewModel)this.GetClassifyDataContext();
            fEClassifySubCtrlViewModel.ChangeBWCUsbMode();
            (this.archiveBookmarkTab.DataContext as FEArchiveBookmarkSubCtrlViewModel).ChangeBWCUsbMode();
        }

        /// <summary>
        /// カメラカード情報取得・更新完了通知後処理
        /// </summary>
        private void UpdateBWCCardInfo()
        {
            (this.statusTab.DataContext as FEStatusSubCtrlViewModel).UpdateCardCapacityRemainTime();
        }

        /// <summary>
        /// VPU時刻設定完了後処理
        /// </summary>
        private void UpdateOfficerBodyWornButton()
        {
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).BWCMounted(FEUICommonData.feBwcInfo);
        }

        /// <summary>
        /// BodyWornの「登録」ボタン使用可否を再判定し設定する
        /// </summary>
        private void JudgeSetBodyWornButtonEnabled()
        {
            (this.officerInfoTab.DataContext as FEOfficerInfoSubCtrlViewModel).JudgeSetBodyWornButtonEnabled();
        }

        /// <summary>
        /// Hiding the control does nothing. Becoming visible reloads the images but not the
        /// colours, which are refreshed only by the day/night path.
        /// </summary>
        private void ControlViewBase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Visible→Hiddenならスルー
            // Hidden→Visibleでロゴ画像の再設定
            if (!((bool)e.NewValue))
            {
                return;
            }
            this.LoadImages();
        }

        #endregion
    }
}
