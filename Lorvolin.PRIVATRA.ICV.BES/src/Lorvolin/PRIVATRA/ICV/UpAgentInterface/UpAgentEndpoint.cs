using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface
{
    /// <summary>
    /// Where the Upload Agent and this process meet: net.tcp on the agent's port ("UpAgentPort"
    /// of the config, 8740 when it has none) for the calls, and on the callback port
    /// ("UpAgentCallbackPort", 8741) for the events the agent sends back.
    /// </summary>
    public static class UpAgentEndpoint
    {
        public const string ContractNamespace = "urn:Lorvolin.PRIVATRA.ICV.UpAgentInterface";

        public static NetTcpBinding CreateBinding()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            return binding;
        }

        /// <summary>
        /// Address of a service of the agent on host; port 0 takes the configured port.
        /// </summary>
        public static EndpointAddress CreateAddress(string host, int port, string service)
        {
            if (port == 0) { port = ConfigUtil.GetConfigData("UpAgentPort", 8740); }
            return new EndpointAddress(string.Format("net.tcp://{0}:{1}/UpAgent/{2}", host, port, service));
        }

        /// <summary>
        /// Hosts instance as the receiver of the agent's events for one recorder. Without a
        /// listening port (another receiver holds it) null comes back and no event arrives.
        /// </summary>
        public static ServiceHost OpenCallbackHost(object instance, Type contract, string service, string ipAddress)
        {
            int port = ConfigUtil.GetConfigData("UpAgentCallbackPort", 8741);
            ServiceHost host = new ServiceHost(instance);
            try
            {
                host.AddServiceEndpoint(contract, CreateBinding(),
                    string.Format("net.tcp://localhost:{0}/UpAgent/{1}/{2}", port, service, ipAddress));
                host.Open();
                return host;
            }
            catch (Exception)
            {
                host.Abort();
                return null;
            }
        }

        /// <summary>
        /// The requests and responses that travel as their base types.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            return typeof(UpAgentEndpoint).Assembly.GetTypes().Where(t =>
                t.Namespace != null && t.IsClass && !t.IsAbstract &&
                (t.Namespace == "Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request" ||
                 t.Namespace == "Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response"));
        }
    }
}
