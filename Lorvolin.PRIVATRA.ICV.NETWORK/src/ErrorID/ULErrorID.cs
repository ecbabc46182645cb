/*
 * ULErrorID is a ushort result code for the upload and update layer, and ULErrorUtl classifies a
 * code by value range. Many names share a value: Unknown and every alias in the last region equal
 * Success (0), and several codes from the second region equal codes in the first (DB and DBError
 * are both 101, NotInits and __StartNTError both 200). Because checks compare numbers, such names
 * behave the same everywhere, and converting a shared value back to a name may give any of them.
 * The range helpers test 100 to 107, 200 to 203, 300 to 302 and 1000 to 1007.
 */
using System;
namespace Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID
{
    /// <summary>
    /// エラーID
    /// </summary>
    public enum ULErrorID : ushort
    {
        /// <summary>
        /// 処理上の成功を示します
        /// </summary>
        Success                             = 0,		//!< 処理上の成功を示します
        /// <summary>
        /// 処理上の成功だが、管理リストを取得しに行く必要はない
        /// 利用するのは、サーバのサブサーバ系リストと全体の管理リストを更新するとき
        /// </summary>
        SuccessNoNeed                       = 1,		//!< 処理上の成功だが、管理リストを取得しに行く必要はない
        /// <summary>
        /// 処理上の成功．送信。ファイル送信用の成功を示します
        /// </summary>
        SuccessSend                         = 2,		//!< 処理上の成功．送信。ファイル送信用の成功を示します

        /// <summary>
        /// データベースエラー
        /// </summary>
        DBError                             = 101,		//!< データベースエラー
        /// <summary>
        /// データベース検索エラー
        /// </summary>
        DBSearchError                       = 102,		//!< データベース検索エラー
        /// <summary>
        /// データベースインサートエラー
        /// </summary>
        DBInsertError                       = 103,		//!< データベースインサートエラー
        /// <summary>
        /// データベースアップデートエラー
        /// </summary>
        DBUpdateError                       = 104,		//!< データベースアップデートエラー
        /// <summary>
        /// データベースデリートエラー
        /// </summary>
        DBDeleteError                       = 105,		//!< データベースデリートエラー
        /// <summary>
        /// データベース接続エラー
        /// </summary>
        DBConnectError                      = 107,		//!< データベース接続エラー

        /// <summary>
        /// データが設定されていない状況であることを示します
        /// 未初期化
        /// </summary>
        NotInits                            = 200,		//!< データが設定されていない状況であることを示します
        /// <summary>
        /// 受信側のバッファー容量を超えました
        /// </summary>
        ReceiveBufferOverflow               = 201,		//!< 受信側のバッファー容量を超えました
        /// <summary>
        /// ペイロードの最大容量を超えました
        /// </summary>
        PayloadOverflow                     = 202,		//!< ペイロードの最大容量を超えました
        /// <summary>
        /// タイムアウトにより失敗を示します
        /// </summary>
        TimeOut                             = 203,		//!< タイムアウトにより失敗を示します

        /// <summary>
        /// シリアルナンバーの不一致
        /// </summary>
        SerialNoMissMatch                   = 300,		//!< シリアルナンバーの不一致
        /// <summary>
        /// フィールド名が一致しない
        /// </summary>
        FieldNameMissMatch                  = 301,		//!< フィールド名が一致しない
        /// <summary>
        /// 該当ファイルが見つからない
        /// </summary>
        ContentsNotFound                    = 302,		//!< 該当ファイルが見つからない

