namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using System.Collections.ObjectModel;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;

    /// <summary>
    /// FE メタ情報サブ画面 ViewModel: the GPS, radar, GPIO, mute and camera values of the live VPU
    /// or of the file being played. The values come in by the property view's notifications and are
    /// cleared when a VPU connects, the mode changes or another file is chosen.
    /// </summary>
    public class FEMetaInfoSubCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// One GPIO input: the name set for it and whether its signal is on.
        /// </summary>
        public class GpioItem : ViewModelBase
        {
            private bool isOn;

            public string Name { get; set; }

            public bool IsOn
            {
                get { return this.isOn; }
                set { this.isOn = value; this.RaisePropertyChanged("IsOn"); }
            }
        }

        private GPIInfo gpiInfo;

        public string Speed { get; private set; }
        public string Latitude { get; private set; }
        public string Longitude { get; private set; }
        public string SpeedUnitText { get; private set; }
        public string RadarOwn { get; private set; }
        public string RadarTarget { get; private set; }
        public string CamMute { get; private set; }
        public string CameraIn { get; private set; }

        /// <summary>The GPIO inputs of the present GPI setting, in channel order.</summary>
        public ObservableCollection<GpioItem> GpioItems { get; private set; }

        /// <summary>The chosen file is a body-worn camera event (mute and camera rows apply).</summary>
        public bool IsSelectedBWCEvent { get; set; }

        /// <summary>The chosen file is a snapshot, which carries no running meta values.</summary>
        public bool IsSelectedSnapshot { get; set; }

        public FEMetaInfoSubCtrlViewModel()
        {
            this.GpioItems = new ObservableCollection<GpioItem>();
            this.ClearText();
        }

        public void ConnectVPU()
        {
            this.SetGPIInfo(FEUICommonData.dataContainer.GPISettings);
        }

        /// <summary>Empties every value shown.</summary>
        public void ClearText()
        {
            this.ChangeGPSInfo(string.Empty, string.Empty, string.Empty);
            this.ChangeRadarGunSpeed(string.Empty, string.Empty);
            this.ChangeBWCAMute(string.Empty);
            this.ChangeBWCCameraIn(string.Empty);
            foreach (GpioItem item in this.GpioItems)
            {
                item.IsOn = false;
            }
        }

        public void ChangeGPSInfo(string speed, string latitude, string longitude)
        {
            this.Speed = speed;
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.RaisePropertyChanged("Speed");
            this.RaisePropertyChanged("Latitude");
            this.RaisePropertyChanged("Longitude");
        }

        public void ChangeRadarGunSpeed(string own, string target)
        {
            this.RadarOwn = own;
            this.RadarTarget = target;
            this.RaisePropertyChanged("RadarOwn");
            this.RaisePropertyChanged("RadarTarget");
        }

        /// <summary>The signal of each GPIO input, in channel order; extra values are ignored.</summary>
        public void ChangeGPIOInfo(bool[] gpio)
        {
            for (int i = 0; i < gpio.Length && i < this.GpioItems.Count; i++)
            {
                this.GpioItems[i].IsOn = gpio[i];
            }
        }

        /// <summary>Keeps the GPI setting of the VPU or of the file played (null: none).</summary>
        public void SetGPIInfo(GPIInfo info)
        {
            this.gpiInfo = info;
        }

        /// <summary>
        /// Lays the GPIO rows out anew from a GPI setting: one row per channel, named as set.
        /// </summary>
        public void ChangeLayoutGpioTextBox(GPIInfo info)
        {
            this.GpioItems.Clear();
            if (info == null)
            {
                return;
            }
            for (int ch = 0; ch < info.MaxChannel; ch++)
            {
                GPIInfo.GPI gpi = info.GetGPI(ch);
                this.GpioItems.Add(new GpioItem { Name = (gpi != null) ? gpi.Name : string.Empty });
            }
        }

        public void ChangeSpeedUnit(SpeedUnit unit)
        {
            this.SpeedUnitText = (unit == SpeedUnit.KPH) ? "km/h" : "mph";
            this.RaisePropertyChanged("SpeedUnitText");
        }

        /// <summary>A changed VPU setting: a new GPI setting relays the GPIO rows.</summary>
        public void ChangeSetting(string tag, object param)
        {
            GPIInfo info = param as GPIInfo;
            if (info != null)
            {
                this.SetGPIInfo(info);
                this.ChangeLayoutGpioTextBox(info);
            }
        }

        public void ChangeBWCAMute(string mute)
        {
            this.CamMute = mute;
            this.RaisePropertyChanged("CamMute");
        }

        public void ChangeBWCCameraIn(string cameraIn)
        {
            this.CameraIn = cameraIn;
            this.RaisePropertyChanged("CameraIn");
        }

        /// <summary>Live and playback show different values: the old ones go.</summary>
        public void ChangeInternalMode()
        {
            this.ClearText();
        }

        public void ChangeBWCUsbMode()
        {
            this.ClearText();
        }

        /// <summary>Another file is chosen: its values arrive while it plays.</summary>
        public void SelectedPlayFile()
        {
            this.ClearText();
        }

        /// <summary>Stopping playback leaves no current values.</summary>
        public void ChangedPlayState()
        {
            if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE
                && string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
            {
                this.ClearText();
            }
        }

        /// <summary>Recording starts or stops on the VPU: the live values start anew.</summary>
        public void ChangeRecordingState()
        {
            if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.LIVE)
            {
                this.ClearText();
            }
        }

        /// <summary>The values are text; the view sets its own colours and images.</summary>
        public void ChangeButtonImageDayNight()
        {
        }
    }
}
