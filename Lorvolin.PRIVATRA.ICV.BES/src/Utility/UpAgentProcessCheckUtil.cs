using System.Linq;
using System.Net.NetworkInformation;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Tells whether the Upload Agent runs on this machine: it does while its service port
    /// ("UpAgentPort" of the config, 8740 when it has none) is listening.
    /// </summary>
    public static class UpAgentProcessCheckUtil
    {
        public static bool IsExecUpAgent
        {
            get
            {
                int port = ConfigUtil.GetConfigData("UpAgentPort", 8740);
                return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(ep => ep.Port == port);
            }
        }
    }
}
