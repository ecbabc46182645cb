/*
 * Declares the enumerations that the SDK's types share: one integer-valued space of results and
 * notifications, plus lock kinds, storage, serial, streaming, trigger, update, upload, view, VPU
 * version and wireless options. A second namespace adds DVD writing modes and states, a conversion
 * job record, and two COM interop declarations for DirectShow filters. None of these types hold
 * state or run logic, so there is no call order to keep. Their meaning lies entirely in the
 * numeric values, which must stay stable wherever they are stored or compared. Many enums give
 * several names to one value; parsing any alias yields the same number, but turning a value back
 * into text yields only one of those names, and .NET does not define which.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.FESDK {
	/// <summary>
	/// Results, progress notifications and errors share one int-backed space split into bands. 0
	/// means success, 10000–19999 are notifications, 20000–29999 are SDK-side errors, 30000–39999
	/// are errors from the VPU, and 40000–49999 are DVD writing results. The double-underscore
	/// members only mark band edges, so a code can be classified with a range test. For example,
	/// 20052 lies between __StartSDKError and __EndSDKError.
	/// </summary>
	public enum ResultCode {
		/// <summary>
		/// Every alias below equals 0, and so does ErrorSuccess further down, so comparing with
		/// Success accepts all of them. When a 0 is turned back into text, .NET may print any one
		/// of these names.
		/// </summary>
		Success = 0,
		// 成功の別名
		NORMAL = Success,
		Succeed = Success,
		NOTICE_OK = Success,
		S_OK = Success,
		RES_SUCCESS = Success,
		OK = Success,
		SUCCESS = Success,

		/// <summary>処理の開始、終了などのNotify系</summary>
		__StartNotifyParameter = 10000,
		/// <summary>
		/// The notification members are numbered explicitly and without gaps from 10001 to 10033,
		/// well inside the 10000–19999 band.
		/// </summary>
		StartFileListTransfer = 10001,
		StartFileTransfer = 10002,
		EndFileTransfer = 10003,
		CompleteFileTransfer = 10004,
		AbortFileTransfer = 10005,
		Restoring = 10006,
		StartVPUUpdate = 10007,
		ConfirmeVPUUpdate = 10008,
		CompleteVPUUpdate = 10009,

		// DVD&ダウンロード進捗通知
		StartDVDTransfer = 10010,
		StartDVDFileTransfer = 10011,
		EndDVDFileTransfer = 10012,
		StartDVDFileConverting = 10013,
		NotifyDVDFileConverting = 10014,
		StartDVDBurnTransfer = 10015,
		NotifyDVDBurnTransfer = 10016,
		StartDVDVerify = 10017,
		NotifyDVDVerify = 10018,
		CompleteDVDFileTransfer = 10019,
		AbortDVDTransfer = 10020,

		/// <summary>ダウンロード途中または終了後にダウンロード停止命令を送った時にコールバックされる</summary>
		AlreadyStoppedDownloading = 10021,
		ChangeBufferStatus = 10022,

		/// <summary>再生リスト変更通知</summary>
		ChangeFileListInSd = 10023,

		/// <summary>ダウンロード中にハッシュ対応ステータスを通知する</summary>
		ChangeCheckHashKeyStatus = 10024,

		/// <summary>次ディスク挿入通知</summary>
		NextDiskInsert = 10025,
		DVDMultiWrite = 10026,
		DVDMultiWriteProgress = 10027,

		/// <summary>録画器からの要求受付通知(NotifyCode.ReceiveRequestAccept)の種別</summary>
		UnderUploadContents = 10028,
		WaitStartupSync = 10029,
		UploadFileRequest = 10030,
		EndOfFile = 10031,
		CompleteUpload = 10032,
		FinishUpload = 10033,
		/// <summary>
		/// A value v is a notification when __StartNotifyParameter &lt; v &lt;
		/// __EndNotifyParameter, which holds for 10001 through 10033.
		/// </summary>
		__EndNotifyParameter = 19999,

		/// <summary>エラー系</summary>
		__StartSDKError = 20000,

		/// <summary>範囲外の値渡された</summary>
		InvalidArgument = 20001,

		/// <summary>非対応メソッド</summary>
		NotSupportMethod = 20002,
		/// <summary>
		/// ApUnimplementedErr and NotSupportMethod are both 20002, so a switch can list only one of
		/// them; the compiler rejects duplicate case labels.
		/// </summary>
		ApUnimplementedErr = NotSupportMethod,

		/// <summary>SDKにインスタンスが無い</summary>
		NoInstance = 20003,

		/// <summary>タイムアウト</summary>
		Timeout = 20004,

		/// <summary>SDKと接続されていない</summary>
		NoConnecting = 20005,

		/// <summary>VPUに接続失敗</summary>
		CannotConnectToVPU = 20006,

		//
		// モードチェンジ系エラー
		//
		/// <summary>モードチェンジ出来ず</summary>
		CannotModeChange = 20007,

		/// <summary>管理者モードチェンジ出来ず</summary>
		CannotModeChangeForAdminMode = 20008,

		/// <summary>インポートモードチェンジ出来ず</summary>
		CannotModeChangeForImporting = 20009,

		/// <summary>アップロードモードチェンジ出来ず</summary>
		CannotModeChangeForUploading = 20010,

		/// <summary>記録モードチェンジ出来ず</summary>
		CannotModeChangeForRecording = 20011,

		/// <summary>データ回収モードチェンジ出来ず</summary>
		CannotModeChangeForRestoring = 20012,
		CannotModeChangeForStreaming = 20013,

		/// <summary>自動アップロード設定でないためモードが変更できない</summary>
		CannotModeChangeForNoAutoUploadSetting = 20014,
		//
		// Live Mode系エラー
		//
		NotRecordForNoLive = 20015,

		//
		// AchiveMode系エラー
		//
		NotPlayForNoArchive = 20016,
		NotPlayForNoSelectFile = 20017,
		NotMuteAudioForNoArchive = 20018,

		//
		// 録画系のエラー
		//
		/// <summary>VPUに録画停止命令送信失敗</summary>
		FailedNotifySending = 20019,

		/// <summary>既に録画中</summary>
		AlreadyRecording = 20020,

		/// <summary>
		/// 異なる0.5秒前後のブックマークが来た時にキャンセルする専用
		/// ブックマーク追加要求の返し値であってCallbackのパラメータではない
		/// </summary>
		NotSameBookmarkTS = 20021,

		/// <summary>
		/// 異なる0.5秒前後の分類が来た時にキャンセルする専用
		/// 分類要求の返し値であってCallbackのパラメータではない
		/// </summary>
		NotSameClassifyTS = 20022,

		/// <summary>
		/// 異なる0.5秒前後のスナップショットが来た時にキャンセルする専用
		/// スナップショット要求の返し値であってCallbackのパラメータではない
		/// </summary>
		NotSameSnapshotTS = 20023,
		NotGetURLListInCurrentMode = 20024,

		//
		// ブックマーク関連エラー
		//
		NotBookmarkOperationInCurrentMode = 20025,
		NotBookmarkOperationForNoSelectFile = 20026,
		NotBookmarkOperationForNoRecPlayState = 20027,
		NotBookmarkOperationForAlreadyClassify = 20028,
		NotBookmarkOperationForAlreadyBookmark = 20029,

		//
		// スナップ分類キー切り替え系
		//
		NotClassifyOperationInCurrentMode = 20030,
		NotClassifyOperationForNoSelectFile = 20031,
		NotClassifyOperationForNoRecPlayState = 20032,
		NotClassifyOperationForAlreadyBookmark = 20033,

		//
		// スナップショット系エラー
		//
		NotSnapshotOperationInCurrentMode = 20034,
		NotSnapshotOperationForNoSelectFile = 20035,
		NotSnapshotOperationForNoRecPlayState = 20036,
		FailedCreateSnapshotFile = 20037,

		//
		// ユーザー情報系
		//
		NotUserInfoOperationInCurrentMode = 20038,
		NotUserInfoOperationForNoSelectFile = 20039,

		//
		// 被疑者情報エラー
		//
		NotOfficerInfoOperationInCurrentMode = 20040,
		NotOfficerInfoOperationForNoSelectFile = 20041,

		//
		// モード共通のエラー
		//
		NotOperationInCurrentMode = 20042,
		NotGPIOInfoOperationInCurrentMode = 20043,
		NotGPIOInfoOperationForNoSelectFile = 20044,
		NotTrackTimeForNoArchiveMode = 20045,
		NotTrackTimeForNoSelectFile = 20046,
		NotImportOperationInCurrentMode = 20047,
		NotUploadOperationInCurrentMode = 20048,
		CannotSelectFileForNoArchiveMode = 20049,
		CannotCopySettingForFailedDownload = 20050,
		InvalidFile = 20051,
		IntegrityCheckError = 20052,
		FileUploadBusy = 20053,
		FileUploadError = 20054,
		FileWriteErrorInImporting = 20055,
		FileNotFoundInImporting = 20056,
		FailedFileTransfer = 20057,
		FailedConnectToServer = 20058,
		NotFoundOutputFolder = 20059,
		NotFileOpenOrCreate = 20060,
		ConnectionErrorInImporting = 20061,

		//
		// 被疑者リスト関連
		//
		FailedReadingOfficerList = 20062,

		//
		// SDKのConnectに未接続で、別のAPI実行
		//
		NotSDKCall = 20063,

		//
		// メディアがロックされている
		//
		MediaWriteProtect = 20064,

		//
		// メディアが見つからない
		//
		MediaNotFound = 20065,

		//
		// ビデオファイルが見つからない
		//
		VideoNotFound = 20066,

		//
		// ユーザー情報がない
		//
		NotFoundUserTag = 20067,
		FatalError = 20068,
		/// <summary>
		/// Because Unknown is also 20069, a code of 20069 cannot tell an undecided result from a
		/// generic failure.
		/// </summary>
		Error = 20069,
		/// <summary>結果未確定(Errorと同じ値)</summary>
		Unknown = Error,

		/// <summary>エンコード中なのでDVDオーサリングモードにモードチェンジが出来ない</summary>
		CannotModeChangeForDVDBurn = 20070,

		/// <summary>管理者モードが実行されていないので実行できない</summary>
		FailedForNoAdminMode = 20071,
		NotClassifyOperationForAlreadyClassify = 20072,
		NotSnapshotOperationForAlreadySnapshot = 20073,
		MediaFormatting = 20074,
		NotUploadForInvalidIPAddress = 20075,

		/// <summary>
		/// 録画中にファイルアップロードできない
		/// </summary>
		FileUploadForRecording = 20076,

		//
		// メモリー容量
		//
		FileUploadCapacity = 20077,
		NoFolderPathSnapshot = 20078,

		//
		// ファイル選択処理中にキャンセルされた
		//
		CancelSelectFile = 20079,
		FailedGetConfig = 20080,
		FailedRadarSpeedSetting = 20081,
		FailedDVDPreviewImage = 20082,
		FailedRegisterMetaDefine = 20083,
		FailedUpload = 20084,
		FailedResigterClassify = 20085,
		FailedFormat = 20086,
		FailedRegisterOfficerList = 20087,
		FailedGetOfficer = 20088,
		FailedRegisterAdminList = 20089,
		FailedReadMetaInfo = 20090,
		FailedReadBookmark = 20091,
		FailedRegisterRadarGunLibrary = 20092,
		FailedCreateBookmarkClassify = 20093,
		FailedSetBrightness = 20094,
		FailedPlayback = 20095,
		FailedNextFrame = 20096,
		FailedPrevFrame = 20097,
		FailedForwardPlay = 20098,
		FailedBackwardPlay = 20099,
		FailedSlowForwardPlay = 20100,
		FailedSlowBackwardPlay = 20101,
		FailedSeek = 20102,
		FailedAudioMute = 20103,
		FailedGetFileList = 20104,
		FailedAccessVideo = 20105,
		FailedGetFileSize = 20106,
		FailedAutoTest = 20107,
		FailedDeleteFile = 20108,
		FailedSendFirmware = 20109,
		FailedMenuCopy = 20110,
		FailedMenuCopyForNoFolder = 20111,
		FailedSaveServiceLogForNoFolder = 20112,
		NoAccessAuthorityOutputFolder = 20113,
		NotBookmarkOperationForTooLongNote = 20114,
		NotSnapshotOperationForTooLongNote = 20115,
		NotClassifyOperationForTooLongNote = 20116,
		FailedDeleteBookmarkClassify = 20117,

		//
		// 録画中のため強制設定できない
		//
		CannotForceSettingForRecording = 20118,
		FailedForceSetting = 20119,
		CannotConnectSamba = 20120,
		AlreadyCancelling = 20121,
		FailedRegisterFileForInvalidLine = 20122,
		FailedRegisterFileForNoRequiredItem = 20123,
		FailedExportRecorderSettingForNoFolder = 20124,
		FailedExportRecorderSetting = 20125,
		AlreadyAnotherMode = 20126,
		ClosingHDDBuffering = 20127,
		/// <summary>
		/// From here the SDK band has gaps: after 20127 it jumps to 20200 and then to 20300, and a
		/// range test still counts the unused numbers in between as SDK errors.
		/// </summary>
		NotSearchFE = 20200,
		FailedChangeCameraChannel = 20300,
		NoTargetFile = 20301,
		NoVideoFile = 20302,
		TooShortVideoForDVDBurn = 20303,
		AbnormalCFNRuleList = 20304,
		AbnormalCFNRule = 20305,
		FoundDuplicatedIdEvents = 20306,

		/// <summary>
		/// アップロード先変更処理を行ったことを示す
		/// </summary>
		ChangedUploadBookmarkFilePath = 20307,
		FailedtoSetUser = 20308,
		FailedtoGetUser = 20309,
		FailedtoSetAdmin = 20310,
		FailedtoGetAdmin = 20311,
		FailedtoSetWLAN1 = 20312,
		FailedtoGetWLAN1 = 20313,
		FailedtoSetWLAN2 = 20314,
		FailedtoGetWLAN2 = 20315,
		/// <summary>
		/// CA証明書データの取得に失敗しました
		/// </summary>
		FailedtoCaGetData = 20316,
		/// <summary>
		/// ネットワーク接続認証入力不正
		/// </summary>
		NetworkConnectionAuthenticationInputError = 20317,
		/// <summary>
		/// ネットワーク接続認証未入力
		/// </summary>
		NetworkConnectionAuthenticationBlankError = 20318,
		/// <summary>
		/// ネットワーク接続認証8文字未満
		/// </summary>
		NetworkConnectionAuthentication8CharError = 20319,
		/// <summary>
		/// ネットワーク接続認証組み合わせ不正
		/// </summary>
		NetworkConnectionAuthentication3KindError = 20320,
		/// <summary>
		/// ネットワーク接続認証ID/パスワード不正
		/// </summary>
		NetworkConnectionAuthenticationPWiIDError = 20321,
		/// <summary>
		/// 管理モードの管理者パスワード未入力
		/// </summary>
		AdminPasswordBlankError = 20322,

		/// <summary>
		/// 未参照のファイルのアップロードをスキップ（VCF41P使用のみ）
		/// </summary>
		FileUploadSkip_VCF41P = 20323,
		/// <summary>録画器通信(WaitNotify/ActiveXプロセス)の結果</summary>
		MissingParameter = 20400,
		Unexpected = 20401,
		RemoteCallFailure = 20402,
		SendRequestFailed = 20403,
		NG = 20404,
		API_FAIL = 20405,
		API_CONNECT_LAN = 20406,
		API_ACTX_NOT_CREATED = 20407,
		EXIST_BWC_INSTANCE = 20408,
		VPU_NET_RECIEVE_FAILURE = 20409,
		RECORDER_ERROR = 20410,
		RECORDER_BM_FAIL = 20411,
		Decline = 20412,
		BusyOrTransition = 20413,
		MaxBookmarkReached = 20414,
		MissBookmarkError = 20415,
		EvtMgrBookmarkFailure = 20416,
		FEDeleteLogsError = 20417,
		WriteDRMFileFailed = 20418,
		UpdateFailed = 20419,
		PINotifyVS_Eve05 = 20420,
		ERR_BADSTATE = 20421,
		UnexpectedExclusivityID = 20422,
		/// <summary>既に登録済み</summary>
		ALREADY_REGISTERED = 20423,
		/// <summary>被疑者リスト/権限ファイルのAES暗号化・復号失敗</summary>
		FailedAESEncodeOfficerList = 20424,
		/// <summary>
		/// The four AES members pair a direction with a target: 20424 and 20426 are the officer
		/// list, 20425 and 20427 are permissions.
		/// </summary>
		FailedAESEncodePermission = 20425,
		FailedAESDecodeOfficerList = 20426,
		FailedAESDecodePermission = 20427,

		/// <summary>
		/// Closes the SDK band at 29999; the highest real SDK code is 20427, so 20428 to 29998 are
		/// unused.
		/// </summary>
		__EndSDKError = 29999,

		//
		// VPUから送られてくるエラー
		//
		__StartVPUError = 30000,

		/// <summary>記録開始不可</summary>
		CannotStartUploading = 30100,
		/// <summary>
		/// VPU codes are grouped in blocks of 100 by operation, with the detail in the last two
		/// digits. For example, 31300–31305 all report a failed format, and 31302 is the
		/// write-protect case within that block.
		/// </summary>
		RequestPIClose = 30101,

		//
		// 認証系
		//
		FailedAuthentication = 30200,
		FailedRecoverCancel = 30300,
		WaitForRecordStart = 30400,

		//
		// 録画開始
		//
		/// <summary>LIDが開けられて録画が停止中なので開始できない</summary>
		OpeningLid = 30401,
		EncorderStop = 30402,
		IllegalSystemTime = 30403,
		FailedStartRec = 30404,

		//
		// 録画停止
		//
		/// <summary>既に録画停止している</summary>
		AlreadyStoppedRecording = 30500,
		Busy = 30501,
		CannotRestartLive = 30502,
		FailedStopRec = 30503,

		//
		// ブックマーク系エラー
		//
		NotBookmarkForInvalidVpuState = 30600,
		FailedCreateBookmarkorClassify = 30601,

		//
		// スナップショットの取得が出来なかった
		//
		NotSnapshotForInvalidVpuState = 30700,
		FailedCreateSnapshot = 30701,
		FailedDeleteSnapshot = 30702,

		//
		// 被疑者情報のセット不可
		//
		NotUserInfoForInvalidVpuState = 30800,
		FailedCreateUserInfo = 30801,
		FailedDeleteUserInfo = 30802,

		//
		// ストリーミング配信が出来なかった
		//
		NotStreamingConfigForInvalidVpuState = 30900,

		//
		// GPS無し
		//
		NotConnectToGPS = 31000,

		//
		// レーダーガンの情報を取れない
		//
		CannotProcessDataOfRadarGun = 31100,

		//
		// プロテクト系 Delete/Format/DataRecover
		//
		NotDeleteForSystemProbrem = 31200,
		NotDeleteForMediaProbrem = 31201,
		NotDeleteForNoAdminMode = 31202,
		NotFormatForSystemProbrem = 31300,
		NotFormatForMediaProbrem = 31301,
		NotFormatForWriteProtect = 31302,
		NotFormatForNoSupportMedia = 31303,
		NotFormatForNoInsertMedia = 31304,
		NotFormatForNoAdminMode = 31305,
		NotRecoverForMediaProbrem = 31400,
		FailedStartRecover = 31401,

		//
		// VPUファームアップデート失敗
		//
		/// <summary>ファイル見当たらず</summary>
		NotFoundVPUFirmware = 31500,

		/// <summary>その他の失敗</summary>
		FailedVPUUpdating = 31501,

		//
		// レーダーガンの読み込みに失敗
		//
		/// <summary>ファイルが見つからない</summary>
		NotFindRaderGunLibrary = 31600,

		/// <summary>ファイルサイズが大きすぎてロードができない</summary>
		TooMatchRaderGunLibrary = 31601,

		/// <summary>ファイルが正しいレーダーガンでない</summary>
		IllegalRaderGunLibrary = 31602,

		/// <summary>ファイルの内容が読み込めない</summary>
		NotReadRaderGunLibrary = 31603,
		OnWakeUp = 31604,

		//
		// ロード失敗
		//
		NotLoadRadarGunLibraryForNoAdminMode = 31700,
		NotLoadRadarGunLibraryForInvalidFile = 31701,
		NotLoadOfficerForNoAdminMode = 31800,
		NotLoadOfficerForInvalidFile = 31801,
		NotLoadSourceForNoAdminMode = 31900,
		NotLoadSourceForInvalidFile = 31901,
		NotLoadShiftForNoAdminMode = 32000,
		NotLoadShiftForInvalidFile = 32001,
		NotLoadAreaForNoAdminMode = 32100,
		NotLoadAreaForInvalidFile = 32101,
		NotLoadMenuSetting = 32200,

		//
		// VPU Error共通
		//
		VPUTimeout = 32300,
		FileError = 32301,
		OtherProcessError = 32302,
		NoSupport = 32303,
		HardError = 32304,
		FailedSetting = 32305,
		AbortedRestoring = 32400,
		FailedTransmitFileToVpu = 32500,
		FailedGetServiceLog = 32600,
		FailedDeleteServiceLog = 32700,
		FailedCheckVideoInPC = 32800,
		FailedClearOfficerPC = 32900,
		FailedGetRecorderStatus = 33000,

		/// <summary>LIVE開始失敗</summary>
		FailedStartLive = 33100,
		FailedGetCardInfo = 33200,
		FailedGetAudioRec = 33300,
		FailedSetAudioRec = 33400,
		FailedCameraZoomOperation = 33500,
		FailedSetBacklight = 33600,
		FailedCameraFocusOperation = 33700,
		FailedSetAE = 33800,
		FailedGetNetworkInfo = 33900,
		FailedGetNetworkExtraInfo = 33901,
		FailedGetWirelessExtraInfo = 33902,
		FaildGetWirelessDeviceInfo = 33903,

		/// <summary>常時バッファリングをスタートできなかった</summary>
		FailedStartBuffering = 34000,
		FailedStartBufferingInRecording = 34001,

		/// <summary>常時バッファリングを停止できなかった</summary>
		FailedStopBuffering = 34002,
		FailedGetBufferingStatus = 34003,
		FailedSetCameraModeOperation = 34100,

		/// <summary>ロック失敗</summary>
		LockFailed_arg = 34300,
		LockFailed_FE = 34301,
		LockFailed_BE = 34302,
		/// <summary>
		/// BESDK_ERROR_LOCKED and LockFailed_BE are both 34302, so both names describe one outcome
		/// in comparisons.
		/// </summary>
		BESDK_ERROR_LOCKED = LockFailed_BE,
		LockFailed_VUP = 34303,
		LockFailed_Other = 34304,

		/// <summary>アンロック失敗</summary>
		UnLockFailed_alr = 34305,
		/// <summary>
		/// Same pattern: BESDK_ERROR_HASNOT_LOCK equals UnLockFailed_alr, 34305.
		/// </summary>
		BESDK_ERROR_HASNOT_LOCK = UnLockFailed_alr,
		UnLockFailed_arg = 34306,
		UnLockFailed_FE = 34307,
		UnLockFailed_BE = 34308,
		UnLockFailed_Other = 34309,
		DeleteFailed = 34310,
		/// <summary>
		/// RemainCheck_OK (34311) lies inside the VPU error band although its name reads as a pass,
		/// so a band test alone would count it as an error.
		/// </summary>
		RemainCheck_OK = 34311,
		RemainCheck_NG = 34312,
		LockFailed_CP = 34313,
		UnLockFailed_CP = 34314,

		/// <summary>アップロードファイルのロックに失敗</summary>
		LockFailed_UploadEvent = 34315,

		/// <summary>アップロードファイルのアンロック失敗</summary>
		UnlockFailed_UploadEvent = 34316,

		//
		// カメラアップデート
		//
		FailedCameraUpdateNoRandomParam1 = 34400,
		FailedCameraUpdateNoRandomParam2 = 34401,
		FailedCameraUpdateNoRandomParam3 = 34402,
		FailedCameraUpdateNoRandomParam4 = 34403,
		FailedCameraUpdateNoRandomParam5 = 34404,
		FailedCameraUpdateAuthentication1 = 34405,
		FailedCameraUpdateAuthentication2 = 34406,
		FailedCameraUpdateAuthentication3 = 34407,
		FailedCameraUpdateAuthentication4 = 34408,
		FailedCameraUpdateAuthentication5 = 34409,
		FailedCameraUpdateAbnormalFirm1 = 34410,
		FailedCameraUpdateAbnormalFirm2 = 34411,
		FailedCameraUpdateAbnormalFirm3 = 34412,
		FailedCameraUpdateAbnormalFirm4 = 34413,
		FailedCameraUpdateAbnormalFirm5 = 34414,
		FailedCameraUpdateNoFirm1 = 34415,
		FailedCameraUpdateNoFirm2 = 34416,
		FailedCameraUpdateNoFirm3 = 34417,
		FailedCameraUpdateNoFirm4 = 34418,
		FailedCameraUpdateNoFirm5 = 34419,
		FailedCameraUpdateNoCamera1 = 34420,
		FailedCameraUpdateNoCamera2 = 34421,
		FailedCameraUpdateNoCamera3 = 34422,
		FailedCameraUpdateNoCamera4 = 34423,
		FailedCameraUpdateNoCamera5 = 34424,
		FailedCameraUpdateOtherErrors1 = 34425,
		FailedCameraUpdateOtherErrors2 = 34426,
		FailedCameraUpdateOtherErrors3 = 34427,
		FailedCameraUpdateOtherErrors4 = 34428,
		FailedCameraUpdateOtherErrors5 = 34429,
		FailedCameraUpdateTimeGetError = 34430,

		/// <summary>FE/BEアップデート失敗</summary>
		FailedCameraUpdate = 34431,

		/// <summary>VPUにFE/BEイメージが存在しない</summary>
		AppFileNotExist = 34432,

		/// <summary>VPUのFE/BEイメージにアクセスできない</summary>
		AppFileAccessError = 34433,

		/// <summary>ファームアップタイムアウト</summary>
		FirmUpTimeOut = 34434,
		GetNewFEMsiFile = 34500,
		/// <summary>録画器・BWCの応答エラー</summary>
		RecorderBusyError = 34600,
		RecorderAccessDenied = 34601,
		RecorderAreaAccessDenied = 34602,
		RecorderCarIDAccessDenied = 34603,
		RecorderCarIDRecieveError = 34604,
		RecorderCarIDratioError = 34605,
		RecorderCopySettingError = 34606,
		RecorderDeleteDataError = 34607,
		RecorderFAMountError = 34608,
		RecorderFormatAccessDenied = 34609,
		RecorderFormatFailed = 34610,
		RecorderFormatMemoryFailed = 34611,
		RecorderFormatTypeParameterError = 34612,
		RecorderKeepTimeShiftError = 34613,
		RecorderNetworkExtraInfoFailure = 34614,
		RecorderNetworkInfoFailure = 34615,
		RecorderSDCardFullError = 34616,
		RecorderShiftCodeAccessDenied = 34617,
		RecorderShiftCodeRecieveError = 34618,
		RecorderSlotCodeParameterError = 34619,
		RecorderTitleBarAccessDenied = 34620,
		RecorderTitleBarRecieveError = 34621,
		RecorderUSBCardIsRecordingError = 34622,
		RecorderUserIDAccessDenied = 34623,
		RecorderUserIDRecieveError = 34624,
		RecorderUserIDratioError = 34625,
		BWCBusyError = 34626,
		BWCKeepTimeShiftError = 34627,
		RETimeoutError = 34628,
		VUPFailedError = 34629,
		VUPGAPathDetectionError = 34630,
		VPUFailToFSNotAccess = 34631,
		VPUFailToTempFolderAccessError = 34632,
		VPUFailToTempFolderFileOutput = 34633,
		/// <summary>
		/// Closes the VPU band; the highest VPU code above is 34633.
		/// </summary>
		__EndVPUError = 39999,

		//
		// <ファイル書き出しの結果>
		// エラー
		ErrorSuccess = 0,
		/// <summary>
		/// ErrorSuccess just above is 0, outside this band, so a successful DVD write compares
		/// equal to Success. The explicit 40000 here restarts the numbering after that 0.
		/// </summary>
		__StartDVDError = 40000,

		/// <summary>正常な終了(キャンセル)</summary>
		ErrorSuccessCancel = 40001,

		/// <summary>利用者の操作によるキャンセル</summary>
		ErrorUserCancel = 40002,

		/// <summary>パラメーターエラー</summary>
		ErrorGenericParam = 40003,

		/// <summary>ドライブ初期化エラー</summary>
		ErrorGenericBusy = 40004,

		/// <summary>データ変換エラー</summary>
		ErrorOutputConvert = 40005,

		/// <summary>媒体検査中にドライブの状態が変わってしまったエラー</summary>
		ErrorDriveStatusChanged = 40006,

		/// <summary>ドライブが利用できない
		/// (見つからない、使用中、ドライブが壊れている)</summary>
		DriveCannotUsed = 40007,

		/// <summary>トレイが原点以外にいる</summary>
		TrayOpen = 40008,

		/// <summary>非対応のドライブである、対応範囲外のOS</summary>
		NotSupportDrive = 40009,

		/// <summary>ドライブが使用可能な状態でない、スキャン中</summary>
		DriveNotReady = 40010,

		/// <summary>ライタードライブでない</summary>
		CannotWrite = 40011,

		/// <summary>WriteProtect</summary>
		WriteProtect = 40012,

		/// <summary>Not support</summary>
		NotSupport = 40013,

		/// <summary>書き込み先が小さいので容量オーバーのエラー
		/// (書き込みに対する容量エラー(※))</summary>
		NeedMoreDiskSpace = 40014,

		/// <summary>厳密に容量オーバー, 媒体判別前のサイズ</summary>
		NoDVDDiskSpace = 40015,

		/// <summary>書き込み不可なほどにデータ量が大きい, 媒体判別後のサイズ</summary>
		TooLongPlayTim = 40016,

		/// <summary>指定ファイルを書き込める状態でない</summary>
		FileWriteErrorInDVD = 40017,

		//
		// 以下は、※の調整値の結果として出力される可能性のある値
		//

		/// <summary>（※）ベリファイオプション未設定状態での
		/// 媒体書き込み終了エラー</summary>
		SuccessNoVerify = 40018,

		/// <summary>ベリファイ動作直前の初回キャンセルエラー</summary>
		VerifyFirstCheck = 40019,

		/// <summary>ベリファイ終了後のトレイオープンキャンセル時のエラー</summary>
		VerifyDriveReadyCheck = 40020,

		/// <summary>ベリファイ実行中エラー</summary>
		VerifyErrorCheck = 40021,

		/// <summary>媒体フォーマットに失敗</summary>
		FormatMedia = 40022,

		/// <summary>媒体クローズ動作に失敗</summary>
		LeadOutMedia = 40023,

		/// <summary>書き込み動作に失敗</summary>
		WritingMedia = 40024,

		/// <summary>ベリファイ動作に失敗</summary>
		VerifyMedia = 40025,

		/// <summary>wv2格納一時フォルダ作成に失敗</summary>
		CantCreateTempDir = 40026,

		/// <summary>
		/// オーサリング処理開始後、対象ファイルが見つからない/またはアクセスできない状態で処理を中断した
		/// ただし、トレイ・イジェクト後の媒体検査エラーを除く
		/// </summary>
		DVDWrittingError = 40027,
		/// <summary>
		/// Closes the DVD band; the DVD codes above stop at 40027.
		/// </summary>
		__EndDVDError = 49999,
		// UI (012) result codes with no counterpart above
		CannotFindPlayFileAudioTrack,
		CannotPlayFileAudioTrack,
		CannotPlayRecordSolidRecFile,
		ClassifyInProgress,
		DB_EXEC_ERR,
		Error_Classify_BookmarkOverlap,
		Error_Classify_QueryFailure,
		Error_Classify_TimeOverlap_Classify,
		Error_CreateSnapShot_TempFileCreate,
		Error_Email_ImportSnapshotSettingError,
		Error_Email_SendSnapshotError,
		Error_Email_SnapshotNotFound,
		Error_FileAlreadyPlaying,
		Error_FileNameFormatIncorrect,
		Error_SnapshotListError,
		FE_RESULT_FILE_NOT_FOUND,
		FMS_CMD_ERR,
		FeAccessFileNotFound,
		FeFE_PLAYBACK_RESULT_CODE_NOCONTENTSPLAYING,
		FeOpenFileFailed,
		FeReadFileError,
		PLAYMODE_ARCHiVEDATA_NOTFOUND,
		PLAYMODE_ARCHiVEDATA_NOTFOUND_SDONLY,
		PLAYMODE_CALLERRCV_MP4_CANCEL,
	}

	/// <summary>
	/// ロック用タイプ
	/// </summary>
	public enum SDKLockType {
		/// <summary>ロック解除</summary>
		Unlock,

		/// <summary>アップロード開始ロック</summary>
		Upload,

		/// <summary>設定処理ロック</summary>
		Config,
	}

	/// <summary>
	/// SSD使用形態
	/// </summary>
	public enum SSDUsage {
		/// <summary>タグなし。未定義として扱う。</summary>
		Blank = 0,

		/// <summary>SSDの使用方法を「イベントファイル領域」に定義する。</summary>
		Event = 1,

		/// <summary>SSDの使用方法を「動画バックアップ用領域」に定義する。</summary>
		Background = 2,

		/// <summary>使用方法を「未定義」に定義する。</summary>
		Unknown = 3,
	}

	/// <summary>
	/// None is 0, so default(SerialParity) is no parity.
	/// </summary>
	public enum SerialParity {
		None = 0,
		Odd = 1,
		Even = 2,
	}

	/// <summary>
	/// The numbers are selection codes, not durations: _1_500 is stored as 1, and Auto (3) follows
	/// the three fixed speeds.
	/// </summary>
	public enum ShutterSpeedValue {
		_1_100 = 0,
		_1_500 = 1,
		_1_1000 = 2,
		Auto = 3,
	}
	[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public enum SortType {
		/// <summary>
		/// Nothing is 0, so an unset SortType means no sorting. The date alias equals
		/// AscendingOrder, 1.
		/// </summary>
		Nothing,
		AscendingOrder,
		DescendingOrder,
		/// <summary>日付順(古い順)</summary>
		date = AscendingOrder,
	}
	/// <summary>
	/// GPS is 0, so a default SpeedSource reads as GPS rather than radar.
	/// </summary>
	public enum SpeedSource {
		GPS = 0,
		Radar = 1,
	}

	/// <summary>
	/// 速度の単位
	/// </summary>
	public enum SpeedUnit {
		/// <summary>
		/// Neither unit has an explicit number, so MPH is 0 and KPH is 1, and reordering them would
		/// change stored values.
		/// </summary>
		MPH,
		KPH,
	}
	/// <summary>
	/// The code rises as the named rate falls: 0 is the 4 Mbps setting and 6 is the 0.12 Mbps one,
	/// so a larger code means a smaller stream.
	/// </summary>
	public enum StreamingBitRate {
		BitRate_4Mps = 0,
		BitRate_2Mps = 1,
		BitRate_1Mps = 2,
		BitRate_0_75Mps = 3,
		BitRate_0_5Mps = 4,
		BitRate_0_25Mps = 5,
		BitRate_0_12Mps = 6,
	}

	/// <summary>
	/// ストリーミング配信 カメラ状態
	/// </summary>
	public enum StreamingCameraStatus {
		NoConnect = 0,
		Connect = 1,
		NoSelect = 2,
	}
	/// <summary>
	/// Same inverse order as the bit rate: code 0 is 30 fps and code 4 is 1 fps.
	/// </summary>
	public enum StreamingFps {
		Fps_30fps = 0,
		Fps_10fps = 1,
		Fps_5fps = 2,
		Fps_3fps = 3,
		Fps_1fps = 4,
	}
	/// <summary>
	/// Resolutions run from smallest to largest, QCIF 0 to D1 2.
	/// </summary>
	public enum StreamingResolutionValue {
		QCIF = 0,
		CIF = 1,
		D1 = 2,
	}

	/// <summary>
	/// ストリーミング配信 配信タイプ
	/// </summary>
	public enum StreamingType {
		/// <summary>
		/// OFF is the last value, 2, so a default StreamingType is BE rather than off.
		/// </summary>
		BE = 0,
		FE = 1,
		OFF = 2
	};
	/// <summary>
	/// Enabled is 0 here, the reverse of WLAN2Bonding and WLAN2BroadcastSSID, where ENABLE is 1.
	/// These enums therefore cannot be converted into each other by number.
	/// </summary>
	public enum StreamingValue {
		Enabled = 0,
		Disabled = 1,
	}
	/// <summary>
	/// On is 0 and Off is 1, so default(SwitchValue) is On; SwitchValueDefaultOff below uses the
	/// opposite numbers.
	/// </summary>
	public enum SwitchValue {
		/// <summary>0:On</summary>
		On = 0,
		/// <summary>1:Off</summary>
		Off = 1,
		/// <summary>Onと同じ</summary>
		ON = On,
		/// <summary>
		/// Each alias maps to one of the two values: Enable, Use and SW_ON all compare equal to On
		/// (0), and Disable, NotUse and SW_OFF equal Off (1).
		/// </summary>
		Enable = On,
		Use = On,
		SW_ON = On,
		Disable = Off,
		NotUse = Off,
		SW_OFF = Off,
	}

	/// <summary>
	/// Casting between this enum and SwitchValue through int flips the meaning. For example,
	/// (SwitchValue)(int)SwitchValueDefaultOff.On is SwitchValue.Off, because 1 is On here and Off
	/// there.
	/// </summary>
	public enum SwitchValueDefaultOff {
		/// <summary>0:Off</summary>
		Off = 0,
		/// <summary>1:On</summary>
		On = 1,
	}

	/// <summary>
	/// Zones are stored as codes 0–13, not as offsets. The standard and daylight-saving variants of
	/// a region take separate consecutive codes, e.g. PacificStandardTime 3 and
	/// PacificDaylightSavingTime 4.
	/// </summary>
	public enum TimeZoneValue {
		HawaiiStandardTime = 0,
		YukonStandardTime = 1,
		YukonDaylightSavingTime = 2,
		PacificStandardTime = 3,
		PacificDaylightSavingTime = 4,
		MountainStandardTime = 5,
		MountainDaylightSavingTime = 6,
		CentralStandardTime = 7,
		CentralDaylightSavingTime = 8,
		EasternStandardTime = 9,
		EasternDaylightSavingTime = 10,
		AtlanticStandardTime = 11,
		AtlanticDaylightSavingTime = 12,
		AsiaTokyo = 13,
	}
	/// <summary>
	/// Actions run from 0 to 26 without gaps, with None as 0. The Preset1–3 and Preset1–3Record
	/// groups each take three consecutive values, 9–11 and 12–14.
	/// </summary>
	public enum TriggerAction {
		None = 0,
		RecordStart = 1,
		RecordStop = 2,
		Camera1 = 3,
		Camera2 = 4,
		Camera1Record = 5,
		Camera2Record = 6,
		AutoZoom = 7,
		Camera1LED = 8,
		Preset1 = 9,
		Preset2 = 10,
		Preset3 = 11,
		Preset1Record = 12,
		Preset2Record = 13,
		Preset3Record = 14,
		Audio2On = 15,
		Audio2Mute = 16,
		TargetRec = 17,
		TargetPreset1Rec = 18,
		TargetPreset2Rec = 19,
		TargetPreset3Rec = 20,
		OwnRec = 21,
		OwnPreset1Rec = 22,
		OwnPreset2Rec = 23,
		OwnPreset3Rec = 24,
		RecordStartCTB = 25,
		RecordStopCTB = 26,
	};

	/// <summary>
	/// Low and High are 0 and 1, and the level variants follow at 2 and 3. Off is 7, not 0, so a
	/// default value reads as Low rather than as no detection.
	/// </summary>
	public enum TriggerDetection {
		Low = 0,
		High = 1,
		LevelHigh = 2,
		LevelLow = 3,
		Both = 4,

		//高速トリガーエッジ
		Speed = 5,

		//未初期化
		N = 6,

		//検出しない
		Off = 7
	};
	/// <summary>
	/// G1–G16 occupy 7 through 22, so Gn has the value n + 6; G10, for example, is 16.
	/// </summary>
	public enum TriggerRecordEvent {
		REC = 0,
		ACC = 1,
		PC = 2,
		BE = 3,
		CAM = 4,
		CAMGTRIG = 5,
		CPREC = 6,
		G1 = 7,
		G2 = 8,
		G3 = 9,
		G4 = 10,
		G5 = 11,
		G6 = 12,
		G7 = 13,
		G8 = 14,
		G9 = 15,
		G10 = 16,
		G11 = 17,
		G12 = 18,
		G13 = 19,
		G14 = 20,
		G15 = 21,
		G16 = 22,
		GPS = 23,
		RADARTGT = 24,
		RADARTGT1 = 25,
		RADARTGT2 = 26,
		RADARTGT3 = 27,
		RADARTGT4 = 28,
		RADAROWN = 29,
		RADAR = 30,
		BBU = 31,
		GPIOFF = 32,
		TIMER = 33,
		EXT = 34
	};
	/// <summary>
	/// STOPGn has the value n + 4, so STOPG10 is 14. Names shared with TriggerRecordEvent carry
	/// different numbers: TIMER is 21 here and 33 there, EXT is 28 and 34. The two enums therefore
	/// cannot be converted into each other by value.
	/// </summary>
	public enum TriggerStopEvent {
		STOP = 0,
		STOPCAM = 1,
		STOPPC = 2,
		STOPBE = 3,
		STOPCP = 4,
		STOPG1 = 5,
		STOPG2 = 6,
		STOPG3 = 7,
		STOPG4 = 8,
		STOPG5 = 9,
		STOPG6 = 10,
		STOPG7 = 11,
		STOPG8 = 12,
		STOPG9 = 13,
		STOPG10 = 14,
		STOPG11 = 15,
		STOPG12 = 16,
		STOPG13 = 17,
		STOPG14 = 18,
		STOPG15 = 19,
		STOPG16 = 20,
		TIMER = 21,
		LIDOPEN = 22,
		TERM = 23,
		EVROTHERS = 24,
		EMERSTOP = 25,
		BGRSTOP = 26,
		BGROTHERS = 27,
		EXT = 28
	};
	/// <summary>
	/// FORCE is 0, so a default UpdateType selects the forced kind.
	/// </summary>
	public enum UpdateType {
		FORCE = 0,
		GENERAL = 1,
		QUICK = 2
	};
	/// <summary>
	/// Both progress states come before Complete (2), so a value below Complete is one of the
	/// in-progress states.
	/// </summary>
	public enum UpdatingCAMVUPState {
		Progress = 0,
		ProgressAfterLidOpen = 1,
		Complete = 2,
	}
	/// <summary>
	/// Auto is 0, so default(UploadType) is Auto.
	/// </summary>
	public enum UploadType {
		Auto = 0,
		Manual = 1,
		/// <summary>定期</summary>
		Periodic = 2,
	}
	/// <summary>
	/// No explicit numbers: Wired is 0 and Wireless is 1.
	/// </summary>
	public enum VPUConnectRoute {
		Wired,
		Wireless,
	}
	public enum VPUOccupiedState {
		Clear = 0,
		Occupied = 1,
	}
	/// <summary>
	/// Nothing has no explicit number and follows Codec_H265, so it is 2. A default value is
	/// therefore H.264, not Nothing.
	/// </summary>
	public enum VideoEncodingFE {
		/// <summary>
		/// H.264コーデック
		/// </summary>
		Codec_H264 = 0,

		/// <summary>
		/// H.265コーデック
		/// </summary>
		Codec_H265 = 1,

		/// <summary>
		/// 指定なし
		/// </summary>
		Nothing,
	}
	/// <summary>
	/// Full, Quad and Panorama are 0, 1 and 2.
	/// </summary>
	public enum VideoSplitType {
		Full = 0,
		Quad = 1,
		Panorama = 2
	};
	public enum VideoWindowType {
		MAIN,
		SUB,
	}
	public enum ViewAreaType {
		Normal = 0,
		Panoramic = 1,
		Main_Partial = 2,
		Sub_Partial = 3,
		VIEWAREATYPE_TWOHALF_ROTATE = 4,
		// used by the UI (012)
		PLLP,
		/// <summary>
		/// PLLP on the line above takes 5 after the explicit 4, so PIP_MAIN is 6 and PIP_SUB is 7.
		/// A member inserted before them renumbers both.
		/// </summary>
		PIP_MAIN,
		PIP_SUB,
	}

	/// <summary>
	/// Quality rises with the code, from Normal 0 to Original 3.
	/// </summary>
	public enum ViewQuality {
		Normal = 0,
		Middle = 1,
		High = 2,
		Original = 3,
	}

	/// <summary>
	/// VPU種類
	/// </summary>
	public enum VpuType {
		/// <summary>未確定</summary>
		Unknown = 0,

		/// <summary>VPU１.２</summary>
		Ver12 = 1,

		/// <summary>VPU1.９</summary>
		Ver19 = 2,

		/// <summary>VPU2.０</summary>
		Ver20 = 3,

		/// <summary>VPU3.０ (X3コントロールを使う最後の種別)</summary>
		Ver30 = 4,

		/// <summary>VPU2.５</summary>
		Ver25 = 5,

		/// <summary>
		/// Explicit values continue the list from 6 through 11, after the revisions numbered 0–5
		/// above.
		/// </summary>
		versionVPU32 = 6,
		RE = 7,
		FE = 8,
		AVV = 9,
		BWC = 10,
		InCarVideoXS = 11,
		// VPU3.0 and the recorder model codes that the UI (012) compares against
		L02,
		/// <summary>
		/// L02 through Common4 have no explicit numbers and follow InCarVideoXS (11), becoming 12,
		/// 13, 14 and 15. MS2 is then fixed at 16, so one more unnumbered member here would take
		/// the same value as MS2.
		/// </summary>
		L03,
		N01,
		Common4,
		// 同じ種別の別名: 一覧にない版は直前の版と同じ扱い(1.3/1.5/1.6→1.2, 2.1→2.0, 3.1→3.0)
		VPU_UNKNOWN = Unknown,
		/// <summary>
		/// A VpuType read back from a number can print as any alias of that value, and a switch can
		/// list only one name per value, e.g. one of Ver12, VPU1_0, Ver13, Ver15 or Ver16.
		/// </summary>
		VPU1_0 = Ver12,
		Ver13 = Ver12,
		Ver15 = Ver12,
		Ver16 = Ver12,
		VPU1_9 = Ver19,
		VPU2_0 = Ver20,
		Ver21 = Ver20,
		Vpu = Ver20,
		VPU3 = Ver30,
		VPU3000 = Ver30,
		VPU_TYPE_VERSION3 = Ver30,
		VPU3_FPGA50 = Ver30,
		Ver31 = Ver30,
		VSys3 = Ver30,
		// VPU4.0は既定で2.5と名乗る(BESRemoteUpdateVPU.11)ためVer25と同じ値
		Ver40 = Ver25,
		VPU4_0 = Ver25,
		VPU_40 = Ver25,
		VPU_Ver40 = Ver25,
		VPU_TYPE_VERSION4 = Ver25,
		VPU4000 = Ver25,
		VPU_MK25 = Ver25,
		UNIT_TYPE_MK2 = Ver25,
		VPU5 = Ver25,
		VSys5 = Ver25,
		/// <summary>
		/// FEVpu equals FE, 8, not one of the VPU revision values.
		/// </summary>
		FEVpu = FE,
		/// <summary>
		/// After Common4 (15), the explicit values resume at 16 and run to 18 without gaps.
		/// </summary>
		MS2 = 16,
		ExternalHdd = 17,
		VPU_WCAMAGENT = 18,
	}

	/// <summary>
	/// VPU3.0の詳細
	/// </summary>
	public enum VpuVer30_Detail {
		/// <summary>未確定</summary>
		Unknown = 0,

		/// <summary>VPU3.0_Rev1.0</summary>
		Ver30_10 = 1,

		/// <summary>VPU3.0_Rev1.2</summary>
		Ver30_12 = 2,

		/// <summary>VPU3.0_Rev2.0</summary>
		Ver30_20 = 3,
		/// <summary>
		/// Revision values grow with the revision, so ordered comparisons work. `detail &gt;=
		/// Ver30_50` is true for 6 through 15, for Ver40 (100) and for CmpAll, and false for
		/// Unknown (0). Values 16 to 99 are unused.
		/// </summary>
		Ver30_30 = 4,
		Ver30_40 = 5,
		Ver30_50 = 6,
		Ver30_51 = 7,
		Ver30_60 = 8,
		Ver30_70 = 9,
		Ver30_80 = 10,
		Ver30_90 = 11,
		Ver30_100 = 12,
		Ver30_110 = 13,
		Ver30_120 = 14,
		Ver30_130 = 15,
		/// <summary>VPU4.0(設定変換で100以上はVPU4.0以降)</summary>
		Ver40 = 100,
		/// <summary>全項目(どの版の判定よりも大きい値)</summary>
		CmpAll = int.MaxValue,
		/// <summary>CMで展開する: 版を絞らず最新の設定ファイルから読む</summary>
		CMDecompress = CmpAll,
		// 録画機ファームウェアの版(5.x.y)での呼び名: 古い順にVer30_10～Ver30_130
		VpuVer5_0_0 = Ver30_10,
		/// <summary>
		/// Each firmware name is only an alias, so VpuVer5_10_0 and Ver30_50 both equal 6 and
		/// behave the same in comparisons.
		/// </summary>
		VpuVer5_2_0 = Ver30_12,
		VpuVer5_3_0 = Ver30_20,
		VpuVer5_4_0 = Ver30_30,
		VpuVer5_7_0 = Ver30_40,
		VpuVer5_10_0 = Ver30_50,
		VpuVer5_11_0 = Ver30_51,
		VpuVer5_12_1 = Ver30_60,
		VpuVer5_13_1 = Ver30_70,
		VpuVer5_15_0 = Ver30_80,
		VpuVer5_16_0 = Ver30_90,
		VpuVer5_17_0 = Ver30_100,
		VpuVer5_19_0 = Ver30_110,
		VpuVer5_20_0 = Ver30_120,
		VpuVer5_21_0 = Ver30_130,
	}

	/// <summary>
	/// VPU4.0の詳細
	/// </summary>
	public enum VpuVer40_Detail {
		/// <summary>VPUの種類が不明</summary>
		Unknown = 0,
		/// <summary>
		/// Ver40_10 and Ver40_20 are 1 and 2. CMDecompress is 3 here, while
		/// VpuVer30_Detail.CMDecompress is int.MaxValue, so the same name has different values in
		/// the two enums.
		/// </summary>
		Ver40_10 = 1,
		Ver40_20 = 2,
		/// <summary>CMで展開する</summary>
		CMDecompress = 3,
		// 録画機ファームウェアの版での呼び名
		VpuVer4_0_0 = Ver40_10,
		VpuVer6_0_0 = Ver40_20,
	}

	/// <summary>
	/// WLAN1の搭載機器の型式を共有するために使います。
	/// </summary>
	public enum WLAN1Device {
		/// <summary>
		/// NONE is implicitly 0, which is also the default value.
		/// </summary>
		NONE,
		VR3003,
	}

	/// <summary>
	/// Band codes: 2.4 GHz is 0 and 5 GHz is 1.
	/// </summary>
	public enum WLAN2Band {
		Band_24GHz = 0,
		Band_5GHz = 1,
	}
	public enum WLAN2Bonding {
		DISABLE = 0,
		ENABLE = 1,
	}
	public enum WLAN2BroadcastSSID {
		DISABLE = 0,
		ENABLE = 1,
	}

	/// <summary>
	/// WLAN2の搭載機器の型式を共有するために使います。
	/// </summary>
	public enum WLAN2Device {
		NONE,
		VR3004,
	}
	/// <summary>
	/// NONE is 0, so a default value carries no WPA protocol.
	/// </summary>
	public enum WLAN2Protocol {
		NONE = 0,
		WPA = 1,
		WPA2 = 2,
	}
	/// <summary>
	/// Order is 0 and Random is 1.
	/// </summary>
	public enum WLANConnectionOrder {
		Order = 0,
		Random = 1,
	}
	/// <summary>
	/// None (2) and Off (3) are distinct values, so comparing with one does not match the other.
	/// The WPA2 variants come last, at 4 and 5.
	/// </summary>
	public enum WLANEncryptionType {
		WEP = 0,
		WPA = 1,
		None = 2,
		Off = 3,
		WPA2_Personal = 4,
		WPA2_Enterprise = 5,
	}
	/// <summary>
	/// Parameterless callback type, visible only inside its assembly.
	/// </summary>
	internal delegate void WindowDisposeHandler();
	/// <summary>
	/// Signal levels map directly to 0 through 4.
	/// </summary>
	public enum WirelessSigLevel {
		Level_0 = 0,
		Level_1 = 1,
		Level_2 = 2,
		Level_3 = 3,
		Level_4 = 4
	};

}

namespace Lorvolin.PRIVATRA.ICV.FESDK.DVD {
	#region DVDライティングのインターフェイス

	/// <summary>
	/// No explicit numbers: wmvMode is 0, the five audio rates are 1 to 5 in rising order, and
	/// osdShow is 6.
	/// </summary>
	public enum ConvertMode {
		wmvMode,
		wmaMode_32K,
		wmaMode_48K,
		wmaMode_64K,
		wmaMode_96K,
		wmaMode_128K,
		osdShow
	};
	/// <summary>
	/// Unknown is 0 here, but DVDBurnMediaState uses 3 for Unknown, so the two enums cannot be
	/// converted into each other by value.
	/// </summary>
	public enum DVDBurnDeviceState {
		Unknown = 0,
		Busy = 1,
		InUse = 2,
		MediaNotPresent = 3,
		Ready = 4,
		TrayOpen = 5
	};
	/// <summary>
	/// Incompatible is 0, so a default media state reads as incompatible.
	/// </summary>
	public enum DVDBurnMediaState {
		Incompatible = 0,
		NotPresent = 1,
		Ready = 2,
		Unknown = 3,
		UpsideDown = 4,
		WriteProtected = 5
	};
	/// <summary>
	/// Numbering starts at 1, and Unknown is the highest value at 18.
	/// </summary>
	public enum DVDBurnMediaType {
		BDR = 1,
		BDRE = 2,
		BDROM = 3,
		CDDashR = 4,
		CDDashRW = 5,
		CDRAM = 6,
		CDROM = 7,
		DLT = 8,
		DVDDashR = 9,
		DVDDashRForAuthoring = 10,
		DVDDashRW = 11,
		DVDPlusR = 12,
		DVDPlusRW = 13,
		DVDRAM = 14,
		DVDROM = 15,
		NotPresent = 16,
		DVDQflix = 16,
		DVDQflixPro = 17,
		Unknown = 18
	};
	/// <summary>
	/// [Flags] lets members combine with bitwise OR. Each basic switch holds one bit from 1 to 128,
	/// so All (255) sets all eight. ToString on a combined value prints the names of its set bits.
	/// </summary>
	[Flags]
	public enum DirectDrawSwitches {
		None = 0,
		DCIPS = 1,
		PS = 2,
		RGBOVR = 4,
		YUVOVR = 8,
		RGBOFF = 16,
		YUVOFF = 32,
		RGBFLP = 64,
		YUVFLP = 128,
		All = 255,
		/// <summary>
		/// The composites are masks of those bits: YUV 168 = 8 + 32 + 128 (YUVOVR, YUVOFF, YUVFLP),
		/// RGB 84 = 4 + 16 + 64 (RGBOVR, RGBOFF, RGBFLP), and Primary 3 = DCIPS | PS.
		/// </summary>
		YUV = 168,
		RGB = 84,
		Primary = 3,
	};
	#endregion //DVDライティングのインターフェイス

	#region DVDライティング

	#region コンバートジョブ情報構造体-ConvertInfo
	/// <summary>
	/// コンバートジョブ情報格納構造体
	/// </summary>
	public struct ConvertInfo {
		/// <summary>
		/// ConvertInfo is a value type, so assigning or passing it copies its fields. A default
		/// instance has null srcPath, dstPath and metaPath and a zero wnd.
		/// </summary>
		public string srcPath;
		public string dstPath;
		public string metaPath;
		public MetaInfo metaInfo;
		public OSDPosition osdpos;
		public int wnd;
	}
	#endregion //コンバートジョブ情報構造体-ConvertInfo
	#region Interop-インターフェイス-IBaseFilter
	/// <summary>
	/// DShowバインドのIBaseFilterインターフェイス
	/// </summary>
	[Guid("56a86895-0ad4-11ce-b03a-0020af0ba770")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport, ComVisible(true)]
	public interface IBaseFilter {
		/// <summary>
		/// With ComImport and InterfaceIsIUnknown, the runtime calls these methods by slot
		/// position. GetClassID comes from IPersist, and Stop through GetSyncSource come from
		/// IMediaFilter, which IBaseFilter extends in DirectShow, so they must stay first and in
		/// this order. PreserveSig returns each HRESULT as an int instead of throwing.
		/// </summary>
		[PreserveSig]
		int GetClassID(out Guid pClassID);
		[PreserveSig]
		int Stop();
		[PreserveSig]
		int Pause();
		/// <summary>
		/// tStart is a DirectShow reference time, a 64-bit count of 100-nanosecond units, which is
		/// why it is a long.
		/// </summary>
		[PreserveSig]
		int Run(long tStart);
		/// <summary>
		/// Because the HRESULT comes back as an int, any value of 0 or more is success. A check for
		/// 0 alone would treat a non-zero success code as a failure.
		/// </summary>
		[PreserveSig]
		int GetState(int dwMilliSecsTimeout, out int filtState);
		[PreserveSig]
		int SetSyncSource([In] IReferenceClock pClock);
		[PreserveSig]
		int GetSyncSource(out IReferenceClock pClock);
		[PreserveSig]
		int EnumPins(out IEnumPins ppEnum);
		/// <summary>
		/// The pin id is marshalled as a null-terminated UTF-16 string.
		/// </summary>
		[PreserveSig]
		int FindPin([In, MarshalAs(UnmanagedType.LPWStr)]
		string Id, out IPin ppPin);
		[PreserveSig]
		int QueryFilterInfo(out FilterInfo pInfo);
		[PreserveSig]
		int JoinFilterGraph([In] IFilterGraph pGraph, [In, MarshalAs(UnmanagedType.LPWStr)]
		string pName);
		/// <summary>
		/// For this out string, the marshaller copies the returned UTF-16 text into a managed
		/// string and frees the native buffer with CoTaskMemFree.
		/// </summary>
		[PreserveSig]
		int QueryVendorInfo([MarshalAs(UnmanagedType.LPWStr)]
		out string pVendorInfo);
	}
	#endregion //Interop-インターフェイス-IBaseFilter
	#region Interop-インターフェイス-IConfigAsfWriter
	/// <summary>
	/// WMVコンバート用ConfigAsfWriterインターフェイス
	/// </summary>
	[Guid("45086030-F7E4-486a-B504-826BB5792A3B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport, ComVisible(true)]
	public interface IConfigAsfWriter {
		/// <summary>
		/// Same COM rules as IBaseFilter: slot order must match the native interface, and each
		/// method returns its HRESULT as an int.
		/// </summary>
		[PreserveSig]
		int ConfigureFilterUsingProfileId([In] uint dwProfileId);
		[PreserveSig]
		int GetCurrentProfileId(out uint pdwProfileId);
		/// <summary>
		/// MarshalAs LPStruct passes the Guid by pointer, matching a native REFGUID parameter.
		/// </summary>
		[PreserveSig]
		int ConfigureFilterUsingProfileGuid([In, MarshalAs(UnmanagedType.LPStruct)]
		Guid guidProfile);
		[PreserveSig]
		int GetCurrentProfileGuid(out Guid pProfileGuid);
		[PreserveSig]
		int ConfigureFilterUsingProfile([In] IWMProfile pProfile);
		[PreserveSig]
		int GetCurrentProfile(out IWMProfile ppProfile);
		/// <summary>
		/// bool is marshalled as a 4-byte Win32 BOOL, as set by the MarshalAs attribute on each
		/// parameter.
		/// </summary>
		[PreserveSig]
		int SetIndexMode([In, MarshalAs(UnmanagedType.Bool)] bool bIndexFile);
		[PreserveSig]
		int GetIndexMode([MarshalAs(UnmanagedType.Bool)] out bool pbIndexFile);
	}
	#endregion //Interop-インターフェイス-IConfigAsfWriter
	#endregion //DVDライティング

}
