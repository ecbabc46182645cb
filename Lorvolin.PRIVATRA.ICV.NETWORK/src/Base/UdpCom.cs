/*
 * Sends and receives UDP datagrams on top of NetBase. SendData resolves a host to an IPv4 endpoint
 * and hands the pack to SendDatagramToClient, and SendDataBC does the same for the broadcast
 * address. SendDataAsync runs SendData on a thread-pool thread, and AsyncDoingCount tracks how
 * many of those sends are pending. StartReceive starts one background ReceiveThread, using the
 * backThread, backProc and RecHandler state held by the base. Every public send and receive call
 * first checks for disposal.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Local;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>UDP通信 (NetBase のデータグラム送受信)</summary>
    internal class UdpCom : NetBase, IUdpCom
    {
        /// <summary>
        /// Number of queued async sends that have not yet finished; pool threads decrement it, so
        /// it is changed only through Interlocked.
        /// </summary>
        private int asyncDoingCount = 0;

        public UdpCom()
            : base(string.Empty, 0)
        {
        }

        public override bool Connected
        {
            get { return false; }
        }

        public override bool IsTcp
        {
            get { return false; }
        }

        public int AsyncDoingCount
        {
            get { return asyncDoingCount; }
        }

        public new void Close()
        {
            base.Close();
        }

        public NTErrorID SendDataBC(ref SendDataPack data, int port)
        {
            ThrowDisposeExcept();
            return SendDatagramToClient(ref data, new IPEndPoint(IPAddress.Broadcast, port));
        }

        public NTErrorID SendData(ref SendDataPack data, string hostName, int port)
        {
            ThrowDisposeExcept();
            IPAddress address;
            if (!IPAddress.TryParse(hostName, out address))
            {
                try
                {
                    // Takes the first IPv4 address the lookup returns; if there is none, Find
                    // yields null and the parameter error below is returned.
                    address = Array.Find(Dns.GetHostAddresses(hostName), a => AddressFamily.InterNetwork == a.AddressFamily);
                }
                catch (Exception e)
                {
                    // A failed lookup is only logged; address stays null from TryParse, so the
                    // call still ends in the parameter error.
                    BesOutputLog.OutputError(e.Message);
                }
                if (null == address)
                {
                    return NTErrorID.ErrorGenericParam;
                }
            }
            return SendDatagramToClient(ref data, new IPEndPoint(address, port));
        }

        public NTErrorID SendDataAsync(ref SendDataPack data, string hostName, int port)
        {
            ThrowDisposeExcept();
            // An anonymous method cannot capture a ref parameter, so the pack is copied into a
            // local first.
            SendDataPack pack = data;
            Interlocked.Increment(ref asyncDoingCount);
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    SendData(ref pack, hostName, port);
                }
                finally
                {
                    Interlocked.Decrement(ref asyncDoingCount);
                }
            });
            // Success here means only that the send was queued; the result of the queued SendData
            // is not returned to the caller.
            return NTErrorID.ErrorSuccess;
        }

        public NTErrorID StartReceive(int port, ReceiveDataHandler handler)
        {
            ThrowDisposeExcept();
            if (0 >= port)
            {
                return NTErrorID.ErrorGenericParam;
            }
            // A receiver that is already running is left as it is, including its handler, and the
            // call reports it as already started.
            if (null != backThread && backThread.IsAlive)
            {
                return NTErrorID.ErrorSuccessAlready;
            }
            RecHandler = handler;
            backProc = true;
            backThread = new Thread(new ParameterizedThreadStart(ReceiveThread));
            backThread.Name = "Receive Thread (UdpCom)";
            backThread.IsBackground = true;
            backThread.Start(port);
            return NTErrorID.ErrorSuccess;
        }

        protected override NetworkStream GetNetworkStream()
        {
            return null;
        }

        protected override Socket GetSocket()
        {
            return null;
        }

        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            return base.Dispose(disposing);
        }
    }
}
