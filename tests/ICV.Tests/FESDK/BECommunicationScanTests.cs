using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using ICV.Tests.NETWORK;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Xunit;

namespace ICV.Tests.FESDK
{
    [Collection("NETWORK")] // the UDP transport reads shared appSettings
    public class BECommunicationScanTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The FE's server polling (BECommunication.SetPollingInfo hands the range to PollingServerIntervalThread)
        /// scans 127.0.0.1; the BES's scan receiver (BERemoteScan, started by BERemote on ServerBEScanPortForFE)
        /// takes the BEScan request and queues the FE's address for its answer (BERemoteFE).
        /// </summary>
        [Fact]
        public void PollingScanReachesTheServerScanReceiver()
        {
            Assembly icv = typeof(BEScanRecvInfo).Assembly;
            int besScanPort = NetworkTestSupport.FreeUdpPort();
            BEScanRecvInfo.Init();

            object server = Activator.CreateInstance(icv.GetType("Lorvolin.PRIVATRA.ICV.BES.Local.BERemoteScan", true), true);
            object poller = Activator.CreateInstance(icv.GetType("Lorvolin.PRIVATRA.ICV.FESDK.PollingServerIntervalThread", true), true);
            try
            {
                server.GetType().GetMethod("Init").Invoke(server, new object[] { besScanPort, NetworkTestSupport.FreeUdpPort() });
                Assert.Equal(BesErrorID.ErrorSuccess, (BesErrorID)server.GetType().GetMethod("Start").Invoke(server, null));
                Thread.Sleep(300); // the receive socket is opened by the receive thread

                // the FE names the BES search port in no setting: it is a field (43212, the BES's default)
                poller.GetType().GetField("besSearchPort", Any).SetValue(poller, besScanPort);
                poller.GetType().GetMethod("SetPollingInfo", new[] { typeof(string), typeof(string), typeof(int) })
                    .Invoke(poller, new object[] { "127.0.0.1", "127.0.0.1", 30 });

                Stopwatch sw = Stopwatch.StartNew();
                while (!BEScanRecvInfo.HasNextFE() && sw.ElapsedMilliseconds < 10000)
                {
                    Thread.Sleep(50);
                }
                Assert.True(BEScanRecvInfo.HasNextFE(), "the server received no scan");
                IPAddressRange fe = BEScanRecvInfo.NextFE();
                Assert.Equal("127.0.0.1", fe.Start);
                Assert.False(BEScanRecvInfo.HasNextFE()); // one scan round, one queued FE
            }
            finally
            {
                poller.GetType().GetMethod("Stop").Invoke(poller, null);
                server.GetType().GetMethod("Stop").Invoke(server, null);
            }
        }
    }
}
