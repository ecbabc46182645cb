/*
 * Backs an upload progress dialog with title and icon images, a single Cancel button layout, a
 * progress counter shown as "N of M" text, and a log of text lines. Setting IconImage or
 * ButtonType fills the matching binding properties, and ChangePropertyInTemplate publishes them.
 * SetEventList keeps a server address line at index 0 of the log. UpdateEventList appends a
 * timestamped line for each event and advances the counter unless the event is a re-upload of an
 * already counted id. SetProgressBar sets the maximum. The minimize, close and button commands
 * call the owning window, so they need the constructor that takes the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE;
using static Lorvolin.PRIVATRA.ICV.FE.UI.ErrorDialog;
using Buttons = Lorvolin.PRIVATRA.ICV.FE.UI.ErrorDialog.Buttons;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    /// <summary>
    /// アップロード進捗ダイアログ本体データ(ViewModelクラス)
    /// </summary>
    public class UploadProgressDialogViewModel : ViewModelBase
    {
        #region Member

        private MessageBoxImage iconImage;
        private Buttons buttonType;
        /// <summary>
        /// Maps button slots 1 to 3 to the result each one stands for. setButtonImage fills it and
        /// SetFocus searches it.
        /// </summary>
        private ErrorDialogResult[] buttonResults = new ErrorDialogResult[3];
        private string message;
        /// <summary>
        /// Number of events counted so far. After UpdateEventList or SetProgressBar runs,
        /// ProgressValue is this count plus one.
        /// </summary>
        private int uploadRecDataCount;

        /// <summary>
        /// UploadEventList内にBESアドレスが設定されているかどうかを返す
        /// </summary>
        private bool isSetBesAddress;

        /// <summary>
        /// Taken from the shared FEUICommonData at construction. SetEventList reads the UDE
        /// settings from it, while IsVPU4000 reads the shared container directly.
        /// </summary>
        protected IDataContainer dataContainer;

        #endregion

        #region Constructor

        public UploadProgressDialogViewModel()
            : base()
        {
            ProgressMinValue = 0;
            ProgressMaxValue = 0;
            ProgressValue = 0;
            // With Min 0 and Max 0, the starting text is "1 of 0".
            UploadProgress = String.Format("{0} of {1}", ProgressMinValue + 1, ProgressMaxValue);
            UploadEventList = new ObservableCollection<string>();

            // Each command is always executable, because its can-execute delegate returns true.
            MinimizeCommand = new DelegateCommand<object>(minimize, obj => true);
            CloseCommand = new DelegateCommand<object>(close, obj => true);
            ButtonClickCommand = new DelegateCommand<object>(buttonClick, obj => true);

            dataContainer = SDK.FEUICommonData.dataContainer;

            LoadImage();
        }

        /// <summary>
        /// Stays null when the parameterless constructor is used. minimize, close and buttonClick
        /// call methods on it.
        /// </summary>
        UploadProgressDialog myWindow;

        public UploadProgressDialogViewModel(UploadProgressDialog myWindow)
            : this()
        {
            this.myWindow = myWindow;
        }
        #endregion

        /// <summary>
        /// Looks up both title bar bitmaps by resource key. ChangeDayNightView calls this again so
        /// that the current resources are picked up.
        /// </summary>
        private void LoadImage()
        {
            this.TitleNormalImage = ICVResource.GetBitmapSource("Frame.TitleBar_Normal");
            this.TitleDisabledImage = ICVResource.GetBitmapSource("Frame.TitleBar_Disable");
            RaisePropertyChanged("TitleNormalImage");
            RaisePropertyChanged("TitleDisabledImage");
        }
        /// <summary>
        /// The icon and button setters change plain auto-properties without notifying, so call this
        /// after setting IconImage or ButtonType to push every template binding at once.
        /// </summary>
        public void ChangePropertyInTemplate()
        {
            RaisePropertyChanged("IcomImageSource");
            RaisePropertyChanged("VisibleButton1");
            RaisePropertyChanged("VisibleButton2");
            RaisePropertyChanged("VisibleButton3");
            RaisePropertyChanged("Button1Image");
            RaisePropertyChanged("Button2Image");
            RaisePropertyChanged("Button3Image");
            RaisePropertyChanged("Button1Height");
            RaisePropertyChanged("Button2Height");
            RaisePropertyChanged("Button3Height");
            RaisePropertyChanged("Button1Width");
            RaisePropertyChanged("Button2Width");
            RaisePropertyChanged("Button3Width");
            RaisePropertyChanged("IsFocusedButton1");
            RaisePropertyChanged("IsFocusedButton2");
            RaisePropertyChanged("IsFocusedButton3");
        }

        #region Public Properties

        /// <summary>
        /// ダイアログ上部の最小化ボタンの有効無効をバインドするプロパティ
        /// </summary>
        public Visibility VisibleMinimizeButton { get; set; }

        /// <summary>
        /// 最小化コマンド
        /// </summary>
        public DelegateCommand<object> MinimizeCommand { get; private set; }

        /// <summary>
        /// ダイアログ上部の×ボタンの有効無効をバインドするプロパティ
        /// </summary>
        public Visibility VisibleCloseButton { get; set; }
        /// <summary>
        /// Closeコマンド
        /// </summary>
        public DelegateCommand<object> CloseCommand { get; private set; }

        /// <summary>
        /// エラーダイアログタイトルの通常時の背景画像をバインドするプロパティ
        /// </summary>
        public ImageSource TitleNormalImage { get; set; }
        /// <summary>
        /// エラーダイアログタイトルの無効化時の背景画像をバインドするプロパティ
        /// </summary>
        public ImageSource TitleDisabledImage { get; set; }
        /// <summary>
        /// エラーダイアログアイコンをバインドするプロパティ
        /// </summary>
        public MessageBoxImage IconImage
        {
            get { return this.iconImage; }
            // Picks the matching bitmap but raises no notice; ChangePropertyInTemplate does that.
            set { this.iconImage = value ; setIcomImage(); }
        }
        /// <summary>
        /// エラーダイアログアイコンをバインドするプロパティ
        /// </summary>
        public BitmapSource IcomImageSource { get; set; }
        /// <summary>
        /// エラーダイアログタイプをバインドするプロパティ
        /// </summary>
        public Buttons ButtonType
        {
            get { return this.buttonType; }
            // Re-applies the fixed button layout; the layout is the same whatever value is set.
            set { this.buttonType = value; setButtonImage(); }
        }
        /// <summary>
        /// この項目でtrue、falseを設定すると。ダイアログ上の1個目のボタンの表示・非表示を切り替えることができます
        /// </summary>
        public Visibility VisibleButton1 { get; set; }
        /// <summary>
        /// この項目でtrue、falseを設定すると。ダイアログ上の2個目のボタンの表示・非表示を切り替えることができます
        /// </summary>
        public Visibility VisibleButton2 { get; set; }
        /// <summary>
        /// この項目でtrue、falseを設定すると。ダイアログ上の3個目のボタンの表示・非表示を切り替えることができます
        /// </summary>
        public Visibility VisibleButton3 { get; set; }
        /// <summary>
        /// ダイアログ上の1個目のボタンのリソースIDを指定
        /// </summary>
        public string Button1Image { get; set; }
        /// <summary>
        /// ダイアログ上の2個目のボタンのリソースIDを指定
        /// </summary>
        public string Button2Image { get; set; }
        /// <summary>
        /// ダイアログ上の3個目のボタンのリソースIDを指定
        /// </summary>
        public string Button3Image { get; set; }
        /// <summary>
        /// この項目で指定した分だけ、ダイアログ上の1個目のボタンの高さが変更されます。
        /// </summary>
        public double Button1Height { get; set; }
        /// <summary>
        /// この項目で指定した分だけ、ダイアログ上の2個目のボタンの高さが変更されます。
        /// </summary>
        public double Button2Height { get; set; }
        /// <summary>
        /// この項目で指定した分だけ、ダイアログ上の3個目のボタンの高さが変更されます。
        /// </summary>
        public double Button3Height { get; set; }
        /// <summary>
        /// この項目で指定した分だけ、ダイアログ上の1個目のボタンの幅が変更されます。
        /// </summary>
        public double Button1Width { get; set; }
        /// <summary>
        /// この項目で指定した分だけ、ダイアログ上の2個目のボタンの幅が変更されます。。
        /// </summary>
        public double Button2Width { get; set; }
        /// <summary>
        /// この項目で指定した分だけ、ダイアログ上の3個目のボタンの幅が変更されます。
        /// </summary>
        public double Button3Width { get; set; }
        /// <summary>
        /// 1個目のボタンにフォーカスが設定されます
        /// </summary>
        public bool IsFocusedButton1 { get; set; }
        /// <summary>
        /// 2個目のボタンにフォーカスが設定されます
        /// </summary>
        public bool IsFocusedButton2 { get; set; }
        /// <summary>
        /// 3個目のボタンにフォーカスが設定されます
        /// </summary>
        public bool IsFocusedButton3 { get; set; }
        /// <summary>
        /// ボタンクリックコマンド
        /// </summary>
        public DelegateCommand<object> ButtonClickCommand { get; private set; }


        /// <summary>
        /// ダイアログ上のメッセージをバインドするプロパティ
        /// </summary>
        public string DialogMessage
        {
            get
            {
                return this.message; 
            }
            set
            {
                this.message = value; 
                RaisePropertyChanged("DialogMessage");
            }
        }


        /// <summary>
        /// ProgressBarMin
        /// </summary>
        public double ProgressMinValue { get; set; }
        /// <summary>
        /// ProgressBarMax
        /// </summary>
        public double ProgressMaxValue { get; set; }
        /// <summary>
        /// ProgressBarValue
        /// </summary>
        public double ProgressValue { get; set; }
        public string UploadProgress { get; set; }
        public ObservableCollection<string> UploadEventList { get; set; }
        #endregion
        #region methods
        /// <summary>
        /// Focuses the first slot whose stored result equals defaultResult. None is handled first
        /// so that it cannot match slots 2 and 3, which hold None. After setButtonImage, Cancel
        /// focuses button 1 and any other value clears the focus from all three.
        /// </summary>
        public void SetFocus(ErrorDialogResult defaultResult)
        {
            if (defaultResult == ErrorDialogResult.None)
            {
                this.IsFocusedButton1 = false;
                this.IsFocusedButton2 = false;
                this.IsFocusedButton3 = false;
            }
            else if (this.buttonResults[0] == defaultResult)
            {
                this.IsFocusedButton1 = true;
                this.IsFocusedButton2 = false;
                this.IsFocusedButton3 = false;
            }
            else if (this.buttonResults[1] == defaultResult)
            {
                this.IsFocusedButton1 = false;
                this.IsFocusedButton2 = true;
                this.IsFocusedButton3 = false;
            }
            else if (this.buttonResults[2] == defaultResult)
            {
                this.IsFocusedButton1 = false;
                this.IsFocusedButton2 = false;
                this.IsFocusedButton3 = true;
            }
            else
            {
                this.IsFocusedButton1 = false;
                this.IsFocusedButton2 = false;
                this.IsFocusedButton3 = false;
            }
            RaisePropertyChanged("IsFocusedButton1");
            RaisePropertyChanged("IsFocusedButton2");
            RaisePropertyChanged("IsFocusedButton3");
        }
        /// <summary>
        /// Reloads the title images, the icon and the button layout. Only the title images are
        /// notified here; call ChangePropertyInTemplate to refresh the icon and the buttons.
        /// </summary>
        public void ChangeDayNightView()
        {
            LoadImage();
            this.setIcomImage();
            this.setButtonImage();
        }

        /// <summary>
        /// Ids of the counted events, searched when a re-upload id arrives.
        /// </summary>
        private List<string> eventidList = new List<string>();
        /// <summary>
        /// Stays true until the first address line is added, and from then on the UDE domain
        /// substitution is skipped.
        /// </summary>
        private bool IsUdeCheck = true;
        private bool IsVPU4000
        {
            get
            {
                if (FEUICommonData.dataContainer.IsVPU4000)
                {
                    return true;
                }
                return false;
            }
        }
        public void SetEventList(string ipAddress)
        {
            // On VPU4000, until the first address line is added, an enabled UDE mode replaces the
            // given address with the UDE domain. Missing UDE settings or an empty domain return
            // without touching the list.
            if (IsVPU4000 && IsUdeCheck)
            {
                UDEModeInfo udeModeInfo = dataContainer.UDEModeSettings;
                if (udeModeInfo == null)
                {
                    return;
                }
                if (udeModeInfo.ModeUDE == true)
                {
                    string udeDomain = udeModeInfo.DMInfo.Domain;
                    if (string.IsNullOrEmpty(udeDomain))
                    {
                        return;
                    }
                    ipAddress = udeDomain;
                }
            }

            // A null or empty address adds no line.
            if (string.IsNullOrEmpty(ipAddress))
            {
                return;
            }
            // The template comes from the resources; the two leading spaces indent the line in the
            // list.
            string info = "  " + String.Format(ICVResource.GetString("Msg.Upload.NoteIP"), ipAddress);
            // The replacement assumes the address line sits at index 0. That holds only if the
            // first SetEventList call comes before any UpdateEventList.
            if (this.isSetBesAddress == true)
            {
                UploadEventList.RemoveAt(0);
                UploadEventList.Insert(0, info);
            }
            else
            {
                UploadEventList.Add(info);
                this.isSetBesAddress = true;
                IsUdeCheck = false;
            }
            RaisePropertyChanged("UploadEventList");
        }

        /// <summary>
        /// Appends the event line and returns it. The progress counter moves only for events that
        /// are not re-uploads of a counted id.
        /// </summary>
        public string UpdateEventList(string eventid)
        {
            string now = "";
            try
            {
                DateTime localtime = DateTime.Now;
                // DateTime.Now is already local time, so ToLocalTime leaves it unchanged.
                localtime = localtime.ToLocalTime();

                // "G" is the general date with long time in the current culture. If formatting
                // throws, the line carries an empty timestamp.
                now = localtime.ToString("G");
            }
            catch
            {
            }

            string info = "  " + String.Format(ICVResource.GetString("Msg.Upload.NoteEvent"), now, eventid);
            UploadEventList.Add(info);
            //after the re-create is successful, but add the lastModifiedDate,the uploadStatus is REC_MODIFIED ,do
            // one re-upload. when the re-upload is successful ,the slider  will plus one.
            // 原因是re-createが成功となった後にlastModifiedDateを追加したので、uploadStatusがREC_MODIFIEDになる。再度アップロードが走り、一覧に表示されるため。
            bool editCount = true;
            // A character "r" at index 23 marks a re-upload, and it is compared with earlier ids
            // that have "c" at index 23. Split cuts at the first occurrence of the letter anywhere
            // in the id, so for 24-character ids whose only r or c is at index 23, the comparison
            // is between their 23-character prefixes. When a match is found, the event is neither
            // counted nor stored in eventidList.
            if (eventid.Length >= 24 && eventid.Substring(23, 1).Equals("r"))
            {
                string[] eventArray = eventid.Split('r');
                for (int i = 0; i < eventidList.Count; i++)
                {
                    if (eventidList[i].Length >= 24 && eventidList[i].Substring(23, 1).Equals("c"))
                    {
                        string[] eventArray1 = eventidList[i].Split('c');
                        if (eventArray[0].Equals(eventArray1[0]))
                        {
                            editCount = false;
                            break;
                        }
                    }
                }
            }
            if (editCount == true)
            {
                eventidList.Add(eventid);
                this.uploadRecDataCount++;
                // The value shown is the next item, so with a maximum of 5, the first counted
                // event moves the text from "1 of 5" to "2 of 5".
                ProgressValue = this.uploadRecDataCount + 1;
                RaisePropertyChanged("ProgressValue");
                UpdateProgressInfo();
            }
            RaisePropertyChanged("UploadEventList");
            return info;
        }

        /// <summary>
        /// The maximum is never set below the number already counted. For example, with a count of
        /// 3 and max 10, the text becomes "4 of 10".
        /// </summary>
        public void SetProgressBar(double max)
        {
            if (this.uploadRecDataCount > max)
            {
                max = this.uploadRecDataCount;
            }
            ProgressMaxValue = max;
            ProgressValue = this.uploadRecDataCount + 1;
            RaisePropertyChanged("ProgressValue");
            RaisePropertyChanged("ProgressMaxValue");
            UpdateProgressInfo();
        }

        public void UpdateProgressInfo()
        {
            // Whole-number doubles format without decimals, so 4 and 10 print as "4 of 10".
            UploadProgress = String.Format("{0} of {1}", this.ProgressValue, this.ProgressMaxValue);
            RaisePropertyChanged("UploadProgress");
        }

        private void setIcomImage()
        {
            // MessageBoxImage.Error, Stop and Hand share one value, as do Warning with Exclamation
            // and Information with Asterisk. Any other value, such as None or Question, keeps the
            // previous bitmap.
            switch (this.iconImage)
            {
                case MessageBoxImage.Hand:
                    this.IcomImageSource = ICVResource.GetBitmapSource("ErrorDialog_Error");
                    break;
                case MessageBoxImage.Exclamation:
                    this.IcomImageSource = ICVResource.GetBitmapSource("ErrorDialog_Attention");
                    break;
                case MessageBoxImage.Asterisk:
                    this.IcomImageSource = ICVResource.GetBitmapSource("ErrorDialog_Info");
                    break;
            }
            
        }
        private void setButtonImage()
        {
            // Only slot 1 is shown, as a wider Cancel button. Slots 2 and 3 hold None, so SetFocus
            // never matches them for a real result.
            this.VisibleButton1 = Visibility.Visible;
            this.VisibleButton2 = Visibility.Collapsed;
            this.VisibleButton3 = Visibility.Collapsed;
            this.Button1Image = "UploadProgressDialog.CancelUploading";
            this.buttonResults[0] = ErrorDialogResult.Cancel;
            this.buttonResults[1] = ErrorDialogResult.None;
            this.buttonResults[2] = ErrorDialogResult.None;

            this.Button1Height = 40;
            this.Button1Width = 174;
            this.Button2Height = 40;
            this.Button2Width = 92;
            this.Button3Height = 40;
            this.Button3Width = 92;
        }

        // Minimize
        private void minimize(object parameter)
        {
            // Hides the dialog first, then minimizes the main view.
            myWindow.Hide();
            SDK.FEUICommonData.FEMainViewMinimize();
        }

        /// <summary>
        /// Close Button
        /// </summary>
        private void close(object parameter)
        {
            // Reports ForceClose through the same "ButtonClick" notification the button uses, so
            // the window can tell the title bar close button apart from Cancel.
            ViewNotifyEventArgs e = new ViewNotifyEventArgs("ButtonClick", new object[] { ErrorDialogResult.ForceClose });
            myWindow.OnViewNotify(NavigatorManager.parentNavigator, e);
        }

        // ボタンのクリックイベント
        private void buttonClick(object parameter)
        {
            // The command parameter must be a string holding an integer; otherwise the cast or the
            // parse throws before anything is sent.
            int number = int.Parse((string)parameter);
            // Cancel is sent, which matches the only slot that setButtonImage fills.
            ViewNotifyEventArgs e = new ViewNotifyEventArgs("ButtonClick", new object[] { ErrorDialogResult.Cancel });
            myWindow.OnViewNotify(NavigatorManager.parentNavigator, e);
        }

        #endregion

    }
}
