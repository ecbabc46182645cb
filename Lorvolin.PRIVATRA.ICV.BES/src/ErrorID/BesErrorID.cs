using System;


namespace Lorvolin.PRIVATRA.ICV.BES.ErrorID
{
    //*++---------------------------------------------------------------------------*/
    // Built-in The application error code define
    //
    //                 ^ 1 bit = Error Info.
    //                  ^^^^^^^ 8 bit = The error type.
    //                         ^^^^^^^ 8 bit = The process wear error type.
    //                                ^^^^^^^ 8 bit = The reason of the error type
    //*--
    public enum BesErrorID : uint
    {
        /// <summary>
        /// ANDing any code with this mask leaves its category value. For example, 0x00700051 &amp;
        /// 0xFFF00000 = 0x00700000 (ErrorContents), and 0x01000007 &amp; 0xFFF00000 = 0x01000000
        /// (ErrorStreaming). Every success code masks to 0, so a masked result of zero means the
        /// call succeeded.
        /// </summary>
        ErrorKindMask = 0xFFF00000, // Error Info Mask

        /// <summary>
        /// Success codes sit in the low bits with all category bits clear. Any nonzero result under
        /// ErrorKindMask is therefore a failure, even when the low bits also hold a detail number.
        /// </summary>
        ErrorSuccess = 0x00000000, // OK
        /// <summary>
        /// This has the same value as ErrorSuccess, so the two compare equal. Enum.ToString on
        /// either value may print either name, so match on the number, not the text.
        /// </summary>
        ErrorSuccessOK = 0x00000000, // OK
        // Other names of success used by callers
        OK = ErrorSuccess,
        Success = ErrorSuccess,
        Succeed = ErrorSuccess,
        Successful = ErrorSuccess,
        SV_SUCCESS = ErrorSuccess,
        ERROR_SUCCEED = ErrorSuccess,
        None = ErrorSuccess,
        // BEC(014)での呼び名
        BES_SDK_ERR_DBM_NOT_INIT = ErrorDBOpen,
        BES_SDK_ERR_DBM_NOT_EXIST_REQUIREFILL = ErrorGenericParam,
        BES_SDK_ERR_VERIFY_FILE = ErrorVideoVerify,
        BS_ERR_VERIFY_HASH_ERROR = ErrorContentsCannotAgreeWithHashCode,
        /// <summary>
        /// The codes from here to ErrorSuccessDelOfflineDA are outcomes that still count as
        /// success. Callers that test only for equality with ErrorSuccess will treat them as
        /// failures, so test with ErrorKindMask instead.
        /// </summary>
        ErrorSuccessNoChg = 0x00000001, // No changes found by an update
        ErrorSuccessAlready = 0x00000002, // Already unlocked
        ErrorSuccessNoNeed = 0x00000003, // No processing required
        ErrorSuccessCancel = 0x00000004, // キャンセル操作が行われた
        ErrorSuccessPlayLock = 0x00000005, // 延長再生指示した映像のため、ロックしなかった。
        ErrorSuccessDelOfflineDA = 0x00000006, // オフラインDAで切れたため削除失敗

        /// <summary>
        /// Each category base value (low 20 bits zero) is also usable as a generic code for that
        /// category. Its detail codes count upward from base + 1.
        /// </summary>
        ErrorGeneric = 0x00100000,
        ErrorGenericCreate = 0x00100001, // Failed to create required Object
        ErrorGenericParam = 0x00100002, // Parameter Error
        ErrorGenericCntChg = 0x00100003, // Number of objects does not match
        ErrorGenericBusy = 0x00100004, // VPU is busy
        ErrorGenericSupport = 0x00100005, // VPU does not support contents verification
        ErrorGenericStandby = 0x00100006, // VPU is non-active
        ErrorGenericTimeout = 0x00100007, // タイムアウト
        ErrorGenericCancel = 0x00100008, // キャンセル
        ErrorGenericElse = 0x00100009, // その他のエラー

