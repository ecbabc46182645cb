/*
 * Provides a topmost, draggable overlay window that shows either video playback controls or
 * snapshot controls during full-screen viewing. The constructor loads button images and tooltips,
 * then picks the mode; in video mode the grids are bound to the data of the shared video view. A
 * slider is lent to the window through PlaySlider: setting it adds it to SliderGrid, and reading
 * it removes it and hands it back. Closing while visible only hides the window and notifies the
 * archive control, so the same instance stays reusable.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using System.ComponentModel;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    [ParentView("PlayFullScreenCtrl")]
    public partial class PlayFullScreenCtrl : DragControlWindow
    {
        public SliderEx PlaySlider
        {
            set
            {
                // Focus is turned off on child 0, which is the slider just added only when the
                // grid was empty before this set.
                SliderGrid.Children.Add(value);
                ((SliderEx)SliderGrid.Children[0]).Focusable = false;
            }
            get
            {
                if (SliderGrid.Children.Count > 0)
                {
                    SliderEx slider = (SliderEx)SliderGrid.Children[0];
                    // Reading detaches the slider so it can be placed in another parent, because a
                    // WPF element can have only one visual parent.
                    SliderGrid.Children.Clear();
                    return slider;
                }
                // A second read in a row returns null because the first read emptied the grid.
                return null;
            }
        }

        public PlayFullScreenCtrl(bool isSnapshotCtrl)
        {
            InitializeComponent();
            // In the designer, setup stops after InitializeComponent, so no resources or shared
            // video view are touched.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }
            setImage();
            setToolTip();
            showControl(isSnapshotCtrl);
            Topmost = true;
        }

        /// <summary>
        /// 画像設定
        /// </summary>
        private void setImage()
        {
            normalScreenButton.LoadBitmapSource("FullScreen_ToNormalScreen");
            normalScreenButton2.LoadBitmapSource("FullScreen_ToNormalScreen");
            prevButton.LoadBitmapSource("FullScreen_PrevChannel");
            nextButton.LoadBitmapSource("FullScreen_NextChannel");
        }

        /// <summary>
        /// ツールチップ設定
        /// </summary>
        private void setToolTip()
        {
            normalScreenButton.ToolTip = ICVResource.GetString("IDS_TOOLTIP_NORMALSCREEN");
            normalScreenButton2.ToolTip = ICVResource.GetString("IDS_TOOLTIP_NORMALSCREEN");
        }

        /// <summary>
        /// Centers the window horizontally over the main window and sets Top to 80 below the
        /// owner's height; for example, owner width 1280, own width 400 and owner screen X 100 give
        /// Left = 640 - 200 + 100 = 540.
        /// </summary>
        private void setPosition(object sender, EventArgs e)
        {
            Owner = Application.Current.MainWindow;

            Top = Owner.ActualHeight - 80;
            Left = Owner.ActualWidth / 2 - ActualWidth / 2 + Owner.PointToScreen(new Point(0, 0)).X;

            UpdateLayout();
        }

        /// <summary>
        /// コントロール表示
        /// </summary>
        /// <param name="isSnapshotCtrl">true:スナップショット用,false:通常用</param>
        public void showControl(bool isSnapshotCtrl)
        {
            if (isSnapshotCtrl)
            {
                ((ImageBrush)Background).ImageSource = null;
                VideoCtrlGrid.Visibility = Visibility.Hidden;
                SnapshotCtrlGrid.Visibility = Visibility.Visible;
            }
            else
            {
                ((ImageBrush)Background).ImageSource = ICVResource.GetBitmapSource("FullScreen_Back");
                VideoCtrlGrid.Visibility = Visibility.Visible;
                SnapshotCtrlGrid.Visibility = Visibility.Hidden;

                // Video mode casts the shared video view to FEVideoCtrl to get the camera name
                // data, and binds the buttons and grid to the view's own DataContext.
                CameraNameGrid.DataContext = ((FEVideoCtrl)FEUICommonData.videoView).GetFECammeraChannelButtonCtrlViewModel();
                prevButton.DataContext = FEUICommonData.videoView.DataContext;
                nextButton.DataContext = FEUICommonData.videoView.DataContext;
                VideoCtrlGrid.DataContext = FEUICommonData.videoView.DataContext;
            }
            ShowInTaskbar = false;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove needs the left button to be down, so the drag starts only while it is still
            // pressed.
            if (MouseButtonState.Pressed != e.ButtonState)
            {
                return;
            }
            DragMove();
        }

        /// <summary>
        /// 終了処理を実装する。
        /// </summary>
        public override void OnViewClose()
        {
            // Emptying the grid on close releases any slider still held.
            SliderGrid.Children.Clear();
        }

        private void ChangeDateTimeLabel(object sender, RoutedEventArgs e)
        {
            // Hidden rather than Collapsed keeps the label's layout space, so the bar does not
            // shift when toggled.
            dateTimeLabel.Visibility = dateTimeLabel.Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
        }

        private void normalScreenButton_Click(object sender, RoutedEventArgs e)
        {
            NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "ChangeNormalScreen");
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // A visible window cancels the close, hides, and tells the archive control; an already
            // hidden window closes normally.
            if (Visibility == System.Windows.Visibility.Visible)
            {
                e.Cancel = true;
                Hide();
                NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "PlayFullScreenClose");
            }
            base.OnClosing(e);
        }
    }
}
