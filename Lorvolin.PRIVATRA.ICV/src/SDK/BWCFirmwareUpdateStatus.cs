namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWCファームウェア更新の状態
    /// </summary>
    public enum BWCFirmwareUpdateStatus
    {
        NONE,
        PRECHECK,
        YES_NO_WAIT,
        DOWNLOADING,
        POSTDOWNLOAD,
        BATTERYWAIT,
        UPDATING,
        RESTARTING,
    }
}
