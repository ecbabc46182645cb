namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Why a contents file was moved to the invalid folder (stored as a number in param5).
    /// </summary>
    public enum UnprocessedReason
    {

    }
}
