namespace Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID {
    #region ネットワークエラー
    /// <summary>ネットワークエラー</summary>
    public enum NTErrorID : uint {
        /// <summary>エラー種別マスク</summary>
        ErrorKindMask = 0xFFF00000,
        /// <summary>成功</summary>
        ErrorSuccess = 0x00000000,
        /// <summary>成功</summary>
        ErrorSuccessOK = 0x00000000,
        /// <summary>成功(変更なし）</summary>
        ErrorSuccessNoChg = 0x00000001,
        /// <summary>成功(既に）</summary>
        ErrorSuccessAlready = 0x00000002,
        /// <summary>成功(不要のため実施しない)</summary>
        ErrorSuccessNoNeed = 0x00000003,
        /// <summary>成功(キャンセル)</summary>
        ErrorSuccessCancel = 0x00000004,

        /// <summary>正常以外のエラー</summary>
        ErrorGeneric = 0x00100000,
        /// <summary>生成エラー</summary>
        ErrorGenericCreate = 0x00100001,
        /// <summary>指定パラメータの誤り</summary>
        ErrorGenericParam = 0x00100002,
        /// <summary>何かしら要配置であるもの(例初期化、接続)が済んでいないためため失敗</summary>
        ErrorGenericCntChg = 0x00100003,
        /// <summary>別の処理が実行中のため失敗</summary>
        ErrorGenericBusy = 0x00100004,
        /// <summary>サポート外要求(例　複数コネクションサポート)のため失敗</summary>
        ErrorGenericSupport = 0x00100005,
        /// <summary>処理待機中</summary>
        ErrorGenericStandby = 0x00100006,
        /// <summary>タイムアウト</summary>
        ErrorGenericTimeout = 0x00100007,
        /// <summary>キャンセル</summary>
        ErrorGenericCancel = 0x00100008,
        /// <summary>その他エラー</summary>
        ErrorGenericElse = 0x00100009,

        /// <summary>ファイルエラー</summary>
        ErrorFile = 0x00200000,
        /// <summary>ファイル作成エラー</summary>
        ErrorFileCreate = 0x00200001,
        /// <summary>ファイルエラー(使用中) </summary>
        ErrorFileStandby = 0x00200002,
        /// <summary>ファイル書込みエラー</summary>
        ErrorFileWrite = 0x00200003,
        /// <summary>ファイル読込みエラー</summary>
        ErrorFileRead = 0x00200004,
        /// <summary>コピー済(存在しない）</summary>
        ErrorCopySrcFile = 0x00200005,
        /// <summary>コピー済(存在してる) エラー</summary>
        ErrorCopyFileExists = 0x00200006,

        /// <summary>出力エラー</summary>
        ErrorOutput = 0x00300000,
        /// <summary>出力対象受信なし</summary>
        ErrorOutputNothing = 0x00300001,

        /// <summary>ネットワークエラー</summary>
        ErrorNet = 0x00400000,
        /// <summary>ソケット生成エラー</summary>
        ErrorNetCreateSock = 0x00400001,
        /// <summary>接続不可</summary>
        ErrorNetConnect = 0x00400002,
        /// <summary>書込み失敗</summary>
        ErrorNetWrite = 0x00400003,
        /// <summary>書込みエラー</summary>
        ErrorNetWriteErr = 0x00400004,
        /// <summary>コネクションなし</summary>
        ErrorNetNoConnection = 0x00400005,
    }
    #endregion
}
