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
        /// The top byte holds the error kind and the lower three bytes hold the detail ID. For
        /// example, ConnectionError 0x10000008 has kind 0x10 and ID 0x000008.
        /// </summary>
        ErrorKindMask           = 0xFF000000, //!< エラー種別アドレス
        ErrorIDMask             = 0x00FFFFFF, //!< エラーIDアドレス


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
            // Only the kind byte decides success, so values with a zero top byte count as success.
            // That includes NotInits, FailureTx, FailureRx, TimeOut, Busy and both overflow codes,
            // while Failure (0x22000000) and ErrorDB (0x02000000) do not.
            if ((err & NTErrorID.ErrorKindMask) == 0) return true;
            return false;
        }

    }



}
