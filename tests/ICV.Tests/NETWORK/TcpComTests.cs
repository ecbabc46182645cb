/*
 * Drives ITcpCom connections over loopback. A listener is started with a connect callback that
 * starts receiving on the accepted connection, while a client connects, starts receiving and sends
 * SendDataPacks. The tests cover a large pack arriving whole, encrypted echoes, ciphertext on the
 * wire, refusal of a stale encrypted header, files landing in the receiver's temp folder
 * (including ranged sends), and the error codes for a closed port. Cross-thread results are
 * awaited on ManualResetEvents with 10-second limits, and connections are closed and disposed in
 * finally blocks or Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Xunit;

namespace ICV.Tests.NETWORK
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so a key set by one test is not
    /// replaced by another while it runs.
    /// </summary>
    [Collection("NETWORK")] // the tests share the appSettings keys
    public class TcpComTests
    {
        /// <summary>A listener that answers every received pack with PackID + 1 and the same data.</summary>
        private sealed class EchoServer : IDisposable
        {
            public readonly ITcpCom Listener;
            /// <summary>
            /// Written by the receive callback before Arrived is signalled, so tests read it only
            /// after WaitOne returns true.
            /// </summary>
            public SendDataPack Received;
            public ITcpCom Accepted;
            /// <summary>
            /// Signalled only after SendData for the reply has returned.
            /// </summary>
            public readonly ManualResetEvent Arrived = new ManualResetEvent(false);

            public EchoServer(int port)
            {
                Listener = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
                // Asserting here makes a failed listener start fail the test inside the using
                // statement, before any client connects.
                Assert.Equal(NTErrorID.ErrorSuccess, Listener.StartListener(OnConnect, this));
            }

            private void OnConnect(object sender, ListenerEventArgs e)
            {
                // Kept so Dispose can close it and tests can ask which encryption mode it answers
                // in.
                Accepted = e.Com;
                // Set before StartReceive, as the file test also does, so the flag is in place
                // when receiving begins.
                e.Com.BlockReceive = true;
                e.Com.StartReceive(OnReceive);
            }

            private void OnReceive(object sender, ReceiveNetEventArgs e)
            {
                // A null argument arrives when the connection ends, as the stale-pack test relies
                // on; neither it nor an event without a pack gets an answer.
                if (e == null || e.DataPack == null)
                {
                    return;
                }
                Received = e.DataPack;
                // The reply's id is one higher with the same payload: 0x1234 is answered as
                // 0x1235, 7 as 8.
                var reply = new SendDataPack(SendDataPack.NORMAL_DATA, e.DataPack.PackID + 1, e.DataPack.DataObject);
                ((ITcpCom)sender).SendData(ref reply, false, null);
                Arrived.Set();
            }

            public void Dispose()
            {
                // Accepted stays null when no client ever connected.
                if (Accepted != null) { Accepted.Close(); Accepted.Dispose(); }
                Listener.StopListener();
                Listener.Dispose();
            }
        }

        /// <summary>
        /// Sets UseEncrypt before Connect (null in the plain test, true in the encrypted one),
        /// waits up to 10 seconds for the first pack back and returns it; the finally block closes
        /// the client even when an assertion fails.
        /// </summary>
        private static SendDataPack SendAndWaitReply(int port, SendDataPack pack, bool? useEncrypt)
        {
            ITcpCom client = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            try
            {
                client.UseEncrypt = useEncrypt;
                Assert.Equal(NTErrorID.ErrorSuccess, client.Connect());
                SendDataPack reply = null;
                var replied = new ManualResetEvent(false);
                // Receiving starts before the send, so a quick reply already has a handler to land
                // in.
                client.StartReceive((s, e) => { if (e != null && e.DataPack != null) { reply = e.DataPack; replied.Set(); } });
                Assert.Equal(NTErrorID.ErrorSuccess, client.SendData(ref pack, false, null));
                Assert.True(replied.WaitOne(10000), "no reply");
                return reply;
            }
            finally
            {
                client.Close();
                client.Dispose();
            }
        }

        [Fact]
        public void PackSentToListenerArrivesWholeAndIsAnswered()
        {
            // Returns a port whose probe listener is already stopped and which no earlier test in
            // the run was given.
            int port = NetworkTestSupport.FreeTcpPort();
            // larger than the 50 KB send unit, so it travels in several chunks
            byte[] data = Enumerable.Range(0, 200 * 1024).Select(i => (byte)(i * 7)).ToArray();
            using (var server = new EchoServer(port))
            {
                // Null UseEncrypt leaves the client's default mode.
                SendDataPack reply = SendAndWaitReply(port, new SendDataPack(SendDataPack.NORMAL_DATA, 0x1234, data), null);

                // The client may get the reply before Arrived is set, so this wait is needed
                // before the server's fields are read.
                Assert.True(server.Arrived.WaitOne(10000));
                Assert.Equal(0x1234, server.Received.PackID);
                Assert.Equal(data, (byte[])server.Received.DataObject);
                Assert.False(server.Received.Encrypt);
                Assert.Equal("127.0.0.1", ((IPEndPoint)server.Received.HostEndPoint).Address.ToString());
                Assert.Equal(0x1235, reply.PackID);
                Assert.Equal(data, (byte[])reply.DataObject);
                // A plain client leaves the accepted connection answering in plain mode.
                Assert.False(server.Accepted.IsRequiredEncrypt());
            }
        }

        [Fact]
        public void EncryptedPackArrivesWholeAndTheAnswerIsEncryptedToo()
        {
            // The key must be in appSettings before either end encrypts or decrypts anything.
            NetworkTestSupport.SetNetworkTestKey();
            int port = NetworkTestSupport.FreeTcpPort();
            using (var server = new EchoServer(port))
            {
                SendDataPack reply = SendAndWaitReply(port, new SendDataPack(SendDataPack.NORMAL_DATA, 7, "secret officer list"), true);

                Assert.True(server.Arrived.WaitOne(10000));
                Assert.Equal(7, server.Received.PackID);
                Assert.Equal("secret officer list", server.Received.DataObject);
                // The received pack records that it travelled encrypted.
                Assert.True(server.Received.Encrypt);
                // the listener answers in the mode the client used
                Assert.True(server.Accepted.IsRequiredEncrypt());
                Assert.Equal(8, reply.PackID);
                Assert.Equal("secret officer list", reply.DataObject);
                Assert.True(reply.Encrypt);
            }
        }

        [Fact]
        public void EncryptedPackIsNotPlainOnTheWire()
        {
            NetworkTestSupport.SetNetworkTestKey();
            // A plain TcpListener stands in for the peer so the bytes can be read exactly as sent;
            // port 0 lets the system pick one.
            var raw = new TcpListener(IPAddress.Loopback, 0);
            raw.Start();
            int port = ((IPEndPoint)raw.LocalEndpoint).Port;
            ITcpCom client = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            try
            {
                Assert.Equal(NTErrorID.ErrorSuccess, client.Connect());
                // UseEncrypt is switched on after Connect here, and the test expects it to take
                // effect for this send.
                client.UseEncrypt = true;
                var pack = new SendDataPack(SendDataPack.NORMAL_DATA, 1, "PLAIN-MARKER-TEXT");
                // The client already connected, so accepting takes the queued connection without
                // blocking for long.
                using (TcpClient peer = raw.AcceptTcpClient())
                {
                    Assert.Equal(NTErrorID.ErrorSuccess, client.SendData(ref pack, false, null));
                    // The pause lets the sent bytes reach the peer's buffer, because Available is
                    // read once and a single Read takes what is there.
                    Thread.Sleep(300);
                    var buf = new byte[peer.Available];
                    int n = peer.GetStream().Read(buf, 0, buf.Length);
                    // More than four bytes means something follows the four-byte lead value.
                    Assert.True(n > 4);
                    // The lead value read little-endian equals the one the stale-pack test writes
                    // unencrypted ahead of its sealed header.
                    Assert.Equal(0x4325FF00, BitConverter.ToInt32(buf, 0));
                    string wire = Encoding.UTF8.GetString(buf, 0, n);
                    // Neither the payload text nor the pack's type name shows up when the bytes
                    // are read as UTF-8.
                    Assert.DoesNotContain("PLAIN-MARKER-TEXT", wire);
                    Assert.DoesNotContain("SendDataPack", wire);
                }
            }
            finally
            {
                client.Close();
                client.Dispose();
                raw.Stop();
            }
        }

        [Fact]
        public void EncryptedPackSentLongerAgoThanTheAllowedTimeIsRefused()
        {
            // The same VPUver2 key seals the hand-built header below, so the receiver can decrypt
            // it and reach the time check.
            NetworkTestSupport.SetNetworkTestKey();
            int port = NetworkTestSupport.FreeTcpPort();
            ITcpCom listener = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            ITcpCom accepted = null;
            bool gotPack = false;
            var ended = new ManualResetEvent(false);
            Assert.Equal(NTErrorID.ErrorSuccess, listener.StartListener((s, e) =>
            {
                accepted = e.Com;
                // Null means the connection ended; any real pack counts as a failure of the
                // refusal.
                e.Com.StartReceive((s2, e2) => { if (e2 == null) { ended.Set(); } else { gotPack = true; } });
            }, null));
            try
            {
                // A plain TcpClient writes the bytes by hand, which lets the send time be set in
                // the past.
                using (var raw = new TcpClient())
                {
                    raw.Connect("127.0.0.1", port);
                    // a header as NetBase writes it: id, data size, file, next file, system, UTC send time
                    var header = new MemoryStream();
                    header.Write(BitConverter.GetBytes(0x1325FF00), 0, 4);
                    // A data size of 16 is declared, but no data follows the header.
                    header.Write(BitConverter.GetBytes(16L), 0, 8);
                    header.Write(new byte[3], 0, 3);
                    // The send time is two hours before now, stored with ToBinary.
                    header.Write(BitConverter.GetBytes(DateTime.UtcNow.AddHours(-2).ToBinary()), 0, 8);
                    byte[] sealedHeader = Lorvolin.PRIVATRA.ICV.Encryptions.BlowfishEncryption.EncodeBlowFish(
                        Lorvolin.PRIVATRA.ICV.Encryptions.BlowfishEncryption.VPUVER.VPUver2, header.ToArray());
                    NetworkStream ns = raw.GetStream();
                    // The lead value goes out unencrypted, followed by the encrypted header.
                    ns.Write(BitConverter.GetBytes(0x4325FF00), 0, 4);
                    ns.Write(sealedHeader, 0, sealedHeader.Length);
                    ns.Flush();

                    // The receiver ending the connection is the refusal, seen as the null event
                    // within 10 seconds.
                    Assert.True(ended.WaitOne(10000), "the stale pack was not refused");
                    // The stale pack must never reach the receive callback as a pack.
                    Assert.False(gotPack);
                }
            }
            finally
            {
                if (accepted != null) { accepted.Close(); accepted.Dispose(); }
                listener.StopListener();
                listener.Dispose();
            }
        }

        /// <summary>
        /// (0, 0) sends the whole file; (1000, 5000) sends bytes 1000 up to 5000.
        /// </summary>
        [Theory]
        [InlineData(0L, 0L)]
        [InlineData(1000L, 5000L)] // a ranged send (ServiceForBEC's startByte/endByte) stops before DataEndPos
        public void FileSentWithAPackArrivesAsAFileInTheTempFolder(long offset, long endPos)
        {
            int port = NetworkTestSupport.FreeTcpPort();
            // A unique folder per run, so parallel or repeated runs never share files.
            string work = Path.Combine(Path.GetTempPath(), "icvnet" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            string source = Path.Combine(work, "event.av3");
            // 120 KB of content, with the byte pattern repeating every 251 bytes.
            byte[] content = Enumerable.Range(0, 120 * 1024).Select(i => (byte)(i % 251)).ToArray();
            File.WriteAllBytes(source, content);

            ITcpCom listener = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            ITcpCom accepted = null;
            ReceiveNetEventArgs got = null;
            var arrived = new ManualResetEvent(false);
            Assert.Equal(NTErrorID.ErrorSuccess, listener.StartListener((s, e) =>
            {
                accepted = e.Com;
                e.Com.TempPath = Path.Combine(work, "recv") + "\\"; // a folder, as NetBase writes it
                e.Com.BlockReceive = true;
                e.Com.StartReceive((s2, e2) => { if (e2 != null) { got = e2; arrived.Set(); } });
            }, null));
            ITcpCom client = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            try
            {
                Assert.Equal(NTErrorID.ErrorSuccess, client.Connect());
                // The pack names the file and its source path; the last two arguments are the
                // start offset and the end position.
                var pack = new SendDataPack(SendDataPack.NORMAL_DATA, 77, "event.av3", source, 0, offset, endPos);
                Assert.Equal(NTErrorID.ErrorSuccess, client.SendData(ref pack, false, null));

                Assert.True(arrived.WaitOne(10000), "no file");
                Assert.True(got.Success);
                Assert.Equal(77, got.DataPack.PackID);
                Assert.Equal("event.av3", got.DataPack.DataObject);
                // With (0, 0), endPos is not above offset, so all 122880 bytes are expected; with
                // (1000, 5000) it is Skip 1000, Take 4000.
                byte[] expected = content.Skip((int)offset).Take(endPos > offset ? (int)(endPos - offset) : content.Length).ToArray();
                Assert.Equal(expected.Length, got.Size);
                // The received file's path is read back and compared byte for byte with the
                // expected range.
                Assert.Equal(expected, File.ReadAllBytes(got.FilePath));
            }
            finally
            {
                client.Close();
                client.Dispose();
                if (accepted != null) { accepted.Close(); accepted.Dispose(); }
                listener.StopListener();
                listener.Dispose();
                // Deletes the source file and the receive folder with everything in it.
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void ConnectToClosedPortGivesErrorNetConnect()
        {
            // The probe listener is already stopped, so nothing listens on this port and the
            // connect is refused.
            int port = NetworkTestSupport.FreeTcpPort();
            ITcpCom client = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            try
            {
                NTErrorID ret = client.Connect();
                Assert.Equal(NTErrorID.ErrorNetConnect, ret);
                Assert.False(NTErrorUtl.IsSuccess(ret));
                Assert.False(client.Connected);
                var pack = new SendDataPack(SendDataPack.NORMAL_DATA, 1, "x");
                // Sending without a connection gives a distinct error, not the connect error.
                Assert.Equal(NTErrorID.ErrorNetNoConnection, client.SendData(ref pack, false, null));
            }
            finally
            {
                // Connect failed, so only Dispose is called.
                client.Dispose();
            }
        }
    }
}
