namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWCの状態
    /// </summary>
    public enum BWCStatus
    {
        NONE,
        DETECTED,
        CONNECTING,
        CONNECTED,
        IMPORTING,
        UPLOADING,
        DELETING,
        IMPORTFINISHED,
        ERROR,
        CANCELLED,
        READY,
        UPLOAD,
        FDMM_UPLOAD_CONTINUATION,
        FDMM_UPLOAD_ERROR,
        BWC_CENTRAL_UPLOAD_DONE,
    }
}
