/*
 * Encodes every operation-history code as a 32-bit unsigned value split into bytes: the top byte
 * selects a genre, the second a phase or sub-category, and the low byte a detail number. The four
 * mask members isolate these bytes. Screen codes OR a screen genre (0x80 to 0x87) with Excute,
 * Create, Update or Delete and a running number. The management groups shift a group number and a
 * sub-category number into place and add a detail offset. Alias names reuse existing values and
 * add no new codes.
 */
namespace Lorvolin.PRIVATRA.ICV.COMMON
{
	/// <summary>
	/// 操作履歴ログ種別
	/// </summary>
	/// <remarks>
	/// <pre>
	/// 上位8ビットにてGenre種別を定義する。
	///
	/// 上位から
	/// アプリ履歴機能種別(8):アプリ履歴機能処理種別(8):アプリ履歴機能詳細処理種別(8)
	/// </remarks>
	public enum OperationKind : uint
	{
		/// <summary>なし</summary>
		OpeKindNothing				= 0x00000000,

		/// <summary>
		/// AND a code with this mask to read its genre: Live_Snapshot (0x81020003) &amp; 0xFF000000
		/// gives 0x81000000, which equals GenreLive.
		/// </summary>
		OpeKindGenreMask			= 0xFF000000,	// 機能ＧＥＮＲＥ種別のマスク
	     /// <summary>
	     /// Selects the second byte. Screen codes keep their Excute/Create/Update/Delete phase
	     /// there, and management groups keep their sub-category number. For Live_Snapshot it
	     /// yields 0x00020000, which is Create.
	     /// </summary>
	     OpeKindFirstMask			= 0x00FF0000,	// 第１フェーズのマスク
		  /// <summary>
		  /// Every value in this enum leaves this byte zero, because no detail number or offset
		  /// exceeds 0xFF.
		  /// </summary>
		  OpeKindSecondMask			= 0x0000FF00,	// 第２フェーズのマスク
		   /// <summary>
		   /// Selects the running number or offset, e.g. 0x03 for Live_Snapshot and 0x09 for
		   /// OpeKindGenereContentsRegistAdd.
		   /// </summary>
		   OpeKindDetailMask		= 0x000000FF,	// 詳細のマスク

		// 画面ジェネレータ
		GenreLogin			= 0x80000000,	// ログイン
		/// <summary>
		/// Screen genres use 0x80 to 0x87 in the top byte, so their high bit is set. The management
		/// groups further down use 0x07 to 0x20 and leave that bit clear.
		/// </summary>
		GenreLive			= 0x81000000,	// ライブ
		GenreArchive		= 0x82000000,	// アーカイブ
		GenreUpload			= 0x83000000,	// アップロード
		GenreExport			= 0x84000000,	// エクスポート
		GenreDVDBurn		= 0x85000000,	// DVD-BURN
		GenreRestore		= 0x86000000,	// データ復元ツール
		GenreConfig			= 0x87000000,	// 設定

		// 第２フェーズ処理
		Excute				= 0x00010000,	// 実行
		/// <summary>
		/// Phase constants are the counts 1 to 4, not single bits. ORing two of them merges into a
		/// third: Create | Update gives 0x00030000, which reads as Update.
		/// </summary>
		Create				= 0x00020000,	// 作成
		Update				= 0x00030000,	// 更新
		Delete				= 0x00040000,	// 削除


		/*----------------------
			   画面単位の処理
		  ----------------------*/
		VPUConnection       = Update | 0x01, // 0x00030001,

		/*ログイン*/
		Login_Transition	= GenreLogin | Update | 0x0001,	// ログイン画面遷移
		/// <summary>
		/// Login_OK = 0x80000000 | 0x00010000 | 0x0002 = 0x80010002. The low number counts up
		/// within a genre whatever the phase, so Login_Transition holds 1 and this entry holds 2.
		/// </summary>
		Login_OK			= GenreLogin | Excute | 0x0002,

