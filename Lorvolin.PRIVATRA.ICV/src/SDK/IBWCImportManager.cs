namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWC取り込み管理(BWCMountInformationManager.iBWCImpMng)
    /// </summary>
    public interface IBWCImportManager
    {
    }
}
