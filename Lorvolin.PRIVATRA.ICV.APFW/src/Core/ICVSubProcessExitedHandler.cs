namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// 子プロセス終了時のイベントハンドラ
    /// </summary>
    internal delegate void ICVSubProcessExitedHandler(string uniqueID, int exitCode);
}
