/*
 * Declares one disposable contract through which front-end code reads and changes device state:
 * view and playback state, recording and transfer flags, settings objects grouped by category, VPU
 * version checks, and login and officer data. Most categories are get/set properties of their own
 * info types. Network data and the SDK display mode go through methods that return a ResultCode.
 * The generic GetSettings, SetSettings and CloneObject helpers accept any class-typed settings
 * object, and GetSettings also needs a public parameterless constructor because of its new()
 * constraint.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// Extending System.IDisposable means every implementer must supply Dispose, and an instance
    /// can be released with a using statement; nothing here says what Dispose frees.
    /// </summary>
    public interface IDataContainer:System.IDisposable
    {
        /// <summary>
        /// These three methods take no arguments and return void, so a failure in them cannot come
        /// back as a ResultCode the way it does from SetSDKMode or SetNetworkInfo.
        /// </summary>
        void SetLastMemory();
        void ResetSettings();
        void InitState();

        /// <summary>
        /// Typed as object[], so callers must cast each element to the type they expect.
        /// </summary>
        object[] ObjectItems
        {
            get;
            set;
        }

        ViewModeType ViewMode
        {
            get;
            set;
        }

        bool PcSettingVisible
        {
            get;
            set;
        }

        bool BwcUsbModeVisible
        {
            get;
            set;
        }

        VideoResolutionType VideoResolition
        {
            get;
            set;
        }

        VideoStreamType VideoStream
        {
            get;
            set;
        }

        RecordingModeType RecordingMode
        {
            get;
            set;
        }

        bool AutoPowerOffMode
        {
            get;
            set;
        }

        bool IsAutoUpload
        {
            get;
            set;
        }

        bool IsUpdatedFileListViaAutoUpload
        {
            get;
            set;
        }

        LoginPermission IsAdmin
        {
            get;
            set;
        }

        SDKLockType SDKLock
        {
            get;
            set;
        }

        /// <summary>
        /// LPR mode, both shutter speeds, both zoom targets and OldMode have getters only, so
        /// callers cannot change them through this contract.
        /// </summary>
        LPRModeType LPRMode
        {
            get;
        }

        ShutterSpeedValue LPRSutterSpeed
        {
            get;
        }

        ShutterSpeedValue PatrolSutterSpeed
        {
            get;
        }

        int LPRZoomTarget
        {
            get;
        }

        int PatrolZoomTarget
        {
            get;
        }

        bool OldMode
        {
            get;
        }

        /// <summary>
        /// SDKMode is an InternalMode while GetSDKMode and SetSDKMode use DisplayMode, so the
        /// property and the method pair do not exchange values of the same type.
        /// </summary>
        InternalMode SDKMode
        {
            get;
            set;
        }

        DisplayMode GetSDKMode();
        ResultCode SetSDKMode(DisplayMode mode);
        /// <summary>
        /// This overload adds an isforce flag; the one-argument overload leaves that choice to the
        /// implementer.
        /// </summary>
        ResultCode SetSDKMode(DisplayMode mode, bool isforce);

        /// <summary>
        /// VpuVersion can be set directly and is also returned by GetVpuVersion, both as VpuType.
        /// </summary>
        VpuType VpuVersion
        {
            get;      
            set;
        }

        VpuType GetVpuVersion();

        /// <summary>
        /// The IsVer30_… flags are read-only booleans, one per named step. Ver30_Detail and
        /// Ver40_Detail below expose the matching detail objects.
        /// </summary>
        bool IsVer30_12Check
        {
            get;
        }

        bool IsVer30_20Check
        {
            get;
        }

        bool IsVer30_30Check
        {
            get;
        }

        bool IsVer30_40Check
        {
            get;
        }

        bool IsVer30_50Check
        {
            get;
        }

        bool IsVer30_51Check
        {
            get;
        }

        bool IsVer30_60Check
        {
            get;
        }

        bool IsVer30_70Check
        {
            get;
        }

        bool IsVer30_80Check
        {
            get;
        }

        bool IsVer30_90Check
        {
            get;
        }

        bool IsVer30_100Check
        {
            get;
        }


        bool IsVer30_110Check
        {
            get;
        }

        bool IsVer30_120Check
        {
            get;
        }

        bool IsVer30_130Check
        {
            get;
        }

        bool IsVpuVerGet
        {
            get;
        }

        VpuVer30_Detail Ver30_Detail
        {
            get;
        }

        bool IsVPU4000
        {
            get;
        }

        VpuVer40_Detail Ver40_Detail
        {
            get;
        }

        CardInfo CardSlotInfo
        {
            get;
            set;
        }

        bool IsNeedRestore
        {
            get;
            set;
        }

        /// <summary>
        /// The recording, importing, BWC upload, restore and upload flags are read-only. The DVD
        /// and streaming flags that follow can be set by callers.
        /// </summary>
        bool IsRecording
        {
            get;
        }

        bool IsImporting
        {
            get;
        }

        bool IsBWCUploading
        {
            get;
        }

        bool IsRestoring
        {
            get;
        }

        bool IsUploading
        {
            get;
        }

        bool IsDVDBurning
        {
            get;
            set;
        }

        bool IsDVDActive
        {
            get;
            set;
        }

        bool IsActiveDVD
        {
            get;
            set;
        }

        /// <summary>
        /// DVDLastError has a getter only, so callers can read the last DVD result code but not
        /// clear it.
        /// </summary>
        ResultCode DVDLastError
        {
            get;
        }

        bool IsDVDTransferring
        {
            get;
        }

        bool IsStreaming
        {
            get;
            set;
        }

        PlayStateType PlayState
        {
            get;
            set;
        }

        PlaySpeedType PlaySpeed
        {
            get;
            set;
        }

        /// <summary>
        /// The property has the same name as its type. C# resolves StreamFiles to the property or
        /// to the type depending on context, so code in an implementer can use either.
        /// </summary>
        StreamFiles StreamFiles
        {
            get;
            set;
        }
        String PlayingFile 
        {
            get;
            set;
        }

        PlayTimeInfo PlayingDateTimeInfo
        {
            get;
        }

        /// <summary>
        /// Because FileList has a setter, callers can replace the whole list reference.
        /// </summary>
        List<string> FileList
        {
            get;
            set;
        }

        /// <summary>
        /// 昼夜
        /// </summary>
        DayNightViewType DayNightView
        {
            get;
            set;
        }
 
        ConfigApplication ApplicationSettings
        {
            get;
            set;
        }

        OfficerInfo LoginOfficerInfo
        {
            get;
            set;
        }

        /// <summary>
        /// FileOfficerInfo is read-only, while LoginOfficerInfo above it can be set. Both use
        /// OfficerInfo, so one can be passed where the other is expected.
        /// </summary>
        OfficerInfo FileOfficerInfo
        {
            get;
        }

        string BwcCameraId
        {
            get;
        }


        /// <summary>
        /// 映像配分
        /// </summary>
        VideoAllocationInfo VideoAllocationSettings
        {
            get;
            set;
        }

        /// <summary>
        /// 音声配分
        /// </summary>
        AudioAllocationInfo AudioAllocationSettings
        {
            get;
            set;
        }

        /// <summary>
        /// 本体時計
        /// </summary>
        TimeInfo TimeSettings
        {
            get;
            set;
        }

        /// <summary>
        /// カメラ
        /// </summary>
        CameraInfo CameraSettings
        {
            // CameraSettings and CameraModelSettings share the CameraInfo type, so the compiler
            // cannot catch one being assigned where the other was meant.
            get;
            set;
        }

        /// <summary>
        /// カメラメーカー
        /// </summary>
        CameraInfo CameraModelSettings
        {
            get;
            set;
        }

        /// <summary>
        /// 管理者設定
        /// </summary>
        AdminSetInfo AdminSetSettings
        {
            get;
            set;
        }

        /// <summary>
        /// PC設定
        /// </summary>
        PCSetInfo PCSettings
        {
            get;
            set;
        }


        /// <summary>
        /// 記録
        /// </summary>
        RecordInfo RecordSettings
        {
            get;
            set;
        }

        /// <summary>
        /// プログラム記録
        /// </summary>
        ProgramedRecordInfo ProgramedRecordSettings
        {
            get;
            set;
        }

        /// <summary>
        /// レーダーガン
        /// </summary>
        RadarGunInfo RadarGunSettings
        {
            get;
            set;
        }

        /// <summary>
        /// GPS
        /// </summary>
        GPSInfo GPSSettings
        {
            get;
            set;
        }

        /// <summary>
        /// 外部入力
        /// </summary>
        GPIInfo GPISettings
        {
            get;
            set;
        }

        /// <summary>
        /// 外部出力
        /// </summary>
        GPOInfo GPOSettings
        {
            get;
            set;
        }

        /// <summary>
        /// OSD
        /// </summary>
        OSDInfo OSDSettings
        {
            get;
            set;
        }

        /// <summary>
        /// ネットワーク
        /// </summary>
        ResultCode GetNetworkInfo(out NetworkInfo info,bool dhcp);
        /// <summary>
        /// Paired with GetNetworkInfo above. Because its info is an out parameter, the implementer
        /// must assign it on every return path, even a failing one, so callers should check the
        /// ResultCode before using info. The dhcp flag is an input to the get only; the set takes
        /// just the info.
        /// </summary>
        ResultCode SetNetworkInfo(NetworkInfo info);

        /// <summary>
        /// 管理者設定
        /// </summary>
        AdminInfo AdminSettings
        {
            // AdminSettings and the read-only AdminList both have type AdminInfo. AdminSetSettings
            // uses the separate AdminSetInfo type.
            get;
            set;
        }

        /// <summary>
        /// 無線LAN
        /// </summary>
        WLANInfo WLANSettings
        {
            get;
            set;
        }

        /// <summary>
        /// システム情報
        /// </summary>
        SystemInfo SystemInformation
        {
            // SystemInformation has no setter; ClearSystemInfo further down is the only member
            // here that acts on it directly.
            get;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        DefaultInfo DefaultSettings
        {
            get;
            set;
        }

        /// <summary>
        /// 保守
        /// </summary>
        ServiceInfo ServiceInfomation { get; }

        ClassifyTagList ClassifyTags
        {
            get;
            set;
        }

        DefaultClassifyTag DefaultClassify
        {
            get;
            set;
        }

        CFNRule CFNRules
        {
            get;
            set;
        }

        AdminInfo AdminList
        {
            get;
        }

        /// <summary>
        /// BWC
        /// </summary>
        BWCFEInfo BWCSettings
        {
            get;
            set;
        }

        /// <summary>
        /// BWCモード
        /// </summary>
        BWCModeInfo BWCModeSettings
        {
            get;
            set;
        }

        /// <summary>
        /// トリガー（フィルタ）
        /// </summary>
        TriggerFilterInfo TriggerFilterSettings
        {
            get;
            set;
        }

        OfficerNameList OfficerList
        {
            get;
            set;
        }
        
        /// <summary>
        /// Read-only counterpart to the settable OfficerList; both are OfficerNameList.
        /// </summary>
        OfficerNameList OfficerListFromVPU
        {
            get;

        }

        /// <summary>
        /// フィールドリスト取得
        /// </summary>
        FieldList GetFieldList(int fieldNo);

        /// <summary>
        /// The interface fixes no length or value range for this array.
        /// </summary>
        int[] RadarGunSpeedTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// 最後の設定エラーコード
        /// </summary>
        ResultCode SettingLastError
        {
            // The last-error code can be set as well as read, so callers can reset it before an
            // operation.
            get;
            set;
        }

        /// <summary>
        /// 設定の取得
        /// </summary>
        SettingsType GetSettings<SettingsType>(ref SettingsType settings) where SettingsType : class, new();

        /// <summary>
        /// 設定の変更
        /// </summary>
        SettingsType SetSettings<SettingsType>(SettingsType newSettings, SettingsType oldSettings) where SettingsType : class;

        /// <summary>
        /// オブジェクトのクローン
        /// </summary>
        ObjectType CloneObject<ObjectType>(ObjectType obj) where ObjectType : class;

        /// <summary>
        /// VPU操作レベル取得
        /// </summary>
        OperationKind[] GetOperationKind(string settingInfoName);

        /// <summary>
        /// The lower-case name isVpuUR is part of the contract and must be matched exactly by
        /// implementers.
        /// </summary>
        bool isVpuUR
        {
            get;
        }

        bool IsNeedServerIPAddress
        {
            get;
            set;
        }

        bool IsVpuFiveFields
        {
            get;
        }

        bool IsNeedFiveFieldAttibute
        {
            get;
            set;
        }

        /// <summary>
        /// FieldDefault and FieldAttribute are settable string arrays with no length fixed by the
        /// interface; IsNeedFiveFieldAttibute and IsVpuFiveFields above are the related flags.
        /// </summary>
        string[] FieldDefault 
        { 
            get;
            set;
        }

        string[] FieldAttribute 
        { 
            get;
            set;
        }

        bool IsVpuBackgroundRec
        {
            get;
        }

        bool IsVpuVer20_60
        {
            get;
        }

        /// <summary>
        /// The parameter type is written with its full namespace, so it binds to the FESDK VpuType
        /// whatever else is imported.
        /// </summary>
        void ChangeVPUDataContainer(Lorvolin.PRIVATRA.ICV.FESDK.VpuType vpuVersion);

        void ClearSystemInfo();

        /// <summary>
        /// SSD usage is read and written per slot index. The interface sets no valid range for
        /// slot, so bounds depend on the implementer.
        /// </summary>
        SSDUsage GetSSDUsage(int slot);

        void SetSSDUsage(int slot, SSDUsage usage);

        bool IsExistWLAN2Hardware
        {
            get;
        }

        /// <summary>
        /// Takes a ResultCode from the caller and returns nothing, so it reports in a select-file
        /// outcome rather than asking for one.
        /// </summary>
        void SetSelectFileResult(ResultCode res);

        /// <summary>
        /// Read-only, and like StreamFiles it shares its name with its type.
        /// </summary>
        Permission Permission
        {
            get;
        }

        /// <summary>
        /// The init mode is passed as a plain string, so the compiler cannot check its value.
        /// </summary>
        void SetFrontCameraInitMode(string initMode);

        /// <summary>
        /// Both version getters return strings rather than a version type, so any comparison is
        /// left to the caller.
        /// </summary>
        string GetFEVersionInVPU();

        string GetCPVersionInVPU();

        UDEModeInfo UDEModeSettings
        {
            get;
            set;
        }

        /// <summary>
        /// SSDSettings holds the SSDInfo object as a whole, separate from the per-slot SSDUsage
        /// calls above.
        /// </summary>
        SSDInfo SSDSettings
        {
            get;
            set;
        }

        SSLInfo SSLSettings
        {
            get;
            set;
        }

        /// <summary>
        /// The flags from here to the end are read-only, so callers can test these modes but cannot
        /// switch them through this interface.
        /// </summary>
        bool IsVCF41PAvailable
        {
            get;
        }

        /// <summary>
        ///  UEM/SMのアクセス
        /// </summary>
        bool IsUEMSMode
        {
            get;
        }

        bool IsUDEMode
        {
            get;
        }
    }
}
