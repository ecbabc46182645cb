/*
 * Code-behind for a settings panel where the user picks a view quality and, outside the AV viewer,
 * a displayed frame rate. The constructor fills its labels from the resource store, applies images
 * and colours, and then registers BroadcastEvent with the shared broadcast list; the finalizer
 * removes it again. Broadcast events either reapply the skin or close the panel through the view
 * model's cancel. Each time the panel becomes visible, its radio buttons are checked from the
 * current settings. The checked handlers pass the sender's Name to the view model, and setImage
 * and setColor walk the logical tree to restyle nested controls.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    [ViewModel("Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel.FEPcSettingCtrlViewModel")]
    [ChildView("main", "body", "FEPcSettingCtrl")]
    [ChildView("avvmain", "body", "FEPcSettingCtrl")]
    public partial class FEPcSettingCtrl : ControlViewBase
    {
        public FEPcSettingCtrl()
        {
            // The named elements used below exist only after InitializeComponent, so it has to run
            // before any label text is set.
            InitializeComponent();

            // A throw at any step in this block skips every step after it, including the handler
            // registration at the end, and the empty catch hides it.
            try
            {
                // ラベルテキスト取得
                titleLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.titleLabel");
                descriptionLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.descriptionLabel");
                reductionLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.reductionLabel");
                reductionOriginalLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.reductionOriginalLabel");
                reductionHighLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.reductionHighLabel");
                reductionMiddleLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.reductionMiddleLabel");
                reductionNormalLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.reductionNormalLabel");
                smoothingLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.smoothingLabel");
                smoothingOriginalLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.smoothingOriginalLabel");
                smoothingHighLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.smoothingHighLabel");
                smoothingMiddleLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.smoothingMiddleLabel");
                smoothingNormalLabel.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.smoothingNormalLabel");
                viewOriginalQualityRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.viewOriginalQualityRadioButton");
                viewHighQualityRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.viewHighQualityRadioButton");
                viewMiddleQualityRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.viewMiddleQualityRadioButton");
                viewNormalQualityRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.viewNormalQualityRadioButton");
                FrameRateGroupBoxEx.Text = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.DisplayingFrameRate");
                VideoRateRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.VideoRate");
                _15fpsRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.15fps");
                _10fpsRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.10fps");
                _5fpsRadioButton.Content = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("PcSettingView.5fps");

                // In AV viewer mode only the four quality buttons get the "RadioButton" style from
                // this control's resources; the frame-rate buttons keep their own style.
                if (FEUICommonData.isAVViewer == true)
                {
                    viewOriginalQualityRadioButton.Style = (Style)this.Resources["RadioButton"];
                    viewHighQualityRadioButton.Style = (Style)this.Resources["RadioButton"];
                    viewMiddleQualityRadioButton.Style = (Style)this.Resources["RadioButton"];
                    viewNormalQualityRadioButton.Style = (Style)this.Resources["RadioButton"];
                }
                
                // 画像設定
                setImage();

                // カラー設定
                setColor();

                // Registration comes after labels, images and colours are set, so SkinChange and
                // the closing events reach a fully built control.
                FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Removes the handler that the constructor registered.
        /// </summary>
        ~FEPcSettingCtrl()
        {
            FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }

        /// <summary>
        /// Broadcast Event
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            // Any event type not listed below is ignored.
            switch(type)
            {
                // A skin change reapplies colours and then images; both read from the resource
                // store again, so the new skin's values take effect.
                case BroadcastEventType.SkinChange:
                    setColor();
                    setImage();
                    break;

                // Once index selection completes, the panel closes only when a data container
                // exists and its view mode is Main.
                case BroadcastEventType.IndexSelectComp:
                    if(FEUICommonData.dataContainer != null)
                    {
                        if(FEDef.ViewModeType.Main == FEUICommonData.dataContainer.ViewMode)
                        {
                            closePcSetting();
                        }
                    }
                    break;

                case BroadcastEventType.SDKModeChange:
                    if(FEUICommonData.dataContainer != null)
                    {
                        // Switching the SDK to ARCHIVE mode closes the panel, while any other mode
                        // leaves it open.
                        if(FEDef.DisplayMode.ARCHIVE == FEUICommonData.dataContainer.GetSDKMode())
                        {
                            closePcSetting();
                        }
                    }
                    break;

                case BroadcastEventType.ChangeViewAreaType:
                    // Any change of view area type closes the panel with no further check.
                    closePcSetting();
                    break;
            }
        }
                
        /// <summary>
        /// No work is done when the view opens; the radio state is refreshed in
        /// PcSettingView_VisibleChanged instead.
        /// </summary>
        public override void OnViewOpen(ViewChangeEventArgs args)
        {
        }

        /// <summary>
        /// View notifications are accepted and ignored.
        /// </summary>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
        }

        /// <summary>
        /// close
        /// </summary>
        private void closePcSetting()
        {
            // Closing goes through the view model's cancel with a null argument; if DataContext is
            // not an FEPcSettingCtrlViewModel, nothing happens.
            FEPcSettingCtrlViewModel vm = this.DataContext as FEPcSettingCtrlViewModel;
            if(vm != null)
                vm.cancel(null);
        }


        /// <summary>
        /// 画像設定
        /// </summary>
        private void setImage()
        {
            // 上部の枠線
            (TopPanel.Background as ImageBrush).ImageSource = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetBitmapSource("ConfigView.Top");
            
            // The AV viewer uses the PcSettingView button bitmaps and skips the radio images. Any
            // other viewer uses the TriggerActionSettingDialog bitmaps and then loads the radio
            // image into every nested RadioButtonEx.
            if (FEUICommonData.isAVViewer == true)
            {
                setButton.LoadBitmapSource("PcSettingView.Set");
                cancelButton.LoadBitmapSource("PcSettingView.Cancel");
            }
            else
            {
                setButton.LoadBitmapSource("TriggerActionSettingDialog.Set");
                cancelButton.LoadBitmapSource("TriggerActionSettingDialog.Cancel");
                setImage(this);
            }
        }
        
        /// <summary>
        /// 画像設定(親子用)
        /// </summary>
        /// <param name="obj"></param>
        private void setImage(DependencyObject obj)
        {
            // Children are visited depth-first, and the recursion runs before the type check, so a
            // RadioButtonEx at any depth gets "ConfigView.Radio". Logical children that are not
            // DependencyObjects, such as plain string content, are skipped.
            foreach(object child in LogicalTreeHelper.GetChildren(obj))
            {
                if(child is DependencyObject)
                {
                    setImage((DependencyObject)child);

                    // ラジオボタン
                    RadioButtonEx rb = child as RadioButtonEx;
                    if(rb != null)
                    {
                        rb.LoadBitmapSource("ConfigView.Radio");
                    }
                }
            }
        }
        
        /// <summary>
        /// 色設定
        /// </summary>
        private void setColor()
        {
            // 背景色
            this.Background = new SolidColorBrush(Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetColor("ConfigView.ViewBg"));

            // 下部の線
            BottomLine.Stroke = new SolidColorBrush(Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetColor("ConfigView.GroupBoxLine"));

            // This recursive pass gives every TextBlock and RadioButtonEx below this control the
            // "ConfigView.Text" colour.
            setColor(this);
        }
        
        private void setColor(DependencyObject obj)
        {
            // 文字色
            Color color = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetColor("ConfigView.Text");

            foreach(object child in LogicalTreeHelper.GetChildren(obj))
            {
                if(child is DependencyObject)
                {
                    setColor((DependencyObject)child);

                    // テキスト
                    TextBlock tb = child as TextBlock;
                    if(tb != null)
                    {
                        tb.Foreground = new SolidColorBrush(color);
                    }


                    // ラジオボタン
                    RadioButtonEx rb = child as RadioButtonEx;
                    if(rb != null)
                    {
                        rb.Foreground = new SolidColorBrush(color);
                    }
                }
            }
        }

        /// <summary>
        /// ビューの表示、非表示が切り替わった時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PcSettingView_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only becoming visible triggers a refresh; hiding the panel changes nothing.
            if(Visibility == Visibility.Visible)
            {
                // Each button is compared with the current quality, so at most one is checked. For
                // example, High checks only viewHighQualityRadioButton and sets the other three to
                // false. A value that matches none of the four leaves all of them unchecked.
                ViewQuality viewQuality = FEUICommonData.viewFunctions.GetViewQuality();
                viewOriginalQualityRadioButton.IsChecked = (ViewQuality.Original == viewQuality);
                viewHighQualityRadioButton.IsChecked = (ViewQuality.High == viewQuality);
                viewMiddleQualityRadioButton.IsChecked = (ViewQuality.Middle == viewQuality);
                viewNormalQualityRadioButton.IsChecked = (ViewQuality.Normal == viewQuality);
                // The AV viewer does not read the frame rate, so its frame-rate buttons are not
                // updated and focus is not moved.
                if(FEUICommonData.isAVViewer == false)
                {
                    FrameRate frameRate = FEUICommonData.viewFunctions.GetFrameRate();
                    VideoRateRadioButton.IsChecked = (FrameRate.VideoRate == frameRate);
                    _15fpsRadioButton.IsChecked = (FrameRate._15fps == frameRate);
                    _10fpsRadioButton.IsChecked = (FrameRate._10fps == frameRate);
                    _5fpsRadioButton.IsChecked = (FrameRate._5fps == frameRate);

                    // Focus moves to the cancel button after every radio state has been set.
                    cancelButton.Focus();
                }
            }
        }

        /// <summary>
        /// QualityRadio_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QualityRadio_Checked(object sender, RoutedEventArgs e)
        {
            // The view model picks the quality from the sender's Name, for example
            // "viewHighQualityRadioButton", so renaming a button in the markup changes the value
            // passed on.
            FEPcSettingCtrlViewModel vm = this.DataContext as FEPcSettingCtrlViewModel;
            RadioButton itm = sender as RadioButton;
            vm.QualityRadio_CheckedChanged(itm.Name);
        }

        /// <summary>
        /// VideoRateRadio_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VideoRateRadio_Checked(object sender, RoutedEventArgs e)
        {
            // In the AV viewer, frame-rate checks are never passed to the view model; otherwise
            // the sender's Name is passed, just as for quality.
            if(FEUICommonData.isAVViewer == false)
            {
                FEPcSettingCtrlViewModel vm = this.DataContext as FEPcSettingCtrlViewModel;
                RadioButton itm = sender as RadioButton;
                vm.VideoRateRadio_CheckedChanged(itm.Name);
            }
        }
    }
}
