/*
 * Lists the three management types a process service can have.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセスサービスの管理タイプ
    /// </summary>
    public enum ICVProcessServiceManagerType
    {
        Parent,
        Child,
        Command,
    }
}
