/*
 * Caches the version 2.5 settings objects of a VPU and exposes each one through an override of the
 * base container's settings properties. Objects arrive in bulk through SetVpuDataInfo, which sorts
 * each by its exact runtime type into a field. They also arrive on demand when a getter passes its
 * field by ref to GetSettings, and getters hand back the result of CloneObject rather than the
 * field itself. Application settings follow a separate path: they are read from and written to the
 * VPU through the controller given to the constructor, and their folder values are kept in step
 * with the base class. The admin and PC settings share on/off flags with the application settings.
 * ResetSettings and ClearSystemInfo empty the cache so that later reads reload.
 */
namespace Lorvolin.PRIVATRA.ICV.FE
{
    using System;
    using System.Linq;
    using System.Windows;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using System.ServiceModel;
    using System.Net.NetworkInformation;
    using Lorvolin.PRIVATRA.ICV.FESDK;

    /// <summary>
    /// Vpu data container ver2.5
    /// </summary>
    class VPUDataContainerVer25 : VPUDataContainer
    {
        #region ''''_variable''''
        /// <summary>
        /// Each Ver25 field below starts as null and stays null until SetInfoData stores a matching
        /// object or a getter's GetSettings call fills it. ResetSettings sets it back to null.
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.AdminSetInfoVer25 _adminSetInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.AudioAllocationInfoVer25 _audioAllocationInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.CameraInfoVer25 _cameraInfo = null;

        /// <summary>
        /// Holds the application settings read from the VPU. It stays null after a failed read, so
        /// each ApplicationSettings get retries the device until one read succeeds.
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.ConfigApplication _configApplication = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.GPIInfoVer25 _gpiInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.GPOInfoVer25 _gpoInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.GPSInfoVer25 _gpsInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.DefaultInfoVer25 _defaultInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.RecordInfoVer25 _recordInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.WLANInfoVer25 _wlanInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.SystemInfoVer25 _systemInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.TimeInfoVer25 _timeInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.VideoAllocationInfoVer25 _videoAllocationInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.PCSetInfoVer25 _pcSetInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.ServiceInfoVer25 _serviceInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.OSDInfoVer25 _osdInfo = null;

        private Lorvolin.PRIVATRA.ICV.FESDK.RadarGunInfoVer25 _radarGunInfo = null;

        /// <summary>
        /// This field is filled by SetInfoData and the ProgramedRecordInfo getter, but
        /// ResetSettings does not clear it.
        /// </summary>
        private ProgramedRecordInfoVer25 _programedRecordInfo = null;
        #endregion ''''_variable''''

        #region ''''_constructor''''
        /// <summary>
        /// Initializes a new instance of the VPUDataContainerVer25 class.
        /// </summary>
        public VPUDataContainerVer25(IICVFEBaseControllerAPI ctrlApiBase)
            : base(ctrlApiBase)
        {
        }
        #endregion ''''_constructor''''

        #region ''''_public method''''
        #region Dispose
        /// <summary>
        /// This is the dispose method.
        /// </summary>
        public override void Dispose()
        {
            // This passes the base class's configApplication member, not the _configApplication
            // field, through the base ApplicationSettings setter.
            base.ApplicationSettings = configApplication;
            return;
        }
        #endregion Dispose

        #region ResetSettings
        /// <summary>
        /// This method reset settings.
        /// </summary>
        public override void ResetSettings()
        {
            // Nulling the fields makes the next read of each property go back through GetSettings
            // with a null reference instead of returning the cached object. With
            // _configApplication null, ApplicationSettings fetches from the VPU again.
            _adminSetInfo = null;
            _audioAllocationInfo = null;
            _cameraInfo = null;
            _configApplication = null;
            _gpiInfo = null;
            _gpoInfo = null;
            _gpsInfo = null;
            _defaultInfo = null;
            _recordInfo = null;
            _wlanInfo = null;
            _systemInfo = null;
            _timeInfo = null;
            _videoAllocationInfo = null;
            _pcSetInfo = null;
            _serviceInfo = null;
            _osdInfo = null;
            _radarGunInfo = null;
            // These members are declared in the base class; SetInfoData fills them from the same
            // object list as the Ver25 fields, so they are cleared here too.
            this.bwcInfo = null;
            this.bwcModeInfo = null;
            this.triggerFilterInfo = null;
            this.udeModeInfo = null;
            this.ssdInfo = null;
            this.sslInfo = null;
        }
        #endregion ResetSettings
        #endregion ''''_public method''''

