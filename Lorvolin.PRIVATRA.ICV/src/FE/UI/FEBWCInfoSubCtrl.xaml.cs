using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// FE BWC情報-サブビュー: the body-worn cameras connected now or paired, chosen by the two
    /// radio buttons, and the button that clears the pairings.
    /// </summary>
    public partial class FEBWCInfoSubCtrl : ControlViewBase
    {
        public FEBWCInfoSubCtrl()
        {
            InitializeComponent();

            // if the current assembly is instantiated in the context of the WPF Designer in VisualStudio, return.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            this.DataContext = new FEBWCInfoSubCtrlViewModel();

            this.connectRadioButton.Content = ICVResource.GetString("BWCInfoSubView.Connect");
            this.paringRadioButton.Content = ICVResource.GetString("BWCInfoSubView.Paring");
            this.clearButton.Content = ICVResource.GetString("BWCInfoSubView.Clear");
            this.noColumn.Header = ICVResource.GetString("BWCInfoSubView.No");
            this.serialNumberColumn.Header = ICVResource.GetString("BWCInfoSubView.SerialNumber");
            this.modelNameColumn.Header = ICVResource.GetString("BWCInfoSubView.ModelName");
            this.macAddressColumn.Header = ICVResource.GetString("BWCInfoSubView.MACAddress");

            this.ChangeButtonImageDayNight();
            // The connected list is shown first.
            this.connectRadioButton.IsChecked = true;
        }

        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            ICVApplication.AppLogger.Trace("");
        }

        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
        }

        /// <summary>
        /// 昼／夜設定の切り替え時に背景色とボタン画像を設定し直す
        /// </summary>
        public void ChangeButtonImageDayNight()
        {
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));
            this.clearButton.LoadBitmapSource("PropertyView.Button");
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            FEBWCInfoSubCtrlViewModel vm = this.DataContext as FEBWCInfoSubCtrlViewModel;
            if (vm != null)
            {
                vm.connectRadioButton_CheckedChanged(((RadioButton)sender).Name);
            }
        }
    }
}
