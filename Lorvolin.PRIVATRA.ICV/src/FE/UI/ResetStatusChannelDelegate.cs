namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// ResetStatusChannelDelegate
    /// </summary>
    /// <param name="ch">ch</param>
    public delegate void ResetStatusChannelDelegate(int ch);
}