        /// <summary>
        /// 設定件数超過
        /// </summary>
        ErrorMaxEntryDB                     = 1000,		//!< 設定件数超過
        /// <summary>
        /// 同じ層内のサブサーバのシリアルナンバーが重複する
        /// </summary>
        ErrorSameSubSerialNo                = 1001,		//!< 同じ層内のサブサーバのシリアルナンバーが重複する
        /// <summary>
        /// 同じサブサーバのフィールド名が重複する
        /// </summary>
        ErrorSameSubFieldName               = 1002,		//!< 同じサブサーバのフィールド名が重複する
        /// <summary>
        /// ファイルサイズが設定サイズを超えている
        /// </summary>
        ErrorFileSizeOver                   = 1003,		//!< ファイルサイズが設定サイズを超えている
        /// <summary>
        /// ループバックエラー(サーバに送って戻ってきたデータ)
        /// </summary>
        ErrorLoopBack                       = 1004,		//!< ループバックエラー(サーバに送って戻ってきたデータ)
        /// <summary>
        /// クライアント・サーバー間コネクション確立エラー
        /// </summary>
        ErrorTCPConnect                     = 1005,		//!< クライアント・サーバー間コネクション確立エラー
        /// <summary>
        /// 接続していないクライアント・サーバーを切断しようとした
        /// </summary>
        ErrorDisconnectTryWhenNotConnected  = 1006,		//!< 接続していないクライアント・サーバーを切断しようとした
        /// <summary>
        /// 扱えないコンテンツのフォーマットを発見
        /// </summary>
        ErrorSendDataInvalid                = 1007,		//!< 扱えないコンテンツのフォーマットを発見

        #region ULErrorID.2 の項目
        // Unknown (0) shares its value with Success.
        /// <summary>不明</summary>
        Unknown = 0,
        /// <summary>１ファイル転送開始</summary>
        StartOneFileTransfer = 3,
        /// <summary>１ファイル転送終了</summary>
        EndOneFileTransfer = 4,
        /// <summary>全プロセス終了</summary>
        AllProcessFinished = 6,

        /// <summary>DBエラー系始まり</summary>
        __StartDBError = 100,
        /// <summary>DBClass異常終了</summary>
        DB = 101,
        /// <summary>クエリ最大数異常終了</summary>
        DBMaxCountOver = 102,
        /// <summary>DBConnection異常終了</summary>
        DBConnection = 103,
        /// <summary>DB引数不正</summary>
        DBInvalidArgs = 104,
        /// <summary>DBエラー系終わり</summary>
        __EndDBError = 105,

        /// <summary>通信エラー始まり</summary>
        __StartNTError = 200,
        /// <summary>通信処理異常終了</summary>
        NTConnection = 201,
        /// <summary>Connectされていない</summary>
        NotConnect = 202,
        /// <summary>通信エラー終わり</summary>
        __EndNTError = 203,

        /// <summary>IC処理エラー始まり</summary>
        __StartICError = 300,
        /// <summary>IC処理異常終了</summary>
        IC = 301,
        /// <summary>IC処理エラー終わり</summary>
        __EndICError = 302,

        /// <summary>その他エラー</summary>
        __StartElseError = 1000,
        /// <summary>記憶容量オーバー</summary>
        Capacity = 1001,
        /// <summary>使用中</summary>
        Busy = 1002,
        /// <summary>エラー</summary>
        Error = 1003,
        /// <summary>キャンセル</summary>
        Cancel = 1004,
        /// <summary>非正常系処理により継続不可</summary>
        ErrorNotContinue = 1005,
        /// <summary>ファイル操作エラー</summary>
        FileOperation = 1006,
        /// <summary>他エラー</summary>
        __EndElseError = 1007,
        #endregion