        /// <summary>
        /// File category. A detail code is 0x00200000 plus a number from 0x01 to 0x0F, and each
        /// number is unique within the category.
        /// </summary>
        ErrorFile = 0x00200000,
        ErrorFileCreate = 0x00200001, // Failed to create file
        ErrorFileStandby = 0x00200002, // Unable to get DVD-RW drive
        ErrorFileWrite = 0x00200003, // Exception occurred while writing a file
        ErrorFileRead = 0x00200004, // Exception occurred while reading file
        ErrorCopySrcFile = 0x00200005, // Back-up failed
        ErrorFileCopyExists = 0x00200006, // Same file already exists
        ErrorFileDelete = 0x00200007, // Failed to delete file
        ErrorPathNoExists = 0x00200008, // Invalid path
        ErrorPathInvalidAccount = 0x00200009, // Unused on local recording system. Shared linkage information is incorrect
        ErrorNotFindFile = 0x0020000A, // File does not exist
        ErrorFileReadOnly = 0x0020000B, // Read-only file exists
        ErrorPathDelete = 0x0020000C, // Folder delete error
        ErrorFileLibraryFull = 0x0020000D, // アーカイブ失敗エラー（アーカイブに失敗したので、強制アーカイブ失敗）
        ErrorFileinOfflineDA = 0x0020000E, // Exist the file in offline DA
        ErrorBookmarkFileNameEmpty = 0x0020000F, // しおりファイル名が空

        /// <summary>
        /// Output category, covering writing media images.
        /// </summary>
        ErrorOutput = 0x00300000,
        ErrorOutputNothing = 0x00300001, // There is a correct information
        ErrorOutputMedia = 0x00300002, // DVD-R cannot create image
        ErrorOutputCapacity = 0x00300003, // Insufficient media capacity
        ErrorOutputAlready = 0x00300004, // Media is not blank
        ErrorOutputConvert = 0x00300005, //4.7GB<-4.37GB bandwidth control failed
        ErrorOutputSettingOSDData = 0x00300006, // OSDデータの設定失敗
        ErrorWorkerMultiplexing = 0x00300007, // DVD multiplexing worker failed
        ErrorWorkerMultiplexingParse = 0x00300008, // DVD multiplexing worker output could not be read

        /// <summary>
        /// Network category, covering socket and connection failures.
        /// </summary>
        ErrorNet = 0x00400000,
        ErrorNetCreateSock = 0x00400001, // Failed to create the socket
        ErrorNetConnect = 0x00400002, // Connection failed
        ErrorNetWrite = 0x00400003, // Failed to write to the socket
        ErrorNetWriteErr = 0x00400004, // This is the error writing to the socket
        ErrorNetNoConnection = 0x00400005, // 接続されていない

        /// <summary>
        /// Database category.
        /// </summary>
        ErrorDB = 0x00500000,
        ErrorDBOpen = 0x00500001, // Certificate Management DB failed to open
        ErrorDBClose = 0x00500002, // Authentication Management DB closing failed
        ErrorDBTransact = 0x00500003, // Failed to start a transaction
        ErrorDBRead = 0x00500004, // Failed to read the data in the database.
        ErrorDBRequest = 0x00500005, // Failed to query database

        /// <summary>
        /// User-account and permission category.
        /// </summary>
        ErrorUser = 0x00600000,
        ErrorUserAdd = 0x00600001, // Failed to add a user account
        ErrorUserLoginOut = 0x00600002, // Failed login
        ErrorUserDel = 0x00600003, // Failed to delete the user account
        ErrorUserChangeInfo = 0x00600004, // Failed to update the user account
        ErrorUserSearch = 0x00600005, // Failed to retrieve a list of user account
        ErrorUserGetInfo = 0x00600006, // Failed to get user account
        ErrorUserInfoUpdate = 0x00600007, // Failed to update the user account
        ErrorUserCheckPmt = 0x00600008, // Not have permission for functionality
        ErrorUserAddContentsPrm = 0x00600009, // Failed to add the information authority file
        ErrorUserChangeContentsPrm = 0x0060000A, // Failed to update information authority file
        ErrorUserDeleteContentsPrm = 0x0060000B, // Failed to delete information authority file
        ErrorUserSearchContentsPrm = 0x0060000C, // Failed to retrieve a list of information authority file
        ErrorUserBelongGroup = 0x0060000D, // Failed to get a user group association info

