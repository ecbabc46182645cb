using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.LOG;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// BES出力ログクラス
    /// </summary>
    public class BECOutputLog : ICVLoggingForBE
    {
        /// <summary>
        /// 出力フラグ
        /// </summary>
        protected static bool output = true;

        /// <summary>
        /// 出力フラグを設定または取得します。
        /// </summary>
        public static bool OUTPUT
        {
            // Setting this to false suppresses only the error log written by OutputError. The
            // operation logs below do not check the flag.
            set { BECOutputLog.output = value; }
            get { return BECOutputLog.output; }
        }

        /// <summary>
        /// ログ出力時間
        /// </summary>
        protected static string time = null; //LFEC-413修正対応 Sta Redmine#1267 2013/06/21

        /// <summary>
        /// ログ出力時間を取得します。
        /// </summary>
        public static string OUTPUTTIME
        {
            // Holds the time of the last error log actually written. It stays null until one is
            // written, and it is not updated while output is disabled.
            get { return BECOutputLog.time; }
        }

        /// <summary>
        /// エラー発生ログ出力
        /// </summary>
        /// <param name="userID">対象ユーザーID</param>
        /// <param name="paramA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="paramB">取得したログのgetterのパラメータB(パラメータBの意味はログ仕様書を参照)</param>
        /// <param name="method">呼び出し先のメソッド名</param>
        public static void OutputError(uint userID, string paramA, string paramB, string method)
        {
            // When disabled, the method returns before anything is written and before OUTPUTTIME
            // is updated.
            if (!BECOutputLog.OUTPUT)
            {
                return;
            }

            // The caller's method name goes first, then the two logging methods, and the whole
            // array is passed to the logger as the call chain.
            string[] methods = new string[] { method, "OutputErrLog", "OutputError" };
            ICVLoggingForBE log = new ICVLoggingForBE(userID, paramA, paramB);
            log.OutputErrLog(methods);

            // OUTPUTTIME is copied only after the write, so it always reflects the most recent
            // written error.
            BECOutputLog.time = log.OutputTime;
        }

        /// <summary>
        /// エラー発生ログ出力
        /// </summary>
        /// <param name="param">取得したログのgetterのパラメータ(パラメータの意味はログ仕様書を参照)</param>
        public static void OutputError(string param)
        {
            // A user ID of 0 is passed for errors that have no logged-in user. paramB is empty,
            // and the method name is recorded as this method.
            BECOutputLog.OutputError(0, param, string.Empty, "OutputError");
        }

        /// <summary>
        /// エラー発生ログ出力
        /// </summary>
        /// <param name="paramA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="paramB">取得したログのgetterのパラメータB(パラメータBの意味はログ仕様書を参照)</param>
        public static void OutputError(string paramA, string paramB)
        {
            // A user ID of 0 is passed here as well. The caller name is fixed to this method, not
            // the real caller.
            BECOutputLog.OutputError(0, paramA, paramB, "OutputError");
        }

        /// <summary>
        /// ログ出力（ユーザー操作 or オートロ）
        /// </summary>
        /// <param name="log"></param>
        /// <param name="userName">ユーザー名</param>
        /// <returns></returns>
        protected static bool Output(ref ICVLoggingForBE log, string userName)
        {
            // Only the exact empty string selects the automatic-operation log. A null user name is
            // not equal to string.Empty, so it goes to the user log.
            if (userName == string.Empty)
            {
                // The bool result is ignored by every caller in this class, so a failed write is
                // not reported.
                return log.OutputAutLog();
            }
            else
            {
                return log.OutputUserLog();
            }
        }

        /// <summary>
        /// 動画再生ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="FileName">ファイル名</param>
        /// <param name="kind">コンテンツ種別</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForPlay(string userName, int entityID, string FileName, ContentsKind kind, bool success, int? ErrID)
        {
            ICVLoggingForBE log = null;

            // For these four kinds, the kind goes in the type field and the fixed CA value goes in
            // parameter A.
            if (kind == ContentsKind.AJ || kind == ContentsKind.LF || kind == ContentsKind.DD || kind == ContentsKind.FF)
            {
                log = new ICVLoggingForBE(userName, OperationKind.BECPlay, entityID, FileName, kind.ToString(), ContentsKind.CA.ToString(), null, success, ErrID);
            }
            else if (kind == ContentsKind.ZZ)//ZZ:WMVファイル(LFEC-1046)
            {
                // For ZZ, the operation is IMakePlay instead of BECPlay, and parameter A is the
                // literal "MP4".
                log = new ICVLoggingForBE(userName, OperationKind.IMakePlay, entityID, FileName, kind.ToString(), "MP4", null, success, ErrID);
            }
            else
            {
                // For every other kind, the type field is null and the kind name goes in parameter
                // A instead.
                log = new ICVLoggingForBE(userName, OperationKind.BECPlay, entityID, FileName, null, kind.ToString(), null, success, ErrID);
            }
            Output(ref log, userName);
        }

        //以下の関数群は2014/02/14 ウェアラブルカメラビューワ対応に伴い、作成 4.2.A
        #region ウェアラブルカメラビューワの動画再生ログ出力
        /// <summary>
        /// 動画再生ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="FileName">ファイル名</param>
        /// <param name="kind">コンテンツ種別</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForWcamPlay(string userName, int entityID, string FileName, ContentsKind kind, bool success, int? ErrID)
        {
            // Unlike the in-car playback log, the kind always goes in parameter A here, with no
            // special case per kind.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.WcamViewer, entityID, FileName, null, kind.ToString(), null, success, ErrID);
            Output(ref log, userName);
        }
        #endregion


        /// <summary>
        /// 帳票出力ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForReport(string userName, bool success, int? ErrID)
        {
            // The report log carries no entity, file, type or parameters, only the outcome and the
            // error ID.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.PrintCollectionData, null, null, null, null, null, success, ErrID);
            Output(ref log, userName);
        }

        /// <summary>
        /// エクスポートログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="file">ファイル名</param>
        /// <param name="type">種別</param>
        /// <param name="parA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="parB">取得したログのgetterのパラメータB(パラメータBの意味はログ仕様書を参照)</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForExport(string userName, int entityID, string file, string type, string parA, string parB, bool success, int? ErrID)
        {
            // The export, WMV export and DVD burn logs take the same arguments. They differ only
            // in the OperationKind recorded.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.ExportAV, entityID, file, type, parA, parB, success, ErrID);
            Output(ref log, userName);
        }
        /// <summary>
        /// 取込ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="file">ファイル名</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForImport(string userName, int entityID, string file, bool success, int? ErrID)
        {
            // The import log records only the entity and the file. Type and both parameters are
            // always null.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.ImportSysFiles, entityID, file, null, null/*parA*/, null/*parB*/, success, ErrID);
            Output(ref log, userName);
        }

        //2013/02/14 Add S
        /// <summary>
        /// WMVエクスポートログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="file">ファイル名</param>
        /// <param name="type">種別</param>
        /// <param name="parA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="parB">取得したログのgetterのパラメータB(パラメータBの意味はログ仕様書を参照)</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForWMVExport(string userName, int entityID, string file, string type, string parA, string parB, bool success, int? ErrID)
        {
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.MediaPlayerAV, entityID, file, type, parA, parB, success, ErrID);
            Output(ref log, userName);
        }
        //2013/02/14 Add E

        //2013/02/13 Add S
        /// <summary>
        /// DVD書込ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="file">ファイル名</param>
        /// <param name="type">種別</param>
        /// <param name="parA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="parB">取得したログのgetterのパラメータB(パラメータBの意味はログ仕様書を参照)</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForDVDBurn(string userName, int entityID, string file, string type, string parA, string parB, bool success, int? ErrID)
        {
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.DVDBurnAV, entityID, file, type, parA, parB, success, ErrID);
            Output(ref log, userName);
        }
        //2013/02/13 Add E

        //2013/12/25 ウェアラブルカメラビューワ対応 Add S
        #region ウェアラブルカメラビューワのDVD書込ログ出力
        /// <summary>
        /// DVD書込ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="file">ファイル名</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForWcamDVDBurn(string userName, int entityID, string file, bool success, int? ErrID)
        {
            // The wearable DVD burn log records no type or parameters, unlike the in-car DVD burn
            // log.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.DVDBurnWcam, entityID, file, null, null, null/*parB*/, success, ErrID);
            Output(ref log, userName);
        }
        #endregion
        // 2013/12/25 ウェアラブルカメラビューワ対応 Add E

        //2014/02/06 Add S
        /// <summary>
        /// 証拠価値評価ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="entityID">EntityID</param>
        /// <param name="file">ファイル名</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputVideoLoggingForEvidenceEvaluate(string userName, int entityID, string file, bool success, int? ErrID)
        {
            // Evaluation entries have the same shape as import entries, logged under their own
            // operation kind.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.ICVEvidenceEvaluation, entityID, file, null, null, null/*parB*/, success, ErrID);
            Output(ref log, userName);
        }
        //2014/02/06 Add E
        /// <summary>
        /// BWC書き込みログメッセージを出力
        /// </summary>
        /// <param name="name">ユーザー名</param>
        /// <param name="ope">オペレーションの種類</param>
        /// <param name="entityID">対象エンティティID</param>
        /// <param name="data">処理対象(PCS名等) 、処理対象のPCS機器の設定を変更する場合はPCS機器のIPアドレス</param>
        /// <param name="type">種別(AV属性等)</param>
        /// <param name="parA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="parB">取得したログのgetterのパラメータB(パラメータBの意味はログ仕様書を参照)</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="errorID">エラーID</param>
        /// <param name="deleteDate">DELアクセス時の、DELETE実施日（作成から1年経過時のみアクセス可能なため、DELETE時のみの設定となる）</param>
        public static void OutputUserLoggingForBWC(string name, OperationKind ope, int? entityID, string data, string type,
                                                    string parA, string parB, bool success, int? errorID, DateTime? deleteDate)
        {
            // This is the only overload here that passes deleteDate. Per the parameter notes, it
            // is set only for delete access, and null is expected otherwise.
            ICVLoggingForBE log = new ICVLoggingForBE(name, ope, entityID, data, type, parA, parB, success, errorID, deleteDate);
            Output(ref log, name);
        }

        #region 動画プレーヤーのシフト変更ボタン押下ログ設定
        /// <summary>
        /// 動画プレーヤーのシフト変更ボタン押下ログ出力
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="target">処理対象(PCS名等)、カメラ端末からプレーヤーを起動した場合は記録対象を記録する)</param>
        /// <param name="type">種別(AV属性等)</param>
        /// <param name="parA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="parB">取得したログのgetterのパラメータB(パラメータBの意味はログ仕様書を参照)</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputLoggingForBWCShiftChange(string userName, string target, string type, string parA, string parB, bool success, int? ErrID)
        {
            // The entity ID is always null here. The target text identifies what was acted on.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.BWCShiftChange, null, target, type, parA, parB, success, ErrID);
            Output(ref log, userName);
        }
        #endregion


        /// <summary>
        /// ビューワ起動横にURL参照用のQRコードを作成するボタンを押した場合のログ設定
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="parA">取得したログのgetterのパラメータA(パラメータAの意味はログ仕様書を参照)</param>
        /// <param name="success">成功・失敗フラグ</param>
        /// <param name="ErrID">エラーID</param>
        public static void OutputLoggingForBWCCreateQR(string userName, string parA, bool success, int? ErrID)
        {
            // Only parameter A is recorded for QR creation. The entity, data, type and parameter B
            // are all null.
            ICVLoggingForBE log = new ICVLoggingForBE(userName, OperationKind.CreateQR4URL, null/*entityID*/, null/*feildData*/, null/*type*/, parA, null/*parB*/, success, ErrID);
            Output(ref log, userName);
        }
    }
}
