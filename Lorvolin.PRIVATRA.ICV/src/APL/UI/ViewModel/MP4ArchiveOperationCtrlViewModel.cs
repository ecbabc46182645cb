/*
 * Drives the six playback buttons of an MP4 archive viewer. It turns playback broadcasts into
 * button enable flags, face image keys and tooltips, and turns button commands into calls on the
 * shared view functions. The state it reads lives in the static FEUICommonData: the play state and
 * speed in mp4DataContainer, the current position, the end time and whether a file is set. This
 * class itself keeps only the tooltip texts and two edge flags. Broadcasts reach it through a
 * weakly held relay and are moved to the UI thread before they touch the bound properties.
 * EnableControl computes the enable flags, SetButtonFace picks images and then tooltips, and
 * ChangedPlayTime stores each new position and calls EnableControl only when a limit is crossed.
 */
using System;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using CommonDef = Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    /// <summary>
    /// 再生操作ボタンViewの制御クラス
    /// </summary>
    public class MP4ArchiveOperationCtrlViewModel : ViewModelBase
    {
        // Sync.COMMON.0029 Start
        /// <summary>
        /// スキップ方向に判定する秒数（前方向）
        /// 前方向へスキップを行うと、前ファイルで再生される範囲が【最後の5秒】のため
        /// </summary>
        private const int SEC_PREV = 5 * 10000000;
        // Sync.COMMON.0029 End
        /// <summary>
        /// スキップ方向に判定する秒数（前方向）
        /// 巻戻し直前で巻戻しするようにする
        /// </summary>
        private const int SEC_REVERSE = 7 * 10000000;


        // 表示関数：UIFWが設定する
        private IViewFunctions viewFunctions;

        // The handler registered in the shared handler list: it reaches this instance only
        // through a weak reference, so the list does not keep a discarded view model alive.
        private readonly BroadcastEventDelegater broadcastRelay;

        // Sync.COMMON.0030 Start
        // Sync.COMMON.0046
        private bool playingTimeEdge = false;
        /// <summary>
        /// With playingTimeEdge above, this flag records which side of a limit the last position
        /// update fell on, so ChangedPlayTime calls EnableControl only on a crossing. This one
        /// tracks the first five seconds (below SEC_PREV); playingTimeEdge tracks being at or
        /// before zero, or at or after the end time. Both start false, so the first update inside
        /// the ranges triggers nothing, while the first update outside them triggers EnableControl.
        /// </summary>
        private bool prevSkipTimeEdge = false;
        // Sync.COMMON.0030 End

        // ツールチップ表示文言
        private string ToolTipPlay;
        /// <summary>
        /// These texts and ToolTipPlay above are filled by setDefaultValue from ICVResource and
        /// read only by SetPlayCtrlToolTip. Until setDefaultValue runs, they are null.
        /// </summary>
        private string ToolTipPause;
        private string ToolTipNextFrame;
        private string ToolTipPreFrame;
        private string ToolTipQuickPlay;
        private string ToolTipPreSkip;
        private string ToolTipNextSkip;
        private string ToolTipFastRw;
        private string ToolTipSlowRw;
        private string ToolTipFastFw;
        private string ToolTipSlowFw;
        #region プロパティ定義

        /// <summary>
        /// Plain auto-properties that raise no change notice on their own. After assigning, the
        /// methods here call RaisePropertyChanged with each property's name string, so an added or
        /// renamed property needs that string too. SetPlayCtrlToolTip switches on the exact image
        /// key strings, so both places must spell a key identically.
        /// </summary>
        public string QuickReplayButtonImage { get; set; }
        public string PlayPauseButtonImage { get; set; }
        public string PreviousFrameSkipButtonImage { get; set; }
        public string NextFrameSkipButtonImage { get; set; }
        public string FastSlowRewindButtonImage { get; set; }
        public string FastSlowForwardButtonImage { get; set; }
        /// <summary>
        /// Set only by SetPlayCtrlToolTip from the current image key; a key it has no case for
        /// leaves the previous tooltip in place.
        /// </summary>
        public string QuickReplayButtonToolTip { get; set; }
        public string PlayPauseButtonToolTip { get; set; }
        public string PreviousFrameSkipButtonToolTip { get; set; }
        public string NextFrameSkipButtonToolTip { get; set; }
        public string FastSlowRewindButtonToolTip { get; set; }
        public string FastSlowForwardButtonToolTip { get; set; }
        /// <summary>
        /// Written only by EnableControl, which recomputes all six together from the shared
        /// playback data.
        /// </summary>
        public bool IsEnabledQuickReplayButton { get; set; }
        public bool IsEnabledPlayPauseButton { get; set; }
        public bool IsEnabledPreviousFrameSkipButton { get; set; }
        public bool IsEnabledNextFrameSkipButton { get; set; }
        public bool IsEnabledFastSlowRewindButton { get; set; }
        public bool IsEnabledFastSlowForwardButton { get; set; }
        #endregion

        #region Command定義

        /// <summary>
        /// Created in the constructor. Each command runs a private handler that branches on the
        /// current PlayState, so one button does different things in different states.
        /// </summary>
        public DelegateCommand<object> QuickReplayCommand { get; private set; }
        public DelegateCommand<object> PlayPauseCommand { get; private set; }
        public DelegateCommand<object> PreviousFrameSkipCommand { get; private set; }
        public DelegateCommand<object> NextFrameSkipCommand { get; private set; }
        public DelegateCommand<object> FastSlowRewindCommand { get; private set; }
        public DelegateCommand<object> FastSlowForwardCommand { get; private set; }
        #endregion

        /// <summary>
        /// 放送受信イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="type">放送受信イベント種別</param>
        /// <param name="param">パラメータ</param>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            // UIスレッド以外で処理をCallした場合の考慮(UIスレッドに切り替える)
            if (! System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                // When called off the UI thread, only the four event kinds this class handles are
                // posted back; any other kind is dropped here and never reaches the switch below.
                switch(type)
                {
                    case BroadcastEventType.SelectedPlayFileMP4:
                    case BroadcastEventType.ChangedPlayingTimeMP4:
                    case BroadcastEventType.ChangedPlayStateMP4:
                    case BroadcastEventType.PlayStartResult:
                        // BeginInvoke queues a re-entry with the same sender, type and parameters
                        // and does not wait. The UI thread then runs this method again and passes
                        // the CheckAccess test, while the calling thread returns at once.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(
                            new Action(() =>
                                {
                                    BroadcastEvent(sender, type, param);
                                }
                            )
                        );
                        break;
                    default:
                        // 手続継続
                        break;
                }
                // Returning here keeps every handler below on the UI thread, where the bound
                // properties are changed.
                return;
            }

            switch (type)
            {
                // A newly selected file changes the inputs of both the enable rules (file set, end
                // time) and the faces, so both are recomputed.
                case BroadcastEventType.SelectedPlayFileMP4:
                    EnableControl();
                    SetButtonFace();
                    break;

                // The same pair of calls, faces first. Neither method reads what the other writes,
                // so the order only affects which change notices are raised first.
                case BroadcastEventType.PlayStartResult:
                    SetButtonFace();
                    EnableControl();
                    break;

                // A state change redraws faces and tooltips only. The enable flags stay as they
                // are until file selection, a start result, or a position update that crosses a
                // limit.
                case BroadcastEventType.ChangedPlayStateMP4:
                    SetButtonFace();
                    break;

                // The broadcast's own argument array is passed on whole, so ChangedPlayTime checks
                // how many arguments the broadcast carried.
                case BroadcastEventType.ChangedPlayingTimeMP4:
                    ChangedPlayTime(param);
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MP4ArchiveOperationCtrlViewModel() : base()
        {
            // Every can-execute test returns true, so the command never disables a button;
            // enabling is left entirely to the IsEnabled properties.
            QuickReplayCommand = new DelegateCommand<object>(quickReplay, (obj) => true ) ;
            PlayPauseCommand = new DelegateCommand<object>(playPause, (obj) => true ) ;
            PreviousFrameSkipCommand = new DelegateCommand<object>(previousFrameSkip, (obj) => true ) ;
            NextFrameSkipCommand = new DelegateCommand<object>(nextFrameSkip, (obj) => true ) ;
            FastSlowRewindCommand = new DelegateCommand<object>(fastSlowRewind, (obj) => true ) ;
            FastSlowForwardCommand = new DelegateCommand<object>(fastSlowForward, (obj) => true ) ;

            // Read once, so FEUICommonData.mp4ViewFunctions must be assigned before this view
            // model is built; the command handlers use it directly.
            this.viewFunctions = FEUICommonData.mp4ViewFunctions;

            // Sync.COMMON.0024
            this.setDefaultValue(true);
            // setDefaultValue has already drawn the faces once; these calls set the enable flags
            // and draw the faces again. EnableControl returns early without a container or startup
            // info, but SetButtonFace reads mp4DataContainer.PlayState directly, so the container
            // must exist at construction.
            this.EnableControl();
            this.SetButtonFace();

            // The handler is removed in the finalizer, which can run once the viewer that held this
            // instance is discarded, as the shared handler list holds only the weak relay.
            WeakReference self = new WeakReference(this);
            // The lambda captures only the WeakReference, not this, so the registered handler does
            // not keep the view model reachable. Once the view model has been collected, Target is
            // null and broadcasts are skipped.
            this.broadcastRelay = (sender, type, param) =>
            {
                MP4ArchiveOperationCtrlViewModel owner = self.Target as MP4ArchiveOperationCtrlViewModel;
                if (owner != null)
                {
                    owner.BroadcastEvent(sender, type, param);
                }
            };
            // The field is assigned before registration, so the finalizer removes the exact
            // delegate instance that was added.
            FEUICommonData.BroadcastHandlerAdd(this.broadcastRelay);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~MP4ArchiveOperationCtrlViewModel()
        {
            // Runs only after collection, on the finalizer thread. Until then the relay stays
            // registered; after collection and before this line, it simply finds a null target.
            FEUICommonData.BroadcastHandlerRemove(this.broadcastRelay);
        }

        /// <summary>
        /// デフォルト値を設定する
        /// </summary>
        /// <param name="requireLastMemory">前回のメモリ領域を開放が必要か判定する</param>
        public void setDefaultValue(bool requireLastMemory)
        {
            // ツールチップ設定
            // Sync.COMMON.0037 Start
            this.ToolTipPlay = ICVResource.GetString("IDS_TOOLTIP_PLAY");
            // Each key is read once per call. The texts reach the bound tooltips only through
            // SetPlayCtrlToolTip, which the SetButtonFace call at the end of this method reaches.
            this.ToolTipPause = ICVResource.GetString("IDS_TOOLTIP_PAUSE");
            this.ToolTipNextFrame = ICVResource.GetString("IDS_TOOLTIP_NEXTFRAME");
            this.ToolTipPreFrame = ICVResource.GetString("IDS_TOOLTIP_PREFRAME");
            this.ToolTipQuickPlay = ICVResource.GetString("IDS_TOOLTIP_QUICKPLAY");
            this.ToolTipPreSkip = ICVResource.GetString("IDS_TOOLTIP_PRESKIP");
            this.ToolTipNextSkip = ICVResource.GetString("IDS_TOOLTIP_NEXTSKIP");
            this.ToolTipFastRw = ICVResource.GetString("IDS_TOOLTIP_FASTRW");
            this.ToolTipSlowRw = ICVResource.GetString("IDS_TOOLTIP_SLOWRW");
            this.ToolTipFastFw = ICVResource.GetString("IDS_TOOLTIP_FASTFW");
            this.ToolTipSlowFw = ICVResource.GetString("IDS_TOOLTIP_SLOWFW");
            // Sync.COMMON.0037 End

            this.SetButtonFace();
        }

        /// <summary>
        /// ボタンの表示状態の変更を行う。
        /// </summary>
        public void EnableControl()
        {
            // Without a container or startup info, all six flags keep their previous values and no
            // change notice is raised.
            if (FEUICommonData.mp4DataContainer == null || FEUICommonData.mp4ViewerUIStartupInfo == null)
            {
                return;
            }

            // TimeSpan ticks are 100 ns, so SEC_PREV is 50,000,000 ticks (five seconds) and
            // SEC_REVERSE is 70,000,000 ticks (seven seconds).
            long nowTick = FEUICommonData.mp4PlayingNowTime.Ticks;

            //Ffwボタンを表示
            if (FEUICommonData.mp4PlayingNowTime.Ticks >= FEUICommonData.mp4EndTimeSpan.Ticks)
            {
                // Forward is refused at or past mp4EndTimeSpan. The end test comes first, so it
                // applies whether or not a file is set.
                this.IsEnabledFastSlowForwardButton = false;
            }
            else if (FEUICommonData.mp4IsSettedPlayFile == false)
            {
                this.IsEnabledFastSlowForwardButton = false;
            }
            else
            {
                this.IsEnabledFastSlowForwardButton = true;
            }


            //Frwボタンを表示
            if (FEUICommonData.mp4PlayingNowTime.Ticks <= 0)
            {
                // Rewind is refused at or before position zero, mirroring the end test for
                // forward.
                this.IsEnabledFastSlowRewindButton = false;
            }
            else if (FEUICommonData.mp4IsSettedPlayFile == false)
            {
                this.IsEnabledFastSlowRewindButton = false;
            }
            else
            {
                // Sync.COMMON.0022
                this.IsEnabledFastSlowRewindButton = true;
            }


            //NextFrame
            // Sync.COMMON.0033 Start
            // 通常再生・早送り・早戻し中はコマ送り不可
            bool isInPlayback = (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Play
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward);
            // Frame advance is enabled only outside the five moving states, with a file set and
            // before the end. In Play, FastRewind or FastForward the next branch refuses it at any
            // position.
            if (isInPlayback == false && FEUICommonData.mp4PlayingNowTime.Ticks >= FEUICommonData.mp4EndTimeSpan.Ticks)
            {
                this.IsEnabledNextFrameSkipButton = false;
            }
            else if (isInPlayback == true )
            {
                this.IsEnabledNextFrameSkipButton = false;
            }
            // Sync.COMMON.0033 End
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward)
            {
                // Slow playback also refuses frame advance.
                this.IsEnabledNextFrameSkipButton = false;
            }
            else if (FEUICommonData.mp4IsSettedPlayFile == false)
            {
                this.IsEnabledNextFrameSkipButton = false;
            }
            else
            {
                this.IsEnabledNextFrameSkipButton = true;
            }

            //PreFrame
            // Sync.COMMON.0033 Start
            // 通常再生・早送り・早戻し中以外は先頭で操作不可
            bool isPlayingState = (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Play
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward);
            // The zero test applies only outside Play, FastRewind and FastForward. Example: paused
            // at 0 ticks gives false here, while playing at 0 ticks reaches the next branch, where
            // 0 < 50,000,000 also gives false.
            if (isPlayingState == false && FEUICommonData.mp4PlayingNowTime.Ticks <= 0)
            {
                this.IsEnabledPreviousFrameSkipButton = false;
            }
            // Sync.COMMON.0033 End
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Play
                // Sync.COMMON.0029 Start
                // ファイルを移動させて前フレーム再生/前投稿の巻戻りをさせない場合は前方向へスキップできる秒数を緩和する 
                && nowTick < SEC_PREV )
                // Sync.COMMON.0029 End
            {
                // While playing, the button is off during the first five seconds. At 3 s, nowTick
                // is 30,000,000, below 50,000,000, so the button is off. At 6 s, Play falls
                // through the later branches and ends enabled if a file is set.
                this.IsEnabledPreviousFrameSkipButton = false;
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward) // Sync.COMMON.0029
            {
                // In fast states the button is offered only when AvvCaller is one of these three
                // register lists, and then only from five seconds on. For any other caller it
                // stays off.
                if (FEUICommonData.avvPrm.AvvCaller ==  AVVDef.AVViewerCaller.RegisterConfImageList
                    || FEUICommonData.avvPrm.AvvCaller == AVVDef.AVViewerCaller.RegisterConfTagList
                    || FEUICommonData.avvPrm.AvvCaller == AVVDef.AVViewerCaller.ReplayRegisterList)
                {
                    // Sync.COMMON.0029 Start
                    if (nowTick < SEC_PREV)
                    {
                        this.IsEnabledPreviousFrameSkipButton = false;
                    }
                    else
                    {
                        this.IsEnabledPreviousFrameSkipButton = true;
                    }
                    // Sync.COMMON.0029 End
                }
                else
                {
                    this.IsEnabledPreviousFrameSkipButton = false;
                }
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward)
            {
                // Slow playback refuses the previous button at every position.
                this.IsEnabledPreviousFrameSkipButton = false;
            }
            else if (FEUICommonData.mp4IsSettedPlayFile == false)
            {
                this.IsEnabledPreviousFrameSkipButton = false;
            }
            else
            {
                // Reached by Pause, or any state not tested above, with a file set and a position
                // above zero, and by Play from five seconds on.
                this.IsEnabledPreviousFrameSkipButton = true;
            }

            //QuickReplay
            if (FEUICommonData.mp4IsSettedPlayFile == false)
            {
                // Quick replay and play/pause depend only on whether a file is set, not on
                // position or state.
                this.IsEnabledQuickReplayButton = false;
            }
            else
            {
                // Sync.COMMON.0022
                this.IsEnabledQuickReplayButton = true;
            }

            //PlayPause
            if (FEUICommonData.mp4IsSettedPlayFile == false)
            {
                this.IsEnabledPlayPauseButton = false;
            }
            else
            {
                // Sync.COMMON.0022
                this.IsEnabledPlayPauseButton = true;
            }

            // All six notices are raised even for unchanged values, so bindings re-read every flag
            // after each call.
            this.RaisePropertyChanged("IsEnabledFastSlowForwardButton");
            this.RaisePropertyChanged("IsEnabledFastSlowRewindButton");
            this.RaisePropertyChanged("IsEnabledNextFrameSkipButton");
            this.RaisePropertyChanged("IsEnabledPreviousFrameSkipButton");
            this.RaisePropertyChanged("IsEnabledQuickReplayButton");
            this.RaisePropertyChanged("IsEnabledPlayPauseButton");
        }

        /// <summary>
        /// reload chooses ReplayResume instead of Replay as the audio mode passed to
        /// SelectAudioMute together with 0. playPause is the only caller and passes true.
        /// </summary>
        private void SetAudioVolume(bool reload)
        {
            // Sync.COMMON.0040 Start
            var avMode = reload ? FESDK.AudioOutputMode.ReplayResume : FESDK.AudioOutputMode.Replay;
            this.viewFunctions.SelectAudioMute(0, avMode);
            // Sync.COMMON.0040 End
        }

        /// <summary>
        /// 再生状態に応じてボタンの画像を切り替える。
        /// </summary>
        public void SetButtonFace()
        {
            // 変化しないボタンの設定
            QuickReplayButtonImage = "ArchiveOperationView_QuickReplay";

            // PlayPause
            if( !FEUICommonData.mp4IsSettedPlayFile )
            {
                // Without a file the combined face is shown. Its key uses a dot where the others
                // use an underscore, and SetPlayCtrlToolTip matches that spelling.
                PlayPauseButtonImage = "ArchiveOperationView.PlayPause";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Pause)
            {
                // The face reflects the current state; SetPlayCtrlToolTip pairs it with the
                // opposite action.
                PlayPauseButtonImage = "ArchiveOperationView_Pause";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Play)
            {
                PlayPauseButtonImage = "ArchiveOperationView_Play";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward)
            {
                // Slow and fast states also use the combined face. A state matched by none of
                // these branches leaves the previous image.
                PlayPauseButtonImage = "ArchiveOperationView.PlayPause";
            }

            // PreFrame
            // Sync.COMMON.0033 Start
            // 一時停止中とスロー再生中はコマ戻し
            if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Pause
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward)
            {
                // While paused or slow, the face is frame rewind, matching FrameRewind for Pause
                // in previousFrameSkip. In Play and fast states it is the Previous face, matching
                // the SetSeek(0) path.
                PreviousFrameSkipButtonImage = "ArchiveOperationView_FrameRewind";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Play
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
            // Sync.COMMON.0033 End
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward)
            {
                PreviousFrameSkipButtonImage = "ArchiveOperationView_Previous";
            }

            // NextFrame
            // Sync.COMMON.0033 Start
            // 一時停止中とスロー再生中はコマ送り
            if( FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Pause 
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward)
            {
                // Same split for next: frame forward while paused or slow, the Next face in Play
                // and fast states.
                NextFrameSkipButtonImage = "ArchiveOperationView_FrameForward";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Play
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
            // Sync.COMMON.0033 End
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward)
            {
                NextFrameSkipButtonImage = "ArchiveOperationView_Next";
            }

            // FRw
            if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind
                && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.quarter)
            {
                // This chain relies on && binding tighter than ||, and the first match wins.
                // Quarter speed while slow rewinding gets the x4 slow face.
                FastSlowRewindButtonImage = "ArchiveOperationView_SlowRewind4";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind
                && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.half
                || (FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.Slow1
                    || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward)
               )
            {
                // Reads as (SlowRewind and half), or speed Slow1, or state SlowForward. While slow
                // forwarding at any speed, the button shows the x2 slow face, the speed
                // fastSlowRewind starts from SlowForward.
                FastSlowRewindButtonImage = "ArchiveOperationView_SlowRewind2";
            }
            else if (FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.one
                || (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                        && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.two
                    || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward)
               )
            {
                // Reads as speed one, or (FastRewind and two), or state FastForward. Normal play
                // and fast forward show the x2 fast face, matching FastRewind(2), which
                // fastSlowRewind starts from Play and FastForward.
                FastSlowRewindButtonImage = "ArchiveOperationView_FastRewind2";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.four)
            {
                // Only while already fast rewinding does the face show the current step. Four
                // gives x4, and x32 gives the face named 20, the step after four in
                // fastSlowRewind's cycle.
                FastSlowRewindButtonImage = "ArchiveOperationView_FastRewind4";
            }
            else if(FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                 && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.x32)
            {
                FastSlowRewindButtonImage = "ArchiveOperationView_FastRewind20";
            }

            // FFw
            if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward
                && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.quarter)
            {
                // The forward chain mirrors the rewind chain with the directions swapped,
                // including the same && over || grouping.
                FastSlowForwardButtonImage = "ArchiveOperationView_SlowForward4";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward
                && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.half
                || (FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.Slow1
                    || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind )
               )
            {
                // Slow rewinding at any speed shows the x2 slow forward face, since
                // fastSlowForward starts SlowForward(2) from SlowRewind.
                FastSlowForwardButtonImage = "ArchiveOperationView_SlowForward2";
            }
            else if (FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.one
                || (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward
                        && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.two
                    || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind)
               )
            {
                // Speed one, or (FastForward and two), or state FastRewind gives the x2 fast face,
                // matching FastForward(2) from Play or FastRewind.
                FastSlowForwardButtonImage = "ArchiveOperationView_FastForward2";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward
                && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.four)
            {
                FastSlowForwardButtonImage = "ArchiveOperationView_FastForward4";
            }
            else if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward
                && FEUICommonData.mp4DataContainer.PlaySpeed == CommonDef.PlaySpeedType.x32)
            {
                FastSlowForwardButtonImage = "ArchiveOperationView_FastForward20";
            }

            // Tooltips are chosen from the image keys just set, so this call must follow every
            // image assignment above.
            SetPlayCtrlToolTip();

            this.RaisePropertyChanged("QuickReplayButtonImage");
            this.RaisePropertyChanged("PlayPauseButtonImage");
            this.RaisePropertyChanged("PreviousFrameSkipButtonImage");
            this.RaisePropertyChanged("NextFrameSkipButtonImage");
            this.RaisePropertyChanged("FastSlowRewindButtonImage");
            this.RaisePropertyChanged("FastSlowForwardButtonImage");
        }

        /// <summary>
        /// ツールチップを設定する。
        /// </summary>
        private void SetPlayCtrlToolTip()
        {
            // Each switch maps an image key to its tooltip. A key without a case, or a null image,
            // leaves that tooltip unchanged.
            switch(PlayPauseButtonImage)
            {
                case "ArchiveOperationView.PlayPause":
                    // The combined face covers several states, so its tooltip comes from the
                    // state. Pause, FastForward and FastRewind offer play, because playPause calls
                    // Play there; other states offer pause.
                    if(FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Pause
                        || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward
                        || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind)
                    {
                        PlayPauseButtonToolTip = this.ToolTipPlay;
                    }
                    else
                    {
                        PlayPauseButtonToolTip = this.ToolTipPause;
                    }
                    break;
                // The tooltip names what a press does: a paused face offers play, and a playing
                // face offers pause.
                case "ArchiveOperationView_Pause":
                    PlayPauseButtonToolTip = this.ToolTipPlay;
                    break;
                case "ArchiveOperationView_Play":
                    PlayPauseButtonToolTip = this.ToolTipPause;
                    break;
            }

            // A frame-rewind face gets the frame tooltip, and the Previous face gets the skip
            // tooltip.
            switch (PreviousFrameSkipButtonImage)
            {
                case "ArchiveOperationView_FrameRewind":
                    PreviousFrameSkipButtonToolTip = this.ToolTipPreFrame;
                    break;
                case "ArchiveOperationView_Previous":
                    PreviousFrameSkipButtonToolTip = this.ToolTipPreSkip;
                    break;
            }
            switch (NextFrameSkipButtonImage)
            {
                case "ArchiveOperationView_FrameForward":
                    NextFrameSkipButtonToolTip = this.ToolTipNextFrame;
                    break;
                case "ArchiveOperationView_Next":
                    NextFrameSkipButtonToolTip = this.ToolTipNextSkip;
                    break;
            }
            // Like its face, the quick replay tooltip never changes.
            QuickReplayButtonToolTip = this.ToolTipQuickPlay;
            // All slow faces share one tooltip and all fast faces another, whatever the speed
            // step.
            switch (FastSlowForwardButtonImage)
            {
                case "ArchiveOperationView_SlowForward4":
                case "ArchiveOperationView_SlowForward2":
                    FastSlowForwardButtonToolTip = this.ToolTipSlowFw;
                    break;
                case "ArchiveOperationView_FastForward2":
                case "ArchiveOperationView_FastForward4":
                case "ArchiveOperationView_FastForward20":
                    FastSlowForwardButtonToolTip = this.ToolTipFastFw;
                    break;
            }
            switch (FastSlowRewindButtonImage)
            {
                case "ArchiveOperationView_SlowRewind4":
                case "ArchiveOperationView_SlowRewind2":
                    FastSlowRewindButtonToolTip = this.ToolTipSlowRw;
                    break;
                case "ArchiveOperationView_FastRewind2":
                case "ArchiveOperationView_FastRewind4":
                case "ArchiveOperationView_FastRewind20":
                    FastSlowRewindButtonToolTip = this.ToolTipFastRw;
                    break;
            }

            this.RaisePropertyChanged("QuickReplayButtonToolTip");
            this.RaisePropertyChanged("PlayPauseButtonToolTip");
            this.RaisePropertyChanged("PreviousFrameSkipButtonToolTip");
            this.RaisePropertyChanged("NextFrameSkipButtonToolTip");
            this.RaisePropertyChanged("FastSlowRewindButtonToolTip");
            this.RaisePropertyChanged("FastSlowForwardButtonToolTip");
        }

        /// <summary>
        /// 再生エラー時のエラー文言表示を行う。
        /// </summary>
        /// <param name="param">メッセージ種別</param>
        private void ShowErrorMessage(object param)
        {
            // param must be a boxed FESDK.ResultCode. An unboxing cast throws for null or any
            // other type, and this happens before the container check.
            Lorvolin.PRIVATRA.ICV.FESDK.ResultCode resultCode = (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode)param;

            // Without a container, no message is shown.
            if (FEUICommonData.mp4DataContainer == null)
            {
                return;
            }
            int msgId;

            // Every code is used as its own message id except the missing audio track code, which
            // is replaced by CannotPlayFileAudioTrack, so both audio-track codes show one message.
            if (resultCode == FESDK.ResultCode.CannotPlayRecordSolidRecFile)
            {
                msgId = (int)resultCode;
            }
            else if(resultCode == FESDK.ResultCode.CannotFindPlayFileAudioTrack)
            {
                msgId = (int)FESDK.ResultCode.CannotPlayFileAudioTrack;
            }
            else
            {
                msgId = (int)resultCode;
            }

            Lorvolin.PRIVATRA.ICV.FE.Error.MessageBox(msgId);

        }

        /// <summary>
        /// 再生時間を秒単位で受け取る都合上、１６進数を受け取る形にした
        /// </summary>
        /// <param name="param">０段目に秒単位で現在の再生時間を１６進数文字列で受け取る</param>
        private void ChangedPlayTime(params object[] param)
        {
            // Once isExit is set, position updates are ignored, including storing the new
            // position.
            if (FEUICommonData.isExit == true)
            {
                return;
            }

            // Exactly one argument is required; zero or several arguments leave everything
            // unchanged.
            if (param == null || param.Length != 1)
            {
                return;
            }
            // param[0] is cast to string before conversion, so a non-string argument throws here,
            // before the startup info check.
            TimeSpan nowPlayingTime = (TimeSpan)(ICV.SDK.MP4Util.CnvToTimeSpan( (string)param[0] ));
            if (FEUICommonData.mp4ViewerUIStartupInfo == null)
            {
                return;
            }

            // The shared position is written here and read by EnableControl, CheckTerminate and
            // the command handlers, so every later check in this update sees the new value.
            FEUICommonData.mp4PlayingNowTime = nowPlayingTime;

            // Sync.COMMON.0029 Start
            if (FEUICommonData.mp4PlayingNowTime.Ticks < SEC_PREV)
            {
                // EnableControl runs only on the update that enters the first five seconds.
                // Example: 6 s (60,000,000) then 4 s (40,000,000, below SEC_PREV) calls it once. A
                // further update at 3 s does not, because the flag is already true.
                if (this.prevSkipTimeEdge == false)
                {
                    this.EnableControl();
                }
                this.prevSkipTimeEdge = true;
            }
            else
            {
                // The update that leaves the first five seconds recomputes once. Example: 4 s then
                // 5 s; 50,000,000 is not below SEC_PREV, so EnableControl runs here.
                if (this.prevSkipTimeEdge == true)
                {
                    this.EnableControl();
                }
                this.prevSkipTimeEdge = false;
            }
            // Sync.COMMON.0029 End

            // Sync.COMMON.0030 Start
            // 先頭と再生終了間はボタンが活性化されているため
            // それ以上早戻しされる前に先頭に到達した時に操作範囲内にあるボタンに切り替える
            // または再生終了以内のうちに再生終了最終シーンが再生されることがあるため
            // そのシーンが再生終了前に到達できるうちに操作範囲内にあるボタンに切り替える
            if (FEUICommonData.mp4PlayingNowTime.Ticks <= 0 || FEUICommonData.mp4PlayingNowTime.Ticks >= FEUICommonData.mp4EndTimeSpan.Ticks)
            {
                // The same edge test for the outer limits: reaching or leaving zero or the end
                // time triggers one EnableControl, and positions strictly inside trigger none. One
                // update can fire both edge checks, such as a jump to 0 ticks.
                if (this.playingTimeEdge == false)
                {
                    this.EnableControl();
                }
                this.playingTimeEdge = true;
            }
            else
            {
                if (this.playingTimeEdge == true)
                {
                    this.EnableControl();
                }
                this.playingTimeEdge = false;
            }
            // Sync.COMMON.0030 End

            // 再生が終了したら一時停止状態にする
            this.CheckTerminate();
        }

        /// <summary>
        /// 再生時間が終端まで到達したのを検出して一時停止する。
        /// </summary>
        private void CheckTerminate()
        {
            // Without startup info nothing is checked. Past this point mp4DataContainer is read
            // directly.
            if (FEUICommonData.mp4ViewerUIStartupInfo == null)
            {
                return;
            }

            // Sync.COMMON.0031 Start
            // 先頭と再生終了間はボタンが活性化されているため
            // それ以上早戻しされる前に先頭に到達した時に操作範囲内にあるのが再生などのボタンのため
            // そのままにしていると操作範囲外での押下になるから
            if (FEUICommonData.mp4PlayingNowTime.Ticks <= 0)
            {
                // At or before zero, only the rewinding states are paused, and the end test below
                // is skipped for them. Play at zero goes on to the end test.
                if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastRewind
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowRewind)
                {
                    // The false argument matches every other Pause call in this class.
                    this.viewFunctions.Pause(false);
                    return;
                }
            }
            // Sync.COMMON.0031 End
            if (FEUICommonData.mp4PlayingNowTime.Ticks >= FEUICommonData.mp4EndTimeSpan.Ticks)
            {
                // At or after the end, the forward-moving states are paused. Pause and the
                // rewinding states are left alone at the end, so rewinding away from the end still
                // works.
                if (FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.Play
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.FastForward
                || FEUICommonData.mp4DataContainer.PlayState == CommonDef.PlayStateType.SlowForward)
                {
                    this.viewFunctions.Pause(false);
                }
            }


        }

        /// <summary>
        /// 再生状態に応じた挙動を行う。
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private void quickReplay(object parameter)
        {
            // Returns without startup info; otherwise the container's PlayState is read directly.
            if (FEUICommonData.mp4ViewerUIStartupInfo == null)
            {
                return;
            }
            long time;

            switch (FEUICommonData.mp4DataContainer.PlayState)
            {
                case CommonDef.PlayStateType.Pause:
                case CommonDef.PlayStateType.Play:
                case CommonDef.PlayStateType.SlowForward:
                case CommonDef.PlayStateType.SlowRewind:
                case CommonDef.PlayStateType.FastForward:
                case CommonDef.PlayStateType.FastRewind:
                    // 現在の時刻 - SEC_REVERSE の場所まで戻る
                    time = FEUICommonData.mp4PlayingNowTime.Ticks - SEC_REVERSE;
                    // The target is clamped at zero. At 12 s, 120,000,000 - 70,000,000 gives
                    // 50,000,000 (5 s). At 4 s the result is -30,000,000, which becomes 0.
                    if (time < 0)
                    {
                        time = 0;
                    }
                    // The six listed states are handled alike, and the target is passed in ticks.
                    // Any other state does nothing.
                    this.viewFunctions.QuickReplay(time);
                    break;

                default:
                    break;
            }

        }
        /// <summary>
        /// 再生状態に応じた挙動を行う。
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private void playPause(object parameter)
        {
            // Toggles by state: normal or slow motion pauses, while Pause and the fast states
            // play. Nothing here checks for a file or startup info.
            switch (FEUICommonData.mp4DataContainer.PlayState)
            {
                case CommonDef.PlayStateType.Play:
                case CommonDef.PlayStateType.SlowForward:
                case CommonDef.PlayStateType.SlowRewind:
                    // 再生継続中の場合・・・一時停止する
                    this.viewFunctions.Pause(false);
                    break;

                case CommonDef.PlayStateType.Pause:
                case CommonDef.PlayStateType.FastForward:
                case CommonDef.PlayStateType.FastRewind:
                    // 一時停止中・早送り中・早戻し中の場合・・・再生する
                    this.viewFunctions.Play();
                    // After Play, audio is selected in ReplayResume mode. CheckTerminate then
                    // re-checks the position limits against whatever state the container reports
                    // at that moment.
                    this.SetAudioVolume(true);
                    this.CheckTerminate();
                    break;

                default:
                    // 何もしない
                    break;
            }

        }

        /// <summary>
        /// 再生状態に応じた挙動を行う。
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private void previousFrameSkip(object parameter)
        {
            // Matches the face SetButtonFace shows. Play and the fast states seek with SetSeek(0),
            // while Pause steps one frame back.
            switch (FEUICommonData.mp4DataContainer.PlayState)
            {
                case CommonDef.PlayStateType.Play:
                    // In Play, a position at or below 50,000,000 ticks jumps to the fast-state
                    // case, which adds Play() after SetSeek(0). Later positions call only
                    // SetSeek(0).
                    if (FEUICommonData.mp4ViewerUIStartupInfo == null)
                    {
                        return;
                    }

                    // Sync.COMMON.0029 Start
                    if (FEUICommonData.mp4PlayingNowTime.Ticks <= SEC_PREV)
                    {// 先頭判定

                        // 早送り時と同じ処理を行う
                        goto case CommonDef.PlayStateType.FastForward;

                    }
                    // Sync.COMMON.0029 End
                    else
                    {
                        // 最初の位置でなければ一つ前のＣＭの再生に移る
                        this.viewFunctions.SetSeek(0);

                        // SetSeek後は再生を行わなくても良い...音飛び防止
                    }
                    break;
                // Reached directly from the fast states, and through goto from Play within the
                // first five seconds.
                case CommonDef.PlayStateType.FastForward:
                case CommonDef.PlayStateType.FastRewind:
                    // 一つ前のＣＭの再生に移る
                    this.viewFunctions.SetSeek(0);

                    // 再生開始を行う
                    this.viewFunctions.Play();
                    break;

                case CommonDef.PlayStateType.Pause:
                    // 1フレーム戻す
                    this.viewFunctions.FrameRewind();
                    break;

                // Slow states ignore the press; EnableControl also keeps the button disabled
                // there.
                case CommonDef.PlayStateType.SlowForward:
                case CommonDef.PlayStateType.SlowRewind:
                    // 何もしない
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// 再生状態に応じた挙動を行う。
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private void nextFrameSkip(object parameter)
        {
            // Only Pause steps forward one frame. This matches EnableControl, which enables the
            // button only outside the moving states.
            switch (FEUICommonData.mp4DataContainer.PlayState)
            {
                case CommonDef.PlayStateType.Pause:
                    // 1フレーム進める
                    this.viewFunctions.FrameForward();
                    break;

                default:
                    // 何もしない
                    break;
            }
        }

        /// <summary>
        /// 再生状態に応じた挙動を行う。
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private void fastSlowRewind(object parameter)
        {
            // speed stays 0 when the reported PlaySpeed matches none of the cycle's cases, and 0
            // is then passed on as is.
            int speed = 0;

            switch (FEUICommonData.mp4DataContainer.PlayState)
            {
                // From Play or fast forward, a press starts fast rewind at 2, the step the rewind
                // face shows in those states.
                case CommonDef.PlayStateType.Play:
                case CommonDef.PlayStateType.FastForward:
                    // FRw開始
                    this.viewFunctions.FastRewind(2, null);
                    break;

                case CommonDef.PlayStateType.FastRewind:
                    // FRw継続・・・ｘ２ -> ｘ４ -> ｘ２０ -> ｘ２
                    switch (FEUICommonData.mp4DataContainer.PlaySpeed)
                    {
                        // The next step comes from the reported speed: one or x32 restarts at 2,
                        // two goes to 4, and four goes to 20. Repeated presses therefore give 2,
                        // 4, 20, 2.
                        case CommonDef.PlaySpeedType.one:
                        case CommonDef.PlaySpeedType.x32:
                            speed = 2;
                            break;

                        case CommonDef.PlaySpeedType.two:
                            speed = 4;
                            break;

                        case CommonDef.PlaySpeedType.four:
                            speed = 20;
                            break;
                    }
                    this.viewFunctions.FastRewind(speed, null);
                    break;

                // From Pause or slow forward, a press starts slow rewind at 2.
                case CommonDef.PlayStateType.Pause:
                case CommonDef.PlayStateType.SlowForward:
                    // SRw開始
                    this.viewFunctions.SlowRewind(2);
                    break;

                case CommonDef.PlayStateType.SlowRewind:
                    // SRw継続・・・ｘ２ -> ｘ４ -> ｘ２
                    switch (FEUICommonData.mp4DataContainer.PlaySpeed)
                    {
                        // Slow cycle: quarter or Slow1 asks for 2, and half asks for 4. The faces
                        // pair half with the x2 slow image and quarter with the x4 slow image.
                        case CommonDef.PlaySpeedType.quarter:
                        case CommonDef.PlaySpeedType.Slow1:
                            speed = 2;
                            break;

                        case CommonDef.PlaySpeedType.half:
                            speed = 4;
                            break;
                    }
                    this.viewFunctions.SlowRewind(speed);
                    break;

                default:
                    //　何もしない
                    break;
            }
        }

        /// <summary>
        /// 再生状態に応じた挙動を行う。
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private void fastSlowForward(object parameter)
        {
        // Mirrors fastSlowRewind with the directions swapped. With no default case, an unlisted
        // state makes no call.
        int speed = 0;

        switch (FEUICommonData.mp4DataContainer.PlayState)
        {
            // From Play or fast rewind, a press starts fast forward at 2.
            case CommonDef.PlayStateType.Play:
            case CommonDef.PlayStateType.FastRewind:
                // FFw開始
                this.viewFunctions.FastForward( 2, null );
                break;
            // Repeated presses step 2, 4, 20 and back to 2, read from the reported speed: one or
            // x32 gives 2, two gives 4, and four gives 20.
            case CommonDef.PlayStateType.FastForward:
                    // FFw継続・・・ｘ２ -> ｘ４ -> ｘ２０ -> ｘ２
                    switch (FEUICommonData.mp4DataContainer.PlaySpeed)
                    {
                        case CommonDef.PlaySpeedType.one:
                        case CommonDef.PlaySpeedType.x32:
                            speed = 2;
                            break;

                        case CommonDef.PlaySpeedType.two:
                            speed = 4;
                            break;

                        case CommonDef.PlaySpeedType.four:
                            speed = 20;
                            break;
                    }
                    this.viewFunctions.FastForward(speed, null);
                    break;

            // From Pause or slow rewind, a press starts slow forward at 2.
            case CommonDef.PlayStateType.Pause:
            case CommonDef.PlayStateType.SlowRewind:
                // SFw開始
                this.viewFunctions.SlowForward( 2 );
                break;

            // quarter or Slow1 asks for 2 and half asks for 4; any other speed leaves 0 to be
            // passed.
            case CommonDef.PlayStateType.SlowForward:
                    // SFw継続・・・ｘ２ -> ｘ４ -> ｘ２
                    switch (FEUICommonData.mp4DataContainer.PlaySpeed)
                    {
                        case CommonDef.PlaySpeedType.quarter:
                        case CommonDef.PlaySpeedType.Slow1:
                            speed = 2;
                            break;

                        case CommonDef.PlaySpeedType.half:
                            speed = 4;
                            break;
                    }
                    this.viewFunctions.SlowForward(speed);
                    break;
        }

        }
    }
}
