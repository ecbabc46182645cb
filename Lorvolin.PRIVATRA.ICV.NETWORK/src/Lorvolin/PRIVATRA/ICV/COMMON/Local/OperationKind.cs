/*
 * Enumerates operation kinds as 32-bit codes split into four bytes (genre, first condition, second
 * condition and detail), each isolated with its OpeKind*Mask. For Live_Bookmark, 0x81020002 &
 * OpeKindGenreMask gives GenreLive and & OpeKindFirstMask gives Create, leaving detail 2. Codes
 * from Login to Config use genre bytes 0x80–0x87 and first bytes taken from the
 * Excute/Create/Update/Delete values. The later groups use genre bytes from 0x07 to 0x20, number
 * their first byte per group, and often OR a detail onto a group value. No operation member sets
 * the second-condition byte.
 */
namespace Lorvolin.PRIVATRA.ICV.COMMON.Local {
    #region OperationKind
    /// <summary>操作種別</summary>
    internal enum OperationKind : uint {
        /// <summary>不明</summary>
        OpeKindNothing = 0x00000000,
        /// <summary>操作種別マスク</summary>
        OpeKindGenreMask = 0xFF000000,
        /// <summary>動作第１条件マスク</summary>
        OpeKindFirstMask = 0x00FF0000,
        /// <summary>動作第２条件マスク</summary>
        OpeKindSecondMask = 0x0000FF00,
        /// <summary>動作第３条件マスク</summary>
        OpeKindDetailMask = 0x000000FF,

        /// <summary>機能ジャンル：ログイン</summary>
        GenreLogin = 0x80000000,
        /// <summary>機能ジャンル：ライブ</summary>
        GenreLive = 0x81000000,
        /// <summary>機能ジャンル：再生</summary>
        GenreArchive = 0x82000000,
        /// <summary>機能ジャンル：アップロード</summary>
        GenreUpload = 0x83000000,
        /// <summary>機能ジャンル：エクスポート</summary>
        GenreExport = 0x84000000,
        /// <summary>機能ジャンル：ＤＶＤに書き込む</summary>
        GenreDVDBurn = 0x85000000,
        /// <summary>機能ジャンル：リストア</summary>
        GenreRestore = 0x86000000,
        /// <summary>機能ジャンル：設定変更</summary>
        GenreConfig = 0x87000000,
        /// <summary>動作第１条件：実行</summary>
        Excute = 0x00010000,
        /// <summary>動作第１条件：作成</summary>
        Create = 0x00020000,
        /// <summary>動作第１条件：変更</summary>
        Update = 0x00030000,
        /// <summary>動作第１条件：削除</summary>
        Delete = 0x00040000,
        /// <summary>
        /// Has no genre byte: masking with OpeKindGenreMask gives 0, which matches none of the
        /// Genre values, while OpeKindFirstMask gives 0x00030000 (the Update value) and the detail
        /// byte is 1.
        /// </summary>
        VPUConnection = 0x00030001,

        #region 機能：ログイン
        /// <summary>
        /// GenreLogin | Update | 1. With a uint underlying type, this code and every code from
        /// 0x80000000 up turns negative if cast to int; for example, 0x80030001 becomes
        /// -2147287039.
        /// </summary>
        Login_Transition = 0x80030001,
        /// <summary>
        /// GenreLogin | Excute | 2; the detail byte continues the count from Login_Transition even
        /// though the first condition differs.
        /// </summary>
        Login_OK = 0x80010002,
        #endregion

        #region 機能：ライブ
        /// <summary>画面遷移</summary>
        Live_Transition = 0x81030001,
        /// <summary>ブックマークの追加</summary>
        Live_Bookmark = 0x81020002,
        /// <summary>スナップショット</summary>
        Live_Snapshot = 0x81020003,
        /// <summary>スナップショットのメール送信</summary>
        Live_SnapshotEmail = 0x81020004,
        /// <summary>音声のミュート</summary>
        Live_AudioMute = 0x81030005,
        /// <summary>音声出力テスト</summary>
        Live_AudioTest = 0x81030006,
        /// <summary>音声の切り替え</summary>
        Live_Audio2Select = 0x81030007,
        /// <summary>カメラの切り替え</summary>
        Live_Camera = 0x81030008,
        /// <summary>自動ズーム調整</summary>
        Live_AutoZoom = 0x81010009,
        /// <summary>ズームイン（広角から望遠へ）</summary>
        Live_ZoomIn = 0x8101000A,
        /// <summary>ズームアウト（望遠から広角へ）</summary>
        Live_ZoomOut = 0x8101000B,
        /// <summary>近側にフォーカス調整</summary>
        Live_NearFocus = 0x8101000C,
        /// <summary>遠側にフォーカス調整</summary>
        Live_FarFocus = 0x8101000D,
        /// <summary>自動フォーカス調整</summary>
        Live_AutoFocus = 0x8101000E,
        /// <summary>LPR再生</summary>
        Live_LPR = 0x8103000F,
        /// <summary>撮影状態の変更</summary>
        Live_RecordState = 0x81030010,
        /// <summary>警官情報設定</summary>
        Live_OfficerInfo = 0x81030011,
        /// <summary>ビデオの切り替え</summary>
        Live_Video = 0x81030012,
        /// <summary>Tag情報の強制分類(FREE)</summary>
        Live_ForceClassify = 0x81020013,
        /// <summary>Ticker速度の設定</summary>
        Live_TargetSpeed = 0x81030014,
        /// <summary>Last Error Log Level</summary>
        Live_LastErrorLog = 0x81010015,
        /// <summary>Presetプリセット変更(FREE)</summary>
        Live_Preset = 0x81030016,
        #endregion

