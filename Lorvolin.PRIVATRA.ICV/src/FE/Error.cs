/*
 * Turns numeric codes into localized message text and shows it in error or warning dialogs.
 * CodeToMessage splits codes at ErrorCode.Error (100000): anything lower is read as an
 * FESDK.ResultCode, anything else as an ErrorCode. In both cases "Msg." plus the enum member's
 * name is the resource key passed to ICVResource.GetString, and "Msg.Error" is the fallback text.
 * MessageBox logs the text, appends a code line and shows an error dialog, while WarnMessageBox
 * shows only the text with a warning icon.
 */
using System.Text;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.FE;


namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// Holds no state: every member is static, and resource text is fetched on each call rather
    /// than cached here.
    /// </summary>
    public static class Error
    {
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public static void MessageBox(int errCode, params object[] param)
        {
            // The text is logged before the code line is appended, so the log holds only the
            // message while the dialog also shows the code.
            string title = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg.Error.Title");
            string errorMessage = CodeToMessage(errCode, param);

            // When no application logger is set, logging is skipped but the dialog is still shown.
            if (ICVApplication.AppLogger != null)
            {
                ICVApplication.AppLogger.Error(errorMessage);
            }
			
			// When FEUICommonData.isAVViewer is true, only the code label is appended, without the
			// number. Otherwise the label, a space and the number are added; for example, errCode
			// 100006 adds a new line of the label followed by " 100006".
			if (FEUICommonData.isAVViewer)
            {
                errorMessage += "\n" + Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg.Error.Code"); 
            }
            else
            {
                errorMessage += "\n" + Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg.Error.Code") + " " + errCode.ToString();
            }

            ErrorDialog.Show(title, errorMessage, ErrorDialog.Buttons.OK, MessageBoxImage.Error);
        }

        public static void WarnMessageBox(int errCode, params object[] param)
        {
            // Unlike MessageBox, nothing is logged and no code line is appended, so the user sees
            // only the resolved text under the warning title.
            string title = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg.Warning.Title");
            string warnMessage = CodeToMessage(errCode, param);

            ErrorDialog.Show(title, warnMessage, ErrorDialog.Buttons.OK, MessageBoxImage.Warning);
        }

        #region メッセージ

        public static string CodeToMessage(int code, params object[] param)
        {
            // Worked cases: 100006 is not below 100000, so it becomes ErrorCode.ConnectionTimeout
            // and the key Msg.ConnectionTimeout. The ErrorCode members below 100000 are Success
            // (0), Cancel (-1) and NotFoundOutputFolder (20059). They take this branch, so their
            // key comes from the FESDK.ResultCode name for that number, or from the digits
            // themselves if ResultCode names none, as Enum.ToString does for undefined values.
            if (code < (int)ErrorCode.Error)
            {
                return ResultCodeToMessage((FESDK.ResultCode)code, param);
            }
            else
            {
                // A number at or above 100000 that ErrorCode does not define still casts; ToString
                // then gives digits, e.g. "Msg.100063", which falls back to Msg.Error unless that
                // key resolves to text.
                return ErrorCodeToMessage((ErrorCode)code, param);
            }
        }

        public static string ErrorCodeToMessage(ErrorCode errCode, params object[] param)
        {
            string message = null;

            // Formatting runs only with at least one argument. With no arguments the params array
            // is empty (or null if null is passed explicitly), and the resource text is returned
            // as is, braces included. With arguments, the text's {n} placeholders must not index
            // past the array, or string.Format throws FormatException.
            if (param != null && param.Length >= 1)
            {
                message = string.Format(Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg." + errCode.ToString()), param);
            }
            else
            {
                message = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg." + errCode.ToString());
            }
            
            // The generic Msg.Error text replaces only a null or empty result; any non-empty
            // string is returned unchanged.
            if (message == null || message == string.Empty)
            {
                message = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg.Error");
            }
            return message;
        }

        public static string ResultCodeToMessage(FESDK.ResultCode errCode, params object[] param)
        {
            // Same steps as ErrorCodeToMessage, but the name comes from FESDK.ResultCode. Both
            // methods share the "Msg." key space, so a member name present in both enums reads the
            // same resource.
            string message = null;
            
            if (param != null && param.Length >= 1)
            {
                message = string.Format(Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg." + errCode.ToString()), param);
            }
            else
            {
                message = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg." + errCode.ToString());
            }

            if (message == null || message == string.Empty)
            {
                message = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString("Msg.Error");
            }
            return message;
        }
        #endregion

        #region エラーコード
        /// <summary>
        /// エラーコード
        /// エラーコードXXXは、表示アドレスと紐づいていること
        /// エラーコードには、C#側で使用しているエラーコードを記載する
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// The numbers shown to users come from these values. Renumbering a member changes the
            /// code displayed and, if it crosses 100000, which enum resolves its text; renaming a
            /// member changes its resource key. Success is below the split, so CodeToMessage never
            /// resolves it through this enum.
            /// </summary>
            Success = 0                     ,
            /// <summary>
            /// This is the split point used by CodeToMessage, the lowest value handled as an
            /// ErrorCode. Its own key, Msg.Error, is also the fallback text for every unresolved
            /// code.
            /// </summary>
            Error                           = 100000,       //エラー
            ModuleError                     = 100001,       //ほかのモジュールからのエラー
            InvalidOfficer1ForUnregister    = 100002,       //登録解除にあたりオフィサー1が不正
            InvalidOfficer2ForUnregister    = 100003,       //登録解除にあたりオフィサー2が不正
            InvalidOfficer2ForSameAsOffier1 = 100004,       //オフィサー2がオフィサー1と同じ
            InvalidLoginPassword            = 100005,       //ログインパスワードが不正
            ConnectionTimeout               = 100006,       //接続タイムアウト
            DuplicatePresetSetting          = 100007,       //プリセット設定の重複
            InvalidCameraConnection         = 100008,       //カメラ接続設定が不正
            InvalidPresetSetting            = 100009,       //プリセット設定が不正
            InvalidRetypePassword           = 100010,       //再入力パスワードが不正
            OverFolderLength                = 100011,       //フォルダの長さが長すぎる
            InputInvalieateCharacter        = 100012,       //使用不可文字が入力されている
            FaildToOutputAVPlayer           = 100013,       //AVPlayer出力失敗
            CancelExporting                 = 100014,       //書き出しキャンセル
            InvalidSwitchDayNightSetting    = 100015,       //昼夜切り替え時間の設定が不正
            NoLastErrorLog                  = 100016,       //直近のサービスログがない
            NotInputIPAddressSubNetMask     = 100017,       //IPアドレスとサブネットマスクが未入力
            InputInvalidRecorderIPAddress   = 100018,       //入力したIPAddressがPRecorder変換用サーバと同じ
            InputInvalidIPAddress           = 100019,       //入力したIPAddressが不正(使用可能なIPAddress以外)
            InputInvalidGatewayAddress      = 100020,       //入力したゲートウェイが不正(利用可能なゲートウェイ以外)
            InputInvalidSubnetMask          = 100021,       //入力したサブネットマスクが不正(利用可能なサブネットマスク以外)
            NoFolderPathSnapshot            = 100022,       //フォルダパスにスナップショットなし
            NoSnapshotInFolder              = 100023,       //指定フォルダにCMBKDB以外の必要なファイルが足りない
            FailedStartMailer               = 100024,       //メールソフト起動失敗
            InvalidCharacterWepNetworkKey   = 100025,       //WEP/ネットワークキーに無効な文字列が入力された
            InvalidCharacterWpaNetworkKey   = 100026,       //WPA/ネットワークキーに無効な文字列が入力された
            DuplicateIPAddressSetting       = 100027,       //Wireless設定、Wireless2設定、ビューワ設定のIPアドレスが重複している
            NotOpenPDF                      = 100028,       //取扱い説明書が開けない
            NotSupportTemporaryFormat       = 100029,       //書き出し一時形式未対応
            InvalidDVDFileCount             = 100030,       //DVDファイルカウントが無効
            InvalidDVDFileEmpty             = 100031,       //DVDファイル容量が無効
            InvalidDVDFileMinTime           = 100032,       //DVDファイル時間が最小制限範囲外
            NoSuportDrive                   = 100033,       //DVDドライブ非サポート
            NeedMoreDiskSpaceAdd            = 100034,       //空き容量に余裕を持たせる必要あり
            NoDVDDiskSpaceAdd               = 100035,       //DVDディスクの空き容量が足りない
            CannotModeChangeForLockStopOperation
                                            = 100036,       //操作停止中は状態を変更できない
            ErrorCheckedMax                 = 100037,       //分割除外・Revert対象を指定したファイル数上限超え
            FailedDeleteFileAfterDVDBurnComplete   
                                            = 100038,       //PC設定からDVD書き込みにあり、書き込み完了後にVPUから削除できなかった
            FormatMedia                     = 100039,       //メディアをフォーマット
            LeadOutMedia                    = 100040,       //メディアのLeadOut処理
            WritingMedia                    = 100041,       //メディアを書き込んでいる
            VerifyMedia                     = 100042,       //メディアのVerifyを行っている
            FatalError                      = 100043,       //致命的な処理が発生
            NotStartTransferForReadOnlyCard = 100044,       //Readonlyのカードは取り込み開始できない
            FaildRegisgterRardarForCannotCreateTempFolder
                                            = 100045,       //一時フォルダが作成できないため、レーダー登録に失敗した
            CannotConnectForDifferntVersion = 100046,       //バージョン不整合で接続できない
            NoDVDDiscSpaceAdd               = 100047,       //DVDディスクの空き容量が足りない
            ExportDVDStop                   = 100048,       //DVD書き出し処理中のTimout等による停止
            FailedOutputServiceLog          = 100049,       //サービスエラーログが取得できない
            FileUploadBusyTryAgainLater     = 100050,       //ログファイル送信サービスビジー送信できない
            CannotModeChangeForNotInsertUSB = 100051,       //USBカードが排出されていたらモードを変更できない。
            NotStartTransferForLessSpaceSizeOutputFolder
                                            = 100052,       //指定された出力先フォルダの空き容量に余裕がないため、取り込む事が出来ない
            CannotAllocateMemory            = 100053,       //メモリの不足等で確保できない
            CannotExportRecorderSettingForOverFileNameLength
                                            = 100054,       //ファイル名の長さ制限超過(保存機能)
            InvalidExportFileEmpty          = 100055,       //書き出しファイル容量が無効
            VideoFileNotFound               = 100056,       //動画ファイルが見つからない
            InvalidAppBufferSize            = 100057,       //アプリケーションバッファサイズが無効
            InvalidSendBufferSize           = 100058,       //送信バッファサイズが無効
            InvalidFreeSpaceThreshold       = 100059,       //空き容量閾値が無効
            InvalidBufferSpaceLimit         = 100060,       //バッファ空き容量制限が無効
            InvalidLoginMandatory           = 100061,       //ログイン認証必須が無効
            FailedToConnectServerForAuth    = 100062,       //認証の為にサーバに接続失敗
            /// <summary>
            /// No member uses 100063.
            /// </summary>
            InvalidServerIPAddressIllegal   = 100064,       //サーバIPアドレスが無効（利用できないIPアドレスが入力された）
            InvalidServerIPAddressIllegalRange = 100065,    //サーバIPアドレスが無効（利用できないIPアドレスの範囲が入力された）
            InvalidPollServerIntervalLimit  = 100066,       //定期認証間隔が無効
            OverClassifyTagNumForVPU        = 100067,       //機器登録された分類タグの数が、FEが設定できる数を超えている。
            FatalErrorNotContinue           = 100068,       //処理中にエラー発生。エラーの内容次第で処理をさらに続けることを許可しない状態とする
            RealTimeAuthenticationNoPassword = 100069,      //リアルタイム認証にパスワードないのでカメラ登録エラー
            InvalidChannelSelectionEnabled  = 100070,       //ライブ映像チャンネル選択設定が無効
            InvalidChannelSelectionCamera   = 100071,       //ライブ映像チャンネル選択カメラ設定が無効
            InvalidDefaultLiveViewSelect    = 100072,       //ライブ表示優先設定が無効
            InvalidLoginValidated           = 100073,       //ログイン認証有効が無効
            /// <summary>
            /// No member uses 100074 to 100080. From here declaration order stops following value
            /// order (100085 and 100086 come before 100083 and 100084), so search by value, not
            /// position.
            /// </summary>
            FaildToOutputAVGFile            = 100081,       //AVGファイル出力失敗
            FaildToDeleteTheData            = 100082,       //データを削除失敗
			AbnormalCFNRuleList             = 100085,       //ケースファイル番号ルールが取得できないエラー指定
			AbnormalCFNRule                 = 100086,       //ケースファイル番号ルールがない
            InvalidWlan2SSID                = 100083,       //Wireless2 SSIDが無効
            InvalidWlan2Key                 = 100084,       //Wireless2 キーが無効
            AppFileNotExist                 = 100087,       //アプリケーションファイルが存在しない
            AppFileAccessError              = 100088,       //アプリケーションファイルパス不正
            FirmUpTimeOut                   = 100089,       //ファームアップ処理タイムアウト(x分以上かかる時)
            NotIndivisualResoponse          = 100090,       //リアルタイム認証失敗（モード対応していない）
            /// <summary>
            /// 20059 is below 100000, so its text is looked up through the ResultCode branch and
            /// never through this name.
            /// </summary>
            NotFoundOutputFolder            = 20059,        //書き出し先が存在しない
            InputInvalidPortNumber          = 100091,       //入力したポート番号が不正
            InvalidCTBSetting               = 100092,       //CTBの設定が不正
            NotCTBRecFilterSetting          = 100093,       //CTB記録フィルタが入力されていない
            InvalidCTBTriggerFileterSetting = 100094,       //CTBトリガフィルタが類似カラートラッキングのグループ番号以外が入力されている
            InvalidCTBGPOSetting            = 100095,       //CTBトリガで録画停止とビデオセンサOFF時録画一時停止のGPO番号が入力されていない
            InvalidCTBTriggerSetting        = 100096,       //CTBトリガにビデオセンサ、G-センサー、及び、衝撃センサが入力されていない
            InvalidCTBGPORecStopSetting     = 100097,       //CTBトリガで録画停止のGPO番号が入力されていない
            /// <summary>
            /// Like Success, -1 falls in the ResultCode branch of CodeToMessage.
            /// </summary>
            Cancel                          = -1,

            /// <summary>
            /// Numbering resumes at 100098 and runs without gaps to 100113.
            /// </summary>
            NetworkConnectionAuthenticationInputError = 100098, //アクセス制限文字列が不正
            NetworkConnectionAuthenticationBlankError = 100099, //パスワードが空白
            NetworkConnectionAuthentication8CharError = 100100, //半角英数は、関係無し。８文字以上、利用できない記号あり
            NetworkConnectionAuthentication3KindError = 100101, //大/小文字、数字、記号の３種類以上必要
            NetworkConnectionAuthenticationPWiIDError = 100102, //アクセス制限文字列の規定範囲外エラー
            AdminPasswordBlankError = 100103,                   //管理者パスワードが空白
            InvalidPortnumber               = 100104,       //ポートナンバー設定が無効
            InvalidHeartbeatPeriod          = 100105,       //死活監視の通信周期が無効
            InvalidNotificationInterval     = 100106,       //死活監視の接続通知間隔が無効
            NotSetSSDPassword               = 100107,       //SSDのパスワードが設定されていない
            NotUnlockSSD                    = 100108,       //SSDの解除ができない
            NotLockSSD                      = 100109,       //SSDの施錠ができない
            InvalidPreRecTimeVideo          = 100110,       //プリプリ記録開始時間が不正
            BlankPasswordIsNotAccepted      = 100111,       //パスワードには空白を設定できません
            CannotUploadEventLock           = 100112,       //イベントロックの時刻変更を行ったことでイベント-Searchへのアップロードを行うことはできません
            CannotUploadEventUnLock         = 100113,       //イベントアンロックの時刻変更を行ったことでイベント-Searchへのアップロードを行うことはできません
        }
        #endregion
    }
}
