/*
 * Holds serializable settings objects that extend base settings types with extra fields for
 * cameras, audio, GPI actions, GPS sending, recording, wireless access points and system and
 * hardware information. Most values are public get/set properties over private fields, with
 * defaults from field initializers or constructors. Several constructors call base() first and
 * then assign defaults. Arrays are sized by per-class channel constants and handed out by
 * reference, so callers edit them in place, and replacing one swaps the whole set. Each GPIVer25
 * owns an ActionInfo that clears its switch arrays when Action changes, so Action must be assigned
 * before AudioOnOff and CameraOnOff; camera model names go through CameraList before being stored.
 */
using System;
using System.Reflection;

using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    // ファイルバージョン
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SettingFileVersion
    {
        private String version = String.Empty;   // 設定ファイルバージョン

        /// <summary>
        /// The field initializer already gives an empty string; the constructor assigns it again,
        /// so a new object reports an empty version until one is set.
        /// </summary>
        public SettingFileVersion()
        {
            version = String.Empty;
        }
        public String Version
        {
            set { version = value; }
            get { return version; }
        }
    }

    // 管理PC設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class AdminSetInfoVer25 : AdminSetInfo
    {
        /// <summary>
        /// Adds no members, so its state and defaults are those of AdminSetInfo.
        /// </summary>
        public AdminSetInfoVer25() : base()
        {
        }
    }

    // 音声配分設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class AudioAllocationInfoVer25 : AudioAllocationInfo
    {
        /// <summary>
        /// One switch per audio channel. The array length comes from MAX_AUDIO_CHANNEL, the same
        /// constant MaxChannel returns, so changing the constant changes both together.
        /// </summary>
        private SwitchValue[] _audioSelect;
        private const int MAX_AUDIO_CHANNEL = 3;

        private bool[] _cameraAudioSelect;
        /// <summary>
        /// Camera audio selection has its own count of 4, separate from the 3 audio channels above.
        /// </summary>
        private const int MAX_CAMERAAUDIO_CHANNEL = 4;

        public AudioAllocationInfoVer25()
            : base()
        {
            // Elements start at default(SwitchValue) rather than an explicit value, while the
            // camera audio array below is set to false one by one.
            _audioSelect = new SwitchValue[MAX_AUDIO_CHANNEL];

            _cameraAudioSelect = new bool[MAX_CAMERAAUDIO_CHANNEL];
            for (int i = 0; i < _cameraAudioSelect.Length; i++)
            {
                _cameraAudioSelect[i] = false;
            }
        }
        public SwitchValue[] AudioSelect
        {
            get { return _audioSelect; }
            // The setter stores the caller's array as is, so its length is not checked and can
            // differ from MaxChannel.
            set { _audioSelect = value; }
        }
        /// <summary>
        /// Reports 3 so that loops bounded by MaxChannel match the length of AudioSelect as built
        /// by the constructor.
        /// </summary>
        public override int MaxChannel
        {
            get { return MAX_AUDIO_CHANNEL; }
        }

        public bool[] CameraAudioSelect
        {
            get { return _cameraAudioSelect; }
            set { _cameraAudioSelect = value; }
        }
    }

    // カメラ設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class CameraInfoVer25 : CameraInfo
    {
        /// <summary>
        /// Five camera slots: number 0 is the front slot and numbers 1 to 4 are Other1 to Other4,
        /// matching the switches in GetCameraModelName and SetCameraModelName.
        /// </summary>
        private const int MAX_CAMERA_CH = 5;

        // カメラミラー設定（その他１）
        private SwitchValue _mirrorOther1;
        // カメラミラー設定（その他２〜４）
        private SwitchValue _mirrorOther234 = SwitchValue.Off;
        // カメラ出力映像設定（車外前方）
        private CameraOutputImage _cameraOutImgFront;
        // カメラ出力映像設定（その他１）
        private CameraOutputImage _cameraOutImgOther1 = CameraOutputImage.Mirror;
        // カメラ出力映像設定（その他２〜４）
        private CameraOutputImage _cameraOutImgOther2;
        private CameraOutputImage _cameraOutImgOther3;
        private CameraOutputImage _cameraOutImgOther4;
        // 視野角設定
        private CameraFOV[] _fov;
        // 接続カメラ型式（車外前方）
        private string _frontCameraModelName = "WV-VC30";
        // 接続カメラ型式（その他１）
        private string _other1CameraModelName = "";
        // 接続カメラ型式（その他２〜４）
        private string _other2CameraModelName = "";
        /// <summary>
        /// The Other slots start with empty model names, while the front slot starts with a fixed
        /// model string.
        /// </summary>
        private string _other3CameraModelName = "";
        private string _other4CameraModelName = "";
        // ナイトアイ
        private bool _nightEye = true;
        // スーパーダイナミック
        private bool _superDynamic = true;
        // Gセンサ設定ON/OFF
        private int _gsensorSensMode = 0; // GSensorConfigurationの_gsensorSensModeと同じ値を持ちます。
        // Gセンサ設定_感度
        private int _gsensorSensLevel = 4;

        // カメラ認証情報：車外カメラ（車内カメラはAPP側のみで管理するため[WMB仕様]、PC側で管理する情報はなし）
        public IoTAuthInfoCFG FrontCameraAuth = new IoTAuthInfoCFG();

        /// <summary>
        /// Each external camera slot gets its own authentication object, created with the settings
        /// object. Being public fields rather than properties, they can be replaced directly,
        /// including with null.
        /// </summary>
        public IoTAuthInfoCFG Other1CameraAuth = new IoTAuthInfoCFG();
        public IoTAuthInfoCFG Other2CameraAuth = new IoTAuthInfoCFG();
        public IoTAuthInfoCFG Other3CameraAuth = new IoTAuthInfoCFG();
        public IoTAuthInfoCFG Other4CameraAuth = new IoTAuthInfoCFG();

        public CameraInfoVer25()
            : base()
        {
            // The field-of-view array has MAX_CAMERA_CH - 1 = 4 entries, one fewer than the camera
            // slots. Its elements start at default(CameraFOV).
            _fov = new CameraFOV[MAX_CAMERA_CH - 1];
        }
        public SwitchValue MirrorOther1
        {
            get { return _mirrorOther1; }
            set { _mirrorOther1 = value; }
        }
        public SwitchValue MirrorOther234
        {
            get { return _mirrorOther234; }
            set { _mirrorOther234 = value; }
        }
        public CameraOutputImage CameraOutImgFront
        {
            get { return _cameraOutImgFront; }
            set { _cameraOutImgFront = value; }
        }
        public CameraOutputImage CameraOutImgOther1
        {
            get { return _cameraOutImgOther1; }
            set { _cameraOutImgOther1 = value; }
        }
        public CameraOutputImage CameraOutImgOther2
        {
            get { return _cameraOutImgOther2; }
            set { _cameraOutImgOther2 = value; }
        }
        public CameraOutputImage CameraOutImgOther3
        {
            get { return _cameraOutImgOther3; }
            set { _cameraOutImgOther3 = value; }
        }
        public CameraOutputImage CameraOutImgOther4
        {
            get { return _cameraOutImgOther4; }
            set { _cameraOutImgOther4 = value; }
        }
        public CameraFOV[] FOV
        {
            get { return _fov; }
            set { _fov = value; }
        }
        public String FrontCameraModelName
        {
            get { return _frontCameraModelName; }
            set { _frontCameraModelName = value; }
        }
        public String Other1CameraModelName
        {
            get { return _other1CameraModelName; }
            set { _other1CameraModelName = value; }
        }
        public String Other2CameraModelName
        {
            get { return _other2CameraModelName; }
            set { _other2CameraModelName = value; }
        }
        public String Other3CameraModelName
        {
            get { return _other3CameraModelName; }
            set { _other3CameraModelName = value; }
        }
        public String Other4CameraModelName
        {
            get { return _other4CameraModelName; }
            set { _other4CameraModelName = value; }
        }

        /// <summary>
        /// 接続カメラ型式を取得する
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        /// <returns>接続カメラ型式</returns>
        public string GetCameraModelName(int cameraNo)
        {
            // Starts as null, so a camera number outside 0 to 4 matches no case (the switch has no
            // default branch) and the method returns null; callers must check for it.
            string iCameraModelName = null;
            // SetCameraModelName stores the name mapped through CameraList, so this can return a
            // different string from the one passed to the setter.
            switch (cameraNo)
            {
                case 0:
                    iCameraModelName = _frontCameraModelName;
                    break;
                case 1:
                    iCameraModelName = _other1CameraModelName;
                    break;
                case 2:
                    iCameraModelName = _other2CameraModelName;
                    break;
                case 3:
                    iCameraModelName = _other3CameraModelName;
                    break;
                case 4:
                    iCameraModelName = _other4CameraModelName;
                    break;
            }
            return iCameraModelName;
        }

        /// <summary>
        /// 接続カメラ型式を設定する
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        /// <param name="modelName">接続カメラ型式</param>
        /// <returns>TRUE:OK / FALSE:NG</returns>
        public bool SetCameraModelName(int cameraNo, string modelName)
        {
            // The given name is first looked up in CameraList for its group application name, and
            // that result is what gets stored. The lookup runs before the camera number is
            // checked, so it still happens when the call then returns false.
            string appName = CameraList.getCameraGroupAPPName(modelName);
            // When the lookup yields null or an empty string, the input name is stored unchanged;
            // for example, a name CameraList does not know is kept exactly as given.
            if (string.IsNullOrEmpty(appName))
            {
                appName = modelName;
            }

            switch (cameraNo)
            {
                case 0:
                    _frontCameraModelName = appName;
                    break;
                case 1:
                    _other1CameraModelName = appName;
                    break;
                case 2:
                    _other2CameraModelName = appName;
                    break;
                case 3:
                    _other3CameraModelName = appName;
                    break;
                case 4:
                    _other4CameraModelName = appName;
                    break;
                // An out-of-range number, such as 5 or -1, leaves all five stored names untouched
                // and reports false.
                default:
                    return false;
            }

            return true;
        }

        public bool NightEye
        {
            get { return _nightEye; }
            set { _nightEye = value; }
        }
        public bool SuperDynamic
        {
            get { return _superDynamic; }
            set { _superDynamic = value; }
        }

        /// <summary>
        /// Mode and level are stored as raw ints with no range check; they default to 0 and 4.
        /// </summary>
        public int GsensorSensMode
        {
            get { return _gsensorSensMode; }
            set { _gsensorSensMode = value; }
        }

        public int GsensorSensLevel
        {
            get { return _gsensorSensLevel; }
            set { _gsensorSensLevel = value; }
        }    

    }

    // GPI設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class GPIInfoVer25 : GPIInfo
    {
        /// <summary>
        /// Built in the constructor with one GPIVer25 per channel. There is no setter, so the array
        /// reference is fixed after construction, though its elements can still be replaced.
        /// </summary>
        private GPIVer25[] _information;    // GPI情報 デフォルトで１６チャネル
        public GPIVer25[] Information
        {
            get { return this._information; }
        }

        /// <summary>
        /// The parameterless form chains to the sized constructor with 16 channels.
        /// </summary>
        public GPIInfoVer25() : this(16)
        {
        }
        /// <summary>
        /// maxNum sizes the array and is also written to the base field maxChannel. A negative
        /// value makes the array allocation throw OverflowException, and 0 gives an empty array.
        /// </summary>
        public GPIInfoVer25(int maxNum)
        {
            _information = new GPIVer25[maxNum];
            for (int i = 0; i < maxNum; i++)
            {
                // Each slot gets its own instance, so a freshly built object has no null entries.
                _information[i] = new GPIVer25();
            }
            maxChannel = maxNum;
        }
        override public GPI GetGPI(int ch)
        {
            // Out-of-range channels return null instead of throwing. For example, with MaxChannel
            // 16, ch 15 returns the last entry and ch 16 returns null.
            if (ch < 0 || ch >= this.MaxChannel)
            {
                return null;
            }
            return _information[ch];
        }

        [Serializable()]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class GPIVer25 : GPI
        {
            /// <summary>
            /// Each channel creates its own ActionInfo, so action settings are shared between
            /// channels only if a caller assigns the same instance to several of them.
            /// </summary>
            private ActionInfo _actionInfo = new ActionInfo();

            private Int32 _detectionSpeed;          // 検知速度（時速）

            public ActionInfo ActionInfo
            {
                get { return _actionInfo; }
                set { _actionInfo = value; }
            }

            public Int32 DetectionSpeed
            {
                set { _detectionSpeed = value; }
                get { return _detectionSpeed; }
            }
        }

    }

    // GPI動作情報、GPOマスター動作情報
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ActionInfo
    {
        private ActionType _actionType;
        private SwitchValue[] _audioOnOff;
        private SwitchValue[] _cameraOnOff;

        /// <summary>
        /// A new object has no action and every switch off: three audio switches and five camera
        /// switches.
        /// </summary>
        public ActionInfo()
        {
            _actionType = ActionType.NONE;
            _audioOnOff = new SwitchValue[] { SwitchValue.Off, SwitchValue.Off, SwitchValue.Off };
            _cameraOnOff = new SwitchValue[] { SwitchValue.Off, SwitchValue.Off, SwitchValue.Off, SwitchValue.Off, SwitchValue.Off };
        }

        public ActionType Action
        {
            set
            {
                // The type is stored before the check, so whether the switches are cleared depends
                // on the value just assigned. Only RECSelect, TGTREC and OWNREC keep them; for
                // example, setting NONE after turning a camera switch on turns it off again.
                _actionType = value;

                // 音声映像の録画以外の場合は初期化する
                if (ActionType.RECSelect != _actionType &&
                    ActionType.TGTREC != _actionType &&
                    ActionType.OWNREC != _actionType)
                {
                    // Clearing writes into the current arrays in place, so anyone else holding the
                    // same array reference sees the switches go Off too. Switches set before a
                    // non-recording Action are lost, so assign Action first. If either array has
                    // been set to null, these loops throw NullReferenceException.
                    for (int i = 0; i < _audioOnOff.Length; i++)
                    {
                        _audioOnOff[i] = SwitchValue.Off;
                    }
                    for (int i = 0; i < _cameraOnOff.Length; i++)
                    {
                        _cameraOnOff[i] = SwitchValue.Off;
                    }
                }
            }
            get { return _actionType; }
        }
        /// <summary>
        /// The setter takes the array as given, so its length may differ from the three audio or
        /// five camera entries built by the constructor.
        /// </summary>
        public SwitchValue[] AudioOnOff
        {
            set { _audioOnOff = value; }
            get { return _audioOnOff; }
        }
        public SwitchValue[] CameraOnOff
        {
            set { _cameraOnOff = value; }
            get { return _cameraOnOff; }
        }
    }



    // GPO設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class GPOInfoVer25 : GPOInfo
    {
        // Ver2.05から追加
        public GPOInfoVer25() : base()
        {
        }
    }

    // GPS設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class GPSInfoVer25 : GPSInfo
    {
        //GPS設定 v2.03被災地対策無線LANシステムGUI改修で設定項目追加

        private SwitchValue gpsSendSw;
        private GPSTarget gpsSendTarget;
        private String feIPAddress;
        private String staticIPAddress;
        private Int32 port;

        /// <summary>
        /// Defaults to sending off, target GPSTarget.FE and port 31313. Both addresses start as
        /// null and stay null until set, so readers must handle null.
        /// </summary>
        public GPSInfoVer25()
            : base()
        {
            gpsSendSw = SwitchValue.Off;
            gpsSendTarget = GPSTarget.FE;
            feIPAddress = null;
            staticIPAddress = null;
            port = 31313;
        }
        public SwitchValue GpsSendSw
        {
            set { gpsSendSw = value; }
            get { return gpsSendSw; }
        }
        public GPSTarget GpsSendTarget
        {
            set { gpsSendTarget = value; }
            get { return gpsSendTarget; }
        }
        /// <summary>
        /// Unlike the string setters in WLAN2AP, SystemInfoVer25 and AccessPointInfo, these two
        /// store null as given rather than turning it into an empty string.
        /// </summary>
        public String FEIPAddress
        {
            set { feIPAddress = value; }
            get { return feIPAddress; }
        }
        public String StaticIPAddress
        {
            set { staticIPAddress = value; }
            get { return staticIPAddress; }
        }
        public Int32 Port
        {
            set { port = value; }
            get { return port; }
        }
    }

    // SSD設定情報
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SSDInfo
    {
        private String ssdPassword; // SSDリムーバブルボックスパスワード

        /// <summary>
        /// The field has no initializer, so the password reads null until set.
        /// </summary>
        public String SSDPassword { set { ssdPassword = value; } get { return ssdPassword; } }
    }
    // SSD設定情報 ここまで


    // 既定値情報
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class DefaultInfoVer25 : DefaultInfo
    {
        private const int MAX_CAMERA_CH = 5;

        private InitSwitchValue[] _cameraRec;
        private InitSwitchValue _frontCameraLED;
        private InitSwitchValue _rearCameraLED;
        private InitNightViewMode _nightViewMode;

        public DefaultInfoVer25()
            : base()
        {
            // One recording default per camera slot, left at default(InitSwitchValue). Both LED
            // defaults are set to On, while _nightViewMode is not assigned and keeps
            // default(InitNightViewMode).
            _cameraRec = new InitSwitchValue[MAX_CAMERA_CH];
            _frontCameraLED = InitSwitchValue.On;
            _rearCameraLED = InitSwitchValue.On;
        }
        // 詳細設定
        public InitSwitchValue[] CameraRec
        {
            get { return _cameraRec; }
            set { _cameraRec = value; }
        }
        public InitSwitchValue FrontCameraLED
        {
            get { return _frontCameraLED; }
            set { _frontCameraLED = value; }
        }
        public InitSwitchValue RearCameraLED
        {
            get { return _rearCameraLED; }
            set { _rearCameraLED = value; }
        }
        public InitNightViewMode NightViewMode
        {
            get { return _nightViewMode; }
            set { _nightViewMode = value; }
        }
    }
    // 記録設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class RecordInfoVer25 : RecordInfo
    {
        private const int MAX_CAMERA_CH = 5;

        private SwitchValue[] _recChannelSelectCamera;
        private SwitchValue[] _recChannelSelectAudio;
        private SwitchValue[] _backgroundChannelSelectCamera;
        private SwitchValue[] _backgroundChannelSelectAudio;

        private SwitchValue[] _backgroundChannelSelectCameraAudio; // V2.09(移行検討)：バックグラウンド録画における台車カメラ音声(配分なし音声)の選択対応

        private SwitchValue _recordByGsensor; // Gセンサー記録
        private SwitchValue _fCamOnlyRecStop;

        /// <summary>
        /// Together, main and sub encode which of three audio inputs are chosen; SetFCamRecAudioIn
        /// and GetFCamRecAudioIn convert between this pair and three flags. Both start at 0.
        /// </summary>
        private int _fCamRecAudioInMain; //車外カメラ音声入力対応
        private int _fCamRecAudioInSub; //車外カメラ音声入力対応

        public RecordInfoVer25()
            : base()
        {
            // Camera selections have one entry per camera slot, and audio selections have three,
            // the same count as MAX_AUDIO_CHANNEL in AudioAllocationInfoVer25. Their elements
            // start at default(SwitchValue).
            _recChannelSelectCamera = new SwitchValue[MAX_CAMERA_CH];
            _recChannelSelectAudio = new SwitchValue[3];
            _backgroundChannelSelectCamera = new SwitchValue[MAX_CAMERA_CH];
            _backgroundChannelSelectAudio = new SwitchValue[3];

            // UploadDuringRecord and EndlessRecord come from the base class. Assigning them after
            // base() has run makes these the values a new object of this type starts with.
            UploadDuringRecord = SwitchValueDefaultOff.On;
            EndlessRecord = SwitchValue.Off;

            // Four entries, the same count as CameraAudioSelect in AudioAllocationInfoVer25, each
            // set to Off explicitly.
            _backgroundChannelSelectCameraAudio = new SwitchValue[4];  // V2.09(移行検討)：バックグラウンド録画における台車カメラ音声(配分なし音声)の選択対応
            for (int i = 0; i < _backgroundChannelSelectCameraAudio.Length; i++)
            {
                _backgroundChannelSelectCameraAudio[i] = SwitchValue.Off;
            }

            _recordByGsensor = SwitchValue.Off;
            _fCamOnlyRecStop = SwitchValue.Off;
        }
        public SwitchValue[] RecChannelSelectCamera
        {
            set { _recChannelSelectCamera = value; }
            get { return _recChannelSelectCamera; }
        }
        public SwitchValue[] RecChannelSelectAudio
        {
            set { _recChannelSelectAudio = value; }
            get { return _recChannelSelectAudio; }
        }
        public SwitchValue[] BackgroundChannelSelectCamera
        {
            set { _backgroundChannelSelectCamera = value; }
            get { return _backgroundChannelSelectCamera; }
        }
        public SwitchValue[] BackgroundChannelSelectAudio
        {
            set { _backgroundChannelSelectAudio = value; }
            get { return _backgroundChannelSelectAudio; }
        }

        // V2.09(移行検討)：バックグラウンド録画における台車カメラ音声(配分なし音声)の選択対応 START
        public SwitchValue[] BackgroundChannelSelectCameraAudio
        {
            set { _backgroundChannelSelectCameraAudio = value; }
            get { return _backgroundChannelSelectCameraAudio; }
        }
        // V2.09(移行検討)：バックグラウンド録画における台車カメラ音声(配分なし音声)の選択対応 END 

        // V2.09(移行検討)：Gセンサー記録対応 START
        public SwitchValue RecordByGsensor
        {
            get { return _recordByGsensor; }
            set { _recordByGsensor = value; }
        }
        // V2.09(移行検討)：Gセンサー記録対応 END   
        public SwitchValue FCamOnlyRecStop
        {
            get { return _fCamOnlyRecStop; }
            set { _fCamOnlyRecStop = value; }
        }

        //車外カメラ録画音声選択対応
        public int FCamRecAudioInMain
        {
            set { _fCamRecAudioInMain = value; }
            get { return _fCamRecAudioInMain; }
        }
        public int FCamRecAudioInSub
        {
            set { _fCamRecAudioInSub = value; }
            get { return _fCamRecAudioInSub; }
        }

        /// <summary>
        /// Packs up to two selected inputs into two numbers: Main gets the lowest selected input
        /// number (1 to 3), and Sub gets the next one, or 0 when only one input is selected. For
        /// example, a1=false, a2=true, a3=true gives Main 2 and Sub 3, and a1 alone gives Main 1
        /// and Sub 0. The branches test exact flag combinations, so their order does not change the
        /// result.
        /// </summary>
        public void SetFCamRecAudioIn(bool a1, bool a2, bool a3)
        {
            if (a1 == true && a2 == false && a3 == false)
            {
                _fCamRecAudioInMain = 1;
                _fCamRecAudioInSub = 0;
            }
            else if (a1 == false && a2 == true && a3 == false)
            {
                _fCamRecAudioInMain = 2;
                _fCamRecAudioInSub = 0;
            }
            else if (a1 == false && a2 == false && a3 == true)
            {
                _fCamRecAudioInMain = 3;
                _fCamRecAudioInSub = 0;
            }
            else if (a1 == true && a2 == true && a3 == false)
            {
                _fCamRecAudioInMain = 1;
                _fCamRecAudioInSub = 2;
            }
            else if (a1 == true && a2 == false && a3 == true)
            {
                _fCamRecAudioInMain = 1;
                _fCamRecAudioInSub = 3;
            }
            else if (a1 == false && a2 == true && a3 == true)
            {
                _fCamRecAudioInMain = 2;
                _fCamRecAudioInSub = 3;
            }
            else
            {
                // Reached when no input is selected and also when all three are, so a three-input
                // choice is stored as 0 and 0 and cannot be read back.
                _fCamRecAudioInMain = 0;
                _fCamRecAudioInSub = 0;
            }

        }

        /// <summary>
        /// Reverses SetFCamRecAudioIn for its six stored pairs, so those round-trip exactly. Any
        /// other pair, such as Main 3 with Sub 1 written directly through the properties, reads
        /// back as nothing selected.
        /// </summary>
        public void GetFCamRecAudioIn(out bool a1, out bool a2, out bool a3)
        {
            if (_fCamRecAudioInMain == 1 && _fCamRecAudioInSub == 0)
            {
                a1 = true;
                a2 = false;
                a3 = false;
            }
            else if (_fCamRecAudioInMain == 2 && _fCamRecAudioInSub == 0)
            {
                a1 = false;
                a2 = true;
                a3 = false;
            }
            else if (_fCamRecAudioInMain == 3 && _fCamRecAudioInSub == 0)
            {
                a1 = false;
                a2 = false;
                a3 = true;
            }
            else if (_fCamRecAudioInMain == 1 && _fCamRecAudioInSub == 2)
            {
                a1 = true;
                a2 = true;
                a3 = false;
            }
            else if (_fCamRecAudioInMain == 1 && _fCamRecAudioInSub == 3)
            {
                a1 = true;
                a2 = false;
                a3 = true;
            }
            else if (_fCamRecAudioInMain == 2 && _fCamRecAudioInSub == 3)
            {
                a1 = false;
                a2 = true;
                a3 = true;
            }
            else
            {
                // Also covers Main 0 and Sub 0, which is what a new object holds because neither
                // field is assigned by the constructor.
                a1 = false;
                a2 = false;
                a3 = false;
            }

        }
    }
    // 無線LAN設定
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class WLANInfoVer25 : WLANInfo
    {
        [Serializable()]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class WLAN2AP
        {
            /// <summary>
            /// A new access point defaults to an empty SSID and key, WPA2, the 5 GHz band and
            /// country "US"; broadcastSSID and bonding keep their enum defaults.
            /// </summary>
            private String ssid = "";
            private WLAN2Protocol protocol = WLAN2Protocol.WPA2;

            private String psk = "";
            private WLAN2Band band = WLAN2Band.Band_5GHz;

            private WLAN2BroadcastSSID broadcastSSID;
            private WLAN2Bonding bonding;

            private String country = "US";

            public String SSID
            {
                // These setters store null as "", and the fields start as strings, so SSID, PSK
                // and Country do not read back null after going through the setters.
                set { ssid = (value == null) ? "" : value; }
                get { return ssid; }
            }
            public WLAN2Protocol Protocol
            {
                set { protocol = value; }
                get { return protocol; }
            }
            public String PSK
            {
                set { psk = (value == null) ? "" : value; }
                get { return psk; }
            }

            public WLAN2Band Band
            {
                set { band = value; }
                get { return band; }
            }
            public WLAN2BroadcastSSID BroadcastSSID
            {
                set { broadcastSSID = value; }
                get { return broadcastSSID; }
            }
            public WLAN2Bonding Bonding
            {
                set { bonding = value; }
                get { return bonding; }
            }

            public String Country
            {
                set { country = (value == null) ? "" : value; }
                get { return country; }
            }
        }

        /// <summary>
        /// Starts true, so a new object reports AP2 as usable until told otherwise.
        /// </summary>
        private bool isWlan2APUse = true;           // AP2使用可否フラグ
        public bool IsWLAN2APUse
        {
            set { isWlan2APUse = value; }
            get { return isWlan2APUse; }
        }
        /// <summary>
        /// Created with the object, so WLAN2APSettings is not null on a new instance. The setter
        /// accepts any replacement, including null.
        /// </summary>
        private WLANInfoVer25.WLAN2AP wlan2APSettings = new WLANInfoVer25.WLAN2AP();
        public WLANInfoVer25.WLAN2AP WLAN2APSettings
        {
            set { wlan2APSettings = value; }
            get { return wlan2APSettings; }
        }

        /// <summary>
        /// Starts false, and nothing in this class changes it except its setter.
        /// </summary>
        private bool _isSettedWLAN2 = false;
        public bool IsSettedWLAN2
        {
            set { _isSettedWLAN2 = value; }
            get { return _isSettedWLAN2; }
        }
    }

    // システム情報
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SystemInfoVer25 : SystemInfo
    {
        private const int MAX_CAMERA_CH = 5;

        private Int32 recorderOperatingTime;  //IPC動作時間
        private Int32 fanOperatingTime;       //FAN動作時間
        /// <summary>
        /// One ServiceCameraInfo per camera slot, each created by the constructor.
        /// </summary>
        private ServiceCameraInfo[] serviceCameraInfo;
        private AccessPointInfo accessPointInfo;

        private String uploadLanMacaddress = "";  //有線LANアドレス
        private String uploadLanIpaddress = "";   //有線LANアドレス
        private String wirelessLanMacaddress = ""; //無線LANアドレス（アップロード用）
        private String wirelessLanIpaddress = "";  //無線LANアドレス（アップロード用）

        // Ver2.05から追加
        [OptionalField(VersionAdded = 1)]
        private CameraHardwareInfo[] cameraHardwareInfo;

        public SystemInfoVer25()
            : base()
        {
            // The five entries are filled by hand, so this code must change along with
            // MAX_CAMERA_CH: raising the constant leaves the extra entries null, and lowering it
            // makes these lines throw IndexOutOfRangeException.
            serviceCameraInfo = new ServiceCameraInfo[MAX_CAMERA_CH];
            serviceCameraInfo[0] = new ServiceCameraInfo();
            serviceCameraInfo[1] = new ServiceCameraInfo();
            serviceCameraInfo[2] = new ServiceCameraInfo();
            serviceCameraInfo[3] = new ServiceCameraInfo();
            serviceCameraInfo[4] = new ServiceCameraInfo();

            accessPointInfo = new AccessPointInfo();

            // Five null strings, exactly the indexes 0 to 4 that CameraHardwareInfo's constructor
            // reads, so each hardware entry starts with null model, firmware and file name fields.
            String[] initString = new String[5];
            for (int i = 0; i < 5; i++)
            {
                initString[i] = null;
            }
            cameraHardwareInfo = new CameraHardwareInfo[MAX_CAMERA_CH];
            for (int i = 0; i < cameraHardwareInfo.Length; i++)
            {
                // The struct copies the strings out of the array and keeps no reference to it, so
                // passing the same array to every entry does not link them. A null port gives an
                // Int32? with no value.
                cameraHardwareInfo[i] = new CameraHardwareInfo(null, initString);
            }
        }
        public Int32 RecorderOperatingTime
        {
            set { recorderOperatingTime = value; }
            get { return recorderOperatingTime; }
        }
        public Int32 FANOperatingTime
        {
            set { fanOperatingTime = value; }
            get { return fanOperatingTime; }
        }
        public String UploadLanMacaddress
        {
            // null is stored as "", matching the "" initializers, so these four address strings do
            // not become null through their setters.
            set { uploadLanMacaddress = (null == value) ? "" : value; }
            get { return uploadLanMacaddress; }
        }
        public String UploadLanIpaddress
        {
            set { uploadLanIpaddress = (null == value) ? "" : value; }
            get { return uploadLanIpaddress; }
        }
        public String WirelessLanMacaddress
        {
            set { wirelessLanMacaddress = (null == value) ? "" : value; }
            get { return wirelessLanMacaddress; }
        }
        public String WirelessLanIpaddress
        {
            set { wirelessLanIpaddress = (null == value) ? "" : value; }
            get { return wirelessLanIpaddress; }
        }
        public ServiceCameraInfo[] ServiceCameraInfo
        {
            set { serviceCameraInfo = value; }
            get { return serviceCameraInfo; }
        }
        public AccessPointInfo AccessPointInfo
        {
            set { accessPointInfo = value; }
            get { return accessPointInfo; }
        }
        /// <summary>
        /// OptionalField lets formatter-based deserialization succeed on a stream that lacks this
        /// field. Constructors do not run on that path, so the field is then left null, and readers
        /// must check for it.
        /// </summary>
        public CameraHardwareInfo[] CameraHardwareInfo
        {
            set { cameraHardwareInfo = value; }
            get { return cameraHardwareInfo; }
        }
    }

    /// <summary>
    /// カメラハードウェア情報
    /// </summary>
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public struct CameraHardwareInfo
    {
        /// <summary>
        /// port is nullable, so an entry can exist without one; new CameraHardwareInfo() leaves
        /// every field null.
        /// </summary>
        public Int32? port;
        public String cameraModel;
        public String fw1Version;
        public String fw2Version;
        public String fw1Filename;
        public String fw2Filename;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="p"></param>
        /// <param name="s">カメラモデル、FW1資産コード、FW2資産コード、FW1ファイル名、FW2ファイル名（この順に格納すること）</param>
        public CameraHardwareInfo(Int32? p, string[] s)
        {
            // s needs at least five elements, read in the documented order. Fewer elements throw
            // IndexOutOfRangeException, a null array throws NullReferenceException, and extra
            // elements are ignored.
            port = p;
            cameraModel = s[0];
            fw1Version = s[1];
            fw2Version = s[2];
            fw1Filename = s[3];
            fw2Filename = s[4];
        }
    }

    /// <summary>
    /// アクセスポイント情報 iPad配布システム
    /// </summary>
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class AccessPointInfo
    {
        /// <summary>
        /// MACアドレス文字列の取得と設定
        /// </summary>
        public String MacAddress
        {
            get { return _macAddress; }
            // null is stored as String.Empty, and the backing fields start empty, so the three
            // properties do not return null through this class's setters.
            set { _macAddress = value != null ? value : String.Empty; }
        }
        /// <summary>
        /// チャネル文字列の取得と設定
        /// </summary>
        public String Channel
        {
            get { return _channel; }
            set { _channel = value != null ? value : String.Empty; }
        }
        /// <summary>
        /// SSID文字列の取得と設定
        /// </summary>
        public String SSID
        {
            get { return _ssid; }
            set { _ssid = value != null ? value : String.Empty; }
        }

        /// <summary>
        /// MACアドレス文字列およびその初期化子
        /// </summary>
        private String _macAddress = String.Empty;
        /// <summary>
        /// チャネル文字列およびその初期化子
        /// </summary>
        private String _channel = String.Empty;
        /// <summary>
        /// SSID文字列およびその初期化子
        /// </summary>
        private String _ssid = String.Empty;
    }

    /// <summary>
    /// 時刻情報
    /// </summary>
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class TimeInfoVer25 : TimeInfo
    {
    }

}
