namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// DVD出力の実行モード（ExportDVDListResultInfo）
    /// </summary>
    public enum DVDBurnExecMode
    {
        None,
    }
}
