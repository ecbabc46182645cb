namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWCの状態の詳細
    /// </summary>
    public enum BWCStatusDetail
    {
        NONE,
        AUTHFAILED,
        IMPORTFAILED,
    }
}
