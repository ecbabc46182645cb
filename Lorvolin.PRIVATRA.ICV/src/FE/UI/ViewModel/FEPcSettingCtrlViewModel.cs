/*
 * Backs the PC settings panel, which has one radio group for view quality and one for frame rate.
 * Each radio handler clears its group's four flags and sets only the one matching the button name.
 * SetCommand turns the flags into a ViewQuality and a FrameRate, passes them to viewFunctions,
 * asks the archive view to reload when the isAVViewer flag is set, and hides the panel.
 * CancelCommand hides the panel without applying anything and forwards back to the base control
 * for the current mode.
 */
namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    
    /// <summary>
    /// PC設定画面のビューモデルを提供する
    /// </summary>
    public class FEPcSettingCtrlViewModel : ViewModelBase
    {
        private DelegateCommand<object> setCommand;
        private DelegateCommand<object> cancelCommand;

        /// <summary>
        /// None of these flags raise change notices. They are only read by setPC and written by the
        /// radio handlers.
        /// </summary>
        public bool IsCheckedViewOriginalQuality { get; set; }
        
        public bool IsCheckedViewHighQuality { get; set; }

        public bool IsCheckedViewMiddleQuality { get; set; }

        public bool IsCheckedViewNormalQuality { get; set; }


        /// <summary>
        /// Standing for the default rate. setPC never reads it: with this flag set, or with no rate
        /// flag set, the rate falls through to FR_30.
        /// </summary>
        public bool IsCheckedVideoRate { get; set; }
        
        public bool IsChecked_15fps { get; set; }

        public bool IsChecked_10fps { get; set; }

        public bool IsChecked_5fps { get; set; }

        /// <summary>
        /// AVViewerでの表示か
        /// </summary>
        public bool IsAVViewer
        {
            //falseは非AVViewer(ライブかアーカイブ)
            get { return FEUICommonData.isAVViewer; }
        }


        public FEPcSettingCtrlViewModel()
        {
        }

        /// <summary>
        /// 設定コマンド
        /// </summary>
        public DelegateCommand<object> SetCommand
        {
            get
            {
                // Created on first access and reused afterwards, so the binding always sees the
                // same instance.
                if (setCommand == null)
                {
                    setCommand = new DelegateCommand<object>(
                        this.setPC,
                        (object obj) => { return true; });
                }

                return setCommand;
            }
        }

        /// <summary>
        /// キャンセルコマンド
        /// </summary>
        public DelegateCommand<object> CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new DelegateCommand<object>(
                        this.cancel,
                        (object obj) => { return true; });
                }

                return cancelCommand;
            }
        }

        /// <summary>
        /// PC設定変更
        /// </summary>
        /// <param name="param">引数</param>
        private void setPC(object param)
        {
            // Checked in priority order: Original, then High, then Middle, and otherwise Normal.
            // With all flags false, Normal is chosen, so IsCheckedViewNormalQuality itself is
            // never read.
            ViewQuality quality = IsCheckedViewOriginalQuality ? ViewQuality.Original : 
                (IsCheckedViewHighQuality ? ViewQuality.High :
                (IsCheckedViewMiddleQuality ? ViewQuality.Middle : ViewQuality.Normal));
            // Same fallthrough for the rate. For example, IsChecked_10fps true gives _10fps, and
            // only IsCheckedVideoRate true gives FR_30.
            FrameRate framerate = IsChecked_15fps ? FrameRate._15fps :
                (IsChecked_10fps ? FrameRate._10fps :
                (IsChecked_5fps ? FrameRate._5fps : FrameRate.FR_30));

            FEUICommonData.viewFunctions.SetViewQuality(quality, framerate);

            if (FEUICommonData.isAVViewer)
            {
                // Asks FEArchiveBaseCtrl to reload, so that the new quality takes effect before
                // the panel is hidden.
                NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "AVViewerReload");
            }

            FEUICommonData.viewFunctions.ChangePcSettingVisible(false);
        }

        /// <summary>
        /// Nothing from the radio flags is applied. If the mode is neither AVViewer, LIVE nor
        /// ARCHIVE, the panel is only hidden and no forward happens.
        /// </summary>
        public void cancel(object obj)
        {
            FEUICommonData.viewFunctions.ChangePcSettingVisible(false);
            //現在のモードで設定画面に戻す。
            if (FEUICommonData.isAVViewer)
            {
                ControlForward("avvmain", "body", "FEArchiveBaseCtrl");
            }
            else if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.LIVE)
            {
                ControlForward("main", "body", "FELiveBaseCtrl");
            }
            else if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE)
            {
                ControlForward("main", "body", "FEArchiveBaseCtrl");
            }
        }

        /// <summary>
        /// Exactly one flag is set, or none if the name matches no button. In that case setPC falls
        /// back to Normal.
        /// </summary>
        public void QualityRadio_CheckedChanged(string buttonName)
        {
            IsCheckedViewOriginalQuality = false;
            IsCheckedViewHighQuality = false;
            IsCheckedViewMiddleQuality = false;
            IsCheckedViewNormalQuality = false;

            if ("viewOriginalQualityRadioButton" == buttonName)
            {
                IsCheckedViewOriginalQuality = true;
            }
            else if ("viewHighQualityRadioButton" == buttonName)
            {
                IsCheckedViewHighQuality = true;
            }
            else if ("viewMiddleQualityRadioButton" == buttonName)
            {
                IsCheckedViewMiddleQuality = true;
            }
            else if ("viewNormalQualityRadioButton" == buttonName)
            {
                IsCheckedViewNormalQuality = true;
            }
        }

        /// <summary>
        /// As with quality: an unknown name leaves every rate flag false, and setPC then uses
        /// FR_30.
        /// </summary>
        public void VideoRateRadio_CheckedChanged(string buttonName)
        {
            IsCheckedVideoRate = false;
            IsChecked_15fps = false;
            IsChecked_10fps = false;
            IsChecked_5fps = false;

            if ("VideoRateRadioButton" == buttonName)
            {
                IsCheckedVideoRate = true;
            }
            else if ("_15fpsRadioButton" == buttonName)
            {
                IsChecked_15fps = true;
            }
            else if ("_10fpsRadioButton" == buttonName)
            {
                IsChecked_10fps = true;
            }
            else if ("_5fpsRadioButton" == buttonName)
            {
                IsChecked_5fps = true;
            }
        }
    }
}
