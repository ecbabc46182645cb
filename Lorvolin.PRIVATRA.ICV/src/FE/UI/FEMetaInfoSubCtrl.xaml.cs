/*
 * Builds the metadata sub-panel. Its GPS, radar and GPIO group headers and labels come from
 * ICVResource strings, and its Mute and Camera headers are fixed text. The constructor attaches a
 * new FEMetaInfoSubCtrlViewModel as data context, then applies theme colors and the combo box
 * drop-down image. SetColor() sets the background and two divider line strokes, then walks the
 * logical tree recursively, assigning brushes by control type; group boxes copy the background
 * that was set first. ChangeButtonImageDayNight reruns both passes for a day/night switch. A
 * visibility handler moves focus to the control when it becomes visible.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// FEMetaInfoSubCtrlクラス
    /// </summary>
    public partial class FEMetaInfoSubCtrl : ControlViewBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FEMetaInfoSubCtrl()
        {
            this.InitializeComponent();


            // In the designer, the default metadata value of IsInDesignModeProperty is true, so
            // the constructor returns here. No view model, resource text, colors or images are set
            // up.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            // The view model is created per control instance and is never replaced in this class.
            this.DataContext = new FEMetaInfoSubCtrlViewModel();
            
            this.gpsGroupBox.Header = ICVResource.GetString("MetaInfoSubView.GPS");
            this.gpsSpeedLabel.Text = ICVResource.GetString("MetaInfoSubView.Speed");
            this.latitudeLabel.Text         = ICVResource.GetString("MetaInfoSubView.Latitude");
            this.longitudeLabel.Text        = ICVResource.GetString("MetaInfoSubView.Longitude");
            this.raderGroupBox.Header = ICVResource.GetString("MetaInfoSubView.Radar");
            this.ownLabel.Text = ICVResource.GetString("MetaInfoSubView.Own");
            // The target label and the target setting label read the same resource key, so they
            // always show the same text.
            this.targetLabel.Text           = ICVResource.GetString("MetaInfoSubView.Target");
            this.targetSettingLabel.Text    = ICVResource.GetString("MetaInfoSubView.Target");
            this.gpioGroupBox.Header = ICVResource.GetString("MetaInfoSubView.GPIO");
			// These two headers are literal strings rather than resource lookups, so they stay the
			// same whatever ICVResource returns.
			this.muteGroupBox.Header = "Mute";
			this.cameraGroupBox.Header = "Camera";

			// SetColor runs before SetButtonFace. ChangeButtonImageDayNight keeps the same order.
			SetColor();
            SetButtonFace();
        }
        /// <summary>
        /// 画面表示前の処理
        /// </summary>
        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            ICVApplication.AppLogger.Trace("");
        }

        /// <summary>
        /// ViewModel層からのメッセージ受信処理
        /// </summary>
        /// <param name="sender">Navigator</param>
        /// <param name="args">イベントハンドラー</param>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
        }

        /// <summary>
        /// 画面表示時の全体設定
        /// </summary>
        private void SetColor()
        {
            // Background（ユーザコントロールなので、無色にしているコントロールがあるので全部ここで色設定する）
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));

            // The two divider lines use the same color keys as the GroupBoxEx lines colored in the
            // tree walk, so they match the group box borders.
            this.ShadeLine.Stroke = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxShadeLine"));
            this.HighLightLine.Stroke = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxHighlightLine"));

            // The recursive pass runs after Background is assigned, because every GroupBoxEx it
            // reaches copies that brush.
            SetColor(this);
        }

        /// <summary>
        /// 画面全体の背景、ボーダーを再帰的に設定
        /// </summary>
        /// <param name="obj">対象オブジェクト</param>
        private void SetColor(DependencyObject obj)
        {
            try
            {
                // The walk is depth-first: descendants are colored before the child itself. Each
                // type test is a separate if, so an element that matches more than one receives
                // every matching assignment.
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    if (child is DependencyObject)
                    {
                        SetColor((DependencyObject)child);

                        // TextBlock
                        if (child is TextBlock)
                        {
                            ((TextBlock)child).Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                        }
                        // Lavel
                        if (child is Label)
                        {
                            // The label whose Name equals muteTextBox's Name is skipped. Its
                            // foreground and background are left untouched by this pass, while
                            // every other Label gets the OfficerInfoSubView control colors.
                            if (!((Label)child).Name.Equals(this.muteTextBox.Name))
                            {
                                ((Label)child).Foreground = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlText"));
                                ((Label)child).Background = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlBg"));
                            }
                        }
                        // コンボボックス
                        if (child is WPF.CustomControl.ComboBoxEx2)
                        {
                            ((WPF.CustomControl.ComboBoxEx2)child).Foreground
                                = new SolidColorBrush(ICVResource.GetColor("MetaInfoSubView.ComboBoxNormalText"));
                            ((WPF.CustomControl.ComboBoxEx2)child).Background
                                = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlBg"));
                            ((WPF.CustomControl.ComboBoxEx2)child).ForeColorInDisabled
                                = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableText"));
                            ((WPF.CustomControl.ComboBoxEx2)child).BackColorInDisabled
                                = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableBg"));
                        }

                        // グループボックスExクラス
                        if (child is WPF.CustomControl.GroupBoxEx)
                        {
                            ((WPF.CustomControl.GroupBoxEx)child).Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                            ((WPF.CustomControl.GroupBoxEx)child).Background = this.Background;

                            ((WPF.CustomControl.GroupBoxEx)child).LineColorInHighlighted = new SolidColorBrush(
                                ICVResource.GetColor("PropertyView.GroupBoxHighlightLine"));
                            ((WPF.CustomControl.GroupBoxEx)child).LineColorInShaded = new SolidColorBrush(
                                ICVResource.GetColor("PropertyView.GroupBoxShadeLine"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // リソースクラスで例外がthrowされるので、外側でcatchする
                throw ex;
            }
        }

        /// <summary>
        /// 昼夜モード切り替え時
        /// </summary>
        public void ChangeButtonImageDayNight()
        {
            // Both passes build new brushes and reload the image from the resources current at
            // call time. This is how the panel follows a day/night switch.
            this.SetColor();
            this.SetButtonFace();
        }

        /// <summary>
        /// ボタンの画像設定
        /// </summary>
        private void SetButtonFace()
        {
            // Only the target setting combo box gets a drop-down image. Other ComboBoxEx2 controls
            // receive colors but no image here.
            this.targetSettingComboBox.LoadBitmapSource("ComboBox.DropDown");
        }

        /// <summary>
        /// 表示・非表示
        /// </summary>
        private void Control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This tests the control's own Visibility property rather than the event's new value.
            // Focus is requested whenever the event fires while that property is Visible.
            if (this.Visibility == Visibility.Visible)
            {
                this.Focus();
            }
        }
    }
}
