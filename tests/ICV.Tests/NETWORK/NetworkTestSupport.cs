using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace ICV.Tests.NETWORK
{
    /// <summary>Free loopback ports and test keys in the appSettings the Encryptions library reads.</summary>
    internal static class NetworkTestSupport
    {
        private static readonly HashSet<int> handedOut = new HashSet<int>();

        /// <summary>
        /// A free loopback port, none handed out before in this run: once the probe is closed the kernel may pick the
        /// same port again (Mono's listeners draw from a few thousand), before the first taker listens on it.
        /// </summary>
        public static int FreeTcpPort()
        {
            int port;
            do
            {
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
            }
            while (!handedOut.Add(port));
            return port;
        }

        public static int FreeUdpPort()
        {
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)u.Client.LocalEndPoint).Port;
            }
        }

        /// <summary>Sets (or with null removes) an appSettings entry of the running test host.</summary>
        public static void SetAppSetting(string name, string value)
        {
            const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Type manager = Type.GetType("System.Configuration.ConfigurationManager, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", true);
            object system = manager.GetField("configSystem", Any)?.GetValue(null);
            PropertyInfo cached = system?.GetType().GetProperty("Configuration", Any);
            if (cached != null)
            {
                // Mono builds a new AppSettings collection on each read from the cached Configuration
                object section = cached.GetValue(system).GetType().GetMethod("GetSection").Invoke(cached.GetValue(system), new object[] { "appSettings" });
                object entries = section.GetType().GetProperty("Settings").GetValue(section);
                entries.GetType().GetMethod("Remove", new[] { typeof(string) }).Invoke(entries, new object[] { name });
                if (value != null)
                {
                    entries.GetType().GetMethod("Add", new[] { typeof(string), typeof(string) }).Invoke(entries, new object[] { name, value });
                }
                return;
            }
            // .NET Framework keeps one read-only collection
            var settings = (NameValueCollection)manager.GetProperty("AppSettings").GetValue(null);
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
            if (value == null)
            {
                settings.Remove(name);
            }
            else
            {
                settings[name] = value;
            }
        }

        private static readonly string networkTestKey = Guid.NewGuid().ToString("N");

        /// <summary>A random test key (one per test run) for the network packets (Blowfish VPUver2).</summary>
        public static void SetNetworkTestKey()
        {
            SetAppSetting("BlowfishKey.VPUver2", networkTestKey);
        }
    }
}
