/*
 * Hosts an MP4 player window whose video is drawn by a separate native window, identified by
 * FEUICommonData.mp4Handle, that this view owns, hides, re-renders and re-shows around every
 * layout change. Navigator messages arrive through OnViewNotify, are moved onto the UI thread and
 * are routed by a dictionary to full-screen entry, return to normal screen, control toggling or
 * closing. Size events are coalesced by the counter queuedOnSizeChangedLast, so only the last
 * queued OnSizeChangedLast resizes, then a one-second timer shows the native window again.
 * Full-screen mode saves the previous bounds, shows a separate control window, hooks key and click
 * handlers, and polls focus every 200ms. Closing notifies another view and stops the viewer and
 * the controller process.
 */
using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.AVViewer.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APL.UI.Util;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
	/// <summary>
	/// MP4プレーヤ画面コントロールclass
	/// </summary>
	[ParentView("MP4PlayerView")]
	[ViewModel("Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel.MP4PlayerViewModel")]

	/// <summary>
	/// MP4PlayerView.xaml の相互作用ロジック
	/// </summary>
	public partial class MP4PlayerView : WindowViewBase, ISystemEventsSwitchingLinkage
	{
		///<summary>
		/// Message ID definition. 
		/// </summary>

		/// <summary>
		/// コントロールからの通知を処理する関数の型
		/// </summary>
		/// <param name="sender">発生元ナビゲータ</param>
		/// <param name="args">イベント情報</param>
		/// <returns></returns>
		private delegate void OnViewNotifyFunction(Navigator sender, ViewNotifyEventArgs args);
		/// <summary>
		/// フルスクリーンに変更
		/// </summary>
		public static string MP4PlayerViewMsgID_ChangeFullScreen = "ChangeFullScreen";
		/// <summary>
		/// 通常画面に戻す
		/// </summary>
		public static string MP4PlayerViewMsgID_ChangeNormalScreen = "ChangeNormalScreen";

		/// <summary>
		/// フルスクリーンコントロールの表示・非表示を変更
		/// </summary>
		public static string MP4PlayerViewMsgID_ChangeFullScreenCtrlVisible = "ChangeFullScreenCtrlVisible";
		/// <summary>
		/// ALTF4キーが押下された
		/// </summary>
		public static string MP4PlayerViewMsgID_ALTF4KeyPressed = "ALTF4KeyPressed";


		/// <summary>
		/// Standard Win32 index for SetWindowLong that sets a window's owner; used to make this
		/// window the owner of the native video window.
		/// </summary>
		private const int GWL_HWNDPARENT = -8;
		
		/// <summary>
		/// Application.Current.MainWindow saved when this view becomes visible and put back when it
		/// is hidden.
		/// </summary>
		private Window parentWindow = null;
		/// <summary>
		/// Stays false until the first visible pass, which sets the owner; every later visible pass
		/// resizes instead.
		/// </summary>
		private bool isInitialShow = false;
		/// <summary>
		/// Every increment is paired with exactly one OnSizeChangedLast call, which decrements.
		/// Example: three SizeChanged events queue three calls with the counter at 3; the first two
		/// see 2 and 1 and return, and only the third, at 0, resizes.
		/// </summary>
		private int queuedOnSizeChangedLast = 0;  // Number of unprocessed OnSizeChangedLast() events
		/// <summary>
		/// One-shot delay before the native video window is enabled and shown again; each new
		/// resize restarts it, so the show waits until resizing has settled.
		/// </summary>
		private DispatcherTimer showTimer;
		/// <summary>
		/// フルスクリーン（全面表示）画面
		/// </summary>
		private MP4PlayFullScreenCtrl MP4PlayFullScreenCtrl;
		/// <summary>
		/// 表示画面サイズ変更前ウィンドウ状態
		/// </summary>
		private WindowState orgWindowState;
		/// <summary>
		/// 表示画面サイズ変更前left,top,width,height
		/// </summary>
		private Rect orgWindow;

		/// <summary>
		/// A System.Timers.Timer, so Elapsed runs on a pool thread; started when full screen is
		/// entered and stopped in changeNormalScreen.
		/// </summary>
		private System.Timers.Timer ActiveWindowMonitor { get; set; }
		#region OnViewNotifyFunction
		/// <summary>
		/// Filled once in the constructor; OnViewNotify silently ignores any message ID that is not
		/// a key here.
		/// </summary>
		private Dictionary<string, OnViewNotifyFunction> OnViewNotifyFunctionDict = new Dictionary<string, OnViewNotifyFunction>();
		#endregion OnViewNotifyFunction

		public MP4PlayerView()
		{
			InitializeComponent();
			if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
				return;	// デザインモードで起動された場合、このコンストラクタは処理しない（プログラム上で必要な部分はここから下に記述）

			// Publishes this instance in shared static data; it is set only when not in design
			// mode.
			FEUICommonData.mp4View = this;

			#region add OnViewNotifyFunction
			// Dictionary.Add throws on a duplicate key, so each of the four message IDs must stay
			// distinct.
			OnViewNotifyFunctionDict.Add(MP4PlayerViewMsgID_ChangeFullScreen, OnViewNotify_ChangeFullScreen);
			OnViewNotifyFunctionDict.Add(MP4PlayerViewMsgID_ChangeNormalScreen, OnViewNotify_ChangeNormalScreen);
			OnViewNotifyFunctionDict.Add(MP4PlayerViewMsgID_ChangeFullScreenCtrlVisible, OnViewNotify_ChangeFullScreenCtrlVisible);
			OnViewNotifyFunctionDict.Add(MP4PlayerViewMsgID_ALTF4KeyPressed, OnViewNotify_ALTF4KeyPressed);
			#endregion add OnViewNotifyFunction

			// Named elements exist only after InitializeComponent, so appearance is applied here
			// and not earlier.
			setColor();
			setImage();
			setToolTip();

			// A DispatcherTimer raises Tick on the UI thread, where the native-window calls and
			// view-model resize must run.
			showTimer = new DispatcherTimer();
			showTimer.Interval = new TimeSpan(0, 0, 1);
			showTimer.Tick += new EventHandler(TimerTick_VideoArea);
			// 表示チャンネル数変更用リスナ登録
			VideoContentArea.SizeChanged += new System.Windows.SizeChangedEventHandler(Window_SizeChanged);
			// All three elements share one handler, so any size change of the content area, video
			// or host queues one coalesced re-layout.
			this.MainVideo.SizeChanged += new System.Windows.SizeChangedEventHandler(this.Window_SizeChanged);
			this.WinHostMain.SizeChanged += new System.Windows.SizeChangedEventHandler(this.Window_SizeChanged);
			// Created but not started here; only full-screen entry starts it.
			this.ActiveWindowMonitor = new System.Timers.Timer();
			this.ActiveWindowMonitor.Interval = 200;    // Check for a change every 200ms
			this.ActiveWindowMonitor.Elapsed += new System.Timers.ElapsedEventHandler(ActiveWindowMonitor_Elapsed);

			// The control panel gets its own view model rather than inheriting the window's
			// DataContext.
			this.PlayCtrlPanel.DataContext = new MP4ArchiveOperationCtrlViewModel();

			// Window.GetWindow is evaluated on every visibility change; the owner handle is set
			// once, later shows only trigger a resize.
			this.IsVisibleChanged += (d, e) =>
			{
				Window parentwindow = Window.GetWindow(this);
				if (this.IsVisible == true)
				{
					if (isInitialShow == false)
					{
						VideoUtil.SetWindowLong((IntPtr)FEUICommonData.mp4Handle, GWL_HWNDPARENT,
							((HwndSource)HwndSource.FromVisual(parentwindow)).Handle);
						isInitialShow = true;
					}
					else
					{
						// Incremented before the direct call so its decrement balances; if
						// background calls are still queued, this call returns and the last one
						// does the work.
						queuedOnSizeChangedLast++;
						OnSizeChangedLast();
					}
					// Added on each show and removed on each hide, so moving the parent window
					// re-renders the video with one subscription at a time.
					parentwindow.LocationChanged += Window_LocationChanged;
				}
				else
				{
					parentwindow.LocationChanged -= Window_LocationChanged;
					// The native video window is disabled and hidden explicitly whenever this view
					// becomes invisible.
					VideoUtil.EnableWindow((IntPtr)FEUICommonData.mp4Handle, false);
					VideoUtil.ShowWindow((IntPtr)FEUICommonData.mp4Handle, FEVideoCtrl.WindowShowStyle.Hide);
				}
			};
		}

		/// <summary>
		/// デストラクタ
		/// イベントリスナ削除
		/// </summary>
		~MP4PlayerView()
		{
			// 表示チャンネル数変更用リスナ削除
			VideoContentArea.SizeChanged -= new System.Windows.SizeChangedEventHandler(this.Window_SizeChanged);
			// Delegate equality compares target and method, so removing a new delegate for the
			// same method detaches the one added in the constructor.
			this.MainVideo.SizeChanged -= new System.Windows.SizeChangedEventHandler(this.Window_SizeChanged);
			this.WinHostMain.SizeChanged -= new System.Windows.SizeChangedEventHandler(this.Window_SizeChanged);
		}

		/// <summary>
		/// masterの色設定に基づいてデフォルトの色を設定する。
		/// </summary>
		private void setColor()
		{
			// Every color and image is looked up by key in ICVResource, so appearance is changed
			// in resources rather than here.
			this.Background = new SolidColorBrush(ICVResource.GetColor("VideoView.ViewBg"));
			PlayCtrlPanel.Background = new ImageBrush(ICVResource.GetBitmapSource("Background_NormalMode"));
			// 下部ボタン、早送り、再生時刻背景色
			playSlider.Background = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderBg"));
			playSlider.BarColor = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderBar"));
			playSlider.MarkerHeaderColor = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderMarkerHeader"));
			playSlider.MarkerBodyColor = new SolidColorBrush(ICVResource.GetColor("VideoView.SliderMarkerBody"));

			playTimeLabel.Foreground = new SolidColorBrush(ICVResource.GetColor("VideoView.ControlText"));

		}

		/// <summary>
		/// masterの画像設定に基づいてデフォルトの画像を設定する。
		/// </summary>
		private void setImage()
		{
			// The icon shows the current OSD state while the tooltip names the action a click will
			// take; the same pairing is repeated in changeOSDButton_Click.
			if (FEUICommonData.mp4OSDShowSwitch == true)
			{
				ChangeOSDButton.LoadBitmapSource("OSD_ON");
				ChangeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDOFF");
			}
			else
			{
				ChangeOSDButton.LoadBitmapSource("OSD_OFF");
				ChangeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDON");

			}
			fullScreenButton.LoadBitmapSource("NormalScreen_ToFullScreen");
			playSlider.SetThumbImage("VideoView_SliderThumb");

		}

		/// <summary>
		/// MasterのStirngログに基づいてデフォルトの文言を設定する。
		/// </summary>
		private void setToolTip()
		{
			fullScreenButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_FULLSCREEN");

		}


		/// <summary>
		/// View通知受信関数
		/// </summary>
		/// <param name="sender">送信元コントロール</param>
		/// <param name="args">イベント引数</param>
		public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
		{
			// Callers may be on any thread; Invoke blocks them until the UI thread has handled the
			// message, and the return stops it being handled twice.
			if (!Dispatcher.CheckAccess())
			{
				Dispatcher.Invoke(new Action(() =>
				{
					this.OnViewNotify(sender, args);
				}));
				return;
			}
			// Msg must be a string; a non-string throws on the cast, and a null reaches
			// ContainsKey, which throws for a null key.
			string msg = (string)args.Msg;
			ICVApplication.AppLogger.Trace(msg);
			
			if (OnViewNotifyFunctionDict.ContainsKey(msg))
			{
				OnViewNotifyFunctionDict[msg].Invoke(sender, args);
			}
		}

		/// <summary>
		/// フルスクリーンへの変更理処理
		/// </summary>
		/// <param name="sender">送信元コントロール</param>
		/// <param name="args">受信した通知情報</param>
		private void OnViewNotify_ChangeFullScreen(Navigator sender, ViewNotifyEventArgs args)
		{
			// Runs before the style changes so it captures the normal bounds and moves the window
			// to the target monitor's top-left.
			this.orgWindow = SetFullScreenDisplay();

			// WindowのWindowState:Maximizedではタスクバーが隠れない場合があるため
			// Windowサイズを非表示対象のディスプレイのサイズにしてから全画面表示へ推移する
			this.orgWindowState = this.WindowState;
			// Dropping to Normal first makes the later Maximized assignment a real state change
			// even when the window was already maximized, so it is applied with the border
			// removed.
			this.WindowState = WindowState.Normal;
			this.WindowStyle = WindowStyle.None;
			this.WindowState = WindowState.Maximized;

			//　フルスクリーンコントロール生成及び表示
			if (this.MP4PlayFullScreenCtrl == null)
			{
				this.MP4PlayFullScreenCtrl = new MP4PlayFullScreenCtrl(this);
			}
			this.MP4PlayFullScreenCtrl.Show();
			this.MP4PlayFullScreenCtrl.Visibility = Visibility.Visible;
			this.MP4PlayFullScreenCtrl.Activate();

			// Must follow creation of the control window, because the handler setup subscribes to
			// its KeyDown.
			AddEventHandlerForFullScreen();
			// Started last, when MP4PlayFullScreenCtrl is non-null, which the monitor's check
			// requires.
			this.ActiveWindowMonitor.Start();
		}

		/// <summary>
		/// フルスクリーン表示への状態移行の際のウィンドウ設定処理
		/// </summary>
		/// <returns>フルスクリーン表示前のウィンドウサイズ情報</returns>
		private Rect SetFullScreenDisplay()
		{
			// Saves the window's Left, Top, Width and Height as they are now, for
			// changeNormalScreen to restore.
			Rect ret = new Rect();
			// フルスクリーン表示前のウインドウサイズ情報を保持する。
			ret.X = this.Left;
			ret.Y = this.Top;
			ret.Width = this.Width;
			ret.Height = this.Height;

			// フルスクリーンを行うディスプレイを取得
			IntPtr monitor = WindowsAPI.MonitorFromWindow(
				new WindowInteropHelper(this).Handle, (uint)WindowsAPI.MonitorFlag.MONITOR_DEFAULTTONEAREST);
			WindowsAPI.MonitorInfo info = new WindowsAPI.MonitorInfo();
			WindowsAPI.GetMonitorInfo(monitor, info);

			// Moving to that monitor's origin makes the following maximize land on the same
			// monitor.
			this.Left = info.MonitorRectangle.Left;
			this.Top = info.MonitorRectangle.Top;

			return ret;
		}

		/// <summary>
		/// フルスクリーン表示からの変更理処理
		/// </summary>
		/// <param name="sender">送信元コントロール</param>
		/// <param name="args">受信した通知情報</param>
		private void OnViewNotify_ChangeNormalScreen(Navigator sender, ViewNotifyEventArgs args)
		{
			// Shares changeNormalScreen with the Escape key and the focus monitor.
			changeNormalScreen();
		}

		/// <summary>
		/// フルスクリーン画面コントロールの表示のON/OFF理処理
		/// </summary>
		/// <param name="sender">送信元コントロール</param>
		/// <param name="args">受信した通知情報</param>
		private void OnViewNotify_ChangeFullScreenCtrlVisible(Navigator sender, ViewNotifyEventArgs args)
		{
			_changeVisibleFullScreenCtrl();
		}

		/// <summary>
		/// ALTF4押下時の処理。
		/// </summary>
		/// <param name="sender">送信元コントロール</param>
		/// <param name="args">受信した通知情報</param>
		private void OnViewNotify_ALTF4KeyPressed(Navigator sender, ViewNotifyEventArgs args)
		{
			Close();
		}
		/// <summary>
		/// フルスクリーン表示の場合のEventHander登録。
		/// </summary>
		private void AddEventHandlerForFullScreen()
		{
			// Application.Current.MainWindow is read at call time; Add and Remove must see the
			// same window or these handlers stay attached.
			Application.Current.MainWindow.KeyDown += KeyDownEventHandler;
			this.MP4PlayFullScreenCtrl.KeyDown += KeyDownEventHandler;
			Application.Current.MainWindow.PreviewMouseLeftButtonUp +=PreviewMouseLeftButtonUpEventHandler;
		}
		/// <summary>
		/// フルスクリーン表示の場合のEventHander削除。
		/// </summary>
		private void RemoveEventHandlerForFullScreen()
		{
			Application.Current.MainWindow.KeyDown -= KeyDownEventHandler;
			this.MP4PlayFullScreenCtrl.KeyDown -= KeyDownEventHandler;
			Application.Current.MainWindow.PreviewMouseLeftButtonUp -=PreviewMouseLeftButtonUpEventHandler;
		}
		/// <summary>
		/// フルスクリーン表示中、キー押下時のイベント処理。
		/// </summary>
		/// <param name="sender">送信元コントロール</param>
		/// <param name="e">KeyPress情報</param>
		private void KeyDownEventHandler(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// Escape is ignored unless full-screen mode is active.
			if(e.Key == Key.Escape && this.MP4PlayFullScreenCtrl != null)
			{
				changeNormalScreen();
			}
		}
		/// <summary>
		/// フルスクリーン表示中、クリック時のイベント処理。
		/// </summary>
		/// <param name="sender">送信元コントロール</param>
		/// <param name="e">KeyReleased情報</param>
		private void PreviewMouseLeftButtonUpEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(string.Format("PreviewMouseLeftButtonUpEventHandler"));
			// Any left-button release in the main window toggles the full-screen controls.
			_changeVisibleFullScreenCtrl();
		}
		
		/// <summary>
		/// フルスクリーン表示中コントロールの表示状態を制御する
		/// </summary>
		private void _changeVisibleFullScreenCtrl()
		{
			if (this.MP4PlayFullScreenCtrl != null)
			{
				// Hidden keeps the control window alive so it can be shown again by the next
				// toggle.
				this.MP4PlayFullScreenCtrl.Visibility = MP4PlayFullScreenCtrl.IsVisible
					? Visibility.Hidden : Visibility.Visible;
			}
		}
		/// <summary>
		/// ウィンドウクローズ時のイベントハンドラです
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void Window_Closed(object sender, EventArgs e)
		{
			ICVApplication.AppLogger.Debug("MP4PlayerView:Window_Closed");

			// ViewModel側の終了処理を実行
			MP4PlayerViewModel viewModel = (MP4PlayerViewModel)this.DataContext;
			if (viewModel != null)
			{
				if (FEUICommonData.mp4ViewerUIStartupInfo != null)
				{
					List<long> resultIDList = new List<long >();
					// Sends a one-element list holding the request ID from the startup info to
					// BECRedactPublishView as SelectItem.
					resultIDList.Add(FEUICommonData.mp4ViewerUIStartupInfo.mp4SelInfo.requestID);  // MP4再生プロセスへ起動指示された検索結果のIDを送る
					NavigatorManager.ControlNotify("BECRedactPublishView", "SelectItem", resultIDList);
				}
				viewModel.RemoveBroadcastEventHandler();
			}
			AVViewerUI.myInstance.MP4Viewer_Stop();

			// The controller API is fetched by the key "ControllerProcess" and told to exit
			// playback before the main window is unlocked.
			IICVBECMP4ControllerAPI mp4Controller = ICVApplication.GetApi<IICVBECMP4ControllerAPI>("ControllerProcess");
			mp4Controller.MP4PlayExit();
			NavigatorManager.WindowNotify("main", "UnlockWindow");
		}

		/// <summary>
		/// ウィンドウの表示状況変化時のイベントハンドラです
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			ICVApplication.AppLogger.Debug(string.Format("Window_IsVisibleChanged(NewValue={0})", e.NewValue));

			// Save on show and restore on hide are paired; if a hide comes without a prior show,
			// parentWindow is null and nothing is restored.
			if ((Boolean)e.NewValue)
			{
				this.parentWindow = Application.Current.MainWindow;	// 自分を管理するウインドウを保存しておく
				Application.Current.MainWindow = this;	// 管理ウインドウも自分にしておかないと、前のウインドウが前面に出てしまう
			}
			else
			{
				// 管理していたウインドウに戻す
				if (this.parentWindow != null)
					Application.Current.MainWindow = this.parentWindow;
			}
		}

		/// <summary>
		/// ウィンドウのサイズ変化時のイベントハンドラ
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void Window_SizeChanged(object sender, System.Windows.RoutedEventArgs e)
		{
			// Background priority runs after layout and render work, so the queued call measures
			// sizes that have settled.
			queuedOnSizeChangedLast++;
			this.Dispatcher.BeginInvoke(new Action(() =>
				{
					this.OnSizeChangedLast();
				}), DispatcherPriority.Background);
		}	

		/// <summary>
		/// ウィンドウのサイズ、位置と状態変化時のイベントハンドラ
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void Window_StateChanged(object sender, System.EventArgs e)
		{
			// Minimized is ignored; only a visible window in Normal or Maximized state resizes at
			// once.
			if (this.WindowState == WindowState.Normal ||
					this.WindowState == WindowState.Maximized )
			{
				if (this.IsVisible)
				{
					Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug("Window_StateChanged");
					queuedOnSizeChangedLast++;
					OnSizeChangedLast();
				}
			}
		}

		/// <summary>
		/// ISystemEventsSwitchingLinkageインターフェイスのメソッド。SEを利用するオブジェクトからのイベント発生時に実行する。
		/// </summary>
		public void Add_SESLChangedHandler()
		{
			// Removing before adding keeps exactly one subscription even if this is called
			// repeatedly; removing an absent handler does nothing.
			Window parentWindow = Window.GetWindow(this);

			if (parentWindow != null)
			{
				parentWindow.LocationChanged -= Window_LocationChanged;
				parentWindow.LocationChanged += Window_LocationChanged;
			}
		}
		/// <summary>
		/// ISystemEventsSwitchingLinkageインターフェイスのメソッド。SEを利用するオブジェクトからのイベント発生時に実行する。
		/// </summary>
		public void Remove_SESLChangedHandler()
		{
			Window parentWindow = Window.GetWindow(this);

			if (parentWindow != null)
			{
				parentWindow.LocationChanged -= Window_LocationChanged;
			}
		}

		/// <summary>
		/// ウィンドウの位置変化時のイベントハンドラ
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void Window_LocationChanged(object sender, System.EventArgs e)
		{
			if (this.IsVisible)
			{
				MP4PlayerViewModel viewModel = (MP4PlayerViewModel)this.DataContext;
				// Re-renders the host at the view model's current ViewWidth and ViewHeight, so the
				// native window follows the move.
				VideoUtil.RerenderFormsControl(this, WinHostMain, FEUICommonData.mp4Handle, viewModel.ViewWidth, viewModel.ViewHeight);
			}
		}

		/// <summary>
		/// 画面サイズ変更後最大一秒後
		/// 左側リスト部分Video領域のPadding調整する。
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void TimerTick_VideoArea(object sender, EventArgs e)
		{
			// Stopped first so the timer acts once per Start.
			showTimer.Stop();

			MP4PlayerViewModel viewModel = (MP4PlayerViewModel)this.DataContext;
			if (this.IsVisible)
			{
				// The window is shown only if the view is still visible, but ResizeVideoView runs
				// either way.
				VideoUtil.EnableWindow((IntPtr)FEUICommonData.mp4Handle, true);
				VideoUtil.ShowWindow((IntPtr)FEUICommonData.mp4Handle, FEVideoCtrl.WindowShowStyle.Show);
			}
			viewModel.ResizeVideoView();
		}


		/// <summary>
		/// 最後のウインドウサイズ変化時の処理
		///  MainWindowと前面表示カメラ画面もサイズを再調整する
		/// </summary>
		private void OnSizeChangedLast()
		{
			// Only the call that brings the count to 0 proceeds.
			queuedOnSizeChangedLast--;
			if (queuedOnSizeChangedLast > 0)
				return;	// 実画面変更時の処理はかかっている他のイベントの動きに任せる

			MP4PlayerViewModel viewModel = (MP4PlayerViewModel)this.DataContext;
			if (this.IsVisible)
			{
				// The measured size is truncated by the int casts, e.g. 640.7 becomes 640.
				System.Windows.Size size = Util.VideoUtil.GetRealSize(VideoContentArea);
				viewModel.VideoContentAreaWidth = (int)size.Width;
				viewModel.VideoContentAreaHeight = (int)size.Height;
				viewModel.VideoView_Resize();

				// A zero or negative view size skips the hide, re-render and timer, leaving the
				// native window as it was.
				if(viewModel.ViewWidth > 0 && viewModel.ViewHeight > 0)
				{
					VideoUtil.EnableWindow((IntPtr)FEUICommonData.mp4Handle, false);
					VideoUtil.ShowWindow((IntPtr)FEUICommonData.mp4Handle, FEVideoCtrl.WindowShowStyle.Hide);

					VideoUtil.RerenderFormsControl(this, WinHostMain, FEUICommonData.mp4Handle, viewModel.ViewWidth, viewModel.ViewHeight);

					// Stop then Start resets the interval; resizes at 0s and 0.5s show the window
					// at 1.5s, not 1s.
					if (showTimer.IsEnabled)
					{ 
						showTimer.Stop();

					}

					showTimer.Start();

				}

				this.InvalidateVisual();
				// Brings this window to the front after every settled resize while visible.
				this.Activate();
			}
			else
			{
				VideoUtil.EnableWindow((IntPtr)FEUICommonData.mp4Handle, false);
				VideoUtil.ShowWindow((IntPtr)FEUICommonData.mp4Handle, FEVideoCtrl.WindowShowStyle.Hide);
			}
		}

		/// <summary>
		/// VideoViewがアクティブかどうか確認する
		/// </summary>
		private bool IsVideoViewActive()
		{
			// True only when the foreground window is the native video window itself.
			if (IntPtr.Equals(WindowsAPI.GetForegroundWindow(),(IntPtr)FEUICommonData.mp4Handle))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// view状態を監視する処理
		/// </summary>
		private void ActiveWindowMonitor_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Sets the culture of the pool thread before the work is moved to the UI thread.
			ICVUtil.SetupThreadCultureInfo(Thread.CurrentThread);

			if (!Dispatcher.CheckAccess())
			{
				// BeginInvoke does not block the timer thread; the re-entered call finds
				// dispatcher access and skips this branch.
				Dispatcher.BeginInvoke(new Action(() =>
				{
					this.ActiveWindowMonitor_Elapsed(sender, e);
				}));
				return;
			}
			// 自身がアクティブウインドウになったを検知した場合は、元の表示に戻す
			if (this.MP4PlayFullScreenCtrl != null
				&& !Application.Current.MainWindow.IsActive
				&& !this.MP4PlayFullScreenCtrl.IsActive 
				&& !IsVideoViewActive())
			{
				// 全画面表示コントロールではなく、他のウインドウがforegroundになったかを判定する
				Window window = Application.Current.Windows.OfType<Window>().SingleOrDefault(w => w.IsActive);
				// 他のウインドウがforegroundになったら、強制的にフルスクリーン表示を解除するようにする
				if (window == null)
				{
					changeNormalScreen();
				}
			}
		}
		/// <summary>
		/// 通常画面に戻す共通処理。
		/// </summary>
		private void changeNormalScreen()
		{
			// The null check inside the lock makes any second call a no-op once
			// MP4PlayFullScreenCtrl has been cleared.
			lock (this)
			{
				if (this.MP4PlayFullScreenCtrl == null)
				{
					return;
				}

				// 以下の処理の中でキーボートの押下　or メインウィウドクリックのハンドルルパラメータを追加する
				// その為ハードルルを削除する前にここのリスナ削除
				Application.Current.MainWindow.PreviewMouseLeftButtonUp -=PreviewMouseLeftButtonUpEventHandler;

				this.ActiveWindowMonitor.Stop();
				this.WindowStyle = WindowStyle.SingleBorderWindow;
				this.WindowState = this.orgWindowState;
				this.Left = this.orgWindow.X;
				this.Top = this.orgWindow.Y;
				// Width and Height pass through 100 before the saved values, so each property
				// first gets a different value even when the saved size equals the current one.
				this.Width = 100;
				this.Height = 100;
				this.Width = this.orgWindow.Width;
				this.Height = this.orgWindow.Height;

				// Must run while MP4PlayFullScreenCtrl is still non-null, because the removal
				// dereferences it.
				RemoveEventHandlerForFullScreen();

				//　フルスクリーンコントロールを非表示とする。
				if (this.MP4PlayFullScreenCtrl != null)
				{
					this.MP4PlayFullScreenCtrl.Visibility = Visibility.Hidden;
				}
				// A null field marks normal mode for every check in this class; the hidden control
				// window is not reused.
				this.MP4PlayFullScreenCtrl = null;
				
			}
		}

		/// <summary>
		/// 再生時刻スライダのマウスダウンイベント処理
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void PlaySlider_MouseDown(object sender, MouseButtonEventArgs e)
		{
			((MP4PlayerViewModel)DataContext).PlaySlider_MouseDown();
		}
		/// <summary>
		/// 再生時刻スライダのマウスアップイベント処理
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void PlaySlider_MouseUp(object sender, MouseButtonEventArgs e)
		{
			((MP4PlayerViewModel)DataContext).PlaySlider_MouseUp();
		}
		/// <summary>
		/// OSD表示ON/OFF
		/// </summary>
		/// <param name="sender">送信元デバイス(Window)</param>
		/// <param name="e">イベント情報</param>
		private void changeOSDButton_Click(object sender, RoutedEventArgs e)
		{
			ICVApplication.AppLogger.Debug("MP4Player:changeOSDButton_Click");
			
			// Reads the shared switch and passes its negation to the viewer; this method does not
			// write the switch.
			Boolean showOSD = !FEUICommonData.mp4OSDShowSwitch;
			AVViewerUI.myInstance.MP4Viewer_SetPlayOSD(showOSD);


			if (showOSD == true)
			{
				ChangeOSDButton.LoadBitmapSource("OSD_ON");
				ChangeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDOFF");
			}
			else
			{
				ChangeOSDButton.LoadBitmapSource("OSD_OFF");
				ChangeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDON");
				
			}

			// The video view is resized only while playback is in the Play state.
			if(FEUICommonData.mp4DataContainer.PlayState == FEDef.PlayStateType.Play)
			{ 
				((MP4PlayerViewModel)DataContext).ResizeVideoView();
			}
		}

	}
}
