namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Kind of an elementary stream of a contents file.
    /// </summary>
    public enum StreamType
    {
        Video = 0,
        Audio = 1
    }
}