        #region 機能：再生
        /// <summary>画面遷移</summary>
        Archive_Transition = 0x82030001,
        /// <summary>ブックマークの追加</summary>
        Archive_BookmarkAdd = 0x82020002,
        /// <summary>ブックマークの更新</summary>
        Archive_BookmarkUpdate = 0x82030003,
        /// <summary>スナップショットの追加</summary>
        Archive_SnapshotAdd = 0x82020004,
        /// <summary>スナップショットの更新</summary>
        Archive_SnapshotUpdate = 0x82030005,
        /// <summary>スナップショットのメール送信</summary>
        Archive_SnapshotEmail = 0x82020006,
        /// <summary>音声出力設定の変更</summary>
        Archive_AudioOutput = 0x82030007,
        /// <summary>再生</summary>
        Archive_StartPlay = 0x82010008,
        /// <summary>停止</summary>
        Archive_StopPlay = 0x82010009,
        /// <summary>早送り</summary>
        Archive_FastForeword = 0x8201000A,
        /// <summary>巻戻し</summary>
        Archive_FastRewind = 0x8201000B,
        /// <summary>Skip</summary>
        Archive_NextSkip = 0x8201000C,
        /// <summary>Rewind</summary>
        Archive_PreviousSkip = 0x8201000D,
        /// <summary>スロー送り</summary>
        Archive_SlowForeword = 0x8201000E,
        /// <summary>スロー戻し</summary>
        Archive_SlowRewind = 0x8201000F,
        /// <summary>コマ送り</summary>
        Archive_FrameForeword = 0x82010010,
        /// <summary>コマ戻し</summary>
        Archive_FrameRewind = 0x82010011,
        /// <summary>Quick Replay</summary>
        Archive_QuickReplay = 0x82010012,
        /// <summary>分類の追加</summary>
        Archive_ClassifyAdd = 0x82020013,
        /// <summary>分類の更新</summary>
        Archive_ClassifyUpdate = 0x82030014,
        /// <summary>事案ファイル番号選択</summary>
        Archive_CaseFileNumber = 0x82030015,
        /// <summary>Last Error Log Level</summary>
        Archive_LastErrorLog = 0x82010016,
        /// <summary>事案ファイル番号ＦＲＥＥ登録</summary>
        Archive_CaseFileNumberAdd = 0x82020017,
        /// <summary>W-CAM動画有無ＦＲＥＥ登録</summary>
        Archive_WcamExistsAdd = 0x82020018,
        #endregion

        #region 機能：アップロード
        /// <summary>画面遷移</summary>
        Upload_Transition = 0x83030001,
        /// <summary>自動アップロード開始／停止</summary>
        Upload_Auto = 0x83010002,
        /// <summary>手動アップロード開始</summary>
        Upload_ManualStart = 0x83010003,
        /// <summary>手動アップロード停止</summary>
        Upload_ManualStop = 0x83010004,
        /// <summary>手動アップロードファイル</summary>
        Upload_ManualFile = 0x83010005,
        #endregion

        #region 機能：エクスポート
        /// <summary>画面遷移</summary>
        Export_Transition = 0x84030001,
        /// <summary>ファイルエクスポート開始／停止</summary>
        Export_Start = 0x84010002,
        /// <summary>ファイルエクスポート停止</summary>
        Export_Stop = 0x84010003,
        /// <summary>エクスポートファイル</summary>
        Export_File = 0x84010004,
        /// <summary>エクスポートファイル削除</summary>
        Export_FileDelete = 0x84010005,
        #endregion

