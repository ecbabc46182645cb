namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using System;
    using System.Windows;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.FE;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;

    /// <summary>
    /// FE ビデオ画面 ViewModel: which of the main and sub video windows is shown and at what size,
    /// the camera channel buttons and the play slider (position, seek, markers). The native video
    /// windows are moved by the view; the player is told their size.
    /// </summary>
    public class FEVideoCtrlViewModel : ViewModelBase
    {
        /// <summary>Both videos side by side, or one of them over the whole area.</summary>
        private enum ShownVideo { Both, Main, Sub }

        private ShownVideo shownVideo = ShownVideo.Both;
        private FEDef.ViewModeType viewMode = FEDef.ViewModeType.Standard;
        private bool isSliderDragging;

        public event SelectStatusChannelDelegate CameraChannel_SelectStatusCamera;
        public event ResetStatusChannelDelegate CameraChannel_ResetStatusCamera;
        public event DeleteAllMarkerDelegate Slider_DeleteAllMarker;
        public event DeleteAllMarker2Delegate Slider_DeleteAllMarker2;
        public event SetPositionDelegate Slider_SetPosition;
        public event AddMarkerDelegate Slider_AddMarker;
        public event SetImageDelegate SetImage;
        public event SetColorDelegate SetColor;

        /// <summary>Size of the area the videos are laid out in (set by the view).</summary>
        public int VideoViewWidth { get; set; }
        public int VideoViewHeight { get; set; }

        /// <summary>Size of each video window.</summary>
        public int ViewWidth { get; private set; }
        public int ViewHeight { get; private set; }

        public bool VisibleMainView { get; private set; }
        public bool VisibleSubView { get; private set; }

        /// <summary>The native window of the video is shown (its view is shown and has a size).</summary>
        public bool VisibleMainViewForm { get; private set; }
        public bool VisibleSubViewForm { get; private set; }

        public ViewAreaType viewAreaType { get; private set; }

        public FEVideoCtrlViewModel()
        {
            this.viewAreaType = ViewAreaType.Normal;
            this.initializeData();
            FEUICommonData.BroadcastHandlerAdd(this.BroadcastEvent);
        }

        ~FEVideoCtrlViewModel()
        {
            FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
        }

        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => this.BroadcastEvent(sender, type, param)));
                return;
            }
            switch (type)
            {
                case BroadcastEventType.ChangedDayNightViewType:
                    if (this.SetImage != null) this.SetImage();
                    if (this.SetColor != null) this.SetColor();
                    break;
                case BroadcastEventType.ChangedPlayingTime:
                    // param[0]: the play time; the slider is not moved while it is dragged.
                    TimeSpan? time = (param != null && param.Length > 0) ? MP4Util.CnvToTimeSpan(param[0] as string) : null;
                    if (time.HasValue && !this.isSliderDragging && this.Slider_SetPosition != null)
                    {
                        this.Slider_SetPosition(time.Value.Ticks);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Back to the start state: both videos, slider at 0 without markers.
        /// </summary>
        public void initializeData()
        {
            this.shownVideo = ShownVideo.Both;
            this.isSliderDragging = false;
            if (this.Slider_DeleteAllMarker != null) this.Slider_DeleteAllMarker();
            if (this.Slider_DeleteAllMarker2 != null) this.Slider_DeleteAllMarker2();
            if (this.Slider_SetPosition != null) this.Slider_SetPosition(0);
            this.VideoView_Resize();
        }

        public void changeViewMode(FEDef.ViewModeType viewMode)
        {
            this.viewMode = viewMode;
            this.VideoView_Resize();
        }

        /// <summary>Double-clicking a video shows it alone, and again shows both.</summary>
        public void MainVideo_DoubleClick()
        {
            this.shownVideo = (this.shownVideo == ShownVideo.Main) ? ShownVideo.Both : ShownVideo.Main;
            this.VideoView_Resize();
        }

        public void SubVideo_DoubleClick()
        {
            this.shownVideo = (this.shownVideo == ShownVideo.Sub) ? ShownVideo.Both : ShownVideo.Sub;
            this.VideoView_Resize();
        }

        public void MainVideo_Click()
        {
            this.viewAreaType = ViewAreaType.Main_Partial;
            this.RaisePropertyChanged("viewAreaType");
        }

        public void SubVideo_Click()
        {
            this.viewAreaType = ViewAreaType.Sub_Partial;
            this.RaisePropertyChanged("viewAreaType");
        }

        public void MainVideo_MouseUp()
        {
            this.viewAreaType = ViewAreaType.Normal;
            this.RaisePropertyChanged("viewAreaType");
        }

        /// <summary>A camera channel button: that channel is marked selected, the others not.</summary>
        public void CameraButtonClick(int chNo)
        {
            for (int ch = 1; ch <= 5; ch++)
            {
                if (ch == chNo)
                {
                    if (this.CameraChannel_SelectStatusCamera != null) this.CameraChannel_SelectStatusCamera(ch);
                }
                else if (this.CameraChannel_ResetStatusCamera != null)
                {
                    this.CameraChannel_ResetStatusCamera(ch);
                }
            }
        }

        public void PlaySlider_MouseDown()
        {
            this.isSliderDragging = true;
        }

        /// <summary>
        /// The slider was let go: the player seeks there, and play positions far from it are
        /// ignored for a few updates (see FEVideoCtrl.setSeekParam).
        /// </summary>
        public void PlaySlider_MouseUp()
        {
            this.isSliderDragging = false;
            FEVideoCtrl view = FEUICommonData.videoView as FEVideoCtrl;
            if (view == null || FEUICommonData.viewFunctions == null)
            {
                return;
            }
            long position = (long)view.Slider_GetPosition();
            FEVideoCtrl.setSeekParam(position, TimeSpan.TicksPerSecond, 3);
            FEUICommonData.viewFunctions.SetSeek(position);
        }

        /// <summary>The main window's style changed (full screen or not): sizes anew.</summary>
        public void SetWindowStyleInfo()
        {
            this.VideoView_Resize();
        }

        /// <summary>The video windows are shown when the view becomes visible.</summary>
        public void ShowVideoContorol()
        {
            this.VideoView_Resize();
        }

        /// <summary>
        /// Lays the shown videos out in the area: alone a video takes the whole area, both share
        /// its width; the small view mode takes half the height. Each keeps 4:3.
        /// </summary>
        public void VideoView_Resize()
        {
            this.VisibleMainView = (this.shownVideo != ShownVideo.Sub);
            this.VisibleSubView = (this.shownVideo != ShownVideo.Main);
            int count = (this.VisibleMainView && this.VisibleSubView) ? 2 : 1;
            int areaW = this.VideoViewWidth / count;
            int areaH = (this.viewMode == FEDef.ViewModeType.Small) ? this.VideoViewHeight / 2 : this.VideoViewHeight;
            int w = areaW;
            int h = areaW * 3 / 4;
            if (h > areaH)
            {
                h = areaH;
                w = areaH * 4 / 3;
            }
            this.ViewWidth = Math.Max(w, 0);
            this.ViewHeight = Math.Max(h, 0);
            bool hasSize = this.ViewWidth > 0 && this.ViewHeight > 0;
            this.VisibleMainViewForm = this.VisibleMainView && hasSize;
            this.VisibleSubViewForm = this.VisibleSubView && hasSize;
            foreach (string name in new[] { "ViewWidth", "ViewHeight", "VisibleMainView", "VisibleSubView",
                                            "VisibleMainViewForm", "VisibleSubViewForm" })
            {
                this.RaisePropertyChanged(name);
            }
        }

        /// <summary>
        /// Tells the player the size of the video windows, in device pixels.
        /// </summary>
        public void ResizeVideoView()
        {
            if (Application.Current == null || Application.Current.MainWindow == null)
            {
                return;
            }
            PresentationSource source = PresentationSource.FromVisual(Application.Current.MainWindow);
            double m11 = (source != null) ? source.CompositionTarget.TransformToDevice.M11 : 1.0;
            double m22 = (source != null) ? source.CompositionTarget.TransformToDevice.M22 : 1.0;
            int w = (int)(this.ViewWidth * m11);
            int h = (int)(this.ViewHeight * m22);
            if (FEUICommonData.isAVViewer)
            {
                IICVAVVArchiveControllerAPI api = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>("ControllerProcess");
                api.VpuControl_VideoViewMain_Resize(w, h);
                api.VpuControl_VideoViewSub_Resize(w, h);
            }
            else
            {
                IICVFEBaseControllerAPI api = ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess");
                api.VpuControl_VideoViewMain_Resize(w, h);
                api.VpuControl_VideoViewSub_Resize(w, h);
            }
        }
    }
}