		/*ライブ*/
		Live_Transition = GenreLive | Update | 0x0001,	// ライブ画面遷移
		/// <summary>
		/// Live_Bookmark = 0x81020002. The detail numbers 0x0001 to 0x0016 are each used once in
		/// GenreLive, so the low byte alone identifies a live code once the genre is known.
		/// </summary>
		Live_Bookmark = GenreLive | Create | 0x0002,	// ライブ北斗星登録
		Live_Snapshot = GenreLive | Create | 0x0003,	// ライブスナップショット作成
		Live_SnapshotEmail = GenreLive | Create | 0x0004,	// ライブスナップショットメール送信
		Live_AudioMute = GenreLive | Update | 0x0005,	// ライブ音声MUTE設定
		Live_AudioTest = GenreLive | Update | 0x0006,	// ライブ音声出力テスト設定
		Live_Audio2Select = GenreLive | Update | 0x0007,	// ライブ第２音声切り替え設定
		Live_Camera = GenreLive | Update | 0x0008,	// ライブカメラ設定
		Live_AutoZoom = GenreLive | Excute | 0x0009,	// ライブオートズーム設定
		Live_ZoomIn = GenreLive | Excute | 0x000A,	// ライブズームイン設定
		Live_ZoomOut = GenreLive | Excute | 0x000B,	// ライブズームアウト設定
		Live_NearFocus = GenreLive | Excute | 0x000C,	// ライブ近接フォーカス設定
		Live_FarFocus = GenreLive | Excute | 0x000D,	// ライブ遠接フォーカス設定
		Live_AutoFocus = GenreLive | Excute | 0x000E,	// ライブオートフォーカス設定
		Live_LPR = GenreLive | Update | 0x000F,	// ライブLPR設定
		Live_RecordState = GenreLive | Update | 0x0010,	// ライブ録画状態表示変更
		Live_OfficerInfo = GenreLive | Update | 0x0011,	// ライブ警察官情報設定
		Live_Video = GenreLive | Update | 0x0012,	// ライブ映像入切状態表示
		Live_ForceClassify = GenreLive | Create | 0x0013,	// ライブ強制分類
		Live_TargetSpeed = GenreLive | Update | 0x0014,	// ライブ速度情報表示
		Live_LastErrorLog = GenreLive | Excute | 0x0015,	// ライブ最終エラーログ確認
        Live_Preset = GenreLive | Update | 0x0016, // ライブプリセット設定

        /*アーカイブ*/
		Archive_Transition = GenreArchive | Update | 0x0001,	// アーカイブ画面遷移
		/// <summary>
		/// Archive_BookmarkUpdate = 0x82000000 | 0x00030000 | 0x0003 = 0x82030003. Archive detail
		/// numbers run from 0x0001 to 0x0018.
		/// </summary>
		Archive_BookmarkAdd = GenreArchive | Create | 0x0002,	// アーカイブ北斗星追加
		Archive_BookmarkUpdate = GenreArchive | Update | 0x0003,	// アーカイブ北斗星更新
		Archive_SnapshotAdd = GenreArchive | Create | 0x0004,	// アーカイブスナップショット追加
		Archive_SnapshotUpdate = GenreArchive | Update | 0x0005,	// アーカイブスナップショット更新
		Archive_SnapshotEmail = GenreArchive | Create | 0x0006,	// アーカイブスナップショットメール送信
		Archive_AudioOutput = GenreArchive | Update | 0x0007,	// アーカイブ音声出力設定
		Archive_StartPlay = GenreArchive | Excute | 0x0008,	// アーカイブ再生設定
		Archive_StopPlay = GenreArchive | Excute | 0x0009,	// アーカイブ停止設定
		Archive_FastForeword = GenreArchive | Excute | 0x000A,	// アーカイブ早送り設定
		Archive_FastRewind = GenreArchive | Excute | 0x000B,	// アーカイブ早巻戻し設定
		Archive_NextSkip = GenreArchive | Excute | 0x000C,	// アーカイブ次のスキップ設定
		Archive_PreviousSkip = GenreArchive | Excute | 0x000D,	// アーカイブ一つ前のスキップ設定
		Archive_SlowForeword = GenreArchive | Excute | 0x000E,	// アーカイブスローフォーワード設定
		Archive_SlowRewind = GenreArchive | Excute | 0x000F,	// アーカイブスローリバース設定
		Archive_FrameForeword = GenreArchive | Excute | 0x0010,	// アーカイブフレーム送り設定
		Archive_FrameRewind = GenreArchive | Excute | 0x0011,	// アーカイブフレーム戻し設定
		Archive_QuickReplay = GenreArchive | Excute | 0x0012,	// アーカイブ瞬間見戻し設定
		Archive_ClassifyAdd = GenreArchive | Create | 0x0013,	// アーカイブ分類追加
		Archive_ClassifyUpdate = GenreArchive | Update | 0x0014,	// アーカイブ分類更新
		Archive_CaseFileNumber = GenreArchive | Update | 0x0015,	// アーカイブ事件番号設定
		Archive_LastErrorLog = GenreArchive | Excute | 0x0016,	// アーカイブ最終エラーログ確認
        Archive_CaseFileNumberAdd = GenreArchive | Create | 0x0017,	// アーカイブ事件番号追加
		Archive_WcamExistsAdd = GenreArchive | Create | 0x0018,	// アーカイブウェアラブルカメラ存在チェック

