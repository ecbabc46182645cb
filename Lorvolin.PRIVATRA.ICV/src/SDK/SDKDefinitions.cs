/*
 * Defines the integer-valued enums used for status, position, progress, metadata, error, channel,
 * screen, storage and connection codes. Every member has an explicit value, so reordering
 * declarations changes no number while renumbering does. All but NWAuthRegistType start at a zero
 * member, which is also the default value of the type.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 取り込み状態
    /// </summary>
    public enum ImportStatus
    {
        Ready = 0,
        Importing = 1,
        Done = 2,
        Error = 3,
        Cancel = 4,
        Capacity = 5,
        Unprocess = 6,
        Arleady = 7,
        /// <summary>
        /// Num is 8, one past Arleady, and equals the count of the eight status members before it.
        /// </summary>
        Num = 8,
    }

    /// <summary>
    /// MP4プレビューのOSD表示位置
    /// </summary>
    public enum MP4PreviewOSDPostion
    {
        /// <summary>
        /// Auto is 0, so an unset position defaults to Auto; the four corner positions follow as 1
        /// to 4.
        /// </summary>
        Auto = 0,
        L_Upper = 1,
        R_Upper = 2,
        L_Bottom = 3,
        R_Bottom = 4,
    }

    /// <summary>
    /// MP4変換の進捗種別
    /// </summary>
    public enum MP4ProgressType
    {
        MP4a = 0,
        MP4 = 1,
    }

    /// <summary>
    /// メタ情報の種別
    /// </summary>
    public enum MetaInfoDataKind
    {
        RecordStartDate = 0,
        RecordStartTime = 1,
        FileName = 2,
        Officer1Name = 3,
        Officer2Name = 4,
        Field1 = 5,
        Field2 = 6,
        Field3 = 7,
        Field4 = 8,
        Field5 = 9,
        Classify = 10,
        CaseFile = 11,
        MetaInfoCheck = 12,
    }

    /// <summary>
    /// マルチメディア処理のエラーID
    /// </summary>
    public enum MultimediaErrorID
    {
        /// <summary>
        /// Normal is 0 and so is the default of a fresh MultimediaErrorID; IDs 1 to 10 follow
        /// without gaps.
        /// </summary>
        Normal = 0,
        NotProcessStarted = 1,
        TooManyFiles = 2,
        Cancel = 3,
        ErrorFile = 4,
        OutOfMemory = 5,
        ConversionFailed = 6,
        DiskSpaceFull = 7,
        ErrorOutput = 8,
        ProcessFailed = 9,
        SystemError = 10,
    }

    /// <summary>
    /// ネットワーク認証の未登録種別
    /// </summary>
    public enum NWAuthRegistType
    {
        /// <summary>
        /// Values start at 1 with no member for 0, so default(NWAuthRegistType) is 0 and matches
        /// none of the named values.
        /// </summary>
        NotRegistXml = 1,
        NotRegistVpu = 2,
        NotRegistBwc = 3,
    }

    /// <summary>
    /// プレビュー対象の映像チャンネル
    /// </summary>
    public enum PreviewVideoCH
    {
        /// <summary>
        /// Each VCHn has the value n, so VCH3 casts to 3, and NONE is 0, the default.
        /// </summary>
        NONE = 0,
        VCH1 = 1,
        VCH2 = 2,
        VCH3 = 3,
        VCH4 = 4,
        VCH5 = 5,
    }

    /// <summary>
    /// 画面種別
    /// </summary>
    public enum ScreenType
    {
        Non = 0,
        Main = 1,
        Import = 2,
        DVDBurn = 3,
        WMV = 4,
        Export = 5,
        Streaming = 6,
        Report = 7,
        Wearable = 8,
        FE = 9,
        MP4 = 10,
    }

    /// <summary>
    /// 手振れ補正モード
    /// </summary>
    public enum StabilizeMode
    {
        None = 0,
        ON = 1,
        Meta = 2,
    }

    /// <summary>
    /// ストレージのプロトコル
    /// </summary>
    public enum StorageProtocol
    {
        /// <summary>
        /// File is 0 and thus the default; the two AmazonS3 entries differ only in http versus
        /// https.
        /// </summary>
        File = 0,
        DataArchiver = 1,
        AmazonS3http = 2,
        AmazonS3https = 3,
        MSAzurehttps = 4,
    }

    /// <summary>
    /// 削除不可の理由
    /// </summary>
    public enum UndeleteReasonType
    {
        None = 0,
        ToArchiveContents = 1,
        FromArchiveOrUnverified = 2,
        CaseFileNumber = 3,
        SplitFile = 4,
    }

    /// <summary>
    /// VPUネットワーク接続の結果
    /// </summary>
    public enum VPUNetConnectRetCD
    {
        /// <summary>
        /// Unknown is 0, so a default result is Unknown rather than Success, which is 1.
        /// </summary>
        Unknown = 0,
        Success = 1,
        BreakExit = 2,
        Occupied = 3,
        NoneAuth = 4,
        ReqRegAuth = 5,
        AuthError = 6,
        CCodeNone = 7,
        TimeOut = 8,
        OtherError = 9,
        // VPUNet/BWCNetの接続失敗の詳細
        NGConnect = 10,
        /// <summary>
        /// The detail codes continue the same numbering from 10 to 16 after OtherError at 9, so one
        /// enum holds both general and detailed results.
        /// </summary>
        NGConnectAlreadExeParam = 11,
        NGGetRecorderInfo = 12,
        NGNotMatchInfoParam = 13,
        NGConnectFailPIState = 14,
        ConnectFail = 15,
        LockConflict = 16,
    }

    /// <summary>
    /// WMV変換の進捗種別
    /// </summary>
    public enum WMVProgressType
    {
        /// <summary>
        /// WMA is 0 and WMV is 1, the same 0 and 1 layout as MP4ProgressType.
        /// </summary>
        WMA = 0,
        WMV = 1,
    }
}
