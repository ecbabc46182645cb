/*
 * Defines the codes used in the upload and update exchange. UploadUpdateNotify says what a message
 * is about: client codes are 1 to 14, server codes 50 to 61, and connection codes are 90 and 91.
 * UploadUpdateID names the payload kind, 0 to 13. UploadUpdateTrans lists the server upload steps,
 * 50 to 59. VPUFEInfo carries FE and VPU identifiers, versions, an update file path and an update
 * flag. UploadUpdateTrans reuses 50 to 59 with other meanings: 51 is RequestVersionUpModule there
 * but RequestOfVPUFirmwareForServer in UploadUpdateNotify. So an integer must not be cast from one
 * enum to the other.
 */
#region アップデート

#region UploadPlusStruct
/// <summary>アップロード時のアップデート要求情報</summary>
namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    /// <summary>アップデート情報</summary>
    public enum UploadUpdateNotify {
        /// <summary>
        /// This value is 0. Client-side codes take 1 to 14, server-side codes 50 to 61, and
        /// connection control 90 and 91, so the range alone tells the direction. New codes have to
        /// stay inside their own block.
        /// </summary>
        Nothing = 0,

        #region クライアント側から

        /// <summary>アップロード開始</summary>
        StartForClient = 1,
        /// <summary>映像情報の要求</summary>
        RequestOfContentsList = 2,
        /// <summary>映像情報の総合計の要求</summary>
        RequestOfContentsListTotal = 3,
        /// <summary>VPUファームウェアの要求</summary>
        RequestOfVPUFirmware = 4,
        /// <summary>VPUコンフィグの要求</summary>
        RequestOfVPUConfig = 5,
        /// <summary>FEアプリの要求</summary>
        RequestOfFEApp = 6,
        /// <summary>LOGファイルの要求</summary>
        RequestOfLogList = 7,
        /// <summary>ユーザ情報の要求</summary>
        RequestOfUserList = 8,
        /// <summary>フィールド名の要求</summary>
        RequestOfFieldName = 9,
        /// <summary>カメラファームウェア</summary>
        RequestOfCameraFirmware = 10,
        /// <summary>ユーザ権限情報の要求</summary>
        RequestOfUserPermissionList = 11,
        /// <summary>ゴミ箱情報の要求</summary>
        RequestOfTrashList = 12,

        /// <summary>アップロード終了</summary>
        EndForClient = 13,
        /// <summary>進捗</summary>
        Progress = 14,
        // FE(FESDK BECommunication)での呼び名
        None = Nothing,
        /// <summary>
        /// From here to RequestTrashListUpdate, each FE-side name reuses the number of a request
        /// above. For example, RequestVideoFiles is 2, like RequestOfContentsList, so a switch
        /// cannot list both.
        /// </summary>
        RequestVideoFiles = RequestOfContentsList,
        RequestVPUFirmawareUpdate = RequestOfVPUFirmware,
        RequestVPUConfigUpdate = RequestOfVPUConfig,
        RequestAppUpdate = RequestOfFEApp,
        /// <summary>
        /// RequestLoggingUpdate is 7, the log list request.
        /// </summary>
        RequestLoggingUpdate = RequestOfLogList,
        RequestUserListUpdate = RequestOfUserList,
        RequestFieldName = RequestOfFieldName,
        RequestCameraFirmawareUpdate = RequestOfCameraFirmware,
        RequestUserPermissionListUpdate = RequestOfUserPermissionList,
        /// <summary>
        /// StartForClient, RequestOfContentsListTotal, EndForClient and Progress get no FE-side
        /// alias.
        /// </summary>
        RequestTrashListUpdate = RequestOfTrashList,
        #endregion

        #region サーバ側から

        /// <summary>アップロード開始</summary>
        StartForServer = 50,
        /// <summary>VPUファームウェアの要求</summary>
        RequestOfVPUFirmwareForServer = 51,
        /// <summary>VPUコンフィグの要求</summary>
        RequestOfVPUConfigForServer = 52,
        /// <summary>FEアプリの要求</summary>
        RequestOfFEAppForServer = 53,
        /// <summary>ユーザ情報の要求</summary>
        RequestOfUserListForServer = 54,
        /// <summary>LOGファイルの要求</summary>
        RequestOfLogListForServer = 55,
        /// <summary>映像情報の要求</summary>
        RequestOfContentsListForServer = 56,
        /// <summary>フィールド名の要求</summary>
        RequestOfFieldNameForServer = 57,
        /// <summary>カメラ・ファームウェアの要求</summary>
        RequestOfCameraFirmwareForServer = 58,
        /// <summary>ユーザー権限情報の要求</summary>
        RequestOfUserPermissionListForServer = 59,
        /// <summary>ゴミ箱情報の要求</summary>
        RequestOfTrashListForServer = 60,

        /// <summary>アップロード終了</summary>
        EndForServer = 61,

        #endregion

        /// <summary>接続ID発行</summary>
        Connect = 90,
        /// <summary>結果</summary>
        Result = 91,
    }

    /// <summary>アップデート情報</summary>
    public enum UploadUpdateID {
        /// <summary>不明</summary>
        Nothing = 0,
        /// <summary>結果</summary>
        Result = 1,
        /// <summary>処理結果</summary>
        ExeProc = 2,
        /// <summary>フィールド名</summary>
        FieldName = 3,
        /// <summary>VPUファームウェア</summary>
        VPUFirmware = 4,
        /// <summary>VPUコンフィグ</summary>
        VPUConfig = 5,
        /// <summary>FEアプリ</summary>
        FEApp = 6,
        /// <summary>LOGリスト</summary>
        LogList = 7,
        /// <summary>ユーザリスト</summary>
        UserList = 8,
        /// <summary>映像リスト</summary>
        ContentsList = 9,
        /// <summary>インポート状態</summary>
        Importing = 10,
        /// <summary>カメラ・ファームウェア</summary>
        CameraFw = 11,
        /// <summary>ユーザ権限リスト</summary>
        UserPermissionList = 12,
        /// <summary>ゴミ箱リスト</summary>
        TrashList = 13,
        // FE(FESDK)での呼び名: 送受信するパケットIDと、BECommunicationが覚える処理段階
        Unknown = Nothing,
        /// <summary>
        /// UpdateUpload is 1 (Result) and Param is 2 (ExeProc). Every name below is an alias and
        /// adds no new number.
        /// </summary>
        UpdateUpload = Result,
        Param = ExeProc,
        /// <summary>
        /// FieldFileUpdate and RequestFieldName both resolve to 3, so FieldName carries three
        /// names.
        /// </summary>
        FieldFileUpdate = FieldName,
        VPUFirmUpdate = VPUFirmware,
        VPUConfigUpdate = VPUConfig,
        FEUpdate = FEApp,
        LogUpload = LogList,
        CameraFirmUpdate = CameraFw,
        CtsTrashList = TrashList,
        /// <summary>
        /// IMORTED_VIDEO_COUNT_NOTIFICATION is 10, the same as Importing.
        /// </summary>
        IMORTED_VIDEO_COUNT_NOTIFICATION = Importing,
        /// <summary>
        /// These Request aliases take the payload number, not the UploadUpdateNotify number of the
        /// same name. RequestFieldName is 3 here but 9 there, and RequestVideoFiles is 9 here but 2
        /// there. Matching the two enums by integer would therefore pair the wrong requests.
        /// </summary>
        RequestFieldName = FieldName,
        RequestVPUFirmawareUpdate = VPUFirmware,
        RequestVPUConfigUpdate = VPUConfig,
        RequestAppUpdate = FEApp,
        RequestUserListUpdate = UserList,
        RequestUserPermissionListUpdate = UserPermissionList,
        RequestLoggingUpdate = LogList,
        RequestVideoFiles = ContentsList,
        RequestCameraFirmawareUpdate = CameraFw,
        /// <summary>
        /// TrashList (13) is also reachable as CtsTrashList and RequestTrashListUpdate.
        /// </summary>
        RequestTrashListUpdate = TrashList,
    }

    /// <summary>アップロード要求系列</summary>
    public enum UploadUpdateTrans {
        /// <summary>不明</summary>
        Nothing = 0,
        /// <summary>アップロードサーバ開始要求</summary>
        StartForServer = 50,
        /// <summary>バージョンアップ要求</summary>
        RequestVersionUpModule = 51,
        /// <summary>バージョンアップ結果</summary>
        ResultUpdate = 52,
        /// <summary>ファイルリスト送信開始</summary>
        StartFileList = 53,
        /// <summary>ファイルリスト送信完了</summary>
        FinishFileList = 54,
        /// <summary>ファイルリスト送信中止</summary>
        StopFileList = 55,
        /// <summary>ファイル送信開始</summary>
        StartFile = 56,
        /// <summary>ファイル送信完了</summary>
        FinishFile = 57,
        /// <summary>ファイル送信中止</summary>
        CancelFile = 58,
        /// <summary>アップロードサーバ終了要求</summary>
        EndForServer = 59,
    }
    #endregion

    #region UploadPlusParamStruct
    /// <summary>VPU/FE情報</summary>
    public struct VPUFEInfo {
        /// <summary>FE個体識別情報</summary>
        public string feID;
        /// <summary>VPU個体識別情報</summary>
        public string vpuID;
        /// <summary>FEバージョン</summary>
        public string feVersion;
        /// <summary>VPUバージョン</summary>
        public string vpuVersion;
        /// <summary>アップデートファイルパス</summary>
        public string path;
        /// <summary>アップデート要求フラグ</summary>
        public bool update;
    }
    #endregion
}
#endregion
