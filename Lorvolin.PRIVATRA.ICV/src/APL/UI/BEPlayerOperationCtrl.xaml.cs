/*
 * Shows a player header with tool buttons, a title and an event text line, and watches archive
 * playback for dropped frames. Broadcasts from the shared front-end data arrive at BroadcastEvent:
 * play-state changes start or stop the watching, and each ReceiveTime frame resets a DropChecker
 * watchdog whose expiry reports a drop. Drop and recovery reports, plus ticks from two DropTimer
 * instances, all go into SetDropEvent. SetDropEvent is a state machine over dropStatus that runs
 * on the UI thread, shows or clears a buffering message and arms the timers. If no recovery comes
 * before the error timer expires, playback is paused and an error dialog is shown.
 */
using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    [ChildView("avvmain", "header", "BEPlayerOperationCtrl")]
    [ViewModel("Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel.BEPlayerOperationCtrlViewModel")]
    public partial class BEPlayerOperationCtrl : ControlViewBase
    {
        #region フィールド
        /// <summary>
        /// チャンネルメニュー表示後の選択を無効にするまでの時間
        /// </summary>
        private const double SELECT_CHANNEL_INTERVAL = 3000; //ms
        /// <summary>
        /// チャンネル選択タイマー
        /// </summary>
        private System.Windows.Threading.DispatcherTimer selectChannelTimer = null;

        /// <summary>
        /// [Local] 下位モジュールから受信したコマンドとパラメーターをクラス内で定義したイベントEnumに変換して
        ///          OnDropFrameイベントから呼び出すデリゲートです。
        /// </summary>
        /// <param name="action">PlayActionForDrop定義に合わせたパラメーター1</param>
        /// <param name="interval">パラメーター2</param>
        private delegate void SetDropEventDelegate(PlayActionForDrop action, int interval);
        /// <summary>
        /// [Global] ドロップイベント通知用のデリゲート
        /// </summary>
        private SetDropEventDelegate setDropEvent = null;

        /// <summary>
        /// [Local] 間欠録画かどうか
        /// </summary>
        private bool IntermittentRecording = false;

        /// <summary>
        /// [Global] ドロップ判定処理を行うインスタンス生成用クラスの参照です。
        /// </summary>
        private DropChecker dropchecker = null;
        /// <summary>
        /// [Global] ドロップ判定処理の状態値(ステータス)です。
        /// </summary>
        private DropStatus dropStatus = DropStatus.Stopped;
        /// <summary>
        /// [Global] ドロップ判定処理におけるドロップ判定処理を委譲するインスタンス生成用クラスの参照です。
        /// </summary>
        private DropTimer dropTimer;
        /// <summary>
        /// [Global] ドロップ判定処理におけるドロップエラー判定処理を委譲するインスタンス生成用クラスの参照です。
        /// </summary>
        private DropTimer dropErrTimer;
        /// <summary>
        /// [Global] ドロップ判定処理の状態
        /// </summary>
        private enum DropStatus
        {
            /// <summary>
            /// No watching is done in this state; the control starts here and returns here on every
            /// Stop action.
            /// </summary>
            Stopped = 0,
            /// <summary>
            /// Entered by Play from any state except Playing. dropTimer ticks every
            /// prepareTimerInterval, and the state is left only for Busy, when a tick finds the
            /// watchdog dropped, or through Stop.
            /// </summary>
            Preparing,
            /// <summary>
            /// Frames are arriving; an OnDropped report moves this state to Busy.
            /// </summary>
            Playing,
            /// <summary>
            /// A drop was seen. One busyTimerInterval tick decides between Playing (frames are
            /// back) and ContBusy (still dropping).
            /// </summary>
            Busy,
            /// <summary>
            /// The drop lasted past the Busy check. The error timer armed on entering Busy keeps
            /// running, so unless OnRecovered, Play or Stop arrives, it ends in the drop error
            /// dialog.
            /// </summary>
            ContBusy
        }
        /// <summary>
        /// [Local] ドロップ＆エラー処理時における、Timerオブジェクトの操作領域指定を行うための列挙型です。
        /// </summary>
        private enum DropFrameEvent
        {
            /// <summary>
            /// Makes a DropTimer report OnInterval on each elapse; only dropTimer is given this
            /// kind.
            /// </summary>
            TIMER_DROPFRAME = 0,
            /// <summary>
            /// Makes a DropTimer stop itself, pause playback and show the drop error dialog; only
            /// dropErrTimer is given this kind.
            /// </summary>
            TIMER_DROPERROR,
        }
        /// <summary>
        /// [Local] ドロップ判定処理へ通知する再生アクション
        /// </summary>
        private enum PlayActionForDrop
        {
            /// <summary>
            /// Sent when the play state is not a playing one, or when frames reach the end of the
            /// playing range; the interval argument is ignored.
            /// </summary>
            Stop = 0,
            /// <summary>
            /// Sent for any playing state. A non-zero interval becomes the watchdog period;
            /// otherwise the plain Play period for the recording type is used.
            /// </summary>
            Play,
            /// <summary>
            /// Sent by each TIMER_DROPFRAME elapse of dropTimer.
            /// </summary>
            OnInterval,
            /// <summary>
            /// Sent by DropChecker when a frame arrives after a drop.
            /// </summary>
            OnRecovered,
            /// <summary>
            /// Sent by DropChecker on the first watchdog expiry without a frame.
            /// </summary>
            OnDropped,
        }
        /// <summary>
        /// [Local] ドロップ＆エラー判定処理に使う各種設定値
        /// </summary>
        private int prepareTimerInterval;
        /// <summary>
        /// All intervals are in milliseconds and are assigned once by dropTimerInitialize. The
        /// playing ones become the DropChecker watchdog period, picked by GetDropInterval or by the
        /// Play fallback.
        /// </summary>
        private int playingTimerInterval;
        private int intermittentPlayingTimerInterval;
        private int playingxNTimerInterval;
        private int intermittentPlayingxNTimerInterval;
        private int playingSlowTimerInterval;
        private int intermittentPlayingSlowTimerInterval;
        /// <summary>
        /// busyTimerInterval arms the single Busy decision tick. errorTimerInterval is how long a
        /// drop may last before playback is paused and the error dialog is shown.
        /// </summary>
        private int busyTimerInterval;
        private int errorTimerInterval;
        /// <summary>
        /// These two are used only for slow playback on VPU Ver30 or later, picked by PlaySpeed in
        /// GetDropInterval.
        /// </summary>
        private int playingSlowTimerInterval2;
        private int playingSlowTimerInterval4;
        /// <summary>
        /// [Local] ドロップ＆エラー判定処理に使う各種設定値
        /// </summary>
        private const int DEFAULT_PREPARING_INTEVAL = 2000;
        /// <summary>
        /// For example, in normal playback, if no ReceiveTime frame arrives within 500 ms,
        /// DropChecker reports a drop; intermittent recordings wait 2000 ms instead.
        /// </summary>
        private const int DEFAULT_INSPECT_INTERVAL = 500;
        private const int DEFAULT_INTERMITTENT_INSPECT_INTERVAL = 2000;
        private const int DEFAULT_INSPECTxN_INTERVAL = 1000;
        private const int DEFAULT_INSPECT_SLOW_INTERVAL = 1000;
        private const int DEFAULT_INTERMITTENT_INSPECTxN_INTERVAL = 1000;
        /// <summary>
        /// Slow playback of an intermittent recording on an older VPU waits the longest, 8000 ms.
        /// </summary>
        private const int DEFAULT_INTERMITTENT_INSPECT_SLOW_INTERVAL = 8000;
        private const int DEFAULT_BUSY_INTERVAL = 3000;
        private const int DEFAULT_DROPERROR_INTERVAL = 60000;
        private const int DEFAULT_INSPECT_SLOW_INTERVAL2 = 2500;
        private const int DEFAULT_INSPECT_SLOW_INTERVAL4 = 4500;


        /// <summary>
        /// タイムゾーン
        /// </summary>
        private string timeZone = "";
        #endregion

        #region コンストラクター
        public BEPlayerOperationCtrl()
        {
            InitializeComponent();

            //デザインモードでは処理しない
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(System.Windows.DependencyObject)).DefaultValue)
            {
                // In design mode the constructor stops here, so selectChannelTimer and the drop
                // helpers stay null and no broadcast handler is registered.
                return;
            }

            //ボタン設定
            this.SetButtonFace();

            this.LoadImages();

            //選択表示用のタイマーを生成
            selectChannelTimer = new System.Windows.Threading.DispatcherTimer();
            selectChannelTimer.Interval = TimeSpan.FromMilliseconds(SELECT_CHANNEL_INTERVAL);
            selectChannelTimer.Tick += new EventHandler(selectChannelTimer_Tick);

            //ドロップイベント
            this.setDropEvent = new SetDropEventDelegate(this.SetDropEvent);

            // setDropEvent must exist before it is handed to the three helpers, which keep the
            // delegate and call it from their timers.
            this.dropTimerInitialize();
            this.dropchecker = new DropChecker(this.setDropEvent);
            // dropTimer carries the Preparing and Busy ticks; dropErrTimer carries the error
            // timeout.
            this.dropTimer = new DropTimer(this.setDropEvent);
            this.dropErrTimer = new DropTimer(this.setDropEvent);

            // Registered last, so a ReceiveTime broadcast cannot reach dropchecker before it
            // exists.
            SDK.FEUICommonData.BroadcastHandlerAdd(this.BroadcastEvent);
        }

        /// <summary>
        /// Undoes the constructor's selectChannelTimer wiring and broadcast registration when the
        /// object is finalized.
        /// </summary>
        ~BEPlayerOperationCtrl()
        {
            if (selectChannelTimer != null)
            {
                selectChannelTimer.Stop();
                selectChannelTimer.IsEnabled = false;
                // The removal matches because delegates built from the same method on the same
                // instance compare equal.
                selectChannelTimer.Tick -= new EventHandler(selectChannelTimer_Tick);
                selectChannelTimer = null;
            }
            SDK.FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
        }

        /// <summary>
        /// 自動アップデートイベント 
        /// </summary>
        public void BroadcastEvent(object sender, FE.BroadcastEventType type, params object[] param)
        {
            // Broadcasts may arrive on any thread. Off-thread calls are re-posted asynchronously
            // with the same arguments, so the switch and every drop-state change it makes run on
            // this control's dispatcher thread.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    this.BroadcastEvent(sender, type, param);
                }));
                return;
            }

            switch (type)
            {
                case FE.BroadcastEventType.ChangedDayNightViewType:
                    //昼夜間リソース切り替え
                    this.ChangeDayNightView();
                    break;

                case FE.BroadcastEventType.MetaInfoChanged:
                    // Drop watching runs only for the Normal and Preview callers. The current play
                    // state becomes Play or Stop, with the matching watchdog period; for example,
                    // fast forward sends Play with 1000.
                    if(SDK.FEUICommonData.avvPrm.AvvCaller == SDK.AVVDef.AVViewerCaller.Normal ||
                       SDK.FEUICommonData.avvPrm.AvvCaller == SDK.AVVDef.AVViewerCaller.Preview)
                    {
                        this.SetDropEvent(this.GetPlayState(), this.GetDropInterval());
                    }
                    break;

                // Handled the same way as MetaInfoChanged.
                case FE.BroadcastEventType.MetaInfoChanged2:
                    if(SDK.FEUICommonData.avvPrm.AvvCaller == SDK.AVVDef.AVViewerCaller.Normal ||
                       SDK.FEUICommonData.avvPrm.AvvCaller == SDK.AVVDef.AVViewerCaller.Preview)
                    {
                        this.SetDropEvent(this.GetPlayState(), this.GetDropInterval());
                    }
                    break;

                // DropFrame処理
                case FE.BroadcastEventType.ReceiveTime:
                    if(SDK.FEUICommonData.avvPrm.AvvCaller == SDK.AVVDef.AVViewerCaller.Normal ||
                       SDK.FEUICommonData.avvPrm.AvvCaller == SDK.AVVDef.AVViewerCaller.Preview)
                    {
                        // param carries the frame time as a string at index 0 and, at index 1, a
                        // bool saying whether that string is UTC. Any other count is logged and
                        // the broadcast is ignored.
                        if(param.Length != 2)
                        {
                            ICVApplication.AppLogger.Error(param.Length.ToString());
                            return;
                        }
                        DateTime timeRcv, timeNow;
                        // When true, the string is UTC and is also converted to local time in
                        // timeZone; when false, it is local and is converted to UTC, so timeRcv
                        // holds the UTC value in both branches. A failed conversion returns
                        // without touching the drop state, while a string DateTime.Parse rejects
                        // throws, since only the conversions sit inside try.
                        if((bool)param[1])
                        {
                            timeRcv = DateTime.Parse((string)param[0]);
                            try
                            {
                                timeNow = COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(timeRcv, timeZone);
                            }
                            catch
                            {
                                return;
                            }
                        }
                        else
                        {
                            timeNow = DateTime.Parse((string)param[0]);
                            try
                            {
                                timeRcv = COMMON.TimeZoneInfoEx.ConvertTimeToUtc(timeNow, timeZone);
                            }
                            catch
                            {
                                return;
                            }
                        }

                        // Watching stops when no playing range is loaded or the frame falls in the
                        // last second of the range. Example: with EndTime 10:00:00, a timeRcv of
                        // 09:59:59 gives 09:59:59 <= 09:59:59 and sends Stop, while 09:59:58
                        // resets the watchdog.
                        if((SDK.FEUICommonData.dataContainer.PlayingDateTimeInfo == null) ||
                             (SDK.FEUICommonData.dataContainer.PlayingDateTimeInfo.EndTime.AddSeconds(-1) <= timeRcv))
                        {
                            this.SetDropEvent(PlayActionForDrop.Stop, 0);
                        }
                        else
                        {
                            // Each frame restarts the watchdog; a frame after a drop also reports
                            // OnRecovered.
                            this.dropchecker.FrameReceived();
                        }
                    }
                    break;

                case FE.BroadcastEventType.MetaInfoChanged3:
                    // Only the time zone and intermittent flag are requested through the mask, and
                    // this case runs for every caller. The values take effect at the next frame
                    // conversion or interval choice.
                    FESDK.MetaInfo mi = new FESDK.MetaInfo();
                    mi.Mask = FESDK.MetaInfo.TIME_ZONE | FESDK.MetaInfo.INTERMITTENT_RECORD;
                    SDK.FEUICommonData.viewFunctions.GetMetaInfo(ref mi);
                    this.IntermittentRecording = mi.IntermittentRecord;
                    this.timeZone = mi.TimeZone;
                    break;
            }
        }

        /// <summary>
        /// ビュー表示のメッセージ
        /// </summary>
        /// <param name="args"></param>
        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            // The title binds against the video view's data context.
            this.title.DataContext = SDK.FEUICommonData.videoView.DataContext;
        }

        /// <summary>
        /// 通知受信時のアクション
        /// </summary>
        /// <param name="sender">通知送信元</param>
        /// <param name="args">通知データ</param>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
            if((string)args.Msg == "SetCaretIndex")
            {
                // Moves the caret to the end of eventInfo and scrolls horizontally to the caret's
                // right edge, which brings the end of a long line into view.
                this.eventInfo.CaretIndex = this.eventInfo.Text.Length;
                Rect r = this.eventInfo.GetRectFromCharacterIndex(this.eventInfo.CaretIndex);
                this.eventInfo.ScrollToHorizontalOffset(r.Right);
            }
        }
        #endregion

        #region 委譲先メソッド(代理処理用)
        #region 分類：0.ボタン入力時のイベント実行(Button_Click,MenuItem_Click) / 1.昼夜間リソース切り替え 
        /// <summary>
        /// チャンネル選択タイマーのTick処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectChannelTimer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ボタンの外観をセットする
        /// </summary>
        private void SetButtonFace()
        {
            this.BtnHelp.LoadBitmapSource("ToolButtonView_Help");
            this.pcSettingOffButton.LoadBitmapSource("ToolButtonView.PCSetting_Off");
            this.pcSettingOnButton.LoadBitmapSource("ToolButtonView.PCSetting_On");

            this.changeVideoStreamSubButton.LoadBitmapSource("ToolButtonView_Sub");
            this.changeVideoStreamMainButton.LoadBitmapSource("ToolButtonView_Main");

            this.changeVideoResolutionQVGAButton.LoadBitmapSource("ToolButtonView_QVGA");
            this.changeVideoResolutionVGAButton.LoadBitmapSource("ToolButtonView_VGA");
            this.FullScreenButton.LoadBitmapSource("ToolButtonView.FullScreen");
        }

        /// <summary>
        /// 表示リソース切り替えを行う処理を設定する
        /// </summary>
        private void LoadImages()
        {
        }

        /// <summary>
        /// ポップアップメニューを閉じる時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectChannelMenuPopUp_Closed(object sender, EventArgs e)
        {
            //チャンネル選択表示用のタイマーを停止
            if (this.selectChannelTimer != null)
            {
                // The null check covers design mode, where the timer is not created.
                this.selectChannelTimer.Stop();
                this.selectChannelTimer.IsEnabled = false;
            }
        }

        /// <summary>
        /// 画像系の昼夜間リソース切り替え対応
        /// </summary>
        private void ChangeDayNightView()
        {
            // Reapplies the button bitmaps so they follow the day/night resource switch.
            this.LoadImages();

            // ボタン設定
            this.SetButtonFace();
        }
        #endregion

        #region 分類：15.ドロップ処理委譲のための下位モジュール群
        /// <summary>
        /// [Local] 下位モジュールから受信したコマンドとパラメーターをクラス内で定義したイベントEnumに変換して
        ///          OnDropFrameイベントから呼び出すデリゲートです。
        /// </summary>
        /// <param name="action">PlayActionForDrop定義に合わせたパラメーター1</param>
        /// <param name="interval">パラメーター2</param>
        private void SetDropEvent(PlayActionForDrop action, int interval)
        {
            // This is the one state machine for drop handling. It is called from the UI thread
            // (broadcasts) and from System.Timers pool threads (DropChecker and DropTimer).
            // Calls from other threads are re-posted to this control's dispatcher, so dropStatus
            // and the timers are only changed on the UI thread.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    this.SetDropEvent(action, interval);
                }));
                return;
            }
            // A null message clears the buffering text at the end, so every transition that does
            // not set this hides the message.
            string messageID = null;
            // When true, the timer section stops dropTimer even if no new tick is armed.
            bool dropcheck = false;                   //一致したstateが見つからなくてもEmpty様処理
            // A non-zero value re-arms dropTimer with this period after stopping it.
            int dropframeinterval = 0;      //dropcheck後にタイマーカウントをセットするより先に、stateごとのタイマーセット
            // Starts as the current status, so a branch that assigns nothing leaves the state
            // unchanged.
            DropStatus resultDropStatus = this.dropStatus;
            // Captured before the switch, so it reflects the watchdog as it was when this event
            // arrived.
            bool isDropedNow = this.dropchecker.IsDropping();

            switch (action)
            {
                case PlayActionForDrop.Stop:
                    // Stop cancels the error timer and the watchdog but leaves dropTimer running.
                    // A later tick lands in Stopped, where OnInterval stops dropTimer.
                    this.dropErrTimer.KillTimer();
                    resultDropStatus = DropStatus.Stopped;
                    // ドロップ情報取得停止
                    this.dropchecker.Stop();
                    break;

                case PlayActionForDrop.Play:
                    // Any Play cancels a running error timer. From any state except Playing it
                    // restarts in Preparing with a prepareTimerInterval tick (2000 ms).
                    this.dropErrTimer.KillTimer();
                    switch (this.dropStatus)
                    {
                        case DropStatus.Stopped:
                        case DropStatus.Preparing:
                        case DropStatus.Busy:
                        case DropStatus.ContBusy:
                            dropframeinterval = this.prepareTimerInterval;
                            resultDropStatus = DropStatus.Preparing;
                            // An interval of 0 falls back to the plain Play period: 500 ms, or
                            // 2000 ms for intermittent recordings.
                            this.dropchecker.Start(interval != 0 ? interval :
                                                    (this.IntermittentRecording ?
                                                        this.intermittentPlayingTimerInterval : this.playingTimerInterval));
                            break;
                        case DropStatus.Playing:
                            // When already playing, only the watchdog period changes, for example
                            // when switching from Play to fast forward.
                            resultDropStatus = DropStatus.Playing;
                            this.dropchecker.Start(interval != 0 ? interval :
                                                    (this.IntermittentRecording ?
                                                        this.intermittentPlayingTimerInterval : this.playingTimerInterval));
                            break;
                    }
                    break;

                case PlayActionForDrop.OnInterval:
                    // OnInterval comes from dropTimer ticks; isDropedNow tells whether the
                    // watchdog is currently in the dropped state.
                    switch (this.dropStatus)
                    {
                        case DropStatus.Stopped:
                            // A tick that arrives after Stop stops both dropTimer and the
                            // watchdog.
                            dropcheck = true;
                            resultDropStatus = DropStatus.Stopped;
                            // ドロップ情報取得停止
                            this.dropchecker.Stop();
                            break;
                        case DropStatus.Preparing:
                            // Preparing moves to Busy only when a tick finds a drop; otherwise it
                            // stays Preparing and dropTimer keeps ticking.
                            if (isDropedNow)
                            {
                                dropframeinterval = this.busyTimerInterval;
                                messageID = "IDS_WARNING_BUFFERING";
                                resultDropStatus = DropStatus.Busy;

                                //こちらのイベント処理を実行する時に
                                //まだエラータイマーが動いている＝ドロップがし続いている状態なので、
                                //Status変更後の最後にタイマー処理を行うためにここでエラータイマーを止めておく
                                this.dropErrTimer.KillTimer();
                            }
                            // [品質改良]下位モジュールからの状態通知が途切れた時用のエラー通知タイマーのチェック＆発行
                            this.dropErrTimer.SetTimer(DropFrameEvent.TIMER_DROPERROR, this.errorTimerInterval);
                            break;
                        case DropStatus.Playing:
                            // A tick in Playing only stops dropTimer.
                            dropcheck = true;
                            resultDropStatus = DropStatus.Playing;
                            break;
                        case DropStatus.Busy:
                            dropcheck = true;
                            // Busy gets one decision tick. If still dropped, the state becomes
                            // ContBusy and the message is kept; if recovered, it becomes Playing,
                            // the error timer is killed and the message is cleared. Both paths
                            // stop dropTimer.
                            if (isDropedNow)
                            {
                                messageID = "IDS_WARNING_BUFFERING";
                                resultDropStatus = DropStatus.ContBusy;
                            }
                            else
                            {
                                //元のこちらのStateに戻ったらすぐにエラータイマーを切る
                                this.dropErrTimer.KillTimer();
                                resultDropStatus = DropStatus.Playing;
                            }
                            break;
                        case DropStatus.ContBusy:
                            dropcheck = true;
                            // ContBusy keeps the message, while dropTimer stays stopped and the
                            // error timer keeps running.
                            messageID = "IDS_WARNING_BUFFERING";
                            resultDropStatus = DropStatus.ContBusy;
                            break;
                    }
                    break;

                case PlayActionForDrop.OnRecovered:
                    // OnRecovered comes from DropChecker when a frame follows a drop.
                    switch (this.dropStatus)
                    {
                        case DropStatus.Stopped:
                            dropcheck = true;
                            resultDropStatus = DropStatus.Stopped;
                            break;
                        case DropStatus.Preparing:
                            resultDropStatus = DropStatus.Preparing;
                            break;
                        case DropStatus.Playing:
                            dropcheck = true;
                            resultDropStatus = DropStatus.Playing;
                            break;
                        case DropStatus.Busy:
                            // In Busy the message stays and the error timer keeps running until
                            // the Busy tick confirms recovery.
                            messageID = "IDS_WARNING_BUFFERING";
                            resultDropStatus = DropStatus.Busy;
                            break;
                        case DropStatus.ContBusy:
                            dropcheck = true;
                            // ContBusy returns straight to Playing and clears the message.
                            resultDropStatus = DropStatus.Playing;
                            break;
                    }
                    // [品質改良]ステートがデータ受信を示す状態なら、エラー通知タイマーの破棄をしてよい
                    if (resultDropStatus != DropStatus.Busy)
                    {
                        this.dropErrTimer.KillTimer();
                    }
                    break;

                case PlayActionForDrop.OnDropped:
                    // OnDropped comes from DropChecker on the first missed watchdog period.
                    switch (this.dropStatus)
                    {
                        case DropStatus.Stopped:
                            dropcheck = true;
                            resultDropStatus = DropStatus.Stopped;
                            // ドロップ情報取得停止
                            this.dropchecker.Stop();
                            break;
                        case DropStatus.Preparing:
                            // During Preparing a drop changes nothing here; the next Preparing
                            // tick sees it through isDropedNow.
                            resultDropStatus = DropStatus.Preparing;
                            break;
                        case DropStatus.Playing:
                            // Example: in normal playback with no frame for 500 ms, the state
                            // becomes Busy with the buffering text, a 3000 ms Busy tick and a
                            // fresh 60000 ms error timer. If frames return before the tick, it
                            // goes to Playing; if still missing, to ContBusy; if still missing
                            // after 60 s, playback is paused and the error dialog is shown.
                            dropframeinterval = this.busyTimerInterval;
                            messageID = "IDS_WARNING_BUFFERING";
                            resultDropStatus = DropStatus.Busy;

                            //ドロップカウンタ
                            //低速/もしくは一瞬止まっただけで通常再生に戻る場合は
                            //ここでドロップを待機する

                            //各タイマーの生存状態がキモ！
                            //この後のタイマー処理がこちらの実行後に有効になるように内部エラータイマーを一度止める
                            this.dropErrTimer.KillTimer();
                            // [品質改良]下位モジュールからの状態通知が途切れた時用のエラー通知タイマーのチェック＆発行
                            this.dropErrTimer.SetTimer(DropFrameEvent.TIMER_DROPERROR, this.errorTimerInterval);
                            break;
                        case DropStatus.Busy:
                            // Busy keeps waiting for its tick, and dropTimer and the error timer
                            // are left running.
                            messageID = "IDS_WARNING_BUFFERING";
                            resultDropStatus = DropStatus.Busy;
                            break;
                        case DropStatus.ContBusy:
                            dropcheck = true;
                            messageID = "IDS_WARNING_BUFFERING";
                            resultDropStatus = DropStatus.ContBusy;
                            break;
                    }
                    break;
            }

            /*
             * タイマー設定
             */
            if (dropcheck || dropframeinterval != 0)
            {
                // Stopping first keeps at most one dropTimer tick series alive when a branch only
                // asks for it to stop.
                this.dropTimer.KillTimer();
                if (dropframeinterval != 0)
                {
                    this.dropTimer.SetTimer(DropFrameEvent.TIMER_DROPFRAME, dropframeinterval);
                }
            }

            // The new state and the message are applied after every timer change for this event.
            this.dropStatus = resultDropStatus;
            this.SetBufferingMessage(messageID);
        }

        /// <summary>
        /// [Local] ドロップ判定処理中の文言設定
        /// </summary>
        /// <param name="stringID"></param>
        private void SetBufferingMessage(string stringID)
        {
            // Uses the application dispatcher and waits synchronously; the call is normally
            // already on that thread, because SetDropEvent marshals first.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        this.SetBufferingMessage(stringID);
                    }));
                return;
            }

            // [品質改良]与えられたIDが空のときは、UIに表示する文言を空にして中断する
            string message = "";
            // A null or empty ID clears the text without a resource lookup.
            if (!string.IsNullOrEmpty(stringID))
            {
                message = APFW.Resource.ICVResource.GetString(stringID);
            }

            this.bufferdMessage.Text = message;
        }
        #endregion

        #region 分類：16.ドロップ処理委譲のための補助メソッド群
        /// <summary>
        /// [Local] ドロップ判定処理に必要な各受信データによって分岐できるステートマシンを作る上での
        ///          ステートマシンの参照です
        /// </summary>
        private PlayActionForDrop GetPlayState()
        {
            PlayActionForDrop dropState = PlayActionForDrop.Stop;

            // [品質改良]実装前には無かったステートを指定するケースは再生状態通知が出来ないんで、逆算でここに入ってきたら止めさせる
            switch (SDK.FEUICommonData.dataContainer.PlayState)
            {
                case SDK.FEDef.PlayStateType.Pause:
                    dropState = PlayActionForDrop.Stop;
                    break;
                case SDK.FEDef.PlayStateType.Play:
                case SDK.FEDef.PlayStateType.FastForward:
                case SDK.FEDef.PlayStateType.SlowForward:
                case SDK.FEDef.PlayStateType.SlowRewind:
                case SDK.FEDef.PlayStateType.FastRewind:
                    dropState = PlayActionForDrop.Play;
                    break;
            }

            return dropState;
        }

        /// <summary>
        /// Returns the watchdog period for the current play state, or 0 for states without one.
        /// Examples: fast rewind gives 1000; slow forward on VPU Ver30 or later gives 2500 at
        /// PlaySpeed four and 4500 at any other speed; slow playback on an older VPU gives 1000, or
        /// 8000 for intermittent recordings.
        /// </summary>
        private int GetDropInterval()
        {
            int interval = 0;
            switch (SDK.FEUICommonData.dataContainer.PlayState)
            {
                case SDK.FEDef.PlayStateType.Play:
                    interval = this.IntermittentRecording ?
                                this.intermittentPlayingTimerInterval : this.playingTimerInterval;
                    break;
                case SDK.FEDef.PlayStateType.FastForward:
                case SDK.FEDef.PlayStateType.FastRewind:
                    interval = this.IntermittentRecording ?
                                this.intermittentPlayingxNTimerInterval : this.playingxNTimerInterval;
                    break;
                case SDK.FEDef.PlayStateType.SlowForward:
                case SDK.FEDef.PlayStateType.SlowRewind:
                    if (SDK.FEUICommonData.dataContainer.VpuVersion >= FESDK.VpuType.Ver30)
                    {
                        interval = SDK.FEUICommonData.dataContainer.PlaySpeed == SDK.FEDef.PlaySpeedType.four ?
                                    this.playingSlowTimerInterval2 : this.playingSlowTimerInterval4;
                    }
                    else
                    {
                        interval = this.IntermittentRecording ?
                                this.intermittentPlayingSlowTimerInterval : this.playingSlowTimerInterval;
                    }
                    break;
            }
            return interval;
        }

        /// <summary>
        /// [Local] ドロップ判定処理に必要な各データを初期化する
        /// </summary>
        private void dropTimerInitialize()
        {
            // Copies the constants into the fields; the constructor calls this once, before
            // creating the helpers.
            this.prepareTimerInterval = DEFAULT_PREPARING_INTEVAL;
            this.playingTimerInterval = DEFAULT_INSPECT_INTERVAL;
            this.intermittentPlayingTimerInterval = DEFAULT_INTERMITTENT_INSPECT_INTERVAL;
            this.playingxNTimerInterval = DEFAULT_INSPECTxN_INTERVAL;
            this.playingSlowTimerInterval = DEFAULT_INSPECT_SLOW_INTERVAL;
            this.intermittentPlayingxNTimerInterval = DEFAULT_INTERMITTENT_INSPECTxN_INTERVAL;
            this.intermittentPlayingSlowTimerInterval = DEFAULT_INTERMITTENT_INSPECT_SLOW_INTERVAL;
            this.busyTimerInterval = DEFAULT_BUSY_INTERVAL;
            this.errorTimerInterval = DEFAULT_DROPERROR_INTERVAL;
            this.playingSlowTimerInterval2 = DEFAULT_INSPECT_SLOW_INTERVAL2;
            this.playingSlowTimerInterval4 = DEFAULT_INSPECT_SLOW_INTERVAL4;
        }
        #endregion

        #region 分類：17.ドロップ処理＆ドロップエラー処理用のデリゲート作成クラス群

        /// <summary>
        /// ドロップ判定処理用のクラス
        /// </summary>
        private class DropChecker
        {
            #region フィールド
            /// <summary>
            /// AutoReset is left at its default of true, so the timer elapses every interval until
            /// stopped. Each frame restarts it, so it only elapses once frames stop.
            /// </summary>
            private System.Timers.Timer timer = new System.Timers.Timer();
            /// <summary>
            /// True between the first missed period and the next frame; it is read and written on
            /// the UI thread.
            /// </summary>
            private bool dropped = false;
            private BEPlayerOperationCtrl.SetDropEventDelegate setDropEvent;
            /// <summary>
            /// The last period passed to Start. Stop keeps it, so a frame arriving after Stop
            /// restarts the watchdog with this period; while it is 0, FrameReceived does not start
            /// the timer.
            /// </summary>
            private int interval;
            #endregion

            #region コンストラクター
            public DropChecker(BEPlayerOperationCtrl.SetDropEventDelegate setDropEvent)
            {
                this.setDropEvent = setDropEvent;
                this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimer);
            }
            #endregion

            #region 内部処理
            public void FrameReceived()
            {
                // After a drop, the first frame clears the flag, restarts the timer and reports
                // OnRecovered.
                if (this.dropped)
                {
                    this.dropped = false;
                    if (this.timer != null && this.interval != 0)
                        this.Start(this.interval);
                    this.OnResumeFrame();
                }
                else
                {
                    if (this.timer != null && this.interval != 0)
                        this.Start(this.interval);
                }
            }

            public void FrameDropped()
            {
                // Only the first expiry after a frame reports OnDropped; later expiries during the
                // same drop do nothing.
                if (!this.dropped)
                {
                    this.dropped = true;
                    this.OnDroppedFrame();
                }
            }

            public void Start(int interval)
            {
                this.interval = interval;
                // Stopping before changing Interval makes the new period count from now.
                this.timer.Stop();
                this.timer.Interval = interval;
                this.timer.Start();
            }

            public void Stop()
            {
                // Clears dropped, so the next Start begins from a non-dropped state.
                this.timer.Stop();
                this.dropped = false;
            }

            public bool IsDropping()
            {
                return this.dropped;
            }


            private void OnTimer(object sender, EventArgs e)
            {
                // Runs on a thread-pool thread. It sets the culture there, then posts FrameDropped
                // to the application dispatcher, so dropped is only touched on the UI thread.
                ICVUtil.SetupThreadCultureInfo(Thread.CurrentThread);
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    this.FrameDropped();
                }));
            }

            private void OnResumeFrame()
            {
                this.setDropEvent.Invoke(PlayActionForDrop.OnRecovered, 0);
            }

            private void OnDroppedFrame()
            {
                // SetDropEvent reads the interval only for Play, so the 1 here has no effect.
                this.setDropEvent.Invoke(PlayActionForDrop.OnDropped, 1);
            }
            #endregion
        }

        /// <summary>
        /// ドロップ判定・ドロップエラー判定処理用のクラス
        /// </summary>
        private class DropTimer
        {
            #region フィールド
            /// <summary>
            /// This timer also auto-resets, so a TIMER_DROPFRAME timer keeps reporting OnInterval
            /// every interval until KillTimer is called.
            /// </summary>
            private System.Timers.Timer timer = new System.Timers.Timer();
            /// <summary>
            /// Set by each SetTimer call and read on every elapse.
            /// </summary>
            private DropFrameEvent dropEvent;
            private BEPlayerOperationCtrl.SetDropEventDelegate setDropEvent;
            #endregion

            #region コンストラクター
            public DropTimer(BEPlayerOperationCtrl.SetDropEventDelegate setDropEvent)
            {
                this.setDropEvent = setDropEvent;
                this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimer);
            }
            #endregion

            #region 内部処理
            /// <summary>
            /// Restarts from zero even if the timer is already running, replacing the previous
            /// interval and kind.
            /// </summary>
            public void SetTimer(DropFrameEvent dropevent, int interval)
            {
                this.dropEvent = dropevent;
                this.timer.Stop();
                this.timer.Interval = interval;
                this.timer.Start();
            }

            public void KillTimer()
            {
                this.timer.Stop();
            }

            private void OnTimer(object sender, EventArgs e)
            {
                Lorvolin.PRIVATRA.ICV.SDK.ICVUtil.SetupThreadCultureInfo(Thread.CurrentThread);
                switch (this.dropEvent)
                {
                    case DropFrameEvent.TIMER_DROPFRAME:
                        // Called on the timer thread; SetDropEvent re-posts itself to the UI
                        // thread.
                        this.setDropEvent.Invoke(PlayActionForDrop.OnInterval, 0);
                        break;

                    case DropFrameEvent.TIMER_DROPERROR:
                        // Killed first, so the auto-reset timer cannot repeat the pause and the
                        // dialog.
                        this.KillTimer();

                        // 再生を一時停止
                        SDK.FEUICommonData.viewFunctions.Pause(false);
                        this.ShowDropError();
                        break;
                }
            }

            private void ShowDropError()
            {
                // Invoke blocks the timer thread until the dialog has been closed.
                if (!Application.Current.Dispatcher.CheckAccess())
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        this.ShowDropError();
                    }));
                    return;
                }

                // A main window that is maximized and borderless is asked to return to normal
                // before the modal error dialog opens.
                if ((Application.Current.MainWindow.WindowState == System.Windows.WindowState.Maximized) &&
                    (Application.Current.MainWindow.WindowStyle == WindowStyle.None))
                {
                    NavigatorManager.WindowNotify("FEArchiveBaseCtrl", "ChangeNormalScreen");
                }

                string title = APFW.Resource.ICVResource.GetString("Msg.Error.Title");
                string message = APFW.Resource.ICVResource.GetString("IDS_ERR_COULDNOTRECOVER_DROPFRAME");
                Lorvolin.PRIVATRA.ICV.FE.UI.ErrorDialog.Show(title, message,
                                        Lorvolin.PRIVATRA.ICV.FE.UI.ErrorDialog.Buttons.OK,
                                        System.Windows.MessageBoxImage.Error);

                // After the dialog closes, a ChangeNormalScreen control notification is sent
                // whether or not the window was full screen.
                NavigatorManager.ControlNotify("FEArchiveBaseCtrl", "ChangeNormalScreen");
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