		/*アップロード*/
		Upload_Transition = GenreUpload | Update | 0x0001,	// アップロード画面遷移
        /// <summary>
        /// Upload_Auto = 0x83010002, which the AutoBackup alias below reuses.
        /// </summary>
        Upload_Auto = GenreUpload | Excute | 0x0002,	// 自動アップロード
		Upload_ManualStart = GenreUpload | Excute | 0x0003,	// 手動アップロード開始
		Upload_ManualStop = GenreUpload | Excute | 0x0004,	// 手動アップロード停止
		Upload_ManualFile = GenreUpload | Excute | 0x0005,	// 手動アップロードファイル選択

		/*エクスポート*/
		Export_Transition = GenreExport | Update | 0x0001,	// エクスポート画面遷移
		Export_Start = GenreExport | Excute | 0x0002,	// エクスポート実行
		Export_Stop = GenreExport | Excute | 0x0003,	// エクスポート停止
		Export_File = GenreExport | Excute | 0x0004,	// エクスポートファイル選択
		Export_FileDelete = GenreExport | Excute | 0x0005,	// エクスポートファイル削除

		/*DVD-Burn*/
		DVDBurn_Transition = GenreDVDBurn | Update | 0x0001,	// DVD-Burn画面遷移
		DVDBurn_Start = GenreDVDBurn | Excute | 0x0002,	// DVD-Burn実行
		DVDBurn_Stop = GenreDVDBurn | Excute | 0x0003,	// DVD-Burn停止
		DVDBurn_File = GenreDVDBurn | Excute | 0x0004,	// DVD-Burnファイル選択
		DVDBurn_FileDelete = GenreDVDBurn | Excute | 0x0005,	// DVD-Burnファイル削除

		/*データ復元ツール*/
		Restore_Transition = GenreRestore | Update | 0x0001,	// データ復元ツール画面遷移
		/// <summary>
		/// Restore_Start and Restore_Stop use the Update phase like Restore_Transition, so
		/// Restore_Start = 0x86030002.
		/// </summary>
		Restore_Start = GenreRestore | Update | 0x0002,			// データ復元実行
		Restore_Stop = GenreRestore | Update | 0x0003,			// データ復元停止

		/*設定*/
		Config_Transition = GenreConfig | Update | 0x0001,	// 設定画面遷移
		/// <summary>
		/// Config_Video = 0x87030002. Configuration codes share one running detail number across
		/// the Config_ and Fe_Setting entries, from 0x0001 to 0x0024.
		/// </summary>
		Config_Video = GenreConfig | Update | 0x0002,			// 設定ビデオ設定処理
		Config_Audio = GenreConfig | Update | 0x0003,			// 設定オーディオ設定処理
		Config_RecPlay = GenreConfig | Update | 0x0004,			// 設定録画再生設定処理
		Config_DateTime = GenreConfig | Update | 0x0005,			// 設定日時設定処理
		Config_Register = GenreConfig | Update | 0x0006,			// 設定登録設定処理
		Config_Trigger = GenreConfig | Update | 0x0007,			// 設定トリガー設定処理
		Config_OSD = GenreConfig | Update | 0x0008,			// 設定OSD設定処理
		Config_Camera = GenreConfig | Update | 0x0009,			// 設定カメラ設定処理
		Config_Radar = GenreConfig | Update | 0x000A,			// 設定レーダー設定処理
		Config_GPS = GenreConfig | Update | 0x000B,			// 設定GPS設定処理
		Config_FileTransfer = GenreConfig | Update | 0x000C,			// 設定ファイル転送設定処理
		Config_Service = GenreConfig | Update | 0x000D,			// 設定メンテナンス設定処理
		Config_Network = GenreConfig | Update | 0x000E,			// 設定ネットワーク設定処理
		/// <summary>
		/// Config_Other entries switch to the Excute phase: 0x87000000 | 0x00010000 | 0x0F =
		/// 0x8701000F.
		/// </summary>
		Config_Other_SynchronizeTime = GenreConfig | Excute | 0x000F,	// 時刻同期
		Config_Other_UpdateVPUFirmware = GenreConfig | Excute | 0x0010,	// 録画機本体ファーム更新
		Config_Other_FormatMedia = GenreConfig | Excute | 0x0011,	// メディアフォーマット
		Config_Other_DeleteAllFiles = GenreConfig | Excute | 0x0012,	// 全ファイル削除
		Config_Other_SettingExport = GenreConfig | Excute | 0x0013,	// BES設定エクスポート
		Config_Other_SettingImport = GenreConfig | Excute | 0x0014,	// BES設定インポート
		Config_Other_RegisterRadargun = GenreConfig | Excute | 0x0015,	// レーダーガン登録/更新
		Config_Other_FactoryDefault = GenreConfig | Excute | 0x0016,	// 工場出荷状態に戻す
		Config_Other_ClearPersonalInfo = GenreConfig | Excute | 0x0017,	// 個人情報クリア
		Config_Other_ServiceLog = GenreConfig | Excute | 0x0018,	// サービスログ生成
        /// <summary>
        /// Config_Administrator uses Update even though it sits among Excute entries, giving
        /// 0x87030019.
        /// </summary>
        Config_Administrator = GenreConfig | Update | 0x0019,		// 設定管理者制約
        Config_Other_ExportRecorderSetting = GenreConfig | Excute | 0x001A,	// 録画機設定情報出力
        Config_Other_UpdateCameraFirmware = GenreConfig | Excute | 0x001B,            // カメラファームを更新する

