namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// Video layout asked for by the ZOMEMODE_CHANGE and ZOME_REQUEST broadcasts (param[0]):
    /// normal, the main or the sub video alone, or two videos.
    /// </summary>
    public enum ZomeModeType
    {
        Noraml,
        VideoOneMain,
        VideoOneSub,
        VideoTwoLeft,
    }
}
