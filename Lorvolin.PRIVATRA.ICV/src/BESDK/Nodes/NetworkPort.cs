namespace Lorvolin.PRIVATRA.ICV.BESDK.Nodes
{
    /// <summary>
    /// NetworkInfo.GetPortInfoのポート番号(0:PC LAN, 1:Upload LAN, 2:Wireless LAN, 3:AP LAN)
    /// </summary>
    public static class NetworkPort
    {
        /// <summary>有線LAN(PC LAN)</summary>
        public const int Port1 = 0;
        /// <summary>無線LAN</summary>
        public const int WlanPort = 2;
    }
}