        // FE(FESDK)の設定ログが使う名前: 上の設定画面の種別と同じ値
        None = OpeKindNothing,
        /// <summary>
        /// An enum value with several names formats through ToString as any one of them. Text
        /// produced from an aliased value may therefore show either name.
        /// </summary>
        VideoAllocationSetting = Config_Video,
        AudioAllocationSetting = Config_Audio,
        RecordSetting = Config_RecPlay,
        TimeSetting = Config_DateTime,
        OfficerInfo = Config_Register,
        /// <summary>
        /// Aliases chain: ChangeCPInformation = OfficerInfo = Config_Register = 0x87030006.
        /// </summary>
        ChangeCPInformation = OfficerInfo,
        TriggerSetting = Config_Trigger,
        OSDSetting = Config_OSD,
        CameraSetting = Config_Camera,
        RadarGunSetting = Config_Radar,
        /// <summary>
        /// RadarGunSetting and ChangeRadarSetting both equal Config_Radar (0x8703000A).
        /// RadrGunSetting on the next line equals Live_TargetSpeed (0x81030014), a code in the live
        /// genre.
        /// </summary>
        ChangeRadarSetting = Config_Radar,
        RadrGunSetting = Live_TargetSpeed,		// ライブ画面での速度設定
        GPSSetting = Config_GPS,
        NetworkSetting = Config_Network,
        OtherOperationSetting = Config_Service,
        SecuritySetting = Config_Administrator,
        AutoBackup = Upload_Auto,
        /// <summary>
        /// FIRMVERSIONUP equals Config_Other_UpdateCameraFirmware, 0x8701001B.
        /// </summary>
        FIRMVERSIONUP = Config_Other_UpdateCameraFirmware,
        // FEアプリケーション設定
        Fe_Setting_AdminPassword_Change = GenreConfig | Update | 0x001C,
        Fe_Setting_AdminSet_Change = GenreConfig | Update | 0x001D,
        Fe_Setting_DataManagement_Change = GenreConfig | Update | 0x001E,
        Fe_Setting_Communication_Change = GenreConfig | Update | 0x001F,
        Fe_Setting_Other_Change = GenreConfig | Update | 0x0020,
        TimeContinue = GenreConfig | Update | 0x0021,
        Continue24 = GenreConfig | Update | 0x0022,
        WarningSoundChange = GenreConfig | Update | 0x0023,
        /// <summary>
        /// OffWarningSoundChange = 0x87030024, the highest detail number in GenreConfig.
        /// </summary>
        OffWarningSoundChange = GenreConfig | Update | 0x0024,


        /*--------------------------------
        　管理者共通機能種別(19:1-O)
        　--------------------------------*/

        OpeKindGenereUsers = 7 << 24,

		/// <summary>
		/// 7 &lt;&lt; 24 = 0x07000000, and adding 1 &lt;&lt; 16 gives OpeKindGenereUsersRegist =
		/// 0x07010000.
		/// </summary>
		OpeKindGenereUsersRegist = OpeKindGenereUsers + (1 << 16),
		/// <summary>
		/// Detail entries add a small offset to their sub-category: RegistAdd = 0x07010001 through
		/// RegistSyncAD = 0x07010005.
		/// </summary>
		OpeKindGenereUsersRegistAdd = OpeKindGenereUsersRegist + 1,
		OpeKindGenereUsersRegistDel = OpeKindGenereUsersRegist + 2,
		OpeKindGenereUsersRegistExp = OpeKindGenereUsersRegist + 3,
		OpeKindGenereUsersRegistImp = OpeKindGenereUsersRegist + 4,
		OpeKindGenereUsersRegistSyncAD = OpeKindGenereUsersRegist + 5,

