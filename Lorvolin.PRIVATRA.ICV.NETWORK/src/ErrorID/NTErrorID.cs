using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID
{
    /// <summary>
    /// バイナリ表現エラーID
    /// </summary>
    [Flags]
    public enum NTErrorID : uint
    {

        /// <summary>
        /// 処理上の成功を示します
        /// </summary> 
        Success                 = 0x00000000,	//!< 処理上の成功を示します
        /// <summary>
        /// 処理上の失敗を示します
        /// </summary> 
        Failure                 = 0x22000000,	//!< 処理上の失敗を示します
        /// <summary>
        /// データが設定されていない状況であることを示します
        /// </summary> 
        NotInits                = 0x00000001,	//!< データが設定されていない状況であることを示します
        /// <summary>
        /// 送信処理が上手くいきませんでした
        /// </summary> 
        FailureTx               = 0x00000002,	//!< 送信処理が上手くいきませんでした
        /// <summary>
        /// 受信処理が上手くいきませんでした
        /// </summary> 
        FailureRx               = 0x00000004,	//!< 受信処理が上手くいきませんでした
        /// <summary>
        /// タイムアウトにより失敗を示します
        /// </summary> 
        TimeOut                 = 0x00000008,	//!< タイムアウトにより失敗を示します
        /// <summary>
        /// 送信先がまだ受信する状観にないことを示します。再度送信してください
        /// </summary> 
        Busy                    = 0x00000010,	//!< 送信先がまだ受信する状観にないことを示します。再度送信してください
        /// <summary>
        /// 受信側のバッファー容量を超えました
        /// </summary> 
        ReceiveBufferOverflow   = 0x00000020,	//!< 受信側のバッファー容量を超えました
        /// <summary>
        /// ペイロード最大容量を超えました
        /// </summary> 
        PayloadOverflow         = 0x00000040, //!< ペイロード最大容量を超えました
        /// <summary>
        /// データベースエラー
        /// </summary> 
        ErrorDB                 = 0x02000000, //!< データベースエラー
        /// <summary>
        /// 不正なデータを検出しました（データ格納モジュール)
        /// </summary> 
        FileCheckSumMissMatch   = 0x11000000, //!< 不正なデータを検出しました（データ格納モジュール)
        /// <summary>
        /// 不正なフォーマットを検出しました（データ格納モジュール)
        /// </summary> 
        NotSupportFormat        = 0x20000001, //!< 不正なフォーマットを検出しました（データ格納モジュール)
        /// <summary>
        /// 不正なデータを検出しました（データ格納モジュール)
        /// </summary> 
        NotSupportFileFormat    = 0x20000002, //!< 不正なデータを検出しました（データ格納モジュール)
        /// <summary>
        /// シリアルナンバー不一致
        /// </summary> 
        SerialNoMissMatch       = 0x12000001, //!< シリアルナンバー不一致
        /// <summary>
        /// フィールド名不一致
        /// </summary> 
        FieldNameMissMatch      = 0x12000002, //!< フィールド名不一致
        /// <summary>
        /// ペイロードオーバーフロー
        /// </summary> 
        PayLoadOverFlow         = 0x12000004, //!< ペイロードオーバーフロー
        /// <summary>
        /// コンテンツが見つからないか、ライブラリ登録されていません
        /// </summary> 
        ContentsNotFound        = 0x12000008, //!< コンテンツが見つからないか、ライブラリ登録されていません
        /// <summary>
        /// ファイルのオーバーフロー
        /// </summary> 
        FileSizeOverFlow        = 0x10000001, //!< ファイルのオーバーフロー
        /// <summary>
        /// リモートMTU情報要求エラー
        /// </summary> 
        RemoteMTUError          = 0x10000002, //!< リモートMTU情報要求エラー
        /// <summary>
        /// ループバックエラー(サーバに送って戻ってきたデータ)
        /// </summary> 
        Loopback                = 0x10000004, //!< ループバックエラー(サーバに送って戻ってきたデータ)
        /// <summary>
        /// クライアント・サーバー間コネクション確立エラー
        /// </summary> 
        ConnectionError         = 0x10000008, //!< クライアント・サーバー間コネクション確立エラー

        /// <summary>
        /// Shares the value 0x00000001 with NotInits. Both names compare equal, and ToString may
        /// print either one.
        /// </summary>
        NotInit                 = 0x00000001, //!< 未初期化

        /// <summary>
        /// The top twelve bits hold the error kind (0xFFF00000 of the network codes below, which
        /// also covers the top byte of the codes above); the rest holds the detail ID. For
        /// example, ConnectionError 0x10000008 has kind 0x100 and ErrorNetConnect 0x00400002 has
        /// kind 0x004.
        /// </summary>
        ErrorKindMask           = 0xFFF00000, //!< エラー種別マスク
        ErrorIDMask             = 0x00FFFFFF, //!< エラーIDアドレス

        #region ネットワークエラー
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
        #endregion

        #region 呼び出し側の別名
        /// <summary>成功 (ErrorSuccess)</summary>
        NTErrNone = ErrorSuccess,
        /// <summary>成功 (ErrorSuccess)</summary>
        ERROR_NETWORK_NON = ErrorSuccess,
        /// <summary>既に初期化済み (ErrorSuccessAlready)</summary>
        ERROR_NETWORK_DOUBLE_INSTRUCTION = ErrorSuccessAlready,
        /// <summary>パラメータ誤り (ErrorGenericParam)</summary>
        ERROR_NETWORK_INVALID_PARAM = ErrorGenericParam,
        /// <summary>アップロード対象なし (ErrorOutputNothing)</summary>
        ERROR_NETWORK_NO_UP_OBJ = ErrorOutputNothing,
        /// <summary>ソケット生成エラー (ErrorNetCreateSock)</summary>
        ERROR_NETWORK_SOCKET = ErrorNetCreateSock,
        /// <summary>受信開始エラー (ErrorNet)</summary>
        ERROR_NETWORK_INVALID_RECEIVE_START = ErrorNet,
        /// <summary>ストリーム送信で送信データが得られない (ErrorGenericTimeout)</summary>
        InvalidTransferDataInfo = ErrorGenericTimeout,
        #endregion


    }



    /// <summary>
    /// NTErrorID の数値を文字列に変換する機能を提供する
    /// </summary>
    public class NTErrorUtl
    {
        /// <summary>
        /// Private constructor so the class is used only through its static members.
        /// </summary>
        private NTErrorUtl()
        { }


        /// <summary>
        /// 処理が成功したかどうかを確認
        /// </summary>
        /// <param name="err">指定するエラー値</param>
        /// <returns>処理が成功したかどうか</returns>
        public static bool IsSuccess(NTErrorID err)
        {
            // Only the kind bits decide success, so values with zero kind bits count as success.
            // That includes the ErrorSuccess* codes, NotInits, FailureTx, FailureRx, TimeOut, Busy
            // and both overflow codes, while Failure (0x22000000), ErrorDB (0x02000000) and the
            // ErrorGeneric/File/Output/Net codes do not.
            if ((err & NTErrorID.ErrorKindMask) == 0) return true;
            return false;
        }

    }



}