        #region 機能：ＤＶＤに書き込む
        /// <summary>画面遷移</summary>
        DVDBurn_Transition = 0x85030001,
        /// <summary>ＤＶＤ書き込み開始／停止</summary>
        DVDBurn_Start = 0x85010002,
        /// <summary>ＤＶＤ書き込み停止</summary>
        DVDBurn_Stop = 0x85010003,
        /// <summary>ＤＶＤ書き込みファイル</summary>
        DVDBurn_File = 0x85010004,
        /// <summary>ＤＶＤ書き込みファイル削除</summary>
        DVDBurn_FileDelete = 0x85010005,
        #endregion

        #region 機能：リストア
        /// <summary>画面遷移</summary>
        Restore_Transition = 0x86030001,
        /// <summary>リストア開始／停止</summary>
        Restore_Start = 0x86030002,
        /// <summary>リストア停止</summary>
        Restore_Stop = 0x86030003,
        #endregion

        #region 機能：設定
        /// <summary>画面遷移</summary>
        Config_Transition = 0x87030001,
        /// <summary>撮影設定</summary>
        Config_Video = 0x87030002,
        /// <summary>音声設定</summary>
        Config_Audio = 0x87030003,
        /// <summary>再生設定</summary>
        Config_RecPlay = 0x87030004,
        /// <summary>時刻設定</summary>
        Config_DateTime = 0x87030005,
        /// <summary>登録事項設定</summary>
        Config_Register = 0x87030006,
        /// <summary>トリガー設定</summary>
        Config_Trigger = 0x87030007,
        /// <summary>ＯＳＤ設定</summary>
        Config_OSD = 0x87030008,
        /// <summary>カメラ設定</summary>
        Config_Camera = 0x87030009,
        /// <summary>レーダー設定</summary>
        Config_Radar = 0x8703000A,
        /// <summary>ＧＰＳ設定</summary>
        Config_GPS = 0x8703000B,
        /// <summary>ファイル転送設定</summary>
        Config_FileTransfer = 0x8703000C,
        /// <summary>サービス設定</summary>
        Config_Service = 0x8703000D,
        /// <summary>ネットワーク設定</summary>
        Config_Network = 0x8703000E,
        /// <summary>
        /// GenreConfig | Update | 0x19. Within the Config genre the detail byte runs 0x01–0x1B with
        /// no repeats, so Update and Excute entries interleave: 0x0F–0x18 and 0x1A–0x1B take
        /// Excute.
        /// </summary>
        Config_Administrator = 0x87030019,

        /// <summary>時刻同期</summary>
        Config_Other_SynchronizeTime = 0x8701000F,
        /// <summary>アップデート</summary>
        Config_Other_UpdateVPUFirmware = 0x87010010,
        /// <summary>データメディアのフォーマット</summary>
        Config_Other_FormatMedia = 0x87010011,
        /// <summary>全ファイルの削除</summary>
        Config_Other_DeleteAllFiles = 0x87010012,
        /// <summary>設定項目のエクスポート</summary>
        Config_Other_SettingExport = 0x87010013,
        /// <summary>設定項目のインポート</summary>
        Config_Other_SettingImport = 0x87010014,
        /// <summary>レーダガン登録</summary>
        Config_Other_RegisterRadargun = 0x87010015,
        /// <summary>出荷状態に戻す</summary>
        Config_Other_FactoryDefault = 0x87010016,
        /// <summary>本体保存情報の消去</summary>
        Config_Other_ClearPersonalInfo = 0x87010017,
        /// <summary>サービスログファイル作成</summary>
        Config_Other_ServiceLog = 0x87010018,
        /// <summary>設定情報エクスポート(レコーダ)</summary>
        Config_Other_ExportRecorderSetting = 0x8701001A,
        /// <summary>カメラファームウェア更新</summary>
        Config_Other_UpdateCameraFirmware = 0x8701001B,
        #endregion

