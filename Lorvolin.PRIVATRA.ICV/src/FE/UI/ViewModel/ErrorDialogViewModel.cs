/*
 * Holds the state that a WPF error dialog binds to: the title, icon and up to three buttons, plus
 * an optional progress bar and an elapsed-time text. Setting IconImage or ButtonType recomputes
 * the icon bitmap, button images, visibility and click results right away, but those derived
 * properties do not notify the view until ChangePropertyInTemplate raises them. A button click
 * turns its 1-based button number into an ErrorDialogResult through buttonResults and hands it to
 * the owning window. Minimize, click and close either act on the window passed to the second
 * constructor or report through NavigatorManager.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.SDK;

using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;


namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ErrorDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Minimize Button visible state
        /// </summary>
        public Visibility VisibleMinimizeButton { get; set; }

        /// <summary>
        /// Minimize command
        /// </summary>
        public DelegateCommand<object> MinimizeCommand { get; private set; }

        /// <summary>
        /// Close Button visible state
        /// </summary>
        public Visibility VisibleCloseButton { get; set; }

        /// <summary>
        /// Close command
        /// </summary>
        public DelegateCommand<object> CloseCommand { get; private set; }

        /// <summary>
        /// Title Image 「Normal state」
        /// </summary>
        public ImageSource TitleNormalImage { get; set; }

        /// <summary>
        /// Title Image 「Disabled state」
        /// </summary>
        public ImageSource TitleDisabledImage { get; set; }

        /// <summary>
        /// Icon image
        /// </summary>
        private MessageBoxImage iconImage;
        /// <summary>
        /// The setter recomputes IcomImageSource but raises no change for it, so the view sees the
        /// new icon only after ChangePropertyInTemplate or another notification for
        /// IcomImageSource.
        /// </summary>
        public MessageBoxImage IconImage
        {
            get
            {
                return this.iconImage;
            }

            set
            {
                this.iconImage = value;
                this.setIcomImage();
            }
        }

        /// <summary>
        /// Icon Image Source
        /// </summary>
        public BitmapSource IcomImageSource { get; set; }

        /// <summary>
        /// Button Type
        /// </summary>
        private ErrorDialog.Buttons buttonType;
        /// <summary>
        /// The setter refills button visibility, images, sizes and buttonResults through
        /// setButtonImage, but raises no change events itself; call ChangePropertyInTemplate
        /// afterwards so the view picks up the new layout.
        /// </summary>
        public ErrorDialog.Buttons ButtonType
        {
            get
            {
                return this.buttonType;
            }

            set
            {
                this.buttonType = value;
                this.setButtonImage();
            }
        }

        /// <summary>
        /// Visible button1
        /// </summary>
        public Visibility VisibleButton1 { get; set; }

        /// <summary>
        /// Visible button2
        /// </summary>
        public Visibility VisibleButton2 { get; set; }

        /// <summary>
        /// Visible button3
        /// </summary>
        public Visibility VisibleButton3 { get; set; }

        /// <summary>
        /// Button1 Image
        /// </summary>
        public string Button1Image { get; set; }

        /// <summary>
        /// Button2 Image
        /// </summary>
        public string Button2Image { get; set; }

        /// <summary>
        /// Button3 Image
        /// </summary>
        public string Button3Image { get; set; }

        /// <summary>
        /// Button1 Height
        /// </summary>
        public double Button1Height { get; set; }

        /// <summary>
        /// Button2 Height
        /// </summary>
        public double Button2Height { get; set; }

        /// <summary>
        /// Button3 Height
        /// </summary>
        public double Button3Height { get; set; }

        /// <summary>
        /// Button1 Width
        /// </summary>
        public double Button1Width { get; set; }

        /// <summary>
        /// Button2 Width
        /// </summary>
        public double Button2Width { get; set; }

        /// <summary>
        /// Button3 Width
        /// </summary>
        public double Button3Width { get; set; }

        /// <summary>
        /// Button1 Focused
        /// </summary>
        public bool IsFocusedButton1 { get; set; }

        /// <summary>
        /// Button2 Focused
        /// </summary>
        public bool IsFocusedButton2 { get; set; }

        /// <summary>
        /// Button3 Focused
        /// </summary>
        public bool IsFocusedButton3 { get; set; }

        /// <summary>
        /// Button Click
        /// </summary>
        public DelegateCommand<object> ButtonClickCommand { get; private set; }

        // Result of each button
        private ErrorDialog.ErrorDialogResult[] buttonResults = new ErrorDialog.ErrorDialogResult[3];

        /// <summary>
        /// Elpased Time Message
        /// </summary>
        public string ElapsedTime { get; set; }

        /// <summary>
        /// Whether Progress is Marquee or not
        /// </summary>
        public bool IsMarquee { get; set; }

        /// <summary>
        /// Progress Minimum Value
        /// </summary>
        public double ProgressMinValue { get; set; }

        /// <summary>
        /// Progress Maximum Value
        /// </summary>
        public double ProgressMaxValue { get; set; }

        /// <summary>
        /// progress value
        /// </summary>
        private double progressValue { get; set; }
        /// <summary>
        /// Unlike most properties here, the setter raises its own change event, so
        /// UpdateProgressBar can push each value straight to the view.
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }

            set
            {
                progressValue = value;
                RaisePropertyChanged("ProgressValue");
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorDialogViewModel()
        {
            // Minimize and close buttons start collapsed, and all three commands can always
            // execute. The progress bar starts as a marquee over 0 to 100 until SetProgressBar
            // changes it.
            this.VisibleMinimizeButton = Visibility.Collapsed;
            this.MinimizeCommand = new DelegateCommand<object>(this.minimize, obj => { return true; });
            this.VisibleCloseButton = Visibility.Collapsed;
            this.CloseCommand = new DelegateCommand<object>(this.close, obj => { return true; });
            this.IsMarquee = true;
            this.ProgressMinValue = 0;
            this.ProgressMaxValue = 100;
            this.progressValue = 0;
            this.ButtonClickCommand = new DelegateCommand<object>(this.buttonClick, obj => { return true; });
            this.LoadImage();
        }

        /// <summary>
        /// Only the constructor that takes the dialog sets this; minimize and buttonClick both use
        /// it.
        /// </summary>
        ErrorDialog myWindow;

        public ErrorDialogViewModel(ErrorDialog myWindow)
            : this()
        {
            this.myWindow = myWindow;
        }


        /// <summary>
        /// The dialog is hidden rather than closed, and then the main view is minimized through
        /// FEUICommonData.
        /// </summary>
        private void minimize(object parameter)
        {
            myWindow.Hide();
            FEUICommonData.FEMainViewMinimize();
        }

        /// <summary>
        /// The minimize button stays collapsed until this is called; it raises its own change event
        /// because VisibleMinimizeButton does not notify.
        /// </summary>
        public void SetMinimizeShow()
        {
            this.VisibleMinimizeButton = Visibility.Visible;
            this.RaisePropertyChanged("VisibleMinimizeButton");
        }

        /// <summary>
        /// Reports a ButtonClick with result None through NavigatorManager.ControlNotify under the
        /// "ErrorDialog" name, instead of going through myWindow as buttonClick does.
        /// </summary>
        private void close(object parameter)
        {
            NavigatorManager.ControlNotify("ErrorDialog", "ButtonClick", new object[] { ErrorDialog.ErrorDialogResult.None });
        }

        #region Template
        /// <summary>
        /// Load images
        /// </summary>
        private void LoadImage()
        {
            // Raised right away, unlike the icon and button properties, so both title images are
            // bound even before the template is applied.
            this.TitleNormalImage = ICVResource.GetBitmapSource("Frame.TitleBar_Normal");
            this.TitleDisabledImage = ICVResource.GetBitmapSource("Frame.TitleBar_Disable");

            this.RaisePropertyChanged("TitleNormalImage");
            this.RaisePropertyChanged("TitleDisabledImage");
        }

        /// <summary>
        /// raise each property
        /// </summary>
        public void ChangePropertyInTemplate()
        {
            // A single call that publishes everything setIcomImage and setButtonImage change,
            // since those methods and the auto-properties they write raise nothing themselves.
            this.RaisePropertyChanged("IcomImageSource");

            this.RaisePropertyChanged("VisibleButton1");
            this.RaisePropertyChanged("VisibleButton2");
            this.RaisePropertyChanged("VisibleButton3");
            this.RaisePropertyChanged("Button1Image");
            this.RaisePropertyChanged("Button2Image");
            this.RaisePropertyChanged("Button3Image");
            this.RaisePropertyChanged("Button1Height");
            this.RaisePropertyChanged("Button2Height");
            this.RaisePropertyChanged("Button3Height");
            this.RaisePropertyChanged("Button1Width");
            this.RaisePropertyChanged("Button2Width");
            this.RaisePropertyChanged("Button3Width");
            this.RaisePropertyChanged("IsFocusedButton1");
            this.RaisePropertyChanged("IsFocusedButton2");
            this.RaisePropertyChanged("IsFocusedButton3");
        }

        /// <summary>
        /// Set Icon Image
        /// </summary>
        private void setIcomImage()
        {
            // Only Error, Warning and Information are mapped; any other MessageBoxImage value
            // leaves IcomImageSource at whatever it held before.
            switch (this.iconImage)
            {
                case MessageBoxImage.Error:
                    this.IcomImageSource = ICVResource.GetBitmapSource("ErrorDialog_Error");
                    break;
                case MessageBoxImage.Warning:
                    this.IcomImageSource = ICVResource.GetBitmapSource("ErrorDialog_Attention");
                    break;
                case MessageBoxImage.Information:
                    this.IcomImageSource = ICVResource.GetBitmapSource("ErrorDialog_Info");
                    break;
            }
        }

        /// <summary>
        /// Set Button image
        /// </summary>
        private void setButtonImage()
        {
            // With None, all three buttons become Hidden, which keeps their layout space, while
            // the other layouts Collapse the buttons they do not use. The earlier images and
            // buttonResults are left as they were.
            if (this.buttonType == ErrorDialog.Buttons.None)
            {
                this.VisibleButton1 = Visibility.Hidden;
                this.VisibleButton2 = Visibility.Hidden;
                this.VisibleButton3 = Visibility.Hidden;
            }
            else if (buttonType == ErrorDialog.Buttons.OK)
            {
                this.VisibleButton1 = Visibility.Visible;
                this.VisibleButton2 = Visibility.Collapsed;
                this.VisibleButton3 = Visibility.Collapsed;
                this.Button1Image = "ErrorDialog_OK";
                this.buttonResults[0] = ErrorDialog.ErrorDialogResult.OK;
                this.buttonResults[1] = ErrorDialog.ErrorDialogResult.None;
                this.buttonResults[2] = ErrorDialog.ErrorDialogResult.None;
            }
            else if (buttonType == ErrorDialog.Buttons.Cancel)
            {
                this.VisibleButton1 = Visibility.Visible;
                this.VisibleButton2 = Visibility.Collapsed;
                this.VisibleButton3 = Visibility.Collapsed;
                this.Button1Image = "ErrorDialog_Cancel";
                this.buttonResults[0] = ErrorDialog.ErrorDialogResult.Cancel;
                this.buttonResults[1] = ErrorDialog.ErrorDialogResult.None;
                this.buttonResults[2] = ErrorDialog.ErrorDialogResult.None;
            }
            else if (buttonType == ErrorDialog.Buttons.OKCancel)
            {
                this.VisibleButton1 = Visibility.Visible;
                this.VisibleButton2 = Visibility.Visible;
                this.VisibleButton3 = Visibility.Collapsed;
                this.Button1Image = "ErrorDialog_OK";
                this.Button2Image = "ErrorDialog_Cancel";
                this.buttonResults[0] = ErrorDialog.ErrorDialogResult.OK;
                this.buttonResults[1] = ErrorDialog.ErrorDialogResult.Cancel;
                this.buttonResults[2] = ErrorDialog.ErrorDialogResult.None;
            }
            else if (buttonType == ErrorDialog.Buttons.YesNo)
            {
                this.VisibleButton1 = Visibility.Visible;
                this.VisibleButton2 = Visibility.Visible;
                this.VisibleButton3 = Visibility.Collapsed;
                this.Button1Image = "ErrorDialog_Yes";
                this.Button2Image = "ErrorDialog_No";
                this.buttonResults[0] = ErrorDialog.ErrorDialogResult.Yes;
                this.buttonResults[1] = ErrorDialog.ErrorDialogResult.No;
                this.buttonResults[2] = ErrorDialog.ErrorDialogResult.None;
            }
            else if (buttonType == ErrorDialog.Buttons.YesNoCancel)
            {
                this.VisibleButton1 = Visibility.Visible;
                this.VisibleButton2 = Visibility.Visible;
                this.VisibleButton3 = Visibility.Visible;
                this.Button1Image = "ErrorDialog_Yes";
                this.Button2Image = "ErrorDialog_No";
                this.Button3Image = "ErrorDialog_Cancel";
                this.buttonResults[0] = ErrorDialog.ErrorDialogResult.Yes;
                this.buttonResults[1] = ErrorDialog.ErrorDialogResult.No;
                this.buttonResults[2] = ErrorDialog.ErrorDialogResult.Cancel;
            }
            // Every layout, None included, gets the same 40 by 92 button size after the branch
            // above.
            this.Button1Height = 40;
            this.Button1Width = 92;
            this.Button2Height = 40;
            this.Button2Width = 92;
            this.Button3Height = 40;
            this.Button3Width = 92;
        }

        /// <summary>
        /// Processing at a time of button click
        /// </summary>
        /// <param name="parameter">Clicked button number</param>
        private void buttonClick(object parameter)
        {
            // The command parameter must be the button number as a string, "1" to "3". For
            // example, "2" gives index 1, which is No under YesNo or Cancel under OKCancel. A
            // parameter that is not a string, or a number outside 1 to 3, throws here.
            int index = int.Parse((string)parameter) - 1;
            ViewNotifyEventArgs args = new ViewNotifyEventArgs("ButtonClick", new object[] { this.buttonResults[index] });
            // The result is passed to the window's own OnViewNotify, with
            // NavigatorManager.parentNavigator as the sender.
            myWindow.OnViewNotify(NavigatorManager.parentNavigator, args);
        }

        /// <summary>
        /// Set focus
        /// </summary>
        /// <param name="defaultResult">result</param>
        public void SetFocus(ErrorDialog.ErrorDialogResult defaultResult)
        {
            // For None the focus is moved only when button 2 is not visible, which puts it on
            // button 1. With a second button shown, the flags keep their earlier values but are
            // still raised below.
            if (defaultResult == ErrorDialog.ErrorDialogResult.None)
            {
                if (this.VisibleButton2 != Visibility.Visible)
                {
                    this.IsFocusedButton1 = true;
                    this.IsFocusedButton2 = false;
                    this.IsFocusedButton3 = false;
                }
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
                this.IsFocusedButton1 = true;
                this.IsFocusedButton2 = false;
                this.IsFocusedButton3 = false;
            }

            this.RaisePropertyChanged("IsFocusedButton1");
            this.RaisePropertyChanged("IsFocusedButton2");
            this.RaisePropertyChanged("IsFocusedButton3");
        }

        /// <summary>
        /// Set Progress Bar
        /// </summary>
        /// <param name="min">Minimum value</param>
        /// <param name="max">Maximum value</param>
        /// <param name="isMarquee">whether Marquee or not</param>
        public void SetProgressBar(double min, double max, bool isMarquee)
        {
            this.ProgressMinValue = min;
            // The backing field is written instead of the ProgressValue property, so the value is
            // reset to the new minimum without an event of its own; the four raises below then
            // announce the full new state in one pass.
            this.progressValue = min;
            this.ProgressMaxValue = max;
            this.IsMarquee = isMarquee;

            this.RaisePropertyChanged("IsMarquee");
            this.RaisePropertyChanged("ProgressMinValue");
            this.RaisePropertyChanged("ProgressMaxValue");
            this.RaisePropertyChanged("ProgressValue");
        }

        /// <summary>
        /// Update Progress Bar
        /// </summary>
        /// <param name="value">Currently Value</param>
        public void UpdateProgressBar(double value)
        {
            // Goes through the property setter so that the change event is raised; no clamping to
            // the min/max range is done here.
            this.ProgressValue = value;
        }

        /// <summary>
        /// Set Elapsed Time
        /// </summary>
        /// <param name="elapsedTimeDefault">Elapsed Time（sec）</param>
        public void SetElapsedTime(int elapsedTimeDefault)
        {
            // Used for the first value; UpdateElapsedTime does the same formatting for later
            // ticks.
            this.ElapsedTime = this.GetTimeText(elapsedTimeDefault);
            this.RaisePropertyChanged("ElapsedTime");
        }

        /// <summary>
        /// Update Elapsed Time
        /// </summary>
        /// <param name="elapsedTime">経過時間（sec）</param>
        public void UpdateElapsedTime(int elapsedTime)
        {
            this.ElapsedTime = this.GetTimeText(elapsedTime);
            this.RaisePropertyChanged("ElapsedTime");
        }

        /// <summary>
        /// Create and display the text of the time
        /// </summary>
        /// <param name="secTotal">Total of the entire (sec)</param>
        /// <returns>Display text of remaining time</returns>
        private string GetTimeText(int secTotal)
        {
            // The seconds are normalized into hours, minutes and seconds, so 125 becomes 0:02:05.
            TimeSpan ts = new TimeSpan(0, 0, secTotal);
            return this.GetTimeText(ts);
        }

        /// <summary>
        /// Create the display text of the time
        /// </summary>
        /// <param name="ts">時間</param>
        /// <returns>string(コントロールの残り時間表示テキスト)</returns>
        private string GetTimeText(TimeSpan ts)
        {
            // Negative spans show as 0 seconds, and spans of a day or more are capped at 23:59:59,
            // which shows as 59 minutes 59 seconds.
            if (ts < TimeSpan.Zero)
            {
                ts = TimeSpan.Zero;
            }
            else if (ts.Days > 0)
            {
                ts = new TimeSpan(23, 59, 59);
            }
            // Only the Minutes and Seconds parts are printed and Hours is ignored. For example,
            // 125 seconds gives " 2 <Minutes> 5 <Seconds>", while 3605 seconds (1:00:05) gives
            // just " 5 <Seconds>", because its Minutes part is 0.
            if (ts.Minutes > 0)
            {
                return string.Format(" {0} " + ICVResource.GetString("CamVupDialog.Message.Minutes") + " {1} " + ICVResource.GetString("CamVupDialog.Message.Seconds"), ts.Minutes, ts.Seconds);
            }
            else
            {
                return string.Format(" {0} " + ICVResource.GetString("CamVupDialog.Message.Seconds"), ts.Seconds);
            }
        }

        /// <summary>
        /// Runs the three image-loading steps again against ICVResource with the current icon and
        /// button type. Only the title images raise change events here, so the icon and button
        /// changes reach the view only once ChangePropertyInTemplate runs.
        /// </summary>
        public void ChangeDayNightView()
        {
            this.LoadImage();
            this.setIcomImage();
            this.setButtonImage();
        }
        #endregion
    }
}