        /// <summary>
        /// Contents category. Its detail numbers are not contiguous: the block jumps to 0x20, 0x30,
        /// 0x40 and 0x50, then continues from 0x51. New codes must avoid every value already used
        /// here, not just the last one.
        /// </summary>
        ErrorContents = 0x00700000,
        ErrorContentsAdd = 0x00700001, // Failed to add a contents information file
        ErrorContentsDel = 0x00700002, // Failed to delete a contents information file
        ErrorContentsSearch = 0x00700003, // Failed to retrieve a list of contents information file
        ErrorContentsChangeInfo = 0x00700004, // Failed to update contents information file
        ErrorContentsGetInfo = 0x00700005, // Failed to get contents information file
        ErrorContentsIntegrityCheck = 0x00700006, // Failed to hash comparison
        ErrorContentsAddItem = 0x00700007, // Failed to set file information in the information file
        ErrorContentsUpAttach = 0x00700008, // Failed to attach file on an information file
        ErrorContentsDLFile = 0x00700009, // Failed to download the file attached to the contents information file
        ErrorContentsThumbnail = 0x0070000A, // Failed to create a thumbnail
        ErrorCheckPermit = 0x0070000B, // Not privileged to operate the contents information file
        ErrorChangeVPermit = 0x0070000C, // You change a contents information file of OFFLINE protection
        ErrorAddEvidence = 0x0070000D, // Failed to assign contents to archive
        ErrorContentsLockError = 0x0070000E, // 映像ロックに失敗した
        ErrorVideoVerify = 0x0070000F, // Should unlock when you archive the image that is locked
        ErrorContentsArchive = 0x00700010, // Unable to change during archive

        /// <summary>
        /// This starts a separate block at 0x20, leaving 0x11 to 0x1F unused.
        /// </summary>
        ErrorContentsGetParam = 0x00700020, // Failed to get search criteria required for contents correspondence

        /// <summary>
        /// The archive codes step by 0x10 (0x30, 0x40, 0x50) before the list becomes contiguous
        /// again at 0x51.
        /// </summary>
        ErrorContentsSearchEvd = 0x00700030, // Failed to search for an archive
        ErrorContentsDelEvd = 0x00700040, // Failed to delete an archive
        ErrorContentsChangeEvd = 0x00700050, // Failed to change an archive
        ErrorContentsFileName = 0x00700051, // Has been changed the file name
        ErrorContentsRetSearch = 0x00700052, // Failed to search for BusinessRetention related information

        ErrorContentsRestore = 0x00700053, // Failed Restore contents information to database

        ErrorContentsFreeFieldUpdate = 0x00700054, // contents のフリーフィールドが更新できなかった
        ErrorContentsOfficerUpdate = 0x00700055, // 警察官更新処理中
        ErrorContentsMetaChange = 0x00700056, // meta が変更されている
        ErrorContentsGetRetention = 0x00700057, // 詳細情報が取得できなかった
        ErrorContentsVerifyTimeout = 0x00700058, // CheckContentsで、ハッシュ計算が完了できなかった（時間が足りなかった）

        /// <summary>
        /// 0x5A is skipped. The next code is 0x5B.
        /// </summary>
        ErrorContentsCreateHashCode = 0x00700059, // Failed to create a hash.
        // Variable for checking the exact file size.
        // Exact files are not to include a file to be created at the time of DVD/CSV burning, or at the time of hash generation.
        ErrorContentsFileSizeCheck = 0x0070005B,
        ErrorContentsVerifyLoadDll = 0x0070005C,
        ErrorContentsCannotAgreeWithHashCode = 0x0070005D, // Hash verification error
        ErrorContentsFileSizeError = 0x0070005E, // File size error
        ErrorContentsCanMoveCheck = 0x0070005F, // オフラインDA以外のドライブへ移動されているため、取得できませんでした。
        ErrorIntegrityError = 0x00700060, // The contents are not in the integrity error state

        /// <summary>
        /// Case-information category.
        /// </summary>
        ErrorCaseFile = 0x00800000,
        ErrorCaseFileAdd = 0x00800001, // Failed to add a case information file
        ErrorCaseFileChange = 0x00800002, // Failed to change the case information file
        ErrorCaseFileGetInfo = 0x00800003, // Failed to get case information file
        ErrorCaseFileDel = 0x00800004, // Failed to delete a case information file

