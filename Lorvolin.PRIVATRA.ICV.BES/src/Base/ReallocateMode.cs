namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Why contents are (re)allocated to a drive.
    /// </summary>
    public enum ReallocateMode
    {
        Regist = 0,
        RegistMP4 = 1,
        FromArchive = 2,
        Scheduler = 3,
        ReSaveSecondDone = 4
    }
}
