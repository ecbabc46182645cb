namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Online state of contents kept on a Data Archiver.
    /// </summary>
    public enum OnlineStatus
    {

    }
}