        /// <summary>
        /// Group category.
        /// </summary>
        ErrorGroup = 0x00900000,
        ErrorGroupAdd = 0x00900001, // Failed to add group
        ErrorGroupDel = 0x00900002, // Failed to delete group
        ErrorGroupSearch = 0x00900003, // Failed to retrieve a list of group
        ErrorGroupGetInfo = 0x00900004, // Failed to get group information
        ErrorGroupChangeInfo = 0x00900005, // Failed to update the group information
        ErrorGroupBelongUser = 0x00900006, // Failed to get a user group association info

        /// <summary>
        /// Setting category. Values are hex, so after 0x00B00009 the next code is 0x00B00010, and
        /// 0x0A to 0x0F are unused. The same skip occurs after 0x19. The codes from 0x28 onward
        /// fill those hex digits in order.
        /// </summary>
        ErrorSetting = 0x00B00000,
        ErrorSettingDriveAdd = 0x00B00001, // Failed to add a drive data
        ErrorSettingDriveDel = 0x00B00002, // Failed to delete the drive data
        ErrorSettingDriveSearch = 0x00B00003, // Failed to get a drive data
        ErrorSettingDriveChange = 0x00B00004, // Failed to update the drive data
        ErrorSettingNetworkAdd = 0x00B00005, // Failed to add a network data
        ErrorSettingNetworkDel = 0x00B00006, // Failed to delete the network data
        ErrorSettingNetworkSearch = 0x00B00007, // Failed to get the network data
        ErrorSettingNetworkChange = 0x00B00008, // Failed to update the network data
        ErrorSettingDefaultAdd = 0x00B00009, // Failed to add a default setting data
        ErrorSettingDefaultDel = 0x00B00010, // Failed to delete default settings data
        ErrorSettingDefaultSearch = 0x00B00011, // Failed to get default settings data
        ErrorSettingDefaultChange = 0x00B00012, // Failed to update the default setting data
        ErrorSettingScheduleAdd = 0x00B00013, // Failed to add the schedule data
        ErrorSettingScheduleDel = 0x00B00014, // Failed to delete the schedule data
        ErrorSettingScheduleSearch = 0x00B00015, // Failed to get the schedule data
        ErrorSettingScheduleChange = 0x00B00016, // Failed to update the schedule data
        ErrorSettingPasswordAdd = 0x00B00017, // Failed to add the password policy data
        ErrorSettingPasswordDel = 0x00B00018, // Could not delete the password policy data
        ErrorSettingPasswordSearch = 0x00B00019, // Failed to get the password policy data
        ErrorSettingPasswordChange = 0x00B00020, // Could not update the password policy data
        ErrorSettingDetailDriveSearch = 0x00B00021, // 灯戦ドライブ定義情報取得失敗
        ErrorSettingDetailNetworkSearch = 0x00B00022, // 灯戦ネットワーク情報取得失敗
        ErrorSettingDetailDefaultSearch = 0x00B00023, // 灯戦デフォルト情報取得失敗
        ErrorSettingDetailScheduleSearch = 0x00B00024, // 灯戦スケジュール情報取得失敗
        ErrorSettingDetailPasswordSearch = 0x00B00025, // 灯戦パスワードポリシー情報取得失敗
        ErrorSettingLogicalDriveSearch = 0x00B00026, // 灯理ドライブ情報取得失敗
        ErrorSettingLogicalDBSearch = 0x00B00027, // 灯理DB情報取得失敗
        ErrorSettingProcMemoAdd = 0x00B00028,
        ErrorSettingProcMemoDel = 0x00B00029,
        ErrorSettingProcMemoChange = 0x00B0002A,
        ErrorSettingProcMemoSearch = 0x00B0002B,
        ErrorSettingIPAdressAdd = 0x00B0002C, // IPアドレス登録エラー
        ErrorSettingIPAdressSearch = 0x00B0002D, // IPアドレス検索エラー
        ErrorSettingOtherAdd = 0x00B0002E, // 共用設定登録エラー
        ErrorSettingOtherSearch = 0x00B0002F, // 共用設定検索エラー
        ErrorSettingStreamingRuleChange = 0x00B00030, // ストリーミング運用レギュレーション情報更新失敗
        ErrorSettingStreamingRuleSearch = 0x00B00031, // ストリーミング運用レギュレーション情報取得失敗
        ErrorSettingNetowrkConnectionAuthenticationSet = 0x00B00032, // FEとの認証時刻差分設定エラー
        ErrorPasswordHistorySettingAdd = 0x00B00033, // パスワード履歴設定情報登録失敗
        ErrorPasswordHistorySettingSearch = 0x00B00034, // パスワード履歴設定情報取得失敗
        ErrorUploadVideoInBoxNGSettingSearch = 0x00B00035, // INBOXの異常データ削除設定情報取得失敗
        ErrorBESDateTimeNowGet = 0x00B00036, // BESのDateTimeNowの取得失敗

