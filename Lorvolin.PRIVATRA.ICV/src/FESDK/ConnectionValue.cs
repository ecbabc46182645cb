/*
 * Link kinds LAN = 0, WirelessLAN = 1 and Unknown = 2, then Connect = 3 and DisConnect = 4, which
 * On and Off alias.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum ConnectionValue
    {
        LAN,
        WirelessLAN,
        Unknown,
        /// <summary>接続・切断(無線情報の通知)</summary>
        Connect,
        DisConnect,
        On = Connect,
        Off = DisConnect
    }
}
