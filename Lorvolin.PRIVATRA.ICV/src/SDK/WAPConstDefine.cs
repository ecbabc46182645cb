namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System.Reflection;

    /// <summary>
    /// 各項目で共通で使う定数の定義を行う
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class WAPConstDefine
    {
        /// <summary>
        /// ON定数
        /// </summary>
        public const string VALUE_ON = "ON";

        /// <summary>
        /// OFF定数
        /// </summary>
        public const string VALUE_OFF = "OFF";

        /// <summary>
        /// ENABLE定数
        /// </summary>
        public const string VALUE_ENABLE = "ENABLE";

        /// <summary>
        /// DISABLE定数
        /// </summary>
        public const string VALUE_DISABLE = "DISABLE";

        /// <summary>
        /// These are the settings file names, config0.xml to config11.xml. They are matched by
        /// exact string, so changing a value changes which file is read or written.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-constants")]
        public class FileName
        {
            /// <summary>
            /// 機器ログイン情報読み書きのファイル名
            /// </summary>
            public const string LoginInfoFileName = "config0.xml";

            /// <summary>
            /// 基本情報読み書きのファイル名
            /// </summary>
            public const string BasicInformationFileName = "config1.xml";

            /// <summary>
            /// システムパラメータ読み書きのファイル名
            /// </summary>
            public const string SystemSettingsFileName = "config2.xml";

            /// <summary>
            /// ストリーム関連のパラメータ読み書きのファイル名
            /// </summary>
            public const string StreamSettingsFileName = "config3.xml";

            /// <summary>
            /// 記録の条件パラメータ読み書きのファイル名
            /// </summary>
            public const string RecordingSettingsFileName = "config4.xml";

            /// <summary>
            /// 日時」パラメータ読み書きのファイル名
            /// </summary>
            public const string TimeSettingsFileName = "config5.xml";

            /// <summary>
            /// ネットワーク関連のパラメータ読み書きのファイル名
            /// </summary>
            public const string NetworkSettingsFileName = "config6.xml";

            /// <summary>
            /// 無線LANパラメータ読み書きのファイル名
            /// </summary>
            public const string WirelessSettingsFileName = "config7.xml";

            /// <summary>
            /// サーバーパラメータ読み書きのファイル名
            /// </summary>
            public const string ServerSettingsFileName = "config8.xml";

            /// <summary>
            /// プロトコルパラメータ読み書きのファイル名
            /// </summary>
            public const string ProtocolSettingsFileName = "config9.xml";

            /// <summary>
            /// カメラパラメータ読み書きのファイル名
            /// </summary>
            public const string CameraSettingsFileName = "config10.xml";

            /// <summary>
            /// 管理者の機器ログイン情報読み書き(隠し項目)のファイル名
            /// </summary>
            public const string LoginInfoAdminFileName = "config11.xml";
        }
    }
}