        public override AdminSetInfo AdminSetSettings
        {
            get
            {
                // The field is passed by ref and also receives the return value. Whatever
                // GetSettings returns replaces the cached object.
                _adminSetInfo = FEUICommonData.dataContainer.GetSettings<AdminSetInfoVer25>(ref _adminSetInfo);
                // set ExportOperation to adminset
                if (_adminSetInfo != null)
                {
                    // ExportOperation is mirrored from the application settings, so reading this
                    // property can trigger the VPU fetch inside the ApplicationSettings getter.
                    // For example, an application ExportOperation of true yields
                    // SwitchValue.Enable here.
                    _adminSetInfo.ExportOperation = (ApplicationSettings.ExportOperation) ? SwitchValue.Enable : SwitchValue.Disable;
                }
                return FEUICommonData.dataContainer.CloneObject<AdminSetInfoVer25>(_adminSetInfo);
            }
            set
            {
                // Get ExportOperatione and set application settings
                if ((value != null) && (this._configApplication != null))
                {
                    // The export flag is copied back only when application settings are already
                    // cached; if _configApplication is still null, the flag is not recorded there.
                    this._configApplication.ExportOperation = (value.ExportOperation == SwitchValue.Enable);
                }
                // The as-cast turns any value that is not an AdminSetInfoVer25, including a base
                // AdminSetInfo, into null before it reaches SetSettings.
                _adminSetInfo = FEUICommonData.dataContainer.SetSettings<AdminSetInfoVer25>(value as AdminSetInfoVer25, _adminSetInfo);
            }
        }

        public override AudioAllocationInfo AudioAllocationSettings
        {
            get
            {
                // The same GetSettings then CloneObject pattern as the other settings properties,
                // with no cross-linking to application settings.
                _audioAllocationInfo = FEUICommonData.dataContainer.GetSettings<AudioAllocationInfoVer25>(ref _audioAllocationInfo);
                return FEUICommonData.dataContainer.CloneObject<AudioAllocationInfoVer25>(_audioAllocationInfo);
            }
            set
            {
                _audioAllocationInfo = FEUICommonData.dataContainer.SetSettings<AudioAllocationInfoVer25>(value as AudioAllocationInfoVer25, _audioAllocationInfo);
            }
        }

        public override CameraInfo CameraSettings
        {
            get
            {
                _cameraInfo = FEUICommonData.dataContainer.GetSettings<CameraInfoVer25>(ref _cameraInfo);
                return FEUICommonData.dataContainer.CloneObject<CameraInfoVer25>(_cameraInfo);
            }
            set
            {
                // A value of another CameraInfo subtype becomes null through the as-cast before
                // SetSettings sees it.
                _cameraInfo = FEUICommonData.dataContainer.SetSettings<CameraInfoVer25>(value as CameraInfoVer25, _cameraInfo);
            }
        }

        public override CameraInfo CameraModelSettings
        {
            get
            {
                // Reads share the same cached camera object as CameraSettings.
                return this.CameraSettings;
            }
            set
            {
                // This bypasses SetSettings and stores the CloneObject result directly; if that
                // result is not a CameraInfoVer25, the as-cast leaves _cameraInfo null.
                _cameraInfo = FEUICommonData.dataContainer.CloneObject<CameraInfo>(value) as CameraInfoVer25;
            }
        }

