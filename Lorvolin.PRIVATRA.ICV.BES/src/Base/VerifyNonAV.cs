namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Whether verification of non-AV contents is available (DB column VerNonAVAvail).
    /// </summary>
    public enum VerifyNonAV
    {

    }
}
