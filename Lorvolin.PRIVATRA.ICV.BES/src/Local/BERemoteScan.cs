/*
 * Collects device scan announcements from two UDP sources and queues them in BEScanRecvInfo's
 * static lists. Start opens an IUdpCom receiver on feBEScanPort, whose callback
 * ReceiveBEScanFromFE queues the sender's address as a FrontEnd entry. Start also launches a
 * background thread that binds a UdpClient to recorderBEScanPort and polls it while active is
 * true. Each datagram on that port is decoded as Shift-JIS text; a seven-token message starting
 * with *BEScan becomes a VPU entry, or a BWC entry when its second token equals DEVICE_NAME_BWC
 * and UploadSuppressController accepts it. Init must run before Start to set the ports, and Stop,
 * also reached through Dispose, clears active before waiting for the thread and closing both
 * receivers.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class BERemoteScan : BesDisposable
    {
        /// <summary>
        /// Shared between Start/Stop and the polling thread: receiveBEScan keeps looping only while
        /// this stays true.
        /// </summary>
        protected Boolean active = false;
        protected IUdpCom feReceiveCom = null;

        /// <summary>
        /// Created on the polling thread and closed by whichever of that thread's finally block or
        /// Stop gets to it first; both set it back to null.
        /// </summary>
        protected UdpClient recorderUdpClient = null;
        protected Thread recorderReceiveThread = null;
        /// <summary>
        /// Both ports stay 0 until Init is called.
        /// </summary>
        protected Int32 feBEScanPort = 0;
        protected Int32 recorderBEScanPort = 0;

        private const String DEVICE_NAME_BWC = "WCA";

        /// <summary>
        /// Whatever the value of disposing, this stops both receivers and reports success.
        /// </summary>
        protected override Boolean Dispose(Boolean disposing)
        {
            this.Stop();
            return true;
        }

        /**
         * 受信用の変数初期化
         */
        public BesErrorID Init(Int32 feScanPort, Int32 recorderScanPort)
        {
            this.feBEScanPort = feScanPort;
            this.recorderBEScanPort = recorderScanPort;

            return BesErrorID.ErrorSuccess;
        }

        /**
         * パケット受信処理を開始する
         * 
         * @return BesErrorID
         */
        public BesErrorID Start()
        {
            try
            {
                // Set before the thread starts so that its loop does not exit on the first check.
                this.active = true;

                this.feReceiveCom = CreateNetworkInstance.CreateUdpCom();
                // The handler runs once per received packet; a non-success result is turned into
                // an exception so the catch below returns ErrorGenericCreate.
                if (feReceiveCom.StartReceive(this.feBEScanPort, new ReceiveDataHandler(this.ReceiveBEScanFromFE)) != NTErrorID.ErrorSuccess)
                {
                    throw new Exception("Cannot create the UDP com to receive the BEScan from FE.");
                }

                this.recorderReceiveThread = new Thread(new ThreadStart(this.ReceiveRecorderBEScanThread));
                // As a background thread it does not keep the process running on its own.
                this.recorderReceiveThread.IsBackground = true;
                this.recorderReceiveThread.Start();
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
                return BesErrorID.ErrorGenericCreate;
            }
            return BesErrorID.ErrorSuccess;
        }

        /**
         * 受信処理を停止してSocketリソースを解放する
         */
        public void Stop()
        {
            // Clearing the flag first lets the poll loop end after its current sleep (up to 500
            // ms) or its current receive.
            this.active = false;
            if (this.recorderReceiveThread != null)
            {
                if (this.recorderReceiveThread.IsAlive == true)
                {
                    // Waits up to 10000 ms (10 s) for the thread to end by itself; Abort is used
                    // only when that wait runs out.
                    if (this.recorderReceiveThread.Join(10000) == false)
                    {
                        this.recorderReceiveThread.Abort();
                    }
                }
                this.recorderReceiveThread = null;
            }
            // Closes the client here in case the thread's finally block has not already done so.
            if (this.recorderUdpClient != null)
            {
                this.recorderUdpClient.Close();
                this.recorderUdpClient = null;
            }
            if (this.feReceiveCom != null)
            {
                // Waits until AsyncDoingCount reaches zero before closing, giving up after 150 *
                // 1000 ms, i.e. 150 s.
                var startTickCount = Environment.TickCount;
                while (this.feReceiveCom.AsyncDoingCount != 0)
                {
                    if (Environment.TickCount - startTickCount > (150 * 1000))
                    {
                        break;
                    }
                }
                // Errors from Close or Dispose are swallowed so Stop always returns.
                try
                {
                    this.feReceiveCom.Close();
                    this.feReceiveCom.Dispose();
                    this.feReceiveCom = null;
                }
                catch { }
            }
        }

        /**
         * FrontEnd からのスキャンパケットを受信する
         * @param sender UdpCom のインスタンス
         * @param e 受信したイベント引数
         */
        protected void ReceiveBEScanFromFE(object sender, ReceiveNetEventArgs e)
        {
            // Failed or empty receive events are logged and ignored.
            if (sender == null || e == null ||
                e.DataPack == null || !e.Success)
            {
                BesOutputLog.OutputError("BEScan Error Receive From FE");
                return;
            }

            BEScanInfo info = (BEScanInfo)e.DataPack.DataObject;
            // Only the packet's remote address is recorded; the version and VPU fields of the new
            // entry are left empty.
            IPEndPoint addr = e.Remote;

            try
            {
                BEScanInfo feInfo = new BEScanInfo();
                feInfo.type = "FrontEnd";
                feInfo.version = "";
                feInfo.ipaddress = addr.Address.ToString();
                feInfo.vpuSerialNo = "";
                feInfo.vpuVehicleId = "";
                feInfo.vpuMacaddress = "";

                // AddFE ignores the entry if the same address is already queued.
                BEScanRecvInfo.AddFE(feInfo);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError("BEScan handling Error From FE " + ex.Message);
            }
        }

        /**
         * VPU からのスキャンパケットを受信する
         * @param info スキャン情報
         */
        protected void ReceiveBEScanFromVPU(BEScanInfo info)
        {
            // Any exception from AddVPU is logged rather than passed to the caller.
            try
            {
                BEScanRecvInfo.AddVPU(info);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError("BEScan handling Error From VPU " + ex.Message);
            }
        }

        /**
         * Recorder からのスキャンパケットを受信するスレッド処理
         */
        protected void ReceiveRecorderBEScanThread()
        {
            try
            {
                // Binding fails with an exception if the port is already in use; the thread then
                // logs the error and ends.
                this.recorderUdpClient = new UdpClient(this.recorderBEScanPort);
                // Returns only after active has become false.
                this.receiveBEScan(this.recorderUdpClient);

            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError("BEScan handling Error From Recorder" + ex.Message);
            }
            finally
            {
                if (this.recorderUdpClient != null)
                {
                    this.recorderUdpClient.Close();
                    this.recorderUdpClient = null;
                }
            }
        }

        /**
         * Recorder もしくは VPU からのスキャンパケットを受信する
         * @note 本メソッドは、 Recorder からだけでなく、 VPU からと想定されるパケットも取得する
         * @param client 受信クライアント
         */
        protected void receiveBEScan(UdpClient client)
        {
            Byte[] bReceiveData = null;
            IPEndPoint remotePoint = null;
            remotePoint = new IPEndPoint(IPAddress.Any, 0);

            while (this.active == true)
            {
                try
                {
                    // Receive is called only when a datagram is waiting; otherwise the 500 ms
                    // sleep bounds how long the loop takes to notice that Stop cleared active.
                    if (client.Available != 0)
                    {
                        addScanInfo(ref bReceiveData, ref remotePoint, client);
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }
                catch (Exception ex)
                {
                    // An error in one iteration is logged and the loop carries on.
                    BesOutputLog.OutputError("receiveBEScan failed. " + ex.Message);
                }
            }
        }

        /**
         * BEScan情報を受信してScan情報リストに格納する
         * @param buffer 受信バッファ
         * @param remPoint 受信先
         * @param client 受信クライアント
         */
        protected void addScanInfo(ref Byte[] buffer, ref IPEndPoint remPoint, UdpClient client)
        {
            // remPoint is updated to the sender, but the queued entry takes its ipaddress from the
            // payload, not from remPoint.
            buffer = client.Receive(ref remPoint);
            if (buffer.Length > 0)
            {
                String str = Encoding.GetEncoding("shift_jis").GetString(buffer);
                // Splitting on single spaces means two spaces in a row produce an empty token and
                // change the count.
                String[] arr = str.Split(new Char[] { ' ' });

                // Any other token count is dropped without a log line. Tokens map as: [0] marker,
                // [1] device name, [2] version, [3] ipaddress, [4] serial, [5] vehicle id, [6]
                // MAC.
                if (arr.Length == 7)
                {
                    String token = arr[0];

                    // * BEScan
                    if (String.Compare("*BEScan", 0, token, 0, "*BEScan".Length, true) == 0)
                    {
                        BEScanInfo info = new BEScanInfo();
                        info.type = "VPU";
                        info.version = arr[2];
                        info.ipaddress = arr[3];
                        info.vpuSerialNo = arr[4];
                        info.vpuVehicleId = arr[5];
                        info.vpuMacaddress = arr[6];

                        // Ordinal, case-sensitive comparison; a match goes through the suppression
                        // check, and any other device name is queued as VPU.
                        if (String.Equals(arr[1], DEVICE_NAME_BWC))
                        {
                            // When JudgeEnqueueTarget returns false, the announcement is dropped.
                            if (true == UploadSuppressController.JudgeEnqueueTarget(info))
                            {
                                BEScanRecvInfo.AddBWC(info);
                            }
                        }
                        else
                        {
                            BEScanRecvInfo.AddVPU(info);
                        }
                    }
                    else
                    {
                        // Logs the whole decoded payload of a seven-token message that lacks the
                        // marker.
                        BesOutputLog.OutputError("BEScan handling Error From Recorder" + Encoding.GetEncoding("shift_jis").GetString(buffer));
                    }
                }
            }
            else
            {
                // A zero-length datagram only causes a 500 ms pause.
                Thread.Sleep(500);
            }
        }

    }
}
