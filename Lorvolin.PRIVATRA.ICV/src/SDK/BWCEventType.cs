namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWCイベント種別（BWCMountInformationManagerのイベント）
    /// </summary>
    public enum BWCEventType
    {
        Mounted,
        Unmounted,
        ListUpdated,
        ImportStatusUpdated,
        ImportCompleted,
    }
}
