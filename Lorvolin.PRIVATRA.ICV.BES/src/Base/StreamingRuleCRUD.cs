namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Change made to a streaming rule.
    /// </summary>
    public enum StreamingRuleCRUD
    {
        None = 0,
        Add = 1,
        Update = 2,
        Delete = 3
    }
}
