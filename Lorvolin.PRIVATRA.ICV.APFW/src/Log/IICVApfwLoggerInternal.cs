namespace Lorvolin.PRIVATRA.ICV.APFW.Log
{
    /// <summary>
    /// フレームワーク内部用ロガーIF
    /// </summary>
    public interface IICVApfwLoggerInternal : IICVApfwLogger
    {
    }
}
