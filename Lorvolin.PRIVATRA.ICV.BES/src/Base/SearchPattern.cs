namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// How the between-list of a contents search is combined.
    /// </summary>
    public enum SearchPattern : byte
    {

    }
}
