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
}