        /// <summary>
        /// 0x37 to 0x39 are unused in this category.
        /// </summary>
        ErrorSendDriveMail = 0x00B0003A, // 容量超過による失敗メール送信

        /// <summary>
        /// Log category.
        /// </summary>
        ErrorLog = 0x00C00000,
        ErrorLogAdd = 0x00C00001, // Failed to add log
        ErrorLogDel = 0x00C00002, // Failed to delete log
        ErrorLogSearch = 0x00C00003, // Failed to retrieve a list of logs

        /// <summary>
        /// Machine and software-distribution category. As in the setting category, the hex codes
        /// jump from 0x09 to 0x10, and 0x18 onward then use hex digits A to D.
        /// </summary>
        ErrorMachineSet = 0x00D00000,
        ErrorMachineSetAdd = 0x00D00001, // Failed to add a computer settings
        ErrorMachineSetDel = 0x00D00002, // Failed to delete a computer settings
        ErrorMachineSetSearch = 0x00D00003, // Failed to retrieve a list of computer settings
        ErrorMachineSetChange = 0x00D00004, // Failed to update the computer settings
        ErrorMachineGroupSetAdd = 0x00D00005, // Failed to add a computer settings by linking with group
        ErrorMachineGroupSetSearch = 0x00D00006, // Failed to get a computer settings associated with the group
        ErrorMachineGroupInfoChange = 0x00D00007, // Failed to change the computer settings associated with the group
        ErrorSoftwareRegist = 0x00D00008, // Failed to add the application
        ErrorSoftwareGet = 0x00D00009, // Failed to get the application
        ErrorSoftwareInfoChange = 0x00D00010, // Failed to change the application
        ErrorReleasedSoftwareRegist = 0x00D00011, // Failed to add an released application
        ErrorReleasedSoftwareSearch = 0x00D00012, // Failed to get an released application
        ErrorReleasedSoftwareInfoChange = 0x00D00013, // Failed to change an released application
        ErrorInstallAdd = 0x00D00014, // Failed to add an installation
        ErrorInstallSearch = 0x00D00015, // Failed to get an installation
        ErrorInstallInfoChange = 0x00D00016, // Failed to change an installation
        ErrorDLUpdateModule = 0x00D00017, // Failed to update
        ErrorMachineGroupDel = 0x00D00018, // Failed to delete LinkDevice group
        ErrorSoftwareUnreg = 0x00D00019, // Failed to delete an application
        ErrorSoftwareReleasedUnreg = 0x00D0001A, // Failed to delete an released application
        ErrorInstallDel = 0x00D0001B, // Failed to delete an Install
        ErrorOffloadRuleMachineGroupSetSearch = 0x00D0001C,    //OFFLOAD運用レギュレーション情報設定取得失敗
        ErrorOffloadRuleMachineGroupSetUpdate = 0x00D0001D,    //OFFLOAD運用レギュレーション情報設定更新失敗

        /// <summary>
        /// Free-field category.
        /// </summary>
        ErrorFreeField = 0x00E00000,
        ErrorFreeFieldAdd = 0x00E00001, // Failed to add the free field
        ErrorFreeFieldGet = 0x00E00002, // Failed to get the free field

        /// <summary>
        /// Classification category.
        /// </summary>
        ErrorClassify = 0x00F00000,
        ErrorClassifyAdd = 0x00F00001, // Failed to add a classifying rule
        ErrorClassifyDel = 0x00F00002, // Failed to delete a classifying rule
        ErrorClassifyChange = 0x00F00002, // Failed to change a classifying rule
        ErrorClassifySearch = 0x00F00003, // Failed to get a classifying rule
        ErrorClassifyPtrnAdd = 0x00F00004, // Failed to add a classifying patturn
        ErrorClassifyPtrnDel = 0x00F00005, // Failed to delete a classifying patturn
        ErrorClassifyPtrnChange = 0x00F00006, // Failed to change a classifying patturn
        ErrorClassifyPtrnSearch = 0x00F00007, // Failed to get a classifying patturn
        ErrorClassifyPtrnBlngHW = 0x00F00008, // Failed to get machine association with the classifying patturn
        ErrorClassifyPtrnBlngHWGroup = 0x00F00009, // Failed to get machine groups associated with the classifying patturn
        ErrorClassifyFileSearch = 0x00F0000A, // Failed to get the files that subject to classification
        ErrorClassifyCopy = 0x00F0000B, // Failed to copy a file

