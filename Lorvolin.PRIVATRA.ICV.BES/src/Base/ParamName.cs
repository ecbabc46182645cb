/*
 * Assigns a fixed integer to each configurable item, grouped by region: schedule settings in the
 * 10000s, daemon and password-policy settings from 11010, vehicle network credentials from 11051,
 * and server implementation settings mostly from 12500. The number, not the declaration order,
 * identifies an item, so renumbering a member changes which item an existing number refers to.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// パラメータ項目割当値
    /// </summary>
    public enum ParamName
    {
        #region Schedule
        /// <summary>
        /// The schedule numbers skip values such as 10001, 10002, 10004 and 10006, and none of
        /// those numbers maps to a named member.
        /// </summary>
        ScheduleDelScheduleName = 10000,
        SchedulePeriodUserLogName = 10003,
        SchedulePeriodInvalidVideoName = 10005,
        ScheduleWorkTimeName = 10007,
        ScheduleCaseFileRetentionName = 10008,
        ScheduleAlertUploadingName = 10009,
        ScheduleSendtoGroup = 10010,
        #endregion

        #region BESデーモン
        ServerPassMaxStr = 11010,
        ServerPassMinStr = 11011,
        ServerPassWithNum = 11012,
        ServerPassMixStrSize = 11013,
        ServerPassEffectiveDay = 11014,
        ServerPassPolicyValid = 11015,
        ServerPassOSLogin = 11016,
        ServerPassLengthPolicyValid = 11017,
        ServerPassDurationPolicyValid = 11018,
        ServerPassSaveADuserPassValid = 11019,
        ServerScreenIdleTime = 11020,
        #endregion

        #region サーバー実装パラメータ設定区分
        ServerConnectDBName = 12500,
        ServerBecPortName = 12501,
        ServerBecUpPortForClientName = 12502,
        ServerBecUpPortForAdminName = 12503,
        ServerSearchFEPortName = 12504,
        ServerBecStreamPortName = 12505,
        ServerFEStreamPortName = 12506,
        ServerHttpPortName = 12507,
        ServerStrmIPName = 12508,
        ServerFEUpPort = 12509,
        ServerBesStreamVideoPortName = 12510,
        ServerBesStreamAudioPortName = 12511,
        ServerBeStreamCtrlPortName = 12512,
        ServerOfficeCodeName = 12513,

        ServerSMTPServer = 12514,
        ServerSMTPAccount = 12515,
        ServerSMTPPassword = 12516,
        ServerSMTPPort = 12517,

        BESAppBufferSize = 12518,
        BESReceiveBufferSize = 12519,
        FEAppBufferSize = 12520,
        FESendBufferSize = 12521,
        FESearchWait = 12522,
        FESearchIdlePeriod = 12523,
        BECVerifyTimeout = 12524,
        /// <summary>
        /// This member sits among the 125xx settings but is numbered 12000, so Enum.GetValues,
        /// which sorts by value, lists it before ServerConnectDBName.
        /// </summary>
        UserInfoUpdateDatetime = 12000,
        ADAutoSyncInterval = 12525,
        SereverPollingSetting = 12526,
        ServerBEScanPortForFEName = 12527,
        ServerBEScanPortForVPUName = 12528,
        DBAccessTimeout = 12529,

        ServerBesStreamMetaPortName = 12530,
        ServerBesStreamVideoOnlyWhileRec = 12531,
        ServerBesStreamAudioOnlyWhileRec = 12532,
        ServerBesStreamRemoteRec = 12533,
        ServerPollingSettingForBWC = 12534,

        PublishRequestTypeList = 12535,
        OffloadRuleClassifiedDefault = 12536,
        OffloadRuleUnclassifiedDefault = 12537,

        VPUMk2StreamingBitrate = 12538,
        VPUMk2StreamingResolution = 12539,
        VPUMk2StreamingFramerate = 12540,

        VPUMk3StreamingBitrate = 12541,
        VPUMk3StreamingResolution = 12542,
        VPUMk3StreamingFramerate = 12543,
        ServerBesStreamRemoteRecStop = 12544,
        /// <summary>
        /// From here to 12561 the items follow the order of OSDTag, but not at a fixed offset.
        /// Field1 (tag 0) is 12545 and OfficerFullName2 (tag 8) is 12553, yet GPSLAT is tag 10 and
        /// 12554 because CameraID has no counterpart here.
        /// </summary>
        ServerBesStreamOSDField1 = 12545,
        ServerBesStreamOSDField2 = 12546,
        ServerBesStreamOSDField3 = 12547,
        ServerBesStreamOSDField4 = 12548,
        ServerBesStreamOSDField5 = 12549,
        ServerBesStreamOfficer1ID = 12550,
        ServerBesStreamOfficer1Name = 12551,
        ServerBesStreamOfficer2ID = 12552,
        ServerBesStreamOfficer2Name = 12553,
        ServerBesStreamGPSLAT = 12554,
        ServerBesStreamGPSLON = 12555,
        ServerBesStreamGPSSPD = 12556,
        ServerBesStreamRadarOWN = 12557,
        ServerBesStreamRadarTGT = 12558,
        ServerBesStreamVIDAREA = 12559,
        ServerBesStreamTrigger = 12560,
        ServerBesStreamTimestamp = 12561,
        ServerBesIdentifer = 12562,
        #endregion

        #region 車載機ネットワーク設定情報
        /// <summary>
        /// Credentials come in id/password pairs for each target: VPU in 1105x, BWC in 1106x, VPU
        /// via front end in 1107x and BWC via front end in 1108x. Each Bef pair is the current pair
        /// plus two; for example, 11051 pairs with 11053.
        /// </summary>
        NetworkConnectAuthVPUid = 11051,
        NetworkConnectAuthVPUpassword = 11052,
        NetworkConnectAuthBWCid = 11061,
        NetworkConnectAuthBWCpassword = 11062,
        NetworkConnectAuthVPUidBef = 11053,
        NetworkConnectAuthVPUpasswordBef = 11054,
        NetworkConnectAuthBWCidBef = 11063,
        NetworkConnectAuthBWCpasswordBef = 11064,
        NetworkConnectAuthVPUFEid = 11071,
        NetworkConnectAuthVPUFEpassword = 11072,
        NetworkConnectAuthBWCFEid = 11081,
        NetworkConnectAuthBWCFEpassword = 11082,
        NetworkConnectAuthVPUFEidBef = 11073,
        NetworkConnectAuthVPUFEpasswordBef = 11074,
        NetworkConnectAuthBWCFEidBef = 11083,
        NetworkConnectAuthBWCFEpasswordBef = 11084,
        /// <summary>
        /// The two remote update switches come after the four credential blocks, with 11091 for VPU
        /// and 11092 for BWC.
        /// </summary>
        NWAuthFileRemoteUpdateVPU = 11091,
        NWAuthFileRemoteUpdateBWC = 11092
        #endregion

    }
}
