namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセス間通信のプロトコル (Config: ProcessServiceProtocol)
    /// </summary>
    public enum ICVWCFProtocolType
    {
        PIPE,
        TCP,
        HTTP,
        HTTPS,
    }
}