		OpeKindGenereUsersChange = OpeKindGenereUsers + (2 << 16),

		/// <summary>
		/// Sub-category numbers count within a group. Here 3 &lt;&lt; 16 gives 0x07030000, whose
		/// second byte equals Update's though the entry is a control sub-category, so the phase
		/// constants cannot decode these groups.
		/// </summary>
		OpeKindGenereUsersControl = OpeKindGenereUsers + (3 << 16),
		OpeKindGenereUsersLogin = OpeKindGenereUsersControl + 1,
		OpeKindGenereUsersLogout = OpeKindGenereUsersControl + 2,

		/// <summary>
		/// OpeKindGenereUsersBWCChange = 0x07030003, after login (+1) and logout (+2). The
		/// BWCShiftChange alias below reuses it.
		/// </summary>
		OpeKindGenereUsersBWCChange = OpeKindGenereUsersControl + 3,

		/*--------------------------------
		　コンテンツ管理共通機能種別(19:7-O)
		　--------------------------------*/

		OpeKindGenereContents = 8 << 24,

		/// <summary>
		/// Contents group: 8 &lt;&lt; 24 = 0x08000000, and Regist = 0x08010000.
		/// </summary>
		OpeKindGenereContentsRegist = OpeKindGenereContents + (1 << 16),
		/// <summary>
		/// 1 + 8 gives 0x08010009, one above RegistDel (0x08010008) and two above RegistLive
		/// (0x08010007).
		/// </summary>
		OpeKindGenereContentsRegistAdd = OpeKindGenereContentsRegist + 1 + 8,
		OpeKindGenereContentsRegistDel = OpeKindGenereContentsRegist + 8,
		OpeKindGenereContentsRegistLive = OpeKindGenereContentsRegist + 7,

		OpeKindGenereContentsChange = OpeKindGenereContents + (2 << 16),

		OpeKindGenereContentsAdd = OpeKindGenereContents + (3 << 16),

		OpeKindGenereContentsDel = OpeKindGenereContents + (4 << 16),

		/// <summary>
		/// Export = 0x08050000, with Download, DVD, WMV and WcamExportDVD at +1 to +4. The
		/// ExportAV, DVDBurnAV, MediaPlayerAV and DVDBurnWcam aliases reuse these.
		/// </summary>
		OpeKindGenereContentsExport = OpeKindGenereContents + (5 << 16),
		OpeKindGenereContentsExportDownload = OpeKindGenereContentsExport + 1,
		OpeKindGenereContentsExportDVD = OpeKindGenereContentsExport + 2,
        OpeKindGenereContentsExportWMV = OpeKindGenereContentsExport + 3,
        OpeKindGenereContentsWcamExportDVD = OpeKindGenereContentsExport + 4,

        OpeKindGenereContentsImport = OpeKindGenereContents + (6 << 16),

		OpeKindGenereContentsPlay = OpeKindGenereContents + (7 << 16),

		/// <summary>
		/// 0x08000000 + (8 &lt;&lt; 16) = 0x08080000.
		/// </summary>
		OpeKindGenereContentsIntegritycheck = OpeKindGenereContents + (8 << 16),

        /// <summary>
        /// Sub-category 10 gives 0x080A0000.
        /// </summary>
        OpeKindGenereContentsEditMetaInformation = OpeKindGenereContents + (10 << 16),

		OpeKindGenereContentsParam = OpeKindGenereContents + (11 << 16),
		OpeKindGenereContentsParamAdd = OpeKindGenereContentsParam + 1,
		OpeKindGenereContentsParamDel = OpeKindGenereContentsParam + 2,

        OpeKindGenereContentsWcamPlay = OpeKindGenereContents + (12 << 16),

        OpeKindGenereContentsWcamIntegrityCheck = OpeKindGenereContents + (13 << 16),

        OpeKindGenereContentsNonAVIntegrityCheck = OpeKindGenereContents + (14 << 16),

        /// <summary>
        /// Sub-category 15 (0x080F0000) holds several actions told apart by the low byte:
        /// ClipRedactStart +0, ClipRedactEnd +1, Publish +2, EditRequestInformation +3,
        /// EditReference +4, PlayMP4 +5 (0x080F0005).
        /// </summary>
        OpeKindGenereContentsClipRedactStart = OpeKindGenereContents + (15 << 16),
        OpeKindGenereContentsClipRedactEnd = OpeKindGenereContents + (15 << 16) + 1,

        OpeKindGenereContentsPublish = OpeKindGenereContents + (15 << 16) + 2,
        OpeKindGenereContentsEditRequestInformation = OpeKindGenereContents + (15 << 16) + 3,
        OpeKindGenereContentsEditReference = OpeKindGenereContents + (15 << 16) + 4,
        OpeKindGenereContentsPlayMP4 = OpeKindGenereContents + (15 << 16) + 5,

