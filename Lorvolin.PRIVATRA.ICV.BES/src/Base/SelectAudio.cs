namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Audio channel chosen for DVD output.
    /// </summary>
    public enum SelectAudio
    {
        /// <summary>
        /// A flag: set, the title is authored without its audio stream; unset (the default), the audio is kept.
        /// </summary>
        ChannelNULL = 0x01
    }
}
