/*
 * Declares an application API of fourteen methods. Each method carries an ICVAPI attribute that
 * pairs a number from 0 to 13 with a MsgSyncType. Only the members numbered 8 and 11 are marked
 * Synchronized, and of those only StealthApplication_NextUserLogFile returns a value. Every other
 * member is void and Asynchronized, so a caller gets nothing back through its signature.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Reflection;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// The ICVApplicationAPI attribute applies to the interface as a whole. The ICVAPI numbers
    /// below are per member and run in ascending order with no gaps or repeats, so a new member
    /// would continue at 14.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVFEBaseUIAPI
    {
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Asynchronized)]
        void StealthApplication_Start(StealthApplicationStartParam param);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Asynchronized)]
        void StealthApplication_ExecuteResponse(bool result, Lorvolin.PRIVATRA.ICV.FE.Error.ErrorCode code, Lorvolin.PRIVATRA.ICV.FESDK.PcSetting pcsetting);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Asynchronized)]
        void StealthApplication_SettingAfterResponse();

        /// <summary>
        /// param is an untyped object array, so this signature fixes neither the element types nor
        /// their count. An implementer has to cast each element itself.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.Asynchronized)]
        void StealthApplication_SDKNotifyCallback(Lorvolin.PRIVATRA.ICV.FESDK.NotifyCode code, object[] param);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.Asynchronized)]
        void Login_BG_RealTimeAuthenticateOfficerResponse(Lorvolin.PRIVATRA.ICV.FE.Error.ErrorCode result);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Asynchronized)]
        void StealthApplication_SetSDKModeASyncResult(Lorvolin.PRIVATRA.ICV.FESDK.ResultCode code, Lorvolin.PRIVATRA.ICV.FESDK.InternalMode mode);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Asynchronized)]
        void StealthApplication_GetFiveFieldsCodedASyncResult(ASyncInfo_GetFiveFieldsCoded resInfo);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Asynchronized)]
        void StealthApplication_DetectSameOfficerBWC(BWCInfo4FE info);

        /// <summary>
        /// Number 8 is the first Synchronized member and the only one in this interface with a
        /// non-void return, a bool.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Synchronized)]
        bool StealthApplication_NextUserLogFile();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.Asynchronized)]
        void StealthApplication_TimeSyncFEtoVPUResponse();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.Asynchronized)]
        void StealthApplication_DetectDifferentOfficerBWC(BWCInfo4FE info);

        /// <summary>
        /// Number 11 is marked Synchronized yet returns void, which shows that the sync type here
        /// is not tied to having a return value.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.Synchronized)]
        void StealthApplication_SetBWCConnectInfo(BWCConnectInfo info);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.Asynchronized)]
        void BwcUI_ScanBroadCastAsyncResult(BWCScanInfo result);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.Asynchronized)]
        void BwcUI_ScanBroadCastAsyncCanceled();
    }
}
