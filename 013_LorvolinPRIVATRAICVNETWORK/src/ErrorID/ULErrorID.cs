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


    }

    /// <summary>
    ///  ULErrorID の数値を文字列に変換する機能を提供する
    /// </summary>
    public class ULErrorUtl
    {
        /// <summary>
        /// Private constructor so the class is used only through its static members.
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
            // Three values count as success. SuccessNoNeed and SuccessSend must stay in this list,
            // or callers would treat them as errors.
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
            // The range is 100 to 105, so DBConnectError (107) is not reported as a database
            // error. The value 100 has no enum member and matches only a raw cast.
            if (100 <= (UInt16)err && (UInt16)err <= 105)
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
            // Covers 200 to 203, which are the receive and transfer codes NotInits through
            // TimeOut. A new code added to this group must widen the upper bound.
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
            // Covers 300 to 302, which are SerialNoMissMatch, FieldNameMissMatch and
            // ContentsNotFound. A new code here must widen the upper bound.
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
            // Covers 1000 to 1007. Adding a code above ErrorSendDataInvalid needs this bound
            // raised, or the new code matches no category.
            if (1000 <= (UInt16)err && (UInt16)err <= 1007)
                return true;
            else
                return false;
        }


    }


}
