/*
 * Relays UDP datagrams from a local port to a remote host and port on one dedicated thread. Start
 * stores the endpoints, clears the end flag and starts the thread. Run binds the receive socket,
 * resolves the target and polls for data, handing each datagram to BeginSend; SendCallback
 * completes the send. Stop raises the flag under the lock and waits until Run has closed both
 * sockets and exited. The Thread object is created once, so an instance can be started only once.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Net;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary> 
    /// RTPパケット転送クラス
    /// </summary> 
    internal class RTPTransfer
    {
        ///--------------
        // field

        /// <summary>
        /// 動作スレッド
        /// </summary>
        private Thread thread;
        /// <summary>
        /// 排他オブジェクト
        /// </summary>
        private object lockObject = new object();
        /// <summary>
        /// スレッド終了フラグ
        /// </summary>
        private bool threadEnd;
        /// <summary>
        /// 入力ポート番号
        /// </summary>
        private int inPortNo;
        /// <summary>
        /// 出力IPアドレス
        /// </summary>
        private string outIPAddress;
        /// <summary>
        /// 出力ポート番号
        /// </summary>
        private int outPortNo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RTPTransfer() 
        {
            // スレッドの作成
            this.thread = new Thread(this.Run);
            // The name only labels the thread, for example in a debugger's thread list.
            this.thread.Name = "RTP Transfer Thread (FESDK)";
        }

        /// <summary>
        /// 開始メソッド
        /// </summary>
        /// <param name="inPort">入力ポート番号</param>
        /// <param name="outIP">出力IPアドレス</param>
        /// <param name="outPort">出力ポート番号</param>
        public void Start(int inPort, string outIP, int outPort)
        {
            // The endpoints are stored before thread.Start, so Run reads them already set.
            this.inPortNo = inPort;
            this.outIPAddress = outIP;
            this.outPortNo = outPort;
            lock (lockObject)
            {
                this.threadEnd = false;
            }
            // A Thread cannot be restarted, so calling Start a second time on the same instance
            // throws ThreadStateException.
            this.thread.Start();
        }

        /// <summary>
        /// 停止メソッド
        /// </summary>
        public void Stop()
        {
            lock (lockObject)
            {
                this.threadEnd = true;
            }
            // Sleep(0) yields while spinning. Run checks the flag at least once per loop pass,
            // sleeping about 1 ms when idle, so Stop returns soon after the sockets are closed.
            // Called before Start, the thread is not alive and Stop returns at once.
            while (this.thread.IsAlive)
            {
                // 動作を優先する
                Thread.Sleep(0);
            }
        }

        /// <summary>
        /// 動作スレッド関数
        /// </summary>
        private void Run() 
        {
            UdpClient rcvClient = null;
            UdpClient sndClient = null;
            try
			{
                // アドレスを取得
                // アドレスが文字列で来た場合はパースする
                IPAddress address;
                // A non-literal outIP is resolved through DNS and its first address used; a failed
                // lookup throws, which the outer catch absorbs, so the thread ends without
                // forwarding anything.
                if (!IPAddress.TryParse(this.outIPAddress, out address))
                {
                    // パースできなかった場合はホスト名と判定して取得
                    address = Dns.GetHostEntry(this.outIPAddress).AddressList[0];
                }
                IPEndPoint sndMdcEP = new IPEndPoint(address, this.outPortNo);            
                // 受信バッファ
                byte[] buff = null;
                IPEndPoint rcvMdcEP = null;
                // 受信ソケット
                rcvClient = new UdpClient(this.inPortNo);
                // The send socket uses the target's address family, so an IPv6 target gets an IPv6
                // socket.
                sndClient = new UdpClient(address.AddressFamily);
                // 受信バッファ調整
                rcvClient.Client.ReceiveBufferSize=131072;
                sndClient.Client.SendBufferSize=131072;
                // 転送ループ
                while (true)
                {
                    // Receive is called only when Available reports data, so it never blocks and
                    // the end flag keeps being checked.
                    if (rcvClient.Available != 0)
                    {
                        // 受信データが存在する場合受信する
                        buff = rcvClient.Receive(ref rcvMdcEP);
                        // Zero-length datagrams are dropped rather than forwarded.
                        if (buff.Length != 0)
                        {
                            try
                            {
                                // 受信データが存在する場合、非同期の送信関数でデータを転送する
                                sndClient.BeginSend(buff, buff.Length, sndMdcEP, new AsyncCallback(SendCallback), sndClient);
                            }
                            // 送信が失敗しても何もしない
                            catch { }
                        }
                    }
                    else
                    {
                        // 受信データがなければスリープ
                        Thread.Sleep(1);
                    }
                    // The flag is read under the same lock that Start and Stop use to write it.
                    lock (this.lockObject)
                    {
                        // 動作終了フラグが立っていればループ終了
                        if (this.threadEnd) break;
                    }
                }
			}
            catch { }
            finally
            {
                // クローズして終了
                if (rcvClient != null)
                {
                    // Closing in finally also runs when setup or the loop threw, so a half-built
                    // socket pair is still released.
                    rcvClient.Close();
                    rcvClient = null;
                }
                if (sndClient != null)
                {
                    sndClient.Close();
                    sndClient = null;
                }
            }
        }

        /// <summary>
        /// 送信処理コールバック関数
        /// </summary>
        /// <param name="ar">非同期処理結果</param>
        protected void SendCallback(IAsyncResult ar)
        {
            try
            {
                // AsyncState is the sndClient passed to BeginSend.
                UdpClient soc = (UdpClient)ar.AsyncState;
                // Any error ending the send, including one raised after Run has closed the socket,
                // is swallowed.
                soc.EndSend(ar);
            }
            catch { }
        }
    }
}
