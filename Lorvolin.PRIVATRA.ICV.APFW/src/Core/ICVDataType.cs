/*
 * Kinds of inter-process request carried in ICVDataContract.RequestType and passed to handlers.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセス間通信の要求種別
    /// </summary>
    public enum ICVDataType
    {
        UserData,
        StopProcessService,
        SubProcessExited,
        MainProcessExited,
    }
}
