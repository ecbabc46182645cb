namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// アプリケーション種別 (Config: AppKind)
    /// </summary>
    public enum ICVAppKind
    {
        GUI,
        SVC,
        CMD,
    }
}