        /*--------------------------------
		　グループ管理共通機能種別(19:8-O)
		　--------------------------------*/

		OpeKindGenereGroups = 9 << 24,

		/// <summary>
		/// Groups: 9 &lt;&lt; 24 = 0x09000000, and Regist = 0x09010000. Add through SyncAD sit at
		/// +1 to +5, the same offsets as in the users group.
		/// </summary>
		OpeKindGenereGroupsRegist = OpeKindGenereGroups + (1 << 16),
		OpeKindGenereGroupsRegistAdd = OpeKindGenereGroupsRegist + 1,
		OpeKindGenereGroupsRegistDel = OpeKindGenereGroupsRegist + 2,
		OpeKindGenereGroupsRegistExp = OpeKindGenereGroupsRegist + 3,
		OpeKindGenereGroupsRegistImp = OpeKindGenereGroupsRegist + 4,
		OpeKindGenereGroupsRegistSyncAD = OpeKindGenereGroupsRegist + 5,

		OpeKindGenereGroupsChange = OpeKindGenereGroups + (2 << 16),

		OpeKindGenereGroupsMember = OpeKindGenereGroups + (3 << 16),
		OpeKindGenereGroupsMemberAdd = OpeKindGenereGroupsMember + 1,
		OpeKindGenereGroupsMemberDel = OpeKindGenereGroupsMember + 2,


		/*--------------------------------
		　証跡管理共通機能種別(19:9-O)
		　--------------------------------*/

		OpeKindGenereEvidence = 10 << 24,
		/// <summary>
		/// Evidence: 10 &lt;&lt; 24 = 0x0A000000 and Regist = 0x0A010000.
		/// OpeKindGenereEvidenceCheck (0x0A030000) is reused by ICVEvidenceEvaluation.
		/// </summary>
		OpeKindGenereEvidenceRegist = OpeKindGenereEvidence + (1 << 16),
		OpeKindGenereEvidenceRegistAdd = OpeKindGenereEvidenceRegist + 1,
		OpeKindGenereEvidenceRegistDel = OpeKindGenereEvidenceRegist + 2,

		OpeKindGenereEvidenceChange = OpeKindGenereEvidence + (2 << 16),

		OpeKindGenereEvidenceCheck = OpeKindGenereEvidence + (3 << 16),

		/*----------------------------------
		　分類一覧管理共通機能種別(19:10-O)
		　----------------------------------*/

		OpeKindGenereClassify = 11 << 24,
		/// <summary>
		/// Classify: 11 &lt;&lt; 24 = 0x0B000000, Regist = 0x0B010000, and RegistAdd = 0x0B010001.
		/// </summary>
		OpeKindGenereClassifyRegist = OpeKindGenereClassify + (1 << 16),
		OpeKindGenereClassifyRegistAdd = OpeKindGenereClassifyRegist + 1,
		OpeKindGenereClassifyRegistDel = OpeKindGenereClassifyRegist + 2,

		OpeKindGenereClassifyChange = OpeKindGenereClassify + (2 << 16),                                                               

		/*------------------------------------
		　事件番号管理共通機能種別(19:11-O)
		　------------------------------------*/

		OpeKindGenereCaseFile = 12 << 24,
		/// <summary>
		/// Case file: 12 &lt;&lt; 24 = 0x0C000000, Regist = 0x0C010000, and Change = 0x0C020000.
		/// </summary>
		OpeKindGenereCaseFileRegist = OpeKindGenereCaseFile + (1 << 16),
		OpeKindGenereCaseFileRegistAdd = OpeKindGenereCaseFileRegist + 1,
		OpeKindGenereCaseFileRegistDel = OpeKindGenereCaseFileRegist + 2,

		OpeKindGenereCaseFileChange = OpeKindGenereCaseFile + (2 << 16),

		/*-----------------------------------
		　システム管理共通機能種別(19:12-O)
		　-----------------------------------*/

		OpeKindGenereSystem							= 13 << 24,

		/// <summary>
		/// System: 13 &lt;&lt; 24 = 0x0D000000, and Regist = 0x0D010000.
		/// </summary>
		OpeKindGenereSystemRegist					= OpeKindGenereSystem + (1 << 16),

