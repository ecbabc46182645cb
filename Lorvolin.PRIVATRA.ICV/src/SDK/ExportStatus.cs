namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 転送(エクスポート)の状態(ExportListItem.Status)。FEの画面(BaseUploadExportView)の状態と同じ並び
    /// </summary>
    public enum ExportStatus
    {
        Ready,
        Exporting,
        Done,
        Error,
        Abort,
        Num,
        Transferring,
        Transferred,
        Burning,
        Converting,
        Verifying,
        None,
        OffloadWait,
        Num_new,
    }
}
