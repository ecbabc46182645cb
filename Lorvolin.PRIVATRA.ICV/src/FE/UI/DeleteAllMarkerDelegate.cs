namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// DeleteAllMarkerDelegate
    /// </summary>
    public delegate void DeleteAllMarkerDelegate();
}
