namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Item of a server process memo (DB column Item).
    /// </summary>
    public enum ServerProcMemoItem
    {
        CopyFile = 0,
        ArchiveProc = 1,
        AllocateError = 2
    }
}
