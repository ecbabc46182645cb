namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// SetImageDelegate
    /// </summary>
    public delegate void SetImageDelegate();
}
