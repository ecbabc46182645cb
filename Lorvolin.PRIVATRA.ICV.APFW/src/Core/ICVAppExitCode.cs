/*
 * Process exit codes returned from startup; Successful is an alias of Success (0).
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// アプリケーション終了コード
    /// </summary>
    public enum ICVAppExitCode
    {
        Success = 0,
        Successful = Success,
        Error = 1,
        UnhandledException = 2,
    }
}
