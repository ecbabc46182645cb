namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Which date the reallocation rules count from.
    /// </summary>
    public enum ReallocateBaseDateType
    {
        RecordDate = 0,
        RegisterDate = 1,
        AddToDate = 2
    }
}
