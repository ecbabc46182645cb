using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// ビューワ設定点data管理クラスSDKインターフェース
    /// </summary>
    public interface IConfigAPI
    {
        /// <summary>
        /// 管理情報を設定
        /// </summary>
        /// <param name="info">設定管理情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetAdminInfo(AdminInfo info);
        /// <summary>
        /// 管理情報を取得
        /// </summary>
        /// <param name="info">設定管理情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetAdminInfo(out AdminInfo info);
        /// <summary>
        /// ビューワ設定情報を設定
        /// </summary>
        /// <param name="info">ビューワ設定情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetPCSetInfo(PCSetInfo info);
        /// <summary>
        /// Ver25 methods come in pairs with the unversioned methods, each taking its own info type;
        /// a caller picks the pair that matches its type.
        /// </summary>
        ResultCode SetPCSetInfoVer25(PCSetInfoVer25 info);
        /// <summary>
        /// ビューワ設定情報を取得
        /// </summary>
        /// <param name="info">ビューワ設定情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetPCSetInfo(out PCSetInfo info);
        /// <summary>
        /// Ver25 getter; fills a PCSetInfoVer25, not a PCSetInfo.
        /// </summary>
        ResultCode GetPCSetInfoVer25(out PCSetInfoVer25 info);
        /// <summary>
        /// 設定Priority情報を設定
        /// </summary>
        /// <param name="info">設定Priority情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetAdminSetInfo(AdminSetInfo info);
        /// <summary>
        /// 設定Priority情報を取得
        /// </summary>
        /// <param name="info">設定Priority情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetAdminSetInfo(out AdminSetInfo info);
        /// <summary>
        /// The Ver25 Set and Get must be used as a pair so the info type matches on both sides.
        /// </summary>
        ResultCode SetAdminSetInfoVer25(AdminSetInfoVer25 info);
        ResultCode GetAdminSetInfoVer25(out AdminSetInfoVer25 info);
        /// <summary>
        /// 映像アロケーション情報を設定
        /// </summary>
        /// <param name="info">映像アロケーション情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetVideoAllocationInfo(VideoAllocationInfo info);
        /// <summary>
        /// 映像アロケーション情報を取得
        /// </summary>
        /// <param name="info">映像アロケーション情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetVideoAllocationInfo(out VideoAllocationInfo info);
        /// <summary>
        /// Takes VideoAllocationInfoVer25; the unversioned SetVideoAllocationInfo takes the other
        /// type.
        /// </summary>
        ResultCode SetVideoAllocationInfoVer25(VideoAllocationInfoVer25 info);
        /// <summary>
        /// The out parameter has to be assigned before this returns, whatever the ResultCode.
        /// </summary>
        ResultCode GetVideoAllocationInfoVer25(out VideoAllocationInfoVer25 info);
        /// <summary>
        /// 音声アロケーション情報を設定
        /// </summary>
        /// <param name="info">音声アロケーション情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetAudioAllocationInfo(AudioAllocationInfo info);
        /// <summary>
        /// 音声アロケーション情報を取得
        /// </summary>
        /// <param name="info">音声アロケーション情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetAudioAllocationInfo(out AudioAllocationInfo info);
        /// <summary>
        /// Same pairing rule applies to the audio allocation settings.
        /// </summary>
        ResultCode SetAudioAllocationInfoVer25(AudioAllocationInfoVer25 info);
        ResultCode GetAudioAllocationInfoVer25(out AudioAllocationInfoVer25 info);
        /// <summary>
        /// 時間設定情報を設定
        /// </summary>
        /// <param name="info">時間設定情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetTimeInfo(TimeInfo info);
        /// <summary>
        /// 時間設定情報を取得
        /// </summary>
        /// <param name="info">時間設定情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetTimeInfo(out TimeInfo info);
        /// <summary>
        /// Ver25 setter for the time settings, paired with GetTimeInfoVer25.
        /// </summary>
        ResultCode SetTimeInfoVer25(TimeInfoVer25 info);
        ResultCode GetTimeInfoVer25(out TimeInfoVer25 info);
        /// <summary>
        /// カメラ情報を設定
        /// </summary>
        /// <param name="info">カメラ情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetCameraInfo(CameraInfo info);
        /// <summary>
        /// カメラ情報を取得
        /// </summary>
        /// <param name="info">カメラ情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetCameraInfo(out CameraInfo info);
        /// <summary>
        /// Ver25 pair for the camera settings; it uses CameraInfoVer25 throughout.
        /// </summary>
        ResultCode SetCameraInfoVer25(CameraInfoVer25 info);
        ResultCode GetCameraInfoVer25(out CameraInfoVer25 info);
        /// <summary>
        /// 録画情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetRecordInfo(RecordInfo info);
        /// <summary>
        /// 録画情報を取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetRecordInfo(out RecordInfo info);
        /// <summary>
        /// Ver25 pair for the recording settings.
        /// </summary>
        ResultCode SetRecordInfoVer25(RecordInfoVer25 info);
        ResultCode GetRecordInfoVer25(out RecordInfoVer25 info);
        /// <summary>
        /// レーダーGun情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetRadarGunInfo(RadarGunInfo info);
        /// <summary>
        /// レーダーGun情報を取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetRadarGunInfo(out RadarGunInfo info);
        /// <summary>
        /// Ver25 pair for the radar gun settings.
        /// </summary>
        ResultCode SetRadarGunInfoVer25(RadarGunInfoVer25 info);
        ResultCode GetRadarGunInfoVer25(out RadarGunInfoVer25 info);
        /// <summary>
        /// GPS情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetGPSInfo(GPSInfo info);
        /// <summary>
        /// GPS情報を取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetGPSInfo(out GPSInfo info);
        /// <summary>
        /// Ver25 pair for the GPS settings.
        /// </summary>
        ResultCode SetGPSInfoVer25(GPSInfoVer25 info);
        ResultCode GetGPSInfoVer25(out GPSInfoVer25 info);
        /// <summary>
        /// GPIO情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetGPIInfo(GPIInfo info);
        /// <summary>
        /// GPIO情報を取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetGPIInfo(out GPIInfo info);
        /// <summary>
        /// The GPI methods back the GPIO settings; GPO has its own set below.
        /// </summary>
        ResultCode SetGPIInfoVer25(GPIInfoVer25 info);
        ResultCode GetGPIInfoVer25(out GPIInfoVer25 info);
        /// <summary>
        /// GPO情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetGPOInfo(GPOInfo info);
        /// <summary>
        /// GPO情報を取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetGPOInfo(out GPOInfo info);
        /// <summary>
        /// Ver25 pair for the GPO settings.
        /// </summary>
        ResultCode SetGPOInfoVer25(GPOInfoVer25 info);
        ResultCode GetGPOInfoVer25(out GPOInfoVer25 info);
        /// <summary>
        /// OSD情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetOSDInfo(OSDInfo info);
        /// <summary>
        /// OSD情報を取得
        /// </summary>
        /// <param name="info">OSD情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetOSDInfo(out OSDInfo info);
        /// <summary>
        /// Ver25 pair for the OSD settings, separate from the unversioned OSDInfo methods.
        /// </summary>
        ResultCode SetOSDInfoVer25(OSDInfoVer25 info);
        ResultCode GetOSDInfoVer25(out OSDInfoVer25 info);
        /// <summary>
        /// WLAN情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetWLANInfo(WLANInfo info);
        /// <summary>
        /// The Ver25 setter is declared before GetWLANInfo here; each WLAN info type still has its
        /// own Set and Get.
        /// </summary>
        ResultCode SetWLANInfoVer25(WLANInfoVer25 info);
        /// <summary>
        /// WLAN情報を取得
        /// </summary>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetWLANInfo(out WLANInfo info);
        /// <summary>
        /// Ver25 WLAN getter, paired with SetWLANInfoVer25.
        /// </summary>
        ResultCode GetWLANInfoVer25(out WLANInfoVer25 info);
        /// <summary>
        /// デフォルト情報を設定
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetDefaultInfo(DefaultInfo info);
        /// <summary>
        /// Ver25 pair for the default settings.
        /// </summary>
        ResultCode SetDefaultInfoVer25(DefaultInfoVer25 info);
        /// <summary>
        /// デフォルト情報を取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetDefaultInfo(out DefaultInfo info);
        /// <summary>
        /// Ver25 getter for the default settings.
        /// </summary>
        ResultCode GetDefaultInfoVer25(out DefaultInfoVer25 info);
        /// <summary>
        /// プログラム自動録画情報を設定
        /// </summary>
        /// <param name="info">プログラム自動録画情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode SetProgramedRecordInfo(ProgramedRecordInfo info);
        /// <summary>
        /// Ver25 pair for the programmed recording settings.
        /// </summary>
        ResultCode SetProgramedRecordInfoVer25(ProgramedRecordInfoVer25 info);
        /// <summary>
        /// プログラム自動録画情報を取得
        /// </summary>
        /// <param name="info">プログラム自動録画情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetProgramedRecordInfo(out ProgramedRecordInfo info);
        /// <summary>
        /// Ver25 getter for the programmed recording settings.
        /// </summary>
        ResultCode GetProgramedRecordInfoVer25(out ProgramedRecordInfoVer25 info);
        /// <summary>
        /// システム設定関係情報を取得
        /// </summary>
        /// <param name="info">システム設定情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetSystemInfo(out SystemInfo info);
        /// <summary>
        /// System info has only getters here, in both forms, so it is read-only through this
        /// interface.
        /// </summary>
        ResultCode GetSystemInfoVer25(out SystemInfoVer25 info);
        /// <summary>
        /// システム保守情報を取得
        /// </summary>
        /// <param name="info">システム保守情報</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>BE側機能拡張対応</remarks>
        ResultCode GetServiceInfo(out ServiceInfo info);
        /// <summary>
        /// Service info has only getters too, in both forms.
        /// </summary>
        ResultCode GetServiceInfoVer25(out ServiceInfoVer25 info);

        /// <summary>
        /// The BWC members have no Ver25 form; each one uses a single info type for both Get and
        /// Set.
        /// </summary>
        ResultCode GetBWCFEInfo(out BWCFEInfo info);
        ResultCode SetBWCFEInfo(BWCFEInfo info);
        /// <summary>
        /// BWC mode settings, with one info type for both directions.
        /// </summary>
        ResultCode GetBWCModeInfo(out BWCModeInfo info);
        ResultCode SetBWCModeInfo(BWCModeInfo info);
        /// <summary>
        /// Trigger filter settings are read with this getter and written with SetTriggerFilterInfo.
        /// </summary>
        ResultCode GetTriggerFilterInfo(out TriggerFilterInfo info);
        /// <summary>
        /// bwc5 で使用する
        /// Triggerの設定を行う
        /// </summary>
        ResultCode SetTriggerFilterInfo(TriggerFilterInfo info);
        /// <summary>
        /// bwc5 で使用
        /// Networkの情報を取得する
        /// </summary>
        ResultCode GetNetworkInfo(out NetworkInfo info);
        /// <summary>
        /// bwc5 で使用
        /// Networkの情報を設定する
        /// </summary>
        ResultCode SetNetworkInfo(NetworkInfo info);
        /// <summary>
        /// bwc5 で使用
        /// UDEの設定を取得する。
        /// </summary>
        ResultCode GetUDEModeInfo(out UDEModeInfo info);
        /// <summary>
        /// bwc5 で使用
        /// UDEの設定を行う。
        /// </summary>
        ResultCode SetUDEModeInfo(UDEModeInfo info);

        /// <summary>
        /// SSD情報を取得
        /// </summary>
        ResultCode GetSSDInfo(out SSDInfo info);

        /// <summary>
        /// Setter paired with GetSSDInfo; both use SSDInfo.
        /// </summary>
        ResultCode SetSSDInfo(SSDInfo info);

        /// <summary>
        /// SSL settings, with one info type for both directions.
        /// </summary>
        ResultCode GetSSLInfo(out SSLInfo info);
        /// <summary>
        /// Setter paired with GetSSLInfo.
        /// </summary>
        ResultCode SetSSLInfo(SSLInfo info);
    }
}
