namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Error code of an MP4 queue entry.
    /// </summary>
    public enum QueueErrorCode
    {

    }
}
