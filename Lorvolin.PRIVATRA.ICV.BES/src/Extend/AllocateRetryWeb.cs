namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Allocation result codes written to param5 of a contents' first parameter for the web pages.
    /// </summary>
    public enum AllocateRetryWeb
    {
        /// <summary>Abnormal data was restored to the new drives.</summary>
        ABNORMAL_DATA_RESTORE_COMP = 1,
    }
}
