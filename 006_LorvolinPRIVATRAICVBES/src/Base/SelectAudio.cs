namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Audio channel chosen for DVD output.
    /// </summary>
    public enum SelectAudio
    {
        ChannelNULL = 0
    }
}
