namespace Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID {
    /// <summary>アップロード用エラーID番号</summary>
    public enum ULErrorID : ushort {
        /// <summary>不明</summary>
        Unknown = 0,
        /// <summary>成功</summary>
        Success = 1,
        /// <summary>成功(不要のため実施しない)</summary>
        SuccessNoNeed = 2,
        /// <summary>１ファイル転送開始</summary>
        StartOneFileTransfer = 3,
        /// <summary>１ファイル転送終了</summary>
        EndOneFileTransfer = 4,
        /// <summary>送信成功</summary>
        SuccessSend = 5,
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
    }
}