        public override ConfigApplication ApplicationSettings
        {
            get
            {
                // The device is queried only while no application settings are cached.
                if (this._configApplication == null)
                {
                    // get application setting
                    ResultCode result;
                    VPUSettingData vpuinfo;
                    // The result is accepted only when the call returns ResultCode.OK; any other
                    // code takes the fallback branch.
                    result = Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.VpuControl_ConfigIF_GetVpuInfo(true, this.ctrlApiBase, false, true, out vpuinfo);
                    if (result == ResultCode.OK)
                    {
                        this._configApplication = vpuinfo.ConfigApplication;
                    }
                    else
                    {
                        // Set default application settings in case of Err.
                        ConfigApplication configApplication;
                        // The fallback object is built with the string constructor when
                        // IsVer30_130Check is set and with the parameterless one otherwise.
                        if (FEUICommonData.dataContainer.IsVer30_130Check)
                        {
                            configApplication = new ConfigApplication(string.Empty);
                        }
                        else
                        {
                            configApplication = new ConfigApplication();
                        }

                        // The fallback is marked IsDefault and returned directly without being
                        // cached. The field stays null, so the next get queries the VPU again.
                        configApplication.IsDefault = true;
                        this._configApplication = null;
                        return configApplication;
                    }

                    // take the folders from the base application settings
                    this._configApplication.HDDBufferingFolder = base.ApplicationSettings.HDDBufferingFolder;
                    // The folder paths come from the base application settings, not from the VPU
                    // data, so both versions of the container report the same folders.
                    this._configApplication.SnapshotFolder = base.ApplicationSettings.SnapshotFolder;
                }

                // Callers receive the CloneObject result, not the cached field.
                return FEUICommonData.dataContainer.CloneObject<ConfigApplication>(this._configApplication);
            }
            set
            {
                if (value != null)
                {
                    // The new settings are first sent to the VPU, and they are cached only if the
                    // VPU reports OK. On failure the previously cached settings remain.
                    ResultCode retCode = this.ctrlApiBase.VpuControl_ConfigIF_SetConfigApplicationInfo(value);
                    if (retCode == ResultCode.OK)
                    {
                        this._configApplication = FEUICommonData.dataContainer.CloneObject<ConfigApplication>(value);
                    }

                    if (this.configApplication == null)
                    {
                        //Load base application settings 
                        ConfigApplication tmpConfigApplication = base.ApplicationSettings;
                    }

                    // The folder values are written into the base class's configApplication member
                    // whether or not the VPU call succeeded.
                    this.configApplication.HDDBufferingFolder = value.HDDBufferingFolder;
                    this.configApplication.SnapshotFolder = value.SnapshotFolder;

                    // The updated base object is stored through the base setter, which keeps the
                    // folders that the getter later copies from base.ApplicationSettings.
                    base.ApplicationSettings = this.configApplication;
                }
            }
        }

        public override GPSInfo GPSSettings
        {
            get
            {
                // GPS settings follow the common pattern: refresh through GetSettings, then return
                // a CloneObject result.
                _gpsInfo = FEUICommonData.dataContainer.GetSettings<GPSInfoVer25>(ref _gpsInfo);
                return FEUICommonData.dataContainer.CloneObject<GPSInfoVer25>(_gpsInfo);
            }
            set
            {
                // A value that is not a GPSInfoVer25 reaches SetSettings as null.
                _gpsInfo = FEUICommonData.dataContainer.SetSettings<GPSInfoVer25>(value as GPSInfoVer25, _gpsInfo);
            }
        }

        public override GPIInfo GPISettings
        {
            get
            {
                // GPI settings are cached and returned the same way as the other Ver25 settings.
                _gpiInfo = FEUICommonData.dataContainer.GetSettings<GPIInfoVer25>(ref _gpiInfo);
                return FEUICommonData.dataContainer.CloneObject<GPIInfoVer25>(_gpiInfo);
            }
            set
            {
                _gpiInfo = FEUICommonData.dataContainer.SetSettings<GPIInfoVer25>(value as GPIInfoVer25, _gpiInfo);
            }
        }

        public override GPOInfo GPOSettings
        {
            get
            {
                // GPO settings are cached and returned the same way as the other Ver25 settings.
                _gpoInfo = FEUICommonData.dataContainer.GetSettings<GPOInfoVer25>(ref _gpoInfo);
                return FEUICommonData.dataContainer.CloneObject<GPOInfoVer25>(_gpoInfo);
            }
            set
            {
                _gpoInfo = FEUICommonData.dataContainer.SetSettings<GPOInfoVer25>(value as GPOInfoVer25, _gpoInfo);
            }
        }

        public override DefaultInfo DefaultSettings
        {
            get
            {
                // The default settings object cached here is also the one that
                // SetFrontCameraInitMode edits in place.
                _defaultInfo = FEUICommonData.dataContainer.GetSettings<DefaultInfoVer25>(ref _defaultInfo);
                return FEUICommonData.dataContainer.CloneObject<DefaultInfoVer25>(_defaultInfo);
            }
            set
            {
                _defaultInfo = FEUICommonData.dataContainer.SetSettings<DefaultInfoVer25>(value as DefaultInfoVer25, _defaultInfo);
            }
        }

