/*
 * Runs one client-side transfer session over TCP. Start spawns a background thread that connects,
 * sets the buffer sizes, resolves the peer MAC address and registers TcpReceiveData as the receive
 * callback; after that the peer drives the whole exchange. Each received pack is routed by its
 * PackID to a Receive method. That method raises an event to the application's handler, answers
 * the peer with SendData, SendFile or a streamed send, and usually replaces the shared progress
 * object. Send results come back through SendResultHandler and com_SendStreamDataResult. A
 * Disconnect or FT_CRITICAL event closes the evComplete latch, so no further events reach the
 * application until the next Start.
 */
using System;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.IO;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// ICV Application SDK ファイル転送クラス
    /// </summary>
    internal class FileTransfer : IDisposable
    {
        /// <summary>Logger で出力するログ見出し</summary>
        private static readonly string _LogHead = "<<ToBES>>";

        /// <summary>TCP/IP接続情報</summary>
        private ITcpCom com = null;

        /// <summary>UPDATE情報</summary>
        private UploadUpdateInfo setInfo = null;

        /// <summary>外部受け渡し用ストリームファイル送信ハンドラ</summary>
        private SendStreamDataHandler sendStreamFileEvent = null;

        /// <summary>転送の経過情報</summary>
        private FileTransferProgress progress = null;

        /// <summary>
        /// Stays DateTime.MinValue until a successful final result arrives in
        /// ReceiveUpdateUploadResult or a caller sets LastUpdate, so IsChkInterval passes before
        /// the first successful update.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;

        /// <summary>ストリーミング転送時の転送済み位置</summary>
        private Int64 sendPosition = 0;

        /// <summary>ファイル転送完了イベント通知</summary>
        private event FileTransferHandler fileTransferEvent;

        /// <summary>
        /// ユーザリスト/コンテンツリスト/ファームアップの送信完了を呼びだして知らせる為のインスタンス
        /// </summary>
        public event EventHandler FinishUpdate;

        /// <summary>手動の転送か</summary>
        private volatile bool manual = false;

        /// <summary>送信先端末のMACアドレス</summary>
        private string macaddress;

        /// <summary>MACアドレス</summary>
        public string MacAddress
        {
            get
            {
                // Filled by _Start from the ARP lookup once the connection is up; it is null
                // before the first connection and also when GetMacAddress caught an error.
                return this.macaddress;
            }
        }

        /// <summary>
        /// 送信完了イベントの実行を許可する遅延スレッド待機間隔
        /// </summary>
        private TimeSpan interval;

        /// <summary>遅延スレッド</summary>
        private Thread connectionThread;

        /// <summary>送信完了イベントの有無</summary>
        private volatile bool evComplete = false;

        /// <summary>前回アップデートを行った時間</summary>
        public DateTime LastUpdate { get => this.lastUpdate; set => this.lastUpdate = value; }

        /// <summary>手動転送かを取得する</summary>
        public bool ManualUpload
        {
            // Holds the manual flag from the most recent Start call, and only ManualStart passes
            // true.
            get { return this.manual; }
        }

        /// <summary>転送レートを取得する</summary>
        public int TransferRate
        {
            get
            {
                // Reports 0 while no connection object exists, for example before the connect
                // thread has run or after Stop has disposed the connection.
                if (this.com != null)
                {
                    return this.com.TransferRate;
                }
                return 0;
            }
        }

        /// <summary>転送済みのサイズを取得する</summary>
        public long TransferredSize
        {
            get
            {
                // progress is replaced by each list or information request and set to null on
                // disconnect or on the final result, so the size falls back to 0 between
                // transfers.
                if (this.progress == null)
                {
                    return 0L;
                }

                return this.progress.TransferredSize;
            }
        }

        /// <summary>ハードディスクの共通ファイル領域を利用したデータ転送を行うか</summary>
        public bool UseHddBuffering
        {
            get
            {
                return this.useHddBuffering;
            }
            set
            {
                // Every Start call also overwrites this value from its own useHddBuffering
                // argument, so a value set here lasts only until the next Start.
                this.useHddBuffering = value;
            }
        }

        /// <summary>ハードディスクの共通ファイル領域を利用したデータ転送を行うか</summary>
        private bool useHddBuffering;

        /// <summary>アップロード中の一時ファイルパス</summary>
        private string _tmpUploadingPath;

        /// <summary>アップロード中の一時ファイルパスを設定する</summary>
        public string TmpUploadingPath
        {
            set
            {
                // Read by ReceiveFileUpload and SendStreamFile. When it is non-empty, it is used
                // as the stream source instead of the requested file, and the file-list check is
                // skipped.
                this._tmpUploadingPath = value;
            }
        }

        /// <summary>転送先IPを取得する</summary>
        public string RemoteHostName
        {
            get
            {
                // Host comes from the current connection object; the property is null when no
                // connection is held.
                if (this.com != null)
                {
                    return this.com.Host;
                }
                return null;
            }
        }

        private bool CallFromBES { get; set; }

        private string _NetInfoLogStr
        {
            get
            {
                // Builds the address tag used in every log line of this class. It is an empty
                // string until a connection with an endpoint exists; otherwise it is the remote
                // address in parentheses, which the format strings place directly before the
                // message text.
                if (this.com == null ||
                    this.com.EndPoint == null ||
                    ((IPEndPoint)this.com.EndPoint).Address == null)
                {
                    return string.Empty;
                }

                return string.Format("({0})", ((IPEndPoint)this.com.EndPoint).Address.ToString());
            }
        }

        /// <summary>SendARPを使用して、相手先のIPアドレスからMACアドレスを取得するメソッドを宣言</summary>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);

        /// <summary>
        /// リソースの解放処理の実行を通知
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Runs the notifying Stop, so an active session still raises FT_CRITICAL to the
                // handler. Any exception from teardown is discarded so that disposal does not
                // throw.
                this.Stop();
            }
            catch
            {
            }
        }

        /// <summary>
        /// インスタンス生成
        /// </summary>
        /// <param name="interval">クライアントへ送信完了通知イベントを送信するまでの間隔</param>
        /// <param name="intervalError">サーバーからエラーを受信した際のクライアントのイベント送信猶予間隔</param>
        public FileTransfer(int interval, int intervalError)
            : this(interval, intervalError, false)
        {
        }

        /// <summary>
        /// インスタンス生成
        /// </summary>
        /// <param name="interval">クライアントへ送信完了通知イベントを送信するまでの間隔</param>
        /// <param name="intervalError">サーバーからエラーを受信した際のクライアントのイベント送信猶予間隔</param>
        /// <param name="aCallFromBES">BESからコールされたか</param>
        public FileTransfer(int interval, int intervalError, bool aCallFromBES)
        {
            if (interval <= 0)
            {
                // Negative values are clamped to zero, so IsChkInterval passes as soon as
                // LastUpdate is not in the future.
                interval = 0;
            }

            // The interval is in milliseconds: 1500 becomes a TimeSpan of 1.5 seconds, which
            // IsChkInterval compares with the time elapsed since LastUpdate.
            this.interval = new TimeSpan(0,0,0,0,interval);
        }

        /// <summary>
        /// 接続開始処理
        /// </summary>
        /// <param name="address">先端IP</param>
        /// <param name="port">先端port</param>
        /// <param name="handler">通信イベントハンドラ</param>
        /// <param name="info">情報</param>
        /// <param name="useHddBuffering">ストリーミング送信でハードディスクの共通ファイル領域を使用したデータ転送を行うか</param>
        public ResultCode Start(string address, int port, FileTransferHandler handler, UploadUpdateInfo info, bool useHddBuffering)
        {
            // Uses 128 KB for the socket send buffer and 50 KB for the application send unit;
            // _Start multiplies both by 1024, giving 131072 and 51200 bytes.
            return this.Start(new object[] { address, port, 128, 50 },
                handler, info, false, useHddBuffering);
        }

        /// <summary>
        /// 接続開始処理
        /// </summary>
        /// <param name="address">先端IP</param>
        /// <param name="port">先端port</param>
        /// <param name="sendBufferSize">送信バッファサイズ(KB単位)</param>
        /// <param name="appBufferSize">アプリケーションバッファサイズ(KB単位)</param>
        /// <param name="handler">通信イベントハンドラ</param>
        /// <param name="info">情報</param>
        /// <param name="useHddBuffering">ストリーミング送信でハードディスクの共通ファイル領域を使用したデータ転送を行うか</param>
        public ResultCode Start(string address, int port, int sendBufferSize, int appBufferSize, FileTransferHandler handler, UploadUpdateInfo info, bool useHddBuffering)
        {
            // The array order (address, port, send buffer KB, application buffer KB) must match
            // the indexes _Start reads, because the values travel to the thread only through this
            // object array.
            return this.Start(new object[] { address, port, sendBufferSize, appBufferSize },
                handler, info, false, useHddBuffering);
        }

        /// <summary>
        /// 手動のアップロード処理を開始
        /// </summary>
        /// <param name="address">先端IP</param>
        /// <param name="port">先端ポート</param>
        /// <param name="sendBufferSize">送信バッファサイズ(KB単位)</param>
        /// <param name="appBufferSize">アプリケーションバッファサイズ(KB単位)</param>
        /// <param name="handler">イベント通知先</param>
        /// <param name="info">アップロードの設定</param>
        /// <param name="useHddBuffering">ストリーミング送信でハードディスクの共通ファイル領域を使用したデータ転送を行うか</param>
        /// <returns>結果</returns>
        public ResultCode ManualStart(string address, int port, int sendBufferSize, int appBufferSize, FileTransferHandler handler, UploadUpdateInfo info, bool useHddBuffering)
        {
            // Same as the buffered Start overload, except that ManualUpload reports true for this
            // session.
            return this.Start(new object[] { address, port, sendBufferSize, appBufferSize },
                handler, info, true, useHddBuffering);
        }

        /// <summary>
        /// 処理中に設定するファイルの情報を設定する
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <param name="size">ファイルサイズ</param>
        public void ForceSetCurrentFile(string file, long size)
        {
            try
            {
                // Replaces any current progress with a single-file contents-list progress that
                // carries the given size, so TransferredSize and GetProgress can follow this file
                // without a list request from the peer.
                this.progress = new FileTransferProgress(
                    this.com, UploadUpdateID.ContentsList, new string[] { file }, new long[] { size }, true);

                // Offset 0 makes the file current from its beginning; any exception in building
                // the progress is only logged, and the previous progress may already have been
                // replaced.
                this.progress.SetCurrentFile(file, 0L);

            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, e.Message });
            }
        }

        /// <summary>
        /// 接続開始処理
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <param name="handler">イベントハンドラ</param>
        /// <param name="info">情報</param>
        /// <param name="manual">手動か</param>
        /// <param name="useHddBuffering">ストリーミング送信でハードディスクの共通ファイル領域を使用したデータ転送を行うか</param>
        /// <returns>結果</returns>
        private ResultCode Start(object[] param, FileTransferHandler handler, UploadUpdateInfo info, bool manual, bool useHddBuffering)
        {
            if (this.connectionThread != null)
            {
                // While a connect thread is still running, a second Start fails at once, before
                // anything is logged or reset. A thread that has already finished does not block a
                // new Start.
                if (this.connectionThread.IsAlive)
                {
                    return ResultCode.FailedConnectToServer;
                }
            }

            // info must be non-null, because its upFile flag picks the log message before any
            // other check runs.
            if (info.upFile)
            {
                ICVApplication.AppLogger.Info("{0} {1}Start uploading...", new object[] { _LogHead, _NetInfoLogStr });
            }
            else
            {
                ICVApplication.AppLogger.Info("{0} {1}Start updating...", new object[] { _LogHead, _NetInfoLogStr });
            }

            // A null handler is rejected after logging but before Stop, so the current session and
            // its handler stay untouched.
            if (handler == null) return ResultCode.Error;

            // Stop runs while the previous handler and evComplete are still in place, so an active
            // earlier session still receives its FT_CRITICAL before the fields below switch over
            // to the new session.
            this.Stop();

            // Resets per-session state: progress is cleared, the new info and handler are taken,
            // disconnect-error reporting is re-enabled and the completion latch is reopened so
            // events flow again.
            this.progress = null;
            this.setInfo = info;
            this.fileTransferEvent = handler;
            this.errEvent = true;
            this.evComplete = false;

            // 手動接続か
            this.manual = manual;

            // ハードディスクの共通ファイル領域を利用したデータ転送を行うか
            this.useHddBuffering = useHddBuffering;

            // スレッド起動
            this.connectionThread = new Thread(new ParameterizedThreadStart(this._Start));
            this.connectionThread.Name = "Connection Thread (FESDK)";
            this.connectionThread.IsBackground = true;
            // The thread only connects and registers the receive callback, then ends. Later work
            // happens in TcpReceiveData callbacks, and while the thread runs IsActive reports the
            // session as active.
            this.connectionThread.Start(param);

            // Success only means that the connect thread was started; a failed connection arrives
            // later as NetworkError and Disconnect events.
            return ResultCode.Success;
        }

        /// <summary>
        /// TCP/Host接続処理
        /// </summary>
        /// <param name="param">パラメータ</param>
        private void _Start(object param)
        {
            try
            {
                // Unpacks the array built by Start; the casts depend on exactly that order and
                // those types.
                object[] p = (object[])param;
                // 通信開始
                string address = (string)p[0];
                int port = (int)p[1];
                int sendBufferSize = (int)p[2];
                int appBufferSize = (int)p[3];

                // Start has just run Stop, which drops com when closing succeeds, so normally a
                // fresh connection is made here; a connection still held is reused without
                // reconfiguring it.
                if (this.com == null)
                {
                    this.com = CreateNetworkInstance.CreateTcpCom(address, port);
                    // Each failing step throws, so the catch below can tear down the half-open
                    // connection and report it.
                    if (!this.com.Connect().IsSuccess())
                    {
                        throw new Exception();
                    }

                    this.com.BlockReceive = false;
                    // Buffer sizes arrive in KB and are converted to bytes, e.g. 128 becomes
                    // 131072 and 50 becomes 51200.
                    this.com.SendBufferSize = sendBufferSize * 1024;
                    this.com.DataSendUnitSize = appBufferSize * 1024;

                    // The MAC lookup runs before receiving starts. GetMacAddress returns null
                    // instead of throwing, so a failed lookup does not end the session.
                    this.macaddress = this.GetMacAddress(((IPEndPoint)this.com.EndPoint).Address.ToString());

                    // From here on, every received pack, receive failure or null event from the
                    // connection is delivered to TcpReceiveData on the connection's side.
                    if (!this.com.StartReceive(this.TcpReceiveData).IsSuccess())
                    {
                        throw new Exception();
                    }
                }
            }
            catch
            {
                if (this.com != null)
                {
                    // Closes and drops the connection, so IsActive reports false and later calls
                    // find no com.
                    this.com.Close();
                    this.com.Dispose();
                    this.com = null;
                }

                // NetworkError is raised, then Disconnect. Start reopened the evComplete latch, so
                // both reach the handler, and the Disconnect closes the latch again.
                FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.NetworkError);
                SendEvent(this, ref args, true);
                args = new UploadUpdateResult(ULErrorID.Disconnect);
                SendEvent(this, ref args, true);
            }
        }

        /// <summary>
        /// TCP/Host接続停止処理
        /// </summary>
        public void Stop()
        {
            // Notifying stop: if the session was active, the handler receives FT_CRITICAL.
            this.Stop(true);
        }

        /// <summary>
        /// 内部から呼ばれるTCP/Host接続停止処理
        /// 上位アプリケーションへの通知なし、ライブモードへの移行なし
        /// </summary>
        public void StopNotChgLiveMode()
        {
            // Calls the same notifying path as Stop, so an active session also gets FT_CRITICAL
            // here.
            this.Stop(true);
        }

        /// <summary>
        /// 内部から呼ばれるTCP/Host接続停止処理
        /// 上位アプリケーションへの通知なし
        /// </summary>
        public void StopNotNotifyAbort()
        {
            // Tears the session down without the FT_CRITICAL event.
            this.Stop(false);
        }

        /// <summary>
        /// 内部から呼ばれるTCP/Host接続停止処理
        /// 上位アプリケーションへの通知なし
        /// ライブモードへの移行時の内部状態の調整を行う
        /// </summary>
        /// <param name="stopUpload">強制停止したか(RequestUpUD)</param>
        public void StopChgLiveModeNotNotifyAbort(bool stopUpload)
        {
            // Activity is read before stopping, because Stop disposes the connection, after which
            // IsActive would report false.
            bool active = this.IsActive();

            this.Stop(false);

            // The abort result is raised only when a session was running and a handler exists; if
            // evComplete is already closed, SendEvent drops it.
            if (active && this.fileTransferEvent != null)
            {
                FileUploadUpdateArgs args;
                // 強制停止したか(RequestUpUD)
                if (stopUpload)
                {
                    // com_SendStreamDataResult passes true when a stream transfer reports invalid
                    // transfer data; false selects the other stop code.
                    args = new UploadUpdateResult(ULErrorID.FT_CRITICAL_BY_STOP_UP);
                }
                else
                {
                    // 強制停止したか(RequestLoadAndApply)
                    args = new UploadUpdateResult(ULErrorID.FT_CRITICAL_BY_STOP_LOAD);
                }

                this.SendEvent(this, ref args, false);
            }
        }


        /// <summary>
        /// TCP/Host接続停止処理
        /// </summary>
        /// <param name="notify">イベント送信をおこなうか</param>
        private void Stop(bool notify)
        {
            if (this.connectionThread != null)
            {
                if (this.connectionThread.IsAlive)
                {
                    // Waits up to 30000 ms for the connect thread before aborting it, so this call
                    // can block its caller, including Start and Dispose, for that long.
                    if (!this.connectionThread.Join(30000))
                    {
                        this.connectionThread.Abort();
                    }
                    // The reference is cleared only when the thread was still alive; a finished
                    // thread keeps its reference, and IsActive ignores it because IsAlive is
                    // false.
                    this.connectionThread = null;
                }
            }

            // Measured after the thread has been dealt with, so it reflects only whether the
            // connection is still open.
            bool isActive = this.IsActive();
            try
            {
                // Errors from Close or Dispose are swallowed, so the notification below still
                // happens.
                if (this.com != null)
                {
                    ICVApplication.AppLogger.Info("{0} {1}TCP Close.", new object[] { _LogHead, _NetInfoLogStr });

                    this.com.Close();
                    this.com.Dispose();
                    this.com = null;
                }
            }
            catch
            {
            }

            if (notify && isActive)
            {
                // FT_CRITICAL closes the evComplete latch in SendEvent, so any event raised later
                // in this session is dropped.
                FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.FT_CRITICAL);
                this.SendEvent(this, ref args, false);

            }
        }

        /// <summary>
        /// 接続中かどうかを取得する
        /// </summary>
        /// <returns>接続の有無を返却する</returns>
        public bool IsActive()
        {
            // まだスレッドが進行中か
            if (this.connectionThread != null)
            {
                if (this.connectionThread.IsAlive)
                {
                    // A running connect thread counts as active even though no connection object
                    // exists yet.
                    return true;
                }
            }

            // dispose済みか
            if (this.com == null)
            {
                // After Stop or a failed connect the connection is null.
                return false;
            }

            // 切断済みか
            if (!this.com.Connected)
            {
                // A connection that has dropped leaves com set but not Connected, and that counts
                // as inactive.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 転送情報を取得する
        /// </summary>
        /// <returns>転送情報</returns>
        public IFileTransferProgress GetProgress()
        {
            // Returns the live shared object, which may be null. Later peer requests replace it,
            // so a reference kept by a caller can go stale.
            return this.progress;
        }

        /// <summary>
        /// データ受信イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">受信データ</param>
        protected void TcpReceiveData(object sender, ReceiveNetEventArgs e)
        {
            // Receive callback registered in _Start, and also called with null args by
            // SendResultHandler after a failed send.
            TcpReceiveData(sender, e, false);
        }

        /// <summary>
        /// データ受信イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">受信データ</param>
        /// <param name="noCheckCallFromBES">BESから呼ばれたかどうかのチェックを行わない</param>
        private void TcpReceiveData(object sender, ReceiveNetEventArgs e, bool noCheckCallFromBES)
        {
            try
            {
                // Callbacks that arrive after Stop has dropped the connection are ignored.
                if (this.com == null) return;

                // エラーの受信イベント
                if (e == null)
                {
                    // Null args come from SendResultHandler after a failed send.
                    // DisconnectByConnectError is raised only while errEvent is on, which a
                    // DiskFull result turns off; Disconnect is raised in either case and closes
                    // the latch.
                    FileUploadUpdateArgs args;
                    // イベントソースが任意で切断された場合(Stopから呼ばれた場合はすでにcomがNULLになっている)
                    if (this.IsErrEvent())
                    {
                        args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                        this.SendEvent(this, ref args, false);
                    }

                    args = new UploadUpdateResult(ULErrorID.Disconnect);
                    this.SendEvent(this, ref args, false);

                    // Progress is cleared before the stop, and Stop(false) is used so no
                    // FT_CRITICAL follows the Disconnect.
                    this.progress = null;
                    this.Stop(false);

                    return;
                }

                // エラーの受信イベント
                if (!e.Success)
                {
                    // A failed receive reports the connect error without checking errEvent, unlike
                    // the null case above.
                    FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                    this.SendEvent(this, ref args, false);

                    args = new UploadUpdateResult(ULErrorID.Disconnect);
                    this.SendEvent(this, ref args, false);

                    this.progress = null;
                    this.Stop(false);
                    return;
                }

                // data is null when the pack has no payload; each handler's as-cast then fails and
                // the handler returns without acting.
                object data = ((e.DataPack != null) && (e.DataPack.DataObject != null)) ? e.DataPack.DataObject : null;
                // PackID picks the handler; an ID that matches none of the branches is ignored.
                if ((int)UploadUpdateID.UpdateUpload == e.DataPack.PackID)
                {
                    this.ReceiveUpdateUploadResult(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.Param == e.DataPack.PackID)
                {
                    // A parameter request from the peer is answered with a pack built from the
                    // UploadUpdateInfo given to Start, without raising any event.
                    this.SendData(UploadUpdateID.Param, new UploadPackOfExeProcess(this.setInfo));
                }
                else if ((int)UploadUpdateID.VPUFirmUpdate == e.DataPack.PackID)
                {
                    this.ReceiveVPUFirmUpdate(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.CameraFirmUpdate == e.DataPack.PackID)
                {
                    this.ReceiveCameraFirmUpdate(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.VPUConfigUpdate == e.DataPack.PackID)
                {
                    this.ReceiveVPUConfigUpdate(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.FEUpdate == e.DataPack.PackID)
                {
                    this.ReceiveFEUpdate(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.LogUpload == e.DataPack.PackID)
                {
                    this.ReceiveLogUpload(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.UserList == e.DataPack.PackID)
                {
                    this.ReciceveUserListDownload(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.UserPermissionList == e.DataPack.PackID)
                {
                    this.ReciceveUserPermissionListDownload(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.ContentsList == e.DataPack.PackID)
                {
                    this.ReceiveFileUpload(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.FieldFileUpdate == e.DataPack.PackID)
                {
                    this.ReceiveFieldValue(e.FilePath, data);
                }
                else if ((int)UploadUpdateID.CtsTrashList == e.DataPack.PackID)
                {
                    this.ReceiveTrashUpload(e.FilePath, data);
                }

            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// アップデート/アップロードの実行結果受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveUpdateUploadResult(string path, object dataObject)
        {
            try
            {
                UploadPackOfResult pack = dataObject as UploadPackOfResult;
                // Anything other than a result pack is ignored.
                if (pack == null) return;

                ICVApplication.AppLogger.Info("{0} {1}Finish uploading or updating({2}).", new object[] { _LogHead, _NetInfoLogStr, pack.Result.ToString() });

                // On success LastUpdate is stamped in UTC for IsChkInterval, and FinishUpdate is
                // raised with a null sender.
                if (pack.Result.IsSuccess())
                {
                    this.LastUpdate = DateTime.UtcNow;
                    if (FinishUpdate != null)
                    {
                        FinishUpdate(null, EventArgs.Empty);
                    }
                }

                // Disconnect is raised whatever the result, which closes the evComplete latch;
                // progress is cleared, but the connection itself is not closed here.
                FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.Disconnect);
                this.SendEvent(this, ref args, false);

                this.progress = null;
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// VPU firmのバージョンアップ受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveVPUFirmUpdate(string path, object dataObject)
        {
            try
            {
                UploadPackOfVPUFirmware pack = dataObject as UploadPackOfVPUFirmware;
                if (pack == null) return;

                // The peer drives a three-step exchange. A pack with neither path nor result asks
                // for information, a pack with a received file path completes the download, and a
                // result pack carries the user's result.
                if (!string.IsNullOrEmpty(path))
                {
                    // ダウンロード完了
                    try
                    {
                        ICVApplication.AppLogger.Info("{0} {1}VPUFirmware: Download vpu firmware[Ver:{2}],", new object[] { _LogHead, _NetInfoLogStr, pack.Version });

                        // Replaces the destination named during the information step with the
                        // received temporary file. File.Delete ignores a missing target, so a
                        // first download is simply moved in. Any failure, such as no progress, is
                        // swallowed so that the result is still reported.
                        File.Delete(this.progress.GetCurrentFile());
                        File.Move(path, this.progress.GetCurrentFile());
                        this.progress.Version = pack.Version;
                    }
                    catch
                    {
                    }

                    // The result event carries the pack's result and version. The handler gets
                    // args by ref and may change or replace it before the reply is built from it.
                    FileUploadUpdateArgs args = new UploadUpdateResult(
                        pack.Result,
                        UploadUpdateID.VPUFirmUpdate,
                        null,
                        pack.Version
                     );

                    SendEvent(this, ref args, false);

                    // Any result that IsSuccess accepts is answered as NoError; any other result
                    // is echoed back. The version is taken from args after the handler has run.
                    this.SendData(UploadUpdateID.VPUFirmUpdate,
                        new UploadPackOfVPUFirmware(
                            ((UploadUpdateResult)args).Result.IsSuccess() ? ULErrorID.NoError : ((UploadUpdateResult)args).Result,
                            ((UploadUpdateResult)args).Version));
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}VPUFirmware: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.VPUFirmUpdate
                            );
                    SendEvent(this, ref args, false);

                    // After the user's result has been forwarded, the peer is asked to continue
                    // with RequestOfInformation.
                    this.SendData(UploadUpdateID.VPUFirmUpdate,
                        new UploadPackOfVPUFirmware(ULErrorID.RequestOfInformation));
                }
                else
                {
                    // プレースホルダディレクトリ情報を送信する
                    ICVApplication.AppLogger.Info("{0} {1}VPUFirmware: Request infomation.", new object[] { _LogHead, _NetInfoLogStr });

                    // The application fills this args object during the event, including
                    // DownloadFileName. The same object is then sent to the peer and names the
                    // single file of the new progress.
                    FileUploadUpdateArgs args = new UploadUpdateArgsOfVPUFirmwareForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.VPUFirmUpdate, new UploadPackOfVPUFirmware((UploadUpdateArgsOfVPUFirmwareForClient)args));

                    // The progress is built without a size list; the download-complete step later
                    // reads its destination through GetCurrentFile on this object.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.VPUFirmUpdate,
                        new string[] { ((UploadUpdateArgsOfVPUFirmwareForClient)args).DownloadFileName },
                        null, false);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// カメラ firmのバージョンアップ受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveCameraFirmUpdate(string path, object dataObject)
        {
            try
            {
                UploadPackOfCameraFirmware pack = dataObject as UploadPackOfCameraFirmware;
                if (pack == null) return;

                // Same three-step exchange as the VPU firmware handler; here args is also passed
                // by ref into the reply pack constructors.
                if (!string.IsNullOrEmpty(path))
                {
                    // ダウンロード完了
                    try
                    {
                        ICVApplication.AppLogger.Info("{0} {1}CameraFirmware: Download Camera firmware.", new object[] { _LogHead, _NetInfoLogStr });

                        // The destination comes from the progress created in the information step;
                        // file errors are swallowed so the result still goes out.
                        File.Delete(this.progress.GetCurrentFile());
                        File.Move(path, this.progress.GetCurrentFile());
                        this.progress.Version = pack.Version;

                    }
                    catch
                    {
                    }

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                        pack.Result,
                        UploadUpdateID.CameraFirmUpdate,
                        null,
                        pack.Version
                        );
                    this.SendEvent(this, ref args, false);

                    // Success results are sent as NoError and other results unchanged, with the
                    // version from args after the handler has run.
                    this.SendData(UploadUpdateID.CameraFirmUpdate,
                        new UploadPackOfCameraFirmware(
                            ((UploadUpdateResult)args).Result.IsSuccess() ? ULErrorID.NoError : ((UploadUpdateResult)args).Result,
                            ((UploadUpdateResult)args).Version,
                            ref args
                            ));
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}CameraFirmware: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.CameraFirmUpdate
                            );
                    this.SendEvent(this, ref args, false);

                    // The reply after the user's result also receives args by ref.
                    this.SendData(UploadUpdateID.CameraFirmUpdate,
                        new UploadPackOfCameraFirmware(ULErrorID.RequestOfInformation, ref args));
                }
                else
                {
                    // プレースホルダディレクトリ情報を送信する
                    ICVApplication.AppLogger.Info("{0} {1}CameraFirmware: Request infomation.", new object[] { _LogHead, _NetInfoLogStr });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfCameraFirmwareForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.CameraFirmUpdate, new UploadPackOfCameraFirmware((UploadUpdateArgsOfCameraFirmwareForClient)args));

                    // Registers the application's download name as the single destination for the
                    // completion step.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.CameraFirmUpdate,
                            new string[] { ((UploadUpdateArgsOfCameraFirmwareForClient)args).DownloadFileName },
                            null, false);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// VPU configのバージョンアップ受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveVPUConfigUpdate(string path, object dataObject)
        {
            try
            {
                UploadPackOfVPUConfig pack = dataObject as UploadPackOfVPUConfig;
                if (pack == null) return;

                // Same three-step exchange as the other update handlers.
                if (!string.IsNullOrEmpty(path))
                {
                    // ダウンロード完了
                    try
                    {
                        ICVApplication.AppLogger.Info("{0} {1}VPUConfig: Download vpu config[Ver:{2}].", new object[] { _LogHead, _NetInfoLogStr, pack.Version });

                        // File errors here are swallowed, so the result event and reply below
                        // still happen.
                        File.Delete(this.progress.GetCurrentFile());
                        File.Move(path, this.progress.GetCurrentFile());
                        this.progress.Version = pack.Version;
                    }
                    catch
                    {
                    }

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.VPUConfigUpdate,
                            null,
                            pack.Version
                        );
                    this.SendEvent(this, ref args, false);


                    // Besides the mapped result and version, the reply carries a flag that is true
                    // only when the handler left a non-null Param equal to
                    // SSDPasswordReceiveStatus.FirstReceive.
                    this.SendData(UploadUpdateID.VPUConfigUpdate,
                        new UploadPackOfVPUConfig(
                            ((UploadUpdateResult)args).Result.IsSuccess() ? ULErrorID.NoError : ((UploadUpdateResult)args).Result,
                            ((UploadUpdateResult)args).Version,
                            ((UploadUpdateResult)args).Param != null && ( (BECommunication.SSDPasswordReceiveStatus) ((UploadUpdateResult)args).Param ) == BECommunication.SSDPasswordReceiveStatus.FirstReceive ));
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}VPUConfig: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.VPUConfigUpdate
                        );
                    this.SendEvent(this, ref args, false);

                    // After forwarding the user's result, asks the peer to continue.
                    this.SendData(UploadUpdateID.VPUConfigUpdate,
                        new UploadPackOfVPUConfig(ULErrorID.RequestOfInformation));
                }
                else
                {
                    // プレースホルダディレクトリ情報を送信する
                    ICVApplication.AppLogger.Info("{0} {1}VPUConfig: Request infomation[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfVPUConfigForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.VPUConfigUpdate, new UploadPackOfVPUConfig((UploadUpdateArgsOfVPUConfigForClient)args));

                    // The download name chosen by the application becomes the destination for the
                    // completion step.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.VPUConfigUpdate,
                        new string[] { ((UploadUpdateArgsOfVPUConfigForClient)args).DownloadFileName },
                        null, false);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// FEアプリケーションのバージョンアップ受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveFEUpdate(string path, object dataObject)
        {
            try
            {
                UploadPackOfFEApp pack = dataObject as UploadPackOfFEApp;
                if (pack == null) return;

                // Same exchange as the other update handlers.
                if (!string.IsNullOrEmpty(path))
                {
                    // ダウンロード完了
                    try
                    {
                        ICVApplication.AppLogger.Info("{0} {1}FEApp: Download FE application[Ver:{2}].", new object[] { _LogHead, _NetInfoLogStr, pack.Version });

                        // The destination path is read once and used for both the delete and the
                        // move.
                        string currentFile = this.progress.GetCurrentFile();

                        File.Delete(currentFile);
                        File.Move(path, currentFile);
                        this.progress.Version = pack.Version;
                    }
                    catch
                    {
                    }

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                        pack.Result,
                        UploadUpdateID.FEUpdate,
                        null,
                        pack.Version
                        );
                    this.SendEvent(this, ref args, false);

                    // As with the firmware handlers, success results are sent as NoError.
                    this.SendData(UploadUpdateID.FEUpdate,
                        new UploadPackOfFEApp(
                            ((UploadUpdateResult)args).Result.IsSuccess() ? ULErrorID.NoError : ((UploadUpdateResult)args).Result,
                            ((UploadUpdateResult)args).Version));
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}FEApp: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.FEUpdate
                            );
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.FEUpdate,
                        new UploadPackOfFEApp(ULErrorID.RequestOfInformation));
                }
                else
                {
                    // プレースホルダディレクトリ情報を送信する
                    ICVApplication.AppLogger.Info("{0} {1}FEApp: Request infomation.", new object[] { _LogHead, _NetInfoLogStr });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfFEAppForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.FEUpdate, new UploadPackOfFEApp((UploadUpdateArgsOfFEAppForClient)args));

                    // Progress for the single application download file, without sizes.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.FEUpdate,
                        new string[] { ((UploadUpdateArgsOfFEAppForClient)args).DownloadFileName },
                        null, false);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });

            }
        }

        /// <summary>
        /// ログアップロードの受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveLogUpload(string path, object dataObject)
        {
            try
            {
                UploadPackOfLogList pack = dataObject as UploadPackOfLogList;
                if (pack == null) return;

                // The log exchange has no download step: the peer asks for the list, then for
                // single files, then sends the result.
                if (pack.IsReqList())
                {
                    ICVApplication.AppLogger.Info("{0} {1}Loglist: Request log list.", new object[] { _LogHead, _NetInfoLogStr });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfLogListForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.LogUpload, new UploadPackOfLogList((UploadUpdateArgsOfLogListForClient)args));

                    // The progress holds the application's file list without sizes. SendFile later
                    // accepts only files from this list.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.LogUpload, ((UploadUpdateArgsOfLogListForClient)args).FileList, null, true);
                }
                else if (pack.IsReqFile())
                {
                    ICVApplication.AppLogger.Info("{0} {1}Loglist: Request log file[{2}].", new object[] { _LogHead, _NetInfoLogStr, pack.File });

                    // If no list request came first, progress is null. SendFile then rejects the
                    // file, because IsListedFile needs a progress.
                    if (this.progress != null)
                    {
                        this.progress.SetCurrentFile(pack.File, 0);
                    }

                    // Log files are sent whole, starting at offset 0.
                    this.SendFile(pack.File, 0);
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}Loglist: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.LogUpload
                            );
                    this.SendEvent(this, ref args, false);

                    // After the result has been forwarded, the peer is asked to continue.
                    this.SendData(UploadUpdateID.LogUpload, new UploadPackOfLogList(ULErrorID.RequestOfInformation));
                }

            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// ユーザリストバックアップの受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReciceveUserListDownload(string path, object dataObject)
        {
            try
            {
                UploadPackOfUserList pack = dataObject as UploadPackOfUserList;
                if (pack == null) return;

                // Same three-step exchange as the update handlers.
                if (!string.IsNullOrEmpty(path))
                {
                    // ダウンロード完了
                    try
                    {
                        ICVApplication.AppLogger.Info("{0} {1}Usrlist: Download user list[Ver:{2}],", new object[] { _LogHead, _NetInfoLogStr, pack.Version });

                        // The destination comes from the information step; errors are swallowed so
                        // the result is still reported.
                        File.Delete(this.progress.GetCurrentFile());
                        File.Move(path, this.progress.GetCurrentFile());

                        this.progress.Version = pack.Version;
                    }
                    catch
                    {
                    }

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.UserList,
                            null,
                            pack.Version
                        );
                    this.SendEvent(this, ref args, false);

                    // Unlike the firmware handlers, the result is echoed back unchanged, success
                    // codes included, and is not mapped to NoError.
                    this.SendData(UploadUpdateID.UserList,
                        new UploadPackOfUserList(((UploadUpdateResult)args).Result, ((UploadUpdateResult)args).Version));
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}Usrlist: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.UserList
                            );
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.UserList,
                        new UploadPackOfUserList(ULErrorID.RequestOfInformation));
                }
                else
                {
                    // プレースホルダディレクトリ情報を送信する
                    ICVApplication.AppLogger.Info("{0} {1}Usrlist: Request infomation.", new object[] { _LogHead, _NetInfoLogStr });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfUserListForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.UserList, new UploadPackOfUserList((UploadUpdateArgsOfUserListForClient)args));

                    // The application's download name becomes the single progress entry.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.UserList,
                        new string[] { ((UploadUpdateArgsOfUserListForClient)args).DownloadFileName },
                        null, false);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// ユーザ権限リストバックアップの受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReciceveUserPermissionListDownload(string path, object dataObject)
        {
            try
            {
                UploadPackOfUserPermissionList pack = dataObject as UploadPackOfUserPermissionList;
                if (pack == null) return;

                // Same three-step exchange as the user list handler.
                if (!string.IsNullOrEmpty(path))
                {
                    // ダウンロード完了
                    try
                    {

                        ICVApplication.AppLogger.Info("{0} {1}Usrlist: Download user permission list[Ver:{2}].", new object[] { _LogHead, _NetInfoLogStr, pack.Version });

                        // Same replace-then-report order; file errors do not stop the result
                        // event.
                        File.Delete(this.progress.GetCurrentFile());
                        File.Move(path, this.progress.GetCurrentFile());

                        this.progress.Version = pack.Version;
                    }
                    catch
                    {
                    }

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.UserPermissionList,
                            null,
                            pack.Version
                        );
                    this.SendEvent(this, ref args, false);

                    // The result is echoed back unchanged, as for the user list.
                    this.SendData(UploadUpdateID.UserPermissionList,
                        new UploadPackOfUserPermissionList(((UploadUpdateResult)args).Result, ((UploadUpdateResult)args).Version));
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}Usrpermissionlist: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.UserPermissionList
                            );
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.UserPermissionList,
                        new UploadPackOfUserPermissionList(ULErrorID.RequestOfInformation));
                }
                else
                {
                    // プレースホルダディレクトリ情報を送信する
                    ICVApplication.AppLogger.Info("{0} {1}Usrlist: Request infomation.", new object[] { _LogHead, _NetInfoLogStr });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfUserPermissionListForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.UserPermissionList, new UploadPackOfUserPermissionList((UploadUpdateArgsOfUserPermissionListForClient)args));

                    // Progress for the single permission list download.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.UserPermissionList,
                        new string[] { ((UploadUpdateArgsOfUserPermissionListForClient)args).DownloadFileName },
                        null, false);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// ファイルアップルード受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveFileUpload(string path, object dataObject)
        {
            try
            {
                UploadPackOfContentsList pack = dataObject as UploadPackOfContentsList;
                if (pack == null) return;

                // Contents exchange: a list request, then one request per file that can resume at
                // an offset, then the integrity result.
                if (pack.IsReqList())
                {
                    // ファイルリストを送信する
                    ICVApplication.AppLogger.Info("{0} {1}Ctslist: Request contents list.", new object[] { _LogHead, _NetInfoLogStr });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfContentsListForClient();
                    // A non-null SendHandler from the application switches every later file
                    // request to streamed sending through SendStreamFile; otherwise files are sent
                    // from disk. Only the next list request replaces it.
                    this.SendEvent(this, ref args, false);

                    // 外部受け渡し用ストリームファイル送信ハンドラを取得
                    this.sendStreamFileEvent = ((UploadUpdateArgsOfContentsListForClient)args).SendHandler;

                    // An empty UniqueID is logged as the text null.
                    ICVApplication.AppLogger.Info("{0} {1}Ctslist: Unique ID={2}",
                        new object[] {
                            _LogHead, _NetInfoLogStr,
                            string.IsNullOrEmpty(((UploadUpdateArgsOfContentsListForClient)args).UniqueID) ? "null" : ((UploadUpdateArgsOfContentsListForClient)args).UniqueID
                        }
                    );

                    this.SendData(
                        UploadUpdateID.ContentsList,
                        new UploadPackOfContentsList((UploadUpdateArgsOfContentsListForClient)args)
                    );

                    // The new progress carries both names and sizes, and replaces any earlier
                    // progress.
                    this.progress = new FileTransferProgress(
                        this.com, UploadUpdateID.ContentsList,
                        ((UploadUpdateArgsOfContentsListForClient)args).FileList,
                        ((UploadUpdateArgsOfContentsListForClient)args).FileSizeList,
                        true);

                }
                else if (pack.IsReqFile())
                {
                    // ファイルの送信を開始する
                    ICVApplication.AppLogger.Info("{0} {1}Ctslist: Request contents file[{2}].", new object[] { _LogHead, _NetInfoLogStr, pack.File });

                    if (this.progress != null)
                    {
                        // A new file request while another file is current raises Send for that
                        // earlier file before the switch.
                        if (this.progress.GetCurrentFile() != null)
                        {
                            FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.Send);
                            this.SendEvent(this, ref args, false);
                        }

                        // 送信中の自前のSendPackがあり、ClearPrg()呼び出されない場合があるので、ここでクリアー
                        this.com.ClearPrg();

                        // ClearPrg has just run, so progress from an earlier send does not carry
                        // over; the new current file starts at the peer's resume offset.
                        this.progress.SetCurrentFile(pack.File, pack.FileOffset);
                    }

                    // Prepare is raised even when there is no progress, just before the send is
                    // requested.
                    FileUploadUpdateArgs args2 = new UploadUpdateResult(ULErrorID.Prepare);
                    this.SendEvent(this, ref args2, false);

                    // For streaming, a set temporary upload path is used in place of the requested
                    // name and skips the list check. The request covers FileSize minus FileOffset
                    // bytes, e.g. 1000 - 400 = 600. The stream position starts at 400 with HDD
                    // buffering and at 0 without it.
                    if (this.sendStreamFileEvent != null)
                    {
                        // ストリーミング送信を許可しているので、ストリーミング送信を開始する
                        string file = (!string.IsNullOrEmpty(this._tmpUploadingPath))
                                        ? this._tmpUploadingPath
                                        : pack.File;

                        // 通知したファイルリストにないファイルは送信しない
                        if (string.IsNullOrEmpty(this._tmpUploadingPath) && !this.IsListedFile(file))
                        {
                            // An unlisted name becomes null, which SendFileByStream rejects with
                            // FT_CRITICAL_BY_STOP_UP.
                            file = null;
                        }

                        // ストリーム送信開始要求する
                        this.SendFileByStream(file, pack.FileSize - pack.FileOffset,
                                                this.useHddBuffering ? pack.FileOffset : 0L);
                    }
                    else
                    {
                        // ファイルパスからの送信を開始する
                        this.SendFile(pack.File, pack.FileOffset);
                    }
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}Ctslist: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.ResultIntegrityCheck).ToString() });

                    // If the peer reports AlreadyExist before any file was requested, each listed
                    // file is made current and marked complete in turn. With three files the
                    // handler sees Prepare, Send, Prepare, Send, Prepare, with no Send after the
                    // last one.
                    if ((ULErrorID.AlreadyExist == pack.ResultIntegrityCheck) &&
                        (this.progress.GetCurrentFile() == null))
                    {
                        for (int i = 0; i < this.progress.GetFileNum(); i++)
                        {
                            this.progress.SetCurrentFile(this.progress.GetFile(i), -1);
                            this.progress.UpComplete = true;
                            FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.Prepare);
                            this.SendEvent(this, ref args, false);

                            if (i != (this.progress.GetFileNum() - 1))
                            {
                                args = new UploadUpdateResult(ULErrorID.Send);
                                this.SendEvent(this, ref args, false);
                            }
                        }
                    }
                    else if (this.progress.GetCurrentFile() == null)
                    {
                        // If no file was ever made current, the last listed file is made current
                        // and marked complete, so progress reads as finished.
                        this.progress.SetCurrentFile(this.progress.GetFile(this.progress.GetFileNum() - 1), -1);
                        this.progress.UpComplete = true;
                        FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.Prepare);
                        this.SendEvent(this, ref args, false);
                    }
                    else
                    {
                        // Otherwise only the current file is marked complete.
                        this.progress.UpComplete = true;
                    }

                    //容量不足の場合、切断情報を無視する(1001 == ULErrorID.DiskFull)
                    if ((int)ULErrorID.DiskFull == (int)pack.ResultIntegrityCheck)
                    {
                        // Turning errEvent off means the disconnect that follows raises only
                        // Disconnect, without DisconnectByConnectError.
                        this.errEvent = false;
                    }


                    // The integrity result is raised to the application, and the peer is then
                    // asked to continue with RequestOfInformation.
                    FileUploadUpdateArgs args1 = new UploadUpdateResult(
                            pack.ResultIntegrityCheck,
                            UploadUpdateID.ContentsList
                        );
                    this.SendEvent(this, ref args1, false);

                    this.SendData(UploadUpdateID.ContentsList,
                        new UploadPackOfContentsList(ULErrorID.RequestOfInformation));
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// フィールドファイル情報の受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveFieldValue(string path, object dataObject)
        {
            try
            {
                UploadPackOfFieldName pack = dataObject as UploadPackOfFieldName;
                if (pack == null) return;

                // Same three-step exchange as the update handlers.
                if (!string.IsNullOrEmpty(path))
                {
                    // ダウンロード完了
                    try
                    {
                        ICVApplication.AppLogger.Info("{0} {1}Flds: Download the field file[Ver:{2}].", new object[] { _LogHead, _NetInfoLogStr, pack.Version });

                        // File errors are swallowed, so the result still goes out.
                        File.Delete(this.progress.GetCurrentFile());
                        File.Move(path, this.progress.GetCurrentFile());
                        this.progress.Version = pack.Version;
                    }
                    catch
                    {
                    }

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                        pack.Result,
                        UploadUpdateID.FieldFileUpdate,
                        null,
                        pack.Version
                     );

                    SendEvent(this, ref args, false);

                    // The result is echoed unchanged, as for the list backups.
                    this.SendData(UploadUpdateID.FieldFileUpdate,
                        new UploadPackOfFieldName(((UploadUpdateResult)args).Result, ((UploadUpdateResult)args).Version));
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}Flds: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.FieldFileUpdate
                        );
                    SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.FieldFileUpdate,
                        new UploadPackOfFieldName(ULErrorID.RequestOfInformation));
                }
                else
                {
                    // プレースホルダディレクトリ情報を送信する
                    ICVApplication.AppLogger.Info("{0} {1}Flds: Request infomation.", new object[] { _LogHead, _NetInfoLogStr });

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfFieldNameForClient();
                    SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.FieldFileUpdate, new UploadPackOfFieldName((UploadUpdateArgsOfFieldNameForClient)args));

                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.FieldFileUpdate,
                        new string[] { ((UploadUpdateArgsOfFieldNameForClient)args).DownloadFileName },
                        null, false);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// ゴミ箱ログアップロードの受信
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="dataObject">データオブジェクト</param>
        private void ReceiveTrashUpload(string path, object dataObject)
        {
            try
            {
                UploadPackOfTrashList pack = dataObject as UploadPackOfTrashList;
                if( pack == null ) return;

                // Same list, file, result exchange as the log upload.
                if (pack.IsReqList())
                {
                    ICVApplication.AppLogger.Info("{0} {1}Trashlist: Request trash list.", new object[] { _LogHead, _NetInfoLogStr });

                    // ゴミ箱リストを送信する

                    FileUploadUpdateArgs args = new UploadUpdateArgsOfTrashListForClient();
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.CtsTrashList, new UploadPackOfTrashList((UploadUpdateArgsOfTrashListForClient)args));

                    // The application's trash file list becomes the whitelist checked by SendFile.
                    this.progress = new FileTransferProgress(this.com,
                        UploadUpdateID.CtsTrashList, ((UploadUpdateArgsOfTrashListForClient)args).FileList, null, true);
                }
                else if (pack.IsReqFile())
                {
                    ICVApplication.AppLogger.Info("{0} {1}Trashlist: Request trash file[{2}].", new object[] { _LogHead, _NetInfoLogStr, pack.File });

                    // ファイルの送信を開始する
                    if (this.progress != null)
                    {
                        // Without a preceding list request progress is null, and SendFile refuses
                        // the file.
                        this.progress.SetCurrentFile(pack.File, 0);
                    }

                    // Trash files are sent whole, from offset 0.
                    this.SendFile(pack.File, 0);
                }
                else if (pack.IsSendResult())
                {
                    // ユーザのリザルトを受け取る
                    ICVApplication.AppLogger.Info("{0} {1}Trashlist: Receive result[{2}].", new object[] { _LogHead, _NetInfoLogStr, ((ushort)pack.Result).ToString() });

                    FileUploadUpdateArgs args = new UploadUpdateResult(
                            pack.Result,
                            UploadUpdateID.CtsTrashList
                            );
                    this.SendEvent(this, ref args, false);

                    this.SendData(UploadUpdateID.CtsTrashList, new UploadPackOfTrashList(ULErrorID.RequestOfInformation));
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// イベントトリガーによるサーバーへのストリーム送信
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">送信元引数</param>
        private void SendStreamFile(object sender, ref SendDataArgs e)
        {
            try
            {
                // Called by the connection each time it needs more stream data. The application
                // handler gets the source path (the temporary upload path if set, otherwise the
                // current file), the running sendPosition and the connection's args.
                SendStreamDataArgs param = new SendStreamDataArgs((!string.IsNullOrEmpty(this._tmpUploadingPath))
                                                                    ? this._tmpUploadingPath : this.progress.GetCurrentFile(),
                                                                    this.sendPosition,
                                                                    e);

                // sendStreamFileEvent comes from the contents list request. Exceptions, including
                // a missing handler or progress, are swallowed and leave e as it was.
                this.sendStreamFileEvent(this, ref param);

                // Advances the position by what the handler supplied, e.g. 400 plus 65536 gives
                // 65936 for the next call; copying the count into e tells the connection how many
                // bytes are ready.
                this.sendPosition += param.BufferAvailable;
                e.BufferAvailable = param.BufferAvailable;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ファイルストリームからのデータ送信処理
        /// </summary>
        /// <param name="file">送信ファイルパス</param>
        /// <param name="datasize">送信データサイズ</param>
        /// <param name="offset">送信開始オフセット</param>
        /// <returns>送信要求の結果、失敗した場合はfalseを返却する</returns>
        private bool SendFileByStream(string file, long datasize, long offset)
        {
            try
            {
                // An empty name means the request was refused earlier, and it is reported as
                // FT_CRITICAL_BY_STOP_UP.
                if (string.IsNullOrEmpty(file))
                {
                    FileUploadUpdateArgs args1 = new UploadUpdateResult(ULErrorID.FT_CRITICAL_BY_STOP_UP);
                    this.SendEvent(this, ref args1, false);
                    return false;
                }

                // Nothing left to send, e.g. an offset equal to the size, is also reported as
                // FT_CRITICAL_BY_STOP_UP.
                if (datasize <= 0)
                {
                    FileUploadUpdateArgs args1 = new UploadUpdateResult(ULErrorID.FT_CRITICAL_BY_STOP_UP);
                    this.SendEvent(this, ref args1, false);
                    return false;
                }

                // A lost connection is reported only through IsErrEvent, which requires com to be
                // set, so with com null nothing is raised.
                if ((this.com == null) || (!this.com.Connected))
                {
                    // ネットワーク接続が失われていたので、ここで切断
                    if (this.IsErrEvent())
                    {
                        FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                        this.SendEvent(this, ref args, false);
                    }
                    return false;
                }

                // 送信位置を設定する
                this.sendPosition = offset;

                // 結果取得のコールバック
                SendResultHandler onResult = new SendResultHandler(this.com_SendStreamDataResult);

                // 送信要求を出す
                if (!this.com.SendStreamData(datasize, new SendDataHandler(this.SendStreamFile), onResult).IsSuccess())
                {
                    // ネットワーク接続が失われていたので、ここで切断
                    if (this.IsErrEvent())
                    {
                        FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                        this.SendEvent(this, ref args, false);
                    }
                    return false;
                }

            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
                return false;
            }

            // True only means the stream request was accepted. Data is pulled later through
            // SendStreamFile, starting from the sendPosition reset to offset above, and the
            // outcome arrives in com_SendStreamDataResult.
            return true;
        }

        /// <summary>ストリーム送信の結果</summary>
        private void com_SendStreamDataResult(object sender, SendResultArgs args)
        {
            // Only InvalidTransferDataInfo is acted on: the session stops without FT_CRITICAL and,
            // if it was active, FT_CRITICAL_BY_STOP_UP is raised. Other results are not handled
            // here.
            if (NTErrorID.InvalidTransferDataInfo == args.Result)
            {
                this.StopChgLiveModeNotNotifyAbort(true);
            }
        }

        /// <summary>
        /// データ送信結果受信イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">送信結果引数</param>
        protected void SendResultHandler(object sender, SendResultArgs e)
        {
            try
            {
                // Shared completion callback for SendData and SendFile. A failed send goes into
                // TcpReceiveData with null args, which raises the disconnect events, clears
                // progress and stops without FT_CRITICAL.
                if (!e.Result.IsSuccess())
                {
                    ICVApplication.AppLogger.Error("{0} {1}SendData() or SendFile() Error.", new object[] { _LogHead, _NetInfoLogStr });

                    // データ送信のエラーで送信ハンドルを解除するため、ネットワークエラー通知をだす
                    this.TcpReceiveData(sender, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ファイル送信処理
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <param name="offset">送信開始オフセット</param>
        /// <returns>送信要求の結果、失敗した場合はfalseを返却する</returns>
        private bool SendFile(string file, long offset)
        {

            try
            {
                // Only an existing file named in the current progress list is sent; anything else,
                // including a session without a list, fails with FT_CRITICAL_BY_NO_FILE.
                if (string.IsNullOrEmpty(file) || !this.IsListedFile(file) || !File.Exists(file))
                {
                    FileUploadUpdateArgs args1 = new UploadUpdateResult(ULErrorID.FT_CRITICAL_BY_NO_FILE);
                    this.SendEvent(this, ref args1, false);
                    return false;
                }

                // A lost connection returns false; the connect error is raised only while errEvent
                // is on and com is still set.
                if ((this.com == null) || (!this.com.Connected))
                {
                    // ネットワーク接続が失われていたので、ここで切断
                    if (this.IsErrEvent())
                    {
                        FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                        this.SendEvent(this, ref args, false);
                    }
                    return false;
                }

                // The file goes out under the UpdateUpload ID with the FE release ID, starting at
                // the given offset.
                SendDataPack pack = new SendDataPack((int)AppReleaseID.FE,
                                                     (int)UploadUpdateID.UpdateUpload,
                                                     file,
                                                     0,
                                                     offset);

                // A refused send request is treated like a lost connection; a send that is
                // accepted but fails later is reported through SendResultHandler.
                if (!this.com.SendData(ref pack, true, new SendResultHandler(this.SendResultHandler)).IsSuccess())
                {
                    // ネットワーク接続が失われていたので、ここで切断
                    if (this.IsErrEvent())
                    {
                        FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                        this.SendEvent(this, ref args, false);
                    }
                    return false;
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });

                return false;
            }
            return true;
        }

        /// <summary>
        /// 要求されたファイルが通知済みのファイルリストに含まれるかを判定する
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <returns>含まれる場合はtrue</returns>
        private bool IsListedFile(string file)
        {
            // progress is read once into a local, so a replacement by a receive callback cannot
            // change the list halfway through the loop.
            FileTransferProgress prg = this.progress;
            if (prg == null || string.IsNullOrEmpty(file))
            {
                return false;
            }

            string target;
            try
            {
                // Both sides are normalised with Path.GetFullPath and compared ignoring case, so a
                // relative name matches the absolute listed path of the same file. A requested
                // path that cannot be normalised returns false.
                target = Path.GetFullPath(file);
            }
            catch
            {
                return false;
            }

            for (int i = 0; i < prg.GetFileNum(); i++)
            {
                string listed = prg.GetFile(i);
                if (string.IsNullOrEmpty(listed))
                {
                    // Empty entries in the list never match.
                    continue;
                }

                try
                {
                    // A listed entry that GetFullPath rejects is skipped, and the search goes on.
                    if (string.Equals(Path.GetFullPath(listed), target, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// バイナリ送信処理
        /// </summary>
        /// <param name="id">送信ID</param>
        /// <param name="obj">送信バイナリ</param>
        /// <returns>送信要求の結果、失敗した場合はfalseを返却する</returns>
        private bool SendData(UploadUpdateID id, object obj)
        {
            try
            {
                // With no connection, nothing is sent; the connect error is raised only while
                // errEvent is on and com is set.
                if ((this.com == null) || (!this.com.Connected))
                {
                    // ネットワーク接続が失われていたので、ここで切断
                    if (this.IsErrEvent())
                    {
                        FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                        this.SendEvent(this, ref args, false);
                    }
                    return false;
                }

                // Payload packs go out under the given upload ID with the FE release ID, and their
                // result reaches SendResultHandler like file sends.
                SendDataPack pack = new SendDataPack((int)AppReleaseID.FE,
                                                     (int)id,
                                                     obj);

                if (!this.com.SendData(ref pack, true, new SendResultHandler(this.SendResultHandler)).IsSuccess())
                {
                    // ネットワーク接続が失われていたので、ここで切断
                    if (this.IsErrEvent())
                    {
                        FileUploadUpdateArgs args = new UploadUpdateResult(ULErrorID.DisconnectByConnectError);
                        this.SendEvent(this, ref args, false);
                    }
                    return false;
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });

                return false;
            }

            return true;
        }

        /// <summary>
        /// 送信可能かをチェックする
        /// </summary>
        /// <returns>許可(true)/未許可(false)</returns>
        public bool IsChkInterval()
        {
            // 送信完了イベントの遅延送信待機時間がまだ有効か
            if (DateTime.UtcNow - this.LastUpdate < this.interval)
            {
                // E.g. with an interval of 5000 ms, a last success 3 s ago gives false and one 6 s
                // ago gives true; a LastUpdate of MinValue lets the first check pass.
                return false;
            }
            return true;
        }

        /// <summary>
        /// IPアドレスからMACアドレスを取得する
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <returns>MACアドレス</returns>
        protected string GetMacAddress(string ipaddress)
        {
            try
            {
                // Parse throws on a malformed address, and the catch turns that into null.
                IPAddress IP = IPAddress.Parse(ipaddress);
                byte[] mac = new byte[6];
                int macLen = mac.Length;

                // SendARP takes the IPv4 address as an Int32 made from its four bytes as stored,
                // and writes the hardware address into mac.
                FileTransfer.SendARP(BitConverter.ToInt32(IP.GetAddressBytes(), 0), 0, mac, ref macLen);

                if (mac == null)
                {
                    throw new Exception("Cannot get macaddress.");
                }

                // Formats the six bytes as hex pairs separated by hyphens.
                return BitConverter.ToString(mac, 0, 6);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// エラー受信イベント送出可否を取得する
        /// </summary>
        /// <returns>エラー受信イベント送出を行う場合はtrue/行わない場合はfalse</returns>
        private bool IsErrEvent()
        {
            // With no connection no error event is raised, so failures noticed after Stop stay
            // silent.
            if (this.com == null) return false;
            return this.errEvent;
        }

        /// <summary>
        /// エラー受信の是非
        /// </summary>
        private volatile bool errEvent = true;

        /// <summary>
        /// イベント送出
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="args">イベント引数</param>
        /// <param name="async">非同期実行か</param>
        private void SendEvent(object sender, ref FileUploadUpdateArgs args, bool async)
        {
            // The three-argument form used throughout the class; it forwards with the extra flag
            // set to false.
            this.SendEvent(sender, ref args, async, false);
        }

        /// <summary>
        /// イベント送出
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="args">イベント引数</param>
        /// <param name="async">非同期実行か</param>
        /// <param name="noCheckCallFromBES">BESから呼ばれたかどうかのチェックを行わない</param>
        private void SendEvent(object sender, ref FileUploadUpdateArgs args, bool async, bool noCheckCallFromBES)
        {
            try
            {
                // Once a Disconnect or FT_CRITICAL has been delivered, every later event is
                // dropped until Start reopens the latch.
                if (this.evComplete)
                {
                    return;
                }

                UploadUpdateResult result = args as UploadUpdateResult;

                if (result != null)
                {
                    // The latch is set before the handler runs, so the closing event itself is
                    // still delivered, but any event raised from inside that handler is dropped.
                    if(result.Result == ULErrorID.Disconnect ||
                        result.Result == ULErrorID.FT_CRITICAL)
                    {
                        this.evComplete = true;
                    }
                }

                if (this.fileTransferEvent != null)
                {
                    // The handler is called directly on the current thread whatever the async flag
                    // says. It gets args by ref, so callers read back any changes it makes, and
                    // its exceptions are logged rather than rethrown.
                    this.fileTransferEvent(sender, ref args);
                }
            }
            catch (Exception err1)
            {
                ICVApplication.AppLogger.Error("{0} {1}{2}", new object[] { _LogHead, _NetInfoLogStr, err1.Message });
            }
        }

        /// <summary>
        /// エラーログ出力処理
        /// </summary>
        /// <param name="comment">コメント</param>
        protected void OutputErrLogging(string comment)
        {
            // Writes through the FESDK logger instead of the application logger, with the same
            // <<ToBES>> and address prefix that _NetInfoLogStr builds; any failure while logging
            // is ignored.
            string ipaddress = string.Empty;

            try
            {
                if (this.com != null && this.com.EndPoint != null && ((IPEndPoint)this.com.EndPoint).Address != null)
                {
                    ipaddress = "(" + ((IPEndPoint)this.com.EndPoint).Address.ToString() + ")";
                }

                FESDK.GetLogging().OutputErrLogging("<<ToBES>> " + ipaddress + comment);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 非同期イベント送出デリゲート
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">送信リザルト引数</param>
        public delegate void SendEventDelegate(object sender, ref FileUploadUpdateArgs e, bool async);

        /// <summary>
        /// ネットワーク受信メソッドデリゲート
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">受信引数</param>
        private delegate void TcpReceiveDataDelegate(object sender, ReceiveNetEventArgs e);
    }
}
