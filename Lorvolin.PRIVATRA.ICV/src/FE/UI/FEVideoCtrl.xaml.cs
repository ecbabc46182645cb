/*
 * Hosts two native video windows, identified by the integer handles passed to the constructor,
 * over a WPF area and keeps their screen position and size in step with the WPF layout, along with
 * a shared playback slider and camera channel buttons. Layout triggers from SizeChanged,
 * visibility changes, view-model property changes and broadcast events all go to OnSizeChangedLast
 * through a pending-request counter, so only the last call in a burst does the work. That work
 * hides both native windows, places the visible ones again through RerenderFormsControl at the
 * view model's size, and then enables and shows them either at once or after a one-second timer.
 * Static seek fields let other code make Slider_SetPosition ignore playback positions far from a
 * requested seek for a set number of updates.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using static Lorvolin.PRIVATRA.ICV.APFW.WinAPI.WindowsAPI;
using static Lorvolin.PRIVATRA.ICV.SDK.ICVUtil;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// FEVideoCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class FEVideoCtrl : ControlViewBase
    {
        /// <summary>
        /// Native handle of the main video view, kept as an int and cast to IntPtr for each Win32
        /// call; the sub handle below is used the same way for the second view.
        /// </summary>
        private int mainHandle;
        private int subHandle;

        /// <summary>
        /// Set on the first visible show, after both native windows have been given the WPF window
        /// as owner; until then PropertyChanged ignores view-model changes.
        /// </summary>
        private bool isInitialShow = false;

        private bool IsOnePlay { get; set; }
        [DllImport("user32.dll")]
        internal static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        /// <summary>
        /// Count of pending OnSizeChangedLast requests. Each request increments it and each call
        /// decrements it, and a call does its work only when the count falls to zero or below, so a
        /// burst of queued requests leads to one layout pass.
        /// </summary>
        private int queuedOnSizeChangedLast = 0;

        /// <summary>
        /// One-shot delay before the native windows are shown: OnSizeChangedLast restarts it and
        /// TimerTick_VideoArea stops it on the first tick.
        /// </summary>
        private DispatcherTimer showTimer;

        /// <summary>
        /// Form visibility recorded at the last layout pass with a positive view size;
        /// PropertyChanged compares the view model against these values to decide whether a new
        /// pass is needed.
        /// </summary>
        private bool preMainFormShow = false;
        private bool preSubFormShow = false;

        /// <summary>
        /// Seek filter state, shared by all instances: a target position (0 means no seek is
        /// pending), the largest distance from it that is accepted, and how many updates may still
        /// be rejected.
        /// </summary>
        private static long seekPosition = 0;
        private static long seekChkOffset = 0;
        private static int seekCancelCount = 0;
        /// <summary>
        /// Sets all three values together; a position of 0 turns the filter in Slider_SetPosition
        /// off.
        /// </summary>
        public static void setSeekParam(long position, long offset, int count)
        {
            seekPosition = position;
            seekChkOffset = offset;
            seekCancelCount = count;
        }
        public static long getSeekPosition()
        {
            return seekPosition;
        }
        /// <summary>
        /// Clears only the position; the offset and remaining count stay but have no effect while
        /// the position is 0.
        /// </summary>
        public static void clearSeekPosition()
        {
            seekPosition = 0;
        }
        public static long getSeekChkOffset()
        {
            return seekChkOffset;
        }
        public static int getSeekCancelCount()
        {
            return seekCancelCount;
        }
        /// <summary>
        /// Returns the count before decrementing and never takes it below zero. Starting from 2,
        /// successive calls return 2, 1, 0, 0 and leave the field at 1, 0, 0, 0.
        /// </summary>
        public static int getSeekCancelCountDown()
        {
            int ret = seekCancelCount;
            if (seekCancelCount > 0)
            {
                seekCancelCount--;
            }
            return ret;
        }

        /// <summary>
        /// Win32 index that, passed to SetWindowLong, changes a top-level window's owner window.
        /// </summary>
        private const int GWL_HWNDPARENT = -8;

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hwnd, WindowShowStyle nCmdShow);
        /// <summary>
        /// Values passed to ShowWindow, matching the Win32 SW_ constants; ShowMaximized and
        /// Maximize share the value 3.
        /// </summary>
        public enum WindowShowStyle : uint
        {
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            Maximize = 3,
            ShowNormalNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActivate = 7,
            ShowNoActivate = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimized = 11
        }
        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr hwnd, bool enabled);
        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Receives events broadcast through FEUICommonData. A call from another thread is posted
        /// to the application dispatcher and returns at once, so the event is handled later on the
        /// UI thread.
        /// </summary>
        public void BroadcastEvent(System.Object sender, BroadcastEventType type, params Object[] param)
        {
            if (Application.Current.Dispatcher.CheckAccess() == false)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.BroadcastEvent(sender, type, param);
                    }));
                return;
            }
            switch (type)
            {
                // Resize end attaches OnSizeChanged to the three elements and resize start
                // detaches it, so size changes made between the two queue no layout passes.
                // Removal with a new delegate works because delegates compare equal by target and
                // method.
                case BroadcastEventType.RESIZE_END:
                    this.VideoContentArea.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                    this.MainView.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                    this.SubView.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                    break;
                case BroadcastEventType.RESIZE_START:
                    this.VideoContentArea.SizeChanged -= new SizeChangedEventHandler(OnSizeChanged);
                    this.MainView.SizeChanged -= new SizeChangedEventHandler(OnSizeChanged);
                    this.SubView.SizeChanged -= new SizeChangedEventHandler(OnSizeChanged);
                    break;
                case BroadcastEventType.ZOMEMODE_CHANGE:
                    {
                        // Mode changes act as single clicks on the matching view and zoom requests
                        // below act as double clicks; Noraml and VideoTwoLeft do nothing here.
                        ZomeModeType mode = (ZomeModeType)param[0];
                        switch (mode)
                        {
                            case ZomeModeType.Noraml:
                                break;
                            case ZomeModeType.VideoOneMain:
                                Main_Click(this, null);
                                break;
                            case ZomeModeType.VideoOneSub:
                                Sub_Click(this, null);
                                break;
                            case ZomeModeType.VideoTwoLeft:
                                break;
                        }
                    }
                    break;
                case BroadcastEventType.ZOME_REQUEST:
                    {
                        ZomeModeType mode = (ZomeModeType)param[0];
                        switch (mode)
                        {
                            case ZomeModeType.Noraml:
                                break;
                            case ZomeModeType.VideoOneMain:
                                Main_DoubleClick(this, null);
                                break;
                            case ZomeModeType.VideoOneSub:
                                Sub_DoubleClick(this, null);
                                break;
                            case ZomeModeType.VideoTwoLeft:
                                break;
                        }
                    }
                    break;
                case BroadcastEventType.VideoWindow_DragDrop:
                    if (FEUICommonData.isAVViewer && FEUICommonData.avvPrm.AvvCaller == AVVDef.AVViewerCaller.AVVMAIN)
                    {
                        // The first parameter is skipped and every later one is cast to string;
                        // with one parameter or none, an empty array is forwarded to the avvmain
                        // window.
                        List<string> list = new List<string>();
                        if (param.Length > 1)
                        {
                            for (int i = 1; i < param.Length; i++)
                            {
                                list.Add((string)param[i]);
                            }
                        }
                        NavigatorManager.WindowNotify("avvmain", "OnDrop", new object[] { list.ToArray() });
                    }
                    break;
                case BroadcastEventType.VideoWindow_MouseUp:
                    // param[0] carries the window type as an int; only the main window type
                    // reaches Main_MouseUp, which does not use its null event argument.
                    int pipkind = (int)param[0];
                    if (pipkind == (int)APL.ACTX.AltF4StoppedForm.WindowType.Main)
                    {
                        Main_MouseUp(this, null);
                    }
                    break;

                // In AVViewer, maximizing or leaving full screen on the main window is forwarded
                // to FEArchiveBaseCtrl as ChangeNormalScreen or PlayFullScreenClose respectively.
                case BroadcastEventType.AVV_MAIN_MAXIMIZED:
                    if (FEUICommonData.isAVViewer && ((int)param[0] == (int)APL.ACTX.AltF4StoppedForm.WindowType.Main))
                    {
                        NavigatorManager.ControlNotify("FEArchiveBaseCtrl",
                                              "ChangeNormalScreen");
                    }
                    break;
                case BroadcastEventType.AVV_MAIN_EXIT_FULLSCREEN:
                    if (FEUICommonData.isAVViewer && ((int)param[0] == (int)APL.ACTX.AltF4StoppedForm.WindowType.Main))
                    {
                        NavigatorManager.ControlNotify("FEArchiveBaseCtrl",
                                              "PlayFullScreenClose");
                    }
                    break;
                case BroadcastEventType.VIDEO_VIEW_REFRESH_VIEW_SIZE_VIDEO:
                    // A size of 0 by 0 is how this code hides a native window:
                    // RerenderFormsControl moves it to its area's position with zero width and
                    // height.
                    RerenderFormsControl(WinHostMain, mainHandle, 0, 0);
                    RerenderFormsControl(WinHostSub, subHandle, 0, 0);
                    ICVApplication.AppLogger.Trace("################ Main & " +
                        "SubView hide!! [1]");
                    break;
                case BroadcastEventType.VIDEO_VIEW_REFRESH_VIEW_SIZE_VIDEO_SUB:
                    RerenderFormsControl(WinHostSub, subHandle, 0, 0);
                    ICVApplication.AppLogger.Trace("################ " +
                        "SubView hide!! [2]");
                    break;
                case BroadcastEventType.VIDEO_VIEW_REFRESH_VIEW_SIZE_OPT:
                    // Called synchronously with isTimerUsed false, so when the pass runs the
                    // windows are shown at once rather than after the timer. If a background
                    // request is already pending the count goes from 1 to 2, this call drops it
                    // back to 1 and returns, and the pending request later does the pass with the
                    // timer.
                    if (this.IsVisible)
                    {
                        queuedOnSizeChangedLast++;
                        OnSizeChangedLast(null, null, false);
                    }
                    break;
                case BroadcastEventType.VIDEO_VIEW_REFRESH_VIEW_SIZE_OPT2:
                    // Only refreshes colors, and only while the control is visible.
                    if (this.IsVisible)
                    {
                        setColor();
                    }
                    break;
                case BroadcastEventType.BWC_CONNECT_START:
                    // Only for a BWC-only connection: connect start attaches the size handlers and
                    // connect end detaches them.
                    if (FEUICommonData.bwcConnectInfo.IsConnectBWCOnly)
                    {
                        this.VideoContentArea.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                        this.MainView.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                        this.SubView.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                    }
                    break;
                case BroadcastEventType.BWC_CONNECT_END:
                    if (FEUICommonData.bwcConnectInfo.IsConnectBWCOnly)
                    {
                        this.VideoContentArea.SizeChanged -= new SizeChangedEventHandler(OnSizeChanged);
                        this.MainView.SizeChanged -= new SizeChangedEventHandler(OnSizeChanged);
                        this.SubView.SizeChanged -= new SizeChangedEventHandler(OnSizeChanged);
                    }
                    break;
            }
        }



        /// <summary>
        /// Reading the property empties SliderGrid, which detaches the slider so another parent can
        /// take it; assigning adds the value to SliderGrid and makes it the shared slider.
        /// </summary>
        public Lorvolin.PRIVATRA.ICV.WPF.CustomControl.SliderEx PlaySlider
        {
            get
            {
                this.SliderGrid.Children.Clear();
                return playSlider;
            }
            set
            {
                this.SliderGrid.Children.Add(value);
                playSlider = value;
            }
        }
        /// <summary>
        /// Static, so every FEVideoCtrl shares one slider; each constructor replaces it with a new
        /// one.
        /// </summary>
        private static Lorvolin.PRIVATRA.ICV.WPF.CustomControl.SliderEx playSlider;

        /// <summary>
        /// Both handles must be native windows: they get an owner on first show and are later
        /// moved, enabled and shown. In the designer the constructor stops after
        /// InitializeComponent, leaving the timer, slider and view model unset.
        /// </summary>
        public FEVideoCtrl(int mainHandle, int subHandle)
            : base()
        {
            this.InitializeComponent();

            // XAMLプレビューであれば以降の処理は実行しない。
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            // One second passes between placing the native windows and enabling and showing them.
            this.showTimer = new DispatcherTimer();
            this.showTimer.Interval = new TimeSpan(0, 0, 1);
            this.showTimer.Tick += new EventHandler(TimerTick_VideoArea);

            this.mainHandle = mainHandle;
            this.subHandle = subHandle;
            // 再生バー
            playSlider = new Lorvolin.PRIVATRA.ICV.WPF.CustomControl.SliderEx();
            // The slider style is looked up in this control's resources, so the key must exist
            // there when the constructor runs.
            playSlider.Style = (Style)this.Resources["playSlider"];
            playSlider.PreviewMouseDown += new MouseButtonEventHandler(PlaySlider_MouseDown);
            playSlider.PreviewMouseUp += new MouseButtonEventHandler(PlaySlider_MouseUp);
            this.SliderGrid.Children.Add(playSlider);

            // The view model must be set before setImage, setColor and the event hookups below,
            // which all cast DataContext to it.
            this.DataContext = new FEVideoCtrlViewModel();

            ((FEVideoCtrlViewModel)DataContext).PropertyChanged += PropertyChanged;

            remainLabel.Text = ICVResource.GetString("StatusSubView.remainLabel");

            setImage();
            setColor();

            // Channel selection on the button view reaches the view model through
            // CameraButtonClick, and the view model's select and reset events come back to the
            // button view through CameraSelectStatus and CameraResetStatus.
            FECammeraChannelButtonCtrlViewModel vm = cameraChannelButtonView.DataContext as FECammeraChannelButtonCtrlViewModel;
            if (vm != null)
            {
                vm.SelectCameraChannel += CameraButtonClick;
            }
            ((FEVideoCtrlViewModel)DataContext).CameraChannel_SelectStatusCamera += CameraSelectStatus;
            ((FEVideoCtrlViewModel)DataContext).CameraChannel_ResetStatusCamera += CameraResetStatus;
            ((FEVideoCtrlViewModel)DataContext).Slider_DeleteAllMarker += this.Slider_DeleteAllMarker;
            ((FEVideoCtrlViewModel)DataContext).Slider_DeleteAllMarker2 += this.Slider_DeleteAllMarker2;
            ((FEVideoCtrlViewModel)DataContext).Slider_SetPosition += this.Slider_SetPosition;
            ((FEVideoCtrlViewModel)DataContext).Slider_AddMarker += this.Slider_AddMarker;



            ((FEVideoCtrlViewModel)DataContext).SetImage += this.setImage;
            ((FEVideoCtrlViewModel)DataContext).SetColor += this.setColor;

            // 表示状態が変更された
            this.IsVisibleChanged += (d, e) =>
            {

                // On first show the two native windows get the hosting WPF window's HWND as owner;
                // later shows run a layout pass at once. LocationChanged is attached on every show
                // and detached on every hide, where both windows are also shrunk to 0 by 0.
                Window window = Window.GetWindow(this);
                // 表示
                if (this.IsVisible)
                {
                    // 初回は登録処理を行う。それ以降はLocationChangedで通知が来るため不要。
                    if (!isInitialShow)
                    {
                        SetWindowLong(
                            (IntPtr)this.mainHandle,
                            GWL_HWNDPARENT,
                            ((HwndSource)PresentationSource.FromVisual(window)).Handle);
                        SetWindowLong(
                            (IntPtr)this.subHandle,
                            GWL_HWNDPARENT,
                            ((HwndSource)PresentationSource.FromVisual(window)).Handle);
                        isInitialShow = true;
                    }
                    else
                    {
                        queuedOnSizeChangedLast++;
                        OnSizeChangedLast(null, null, true);
                    }
                    
                    window.LocationChanged += Window_LocationChanged;
                }
                // 非表示
                else
                {
                    window.LocationChanged -= Window_LocationChanged;
                    this.RerenderFormsControl(this.WinHostMain, this.mainHandle, 0, 0);
                    this.RerenderFormsControl(this.WinHostSub, this.subHandle, 0, 0);
                    ICVApplication.AppLogger.Trace("################ " +
                        "Main & SubView hide!! [3]");
                }
            };

            // Registers BroadcastEvent; the finalizer passes a new delegate for the same method to
            // the remove call.
            FEUICommonData.BroadcastHandlerAdd(new BroadcastEventDelegater(BroadcastEvent));
        }

        ~FEVideoCtrl()
        {
            FEUICommonData.BroadcastHandlerRemove(new BroadcastEventDelegater(BroadcastEvent));
        }

        /// <summary>
        /// 表示形態の変更
        /// </summary>
        /// <param name="viewMode">表示形態</param>
        public void ChangeViewMode(FEDef.ViewModeType viewMode)
        {
            ((FEVideoCtrlViewModel)this.DataContext).changeViewMode(viewMode);
        }

        /// <summary>
        /// Wraps the WPF window's HWND in a NativeWindow only for the form.Show call, so the form
        /// is shown with that window as owner, then hides the form at once and cancels its later
        /// close requests; the wrapper releases the handle afterwards.
        /// </summary>
        private void InitialShow(System.Windows.Forms.Form form)
        {
            Window window = Window.GetWindow(this);

            System.Windows.Forms.NativeWindow nWindow = new System.Windows.Forms.NativeWindow();
            nWindow.AssignHandle(((HwndSource)PresentationSource.FromVisual(window)).Handle);

            form.Show(nWindow);
            form.Hide();
            form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(VideoForm_Closing);

            nWindow.ReleaseHandle();
        }

        /// <summary>
        /// Cancels every FormClosing, so a close request leaves the form open.
        /// </summary>
        private void VideoForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// コンテンツエリアのサイズ変更
        /// </summary>
        /// <param name="sender">イベント送出元</param>
        /// <param name="e">イベントの状態</param>
        private void OnSizeChanged(object sender, RoutedEventArgs e)
        {
            // Each call adds one pending request and queues the pass at Background priority, which
            // runs after higher-priority layout and render work; with several size changes in one
            // layout, only the last queued pass does the work.
            queuedOnSizeChangedLast++;
            this.Dispatcher.BeginInvoke(new Action(() => OnSizeChangedLast(null, null, true)), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// ウィンドウポジション変更ハンドラ登録
        /// </summary>
        public void Add_VideoCtrlLocationChangedHandler()
        {
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                // Removing before adding leaves exactly one subscription however often this is
                // called.
                window.LocationChanged -= Window_LocationChanged;
                window.LocationChanged += Window_LocationChanged;
            }
        }

        /// <summary>
        /// ウィンドウポジション変更ハンドラ解除
        /// </summary>
        public void Remove_VideoCtrlLocationChangedHandler()
        {
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.LocationChanged -= Window_LocationChanged;
            }
        }

        /// <summary>
        /// Windowのポジション変更時の再表示処理
        /// </summary>
        /// <param name="sender">イベント送出元</param>
        /// <param name="e">イベントの状態</param>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                ICVApplication.AppLogger.Trace(string.Format(
                    "Window_LocationChanged left[{0}], top[{1}]",
                    window.Left, window.Top));
            }

            // Places again only the views whose view and form flags are both set, at the current
            // view size, so the native windows follow a moved WPF window; the others keep their
            // current rectangle.
            if (this.IsVisible)
            {
                FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)DataContext;

                if (vm.VisibleMainView && vm.VisibleMainViewForm)
                {
                    RerenderFormsControl(this.WinHostMain, mainHandle, vm.ViewWidth, vm.ViewHeight);
                }
                if (vm.VisibleSubView && vm.VisibleSubViewForm)
                {
                    RerenderFormsControl(this.WinHostSub, subHandle, vm.ViewWidth, vm.ViewHeight);
                }
            }
        }

        /// <summary>
        /// コンテンツエリアのサイズ変更の最後の処理
        /// </summary>
        /// <param name="sender">イベント送出元</param>
        /// <param name="e">イベントの状態</param>
        private void OnSizeChangedLast(object sender, EventArgs e, bool isTimerUsed)
        {
            // Example: three SizeChanged events queue three calls with the count at 3; the first
            // two calls bring it to 2 and 1 and return, and the third reaches 0 and runs the pass.
            queuedOnSizeChangedLast--;
            if (queuedOnSizeChangedLast > 0)
            {
                return;
            }

            //ウィンドウ非表示時にOnSizeChangeLastが呼ばれた場合、Formを再表示してしまうので処理をスキップ
            if (!this.IsVisible)
            {
                this.RerenderFormsControl(this.WinHostMain, this.mainHandle, 0, 0);
                this.RerenderFormsControl(this.WinHostSub, this.subHandle, 0, 0);
                ICVApplication.AppLogger.Trace("################ Main & SubView hide!! [5]");
                return;
            }

            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)this.DataContext;

            // The measured size includes transforms and is in WPF units; VideoView_Resize turns it
            // into ViewWidth and ViewHeight, which are read back below.
            Size size = GetRealSize(VideoContentArea);
            vm.VideoViewWidth = (int)size.Width;
            vm.VideoViewHeight = (int)size.Height;
            vm.VideoView_Resize();

            // Visibility flags are captured before the hide below so that the show uses the state
            // that held when the pass began.
            bool preShowMainViewForm = vm.VisibleMainView;
            bool preShowMainViewFormControl = vm.VisibleMainViewForm;
            bool preShowSubViewForm = vm.VisibleSubView;
            bool preShowSubViewFormControl = vm.VisibleSubViewForm;

            // With a zero or negative view size the native windows are left where they are and no
            // show is scheduled, but the main view is still activated below.
            if (vm.ViewWidth > 0 && vm.ViewHeight > 0)
            {
                preMainFormShow = vm.VisibleMainViewForm;
                preSubFormShow = vm.VisibleSubViewForm;

                // Both windows are hidden first and then only the visible ones are placed at the
                // new size, so a view that has just become hidden does not keep its old rectangle.
                this.RerenderFormsControl(this.WinHostMain, this.mainHandle, 0, 0);
                this.RerenderFormsControl(this.WinHostSub, this.subHandle, 0, 0);
                ICVApplication.AppLogger.Trace("################ Main & Sub View hide!! [4]");

                if (preShowMainViewForm)
                {
                    if (preShowMainViewFormControl)
                    {
                        ICVApplication.AppLogger.Trace(string.Format("################ Mainview show : {0},{1}", vm.ViewWidth, vm.ViewHeight));
                        this.RerenderFormsControl(this.WinHostMain, this.mainHandle, vm.ViewWidth, vm.ViewHeight);
                    }
                }
                if (preShowSubViewForm)
                {
                    if (preShowSubViewFormControl)
                    {
                        ICVApplication.AppLogger.Trace(string.Format("################ Subview show : {0},{1}", vm.ViewWidth, vm.ViewHeight));
                        this.RerenderFormsControl(this.WinHostSub, this.subHandle, vm.ViewWidth, vm.ViewHeight);
                    }
                }

                // Stopping before starting resets the one-second countdown, so repeated passes
                // within a second postpone the show until one second after the last one.
                if (isTimerUsed)
                {
                    if (this.showTimer.IsEnabled)
                    {
                        this.showTimer.Stop();
                    }
                    this.showTimer.Start();
                }
                else
                {
                    // Without the timer the windows are enabled and shown within this same call.
                    TimerTick_VideoArea(null, null);
                }
            }

            this.InvalidateVisual();

            //親ウィンドウをアクティブにしておかないと、子でエラー画面が出た場合に親が操作できない
            FEUICommonData.mainView.Activate();

            // Runs on every pass that gets past the visibility check, whether or not the windows
            // were placed again.
            BwcUploadProgressForeground();

        }
        /// <summary>
        /// フォームをResizeと同時に再描画（親ウィンドウの再読み込みで消える問題回避用）
        /// </summary>
        /// <param name="border">border名</param>
        /// <param name="handle">　再描画対象ハンドル</param>
        /// <param name="width">ウィンドウサイズ：幅</param>
        /// <param name="height">ウィンドウサイズ：高さ</param>
        private void RerenderFormsControl(FrameworkElement border, int handle, int width, int height)
        {
            try
            {
                Window window = Window.GetWindow(this);
                if (window != null)
                {
                    // The border's top-left corner is taken relative to the window in WPF units,
                    // converted to device pixels with the window's TransformToDevice, then to
                    // screen coordinates with ClientToScreen. At 150% scaling a corner at (100,
                    // 40) becomes (150, 60) in the client area before the window's screen offset
                    // is added.
                    Point p = border.TranslatePoint(new Point(), window);
                    Point s = new Point(border.ActualWidth, border.ActualHeight);
                    var source = (HwndSource)PresentationSource.FromVisual(window);
                    var m = source.CompositionTarget;
                    p = m.TransformToDevice.Transform(p);
                    s = m.TransformToDevice.Transform(s);
                    POINT screen = new POINT { X = (int)p.X, Y = (int)p.Y };
                    ClientToScreen(source.Handle, ref screen);
                    POINT screenS = new POINT { X = (int)s.X, Y = (int)s.Y };

                    FEVideoCtrlViewModel vm = this.DataContext as FEVideoCtrlViewModel;
                    // PIP areas place the native window 7 pixels above the border's top.
                    if (vm.viewAreaType == ViewAreaType.PIP_MAIN ||
                        vm.viewAreaType == ViewAreaType.PIP_SUB)
                    {
                        screen.Y -= 7;
                    }

                    // The move goes to the archive controller when running as AVViewer and to the
                    // base controller otherwise. Width and height are scaled by the device
                    // transform: at 150% scaling a width of 640 becomes 960 pixels, and 0 stays 0.
                    if (FEUICommonData.isAVViewer)
                    {
                        ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(
                            NodeNames.ARCHIVECTRLAPI).MoveWindow(
                            handle,
                            screen.X,
                            screen.Y,
                            (int)(width * m.TransformToDevice.M11),
                            (int)(height * m.TransformToDevice.M22));
                    }
                    else
                    {
                        ICVApplication.GetApi<IICVFEBaseControllerAPI>(
                            NodeNames.CONTROLLERAPI).MoveWindow(
                            handle,
                            screen.X,
                            screen.Y,
                            (int)(width * m.TransformToDevice.M11),
                            (int)(height * m.TransformToDevice.M22));
                    }
                }
            }
            catch
            {
                //WPFで、ウィンドウのCloseが完了しきる前にLocationChangedが呼ばれる場合に
                //TranslatePointで落ちるので、暫定でTryで吸収（再現手順は不明）
            }
        }

        /// <summary>
        /// WPFの要素で、transform適用後の要素のサイズを返却する
        /// </summary>
        /// <param name="target">要素取得対象となる、wpfのコントロール</param>
        /// <returns>Size型のサイズ</returns>
        public static Size GetRealSize(FrameworkElement target)
        {
            // Both corners are translated into window coordinates and subtracted, so scale
            // transforms on the element or its ancestors are included: a 400 by 300 element under
            // a ScaleTransform of 2 gives 800 by 600.
            Point leftTop = target.TranslatePoint(
                new System.Windows.Point(0, 0), Window.GetWindow(target));
            return (Size)(target.TranslatePoint(
                new System.Windows.Point(target.ActualWidth, target.ActualHeight),
                Window.GetWindow(target)) - leftTop);
        }

        /// <summary>
        /// 画像リソースを設定
        /// </summary>
        private void setImage()
        {
            ((ImageBrush)BackLeftPanel.Background).ImageSource = ICVResource.GetBitmapSource("BackRightSide");
            // Runs from the constructor and from the view model's SetImage event; each call loads
            // every image again from the current resources, and the left panel's background must
            // already be an ImageBrush for the cast above.
            dayNightButton.LoadBitmapSource("VideoView_DayNight");

            String key = "VideoView.PrevChannel";
            // Each button gets its normal, active-select, select and normal image keys, followed
            // by an empty key.
            prevButton.LoadBitmapSource(key + "_Normal", "VideoView.PrevChannelActive_Select", key + "_Select", key + "_Normal", "");
            key = "VideoView.NextChannel";
            nextButton.LoadBitmapSource(key + "_Normal", "VideoView.NextChannelActive_Select", key + "_Select", key + "_Normal", "");
            
            // Applied to the static slider, which is the one created by the most recently
            // constructed control.
            playSlider.SetThumbImage("VideoView_SliderThumb");
        }

        /// <summary>
        /// 色を設定
        /// </summary>
        private void setColor()
        {
            // ビューエリアの背景
            this.Background = new SolidColorBrush(ICVResource.GetColor("VideoView.ViewBg"));
            // 再生バーの背景色
            playSlider.Background = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderBg"));
            // 再生バーの色
            playSlider.BarColor = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderBar"));
            // Each call builds new brushes from the resource colors; it runs from the constructor,
            // from the view model's SetColor event and from the OPT2 broadcast while visible.
            playSlider.MarkerHeaderColor = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderMarkerHeader"));
            playSlider.MarkerBodyColor = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderMarkerBody"));
            // 時刻ラベル文字色
            dateTimeLabel.Foreground = new SolidColorBrush(ICVResource.GetColor("VideoView.ControlText"));
            // 再生時刻文字色
            playTimeLabel.Foreground = new SolidColorBrush(ICVResource.GetColor("VideoView.ControlText"));
        }

        /// <summary>
        /// メインクリック
        /// </summary>
        private void Main_Click(object sender, EventArgs e)
        {
            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)DataContext;

            // Clicks are forwarded only when the VPU type is Ver30 or higher and the control is
            // enabled. Broadcast zoom requests are filtered the same way.
            if (FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30 && this.IsEnabled)
            {
                vm.MainVideo_Click();
            }
        }

        /// <summary>
        /// メインダブルクリック
        /// </summary>
        private void Main_DoubleClick(object sender, EventArgs e)
        {
            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)DataContext;

            if (FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30 && this.IsEnabled)
            {
                vm.MainVideo_DoubleClick();
            }
        }

        /// <summary>
        /// サブクリック
        /// </summary>
        private void Sub_Click(object sender, EventArgs e)
        {
            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)DataContext;

            if (FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30 && this.IsEnabled)
            {
                vm.SubVideo_Click();
            }
        }

        /// <summary>
        /// サブダブルクリック
        /// </summary>
        private void Sub_DoubleClick(object sender, EventArgs e)
        {
            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)DataContext;

            if (FEUICommonData.dataContainer.VpuVersion >= VpuType.Ver30 && this.IsEnabled)
            {
                vm.SubVideo_DoubleClick();
            }
        }
        /// <summary>
        /// Forwards a channel chosen on the camera button view to this control's view model.
        /// </summary>
        private void CameraButtonClick(int chNo)
        {
            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)DataContext;
            vm.CameraButtonClick(chNo);
        }

        private void CameraSelectStatus(int chNo)
        {
            // If the button view's DataContext is not the expected view model, the select and
            // reset requests are dropped.
            FECammeraChannelButtonCtrlViewModel vm = cameraChannelButtonView.DataContext as FECammeraChannelButtonCtrlViewModel;
            if (vm != null)
            {
                vm.SelectStatus(chNo);
            }
        }

        private void CameraResetStatus(int chNo)
        {
            FECammeraChannelButtonCtrlViewModel vm = cameraChannelButtonView.DataContext as FECammeraChannelButtonCtrlViewModel;
            if (vm != null)
            {
                vm.ResetStatus(chNo);
            }
        }

        private void Slider_DeleteAllMarker()
        {
            playSlider.DeleteAllMarker();
        }
        private void Slider_DeleteAllMarker2()
        {
        }
        private void Slider_SetPosition(long ticks)
        {
            // Filters positions while a seek is pending. After setSeekParam(5000, 100, 3), a tick
            // of 7000 is 2000 away, over the 100 offset, so it is dropped and the count falls to
            // 2; a tick of 5050 is within 100, so the seek is cleared and the slider moves. After
            // three drops the count returns 0, and the next tick clears the seek and is applied
            // whatever its value.
            if (getSeekPosition() != 0)
            {
                if (getSeekCancelCountDown() > 0)
                {
                    if (Math.Abs(getSeekPosition() - ticks) > getSeekChkOffset())
                    {
                        return;
                    }
                }
                clearSeekPosition();
            }
            // Ticks are used directly as the slider value, so the slider's range is in the same
            // units.
            playSlider.Value = (double)ticks;
        }
        public double Slider_GetPosition()
        {
            return playSlider.Value;
        }

        private void Slider_AddMarker(SliderEx.Range range)
        {
            playSlider.AddMarker(range);
        }
        /// <summary>
        /// These run as Preview handlers, attached in the constructor, so the view model hears of a
        /// press or release before the slider itself handles it.
        /// </summary>
        private void PlaySlider_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext as FEVideoCtrlViewModel;
            vm.PlaySlider_MouseDown();
        }

        private void PlaySlider_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext as FEVideoCtrlViewModel;
            vm.PlaySlider_MouseUp();
        }

        private void Main_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var vm = this.DataContext as FEVideoCtrlViewModel;
            vm.MainVideo_MouseUp();
        }

        /// <summary>
        /// Every size change routed to this handler makes the view model refresh its window style
        /// information.
        /// </summary>
        private void VideoSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var vm = this.DataContext as FEVideoCtrlViewModel;
            vm.SetWindowStyleInfo();
        }

        /// <summary>
        /// エリア変更通知受信
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Before the first show the native windows have no owner yet, so layout requests from
            // view-model changes are ignored.
            if (isInitialShow == false)
            {
                return;
            }

            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)DataContext;

            if ((e.PropertyName == "VisibleMainViewForm") ||
                (e.PropertyName == "VisibleSubViewForm"))
            {
                // Only a change from the state recorded at the last layout pass queues a new pass,
                // at Background priority and through the same pending-request count.
                if ((preMainFormShow != vm.VisibleMainViewForm) ||
                    (preSubFormShow != vm.VisibleSubViewForm))
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        queuedOnSizeChangedLast++;
                        OnSizeChangedLast(null, null, true);
                    })
                        , System.Windows.Threading.DispatcherPriority.Background);
                }
            }
            return;
        }

        public FECammeraChannelButtonCtrlViewModel GetFECammeraChannelButtonCtrlViewModel()
        {
            return (FECammeraChannelButtonCtrlViewModel)cameraChannelButtonView.DataContext;
        }

        /// <summary>
        /// メインウィンドウがアクティブか判定
        /// </summary>
        /// <returns>true:アクティブ, false:非アクティブ</returns>
        public bool IsActive()
        {
            // True only when the foreground window is one of the two native video windows, not
            // when the hosting WPF window is in front.
            IntPtr current = GetForegroundWindow();
            if (current == (IntPtr)this.mainHandle || current == (IntPtr)this.subHandle)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ビデオのハンドルを取得
        /// </summary>
        public IntPtr GetVideoHandle()
        {
            FEVideoCtrlViewModel vm = this.DataContext as FEVideoCtrlViewModel;

            RECT rcMain;
            // The main view is preferred; a view is returned only if its view flag is set, its
            // rectangle can be read, and neither its top nor its left equals -30000. IntPtr.Zero
            // is returned when neither view qualifies.
            if (vm.VisibleMainView && GetWindowRect((IntPtr)this.mainHandle, out rcMain))
            {
                ICVApplication.AppLogger.Trace($"MainView(Top={rcMain.Top}, Left={rcMain.Left}, Bottom={rcMain.Bottom}, Right={rcMain.Right})");
                if (rcMain.Top != -30000 && rcMain.Left != -30000)
                {
                    return (IntPtr)this.mainHandle;
                }
            }

            RECT rcSub;
            if (vm.VisibleSubView && GetWindowRect((IntPtr)this.subHandle, out rcSub))
            {
                ICVApplication.AppLogger.Trace($"SubView(Top={rcSub.Top}, Left={rcSub.Left}, Bottom={rcSub.Bottom}, Right={rcSub.Right})");
                if (rcSub.Top != -30000 && rcSub.Left != -30000)
                {
                    return (IntPtr)this.subHandle;
                }
            }

            return IntPtr.Zero;
        }
        /// <summary>
        /// 表示タイマーイベント
        /// </summary>
        /// <param name="sender">イベント送出元</param>
        /// <param name="e">TickイベントのArgs</param>
        private void TimerTick_VideoArea(object sender, EventArgs e)
        {
            // Stopping first makes each start of the timer lead to a single tick.
            this.showTimer.Stop();

            FEVideoCtrlViewModel vm = (FEVideoCtrlViewModel)this.DataContext;
            bool flg = false;
            // Only views whose form flag is set at tick time are enabled and shown, and the flags
            // may have changed since the layout pass that started the timer.
            if (vm.VisibleMainViewForm)
            {
                EnableWindow((IntPtr)this.mainHandle, true);
                ShowWindow((IntPtr)this.mainHandle, WindowShowStyle.Show);
                flg = true;
            }
            if (vm.VisibleSubViewForm)
            {
                EnableWindow((IntPtr)this.subHandle, true);
                ShowWindow((IntPtr)this.subHandle, WindowShowStyle.Show);
                flg = true;
            }

            vm.ResizeVideoView();
            //Mainメニュー関連を一番上にするために呼び出し
            if (flg)
            {
                // Sent only when at least one native window was shown.
                NavigatorManager.WindowNotify("main", "ActivateErrorDialog");
            }
        }

		/// <summary>
		/// BWC起動時、(映像モード変更＞D=30F)ダイアログ表示できなかった事象対策
		/// BWCアップロード中ダイアログを上位で表示
		/// </summary>
		private void BwcUploadProgressForeground()
		{
			// Acts only for a BWC USB caller outside AVViewer while an upload is in progress. The
			// progress dialog is found by its localized title, shown if hidden and brought to the
			// foreground over the video windows just shown.
			if (FEUICommonData.isCallerBWCUSB && FEUICommonData.isAVViewer == false && FEUICommonData.feBwcInfo != null
				 && FEUICommonData.feBwcInfo.Status == BWCStatus.UPLOAD)
			{
				var title = ICVResource.GetString("BWCProgressDialog.Title");
				var findWindowHandle = WindowsAPI.FindWindow(null, title);
				if (findWindowHandle != IntPtr.Zero)
				{
					if (WindowsAPI.IsWindowVisible(findWindowHandle) == false)
					{
						WindowsAPI.ShowWindow(findWindowHandle, true);
					}
					WindowsAPI.SetForegroundWindow(findWindowHandle);
				}
			}
		}

        /// <summary>
        /// Logs every visibility change but acts only on a change from hidden to shown, asking the
        /// view model to show the video controls.
        /// </summary>
        private void FEVideoCtrl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ICVApplication.AppLogger.Trace($"FEVideoCtrl_IsVisibleChanged(OldValue={e.OldValue}, NewValue={e.NewValue})");

            if ((bool)e.OldValue == false && (bool)e.NewValue == true)
            {
                FEVideoCtrlViewModel vm = this.DataContext as FEVideoCtrlViewModel;

                vm.ShowVideoContorol();
            }
        }
    }
}
