namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// エクスポート一覧取得結果の状態（ExportList_Result）
    /// </summary>
    public enum ExportListStatus
    {
        None,
    }
}