        /// <summary>
        /// Streaming is the first category that uses bit 24. Its masked value is 0x01000000, so
        /// category values no longer fit in the single hex digit used by 0x001 to 0x00F.
        /// </summary>
        ErrorStreaming = 0x01000000,
        ErrorStreamingCommand = 0x01000001, // ストリーミングコマンド受信エラー
        ErrorStreamingTimeOut = 0x01000002, // ストリーミング接続タイムアウト
        ErrorStreamingKeepAliveGuest = 0x01000003, // ゲスト側のストリーミング切断（Keepalive異常発生）
        ErrorStreamingKeepAliveTarget = 0x01000004, // カメラ側のストリーミング切断（Keepalive異常発生）
        ErrorStreamingReqClose = 0x01000005, // 正常なストリーミング切断要求で切断
        ErrorStreamingServerStop = 0x01000006, // ストリーミングサーバー停止
        ErrorStreamingNetwork = 0x01000007, // 正常なストリーミング切断要求以外の原因で切断（ネットワークエラー）
        ErrorStreamingUseVPUDirectly = 0x01000008, // VPUに直接接続しており、カメラに接続できない
        ErrorStreamingVPUSetting = 0x01000009, // ストリーミング時のVPU動作モードが不適切
        ErrorStreamingOtherServer = 0x0100000A, // 他システムがカメラを使用している
        ErrorStreamingACCOff = 0x0100000B, // VPUのACC=OFF
        ErrorStreamingLidOpen = 0x0100000C, // VPUの蓋開け
        ErrorStreamingOperating = 0x0100000D, // VPUが既にストリーミング接続中
        ErrorStreamingBusy = 0x0100000E, // VPUからBusyを受信
        ErrorStreamingError = 0x0100000F, // VPUからErrorを受信
        ErrorStreamingAdminMode = 0x01000010, // アップデート中
        ErrorStreamingDisconnectVPU = 0x01000011, // ストリーミング中、VPUから切断要求を受信
        ErrorStreamingTimeoutVPU = 0x01000012, // ストリーミング中のタイムアウト発生（VPU側で検知）
        ErrorStreamingDSPErrorVPU = 0x01000013, // ストリーミング中のDSP異常発生（VPU側で検知）
        ErrorStreamingNotSupportVPU = 0x01000014, // VPUが未対応必須データ（VPUバージョン、カメラ状態、開始）の取得失敗
        ErrorStreamingRetryConnect = 0x01000015, // FEがリトライ要求
        ErrorStreamingAbnormalStop = 0x01000016, // VPUの異常終了を検知
        ErrorStreamingNotActive = 0x01000017, // VPUが起動状態でない
        ErrorStreamingOpenTimeout = 0x01000018, // VPUからOPEN_ACKがないとの応答があった場合、この値を返す

        /// <summary>
        /// MP4 history category. Its masked value is 0x02000000.
        /// </summary>
        ErrorMP4History = 0x02000000,
        ErrorMP4HistoryAdd = 0x02000001, // Failed to add a MP4CS History.
        ErrorMP4HistoryDel = 0x02000002, // Failed to delete a MP4CS History.
        ErrorMP4HistorySearch = 0x02000003, // Failed to Search a MP4CS History.

        /// <summary>
        /// Remote function-execution category. Its masked value is 0x03000000.
        /// </summary>
        ErrorExecFunction = 0x03000000,
        ErrorExecFuncResultDataNotFound = 0x03000001, // Requested result data not found 
        ErrorExecFuncRecorderNotFound = 0x03000002, // Requested recorder not found 
        ErrorExecFuncRecorderBusy = 0x03000003, // The Recorder has cannot operate now.
        ErrorExecFuncDifferenceOfficerID = 0x03000004, // 警察官IDが同一ではない
    };
}
