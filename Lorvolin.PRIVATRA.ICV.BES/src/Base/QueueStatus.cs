namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// State of an MP4 / publish / redaction queue entry (DB column Status).
    /// </summary>
    public enum QueueStatus
    {
        REGISTERD = 0,
        PUBLISH_RUN = 1,
        PUBLISH_COMPLETE = 2,
        PUBLISH_ERROR = 3,
        REDACT_RUN = 4,
        REDACT_COMPLETE = 5,
        REDACT_ERROR = 6,
        REDACT_CANCEL = 7,
        CLIP_RUN = 8,
        VTT_COMPLETE = 9
    }
}
