/*
 * Declares one enumeration of fourteen identifiers and nothing else.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {

    /// <summary>
    /// No member sets a value, so each gets its zero-based position: _StealthApplication_Start is 0
    /// and _BwcUI_ScanBroadCastAsyncCanceled is 13. Inserting or reordering members shifts every
    /// later value.
    /// </summary>
    public enum ICVFEBaseUIAPI {
        _StealthApplication_Start,
        _StealthApplication_ExecuteResponse,
        _StealthApplication_SettingAfterResponse,
        _StealthApplication_SDKNotifyCallback,
        _Login_BG_RealTimeAuthenticateOfficerResponse,
        _StealthApplication_SetSDKModeASyncResult,
        _StealthApplication_GetFiveFieldsCodedASyncResult,
        _StealthApplication_DetectSameOfficerBWC,
        _StealthApplication_NextUserLogFile,
        _StealthApplication_TimeSyncFEtoVPUResponse,
        _StealthApplication_DetectDifferentOfficerBWC,
        _StealthApplication_SetBWCConnectInfo,
        _BwcUI_ScanBroadCastAsyncResult,
        _BwcUI_ScanBroadCastAsyncCanceled,
    }
}