        #region 呼び出し側の別名
        // 成功を表す名前 (Success と同値)
        ERROR_SUCCESS = Success,
        /// <summary>
        /// Each name from here through UL_SUCCESS and on to NoAdvancedFileSys is another name for
        /// 0, so IsSuccess returns true for all of them.
        /// </summary>
        ErrorSuccess = Success,
        SUCCESS = Success,
        Sucess = Success,
        Succeed = Success,
        NoError = Success,
        ERR_SUCCESS = Success,
        ERR_NONE = Success,
        NONE = Success,
        None = Success,
        ULNothing = Success,
        UL_SUCCESS = Success,
        ULERR_UL_OK = Success,
        SV_SUCCESS = Success,
        SCREX_SUCCESS = Success,
        ULAccountSuccess = Success,
        EncodeOK = Success,
        NoAdvancedFileSys = Success,
        // その他の結果 (2000 から一意の値)
        ALREADY_EXISTS = 2000,
        /// <summary>
        /// From ALREADY_EXISTS onward each name gets its own value counting up from 2000. These
        /// values fall outside every range the helpers test, so the helpers report none of them as
        /// success or as any error class.
        /// </summary>
        ANRStoreExeError = 2001,
        ARGUMENT_IS_INVALID = 2002,
        AlreadyExist = 2003,
        AlreadyExists = 2004,
        AlreadyImported = 2005,
        AuthenticationError = 2006,
        BESInternalError = 2007,
        BESSERVER_NOT_CONNECTED = 2008,
        CONTENTS_DELETED = 2009,
        CONTENTS_EXIT = 2010,
        CONTENTS_TL_EXIT = 2011,
        Completed = 2012,
        CompletedButOtherProcess = 2013,
        DBOperationFailed = 2014,
        DataTransfder_5 = 2015,
        Disconnect = 2016,
        DisconnectByConnectError = 2017,
        DiskFull = 2018,
        ERROR_FILE_UPDATE_ERROR = 2019,
        ERROR_UL_STOP = 2020,
        ERR_CTRL_FILE_NOT_FOUND = 2021,
        ERR_DB_NO_CHANGED = 2022,
        ERR_DISCONNECT = 2023,
        ERR_ERROR = 2024,
        ERR_OUTPUTCAPACITY = 2025,
        E_NETWORK_COM_TO_REMOTE_FAIL = 2026,
        ErrorAddContents = 2027,
        ErrorGenericElse = 2028,
        ErrorListener = 2029,
        ErrorMasterCreate = 2030,
        ErrorMountFailed = 2031,
        ErrorSuccessIntegrityCheckError = 2032,
        ErrorUnknown = 2033,
        ErrorUpdateOrDownloading = 2034,
        Error_ContentsDirCreateFailed = 2035,
        Exception_ENCOUNTERED = 2036,
        ExportCompleted = 2037,
        ExportInProgress = 2038,
        FE_NET_RESULTFILE_PROCTIMEOUT = 2039,
        FT_CRITICAL = 2040,
        FT_CRITICAL_BY_NO_FILE = 2041,
        FT_CRITICAL_BY_STOP_LOAD = 2042,
        FT_CRITICAL_BY_STOP_UP = 2043,
        /// <summary>
        /// Its value, 2044, is above 1007, so IsElseError returns false for it too.
        /// </summary>
        Failed = 2044,
        FileDownloadError = 2045,
        FirmwareUpdated = 2046,
        General = 2047,
        GenericErr = 2048,
        IntegrityCheckError = 2049,
        IntegrityCheckFailure = 2050,
        IntegrityCheckRerr = 2051,
        Internal = 2052,
        InvalidUpdateFile = 2053,
        IrregularEnd = 2054,
        LOG_EXIT = 2055,
        MasterBinBlankFile = 2056,
        NOSHORTVERSION = 2057,
        /// <summary>
        /// 2058 is followed by NoLicense at 2060, so no member has the value 2059.
        /// </summary>
        NetworkError = 2058,
        /// <summary>
        /// Continues the unique numbering after the skipped value.
        /// </summary>
        NoLicense = 2060,
        NoNeedToSend = 2061,
        NonUpdatedPack = 2062,
        NoneOperation = 2063,
        NotFoundMachineInfo = 2064,
        ParameterError = 2065,
        Prepare = 2066,
        RecorderSoftwareError = 2067,
        RecvCmdError = 2068,
        RecvCmdTimeout = 2069,
        RegistByServer = 2070,
        RequestOfInformation = 2071,
        ResponseError_1003 = 2072,
        ResultFailGetServerInformation = 2073,
        ResultFailUpdate = 2074,
        SCREX_DB_SETPARAM_NG = 2075,
        SCREX_FILESIZE_NG = 2076,
        SCREX_NG = 2077,
        SCREX_NO_ENTITY = 2078,
        SCREX_UPLOAD_ERROR = 2079,
        SCREX_WRAP_COPYFILE_NG = 2080,
        SamaVersion = 2081,
        SameSendFile = 2082,
        Send = 2083,
        ServerFileIntegrityComparingError = 2084,
        ServerIsBusy = 2085,
        ServerStorageError = 2086,
        StopUploadByUser = 2087,
        SystemError = 2088,
        TooManyResults = 2089,
        TrashContentsOver = 2090,
        ULAccountErrorNotRegistered = 2091,
        ULNotLogin = 2092,
        ULStorageErrorFileMoveFailure = 2093,
        UPDATDBFALSE = 2094,
        UploadCapacity = 2095,
        VersionLateAlready = 2096,
        /// <summary>
        /// Its name says success but its value is 2097, so IsSuccess returns false for it.
        /// </summary>
        VersionUpSuccess = 2097,
        /// <summary>
        /// Another name for 0, placed among the unique values.
        /// </summary>
        OK = Success,
        /// <summary>
        /// Equals DB and so DBError (101), which IsDBError reports as a database error.
        /// </summary>
        ErrorDB = DB,
        /// <summary>
        /// Equals ParameterError (2065), not a new value.
        /// </summary>
        INVALID_PARAM = ParameterError,
        /// <summary>
        /// Numbering resumes after VersionUpSuccess (2097).
        /// </summary>
        Discontinuous = 2098,
        AntiVirusError = 2099,
        Par = 2100,
        ERR_OTHERS = 2101,
        /// <summary>
        /// Highest value in the enum, well inside the ushort range.
        /// </summary>
        UNSUPPORTED_MODEL_PAIR = 2102,
        #endregion


    }

