namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWCアップロードサービスの受付状態（CanStartUploadの結果、BWCInfo.bwcUpSvcStatus）
    /// </summary>
    public enum BWCUpSvcStatus
    {
        None,
    }
}
