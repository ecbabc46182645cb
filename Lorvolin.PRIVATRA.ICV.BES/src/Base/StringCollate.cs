namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// How a search compares strings (case-sensitive or case-insensitive collation).
    /// </summary>
    public enum StringCollate
    {
        GeneralCS = 0,
        GeneralCI = 1
    }
}
