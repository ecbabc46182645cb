namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// SetPositionDelegate
    /// </summary>
    /// <param name="ticks">long</param>
    public delegate void SetPositionDelegate(long ticks);
}