        public override RecordInfo RecordSettings
        {
            get
            {
                // Record settings are cached and returned the same way as the other Ver25
                // settings.
                _recordInfo = FEUICommonData.dataContainer.GetSettings<RecordInfoVer25>(ref _recordInfo);
                return FEUICommonData.dataContainer.CloneObject<RecordInfoVer25>(_recordInfo);
            }
            set
            {
                _recordInfo = FEUICommonData.dataContainer.SetSettings<RecordInfoVer25>(value as RecordInfoVer25, _recordInfo);
            }
        }

        public override WLANInfo WLANSettings
        {
            get
            {
                // WLAN settings are cached and returned the same way as the other Ver25 settings.
                _wlanInfo = FEUICommonData.dataContainer.GetSettings<WLANInfoVer25>(ref _wlanInfo);
                return FEUICommonData.dataContainer.CloneObject<WLANInfoVer25>(_wlanInfo);
            }
            set
            {
                _wlanInfo = FEUICommonData.dataContainer.SetSettings<WLANInfoVer25>(value as WLANInfoVer25, _wlanInfo);
            }
        }

        /// <summary>
        /// This property is read only here; it is filled by SetInfoData or GetSettings and emptied
        /// by ClearSystemInfo or ResetSettings.
        /// </summary>
        public override SystemInfo SystemInformation
        {
            get 
            {
                _systemInfo = FEUICommonData.dataContainer.GetSettings<SystemInfoVer25>(ref _systemInfo);
                return FEUICommonData.dataContainer.CloneObject<SystemInfoVer25>(_systemInfo);
            }
        }

        public override TimeInfo TimeSettings
        {
            get
            {
                // Time settings are cached and returned the same way as the other Ver25 settings.
                _timeInfo = FEUICommonData.dataContainer.GetSettings<TimeInfoVer25>(ref _timeInfo);
                return FEUICommonData.dataContainer.CloneObject<TimeInfoVer25>(_timeInfo);
            }
            set
            {
                _timeInfo = FEUICommonData.dataContainer.SetSettings<TimeInfoVer25>(value as TimeInfoVer25, _timeInfo);
            }
        }

        public override VideoAllocationInfo VideoAllocationSettings
        {
            get
            {
                // Video allocation settings are cached and returned the same way as the other
                // Ver25 settings.
                _videoAllocationInfo = FEUICommonData.dataContainer.GetSettings<VideoAllocationInfoVer25>(ref _videoAllocationInfo);
                return FEUICommonData.dataContainer.CloneObject<VideoAllocationInfoVer25>(_videoAllocationInfo);
            }
            set
            {
                _videoAllocationInfo = FEUICommonData.dataContainer.SetSettings<VideoAllocationInfoVer25>(value as VideoAllocationInfoVer25, _videoAllocationInfo);
            }
        }

        public override PCSetInfo PCSettings
        {
            get
            {
                _pcSetInfo = FEUICommonData.dataContainer.GetSettings<PCSetInfoVer25>(ref _pcSetInfo);
                // Set guest login to pc setting
                if (_pcSetInfo != null)
                {
                    // GuestLogin is mirrored from the application settings in the same way
                    // ExportOperation is for the admin settings. A true value becomes
                    // SwitchValue.Enable, and reading it may trigger a VPU fetch.
                    _pcSetInfo.GuestLogin = (ApplicationSettings.GuestLogin) ? SwitchValue.Enable : SwitchValue.Disable;
                }
                return FEUICommonData.dataContainer.CloneObject<PCSetInfoVer25>(_pcSetInfo);
            }
            set
            {
                // Get GuestLogin from pc setting and set to application settings
                if ((value != null) && (this._configApplication != null))
                {
                    // The guest login flag is written back only when application settings are
                    // already cached.
                    this._configApplication.GuestLogin = (value.GuestLogin == SwitchValue.Enable);
                }
                _pcSetInfo = FEUICommonData.dataContainer.SetSettings<PCSetInfoVer25>(value as PCSetInfoVer25, _pcSetInfo);
            }
        }

        /// <summary>
        /// This property is read only here and is filled from the object list or through
        /// GetSettings.
        /// </summary>
        public override ServiceInfo ServiceInfomation
        {
            get
            {
                _serviceInfo = FEUICommonData.dataContainer.GetSettings<ServiceInfoVer25>(ref _serviceInfo);
                return FEUICommonData.dataContainer.CloneObject<ServiceInfoVer25>(_serviceInfo);
            }
        }