		/// <summary>
		/// OpeKindGenereSystemSet = 0x0D020000, with details at +1 to +10, including the
		/// request-type entries. For example, SetSSDPassword = 0x0D02000A.
		/// </summary>
		OpeKindGenereSystemSet						= OpeKindGenereSystem + ( 2 << 16 ),
		OpeKindGenereSystemSetDrive					= OpeKindGenereSystemSet + 1,
		OpeKindGenereSystemSetNetwork				= OpeKindGenereSystemSet + 2,
		OpeKindGenereSystemSetSchedule				= OpeKindGenereSystemSet + 3,
		OpeKindGenereSystemSetPassword				= OpeKindGenereSystemSet + 4,
		OpeKindGenereSystemSetSysConfig             = OpeKindGenereSystemSet + 5,
		OpeKindGenereSystemSetOther					= OpeKindGenereSystemSet + 6,

		OpeKindGenereRequestTypeRegistAdd			= OpeKindGenereSystemSet + 7,
		OpeKindGenereRequestTypeRegistDel			= OpeKindGenereSystemSet + 8,

		OpeKindGenereRegisterEventOffloadRule		= OpeKindGenereSystemSet + 9,			//Add MSSP4.2
		OpeKindGenereSystemSetSSDPassword			= OpeKindGenereSystemSet + 10,			//Add V2.6.1.1

		/// <summary>
		/// OpeKindGenereSystemRanReport = 0x0D030000, which the PrintCollectionData alias reuses.
		/// </summary>
		OpeKindGenereSystemRanReport				= OpeKindGenereSystem + ( 3 << 16 ),

		/*---------------------------------
		　端末管理共通機能種別(19:13-O)
		　---------------------------------*/

		OpeKindGenereMachine = 14 << 24,

		/// <summary>
		/// Machine: 14 &lt;&lt; 24 = 0x0E000000. Sub-categories 1 to 14 are written in decimal,
		/// e.g. ExecuteUpdate = 0x0E0E0000.
		/// </summary>
		OpeKindGenereMachineRegist = OpeKindGenereMachine + (1 << 16),
		OpeKindGenereMachineRegistAdd = OpeKindGenereMachineRegist + 1,
		OpeKindGenereMachineRegistDel = OpeKindGenereMachineRegist + 2,

		OpeKindGenereMachineChange = OpeKindGenereMachine + (2 << 16),

		OpeKindGenereMachineGroupRegist = OpeKindGenereMachine + (3 << 16),
		OpeKindGenereMachineGroupRegistAdd = OpeKindGenereMachineGroupRegist + 1,
		OpeKindGenereMachineGroupRegistDel = OpeKindGenereMachineGroupRegist + 2,

		OpeKindGenereMachineGroupChange = OpeKindGenereMachine + (4 << 16),

		OpeKindGenereMachineSoftRegist = OpeKindGenereMachine + (5 << 16),
		OpeKindGenereMachineSoftRegistAdd = OpeKindGenereMachineSoftRegist + 1,
		OpeKindGenereMachineSoftRegistDel = OpeKindGenereMachineSoftRegist + 2,

		OpeKindGenereMachineSoftChange = OpeKindGenereMachine + (6 << 16),

		OpeKindGenereMachineReleaseRegist = OpeKindGenereMachine + (7 << 16),
		OpeKindGenereMachineReleaseRegistAdd = OpeKindGenereMachineReleaseRegist + 1,
		OpeKindGenereMachineReleaseRegistDel = OpeKindGenereMachineReleaseRegist + 2,

		OpeKindGenereMachineReleaseChange = OpeKindGenereMachine + (8 << 16),

		OpeKindGenereMachineInstallRegist = OpeKindGenereMachine + (9 << 16),
		OpeKindGenereMachineInstallRegistAdd = OpeKindGenereMachineInstallRegist + 1,
		OpeKindGenereMachineInstallRegistDel = OpeKindGenereMachineInstallRegist + 2,

		OpeKindGenereMachineInstallChange = OpeKindGenereMachine + (10 << 16),

		OpeKindGenereMachineReleaseGetModule = OpeKindGenereMachine + (11 << 16),

		OpeKindGenereMachineGroupAssign = OpeKindGenereMachine + (12 << 16),

		OpeKindGenereMachineGroupRemove = OpeKindGenereMachine + (13 << 16),

		OpeKindGenereMachineExecuteUpdate = OpeKindGenereMachine + (14 << 16),

        /// <summary>
        /// 0x0F &lt;&lt; 16 is sub-category 15, giving 0x0E0F0000. The QRCode entry at +5 is
        /// 0x0E0F0005, which CreateQR4URL reuses.
        /// </summary>
        OpeKindGenereMachineWearableCam = OpeKindGenereMachine + (0x0F << 16),
        OpeKindGenereMachineWearableCamRegist = OpeKindGenereMachineWearableCam + 0x01,
        OpeKindGenereMachineWearableCamUpdate = OpeKindGenereMachineWearableCam + 0x02,
        OpeKindGenereMachineWearableCamTimeSync = OpeKindGenereMachineWearableCam + 0x03,
        OpeKindGenereMachineWearableCamDelete = OpeKindGenereMachineWearableCam + 0x04,
        OpeKindGenereMachineWearableCamQRCode = OpeKindGenereMachineWearableCam + 0x05,


