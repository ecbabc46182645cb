/*
 * Collects the settings blocks read from a VPU into one object, with one field per block, each
 * exposed through a get/set property that has no logic of its own. Callers fill the properties in
 * any order, and any block left unassigned stays null. ToList then flattens all 28 properties into
 * an object array with a fixed index per block, the form a consumer reads by position. The class
 * has no locking of its own, so an instance shared across threads gets no protection from it.
 */
using System.Collections.Generic;
using System.Linq;

#region Using Directives
using Lorvolin.PRIVATRA.ICV.COMMON;
#endregion

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPUから取得した設定内容を保持するデータクラス.
    /// </summary>
    public class VPUSettingData
    {
        #region フィールド変数
        /// <summary>
        /// Each field holds one block of settings read from the unit. Every field starts as null
        /// until a caller assigns it.
        /// </summary>
        private AdminSetInfoVer25 _adminSetInfo;
        /// <summary>
        /// Field order from here down matches the entry order in ToList, so this list also maps
        /// array indices: _adminSetInfo is index 0 and _audioAllocationInfo is index 1. Keep the
        /// fields and the ToList entries aligned when adding a block.
        /// </summary>
        private AudioAllocationInfoVer25 _audioAllocationInfo;
        private CameraInfoVer25 _cameraInfo;
        private ConfigApplication _configApplication;
        private GPIInfoVer25 _gPIInfo;
        private GPOInfoVer25 _gPOInfo;
        private GPSInfoVer25 _gPSInfo;
        private DefaultInfoVer25 _defaultInfo;
        private RecordInfoVer25 _recordInfo;
        private WLANInfoVer25 _wLANInfo;
        private SystemInfoVer25 _systemInfo;
        private TimeInfoVer25 _timeInfo;
        private VideoAllocationInfoVer25 _videoAllocationInfo;
        private PCSetInfoVer25 _pCSetInfo;
        private ServiceInfoVer25 _serviceInfo;
        private OSDInfoVer25 _oSDInfo;
        private RadarGunInfoVer25 _radarGunInfo;
        private ProgramedRecordInfoVer25 _programedRecordInfo;
        private NetworkInfoVer25 _networkInfo;
        /// <summary>
        /// _officerInfo lands at index 19 in ToList, the last single settings block before the two
        /// string arrays.
        /// </summary>
        private OfficerInfo _officerInfo;
        /// <summary>
        /// Plain string arrays with no length or content checks. They are stored and returned as
        /// the same array reference, so changes a caller makes to the array show up here.
        /// </summary>
        private string[] _fieldAttribute;
        /// <summary>
        /// _fieldDefault sits at index 21 of ToList, right after _fieldAttribute at index 20.
        /// Nothing in this class ties the lengths of the two arrays together.
        /// </summary>
        private string[] _fieldDefault;
        /// <summary>
        /// The six blocks from _bwcFeInfo down take ToList indices 22 through 27, with _sslInfo
        /// last at 27.
        /// </summary>
        private BWCFEInfo _bwcFeInfo;
        private BWCModeInfo _bwcModeInfo;
        private TriggerFilterInfo _triggerFilterInfo;
        private UDEModeInfo _udeModeInfo;
        private SSDInfo _ssdInfo;
        private SSLInfo _sslInfo;
        #endregion

        #region プロパティ
        /// <summary>
        /// All properties are plain pass-through accessors with no validation and no locking. Any
        /// value, including null, is accepted.
        /// </summary>
        public AdminSetInfoVer25 AdminSetInfo
        {
            get { return this._adminSetInfo; }
            // Assigning null clears the block, but ToList still emits its slot at index 0, now
            // holding null.
            set { this._adminSetInfo = value; }
        }
        public AudioAllocationInfoVer25 AudioAllocationInfo
        {
            get { return this._audioAllocationInfo; }
            set { this._audioAllocationInfo = value; }
        }
        public CameraInfoVer25 CameraInfo
        {
            get { return this._cameraInfo; }
            set { this._cameraInfo = value; }
        }
        public ConfigApplication ConfigApplication
        {
            get { return this._configApplication; }
            set { this._configApplication = value; }
        }
        public GPIInfoVer25 GPIInfo
        {
            get { return this._gPIInfo; }
            set { this._gPIInfo = value; }
        }
        public GPOInfoVer25 GPOInfo
        {
            get { return this._gPOInfo; }
            set { this._gPOInfo = value; }
        }
        public GPSInfoVer25 GPSInfo
        {
            get { return this._gPSInfo; }
            set { this._gPSInfo = value; }
        }
        public DefaultInfoVer25 DefaultInfo
        {
            get { return this._defaultInfo; }
            set { this._defaultInfo = value; }
        }
        /// <summary>
        /// RecordInfo is index 8 in ToList, between DefaultInfo at 7 and WLANInfo at 9.
        /// </summary>
        public RecordInfoVer25 RecordInfo
        {
            get { return this._recordInfo; }
            set { this._recordInfo = value; }
        }
        public WLANInfoVer25 WLANInfo
        {
            get { return this._wLANInfo; }
            set { this._wLANInfo = value; }
        }
        public SystemInfoVer25 SystemInfo
        {
            get { return this._systemInfo; }
            set { this._systemInfo = value; }
        }
        public TimeInfoVer25 TimeInfo
        {
            get { return this._timeInfo; }
            set { this._timeInfo = value; }
        }
        /// <summary>
        /// VideoAllocationInfo is index 12 in ToList, while AudioAllocationInfo is index 1, so the
        /// two allocation blocks are not next to each other in the array.
        /// </summary>
        public VideoAllocationInfoVer25 VideoAllocationInfo
        {
            get { return this._videoAllocationInfo; }
            set { this._videoAllocationInfo = value; }
        }
        public PCSetInfoVer25 PCSetInfo
        {
            get { return this._pCSetInfo; }
            set { this._pCSetInfo = value; }
        }
        public ServiceInfoVer25 ServiceInfo
        {
            get { return this._serviceInfo; }
            set { this._serviceInfo = value; }
        }
        public OSDInfoVer25 OSDInfo
        {
            get { return this._oSDInfo; }
            set { this._oSDInfo = value; }
        }
        public RadarGunInfoVer25 RadarGunInfo
        {
            get { return this._radarGunInfo; }
            set { this._radarGunInfo = value; }
        }
        /// <summary>
        /// ProgramedRecordInfo is index 17 in ToList. Renaming the property would affect callers
        /// that use the name, but not ToList's positions, which depend only on entry order.
        /// </summary>
        public ProgramedRecordInfoVer25 ProgramedRecordInfo
        {
            get { return this._programedRecordInfo; }
            set { this._programedRecordInfo = value; }
        }
        public NetworkInfoVer25 NetworkInfo
        {
            get { return this._networkInfo; }
            set { this._networkInfo = value; }
        }
        public OfficerInfo OfficerInfo
        {
            get { return this._officerInfo; }
            set { this._officerInfo = value; }
        }
        /// <summary>
        /// Returns the same array the setter stored, and ToList places that same array at index 20.
        /// </summary>
        public string[] FieldAttribute
        {
            get { return this._fieldAttribute; }
            set { this._fieldAttribute = value; }
        }
        public string[] FieldDefault
        {
            get { return this._fieldDefault; }
            // The setter keeps whatever array arrives, including null or an array whose length
            // differs from FieldAttribute.
            set { this._fieldDefault = value; }
        }
        /// <summary>
        /// The property is BWCFEInfo, but its backing field is _bwcFeInfo with different casing, so
        /// search for both spellings when tracing uses.
        /// </summary>
        public BWCFEInfo BWCFEInfo
        {
            get { return this._bwcFeInfo; }
            set { this._bwcFeInfo = value; }
        }
        public BWCModeInfo BWCModeInfo
        {
            get { return this._bwcModeInfo; }
            set { this._bwcModeInfo = value; }
        }
        public TriggerFilterInfo TriggerFilterInfo
        {
            get { return this._triggerFilterInfo; }
            set { this._triggerFilterInfo = value; }
        }
        public UDEModeInfo UDEModeInfo
        {
            get { return this._udeModeInfo; }
            set { this._udeModeInfo = value; }
        }
        public SSDInfo SSDInfo
        {
            get { return this._ssdInfo; }
            set { this._ssdInfo = value; }
        }
        public SSLInfo SSLInfo
        {
            get { return this._sslInfo; }
            // Setting SSLInfo fills the last slot of the array ToList returns, index 27 of 28. A
            // block appended after it would become index 28 and leave all earlier positions
            // unchanged.
            set { this._sslInfo = value; }
        }
        #endregion
        #region メソッド
        /// <summary>
        /// オブジェクトリストを返す.
        /// </summary>
        /// <returns>オブジェクトリスト</returns>
        public object[] ToList()
        {
            // The entries follow a fixed order. A consumer that reads the result by position
            // depends on this order, so insert new entries only at the end. Null properties stay
            // in the array as null entries, so its length never depends on which settings were
            // assigned.
            return new List<object>()
            {
                AdminSetInfo, 
                AudioAllocationInfo, 
                CameraInfo, 
                ConfigApplication, 
                GPIInfo, 
                GPOInfo, 
                GPSInfo, 
                DefaultInfo, 
                RecordInfo, 
                WLANInfo, 
                SystemInfo, 
                TimeInfo, 
                VideoAllocationInfo, 
                PCSetInfo, 
                ServiceInfo, 
                OSDInfo, 
                RadarGunInfo, 
                ProgramedRecordInfo, 
                NetworkInfo, 
                OfficerInfo, 
                FieldAttribute,
                FieldDefault,
                BWCFEInfo,
                BWCModeInfo,
                TriggerFilterInfo,
                UDEModeInfo,
                SSDInfo,
                SSLInfo
            }.ToArray();
        }
        #endregion
    }
}