        #region 機能：UserControl
        /// <summary>
        /// Genre byte 0x07. From here on, genre bytes lack the high bit that GenreLogin–GenreConfig
        /// set, and no Genre constant above matches them.
        /// </summary>
        OpeKindGenereUsers = 0x07000000,//操作種別グループ：ユーザ管理
        /// <summary>
        /// First byte 0x01 equals Excute, yet this group labels it creation. Here the first byte
        /// numbers sub-groups (01 create, 02 update, 03 execute), so it cannot be read against
        /// Excute/Create/Update/Delete.
        /// </summary>
        OpeKindGenereUsersRegist = 0x07010000,//操作種別グループ：ユーザ管理/作成
        /// <summary>
        /// Inside an enum declaration, other members act as uint constants, so this OR yields
        /// 0x07010001 without a cast.
        /// </summary>
        OpeKindGenereUsersRegistAdd = (OpeKindGenereUsersRegist | 0x00000001),//動作第３条件：追加/作成、追加、
        OpeKindGenereUsersRegistDel = (OpeKindGenereUsersRegist | 0x00000002),//動作第３条件：削除/作成、削除、
        OpeKindGenereUsersRegistExp = (OpeKindGenereUsersRegist | 0x00000003),//動作第３条件：ユーザリストを出力/作成、ユーザリストを出力、
        OpeKindGenereUsersRegistImp = (OpeKindGenereUsersRegist | 0x00000004),//動作第３条件：ユーザリストを読込み/作成、ユーザリストを読込み、
        /// <summary>
        /// Detail 5 gives 0x07010005; the Add through SyncAD members take details 1 to 5 in order.
        /// </summary>
        OpeKindGenereUsersRegistSyncAD = (OpeKindGenereUsersRegist | 0x00000005),//動作第３条件：AD情報を読込み/作成、AD情報を読込み、
        /// <summary>
        /// The update sub-group 0x07020000 has no detail members and is used as is.
        /// </summary>
        OpeKindGenereUsersChange = 0x07020000,//操作種別グループ：ユーザ管理/更新
        OpeKindGenereUsersControl = 0x07030000,//操作種別グループ：ユーザ管理/実行
        /// <summary>
        /// 0x07030001; Logout and BWCChange follow as 0x07030002 and 0x07030003.
        /// </summary>
        OpeKindGenereUsersLogin = (OpeKindGenereUsersControl | 0x00000001),//動作第３条件：ログオン/実行、ログオン、
        OpeKindGenereUsersLogout = (OpeKindGenereUsersControl | 0x00000002),//動作第３条件：ログオフ/実行、ログオフ、
        OpeKindGenereUsersBWCChange = (OpeKindGenereUsersControl | 0x00000003),//動作第３条件：BWCモード変更/実行、BWCモード変更、
        #endregion

        #region 機能：ContentsControl
        /// <summary>
        /// Genre byte 0x08, the content-management group.
        /// </summary>
        OpeKindGenereContents = 0x08000000,//操作種別グループ：映像管理
        OpeKindGenereContentsRegist = 0x08010000,//操作種別グループ：映像管理/作成
        /// <summary>
        /// Details here run downward: Add is 0x08010009, Del 0x08010008 and Live 0x08010007.
        /// </summary>
        OpeKindGenereContentsRegistAdd = (OpeKindGenereContentsRegist | 0x00000009),//動作第３条件：追加/作成、追加、
        OpeKindGenereContentsRegistDel = (OpeKindGenereContentsRegist | 0x00000008),//動作第３条件：削除/作成、削除、
        OpeKindGenereContentsRegistLive = (OpeKindGenereContentsRegist | 0x00000007),//動作第３条件：ライブ録画追加/作成、ライブ録画追加、
        OpeKindGenereContentsChange = 0x08020000,//操作種別グループ：映像管理/更新
        /// <summary>
        /// Despite the name, this is the execute sub-group 0x08030000, not an add detail; Del below
        /// is sub-group 0x04.
        /// </summary>
        OpeKindGenereContentsAdd = 0x08030000,//操作種別グループ：映像管理/実行
        OpeKindGenereContentsDel = 0x08040000,//操作種別グループ：映像管理/削除
        OpeKindGenereContentsExport = 0x08050000,//操作種別グループ：映像管理/映像書出
        /// <summary>
        /// 0x08050001; DVD, WMV and WcamDVD take details 2, 3 and 4 under the same export
        /// sub-group.
        /// </summary>
        OpeKindGenereContentsExportDownload = (OpeKindGenereContentsExport | 0x00000001),//動作第３条件：ダウンロードフォルダ/映像書出、ダウンロードフォルダ、
        OpeKindGenereContentsExportDVD = (OpeKindGenereContentsExport | 0x00000002),//動作第３条件：DVD/映像書出、DVD、
        OpeKindGenereContentsExportWMV = (OpeKindGenereContentsExport | 0x00000003),//動作第３条件：WMV/映像書出、WMV、
        OpeKindGenereContentsWcamExportDVD = (OpeKindGenereContentsExport | 0x00000004),//動作第３条件：WcamDVD/映像書出、W-Cam DVD、
        OpeKindGenereContentsImport = 0x08060000,//操作種別グループ：映像管理/映像取込み
        OpeKindGenereContentsPlay = 0x08070000,//操作種別グループ：映像管理/再生
        /// <summary>
        /// Sub-group 0x08. No member uses 0x0809xxxx, so the next value jumps to 0x080A0000.
        /// </summary>
        OpeKindGenereContentsIntegritycheck = 0x08080000,//操作種別グループ：映像管理/完全性チェック
        OpeKindGenereContentsEditMetaInformation = 0x080A0000,//操作種別グループ：映像管理/メタ情報編集
        OpeKindGenereContentsParam = 0x080B0000,//操作種別グループ：映像管理/パラメータ
        /// <summary>
        /// 0x080B0001, with ParamDel at 0x080B0002.
        /// </summary>
        OpeKindGenereContentsParamAdd = (OpeKindGenereContentsParam | 0x00000001),//動作第３条件：追加/パラメータ、追加、
        OpeKindGenereContentsParamDel = (OpeKindGenereContentsParam | 0x00000002),//動作第３条件：削除/パラメータ、削除、
        OpeKindGenereContentsWcamPlay = 0x080C0000,//操作種別グループ：映像管理/W-Cam再生
        OpeKindGenereContentsWcamIntegrityCheck = 0x080D0000,//操作種別グループ：映像管理/W-Cam完全性チェック
        /// <summary>
        /// Sub-group 0x0E; ClipRedactStart below takes the next first-byte step, 0x0F.
        /// </summary>
        OpeKindGenereContentsNonAVIntegrityCheck = 0x080E0000,//操作種別グループ：映像管理/非AV完全性チェック
        /// <summary>
        /// Both a code in its own right and the base for the next five members, which OR details
        /// 1–5 onto it. For example, Publish is 0x080F0002, so masking any of the six with
        /// OpeKindFirstMask gives 0x000F0000.
        /// </summary>
        OpeKindGenereContentsClipRedactStart = 0x080F0000,//操作種別グループ：映像管理/クリップ・レダクション作成開始
        OpeKindGenereContentsClipRedactEnd = (OpeKindGenereContentsClipRedactStart | 0x00000001),//操作種別グループ：映像管理/クリップ・レダクション作成終了
        OpeKindGenereContentsPublish = (OpeKindGenereContentsClipRedactStart | 0x00000002),//操作種別グループ：映像管理/公開
        OpeKindGenereContentsEditRequestInformation = (OpeKindGenereContentsClipRedactStart | 0x00000003),//操作種別グループ：映像管理/編集依頼情報
        OpeKindGenereContentsEditReference = (OpeKindGenereContentsClipRedactStart | 0x00000004),//操作種別グループ：映像管理/に照会
        /// <summary>
        /// 0x080F0005, the highest content-management code.
        /// </summary>
        OpeKindGenereContentsPlayMP4 = (OpeKindGenereContentsClipRedactStart | 0x00000005),//操作種別グループ：映像管理/MP4データに照会
        #endregion

