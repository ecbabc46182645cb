/*
 * Sends a single datagram over loopback between two UDP endpoints and checks what the receiver
 * reports. SendOne starts a blocking receiver on a free port, then sends one pack from a second
 * endpoint. It waits up to 10 s for the receive callback and returns that callback's event
 * arguments. Both endpoints are released in its finally block, even when an assertion fails. The
 * tests cover a plain pack, an encrypted pack and a payload type that packs do not carry.
 */
using System.Collections;
using System.Net;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Xunit;

namespace ICV.Tests.NETWORK
{
    [Collection("NETWORK")] // the tests share the appSettings keys
    public class UdpComTests
    {
        /// <summary>
        /// Returns the event of the first datagram the receiver reports; a failed assertion throws
        /// before returning.
        /// </summary>
        private static ReceiveNetEventArgs SendOne(bool? useEncrypt, SendDataPack pack)
        {
            int port = NetworkTestSupport.FreeUdpPort();
            IUdpCom receiver = CreateNetworkInstance.CreateUdpCom();
            IUdpCom sender = CreateNetworkInstance.CreateUdpCom();
            try
            {
                ReceiveNetEventArgs got = null;
                var arrived = new ManualResetEvent(false);
                receiver.BlockReceive = true;
                // The callback runs on the receive thread; it stores e before setting the event,
                // so got is filled once WaitOne returns true.
                Assert.Equal(NTErrorID.ErrorSuccess, receiver.StartReceive(port, (s, e) => { got = e; arrived.Set(); }));
                Thread.Sleep(300); // the receive socket is opened by the receive thread

                sender.UseEncrypt = useEncrypt;
                Assert.Equal(NTErrorID.ErrorSuccess, sender.SendData(ref pack, "127.0.0.1", port));
                Assert.True(arrived.WaitOne(10000), "no datagram");
                return got;
            }
            finally
            {
                receiver.Close();
                receiver.Dispose();
                sender.Dispose();
            }
        }

        [Fact]
        public void DatagramArrivesWholeWithTheSenderAddress()
        {
            ReceiveNetEventArgs e = SendOne(null, new SendDataPack(SendDataPack.NORMAL_DATA, 43210, new[] { "FE01", "FE02" }));

            Assert.True(e.Success);
            Assert.Equal(43210, e.DataPack.PackID);
            Assert.Equal(new[] { "FE01", "FE02" }, (string[])e.DataPack.DataObject);
            Assert.False(e.DataPack.Encrypt);
            Assert.Equal(IPAddress.Loopback, e.Remote.Address);
        }

        [Fact]
        public void EncryptedDatagramArrivesWhole()
        {
            // Sender and receiver run in this process, so both read this one random key from
            // appSettings.
            NetworkTestSupport.SetNetworkTestKey();
            ReceiveNetEventArgs e = SendOne(true, new SendDataPack(SendDataPack.NORMAL_DATA, 5, "scan request"));

            Assert.Equal(5, e.DataPack.PackID);
            Assert.Equal("scan request", e.DataPack.DataObject);
            Assert.True(e.DataPack.Encrypt);
        }

        [Fact]
        public void DatagramHoldingATypeThatPacksDoNotCarryIsNotDelivered()
        {
            // The callback still fires for this payload, reporting failure with no pack, so
            // SendOne does not time out.
            ReceiveNetEventArgs e = SendOne(null, new SendDataPack(SendDataPack.NORMAL_DATA, 6, new Hashtable { { "key", "value" } }));

            Assert.False(e.Success);
            Assert.Null(e.DataPack);
        }
    }
}
