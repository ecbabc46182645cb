/*
 * Runs a brightness control for a video view that keeps a level from 1 to 9, shows a matching
 * bitmap for it, and enables or disables the up and down buttons at the ends of that range. Every
 * change to BrightnessLevel goes through one setter: it clamps the value, refreshes the button
 * states and the image, and writes the level to the day or night slot of the controller API and to
 * the shared view functions. ConnectVPU and ChangeDayNightView read the level back from that API.
 * The panel opens through ShowBrightnessCtrlCommand and hides on a 3-second timer that the mouse
 * hover and leave handlers stop and start.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;


namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    public class FEBrightnessControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Timer
        /// </summary>
        private DispatcherTimer timer;

        /// <summary>
        /// control Api
        /// </summary>
        private IICVFEBaseControllerAPI ctrlApiBase = null;

        /// <summary>
        /// Adjustment image
        /// </summary>
        private BitmapSource[] brightnessImages;

        /// <summary>
        /// Expand adjustment view when Mouse is hover
        /// </summary>
        private bool isSmall = true;

        /// <summary>
        /// Brightness level
        /// </summary>
        private int brightnessLevel = 1;

        /// <summary>
        /// Brightness image
        /// </summary>
        public BitmapSource BrightnessImage { get; set; }

        /// <summary>
        /// Brightness level property
        /// </summary>
        public int BrightnessLevel
        {
            get
            {
                return this.brightnessLevel;
            }
            set
            {
                // Clamps to 1..9 so that Invalidate's index brightnessLevel - 1 stays within the
                // nine-entry image array; for example, UP at level 9 gives 10, which is stored as
                // 9.
                this.brightnessLevel = value;
                if (this.brightnessLevel > 9)
                {
                    this.brightnessLevel = 9;
                }
                else if (this.brightnessLevel < 1)
                {
                    this.brightnessLevel = 1;
                }
                // This runs on every set, even when the value was just read from the controller in
                // ConnectVPU, so a read-back level is also written back through brightnessChanged.
                EnableButton();
                this.Invalidate();
                this.brightnessChanged();
            }
        }

        /// <summary>
        /// Gets or sets Visibility of Brightness Control
        /// </summary>
        public Visibility VisibilityBrightnessCtrl { get; set; }

        /// <summary>
        /// Gets or sets Adjustment button Enable/Disable
        /// </summary>
        public bool IsEnableBrightnessUpButton { get; set; }

        /// <summary>
        /// Gets or sets Adjustment button Enable/Disable
        /// </summary>
        public bool IsEnableBrightnessDownButton { get; set; }

        // Command for ChangeBrightness event
        private DelegateCommand<object> changeBrightnessCommand;

        // Command for ShowBrightnessCtrl event
        private DelegateCommand<object> showBrightnessCtrlCommand;

        /// <summary>
        /// Constructor
        /// </summary>
        public FEBrightnessControlViewModel()
        {
           
            this.LoadImages();
            this.ShowButton();
            this.EnableButton();
            // The backing field is used here rather than the setter, because the setter calls
            // brightnessChanged, and ctrlApiBase is not assigned until the next line.
            this.BrightnessImage = this.brightnessImages[this.brightnessLevel - 1];

            this.ctrlApiBase = ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess");

            this.timer = new DispatcherTimer();
            this.timer.Tick += new EventHandler(this.OnTimer);
            // The timer is only started by Mouse_MouseLeave, so the panel hides 3000 ms after the
            // pointer leaves it.
            this.timer.Interval = TimeSpan.FromMilliseconds(3000);
        }

        /// <summary>
        /// clear variable
        /// </summary>
        public override void Dispose()
        {
            // Stops any pending tick before the reference is dropped, so OnTimer cannot fire after
            // disposal.
            this.timer.IsEnabled = false;
            this.timer = null;
            base.Dispose();
        }

        public DelegateCommand<object> ShowBrightnessCtrlCommand
        {
            get
            {
                if (this.showBrightnessCtrlCommand == null)
                {
                    // Created on first access and reused after that; canExecute always returns
                    // true, so the IsEnable properties, not the command, control whether the
                    // buttons can be used.
                    this.showBrightnessCtrlCommand = new DelegateCommand<object>(this.showBrightnessCtrl, obj => true);
                }
                return this.showBrightnessCtrlCommand;
            }
        }

        public DelegateCommand<object> ChangeBrightnessCommand
        {
            get
            {
                if (this.changeBrightnessCommand == null)
                {
                    this.changeBrightnessCommand = new DelegateCommand<object>(this.changeBrightness, obj => true);
                }
                return this.changeBrightnessCommand;
            }
        }
        
        #region command event functions

        /// <summary>
        /// BrightnessLevel is changed
        /// </summary>
        /// <param name="param"></param>
        private void changeBrightness(object param)
        {
            // Any parameter other than the string "UP" lowers the level; the cast throws if the
            // parameter is a non-string object.
            if ((string)param == "UP")
            {
                this.BrightnessLevel++;
            }
            else
            {
                this.BrightnessLevel--;
            }
        }

        /// <summary>
        /// update FESDK dataContainer and LMEM
        /// </summary>
        private void brightnessChanged()
        {
            // The level is stored separately for day and night, and the current DayNightView mode
            // chooses which slot is written.
            if (FEUICommonData.dataContainer.DayNightView == SDK.FEDef.DayNightViewType.DayView)
            {
                this.ctrlApiBase.LMem_Set_VideoView_DayBrightness(this.BrightnessLevel);
            }
            else
            {
                this.ctrlApiBase.LMem_Set_VideoView_NightBrightness(this.BrightnessLevel);
            }
            
            // The view functions may not be set, and in that case only the controller memory is
            // updated.
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.SetBrightness(this.BrightnessLevel);
            }
        }

        /// <summary>
        /// Expand Adjustment view
        /// </summary>
        /// <param name="obj"></param>
        private void showBrightnessCtrl(object obj)
        {
            // Expands the panel but does not start the timer, so the panel stays open until the
            // mouse leaves it once.
            this.isSmall = false;
            this.ShowButton();
            this.Invalidate();
        }

        #endregion

        #region Timer Event

        /// <summary>
        /// timeout event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimer(object sender, EventArgs e)
        {
            // Stopping the timer makes each start a single 3-second countdown instead of a
            // repeating one.
            this.timer.Stop();
            this.isSmall = true;
            this.ShowButton();
            this.Invalidate();
        }

        #endregion

        #region public functions

        /// <summary>
        /// Mouse hover event
        /// </summary>
        public void Mouse_MouseHover()
        {
            this.timer.Stop();
        }

        /// <summary>
        /// Mouse leave event
        /// </summary>
        public void Mouse_MouseLeave()
        {
            this.timer.Start();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Load Image
        /// </summary>
        private void LoadImages()
        {
            // The array index is the level minus 1, so level 1 maps to the first resource and
            // level 9 to the ninth.
            this.brightnessImages = new BitmapSource[9];
            this.brightnessImages[0] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel1");
            this.brightnessImages[1] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel2");
            this.brightnessImages[2] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel3");
            this.brightnessImages[3] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel4");
            this.brightnessImages[4] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel5");
            this.brightnessImages[5] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel6");
            this.brightnessImages[6] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel7");
            this.brightnessImages[7] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel8");
            this.brightnessImages[8] = ICVResource.GetBitmapSource("VideoView_BrightnessLevel9");
        }

        private void EnableButton()
        {
            bool isEnabled = true;
            // At level 9 the up button is disabled and at level 1 the down button is disabled; for
            // levels 2 to 8 both are enabled.
            if (this.brightnessLevel == 9)
            {
                isEnabled = false;
            }
            this.IsEnableBrightnessUpButton = isEnabled;

            isEnabled = true;
            if (this.brightnessLevel == 1)
            {
                isEnabled = false;
            }
            this.IsEnableBrightnessDownButton = isEnabled;

            RaisePropertyChanged("IsEnableBrightnessUpButton");
            RaisePropertyChanged("IsEnableBrightnessDownButton");
        }

        private void ShowButton()
        {
            // Hidden keeps the panel's layout space in WPF, while Collapsed would remove it.
            this.VisibilityBrightnessCtrl = this.isSmall ? Visibility.Hidden : Visibility.Visible;

            RaisePropertyChanged("VisibilityBrightnessCtrl");
        }

        /// <summary>
        /// Raise Property
        /// </summary>
        private void Invalidate()
        {
            // Relies on brightnessLevel being in 1..9, which the setter guarantees.
            this.BrightnessImage = this.brightnessImages[this.brightnessLevel - 1];
            RaisePropertyChanged("BrightnessImage");
        }

        #endregion

        /// <summary>
        /// get Brightness value from VPU and update FESDK dataContainer
        /// </summary>
        public void ConnectVPU()
        {
            // In the AV viewer the controller is not queried, and the current level is kept.
            if (!FEUICommonData.isAVViewer)
            {
                if (FEUICommonData.dataContainer.DayNightView == SDK.FEDef.DayNightViewType.DayView)
                {
                    this.BrightnessLevel = this.ctrlApiBase.LMem_Get_VideoView_DayBrightness();
                }
                else
                {
                    this.BrightnessLevel = this.ctrlApiBase.LMem_Get_VideoView_NightBrightness();
                }
            }
        }

        /// <summary>
        /// get Brightness value from VPU depend on Day or Night view
        /// </summary>
        public void ChangeDayNightView()
        {
            if (!FEUICommonData.isAVViewer)
            {
                if (FEUICommonData.dataContainer.DayNightView == SDK.FEDef.DayNightViewType.DayView)
                {
                    this.BrightnessLevel = this.ctrlApiBase.LMem_Get_VideoView_DayBrightness();
                }
                else
                {
                    this.BrightnessLevel = this.ctrlApiBase.LMem_Get_VideoView_NightBrightness();
                }
            }
            // The images are looked up again before Invalidate, so the displayed bitmap is fetched
            // fresh after the day or night switch.
            this.LoadImages();
            this.Invalidate();
        }
    }
}
