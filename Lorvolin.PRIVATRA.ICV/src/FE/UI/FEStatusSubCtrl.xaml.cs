/*
 * Builds the status sub-view and styles it from ICVResource. The constructor assigns a
 * FEStatusSubCtrlViewModel as DataContext, fills in localized captions, then calls SetColor and
 * LoadImages. SetColor walks the logical tree and recolors group boxes, buttons, progress bars and
 * a fixed set of named text blocks. LoadImages assigns button bitmaps and a shared image brush for
 * the capacity bars. ChangeButtonImageDayNight repeats both steps.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// FEステータス-サブビューのインターフェース実装
    /// </summary>
    public partial class FEStatusSubCtrl : ControlViewBase
    {
        #region Constructors

        public FEStatusSubCtrl()
        {
            InitializeComponent();

            // if the current assembly is instantiated in the context of the WPF Designer in VisualStudio, return.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                // In the designer the constructor stops here, so no view model, captions, colors
                // or images are applied.
                return;
            }

            this.DataContext = new FEStatusSubCtrlViewModel();

            remainLabel.Text = ICVResource.GetString("StatusSubView.remainLabel");
            statusLabel.Text = ICVResource.GetString("StatusSubView.statusLabel");

            this.batteryRefreshButton.Content = ICVResource.GetString("StatusSubView.batteryRefreshButton");
            this.bgPeriodGroupBox.Header = ICVResource.GetString("StatusSubView.backgroundPriodGroupBoxLabel");
            this.lastErrorButton.Content = ICVResource.GetString("StatusSubView.LastErrorButton");
            // Both last-error buttons get the same caption key; LoadImages also gives both the
            // StandardButton bitmap.
            this.lastErrorButtonVer25.Content = ICVResource.GetString("StatusSubView.LastErrorButton");

            this.SetColor();
            this.LoadImages();
        }

        #endregion

        #region Public methods

        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            ICVApplication.AppLogger.Trace("");
        }

        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {

        }

        /// <summary>
        /// Method for App color setting
        /// </summary>
        private void SetColor()
        {
            // The background is set before the tree walk because each GroupBoxEx copies
            // this.Background.
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));

            this.SetColor(this);
        }

        private void SetColor(DependencyObject obj)
        {
            try
            {
                foreach (var child in LogicalTreeHelper.GetChildren(obj))
                {
                    if (child is DependencyObject)
                    {
                        // Descendants are styled before the child itself, so the `continue` below
                        // skips only the current text block, not its subtree.
                        SetColor((DependencyObject)child);

                        TextBlock textBlock = child as TextBlock;
                        if (textBlock != null)
                        {
                            // These three labels keep whatever foreground they already have,
                            // because `continue` skips the remaining checks for this child.
                            if (textBlock.Name == "remainLabel" ||
                                textBlock.Name == "remainTimeLabel" ||
                                textBlock.Name == "bgPeriodTimeLabel")
                            {
                                continue;
                            }
                            else
                            {
                                // Only these five names get the TotalCapacityText color; any other
                                // TextBlock falls through with its foreground unchanged.
                                if (textBlock.Name == "capacityLabel1" ||
                                    textBlock.Name == "capacityLabel2" ||
                                    textBlock.Name == "capacityUnitLabel1" ||
                                    textBlock.Name == "capacityUnitLabel2" ||
                                    textBlock.Name == "statusLabel")
                                {
                                    textBlock.Foreground = new SolidColorBrush(ICVResource.GetColor("StatusSubView.TotalCapacityText"));
                                }
                            }
                        }

                        var groupBoxEx = child as Lorvolin.PRIVATRA.ICV.WPF.CustomControl.GroupBoxEx;
                        if (groupBoxEx != null)
                        {
                            groupBoxEx.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                            groupBoxEx.Background = this.Background;
                            groupBoxEx.LineColorInHighlighted = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxHighlightLine"));
                            groupBoxEx.LineColorInShaded = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxShadeLine"));
                        }

                        var btnCtrl = child as Lorvolin.PRIVATRA.ICV.WPF.CustomControl.FocusButton;
                        if (btnCtrl != null)
                        {
                            btnCtrl.NormalTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
                            btnCtrl.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
                        }

                        var progress = child as System.Windows.Controls.ProgressBar;
                        if (progress != null)
                        {
                            // Only the bar's background is set here; its foreground image brush
                            // comes from LoadImages, so the two methods touch separate properties.
                            progress.Background = new System.Windows.Media.SolidColorBrush(
                                                        ICVResource.GetColor("OfficerInfoSubView.ControlBg"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void LoadImages()
        {
            this.lastErrorButtonVer25.LoadBitmapSource("StandardButton");
            this.lastErrorButton.LoadBitmapSource("StandardButton");
            this.batteryRefreshButton.LoadBitmapSource("ShortButton");

            // ファイル容量 BAR
            var brush = new System.Windows.Media.ImageBrush(ICVResource.GetBitmapSource("PropertyView.ProgressBar"));
            // One ImageBrush instance is shared by both capacity bars, so both show the same
            // bitmap.
            this.cardCapacityProgressBar.Foreground = brush;
            this.cardCapacityProgressBarBWC.Foreground = brush;
        }

        public void ChangeButtonImageDayNight()
        {
            // Images are loaded before colors, the reverse of the constructor's order; the two
            // methods set different properties, so either order gives the same result.
            this.LoadImages();
            this.SetColor();
        }

        #endregion

    }
}
