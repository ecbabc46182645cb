namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Item a streaming rule criterion tests (XML attribute CID).
    /// </summary>
    public enum StreamingRuleCriteriaID
    {
        Agency = 0
    }
}
