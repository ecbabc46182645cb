/*
 * Lists the event kinds passed as the type argument to IBroadcastEventHandler.BroadcastEvent,
 * whose params array carries whatever extra data each kind needs. Only AttachSDK = 0 and
 * _StartFEEventType = 1000 have explicit values, so the members up to AbortDVDWriting run 0 to 63
 * and the rest count up from 1001. Adding, removing or reordering a member changes the number of
 * every member after it, up to the next explicit value, so code that stores or compares these
 * numbers is affected.
 */
namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// ブロ－ドキャストイベント種別
    /// </summary>
    public enum BroadcastEventType
    {
        /// <summary>
        /// FESDK.Attachメソッドの実行
        /// </summary>
        AttachSDK = 0,
        /// <summary>
        /// FESDK.AttachViewFunctions実行
        /// </summary>
        AttachViewFunctions,
        /// <summary>
        /// 表示モードServerのイベント種別が変更されたタイミング
        /// </summary>
        ChangedViewMode,
        /// <summary>
        /// Viewerダイアログの表示状態変更イベント(ユーザのタブ操作含)
        /// </summary>
        ChangedPcSettingVisible,
        /// <summary>
        /// 外部から映像の変更が行われた
        /// </summary>
        ChangedVideoResolution,
        /// <summary>
        /// 録画ストリーム変更が行われた
        /// </summary>
        ChangedVideoStream,
        /// <summary>
        /// 録画モードが変更された
        /// </summary>
        ChangedRecordingMode,
        /// <summary>
        /// 内部でモードを変更された
        /// </summary>
        ChangeInternalMode,
        /// <summary>
        /// 内部でモードを変更中
        /// </summary>
        ChangingInternalMode,
        /// <summary>
        /// カードスロット情報が変更された(g_cardSlotInfo)
        /// </summary>
        ChangedCardSlotInfo,
        /// <summary>
        /// 再生位置が変更された
        /// </summary>
        ChangedPlayingTime,
        /// <summary>
        /// 再生状態が変更された
        /// </summary>
        ChangedPlayState,
        /// <summary>
        /// データ編集処理を実行したとき
        /// </summary>
        CheckEditProperty,
        /// <summary>
        /// 再生速度が変更された
        /// </summary>
        ChangedPlaySpeed,
        /// <summary>
        /// 表示状態[昼/夜] 発報
        /// </summary>
        ChangedDayNightViewType,
        /// <summary>
        /// 再生時のPresetカテゴリが変更された
        /// </summary>
        ChangePresetOnPlaying,
        /// <summary>
        /// ブックマーク登録された
        /// </summary>
        CreatedBookmark,
        /// <summary>
        /// 分類登録された
        /// </summary>
        CreatedClassify,
        /// <summary>
        /// ブックマーク削除された
        /// </summary>
        DeletedBookmark,
        /// <summary>
        /// 分類情報が削除された
        /// </summary>
        DeletedClassify,
        /// <summary>
        /// スナップショットの撮影時
        /// </summary>
        CreatedSnapshot,
        /// <summary>
        /// スナップショットの保存時
        /// </summary>
        CreatedSnapshotFile,
        /// <summary>
        /// GPS情報が変更された
        /// </summary>
        ChangedGPSInfo,
        /// <summary>
        /// レーダーGun情報が変更された
        /// </summary>
        ChangedRadarGunInfo,
        /// <summary>
        /// GPIO情報が変更された
        /// </summary>
        ChangedGPIOInfo,
        /// <summary>
        /// Value 25: each implicit member is one more than the one before it, counting from
        /// AttachSDK = 0.
        /// </summary>
        ChangedFrontLidState,
        /// <summary>
        /// 選択されたPCファイルリストパスが変更された
        /// </summary>
        SelectedPlayFile,
        /// <summary>
        /// 再生ファイル選択ファイル、フォルダ変更要求
        /// </summary>
        SelectingPlayFile,
        /// <summary>
        /// ConnectVPU = 28; the members from here to AbortDVDWriting take consecutive values up to
        /// 63.
        /// </summary>
        ConnectVPU,
        DisconnectVPU,
        NetTimeout,
        ShowCameraControlView,
        CommunicationVPUError,
        OutputMessageToStatus,
        /// <summary>
        /// Importing and AbortImporting are 34 and 35; Uploading and AbortUploading are 36 and 37.
        /// </summary>
        Importing,
        AbortImporting,
        Uploading,
        AbortUploading,
        Restoring,
        Recording,
        AutoUploading,
        Streaming,
        NoticeRestoreFile,
        UpdateLEDs,
        UpdateLED,
        ChangedBacklight,
        /// <summary>
        /// ChangedSetting = 46 and ChangedAutoPowerOffMode = 47.
        /// </summary>
        ChangedSetting,
        ChangedAutoPowerOffMode,
        ChangeSDKLock,
        ConfirmVPUUpdate,
        ShowVPUErrorDialog,
        HideVPUErrorDialog,
        /// <summary>
        /// Login, LoginBWC and Logout take 52, 53 and 54.
        /// </summary>
        Login,
        LoginBWC,
        Logout,
        ChangedConfig,
        ChangeLoginOfficer,
        HideMainView,
        /// <summary>
        /// VPUError = 58, a value separate from ShowVPUErrorDialog at 50.
        /// </summary>
        VPUError,
        BEConnectToVPU,
        FactoryDefault,
        ReceivedRemoteSettingData,
        DVDWriting,
        /// <summary>
        /// AbortDVDWriting = 63 ends the low block. The block could grow to 999, but a member that
        /// reached 1000 would share _StartFEEventType's value, which C# accepts without error,
        /// making the two names equal.
        /// </summary>
        AbortDVDWriting,
        /// <summary>
        /// FE側イベント種別の開始
        /// </summary>
        _StartFEEventType = 1000,
        /// <summary>
        /// ClosingMainView = 1001, one past _StartFEEventType. That marker is itself a member, so
        /// Enum.GetValues and Enum.GetNames return it alongside the events.
        /// </summary>
        ClosingMainView,
        UpdatedOfficerList,
        CreatingClassify,
        BackgroundRec,
        UpdateCameraStatus,
        UpdateMicStatus,
        InitCameraChannel,
        ChangeCameraChannel,
        /// <summary>
        /// FE側のOperationモード状態管理フラグを変更
        /// </summary>
        ChangeModeState,
        /// <summary>
        /// InitArchiveCameraChannel = 1010, because ChangeModeState above takes 1009.
        /// </summary>
        InitArchiveCameraChannel,
        ChangeArchiveCameraChannel,
        UpdateArchiveCameraStatus,
        RecordingCameraChanged,
        UpdatedFileListViaAutoUpload,
        UpdateArchiveCamAudioStatus,
        UpdateReadFileCount,
        UpdateCamAudioStatus,
        EditingClassify,
        CreatingCFN,
        EditingCFN,
        ChangedClassify,
        UpdateWirelessInfo,
        UpdateDeletedRecData,
        UpdateCardInfo,
        TrialVPUConnectRoute,
        VPUOccupiedState,
        /// <summary>
        /// ExportUpdateProgress = 1027.
        /// </summary>
        ExportUpdateProgress,
        ChangedBWCVisible,
        /// <summary>
        /// The three BWC_ members are 1029, 1030 and 1031.
        /// </summary>
        BWC_AMuteChanged,
        BWC_CameraInChanged,
        BWC_VPUConnected,
        AVV_SetSelectFileError,
        /// <summary>
        /// The ten VideoWindow_ members run from 1033 (Clicked) to 1042 (Refresh).
        /// </summary>
        VideoWindow_Clicked,
        VideoWindow_DoubleClicked,
        VideoWindow_DragDrop,
        VideoWindow_MouseUp,
        VideoWindow_EscapeKeyPressed,
        VideoWindow_AltF4KeyPressed,
        VideoWindow_Hide,
        VideoWindow_HideSubOnly,
        VideoWindow_Show,
        VideoWindow_Refresh,
        Archive_SetSelectFile_Result,
        MP4ViewerError,
        /// <summary>
        /// The MP4 variants take 1045 to 1049.
        /// </summary>
        UpdateReadFileCountMP4,
        SelectedPlayFileMP4,
        ChangedPlayingTimeMP4,
        ChangedPlayStateMP4,
        ChangedPlaySpeedMP4,
        /// <summary>
        /// BWCImportStart and BWCImportEnd are 1050 and 1051; the battery refresh pair follows at
        /// 1052 and 1053.
        /// </summary>
        BWCImportStart,
        BWCImportEnd,
        BWCBatteryRefreshStart,
        BWCBatteryRefreshEnd,
        DetectDifferentOfficerBWC,
        DetectSameOfficerBWC,
        BWCStatusChanged,
        BWCOfficerUpdated,
        UpdateFileListFinishForFEUpload,
        BWCScanBroadCastAsyncCompleted,
        DoneFormat,
        OpenMainView,
        BWCMk4Disconnected,
        ChangeViewAreaType,
        ChangeArchiveViewAreaType,
        /// <summary>
        /// BWCDetectNumUSB = 1065, the last member before AVV_MAIN_EXIT_FULLSCREEN at 1066.
        /// </summary>
        BWCDetectNumUSB,
        // UI (012) events with no counterpart above
        AVV_MAIN_EXIT_FULLSCREEN,
        /// <summary>
        /// AVV_MAIN_MAXIMIZED = 1067. This block is in ordinal, case-sensitive order, so
        /// BWCCardInfoCompleted sorts before BWC_CONNECT_END and CHANGE_SDK_MODE_KEY_ASSIGN sorts
        /// before CameraAlertNotify. Inserting a new name in that order renumbers every member
        /// placed after it.
        /// </summary>
        AVV_MAIN_MAXIMIZED,
        ApplicationChangeApplicationEvent,
        ArchiveLiveButtonEvent,
        ArchiveModeChange,
        ArchiveModeEnd,
        ArchiveSeek,
        BWCCardInfoCompleted,
        BWC_CONNECT_END,
        BWC_CONNECT_START,
        BeforeEditClassify_bWC,
        CHANGE_SDK_MODE_KEY_ASSIGN,
        CameraAlertNotify,
        ChangeCameraControlView,
        ChangePCSettingResult,
        ChangeRecordingState,
        ChangedWindowStylel,
        ConnectDestination,
        ConnectingStatusChangedEvent,
        ConsoleInitialize,
        EditEndClassifyCaseFileCompleted,
        EventChanged,
        FECameraChannelButtonSetChannel,
        FECameraChannelButtonSetRecordingStatus,
        FECameraSettings_CameraNameChanged,
        FELib_FileLoaded,
        FELib_ImageDrawed,
        FE_DMode,
        FE_SnapShot,
        FemaleDeletedFinishBWCInfo,
        ForwardingDeferred,
        GetPlaybackInfoResponseEvent,
        IndexSelectComp,
        MP4ViewerParameterChanged,
        /// <summary>
        /// MetaInfoChanged, MetaInfoChanged2 and MetaInfoChanged3 hold 1100, 1101 and 1102; the
        /// digit in a name is not its value.
        /// </summary>
        MetaInfoChanged,
        MetaInfoChanged2,
        MetaInfoChanged3,
        ModeChangePrepare,
        MultiStreamChanged,
        OnGPIOEnableModeChanged,
        OnTimeChanged,
        OpenClassifyDlg_bWC,
        PlayStart,
        PlayStartResult,
        PresetIndexChanged,
        RESIZE_END,
        RESIZE_START,
        ReceiveTime,
        RecordingLiveChanged,
        RestoreInfo,
        SDKModeChange,
        SetBadgeNo,
        SetChannelStatus,
        SetUploadProgressValue,
        SetUserSetting,
        SetVideoAllocationInfo,
        SkinChange,
        TYPE_MSG_BWC_IMPORT_RUNNING,
        TYPE_RELOAD_VIDEO,
        TimeSettingResult,
        ToArchiveMode,
        UpdateUploadEventList,
        /// <summary>
        /// The four VIDEO_VIEW_REFRESH_VIEW_SIZE_ members take 1128 to 1131.
        /// </summary>
        VIDEO_VIEW_REFRESH_VIEW_SIZE_OPT,
        VIDEO_VIEW_REFRESH_VIEW_SIZE_OPT2,
        VIDEO_VIEW_REFRESH_VIEW_SIZE_VIDEO,
        VIDEO_VIEW_REFRESH_VIEW_SIZE_VIDEO_SUB,
        VPUConnectResult,
        VPUMainCameraChanged,
        VPUMainChannelChanged,
        /// <summary>
        /// ViewArchiveClearDataEvent = 1135 and ViewArchiveClearDataEvent2 = 1136.
        /// </summary>
        ViewArchiveClearDataEvent,
        ViewArchiveClearDataEvent2,
        ViewModeChangedAVViewer,
        ViewQualityChanged,
        ViewUpdateEvent,
        View_ArchiveClearViewChannel,
        ViewerLoadComplete,
        ZOMEMODE_CHANGE,
        /// <summary>
        /// ZOME_REQUEST = 1143, the highest value; a member appended after it would get 1144
        /// without renumbering any existing one.
        /// </summary>
        ZOME_REQUEST,
    }
}
