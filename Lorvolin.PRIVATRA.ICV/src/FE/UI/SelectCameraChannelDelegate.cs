namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// SelectCameraChannelDelegate
    /// </summary>
    /// <param name="ch">ch</param>
    public delegate void SelectCameraChannelDelegate(int ch);
}
