/*
 * Holds application settings for login, server connection, upload buffering, streaming and video
 * deletion. The constructor fills every field with a default, and the property accessors repair
 * values as they pass through. IP strings that fail IPAddress.TryParse become empty, numeric
 * buffer and polling values are forced back into fixed ranges, and folder paths fall back to
 * system folders and lose one trailing separator. Fields marked OptionalField, together with
 * nullable backing fields, let data lacking later members still load, and the getters substitute
 * defaults for null. The admin password is kept only as the output of ICVMD5.ComputeHash, and
 * ToNoHeaderXml renders the object's public read/write properties as an XML fragment through a
 * temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.Utility;
using System.Runtime.Serialization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Serializable and the OptionalField markers serve formatter-based serialization.
    /// XmlSerializer, used by ToNoHeaderXml, works differently: it builds instances through the
    /// public parameterless constructor and writes only public properties that have both a getter
    /// and a setter.
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename", Exclude = false)]
    public class ConfigApplication
    {
        /// <summary>
        /// TargetTypeの列挙型
        /// </summary>
        public enum TargetType
        {
            /// <summary>アプリケーション</summary>
            Application,
            /// <summary>PC操作</summary>
            PC,
            /// <summary>アプリケーションとPC操作</summary>
            ApplicationAndPC
        }

        /// <summary>
        /// Default ActionType列挙型
        /// </summary>
        public enum DefaultAction
        {
            Close,
            Lock,
            LogOff,
            StandBy,
            Shutdown
        }

        /// <summary>
        /// Delete Video File Method列挙型
        /// </summary>
        public enum DeleteVideoMethod
        {
            Force,
            Confirmation,
            /// <summary>
            /// No_Confirmation has the same underlying value as Force, so code, switches and stored
            /// values cannot tell these two names apart.
            /// </summary>
            No_Confirmation = Force
        };

        /// <summary>
        /// Delete Video File Method2列挙型.
        /// </summary>
        public enum DeleteVideoMethod2
        {
            Force,
            Confirmation,
            None,
            /// <summary>
            /// No_Confirmation again equals Force. None is a separate third value, which the
            /// DeleteFileMethod2 setter maps to DeleteVideoMethod.Confirmation.
            /// </summary>
            No_Confirmation = Force,
        };

        /// <summary>
        /// BWC自動アップロードモード
        /// </summary>
        public enum BwcUploadMode
        {
            /// <summary>Semi-Auto</summary>
            [XmlEnum("Semi-Auto")]
            SemiAuto,
            /// <summary>
            /// Only SemiAuto carries an XmlEnum override, so XmlSerializer writes it as
            /// "Semi-Auto". Auto, Manual and None are written under their member names.
            /// </summary>
            Auto,
            Manual,
            None
        }
        /// <summary>
        /// BWC FEの動作モード
        /// </summary>
        public enum BwcOperationMode
        {
            /// <summary>BWC FEとして動作</summary>
            Normal,
            /// <summary>BWCの起動/終了制御せずFEフォルダのみ</summary>
            FEOnly,
            /// <summary>BWC制御のみ（FE側ではBWC制御しない）</summary>
            NoUse,
            /// <summary>BWC設定まったく無いver（Lorvolin.PRIVATRA.ICV.FE.exe.config）</summary>
            None, 
        }
        /// <summary>
        /// コンストラクタ。デフォルトパスワード密パスワード。
        /// </summary>
        public ConfigApplication() : this(System.Configuration.ConfigurationManager.AppSettings["DefaultAdminPassword"] ?? "admin")
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="adminPWD">管理者パスワード</param>
        public ConfigApplication(string adminPWD)
        {
            // Only the hashed form is stored, never the plain text passed in. The parameterless
            // constructor passes the DefaultAdminPassword app setting here, or a built-in fallback
            // when that key is absent.
            SetAdminPassword(adminPWD);
            // Passing null makes each helper choose its default location. For exports that is the
            // user's Personal folder; for snapshots it is a shell known folder, or "" if that
            // lookup fails.
            exportFolder = getExportFolder(null);
            snapshotFolder = getSnapshotFolder(null);

            target = TargetType.ApplicationAndPC;
            action = DefaultAction.Lock;

            // 2 * 60 = 120.
            timeout = 2 * 60;
            serverIPAddress = "";
            serverPortNo = 11222;

            useAutoUpdate = false;

            // The constructor writes deleteFileMethod and deleteFileMethod2 directly, bypassing
            // the DeleteFileMethod2 setter. The pair still agrees, because that setter would also
            // map None to Confirmation.
            deleteFileMethod = DeleteVideoMethod.Confirmation;
            // Five empty slots. StreamingIPAdderss hands out this same array reference.
            streamingIPAddress = new string[] { "", "", "", "", "" };
            alertStreaming = true;
            streamingResolution = StreamingResolutionValue.QCIF;
            deleteFileMethod2 = DeleteVideoMethod2.None;

            autoSwichDayNightView = true;
            // Day view switches at 07:00 and night view at 18:00. Only the hour and minute differ
            // between the two values.
            switchDateToDayView = new DateTime(2000, 1, 1, 7, 0, 0);
            switchDateToNightView = new DateTime(2000, 1, 1, 18, 0, 0);

            trustWindowsLogin = false;
            guestLogin = false;

            remainTimeWarning = 60;
            warningSound = false;
            recordSound = false;
            simpleOperationMode = false;
            exportOperation = false;
            forceClassify = ForceClassifyType.Disable;

            // Both lists start as null rather than empty, so readers of Field1List and Field2List
            // must handle null.
            field1List = null;
            field2List = null;

            // アップロードモード設定
            appBufferSize = null;
            // Both buffer sizes stay null, so ExistsUploadBufferSetting reports false until
            // AppBufferSize is assigned. Meanwhile the getters report 256 and 32 * 1024 = 32768.
            sendBufferSize = null;
            useHddBuffering = true;
            // Null selects the default buffering folder under CommonApplicationData.
            hddBufferingFolder = getHDDBufferingFolder(null);
            // Both 2 and 20 lie inside the ranges the setters enforce (1 to 9999 and 0 to 9999),
            // so they match the fallback values the setters apply.
            freeSpaceThreshold = 2;
            bufferSpaceLimit = 20;

            // With _bypassLoginScreen null, BypassLoginScreen reads false until it is explicitly
            // set.
            _bypassLoginScreen = null;
            _serverAddressForAuthentication = null;

            fieldDefault = new string[] { "", "", "", "", "" };
            // Five attribute slots, one per FieldDefault entry.
            fieldAttribute = new string[] { "Not Specified", "Not Specified", "Not Specified", "Not Specified", "Not Specified" };

            // 5 is the lowest value PollServerInterval will report.
            pollServerInterval = 5;
            powerOnTimeSync = false;

            // These nullable options are set to true here, and their getters also treat null as
            // true. Data that lacks them therefore behaves the same as a fresh instance.
            pollServerIsEnabled = true;
            _cameraIROperation = true;
            _recMuteOperation =  true;
        }

        /// <summary>
        /// Adminパスワードのハッシュ化された値を取得、設定します。
        /// </summary>
        /// <returns>パスワード値</returns>
        public string AdminHashPassword
        {
            // The getter can return null, for example after loading data without this member.
            // GetAdminPassword returns "" in that case instead. The setter stores the value as
            // given, without hashing; null or empty becomes "".
            get { return adminPassword; }
            set { adminPassword = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// 暗号化されていない元のパスワードを元に自動的に暗号化の上設定する。
        /// </summary>
        /// <param name="password">暗号化前ののパスワード</param>
        public void SetAdminPassword(string password)
        {
            // The result of ICVMD5.ComputeHash replaces any previous value. IsEqualAdminPassword
            // later compares against this stored form.
            adminPassword = ICVMD5.ComputeHash(password);
        }

        /// <summary>
        /// ハッシュ化されたパスワードの参照。
        /// </summary>
        /// <returns>adminPassword</returns>
        public string GetAdminPassword()
        {
            // Returns "" instead of null, so callers can compare strings without a null check.
            if (adminPassword != null) return adminPassword;
            return "";
        }


        /// <summary>
        /// Hashes the candidate with the same ICVMD5.ComputeHash call used by SetAdminPassword,
        /// then compares the two strings with ordinal equality. The result is true only when they
        /// match exactly; the plain password itself is never compared.
        /// </summary>
        public bool IsEqualAdminPassword(string password)
        {
            if (adminPassword != ICVMD5.ComputeHash(password)) return false;
            return true;
        }

        /// <summary>
        /// The setter normalises through getExportFolder, so null or empty becomes the Personal
        /// folder. For example, "D:\Export\" is stored as "D:\Export".
        /// </summary>
        public string ExportFolder
        {
            get { return exportFolder; }
            set { exportFolder = getExportFolder(value); }
        }

        public string SnapshotFolder
        {
            get { return snapshotFolder; }
            set { snapshotFolder = getSnapshotFolder(value); }
        }

        public string ServerIPAddress
        {
            get
            {
                IPAddress dummy;
                if (!string.IsNullOrEmpty(serverIPAddress) && !IPAddress.TryParse(serverIPAddress, out dummy))
                    serverIPAddress = "";
                return serverIPAddress;
            }
            set
            {
                serverIPAddress = value;
                IPAddress dummy;
                if (!string.IsNullOrEmpty(serverIPAddress) && !IPAddress.TryParse(serverIPAddress, out dummy))
                    serverIPAddress = "";
            }
        }

        /// <summary>
        /// Unlike ServerIPAddress, null is also turned into "" here, so this property never returns
        /// null.
        /// </summary>
        public string ServerIPAddressTo
        {
            get
            {
                IPAddress dummy;
                if (string.IsNullOrEmpty(serverIPAddressTo) || !IPAddress.TryParse(serverIPAddressTo, out dummy))
                    serverIPAddressTo = "";
                return serverIPAddressTo;
            }
            set
            {
                serverIPAddressTo = value;
                IPAddress dummy;
                if (string.IsNullOrEmpty(serverIPAddressTo) || !IPAddress.TryParse(serverIPAddressTo, out dummy))
                    serverIPAddressTo = "";
            }
        }

        // サーバ接続確認間隔。5sec以上、60sec以下。
        public int PollServerInterval
        {
            // Clamps on read and writes the result back to the field. For example, 3 is reported
            // as 5, 90 as 60, and 30 as 30.
            get
            {
                if (5 > pollServerInterval)
                {
                    pollServerInterval = 5;
                }
                else if (61 <= pollServerInterval)
                {
                    pollServerInterval = 60;
                }

                return pollServerInterval;

            }
            // The setter keeps the raw value, so an out-of-range number stays in the field until
            // the next read. Text input can be checked beforehand with
            // CheckPollServerIntervalLimit.
            set
            {
                pollServerInterval = value;
            }
        }

        /// <summary>
        /// サーバー【転送】ポート番号
        /// </summary>
        public int ServerPortNo
        {
            get { return serverPortNo; }
            set { serverPortNo = value; }
        }

        public bool UseAutoUpdate
        {
            get { return useAutoUpdate; }
            set { useAutoUpdate = value; }
        }

        public bool ExportOperation
        {
            get { return exportOperation; }
            set { exportOperation = value; }
        }

        public ForceClassifyType ForceClassify
        {
            get { return forceClassify; }
            set { forceClassify = value; }
        }

        public bool GuestLogin
        {
            get { return guestLogin; }
            set { guestLogin = value; }
        }

        /// <summary>
        /// MDコンテンツ削除方式
        /// </summary>
        public DeleteVideoMethod DeleteFileMethod
        {
            get { return deleteFileMethod; }
            set { deleteFileMethod = value; }
        }

        /// <summary>
        /// MDコンテンツ削除方式2
        /// </summary>
        public DeleteVideoMethod2 DeleteFileMethod2
        {
            get { return deleteFileMethod2; }
            // Keeps DeleteFileMethod in step with this value: Confirmation maps to Confirmation,
            // Force maps to Force, and None maps to Confirmation. The default branch covers values
            // outside the enum, which leave DeleteFileMethod unchanged.
            set
            {
                deleteFileMethod2 = value;
                switch (deleteFileMethod2)
                {
                    case DeleteVideoMethod2.Confirmation:
                        DeleteFileMethod = DeleteVideoMethod.Confirmation;
                        break;
                    case DeleteVideoMethod2.Force:
                        DeleteFileMethod = DeleteVideoMethod.Force;
                        break;
                    case DeleteVideoMethod2.None:
                        DeleteFileMethod = DeleteVideoMethod.Confirmation;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, so changing its elements changes this
        /// object's settings.
        /// </summary>
        public string[] StreamingIPAdderss
        {
            get { return streamingIPAddress; }
            set { streamingIPAddress = value; }
        }

        public bool AlertStreaming
        {
            get { return alertStreaming; }
            set { alertStreaming = value; }
        }

        public StreamingResolutionValue StreamingResolution
        {
            get { return streamingResolution; }
            set { streamingResolution = value; }
        }

        public bool AutoSwitchDayNightView
        {
            set { autoSwichDayNightView = value; }
            get { return (autoSwichDayNightView); }
        }

        public DateTime SwitchDateToDayView
        {
            set { switchDateToDayView = value; }
            get { return (switchDateToDayView); }
        }
        public DateTime SwitchDateToNightView
        {
            set { switchDateToNightView = value; }
            get { return (switchDateToNightView); }
        }

        public TargetType Target
        {
            set { target = value; }
            get { return target; }
        }

        public DefaultAction Action
        {
            set { action = value; }
            get { return action; }
        }

        public int Timeout
        {
            set { timeout = value; }
            get { return timeout; }
        }

        public int RemainTimeWarning
        {
            set { remainTimeWarning = value; }
            get { return remainTimeWarning; }
        }

        public bool WarningSound
        {
            set { warningSound = value; }
            get { return warningSound; }
        }

        public bool RecordSound
        {
            set { recordSound = value; }
            get { return recordSound; }
        }

        public bool TrustWindowsLogin
        {
            // Reads true whenever real-time authentication is on, even if the stored flag is
            // false. A false written through the setter can therefore read back as true.
            get { return trustWindowsLogin || LoginWithRealTimeAuthentication; }
            set { trustWindowsLogin = value; }
        }

        public bool SimpleOperationMode
        {
            set { simpleOperationMode = value; }
            get { return simpleOperationMode; }
        }

        public string[] Field1List
        {
            set { field1List = value; }
            get { return field1List; }
        }

        public string[] Field2List
        {
            set { field2List = value; }
            get { return field2List; }
        }

        public bool PowerOnTimeSync
        {
            set { powerOnTimeSync = value; }
            get { return powerOnTimeSync; }
        }

        public int AppBufferSize
        {
            // Null, which is the state after construction, is reported as 256.
            get { return appBufferSize ?? 256; }
            set {
                appBufferSize = value;
                // Values outside 50 to 4096 inclusive are replaced with 256. For example, 30 is
                // stored as 256, while 1024 is kept.
                if ((appBufferSize < 50) || (appBufferSize > 4096))
                    appBufferSize = 256;
            }
        }

        public int SendBufferSize
        {
            get { return sendBufferSize ?? 32*1024; }
            set {
                sendBufferSize = value;
                // The allowed range is 8 to 65536 inclusive. For example, 70000 is stored as
                // 32768.
                if ((sendBufferSize < 8) || (sendBufferSize > 64*1024))
                    sendBufferSize = 32 * 1024;
            }
        }

        public bool UseHDDBuffering
        {
            // Null is treated as buffering enabled.
            get { return useHddBuffering ?? true; }
            set { useHddBuffering = value; }
        }

        public string HDDBufferingFolder
        {
            // The getter normalises on every read, so a null loaded from data yields the default
            // folder instead of null.
            get { return getHDDBufferingFolder(hddBufferingFolder); }
            set { hddBufferingFolder = getHDDBufferingFolder(value); }
        }

        public int FreeSpaceThreshold
        {
            // Null is reported as 2.
            get { return freeSpaceThreshold ?? 2; }
            set
            {
                freeSpaceThreshold = value;
                // Values outside 1 to 9999 fall back to 2. Zero is rejected here but allowed for
                // BufferSpaceLimit.
                if ((freeSpaceThreshold < 1) || (freeSpaceThreshold > 9999))
                    freeSpaceThreshold = 2;
            }
        }

        public int BufferSpaceLimit
        {
            get { return bufferSpaceLimit ?? 20; }
            set
            {
                bufferSpaceLimit = value;
                // Values outside 0 to 9999 fall back to 20, so 0 is a valid stored value.
                if ((bufferSpaceLimit  < 0) || (bufferSpaceLimit > 9999))
                    bufferSpaceLimit = 20;
            }
        }

        public bool ExistsUploadBufferSetting {
            // This turns true only after AppBufferSize is assigned or loaded data supplies the
            // field. Being read-only, it is not written out by XmlSerializer.
            get { return appBufferSize != null; }
        }

        /// <summary>
        /// These static checks validate text against the same inclusive ranges the setters enforce,
        /// so a UI can reject input before assignment instead of having it silently replaced.
        /// </summary>
        public static bool CheckAppBufferSize(string inputtxt)
        {
            return checkIntInput(inputtxt, 50, 4096);
        }

        public static bool CheckSendBufferSize(string inputtxt)
        {
            return checkIntInput(inputtxt, 8, 65536);
        }

        public static bool CheckFreeSpaceThreshold(string inputtxt)
        {
            return checkIntInput(inputtxt, 1, 9999);
        }

        public static bool CheckBufferSpaceLimit(string inputtxt)
        {
            return checkIntInput(inputtxt, 0, 9999);
        }

        public static bool CheckPollServerIntervalLimit(string inputtxt)
        {
            return checkIntInput(inputtxt, 5, 60);
        }

        /// <summary>
        /// Both bounds are inclusive. For example, with 50 and 4096, "4096" passes, "4097" fails,
        /// and "abc", "" or null fail because int.TryParse rejects them.
        /// </summary>
        private static bool checkIntInput(string inputtxt, int min, int max)
        {
            int value;
            if (int.TryParse(inputtxt, out value) == false)
            {
                return false;
            }
            if (value < min)
            {
                return false;
            }
            if (max < value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads true only when real-time authentication is not on, the stored flag is true, and
        /// trustWindowsLogin is true. A null stored flag reads false. The setter stores the raw
        /// request, so a written true can read back false.
        /// </summary>
        public bool BypassLoginScreen
        {
            // リアルタイム認証が有効の場合はBypassしない
            get { return (_realTimeAuthentication == true) ? false : (((_bypassLoginScreen == true) && TrustWindowsLogin) && (_bypassLoginScreen ?? false)); }
            set { _bypassLoginScreen = value; }
        }

        public string ServerAddressForAuthentication
        {
            get {
                return _serverAddressForAuthentication;
            }
            set { _serverAddressForAuthentication = value; }
        }

        /// <summary>
        /// コメントのフォルトParamのリスト 0~4
        /// </summary>
        public string[] FieldDefault
        {
            get { return fieldDefault; }
            set { fieldDefault = value; }
        }

        /// <summary>
        /// コメントの属性設定リスト
        /// </summary>
        public string[] FieldAttribute
        {
            get { return fieldAttribute; }
            set { fieldAttribute = value; }
        }
        
        /// <summary>
        /// Null, which data lacking this member produces, reads as enabled.
        /// </summary>
        public bool PollServerIsEnabled
        {
            get { return pollServerIsEnabled ?? true; }
            set { pollServerIsEnabled = value; }
        }

        /// <summary>
        /// Fills in the Personal folder for null or empty input. Otherwise it strips one trailing
        /// separator by cutting at its last occurrence; "C:\Out\" becomes "C:\Out", and other paths
        /// pass through unchanged.
        /// </summary>
        public static string getExportFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            else if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path = path.Remove(path.LastIndexOf(Path.DirectorySeparatorChar));
            return path;
        }
        private static string getSnapshotFolder(string path)
        {
            // Null or empty input asks the shell for a known folder by GUID.
            if (string.IsNullOrEmpty(path))
            {
                IntPtr path2;
                var ret = SHGetKnownFolderPath(new Guid("{B6EBFB86-6907-413C-9AF7-4FC2ABF07CC5}"),
                                               0,
                                               IntPtr.Zero,
                                               out path2);
                string ret2 = "";
                // A non-zero return is an error code; in that case the result stays "" and the
                // pointer is not read.
                if (ret == 0)
                {
                    ret2 = Marshal.PtrToStringUni(path2); // パスポインタを文字列に変換
                    // The shell allocates the returned string, so it must be freed with
                    // FreeCoTaskMem once copied, or the memory leaks.
                    Marshal.FreeCoTaskMem(path2);
                }
                // The shell's path is returned without the trailing-separator step applied to
                // paths that were passed in.
                return ret2;
            }
            else if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path = path.Remove(path.LastIndexOf(Path.DirectorySeparatorChar));
            return path;
        }

        /// <summary>
        /// SHGetKnownFolderPath()のラッパー
        /// </summary>
        /// <param name="rfid">フォルダ固有のGUID </param>
        /// <param name="dwFlags">取得フラグ。たぶん0でおk</param>
        /// <param name="hToken">アクセストークン。基本0</param>
        /// <param name="pszPath">戻り値として受け取る、取得したフォルダのパス文字列</param>
        /// <returns>0で成功。それ以外時はエラーコード</returns>
        [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath")]
        public static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
            uint dwFlags,
            IntPtr hToken,
            out IntPtr pszPath);

        private static string getHDDBufferingFolder(string path)
        {
            // Null or empty selects a fixed relative folder under CommonApplicationData. Otherwise
            // one trailing separator is stripped, as in getExportFolder.
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\ICV\HDDBuffer");
            else if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path = path.Remove(path.LastIndexOf(Path.DirectorySeparatorChar));
            return path;
        }

        /// <summary>
        /// リアルタイム認証でログインするかどうか
        /// </summary>
        public bool LoginWithRealTimeAuthentication {
            get
            {
                // Both null (data without this member) and false mean real-time authentication is
                // off.
                if (_realTimeAuthentication == null)
                    return false;
                if (_realTimeAuthentication == false)
                    return false;
                return true;
            }
            set { _realTimeAuthentication = value; }
        }

        /// <summary>
        /// 「ログインすべきWindowsアカウント」用、ICV Serverのホスト名置き場pro
        /// </summary>
        public string ServerAddressFromForAuthentication
        {
            get { return _serverAddressFromForAuthentication; }
            set { _serverAddressFromForAuthentication = value; }
        }

        /// <summary>
        /// 上記の、セカンダリ用
        /// </summary>
        public string ServerAddressToForAuthentication {
            get { return _serverAddressToForAuthentication; }
            set { _serverAddressToForAuthentication = value; }
        }

        public DefaultLiveViewSetting DefaultLiveView
        {
            get { 
                // IPBWCで、nullになることがあるのでちゃんと取る
                if (_defaultLiveView == null) {
                    // Field initializers do not run when a formatter deserializes data lacking
                    // this member, so the field can be null. Creating it here means readers never
                    // see null, although a read then changes the object.
                    _defaultLiveView = new DefaultLiveViewSetting();
                }
                return _defaultLiveView; 
            }
            set { _defaultLiveView = value; }
        }
        public VideoStreamingSetting VideoStreaming
        {
            // IPBWCで、nullになることがあるのでちゃんと取る
            get {
                if (_videoStreaming == null) {
                    // Same lazy creation as DefaultLiveView: a missing value yields five
                    // "Disabled" entries.
                    _videoStreaming = new VideoStreamingSetting();
                }
                return _videoStreaming; 
            }
            set { _videoStreaming = value; }
        }
        public AudioStreamingSetting AudioStreaming
        {
            // IPBWCで、nullになることがあるのでちゃんと取る
            get {
                if (_audioStreaming == null) {
                    // A missing value yields four "Disabled" entries.
                    _audioStreaming = new AudioStreamingSetting();
                }
                return _audioStreaming; 
            }
            set { _audioStreaming = value; }
        }
        public AudioInStreamingSetting AudioInStreaming
        {
            // IPBWCで、nullになることがあるのでちゃんと取る
            get {
                // A missing value yields three "Disabled" entries.
                if (_audioInStreaming == null) {
                    _audioInStreaming = new AudioInStreamingSetting();
                }
                return _audioInStreaming;
            }
            set { _audioInStreaming = value; }
        }

        public bool CameraIROperation
        {
            // Null reads as true, matching the constructor default.
            get { return _cameraIROperation ?? true; }
            set { _cameraIROperation = value; }
        }

        public bool RecMuteOperation
        {
            // Null reads as true, matching the constructor default.
            get { return _recMuteOperation ?? true; }
            set { _recMuteOperation = value; }
        }

        /// <summary>
        /// FrontEnd.exe.Configが欲しいバージョン情報
        /// </summary>
        public UpdateVersionInfo UpdateVersion
        {
            // IPBWCの設定データにないのでnullの可能性あり
            get { return _updateVersion; }
            // The setter replaces null with an empty UpdateVersionInfo, but the getter can still
            // return null when loaded data lacked the member.
            set { _updateVersion  = value ?? new UpdateVersionInfo(); }
        }

        /// <summary>
        /// BWC Meidaサーバとの連携が有効か
        /// </summary>
        public bool BWCAutoUploadIsEnabled
        {
            get { return _bwcAutoUploadIsEnabled; }
            set { _bwcAutoUploadIsEnabled = value; }
        }

        /// <summary>
        /// BWCの自動アップロードのモード
        /// </summary>
        public BwcUploadMode BWCAutoUploadMode
        {
            get { return _bwcAutoUploadMode; }
            set { _bwcAutoUploadMode = value; }
        }

        /// <summary>
        /// Front Endの動作モード
        /// </summary>
        public BwcOperationMode BWCFEBECOperationMode
        {
            get { return _bwcOperationMode; }
            set { _bwcOperationMode = value; }
        }

        /// <summary>
        /// List備え付けの登録か
        /// </summary>
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        /// <summary>
        /// Five on/off flags in fixed slots, with only Front enabled by default. The named
        /// properties index the array directly, while the read-only indexer is the bounds-checked
        /// way to read a slot by number.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class DefaultLiveViewSetting
        {
            //日本語対訳 : Front=前方, Other1=その他1...
            private bool[] _cameraView = new bool[] { true, false, false, false, false };
            // 有効, 無効
            public bool this[int idx]
            {
                // Out-of-range indexes return false instead of throwing; for example, 5 and -1
                // both read false.
                get { return (0 <= idx && idx < _cameraView.Length) ? _cameraView[idx] : false; }
            }
            public bool Front { get { return _cameraView[0]; } set { _cameraView[0] = value; } }
            public bool Other1 { get { return _cameraView[1]; } set { _cameraView[1] = value; } }
            public bool Other2 { get { return _cameraView[2]; } set { _cameraView[2] = value; } }
            public bool Other3 { get { return _cameraView[3]; } set { _cameraView[3] = value; } }
            public bool Other4 { get { return _cameraView[4]; } set { _cameraView[4] = value; } }
        }
        /// <summary>
        /// Five string slots in the same order as DefaultLiveViewSetting: Front, then Other1 to
        /// Other4.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class VideoStreamingSetting
        {
            //日本語対訳 : Front=前方, Other1=その他1...
            private string[] _videoStreaming = new string[] { "Disabled", "Disabled", "Disabled", "Disabled", "Disabled" };
            // 有効, 無効
            public string this[int idx]
            {
                // Out-of-range indexes return "".
                get { return (0 <= idx && idx < _videoStreaming.Length) ? _videoStreaming[idx] : ""; }
            }
            public string Front { get { return _videoStreaming[0]; } set { _videoStreaming[0] = value; } }
            public string Other1 { get { return _videoStreaming[1]; } set { _videoStreaming[1] = value; } }
            public string Other2 { get { return _videoStreaming[2]; } set { _videoStreaming[2] = value; } }
            public string Other3 { get { return _videoStreaming[3]; } set { _videoStreaming[3] = value; } }
            public string Other4 { get { return _videoStreaming[4]; } set { _videoStreaming[4] = value; } }
        }
        /// <summary>
        /// Four slots with no Front, so index 0 here is Other1, whereas index 0 in
        /// VideoStreamingSetting is Front.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class AudioStreamingSetting
        {
            //日本語対訳 : Front=前方, Other1=その他1...
            private string[] _audioStreaming = new string[] { "Disabled", "Disabled", "Disabled", "Disabled" };
            // 有効, 無効
            public string this[int idx]
            {
                // Out-of-range indexes return "".
                get { return (0 <= idx && idx < _audioStreaming.Length) ? _audioStreaming[idx] : ""; }
            }
            public string Other1 { get { return _audioStreaming[0]; } set { _audioStreaming[0] = value; } }
            public string Other2 { get { return _audioStreaming[1]; } set { _audioStreaming[1] = value; } }
            public string Other3 { get { return _audioStreaming[2]; } set { _audioStreaming[2] = value; } }
            public string Other4 { get { return _audioStreaming[3]; } set { _audioStreaming[3] = value; } }
        }
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class AudioInStreamingSetting
        {
            /// <summary>
            /// Three slots: Audio1 at 0, Audio2 at 1 and InCarMic at 2.
            /// </summary>
            private string[] _audioInStreaming = new string[] { "Disabled", "Disabled", "Disabled" };
            // 有効, 無効
            public string this[int idx]
            {
                // Out-of-range indexes return "".
                get { return (0 <= idx && idx < _audioInStreaming.Length) ? _audioInStreaming[idx] : ""; }
            }
            public string Audio1 { get { return _audioInStreaming[0]; } set { _audioInStreaming[0] = value; } }
            public string Audio2 { get { return _audioInStreaming[1]; } set { _audioInStreaming[1] = value; } }
            public string InCarMic { get { return _audioInStreaming[2]; } set { _audioInStreaming[2] = value; } }
        }
        /// <summary>
        /// All members start non-null: two empty strings and a fresh FrontEndSet.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class UpdateVersionInfo
        {
            /// <summary>
            /// ユーザー指定したVersionアップファイルのリスト
            /// </summary>
            public string UserList
            {
                get { return _userList; }
                set { _userList = value; }
            }
            /// <summary>
            /// ユーザー指定したVersionアップファイルのフィールド情報
            /// </summary>
            public string Fields
            {
                get { return _fields; }
                set { _fields = value; }
            }
            /// <summary>
            /// FEバージョン情報
            /// </summary>
            public FrontEndSet FrontEndInfo
            {
                get { return _frontendset; }
                set { _frontendset = value; }
            }

            private string _userList = String.Empty;
            private string _fields = String.Empty;
            private FrontEndSet _frontendset = new FrontEndSet();
        }
        /// <summary>
        /// Dates such as InstalledOn and ConnectedOn are kept as strings; no parsing or format
        /// check happens here.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class FrontEndSet
        {
            /// <summary>
            /// クライアントPC名
            /// </summary>
            public string PCName
            {
                get { return _pcname; }
                set { _pcname = value; }
            }
            /// <summary>
            /// FrontEndバージョン
            /// </summary>
            public string Version
            {
                get { return _version; }
                set { _version = value; }
            }
            /// <summary>
            /// インストール日
            /// </summary>
            public string InstalledOn
            {
                get { return _installedon; }
                set { _installedon = value; }
            }
            /// <summary>
            /// 最終接続日
            /// </summary>
            public string ConnectedOn
            {
                get { return _connectedon; }
                set { _connectedon = value; }
            }

            private string _pcname = String.Empty;
            private string _version = String.Empty;
            private string _installedon = String.Empty;
            private string _connectedon = String.Empty;
        }

        #region メンバ変数
        /// <summary>
        /// Holds the ICVMD5.ComputeHash output, never the plain password.
        /// </summary>
        private string adminPassword;
        private string exportFolder;                // SD カード書きだし時の初期表示フォルダ
        private string snapshotFolder;              // スナップショット書きだし時の初期表示フォルダ
        private TargetType target;                  // PC アクション時の対象
        private DefaultAction action;               // PC アクション
        private int timeout;                         // PC アクションの WAIT タイマ
        private string serverIPAddress;             // サーバ IP アドレス
        private int serverPortNo;                   // サーバー【転送】IpPort番号
        private bool useAutoUpdate;                 // FE 機能自動アップデート機能を有効にするかどうか
        private DeleteVideoMethod deleteFileMethod; // MD コンテンツ削除方式
        private string[] streamingIPAddress;        // ビデオストリーミング送信先 IP アドレス
        private bool alertStreaming;                // ストリーミングリンク切断時にアラートウィンドウを生成するかどうか
        private StreamingResolutionValue streamingResolution;   // ストリーミング再生時の解像度

        // 認証を接続する鯖のIP。viaにさせたいのです。
        private string serverIPAddressTo;

        // サーバ接続確認間隔
        private int pollServerInterval;

        //現行、視野自動切換時刻変更の変数追加
        private bool autoSwichDayNightView;
        private DateTime switchDateToDayView;
        private DateTime switchDateToNightView;

        //Windwos login credentialの使用許可
        private bool trustWindowsLogin;

        //ゲストログイン有効か
        private bool guestLogin;

        //残録画時間の設けられた閾値(秒単位)
        private int remainTimeWarning;

        //残録画時間警告音オプション
        private bool warningSound;
        //録画開始/停止音オプション
        private bool recordSound;

        //簡易モード使用可能か
        private bool simpleOperationMode;
        //エクスポートを許可するか
        private bool exportOperation;
        //ForceClassifyの使用状態
        private ForceClassifyType forceClassify;

        //任意項目・パラメータ1
        private string[] field1List;
        //任意項目・パラメータ2
        private string[] field2List;

        private bool powerOnTimeSync;

        /// <summary>
        /// OptionalField with VersionAdded marks members that older serialized data lacks. On
        /// loading such data these fields keep their default values, for example null for the
        /// nullable ones, which is why the getters above substitute defaults.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private DeleteVideoMethod2 deleteFileMethod2;

        // アップロードバッファ設定
        [OptionalField(VersionAdded = 3)]
        private int? appBufferSize;
        [OptionalField(VersionAdded = 3)]
        private int? sendBufferSize;
        [OptionalField(VersionAdded = 3)]
        private bool? useHddBuffering;
        [OptionalField(VersionAdded = 3)]
        private string hddBufferingFolder;
        [OptionalField(VersionAdded = 3)]
        private int? freeSpaceThreshold;
        [OptionalField(VersionAdded = 3)]
        private int? bufferSpaceLimit;

        [OptionalField(VersionAdded = 4)]
        private bool? _bypassLoginScreen;
        [OptionalField(VersionAdded = 4)]
        private string _serverAddressForAuthentication;

        // コメントのデフォルト値
        [OptionalField(VersionAdded = 4)]
        private string[] fieldDefault;
        // コメントの属性
        [OptionalField(VersionAdded = 4)]
        private string[] fieldAttribute;

        /// <summary>
        /// Nullable so that data lacking a value is still told apart from false;
        /// PollServerIsEnabled maps null to true.
        /// </summary>
        private bool? pollServerIsEnabled;

        // リアルタイム認証の場合
        [OptionalField(VersionAdded = 5)]
        private bool? _realTimeAuthentication;

        [OptionalField(VersionAdded = 5)]
        private bool? _pollServerIsEnabled;

        [OptionalField(VersionAdded = 5)]
        private string _serverAddressFromForAuthentication = "";
        [OptionalField(VersionAdded = 5)]
        private string _serverAddressToForAuthentication = "";

        /// <summary>
        /// This initializer, and the three below, run for new instances and under XmlSerializer,
        /// which calls the constructor, but not under formatter deserialization. The getters cover
        /// that gap.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        private DefaultLiveViewSetting _defaultLiveView = new DefaultLiveViewSetting();
        
        private VideoStreamingSetting _videoStreaming = new VideoStreamingSetting();
        private AudioStreamingSetting _audioStreaming = new AudioStreamingSetting();
        private AudioInStreamingSetting _audioInStreaming = new AudioInStreamingSetting();

        // カメラ赤外線表示設定
        [OptionalField(VersionAdded = 6)]
        private bool? _cameraIROperation;
        // 録音開始レコードの録音
        [OptionalField(VersionAdded = 6)]
        private bool? _recMuteOperation;

        // FrontEnd.exe.Configが欲しいバージョン情報
        [OptionalField(VersionAdded = 6)]
        private UpdateVersionInfo _updateVersion = new UpdateVersionInfo();

        // BWC自動アップロードが有効かどうか
        [OptionalField(VersionAdded = 7)]
        private bool _bwcAutoUploadIsEnabled = false;

        // BWC自動アップロードのモード
        [OptionalField(VersionAdded = 8)]
        private BwcUploadMode _bwcAutoUploadMode = BwcUploadMode.SemiAuto;

        [OptionalField(VersionAdded = 9)]
        private BwcOperationMode _bwcOperationMode = BwcOperationMode.Normal;

        [OptionalField(VersionAdded = 10)]
        private bool _isDefault = false;
        #endregion

        /// <summary>
        /// Serializes this object with XmlSerializer into a temporary file, reloads the file as an
        /// XmlDocument, and returns only the root element's markup. It returns null on any failure,
        /// and the temporary file is removed in every case.
        /// </summary>
        public string ToNoHeaderXml()
        {
            string NonReSerializePath = null;
            try
            {
                // FileMode.CreateNew throws if config.tmp already exists in that folder. That
                // error, like any other here, ends in the catch and yields null.
                NonReSerializePath = Path.Combine(TempManager.GetTempPath(), "config.tmp");
                using (FileStream fs = new FileStream(NonReSerializePath, FileMode.CreateNew))
                {
                    XmlSerializer ser = new XmlSerializer(this.GetType());
                    ser.Serialize(fs, this);
                }
                XmlDocument soapNonNrsizedXmlDoc = new XmlDocument();
                soapNonNrsizedXmlDoc.Load(NonReSerializePath);
                // A bare name selects the document's root element, which XmlSerializer names after
                // the type. OuterXml of that element leaves out the XML declaration but keeps the
                // namespace attributes XmlSerializer adds. A missing node throws here and turns
                // into null.
                return soapNonNrsizedXmlDoc.SelectSingleNode(this.GetType().Name).OuterXml;
            }
            catch
            {
                // Every exception, whether from file I/O, serialization, loading or a missing root
                // node, is swallowed into a null return.
                return null;
            }
            finally
            {
                // Runs after both the return above and the catch, so the temporary file is deleted
                // whether or not serialization succeeded. If the path was never assigned, null is
                // passed.
                DirFileUtil.DeleteFile(NonReSerializePath);
            }
        }
    }
}
