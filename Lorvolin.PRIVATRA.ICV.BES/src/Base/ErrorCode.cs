namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Error numbers handed to the settings procedures (@ErrorCode) for them to raise: SQL error
    /// 60000 + the DBErrorID, which BaseManager.ConvertDBTryCatchKey turns back into the DBErrorID.
    /// </summary>
    internal enum ErrorCode
    {
        /// <summary>The setting to change does not exist.</summary>
        ErrCodeDataNotFoundError = 60000 + (int)DBErrorID.SettingNoExist,
    }

    /// <summary>
    /// Error numbers handed to the server settings procedures (@ErrorCode), as ErrorCode.
    /// </summary>
    internal enum ProcessErrorCode
    {
        /// <summary>The server (network) setting could not be written.</summary>
        SettingServerDb = 60000 + (int)DBErrorID.SettingServerNetworkAddErr,
    }

    /// <summary>
    /// Error numbers handed to gsp_SystemSettingAdd (@ErrorCode) for single system settings, as
    /// ErrorCode.
    /// </summary>
    internal enum ProcessCode
    {
        /// <summary>The period of invalid videos could not be written.</summary>
        CSettingPeriodInvalidVideoName = 60000 + (int)DBErrorID.SettingSysConfigAddErr,
        /// <summary>The period of user logs could not be written.</summary>
        CSettingPeriodUserLogName = 60000 + (int)DBErrorID.SettingSysConfigAddErr,
        /// <summary>The remote update of the network authentication file could not be written.</summary>
        CSettingNWAuthFileRemoteUpdate = 60000 + (int)DBErrorID.SettingNWAuthFileRemoteUpdateAddErr,
    }
}
