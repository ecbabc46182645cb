namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Network connection kind; Unknown is last.
    /// </summary>
    public enum ConnectionValue
    {
        LAN,
        WirelessLAN,
        Unknown
    }
}
