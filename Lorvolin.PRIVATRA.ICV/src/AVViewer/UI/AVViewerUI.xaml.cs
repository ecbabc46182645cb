using System;
using System.Collections.Generic;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.FE.Error;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.UI
{
    /// <summary>
    /// AV viewer main window ("avvmain"). The controller process starts it through
    /// ICVAVVArchiveUIAPIImpl and sends its responses to the one instance, myInstance; the
    /// operation bar is shown in "header" and the archive screen in "body". It is also the UI's
    /// shutdown callback (FEUICommonData.iAplUIShutdown).
    /// </summary>
    [ParentView("avvmain")]
    public partial class AVViewerUI : WindowViewBase, APLUIShutdown
    {
        /// <summary>The window of this UI process; every controller response goes to it.</summary>
        public static AVViewerUI myInstance;

        /// <summary>Folder the last snapshot was saved to, for this process's life.</summary>
        private static string snapshotFolder;

        public AVViewerUI()
        {
            this.InitializeComponent();
            this.Title = ICVResource.GetString("IDS_APPNAME");
        }

        #region 起動
        /// <summary>
        /// Keeps the start parameters and the caller's start files and, the first time, creates on
        /// the UI thread what the screens share (the data container, the view functions, the video
        /// view over the controller's play windows and the property view) and the main window, and
        /// shows it.
        /// The archive screen loads once the controller has answered and the SDK is in archive
        /// mode (AVViewer_ExecuteResponse, AVViewer_SetSDKModeASyncResult).
        /// </summary>
        public static void AVViewer_Start(AVVDef.AVViewerStartParam prm)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                FEUICommonData.isAVViewer = true;
                FEUICommonData.avvPrm = prm;
                FEUICommonData.avvPlayFile = FEBaseUtil.CnvFromStreamFiles(prm.PrmPlayFiles);
                if (myInstance == null)
                {
                    IICVAVVArchiveControllerAPI ctrlApi = ControllerApi;
                    FEUICommonData.dataContainer = new AVVDataContainer(ctrlApi);
                    FEUICommonData.viewFunctions = new AVVViewFunctions();
                    // The window is there before the controller's answers come (they go to myInstance).
                    myInstance = new AVViewerUI();
                    FEUICommonData.mainView = myInstance;
                    FEUICommonData.iAplUIShutdown = myInstance;
                    int mainHandle, subHandle;
                    ctrlApi.GetWindowHandle(out mainHandle, out subHandle);
                    FEUICommonData.videoView = new FEVideoCtrl(mainHandle, subHandle);
                    FEUICommonData.propertyView = new FEPropertyCtrl();
                    Application.Current.MainWindow = myInstance;
                    myInstance.ControlForward("avvmain", "header", "BEPlayerOperationCtrl");
                    myInstance.ControlForward("avvmain", "body", "FEArchiveBaseCtrl");
                    myInstance.Show();
                }
                myInstance.Activate();
            }));
        }

        /// <summary>
        /// The UI process ends (AppTerm): the archive screen stops and the controller ends the
        /// viewer's SDK. A controller that is already gone is only logged.
        /// </summary>
        public void AplShutdown()
        {
            try
            {
                this.Dispatcher.Invoke(new Action(() => NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "AVViewerStop")));
                ControllerApi.AVViewer_UIStop();
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e);
            }
        }
        #endregion

        #region コントローラからの応答
        /// <summary>
        /// Result of AVViewer_ExecuteRequest: on success the SDK is asked to go to archive (play)
        /// mode, on failure the error is shown.
        /// </summary>
        public void AVViewer_ExecuteResponse(bool result, ErrorCode code)
        {
            if (result)
            {
                ControllerApi.AVViewer_SetSDKModeASync(InternalMode.ARCHIVE_MODE);
                return;
            }
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ErrorDialog.Show(ICVResource.GetString("IDS_APPNAME"), ICVResource.GetString(code.ToString()),
                                 ErrorDialog.Buttons.OK, MessageBoxImage.Error);
            }));
        }

        /// <summary>
        /// Settings were applied after a response: the archive screen reloads and keeps its
        /// selection.
        /// </summary>
        public void AVViewer_SettingAfterResponse()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "AVViewerReload");
            }));
        }

        /// <summary>
        /// The AV application finished starting: the SDK is in archive mode and the archive
        /// screen loads the files now set; a failed start is shown and ends the viewer.
        /// </summary>
        public void AVViewer_SetSDKModeASyncResult(ResultCode code)
        {
            ICVApplication.AppLogger.Debug(string.Format("code={0}", code));
            if (code == ResultCode.Success)
            {
                ((AVVDataContainer)FEUICommonData.dataContainer).SDKMode = InternalMode.ARCHIVE_MODE;
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "AVViewerStart");
                }));
                return;
            }
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ErrorDialog.Show(ICVResource.GetString("IDS_APPNAME"), ICVResource.GetString("IDS_ERR"),
                                 ErrorDialog.Buttons.OK, MessageBoxImage.Error);
                this.Close();
            }));
        }

        /// <summary>
        /// A notification of the SDK (the controller's recorder control), on the thread it came in
        /// on: the result of a file selection goes to the data container, whose PlayingFile waits
        /// for it with the main window disabled, and the window is enabled again after it; the
        /// recorder's version and mode go to the data container; each notice the screens read is
        /// broadcast under the event type its name pairs with, with the notice's values.
        /// </summary>
        public void AVViewerUI_SDKNotifyCallback(NotifyCode code, object[] param)
        {
            ICVApplication.AppLogger.Debug(string.Format("code={0}", code));
            IDataContainer data = FEUICommonData.dataContainer;
            switch (code)
            {
                case NotifyCode.Archive_SetSelectFile_Result:
                    data.SetSelectFileResult((ResultCode)Convert.ToInt32(param[0]));
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (Application.Current.MainWindow != null)
                        {
                            Application.Current.MainWindow.IsEnabled = true;
                        }
                    }));
                    return;
                case NotifyCode.Connect:
                    data.VpuVersion = (VpuType)Convert.ToInt32(param[0]);
                    break;
                case NotifyCode.ChangeInternalMode:
                    data.SDKMode = (InternalMode)Convert.ToInt32(param[0]);
                    break;
            }
            BroadcastEventType type;
            if (NoticeEvents.TryGetValue(code, out type))
            {
                FEUICommonData.BroadCast(myInstance, type, param);
            }
        }

        /// <summary>The broadcast the screens read for each notice of the SDK.</summary>
        private static readonly Dictionary<NotifyCode, BroadcastEventType> NoticeEvents = new Dictionary<NotifyCode, BroadcastEventType>
        {
            { NotifyCode.Connect, BroadcastEventType.ConnectVPU },
            { NotifyCode.ChangeInternalMode, BroadcastEventType.ChangeInternalMode },
            { NotifyCode.ChangeViewAreaType, BroadcastEventType.ChangeViewAreaType },
            { NotifyCode.UpdateGPSInfo, BroadcastEventType.ChangedGPSInfo },
            { NotifyCode.UpdateRadarGunInfo, BroadcastEventType.ChangedRadarGunInfo },
            { NotifyCode.UpdateGPIOInfo, BroadcastEventType.ChangedGPIOInfo },
            { NotifyCode.UpdateArchiveCameraStatus, BroadcastEventType.UpdateArchiveCameraStatus },
            { NotifyCode.BWC_AMuteChanged, BroadcastEventType.BWC_AMuteChanged },
            { NotifyCode.BWC_CameraInChanged, BroadcastEventType.BWC_CameraInChanged },
            { NotifyCode.UpdatePlayingTime, BroadcastEventType.ChangedPlayingTime },
            { NotifyCode.UpdateReadFileCount, BroadcastEventType.UpdateReadFileCount },
            { NotifyCode.UpdatePlayingTimeMP4, BroadcastEventType.ChangedPlayingTimeMP4 },
        };
        #endregion

        #region MP4ビューワ
        /// <summary>
        /// The player took the parameters: the aspect is kept and the play list is set next.
        /// </summary>
        public void MP4Viewer_ExecuteSetParamResponse(bool result, bool aspect43)
        {
            FEUICommonData.mp4ViewerAspect43 = aspect43;
            if (result)
            {
                ControllerApi.MP4Viewer_ExecuteSetPlayList();
            }
            else
            {
                this.MP4Viewer_Stop();
            }
        }

        /// <summary>The play list is set: playback starts.</summary>
        public void MP4Viewer_ExecuteSetPlayListResponse(bool result)
        {
            if (result)
            {
                ControllerApi.MP4Viewer_ExecutePlayPause();
            }
            else
            {
                this.MP4Viewer_Stop();
            }
        }

        public void MP4Viewer_ExecutePlayPauseResponse(bool result)
        {
            if (!result)
            {
                this.MP4Viewer_Stop();
            }
        }

        /// <summary>The length of the MP4 being played ("hh:mm:ss"), the end of the play slider.</summary>
        public void MP4Viewer_NotifyEndTime(string endTime)
        {
            TimeSpan end;
            if (TimeSpan.TryParse(endTime, out end))
            {
                FEUICommonData.mp4EndTimeSpan = end;
            }
        }

        public void MP4Viewer_Stop()
        {
            this.MP4Viewer_HideLoadingDialog();
            ControllerApi.MP4Viewer_UIStop();
        }

        /// <summary>
        /// Shows or hides every OSD item of the MP4 playback (style and font left to the player).
        /// </summary>
        public void MP4Viewer_SetPlayOSD(bool showOSD)
        {
            FEUICommonData.mp4OSDShowSwitch = showOSD;
            int on = showOSD ? 1 : 0;
            ControllerApi.MP4Viewer_SetPlayOSD(on, on, on, on, on, on, on, on, on, on, on, on, on, on, on, on, on,
                                               on, on, 0, 0, 0, 0, string.Empty, 0, 0);
        }

        /// <summary>Closes the loading message, if one is shown.</summary>
        public void MP4Viewer_HideLoadingDialog()
        {
            if (this.loadingDialog != null)
            {
                this.loadingDialog.Close();
                this.loadingDialog = null;
            }
        }

        private Window loadingDialog;
        #endregion

        #region スナップショット保存先
        /// <summary>
        /// The folder a snapshot was last saved to, or the snapshot folder of the settings.
        /// </summary>
        public static string GetSnapshotFolder()
        {
            if (string.IsNullOrEmpty(snapshotFolder) && FEUICommonData.dataContainer != null
                && FEUICommonData.dataContainer.ApplicationSettings != null)
            {
                return FEUICommonData.dataContainer.ApplicationSettings.SnapshotFolder;
            }
            return snapshotFolder;
        }

        public static void SaveSnapshotFolder(string folder)
        {
            snapshotFolder = folder;
        }
        #endregion

        #region View
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
            if ("PlayFullScreenClose".Equals(args.Msg))
            {
                this.Activate();
            }
        }

        private static IICVAVVArchiveControllerAPI ControllerApi
        {
            get { return ICVApplication.GetApi<IICVAVVArchiveControllerAPI>("ControllerProcess"); }
        }

        private void AVViewerUI_Closed(object sender, EventArgs e)
        {
            myInstance = null;
        }
        #endregion
    }
}
