namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// What IVideoConverter.StartConvertFromAvToWMV converts; no converter of this library
    /// implements the interface, so no caller reads a member of it.
    /// </summary>
    public class WMVInfo
    {
    }
}
