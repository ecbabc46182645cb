namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// FEの起動種別（NotifyFEStartupType）
    /// </summary>
    public enum FEStartupType
    {
        None,
    }
}