        public override OSDInfo OSDSettings
        {
            get
            {
                // OSD settings are cached and returned the same way as the other Ver25 settings.
                _osdInfo = FEUICommonData.dataContainer.GetSettings<OSDInfoVer25>(ref _osdInfo);
                return FEUICommonData.dataContainer.CloneObject<OSDInfoVer25>(_osdInfo);
            }
            set
            {
                _osdInfo = FEUICommonData.dataContainer.SetSettings<OSDInfoVer25>(value as OSDInfoVer25, _osdInfo);
            }
        }

        public override RadarGunInfo RadarGunSettings
        {
            get
            {
                // Radar gun settings are cached and returned the same way as the other Ver25
                // settings.
                _radarGunInfo = FEUICommonData.dataContainer.GetSettings<RadarGunInfoVer25>(ref _radarGunInfo);
                return FEUICommonData.dataContainer.CloneObject<RadarGunInfoVer25>(_radarGunInfo);
            }
            set
            {
                _radarGunInfo = FEUICommonData.dataContainer.SetSettings<RadarGunInfoVer25>(value as RadarGunInfoVer25, _radarGunInfo);
            }
        }

        public override ProgramedRecordInfo ProgramedRecordInfo
        {
            get
            {
                // Programmed record settings are cached and returned the same way as the other
                // Ver25 settings.
                _programedRecordInfo = FEUICommonData.dataContainer.GetSettings<ProgramedRecordInfoVer25>(ref _programedRecordInfo);
                return FEUICommonData.dataContainer.CloneObject<ProgramedRecordInfoVer25>(_programedRecordInfo);
            }
            set
            {
                _programedRecordInfo = FEUICommonData.dataContainer.SetSettings<ProgramedRecordInfoVer25>(value as ProgramedRecordInfoVer25, _programedRecordInfo);
            }
        }

        #region ''''_internal method''''
        #region SetVpuDataInfo
        /// <summary>
        /// Set VPU data informations
        /// </summary>
        /// <param name="objList">object list</param>
        public void SetVpuDataInfo(System.Object[] objList)
        {
            // A null array does nothing, and null entries are skipped, so SetInfoData never sees a
            // null object.
            if (objList != null)
            {
                foreach (System.Object obj in objList)
                {
                    if (obj != null)
                    {
                        // Entries are applied in order, so when two objects of the same type
                        // appear, the later one overwrites the earlier.
                        SetInfoData(obj);
                    }
                }
            }
        }
        #endregion SetVpuDataInfo

