namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// DVD出力ダウンロード進捗の種別（ExportDVDDownload_ProgressStart）
    /// </summary>
    public enum DVDProgressType
    {
        None,
    }
}
