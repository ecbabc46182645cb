/*
 * Drives a row of five camera-channel buttons from application-wide broadcast events, turning each
 * event into per-channel button flags (allocated, connected, displayed, enabled, active,
 * recording) and short camera labels, then raising PropertyChanged so bound views refresh.
 * BroadcastEvent first stores the current display mode and the cached status arrays, then calls
 * SetButtonText, EnableButton, ResetButtons and SetRecordingStatus in event-specific combinations;
 * every helper branches on displayMode. In LIVE mode channel state comes from the container's
 * video allocation settings and the physically connected cameras; in ARCHIVE mode it comes from
 * the playing file's metadata and its per-channel presence. A button click marks the chosen
 * channel active when more than one camera is enabled and passes its number to the
 * SelectCameraChannel delegate. The constructor subscribes the broadcast handler and Dispose
 * unsubscribes it.
 */
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.View;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    /// <summary>
    /// FEカメラch選択ボタンViewModel
    /// </summary>
    public class FECammeraChannelButtonCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// カメラ名
        /// </summary>
        private const int NAME_LENGTH = 10;

        /// <summary>
        /// Number of channel buttons. It sizes the per-channel arrays and bounds the channel loops;
        /// channel numbers 1 to 5 map to array indices 0 to 4 throughout the class.
        /// </summary>
        private const int CHANNEL_MAX_V25 = 5;

        /// <summary>
        /// メインビデオch
        /// </summary>
        private int mainVideoChannel = 0;
        /// <summary>
        /// サブビデオch
        /// </summary>
        private int subVideoChannel = 0;
        /// <summary>
        /// 表示モード
        /// </summary>
        private DisplayMode displayMode;
        /// <summary>
        /// 接続状態
        /// </summary>
        private ConnectingStatus[] connectingStatus;
        /// <summary>
        /// 再生ファイルの接続状態
        /// </summary>
        private ConnectingStatus[] fileStatus = new ConnectingStatus[CHANNEL_MAX_V25];

        /// <summary>
        /// 前回接続状態
        /// </summary>
        private ConnectingStatus[] lastConnectingStatus;

        /// <summary>
        /// Per-channel recording switch, indexed by channel minus one. It is replaced as a whole by
        /// the recording-status event or by GetCameraRecordingStatus, and SetRecordingStatus reads
        /// indices 0 to 4, so any array stored here needs at least five entries.
        /// </summary>
        private SwitchValue[] recordingStatus = new SwitchValue[CHANNEL_MAX_V25];

        /// <summary>
        /// 映像割り当て情報
        /// </summary>
        private SwitchValue[] cameraConnection;
        /// <summary>
        /// 録画データの有無
        /// </summary>
        private SwitchValue[] recStatVideo;
        /// <summary>
        /// チャンネル切り替え
        /// </summary>
        public SelectCameraChannelDelegate SelectCameraChannel = null;

        #region プロパティ定義
        /// <summary>
        /// FEカメラch選択ボタンカメラ1（Ch1）割当有無プロパティ
        /// </summary>
        public bool IsAllocatedCamera1 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ2（Ch2）割当有無プロパティ
        /// </summary>
        public bool IsAllocatedCamera2 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ3（Ch3）割当有無プロパティ
        /// </summary>
        public bool IsAllocatedCamera3 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ4（Ch4）割当有無プロパティ
        /// </summary>
        public bool IsAllocatedCamera4 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ5（Ch5）割当有無プロパティ
        /// </summary>
        public bool IsAllocatedCamera5 { get; set; }

        /// <summary>
        /// FEカメラch選択ボタンカメラ1（Ch1）接続有無プロパティ
        /// </summary>
        public bool IsConnectedCamera1 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ2（Ch2）接続有無プロパティ
        /// </summary>
        public bool IsConnectedCamera2 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ3（Ch3）接続有無プロパティ
        /// </summary>
        public bool IsConnectedCamera3 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ4（Ch4）接続有無プロパティ
        /// </summary>
        public bool IsConnectedCamera4 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ5（Ch5）接続有無プロパティ
        /// </summary>
        public bool IsConnectedCamera5 { get; set; }

        /// <summary>
        /// FEカメラch選択ボタンカメラ1（Ch1）表示中プロパティ
        /// </summary>
        public bool IsDisplayedCamera1 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ2（Ch2）表示中プロパティ
        /// </summary>
        public bool IsDisplayedCamera2 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ3（Ch3）表示中プロパティ
        /// </summary>
        public bool IsDisplayedCamera3 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ4（Ch4）表示中プロパティ
        /// </summary>
        public bool IsDisplayedCamera4 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ5（Ch5）表示中プロパティ
        /// </summary>
        public bool IsDisplayedCamera5 { get; set; }

        /// <summary>
        /// FEカメラch選択ボタンカメラ1アクティブ有無プロパティ
        /// </summary>
        public bool IsActiveCamera1 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ2アクティブ有無プロパティ
        /// </summary>
        public bool IsActiveCamera2 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ3アクティブ有無プロパティ
        /// </summary>
        public bool IsActiveCamera3 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ4アクティブ有無プロパティ
        /// </summary>
        public bool IsActiveCamera4 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ5アクティブ有無プロパティ
        /// </summary>
        public bool IsActiveCamera5 { get; set; }

        /// <summary>
        /// FEカメラch選択ボタンカメラ1録画有無プロパティ
        /// </summary>
        public bool IsRecordingCamera1 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ2録画有無プロパティ
        /// </summary>
        public bool IsRecordingCamera2 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ3録画有無プロパティ
        /// </summary>
        public bool IsRecordingCamera3 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ4録画有無プロパティ
        /// </summary>
        public bool IsRecordingCamera4 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ5録画有無プロパティ
        /// </summary>
        public bool IsRecordingCamera5 { get; set; }

        /// <summary>
        /// 単一カメラのみかの有無
        /// </summary>
        public bool OnlyOneConnectedCamera { get; set; }

        /// <summary>
        /// FEカメラch選択ボタンカメラ1使用可否プロパティ
        /// </summary>
        public bool IsEnabledCamera1 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ2使用可否プロパティ
        /// </summary>
        public bool IsEnabledCamera2 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ3使用可否プロパティ
        /// </summary>
        public bool IsEnabledCamera3 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ4使用可否プロパティ
        /// </summary>
        public bool IsEnabledCamera4 { get; set; }
        /// <summary>
        /// FEカメラch選択ボタンカメラ5使用可否プロパティ
        /// </summary>
        public bool IsEnabledCamera5 { get; set; }

        /// <summary>
        /// FEカメラch選択ボタンカメラ1名プロパティ
        /// </summary>
        public string CameraName1
        {
            // Written only by SetButtonText: empty when no allocation info is available or the
            // channel is absent from the playing file, otherwise the configured name cut to at
            // most NAME_LENGTH characters. The other four names follow the same rule.
            get;
            set;
        }
        /// <summary>
        /// FEカメラch選択ボタンカメラ2名プロパティ
        /// </summary>
        public string CameraName2
        {
            get;
            set;
        }
        /// <summary>
        /// FEカメラch選択ボタンカメラ3名プロパティ
        /// </summary>
        public string CameraName3
        {
            get;
            set;
        }
        /// <summary>
        /// FEカメラch選択ボタンカメラ4名プロパティ
        /// </summary>
        public string CameraName4
        {
            get;
            set;
        }
        /// <summary>
        /// FEカメラch選択ボタンカメラ5名プロパティ
        /// </summary>
        public string CameraName5
        {
            get;
            set;
        }

        /// <summary>
        /// FEカメラch選択ボタンメインビデオ名プロパティ
        /// </summary>
        public string MainCameraName
        {
            // Resolved on every read through GetCameraName, so it follows the current CameraNameN
            // values; mainVideoChannel 0 (no main video set) yields an empty string. Its change
            // notice is raised only from setViewingChannel.
            get { return GetCameraName(mainVideoChannel); }
        }
        #endregion

        #region プロパティ定義（ハンドラ）
        /// <summary>
        /// FEカメラch選択ボタンクリックハンドラプロパティ
        /// </summary>
        public DelegateCommand<object> CameraClickCommand { get; private set; }
        #endregion

        /// <summary>
        /// ブロードキャストイベントリスナー
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="type">ブロードキャストイベント</param>
        /// <param name="param">パラメータ</param>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            // Nothing is handled without a data container or on a VPU older than Ver25, because
            // every path below relies on the five-channel Ver25 allocation type.
            if (FEUICommonData.dataContainer == null
                || FEUICommonData.dataContainer.VpuVersion < VpuType.Ver25)
            {
                return;
            }

            // Each case stores the SDK display mode first where needed, because SetButtonText,
            // EnableButton, SetRecordingStatus and the per-channel setters all branch on
            // displayMode.
            switch (type)
            {
                // サムネイル選択中
                case BroadcastEventType.ApplicationChangeApplicationEvent:
                    // Refreshes labels and button flags for the newly selected mode; active
                    // highlights are left as they are.
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    SetButtonText();
                    EnableButton();
                    break;

                // データコンテナ更新
                case BroadcastEventType.ViewUpdateEvent:
                    // While a file is playing in archive mode, data-container updates are ignored
                    // so the file-based labels and flags set by the FileLoaded case are not
                    // overwritten by live data.
                    if (FEUICommonData.dataContainer.GetSDKMode() == DisplayMode.ARCHIVE
                        && FEUICommonData.dataContainer != null
                        && !string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
                    {
                        break;
                    }
                    // Full refresh: recording borders, labels, enabled flags, then clearing every
                    // active highlight.
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    SetRecordingStatus();
                    SetButtonText();
                    EnableButton();
                    ResetButtons();
                    break;

                // FileLoaded受信
                case BroadcastEventType.FELib_FileLoaded:
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    if (!string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
                    {
                        // Reloads cameraConnection and recStatVideo from the file metadata;
                        // setArchiveCameraStatus depends on both. With no playing file the
                        // previous arrays are kept.
                        GetMetaInfo();
                    }
                    // Replaces fileStatus with the per-channel presence recorded in the loaded
                    // file; SetButtonText and setArchiveCameraStatus index it 0 to 4.
                    FEUICommonData.viewFunctions.GetConnectedCameraFromFile(out fileStatus);
                    SetButtonText();
                    EnableButton();
                    ResetButtons();
                    break;

                // スナップ描画完了
                case BroadcastEventType.FELib_ImageDrawed:
                    // A drawn snapshot changes only what is shown, so flags are re-evaluated and
                    // highlights cleared while labels stay unchanged.
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    EnableButton();
                    ResetButtons();
                    break;

                // ArchiveClearData受信
                case BroadcastEventType.ViewArchiveClearDataEvent:
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    SetButtonText();
                    EnableButton();
                    ResetButtons();
                    break;

                // カメラ名/属性情報変更通知
                case BroadcastEventType.FECameraSettings_CameraNameChanged:
                    // No action in this view model; labels pick up new names on the next event
                    // that calls SetButtonText.
                    break;

                // LIVEボタン押下
                case BroadcastEventType.ArchiveLiveButtonEvent:
                    // The live switch is acted on only once the SDK reports a mode other than
                    // ARCHIVE; otherwise the archive state stays on screen.
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    if (displayMode == DisplayMode.ARCHIVE)
                    {
                        break;
                    }
                    EnableButton();
                    ResetButtons();
                    break;

                // 接続状態変更イベント
                case BroadcastEventType.ConnectingStatusChangedEvent:
                    // No action; per-channel connection changes arrive through
                    // FECameraChannelButtonSetChannel instead.
                    break;

                // channel取得応答
                case BroadcastEventType.GetPlaybackInfoResponseEvent:
                    // FEUICommonData_v23においてＶＰＵに映像割り当て情報を照会に行くため、使用不可とする。
                    break;

                // FEカメラch選択ボタンチャンネル設定イベント
                case BroadcastEventType.FECameraChannelButtonSetChannel:
                    // param[0] is the channel number 1 to 5 and param[1] its ConnectingStatus.
                    // Buttons are rebuilt only when some channel differs from the last applied
                    // state, so repeated identical notices do not clear active highlights.
                    // Example: channel 3 going ON to OFF makes index 2 differ, the buttons are
                    // rebuilt and lastConnectingStatus[2] becomes OFF; a second OFF for channel 3
                    // then finds no difference and does nothing.
                    setConnectingStatus(param);
                    if (connectingStatus[0] != lastConnectingStatus[0] || connectingStatus[1] != lastConnectingStatus[1]
                        || connectingStatus[2] != lastConnectingStatus[2] || connectingStatus[3] != lastConnectingStatus[3] ||
                        connectingStatus[4] != lastConnectingStatus[4])
                    {
                        EnableButton();
                        ResetButtons();
                        lastConnectingStatus[0] = connectingStatus[0];
                        lastConnectingStatus[1] = connectingStatus[1];
                        lastConnectingStatus[2] = connectingStatus[2];
                        lastConnectingStatus[3] = connectingStatus[3];
                        lastConnectingStatus[4] = connectingStatus[4];
                    }
                    break;

                // ArchiveClearChを受信した時
                case BroadcastEventType.View_ArchiveClearViewChannel:
                    // Forces LIVE without asking the SDK; param carries the main and sub video
                    // channels used for the displayed flags.
                    displayMode = DisplayMode.LIVE;
                    setViewingChannel(param);
                    EnableButton();
                    ResetButtons();
                    break;

                // ArchiveClearを受信した時
                case BroadcastEventType.ViewArchiveClearDataEvent2:
                    // Forces ARCHIVE and marks every channel connected in both arrays, so archive
                    // evaluation depends only on the file's status and metadata. ResetButtons is
                    // not called here, so active highlights survive this event.
                    displayMode = DisplayMode.ARCHIVE;
                    for (int idx = 0; idx < connectingStatus.Length; idx++)
                    {
                        connectingStatus[idx] = ConnectingStatus.ON;
                        lastConnectingStatus[idx] = ConnectingStatus.ON;
                    }
                    FEUICommonData.viewFunctions.GetConnectedCameraFromFile(out fileStatus);
                    setViewingChannel(param);
                    SetButtonText();
                    EnableButton();
                    break;

                // DMode通知を受信した時
                case BroadcastEventType.FE_DMode:
                    // param carries the main and sub video channels for the displayed flags.
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    setViewingChannel(param);
                    EnableButton();
                    ResetButtons();
                    break;

                // SnapShot通知を受信した時
                case BroadcastEventType.FE_SnapShot:
                    displayMode = FEUICommonData.dataContainer.GetSDKMode();
                    setViewingChannel(param);
                    // param[0] is the main video channel: a positive number enables the buttons,
                    // while a missing, null or zero value disables them all. Example: param {0}
                    // leads to DisableButton.
                    if (param.Length > 0 && param[0] != null && (int)param[0] > 0)
                    {
                        EnableButton();
                    }
                    else
                    {
                        DisableButton();
                    }
                    ResetButtons();
                    break;

                // FEカメラch選択ボタン録画ステータス設定
                case BroadcastEventType.FECameraChannelButtonSetRecordingStatus:
                    // param[0] holds boxed SwitchValue items; the new array takes the incoming
                    // length, not CHANNEL_MAX_V25.
                    object[] recs = (object[])param[0];
                    recordingStatus = new SwitchValue[recs.Length];
                    for (int i = 0; i < recs.Length; i++)
                    {
                        recordingStatus[i] = (SwitchValue)recs[i];
                    }
                    SetRecordingStatus();
                    break;

                case BroadcastEventType.SetVideoAllocationInfo:
                    // Recording state is refreshed from the view functions only while recording;
                    // otherwise the cached recordingStatus is kept.
                    if (FEUICommonData.dataContainer != null && FEUICommonData.dataContainer.IsRecording)
                    {
                        FEUICommonData.viewFunctions.GetCameraRecordingStatus(out recordingStatus);
                        SetRecordingStatus();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FECammeraChannelButtonCtrlViewModel()
        {
            // The command can always execute; null and missing-delegate checks happen inside
            // selectCamera.
            CameraClickCommand = new DelegateCommand<object>(selectCamera,
                (obj) =>
                {
                    return true;
                });

            // Connection and last-connection status start ON and file status OFF, so a first
            // FECameraChannelButtonSetChannel reporting ON for a channel finds no change and
            // rebuilds nothing.
            connectingStatus = new ConnectingStatus[5];
            lastConnectingStatus = new ConnectingStatus[5];
            for (int i = 0; i < connectingStatus.Length; i++)
            {
                connectingStatus[i] = ConnectingStatus.ON;
                lastConnectingStatus[i] = ConnectingStatus.ON;
                fileStatus[i] = ConnectingStatus.OFF;
            }

            for (int i = 0; i < recordingStatus.Length; i++)
            {
                recordingStatus[i] = SwitchValue.Off;
            }

            ShowButton();

            // The handler stays registered until Dispose removes it.
            FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
        }

        public override void Dispose()
        {
            FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
            base.Dispose();
        }

        /// <summary>
        /// ボタンのテキストを表示する
        /// </summary>
        private void SetButtonText()
        {
            // Chooses where names come from by mode: file metadata in ARCHIVE, container settings
            // in LIVE. channelStatus decides which channels may show a name at all. If the data
            // container is null, the info stays null and every name is cleared.
            VideoAllocationInfoVer25 videoAllocationInfo = null;
            // ファイル再生時はファイルの表示状態を参照する
            bool[] channelStatus = new bool[CHANNEL_MAX_V25];
            if (FEUICommonData.dataContainer != null)
            {
                if (displayMode == DisplayMode.ARCHIVE)
                {
                    // Archive mode with no playing file has no metadata, so all names end up
                    // empty.
                    if (string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
                    {
                        videoAllocationInfo = null;
                    }
                    else
                    {
                        MetaInfo info = new MetaInfo();
                        // The mask requests only the video setting and video channel parts of the
                        // metadata.
                        info.Mask = MetaInfo.VIDEO_SETTING | MetaInfo.VIDEO_CHANNEL;
                        ResultCode result = FEUICommonData.viewFunctions.GetMetaInfo(ref info);

                        if (result != ResultCode.Success)
                        {
                            videoAllocationInfo = null;
                        }
                        else
                        {
                            // The as cast gives null for any setting that is not the Ver25 type,
                            // which clears all names below.
                            videoAllocationInfo = info.VideoSetting as VideoAllocationInfoVer25;
                        }
                    }

                    // Channels the playing file does not contain get an empty name even when the
                    // metadata names them.
                    for (int i = 0; i < channelStatus.Length; i++)
                    {
                        if (fileStatus[i] == ConnectingStatus.ON)
                        {
                            channelStatus[i] = true;
                        }
                        else
                        {
                            channelStatus[i] = false;
                        }
                    }
                }
                else
                {
                    // The AV viewer shows no names in live mode.
                    if (FEUICommonData.isAVViewer)
                    {
                        videoAllocationInfo = null;
                    }
                    else
                    {
                        videoAllocationInfo = FEUICommonData.dataContainer.VideoAllocationSettings as VideoAllocationInfoVer25;
                    }
                    // In live mode every channel is eligible to show its configured name.
                    channelStatus[0] = true;
                    channelStatus[1] = true;
                    channelStatus[2] = true;
                    channelStatus[3] = true;
                    channelStatus[4] = true;
                }
            }
            if (videoAllocationInfo == null)
            {
                CameraName1 = "";
                CameraName2 = "";
                CameraName3 = "";
                CameraName4 = "";
                CameraName5 = "";
            }
            else
            {
                // Channel 1 takes FrontCameraName and channels 2 to 5 take Other1 to Other4. Names
                // longer than NAME_LENGTH keep only their first ten characters; for example a
                // fourteen-character name keeps characters 0 to 9, while a name of ten or fewer
                // characters is used unchanged.
                if (!channelStatus[0])
                {
                    CameraName1 = "";
                }
                else if (NAME_LENGTH < videoAllocationInfo.FrontCameraName.Length)
                {
                    CameraName1 = videoAllocationInfo.FrontCameraName.Substring(0, NAME_LENGTH);
                }
                else
                {
                    CameraName1 = videoAllocationInfo.FrontCameraName;
                }
                if (!channelStatus[1])
                {
                    CameraName2 = "";
                }
                else if (NAME_LENGTH < videoAllocationInfo.Other1CameraName.Length)
                {
                    CameraName2 = videoAllocationInfo.Other1CameraName.Substring(0, NAME_LENGTH);
                }
                else
                {
                    CameraName2 = videoAllocationInfo.Other1CameraName;
                }
                if (!channelStatus[2])
                {
                    CameraName3 = "";
                }
                else if (NAME_LENGTH < videoAllocationInfo.Other2CameraName.Length)
                {
                    CameraName3 = videoAllocationInfo.Other2CameraName.Substring(0, NAME_LENGTH);
                }
                else
                {
                    CameraName3 = videoAllocationInfo.Other2CameraName;
                }
                if (!channelStatus[3])
                {
                    CameraName4 = "";
                }
                else if (NAME_LENGTH < videoAllocationInfo.Other3CameraName.Length)
                {
                    CameraName4 = videoAllocationInfo.Other3CameraName.Substring(0, NAME_LENGTH);
                }
                else
                {
                    CameraName4 = videoAllocationInfo.Other3CameraName;
                }
                if (!channelStatus[4])
                {
                    CameraName5 = "";
                }
                else if (NAME_LENGTH < videoAllocationInfo.Other4CameraName.Length)
                {
                    CameraName5 = videoAllocationInfo.Other4CameraName.Substring(0, NAME_LENGTH);
                }
                else
                {
                    CameraName5 = videoAllocationInfo.Other4CameraName;
                }
            }

            // Notices are raised after all five names are assigned, even when none changed.
            RaisePropertyChanged("CameraName1");
            RaisePropertyChanged("CameraName2");
            RaisePropertyChanged("CameraName3");
            RaisePropertyChanged("CameraName4");
            RaisePropertyChanged("CameraName5");
        }

        /// <summary>
        /// ボタンを表示する
        /// </summary>
        private void ShowButton()
        {
        }

        /// <summary>
        /// チャンネルボタンをON/OFF
        /// </summary>
        private void EnableButton()
        {
            // cnt counts how many channels setCameraStatus reports as enabled; it decides
            // OnlyOneConnectedCamera below.
            int cnt = 0;
            // Archive mode without a playing file has nothing to select, so every button is
            // switched off and no counting takes place.
            if (FEUICommonData.dataContainer != null
                && displayMode == DisplayMode.ARCHIVE
                && string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
            {
                DisableButton();
                return;
            }
            // This local array shadows the field of the same name: in archive mode it is a copy of
            // the cached statuses, in live mode it is replaced by the physical connection query.
            ConnectingStatus[] connectingStatus = new ConnectingStatus[CHANNEL_MAX_V25];
            try
            {
                if (FEUICommonData.dataContainer != null)
                {
                    if (displayMode == DisplayMode.ARCHIVE)
                    {
                        for (int i = 0; i < CHANNEL_MAX_V25; i++)
                        {
                            connectingStatus[i] = this.connectingStatus[i];
                        }
                    }
                    else
                    {
                        // The out argument replaces the local array with the result of the
                        // physical connection query.
                        FEUICommonData.viewFunctions.GetPhysicalConnectedCamera(out connectingStatus);
                    }
                }
            }
            catch
            {
                // Any exception while collecting statuses treats every camera as disconnected.
                connectingStatus[0] = ConnectingStatus.OFF;
                connectingStatus[1] = ConnectingStatus.OFF;
                connectingStatus[2] = ConnectingStatus.OFF;
                connectingStatus[3] = ConnectingStatus.OFF;
                connectingStatus[4] = ConnectingStatus.OFF;
            }

            // setCameraStatus takes 1-based channel numbers while the status array is 0-based.
            if (setCameraStatus(1, connectingStatus[0]))
            {
                cnt++;
            }
            if (setCameraStatus(2, connectingStatus[1]))
            {
                cnt++;
            }
            if (setCameraStatus(3, connectingStatus[2]))
            {
                cnt++;
            }
            if (setCameraStatus(4, connectingStatus[3]))
            {
                cnt++;
            }
            if (setCameraStatus(5, connectingStatus[4]))
            {
                cnt++;
            }

            // True when zero or one channel is enabled. Example: three enabled channels give cnt 3
            // and false, so selectCamera will highlight the clicked button.
            if (cnt > 1)
            {
                OnlyOneConnectedCamera = false;
            }
            else
            {
                OnlyOneConnectedCamera = true;
            }

            // Active and recording flags are not re-raised here; ResetButtons and
            // SetRecordingStatus handle those.
            RaisePropertyChanged("IsAllocatedCamera1");
            RaisePropertyChanged("IsAllocatedCamera2");
            RaisePropertyChanged("IsAllocatedCamera3");
            RaisePropertyChanged("IsAllocatedCamera4");
            RaisePropertyChanged("IsAllocatedCamera5");
            RaisePropertyChanged("IsConnectedCamera1");
            RaisePropertyChanged("IsConnectedCamera2");
            RaisePropertyChanged("IsConnectedCamera3");
            RaisePropertyChanged("IsConnectedCamera4");
            RaisePropertyChanged("IsConnectedCamera5");
            RaisePropertyChanged("IsDisplayedCamera1");
            RaisePropertyChanged("IsDisplayedCamera2");
            RaisePropertyChanged("IsDisplayedCamera3");
            RaisePropertyChanged("IsDisplayedCamera4");
            RaisePropertyChanged("IsDisplayedCamera5");
            RaisePropertyChanged("IsEnabledCamera1");
            RaisePropertyChanged("IsEnabledCamera2");
            RaisePropertyChanged("IsEnabledCamera3");
            RaisePropertyChanged("IsEnabledCamera4");
            RaisePropertyChanged("IsEnabledCamera5");
            RaisePropertyChanged("OnlyOneConnectedCamera");
        }

        /// <summary>
        /// チャンネルボタンをOFFにする
        /// </summary>
        private void DisableButton()
        {
            // Ch使用可否
            IsEnabledCamera1 = false;
            IsEnabledCamera2 = false;
            IsEnabledCamera3 = false;
            IsEnabledCamera4 = false;
            IsEnabledCamera5 = false;
            RaisePropertyChanged("IsEnabledCamera1");
            RaisePropertyChanged("IsEnabledCamera2");
            RaisePropertyChanged("IsEnabledCamera3");
            RaisePropertyChanged("IsEnabledCamera4");
            RaisePropertyChanged("IsEnabledCamera5");

            IsAllocatedCamera1 = false;
            IsAllocatedCamera2 = false;
            IsAllocatedCamera3 = false;
            IsAllocatedCamera4 = false;
            IsAllocatedCamera5 = false;
            RaisePropertyChanged("IsAllocatedCamera1");
            RaisePropertyChanged("IsAllocatedCamera2");
            RaisePropertyChanged("IsAllocatedCamera3");
            RaisePropertyChanged("IsAllocatedCamera4");
            RaisePropertyChanged("IsAllocatedCamera5");

            IsConnectedCamera1 = false;
            IsConnectedCamera2 = false;
            IsConnectedCamera3 = false;
            IsConnectedCamera4 = false;
            IsConnectedCamera5 = false;
            RaisePropertyChanged("IsConnectedCamera1");
            RaisePropertyChanged("IsConnectedCamera2");
            RaisePropertyChanged("IsConnectedCamera3");
            RaisePropertyChanged("IsConnectedCamera4");
            RaisePropertyChanged("IsConnectedCamera5");

            IsDisplayedCamera1 = false;
            IsDisplayedCamera2 = false;
            IsDisplayedCamera3 = false;
            IsDisplayedCamera4 = false;
            IsDisplayedCamera5 = false;
            RaisePropertyChanged("IsDisplayedCamera1");
            RaisePropertyChanged("IsDisplayedCamera2");
            RaisePropertyChanged("IsDisplayedCamera3");
            RaisePropertyChanged("IsDisplayedCamera4");
            RaisePropertyChanged("IsDisplayedCamera5");

            IsDisplayedCamera1 = false;
            IsDisplayedCamera2 = false;
            IsDisplayedCamera3 = false;
            IsDisplayedCamera4 = false;
            IsDisplayedCamera5 = false;
            RaisePropertyChanged("IsDisplayedCamera1");
            RaisePropertyChanged("IsDisplayedCamera2");
            RaisePropertyChanged("IsDisplayedCamera3");
            RaisePropertyChanged("IsDisplayedCamera4");
            RaisePropertyChanged("IsDisplayedCamera5");

            // Active and recording highlights are cleared too, which EnableButton never does;
            // OnlyOneConnectedCamera keeps its last value.
            IsActiveCamera1 = false;
            IsActiveCamera2 = false;
            IsActiveCamera3 = false;
            IsActiveCamera4 = false;
            IsActiveCamera5 = false;
            RaisePropertyChanged("IsActiveCamera1");
            RaisePropertyChanged("IsActiveCamera2");
            RaisePropertyChanged("IsActiveCamera3");
            RaisePropertyChanged("IsActiveCamera4");
            RaisePropertyChanged("IsActiveCamera5");

            IsRecordingCamera1 = false;
            IsRecordingCamera2 = false;
            IsRecordingCamera3 = false;
            IsRecordingCamera4 = false;
            IsRecordingCamera5 = false;
            RaisePropertyChanged("IsRecordingCamera1");
            RaisePropertyChanged("IsRecordingCamera2");
            RaisePropertyChanged("IsRecordingCamera3");
            RaisePropertyChanged("IsRecordingCamera4");
            RaisePropertyChanged("IsRecordingCamera5");
        }

        /// <summary>
        /// 指定ChのボタンをON/OFF
        /// </summary>
        /// <param name="chNo">ch番号</param>
        /// <param name="sts">ステータス</param>
        /// <returns>結果(true:ON false：OFF)</returns>
        private bool setCameraStatus(int chNo, ConnectingStatus sts)
        {
            // Archive mode passes the channel's allocation switch from the metadata, or Off when
            // metadata has never been loaded.
            bool result = false;
            if (displayMode == DisplayMode.ARCHIVE)
            {
                result = setArchiveCameraStatus(chNo, cameraConnection != null ? cameraConnection[chNo - 1] : SwitchValue.Off, sts);
            }
            else
            {
                result = setLiveCameraStatus(chNo, sts);
            }
            return result;
        }

        /// <summary>
        /// LIVE時の指定ChのボタンをON/OFF
        /// </summary>
        /// <param name="chNo">ch番号</param>
        /// <param name="sts">ステータス</param>
        /// <returns>結果(true:ON false：OFF)</returns>
        private bool setLiveCameraStatus(int chNo, ConnectingStatus sts)
        {
            // Live rule: a channel allocated in the Ver25 settings is enabled whatever its
            // connection state, which only sets IsConnected. Example: channel 2 allocated with
            // status OFF gives enabled and allocated, but not connected.
            bool isAllocated = false;
            bool isConnected = false;
            bool isDisplayed = false;
            bool result = false;
            try
            {
                VideoAllocationInfoVer25 videoSetting = null;
                // A missing or non-Ver25 setting gives null, which leaves the channel unallocated
                // and disabled.
                videoSetting = FEUICommonData.dataContainer.VideoAllocationSettings as VideoAllocationInfoVer25;
                // isConnectCameraで割り当て情報を取得
                if (videoSetting != null &&
                    videoSetting.IsConnectCamera(chNo - 1))
                {
                    // Allocation alone enables the button.
                    result = true;

                    isAllocated = true;
                    if (sts == ConnectingStatus.ON)
                    {
                        isConnected = true;
                    }
                    else
                    {
                        isConnected = false;
                    }
                    // メインと裏側はbackしか表示とする
                    if (mainVideoChannel == chNo || subVideoChannel == chNo)
                    {
                        // The button shows as displayed when its channel is either the main or the
                        // sub video.
                        isDisplayed = true;
                    }
                    else
                    {
                        isDisplayed = false;
                    }
                }
                else
                {
                    // Unallocated channels stay disabled and not displayed.
                    result = false;

                    isAllocated = false;
                    isConnected = false;
                }
            }
            catch
            {
                // Any exception during the lookup disables the channel.
                result = false;

                isAllocated = false;
                isConnected = false;
            }
            // Results are written to the properties matching chNo; a number outside 1 to 5 writes
            // nothing. Change notices are raised by the caller.
            if (chNo == 1)
            {
                IsAllocatedCamera1 = isAllocated;
                IsConnectedCamera1 = isConnected;
                IsDisplayedCamera1 = isDisplayed;
                IsEnabledCamera1 = result;
            }
            else if (chNo == 2)
            {
                IsAllocatedCamera2 = isAllocated;
                IsConnectedCamera2 = isConnected;
                IsDisplayedCamera2 = isDisplayed;
                IsEnabledCamera2 = result;
            }
            else if (chNo == 3)
            {
                IsAllocatedCamera3 = isAllocated;
                IsConnectedCamera3 = isConnected;
                IsDisplayedCamera3 = isDisplayed;
                IsEnabledCamera3 = result;
            }
            else if (chNo == 4)
            {
                IsAllocatedCamera4 = isAllocated;
                IsConnectedCamera4 = isConnected;
                IsDisplayedCamera4 = isDisplayed;
                IsEnabledCamera4 = result;
            }
            else if (chNo == 5)
            {
                IsAllocatedCamera5 = isAllocated;
                IsConnectedCamera5 = isConnected;
                IsDisplayedCamera5 = isDisplayed;
                IsEnabledCamera5 = result;
            }
            return result;
        }

        /// <summary>
        /// 再生時の指定ChのボタンをON/OFF
        /// </summary>
        /// <param name="chNo">ch番号</param>
        /// <param name="sw">割り当ての有無</param>
        /// <param name="sts">ステータス</param>
        /// <returns>結果(true:ON false：OFF)</returns>
        private bool setArchiveCameraStatus(int chNo, SwitchValue sw, ConnectingStatus sts)
        {
            bool isAllocated = false;
            bool isConnected = false;
            bool isDisplayed = false;
            bool result = false;
            try
            {
                // Checks run in this order: not allocated in the metadata gives disabled; no
                // recorded video gives disabled unless this is the AV viewer; present in the file
                // gives enabled; otherwise disabled.
                if (sw == SwitchValue.Off)
                {
                    result = false;

                    isAllocated = false;
                }
                else if (recStatVideo[chNo - 1] == SwitchValue.Off
                  && !FEUICommonData.isAVViewer)
                {
                    // The channel has no recorded video in the file, so its button is disabled and
                    // shown as unallocated.
                    result = false;

                    isAllocated = false;
                }
                else if (fileStatus[chNo - 1] == ConnectingStatus.ON)
                {
                    // Enabled channels report IsConnected from the passed status and IsDisplayed
                    // from the main and sub channel numbers.
                    result = true;

                    isAllocated = true;
                    if (sts == ConnectingStatus.ON)
                    {
                        isConnected = true;
                    }
                    else
                    {
                        isConnected = false;
                    }
                    // メインと裏側はbackしか表示とする
                    if (mainVideoChannel == chNo || subVideoChannel == chNo)
                    {
                        isDisplayed = true;
                    }
                    else
                    {
                        isDisplayed = false;
                    }
                }
                else
                {
                    // Allocated but absent from the file: disabled, and shown as
                    // allocated-but-disconnected only when the status is not ON. Example: sw On,
                    // recorded, fileStatus OFF and sts OFF gives result false, isAllocated true,
                    // isConnected false.
                    result = false;

                    if (sts == ConnectingStatus.ON)
                    {
                        isAllocated = false;
                    }
                    else
                    {
                        isAllocated = true;
                        isConnected = false;
                        isDisplayed = false;
                    }
                }
            }
            catch
            {
                // Any exception, such as from the indexed arrays, disables the channel.
                result = false;

                isAllocated = false;
                isConnected = false;
            }

            // Same property mapping as the live setter; a chNo outside 1 to 5 writes nothing.
            if (chNo == 1)
            {
                IsAllocatedCamera1 = isAllocated;
                IsConnectedCamera1 = isConnected;
                IsDisplayedCamera1 = isDisplayed;
                IsEnabledCamera1 = result;
            }
            else if (chNo == 2)
            {
                IsAllocatedCamera2 = isAllocated;
                IsConnectedCamera2 = isConnected;
                IsDisplayedCamera2 = isDisplayed;
                IsEnabledCamera2 = result;
            }
            else if (chNo == 3)
            {
                IsAllocatedCamera3 = isAllocated;
                IsConnectedCamera3 = isConnected;
                IsDisplayedCamera3 = isDisplayed;
                IsEnabledCamera3 = result;
            }
            else if (chNo == 4)
            {
                IsAllocatedCamera4 = isAllocated;
                IsConnectedCamera4 = isConnected;
                IsDisplayedCamera4 = isDisplayed;
                IsEnabledCamera4 = result;
            }
            else if (chNo == 5)
            {
                IsAllocatedCamera5 = isAllocated;
                IsConnectedCamera5 = isConnected;
                IsDisplayedCamera5 = isDisplayed;
                IsEnabledCamera5 = result;
            }
            return result;
        }


        /// <summary>
        /// カメラｃｈを変更
        /// </summary>
        /// <param name="param"></param>
        private void selectCamera(object param)
        {
            // A click does nothing unless the view passes a parameter and a delegate is attached.
            if (param != null && SelectCameraChannel != null)
            {
                // The command parameter is the channel number as a string, so a value that is not
                // numeric throws here.
                int chNo = int.Parse((string)param);

                // 同時接続数が１台の場合は処理無し
                if (!OnlyOneConnectedCamera)
                {
                    // The clicked button is highlighted only when more than one channel is
                    // enabled; the delegate is called either way.
                    SelectStatus(chNo);
                }

                SelectCameraChannel(chNo);
            }
        }

        /// <summary>
        /// ON状態一旦設定
        /// </summary>
        public void SelectStatus(int channelNo)
        {
            // Highlights only the requested channel and leaves the others as they are; numbers
            // outside 1 to 5 change nothing.
            if (channelNo == 1)
            {
                IsActiveCamera1 = true;
                RaisePropertyChanged("IsActiveCamera1");
            }
            if (channelNo == 2)
            {
                IsActiveCamera2 = true;
                RaisePropertyChanged("IsActiveCamera2");
            }
            if (channelNo == 3)
            {
                IsActiveCamera3 = true;
                RaisePropertyChanged("IsActiveCamera3");
            }
            if (channelNo == 4)
            {
                IsActiveCamera4 = true;
                RaisePropertyChanged("IsActiveCamera4");
            }
            if (channelNo == 5)
            {
                IsActiveCamera5 = true;
                RaisePropertyChanged("IsActiveCamera5");
            }
        }


        /// <summary>
        /// カメラc表示を元に戻す
        /// </summary>
        /// <param name="channelNo">Ch番号</param>
        public void ResetStatus(int channelNo)
        {
            // Clears the highlight of one channel; numbers outside 1 to 5 change nothing.
            if (channelNo == 1)
            {
                IsActiveCamera1 = false;
                RaisePropertyChanged("IsActiveCamera1");
            }
            if (channelNo == 2)
            {
                IsActiveCamera2 = false;
                RaisePropertyChanged("IsActiveCamera2");
            }
            if (channelNo == 3)
            {
                IsActiveCamera3 = false;
                RaisePropertyChanged("IsActiveCamera3");
            }
            if (channelNo == 4)
            {
                IsActiveCamera4 = false;
                RaisePropertyChanged("IsActiveCamera4");
            }
            if (channelNo == 5)
            {
                IsActiveCamera5 = false;
                RaisePropertyChanged("IsActiveCamera5");
            }
        }

        /// <summary>
        /// すべてのボタンのアクティブ状態を戻す
        /// </summary>
        private void ResetButtons()
        {
            // Clears the highlight on all five channels, 1 to CHANNEL_MAX_V25.
            for (int idx = 1; idx <= CHANNEL_MAX_V25; idx++)
            {
                ResetStatus(idx);
            }
        }

        /// <summary>
        /// MetaInfoを取得する
        /// </summary>
        private void GetMetaInfo()
        {
            // Requests the same metadata parts as SetButtonText.
            MetaInfo info = new MetaInfo();
            info.Mask = MetaInfo.VIDEO_SETTING | MetaInfo.VIDEO_CHANNEL;
            ResultCode result = FEUICommonData.viewFunctions.GetMetaInfo(ref info);

            if (result != ResultCode.Success)
            {
                // On failure no channel counts as allocated (all Off), while recorded video is
                // assumed present (all On); the Off allocation alone disables every archive button
                // in setArchiveCameraStatus.
                this.cameraConnection = new SwitchValue[5];

                this.recStatVideo = new SwitchValue[5];
                for (int i = 0; i < this.cameraConnection.Length; i++)
                {
                    this.cameraConnection[i] = SwitchValue.Off;

                    this.recStatVideo[i] = SwitchValue.On;
                }
            }
            else
            {
                // A direct cast, unlike the as cast in SetButtonText, so a setting that is not
                // Ver25 throws here rather than yielding null.
                VideoAllocationInfoVer25 meta = (VideoAllocationInfoVer25)info.VideoSetting;
                this.cameraConnection = meta.GetCameraConnection();

                // The recorded-video flags are taken from the metadata as they come.
                this.recStatVideo = info.RecStatVideo;
            }
        }

        /// <summary>
        /// 表示中ch切替
        /// </summary>
        /// <param name="param"></param>
        private void setViewingChannel(object[] param)
        {
            // Both channels are reset to 0 first, so missing or non-positive arguments mean no
            // displayed channel. Each argument must be a boxed int for the casts below.
            mainVideoChannel = 0;
            subVideoChannel = 0;

            // 第１引数がメインビデオ
            if (param.Length > 0 && param[0] != null && (int)param[0] > 0)
            {
                mainVideoChannel = (int)param[0];
            }

            // 第２引数がサブビデオ
            if (param.Length > 1 && param[1] != null && (int)param[1] > 0)
            {
                subVideoChannel = (int)param[1];
            }

            // 多画面かつFull Screen時、filename領域に高画質画を表示する
            if (FEUICommonData.isAVViewer
                && System.Windows.Application.Current.MainWindow.WindowStyle == System.Windows.WindowStyle.None)
            {
                // MainCameraName is re-announced only in the AV viewer while the main window is
                // borderless.
                RaisePropertyChanged("MainCameraName");
            }
        }

        /// <summary>
        /// FEカメラch選択ボタン接続状態設定
        /// </summary>
        /// <param name="param">改段（ステータス）</param>
        private void setConnectingStatus(object[] param)
        {
            // Ch番号とステータスが一致しているか
            if (param.Length > 1 && param[0] != null && param[1] != null && (int)param[0] > 0 && (int)param[0] <= 5)
            {
                // Only channel numbers 1 to 5 with a non-null status are stored, at index channel
                // minus one; anything else is ignored.
                int chNo = (int)param[0];
                connectingStatus[chNo - 1] = (ConnectingStatus)param[1];
            }
        }

        /// <summary>
        /// 録画状態を設定する
        /// </summary>
        private void SetRecordingStatus()
        {
            // 録画中はボーダー表示
            if (displayMode == DisplayMode.LIVE)
            {
                // Recording borders appear only in LIVE mode while recording, one per channel
                // whose switch is On. Example: {On, Off, On, Off, Off} marks cameras 1 and 3.
                if (FEUICommonData.dataContainer.IsRecording)
                {
                    IsRecordingCamera1 = recordingStatus[0] == SwitchValue.On;
                    IsRecordingCamera2 = recordingStatus[1] == SwitchValue.On;
                    IsRecordingCamera3 = recordingStatus[2] == SwitchValue.On;
                    IsRecordingCamera4 = recordingStatus[3] == SwitchValue.On;
                    IsRecordingCamera5 = recordingStatus[4] == SwitchValue.On;
                }
                else
                {
                    IsRecordingCamera1 = false;
                    IsRecordingCamera2 = false;
                    IsRecordingCamera3 = false;
                    IsRecordingCamera4 = false;
                    IsRecordingCamera5 = false;
                }
            }
            else
            {
                // Archive mode never shows recording borders.
                IsRecordingCamera1 = false;
                IsRecordingCamera2 = false;
                IsRecordingCamera3 = false;
                IsRecordingCamera4 = false;
                IsRecordingCamera5 = false;
            }

            RaisePropertyChanged("IsRecordingCamera1");
            RaisePropertyChanged("IsRecordingCamera2");
            RaisePropertyChanged("IsRecordingCamera3");
            RaisePropertyChanged("IsRecordingCamera4");
            RaisePropertyChanged("IsRecordingCamera5");
        }

        /// <summary>
        /// チャンネルからカメラ名を取得する
        /// </summary>
        /// <param name="ch"></param>
        /// <returns>名称</returns>
        private string GetCameraName(int ch)
        {
            string name = string.Empty;
            // Channels 1 to 5 map to CameraName1 to CameraName5; any other value, including 0,
            // returns an empty string.
            switch (ch)
            {
                case 1:
                    name = CameraName1;
                    break;
                case 2:
                    name = CameraName2;
                    break;
                case 3:
                    name = CameraName3;
                    break;
                case 4:
                    name = CameraName4;
                    break;
                case 5:
                    name = CameraName5;
                    break;
                default:
                    break;
            }

            return name;
        }
    }
}
