namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// DVD出力の確認メッセージ種別（ExportDVDConfirmMessage）
    /// </summary>
    public enum DVDConfirmMsgType
    {
        None,
    }
}
