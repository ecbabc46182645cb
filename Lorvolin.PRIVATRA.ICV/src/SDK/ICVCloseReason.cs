namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// フォームが閉じられる理由のEnum定義
    /// </summary>
    /// <remarks>
    /// System.Windows.Forms.CloseReasonのコピー。
    /// </remarks>
    public enum ICVCloseReason 
    {
        None,
        UserClosing = 3,
        // closed by the code (application exit), used by the UI (012)
        ICVFormClosing_Code,
    }
}