        #region 機能：GroupsControl
        /// <summary>
        /// Genre byte 0x09, with sub-groups 01 create, 02 update and 03 member.
        /// </summary>
        OpeKindGenereGroups = 0x09000000,//操作種別グループ：グループ管理
        OpeKindGenereGroupsRegist = 0x09010000,//操作種別グループ：グループ管理/作成
        OpeKindGenereGroupsRegistAdd = (OpeKindGenereGroupsRegist | 0x00000001),//動作第３条件：追加/作成、追加、
        OpeKindGenereGroupsRegistDel = (OpeKindGenereGroupsRegist | 0x00000002),//動作第３条件：削除/作成、削除、
        /// <summary>
        /// 0x09010003. Details 1–5 mirror the numbering of the user-management create members; for
        /// example, SyncAD is 5 in both.
        /// </summary>
        OpeKindGenereGroupsRegistExp = (OpeKindGenereGroupsRegist | 0x00000003),//動作第３条件：グループ/アクセス権限/作成、グループ/アクセス権限、
        OpeKindGenereGroupsRegistImp = (OpeKindGenereGroupsRegist | 0x00000004),//動作第３条件：グループ/アクセス権限読込み/作成、グループ/アクセス権限読込み、
        OpeKindGenereGroupsRegistSyncAD = (OpeKindGenereGroupsRegist | 0x00000005),//動作第３条件：AD情報を読込み/作成、AD情報を読込み、
        OpeKindGenereGroupsChange = 0x09020000,//操作種別グループ：グループ管理/更新
        /// <summary>
        /// Sub-group 0x03 here holds member add and remove rather than execution: MemberAdd is
        /// 0x09030001 and MemberDel is 0x09030002.
        /// </summary>
        OpeKindGenereGroupsMember = 0x09030000,//操作種別グループ：グループ管理/メンバー
        OpeKindGenereGroupsMemberAdd = (OpeKindGenereGroupsMember | 0x00000001),//動作第３条件：追加/メンバー、追加、
        OpeKindGenereGroupsMemberDel = (OpeKindGenereGroupsMember | 0x00000002),//動作第３条件：削除/メンバー、削除、
        #endregion

