namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// SetColorDelegate
    /// </summary>
    public delegate void SetColorDelegate();
}
