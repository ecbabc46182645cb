/*
 * Holds the state and bindings of the archive playback control panel: the event file list, audio
 * mute flags for each channel, tab visibility, button tooltips and snapshot option checkboxes, all
 * exposed to the view as properties and DelegateCommands. The constructor wires each command to
 * its handler and sizes the per-channel arrays. It then applies defaults through setDefaultValue
 * and subscribes BroadcastEvent to the shared FEUICommonData broadcast. Broadcasts are moved onto
 * the WPF dispatcher thread and then routed by type to refresh button faces, enabled state,
 * playing time, progress, classification, camera connection status or the file list. Shared state
 * lives in FEUICommonData (data container, view functions, last-memory data). setDefaultValue
 * reads that last memory, and SetLastMemory or SetBWCLastMemory write it back through the
 * controller API. RemoveHanlder unsubscribes the broadcast handler explicitly, and the finalizer
 * does the same.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APL.UI.Entity;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    /// <summary>
    /// FEArchiveOperationCtrlViewModel: fields, properties, commands, construction, the broadcast
    /// handler and the entry points called by the archive operation views.
    /// </summary>
    public partial class FEArchiveOperationCtrlViewModel : ViewModelBase
    {
        #region 定義

        /// <summary>
        /// リスト項目の種類
        /// </summary>
        public enum EVENT_TYPE
        {
            /// <summary>
            /// getDisplayEventType picks MOVIE whenever the snapshot tab is hidden and SNAPSHOT
            /// only while it is visible.
            /// </summary>
            MOVIE,
            SNAPSHOT,
        }

        /// <summary>
        /// VPUバージョン（ライブ情報の区分）
        /// </summary>
        public static class LiveInfoVpuVersion
        {
            /// <summary>VPU 4 (compared like (int)VpuVersion >= 4 in the other partial files)</summary>
            public const VpuType Version4_00 = VpuType.Ver30;
        }

        /// <summary>
        /// ファイルリストの項目
        /// </summary>
        public class ListItem
        {
            public int IconIndex { get; set; }
            public string Text { get; set; }
            /// <summary>ファイルパス</summary>
            public string Tag { get; set; }
            /// <summary>
            /// Decides which tab's list the item belongs to, and a SNAPSHOT value alone is enough
            /// to make IsSelectedSnapshot true.
            /// </summary>
            public EVENT_TYPE type { get; set; }
            /// <summary>
            /// Items with this set to false are skipped by GetFirstPlayListIndex and
            /// GetLastPlayListIndex, and SetListBoxColor draws them in the disabled text colour.
            /// </summary>
            public bool IsEnabled { get; set; }
            /// <summary>
            /// Assigned by SetListBoxColor from IsEnabled.
            /// </summary>
            public Brush TextColor { get; set; }

            /// <summary>
            /// Returning Text means a list control that shows the item without a template displays
            /// its Text.
            /// </summary>
            public override string ToString()
            {
                return this.Text;
            }
        }

        /// <summary>音声チャンネル数</summary>
        private const int AUDIO_CH_COUNT = 4;
        /// <summary>カメラ音声チャンネル数</summary>
        private const int CAM_AUDIO_CH_COUNT = 4;
        /// <summary>カメラ音声はメイン音声チャンネルの後ろの番号で指定する</summary>
        private const int CAM_AUDIO_INDEX_OTHER1 = AUDIO_CH_COUNT;

        #endregion

        #region フィールド

        // 表示関数：UIFWが設定する
        private IViewFunctions viewFunctions;

        /// <summary>
        /// Read from FEUICommonData on every access, so it may be null until the shared container
        /// is set. The constructor, BroadcastEvent, setDefaultValue, SelectedValueChanged and
        /// ShowControl all check for null before relying on it.
        /// </summary>
        private IDataContainer dataContainer
        {
            get { return FEUICommonData.dataContainer; }
        }

        private List<ListItem> itemlist = new List<ListItem>();
        private List<ListItem> displayItem = new List<ListItem>();
        private Dictionary<string, StreamFiles> dicUrlListStreamFiles = new Dictionary<string, StreamFiles>();
        private Dictionary<string, string> dicBaseTimeList = new Dictionary<string, string>();
        private Dictionary<string, string> dicClassifyList = new Dictionary<string, string>();
        private Dictionary<string, string> dicCaseFileList = new Dictionary<string, string>();
        private Dictionary<string, List<OfficerInfo>> dicOfficerList = new Dictionary<string, List<OfficerInfo>>();
        private readonly object cacheLock = new object();
        /// <summary>
        /// Officers whose recordings may be viewed. CheckPermission compares each file's officers
        /// against this list, and initializeData resets it to null.
        /// </summary>
        private List<OfficerInfo> loginOfficerPermissionList;

        /// <summary>
        /// SelectedValueChanged sets this to the item's Tag when the VPU is Ver30 or later or when
        /// the caller is the BWC USB mode, and to the item's Text otherwise. initializeData clears
        /// it.
        /// </summary>
        private string lastSelectedPlayFile;
        /// <summary>
        /// While false, SelectedValueChanged returns at once and ignores the selection change
        /// entirely.
        /// </summary>
        private bool enableSelectedValueChanged = true;
        /// <summary>
        /// Reset to false by every accepted selection change and by initializeData.
        /// </summary>
        private bool selectFileFlag;
        private bool showLoopRecError;
        private bool loopRecMessageIsVisible;
        private System.Timers.Timer loopRecTimer;
        private string dtFmt;
        private string tmFmt;

        /// <summary>
        /// initializeData sets this to DateTime.MinValue, which stands for no playback.
        /// </summary>
        private DateTime playingTime;
        /// <summary>
        /// Both edge flags are reset to false each time setDefaultValue runs.
        /// </summary>
        private bool playingTimeEdge;
        private bool prevSkipTimeEdge;

        private DispatcherTimer snapshotTimer;
        private DispatcherTimer bookmarkTimer;

        private ErrorDialog dlg;
        private Dictionary<int, ProgressPerInstance> progressDictionary;

        /// <summary>
        /// Metadata of the selected file. IsSelectedBWCEvent and IsSelectedSnapshot read its BWC
        /// flags, and it is null after initializeData, which makes both properties fall back to
        /// false or to the list item type.
        /// </summary>
        private MetaInfo audioCHInfo;
        /// <summary>
        /// One flag per main audio channel (AUDIO_CH_COUNT entries); initializeData clears every
        /// entry to false.
        /// </summary>
        private bool[] audioOutputState = new bool[AUDIO_CH_COUNT];
        /// <summary>
        /// Output states that are saved to and restored from LastMemory. In BWC USB mode only index
        /// 0 is saved or restored, while normal mode covers all four entries.
        /// </summary>
        private bool[] lastOutputState = new bool[AUDIO_CH_COUNT];
        private bool[] camAudioOutputState = new bool[CAM_AUDIO_CH_COUNT];
        private bool[] lastOutputStateCamAudio = new bool[CAM_AUDIO_CH_COUNT];
        // 接続状態は1始まりのID（0はメインカメラ）
        private ConnectingStatus[] connectingStatus = new ConnectingStatus[CAM_AUDIO_CH_COUNT + 1];
        private bool isAudioMuteFreeze;
        /// <summary>
        /// Chooses which one of the Mute All and Unmute All buttons ShowControl makes visible;
        /// setDefaultValue resets it to true.
        /// </summary>
        private bool muteAllVisible = true;

        /// <summary>
        /// These images are loaded by LoadImages, which the constructor calls only when a data
        /// container already exists.
        /// </summary>
        private BitmapSource classifyBackground;
        private BitmapSource cfnBackground;
        private BitmapSource snapshotBackground;
        private BitmapSource audioOn;
        private BitmapSource audioOff;
        private BitmapSource audioOnDisconnect;
        private BitmapSource audioOffDisconnect;

        // ツールチップ表示文言
        private string ToolTipPlay;
        /// <summary>
        /// The tooltip fields are refilled from ICVResource strings on every setDefaultValue call,
        /// before SetToolTip runs.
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

        #endregion

        #region プロパティ定義

        /// <summary>
        /// List bound to the view. SelectedIndex indexes into it, and initializeData empties it
        /// through ClearPlayFileList.
        /// </summary>
        public ObservableCollection<ListItem> EventFileList { get; set; }
        /// <summary>
        /// -1 means nothing is selected. The setter does no range check, so readers go through
        /// SelectedItem, which guards the bounds.
        /// </summary>
        public int SelectedIndex { get; set; }
        public ListItem SelectedItem
        {
            get
            {
                // Returns null for a null list or any out-of-range index, for example -1, or 3
                // when only 3 items remain (valid indexes 0 to 2).
                if (this.EventFileList == null || this.SelectedIndex < 0 || this.SelectedIndex >= this.EventFileList.Count)
                {
                    return null;
                }
                return this.EventFileList[this.SelectedIndex];
            }
        }
        public string NumberOfPlaybackFiles { get; set; }

        public bool IsAVViewer
        {
            get { return FEUICommonData.isAVViewer; }
        }
        public bool IsBwcUsbModeVisible
        {
            // Evaluates to false while the shared container is null, so the BWC branches are
            // skipped until one is set.
            get { return FEUICommonData.dataContainer != null && FEUICommonData.dataContainer.BwcUsbModeVisible; }
        }
        /// <summary>選択中のファイルがBWCで記録したイベントか（メタ情報による）</summary>
        public bool IsSelectedBWCEvent
        {
            get { return this.audioCHInfo != null && this.audioCHInfo.IsBWC; }
        }
        /// <summary>選択中のファイルがスナップショットか</summary>
        public bool IsSelectedSnapshot
        {
            get
            {
                ListItem item = this.SelectedItem;
                // A MOVIE list item still counts as a snapshot when the loaded metadata marks the
                // file as a BWC snapshot.
                return (item != null && item.type == EVENT_TYPE.SNAPSHOT) || (this.audioCHInfo != null && this.audioCHInfo.IsBWCSnapshot);
            }
        }
        public bool IsVer20 { get; set; }
        public bool IsVer25 { get; set; }

        public Visibility VisibilityArchive { get; set; }
        public Visibility VisibilityAudioTab { get; set; }
        public Visibility VisibilityOptionTab { get; set; }
        public Visibility VisibilityClassifyTab { get; set; }
        public Visibility VisibilityCaseFileTab { get; set; }
        public Visibility VisibilitySnapshotTab { get; set; }
        public Visibility VisibilityClassifyButtonTop { get; set; }
        public Visibility VisibilityClassifyButtonBottom { get; set; }
        public Visibility VisibilitySnapshotButtonTop { get; set; }
        public Visibility VisibilitySnapshotButtonBottom { get; set; }
        /// <summary>
        /// The constructor sizes this to AUDIO_CH_COUNT, and ShowControl then makes only the first
        /// 1, 2 or 4 entries visible.
        /// </summary>
        public Visibility[] VisibilityAudioMute { get; set; }
        public Visibility VisibilityMuteAll { get; set; }
        public Visibility VisibilityUnMuteAll { get; set; }
        public Visibility VisibilityBWCSerialAndIPTextBox { get; set; }
        public string BWCSerialAndIPText { get; set; }

        public string AudioImageName { get; set; }
        public string OptionImageName { get; set; }
        public string ByClassifyImageName { get; set; }
        public string ByCFNImageName { get; set; }
        public string BySnapshotImageName { get; set; }
        public string QuickReplayButtonImage { get; set; }
        public string PlayPauseButtonImage { get; set; }
        public string PreviousFrameSkipButtonImage { get; set; }
        public string NextFrameSkipButtonImage { get; set; }
        public string FastSlowRewindButtonImage { get; set; }
        public string FastSlowForwardButtonImage { get; set; }
        public BitmapSource FileListBackgournd { get; set; }
        public BitmapSource AudioMutePanel { get; set; }
        public BitmapSource OptionPanel { get; set; }
        /// <summary>
        /// Sized by the constructor to AUDIO_CH_COUNT and CAM_AUDIO_CH_COUNT entries respectively.
        /// </summary>
        public BitmapSource[] AudioStatus { get; set; }
        public BitmapSource[] CamAudioStatus { get; set; }

        public string QuickReplayButtonToolTip { get; set; }
        public string PlayPauseButtonToolTip { get; set; }
        public string PreviousFrameSkipButtonToolTip { get; set; }
        public string NextFrameSkipButtonToolTip { get; set; }
        public string FastSlowRewindButtonToolTip { get; set; }
        public string FastSlowForwardButtonToolTip { get; set; }
        public string SnapshotToolTip { get; set; }
        public string BookmarkToolTip { get; set; }
        public string ClassifyToolTip { get; set; }
        public string AudioTabToolTip { get; set; }
        public string OptionTabToolTip { get; set; }
        public string OSDToolTip { get; set; }
        public string StabilizeToolTip { get; set; }
        public string ImportButtonToolTip { get; set; }
        public string UploadButtonToolTip { get; set; }
        public string audio1ToolTip { get; set; }
        public string audio2ToolTip { get; set; }
        public string audio3ToolTip { get; set; }
        public string audio4ToolTip { get; set; }
        public string cameraAudio2ToolTip { get; set; }
        public string cameraAudio3ToolTip { get; set; }
        public string cameraAudio4ToolTip { get; set; }
        public string cameraAudio5ToolTip { get; set; }
        public string muteToolTip { get; set; }
        public string unmuteToolTip { get; set; }

        public bool IsEnabledClassify { get; set; }
        public bool IsEnabledBookmark { get; set; }
        public bool IsEnabledSnapshot { get; set; }
        public bool IsEnabledQuickReplayButton { get; set; }
        public bool IsEnabledPlayPauseButton { get; set; }
        public bool IsEnabledPreviousFrameSkipButton { get; set; }
        public bool IsEnabledNextFrameSkipButton { get; set; }
        public bool IsEnabledFastSlowRewindButton { get; set; }
        public bool IsEnabledFastSlowForwardButton { get; set; }
        public bool IsEnabledAudioTab { get; set; }
        /// <summary>
        /// Both arrays are sized by the constructor to the main and camera channel counts.
        /// </summary>
        public bool[] IsEnabledAudioMute { get; set; }
        public bool[] IsEnabledCamAudioMute { get; set; }
        public bool IsEnabledMuteAll { get; set; }
        public bool IsEnabledUnMuteAll { get; set; }
        public bool IsEnabledImport { get; set; }
        public bool IsEnabledUpload { get; set; }
        public bool IsEnabledStabilize { get; set; }
        public bool IsEnabledNoiseReduction { get; set; }

        // スナップショットに焼き込む情報（オプションタブのチェックボックス）
        public bool IsStabilizeChecked { get; set; }
        public bool IsDatetimeChecked { get; set; }
        public bool IsTriggerChecked { get; set; }
        public bool IsVehicleidChecked { get; set; }
        public bool IsOfficerIDChecked { get; set; }
        public bool IsCameraIdChecked { get; set; }

        #endregion

        #region Command定義

        /// <summary>
        /// Commands are assigned once in the constructor; the setters are private so the view
        /// cannot replace them.
        /// </summary>
        public DelegateCommand<object> SnapshotCommand { get; private set; }
        public DelegateCommand<object> BookmarkCommand { get; private set; }
        public DelegateCommand<object> ClassifyCommand { get; private set; }
        public DelegateCommand<object> AudioTabCommand { get; private set; }
        public DelegateCommand<object> OptionsTabCommand { get; private set; }
        public DelegateCommand<object> ClassifyTabCommand { get; private set; }
        public DelegateCommand<object> CaseFileTabCommand { get; private set; }
        public DelegateCommand<object> SnapshotTabCommand { get; private set; }
        public DelegateCommand<object> AudioMuteCommand { get; private set; }
        public DelegateCommand<object> CamAudioMuteCommand { get; private set; }
        public DelegateCommand<object> MuteAllCommand { get; private set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FEArchiveOperationCtrlViewModel() : base()
        {
            // Every command's CanExecute predicate returns true, so the commands themselves never
            // disable their buttons.
            SnapshotCommand = new DelegateCommand<object>(createSnapshot, (obj) => true);
            BookmarkCommand = new DelegateCommand<object>(addBookmark, (obj) => true);
            ClassifyCommand = new DelegateCommand<object>(addClassify, (obj) => true);
            AudioTabCommand = new DelegateCommand<object>(changeAudioTab, (obj) => true);
            OptionsTabCommand = new DelegateCommand<object>(changeOptionsTab, (obj) => true);
            ClassifyTabCommand = new DelegateCommand<object>(changeClassifyTab, (obj) => true);
            CaseFileTabCommand = new DelegateCommand<object>(changeCaseFileTab, (obj) => true);
            SnapshotTabCommand = new DelegateCommand<object>(changeSnapshotTab, (obj) => true);
            AudioMuteCommand = new DelegateCommand<object>(changeAudioMute, (obj) => true);
            CamAudioMuteCommand = new DelegateCommand<object>(changeCamAudioMute, (obj) => true);
            MuteAllCommand = new DelegateCommand<object>(muteAll, (obj) => true);

            // Starting at -1 makes SelectedItem null until the user or a list update picks a file.
            this.SelectedIndex = -1;
            this.VisibilityArchive = Visibility.Visible;
            // The arrays must exist before setDefaultValue runs, because it calls ShowControl,
            // which loops over VisibilityAudioMute.Length.
            this.VisibilityAudioMute = new Visibility[AUDIO_CH_COUNT];
            this.IsEnabledAudioMute = new bool[AUDIO_CH_COUNT];
            this.IsEnabledCamAudioMute = new bool[CAM_AUDIO_CH_COUNT];
            this.AudioStatus = new BitmapSource[AUDIO_CH_COUNT];
            this.CamAudioStatus = new BitmapSource[CAM_AUDIO_CH_COUNT];
            // All five entries, including index 0 for the main camera, start as ON until an
            // UpdateArchiveCameraStatus broadcast arrives.
            for (int i = 0; i < this.connectingStatus.Length; i++)
            {
                this.connectingStatus[i] = ConnectingStatus.ON;
            }
            this.EventFileList = new ObservableCollection<ListItem>();
            // The view functions are captured once here, while IsImageStabilization reads
            // FEUICommonData.viewFunctions afresh on each call.
            this.viewFunctions = FEUICommonData.viewFunctions;

            // LoadImages reads the VPU version, so it waits for the data container when none is set yet.
            if (this.dataContainer != null)
            {
                this.LoadImages();
            }
            // Passing true restores tab and audio states from LastMemory when that data exists.
            this.setDefaultValue(true);

            // From here on, shared broadcasts reach this instance until RemoveHanlder or the
            // finalizer removes the handler.
            FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FEArchiveOperationCtrlViewModel()
        {
            // Removes the same handler delegate that the constructor added.
            FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }

        /// <summary>
        /// 放送受信ハンドラを外す（AVViewer終了時）
        /// </summary>
        public void RemoveHanlder()
        {
            // Same removal as the finalizer, but done at a known moment instead of at garbage
            // collection.
            FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }

        /// <summary>
        /// 放送受信イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="type">放送受信イベント種別</param>
        /// <param name="param">パラメータ</param>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            // UIスレッド以外で処理をCallした場合の考慮(UIスレッドに切り替える)
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                // Re-posts the identical call asynchronously and returns. The queued call then
                // runs on the UI thread, where CheckAccess is true.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => BroadcastEvent(sender, type, param)));
                return;
            }
            // Broadcasts that arrive before a data container exists are dropped, not queued.
            if (this.dataContainer == null)
            {
                return;
            }

            // Event types not listed below are ignored.
            switch (type)
            {
                case BroadcastEventType.ChangedPlayState:
                case BroadcastEventType.ChangedPlaySpeed:
                    SetButtonFace();
                    EnableControl();
                    break;

                case BroadcastEventType.ChangedPlayingTime:
                    // param: { 時刻文字列, UTCか }
                    if (param.Length == 2)
                    {
                        // A payload of any other length is ignored. param[0] is parsed with
                        // DateTime.Parse and param[1] is passed on as the UTC flag.
                        ChangedPlayTime(DateTime.Parse((string)param[0]), (bool)param[1]);
                    }
                    break;

                case BroadcastEventType.SelectedPlayFile:
                    SelectedPlayFile(param);
                    break;

                case BroadcastEventType.UpdateReadFileCount:
                    // param: { インスタンスID, 読込数, 総数 }
                    if (param.Length == 3)
                    {
                        // Convert accepts a boxed int or long. The read count and total are
                        // widened to long, and the instance ID identifies which progress entry to
                        // update.
                        UpdateDialog(Convert.ToInt32(param[0]), Convert.ToInt64(param[1]), Convert.ToInt64(param[2]));
                    }
                    break;

                case BroadcastEventType.ChangedClassify:
                case BroadcastEventType.CreatedClassify:
                case BroadcastEventType.DeletedClassify:
                    // Changing, creating and deleting a classification all trigger the same
                    // refresh.
                    ChangedClassify();
                    break;

                case BroadcastEventType.UpdateArchiveCameraStatus:
                    // The new connection status is stored first, so that setAudioMuteStatus works
                    // from the updated values.
                    setConnectingStatus(param);
                    setAudioMuteStatus();
                    break;

                case BroadcastEventType.UpdatedFileListViaAutoUpload:
                    UpdatePlayFileList(false, true);
                    break;
            }
        }

        /// <summary>
        /// 再生ファイル選択完了時
        /// </summary>
        /// <param name="param">失敗時はResultCode(int)、AVViewerでは再読込か(bool)</param>
        private void SelectedPlayFile(object[] param)
        {
            // The dialog is hidden first, whether the selection succeeded or failed.
            HideDialogue();

            bool reload = false;
            // A single int payload is a failure ResultCode and is reported; a single bool is the
            // reload flag. Any other payload leaves reload false and is treated as a fresh
            // selection.
            if (param.Length == 1 && param[0] is int)
            {
                ShowErrorMessage((ResultCode)(int)param[0]);
            }
            else if (param.Length == 1 && param[0] is bool)
            {
                reload = (bool)param[0];
            }

            // Metadata is loaded again only for a fresh selection, so on reload the existing
            // audioCHInfo is kept.
            if (!reload)
            {
                LoadAudioMetaInfo();
            }
            // Runs after the metadata step so that mute state, button faces and enabled state
            // reflect the current file.
            InitAudioMute(reload);
            SetButtonFace();
            EnableControl();
        }

        /// <summary>
        /// デフォルト値を設定する
        /// </summary>
        /// <param name="requireLastMemory">前回保存した表示状態（LastMemory）を読み込むか</param>
        public void setDefaultValue(bool requireLastMemory)
        {
            // Resource strings are read again on every call, and SetToolTip runs after all of them
            // are assigned.
            this.ToolTipPlay = ICVResource.GetString("IDS_TOOLTIP_PLAY");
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
            this.SetToolTip();

            // タブの初期状態：分類タブを開く
            bool openClassifyTab = true;
            bool openCaseFileTab = false;
            bool openSnapshotTab = false;
            LastMemoryData lmem = FEUICommonData.lMemDat;
            // LastMemory is used only when the caller asks for it and it exists. Otherwise the
            // classify tab opens and the case-file tab stays closed.
            if (requireLastMemory && lmem != null)
            {
                // BWC USB mode restores a single audio channel and all three tab flags from its
                // own section.
                if (this.IsBwcUsbModeVisible)
                {
                    this.lastOutputState[0] = lmem.bwcArcOpeView.audio1Output;
                    openClassifyTab = lmem.bwcArcOpeView.openClassifyTab;
                    openCaseFileTab = lmem.bwcArcOpeView.openCaseFileNumberTab;
                    openSnapshotTab = lmem.bwcArcOpeView.openSnapshotTab;
                }
                else
                {
                    // Normal mode restores four main and four camera audio channels. It never
                    // opens the snapshot tab, and the case-file tab is always the opposite of the
                    // classify tab.
                    this.lastOutputState[0] = lmem.arcOpeView.audio1Output;
                    this.lastOutputState[1] = lmem.arcOpeView.audio2Output;
                    this.lastOutputState[2] = lmem.arcOpeView.audio3Output;
                    this.lastOutputState[3] = lmem.arcOpeView.audio4Output;
                    this.lastOutputStateCamAudio[0] = lmem.arcOpeView.camAudio1Output;
                    this.lastOutputStateCamAudio[1] = lmem.arcOpeView.camAudio2Output;
                    this.lastOutputStateCamAudio[2] = lmem.arcOpeView.camAudio3Output;
                    this.lastOutputStateCamAudio[3] = lmem.arcOpeView.camAudio4Output;
                    openClassifyTab = lmem.arcOpeView.openClassifyTab;
                    openCaseFileTab = !openClassifyTab;
                }
            }
            else
            {
                openCaseFileTab = !openClassifyTab;
            }

            // The audio and option tabs always start closed.
            this.VisibilityAudioTab = Visibility.Collapsed;
            this.VisibilityOptionTab = Visibility.Collapsed;
            // The snapshot tab takes precedence. For example, BWC memory with classify true,
            // case-file true and snapshot false shows both the classify and the case-file tabs.
            // With snapshot true, classify is hidden and the case-file tab is collapsed further
            // down.
            this.VisibilitySnapshotTab = openSnapshotTab ? Visibility.Visible : Visibility.Collapsed;
            this.VisibilityClassifyTab = (openClassifyTab && !openSnapshotTab) ? Visibility.Visible : Visibility.Collapsed;
            this.VisibilityCaseFileTab = (this.VisibilityClassifyTab != Visibility.Visible && this.VisibilitySnapshotTab != Visibility.Visible) || openCaseFileTab
                ? Visibility.Visible : Visibility.Collapsed;
            // The case-file expression above can still be Visible from openCaseFileTab, so this
            // step hides it again whenever the snapshot tab is open.
            if (this.VisibilitySnapshotTab == Visibility.Visible)
            {
                this.VisibilityCaseFileTab = Visibility.Collapsed;
            }
            // 上段のボタンは切り替え先のタブ、下段のボタンは案件番号タブと対になるタブ
            bool snapshotPair = this.VisibilitySnapshotTab == Visibility.Visible;
            // With the snapshot tab open, the top button offers classify and the bottom button
            // offers snapshot; otherwise the two are swapped.
            this.VisibilityClassifyButtonTop = snapshotPair ? Visibility.Visible : Visibility.Collapsed;
            this.VisibilitySnapshotButtonBottom = snapshotPair ? Visibility.Visible : Visibility.Collapsed;
            this.VisibilitySnapshotButtonTop = snapshotPair ? Visibility.Collapsed : Visibility.Visible;
            this.VisibilityClassifyButtonBottom = snapshotPair ? Visibility.Collapsed : Visibility.Visible;

            this.muteAllVisible = true;
            this.playingTimeEdge = false;
            this.prevSkipTimeEdge = false;

            // SetButtonFace is skipped until a data container exists, while ShowControl copes with
            // a null container and always runs.
            if (this.dataContainer != null)
            {
                this.SetButtonFace();
            }
            this.ShowControl();

            // These properties are plain auto-properties, so the view hears about the new values
            // only through these explicit notifications.
            RaisePropertyChanged("VisibilityAudioTab");
            RaisePropertyChanged("VisibilityOptionTab");
            RaisePropertyChanged("VisibilityClassifyTab");
            RaisePropertyChanged("VisibilityCaseFileTab");
            RaisePropertyChanged("VisibilitySnapshotTab");
            RaisePropertyChanged("VisibilityClassifyButtonTop");
            RaisePropertyChanged("VisibilitySnapshotButtonTop");
            RaisePropertyChanged("VisibilityClassifyButtonBottom");
            RaisePropertyChanged("VisibilitySnapshotButtonBottom");
            RaisePropertyChanged("SnapshotToolTip");
            RaisePropertyChanged("BookmarkToolTip");
            RaisePropertyChanged("ClassifyToolTip");
            RaisePropertyChanged("AudioTabToolTip");
            RaisePropertyChanged("OptionTabToolTip");
            RaisePropertyChanged("OSDToolTip");
            RaisePropertyChanged("StabilizeToolTip");
            RaisePropertyChanged("ImportButtonToolTip");
            RaisePropertyChanged("UploadButtonToolTip");
        }

        /// <summary>
        /// 表示データを初期化する（再生していない状態にする）
        /// </summary>
        public void initializeData()
        {
            this.ClearPlayFileList();
            // A new list object replaces the old one instead of clearing it, so any earlier
            // reference to displayItem keeps its contents.
            this.displayItem = new List<ListItem>();
            this.dicUrlListStreamFiles.Clear();
            this.dicBaseTimeList.Clear();
            this.InitClassifyCaseFileCacheInfo();
            this.loginOfficerPermissionList = null;
            this.lastSelectedPlayFile = null;
            this.SelectedIndex = -1;
            this.selectFileFlag = false;
            this.audioCHInfo = null;
            this.playingTime = DateTime.MinValue;
            // The mute flags are cleared but lastOutputState is kept, so the remembered output
            // states outlive a reset.
            for (int i = 0; i < this.audioOutputState.Length; i++)
            {
                this.audioOutputState[i] = false;
            }
            for (int i = 0; i < this.camAudioOutputState.Length; i++)
            {
                this.camAudioOutputState[i] = false;
            }
            // Only the list and the selection are announced; the other fields reset here are not
            // bound properties.
            RaisePropertyChanged("EventFileList");
            RaisePropertyChanged("SelectedIndex");
        }

        /// <summary>
        /// ボタンの活性状態を更新する（UIスレッドで実行）
        /// </summary>
        public void EnableControl()
        {
            // Calls from other threads are posted to the dispatcher and run later, so the caller
            // does not wait for the update.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(EnableControl));
                return;
            }
            this._enableControl();
        }

        /// <summary>
        /// コントロールの表示状態を更新する（UIスレッドで実行）
        /// </summary>
        public void ShowControl()
        {
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(ShowControl));
                return;
            }

            // 音声チャンネル：BWCは1ch、VPU4以降は4ch、それ以前は2ch
            int audioChannels = 2;
            // For example, BWC mode gives 1 channel, a VpuVersion whose integer value is 4 or more
            // gives AUDIO_CH_COUNT (4), and anything else gives 2.
            if (this.IsBwcUsbModeVisible || FEUICommonData.isCallerBWCUSB)
            {
                audioChannels = 1;
            }
            else if (this.dataContainer != null && (int)this.dataContainer.VpuVersion >= 4)
            {
                audioChannels = AUDIO_CH_COUNT;
            }
            // With 2 channels, indexes 0 and 1 are Visible and indexes 2 and 3 are Collapsed.
            for (int i = 0; i < this.VisibilityAudioMute.Length; i++)
            {
                this.VisibilityAudioMute[i] = (i < audioChannels) ? Visibility.Visible : Visibility.Collapsed;
            }

            // 一括ミュート/一括ミュート解除はどちらか一方を表示
            this.VisibilityMuteAll = this.muteAllVisible ? Visibility.Visible : Visibility.Collapsed;
            this.VisibilityUnMuteAll = this.muteAllVisible ? Visibility.Collapsed : Visibility.Visible;

            // BWC接続情報はBWCモードの閲覧画面でのみ表示
            this.VisibilityBWCSerialAndIPTextBox = (this.IsBwcUsbModeVisible && !FEUICommonData.isAVViewer) ? Visibility.Visible : Visibility.Collapsed;

            // The array property is announced as a whole, because changing its elements raises
            // nothing.
            RaisePropertyChanged("VisibilityAudioMute");
            RaisePropertyChanged("VisibilityMuteAll");
            RaisePropertyChanged("VisibilityUnMuteAll");
            RaisePropertyChanged("VisibilityBWCSerialAndIPTextBox");
            RaisePropertyChanged("VisibilityArchive");
        }

        /// <summary>
        /// ファイルリストの選択変更時
        /// </summary>
        public void SelectedValueChanged()
        {
            // Returns before touching any state, so lastSelectedPlayFile and selectFileFlag stay
            // as they were.
            if (!this.enableSelectedValueChanged)
            {
                return;
            }
            ListItem item = this.SelectedItem;
            // With no selection or no container the remembered file is left unchanged, but the
            // flag reset and the control refresh below still happen.
            if (item != null && this.dataContainer != null)
            {
                // 選択したファイルを記憶する（一覧更新後の復元に使用）
                this.lastSelectedPlayFile = this.dataContainer.VpuVersion >= VpuType.Ver30 || FEUICommonData.isCallerBWCUSB ? item.Tag : item.Text;
            }
            // 選択が変わったので、再生対象は未設定に戻す
            this.selectFileFlag = false;
            // SetButtonFace needs the data container, while EnableControl is called regardless.
            if (this.dataContainer != null)
            {
                this.SetButtonFace();
            }
            this.EnableControl();
        }

        /// <summary>
        /// 表示状態をLastMemoryに保存する
        /// </summary>
        public void SetLastMemory()
        {
            LastMemoryData lmem = FEUICommonData.lMemDat;
            // Nothing is saved when no LastMemory object exists.
            if (lmem == null)
            {
                return;
            }
            // All eight channel states are written. For the tabs, only whether classify is visible
            // is saved, which matches setDefaultValue treating the case-file tab as its opposite.
            lmem.arcOpeView.audio1Output = this.lastOutputState[0];
            lmem.arcOpeView.audio2Output = this.lastOutputState[1];
            lmem.arcOpeView.audio3Output = this.lastOutputState[2];
            lmem.arcOpeView.audio4Output = this.lastOutputState[3];
            lmem.arcOpeView.camAudio1Output = this.lastOutputStateCamAudio[0];
            lmem.arcOpeView.camAudio2Output = this.lastOutputStateCamAudio[1];
            lmem.arcOpeView.camAudio3Output = this.lastOutputStateCamAudio[2];
            lmem.arcOpeView.camAudio4Output = this.lastOutputStateCamAudio[3];
            lmem.arcOpeView.openClassifyTab = this.VisibilityClassifyTab == Visibility.Visible;
            // The updated section is pushed to the controller API registered as
            // "ControllerProcess".
            ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess").LMem_Set_ArcOpeView(lmem.arcOpeView);
        }

        /// <summary>
        /// BWCモードの表示状態をLastMemoryに保存する
        /// </summary>
        public void SetBWCLastMemory()
        {
            LastMemoryData lmem = FEUICommonData.lMemDat;
            if (lmem == null)
            {
                return;
            }
            // Only channel 0 and the three tab flags are saved, the same values that
            // setDefaultValue restores in BWC USB mode.
            lmem.bwcArcOpeView.audio1Output = this.lastOutputState[0];
            lmem.bwcArcOpeView.openCaseFileNumberTab = this.VisibilityCaseFileTab == Visibility.Visible;
            lmem.bwcArcOpeView.openClassifyTab = this.VisibilityClassifyTab == Visibility.Visible;
            lmem.bwcArcOpeView.openSnapshotTab = this.VisibilitySnapshotTab == Visibility.Visible;
            ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess").LMem_Set_BWCArcOpeView(lmem.bwcArcOpeView);
        }

        #region ファイルリスト

        /// <summary>
        /// 表示中のタブに表示する項目の種類
        /// </summary>
        private EVENT_TYPE getDisplayEventType()
        {
            return this.VisibilitySnapshotTab == Visibility.Visible ? EVENT_TYPE.SNAPSHOT : EVENT_TYPE.MOVIE;
        }

        /// <summary>
        /// リストに項目があるか
        /// </summary>
        private bool isExistItemlist()
        {
            return this.EventFileList != null && this.EventFileList.Count > 0;
        }

        /// <summary>
        /// 選択可能な先頭の項目のインデックス（無い場合は-1）
        /// </summary>
        private int GetFirstPlayListIndex()
        {
            // The loop condition checks for a null list, so a null or fully disabled list gives
            // -1.
            for (int i = 0; this.EventFileList != null && i < this.EventFileList.Count; i++)
            {
                if (this.EventFileList[i].IsEnabled)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 選択可能な最後の項目のインデックス（無い場合は-1）
        /// </summary>
        private int GetLastPlayListIndex()
        {
            // A null list starts the loop at -1, so it never runs and -1 is returned.
            for (int i = (this.EventFileList == null ? 0 : this.EventFileList.Count) - 1; i >= 0; i--)
            {
                if (this.EventFileList[i].IsEnabled)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 選択中の項目が最後の選択可能な項目か
        /// </summary>
        private bool nowSelectedItemIsLast()
        {
            // When no item is enabled and nothing is selected, both sides are -1, so this returns
            // true.
            return this.SelectedIndex == this.GetLastPlayListIndex();
        }

        /// <summary>
        /// リストボックスのテキスト色設定（選択不可の項目は無効色）
        /// </summary>
        private void SetListBoxColor(ListItem item)
        {
            // A new brush is created on each call from the colour resource matching the item's
            // current IsEnabled value.
            item.TextColor = new SolidColorBrush(ICVResource.GetColor(item.IsEnabled
                ? "ArchiveOperationView.ControlNormalText" : "ArchiveOperationView.ControlDisableText"));
        }

        /// <summary>
        /// ファイルリストを更新してよいか（VPU接続時のみ）
        /// </summary>
        private bool IsUpdatePlayList()
        {
            // Tied directly to the shared VPU connection flag.
            return FEUICommonData.isConnectVPU;
        }

        /// <summary>
        /// ログイン職員の閲覧権限として使う職員情報（ログインしていない場合はnull：制限なし）
        /// </summary>
        private List<OfficerInfo> GetLoginPermissionInfoList()
        {
            // Returns a one-element list holding the login officer, or null when there is no
            // container or no one is logged in.
            if (this.dataContainer == null || this.dataContainer.LoginOfficerInfo == null)
            {
                return null;
            }
            return new List<OfficerInfo>() { this.dataContainer.LoginOfficerInfo };
        }

        /// <summary>
        /// ファイルを閲覧できるか（記録した職員がログイン職員に含まれるか。職員情報が無いファイルは閲覧可）
        /// </summary>
        private bool CheckPermission(FileInfo file)
        {
            // A file with no officer information is always viewable.
            List<OfficerInfo> officers = this.GetOfficerInfos(file.Path);
            if (officers == null || officers.Count == 0)
            {
                return true;
            }
            // Any match between an officer on the file and a permitted officer grants access; null
            // entries in the file's list are skipped.
            foreach (OfficerInfo officer in officers)
            {
                foreach (OfficerInfo login in this.loginOfficerPermissionList)
                {
                    if (officer != null && officer.Equals(login))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region オプション

        /// <summary>
        /// スナップショットに手ぶれ補正をかけるか
        /// </summary>
        private bool isStabilize()
        {
            // Stabilization needs both the option to be enabled and its checkbox to be checked.
            return this.IsEnabledStabilize && this.IsStabilizeChecked;
        }

        /// <summary>
        /// 再生中のファイルが手ぶれ補正付きで記録されたか（取得できない場合はnull）
        /// </summary>
        private bool? IsImageStabilization()
        {
            // null means the state cannot be determined, which is different from false.
            if (FEUICommonData.viewFunctions == null)
            {
                return null;
            }
            MetaInfo info = new MetaInfo();
            // Only the image-stabilization mask is set on the request.
            info.Mask = MetaInfo.IMAGE_STABILIZATION;
            // A failed call or an empty value both give null.
            if (FEUICommonData.viewFunctions.GetMetaInfo(ref info) != ResultCode.Success || string.IsNullOrEmpty(info.ImageStabilization))
            {
                return null;
            }
            // The comparison ignores case against the text of SwitchValue.On, so "On" and "ON"
            // both give true and any other value gives false.
            return string.Equals(info.ImageStabilization, SwitchValue.On.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