        #region 機能：EvidenceControl
        /// <summary>
        /// Genre byte 0x0A; RegistAdd and RegistDel are 0x0A010001 and 0x0A010002.
        /// </summary>
        OpeKindGenereEvidence = 0x0A000000,//操作種別グループ：証拠品情報
        OpeKindGenereEvidenceRegist = 0x0A010000,//操作種別グループ：証拠品情報/作成
        OpeKindGenereEvidenceRegistAdd = (OpeKindGenereEvidenceRegist | 0x00000001),//動作第３条件：追加/作成、追加、
        OpeKindGenereEvidenceRegistDel = (OpeKindGenereEvidenceRegist | 0x00000002),//動作第３条件：削除/作成、削除、
        OpeKindGenereEvidenceChange = 0x0A020000,//操作種別グループ：証拠品情報/更新
        /// <summary>
        /// Sub-group 0x03 is a check here, which gives the same first byte yet another meaning.
        /// </summary>
        OpeKindGenereEvidenceCheck = 0x0A030000,//操作種別グループ：証拠品情報/確認
        #endregion

        #region 機能：ClassifyControl
        /// <summary>
        /// Genre byte 0x0B, with the same 01 create / 02 update layout as Evidence but without a
        /// third sub-group.
        /// </summary>
        OpeKindGenereClassify = 0x0B000000,//操作種別グループ：分類管理
        OpeKindGenereClassifyRegist = 0x0B010000,//操作種別グループ：分類管理/作成
        OpeKindGenereClassifyRegistAdd = (OpeKindGenereClassifyRegist | 0x00000001),//動作第３条件：追加/作成、追加、
        OpeKindGenereClassifyRegistDel = (OpeKindGenereClassifyRegist | 0x00000002),//動作第３条件：削除/作成、削除、
        OpeKindGenereClassifyChange = 0x0B020000,//操作種別グループ：分類管理/更新
        #endregion

        #region 機能：CaseFileControl
        /// <summary>
        /// Genre byte 0x0C; the codes 0x0C010001, 0x0C010002 and 0x0C020000 mirror the Classify
        /// layout.
        /// </summary>
        OpeKindGenereCaseFile = 0x0C000000,//操作種別グループ：事案ファイル管理
        OpeKindGenereCaseFileRegist = 0x0C010000,//操作種別グループ：事案ファイル管理/作成
        OpeKindGenereCaseFileRegistAdd = (OpeKindGenereCaseFileRegist | 0x00000001),//動作第３条件：追加/作成、追加、
        OpeKindGenereCaseFileRegistDel = (OpeKindGenereCaseFileRegist | 0x00000002),//動作第３条件：削除/作成、削除、
        OpeKindGenereCaseFileChange = 0x0C020000,//操作種別グループ：事案ファイル管理/更新
        #endregion

        #region 機能：SystemControl
        /// <summary>
        /// Genre byte 0x0D. Sub-group 0x01 has no detail members, while 0x02 carries details 1 to
        /// 0x0A.
        /// </summary>
        OpeKindGenereSystem = 0x0D000000,//操作種別グループ：システム管理
        OpeKindGenereSystemRegist = 0x0D010000,//操作種別グループ：システム管理/作成
        OpeKindGenereSystemSet = 0x0D020000,//操作種別グループ：システム管理/実行
        OpeKindGenereSystemSetDrive = (OpeKindGenereSystemSet | 0x00000001),//動作第３条件：ドライブ/実行、ドライブ、
        OpeKindGenereSystemSetNetwork = (OpeKindGenereSystemSet | 0x00000002),//動作第３条件：ネットワーク/実行、ネットワーク、
        OpeKindGenereSystemSetSchedule = (OpeKindGenereSystemSet | 0x00000003),//動作第３条件：スケジュール/実行、スケジュール、
        OpeKindGenereSystemSetPassword = (OpeKindGenereSystemSet | 0x00000004),//動作第３条件：パスワード/実行、パスワード、
        OpeKindGenereSystemSetSysConfig = (OpeKindGenereSystemSet | 0x00000005),//動作第３条件：系設定/実行、系設定、
        OpeKindGenereSystemSetOther = (OpeKindGenereSystemSet | 0x00000006),//動作第３条件：その他/実行、その他、
        /// <summary>
        /// Named without System but ORed onto OpeKindGenereSystemSet, so 0x0D020007 masks to the
        /// System genre and the execute sub-group.
        /// </summary>
        OpeKindGenereRequestTypeRegistAdd = (OpeKindGenereSystemSet | 0x00000007),//動作第３条件：追加/依頼分類登録、追加
        OpeKindGenereRequestTypeRegistDel = (OpeKindGenereSystemSet | 0x00000008),//動作第３条件：削除/依頼分類登録、削除
        /// <summary>
        /// 0x0D020009; SSDPassword continues at detail 0x0A, giving 0x0D02000A.
        /// </summary>
        OpeKindGenereRegisterEventOffloadRule = (OpeKindGenereSystemSet | 0x00000009),//動作第３条件：登録/Event OffLoad条件登録、追加
        OpeKindGenereSystemSetSSDPassword = (OpeKindGenereSystemSet | 0x0000000A),//動作第３条件：SSDパスワード/実行、SSDパスワード
        /// <summary>
        /// Sub-group 0x03 with no details: 0x0D030000.
        /// </summary>
        OpeKindGenereSystemRanReport = 0x0D030000,//操作種別グループ：システム管理/ラン・レポート
        #endregion

