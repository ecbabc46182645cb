namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using System;
    using System.Text;
    using Lorvolin.PRIVATRA.ICV.APFW.Resource;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.SDK;

    /// <summary>
    /// FE ステータスサブ画面 ViewModel: the card capacity left (time and share), the start time of
    /// the file being played and the messages of the VPU, newest last.
    /// </summary>
    public class FEStatusSubCtrlViewModel : ViewModelBase
    {
        private readonly StringBuilder statusText = new StringBuilder();

        public string StatusText { get { return this.statusText.ToString(); } }

        /// <summary>Recording time left on the card, "h:mm".</summary>
        public string RemainTime { get; private set; }

        /// <summary>Share of the card left, 0 to 100.</summary>
        public double RemainPercent { get; private set; }

        public string RemainPercentText { get; private set; }

        /// <summary>Local start time of the file being played (empty when none).</summary>
        public string PlayFileTime { get; private set; }

        public FEStatusSubCtrlViewModel()
        {
            this.RemainTime = string.Empty;
            this.RemainPercentText = string.Empty;
            this.PlayFileTime = string.Empty;
        }

        public void ConnectVPU()
        {
            this.statusText.Clear();
            this.RaisePropertyChanged("StatusText");
            this.UpdateCardCapacityRemainTime();
        }

        public void ChangeInternalMode()
        {
            this.UpdateCardCapacityRemainTime();
        }

        public void ChangeBWCUsbMode()
        {
            this.UpdateCardCapacityRemainTime();
        }

        public void ChangedCardSlotInfo()
        {
            this.UpdateCardCapacityRemainTime();
        }

        /// <summary>
        /// Reads the capacity of the card in use; without one (no view functions or no card) the
        /// values are emptied.
        /// </summary>
        public void UpdateCardCapacityRemainTime()
        {
            CapacityInfo capacity = (FEUICommonData.viewFunctions != null) ? FEUICommonData.viewFunctions.GetCardCapacityInfo() : null;
            if (capacity == null || capacity.TotalMByte <= 0)
            {
                this.RemainTime = string.Empty;
                this.RemainPercent = 0;
                this.RemainPercentText = string.Empty;
            }
            else
            {
                this.RemainTime = string.Format("{0}:{1:00}", capacity.RemainTime.Hours, capacity.RemainTime.Minutes);
                this.RemainPercent = (double)capacity.RemainMByte * 100 / capacity.TotalMByte;
                this.RemainPercentText = string.Format("{0:0}%", this.RemainPercent);
            }
            this.RaisePropertyChanged("RemainTime");
            this.RaisePropertyChanged("RemainPercent");
            this.RaisePropertyChanged("RemainPercentText");
        }

        public void SelectedPlayFile(DateTime localTime)
        {
            this.PlayFileTime = localTime.ToString("G");
            this.RaisePropertyChanged("PlayFileTime");
        }

        public void ResetPlayFile()
        {
            this.PlayFileTime = string.Empty;
            this.RaisePropertyChanged("PlayFileTime");
        }

        /// <summary>
        /// A failed exchange with the VPU (param[0]: the result code) is written to the status
        /// messages; true tells the property view to mark the status tab.
        /// </summary>
        public bool CommunicationVPUError(object[] param)
        {
            if (param == null || param.Length < 1)
            {
                return false;
            }
            this.AddStatus(string.Format("{0} ({1})", ICVResource.GetString("StatusSubView.CommunicationError"), param[0]));
            return true;
        }

        /// <summary>
        /// A message the VPU sent (param[0]) is written to the status messages; true tells the
        /// property view to mark the status tab.
        /// </summary>
        public bool OutputMessageToStatus(object[] param)
        {
            string message = (param != null && param.Length > 0) ? param[0] as string : null;
            if (string.IsNullOrEmpty(message))
            {
                return false;
            }
            this.AddStatus(message);
            return true;
        }

        /// <summary>The texts do not change with the day/night display; the view recolours itself.</summary>
        public void ChangeButtonImageDayNight()
        {
            this.RaisePropertyChanged("StatusText");
        }

        private void AddStatus(string message)
        {
            this.statusText.AppendLine(DateTime.Now.ToString("G") + " " + message);
            this.RaisePropertyChanged("StatusText");
        }
    }
}
