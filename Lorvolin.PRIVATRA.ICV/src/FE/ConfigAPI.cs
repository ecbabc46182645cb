/*
 * Passes each viewer setting's get and set straight through to the base controller API's matching
 * VpuControl_ConfigIF_ call. Nothing is cached, checked or converted on this side. Many settings
 * have both a plain method and a Ver25 method taking a different type, and the caller chooses
 * which one to call. Every method returns the controller's ResultCode unchanged, and a get's out
 * value is whatever the controller writes to it. The controller is held from construction for the
 * object's life.
 */
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// ビューワ設定点data管理クラス
    /// 各設定の取得・設定を基本制御API(VpuControl_ConfigIF_*)へ渡す
    /// </summary>
    public class ConfigAPI : IConfigAPI
    {
        /// <summary>
        /// Set only by the constructor and never replaced. A null passed in is not checked there;
        /// it surfaces as a NullReferenceException on the first call.
        /// </summary>
        private IICVFEBaseControllerAPI ctrlApiBase;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ctrlApiBase">基本制御API</param>
        public ConfigAPI(IICVFEBaseControllerAPI ctrlApiBase)
        {
            // No call is made to the controller here, so building a ConfigAPI has no effect on the
            // device side.
            this.ctrlApiBase = ctrlApiBase;
        }

        /// <summary>
        /// AdminInfo has no Ver25 pair and is a separate setting from AdminSetInfo, with its own
        /// controller calls.
        /// </summary>
        public ResultCode SetAdminInfo(AdminInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetAdminInfo(info);
        }

        /// <summary>
        /// The out value comes only from the controller; this wrapper adds no default, so read info
        /// only after checking the returned code.
        /// </summary>
        public ResultCode GetAdminInfo(out AdminInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetAdminInfo(out info);
        }

        /// <summary>
        /// PCSetInfo and PCSetInfoVer25 are distinct types, and nothing here converts between them,
        /// so a caller holding one kind must call the matching method.
        /// </summary>
        public ResultCode SetPCSetInfo(PCSetInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetPCSetInfo(info);
        }

        public ResultCode SetPCSetInfoVer25(PCSetInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetPCSetInfoVer25(info);
        }

        public ResultCode GetPCSetInfo(out PCSetInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetPCSetInfo(out info);
        }

        /// <summary>
        /// The Ver25 getter fills a PCSetInfoVer25 through its own controller call; it never goes
        /// through GetPCSetInfo.
        /// </summary>
        public ResultCode GetPCSetInfoVer25(out PCSetInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetPCSetInfoVer25(out info);
        }

        /// <summary>
        /// The plain AdminSetInfo and its Ver25 variant go to two different controller calls.
        /// </summary>
        public ResultCode SetAdminSetInfo(AdminSetInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetAdminSetInfo(info);
        }

        public ResultCode GetAdminSetInfo(out AdminSetInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetAdminSetInfo(out info);
        }

        public ResultCode SetAdminSetInfoVer25(AdminSetInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetAdminSetInfoVer25(info);
        }

        public ResultCode GetAdminSetInfoVer25(out AdminSetInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetAdminSetInfoVer25(out info);
        }

        /// <summary>
        /// Set and Get are independent calls; a Get made right after a Set returns what the
        /// controller reports, not a value kept in this object.
        /// </summary>
        public ResultCode SetVideoAllocationInfo(VideoAllocationInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetVideoAllocationInfo(info);
        }

        public ResultCode GetVideoAllocationInfo(out VideoAllocationInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetVideoAllocationInfo(out info);
        }

        public ResultCode SetVideoAllocationInfoVer25(VideoAllocationInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetVideoAllocationInfoVer25(info);
        }

        public ResultCode GetVideoAllocationInfoVer25(out VideoAllocationInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetVideoAllocationInfoVer25(out info);
        }

        /// <summary>
        /// Audio allocation follows the same pattern as video allocation: a plain type and a Ver25
        /// type, each with its own getter and setter.
        /// </summary>
        public ResultCode SetAudioAllocationInfo(AudioAllocationInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetAudioAllocationInfo(info);
        }

        public ResultCode GetAudioAllocationInfo(out AudioAllocationInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetAudioAllocationInfo(out info);
        }

        public ResultCode SetAudioAllocationInfoVer25(AudioAllocationInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetAudioAllocationInfoVer25(info);
        }

        public ResultCode GetAudioAllocationInfoVer25(out AudioAllocationInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetAudioAllocationInfoVer25(out info);
        }

        /// <summary>
        /// The time structure is forwarded as given; this wrapper does no range check on its
        /// fields.
        /// </summary>
        public ResultCode SetTimeInfo(TimeInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetTimeInfo(info);
        }

        public ResultCode GetTimeInfo(out TimeInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetTimeInfo(out info);
        }

        public ResultCode SetTimeInfoVer25(TimeInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetTimeInfoVer25(info);
        }

        public ResultCode GetTimeInfoVer25(out TimeInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetTimeInfoVer25(out info);
        }

        /// <summary>
        /// Camera settings pass through unchanged; any failure comes back only through the
        /// ResultCode, and nothing is thrown here by design.
        /// </summary>
        public ResultCode SetCameraInfo(CameraInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetCameraInfo(info);
        }

        public ResultCode GetCameraInfo(out CameraInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetCameraInfo(out info);
        }

        public ResultCode SetCameraInfoVer25(CameraInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetCameraInfoVer25(info);
        }

        public ResultCode GetCameraInfoVer25(out CameraInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetCameraInfoVer25(out info);
        }

        /// <summary>
        /// The plain and Ver25 record settings are not kept in step by this class; each call
        /// affects only the controller call it names.
        /// </summary>
        public ResultCode SetRecordInfo(RecordInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetRecordInfo(info);
        }

        public ResultCode GetRecordInfo(out RecordInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetRecordInfo(out info);
        }

        public ResultCode SetRecordInfoVer25(RecordInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetRecordInfoVer25(info);
        }

        public ResultCode GetRecordInfoVer25(out RecordInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetRecordInfoVer25(out info);
        }

        /// <summary>
        /// Radar gun settings have the plain and Ver25 pairs; the type of the argument alone
        /// selects the controller call.
        /// </summary>
        public ResultCode SetRadarGunInfo(RadarGunInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetRadarGunInfo(info);
        }

        public ResultCode GetRadarGunInfo(out RadarGunInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetRadarGunInfo(out info);
        }

        public ResultCode SetRadarGunInfoVer25(RadarGunInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetRadarGunInfoVer25(info);
        }

        public ResultCode GetRadarGunInfoVer25(out RadarGunInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetRadarGunInfoVer25(out info);
        }

        /// <summary>
        /// GPS settings are forwarded as given, so a caller must fill every field it needs before
        /// calling Set.
        /// </summary>
        public ResultCode SetGPSInfo(GPSInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetGPSInfo(info);
        }

        public ResultCode GetGPSInfo(out GPSInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetGPSInfo(out info);
        }

        public ResultCode SetGPSInfoVer25(GPSInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetGPSInfoVer25(info);
        }

        public ResultCode GetGPSInfoVer25(out GPSInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetGPSInfoVer25(out info);
        }

        /// <summary>
        /// GPI and GPO settings are separate pairs, each with plain and Ver25 variants.
        /// </summary>
        public ResultCode SetGPIInfo(GPIInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetGPIInfo(info);
        }

        public ResultCode GetGPIInfo(out GPIInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetGPIInfo(out info);
        }

        public ResultCode SetGPIInfoVer25(GPIInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetGPIInfoVer25(info);
        }

        public ResultCode GetGPIInfoVer25(out GPIInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetGPIInfoVer25(out info);
        }

        public ResultCode SetGPOInfo(GPOInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetGPOInfo(info);
        }

        public ResultCode GetGPOInfo(out GPOInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetGPOInfo(out info);
        }

        public ResultCode SetGPOInfoVer25(GPOInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetGPOInfoVer25(info);
        }

        public ResultCode GetGPOInfoVer25(out GPOInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetGPOInfoVer25(out info);
        }

        /// <summary>
        /// OSD settings pass straight through; a Get returns the controller's current values, not
        /// those of the last Set made through this object.
        /// </summary>
        public ResultCode SetOSDInfo(OSDInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetOSDInfo(info);
        }

        public ResultCode GetOSDInfo(out OSDInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetOSDInfo(out info);
        }

        public ResultCode SetOSDInfoVer25(OSDInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetOSDInfoVer25(info);
        }

        public ResultCode GetOSDInfoVer25(out OSDInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetOSDInfoVer25(out info);
        }

        /// <summary>
        /// For WLAN, Default and ProgramedRecord the setters are declared before the getters; the
        /// calls behave the same as the other pairs.
        /// </summary>
        public ResultCode SetWLANInfo(WLANInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetWLANInfo(info);
        }

        public ResultCode SetWLANInfoVer25(WLANInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetWLANInfoVer25(info);
        }

        public ResultCode GetWLANInfo(out WLANInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetWLANInfo(out info);
        }

        public ResultCode GetWLANInfoVer25(out WLANInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetWLANInfoVer25(out info);
        }

        /// <summary>
        /// Default settings have their own plain and Ver25 calls, like the other pairs.
        /// </summary>
        public ResultCode SetDefaultInfo(DefaultInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetDefaultInfo(info);
        }

        public ResultCode SetDefaultInfoVer25(DefaultInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetDefaultInfoVer25(info);
        }

        public ResultCode GetDefaultInfo(out DefaultInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetDefaultInfo(out info);
        }

        public ResultCode GetDefaultInfoVer25(out DefaultInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetDefaultInfoVer25(out info);
        }

        /// <summary>
        /// Programmed-record settings are forwarded as given, in either their plain or Ver25 form.
        /// </summary>
        public ResultCode SetProgramedRecordInfo(ProgramedRecordInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetProgramedRecordInfo(info);
        }

        public ResultCode SetProgramedRecordInfoVer25(ProgramedRecordInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetProgramedRecordInfoVer25(info);
        }

        public ResultCode GetProgramedRecordInfo(out ProgramedRecordInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetProgramedRecordInfo(out info);
        }

        public ResultCode GetProgramedRecordInfoVer25(out ProgramedRecordInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetProgramedRecordInfoVer25(out info);
        }

        /// <summary>
        /// System information can only be read: this class has no setter for it, in either the
        /// plain or the Ver25 form.
        /// </summary>
        public ResultCode GetSystemInfo(out SystemInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetSystemInfo(out info);
        }

        public ResultCode GetSystemInfoVer25(out SystemInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetSystemInfoVer25(out info);
        }

        /// <summary>
        /// Service information is also get-only, in a plain and a Ver25 form.
        /// </summary>
        public ResultCode GetServiceInfo(out ServiceInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetServiceInfo(out info);
        }

        public ResultCode GetServiceInfoVer25(out ServiceInfoVer25 info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetServiceInfoVer25(out info);
        }

        /// <summary>
        /// From here on each setting has a single type with no Ver25 variant, and its getter comes
        /// before its setter.
        /// </summary>
        public ResultCode GetBWCFEInfo(out BWCFEInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetBWCFEInfo(out info);
        }

        public ResultCode SetBWCFEInfo(BWCFEInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetBWCFEInfo(info);
        }

        /// <summary>
        /// BWC mode information is a separate setting from BWCFEInfo, with its own controller
        /// calls.
        /// </summary>
        public ResultCode GetBWCModeInfo(out BWCModeInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetBWCModeInfo(out info);
        }

        public ResultCode SetBWCModeInfo(BWCModeInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetBWCModeInfo(info);
        }

        /// <summary>
        /// Trigger filter settings go out and come back in the one TriggerFilterInfo type.
        /// </summary>
        public ResultCode GetTriggerFilterInfo(out TriggerFilterInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetTriggerFilterInfo(out info);
        }

        public ResultCode SetTriggerFilterInfo(TriggerFilterInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetTriggerFilterInfo(info);
        }

        public ResultCode GetNetworkInfo(out NetworkInfo info)
        {
            // The only wrapper that adds an argument: it always passes false as the controller's
            // first parameter, so users of IConfigAPI can't ask for the other value.
            return this.ctrlApiBase.VpuControl_ConfigIF_GetNetworkInfo(false, out info);
        }

        public ResultCode SetNetworkInfo(NetworkInfo info)
        {
            // The setter takes no such flag; only the structure is forwarded.
            return this.ctrlApiBase.VpuControl_ConfigIF_SetNetworkInfo(info);
        }

        /// <summary>
        /// UDE mode settings use a single UDEModeInfo type for both reading and writing.
        /// </summary>
        public ResultCode GetUDEModeInfo(out UDEModeInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetUDEModeInfo(out info);
        }

        public ResultCode SetUDEModeInfo(UDEModeInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetUDEModeInfo(info);
        }

        /// <summary>
        /// SSD settings are read and written through the SSDInfo type.
        /// </summary>
        public ResultCode GetSSDInfo(out SSDInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetSSDInfo(out info);
        }

        public ResultCode SetSSDInfo(SSDInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetSSDInfo(info);
        }

        /// <summary>
        /// SSL settings go through the same pass-through as the rest, with no handling of their
        /// contents in this class.
        /// </summary>
        public ResultCode GetSSLInfo(out SSLInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_GetSSLInfo(out info);
        }

        public ResultCode SetSSLInfo(SSLInfo info)
        {
            return this.ctrlApiBase.VpuControl_ConfigIF_SetSSLInfo(info);
        }

    }
}