        #region 機能：MachineControl
        /// <summary>
        /// Genre byte 0x0E. First bytes 0x01–0x0A alternate a create sub-group carrying details 1
        /// and 2 with a bare update code; 0x0B–0x0E are bare, and 0x0F is WearableCam.
        /// </summary>
        OpeKindGenereMachine = 0x0E000000,//操作種別グループ：保守管理
        OpeKindGenereMachineRegist = 0x0E010000,//操作種別グループ：保守管理/作成
        OpeKindGenereMachineRegistAdd = (OpeKindGenereMachineRegist | 0x00000001),//動作第３条件：追加/機器管理、追加
        OpeKindGenereMachineRegistDel = (OpeKindGenereMachineRegist | 0x00000002),//動作第３条件：削除/機器管理、削除
        OpeKindGenereMachineChange = 0x0E020000,//操作種別グループ：保守管理/更新
        /// <summary>
        /// Written as a literal rather than built from OpeKindGenereMachine; the parentheses do not
        /// change the value 0x0E030000.
        /// </summary>
        OpeKindGenereMachineGroupRegist = (0x0E030000),//操作種別グループ：保守管理/機器グループ管理/作成
        OpeKindGenereMachineGroupRegistAdd = (OpeKindGenereMachineGroupRegist | 0x00000001),//動作第３条件：追加/機器グループ管理、追加
        OpeKindGenereMachineGroupRegistDel = (OpeKindGenereMachineGroupRegist | 0x00000002),//動作第３条件：削除/機器グループ管理、削除
        OpeKindGenereMachineGroupChange = (0x0E040000),//操作種別グループ：保守管理/機器グループ管理/更新
        OpeKindGenereMachineSoftRegist = (0x0E050000),//操作種別グループ：保守管理/ソフトウェア管理/作成
        /// <summary>
        /// 0x0E050001, following the pattern of detail 1 for add and 2 for delete in each Machine
        /// create sub-group.
        /// </summary>
        OpeKindGenereMachineSoftRegistAdd = (OpeKindGenereMachineSoftRegist | 0x00000001),//動作第３条件：追加/ソフトウェア管理、追加
        OpeKindGenereMachineSoftRegistDel = (OpeKindGenereMachineSoftRegist | 0x00000002),//動作第３条件：削除/ソフトウェア管理、削除
        OpeKindGenereMachineSoftChange = (0x0E060000),//操作種別グループ：保守管理/ソフトウェア管理/更新
        OpeKindGenereMachineReleaseRegist = (0x0E070000),//操作種別グループ：保守管理/リリース管理/作成
        OpeKindGenereMachineReleaseRegistAdd = (OpeKindGenereMachineReleaseRegist | 0x00000001),//動作第３条件：追加/リリース管理、追加
        OpeKindGenereMachineReleaseRegistDel = (OpeKindGenereMachineReleaseRegist | 0x00000002),//動作第３条件：削除/リリース管理、削除
        OpeKindGenereMachineReleaseChange = (0x0E080000),//操作種別グループ：保守管理/リリース管理/更新
        OpeKindGenereMachineInstallRegist = (0x0E090000),//操作種別グループ：保守管理/インストール管理/作成
        OpeKindGenereMachineInstallRegistAdd = (OpeKindGenereMachineInstallRegist | 0x00000001),//動作第３条件：追加/インストール管理、追加
        OpeKindGenereMachineInstallRegistDel = (OpeKindGenereMachineInstallRegist | 0x00000002),//動作第３条件：削除/インストール管理、削除
        OpeKindGenereMachineInstallChange = (0x0E0A0000),//操作種別グループ：保守管理/インストール管理/更新
        /// <summary>
        /// Bare code 0x0E0B0000; it and the next three codes have no detail byte.
        /// </summary>
        OpeKindGenereMachineReleaseGetModule = (0x0E0B0000),//操作種別グループ：保守管理/リリース情報取得
        OpeKindGenereMachineGroupAssign = (0x0E0C0000),//操作種別グループ：保守管理/機器グループへの機器を割当
        OpeKindGenereMachineGroupRemove = (0x0E0D0000),//操作種別グループ：保守管理/機器グループからの機器を除外
        OpeKindGenereMachineExecuteUpdate = (0x0E0E0000),//操作種別グループ：保守管理/機器更新実行
        #endregion