        #region SetInfoData
        /// <summary>
        /// Set informaiton data
        /// </summary>
        /// <param name="obj">object</param>
        private void SetInfoData(System.Object obj)
        {
            // Matching uses the exact runtime type, so a subclass of a listed type falls through
            // every branch and is ignored. Application settings have no branch here and are never
            // set from this list.
            if (obj.GetType() == typeof(AdminSetInfoVer25))
            {
                this._adminSetInfo = (AdminSetInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(AudioAllocationInfoVer25))
            {
                this._audioAllocationInfo = (AudioAllocationInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(CameraInfoVer25))
            {
                this._cameraInfo = (CameraInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(GPIInfoVer25))
            {
                this._gpiInfo = (GPIInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(GPOInfoVer25))
            {
                this._gpoInfo = (GPOInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(GPSInfoVer25))
            {
                this._gpsInfo = (GPSInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(DefaultInfoVer25))
            {
                this._defaultInfo = (DefaultInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.RecordInfoVer25))
            {
                _recordInfo = (Lorvolin.PRIVATRA.ICV.FESDK.RecordInfoVer25)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.WLANInfoVer25))
            {
                this._wlanInfo = (Lorvolin.PRIVATRA.ICV.FESDK.WLANInfoVer25)obj;
            }
            else if (obj.GetType() == typeof(VideoAllocationInfoVer25))
            {
                this._videoAllocationInfo = (VideoAllocationInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.PCSetInfoVer25))
            {
                this._pcSetInfo = (Lorvolin.PRIVATRA.ICV.FESDK.PCSetInfoVer25)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.OSDInfoVer25))
            {
                this._osdInfo = (Lorvolin.PRIVATRA.ICV.FESDK.OSDInfoVer25)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.RadarGunInfoVer25))
            {
                this._radarGunInfo = (Lorvolin.PRIVATRA.ICV.FESDK.RadarGunInfoVer25)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.ProgramedRecordInfoVer25))
            {
                this._programedRecordInfo = (Lorvolin.PRIVATRA.ICV.FESDK.ProgramedRecordInfoVer25)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.SystemInfoVer25))
            {
                // This entry uses an as-cast; after the exact type check it yields the same object
                // that a direct cast would.
                this._systemInfo = obj as Lorvolin.PRIVATRA.ICV.FESDK.SystemInfoVer25;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.ServiceInfoVer25))
            {
                this._serviceInfo = (Lorvolin.PRIVATRA.ICV.FESDK.ServiceInfoVer25) obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.TimeInfoVer25))
            {
                this._timeInfo = (Lorvolin.PRIVATRA.ICV.FESDK.TimeInfoVer25)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo))
            {
                // From here on the objects go into members declared in the base class rather than
                // Ver25 fields.
                this.bwcInfo = (Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.BWCModeInfo))
            {
                this.bwcModeInfo = (Lorvolin.PRIVATRA.ICV.FESDK.BWCModeInfo)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.TriggerFilterInfo))
            {
                this.triggerFilterInfo = (Lorvolin.PRIVATRA.ICV.FESDK.TriggerFilterInfo)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.UDEModeInfo))
            {
                this.udeModeInfo = (Lorvolin.PRIVATRA.ICV.FESDK.UDEModeInfo)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.SSLInfo))
            {
                this.sslInfo = (SSLInfo)obj;
            }
            else if (obj.GetType() == typeof(Lorvolin.PRIVATRA.ICV.FESDK.SSDInfo))
            {
                this.ssdInfo = (Lorvolin.PRIVATRA.ICV.FESDK.SSDInfo)obj;
            }
            // An object whose type matches no branch is dropped without any error.
            return;
        }
        #endregion SetInfoData
        #endregion ''''_internal method''''

        #region ClearSystemInfo
        /// <summary>
        /// This method clear system info
        /// </summary>
        public override void ClearSystemInfo()
        {
            // Only the system information is dropped; the next SystemInformation read passes null
            // to GetSettings.
            this._systemInfo = null;
            return;
        }
        #endregion ClearSystemInfo

        #region SetFrontCameraInitMode
        /// <summary>
        /// This method set front camera initialize mode to default info
        /// </summary>
        /// <param name="initMode">init mode</param>
        public void SetFrontCameraInitMode(string initMode)
        {
            // Check init mode is null or empty.
            if (string.IsNullOrEmpty(initMode))
            {
                // A null or empty mode leaves the default settings untouched.
                return;
            }

            // check default info is null
            if (this._defaultInfo == null)
            {
                // The mode can only be applied after default settings are cached, either through
                // SetVpuDataInfo or a DefaultSettings read; otherwise the call is ignored.
                return;
            }

            // Starting from the current mode means that unrecognised inputs write back the same
            // value.
            Lorvolin.PRIVATRA.ICV.FESDK.InitNightViewMode nightViewMode = this._defaultInfo.NightViewMode;

            // set night view mode by init mode
            switch (initMode)
            {
                // Example: "3" sets Night and "LAST" sets Last. Other inputs, such as "2", hit
                // default and keep the existing mode.
                case "0":
                    nightViewMode = Lorvolin.PRIVATRA.ICV.FESDK.InitNightViewMode.Off;
                    break;
                case "1":
                    nightViewMode = Lorvolin.PRIVATRA.ICV.FESDK.InitNightViewMode._1;
                    break;
                case "3":
                    nightViewMode = Lorvolin.PRIVATRA.ICV.FESDK.InitNightViewMode.Night;
                    break;
                case "4":
                    nightViewMode = Lorvolin.PRIVATRA.ICV.FESDK.InitNightViewMode.SuperD;
                    break;
                case "LAST":
                    nightViewMode = Lorvolin.PRIVATRA.ICV.FESDK.InitNightViewMode.Last;
                    break;
                default:
                    break;
            }

            // The cached object is changed in place without SetSettings, so the new mode is seen
            // by the next DefaultSettings read.
            this._defaultInfo.NightViewMode = nightViewMode;
        }
        #endregion SetFrontCameraInitMode
    }
}
