using System.ComponentModel;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;

namespace Lorvolin.PRIVATRA.ICV.FE.UI.View.Dialog
{
    [ParentView("QRcodeDialog")]
    /// <summary>
    /// Shows the login QR code of officer 1 or 2 in one of three sizes; the view model builds the
    /// code, the dialog closes when the view model sets its DialogResult.
    /// </summary>
    public partial class QRcodeDialog : DragControlWindow
    {
        public QRcodeDialog()
        {
            this.InitializeComponent();

            QRcodeDialogViewModel vm = new QRcodeDialogViewModel();
            vm.PropertyChanged += this.ViewModel_PropertyChanged;
            this.DataContext = vm;

            this.WindowTitle.Text = ICVResource.GetString("QRcodeDialog.Title");
            this.officer1Button.Content = ICVResource.GetString("QRcodeDialog.Officer1");
            this.officer2Button.Content = ICVResource.GetString("QRcodeDialog.Officer2");
            this.largeButton.Content = ICVResource.GetString("QRcodeDialog.Large");
            this.mediumButton.Content = ICVResource.GetString("QRcodeDialog.Medium");
            this.smallButton.Content = ICVResource.GetString("QRcodeDialog.Small");
            this.closeButton.LoadBitmapSource("ErrorDialog_Cancel");

            // Officer 1's code is shown first, at the size chosen last time.
            vm.showQRcode(true);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DialogResult" && ((QRcodeDialogViewModel)sender).DialogResult == true)
            {
                this.Close();
            }
        }
    }
}
