/*
 * Backs the camera operation panel. Zoom, focus, LED and exposure button commands are passed to
 * FEUICommonData.viewFunctions, and the LED states and exposure shift read back from it become
 * display text and button enabled states. Which buttons show, and which are enabled, depend on the
 * VPU version that ConnectVPU caches. ConnectVPU runs in the constructor when the VPU is already
 * connected, and again on each ConnectVPU broadcast. Broadcasts from FEUICommonData are moved onto
 * the UI dispatcher before they touch any state. The handler registered in the constructor stays
 * registered until Dispose removes it.
 */
namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Resource;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using Lorvolin.PRIVATRA.ICV.FE;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// FE カメラ操作サブ画面 ViewModelの実装を行う
    /// </summary>
    public class FECameraOperationSubCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// Copied from the shared data container only in ConnectVPU. Until then it keeps its
        /// default value, and ShowButton, EnableButton, GetCameraStatus and ChangeDayNightView all
        /// branch on it.
        /// </summary>
        VpuType VpuVersion; //VPU 

        /// <summary>露出値の最小値</summary>
        public const int AUTO_EXPOSURE_MIN_VALUE = -2;

        /// <summary>露出値の最大値</summary>
        public const int AUTO_EXPOSURE_MAX_VALUE = 2;

        /// <summary>未取得時の値</summary>
        public const int AUTO_EXPOSURE_NOTHING = -5;

        /// <summary>
        /// Single-LED state, used below VpuType.Common4. The setter has no change check, so
        /// assigning the same value still rebuilds CameraLEDValue and raises its change notice. No
        /// notice is raised for CameraLED itself.
        /// </summary>
        public bool CameraLED
        {
            get { return cameraLEDValue; }
            set
            {
                cameraLEDValue = value;
                setLEDStatus();
            }
        }
        private bool cameraLEDValue;

        /// <summary>
        /// Front and rear LED states replace CameraLED when VpuVersion is Common4 or later. Each
        /// setter refreshes its own text, in the same way as CameraLED.
        /// </summary>
        public bool CameraFrontLED
        {
            get { return cameraFrontLEDValue; }
            set { cameraFrontLEDValue = value; setLEDFrontStatus(); }
        }
        private bool cameraFrontLEDValue;
        public bool CameraRearLED
        {
            get { return cameraRearLEDValue; }
            set { cameraRearLEDValue = value; setLEDRearStatus(); }
        }
        private bool cameraRearLEDValue;
        /// <summary>
        /// 露出値プロパティ
        /// </summary>
        /// <value>露出値</value>
        /// <returns>露出値</returns>
        public int AutoExposure
        {
            get
            {
                return this.autoExposureValue;
            }
            // The order matters: the value is stored first, then its text is rebuilt, then
            // EnableButton re-checks the +/- limits against the new value. For example, setting 2
            // shows "2", disables Increase and leaves Decrease enabled.
            set
            {
                this.autoExposureValue = value;
                this.setAutoExposure();
                EnableButton(true);
            }
        }
        /// <summary>
        /// Starts at AUTO_EXPOSURE_NOTHING, so before the first read the text shows "-" and both
        /// +/- buttons stay enabled.
        /// </summary>
        protected int autoExposureValue = AUTO_EXPOSURE_NOTHING;

        /// <summary>
        /// カメラLED状態テキスト
        /// </summary>
        public string CameraLEDValue { get; set; }

        /// <summary>
        /// Display text for the front and rear LEDs, built by setLEDFrontStatus and
        /// setLEDRearStatus from the same ON/OFF resource strings as CameraLEDValue.
        /// </summary>
        public string CameraFrontLEDValue { get; set; }
        public string CameraRearLEDValue { get; set; }

        /// <summary>
        /// 露出値テキスト
        /// </summary>
        public string AutoExposureValue { get; set; }

        /// <summary>
        /// 露光値「＋」ボタンの有効状態
        /// </summary>
        public bool IsEnabledIncrease { get; set; }

        /// <summary>
        /// 露光値「－」ボタンの有効状態
        /// </summary>
        public bool IsEnabledDecrease { get; set; }

        /// <summary>
        /// VPUバージョンに応じた表示状態
        /// </summary>
        public Visibility VisibilityVer19 { get; set; }
        /// <summary>
        /// VisibilityVer20 and VisibilityVer25 are always set as opposite pairs by ShowButton. Like
        /// the other auto-properties here, they notify only through explicit RaisePropertyChanged
        /// calls.
        /// </summary>
        public Visibility VisibilityVer20 { get; set; }
        public Visibility VisibilityVer25 { get; set; }

        /// <summary>
        /// FOCUSボタンの有効状態
        /// </summary>
        public bool IsEnabledFocusButtons { get; set; }

        /// <summary>
        /// 拡大ボタン押下コマンド
        /// </summary>
        public DelegateCommand<object> ZoomInButtonDownCommand { get; private set; }

        /// <summary>
        /// 拡大ボタン離上コマンド
        /// </summary>
        public DelegateCommand<object> ZoomInButtonUpCommand { get; private set; }

        /// <summary>
        /// 縮小ボタン押下コマンド
        /// </summary>
        public DelegateCommand<object> ZoomOutButtonDownCommand { get; private set; }

        /// <summary>
        /// 縮小ボタン離上コマンド
        /// </summary>
        public DelegateCommand<object> ZoomOutButtonUpCommand { get; private set; }

        /// <summary>
        /// FOCUS近ボタン押下コマンド
        /// </summary>
        public DelegateCommand<object> FocusNearButtonDownCommand { get; private set; }

        /// <summary>
        /// FOCUS近ボタン離上コマンド
        /// </summary>
        public DelegateCommand<object> FocusNearButtonUpCommand { get; private set; }

        /// <summary>
        /// FOCUS遠ボタン押下コマンド
        /// </summary>
        public DelegateCommand<object> FocusFarButtonDownCommand { get; private set; }

        /// <summary>
        /// FOCUS遠ボタン離上コマンド
        /// </summary>
        public DelegateCommand<object> FocusFarButtonUpCommand { get; private set; }

        /// <summary>
        /// FOCUSオートボタン押下コマンド
        /// </summary>
        public DelegateCommand<object> FocusAutoCommand { get; private set; }

        /// <summary>
        /// カメラLEDボタン押下コマンド
        /// </summary>
        public DelegateCommand<object> CameraLEDCommand { get; private set; }

        /// <summary>
        /// Front and rear LED toggle commands, which go with the Common4+ layout.
        /// </summary>
        public DelegateCommand<object> CameraFrontLEDCommand { get; private set; }
        public DelegateCommand<object> CameraRearLEDCommand { get; private set; }

        /// <summary>
        /// 露光値ボタン押下コマンド
        /// </summary>
        public DelegateCommand<object> AutoExposureCommand { get; private set; }

        /// <summary>
        /// CTRL API
        /// </summary>
        private IICVFEBaseControllerAPI ctrlApiBase { get; set; }

        /// <summary>
        /// Entry point for broadcasts from FEUICommonData. If no WPF Application exists, the event
        /// is dropped. Off the UI thread, the same call is queued with BeginInvoke and runs later,
        /// asynchronously. ChangedSetting expects a string tag in param[0] and a value in param[1].
        /// CameraAlertNotify expects an int in param[0] and a bool in param[1]. The casts throw if
        /// the types differ.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            //利用者の端末環境によってはnullとなる
            if (System.Windows.Application.Current == null)
            {
                return;
            }
            if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    this.BroadcastEvent(sender, type, param);
                }));
                return;
            }

            switch (type)
            {
                case BroadcastEventType.ConnectVPU:
                    ConnectVPU();
                    break;
                case BroadcastEventType.ChangedDayNightViewType:
                    ChangeDayNightView();
                    break;
                case BroadcastEventType.ChangedSetting:
                    ChangeSetting((string)param[0], param[1]);
                    break;
                case BroadcastEventType.ViewQualityChanged:
                case BroadcastEventType.MultiStreamChanged:
                    EnableButton(true);
                    break;
                case BroadcastEventType.CameraAlertNotify:
                    // Only alert kind 1 is handled. Its bool becomes isUpdateCameraStatus, so
                    // false skips the front-camera model check that can disable the focus buttons.
                    if ((int)param[0] == 1)
                    {
                        EnableButton((bool)param[1]);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FECameraOperationSubCtrlViewModel()
        {
            this.ctrlApiBase = ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess");

            // Zoom and focus buttons each get a press command that starts the motion and a release
            // command that stops it. Every can-execute delegate returns true.
            this.ZoomInButtonDownCommand = new DelegateCommand<object>(
                this.zoomIn,
                (object obj) => { return true; });

            this.ZoomInButtonUpCommand = new DelegateCommand<object>(
                this.zoomStop,
                (object obj) => { return true; });

            this.ZoomOutButtonDownCommand = new DelegateCommand<object>(
                this.zoomOut,
                (object obj) => { return true; });

            // Both zoom release commands share zoomStop, so either release stops zooming in either
            // direction.
            this.ZoomOutButtonUpCommand = new DelegateCommand<object>(
                this.zoomStop,
                (object obj) => { return true; });

            this.FocusNearButtonDownCommand = new DelegateCommand<object>(
                this.focusNear,
                (object obj) => { return true; });

            this.FocusNearButtonUpCommand = new DelegateCommand<object>(
                this.focusNearStop,
                (object obj) => { return true; });

            this.FocusFarButtonDownCommand = new DelegateCommand<object>(
                this.focusFar,
                (object obj) => { return true; });

            this.FocusFarButtonUpCommand = new DelegateCommand<object>(
                this.focusFarStop,
                (object obj) => { return true; });

            this.FocusAutoCommand = new DelegateCommand<object>(
                this.focusAuto,
                (object obj) => { return true; });

            this.CameraLEDCommand = new DelegateCommand<object>(
                this.setCameraLED,
                (object obj) => { return true; });

            this.CameraFrontLEDCommand = new DelegateCommand<object>(
                this.setFrontCameraLED,
                (object obj) => { return true; });

            this.CameraRearLEDCommand = new DelegateCommand<object>(
                this.setRearCameraLED,
                (object obj) => { return true; });

            this.AutoExposureCommand = new DelegateCommand<object>(
                this.changeAutoExposure,
                (object obj) => { return true; });

            //初回にVPU通信が完了していた場合
            if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isConnectVPU || 
                Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.dataContainer.VpuVersion != Lorvolin.PRIVATRA.ICV.FESDK.VpuType.Unknown)
            {
                // If this runs here, the panel is filled at once. Otherwise the panel keeps its
                // defaults until a ConnectVPU broadcast arrives.
                ConnectVPU();
            }
            // The method group holds a reference to this instance. The same handler must be
            // removed in Dispose for it to stop receiving broadcasts.
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
        }
        public override void Dispose()
        {
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
            base.Dispose();
        }
        /// <summary>
        /// バージョンによるボタン表示を制御する
        /// </summary>
        private void ShowButton()
        {
            // The VpuType comparisons use the enum's underlying values. Common4 or later shows the
            // Ver25 controls and hides the Ver20 ones. The Ver19 controls show from Ver20 up.
            if (VpuVersion >= VpuType.Common4)
            {
                VisibilityVer20 = System.Windows.Visibility.Collapsed;
                VisibilityVer25 = System.Windows.Visibility.Visible;
            }
            else
            {
                VisibilityVer20 = System.Windows.Visibility.Visible;
                VisibilityVer25 = System.Windows.Visibility.Collapsed;
            }

            if (VpuVersion >= VpuType.Ver20)
            {
                VisibilityVer19 = System.Windows.Visibility.Visible;
            }
            else
            {
                VisibilityVer19 = System.Windows.Visibility.Collapsed;
            }

            // The Visibility properties are auto-properties, so the view learns of the change only
            // through these explicit notices.
            RaisePropertyChanged("VisibilityVer19");
            RaisePropertyChanged("VisibilityVer20");
            RaisePropertyChanged("VisibilityVer25");
        }

        /// <summary>
        /// Sets the +/- exposure buttons and the focus buttons. A button is disabled at its limit,
        /// but AUTO_EXPOSURE_NOTHING is exempt. For example, at -5 Decrease would match "&lt;= -2",
        /// yet it stays enabled, as does Increase. At 3, Increase is disabled and Decrease is
        /// enabled.
        /// </summary>
        private void EnableButton(bool isUpdateCameraStatus)
        {
            bool enableFlg = true;
            if (autoExposureValue >= AUTO_EXPOSURE_MAX_VALUE &&
                autoExposureValue != AUTO_EXPOSURE_NOTHING)
            {
                enableFlg = false;
            }
            this.IsEnabledIncrease = enableFlg;

            //Decreaseボタン
            enableFlg = true;
            if (autoExposureValue <= AUTO_EXPOSURE_MIN_VALUE &&
                autoExposureValue != AUTO_EXPOSURE_NOTHING)
            {
                enableFlg = false;
            }
            this.IsEnabledDecrease = enableFlg;

            //モデルがWV-VC35/WV-VCF41Pの場合にはFocusボタンを押下不可とする。
            enableFlg = true;
            // Ver12 disables focus outright. The Common4 check below can only disable it, never
            // re-enable it.
            if (VpuVersion == VpuType.Ver12)
            {
                enableFlg = false;
            } 
            if (VpuVersion >= VpuType.Common4)
            {
                if (isUpdateCameraStatus)
                {
                    // Two specific front camera model names disable focus, and only when the
                    // caller asked for a camera-status update.
                    if (FEUICommonData.FrontCameraModelName == "WV-VC35" || FEUICommonData.FrontCameraModelName == "WV-VCF41P")
                    {
                        enableFlg = false;
                    }
                }
            }
            this.IsEnabledFocusButtons = enableFlg;
            RaisePropertyChanged("IsEnabledIncrease");
            RaisePropertyChanged("IsEnabledDecrease");
            RaisePropertyChanged("IsEnabledFocusButtons");
        }

        /// <summary>
        /// 画面用LEDステータス反映
        /// </summary>
        private void setLEDStatus()
        {
            // Maps the bool to the ON or OFF resource string and notifies only the text property.
            if (this.cameraLEDValue)
            {
                this.CameraLEDValue = ICVResource.GetString("CameraOperationSubView.CameraLED_ON");
            }
            else
            {
                this.CameraLEDValue = ICVResource.GetString("CameraOperationSubView.CameraLED_OFF");
            }
            RaisePropertyChanged("CameraLEDValue");
        }
        private void setLEDFrontStatus()
        {
            if (this.cameraFrontLEDValue)
            {
                this.CameraFrontLEDValue = ICVResource.GetString("CameraOperationSubView.CameraLED_ON");
            }
            else
            {
                this.CameraFrontLEDValue = ICVResource.GetString("CameraOperationSubView.CameraLED_OFF");
            }
            RaisePropertyChanged("CameraFrontLEDValue");
        }
        private void setLEDRearStatus()
        {
            if (this.cameraRearLEDValue)
            {
                this.CameraRearLEDValue = ICVResource.GetString("CameraOperationSubView.CameraLED_ON");
            }
            else
            {
                this.CameraRearLEDValue = ICVResource.GetString("CameraOperationSubView.CameraLED_OFF");
            }
            RaisePropertyChanged("CameraRearLEDValue");
        }

        /// <summary>
        /// 画面用露出値反映
        /// </summary>
        private void setAutoExposure()
        {
            // Only values from -2 to 2 are shown as numbers. For example, 0 shows "0", while -5 or
            // any other out-of-range value shows "-".
            if (AUTO_EXPOSURE_MIN_VALUE <= this.autoExposureValue && this.autoExposureValue <= AUTO_EXPOSURE_MAX_VALUE)
            {
                this.AutoExposureValue = this.autoExposureValue.ToString();
            }
            else
            {
                this.AutoExposureValue = "-";
            }
            RaisePropertyChanged("AutoExposureValue");
        }

        /// <summary>
        /// 画面のステータスを最新化する
        /// </summary>
        public void GetCameraStatus()
        {
            // Without viewFunctions, the method returns and every displayed value keeps its
            // previous state.
            if (FEUICommonData.viewFunctions == null)
            {
                return;
            }

            bool LedOn = false;
            // Common4+ reads the front and back LEDs separately; older versions read one LED.
            // Assigning through the properties rebuilds each text.
            if (VpuVersion >= VpuType.Common4)
            {
                FEUICommonData.viewFunctions.GetFrontCameraLED(out LedOn);
                this.CameraFrontLED = LedOn;
                LedOn = false;
                FEUICommonData.viewFunctions.GetBackCameraLED(out LedOn);
                this.CameraRearLED = LedOn;
            }
            else
            {
                FEUICommonData.viewFunctions.GetCameraLED(out LedOn);
                this.CameraLED = LedOn;
            }
            int exposureValue;
            FEUICommonData.viewFunctions.GetAutoExposure(out exposureValue);
            // Going through the AutoExposure setter also rebuilds the text and re-runs
            // EnableButton(true).
            this.AutoExposure = exposureValue;
        }

        /// <summary>
        /// 拡大
        /// </summary>
        /// <param name="parameter">引数</param>
        private void zoomIn(object parameter)
        {
            // IsAvailableZoom shows its own error dialog when zoom is blocked, so this only needs
            // to return.
            if (!this.IsAvailableZoom())
            {
                return;
            }

            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.ZoomIn();
            }
        }

        /// <summary>
        /// 縮小
        /// </summary>
        /// <param name="parameter">引数</param>
        private void zoomOut(object parameter)
        {
            if (!this.IsAvailableZoom())
            {
                return;
            }

            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.ZoomOut();
            }
        }

        /// <summary>
        /// ズームイン・ズームアウト可能か確認する
        /// </summary>
        /// <returns>true:可能 false:不可</returns>
        private bool IsAvailableZoom()
        {
            // Zoom is blocked only for one front camera model whose vcf41pViewAreaType is anything
            // other than PLLP. The error dialog is shown here, before false is returned, so
            // callers must not show another one.
            var ret = true;

            // WV-VCF41P以外は常にズームイン・アウトできる
            if (FEUICommonData.FrontCameraModelName == "WV-VCF41P" &&
                FEUICommonData.vcf41pViewAreaType != Lorvolin.PRIVATRA.ICV.FESDK.ViewAreaType.PLLP)
            {
                // PLLPではない場合はズームイン・アウトできない
                ret = false;
            }
            
            if (!ret)
            {
                var title = ICVResource.GetString("Msg.Error.Title");
                var message = ICVResource.GetString("CameraOperationSubView.CannotZoom");
                ErrorDialog.Show(title, message, ErrorDialog.Buttons.OK, MessageBoxImage.Hand, ErrorDialog.ErrorDialogResult.OK);
            }

            return ret;
        }

        /// <summary>
        /// 拡大・縮小ボタン離上停止
        /// </summary>
        /// <param name="parameter">引数</param>
        private void zoomStop(object parameter)
        {
            // Release is not checked against IsAvailableZoom, so a stop is sent even when the
            // start was blocked.
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.ZoomStop();
            }
        }

        /// <summary>
        /// フォーカス近接
        /// </summary>
        /// <param name="parameter">引数</param>
        private void focusNear(object parameter)
        {
            // The focus handlers don't read IsEnabledFocusButtons. That flag is only published for
            // the view.
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.FocusNear();
            }
        }

        /// <summary>
        /// フォーカス近接停止
        /// </summary>
        /// <param name="parameter">引数</param>
        private void focusNearStop(object parameter)
        {
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.FocusNearStop();
            }
        }

        /// <summary>
        /// フォーカス遠方
        /// </summary>
        /// <param name="parameter">引数</param>
        private void focusFar(object parameter)
        {
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.FocusFar();
            }
        }

        /// <summary>
        /// フォーカス遠方停止
        /// </summary>
        /// <param name="parameter">引数</param>
        private void focusFarStop(object parameter)
        {
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.FocusFarStop();
            }
        }

        /// <summary>
        /// フォーカスオート
        /// </summary>
        /// <param name="parameter">引数</param>
        private void focusAuto(object parameter)
        {
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.FocusAuto();
            }
        }

        /// <summary>
        /// カメラLED反転
        /// </summary>
        /// <param name="parameter">引数</param>
        private void setCameraLED(object parameter)
        {
            // This only asks viewFunctions to toggle the LED. The local CameraLED changes only
            // later, through a "C-LED" ChangedSetting broadcast or GetCameraStatus. The same holds
            // for the front and rear handlers below.
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.SetCameraLED();
            }
        }
        private void setFrontCameraLED(object parameter)
        {
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.SetFrontCameraLED();
            }
        }
        private void setRearCameraLED(object parameter)
        {
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.SetBackCameraLED();
            }
        }
        /// <summary>
        /// 露光値変更
        /// </summary>
        /// <param name="parameter">引数</param>
        private void changeAutoExposure(object parameter)
        {
            // A null parameter sends nothing. The string "increment" raises the shift, and any
            // other string lowers it. A non-string parameter makes the cast throw.
            if (parameter == null)
            {
                return;
            }

            bool increment = (string)parameter == "increment";
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.SetAutoExposure(increment);
            }
        }

        /// <summary>
        /// VPUが接続された時に呼ばれるメソッド。
        /// </summary>
        private void ConnectVPU()
        {
            // The version must be cached first, because the three calls after it branch on it.
            VpuVersion = Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.dataContainer.VpuVersion;

            GetCameraStatus();
            ShowButton();
            EnableButton(true);
        }

        /// <summary>
        /// ライブ画面のイベント表示切替え時に呼ばれるメソッド。
        /// </summary>
        private void ChangeDayNightView()
        {
            // Re-applies visibility and enabled states, and re-raises the texts from the cached
            // values, without asking the device again.
            ShowButton();
            EnableButton(true);
            //表示更新
            if (VpuVersion >= VpuType.Common4)
            {
                this.setLEDFrontStatus();
                this.setLEDRearStatus();
            }
            else
            {
                this.setLEDStatus();
            }
            this.setAutoExposure();
        }

        /// <summary>
        /// 設定情報更新通知
        /// </summary>
        /// <param name="tag">判定キー</param>
        /// <param name="param">値</param>
        private void ChangeSetting(string tag, object param)
        {
            // Maps setting tags to properties, whose setters refresh text and, for "AE-Shift", the
            // +/- buttons. Unknown tags are ignored. The value must be a bool for the LED tags and
            // an int for "AE-Shift", or the unboxing cast throws.
            switch (tag)
            {
                case "C-LED":
                    this.CameraLED = (bool)param;
                    break;
                case "Front-LED":
                    this.CameraFrontLED = (bool)param;
                    break;
                case "Back-LED":
                    this.CameraRearLED = (bool)param;
                    break;
                case "AE-Shift":
                    this.AutoExposure = (int)param;
                    break;
                default:
                    break;
            }
        }
    }
}
