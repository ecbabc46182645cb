/*
 * Gives the server's password-policy and connection-account settings a second set of names whose
 * values equal ParamName values. Casting a member to ParamName therefore gives the setting key
 * with the same number.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Password settings of the server by the names the settings code reads them under; each is
    /// the ParamName item of the same meaning.
    /// </summary>
    internal static class CommonPassword
    {
        /// <summary>
        /// Example: (ParamName)ParameterInfo.DefaultPasswdMinLength equals
        /// ParamName.ServerPassMinStr, and the reverse cast works too. ToString on a ParameterInfo
        /// value gives its own member name, not the ParamName name, so cast it before using it as a
        /// name-based key.
        /// </summary>
        public enum ParameterInfo
        {
            DefaultPasswdMaxLength = (int)ParamName.ServerPassMaxStr,
            DefaultPasswdMinLength = (int)ParamName.ServerPassMinStr,
            DefaultPasswdUseNumber = (int)ParamName.ServerPassWithNum,
            DefaultPasswdUseSymbol = (int)ParamName.ServerPassMixStrSize,
            DefaultPasswdValidDays = (int)ParamName.ServerPassEffectiveDay,
            DefaultPasswdValid = (int)ParamName.ServerPassPolicyValid,
            DefaultPaswdOsLogin = (int)ParamName.ServerPassOSLogin,
            LengthPolicyEnabled = (int)ParamName.ServerPassLengthPolicyValid,
            DurationPolicyEnabled = (int)ParamName.ServerPassDurationPolicyValid,
            SavePasswordADUser = (int)ParamName.ServerPassSaveADuserPassValid,
            /// <summary>
            /// Each account has an ID, a password and a Before pair of both, and each of the four
            /// maps to its own ParamName item.
            /// </summary>
            VPUAdminID = (int)ParamName.NetworkConnectAuthVPUid,
            VPUAdminPW = (int)ParamName.NetworkConnectAuthVPUpassword,
            VPUAdminIDBefore = (int)ParamName.NetworkConnectAuthVPUidBef,
            VPUAdminPWBefore = (int)ParamName.NetworkConnectAuthVPUpasswordBef,
            BECAdminID = (int)ParamName.NetworkConnectAuthBWCid,
            BECAdminPW = (int)ParamName.NetworkConnectAuthBWCpassword,
            BECAdminIDBefore = (int)ParamName.NetworkConnectAuthBWCidBef,
            BECAdminPWBefore = (int)ParamName.NetworkConnectAuthBWCpasswordBef,
            VPUFeID = (int)ParamName.NetworkConnectAuthVPUFEid,
            VPUFePW = (int)ParamName.NetworkConnectAuthVPUFEpassword,
            VPUFeIDBefore = (int)ParamName.NetworkConnectAuthVPUFEidBef,
            VPUFePWBefore = (int)ParamName.NetworkConnectAuthVPUFEpasswordBef,
            BECFeID = (int)ParamName.NetworkConnectAuthBWCFEid,
            BECFePW = (int)ParamName.NetworkConnectAuthBWCFEpassword,
            BECFeIDBefore = (int)ParamName.NetworkConnectAuthBWCFEidBef,
            BECFePWBefore = (int)ParamName.NetworkConnectAuthBWCFEpasswordBef,
        }
    }
}
