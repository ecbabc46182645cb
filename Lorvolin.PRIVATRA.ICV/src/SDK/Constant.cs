/*
 * Defines the object model that XmlSerializer maps onto configuration documents whose root element
 * is WCAM, with one root class per settings area: login information, basic information, system
 * settings, stream settings, recording settings and time settings. Each root class holds one or
 * more section fields, and each section is a nested class whose fields are tied to XML element,
 * attribute or text names by attributes. The XML name is what must match the document, not the C#
 * field name, so renaming a field is harmless while changing an attribute's name string changes
 * what is read and written. Nested types describe repeated elements as arrays and optional
 * elements as reference fields, which stay null when absent.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System;
    using System.Xml.Serialization;

    #region 機器ログイン情報定義
    /// <summary>
    /// 機器ログイン情報の定義を行う
    /// </summary>
    [XmlRoot("WCAM")]
    public class LoginInfoConfig
    {
        /// <summary>
        /// 機器ログイン情報
        /// </summary>
        [XmlElement("LoginInfo")]
        public LoginInfoElement LoginInfo;

        /// <summary>
        /// 機器ログイン情報
        /// </summary>
        public class LoginInfoElement
        {
            /// <summary>
            /// ログイン情報(隠し項目)
            /// </summary>
            [XmlElement("Login")]
            public LoginElement Login;

            /// <summary>
            /// ログイン情報(隠し項目)
            /// </summary>
            public class LoginElement
            {
                /// <summary>
                /// タイムスタンプ
                /// </summary>
                [XmlAttribute("ts")]
                public string ts;

                /// <summary>
                /// 一般登録ユーザ
                /// </summary>
                [XmlElement("Officers")]
                public OfficersElement Officers;

                /// <summary>
                /// 登録ユーザ情報
                /// </summary>
                [XmlElement("Administrator")]
                public AdministratorElement Administrator;

                /// <summary>
                /// ログインユーザ入力項目名
                /// </summary>
                [XmlElement("Field")]
                public FieldElement[] Fields;

                /// <summary>
                /// 一般登録ユーザパスワード
                /// </summary>
                [XmlElement("Officer-Password")]
                public string OfficerPassword;

                /// <summary>
                /// 管理者パスワード
                /// </summary>
                [XmlElement("Admin-Password")]
                public string AdministratorPassword;

                /// <summary>
                /// 一般登録ユーザ
                /// </summary>
                public class OfficersElement
                {
                    /// <summary>
                    /// 一般登録ユーザ
                    /// </summary>
                    [XmlElement("Officer")]
                    public OfficerElement Officer;

                    /// <summary>
                    /// 一般登録ユーザ
                    /// </summary>
                    public class OfficerElement
                    {
                        /// <summary>
                        /// ID
                        /// </summary>
                        [XmlAttribute("id")]
                        public int id;

                        /// <summary>
                        /// 名
                        /// </summary>
                        [XmlElement("First")]
                        public string First;

                        /// <summary>
                        /// ミドルネーム
                        /// </summary>
                        [XmlElement("Middle")]
                        public string Middle;

                        /// <summary>
                        /// 姓
                        /// </summary>
                        [XmlElement("Last")]
                        public string Last;

                        /// <summary>
                        /// バッジ番号
                        /// </summary>
                        [XmlElement("O-ID")]
                        public string OID;
                    }
                }

                /// <summary>
                /// 登録ユーザ情報
                /// </summary>
                public class AdministratorElement
                {
                    /// <summary>
                    /// 登録ユーザ情報
                    /// </summary>
                    [XmlElement("Admin")]
                    public AdminElement Admin;

                    /// <summary>
                    /// 登録ユーザ情報
                    /// </summary>
                    public class AdminElement
                    {
                        /// <summary>
                        /// ID
                        /// </summary>
                        [XmlAttribute("id")]
                        public int id;

                        /// <summary>
                        /// 名
                        /// </summary>
                        [XmlElement("First")]
                        public string First;

                        /// <summary>
                        /// ミドルネーム
                        /// </summary>
                        [XmlElement("Middle")]
                        public string Middle;

                        /// <summary>
                        /// 姓
                        /// </summary>
                        [XmlElement("Last")]
                        public string Last;

                        /// <summary>
                        /// バッジ番号
                        /// </summary>
                        [XmlElement("O-ID")]
                        public string OID;
                    }
                }

                /// <summary>
                /// ログインユーザ入力項目名
                /// </summary>
                public class FieldElement
                {
                    /// <summary>
                    /// Id
                    /// </summary>
                    [XmlAttribute("id")]
                    public int id;

                    /// <summary>
                    /// 値
                    /// </summary>
                    [XmlText]
                    public string value;
                }
            }
        }
    }
    #endregion
    #region 基本情報定義
    /// <summary>
    /// 基本情報読み書きの定義を行う
    /// </summary>
    [XmlRoot("WCAM")]
    public class BasicInformationConfig
    {
        /// <summary>
        /// 基本情報
        /// </summary>
        [XmlElement("BasicInformation")]
        public BasicInformationElement BasicInformation;

        /// <summary>
        /// 基本情報
        /// </summary>
        public class BasicInformationElement
        {
            /// <summary>
            /// 本体のモデル名
            /// </summary>
            [XmlElement("ModelName")]
            public string ModelName;

            /// <summary>
            /// シリアル番号
            /// </summary>
            [XmlElement("SerialNumber")]
            public string SerialNumber;

            /// <summary>
            /// ソフトウェアのバージョン
            /// </summary>
            [XmlElement("Version")]
            public string Version;

            /// <summary>
            /// セカンドカメラの存在有無
            /// </summary>
            [XmlElement("SecondCamera")]
            public string SecondCamera;

            /// <summary>
            /// バッテリーの状態
            /// </summary>
            [XmlElement("BatteryStatus")]
            public string BatteryStatus;

            /// <summary>
            /// SDカード情報
            /// </summary>
            [XmlElement("SDCard")]
            public SDCardElement SDCard;

            /// <summary>
            /// 記録件数
            /// </summary>
            [XmlElement("NumberOfItem")]
            public string NumberOfItem;

            /// <summary>
            /// 最終アップロード日時
            /// </summary>
            [XmlElement("LastUploadDateTime")]
            public string LastUploadDateTime;


            /// <summary>
            /// 無線LAN情報
            /// </summary>
            [XmlElement("Wireless-LAN")]
            public WirelessLANElement WirelessLAN;

            /// <summary>
            /// SDカード情報
            /// </summary>
            public class SDCardElement
            {
                /// <summary>
                /// 型番
                /// </summary>
                [XmlElement("ProductName")]
                public string ProductName;

                /// <summary>
                /// 総容量
                /// </summary>
                [XmlElement("TotalCapacity")]
                public int TotalCapacity;

                /// <summary>
                /// 空き容量
                /// </summary>
                [XmlElement("FreeSpace")]
                public int FreeSpace;

                /// <summary>
                /// 残り録画可能時間
                /// </summary>
                [XmlElement("RemainingRecordingTime")]
                public int RemainingRecordingTime;

                /// <summary>
                /// スピードクラス
                /// </summary>
                [XmlElement("SDStatus")]
                public int SDStatus;

                /// <summary>
                /// フォーマット日時
                /// </summary>
                [XmlElement("LastFormatDateTime")]
                public string LastFormatDateTime;

                /// <summary>
                /// フォーマット前のバージョン
                /// </summary>
                [XmlElement("LastFormatVersion")]
                public string LastFormatVersion;

                /// <summary>
                /// フォーマット結果
                /// </summary>
                [XmlElement("LastFormatResult")]
                public string _LastFormatResult;

                /// <summary>
                /// フォーマット結果
                /// </summary>
                [XmlIgnore]
                public int? LastFormatResult
                {
                    // Reads the format result by parsing the serialized text field on every access
                    // rather than caching it, so a change to _LastFormatResult made directly or by
                    // deserialization shows up here at once.
                    get
                    {
                        // Holds the parsed number; it is only read when the parse succeeds, so its
                        // value after a failed parse does not matter.
                        int temp;
                        // int.TryParse never throws; it returns false for null, empty, non-numeric
                        // or out-of-range text. For example "3" gives 3, while "", "OK" or
                        // "99999999999" all fall through to the null branch instead of raising an
                        // error while the settings are read.
                        if (int.TryParse(this._LastFormatResult, out temp))
                        {
                            // The parse succeeded, so the numeric result is returned; for example
                            // a serialized value of "-1" comes back as -1.
                            return temp;
                        }
                        else
                        {
                            // Null signals that the element was missing, empty or not a valid
                            // integer, which keeps those cases apart from a real result of 0.
                            return null;
                        }
                    }
                    // Writes through to the string field, because only _LastFormatResult takes
                    // part in serialization; this property carries XmlIgnore, so without this
                    // write-through a change made here would never reach the XML output.
                    set
                    {
                        // Checks for a value because a nullable int with no value cannot be
                        // converted to text the same way, and the absent case is stored
                        // differently below.
                        if (value != null)
                        {
                            // Stores the number as its decimal text, so setting 5 leaves "5" in
                            // the field and a later get parses it back to 5.
                            this._LastFormatResult = value.Value.ToString();
                        }
                        else
                        {
                            // Stores an empty string rather than null, so XmlSerializer writes an
                            // empty LastFormatResult element instead of leaving it out; reading it
                            // back, TryParse fails on the empty text and the getter returns null
                            // again, so null survives a set-then-get round trip.
                            this._LastFormatResult = string.Empty;
                        }
                    }
                }
            }

            /// <summary>
            /// 無線LAN情報
            /// </summary>
            public class WirelessLANElement
            {
                /// <summary>
                /// MACアドレス
                /// </summary>
                [XmlElement("MAC")]
                public string MAC;

                /// <summary>
                /// IPアドレス
                /// </summary>
                [XmlElement("IP")]
                public string IP;
            }
        }
    }
    #endregion
    #region システムパラメータ定義
    /// <summary>
    /// システムパラメータ読み書きの定義を行う
    /// </summary>
    [XmlRoot("WCAM")]
    public class SystemSettingsConfig
    {
        /// <summary>
        /// システムパラメータ
        /// </summary>
        [XmlElement("SystemSettings")]
        public SystemSettingsElement SystemSettings;

        /// <summary>
        /// デバイス設定
        /// </summary>
        [XmlElement("DeviceSettings")]
        public DeviceSettingsElement DeviceSettings;

        /// <summary>
        /// デバイス情報
        /// </summary>
        [XmlElement("DeviceInformation")]
        public DeviceInformationElement DeviceInformation;

        /// <summary>
        /// システムパラメータ
        /// </summary>
        public class SystemSettingsElement
        {
            /// <summary>
            /// カメラID
            /// </summary>
            [XmlElement("CameraID")]
            public string CameraID;

            /// <summary>
            /// 時刻合わせ方法
            /// </summary>
            [XmlElement("TimeAdjustMethod")]
            public string TimeAdjustMethod;

            /// <summary>
            /// データを鑑賞モードで閲覧させる
            /// </summary>
            [XmlElement("Shared")]
            public string Shared;

            /// <summary>
            /// アップロードの動作設定
            /// </summary>
            [XmlElement("UploadMode")]
            public string UploadMode;

            /// <summary>
            /// STATION2に強制接続モード
            /// </summary>
            [XmlElement("ForceStation2Mode")]
            public ForceStation2ModeElement ForceStation2Mode;

            /// <summary>
            /// インジケータ
            /// </summary>
            [XmlElement("Indicator")]
            public IndicatorElement Indicator;

            /// <summary>
            /// ログインユーザ入力項目名
            /// </summary>
            [XmlElement("FieldDefinition")]
            public FieldDefinitionElement[] FieldDefinitions;

            /// <summary>
            /// STATION2に強制接続モード
            /// </summary>
            public class ForceStation2ModeElement
            {
                /// <summary>
                /// 機能の有効状態
                /// </summary>
                [XmlAttribute("sw")]
                public string sw;
            }

            /// <summary>
            /// インジケータ
            /// </summary>
            public class IndicatorElement
            {
                /// <summary>
                /// LED点灯の状態
                /// </summary>
                [XmlAttribute("led")]
                public string led;

                /// <summary>
                /// バイブレータ
                /// </summary>
                [XmlAttribute("vibrator")]
                public string vibrator;
            }

            /// <summary>
            /// ログインユーザ入力項目名
            /// </summary>
            public class FieldDefinitionElement
            {
                /// <summary>
                /// id
                /// </summary>
                [XmlAttribute("id")]
                public int id;

                /// <summary>
                /// アイテム名
                /// </summary>
                [XmlElement("FieldName")]
                public string FieldName;

                /// <summary>
                /// アイテムが有効かどうか
                /// </summary>
                [XmlElement("FieldState")]
                public string FieldState;

                /// <summary>
                /// アイテムのデフォルト値
                /// </summary>
                [XmlElement("FieldDefault")]
                public string FieldDefault;
            }
        }

        /// <summary>
        /// デバイス設定
        /// </summary>
        public class DeviceSettingsElement
        {
            /// <summary>
            /// GPS機能
            /// </summary>
            [XmlElement("GPS")]
            public GPSElement GPS;
            
            /// <summary>
            /// GPS機能
            /// </summary>
            public class GPSElement
            {
                /// <summary>
                /// 機能の有効状態
                /// </summary>
                [XmlAttribute("sw")]
                public string sw;

                /// <summary>
                /// GPS取得間隔
                /// </summary>
                [XmlElement("G-Period")]
                public int GPeriod;
            }
        }

        /// <summary>
        /// デバイス情報
        /// </summary>
        public class DeviceInformationElement
        {
            /// <summary>
            /// S依存の設定を切り替え
            /// </summary>
            [XmlElement("S-Unit")]
            public string SUnit;
        }
    }
    #endregion
    #region ストリームパラメータ定義
    /// <summary>
    /// ストリーム関連のパラメータ読み書きの定義を行う
    /// </summary>
    [XmlRoot("WCAM")]
    public class StreamSettingsConfig
    {
        /// <summary>
        /// ストリーム関連のパラメータ
        /// </summary>
        [XmlElement("StreamSettings")]
        public StreamSettingsElement StreamSettings;

        /// <summary>
        /// ストリーム関連のパラメータ
        /// </summary>
        public class StreamSettingsElement
        {
            /// <summary>
            /// カメラの入力パラメータ
            /// </summary>
            [XmlElement("CameraIn")]
            public CameraInElement[] CameraIn;

            /// <summary>
            /// 記録画質パラメータ
            /// </summary>
            [XmlElement("Recording")]
            public RecordingElement[] Recording;

            /// <summary>
            /// Wi-Fiストリームパラメータ
            /// </summary>
            [XmlElement("Streaming")]
            public StreamingElement[] Streaming;

            /// <summary>
            /// 映像に焼込む文字列のパラメータ
            /// </summary>
            [XmlElement("OSD")]
            public OSDElement[] OSD;

            /// <summary>
            /// カメラの入力パラメータ
            /// </summary>
            public class CameraInElement
            {
                /// <summary>
                /// id
                /// </summary>
                [XmlAttribute("id")]
                public int id;

                /// <summary>
                /// 内蔵マイク
                /// </summary>
                [XmlElement("Cam-AudioIn")]
                public CamAudioInElement CamAudioIn;

                /// <summary>
                /// 内蔵マイク
                /// </summary>
                public class CamAudioInElement
                {
                    /// <summary>
                    /// 機能の有効状態
                    /// </summary>
                    [XmlAttribute("sw")]
                    public string sw;
                }
            }

            /// <summary>
            /// 記録画質パラメータ
            /// </summary>
            public class RecordingElement
            {
                /// <summary>
                /// id
                /// </summary>
                [XmlAttribute("id")]
                public int id;

                /// <summary>
                /// 記録解像度
                /// </summary>
                [XmlAttribute("resolution")]
                public string resolution;

                /// <summary>
                /// 状態(保存)時のビットレート
                /// </summary>
                [XmlAttribute("bps")]
                public int bps;

                /// <summary>
                /// 状態(保存)時のフレームレート
                /// </summary>
                [XmlAttribute("fps")]
                public int fps;

                /// <summary>
                /// 状態(保存)時の音声ビットレート
                /// </summary>
                [XmlAttribute("audio-bps")]
                public int audiobps;
            }

            /// <summary>
            /// Wi-Fiストリームパラメータ
            /// </summary>
            public class StreamingElement
            {
                /// <summary>
                /// 機能の有効状態
                /// </summary>
                [XmlAttribute("sw")]
                public string sw;

                /// <summary>
                /// id
                /// </summary>
                [XmlAttribute("id")]
                public int id;

                /// <summary>
                /// ファイル記録解像度
                /// </summary>
                [XmlAttribute("resolution")]
                public string resolution;

                /// <summary>
                /// 状態(保存)時のビットレート
                /// </summary>
                [XmlAttribute("bps")]
                public int bps;

                /// <summary>
                /// 状態(保存)時のフレームレート
                /// </summary>
                [XmlAttribute("fps")]
                public int fps;

                /// <summary>
                /// 状態(保存)時の音声ビットレート
                /// </summary>
                [XmlAttribute("audio-bps")]
                public int audiobps;
            }

            /// <summary>
            /// 映像に焼込む文字列のパラメータ
            /// </summary>
            public class OSDElement
            {
                /// <summary>
                /// id
                /// </summary>
                [XmlAttribute("id")]
                public int id;

                /// <summary>
                /// 日時の挿入の有無
                /// </summary>
                [XmlAttribute("date")]
                public string date;

                /// <summary>
                /// 付加情報の挿入の有無
                /// </summary>
                [XmlAttribute("OptionOSD")]
                public string OptionOSD;

                /// <summary>
                /// 挿入位置
                /// </summary>
                [XmlAttribute("pos")]
                public string pos;

                /// <summary>
                /// オプションの挿入文字列
                /// </summary>
                [XmlElement("OptioinOSD")]
                public OptionOSDElement[] OptionOSDs;

                /// <summary>
                /// セパレータ挿入文字列
                /// </summary>
                [XmlElement("Separator")]
                public SeparatorElement Separator;

                /// <summary>
                /// オプションの挿入文字列
                /// </summary>
                public class OptionOSDElement
                {
                    /// <summary>
                    /// id
                    /// </summary>
                    [XmlAttribute("id")]
                    public int id;

                    /// <summary>
                    /// オプション文字列の挿入の有無
                    /// </summary>
                    [XmlAttribute("item")]
                    public string item;

                    /// <summary>
                    /// オプション文字列の表示長
                    /// </summary>
                    [XmlAttribute("len")]
                    public int len;
                }

                /// <summary>
                /// セパレータ挿入文字列
                /// </summary>
                public class SeparatorElement
                {
                    /// <summary>
                    /// 挿入文字列
                    /// </summary>
                    [XmlAttribute("mark")]
                    public string mark;
                }
            }
        }
    }
    #endregion
    #region 記録の条件パラメータ定義
    /// <summary>
    /// 記録の条件パラメータ読み書きの定義を行う
    /// </summary>
    [XmlRoot("WCAM")]
    public class RecordingSettingsConfig
    {
        /// <summary>
        /// 記録の条件パラメータ
        /// </summary>
        [XmlElement("RecordingSettings")]
        public RecordingSettingsElement RecordingSettings;

        /// <summary>
        /// 記録の条件パラメータ
        /// </summary>
        public class RecordingSettingsElement
        {
            /// <summary>
            /// 記録モード
            /// </summary>
            [XmlElement("RecordingMode")]
            public string RecordingMode;

            /// <summary>
            /// ウェアラブル撮影(連続)時間
            /// </summary>
            [XmlElement("RecContinueTime")]
            public string RecContinueTime;

            /// <summary>
            /// プリレック録画時間
            /// </summary>
            [XmlElement("PreRec")]
            public PreRecElement PreRec;

            /// <summary>
            /// RECボタンの挙動選択
            /// </summary>
            [XmlElement("RecPressingTime")]
            public RecPressingTimeElement RecPressingTime;

            /// <summary>
            /// 常時記録の分類
            /// </summary>
            [XmlElement("Classify")]
            public ClassifyElement Classify;

            /// <summary>
            /// スナップショット動作の選択
            /// </summary>
            [XmlElement("Snapshot")]
            public SnapshotElement Snapshot;

            /// <summary>
            /// ミュート動作の設定
            /// </summary>
            [XmlElement("Mute")]
            public MuteElement Mute;

            /// <summary>
            /// 撮影開始設定
            /// </summary>
            [XmlElement("StartRecording")]
            public StartRecordingElement StartRecording;

            /// <summary>
            /// プリレック録画時間
            /// </summary>
            public class PreRecElement
            {
                /// <summary>
                /// ビデオ持続時間
                /// </summary>
                [XmlAttribute("video")]
                public int video;

                /// <summary>
                /// オーディオ持続時間
                /// </summary>
                [XmlAttribute("audio")]
                public int audio;
            }

            /// <summary>
            /// RECボタンの挙動選択
            /// </summary>
            public class RecPressingTimeElement
            {
                /// <summary>
                /// 記録開始時操作対象
                /// </summary>
                [XmlAttribute("button")]
                public string button;

                /// <summary>
                /// 記録開始条件
                /// </summary>
                [XmlAttribute("start")]
                public int start;

                /// <summary>
                /// 記録終了条件
                /// </summary>
                [XmlAttribute("stop")]
                public int stop;
            }

            /// <summary>
            /// 常時記録の分類
            /// </summary>
            public class ClassifyElement
            {
                /// <summary>
                /// ボタンの識別番号
                /// </summary>
                [XmlAttribute("button")]
                public string button;

                /// <summary>
                /// デフォルトで選択されるスイッチ情報
                /// </summary>
                [XmlAttribute("default")]
                public string Default;

                /// <summary>
                /// 常時記録モードにおける保存ファイルに対するスイッチの割り当て
                /// </summary>
                [XmlAttribute("start")]
                public string start;

                /// <summary>
                /// 使用スイッチ順序
                /// </summary>
                [XmlElement("ClassifySwitch")]
                public ClassifySwitchElement[] ClassifySwitch;

                /// <summary>
                /// 挿入文字列
                /// </summary>
                [XmlElement("ClassifyValue")]
                public ClassifySwitchElement[] ClassifyValues;

                /// <summary>
                /// 使用スイッチ順序
                /// </summary>
                public class ClassifySwitchElement
                {
                    /// <summary>
                    /// 順番(0～3)
                    /// </summary>
                    [XmlAttribute("id")]
                    public int id;

                    /// <summary>
                    /// 使用スイッチ
                    /// </summary>
                    [XmlText]
                    public string value;
                }
            }

            /// <summary>
            /// スナップショット動作の選択
            /// </summary>
            public class SnapshotElement
            {
                /// <summary>
                /// 操作対象ボタン
                /// </summary>
                [XmlAttribute("button")]
                public string button;
            }

            /// <summary>
            /// ミュート動作の設定
            /// </summary>
            public class MuteElement
            {
                /// <summary>
                /// 操作対象ボタン
                /// </summary>
                [XmlAttribute("button")]
                public string button;

                /// <summary>
                /// 動作モード
                /// </summary>
                [XmlAttribute("default")]
                public string Default;
            }

            /// <summary>
            /// 撮影開始設定
            /// </summary>
            public class StartRecordingElement
            {
                /// <summary>
                /// 電源切断後に電源を入れた場合の記録状態
                /// </summary>
                [XmlElement("PowerDisconnection")]
                public string PowerDisconnection;
            }
        }
    }
    #endregion
    #region 日時パラメータ定義
    /// <summary>
    /// 「日時」パラメータ読み書きの定義を行う
    /// </summary>
    [XmlRoot("WCAM")]
    public class TimeSettingsConfig
    {
        /// <summary>
        /// 「日時」パラメータ
        /// </summary>
        [XmlElement("TimeSettings")]
        public TimeSettingsElement TimeSettings;

        /// <summary>
        /// 「日時」パラメータ
        /// </summary>
        public class TimeSettingsElement
        {
            /// <summary>
            /// システムのタイムゾーン
            /// </summary>
            [XmlElement("TimeZone")]
            public TimeZoneElement TimeZone;

            /// <summary>
            /// システムの時刻書式
            /// </summary>
            [XmlElement("Style")]
            public StyleElement Style;

            /// <summary>
            /// システムのタイムゾーン
            /// </summary>
            public class TimeZoneElement
            {
                /// <summary>
                /// タイムゾーンの略称
                /// </summary>
                [XmlElement("ShortName")]
                public string ShortName;

                /// <summary>
                /// タイムゾーンの長い形式の名前
                /// </summary>
                [XmlElement("LongName")]
                public string LongName;

                /// <summary>
                /// タイムゾーンの規則
                /// </summary>
                [XmlElement("Rule")]
                public string Rule;
            }

            /// <summary>
            /// システムの時刻書式
            /// </summary>
            public class StyleElement
            {
                /// <summary>
                /// 書式の種類
                /// </summary>
                [XmlAttribute("type")]
                public string type;

                /// <summary>
                /// 時刻の書式
                /// </summary>
                [XmlText]
                public string value;
            }
        }
    }
    #endregion
}