        #region 機能：Wearable Cam管理
        /// <summary>
        /// Still the Machine genre: first byte 0x0F follows ExecuteUpdate's 0x0E.
        /// </summary>
        OpeKindGenereMachineWearableCam = 0x0E0F0000,//保守管理：Wearable Cam3情報
        /// <summary>
        /// 0x0E0F0001; Update, TimeSync and Delete take details 2–4.
        /// </summary>
        OpeKindGenereMachineWearableCamRegist = (OpeKindGenereMachineWearableCam | 0x00000001),//保守管理/Wearable Cam3情報/作成
        OpeKindGenereMachineWearableCamUpdate = (OpeKindGenereMachineWearableCam | 0x00000002),//保守管理/Wearable Cam3情報/更新
        OpeKindGenereMachineWearableCamTimeSync = (OpeKindGenereMachineWearableCam | 0x00000003),//操作種別グループ：保守管理/Wearable Cam3情報/時刻同期
        OpeKindGenereMachineWearableCamDelete = (OpeKindGenereMachineWearableCam | 0x00000004),//保守管理/Wearable Cam3情報/削除
        /// <summary>
        /// Built with + rather than |. The low bytes of 0x0E0F0000 are zero, so both give
        /// 0x0E0F0005.
        /// </summary>
        OpeKindGenereMachineWearableCamQRCode = (OpeKindGenereMachineWearableCam + 5),//保守管理/Wearable Cam3情報/QRコード表示
        #endregion

        #region 機能：Ticker

        #region  ストリーミングクライアント(FE)　状態制御操作

        /// <summary>
        /// Genre byte 0x0F. This is the same number as the WearableCam first byte, but it sits in
        /// the top byte, so the two codes never collide.
        /// </summary>
        OpeKindGenereStreaming = 0x0F000000,//操作種別グループ：ストリーミングクライアント(FE)　情報

        /// <summary>
        /// 0x0F010000; Stop is 0x0F020000. Neither carries a detail.
        /// </summary>
        OpeKindGenereStreamingStart = 0x0F010000,//操作種別グループ：ストリーミングクライアント(FE)　情報/Tickerウィンドウ表示開始
        OpeKindGenereStreamingStop = 0x0F020000,//操作種別グループ：ストリーミングクライアント(FE)　情報/Tickerウィンドウ表示終了
        /// <summary>
        /// 0x0F030000 + 1 = 0x0F030001, so RecStart and RecStop share sub-group 0x03 and differ
        /// only in the detail byte.
        /// </summary>
        OpeKindGenereStreamingRecStart = 0x0F030000 + 1,//操作種別グループ：ストリーミングクライアント(FE)　情報/撮影開始
        OpeKindGenereStreamingRecStop = 0x0F030000 + 2,//操作種別グループ：ストリーミングクライアント(FE)　情報/撮影停止
        /// <summary>
        /// 0x0F000000 + 0x00040000 = 0x0F040000, which is sub-group 0x04 with no detail.
        /// </summary>
        OpeKindGenereStreamingChangeCamera = OpeKindGenereStreaming + 0x00040000,//操作種別グループ：ストリーミングクライアント(FE)　情報/カメラ切替
        #endregion

        #region   マイグレーション

        /// <summary>
        /// Genre byte 0x10.
        /// </summary>
        OpeKindGenreMigration = 0x10000000,//操作種別グループ：マイグレーション

        OpeKindGenreMigrationCommon = 0x10010000,//操作種別グループ：共通
        /// <summary>
        /// 0x10010001: genre 0x10, sub-group 0x01, detail 1.
        /// </summary>
        OpeKindGenreMigrationCommonRep = 0x10010001,//操作種別グループ共通/＜＜置換する＞＞
        #endregion

        #region 　ファイル移行：ファイル移行

        /// <summary>
        /// Genre byte 0x20. Unlike the other groups, its members leave the first-condition byte at
        /// 0.
        /// </summary>
        OpeKindMoveFiles = 0x20000000,//操作種別グループ：ファイル移行
        /// <summary>
        /// 0x20000001: OpeKindFirstMask gives 0, the same first byte as OpeKindNothing. Only the
        /// detail byte, 1, separates this code from MoveFilesToUnmanaged's 2.
        /// </summary>
        OpeKindMoveFilesToLibrary = 0x20000001,//操作種別グループ：ファイル移行/ライブラリへ移行
        OpeKindMoveFilesToUnmanaged = 0x20000002,//操作種別グループ：ファイル移行/ディレクトリへ移行

        #endregion

        #endregion

    }
    #endregion
}
