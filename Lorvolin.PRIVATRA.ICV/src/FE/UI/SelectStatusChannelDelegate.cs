namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// SelectStatusChannelDelegate
    /// </summary>
    /// <param name="ch">ch</param>
    public delegate void SelectStatusChannelDelegate(int ch);
}