        /*---------------------------------
		　リモートストリーミング(19:14-O)
		　---------------------------------*/

		OpeKindGenereStreaming = 15 << 24,

		/// <summary>
		/// Streaming: 15 &lt;&lt; 24 = 0x0F000000. Start = 0x0F010000 and Stop = 0x0F020000 carry
		/// no detail offset.
		/// </summary>
		OpeKindGenereStreamingStart = OpeKindGenereStreaming + (1 << 16),
		OpeKindGenereStreamingStop = OpeKindGenereStreaming + (2 << 16),

		/// <summary>
		/// Recording start and stop share sub-category 3 and differ in the low byte: 0x0F030001 and
		/// 0x0F030002.
		/// </summary>
		OpeKindGenereStreamingRecStart = OpeKindGenereStreaming + (3 << 16) + 1,
		OpeKindGenereStreamingRecStop = OpeKindGenereStreaming + (3 << 16) + 2,

		OpeKindGenereStreamingChangeCamera = OpeKindGenereStreaming + (4 << 16),

        // BEC(BECOutputLog)のログが使う名前: 上の種別と同じ値
        BECPlay = OpeKindGenereContentsPlay,
        IMakePlay = OpeKindGenereContentsPlayMP4,
        WcamViewer = OpeKindGenereContentsWcamPlay,
        PrintCollectionData = OpeKindGenereSystemRanReport,
        ExportAV = OpeKindGenereContentsExportDownload,
        ImportSysFiles = OpeKindGenereContentsImport,
        MediaPlayerAV = OpeKindGenereContentsExportWMV,
        DVDBurnAV = OpeKindGenereContentsExportDVD,
        DVDBurnWcam = OpeKindGenereContentsWcamExportDVD,
        ICVEvidenceEvaluation = OpeKindGenereEvidenceCheck,
        BWCShiftChange = OpeKindGenereUsersBWCChange,
        CreateQR4URL = OpeKindGenereMachineWearableCamQRCode,

        /*---------------------------------
        　ファイル移行(19:16-M)
        　---------------------------------*/

        OpeKindGenreMigration = 16 << 24,

	    /// <summary>
	    /// Migration: 16 &lt;&lt; 24 = 0x10000000, Common = 0x10010000, and CommonRep = 0x10010001.
	    /// </summary>
	    OpeKindGenreMigrationCommon = OpeKindGenreMigration + (1 << 16),
	    OpeKindGenreMigrationCommonRep = OpeKindGenreMigrationCommon + 1,

       /*---------------------------------
        　ファイル移行(19:17-O)
        　---------------------------------*/

        OpeKindMoveFiles = 32 << 24,

        /// <summary>
        /// 32 &lt;&lt; 24 = 0x20000000. These entries add the offset straight to the group with no
        /// sub-category byte, giving 0x20000001 and 0x20000002.
        /// </summary>
        OpeKindMoveFilesToLibrary = OpeKindMoveFiles + 1,
        OpeKindMoveFilesToUnmanaged = OpeKindMoveFiles + 2,
        // AVViewer(012)の操作ログが使う名前: 上の種別と同じ値
        DATA_ADD = OpeKindGenereContentsAdd,
        DATA_EDIT = OpeKindGenereContentsChange,
        DATA_DELETE = OpeKindGenereContentsDel,
        SNAPSHOT_CREATE = Archive_SnapshotAdd,
        SNAPSHOT_MEMO = Archive_SnapshotUpdate,
        SNAPSHOT_EMAILSEND = Archive_SnapshotEmail,
        BOOKMARK_ADD = Archive_BookmarkAdd,
        BOOKMARK_EDIT = Archive_BookmarkUpdate,
        CLASSIFY_ADD = Archive_ClassifyAdd,
        CLASSIFY_EVENT_EDIT = Archive_ClassifyUpdate,
        CASEFILENUMBER_ADMIN_ADD = Archive_CaseFileNumberAdd,
        CASEFILENUMBER_EDIT = Archive_CaseFileNumber,
        /// <summary>
        /// ACCESS_ANALYSIS equals Archive_WcamExistsAdd, 0x82020018.
        /// </summary>
        ACCESS_ANALYSIS = Archive_WcamExistsAdd,
    }
}
