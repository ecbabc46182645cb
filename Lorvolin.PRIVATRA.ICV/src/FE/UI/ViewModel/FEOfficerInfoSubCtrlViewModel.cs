namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.COMMON;
    using Lorvolin.PRIVATRA.ICV.SDK;

    /// <summary>
    /// FE 警察官情報サブ画面 ViewModel: the two officers (ID and names), the camera ID and the five
    /// free fields of the logged-in officer (live) or of the file being played, the "set to the
    /// body-worn camera" buttons and the login QR code.
    /// </summary>
    public class FEOfficerInfoSubCtrlViewModel : ViewModelBase
    {
        public const int FieldCount = 5;

        private BWCInfo bwcInfo;

        public string Officer1ID { get; private set; }
        public string Officer1FirstName { get; private set; }
        public string Officer1MiddleName { get; private set; }
        public string Officer1LastName { get; private set; }
        public string Officer2ID { get; private set; }
        public string Officer2FirstName { get; private set; }
        public string Officer2MiddleName { get; private set; }
        public string Officer2LastName { get; private set; }
        public string CameraID { get; private set; }

        /// <summary>Names (labels) and values of the five free fields.</summary>
        public string[] FieldNames { get; private set; }
        public string[] FieldValues { get; private set; }

        /// <summary>The chosen file is a body-worn camera event: its camera ID is the camera's.</summary>
        public bool IsSelectedBWCEvent { get; set; }

        public bool IsSetBodyWornButton1Enabled { get; private set; }
        public bool IsSetBodyWornButton2Enabled { get; private set; }

        public DelegateCommand<object> ShowQRcodeCommand { get; private set; }

        public FEOfficerInfoSubCtrlViewModel()
        {
            this.ShowQRcodeCommand = new DelegateCommand<object>(
                (object obj) => { this.ShowModalDialog("QRcodeDialog", true); },
                (object obj) => { return FEUICommonData.loginOfficer1 != null; });
            this.ChangeOfficerInfo(null);
        }

        /// <summary>
        /// Shows an officer setting: the first two names of its list and its fields; null empties
        /// every box.
        /// </summary>
        public void ChangeOfficerInfo(OfficerInfo info)
        {
            OfficerNameInfo officer1 = null;
            OfficerNameInfo officer2 = null;
            if (info != null && info.NameList != null)
            {
                officer1 = (info.NameList.Count > 0) ? info.NameList[0] : null;
                officer2 = (info.NameList.Count > 1) ? info.NameList[1] : null;
            }
            this.Officer1ID = (officer1 != null) ? officer1.Id : string.Empty;
            this.Officer1FirstName = (officer1 != null) ? officer1.FirstName : string.Empty;
            this.Officer1MiddleName = (officer1 != null) ? officer1.MiddleName : string.Empty;
            this.Officer1LastName = (officer1 != null) ? officer1.LastName : string.Empty;
            this.Officer2ID = (officer2 != null) ? officer2.Id : string.Empty;
            this.Officer2FirstName = (officer2 != null) ? officer2.FirstName : string.Empty;
            this.Officer2MiddleName = (officer2 != null) ? officer2.MiddleName : string.Empty;
            this.Officer2LastName = (officer2 != null) ? officer2.LastName : string.Empty;

            this.FieldNames = new string[FieldCount];
            this.FieldValues = new string[FieldCount];
            for (int i = 0; i < FieldCount; i++)
            {
                this.FieldNames[i] = (info != null && i < info.FieldNameNum) ? info.GetFieldName(i) : string.Empty;
                this.FieldValues[i] = (info != null && i < info.FieldValueNum) ? info.GetFieldValue(i) : string.Empty;
            }

            foreach (string name in new[] { "Officer1ID", "Officer1FirstName", "Officer1MiddleName", "Officer1LastName",
                                            "Officer2ID", "Officer2FirstName", "Officer2MiddleName", "Officer2LastName",
                                            "FieldNames", "FieldValues" })
            {
                this.RaisePropertyChanged(name);
            }
            this.JudgeSetBodyWornButtonEnabled();
        }

        /// <summary>A new VPU may hold another login: its officer setting is shown.</summary>
        public void ChangeVPUVersion()
        {
            this.ChangeOfficerInfo(FEUICommonData.dataContainer.LoginOfficerInfo);
            this.SetCameraID();
        }

        /// <summary>
        /// Live shows the logged-in officers; playback empties the boxes until a file is chosen.
        /// </summary>
        public void ChangeInternalMode()
        {
            if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.LIVE)
            {
                this.ChangeOfficerInfo(FEUICommonData.dataContainer.LoginOfficerInfo);
            }
            else
            {
                this.ChangeOfficerInfo(null);
            }
            this.SetCameraID();
        }

        public void ChangeBWCUsbMode()
        {
            this.ChangeOfficerInfo(null);
            this.SetCameraID();
        }

        /// <summary>The officer setting recorded with the file being played.</summary>
        public void SelectedPlayFile()
        {
            this.ChangeOfficerInfo(string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile)
                                   ? null : FEUICommonData.dataContainer.FileOfficerInfo);
            this.SetCameraID();
        }

        /// <summary>
        /// The camera ID is shown for body-worn camera events only.
        /// </summary>
        public void SetCameraID()
        {
            this.CameraID = this.IsSelectedBWCEvent ? FEUICommonData.dataContainer.BwcCameraId : string.Empty;
            this.RaisePropertyChanged("CameraID");
        }

        /// <summary>A body-worn camera was mounted (null: removed).</summary>
        public void BWCMounted(BWCInfo info)
        {
            this.bwcInfo = info;
            this.JudgeSetBodyWornButtonEnabled();
        }

        /// <summary>
        /// An officer can be set to the body-worn camera only while one is mounted, in live mode,
        /// and when that officer has an ID.
        /// </summary>
        public void JudgeSetBodyWornButtonEnabled()
        {
            bool canSet = this.bwcInfo != null && FEUICommonData.dataContainer != null
                          && FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.LIVE;
            this.IsSetBodyWornButton1Enabled = canSet && !string.IsNullOrEmpty(this.Officer1ID);
            this.IsSetBodyWornButton2Enabled = canSet && !string.IsNullOrEmpty(this.Officer2ID);
            this.RaisePropertyChanged("IsSetBodyWornButton1Enabled");
            this.RaisePropertyChanged("IsSetBodyWornButton2Enabled");
        }

        /// <summary>The texts do not change with the day/night display; the view recolours itself.</summary>
        public void ChangeButtonImageDayNight()
        {
            this.JudgeSetBodyWornButtonEnabled();
        }
    }
}
