using System;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.EventPathLib;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
//MANTIS:6035 2014-10-20 MOD Start
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]   //BladeWorks - BradWorks対応
    public class FEDef
    {
        // SDK用追加定義 2014/10/08
        public const int ClassifyEntryMaxVer30_30 = 3;

        // SDK用追加定義 2014/10/08
        public const int CaseFileNumberEntryMaxVer30_30 = 3;

        // 画質設定値の定義
        /// <summary>
        /// 画質設定値最小値
        /// </summary>
        public const int IMAGE_ENHANCE_MIN_VALUE = 0;
        /// <summary>
        /// 画質設定値最大値
        /// </summary>
        public const int IMAGE_ENHANCE_MAX_VALUE = 2;
        /// <summary>
        /// 画質設定値の定義(何もせず)
        /// </summary>
        public const int IMAGE_ENHANCE_NOTHING = -5;

        // 2014/09/30 追加
        /// <summary>
        /// 露出値最小値
        /// </summary>
        public const int AUTO_EXPOSURE_MIN_VALUE = -2;
        /// <summary>
        /// 露出値最大値
        /// </summary>
        public const int AUTO_EXPOSURE_MAX_VALUE = 2;
        /// <summary>
        /// 露出値の定義(何もせず)
        /// </summary>
        public const int AUTO_EXPOSURE_NOTHING = -5;

        /// <summary>
        /// ステルスアプリケーション起動時に渡すビデオ用ウインドの情報クラス
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class StealthApplicaitonUIStartupInfo
        {
            /// <summary>
            /// Window info for the main video view handed over when the UI starts. It is a data
            /// member, so renaming the property changes the wire contract.
            /// </summary>
            [DataMember]
            public FEDef.VideoViewInfo mainViewInfo { get; set; }
            /// <summary>
            /// Window info for the sub video view. It is sent alongside the main view with the same
            /// layout.
            /// </summary>
            [DataMember]
            public FEDef.VideoViewInfo subViewInfo { get; set; }
            /// <summary>
            /// Whether the camera's IR operation is enabled at startup. It travels with the view
            /// info so the receiver can set up both in one step.
            /// </summary>
            [DataMember]
            public bool boCameraIROperation { get; set; }
        }

        /// <summary>
        /// ビデオ画面を表示するウインドウの情報クラス
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class VideoViewInfo
        {
            /// <summary>
            /// The native window handle is held as a 64-bit long, as the trailing comment says,
            /// because marshalling an Int32 through C++/CLI does not work. A 64-bit handle also
            /// fits without truncation.
            /// </summary>
            [DataMember]
            public long Handle { get; set; }        // Int32ではないのは(C++/CLIの仕様で)Marshalがうまくいかないため
            /// <summary>
            /// Width of the target window. No range is enforced here, so zero or negative values
            /// pass through unchanged.
            /// </summary>
            [DataMember]
            public int Width { get; set; }
            /// <summary>
            /// Height of the target window. Like Width, no check is made on this side.
            /// </summary>
            [DataMember]
            public int Height { get; set; }
        }

        /// <summary>
        /// BECommSetupBufferingInfoで利用
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class BECommSetupBufferingInfo
        {
            /// <summary>
            /// When true, the HDD buffering settings below apply. When false, the folder and limits
            /// are still carried but the code shown does not use them.
            /// </summary>
            [DataMember]
            public bool UseHDDBuffering { get; set; }

            /// <summary>
            /// Folder used for HDD buffering. It may be null when buffering is off, since nothing
            /// here requires it to be set.
            /// </summary>
            [DataMember]
            public String HDDBufferingFolder { get; set; }

            /// <summary>
            /// Free-space threshold for the buffering drive. The unit is not fixed by this class,
            /// so keep it consistent with whatever reads it.
            /// </summary>
            [DataMember]
            public int FreeSpaceThreshold { get; set; }

            /// <summary>
            /// Upper limit on buffer space. The unit must match FreeSpaceThreshold's convention
            /// wherever they are compared.
            /// </summary>
            [DataMember]
            public int BufferSpaceLimit { get; set; }

            /// <summary>
            /// Array of streaming addresses. The property name keeps its existing spelling because
            /// it is part of the serialized contract; correcting it would break peers.
            /// </summary>
            [DataMember]
            public String[] StreamingIPAdderss { get; set; }

            /// <summary>
            /// Timeout value carried as a plain int. The unit is defined by the consumer.
            /// </summary>
            [DataMember]
            public int Timeout { get; set; }

            /// <summary>
            /// Server address, or the start of a range when ServerIPAddressTo is also set.
            /// </summary>
            [DataMember]
            public String ServerIPAddress { get; set; }

            /// <summary>
            /// End of the server address range that starts at ServerIPAddress.
            /// </summary>
            [DataMember]
            public String ServerIPAddressTo { get; set; }

            /// <summary>
            /// Interval between server polls. It only matters when PollServerIsEnabled is true.
            /// </summary>
            [DataMember]
            public int PollServerInterval { get; set; }

            /// <summary>
            /// Turns server polling on or off independently of the interval value.
            /// </summary>
            [DataMember]
            public bool PollServerIsEnabled { get; set; }

            /// <summary>
            /// Send buffer size passed through as an int with no validation here.
            /// </summary>
            [DataMember]
            public int SendBufferSize { get; set; }

            /// <summary>
            /// Application-level buffer size, kept separate from SendBufferSize.
            /// </summary>
            [DataMember]
            public int AppBufferSize { get; set; }
        }
        

        /// <summary>
        /// 最後に操作した録画装着者の情報
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class LastMemoryOfficerInfo
        {
            /// <summary>
            /// Identifier of the wearer who last operated the device. The name fields below are
            /// stored separately and may each be null.
            /// </summary>
            [DataMember]
            public string Id { get; set; }
            /// <summary>
            /// Given name of the last wearer.
            /// </summary>
            [DataMember]
            public string FirstName { get; set; }
            /// <summary>
            /// Middle name. It can be empty when the wearer has none.
            /// </summary>
            [DataMember]
            public string MiddleName { get; set; }
            /// <summary>
            /// Family name of the last wearer.
            /// </summary>
            [DataMember]
            public string LastName { get; set; }
        }

        /// <summary>
        /// ユーザ認証情報（SDK → FE 受け渡し用）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class UserAuthParamInfo
        {
            /// <summary>
            /// User id entered at login, passed from the SDK to FE.
            /// </summary>
            [DataMember]
            public string Userid { get; set; }
            /// <summary>
            /// Password as typed by the user. It is carried next to UserlistPassword so the
            /// receiver can compare the two.
            /// </summary>
            [DataMember]
            public string InputPassword { get; set; }
            /// <summary>
            /// Password taken from the user list, for comparison with InputPassword.
            /// </summary>
            [DataMember]
            public string UserlistPassword { get; set; }
            /// <summary>
            /// Server address used for authentication.
            /// </summary>
            [DataMember]
            public string BesAddress { get; set; }
            /// <summary>
            /// Start of the server address range, paired with BesAddressTo.
            /// </summary>
            [DataMember]
            public string BesAddressFrom { get; set; }
            /// <summary>
            /// End of the server address range.
            /// </summary>
            [DataMember]
            public string BesAddressTo { get; set; }
        }

        /// <summary>非同期実行のコールバックの情報（GetFiveFieldsCoded用）</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class ASyncInfo_GetFiveFieldsCoded
        {
            /// <summary>戻り値（リトライが必要な場合は呼出元でセットする）</summary>
            [DataMember]
            public FESDK.ResultCode resCode { get; set; }
            /// <summary>vpufatr</summary>
            [DataMember]
            public string[] vpufatr { get; set; }
            /// <summary>vpufdef</summary>
            [DataMember]
            public string[] vpufdef { get; set; }
        }

        //ロゴフ時の状態(機器登録、再生リスト、HDDReset)
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class LogoutResultInfo
        {
            /// <summary>
            /// True while an upload from a device is in progress at logoff.
            /// </summary>
            [DataMember]
            public bool IsUploading { get; set; }     // 機器アップ中
            /// <summary>
            /// True while device registration or import is in progress at logoff.
            /// </summary>
            [DataMember]
            public bool IsImporting { get; set; }     // 機器登録中
            /// <summary>
            /// True while a DVD transfer is in progress at logoff.
            /// </summary>
            [DataMember]
            public bool IsDVDTransferring { get; set; }     // DVD転送中
        }

        /// <summary>
        /// バージョンアップ種別
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")] // BladeWorks対応 しないと0になるので元に戻す。
        public class VersionUpType
        {
            /// <summary>FE</summary>
            public const string ReqType_FE = "FE";
            /// <summary>BE</summary>
            public const string ReqType_BE = "BE";
            /// <summary>VPU</summary>
            public const string ReqType_VPU = "VPU";
        }

        /// <summary>
        /// 表示モード
        /// </summary>
        public enum DayNightViewType : int
        {
            /// <summary>
            /// 昼モード
            /// </summary>
            DayView,
            /// <summary>
            /// 夜モード
            /// </summary>
            NightView
        }
        /// <summary>
        /// デフォルト操作時の動作
        /// </summary>
        public enum DefaultAction : int
        {
            /// <summary>
            /// 閉じる
            /// </summary>
            Close,
            /// <summary>
            /// ロック
            /// </summary>
            Lock,
            /// <summary>
            /// ログオフ
            /// </summary>
            LogOff,
            /// <summary>
            /// スタンバイ
            /// </summary>
            StandBy,
            /// <summary>
            /// 電源OFF
            /// </summary>
            Shutdown,
        }

        //MANTIS:5625 ビデオ初期設定「ビデオ削除方法」の削除方法名の変更　START
        /// <summary>
        /// ビデオ削除操作の定義
        /// </summary>
        public enum DeleteVideoMethod2 : int
        {
            /// <summary>
            /// 確認ダイアログを表示せずに削除
            /// </summary>
            Force,
            /// <summary>
            /// 確認ダイアログを常に表示
            /// </summary>
            Confirmation,
            ///<summary>
            /// ビデオ削除を行えない (何も操作できないため、ビデオを削除できない)
            ///</summary>
            None,
        }
        //MANTIS:5625 ビデオ初期設定「ビデオ削除方法」の削除方法名の変更　END

        /// <summary>
        /// 装着機器スロット番号
        /// </summary>
        [Flags]
        public enum DeviceNumber : int
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,
            /// <summary>
            /// スロット1
            /// </summary>
            Slot1 = 1,
            /// <summary>
            /// スロット2
            /// </summary>
            Slot2 = 2,
            /// <summary>
            /// スロット3
            /// </summary>
            Slot3 = 4,
            /// <summary>
            /// スロット4
            /// </summary>
            Slot4 = 8,
        }
        /// <summary>
        /// 表示モード
        /// </summary>
        public enum DisplayMode : int
        {
            /// <summary>
            /// 未接続
            /// </summary>
            DISCONNECT,
            /// <summary>
            /// ライブ表示モード
            /// </summary>
            LIVE,
            /// <summary>
            /// 再生モード
            /// </summary>
            ARCHIVE,
            /// <summary>
            /// アップロードモード
            /// </summary>
            UPLOAD,
            /// <summary>
            /// エクスポートモード
            /// </summary>
            EXPORT,
            /// <summary>
            /// DVDモード
            /// </summary>
            DVD,
            /// <summary>
            /// 装着者情報モード
            /// </summary>
            OFFICER,
            /// <summary>
            /// HDDリストアモード
            /// </summary>
            RESTORE,
            /// <summary>
            /// SD構成モード
            /// </summary>
            CONFIG
        }

        /// <summary>
        /// ビデオ分割種別
        /// </summary>
        public enum DividedType : int
        {
            /// <summary>
            /// 分割失敗
            /// </summary>
            Invalid = 0,
            /// <summary>
            /// 未分割
            /// </summary>
            Normal = 1,
            /// <summary>
            /// 分割済み
            /// </summary>
            Divided = 2,
            /// <summary>
            /// 結合済み
            /// </summary>
            Combined = 3
        }

        /// <summary>
        /// Why the login dialog is being shown: right after application start, or after a logout.
        /// Member order fixes the int values 0 and 1.
        /// </summary>
        public enum LoginDialog_Status : int
        {
            /// <summary>
            ///アプリケーション起動直後
            /// </summary>
            StartUp,
            /// <summary>
            /// ログアウト操作
            /// </summary>
            Logout
        }

        /// <summary>
        /// ユーザ権限種別
        /// </summary>
        public enum LoginPermission : int
        {
            /// <summary>
            /// アドミニストレータ
            /// </summary>
            Administrator = 0,
            /// <summary>
            /// 録画装着者
            /// </summary>
            Officer = 1,
            /// <summary>
            /// ゲスト
            /// </summary>
            Guest = 2,
            /// <summary>
            /// セミアドミニストレータ
            /// </summary>
            SemiAdministrator = 3
        }
        /// <summary>
        /// 定義種別
        /// </summary>
        public enum MetaDefinition : int
        {
            /// <summary>
            /// アドミニストレータ
            /// </summary>
            Administrator = 0,
            /// <summary>
            /// 録画装着者
            /// </summary>
            Officer = 1,
            /// <summary>
            /// Field1
            /// </summary>
            Field1 = 2,
            /// <summary>
            /// Field2
            /// </summary>
            Field2 = 3,
            /// <summary>
            /// Field3
            /// </summary>
            Field3 = 4,
            /// <summary>
            /// Field4
            /// </summary>
            Field4 = 5,
            /// <summary>
            /// Field5
            /// </summary>
            Field5 = 6,
            /// <summary>
            /// 分類
            /// </summary>
            Classify = 7,
            /// <summary>
            /// 事件番号
            /// </summary>
            CFNRule = 8,
        }
        /// <summary>
        /// モーダルダイアログの閉じるボタン許可状態
        /// </summary>
        public enum ModalDialogCloseFlag : int
        {
            /// <summary>
            /// 許可しない
            /// </summary>
            NotClose,
            /// <summary>
            /// 常に許可
            /// </summary>
            Always,
            // used by the UI (012)
            ON_CLOSING_USERDIALOG_INDENPENDENT,
        }
        /// <summary>
        /// 再生速度
        /// </summary>
        public enum PlaySpeedType : int
        {
            /// <summary>
            /// 1/4
            /// </summary>
            quarter,
            /// <summary>
            /// 1/2
            /// </summary>
            half,
            /// <summary>
            /// 0倍
            /// </summary>
            zero,
            /// <summary>
            /// 1倍
            /// </summary>
            one,
            /// <summary>
            /// 2倍
            /// </summary>
            two,
            /// <summary>
            /// 4倍
            /// </summary>
            four,
            /// <summary>
            /// 20倍
            /// </summary>
            twenty,
            /// <summary>
            /// MP4ビューアの再生速度（S：低速、x32、Slow1）とMP4プレーヤーの速度コード（X2：通常 ～ X20F）
            /// </summary>
            S,
            x32,
            Slow1,
            X2,
            X3,
            X4,
            X4F,
            X8,
            X20F,
        }
        /// <summary>
        /// 再生状態
        /// </summary>
        public enum PlayStateType : int
        {
            /// <summary>
            /// ポーズ
            /// </summary>
            Pause,
            /// <summary>
            /// 再生
            /// </summary>
            Play,
            /// <summary>
            /// 低速順再生
            /// </summary>
            SlowForward,
            /// <summary>
            /// 低速逆再生
            /// </summary>
            SlowRewind,
            /// <summary>
            /// 高速順再生
            /// </summary>
            FastForward,
            /// <summary>
            /// 高速逆再生
            /// </summary>
            FastRewind,
            /// <summary>
            /// ファイル終端
            /// </summary>
            EndOfFile,
            /// <summary>
            /// 再生ファイルなし
            /// </summary>
            Idle
        }
        /// <summary>
        /// 状態
        /// </summary>
        public enum State : int
        {
            /// <summary>
            /// 確認待機中
            /// </summary>
            WaitConfirm,
            /// <summary>
            /// 確認済み
            /// </summary>
            Confirm,
            /// <summary>
            /// 処理中
            /// </summary>
            Processing,
            /// <summary>
            /// 完了（成功）
            /// </summary>
            FinishSuccess,
            /// <summary>
            /// 完了（失敗）
            /// </summary>
            FinishFailed
        }
        /// <summary>
        /// 表示解像度
        /// </summary>
        public enum VideoResolutionType : int
        {
            /// <summary>
            /// VGA
            /// </summary>
            VGA,
            /// <summary>
            /// QVGA
            /// </summary>
            QVGA,
            // used by the UI (012)
            E1920x1080,
        }
        /// <summary>
        /// 表示ストリーム
        /// </summary>
        public enum VideoStreamType : int
        {
            /// <summary>
            /// メインストリーム
            /// </summary>
            Main,
            /// <summary>
            /// サブストリーム
            /// </summary>
            Sub
        }
        /// <summary>
        /// 表示モード
        /// </summary>
        public enum ViewModeType : int
        {
            /// <summary>
            /// 標準
            /// </summary>
            Standard,
            /// <summary>
            /// 小
            /// </summary>
            Small,
            // used by the UI (012)
            Single,
            Quad,
            Main,
        }
    }
//MANTIS:6035 2014-10-20 MOD End
}
