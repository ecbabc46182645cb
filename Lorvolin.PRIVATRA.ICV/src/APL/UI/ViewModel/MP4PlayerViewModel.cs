/*
 * Drives the MP4 viewer window by holding its bindable sizes, slider range and play-time label,
 * and by reacting to application-wide broadcast events. The constructor registers BroadcastEvent
 * with FEUICommonData, and a caller must undo this with RemoveBroadcastEventHandler or the
 * finalizer. ViewerLoadComplete builds the slider range from FEUICommonData.mp4EndTimeSpan,
 * ChangedPlayingTimeMP4 moves the slider and label, and the window events are forwarded to
 * MP4PlayerView through NavigatorManager.WindowNotify. For resizing, the view sets
 * VideoContentAreaWidth/Height first, ChangeView fits a video rectangle into that area, and
 * ResizeVideoView scales it to device pixels for the archive controller. Properties are plain
 * auto-properties, so each change is followed by an explicit RaisePropertyChanged.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
using Lorvolin.PRIVATRA.ICV.AVViewer.UI;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Linq;
using System.Text;
using System.Windows;


namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    /// <summary>
    /// MP4Player画面用ViewModelクラス
    /// </summary>
    public class MP4PlayerViewModel : ViewModelBase
    {
    #region "Definition"
    #region "constant"      
        /// <summary>
        /// Layout reference sizes used by OneVideoforV25 to derive a fixed margin around the video.
        /// For 16:9 the margin is 734-704=30 wide and 411-396=15 high; for 4:3 it is 734-536=198
        /// wide and 451-402=49 high.
        /// </summary>
        public static int VideoContentAreaWidth_Def = 734;
        public static int VideoContentAreaHeight_Def_Mk2 = 451;
        public static int VideoContentAreaHeight_Def_Mk3 = 411;
        public static int ViewWidth_16_9 = 704;
        public static int ViewHeight_16_9 = 396;
        public static int ViewWidth_4_3 = 536;
        public static int ViewHeight_4_3 = 402;
    #endregion
    #region "enum"       
    #endregion
    #region "structure"       
    #endregion
    #region "class"        
    #endregion
    #region "delegate"       
        public SetPositionDelegate Slider_SetPosition;        
    #endregion
    #endregion

    #region "Variable"
        /// <summary>
        /// Archive controller API obtained in the constructor from "ControllerProcess";
        /// ResizeVideoView sends it the final pixel size.
        /// </summary>
        private IICVAVVArchiveControllerAPI ctrlApiArchive;

    #endregion

        #region " property "

        /// <summary>
        /// プレーヤーのタイトル
        /// </summary>
        public string PlayerTitle
        {
            get;
            set;
        }

        /// <summary>
        /// ビデオを表示できる領域の幅
        /// </summary>
        public int VideoContentAreaWidth
        {
            // Input to the size calculations; the view must set it, together with
            // VideoContentAreaHeight, before VideoView_Resize, since neither is assigned in this
            // class.
            get;
            set;
        }

        /// <summary>
        /// ビデオを表示できる領域の高さ
        /// </summary>
        public int VideoContentAreaHeight
        {
            get;
            set;
        }

        /// <summary>
        /// 表示領域の幅
        /// </summary>
        public int ViewWidth
        {
            // Output of OneVideoforV25 or FullScreenOneVideo in device-independent units;
            // ResizeVideoView multiplies it by the DPI scale before use.
            get;
            set;
        }

        /// <summary>
        /// 表示領域の高さ
        /// </summary>
        public int ViewHeight
        {
            get;
            set;
        }

        /// <summary>
        /// 再生時刻の表示ラベル
        /// </summary>
        public Visibility VisiblePlayTimeLabel
        {
            get;
            set;
        }

        /// <summary>
        /// 再生時刻の表示ラベルの文字
        /// </summary>
        public string PlayTimeLabelText
        {
            // Built by MakePlayTimeDisplayString from the slider range, so it is only meaningful
            // once SliderMaximum holds the file length.
            get;
            set;
        }

        /// <summary>
        /// スライダーの最大値
        /// </summary>
        public double SliderMaximum
        {
            // Holds TimeSpan ticks once a file is loaded (FEUICommonData.mp4EndTimeSpan); before
            // that it is the constructor default of 100.
            get;
            set;
        }

        /// <summary>
        /// スライダーの最小値
        /// </summary>
        public double SliderMinimum
        {
            get;
            set;
        }

        /// <summary>
        /// スライダーの値
        /// </summary>
        public double SliderValue
        {
            // Current position in ticks, clamped to SliderMaximum by ChangedPlayingTime and read
            // by PlaySlider_MouseUp as the seek target.
            get;
            set;
        }

        /// <summary>
        /// スライダークリック時のシフト値
        /// </summary>
        public double SliderLargeChange
        {
            // One twentieth of the slider range, set in SelectedPlayFile.
            get;
            set;
        }

        /// <summary>
        /// スライダーの表示の表示・非表示
        /// </summary>
        public Visibility VisibileSlider
        {
            get;
            set;
        }

        /// <summary>
        /// スライダーの有効フラグ
        /// </summary>
        public bool IsEnabledSlider
        {
            get;
            set;
        }

        /// <summary>
        /// フルスクリーン表示Command
        /// </summary>
        public DelegateCommand<object> FullScreenCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 現在のウィンドウスタイル(ログ用)
        /// </summary>
        public string WindowStyleStr
        {
            get;
            set;
        }
        #endregion

        #region "Public Method"
        /// <summary>
        /// Registered as a broadcast handler in the constructor; it may be called from any thread.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            // Off the UI thread, only the six listed event types are re-posted asynchronously to
            // the dispatcher, where the method re-enters and takes the second switch. Every other
            // type is dropped there.
            if (Application.Current.Dispatcher.CheckAccess() == false)
            {
                switch (type)
                {
                    case BroadcastEventType.ChangedWindowStylel:
                    case BroadcastEventType.VideoWindow_DoubleClicked:
                    case BroadcastEventType.VideoWindow_AltF4KeyPressed:
                    case BroadcastEventType.ViewerLoadComplete:
                    case BroadcastEventType.ChangedPlayingTimeMP4:
                    case BroadcastEventType.MP4ViewerParameterChanged:
                        Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            BroadcastEvent(sender, type, param);
                        }));
                        break;
                    default:
                        break;
                }
                // Returning here keeps the UI-bound work below from running on a background
                // thread.
                return;
            }

            switch (type)
            {
                // SelectedPlayFile must run first, because it sets the slider range and label that
                // the controls display.
                case BroadcastEventType.ViewerLoadComplete:
                    {
                        SelectedPlayFile();    //ビデオの選択
                        ShowVideoContorol(false); //再生コントロールの表示

                        AVViewerUI.myInstance.MP4Viewer_SetPlayOSD(false);
                        break;
                    }
                case BroadcastEventType.ChangedPlayingTimeMP4:
                    {
                        ChangedPlayingTime(param); //再生中の時刻の更新
                        break;
                    }
                case BroadcastEventType.MP4ViewerParameterChanged:
                    {
                        AVViewerUI.myInstance.MP4Viewer_HideLoadingDialog();
                        break;
                    }
                // Acts only when the first parameter is the boxed int 3. Any other boxed type
                // makes the cast throw.
                case BroadcastEventType.ChangedWindowStylel:
                    {
                        //ビデオ画面が再生中であれば
                        if ((int)param[0] == 3)
                        {
                            NavigatorManager.WindowNotify("MP4PlayerView", MP4PlayerView.MP4PlayerViewMsgID_ChangeFullScreenCtrlVisible);
                        }
                        break;
                    }
                // param[0] must be a boxed int holding a window type; only the MP4 type triggers
                // the return to normal screen.
                case BroadcastEventType.VideoWindow_DoubleClicked:
                    {
                        //ビデオ画面が再生中であれば
                        if ((int)param[0] == (int)APL.ACTX.AltF4StoppedForm.WindowType.MP4)
                        {
                            NavigatorManager.WindowNotify("MP4PlayerView", MP4PlayerView.MP4PlayerViewMsgID_ChangeNormalScreen);
                        }
                        break;
                    }
                // Same window-type check as the double-click case, but it sends the Alt+F4 message
                // to the view instead.
                case BroadcastEventType.VideoWindow_AltF4KeyPressed:
                    {
                        //ビデオ画面が再生中であれば
                        if ((int)param[0] == (int)APL.ACTX.AltF4StoppedForm.WindowType.MP4)
                        {
                            NavigatorManager.WindowNotify("MP4PlayerView", MP4PlayerView.MP4PlayerViewMsgID_ALTF4KeyPressed);
                        }
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion

        #region "Constructor"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MP4PlayerViewModel()
        {
            //SDK刑.APFW要素の取得
            this.ctrlApiArchive = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>("ControllerProcess");

            // canExecute always returns true, so the full-screen command is never disabled.
            this.FullScreenCommand = new DelegateCommand<Object>(this.cmdFullScreen, (obj) => { return true; });

            // The title embeds the executable's version string and is set only once, here.
            this.PlayerTitle = "Arbitrator 360°- MP4 Viewer - " + ICVApplication.GetAppExecFileVersion();
            RaisePropertyChanged("PlayerTitle");
            // Placeholder range 0..100 until ViewerLoadComplete replaces it with the file length
            // in ticks.
            this.SliderMinimum = 0;
            this.SliderMaximum = 100;
            this.SliderValue = 0;
            RaisePropertyChanged("SliderMinimum");
            RaisePropertyChanged("SliderMaximum");
            RaisePropertyChanged("SliderValue");

            //Broadcastイベント登録
            FEUICommonData.BroadcastHandlerAdd(this.BroadcastEvent);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~MP4PlayerViewModel()
        {
            //Broadcastイベント解除
            FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
        }

        /// <summary>
        /// Broadcastイベント解除
        /// NavigateでDispose呼ばずにView削除している
        /// GCで消されるまで残ってしまうためデストラクタがたまに呼ばれないので解除関数も追加
        /// </summary>
        public void RemoveBroadcastEventHandler()
        {
            //Broadcastイベント解除
            FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
        }

        #endregion

        #region " method "

        /// <summary>
        /// 再生コントロールの表示
        /// </summary>
        private void ShowControl()
        {
            //スライダーの表示
            this.VisibileSlider = Visibility.Visible;
            // The slider is shown and enabled only from SelectedPlayFile, once the file's length
            // is known.
            this.IsEnabledSlider = true;
            RaisePropertyChanged("VisibileSlider");
            RaisePropertyChanged("IsEnabledSlider");

            //再生時刻の表示ラベルの表示
            this.VisiblePlayTimeLabel = Visibility.Visible;
            RaisePropertyChanged("VisiblePlayTimeLabel");
        }

        /// <summary>
        /// フルスクリーン表示
        /// </summary>
        /// <param name="obj">ユーザーデータ</param>
        private void cmdFullScreen(object obj)
        {
            ICVApplication.AppLogger.Debug("MP4Player:cmdFullScreen");
            // Only notifies the view; the actual switch to full screen and any later resize happen
            // in MP4PlayerView.
            NavigatorManager.WindowNotify("MP4PlayerView", "ChangeFullScreen");
        }

        /// <summary>
        /// 画面表示サイズの取得
        /// </summary>
        private void ChangeView()
        {
            // A main window with WindowStyle.None counts as full screen and gets a margin-free
            // fit. Any other style gets the fit with the fixed reference margin.
            if (Application.Current.MainWindow.WindowStyle == WindowStyle.None)
            {
                //フルスクリーン表示・1画面
                FullScreenOneVideo();
            }
            else
            {
                //通常表示・1画面
                OneVideoforV25();
            }
        }

        /// <summary>
        /// 表示サイズの変更
        /// </summary>
        public void ResizeVideoView()
        {
            //基準位置から拡張の倍率(x及びyは同じ倍率)
            PresentationSource source = PresentationSource.FromVisual(Application.Current.MainWindow);
            // M11 and M22 are the DPI scale factors of the main window. For example, at 1.5 a
            // 704x396 view becomes 1056x594 device pixels. The casts truncate any fraction.
            double m11 = source.CompositionTarget.TransformToDevice.M11;
            double m22 = source.CompositionTarget.TransformToDevice.M22;

            //倍率を乗した幅高さ
            int nViewW = (int)(this.ViewWidth * m11);
            int nViewH = (int)(this.ViewHeight * m22);

            ICVApplication.AppLogger.Debug(String.Format("MP4Viewer:ResizeVideoView : VW={0}, VH={1}, nW={2}, nH={3}", this.ViewWidth, this.ViewHeight, nViewW, nViewH));
            // The controller receives device pixels, not WPF units, which is why the scaling above
            // is needed.
            this.ctrlApiArchive.MP4Viewer_VideoView_Resize(nViewW, nViewH);
        }

        /// <summary>
        /// 通常表示・1画面
        /// </summary>
        private void OneVideoforV25()
        {
            // Fits the video inside the content area minus the fixed margin for the current
            // aspect.
            int cntW = this.VideoContentAreaWidth;
            int cntH = this.VideoContentAreaHeight;

            // The fixed margin depends only on the aspect, not on the current area size.
            int yusenW = 0;
            int yusenH = 0;
            if (FEUICommonData.mp4ViewerAspect43)
            {
                yusenW = VideoContentAreaWidth_Def - ViewWidth_4_3;
                yusenH = VideoContentAreaHeight_Def_Mk2 - ViewHeight_4_3;
            }
            else
            {
                yusenW = VideoContentAreaWidth_Def - ViewWidth_16_9;
                yusenH = VideoContentAreaHeight_Def_Mk3 - ViewHeight_16_9;
            }

            int w = 0;
            int h = 0;
            int aspl = FEUICommonData.mp4ViewerAspect43 ? 4 : 16;
            int asph = FEUICommonData.mp4ViewerAspect43 ? 3 : 9;
            // Cross-multiplication compares the area's shape with the aspect without
            // floating-point division; an area wider than the aspect is height-bound. For example,
            // 16:9 in 734x411 gives 734*9=6606 > 411*16=6576, so h=411-15=396 and w=396*16/9=704.
            if (cntW * asph > cntH * aspl)
            {
                // Integer division truncates, so the width can be up to one unit short of the
                // exact ratio.
                w = (cntH - yusenH) * aspl / asph;
                h = cntH - yusenH;
            }
            else
            {
                // Width-bound case. For example, 4:3 in a 600x600 area gives w=600-198=402 and
                // h=402*3/4=301.
                w = cntW - yusenW;
                h = (cntW - yusenW) * asph / aspl;
            }

            this.ViewWidth = w;
            this.ViewHeight = h;
            ICVApplication.AppLogger.Debug(string.Format("MP4Viewer:OneVideoforV25 : View(W={0}, H={1})", this.ViewWidth, this.ViewHeight));
            RaisePropertyChanged("ViewWidth");
            RaisePropertyChanged("ViewHeight");
        }

        /// <summary>
        /// フルスクリーン表示・1画面
        /// </summary>
        private void FullScreenOneVideo()
        {
            // Full-screen fit uses the whole content area with no margin.
            int cntW = this.VideoContentAreaWidth;
            int cntH = this.VideoContentAreaHeight;
     
            int w = 0;
            int h = 0;
            int aspl = FEUICommonData.mp4ViewerAspect43 ? 4 : 16;
            int asph = FEUICommonData.mp4ViewerAspect43 ? 3 : 9;
            ICVApplication.AppLogger.Debug(string.Format("MP4Viewer:FullScreenOneVideo : Area(W={0}, H={1}) aspect(W={2}, H={3})", cntW, cntH, aspl, asph));
            // For example, 4:3 in 1920x1080 gives 5760 > 4320, so h=1080 and w=1440. 16:9 in the
            // same area is equal, not greater, so w=1920 and h=1080.
            if (cntW * asph > cntH * aspl)
            {
                w = cntH * aspl / asph;
                h = cntH;
            }
            else
            {
                w = cntW;
                h = cntW * asph / aspl;
            }
            
            this.ViewWidth = w;
            this.ViewHeight = h;
            ICVApplication.AppLogger.Debug(string.Format("MP4Viewer:FullScreenOneVideo : View(W={0}, H={1})", w, h));
            RaisePropertyChanged("ViewWidth");
            RaisePropertyChanged("ViewHeight");
        }

        /// <summary>
        /// ビデオの選択
        /// </summary>
        private void SelectedPlayFile()
        {
            // Without startup info the slider keeps its previous range and the controls stay
            // hidden.
            if (FEUICommonData.mp4ViewerUIStartupInfo == null)
            {
                return;
            }

            this.SliderMinimum = 0;
            // The slider works in ticks. For example, a 90 s file gives a maximum of 900,000,000.
            this.SliderMaximum = FEUICommonData.mp4EndTimeSpan.Ticks;
            this.SliderValue = this.SliderMinimum;
            // The label must be built after SliderMaximum is assigned, because
            // MakePlayTimeDisplayString reads the range. With no argument it shows a current time
            // of zero.
            this.PlayTimeLabelText = this.MakePlayTimeDisplayString();
            RaisePropertyChanged("PlayTimeLabelText");

            // For the 90 s example, one click moves 45,000,000 ticks (4.5 s). A negative end time
            // would give a negative step, which is clamped to zero.
            double largeChange = (this.SliderMaximum - this.SliderMinimum)/20;
            if(largeChange < 0)
            {
                largeChange = 0;
            }
            this.SliderLargeChange = largeChange;
            RaisePropertyChanged("SliderMinimum");
            RaisePropertyChanged("SliderMaximum");
            RaisePropertyChanged("SliderValue");
            RaisePropertyChanged("SliderLargeChange");

            ShowControl();
        }

        /// <summary>
        /// 再生中の時刻の更新
        /// </summary>
        private void ChangedPlayingTime(params object[] param)
        {
            // Only a single parameter is accepted. It must be a time string for
            // MP4Util.CnvToTimeSpan.
            if (param == null || param.Length != 1) { return; }
            if (FEUICommonData.mp4ViewerUIStartupInfo == null) { return; }

            TimeSpan tsCurrentPlayTime = MP4Util.CnvToTimeSpan((string)param[0]).Value;

            this.PlayTimeLabelText = this.MakePlayTimeDisplayString(tsCurrentPlayTime);
            RaisePropertyChanged("PlayTimeLabelText");

            // Positions past the end are clamped to SliderMaximum; there is no lower clamp.
            this.SliderValue = (tsCurrentPlayTime.Ticks > this.SliderMaximum) ? this.SliderMaximum : (double)tsCurrentPlayTime.Ticks;
            RaisePropertyChanged("SliderValue");
        }

        /// <summary>
        /// 再生時刻の表示ラベルの文字列作成
        /// </summary>
        /// <param name="tsTime">再生時刻ない場合はnull</param>
        /// <returns>文字列</returns>
        private string MakePlayTimeDisplayString(TimeSpan? tsTime = null)
        {
            // Total length is the slider span, with both ends truncated to whole ticks.
            TimeSpan TotalPlayTime = TimeSpan.FromTicks((long)this.SliderMaximum) - TimeSpan.FromTicks((long)this.SliderMinimum);

            // The separator follows the current culture instead of a fixed colon.
            string timeSeparator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
            TimeSpan CurrentPlayTime;
            if (FEUICommonData.mp4ViewerUIStartupInfo != null)
            {
                if (tsTime != null)
                {
                    // Without startup info the current time is always shown as zero, whatever is
                    // passed in.
                    CurrentPlayTime = (tsTime.Value.Ticks > this.SliderMaximum) ? TimeSpan.FromTicks((long)this.SliderMaximum) : tsTime.Value;
                }
                else
                {
                    CurrentPlayTime = new TimeSpan(0);
                }
            }
            else
            {
                CurrentPlayTime = new TimeSpan(0);
            }

            StringBuilder sbTotalPlayTime = new StringBuilder();
            // Days and hours are folded into minutes, so 1 h 05 min 30 s prints as "65" then "30".
            // D2 pads to two digits but keeps longer values.
            sbTotalPlayTime.Append(string.Format("{0:D2}", TotalPlayTime.Days * 24 * 60 + TotalPlayTime.Hours * 60 + TotalPlayTime.Minutes));
            sbTotalPlayTime.Append(timeSeparator);
            sbTotalPlayTime.Append(string.Format("{0:D2}", TotalPlayTime.Seconds));

            StringBuilder sbPlayTime = new StringBuilder();
            sbPlayTime.Append(string.Format("{0:D2}", CurrentPlayTime.Days * 24 * 60 + CurrentPlayTime.Hours * 60 + CurrentPlayTime.Minutes));
            sbPlayTime.Append(timeSeparator);
            sbPlayTime.Append(string.Format("{0:D2}", CurrentPlayTime.Seconds));

            // The localized format receives the current time as argument 0 and the total as
            // argument 1.
            return String.Format(ICVResource.GetString("VideoView.PlayTimeDisplayFormat"), sbPlayTime, sbTotalPlayTime);
        }

        /// <summary>
        /// ビデオ表示部のコントロール表示
        /// </summary>
        /// <param name="forResize">画面サイズ変更用</param>
        public void ShowVideoContorol(bool forResize)
        {
            // Removes every pending keyboard, mouse-move and mouse-button message from this
            // thread's queue. The loop repeats until PeekMessage finds none, so input queued
            // during loading or resizing is discarded rather than processed.
            WindowsAPI.MSG tmp_msg = new WindowsAPI.MSG();
            while (WindowsAPI.PeekMessage(ref tmp_msg, 0, 0, 0, WindowsAPI.PeekMsgOption.Remove | WindowsAPI.PeekMsgOption.QS_Key | WindowsAPI.PeekMsgOption.QS_MouseMove | WindowsAPI.PeekMsgOption.QS_MouseButton)) ;
        }

        /// <summary>
        /// 表示サイズの変更
        /// </summary>
        public void VideoView_Resize()
        {
            //画面表示サイズの取得
            this.ChangeView();
            //ビデオ表示部のコントロール表示
            this.ShowVideoContorol(forResize: true);
        }

        /// <summary>
        /// 現在のウィンドウスタイルを文字列で取得し設定する。
        /// </summary>
        public void SetWindowStyleInfo()
        {
            //WindowStyleの情報をログ出力のみで使用する為、フルスクリーン時のレイアウト構成が変更になった後に変更する
            //直前に取得しないとレイアウト構成変更前の情報になってしまうので直前に取得する。
            this.WindowStyleStr = Application.Current.MainWindow.WindowStyle.ToString();
            // Read right after a layout change, so the logged style reflects the new layout.
            RaisePropertyChanged("WindowStyleStr");
        }

        /// <summary>
        /// スライダー上でのマウスクリック
        /// </summary>
        public void PlaySlider_MouseDown()
        {
            //一時停止
            FEUICommonData.mp4ViewFunctions.Pause(true);
        }

        /// <summary>
        /// スライダーでのクリック
        /// </summary>
        public void PlaySlider_MouseUp()
        {
            //早送り
            FEUICommonData.mp4ViewFunctions.SetSeek((long)this.SliderValue);
        }
        #endregion
    }
}
