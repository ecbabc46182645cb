// Generated from the callers in FESDK (VPUSettingConvert*, Config_V25, ...); members are only those the callers use.
// An enum member val_N is the value N of the FE's settings (VPUSettingConvert parses "val_" + N) and names the
// same value as the member the converter reads back. A child setting that the converter reads without a null check
// is created with its parent; other children stay null unless the XML has them.
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary
{
    /// <summary>
    /// Every child element of an Action element becomes an entry keyed by its element name, read as
    /// SettingValue&lt;bool?&gt; (the indexer's type) and written back as ON or OFF; unset entries
    /// are left out of the XML.
    /// </summary>
    public class ActionSetting : SettingBase
    {
        /// <summary>XMLにある動作名(キー)の並び</summary>
        public System.Collections.Generic.List<string> AttributeList { get { return new System.Collections.Generic.List<string>(KeyedItems.Keys); } }
        /// <summary>
        /// A read through the getter can add a key, which then appears in AttributeList, since that
        /// list copies the keys of KeyedItems at each call; AttributeList has no setter, so it is
        /// never written. Assigning null keeps the key but writes no element for it.
        /// </summary>
        public SettingValue<bool?> this[string key]
        {
            // An action the XML does not name reads as unset and can be set.
            get { return SwitchTable.GetOrAdd(KeyedItems, key); }
            // When a value of another type is stored under a key, the getter returns null for it.
            set { SetItem(key, value); }
        }
    }

    /// <summary>
    /// StaticSetting.Addr starts null, so an address block exists only when the XML has Addr or a
    /// caller sets one. Each of the three strings is written only when set, an empty string
    /// included.
    /// </summary>
    public class AddrSetting : SettingBase
    {
        public StringSettingValue IP { get; set; } = new StringSettingValue();
        public StringSettingValue MASK { get; set; } = new StringSettingValue();
        public StringSettingValue GW { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Last to Zero take 0 to 5, and the upper-case names share those values. Enum.Parse ignores
    /// case, so "PLUS_1_0", "Plus1" and "plus1" all read as 3, and an absent or unreadable CaLast
    /// reads as 0 (Last).
    /// </summary>
    public enum AeLast
    {
        Last,
        Minus1,
        Minus2,
        Plus1,
        Plus2,
        Zero,
        LAST = Last,
        MINUS_1_0 = Minus1,
        MINUS_2_0 = Minus2,
        PLUS_1_0 = Plus1,
        PLUS_2_0 = Plus2,
        ZERO = Zero,
    }

    /// <summary>
    /// CaLast is a plain enum, not a setting value, so it is written as a member name every time
    /// the AE element is, even when the XML it came from had no CaLast.
    /// </summary>
    public class AESetting : SettingBase
    {
        public AeLast CaLast { get; set; }
    }

    /// <summary>
    /// band_24GHz and _24GHz are both 0, band_5GHz and _5GHz both 1; an absent Band reads as 0.
    /// </summary>
    public enum ApBand
    {
        _24GHz,
        _5GHz,
        band_24GHz = _24GHz,
        band_5GHz = _5GHz,
    }

    /// <summary>
    /// OFF and DISABLE are 0, ON and ENABLE 1. This is an enum, not a BoolSettingValue, so text
    /// such as "enable" is parsed by name without case.
    /// </summary>
    public enum ApBonding
    {
        OFF,
        ON,
        DISABLE = OFF,
        ENABLE = ON,
    }

    /// <summary>
    /// Same values as ApBonding: OFF and DISABLE are 0, ON and ENABLE 1, and an absent value reads
    /// as 0.
    /// </summary>
    public enum ApBroadcastSSID
    {
        OFF,
        ON,
        DISABLE = OFF,
        ENABLE = ON,
    }

    /// <summary>
    /// Holds its own connection fields and numbered APConfValue children. An item is written as an
    /// element named APConfValue; FindType finds no class for that name, so on read the indexer's
    /// type is used. The encryption step in DataOperation reaches the APConfValue items under
    /// WirelessSettings.Station, not these own fields.
    /// </summary>
    public class APConfSetting : SettingBase
    {
        /// <summary>
        /// SSID and Key are encrypted right after reading while WirelessSettingEncryption is on;
        /// empty values stay empty.
        /// </summary>
        public class APConfValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public BoolSettingValue Sw { get; set; } = new BoolSettingValue();
            /// <summary>
            /// With no initializer, an absent Security reads as 0 (WEP).
            /// </summary>
            public StationSecurity Security { get; set; }
            public StringSettingValue SSID { get; set; } = new StringSettingValue();
            public StringSettingValue Key { get; set; } = new StringSettingValue();
            public Int32SettingValue Index { get; set; } = new Int32SettingValue();
            public StringSettingValue ApConfID { get; set; } = new StringSettingValue();
            public StringSettingValue ApConfPW { get; set; } = new StringSettingValue();
        }

        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public BoolSettingValue Sw { get; set; } = new BoolSettingValue();
        public StationSecurity Security { get; set; }
        public StringSettingValue SSID { get; set; } = new StringSettingValue();
        public StringSettingValue Key { get; set; } = new StringSettingValue();
        public Int32SettingValue Index { get; set; } = new Int32SettingValue();
        public StringSettingValue ApConfID { get; set; } = new StringSettingValue();
        public StringSettingValue ApConfPW { get; set; } = new StringSettingValue();
        /// <summary>
        /// The index is the position among the unmatched child elements in document order, not the
        /// Id; an index past the end or an empty slot gives null.
        /// </summary>
        public APConfSetting.APConfValue this[int index] { get { return GetItem<APConfSetting.APConfValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// DHCP is a second name for DHCPServerOn (0), and STATIC for DHCPServerOff (1).
    /// </summary>
    public enum ApLanMode
    {
        DHCPServerOn,
        DHCPServerOff,
        DHCP = DHCPServerOn,
        STATIC = DHCPServerOff,
    }

    /// <summary>
    /// Mode is written with its parent every time; DHCP and Static stay null, and write nothing,
    /// unless the XML or a caller supplies them.
    /// </summary>
    public class ApLANSetting : SettingBase
    {
        public ApLanMode Mode { get; set; }
        public DHCPSetting DHCP { get; set; }
        public StaticSetting Static { get; set; }
    }

    /// <summary>
    /// None and NONE are both 0, WPA is 1 and WPA2 is 2, so an absent Protocol reads as None.
    /// </summary>
    public enum ApProtocol
    {
        None,
        WPA,
        WPA2,
        NONE = None,
    }

    /// <summary>
    /// SSID and PSK are encrypted on read while WirelessSettingEncryption is on and this block sits
    /// at VPU/WirelessSettings/AP. Sw is read as ON/OFF into a bool, while Country is kept as text.
    /// </summary>
    public class APSetting : SettingBase
    {
        public BoolSettingValue Sw { get; set; } = new BoolSettingValue();
        public ApProtocol Protocol { get; set; }
        public StringSettingValue SSID { get; set; } = new StringSettingValue();
        public StringSettingValue PSK { get; set; } = new StringSettingValue();
        public ApBand Band { get; set; }
        public ApBroadcastSSID BroadcastSSID { get; set; }
        public ApBonding Bonding { get; set; }
        public StringSettingValue Country { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Sw is a StringSettingValue, so its text is kept exactly as read and not parsed as ON/OFF. Id
    /// uses SettingValue&lt;int?&gt;, which parses and writes the same way Int32SettingValue does.
    /// </summary>
    public class AudioInItemSetting : SettingBase
    {
        public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Has no properties, only numbered AudioInValue children, so every child element of AudioIn
    /// becomes the next item in document order.
    /// </summary>
    public class AudioInSetting : SettingBase
    {
        public class AudioInValue : SettingBase
        {
            public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
            public StringSettingValue Sw { get; set; } = new StringSettingValue();
        }

        public AudioInSetting.AudioInValue this[int index] { get { return GetItem<AudioInSetting.AudioInValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// AuthMode is read as ON/OFF into a bool; AuthID and AuthPW are kept as plain text, and
    /// DataOperation applies no encryption to them.
    /// </summary>
    public class AuthItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public BoolSettingValue AuthMode { get; set; } = new BoolSettingValue();
        public StringSettingValue AuthID { get; set; } = new StringSettingValue();
        public StringSettingValue AuthPW { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Holds numbered AuthValue children only: an Auth element with three children gives items 0 to
    /// 2 in document order.
    /// </summary>
    public class AuthSetting : SettingBase
    {
        public class AuthValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public BoolSettingValue AuthMode { get; set; } = new BoolSettingValue();
            public StringSettingValue AuthID { get; set; } = new StringSettingValue();
            public StringSettingValue AuthPW { get; set; } = new StringSettingValue();
        }

        public AuthSetting.AuthValue this[int index] { get { return GetItem<AuthSetting.AuthValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Sw stays text, so the value in the XML is written back unchanged.
    /// </summary>
    public class AutoClearSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Magnification1 to Magnification_x8 take 0 to 9 in order, so val_7 reads as 5
    /// (Magnification7) and val_30 as 8; Magnification_x8 (9) has no val_ name.
    /// </summary>
    public enum AutoZoomMagnification
    {
        Magnification1,
        Magnification2,
        Magnification3,
        Magnification4,
        Magnification5,
        Magnification7,
        Magnification10,
        Magnification15,
        Magnification30,
        Magnification_x8,
        val_1 = Magnification1,
        val_2 = Magnification2,
        val_3 = Magnification3,
        val_4 = Magnification4,
        val_5 = Magnification5,
        val_7 = Magnification7,
        val_10 = Magnification10,
        val_15 = Magnification15,
        val_30 = Magnification30,
    }

    /// <summary>
    /// All three values are enums written with the element; absent ones read as 0: Magnification1,
    /// EndPos1 and Time_3sec.
    /// </summary>
    public class AutoZoomSetting : SettingBase
    {
        public AutoZoomMagnification Magnification { get; set; }
        public EndpositionLast Endposition { get; set; }
        public AutoZoomTime Time { get; set; }
    }

    /// <summary>
    /// Time_3sec to Time_Instantaneous are 0 to 3. val_8 reads as 2, and Time_Instantaneous (3) has
    /// no val_ name.
    /// </summary>
    public enum AutoZoomTime
    {
        Time_3sec,
        Time_5sec,
        Time_8sec,
        Time_Instantaneous,
        val_3 = Time_3sec,
        val_5 = Time_5sec,
        val_8 = Time_8sec,
    }

    /// <summary>
    /// Value and CAudioValue are SwitchTables created with the block, and each child element under
    /// them becomes an entry keyed by its name. An empty table is still written, as an empty
    /// element, and entries added only by reading through the indexer are unset and left out.
    /// </summary>
    public class BackgroundRecModeSetting : SettingBase
    {
        public Int32SettingValue Slot { get; set; } = new Int32SettingValue();
        public SwitchTable Value { get; set; } = new SwitchTable();
        public SwitchTable CAudioValue { get; set; } = new SwitchTable();
    }

    /// <summary>
    /// BackLight, Back and Front each hold one OnOffLast, and an absent CaLast reads as Off (0).
    /// </summary>
    public class BackLightSetting : SettingBase
    {
        public OnOffLast CaLast { get; set; }
    }

    public class BackSetting : SettingBase
    {
        public OnOffLast CaLast { get; set; }
    }

    /// <summary>
    /// Written under the element name BCHItem, which FindType resolves back to this class, so
    /// BCHItem children of a BCH element are read as this type.
    /// </summary>
    public class BCHItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue Model { get; set; } = new StringSettingValue();
        public StringSettingValue IP { get; set; } = new StringSettingValue();
        public StringSettingValue MAC { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Has its own Id, Model, IP and MAC as well as numbered BCHItemSetting children. It is also
    /// the entry type of WLANSettingVer40.BCH, where each entry is an element named BCH.
    /// </summary>
    public class BCHSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue Model { get; set; } = new StringSettingValue();
        public StringSettingValue IP { get; set; } = new StringSettingValue();
        public StringSettingValue MAC { get; set; } = new StringSettingValue();
        public BCHItemSetting this[int index] { get { return GetItem<BCHItemSetting>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// UploadLAN and WirelessLAN need integer text; other text leaves them unset, so they are not
    /// written back.
    /// </summary>
    public class BEScanPeriodSetting : SettingBase
    {
        public Int32SettingValue UploadLAN { get; set; } = new Int32SettingValue();
        public Int32SettingValue WirelessLAN { get; set; } = new Int32SettingValue();
    }

    /// <summary>
    /// Sw is read as ON/OFF; BEScanPeriod stays null unless the XML has one.
    /// </summary>
    public class BEScanSetting : SettingBase
    {
        public BoolSettingValue Sw { get; set; } = new BoolSettingValue();
        public BEScanPeriodSetting BEScanPeriod { get; set; }
    }

    /// <summary>
    /// Its element is named by the property that holds it, so it appears as IP under BES. Having no
    /// properties, every child element under IP becomes a BESIPValue item in document order.
    /// </summary>
    public class BESIPSetting : SettingBase
    {
        public class BESIPValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public StringSettingValue START { get; set; } = new StringSettingValue();
            public StringSettingValue END { get; set; } = new StringSettingValue();
        }

        public BESIPSetting.BESIPValue this[int index] { get { return GetItem<BESIPSetting.BESIPValue>(index); } set { SetItem(index, value); } }
    }

    public class BESSetting : SettingBase
    {
        public BESIPSetting IP { get; set; }
    }

    /// <summary>
    /// Entry type of BLESettingVer40.BLEregisterd: each entry is written as an element named
    /// BLEregisterd and read back as this class by that name. LastAccessDate is kept as text and
    /// not parsed.
    /// </summary>
    public class BLEregisterdSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue Model { get; set; } = new StringSettingValue();
        public StringSettingValue MACAddress { get; set; } = new StringSettingValue();
        public StringSettingValue LastAccessDate { get; set; } = new StringSettingValue();
        public StringSettingValue OfficerID { get; set; } = new StringSettingValue();
        public StringSettingValue VehicleID { get; set; } = new StringSettingValue();
    }

    public class BLEregistrationSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Has the same member as the plain class. ElementName gives BLEregistrationVer40, and FindType
    /// maps that name back here through the rewrite to BLEregistrationSettingVer40. As the
    /// BLEregistration property of BLESettingVer40, the element takes the property's type.
    /// </summary>
    public class BLEregistrationSettingVer40 : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// OFF to twentyFourHours are 0 to 4, and val_0, val_8, val_10, val_12 and val_24 name them in
    /// that order, so val_10 reads as 2 (fourHours).
    /// </summary>
    public enum BleRetentionOfPairingData
    {
        OFF,
        twoHours,
        fourHours,
        twelveHours,
        twentyFourHours,
        val_0 = OFF,
        val_8 = twoHours,
        val_10 = fourHours,
        val_12 = twelveHours,
        val_24 = twentyFourHours,
    }

    /// <summary>
    /// BLEregistration stays null unless it is read. BLERegOnTimer holds a number whose ToString
    /// gives val_N. The BLEregisterd list is created with the block and written as a BLEregisterd
    /// element holding one BLEregisterd element per non-null entry, read back in document order.
    /// </summary>
    public class BLESettingVer40 : SettingBase
    {
        public BLEregistrationSettingVer40 BLEregistration { get; set; }
        public NumberNameSettingValue BLERegOnTimer { get; set; } = new NumberNameSettingValue();
        public BleRetentionOfPairingData RetentionOfPairingData { get; set; }
        public SettingList<BLEregisterdSetting> BLEregisterd { get; set; } = new SettingList<BLEregisterdSetting>();
    }

    public class BluetoothSetting : SettingBase
    {
        public StringSettingValue Address { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Every child starts null, so only the sections that the XML has, or that a caller sets, are
    /// written.
    /// </summary>
    public class BodyWornCameraSettingsSetting : SettingBase
    {
        public OfficerCheckSetting OfficerCheck { get; set; }
        public VPUAlarmSetting VPUAlarm { get; set; }
        public RegOnTimerSetting RegOnTimer { get; set; }
        public BCHSetting BCH { get; set; }
    }

    /// <summary>
    /// ElementName turns this class name into BodyWornCameraSettingsVer40, the same name that
    /// BodyWornCameraSettingsVer40Setting gets. Under VPUSetting the element is matched by property
    /// name and read as this class; where FindType picks the type from the name, as for a root, the
    /// other class is found first, because the name plus Setting is tried first.
    /// </summary>
    public class BodyWornCameraSettingsSettingVer40 : SettingBase
    {
        public SimRecStartSettingVer40 SimRecStart { get; set; }
        public VPURelaySettingVer40 VPURelay { get; set; }
        public SimRecStopSettingVer40 SimRecStop { get; set; }
        public RecExtendSettingVer40 RecExtend { get; set; }
        public OfficerCheckSettingVer40 OfficerCheck { get; set; }
        public WLANSettingVer40 WLAN { get; set; }
        public BLESettingVer40 BLE { get; set; }
    }

    /// <summary>
    /// Has no OfficerCheck and no WLAN, so those children are dropped when XML is read into this
    /// class.
    /// </summary>
    public class BodyWornCameraSettingsVer40Setting : SettingBase
    {
        public SimRecStartSettingVer40 SimRecStart { get; set; }
        public VPURelaySettingVer40 VPURelay { get; set; }
        public SimRecStopSettingVer40 SimRecStop { get; set; }
        public RecExtendSettingVer40 RecExtend { get; set; }
        public BLESettingVer40 BLE { get; set; }
    }

    /// <summary>
    /// Off is 0 and On is 1; PC is a second name for 0 and VT for 1.
    /// </summary>
    public enum BWCMode
    {
        Off,
        On,
        VT = On,
        PC = Off,
    }

    public class BWCSetting : SettingBase
    {
        public BWCMode Mode { get; set; }
    }

    public class CamAudioSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Same fields as CameraInSetting.CameraInValue without Model and Group; CamAudio starts null
    /// here, while the nested class creates it.
    /// </summary>
    public class CameraInItemSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue Name { get; set; } = new StringSettingValue();
        public CamAudioSetting CamAudio { get; set; }
    }

    /// <summary>
    /// Every child element of CameraIn becomes a CameraInValue item. Since that class creates
    /// CamAudio, each written item carries a CamAudio element, which has a Sw child only when Sw is
    /// set.
    /// </summary>
    public class CameraInSetting : SettingBase
    {
        public class CameraInValue : SettingBase
        {
            public StringSettingValue Model { get; set; } = new StringSettingValue();
            public StringSettingValue Group { get; set; } = new StringSettingValue();
            public StringSettingValue Sw { get; set; } = new StringSettingValue();
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public StringSettingValue Name { get; set; } = new StringSettingValue();
            public CamAudioSetting CamAudio { get; set; } = new CamAudioSetting();
        }

        public CameraInSetting.CameraInValue this[int index] { get { return GetItem<CameraInSetting.CameraInValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Front and Back are created with the LED block and each writes its CaLast enum, so a written
    /// CameraRecLED always holds Front and Back, with Off (0) when nothing was set.
    /// </summary>
    public class CameraRecLEDSetting : SettingBase
    {
        public FrontSetting Front { get; set; } = new FrontSetting();
        public BackSetting Back { get; set; } = new BackSetting();
    }

    public class CameraSettingsSetting : SettingBase
    {
        public CHSetting CH { get; set; }
    }

    /// <summary>
    /// Off to High are 0 to 3 with upper-case second names; Level_Max follows HIGH and so takes 4.
    /// </summary>
    public enum ChAgc
    {
        Off,
        Low,
        Middle,
        High,
        OFF = Off,
        LOW = Low,
        MIDDLE = Middle,
        HIGH = High,
        Level_Max,
    }

    /// <summary>
    /// Seven distinct values, 0 to 6. The names _120 and _180 start with an underscore: text "120"
    /// without it is parsed as the number 120, a value that no member has.
    /// </summary>
    public enum ChAngle
    {
        _120,
        _180,
        U_ANGLE_W150,
        U_ANGLE_W180,
        Angle_WideConv,
        Angle_WideAdapter,
        FOV150,
    }

    /// <summary>
    /// Flat counterpart of CHSetting.CHValue without Group and Model; here every child block starts
    /// null, whereas CHValue creates them.
    /// </summary>
    public class CHItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public BackLightSetting BackLight { get; set; }
        public NightViewSetting NightView { get; set; }
        public IRSetting IR { get; set; }
        public CameraRecLEDSetting CameraRecLED { get; set; }
        public AESetting AE { get; set; }
        public AutoZoomSetting AutoZoom { get; set; }
        public ChZoom ZOOM { get; set; }
        public ChAgc AGC { get; set; }
        public StringSettingValue Mirror { get; set; } = new StringSettingValue();
        public StringSettingValue Flip { get; set; } = new StringSettingValue();
        public NightEye NightEye { get; set; }
        public SuperDynamic SuperDynamic { get; set; }
        public GsensorSetting Gsensor { get; set; }
        public StringSettingValue AuthID { get; set; } = new StringSettingValue();
        public StringSettingValue AuthPW { get; set; } = new StringSettingValue();
        public ChAngle Angle { get; set; }
    }

    /// <summary>
    /// CHSetting has no properties of its own, so each child element of CH becomes a CHValue item
    /// in document order.
    /// </summary>
    public class CHSetting : SettingBase
    {
        /// <summary>
        /// Creating a CHValue also creates BackLight, NightView, IR, CameraRecLED, AE, AutoZoom and
        /// Gsensor. Those blocks hold enums, ints or created children, so writing a CHValue writes
        /// all of them with their defaults even when the XML it came from lacked them.
        /// </summary>
        public class CHValue : SettingBase
        {
            public StringSettingValue Group { get; set; } = new StringSettingValue();
            public StringSettingValue Model { get; set; } = new StringSettingValue();
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public BackLightSetting BackLight { get; set; } = new BackLightSetting();
            public NightViewSetting NightView { get; set; } = new NightViewSetting();
            public IRSetting IR { get; set; } = new IRSetting();
            public CameraRecLEDSetting CameraRecLED { get; set; } = new CameraRecLEDSetting();
            public AESetting AE { get; set; } = new AESetting();
            public AutoZoomSetting AutoZoom { get; set; } = new AutoZoomSetting();
            public ChZoom ZOOM { get; set; }
            public ChAgc AGC { get; set; }
            public StringSettingValue Mirror { get; set; } = new StringSettingValue();
            public StringSettingValue Flip { get; set; } = new StringSettingValue();
            public NightEye NightEye { get; set; }
            public SuperDynamic SuperDynamic { get; set; }
            public GsensorSetting Gsensor { get; set; } = new GsensorSetting();
            public StringSettingValue AuthID { get; set; } = new StringSettingValue();
            public StringSettingValue AuthPW { get; set; } = new StringSettingValue();
            public ChAngle Angle { get; set; }
        }

        public CHSetting.CHValue this[int index] { get { return GetItem<CHSetting.CHValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Limit0 and Limit1 are 0 and 1, with val_30 and val_360 as second names; Zoom_OfficialMax is
    /// 2 and has no val_ name.
    /// </summary>
    public enum ChZoom
    {
        Limit0,
        Limit1,
        Zoom_OfficialMax,
        val_30 = Limit0,
        val_360 = Limit1,
    }

    /// <summary>
    /// Value reads as OFF (0) when it is absent.
    /// </summary>
    public class ClassifySetting : SettingBase
    {
        public RecClassify Value { get; set; }
    }

    /// <summary>
    /// Port is kept only when its text is an integer; Domain and UrlPath are plain text.
    /// </summary>
    public class CMInfoSetting : SettingBase
    {
        public StringSettingValue Domain { get; set; } = new StringSettingValue();
        public Int32SettingValue Port { get; set; } = new Int32SettingValue();
        public StringSettingValue UrlPath { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// ISO is 0 and USA 1, so an absent Style Value reads as ISO.
    /// </summary>
    public enum DateStyleType
    {
        ISO,
        USA,
    }

    /// <summary>
    /// All five children start null. RModel, RSpeed and ROther have no members, so anything inside
    /// them is dropped on read, and each is written as an empty element.
    /// </summary>
    public class DeviceInformationSetting : SettingBase
    {
        public SUnitSetting SUnit { get; set; }
        public OwnSelectSetting OwnSelect { get; set; }
        public RModelSetting RModel { get; set; }
        public RSpeedSetting RSpeed { get; set; }
        public ROtherSetting ROther { get; set; }
    }

    public class DeviceSettingsSetting : SettingBase
    {
        public RadarSetting Radar { get; set; }
        public GPSSetting GPS { get; set; }
        public SSDSetting SSD { get; set; }
        public BWCSetting BWC { get; set; }
    }

    /// <summary>
    /// GPS is 0, RADAR 1 and CINEMA_RADAR 2.
    /// </summary>
    public enum DevOwnSelect
    {
        GPS,
        RADAR,
        CINEMA_RADAR,
    }

    /// <summary>
    /// Written under the element name DHCPItem, which FindType resolves back to this class; it is
    /// also DHCPSetting's indexer type.
    /// </summary>
    public class DHCPItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue IP { get; set; } = new StringSettingValue();
        public StringSettingValue MASK { get; set; } = new StringSettingValue();
        public StringSettingValue GW { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Selected is matched by its property name, and every other child becomes a DHCPItemSetting
    /// item in document order.
    /// </summary>
    public class DHCPSetting : SettingBase
    {
        public Int32SettingValue Selected { get; set; } = new Int32SettingValue();
        public DHCPItemSetting this[int index] { get { return GetItem<DHCPItemSetting>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Port and KeepAlive need integer text; Password and the other strings are kept as read.
    /// </summary>
    public class DMInfoSetting : SettingBase
    {
        public StringSettingValue CustomerID { get; set; } = new StringSettingValue();
        public StringSettingValue Domain { get; set; } = new StringSettingValue();
        public Int32SettingValue Port { get; set; } = new Int32SettingValue();
        public Int32SettingValue KeepAlive { get; set; } = new Int32SettingValue();
        public StringSettingValue UserName { get; set; } = new StringSettingValue();
        public StringSettingValue Password { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Auto is the only member and is 0, so an absent or unreadable Mode also reads as Auto.
    /// </summary>
    public enum DnsMode
    {
        Auto,
    }

    /// <summary>
    /// DNS and DNSW have the same shape: Sw kept as text and a Mode that is written every time.
    /// </summary>
    public class DNSSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
        public DnsMode Mode { get; set; }
    }

    public class DNSWSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
        public DnsMode Mode { get; set; }
    }

    /// <summary>
    /// EndPos1 to EndPos30 are 0 to 8 and match val_1 to val_30 in order, so val_15 reads as 7.
    /// EndPos360 is 9, also named EndpositionLast, and Prepositioning is 10.
    /// </summary>
    public enum EndpositionLast
    {
        EndPos1,
        EndPos2,
        EndPos3,
        EndPos4,
        EndPos5,
        EndPos7,
        EndPos10,
        EndPos15,
        EndPos30,
        EndPos360,
        Prepositioning,
        EndpositionLast = EndPos360,
        val_1 = EndPos1,
        val_2 = EndPos2,
        val_3 = EndPos3,
        val_4 = EndPos4,
        val_5 = EndPos5,
        val_7 = EndPos7,
        val_10 = EndPos10,
        val_15 = EndPos15,
        val_30 = EndPos30,
    }

    /// <summary>
    /// Written under the element name ErrorLogItem, which FindType resolves back to this class, the
    /// indexer type of ErrorLogSetting.
    /// </summary>
    public class ErrorLogItemSetting : SettingBase
    {
        public StringSettingValue Value { get; set; } = new StringSettingValue();
    }

    public class ErrorLogSetting : SettingBase
    {
        public ErrorLogItemSetting this[int index] { get { return GetItem<ErrorLogItemSetting>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// PCLAN, UploadLAN and APLAN use EVPortValue, which has no members, so their contents are
    /// dropped on read and they are written as empty elements; WirelessLAN keeps Mode and Static.
    /// </summary>
    public class EVPortSetting : SettingBase
    {
        public EVPortValue PCLAN { get; set; }
        public EVPortValue UploadLAN { get; set; }
        public WirelessLANSetting WirelessLAN { get; set; }
        public EVPortValue APLAN { get; set; }
    }

    /// <summary>
    /// The name has no Setting part, so ElementName leaves EVPortValue unchanged, and FindType
    /// finds the class on its second try, where the Ver40 rewrite leaves the name as it is.
    /// </summary>
    public class EVPortValue : SettingBase
    {
    }

    /// <summary>
    /// The three alive times need integer text; EVPort stays null unless it is read.
    /// </summary>
    public class EVSetting : SettingBase
    {
        public EVPortSetting EVPort { get; set; }
        public Int32SettingValue AliveTime { get; set; } = new Int32SettingValue();
        public Int32SettingValue WAliveTime { get; set; } = new Int32SettingValue();
        public Int32SettingValue W2AliveTime { get; set; } = new Int32SettingValue();
    }

    public class FCamOnlyRecStopSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Main and Sub are enums written with the element, and they read as 0 (RecFCamRecAudioInLR1)
    /// when absent.
    /// </summary>
    public class FCamRecAudioInSetting : SettingBase
    {
        public RecFCamRecAudioIn Main { get; set; }
        public RecFCamRecAudioIn Sub { get; set; }
    }

    /// <summary>
    /// UNSPECIFIED to VALIDATE are 0 to 4, so an absent FieldState reads as UNSPECIFIED.
    /// </summary>
    public enum FieldDefinitionFieldState
    {
        UNSPECIFIED,
        MANDATORY,
        PROTECTED,
        INVISIBLE,
        VALIDATE,
    }

    /// <summary>
    /// Id is a string here but an Int32SettingValue in FieldDefinitionValue, so an Id such as "A1"
    /// is kept by this class and left unset by the nested one.
    /// </summary>
    public class FieldDefinitionItemSetting : SettingBase
    {
        public StringSettingValue Id { get; set; } = new StringSettingValue();
        public StringSettingValue FieldName { get; set; } = new StringSettingValue();
        public FieldDefinitionFieldState FieldState { get; set; }
        public StringSettingValue FieldDefault { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Every child element of FieldDefinition becomes a FieldDefinitionValue item in document
    /// order.
    /// </summary>
    public class FieldDefinitionSetting : SettingBase
    {
        public class FieldDefinitionValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public StringSettingValue FieldName { get; set; } = new StringSettingValue();
            public FieldDefinitionFieldState FieldState { get; set; }
            public StringSettingValue FieldDefault { get; set; } = new StringSettingValue();
        }

        public FieldDefinitionSetting.FieldDefinitionValue this[int index] { get { return GetItem<FieldDefinitionSetting.FieldDefinitionValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Id is text here and a number in FieldSetting.FieldValue.
    /// </summary>
    public class FieldItemSetting : SettingBase
    {
        public StringSettingValue Id { get; set; } = new StringSettingValue();
        public StringSettingValue Value { get; set; } = new StringSettingValue();
    }

    public class FieldSetting : SettingBase
    {
        public class FieldValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public StringSettingValue Value { get; set; } = new StringSettingValue();
        }

        public FieldSetting.FieldValue this[int index] { get { return GetItem<FieldSetting.FieldValue>(index); } set { SetItem(index, value); } }
    }

    public class FrontSetting : SettingBase
    {
        public OnOffLast CaLast { get; set; }
    }

    /// <summary>
    /// Distinct values: On is 0, BOTH 1, HIGH 2, LEVEL_H 3, LOW 4 and LEVEL_L 5. LEVEL_HIGH and
    /// LEVEL_LOW are second names for 3 and 5, not for HIGH and LOW.
    /// </summary>
    public enum GpiEv
    {
        On,
        BOTH,
        HIGH,
        LEVEL_H,
        LOW,
        LEVEL_L,
        LEVEL_HIGH = LEVEL_H,
        LEVEL_LOW = LEVEL_L,
    }

    public class GPIItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public RefTrigger RefTrigger { get; set; }
    }

    /// <summary>
    /// Every child element of GPI becomes a GPIValue item in document order.
    /// </summary>
    public class GPISetting : SettingBase
    {
        /// <summary>
        /// Action is created with each item, so a written GPIValue always has an Action element
        /// holding only the keys that are set; Ev and RefTrigger are written every time.
        /// </summary>
        public class GPIValue : SettingBase
        {
            public GpiEv Ev { get; set; }
            public RefTrigger RefTrigger { get; set; }
            public StringSettingValue Name { get; set; } = new StringSettingValue();
            public StringSettingValue Icon { get; set; } = new StringSettingValue();
            public ActionSetting Action { get; set; } = new ActionSetting();
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        }

        public GPISetting.GPIValue this[int index] { get { return GetItem<GPISetting.GPIValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Has its own output fields as well as numbered GPOValue children: the own fields are matched
    /// by name, and any other child becomes an item.
    /// </summary>
    public class GPOSetting : SettingBase
    {
        public class GPOValue : SettingBase
        {
            public StringSettingValue Rec { get; set; } = new StringSettingValue();
            public StringSettingValue Error { get; set; } = new StringSettingValue();
            public StringSettingValue CtbRec { get; set; } = new StringSettingValue();
            public StringSettingValue CtbStop { get; set; } = new StringSettingValue();
            public StringSettingValue CtbRecStop { get; set; } = new StringSettingValue();
            public StringSettingValue Streaming { get; set; } = new StringSettingValue();
            public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
        }

        public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
        public StringSettingValue Rec { get; set; } = new StringSettingValue();
        public StringSettingValue Error { get; set; } = new StringSettingValue();
        public StringSettingValue CtbRec { get; set; } = new StringSettingValue();
        public StringSettingValue CtbStop { get; set; } = new StringSettingValue();
        public StringSettingValue CtbRecStop { get; set; } = new StringSettingValue();
        public StringSettingValue Streaming { get; set; } = new StringSettingValue();
        public GPOSetting.GPOValue this[int index] { get { return GetItem<GPOSetting.GPOValue>(index); } set { SetItem(index, value); } }
    }

    public class GPOSettingsSetting : SettingBase
    {
        public GPOSetting GPO { get; set; }
    }

    /// <summary>
    /// GpsPeriod1 to GpsPeriod10 are 0 to 3, so val_5 reads as 2.
    /// </summary>
    public enum GpsPeriod
    {
        GpsPeriod1,
        GpsPeriod2,
        GpsPeriod5,
        GpsPeriod10,
        val_1 = GpsPeriod1,
        val_2 = GpsPeriod2,
        val_5 = GpsPeriod5,
        val_10 = GpsPeriod10,
    }

    /// <summary>
    /// FE is 0 and Other is 1.
    /// </summary>
    public enum GPSSendMode
    {
        FE,
        Other,
    }

    /// <summary>
    /// Sw is kept as text, and GPeriod is written every time; GSend stays null unless it is read.
    /// </summary>
    public class GPSSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
        public GpsPeriod GPeriod { get; set; }
        public GSendSetting GSend { get; set; }
    }

    /// <summary>
    /// FE, STATIC and Port are plain types, not setting values. The strings are written only when
    /// non-null, while Port is written every time GSend is, as 0 when absent or not an integer.
    /// </summary>
    public class GSendSetting : SettingBase
    {
        public BoolSettingValue Sw { get; set; } = new BoolSettingValue();
        public GPSSendMode Mode { get; set; }
        public string FE { get; set; }
        public string STATIC { get; set; }
        public int Port { get; set; }
    }

    /// <summary>
    /// Mode is a plain int, so it is written as 0 when it was never read or set, and Threshold is
    /// always written as a name.
    /// </summary>
    public class GsensorSetting : SettingBase
    {
        public GsensorThreshold Threshold { get; set; }
        public int Mode { get; set; }
    }

    /// <summary>
    /// Threshold0 to Threshold9 are 0 to 9, and val_1 to val_10 name them shifted by one, so val_4
    /// reads as 3 (Threshold3); Threshold_3 is 10 and has no val_ name.
    /// </summary>
    public enum GsensorThreshold
    {
        Threshold0,
        Threshold1,
        Threshold2,
        Threshold3,
        Threshold4,
        Threshold5,
        Threshold6,
        Threshold7,
        Threshold8,
        Threshold9,
        Threshold_3,
        val_1 = Threshold0,
        val_2 = Threshold1,
        val_3 = Threshold2,
        val_4 = Threshold3,
        val_5 = Threshold4,
        val_6 = Threshold5,
        val_7 = Threshold6,
        val_8 = Threshold7,
        val_9 = Threshold8,
        val_10 = Threshold9,
    }

    /// <summary>
    /// Same members as HTTPPortValue. HTTPSetting.HTTPPort is typed HTTPPortValue, so that element
    /// is read into the Value class, while FindType on the name HTTPPort returns this class.
    /// </summary>
    public class HTTPPortSetting : SettingBase
    {
        public Int32SettingValue Media { get; set; } = new Int32SettingValue();
        public Int32SettingValue RAM { get; set; } = new Int32SettingValue();
    }

    public class HTTPPortValue : SettingBase
    {
        public Int32SettingValue Media { get; set; } = new Int32SettingValue();
        public Int32SettingValue RAM { get; set; } = new Int32SettingValue();
    }

    public class HTTPSetting : SettingBase
    {
        public HTTPPortValue HTTPPort { get; set; }
    }

    /// <summary>
    /// Same fields as BESIPSetting.BESIPValue; START and END are kept as text.
    /// </summary>
    public class IPSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue START { get; set; } = new StringSettingValue();
        public StringSettingValue END { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Five distinct values: Low 0, High 1, LOW 2, HIGH 3 and Level_1 4. The upper-case names are
    /// not second names of the mixed-case ones.
    /// </summary>
    public enum IrLevel
    {
        Low,
        High,
        LOW,
        HIGH,
        Level_1,
    }

    /// <summary>
    /// Mode is created with IR, so IR always writes a Mode element with its CaLast, besides Level
    /// and Time.
    /// </summary>
    public class IRSetting : SettingBase
    {
        public ModeSetting Mode { get; set; } = new ModeSetting();
        public IrLevel Level { get; set; }
        public IrTime Time { get; set; }
    }

    /// <summary>
    /// IrTime10 to IrTime300 are 0 to 3, so val_60 reads as 2; Time_OneThird is 4 and has no val_
    /// name.
    /// </summary>
    public enum IrTime
    {
        IrTime10,
        IrTime30,
        IrTime60,
        IrTime300,
        Time_OneThird,
        val_10 = IrTime10,
        val_30 = IrTime30,
        val_60 = IrTime60,
        val_300 = IrTime300,
    }

    public class KeyLockSetting : SettingBase
    {
        public SystemKeyLock Value { get; set; }
    }

    /// <summary>
    /// DHCP is a second name for FIXED_ADDRESS (0), and STATIC for OFF (1).
    /// </summary>
    public enum LanMode
    {
        FIXED_ADDRESS,
        OFF,
        DHCP = FIXED_ADDRESS,
        STATIC = OFF,
    }

    public class LoginInfoSetting : SettingBase
    {
        public LoginSetting Login { get; set; }
    }

    /// <summary>
    /// Ts is kept as text; Officers, Field and Auth stay null unless the XML has them.
    /// </summary>
    public class LoginSetting : SettingBase
    {
        public StringSettingValue Ts { get; set; } = new StringSettingValue();
        public OfficersSetting Officers { get; set; }
        public FieldSetting Field { get; set; }
        public AuthSetting Auth { get; set; }
    }

    /// <summary>
    /// Off, On, Last and Auto are 0 to 3, with upper-case second names.
    /// </summary>
    public enum ModeLast
    {
        Off,
        On,
        Last,
        Auto,
        OFF = Off,
        ON = On,
        LAST = Last,
        AUTO = Auto,
    }

    public class ModeSetting : SettingBase
    {
        public ModeLast CaLast { get; set; }
    }

    public enum MphKph
    {
        MPH,
        KPH,
    }

    /// <summary>
    /// All six sections stay null until read or set; WirelessLAN uses the same WirelessLANSetting
    /// class as EVPortSetting.
    /// </summary>
    public class NetworkSettingsSetting : SettingBase
    {
        public PcLANSetting PCLAN { get; set; }
        public UploadLANSetting UploadLAN { get; set; }
        public WirelessLANSetting WirelessLAN { get; set; }
        public ApLANSetting APLAN { get; set; }
        public VpuBridgeSetting VpuBridge { get; set; }
        public BluetoothSetting Bluetooth { get; set; }
    }

    /// <summary>
    /// Off is 0, NightEye_On 1 and On 2: NightEye_On and On are different values.
    /// </summary>
    public enum NightEye
    {
        Off,
        NightEye_On,
        On,
    }

    /// <summary>
    /// Ten distinct values, 0 to 9: OFF (5) and LAST (9) are separate from NightViewOff (0) and
    /// NightViewLast (4).
    /// </summary>
    public enum NightViewLast
    {
        NightViewOff,
        NightView1,
        NightViewNight,
        NightViewD,
        NightViewLast,
        OFF,
        T1_0,
        Night,
        SuperD,
        LAST,
    }

    public class NightViewSetting : SettingBase
    {
        public NightViewLast CaLast { get; set; }
    }

    public class NotificationSetting : SettingBase
    {
        public Int32SettingValue Interval { get; set; } = new Int32SettingValue();
    }

    /// <summary>
    /// No members and no indexer: anything inside NTP is dropped on read, and an empty NTP element
    /// is written.
    /// </summary>
    public class NTPSetting : SettingBase
    {
    }

    /// <summary>
    /// ModeA and ModeB are plain strings: null leaves them out of the XML, and an empty string
    /// writes an empty element. The Ver40 class below has the same members and is written as
    /// OfficerCheckVer40.
    /// </summary>
    public class OfficerCheckSetting : SettingBase
    {
        public string ModeA { get; set; }
        public string ModeB { get; set; }
    }

    public class OfficerCheckSettingVer40 : SettingBase
    {
        public string ModeA { get; set; }
        public string ModeB { get; set; }
    }

    public class OfficerItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue First { get; set; } = new StringSettingValue();
        public StringSettingValue Middle { get; set; } = new StringSettingValue();
        public StringSettingValue Last { get; set; } = new StringSettingValue();
        public StringSettingValue OID { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Every child element of an Offcer element becomes an OfficerValue item in document order.
    /// </summary>
    public class OfficerSetting : SettingBase
    {
        public class OfficerValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public StringSettingValue First { get; set; } = new StringSettingValue();
            public StringSettingValue Middle { get; set; } = new StringSettingValue();
            public StringSettingValue Last { get; set; } = new StringSettingValue();
            public StringSettingValue OID { get; set; } = new StringSettingValue();
        }

        public OfficerSetting.OfficerValue this[int index] { get { return GetItem<OfficerSetting.OfficerValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// The property is named Offcer, so only an element named Offcer is read into it; any other
    /// child is dropped, since OfficersSetting has no indexer.
    /// </summary>
    public class OfficersSetting : SettingBase
    {
        public OfficerSetting Offcer { get; set; }
    }

    /// <summary>
    /// Off, On and Last are 0 to 2, with upper-case second names.
    /// </summary>
    public enum OnOffLast
    {
        Off,
        On,
        Last,
        OFF = Off,
        ON = On,
        LAST = Last,
    }

    public class OptionOSDItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public OsdFieldid Fieldid { get; set; }
        public Int32SettingValue Len { get; set; } = new Int32SettingValue();
    }

    /// <summary>
    /// Every child element of OptionOSD becomes an OptionOSDValue item in document order.
    /// </summary>
    public class OptionOSDSetting : SettingBase
    {
        public class OptionOSDValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public OsdFieldid Fieldid { get; set; }
            public Int32SettingValue Len { get; set; } = new Int32SettingValue();
        }

        public OptionOSDSetting.OptionOSDValue this[int index] { get { return GetItem<OptionOSDSetting.OptionOSDValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// field5 is 0 and field4 is 1, so an absent Fieldid reads as field5.
    /// </summary>
    public enum OsdFieldid
    {
        field5,
        field4,
    }

    /// <summary>
    /// OptionOSD and Separator stay null unless they are read; Pos and Master are written every
    /// time.
    /// </summary>
    public class OSDItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public OptionOSDSetting OptionOSD { get; set; }
        public SeparatorSetting Separator { get; set; }
        public OsdPos Pos { get; set; }
        public StringSettingValue Date { get; set; } = new StringSettingValue();
        public StringSettingValue Trigger { get; set; } = new StringSettingValue();
        public StringSettingValue Field { get; set; } = new StringSettingValue();
        public OsdMaster Master { get; set; }
    }

    /// <summary>
    /// Master is the only member and is 0, so an absent or unreadable Master also reads as Master.
    /// </summary>
    public enum OsdMaster
    {
        Master,
    }

    /// <summary>
    /// UpperLeft to BottomRight are 0 to 3, with UL, UR, BL and BR as second names.
    /// </summary>
    public enum OsdPos
    {
        UpperLeft,
        UpperRight,
        BottomLeft,
        BottomRight,
        UL = UpperLeft,
        UR = UpperRight,
        BL = BottomLeft,
        BR = BottomRight,
    }

    public class OSDSetting : SettingBase
    {
        public class OSDValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public OptionOSDSetting OptionOSD { get; set; }
            public SeparatorSetting Separator { get; set; }
            public OsdPos Pos { get; set; }
            public StringSettingValue Date { get; set; } = new StringSettingValue();
            public StringSettingValue Trigger { get; set; } = new StringSettingValue();
            public StringSettingValue Field { get; set; } = new StringSettingValue();
            public OsdMaster Master { get; set; }
        }

        public OSDSetting.OSDValue this[int index] { get { return GetItem<OSDSetting.OSDValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Value reads as GPS (0) when absent.
    /// </summary>
    public class OwnSelectSetting : SettingBase
    {
        public DevOwnSelect Value { get; set; }
    }

    /// <summary>
    /// DHCP is a second name for DHCPServerON (0), and STATIC for DHCPServerOFF (1).
    /// </summary>
    public enum PcLanMode
    {
        DHCPServerON,
        DHCPServerOFF,
        DHCP = DHCPServerON,
        STATIC = DHCPServerOFF,
    }

    public class PcLANSetting : SettingBase
    {
        public PcLanMode Mode { get; set; }
        public DHCPSetting DHCP { get; set; }
        public StaticSetting Static { get; set; }
    }

    /// <summary>
    /// Server is 0 and Off is 1.
    /// </summary>
    public enum PdLanMode
    {
        Server,
        Off,
    }

    /// <summary>
    /// PostRec and PreRec each write Video and Audio as enum names, which read as Video0sec and
    /// Audio0sec (0) when absent.
    /// </summary>
    public class PostRecSetting : SettingBase
    {
        public RecVideo Video { get; set; }
        public RecAudio Audio { get; set; }
    }

    public class PowerOnRecSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// No members: anything inside is dropped on read, and an empty element is written.
    /// </summary>
    public class PowerOnRestoreSetting : SettingBase
    {
    }

    public class PreRecSetting : SettingBase
    {
        public RecVideo Video { get; set; }
        public RecAudio Audio { get; set; }
    }

    /// <summary>
    /// Baudrate_1200 to Baudrate_115200 are 0 to 7 with val_ second names, so val_9600 reads as 3.
    /// </summary>
    public enum ProtocolBaudrate
    {
        Baudrate_1200,
        Baudrate_2400,
        Baudrate_4800,
        Baudrate_9600,
        Baudrate_19200,
        Baudrate_38400,
        Baudrate_57600,
        Baudrate_115200,
        val_1200 = Baudrate_1200,
        val_2400 = Baudrate_2400,
        val_4800 = Baudrate_4800,
        val_9600 = Baudrate_9600,
        val_19200 = Baudrate_19200,
        val_38400 = Baudrate_38400,
        val_57600 = Baudrate_57600,
        val_115200 = Baudrate_115200,
    }

    /// <summary>
    /// Bitlength_7Bit is 0 and Bitlength_8Bit 1, also named val_7 and val_8.
    /// </summary>
    public enum ProtocolBit_length
    {
        Bitlength_7Bit,
        Bitlength_8Bit,
        val_7 = Bitlength_7Bit,
        val_8 = Bitlength_8Bit,
    }

    /// <summary>
    /// Even is 0, None 1 and Odd 2, so an absent Parity reads as Even.
    /// </summary>
    public enum ProtocolParity
    {
        Even,
        None,
        Odd,
        EVEN = Even,
        NONE = None,
        ODD = Odd,
    }

    public class ProtocolSettingsSetting : SettingBase
    {
        public EVSetting EV { get; set; }
        public HTTPSetting HTTP { get; set; }
        public BEScanSetting BEScan { get; set; }
        public SecureModeSetting SecureMode { get; set; }
        public SSLSetting SSL { get; set; }
    }

    /// <summary>
    /// Stopbit_1 is 0 and Stopbit_2 1, also named val_1 and val_2.
    /// </summary>
    public enum ProtocolStop_bit
    {
        Stopbit_1,
        Stopbit_2,
        val_1 = Stopbit_1,
        val_2 = Stopbit_2,
    }

    /// <summary>
    /// UseProxy is text and not parsed as ON/OFF; Port needs integer text.
    /// </summary>
    public class ProxySetting : SettingBase
    {
        public StringSettingValue UseProxy { get; set; } = new StringSettingValue();
        public StringSettingValue Url { get; set; } = new StringSettingValue();
        public Int32SettingValue Port { get; set; } = new Int32SettingValue();
    }

    /// <summary>
    /// RUnit is written every time and reads as MPH (0) when absent; RProtocol and RLib stay null
    /// unless they are read.
    /// </summary>
    public class RadarSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
        public RProtocolSetting RProtocol { get; set; }
        public MphKph RUnit { get; set; }
        public StringSettingValue RVendor { get; set; } = new StringSettingValue();
        public StringSettingValue RModel { get; set; } = new StringSettingValue();
        public RLibSetting RLib { get; set; }
    }

    /// <summary>
    /// The RecAAudio and RecACam classes share one shape, an Id and a CaLast; under RecAAudio and
    /// RecACam the children become the nested Value classes in document order.
    /// </summary>
    public class RecAAudioItemSetting : SettingBase
    {
        public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
        public OnOffLast CaLast { get; set; }
    }

    public class RecAAudioSetting : SettingBase
    {
        public class RecAAudioValue : SettingBase
        {
            public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
            public OnOffLast CaLast { get; set; }
        }

        public RecAAudioSetting.RecAAudioValue this[int index] { get { return GetItem<RecAAudioSetting.RecAAudioValue>(index); } set { SetItem(index, value); } }
    }

    public class RecACamItemSetting : SettingBase
    {
        public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
        public OnOffLast CaLast { get; set; }
    }

    public class RecACamSetting : SettingBase
    {
        public class RecACamValue : SettingBase
        {
            public SettingValue<int?> Id { get; set; } = new SettingValue<int?>();
            public OnOffLast CaLast { get; set; }
        }

        public RecACamSetting.RecACamValue this[int index] { get { return GetItem<RecACamSetting.RecACamValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Audio0sec to Audio90sec are 0 to 5, so val_30 reads as 3.
    /// </summary>
    public enum RecAudio
    {
        Audio0sec,
        Audio3sec,
        Audio10sec,
        Audio30sec,
        Audio60sec,
        Audio90sec,
        val_0 = Audio0sec,
        val_3 = Audio3sec,
        val_10 = Audio10sec,
        val_30 = Audio30sec,
        val_60 = Audio60sec,
        val_90 = Audio90sec,
    }

    public class RecAudioSetting : SettingBase
    {
        public RecACamSetting RecACam { get; set; }
        public RecAAudioSetting RecAAudio { get; set; }
    }

    /// <summary>
    /// PowerOff0 to PowerOff180 are 0 to 5, so val_120 reads as 4. RecAutoPowerOff is a second name
    /// for PowerOff180, which has no val_ name.
    /// </summary>
    public enum RecAutoPowerOff
    {
        PowerOff0,
        PowerOff10,
        PowerOff30,
        PowerOff60,
        PowerOff120,
        PowerOff180,
        RecAutoPowerOff = PowerOff180,
        val_0 = PowerOff0,
        val_10 = PowerOff10,
        val_30 = PowerOff30,
        val_60 = PowerOff60,
        val_120 = PowerOff120,
    }

    public class RecAutoPowerOffSetting : SettingBase
    {
        public RecAutoPowerOff Value { get; set; }
    }

    /// <summary>
    /// OFF is 0, ON 1 and FORCE 2; DISABLE and ENABLE are second names for 0 and 1.
    /// </summary>
    public enum RecClassify
    {
        OFF,
        ON,
        FORCE,
        DISABLE = OFF,
        ENABLE = ON,
    }

    /// <summary>
    /// RecContinueNo to ToRecordSwitchOn are 0 to 6, so val_1440 reads as 5 (Rec24hour);
    /// RecContinueNo and ToRecordSwitchOn have no val_ name.
    /// </summary>
    public enum RecContinue
    {
        RecContinueNo,
        Rec10sec,
        Rec15sec,
        Rec30sec,
        Rec60sec,
        Rec24hour,
        ToRecordSwitchOn,
        val_10 = Rec10sec,
        val_15 = Rec15sec,
        val_30 = Rec30sec,
        val_60 = Rec60sec,
        val_1440 = Rec24hour,
    }

    public class RecContinueTimeSetting : SettingBase
    {
        public RecContinue Value { get; set; }
    }

    public class RecExtendSettingVer40 : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// LR1 to LR4 are 0 to 3, and val_0 to val_3 match them one to one.
    /// </summary>
    public enum RecFCamRecAudioIn
    {
        RecFCamRecAudioInLR1,
        RecFCamRecAudioInLR2,
        RecFCamRecAudioInLR3,
        RecFCamRecAudioInLR4,
        val_0 = RecFCamRecAudioInLR1,
        val_1 = RecFCamRecAudioInLR2,
        val_2 = RecFCamRecAudioInLR3,
        val_3 = RecFCamRecAudioInLR4,
    }

    /// <summary>
    /// Value is a SwitchTable created with the block: each child of Value is keyed by its element
    /// name and read as ON/OFF.
    /// </summary>
    public class RecOperationSetting : SettingBase
    {
        public SwitchTable Value { get; set; } = new SwitchTable();
    }

    public class RecordByGsensorSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// val_256Kps to val_14336Kps are 0 to 13, and the BPS and Bps_ names are second names, so
    /// val_6144Kps, BPS6144 and Bps_6144 all read as 9.
    /// </summary>
    public enum RecordingBps
    {
        val_256Kps,
        val_512Kps,
        val_768Kps,
        val_1024Kps,
        val_1536Kps,
        val_2048Kps,
        val_3072Kps,
        val_4096Kps,
        val_5120Kps,
        val_6144Kps,
        val_8192Kps,
        val_10240Kps,
        val_12288Kps,
        val_14336Kps,
        BPS14336 = val_14336Kps,
        BPS12288 = val_12288Kps,
        BPS10240 = val_10240Kps,
        BPS8192 = val_8192Kps,
        BPS6144 = val_6144Kps,
        BPS5120 = val_5120Kps,
        BPS4096 = val_4096Kps,
        BPS3072 = val_3072Kps,
        BPS2048 = val_2048Kps,
        BPS1536 = val_1536Kps,
        BPS1024 = val_1024Kps,
        BPS768 = val_768Kps,
        BPS512 = val_512Kps,
        BPS256 = val_256Kps,
        Bps_6144 = val_6144Kps,
        Bps_2048 = val_2048Kps,
    }

    public class RecordingItemSetting : SettingBase
    {
        public RecResolution Resolution { get; set; }
        public RecordingBps Bps { get; set; }
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
    }

    /// <summary>
    /// Recording children become RecordingValue items. Resolution and Bps are written every time
    /// and read as 0 (Resolution_1920x1080, val_256Kps) when absent.
    /// </summary>
    public class RecordingSetting : SettingBase
    {
        public class RecordingValue : SettingBase
        {
            public RecResolution Resolution { get; set; }
            public RecordingBps Bps { get; set; }
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        }

        public RecordingSetting.RecordingValue this[int index] { get { return GetItem<RecordingSetting.RecordingValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Every section starts null. AutoPowerOff, RecContinueTime, Classify, PreRec and PostRec hold
    /// enums, so once present they always write their values.
    /// </summary>
    public class RecordingSettingsSetting : SettingBase
    {
        public RecAutoPowerOffSetting AutoPowerOff { get; set; }
        public PowerOnRecSetting PowerOnRec { get; set; }
        public PowerOnRestoreSetting PowerOnRestore { get; set; }
        public RecOperationSetting RecOperation { get; set; }
        public RecContinueTimeSetting RecContinueTime { get; set; }
        public PreRecSetting PreRec { get; set; }
        public PostRecSetting PostRec { get; set; }
        public BackgroundRecModeSetting BackgroundRecMode { get; set; }
        public ScrambleSetting Scramble { get; set; }
        public GPOSettingsSetting GPOSettings { get; set; }
        public ClassifySetting Classify { get; set; }
        public RecordByGsensorSetting RecordByGsensor { get; set; }
        public FCamOnlyRecStopSetting FCamOnlyRecStop { get; set; }
        public FCamRecAudioInSetting FCamRecAudioIn { get; set; }
    }

    /// <summary>
    /// Twelve distinct values, 0 to 11: FULLHD (6) is not a second name of Resolution_1920x1080
    /// (0).
    /// </summary>
    public enum RecResolution
    {
        Resolution_1920x1080,
        Resolution_1280x720,
        Resolution_640x360,
        Resolution_320x180,
        Resolution_3840x1080,
        Resolution_2560x720,
        FULLHD,
        HD,
        NHD,
        QNHD,
        FULLHD_WIDE,
        HD_WIDE,
    }

    /// <summary>
    /// RecStart and RecStop each create their Action, so a written block always holds an Action
    /// element listing the keys that are set.
    /// </summary>
    public class RecStartSetting : SettingBase
    {
        public ActionSetting Action { get; set; } = new ActionSetting();
    }

    public class RecStopSetting : SettingBase
    {
        public ActionSetting Action { get; set; } = new ActionSetting();
    }

    /// <summary>
    /// Video0sec to Video90sec are 0 to 4, so val_30 reads as 2.
    /// </summary>
    public enum RecVideo
    {
        Video0sec,
        Video10sec,
        Video30sec,
        Video60sec,
        Video90sec,
        val_0 = Video0sec,
        val_10 = Video10sec,
        val_30 = Video30sec,
        val_60 = Video60sec,
        val_90 = Video90sec,
    }

    /// <summary>
    /// Gpi to TGT are 0 to 4, so an absent RefTrigger reads as Gpi.
    /// </summary>
    public enum RefTrigger
    {
        Gpi,
        TGTREC,
        OWNREC,
        OWN,
        TGT,
    }

    /// <summary>
    /// Reg0Min to Reg10Min are 0 to 10 with no val_ names, so the XML must carry the member name or
    /// a number.
    /// </summary>
    public enum RegOnTimer
    {
        Reg0Min,
        Reg1Min,
        Reg2Min,
        Reg3Min,
        Reg4Min,
        Reg5Min,
        Reg6Min,
        Reg7Min,
        Reg8Min,
        Reg9Min,
        Reg10Min,
    }

    public class RegOnTimerSetting : SettingBase
    {
        public RegOnTimer Value { get; set; }
    }

    public class RLibItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue RModel { get; set; } = new StringSettingValue();
        public StringSettingValue RVendor { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Every child element of RLib becomes an RLibValue item in document order.
    /// </summary>
    public class RLibSetting : SettingBase
    {
        public class RLibValue : SettingBase
        {
            public Int32SettingValue Id { get; set; } = new Int32SettingValue();
            public StringSettingValue RModel { get; set; } = new StringSettingValue();
            public StringSettingValue RVendor { get; set; } = new StringSettingValue();
        }

        public RLibSetting.RLibValue this[int index] { get { return GetItem<RLibSetting.RLibValue>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// No members and no indexer, the same as ROther, RSpeed, Scramble, Streaming and SystemName:
    /// children are dropped on read, and an empty element is written.
    /// </summary>
    public class RModelSetting : SettingBase
    {
    }

    public class ROtherSetting : SettingBase
    {
    }

    /// <summary>
    /// All four serial parameters are enums written with the block; absent ones read as
    /// Baudrate_1200, Bitlength_7Bit, Stopbit_1 and Even.
    /// </summary>
    public class RProtocolSetting : SettingBase
    {
        public ProtocolBaudrate Baudrate { get; set; }
        public ProtocolBit_length Bit_length { get; set; }
        public ProtocolStop_bit Stop_bit { get; set; }
        public ProtocolParity Parity { get; set; }
    }

    public class RSpeedSetting : SettingBase
    {
    }

    public class ScrambleSetting : SettingBase
    {
    }

    public class SecureModeSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Mark is kept as text.
    /// </summary>
    public class SeparatorSetting : SettingBase
    {
        public StringSettingValue Mark { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Five sections, each null until read; NTP holds nothing.
    /// </summary>
    public class ServerSettingsSetting : SettingBase
    {
        public DNSSetting DNS { get; set; }
        public NTPSetting NTP { get; set; }
        public BESSetting BES { get; set; }
        public UDESetting UDE { get; set; }
        public DNSWSetting DNSW { get; set; }
    }

    public class SimRecStartSettingVer40 : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    public class SimRecStopSettingVer40 : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    public class SpeedTriggerItemSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public Int32SettingValue LimitSpeed { get; set; } = new Int32SettingValue();
    }

    /// <summary>
    /// Sw is read as ON/OFF. Every other child becomes an STriggerSetting item, found by the name
    /// STrigger or, failing that, by the indexer type.
    /// </summary>
    public class SpeedTriggerSettingsSetting : SettingBase
    {
        public BoolSettingValue Sw { get; set; } = new BoolSettingValue();
        public STriggerSetting this[int index] { get { return GetItem<STriggerSetting>(index); } set { SetItem(index, value); } }
    }

    /// <summary>
    /// Pw is kept as read, with no encryption step in DataOperation.
    /// </summary>
    public class SSDSetting : SettingBase
    {
        public StringSettingValue Pw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Each switch reads ON or OFF, or True and False through Convert, and is written as ON/OFF;
    /// any other text leaves it unset.
    /// </summary>
    public class SSLSetting : SettingBase
    {
        public BoolSettingValue SwCertificateVerification { get; set; } = new BoolSettingValue();
        public BoolSettingValue SwFqdnVerification { get; set; } = new BoolSettingValue();
        public BoolSettingValue SwProhibitSelfSignedCertificates { get; set; } = new BoolSettingValue();
    }

    /// <summary>
    /// Addr stays null unless it is read, so a Static element with nothing inside gives no address.
    /// </summary>
    public class StaticSetting : SettingBase
    {
        public AddrSetting Addr { get; set; }
    }

    /// <summary>
    /// Order is 0 and Random 1, with upper-case second names.
    /// </summary>
    public enum StationPriority
    {
        Order,
        Random,
        ORDER = Order,
        RANDOM = Random,
    }

    /// <summary>
    /// Nine distinct values, 0 to 8: None (2) and NONE (5) are different values, not second names.
    /// </summary>
    public enum StationSecurity
    {
        WEP,
        WPA_PSK,
        None,
        WPA2_PSK,
        WPA2_EAP,
        NONE,
        TKIP,
        CCMP,
        RESERV,
    }

    /// <summary>
    /// APConf holds the station's APConfValue items, which are encrypted on read while
    /// WirelessSettingEncryption is on; Priority is written every time.
    /// </summary>
    public class StationSetting : SettingBase
    {
        public StationPriority Priority { get; set; }
        public APConfSetting APConf { get; set; }
    }

    public class StreamingSetting : SettingBase
    {
    }

    public class StreamSettingsSetting : SettingBase
    {
        public CameraInSetting CameraIn { get; set; }
        public RecordingSetting Recording { get; set; }
        public StreamingSetting Streaming { get; set; }
        public OSDSetting OSD { get; set; }
        public AudioInSetting AudioIn { get; set; }
        public RecAudioSetting RecAudio { get; set; }
    }

    /// <summary>
    /// Written under the element name STrigger. Action is created with it, so a written trigger
    /// always has an Action element.
    /// </summary>
    public class STriggerSetting : SettingBase
    {
        public Int32SettingValue Id { get; set; } = new Int32SettingValue();
        public StringSettingValue Name { get; set; } = new StringSettingValue();
        public StringSettingValue Icon { get; set; } = new StringSettingValue();
        public Int32SettingValue LimitSpeed { get; set; } = new Int32SettingValue();
        public ActionSetting Action { get; set; } = new ActionSetting();
    }

    /// <summary>
    /// Value and Type are both enums written with the block; Type has the single member Date.
    /// </summary>
    public class StyleSetting : SettingBase
    {
        public DateStyleType Value { get; set; }
        public StyleType Type { get; set; }
    }

    public enum StyleType
    {
        Date,
    }

    public class SUnitSetting : SettingBase
    {
        public MphKph Value { get; set; }
    }

    /// <summary>
    /// Off is 0, SuperDynamic_On 1 and On 2: three distinct values.
    /// </summary>
    public enum SuperDynamic
    {
        Off,
        SuperDynamic_On,
        On,
    }

    /// <summary>
    /// Off and Stop are 0 and 1, with upper-case second names.
    /// </summary>
    public enum SystemKeyLock
    {
        Off,
        Stop,
        OFF = Off,
        STOP = Stop,
    }

    public class SystemNameSetting : SettingBase
    {
    }

    public class SystemSettingsSetting : SettingBase
    {
        public FieldDefinitionSetting FieldDefinition { get; set; }
        public UploadModeSetting UploadMode { get; set; }
        public KeyLockSetting KeyLock { get; set; }
        public AutoClearSetting AutoClear { get; set; }
        public ErrorLogSetting ErrorLog { get; set; }
        public SystemNameSetting SystemName { get; set; }
    }

    /// <summary>
    /// Auto is 0 and Manual 1, with upper-case second names; UploadModeSetting.Value uses this
    /// enum.
    /// </summary>
    public enum SystemUploadMode
    {
        Auto,
        Manual,
        AUTO = Auto,
        MANUAL = Manual,
    }

    public class TimeSettingsSetting : SettingBase
    {
        public TimeZoneSetting TimeZone { get; set; }
        public StyleSetting Style { get; set; }
    }

    /// <summary>
    /// ShortName, LongName and Rule are kept as text.
    /// </summary>
    public class TimeZoneSetting : SettingBase
    {
        public StringSettingValue ShortName { get; set; } = new StringSettingValue();
        public StringSettingValue LongName { get; set; } = new StringSettingValue();
        public StringSettingValue Rule { get; set; } = new StringSettingValue();
    }

    public class TriggerFilterSettingsSetting : SettingBase
    {
        public RecStartSetting RecStart { get; set; }
        public RecStopSetting RecStop { get; set; }
    }

    /// <summary>
    /// Sw is read as ON/OFF; GPI stays null unless it is read.
    /// </summary>
    public class TriggerSettingsSetting : SettingBase
    {
        public BoolSettingValue Sw { get; set; } = new BoolSettingValue();
        public GPISetting GPI { get; set; }
    }

    public class UDESetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    public class UEMS2SettingsSetting : SettingBase
    {
        public DMInfoSetting DMInfo { get; set; }
        public CMInfoSetting CMInfo { get; set; }
        public ProxySetting Proxy { get; set; }
        public NotificationSetting Notification { get; set; }
    }

    /// <summary>
    /// Mode is written every time; Static stays null unless it is read.
    /// </summary>
    public class UploadLANSetting : SettingBase
    {
        public LanMode Mode { get; set; }
        public StaticSetting Static { get; set; }
    }

    /// <summary>
    /// IMMDTLY is 0 and MANUAL 1.
    /// </summary>
    public enum UploadMode
    {
        IMMDTLY,
        MANUAL,
    }

    public class UploadModeSetting : SettingBase
    {
        public SystemUploadMode Value { get; set; }
    }

    public class VPUAlarmSetting : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// OFF is 0, DHCP_ON 1 and FIXED_ADDRESS 2. DHCP is a second name for 1, DHCPClient for 2 and
    /// STATIC for 0.
    /// </summary>
    public enum VpuBridgeMode
    {
        OFF,
        DHCP_ON,
        FIXED_ADDRESS,
        DHCP = DHCP_ON,
        DHCPClient = FIXED_ADDRESS,
        STATIC = OFF,
    }

    public class VpuBridgeSetting : SettingBase
    {
        public VpuBridgeMode Mode { get; set; }
        public DHCPSetting DHCP { get; set; }
        public StaticSetting Static { get; set; }
    }

    public class VPURelaySettingVer40 : SettingBase
    {
        public StringSettingValue Sw { get; set; } = new StringSettingValue();
    }

    /// <summary>
    /// Root class: ElementName turns VPUSetting into VPU, and FindType turns VPU back into it. All
    /// sections start null, so only those present in the XML, or set by a caller, are written.
    /// After a read with WirelessSettingEncryption on, WirelessSettings holds encrypted SSIDs and
    /// keys.
    /// </summary>
    public class VPUSetting : SettingBase
    {
        public ServerSettingsSetting ServerSettings { get; set; }
        public ProtocolSettingsSetting ProtocolSettings { get; set; }
        public SpeedTriggerSettingsSetting SpeedTriggerSettings { get; set; }
        public SystemSettingsSetting SystemSettings { get; set; }
        public LoginInfoSetting LoginInfo { get; set; }
        public StreamSettingsSetting StreamSettings { get; set; }
        /// <summary>
        /// The element is matched by this property name and read as
        /// BodyWornCameraSettingsSettingVer40, the class that has OfficerCheck and WLAN.
        /// </summary>
        public BodyWornCameraSettingsSettingVer40 BodyWornCameraSettingsVer40 { get; set; }
        public BodyWornCameraSettingsSetting BodyWornCameraSettings { get; set; }
        public DeviceSettingsSetting DeviceSettings { get; set; }
        public TriggerFilterSettingsSetting TriggerFilterSettings { get; set; }
        public UEMS2SettingsSetting UEMS2Settings { get; set; }
        public RecordingSettingsSetting RecordingSettings { get; set; }
        public TriggerSettingsSetting TriggerSettings { get; set; }
        public TimeSettingsSetting TimeSettings { get; set; }
        public DeviceInformationSetting DeviceInformation { get; set; }
        public NetworkSettingsSetting NetworkSettings { get; set; }
        public WirelessSettingsSetting WirelessSettings { get; set; }
        public CameraSettingsSetting CameraSettings { get; set; }
    }

    public class WirelessLANSetting : SettingBase
    {
        public LanMode Mode { get; set; }
        public StaticSetting Static { get; set; }
    }

    /// <summary>
    /// Station and AP are the two places where DataOperation encrypts values on read.
    /// </summary>
    public class WirelessSettingsSetting : SettingBase
    {
        public StationSetting Station { get; set; }
        public APSetting AP { get; set; }
    }

    /// <summary>
    /// RegOnTimer is an enum written every time. BCH is a list created with the block and written
    /// as a BCH element holding one BCH element per non-null entry, each read back as BCHSetting.
    /// </summary>
    public class WLANSettingVer40 : SettingBase
    {
        public RegOnTimer RegOnTimer { get; set; }
        public SettingList<BCHSetting> BCH { get; set; } = new SettingList<BCHSetting>();
    }

}
