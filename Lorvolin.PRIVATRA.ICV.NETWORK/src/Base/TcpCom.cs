using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Local;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>TCP通信 (NetBase の送受信を TcpClient / TcpListener で行う)</summary>
    internal class TcpCom : NetBase, ITcpCom
    {
        private TcpClient client = null;
        private NetworkStream stream = null;
        private TcpListener listener = null;
        private Thread listenThread = null;
        private ListenerEventHandler listenerHandler = null;
        private object listenerObject = null;
        private int sendBufferSize = 0;
        private int receiveBufferSize = 0;
        /// <summary>相手から受けたデータの暗号化状態 (応答を同じ状態で返すため)</summary>
        private ReceiveStatus receiveStatus = ReceiveStatus.Nothing;

        public TcpCom(string hostName, int portNum)
            : base(hostName, portNum)
        {
        }

        /// <summary>リスナーが受け付けた接続</summary>
        private TcpCom(TcpClient accepted, int sendBufferSize, int receiveBufferSize)
            : base(((IPEndPoint)accepted.Client.RemoteEndPoint).Address.ToString(), ((IPEndPoint)accepted.Client.RemoteEndPoint).Port)
        {
            this.sendBufferSize = sendBufferSize;
            this.receiveBufferSize = receiveBufferSize;
            SetClient(accepted);
        }

        public override bool Connected
        {
            get { return null != client && null != client.Client && client.Connected; }
        }

        public override bool IsTcp
        {
            get { return true; }
        }

        public int SendBufferSize
        {
            get { return (null != client) ? client.SendBufferSize : sendBufferSize; }
            set
            {
                sendBufferSize = value;
                if (null != client) client.SendBufferSize = value;
            }
        }

        public int ReceiveBufferSize
        {
            get { return (null != client) ? client.ReceiveBufferSize : receiveBufferSize; }
            set
            {
                receiveBufferSize = value;
                if (null != client) client.ReceiveBufferSize = value;
            }
        }

        public int DataRecvUnitSize
        {
            get { return recvUnitSize; }
            set { recvUnitSize = value; }
        }

        public int DataSendUnitSize
        {
            get { return sendUnitSize; }
            set { sendUnitSize = value; }
        }

        public NTErrorID StartListener(ListenerEventHandler notify, object obj)
        {
            ThrowDisposeExcept();
            if (null == notify || 0 >= Port)
            {
                return NTErrorID.ErrorGenericParam;
            }
            if (null != listener)
            {
                return NTErrorID.ErrorSuccessAlready;
            }
            try
            {
                listenerHandler = notify;
                listenerObject = obj;
                // 自ホスト名や null の時は全アドレスで待ち受ける
                IPAddress address;
                if (!IPAddress.TryParse(Host, out address))
                {
                    address = IPAddress.Any;
                }
                listener = new TcpListener(address, Port);
                listener.Start();
                listenThread = new Thread(ListenThread);
                listenThread.Name = "Listener Thread (TcpCom)";
                listenThread.IsBackground = true;
                listenThread.Start(listener);
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                listener = null;
                return NTErrorID.ErrorNetCreateSock;
            }
            return NTErrorID.ErrorSuccess;
        }

        public NTErrorID StopListener()
        {
            if (null == listener)
            {
                return NTErrorID.ErrorSuccessNoNeed;
            }
            listener.Stop();
            listener = null;
            if (null != listenThread && Thread.CurrentThread != listenThread)
            {
                listenThread.Join(5000);
            }
            listenThread = null;
            return NTErrorID.ErrorSuccess;
        }

        private void ListenThread(object obj)
        {
            TcpListener lis = (TcpListener)obj;
            while (true)
            {
                TcpClient accepted;
                try
                {
                    accepted = lis.AcceptTcpClient();
                }
                catch
                {
                    // Stop() で終了
                    return;
                }
                TcpCom com = new TcpCom(accepted, sendBufferSize, receiveBufferSize);
                try
                {
                    listenerHandler(this, new ListenerEventArgs(com, listenerObject, ListenerCode.LCCONNECT));
                }
                catch (Exception e)
                {
                    // 受付処理の失敗はその接続だけを閉じ、待ち受けは続ける
                    BesOutputLog.OutputError(e.Message);
                    com.Close();
                }
            }
        }

        public NTErrorID Connect()
        {
            ThrowDisposeExcept();
            if (IsEmptyParameter())
            {
                return NTErrorID.ErrorGenericParam;
            }
            if (Connected)
            {
                return NTErrorID.ErrorSuccessAlready;
            }
            TcpClient tcp = new TcpClient();
            try
            {
                if (0 < sendBufferSize) tcp.SendBufferSize = sendBufferSize;
                if (0 < receiveBufferSize) tcp.ReceiveBufferSize = receiveBufferSize;
                tcp.Connect(Host, Port);
            }
            catch (Exception e)
            {
                tcp.Close();
                BesOutputLog.OutputError(e.Message);
                return NTErrorID.ErrorNetConnect;
            }
            SetClient(tcp);
            return NTErrorID.ErrorSuccess;
        }

        private void SetClient(TcpClient tcp)
        {
            client = tcp;
            stream = tcp.GetStream();
            receiveStatus = ReceiveStatus.Nothing;
        }

        public new void Close()
        {
            base.Close();
            if (null != stream)
            {
                stream.Close();
                stream = null;
            }
            if (null != client)
            {
                client.Close();
                client = null;
            }
        }

        public NTErrorID SendData(ref SendDataPack data, bool bg, SendResultHandler handler)
        {
            ThrowDisposeExcept();
            if (null == data)
            {
                return NTErrorID.ErrorGenericParam;
            }
            if (!Connected)
            {
                return NTErrorID.ErrorNetNoConnection;
            }
            if (bg)
            {
                return SendDataToClientBG(ref data, handler);
            }
            NTErrorID ret = SendDataToClient(ref data, false);
            if (null != handler)
            {
                handler(this, new SendResultArgs(ret, IsTcp));
            }
            return ret;
        }

        public NTErrorID SendStreamData(long datasize, SendDataHandler sendhandler, SendResultHandler rlthandler)
        {
            ThrowDisposeExcept();
            if (null == sendhandler || 0 >= datasize)
            {
                return NTErrorID.ErrorGenericParam;
            }
            if (!Connected)
            {
                return NTErrorID.ErrorNetNoConnection;
            }
            return SendStreamDataToClientBG(datasize, sendhandler, rlthandler);
        }

        public NTErrorID StartReceive(ReceiveDataHandler handler)
        {
            ThrowDisposeExcept();
            if (!Connected)
            {
                return NTErrorID.ErrorNetNoConnection;
            }
            if (null != backThread && backThread.IsAlive)
            {
                return NTErrorID.ErrorSuccessAlready;
            }
            RecHandler = handler;
            backProc = true;
            backThread = new Thread(new ThreadStart(ReceiveThread));
            backThread.Name = "Receive Thread (TcpCom)";
            backThread.IsBackground = true;
            backThread.Start();
            return NTErrorID.ErrorSuccess;
        }

        /// <summary>相手が暗号化して送ってきた接続では暗号化して返す</summary>
        public override bool IsRequiredEncrypt()
        {
            return ReceiveStatus.Encrypt == receiveStatus;
        }

        protected override void updateReceiveStatus(bool isReceiveEncrypt)
        {
            receiveStatus = isReceiveEncrypt ? ReceiveStatus.Encrypt : ReceiveStatus.PlainText;
        }

        protected override NetworkStream GetNetworkStream()
        {
            return stream;
        }

        protected override Socket GetSocket()
        {
            return (null != client) ? client.Client : null;
        }

        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                StopListener();
                Close();
            }
            return base.Dispose(disposing);
        }
    }
}
