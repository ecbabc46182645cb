/*
 * Declared most severe first, so Fatal is 0 and Trace is 5.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Log
{
    /// <summary>
    /// ログレベル
    /// </summary>
    public enum ICVLogLV
    {
        Fatal,
        Error,
        Warn,
        Info,
        Debug,
        Trace,
    }
}
