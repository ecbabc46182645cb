/*
 * View model that gets the AV viewer archive controller API from "ControllerProcess" when
 * constructed and forwards main-view visibility changes to FEUICommonData.iStealthApp.
 */
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    public class BEPlayerFormViewModel : ViewModelBase
    {
        IICVAVVArchiveControllerAPI ctrlApi{ get; set; }
        public BEPlayerFormViewModel()
        {
            ctrlApi = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>("ControllerProcess");
        }

        public void MainViewVisibleChanged(bool visible)
        {
            FEUICommonData.iStealthApp.MainView_VisibleChanged(visible);
        }
    }
}