    /// <summary>
    ///  ULErrorID の数値を文字列に変換する機能を提供する
    /// </summary>
    public class ULErrorUtl
    {
        /// <summary>
        /// The class only has static members, and the private constructor stops instances.
        /// </summary>
        private ULErrorUtl()
        { }


        /// <summary>
        /// 処理が成功したかどうかを確認
        /// </summary>
        /// <param name="err">指定するエラー値</param>
        /// <returns>処理が成功したかどうか</returns>
        public static bool IsSuccess(ULErrorID err)
        {
            // Only the values 0, 1 and 2 count. Every alias of 0 passes, while Completed (2012)
            // and VersionUpSuccess (2097) fail.
            if (ULErrorID.Success == err ||
                ULErrorID.SuccessNoNeed == err ||
                ULErrorID.SuccessSend == err)
                return true;
            else
                return false;

        }


        /// <summary>
        /// データベースエラーかどうかを確認
        /// </summary>
        /// <param name="err">指定するエラー値</param>
        /// <returns>処理が成功したかどうか</returns>
        public static bool IsDBError(ULErrorID err)
        {
            // The range is 100 to 107, so DBConnectError (107) is reported as a database
            // error. The value 100 has no enum member and matches only a raw cast.
            if (100 <= (UInt16)err && (UInt16)err <= 107)
                return true;
            else
                return false;
        }

        /// <summary>
        /// NTErrorIDのエラーかどうか
        /// </summary>
        /// <param name="err">指定するエラー値</param>
        /// <returns>処理が成功したかどうか</returns>
        public static bool IsNTError(ULErrorID err)
        {
            // 200 to 203 covers NotInits, ReceiveBufferOverflow, PayloadOverflow and TimeOut as
            // well as NTConnection and NotConnect, since those pairs share values. Both range
            // markers fall inside too.
            if (200 <= (UInt16)err && (UInt16)err <= 203)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 初期化エラーかどうか
        /// </summary>
        /// <param name="err">指定するエラー値</param>
        /// <returns>処理が成功したかどうか</returns>
        public static bool IsICError(ULErrorID err)
        {
            // 300 to 302 covers SerialNoMissMatch, FieldNameMissMatch and ContentsNotFound, which
            // share their values with __StartICError, IC and __EndICError. For example,
            // ContentsNotFound (302) counts as an IC error.
            if (300 <= (UInt16)err && (UInt16)err <= 302)
                return true;
            else
                return false;
        }


        /// <summary>
        /// その他のエラーかどうか
        /// </summary>
        /// <param name="err">指定するエラー値</param>
        /// <returns>処理が成功したかどうか</returns>
        public static bool IsElseError(ULErrorID err)
        {
            // 1000 to 1007 takes in every first-region code from ErrorMaxEntryDB to
            // ErrorSendDataInvalid and their equal-valued partners Capacity to __EndElseError.
            // NetworkError (2058) is outside, so it returns false.
            if (1000 <= (UInt16)err && (UInt16)err <= 1007)
                return true;
            else
                return false;
        }


    }


}
