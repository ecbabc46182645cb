/*
 * A topmost, taskbar-hidden window that shows the playback controls for an MP4PlayerView in
 * full-screen mode and can be dragged with the left mouse button. It reuses the player's data
 * contexts, so its slider and control panel act on the same view models as the normal view. The
 * slider handlers call MP4PlayerViewModel methods directly on that shared context. The OSD button
 * passes the negation of FEUICommonData.mp4OSDShowSwitch to AVViewerUI; this window never writes
 * that flag itself. Returning to the normal screen is left to MP4PlayerView, which is notified
 * both by the button and by any close request while the window is visible. setPosition centres the
 * window on the main window; for example, an owner 1920 wide at screen X 0 and a window 600 wide
 * give Left = 960 − 300 + 0 = 660.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.AVViewer.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    /// <summary>Logique d'interaction pour MP4PlayFullScreenCtrl.xaml</summary>
    [ParentView("MP4PlayFullScreenCtrl")]
    public partial class MP4PlayFullScreenCtrl : DragControlWindow
    {
        #region コンストラクタ
        /// <summary>
        /// Chains with a null view. In that case none of the data contexts are taken from a player.
        /// </summary>
        public MP4PlayFullScreenCtrl()
            : this(null)
        {
        }

        public MP4PlayFullScreenCtrl(MP4PlayerView mp4View)
        {
            InitializeComponent();

            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return;

            if (mp4View != null)
            {
                // ウィンドウ全体の DataContext を共有
                this.DataContext = mp4View.DataContext;

                // コントロールを分離させているため個別にDataContextをセットする。
                VideoCtrlGrid.DataContext = mp4View.DataContext;
                // The panel takes the player's PlayCtrlPanel context, which may differ from the
                // window-level context set above.
                PlayCtrlPanel.DataContext = mp4View.PlayCtrlPanel.DataContext;
            }
            setImage();
            setToolTip();
            showControl();
            this.Topmost = true;
        }
        #endregion

        #region メソッド

        #region UI初期化

        /// <summary>
        /// The first statement requires the Background set in XAML to be an ImageBrush. The as-cast
        /// would otherwise yield null and throw.
        /// </summary>
        private void setImage()
        {
            // ウィンドウ画像
            (this.Background as ImageBrush).ImageSource = ICVResource.GetBitmapSource("FullScreen_Back");
            // ウィンドウ背景色
            this.Background = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("VideoView.ViewBg"));

            PlayCtrlPanel.Background = new ImageBrush(ICVResource.GetBitmapSource("Background_FullScreenMode"));

            // The icon shows the current OSD state, and the tooltip names the opposite action the
            // button will perform.
            if (FEUICommonData.mp4OSDShowSwitch)
            {
                this.changeOSDButton.LoadBitmapSource("OSD_ON");
                this.changeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDOFF");
            }
            else
            {
                this.changeOSDButton.LoadBitmapSource("OSD_OFF");
                this.changeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDON");
            }

            this.normalScreenButton.LoadBitmapSource("FullScreen_ToNormalScreen");

            this.playSlider.SetThumbImage("VideoView_SliderThumb");
        }

        private void setToolTip()
        {
            this.normalScreenButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_NORMALSCREEN");
        }
        #endregion

        #region 位置調整
        /// <summary>
        /// フルスクリーンの位置設定
        /// </summary>
        private void setPosition(object sender, EventArgs e)
        {
            // 親ウィンドウ
            this.Owner = Application.Current.MainWindow;
            //下部から80px
            this.Top = this.Owner.ActualHeight - 80;
            //中にする
            this.Left = (this.Owner.ActualWidth / 2) - (this.ActualWidth / 2) + this.Owner.PointToScreen(new Point(0, 0)).X;
        }
        #endregion

        #region コントロール制御
        /// <summary>
        /// Hiding the taskbar entry keeps the full-screen control window from appearing as a
        /// separate taskbar item.
        /// </summary>
        private void showControl()
        {
            //表示
            this.VideoCtrlGrid.Visibility = System.Windows.Visibility.Visible;
            //プレイフルスクリーン表示モードのアイコンを非表示
            this.ShowInTaskbar = false;
        }
        #endregion
        #endregion

        #region イベント
        /// <summary>
        /// ウィンドウのマウスダウンイベント。
        /// ウィンドウの移動
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // DragMove throws InvalidOperationException unless the left button is down, so the
            // call is skipped for any other state.
            if (e.ButtonState != MouseButtonState.Pressed)
            {
                return;
            }

            this.DragMove();
        }

        #region OnControlClose
        public override void OnViewClose()
        {
            // Clearing SliderGrid removes the slider from this window when the view closes.
            SliderGrid.Children.Clear();
        }
        #endregion

        /// <summary>
        /// 通常スクリーンに切り替えボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void normalScreenButton_Click(object sender, RoutedEventArgs e)
        {
            ICVApplication.AppLogger.Debug("MP4PlayerFull:normalScreenButton_Click");
            // The player view is addressed by name and message ID rather than by reference.
            NavigatorManager.WindowNotify("MP4PlayerView", MP4PlayerView.MP4PlayerViewMsgID_ChangeNormalScreen);
        }

        /// <summary>
		/// OSD表示／非表示切替ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void changeOSDButton_Click(object sender, RoutedEventArgs e)
        {
            ICVApplication.AppLogger.Debug("MP4PlayerFull:changeOSDButton_Click");
            // The new state is derived from the shared flag rather than from this button's icon,
            // so the two stay consistent if the flag was changed elsewhere.
            var showOSD = !FEUICommonData.mp4OSDShowSwitch;
            AVViewerUI.myInstance.MP4Viewer_SetPlayOSD(showOSD);

            if (showOSD)
            {
                this.changeOSDButton.LoadBitmapSource("OSD_ON");
                this.changeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDOFF");
            }
            else
            {
                this.changeOSDButton.LoadBitmapSource("OSD_OFF");
                this.changeOSDButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_OSDON");
            }

            // The view model is asked to resize the video view only while playback is paused.
            if (FEUICommonData.mp4DataContainer.PlayState == FEDef.PlayStateType.Pause)
            {
                ((MP4PlayerViewModel)(this.DataContext)).ResizeVideoView();
            }
        }

        /// <summary>
        /// 再生シークバーのマウスダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlaySlider_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((MP4PlayerViewModel)(this.DataContext)).PlaySlider_MouseDown();
        }

        /// <summary>
        /// 再生シークバーのマウスアップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlaySlider_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((MP4PlayerViewModel)(this.DataContext)).PlaySlider_MouseUp();
        }

        /// <summary>
		/// Close処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
        {
            // A close request on a visible window is cancelled. The window is hidden instead, and
            // the player view is told to switch back to normal screen. Once hidden, the window
            // closes normally.
            if (this.Visibility == Visibility.Visible)
            {
                e.Cancel = true;
                this.Hide();
                NavigatorManager.ControlNotify("MP4PlayerView", "ChangeNormalScreen");
            }

            // The base handler runs in both cases and sees the Cancel value set above.
            base.OnClosing(e);
        }
        #endregion
    }
}
