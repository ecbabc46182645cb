/*
 * Hosts the archive playback view and its full-screen playback mode. On open it adopts the shared
 * video and property views from FEUICommonData, and on close it releases them. Navigator messages
 * start, reload or stop playback and switch screen modes, while broadcast events enable or disable
 * the control during BWC import. Entering full screen saves the main window's bounds and state and
 * makes the window borderless and maximized. It then shows a reused PlayFullScreenCtrl bound to
 * the operation view model, hands it the play slider, hooks key and mouse handlers and starts a
 * 200 ms activity timer. ChangeNormalScreen and PlayFullScreenClose reverse these steps under a
 * lock on this instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using System.ComponentModel;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using System.Threading;
using System.Windows.Interop;
using Lorvolin.PRIVATRA.ICV.FE;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.AVViewer;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
  /// <summary>
  /// Interaction logic for FEArchiveBaseCtrl.xaml
  /// </summary>
  [ChildView("main", "body", "FEArchiveBaseCtrl")]
  [ChildView("avvmain", "body", "FEArchiveBaseCtrl")]
  [ViewModel("Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel.FEArchiveBaseCtrlViewModel")]
  public partial class FEArchiveBaseCtrl : ControlViewBase
  {
    /// <summary>
    /// Full-screen playback window. It stays null until the first ChangeFullScreen, is only hidden
    /// when returning to normal screen so it can be reused, and is closed and set to null on
    /// "AVViewerStop".
    /// </summary>
    private PlayFullScreenCtrl PlayFullScreenCtrl;
    /// <summary>
    /// Main-window state captured on entering full screen and reapplied by both exit paths.
    /// </summary>
    private WindowState orgWindowState;
    /// <summary>
    /// Pre-full-screen position and size of the main window, as returned by SetFullScreenDisplay.
    /// </summary>
    private Rect orgWindow;
    /// <summary>
    /// One view model instance shared by both operation controls and, in full screen, by the play
    /// panel.
    /// </summary>
    private FEArchiveOperationCtrlViewModel vm;
    /// <summary>
    /// Date/time label visibility carried between full-screen sessions: it starts true, is read
    /// back from the label in ChangeNormalScreen and is reset to true by PlayFullScreenClose.
    /// </summary>
    private Boolean IsDateTimeLabelVisible { get; set; }
    /// <summary>
    /// Resolution captured on entry, so ChangeNormalScreen undoes the same double-click toggle even
    /// if the container's value has changed since.
    /// </summary>
    private VideoResolutionType resolutionType { get; set; }
    /// <summary>
    /// Polls every 200 ms while in full screen. Elapsed is raised on a thread-pool thread, so its
    /// handler marshals to the dispatcher.
    /// </summary>
    private System.Timers.Timer ActiveWindowMonitor { get; set; }

    #region 初期化
    public FEArchiveBaseCtrl()
    {
      InitializeComponent();
      // In the designer, construction stops here, so no view model, timer or broadcast
      // registration is created.
      if ((Boolean)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
      {
        return;
      }
      this.IsDateTimeLabelVisible = true;
      this.vm = new FEArchiveOperationCtrlViewModel();
      // Both operation controls get the same instance, so switching between the regular and BWC
      // panels keeps the playback state.
      this.FEArchiveOperationCtrl.DataContext = this.vm;
      this.BWCArchiveOperationCtrl.DataContext = this.vm;
      this.ActiveWindowMonitor = new System.Timers.Timer();
      this.ActiveWindowMonitor.Interval = 200;
      // The timer is only wired here; ChangeFullScreen starts it and both exit paths stop it.
      this.ActiveWindowMonitor.Elapsed += new System.Timers.ElapsedEventHandler(ChangeNormalScreen);
      // ブロードキャスト受け口準備
      FEUICommonData.BroadcastHandlerAdd(new BroadcastEventDelegater(this.BroadcastEvent));
    }
    /// <summary>
    /// メモリリーク撲滅
    /// </summary>
    ~FEArchiveBaseCtrl()
    {
      // ブロードキャスト受け口撤去
      FEUICommonData.BroadcastHandlerRemove(new BroadcastEventDelegater(this.BroadcastEvent));
    }

    public override void OnViewOpen(ViewChangeEventArgs args)
    {
      ICVApplication.AppLogger.Trace("");
      // A WPF element can have only one logical parent, so the shared views are added only when
      // the panels are empty, and OnViewClose detaches them so another view can host them.
      if (this.video.Children.Count == 0)
      {
        this.video.Children.Add(FEUICommonData.videoView);
      }
      if (this.property.Children.Count == 0)
      {
        this.property.Children.Add(FEUICommonData.propertyView);
      }
    }

    public override void OnViewClose()
    {
      base.OnViewClose();
      // Clearing detaches the shared views so the next view to open can add them to its own
      // panels.
      this.video.Children.Clear();
      this.property.Children.Clear();
      return;
    }

    /**
     * ブロードキャスト受信
     * 
     */
    public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
    {
      // Both the import-start and import-running messages lock the control, while a video reload
      // re-selects the file first and then unlocks.
      switch (type)
      {
       case BroadcastEventType.ChangeInternalMode:
              ChangeInternalMode();
              break;
        case BroadcastEventType.BWCImportStart:
        case BroadcastEventType.TYPE_MSG_BWC_IMPORT_RUNNING:
              LockScreen();
              break;
        case BroadcastEventType.BWCImportEnd:
              UnlockScreen();
              break;
        case BroadcastEventType.TYPE_RELOAD_VIDEO:
              ReSelectFile();
              UnlockScreen();
              break;
        default:
              break;
      }
    }

    #endregion

    #region ControlViewBase 実装

    /// <summary>
    /// OpenView時にされる
    /// </summary>
    /// <param name="args"></param>
    public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
    {
      if ("ChangeFullScreen".Equals(args.Msg))
      {
        this.ChangeFullScreen();    
      }
      else if ("ChangeNormalScreen".Equals(args.Msg))
      {
        this.ChangeNormalScreen();
      }
      else if ("ChangeVisibleFullScreenCtrl".Equals(args.Msg))
      {
        this.ChangeVisibleFullScreenCtrl(null, null);
      }
      else if ("AVViewerStart".Equals(args.Msg) ||
               "AVViewerReload".Equals(args.Msg))
      {
        // reSelect is true only for "AVViewerReload". It is kept in the container while playback
        // is set up and is cleared once setup finishes.
        Boolean reSelect = "AVViewerReload".Equals(args.Msg);
        ((AVVDataContainer)FEUICommonData.dataContainer).reloadSelectingPlayFile = reSelect;

        // In BWC USB mode the existing selection is replayed; otherwise the mode branch
        // reinitializes and loads avvPlayFile.
        if (FEUICommonData.dataContainer.BwcUsbModeVisible)
        {
          // 再利用
          // BWC機能は初期（止まっているよう）にしておく
          (FEUICommonData.videoView.DataContext as FEVideoCtrlViewModel).initializeData();
          // アプリ再起動の場合は、必要なところをクリアしておく
          if ( ! reSelect )
          {
            // モードだけ決めるので、ファイルも止まっているよう
            vm.initializeData();
            // On a start the view model is cleared and given defaults; on a reload its state is
            // kept so the current selection can be replayed.
            vm.setDefaultValue(false/* not stop */);
          }

          // 中ファイル再生

          // BWC
          if (this.vm.SelectedItem != null)
          {
            vm.SelectedValueChanged();  // ここでは playFileIsSet = true にならない
          }

          // プレイリストにあるファイルを再生する
          if (!String.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
          {
            // The pending file name is consumed once: it is cleared here before SelectFile runs.
            FEUICommonData.dataContainer.PlayingFile = null;
            vm.SelectFile();            // playFileIsSet = true になる
          }

        } // 再利用

        else
        {
          // モード
          // 初期化もする（　データが空の時　→　止まっている　）
          // PDW、OEM
          (FEUICommonData.videoView.DataContext as FEVideoCtrlViewModel).initializeData();
          // アプリ再起動の場合は、必要なところをクリアしておく
          if ( ! reSelect )
          {
            vm.initializeData();
            vm.setDefaultValue(false/* not stop */);
          }

          // 中ファイル再生
          // 初期化できているから、再生方法制対応が違う
          if (!String.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
          {
            // In this branch SelectedValueChanged runs before the pending file name is cleared.
            vm.SelectedValueChanged();
            FEUICommonData.dataContainer.PlayingFile = null;
          }
          // プレイリストにあるファイルを再生する
          vm.SetupAVViewerPlayFile(FEUICommonData.avvPlayFile, reSelect);

          // When selecting the file failed, the method returns here. The reload flag is not
          // cleared, and controls are not enabled or shown.
          if (FEUICommonData.IsSetSelectFileError) return;

        } // モード

        ((AVVDataContainer)FEUICommonData.dataContainer).reloadSelectingPlayFile = false;

        // アプリ単位の制御
        (FEUICommonData.propertyView.DataContext as FEPropertyCtrlViewModel).InitSelectTab();
        // Controls and the video view are made active only after playback setup has completed.
        vm.EnableControl();
        vm.ShowControl();
        (FEUICommonData.videoView as FEVideoCtrl).Visibility = Visibility.Visible;
      }
      else if ("AVViewerStop".Equals(args.Msg))
      {
        // Closing and discarding the window makes the next ChangeFullScreen build a fresh one.
        if (this.PlayFullScreenCtrl != null)
        {
          this.PlayFullScreenCtrl.Close();
          this.PlayFullScreenCtrl = null;
        }
        // recovery control event handler
        vm.RemoveHanlder();
      }
      else if ("PlayFullScreenClose".Equals(args.Msg))
      {
        this.PlayFullScreenClose();
        // After closing locally, the same message is forwarded to the "avvmain" window.
        NavigatorManager.WindowNotify("avvmain", "PlayFullScreenClose");
      }
    }

    /**
     * アプリ内で Internal モードをKICKしたら、状態変化させる関数
     */
    private void ChangeInternalMode()
    {

      // データを持ってない
      if (FEUICommonData.dataContainer == null) return;
      // まだ変わってない？
      if (FEUICommonData.dataContainer.GetSDKMode() != DisplayMode.ARCHIVE) return;

      (this.DataContext as FEArchiveBaseCtrlViewModel).Initialize();

      // The control is locked only when BWC mode is visible and an import is in progress; in every
      // other case it is unlocked.
      if ((FEUICommonData.dataContainer != null)
        && (FEUICommonData.dataContainer.BwcUsbModeVisible)
        && (FEUICommonData.IsBWCImportStart))
      {
        LockScreen();
      }
      else
      {
        UnlockScreen();
      }

    }
    private void ChangeFullScreen()
    {
      //基本情報の切り替えボタン処理を無効する
      this.FEArchiveOperationCtrl.enableVisibleChange = false; 

      // Must run before the window state changes, because it reads the current position and moves
      // the window to its monitor.
      this.orgWindow = this.SetFullScreenDisplay();
      this.orgWindowState = Application.Current.MainWindow.WindowState;

      // Going through Normal first means the Maximized assignment after the border is removed is a
      // real state change, even if the window was already maximized.
      Application.Current.MainWindow.WindowState = WindowState.Normal;
      Application.Current.MainWindow.WindowStyle = WindowStyle.None;
      Application.Current.MainWindow.WindowState = WindowState.Maximized;
      (this.DataContext as FEArchiveBaseCtrlViewModel).SetWindowStyleInfo();
      vm.SetButtonFace();

      this.resolutionType = FEUICommonData.dataContainer.VideoResolition;
      // MainVideo_DoubleClick is called on entry and again on exit, only for 1920x1080, so the two
      // calls form a pair.
      if (resolutionType == VideoResolutionType.E1920x1080)
      {
        ((FEVideoCtrlViewModel)FEUICommonData.videoView.DataContext).MainVideo_DoubleClick();
      }

      // Snapshot mode is true when the snapshot tab is visible or, in the AV viewer, when the
      // stream file is a snapshot. Both exit paths repeat this check.
      Boolean snapshotMode = false;
      if (vm.VisibilitySnapshotTab == Visibility.Visible)
      {
        snapshotMode = true;
      }
      else if (FEUICommonData.isAVViewer)
      {
        var sFiles = FEUICommonData.dataContainer.StreamFiles;
        if (sFiles != null)
        {
          snapshotMode = AVVUtil.IsSnapshot(sFiles.StreamFile);
        }
      }
      // The window is created once with the mode; later entries only call showControl on it.
      if (this.PlayFullScreenCtrl == null)
      {
        this.PlayFullScreenCtrl = new PlayFullScreenCtrl(snapshotMode);
      }
      else
      {
        this.PlayFullScreenCtrl.showControl(snapshotMode);
      }
      // Playからフルスクリーン移行時にデータコンテキストを切り替える
      // PlayFullScreenCtrlのPlayCtrlPanelにvmを設定
      if (FEUICommonData.dataContainer.BwcUsbModeVisible)
      {
        // The play panel takes its data context from whichever operation control matches the
        // current mode.
        this.PlayFullScreenCtrl.PlayCtrlPanel.DataContext = this.BWCArchiveOperationCtrl.DataContext;
      }
      else
      {
        this.PlayFullScreenCtrl.PlayCtrlPanel.DataContext = this.FEArchiveOperationCtrl.DataContext;
      }
      if (!snapshotMode)
      {
        // For video, the slider moves from the video view to the full-screen window; the exit
        // paths hand it back.
        this.PlayFullScreenCtrl.PlaySlider = ((FEVideoCtrl)FEUICommonData.videoView).PlaySlider;
      }
      this.PlayFullScreenCtrl.Show();
      this.PlayFullScreenCtrl.Visibility = Visibility.Visible;

      //Alphaキーで明るさ制御する場合、アクティブじゃないとキーが取れないので、FullScreenにする
      this.PlayFullScreenCtrl.Activate();
      // Initial focus is on the normal-screen button for snapshots, otherwise on prev if shown,
      // else on quick replay.
      if (snapshotMode)
      {
        this.PlayFullScreenCtrl.normalScreenButton2.Focus();
      }
      else if (this.PlayFullScreenCtrl.prevButton.Visibility == Visibility.Visible)
      {
        this.PlayFullScreenCtrl.prevButton.Focus();
      }
      else
      {
        this.PlayFullScreenCtrl.quickReplayButton.Focus();
      }

      // Reapplies the label visibility remembered from the previous session.
      this.PlayFullScreenCtrl.dateTimeLabel.Visibility = (this.IsDateTimeLabelVisible) ? Visibility.Visible : Visibility.Hidden;

      //基本情報の切り替えボタン処理を有効する
      this.FEArchiveOperationCtrl.enableVisibleChange = true;

      // Handlers are attached only after the window exists, because one of them subscribes to
      // PlayFullScreenCtrl.
      AddEventHandler();

      ActiveWindowMonitor.Start();
    }

    private Rect SetFullScreenDisplay()
    {
      var window = Application.Current.MainWindow;
      Rect windowRect = new Rect();
      // For a maximized window, the position comes from RestoreBounds, so restoring later puts the
      // window at its normal position rather than its maximized one.
      if (window.WindowState == WindowState.Maximized)
      {
        var rect = Application.Current.MainWindow.RestoreBounds;
        windowRect.X = rect.X;
        windowRect.Y = rect.Y;
      }
      else
      {
        windowRect.X = window.Left;
        windowRect.Y = window.Top;
      }
      windowRect.Width = window.Width;
      windowRect.Height = window.Height;

      // Moving the top-left corner onto the monitor nearest the window makes the later maximize
      // happen on that monitor.
      var active_monitor = WindowsAPI.MonitorFromWindow(new WindowInteropHelper(Application.Current.MainWindow).Handle, (uint)WindowsAPI.MonitorFlag.MONITOR_DEFAULTTONEAREST);
      var monitor_info = new WindowsAPI.MonitorInfo();
      WindowsAPI.GetMonitorInfo(active_monitor, monitor_info);
      Application.Current.MainWindow.Left = monitor_info.MonitorRectangle.Left;
      Application.Current.MainWindow.Top = monitor_info.MonitorRectangle.Top;

      return windowRect;
    }

    /// <summary>
    /// PlayFullScreenModeから戻るときに,画面構成を元に戻す
    /// </summary>
    private void ChangeNormalScreen()
    {
      // Serializes this method with PlayFullScreenClose, which restores the same window state.
      lock (this)
      {
        //PlayFullScreen変更要求を受けて、以下の処理を行うのが、
        //PlayFullScreen変更と　ChangeNormalScreen間隔が小さく、
        //PlayFullScreenを変更せずに、終了があり得るので、チェックを行う
        if (this.PlayFullScreenCtrl == null)
        {
          return;
        }

        // The mouse toggle and the timer are stopped first so neither can fire while the window is
        // being restored.
        Application.Current.MainWindow.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(this.ChangeVisibleFullScreenCtrl);
        ActiveWindowMonitor.Stop();

        //基本情報の切り替えボタン処理を無効する
        this.FEArchiveOperationCtrl.enableVisibleChange = false; 

        Window mainWindow = Application.Current.MainWindow;
        mainWindow.WindowStyle = WindowStyle.SingleBorderWindow;
        mainWindow.WindowState = this.orgWindowState;
        (this.DataContext as FEArchiveBaseCtrlViewModel).SetWindowStyleInfo();
        vm.SetButtonFace();

        if (resolutionType == VideoResolutionType.E1920x1080)
        {
          ((FEVideoCtrlViewModel)FEUICommonData.videoView.DataContext).MainVideo_DoubleClick();
        }

        mainWindow.Left = orgWindow.X;
        mainWindow.Top = orgWindow.Y;
        // Assigning 100 first makes the final width and height assignments a change even when the
        // current size already equals the saved one.
        mainWindow.Width = 100;
        mainWindow.Height = 100;
        mainWindow.Width = orgWindow.Width;
        mainWindow.Height = orgWindow.Height;

        //既にPlayFullScreenCtrlはNullCheched済みだが、代入先側のオブジェクトが変更されている可能性がなくはないので、ここは残しておく
        this.IsDateTimeLabelVisible = (this.PlayFullScreenCtrl.dateTimeLabel.Visibility == Visibility.Visible);

        // ハンドラの削除はPlayFullScreenCtrlをとじてからのほうがよいかもしれないが、remove後のイベントを確認する必要があるため、ここでremoveしておく
        this.RemoveEventHandler();

        if (this.PlayFullScreenCtrl != null)
        {
          Boolean snapshotMode = false;
          if (vm.VisibilitySnapshotTab == Visibility.Visible)
          {
            snapshotMode = true;
          }
          else if (FEUICommonData.isAVViewer)
          {
            var sFiles = FEUICommonData.dataContainer.StreamFiles;
            if (sFiles != null)
            {
              snapshotMode = AVVUtil.IsSnapshot(sFiles.StreamFile);
            }
          }

          if (!snapshotMode)
          {
            ((FEVideoCtrl)FEUICommonData.videoView).PlaySlider = this.PlayFullScreenCtrl.PlaySlider;
          }
          // The window is hidden, not closed, so the next ChangeFullScreen reuses it through
          // showControl.
          this.PlayFullScreenCtrl.Visibility = Visibility.Hidden;
        }
      }
      // Reached only when a full-screen window existed; the early return above leaves
      // enableVisibleChange as it was.
      this.FEArchiveOperationCtrl.enableVisibleChange = true;
    }

    /// <summary>
    /// Unlike ChangeNormalScreen, this path hides the video view, passes through Normal before
    /// restoring state, makes no double-click call, resets the label to visible and hands back the
    /// slider only if it is non-null.
    /// </summary>
    private void PlayFullScreenClose()
    {
      lock (this)
      {
        ((FEVideoCtrl)FEUICommonData.videoView).Visibility = Visibility.Hidden;

        Application.Current.MainWindow.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(this.ChangeVisibleFullScreenCtrl);
        ActiveWindowMonitor.Stop();

        //基本情報の切り替えボタン処理を無効する
        this.FEArchiveOperationCtrl.enableVisibleChange = false; 

        Window mainWindow = Application.Current.MainWindow;
        // Passing through Normal mirrors the entry sequence, so reapplying the saved state takes
        // effect.
        mainWindow.WindowState = WindowState.Normal;
        mainWindow.WindowStyle = WindowStyle.SingleBorderWindow;
        mainWindow.WindowState = this.orgWindowState;
        (this.DataContext as FEArchiveBaseCtrlViewModel).SetWindowStyleInfo();
        vm.SetButtonFace();

        mainWindow.Left = orgWindow.X;
        mainWindow.Top = orgWindow.Y;
        mainWindow.Width = 100;
        mainWindow.Height = 100;
        mainWindow.Width = orgWindow.Width;
        mainWindow.Height = orgWindow.Height;

        // Resets the label so the next full-screen session shows it.
        this.IsDateTimeLabelVisible = true;

        Application.Current.MainWindow.KeyDown -= new KeyEventHandler(this.KeyDownEventHandler);
        Application.Current.MainWindow.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(this.ChangeVisibleFullScreenCtrl);
        if (this.PlayFullScreenCtrl != null)
        {
          this.PlayFullScreenCtrl.KeyDown -= new KeyEventHandler(this.KeyDownEventHandler);
          Boolean snapshotMode = false;
          if (vm.VisibilitySnapshotTab == Visibility.Visible)
          {
            snapshotMode = true;
          }
          else if (FEUICommonData.isAVViewer)
          {
            var sFiles = FEUICommonData.dataContainer.StreamFiles;
            if (sFiles != null)
            {
              snapshotMode = AVVUtil.IsSnapshot(sFiles.StreamFile);
            }
          }
          if (!snapshotMode)
          {
            WPF.CustomControl.SliderEx fullScreenSlider = this.PlayFullScreenCtrl.PlaySlider;
            if (fullScreenSlider != null)
            {
              ((FEVideoCtrl)FEUICommonData.videoView).PlaySlider = fullScreenSlider;
            }
          }
          this.PlayFullScreenCtrl.Visibility = Visibility.Hidden; 
        }
      }
      //フルスクリーンになったときに、直接Playボタン押下をしてほとんど時間なしで、終了した場合に、基本情報のコントロールが
      //Disableのままになった不具合対応
      this.FEArchiveOperationCtrl.enableVisibleChange = true;
    }

    /// <summary>
    /// スライドコントロールを表示・非表示を切り替える
    /// </summary>
    private void ChangeVisibleFullScreenCtrl(object sender, MouseButtonEventArgs e)
    {
      // Attached to the main window's mouse-up while in full screen, so each click there shows or
      // hides the full-screen controls. The "ChangeVisibleFullScreenCtrl" message calls it with
      // null arguments.
      this.PlayFullScreenCtrl.Visibility = this.PlayFullScreenCtrl.IsVisible ? Visibility.Hidden : Visibility.Visible;
    }

    /// <summary>
    /// Timer callback. It sets the thread's culture and re-posts itself to the dispatcher. On the
    /// UI thread it returns to normal screen only when the main window, the full-screen window, the
    /// video view and every other application window are all inactive.
    /// </summary>
    private void ChangeNormalScreen(object sender, System.Timers.ElapsedEventArgs e)
    {
      if (this.PlayFullScreenCtrl == null)
      {
        return;
      }
      ICVUtil.SetupThreadCultureInfo(Thread.CurrentThread);

      if (!this.Dispatcher.CheckAccess())
      {
        this.Dispatcher.BeginInvoke(
          new Action(() => { this.ChangeNormalScreen(sender, e); }));
        return;
      }
      if (!Application.Current.MainWindow.IsActive &&
          !this.PlayFullScreenCtrl.IsActive &&
          !((FEVideoCtrl)FEUICommonData.videoView).IsActive())
      {
        if (Application.Current.Windows.OfType<Window>().SingleOrDefault(w => w.IsActive) == null)
        {
          this.ChangeNormalScreen();
        }
      }
    }
    #endregion

    #region EventHandler
    /// <summary>
    /// Each call adds one more subscription, so every call must be matched by RemoveEventHandler or
    /// by the separate removals in PlayFullScreenClose.
    /// </summary>
    private void AddEventHandler()
    {
      Application.Current.MainWindow.KeyDown += new KeyEventHandler(KeyDownEventHandler);
      this.PlayFullScreenCtrl.KeyDown += new KeyEventHandler(KeyDownEventHandler);
      Application.Current.MainWindow.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(this.ChangeVisibleFullScreenCtrl);
    }

    private void RemoveEventHandler()
    {
      Application.Current.MainWindow.KeyDown -= new KeyEventHandler(KeyDownEventHandler);
      this.PlayFullScreenCtrl.KeyDown -= new KeyEventHandler(KeyDownEventHandler);
      Application.Current.MainWindow.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(this.ChangeVisibleFullScreenCtrl);
    }

    /// <summary>
    /// Escape on either window leaves full screen; other keys are ignored.
    /// </summary>
    private void KeyDownEventHandler(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        if (this.PlayFullScreenCtrl != null)
        {
          this.ChangeNormalScreen();
        }
      }
    }
    #endregion

    //ファイル未選択時のSave、Delete その他のボタンを無効にするために追加
    private void FEArchiveBaseCtrl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Re-initializes the view model only when the control becomes visible, not when it is
      // hidden.
      if( ! ((Boolean)e.NewValue) ) return;
      (this.DataContext as FEArchiveBaseCtrlViewModel).Initialize();
    }

    #region ImplementedMethod
    public object FEArchiveOperationCtrlDataContext()
    {
      return this.FEArchiveOperationCtrl.DataContext;
    }
    #endregion

    #region BWC制御関数

    /// <summary>
    /// The control is disabled only in BWC USB mode; in other modes it is kept enabled.
    /// </summary>
    private void LockScreen()
    {
      if (FEUICommonData.dataContainer != null
          && FEUICommonData.dataContainer.BwcUsbModeVisible)
      {
        this.IsEnabled = false;
      }
      else
      {
        this.IsEnabled = true;//通常時、画面制御はしない
      }
    }

    /// <summary>
    /// Both branches leave the control enabled.
    /// </summary>
    private void UnlockScreen()
    {
      if (FEUICommonData.dataContainer != null 
          && FEUICommonData.dataContainer.BwcUsbModeVisible)
      {
        this.IsEnabled = true;
      }
      else
      {
        this.IsEnabled = true; //通常時、画面制御はしない
      }
    }

    private void ReSelectFile()
    {
      vm.ReSelectFile();
    }

    #endregion

  }
}
