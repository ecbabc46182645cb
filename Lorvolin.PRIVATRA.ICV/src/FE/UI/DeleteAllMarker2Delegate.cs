namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// DeleteAllMarker2Delegate
    /// </summary>
    public delegate void DeleteAllMarker2Delegate();
}
