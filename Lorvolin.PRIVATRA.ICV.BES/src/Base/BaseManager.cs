/*
 * Provides the shared engine of the back-end manager classes. Each request runs either directly
 * against a database through IDBAccess or through a TCP relay server through ITcpCom, and Connect
 * picks the path from Port and HostName. ExecuteSQL is the single entry point. In server mode it
 * resets handleEvent, starts the stall timer, sends the packet with SendTCPData and blocks until
 * ReceiveHandler, TimerProc, SendResult or ProcStop fills retArgs and signals the event, with the
 * procTimer flag letting only the first of these write the result. Two single-shot 500 ms timers
 * poll the connection counters for progress events, and the rest of the class builds the Root/Args
 * XML parameter documents, escaping attribute text with ConvertAPOS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.Net.Sockets;
using System.IO;
using System.Net;
using System.Globalization;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    #region 名前空間「Lorvolin.PRIVATRA.ICV.BES.Base」
    /// <summary>
    /// マネージャクラスのベースクラスです。
    /// </summary>
    #region クラス「BaseManager」
    abstract class BaseManager : BesDisposable
    {
        #region 変数
        /// <summary>
        /// The direct database connection. Connect creates and opens it only when Port is zero or
        /// less and a host name is set. It is non-null only in database mode, and IsDBUse and
        /// ExecuteSQL read its presence to choose the path. Close releases it unless
        /// ProcessContinue is true.
        /// </summary>
        protected IDBAccess dbAccess = null;
        /// <summary>
        /// The relay server connection, which Connect creates when Port is positive. Besides
        /// sending and receiving, it exposes the progress counters SendPrg, SendSize, RecPrg and
        /// RecSize. TimerProc, RecvTimerProc and SendTimerProc read these counters, so they assume
        /// com is non-null while their timers run.
        /// </summary>
        protected ITcpCom com = null;
        /// <summary>
        /// An optional external query builder installed through the Query property. GetQueryString
        /// calls it before the subclass's GetQuery and falls back only when it is null or returns
        /// false.
        /// </summary>
        protected GetSQLQuery queryHandler = null;
        /// <summary>
        /// The stall timeout timer of the current server request. SetTimer disposes and recreates
        /// it. It stays null when timeout is 0, so a request then has no time limit.
        /// </summary>
        protected System.Timers.Timer outTimer = null;
        /// <summary>
        /// The single-shot 500 ms upload progress poll. SendTCPData creates it only for file
        /// uploads, and SendResultHandler stops it on every send callback.
        /// </summary>
        protected System.Timers.Timer sendTimer = null;
        /// <summary>
        /// The single-shot 500 ms download progress poll. ReceiveInnerHandler starts it on an
        /// InnerTaskDLFileInfo packet, and every incoming packet stops it first.
        /// </summary>
        protected System.Timers.Timer recvTimer = null;
        /// <summary>
        /// Holds the UserData of the first real reply, or the server's UserData on a server error.
        /// ExecuteSQL copies it into ProcInfo.retData after the wait ends.
        /// </summary>
        protected object retObject = null;
        /// <summary>
        /// Holds the result of the current server request. ReceiveInnerHandler replaces it with the
        /// server's own BaseEventArgs, and the abort, timeout and send-failure paths write their
        /// error codes into it. It must exist before ReceiveInnerHandler, TimerProc or SendResult
        /// touch it, which ProcInit ensures.
        /// </summary>
        protected BaseEventArgs retArgs = null;
        /// <summary>
        /// Holds the send percentage that TimerProc saw at its previous tick. A value of 100 tells
        /// TimerProc to ignore the send side when it looks for a stall.
        /// </summary>
        protected int sendPlg = 0;
        /// <summary>
        /// Holds the receive percentage that TimerProc saw at its previous tick. It is compared
        /// with com.RecPrg to decide whether the transfer moved.
        /// </summary>
        protected int recPlg = 0;
        protected bool recAgain = false;
        /// <summary>
        /// Holds the byte count sent at the previous TimerProc tick. The size matters because a
        /// large upload can move bytes while its percentage stays the same.
        /// </summary>
        protected long sendingSize = 0L;
        /// <summary>
        /// Holds the byte count received at the previous TimerProc tick. It is compared with
        /// com.RecSize in the same way as sendingSize.
        /// </summary>
        protected long recvingSize = 0L;
        /// <summary>
        /// Holds the last send percentage reported by SendTimerProc. It is raised as an event only
        /// when com.SendPrg differs from it, so unchanged ticks stay silent.
        /// </summary>
        protected int preSendPlg = 0;
        /// <summary>
        /// Holds the last raw receive percentage seen by RecvTimerProc. It keeps the raw value, not
        /// the mapped one, so the comparison is made in raw units.
        /// </summary>
        protected int preRecvPlg = 0;
        /// <summary>
        /// Holds the progress window [startProgress, endProgress] of the current download, taken
        /// from the server's InnerTaskDLFileInfo packet. Setting it to null stops RecvTimerProc
        /// from reporting.
        /// </summary>
        protected InnerTaskDLFileInfo recvInfo = null;
        // 1件返却時の蓄積用
        protected List<SQLReadData> readDB = null;
        /// <summary>
        /// Holds the key that SendTCPData writes into every packet as ProcKey. The constructors
        /// draw it at random, and the high half of ProcessUserID or the ProcessKey setter can
        /// replace it.
        /// </summary>
        protected int procKey = 0;
        /// <summary>
        /// Holds the relay server host in server mode. In database mode the same string is handed
        /// to IDBAccess.Open. An empty value makes Connect fail in both modes.
        /// </summary>
        protected string hostName = string.Empty;
        /// <summary>
        /// Holds the relay server port. The default -1, or any value of zero or less, selects the
        /// database path in Connect. A value of zero or more without an open DB access makes
        /// IsDBUse false.
        /// </summary>
        protected int port = -1;
        /// <summary>
        /// This is in milliseconds. It is the stall interval for server requests, and 0 disables
        /// the timeout.
        /// </summary>
        protected int timeout = 120000; // ミリ秒

        /// <summary>
        /// Holds the process-wide default host, shared by every manager instance. The
        /// BaseManager(true) constructor copies it into HostName. Later changes do not affect
        /// instances already built.
        /// </summary>
        protected static string onlyHost = string.Empty;
        /// <summary>
        /// Holds the process-wide default port, copied into Port by BaseManager(true). The default
        /// -1 means that copied instances start in database mode.
        /// </summary>
        protected static int onlyPort = -1;
        /// <summary>
        /// Holds the process-wide default stall timeout in milliseconds, copied into timeout by
        /// BaseManager(true).
        /// </summary>
        protected static int onlyTimeout = 120000; // ミリ秒

        /// <summary>
        /// Signalled means idle. ExecuteSQL in server mode refuses to start while it is
        /// unsignalled, resets it before sending and waits on it until a result, a timeout, a send
        /// failure or an abort sets it.
        /// </summary>
        protected ManualResetEvent handleEvent = new ManualResetEvent(true);
        /// <summary>
        /// The running flag of a server process. ProcStop reads it under its lock to decide whether
        /// there is anything to abort. EndServer and Disposing clear it.
        /// </summary>
        protected SyncBool procExe = new SyncBool();
        /// <summary>
        /// The completion flag of the current request. SetTimer(true, ...) re-opens it by setting
        /// it to false, and the first completion path sets it to true under its lock.
        /// </summary>
        protected SyncBool procTimer = new SyncBool();
        /// <summary>
        /// Holds the endpoint of the last successful TCP connect. It stays null until one succeeds.
        /// </summary>
        EndPoint lastConnectEndPoint = null;
        #endregion
        #region イベント
        /// <summary>
        /// The upload progress callback. SendProgressEvent calls it for Sending events, and
        /// SendTimerProc stops polling when it is null. ProcInit and EndServer clear it.
        /// </summary>
        protected ManagerSendingProgressHandler sendingHdl = null;
        /// <summary>
        /// The download progress callback for Receiving events. RecvTimerProc returns without
        /// re-arming when it is null.
        /// </summary>
        protected ManagerReceivingProgressHandler recvingHdl = null;
        /// <summary>
        /// The callback for the server's working progress, raised from InnerTaskSrvPrg packets.
        /// </summary>
        protected ManagerWorkingProgressHandler workingHdl = null;
        /// <summary>
        /// When true, Close keeps com and dbAccess open so that the next request reuses them.
        /// Disposing forces it back to false before closing.
        /// </summary>
        protected bool procContinue = false;
        #endregion

        #region プロパティ
        /// <summary>
        /// This instance property wraps the static onlyHost field, so setting it through any
        /// manager changes the default for all managers created later with BaseManager(true).
        /// </summary>
        public string OnlyHost
        {
            // The lock is taken on the current string object, which changes on every set, so
            // readers and writers can lock different objects.
            get { lock (onlyHost) { return onlyHost; } }
            set
            {
                // null is ignored, so the shared host can be emptied only with string.Empty.
                if (value != null) { lock (onlyHost) { onlyHost = value; } }
            }
        }
        /// <summary>
        /// This wraps the static onlyPort field with no lock, and it is shared by every instance in
        /// the process like OnlyHost.
        /// </summary>
        public int OnlyPort
        {
            get { return onlyPort; }
            set { onlyPort = value; }
        }
        /// <summary>
        /// This wraps the static default timeout, in milliseconds. An instance reads it only in the
        /// BaseManager(true) constructor, so it has no effect on the Timeout of an instance that
        /// already exists.
        /// </summary>
        public int OnlyTimeout
        {
            get { return onlyTimeout; }
            set { onlyTimeout = value; }
        }
        /// <summary>
        /// Changing this property does not reconnect. Connect uses the new value only after the
        /// current com or dbAccess is gone or closed.
        /// </summary>
        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }
        /// <summary>
        /// The sign of this value selects the mode in Connect and IsDBUse. For example, 11220 gives
        /// the TCP relay path, while 0 or -1 gives the direct database path.
        /// </summary>
        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        /// <summary>
        /// GetQueryStringで使用するクエリハンドラセット
        /// </summary>
        public GetSQLQuery Query
        {
            // This property has no getter. A null value removes the external handler, and
            // GetQueryString then always uses GetQuery.
            set { queryHandler = value; }
        }
        /// <summary>
        /// No.12251 ログイン履歴-詳細画面 対応
        /// </summary>
        public long ProcessUserID
        {
            // The getter returns only the user half, so reading the property back does not give
            // the combined value that was set.
            get
            {
                return procUserID;
            }
            set
            {
                // The low 32 bits become the user ID and the high 32 bits become the process key.
                // A zero high half leaves the current key as it is. For example,
                // 0x0000000300000007 gives procUserID 7 and procKey 3, while 0x0000000000000007
                // gives procUserID 7 and keeps procKey.
                procUserID = (int)(value & 0x00000000FFFFFFFF);
                // The mask keeps only the upper half, and the shift by 32 brings it down into int
                // range. unchecked is needed because 0xFFFFFFFF00000000 does not fit in a signed
                // long constant.
                int Kind = (int)((value & unchecked((long)0xFFFFFFFF00000000)) >> 32);
                if (Kind != 0)
                {
                    procKey = Kind;
                }
            }
        }
        /// <summary>
        /// This field starts as the logged-in user ID at construction. Only the ProcessUserID
        /// setter changes it, and SendTCPData does not send it.
        /// </summary>
        protected int procUserID = LoginUserInfo.UserID;
        /// <summary>
        /// This is direct access to the request key. Unlike ProcessUserID, this setter can store 0.
        /// </summary>
        public int ProcessKey
        {
            get { return procKey; }
            set { procKey = value; }
        }
        /// <summary>
        /// The stall timeout in milliseconds. A change takes effect at the next SetTimer(true,
        /// ...), which ExecuteSQL calls for every server request. A value of 0 creates no timer.
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }
        /// <summary>
        /// This is false whenever no database connection exists, so in server mode it is always
        /// false.
        /// </summary>
        public bool IsManualTransaction
        {
            get
            {
                return ((DBAccess != null) && DBAccess.IsManualTransaction);
            }
        }
        /// <summary>
        /// Keeps connections across Close when true. It must be false before the final Close, which
        /// Disposing ensures, or com and dbAccess stay open.
        /// </summary>
        public bool ProcessContinue
        {
            get { return procContinue; }
            set { procContinue = value; }
        }
        /// <summary>
        /// Traced cases: Port 11220 with no DB access gives false, so the TCP path is used. Port 0
        /// with an open DB access gives true. Port -1 gives true whether or not a DB access exists.
        /// </summary>
        protected bool IsDBUse
        {
            get
            {
                // The direct database path is assumed unless there is no open DB access and Port
                // is zero or more. A manager with Port -1 (the default) therefore counts as DB
                // mode even before connecting.
                if ((DBAccess == null) && (Port >= 0)) { return false; }
                return true;
            }
        }
        /// <summary>
        /// This is null outside database mode, and also between Close and the next Connect.
        /// </summary>
        protected IDBAccess DBAccess
        {
            get { return dbAccess; }
        }
        /// <summary>
        /// This property is read only. Connect is the only writer.
        /// </summary>
        public EndPoint LastConnectEndPoint
        {
            get { return lastConnectEndPoint; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// System.Random here is seeded from the clock, so each instance draws its own key without
        /// any shared generator.
        /// </summary>
        public BaseManager()
        {
            // A random key in 0 to int.MaxValue - 1 tags this manager's requests when
            // ProcessUserID sets no key.
            Random rand = new Random();
            procKey = rand.Next(int.MaxValue);
        }
        /// <summary>
        /// With useInfo false this behaves like the parameterless constructor, so Port stays -1 and
        /// the instance counts as database mode until SetDBInfo or Port is set.
        /// </summary>
        public BaseManager(bool useInfo)
        {
            // Copies the shared defaults from OnlyHost, OnlyPort and OnlyTimeout into this
            // instance.
            if (useInfo) { HostName = OnlyHost; Port = OnlyPort; timeout = OnlyTimeout; }
            Random rand = new Random();
            procKey = rand.Next(int.MaxValue);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// データベースと通信を行うときの情報を設定します。
        /// </summary>
        /// <param name="hostName">接続するホスト名</param>
        /// <param name="port">接続先ポート番号</param>
        /// <returns>BesErrorID.ErrorSuccess / BesErrorID.ERROR_DISPOSE_EXCEPTION</returns>
        public BesErrorID SetDBInfo(string hostName, int port)
        {
            // This check runs first, so a disposed manager does not change its settings.
            ThrowDisposeExcept();
            // This only stores the values. No connection is opened until the next Connect, and an
            // already open connection keeps using the old endpoint while it stays connected.
            this.HostName = hostName;
            this.Port = port;
            // The method returns success even when the values select neither mode. The failure
            // only shows later in Connect.
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// データベースアクセスを中止します。<br/>
        /// ただし、FE動作モードが「DB直接接続モード」の場合、本関数は使用出来ません。
        /// </summary>
        /// <returns>
        /// BesErrorID.ErrorSuccess：処理成功<br/>
        /// BesErrorID.ErrorSuccessNoNeed：処理対象なし<br/>
        /// BesErrorID.ErrorGenericSupport：アクセス不許可<br/>
        /// BesErrorID.ErrorGenericElse：処理失敗
        /// </returns>
        public virtual BesErrorID ProcStop()
        {
            // Aborting is possible only in relay server mode. The direct database path has no
            // receive handler to inject into.
            if (IsDBUse) { return BesErrorID.ErrorGenericSupport; }
            // procExe false means no server process is running, so there is nothing to stop.
            lock (procExe) { if (procExe.SyncFlag == false) { return BesErrorID.ErrorSuccessNoNeed; } }
            // This builds a synthetic abort packet (version 1, PackID -20000, no data) and feeds
            // it through the normal receive path. The waiting ExecuteSQL therefore wakes with
            // UserAbort exactly as if the server had answered.
            ReceiveNetEventArgs e = new ReceiveNetEventArgs(new SendDataPack(1, -20000, null), null, false);
            // The synthetic packet is handled synchronously on the calling thread.
            // ReceiveInnerHandler claims procTimer, writes UserAbort and throws, and
            // ReceiveHandler then signals handleEvent so that ExecuteSQL returns. If the request
            // already finished, the claim fails and nothing changes.
            try { ReceiveHandler(com, e); }
            catch (Exception exp) { BesOutputLog.OutputError(exp.Message); return BesErrorID.ErrorGenericElse; }
            // Success here means only that the abort packet was injected. It does not mean that
            // the server stopped its own work.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// SQL文のセット時に使用する変数を登録します。
        /// </summary>
        /// <param name="sender">GetSQLQueryを定義したオブジェクト</param>
        /// <param name="e">GetSQLQueryで取得した文字列</param>
        /// <returns></returns>
        protected bool GetQueryString(object sender, ref GetQueryArgs e)
        {
            // This receives the culture that was active before the switch, so that finally can
            // restore it.
            CultureInfo code;
            // Queries are formatted under an ISO standard culture so that numbers and dates in SQL
            // text do not depend on the user's regional settings. The previous culture is restored
            // in finally, even when the handler throws.
            Thread.CurrentThread.CurrentCulture = QueryParameter.GetIsoStandardFormatCulture(out code);
            try
            {
                // An external handler set through Query is tried first. Only when it is absent or
                // returns false does the subclass's GetQuery build the statement.
                if ((queryHandler == null) || (queryHandler(sender, ref e) == false))
                {
                    // The subclass result is returned directly. With the base class GetQuery this
                    // call throws, after the culture has been restored.
                    return GetQuery(sender, ref e);
                }
            }
            finally
            {
                // This runs after both the external handler and GetQuery, and also when either of
                // them throws.
                Thread.CurrentThread.CurrentCulture = code;
            }
            // This is reached only when the external handler returned true, meaning it built the
            // query itself.
            return true;
        }
        /// <summary>
        /// Subclasses that build SQL must override this. The base class rejects every query ID.
        /// </summary>
        protected virtual bool GetQuery(object sender, ref GetQueryArgs e) { throw new Exception("No support"); }
        #region 通信用
        /// <summary>
        /// Connect returns ErrorSuccess when a usable connection exists after the call, whether it
        /// was reused or newly opened. Every failure is logged and reported as ErrorGenericCreate.
        /// The caller learns which mode was chosen by checking DBAccess, which is non-null only on
        /// the database path.
        /// </summary>
        protected BesErrorID Connect()
        {
            try
            {
                // A positive Port with a host name selects relay server mode. Port 0 or less with
                // a host name selects direct database mode, where HostName is passed to Open.
                if ((Port > 0) && (string.IsNullOrEmpty(HostName) == false))
                {
                    // An open connection is reused. A closed one is torn down by Close and
                    // rebuilt.
                    if (com != null)
                    {
                        // A live connection returns before Close, so continue mode and
                        // back-to-back requests keep the same socket.
                        if (com.Connected) { return BesErrorID.ErrorSuccess; }
                    }
                    // This releases a stale TCP or database object and stops all timers before a
                    // new connection is built.
                    Close();
                    // The connection object is created unconnected. Nothing is sent until Connect
                    // and StartReceive succeed.
                    com = CreateNetworkInstance.CreateTcpCom(HostName, Port);
                    // Both steps must succeed. StartReceive registers ReceiveHandler as the
                    // callback for every incoming packet, including the final reply and inner
                    // progress packets.
                    if ((com.Connect().IsSuccess() == false) ||
                        (com.StartReceive(ReceiveHandler).IsSuccess() == false))
                    {
                        // On a failed connect or receive start, the half-built object is released
                        // here so that com stays null, not disconnected.
                        com.Close(); com.Dispose(); com = null;
                        // This exception is caught at the end of Connect, logged, and turned into
                        // ErrorGenericCreate.
                        throw new Exception("Connection error");
                    }
                    // lastConnectEndPoint records the endpoint of the most recent successful TCP
                    // connect. It is not cleared by Close.
                    com.BlockReceive = true;
                    lastConnectEndPoint = com.EndPoint;
                }
                else if (string.IsNullOrEmpty(HostName) == false)
                {
                    // An already open database connection is reused as it stands, including the
                    // command timeout set on it earlier.
                    if ((DBAccess != null) && (DBAccess.State == DBConnection.Open)) { return BesErrorID.ErrorSuccess; }
                    Close();
                    // Any previous TCP connection was released by the Close just above, so only
                    // one of com and dbAccess exists at a time outside continue mode.
                    dbAccess = CreateBaseInstance.CreateDBAccess(false);
                    // In database mode, HostName is the argument to Open, not a network host for
                    // the relay.
                    if (dbAccess.Open(HostName).IsSuccess() == false)
                    {
                        dbAccess.Close(); dbAccess.Dispose(); dbAccess = null;
                        throw new Exception("Open DB error");
                    }
                    // DBアクセス用のタイムアウト時間の設定を追加
                    // いくらしてもsqlコマンドにタイムアウト指定をしていないと有効にならない
                    int commandTimeout = 110;
                    // Worked cases: a configured value of 30 gives 30, a value of 0 or -5 gives
                    // 110, and a missing or unreadable entry gives 110. The out argument
                    // overwrites the initial 110, which is why the failure branch assigns it
                    // again.
                    if (BesUtil.ReadTimeoutConfigIntValue("QueryCommandTimeout", out commandTimeout) == true)
                    {
                        if (commandTimeout < 1)
                        {
                            commandTimeout = 110;
                        }
                    }
                    else
                    {
                        commandTimeout = 110;
                    }
                    // The resulting value is always 1 or more at this point.
                    dbAccess.Timeout = commandTimeout;
                    // A negative result falls back to the manager Timeout.
                    if (dbAccess.Timeout < 0) { dbAccess.Timeout = this.Timeout; }
                }
                else { throw new Exception("Connect no informartion"); }
            }
            catch (Exception e) { BesOutputLog.OutputError(e.Message); return BesErrorID.ErrorGenericCreate; }
            // This is reached on both paths after a new connection is opened successfully.
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// SendTCPData is used only in server mode. It connects if needed, wraps the payload in a
        /// SendBECPack and starts an asynchronous send. The outcome arrives later through
        /// SendResultHandler and the reply through ReceiveHandler, so ErrorSuccess here means only
        /// that the send started. ExecuteSQL passes a null waitEvent.
        /// </summary>
        protected virtual BesErrorID SendTCPData(object additional, object data, uint id, int version, string filePath, string retFile, ref ManualResetEvent waitEvent)
        {
            // A null payload is replaced with a plain object, because the packet always carries
            // some data object.
            if (data == null) { data = new object(); }
            // The direct database path has no packet protocol, so sending is refused with
            // ErrorGenericSupport.
            if (IsDBUse) { return BesErrorID.ErrorGenericSupport; }
            // A connection that is still alive is reused. Otherwise a new one is built, and a
            // failure becomes ErrorNetConnect.
            if (Connect().IsSuccess() == false)
            {
                BesOutputLog.OutputError("Connection error");
                return BesErrorID.ErrorNetConnect;
            }
            // Progress counters are cleared so that the stall detector in TimerProc compares
            // against this request only.
            com.ClearPrg();
            // This is assigned in one of the two branches below, depending on whether a file is
            // attached.
            SendDataPack sendPack = null;
            // This envelope carries the sender, the request key, the extra data and the payload.
            // The server answers with a BaseEventArgs.
            SendBECPack bec = new SendBECPack();
            // When retFile is given, the received file is written to that path.
            if (string.IsNullOrEmpty(retFile) == false) { com.TempFile = retFile; }
            // The sender is always the logged-in user. procUserID is not used here.
            bec.ProcUser = LoginUserInfo.UserID;
            bec.Additional = additional;
            bec.DataObject = data;
            // This tags the request with this manager's key so that its packets can be told apart.
            bec.ProcKey = procKey;
            if (string.IsNullOrEmpty(filePath))
            {
                // Without a file path, the packet carries only the envelope object. The request ID
                // is the ProcID value cast from uint to int.
                sendPack = new SendDataPack(version, (int)id, 0x00, bec);
            }
            else
            {
                // With a file path, the packet streams that file together with the envelope, and
                // send progress can be polled.
                sendPack = new SendDataPack(version, (int)id, bec, filePath, 0x00, 0L);
                // Send progress is polled only for file uploads. Small object packets finish
                // without progress events.
                SetSendTimer(true, true);
            }
            try
            {
                // The caller's wait event is reset before sending and set again if sending throws,
                // so a caller waiting on it is never stranded by a failed send.
                if (waitEvent != null) { waitEvent.Reset(); }
                // SendData reports its final outcome later through SendResultHandler. A
                // non-success result from the call itself is treated as an immediate failure.
                if (com.SendData(ref sendPack, true, SendResultHandler).ConvertID() != BesErrorID.ErrorSuccess)
                {
                    throw new Exception("Send error");
                }
            }
            catch (Exception e)
            {
                // This releases a caller waiting on its own event, because no send result will
                // arrive for a send that failed to start.
                if (waitEvent != null) { waitEvent.Set(); }
                BesOutputLog.OutputError(e.Message);
                // Every exception during sending is reported as ErrorNetWrite, whatever its cause.
                return BesErrorID.ErrorNetWrite;
            }
            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Every send callback stops the upload progress poll first, and then SendResult decides
        /// whether the callback finishes the request.
        /// </summary>
        protected void SendResultHandler(object sender, SendResultArgs e)
        {
            SetSendTimer(false, false);
            SendResult(sender, e);
        }
        /// <summary>
        /// SendResult returns true only when it completed the request as a failure. A successful
        /// callback only refreshes the progress counters and returns false.
        /// </summary>
        protected virtual bool SendResult(object sender, SendResultArgs e)
        {
            // A failed or missing send result completes the request as SendError, guarded by the
            // same procTimer flag as the timeout and receive paths.
            if ((e == null) || (e.Result.ConvertID() != BesErrorID.ErrorSuccess))
            {
                lock (procTimer)
                {
                    if (procTimer.SyncFlag) { return false; }
                    procTimer.SyncFlag = true;
                }
                // This is written only after procTimer has been claimed, so no other path
                // overwrites the result.
                retArgs.IsSuccess = false;
                retArgs.End = true;
                retArgs.ErrorErrID = DBErrorID.SendError;
                retArgs.ErrorErr = string.Empty;
                retArgs.UserData = null;
                // This releases ExecuteSQL's WaitOne. The result then shows SendError, and
                // ExecuteSQL reports ErrorGenericElse.
                if (handleEvent != null) { if (handleEvent.WaitOne(0, false) == false) { handleEvent.Set(); } }
                return true;
            }
            // The connection can already be gone when the callback arrives, and in that case the
            // counters are left unchanged.
            if (com != null)
            {
                // A successful partial send only updates the counters that TimerProc compares.
                // This counts as progress and postpones the timeout.
                sendPlg = com.SendPrg;
                sendingSize = com.SendSize;
                // This reports the raw send percentage. Unlike downloads, there is no window
                // mapping.
                SendProgressEvent(ManagerProgressArgs.ProgressType.Sending, com.SendPrg);
            }
            // Returning false here means the request is still open and waiting for the server
            // reply.
            return false;
        }
        /// <summary>
        /// ReceiveHandler is registered with StartReceive and also called directly by ProcStop.
        /// Whether the caller is woken depends on ReceiveInnerHandler: an accepted non-final packet
        /// keeps it waiting, while everything else releases it.
        /// </summary>
        protected void ReceiveHandler(object sender, ReceiveNetEventArgs e)
        {
            // This defaults to true so that exceptions and ignored packets still release the
            // waiting caller.
            bool extSetEvent = true;
            // Any incoming packet ends the current receive progress poll. An inner DLFileInfo
            // packet starts a new one.
            SetRecvTimer(false, false);
            try
            {
                if (ReceiveInnerHandler(sender, e))
                {
                    // When the packet was accepted but is not the final one, a fresh timeout is
                    // started and the caller stays blocked. Every other outcome, including
                    // exceptions, falls through to signalling handleEvent in finally.
                    if (retArgs.End == false)
                    {
                        // The next stage gets a fresh timer, and SetTimer re-opens procTimer so
                        // that the following packet can be claimed again.
                        SetTimer(true, true);
                        // No signal is sent here, so ExecuteSQL keeps blocking on handleEvent
                        // until the final packet arrives.
                        extSetEvent = false;
                    }
                }
            }
            catch (Exception exp) { BesOutputLog.OutputError(exp.Message); }
            finally
            {
                if (extSetEvent)
                {
                    try
                    {
                        // The event is set only if it is not already signalled. Errors from an
                        // event closed by Disposing are logged and ignored.
                        if (handleEvent != null) { if (handleEvent.WaitOne(0, false) == false) { handleEvent.Set(); } }
                    }
                    catch (Exception exp) { BesOutputLog.OutputError(exp.Message); }
                }
            }
        }
        /// <summary>
        /// ReceiveInnerHandler returns true for an accepted packet and false for a packet that
        /// arrived after the request was already completed. It throws to report an abort, an
        /// invalid packet or a server error. Before throwing it fills retArgs, so ExecuteSQL can
        /// read the error after the wait.
        /// </summary>
        protected virtual bool ReceiveInnerHandler(object sender, ReceiveNetEventArgs e)
        {
            // The same completion flag as in TimerProc. If the timeout or a send failure already
            // finished the request, a late packet is ignored.
            lock (procTimer)
            {
                if (procTimer.SyncFlag) { return false; }
                procTimer.SyncFlag = true;
            }
            // The timeout timer is stopped as soon as the packet is claimed, so it cannot fire
            // while the packet is being processed.
            SetTimer(false, false);
            // This matches the packet that ProcStop builds: PackID negative (-20000), no data
            // object, and Success false. It is reported as UserAbort. The exception is caught by
            // ReceiveHandler, which then releases the waiting caller.
            if ((e != null) && (e.DataPack != null) && (e.DataPack.DataObject == null) &&
                (e.Success == false) && (e.DataPack.PackID < 0))
            {
                retArgs.ErrorErr = string.Empty;
                retArgs.ErrorErrID = DBErrorID.UserAbort;
                retArgs.End = true;
                retArgs.IsSuccess = false;
                retArgs.UserData = null;
                throw new Exception("User Abort");
            }
            if ((e == null) || (e.DataPack == null) || (e.DataPack.DataObject == null))
            {
                retArgs.ErrorErr = string.Empty;
                retArgs.ErrorErrID = DBErrorID.InvalidConnection;
                retArgs.End = true;
                retArgs.IsSuccess = false;
                retArgs.UserData = null;
                // This clears any earlier payload so that ExecuteSQL returns no data for a
                // malformed reply.
                retObject = null;
                throw new Exception("Invalid data");
            }
            // The server's own BaseEventArgs replaces retArgs, so every later check (End,
            // IsSuccess, Error) reflects the server's answer.
            retArgs = (BaseEventArgs)(e.DataPack.DataObject);
            // Checking IsSuccess first means a failing inner packet also ends the request, even
            // one that carries progress.
            if (retArgs.IsSuccess == false)
            {
                // Even on a server error, the returned UserData is kept in retObject. ExecuteSQL
                // hands it back only when getDataAltm is set.
                retObject = ((BaseEventArgs)(e.DataPack.DataObject)).UserData;
                // This leads ReceiveHandler to signal the caller. ExecuteSQL then sees
                // retArgs.IsSuccess false.
                throw new Exception("Server error");
            }
            // Inner-task packets (progress reports and download file information) are not the
            // final answer. End is forced to false so that ReceiveHandler restarts the timeout and
            // keeps the caller waiting.
            if ((retArgs.ProcID & ProcID.KindMask) == ProcID.InnerTaskKind)
            {
                // UserData must be an int for this packet kind, because the cast below is
                // unconditional.
                if (retArgs.ProcID == ProcID.InnerTaskSrvPrg)
                {
                    SendProgressEvent(ManagerProgressArgs.ProgressType.Working, (int)retArgs.UserData);
                }
                else if (retArgs.ProcID == ProcID.InnerTaskDLFileInfo)
                {
                    // UserData must be an InnerTaskDLFileInfo for this packet kind.
                    recvInfo = (InnerTaskDLFileInfo)retArgs.UserData;
                    // A download announcement starts the 500 ms receive progress poll, scaled by
                    // the window in recvInfo.
                    SetRecvTimer(true, true);
                }
                retArgs.End = false;
            }
            else //実処理
            {
                // Only the first real payload is kept. retObject is cleared in ProcInit and, in
                // Close, is not reset, so a second payload within one request does not overwrite
                // it.
                if (retObject == null) { retObject = ((BaseEventArgs)(e.DataPack.DataObject)).UserData; }
                // A reply that carries a file path means the file transfer finished with this
                // packet.
                if (string.IsNullOrEmpty(e.DataPack.FilePath) == false)
                {
                    // The download bar is driven to 100 directly, whatever the last mapped value
                    // was.
                    SendProgressEvent(ManagerProgressArgs.ProgressType.Receiving, 100);
                }
            }
            // Returning true marks the packet as accepted. ReceiveHandler then looks at
            // retArgs.End to decide whether the caller is woken.
            return true;
        }
        /// <summary>
        /// In continue mode the connection and database objects are kept for the next call. The
        /// three timers are always stopped, so no callback outlives the request.
        /// </summary>
        protected void Close()
        {
            // 継続モードでは、破棄も該当オブジェクトの破棄も行わない
            if (ProcessContinue == false)
            {
                // Each object is closed, disposed and set to null, so the next Connect builds a
                // new one rather than reusing a dead one.
                if (com != null)
                {
                    com.Close(); com.Dispose(); com = null;
                }
                if (dbAccess != null)
                {
                    dbAccess.Close(); dbAccess.Dispose(); dbAccess = null;
                }
            }
            // The timers are stopped even in continue mode, because they belong to one request,
            // not to the connection.
            SetTimer(false, false);
            SetSendTimer(false, false);
            SetRecvTimer(false, false);
        }
        /// <summary>
        /// EndServer closes a server-mode request: it drops the progress callbacks, releases the
        /// connection unless continue mode is on, and marks the process as no longer running for
        /// ProcStop.
        /// </summary>
        protected void EndServer()
        {
            // This is cleared before Close so that a poll tick running during shutdown finds no
            // handler and stops.
            sendingHdl = null;
            recvingHdl = null;
            workingHdl = null;
            Close();
            // This clears the running flag that ProcStop checks. The handlers are cleared first so
            // that no progress event fires after the end.
            lock (procExe) { procExe.SyncFlag = false; }
        }
        /// <summary>
        /// ProcInit prepares a new request: a fresh result object, no stored payload, and no
        /// progress callbacks. Subclasses that override it and set handlers must do so after
        /// calling this base version.
        /// </summary>
        protected virtual void ProcInit()
        {
            // A new BaseEventArgs is needed because ReceiveInnerHandler writes into retArgs on
            // abort and error before any server reply replaces it.
            retArgs = new BaseEventArgs();
            // This must be null before a request, because ReceiveInnerHandler stores only the
            // first payload.
            retObject = null;
            sendingHdl = null;
            recvingHdl = null;
            workingHdl = null;
        }
        protected void Disposing()
        {
            // Continue mode is switched off first so that Close really releases com and dbAccess.
            // handleEvent is set before closing so that any thread still in WaitOne is released.
            ProcessContinue = false;
            // The flags are reset without their locks. By this point the instance is being torn
            // down.
            procExe.SyncFlag = false;
            procTimer.SyncFlag = false;
            // With ProcessContinue already false, this releases com and dbAccess and stops every
            // timer.
            Close();
            if (handleEvent != null)
            {
                handleEvent.Set();
                handleEvent.Close();
                // Setting the event to null makes the later null checks in the handlers and timer
                // callbacks skip signalling.
                handleEvent = null;
            }
        }
        #endregion
        #region 汎用
        /// <summary>
        /// CreateHash replaces src in place with the hexadecimal SHA-1 of its ASCII bytes, and
        /// returns whether it did so.
        /// </summary>
        protected bool CreateHash(ref string src)
        {
            // An empty or null input returns false and leaves src unchanged.
            if (string.IsNullOrEmpty(src)) { return false; }
            try
            {
                // ASCII encoding turns each non-ASCII character into '?', so different non-ASCII
                // inputs can produce the same hash.
                byte[] bytValue = System.Text.Encoding.ASCII.GetBytes(src);
                // The provider is created for each call, so concurrent calls share no hashing
                // state.
                System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                byte[] retVal = sha1.ComputeHash(bytValue);
                // The string is emptied only after the hash is computed. A failure earlier in the
                // try block leaves src as it was.
                src = string.Empty;
                // Each byte becomes two uppercase hex digits with no separator, so the SHA-1
                // result is always 40 characters. For example, a first byte of 0xA3 starts the
                // string with "A3".
                for (short i = 0; i < retVal.Length; i++) { src += System.BitConverter.ToString(retVal, i, 1); }
            }
            catch (Exception e) { BesOutputLog.OutputError(e.Message); return false; }
            // When this line is reached, src holds exactly 40 hexadecimal characters.
            return true;
        }
        #endregion
        #region タイマーによるタイムアウト用

        /// <summary>
        /// SetTimer always disposes the existing stall timer first. With create false it only stops
        /// the timer. With create true it snapshots the counters, re-opens procTimer and builds a
        /// new timer, which runs at once only when start is true.
        /// </summary>
        protected void SetTimer(bool create, bool start)
        {
            #region 既存のデータを処理
            if (outTimer != null)
            {
                outTimer.Enabled = false;
                outTimer.Stop();
                outTimer.Close();
                outTimer.Dispose();
                // Setting the field to null lets later calls, and TimerProc itself, run this block
                // safely more than once.
                outTimer = null;
            }
            #endregion
            if (create)
            {
                #region 新規のデータを生成
                // A snapshot of the counters at start gives TimerProc its first comparison point.
                if (com != null)
                {
                    sendPlg = com.SendPrg; sendingSize = com.SendSize;
                    recPlg = com.RecPrg; recvingSize = com.RecSize;
                }
                // Creating a timer re-opens the completion flag, so a new request, or the next
                // stage after an inner packet, can be finished again.
                procTimer.SyncFlag = false;
                // Timeout 0 means no stall timer. The request then waits with no time limit.
                if (timeout == 0) { return; }
                // Elapsed is raised on a thread-pool thread, so TimerProc runs at the same time as
                // the caller blocked in ExecuteSQL.
                outTimer = new System.Timers.Timer();
                // The timer auto-resets, so a timeout is declared only after one full interval
                // passes with no progress. For example, with 120000 ms, a transfer still moving
                // after three minutes keeps waiting.
                outTimer.AutoReset = true;
                // The interval is the whole timeout. For example, with 120000 the first stall
                // check happens two minutes after the request starts.
                outTimer.Interval = timeout;
                outTimer.Elapsed += new ElapsedEventHandler(SetTimerHandler);
                if (start) { outTimer.Enabled = true; }
                #endregion
            }
        }
        /// <summary>
        /// SetRecvTimer always tears down the download poll first. With create true it starts a new
        /// poll from zero. With create false it also drops recvInfo, so a poll tick already queued
        /// finds no window and stops.
        /// </summary>
        protected void SetRecvTimer(bool create, bool start)
        {
            #region 既存のデータを処理
            try
            {
                if (recvTimer != null)
                {
                    // This lock pairs with the one in RecvTimerProc, so a tick in progress
                    // finishes before the timer is disposed. The empty catch absorbs the
                    // ObjectDisposedException a racing tick could raise.
                    lock (recvTimer)
                    {
                        recvTimer.Enabled = false;
                        recvTimer.Stop();
                        recvTimer.Close();
                        recvTimer.Dispose();
                    }
                }
            }
            catch { }
            // The field is cleared outside the lock, even if disposal threw.
            recvTimer = null;
            #endregion
            if (create)
            {
                #region 新規のデータを生成
                // Requires com to be non-null. The receive counter is zeroed so that the mapped
                // progress starts at startProgress.
                com.RecPrg = 0;
                // This resets the raw counter that the mapping in RecvTimerProc starts from.
                preRecvPlg = 0;
                // This raises an immediate Receiving event of 0, before any mapping into the
                // download window.
                SendProgressEvent(ManagerProgressArgs.ProgressType.Receiving, 0);
                recvTimer = new System.Timers.Timer();
                // The timer fires once. RecvTimerProc re-arms it after each tick.
                recvTimer.AutoReset = false;
                recvTimer.Interval = 500;
                recvTimer.Elapsed += new ElapsedEventHandler(SetRecvTimerHandler);
                if (start) { recvTimer.Enabled = true; }
                #endregion
            }
            else
            {
                // Stopping without replacing the timer also drops the download window, so later
                // RecvTimerProc calls return without reporting.
                recvInfo = null;
            }
        }
        /// <summary>
        /// SetSendTimer mirrors SetRecvTimer, but its stop branch clears no extra state, because
        /// send progress has no window.
        /// </summary>
        protected void SetSendTimer(bool create, bool start)
        {
            #region 既存のデータを処理
            try
            {
                if (sendTimer != null)
                {
                    lock (sendTimer)
                    {
                        sendTimer.Enabled = false;
                        sendTimer.Stop();
                        sendTimer.Close();
                        sendTimer.Dispose();
                    }
                }
            }
            catch { }
            sendTimer = null;
            #endregion
            if (create)
            {
                #region 新規のデータを生成
                // The comparison base is reset, so the first change in SendPrg is reported.
                preSendPlg = 0;
                // Requires com to be non-null. This is only reached from SendTCPData after Connect
                // succeeded.
                com.SendPrg = 0;
                // Listeners see 0 at once when the upload starts.
                SendProgressEvent(ManagerProgressArgs.ProgressType.Sending, 0);
                sendTimer = new System.Timers.Timer();
                // The timer fires once. SendTimerProc re-arms it only when the connection and the
                // handler are still present.
                sendTimer.AutoReset = false;
                sendTimer.Interval = 500;
                sendTimer.Elapsed += new ElapsedEventHandler(SetSendTimerHandler);
                if (start) { sendTimer.Enabled = true; }
                #endregion
            }
        }
        /// <summary>
        /// These wrappers send the timer events to the virtual Proc methods, so subclasses can
        /// override the behaviour. The bool results are discarded.
        /// </summary>
        protected void SetTimerHandler(object sender, ElapsedEventArgs e)
        {
            TimerProc(sender, e);
        }
        /// <summary>
        /// RecvTimerProc's result is discarded in the same way. Only its re-arming of recvTimer
        /// matters.
        /// </summary>
        protected void SetRecvTimerHandler(object sender, ElapsedEventArgs e)
        {
            RecvTimerProc(sender, e);
        }
        /// <summary>
        /// SendTimerProc's result is discarded in the same way.
        /// </summary>
        protected void SetSendTimerHandler(object sender, ElapsedEventArgs e)
        {
            SendTimerProc(sender, e);
        }
        /// <summary>
        /// TimerProc returns true only when this tick completed the request with TimeOut. It
        /// returns false when the transfer moved, or when another path had already completed the
        /// request.
        /// </summary>
        protected virtual bool TimerProc(object sender, ElapsedEventArgs e)
        {
            // This is stall detection rather than a plain elapsed-time limit. The request times
            // out only when neither the send nor the receive counters moved since the last tick. A
            // send progress of 100 counts as "no further sending expected", so its size is
            // ignored. Any movement just records the new counters and lets the auto-reset timer
            // fire again, so a slow but progressing transfer never times out.
            if (((sendPlg == 100) || ((sendPlg == com.SendPrg) && (sendingSize == com.SendSize)))
                && (recPlg == com.RecPrg) && (recvingSize == com.RecSize))
            {
                // The snapshots are zeroed before the completion flag is claimed. A losing tick
                // therefore also leaves them zeroed.
                sendPlg = 0; sendingSize = 0L;
                recPlg = 0; recvingSize = 0L;
                lock (procTimer)
                {
                    // procTimer is the single "request already finished" flag. The timeout, the
                    // receive handler and a failed send each claim it under the lock before
                    // writing retArgs. Only the first of them completes the request, and the
                    // others return false without touching it.
                    if (procTimer.SyncFlag) { return false; }
                    procTimer.SyncFlag = true;
                }
                // The timeout timer is disposed before the result is written, so no further tick
                // can run a second completion.
                SetTimer(false, false);
                // ExecuteSQL sees IsSuccess false after waking, and reports ErrorGenericElse with
                // TimeOut in info.err.
                retArgs.IsSuccess = false;
                retArgs.End = true;
                retArgs.ErrorErrID = DBErrorID.TimeOut;
                retArgs.ErrorErr = string.Empty;
                retArgs.UserData = null;
                // Signalling handleEvent releases the WaitOne in ExecuteSQL. WaitOne(0) is checked
                // first so an already signalled event is not set twice.
                if (handleEvent != null) { if (handleEvent.WaitOne(0, false) == false) { handleEvent.Set(); } }
            }
            else
            {
                // Any movement becomes the new comparison point. For example, if RecSize went from
                // 4096 to 8192 since the last tick, the next tick needs no change from 8192 to
                // time out.
                sendPlg = com.SendPrg; sendingSize = com.SendSize;
                recPlg = com.RecPrg; recvingSize = com.RecSize;
                // The auto-reset timer keeps running, so the next check follows one interval
                // later.
                return false;
            }
            // This is reached only by the tick that completed the request.
            return true;
        }
        protected virtual bool RecvTimerProc(object sender, ElapsedEventArgs e)
        {
            try
            {
                // If SetRecvTimer has already set recvTimer to null, this lock throws. The empty
                // catch below then ends the tick without re-arming.
                lock (recvTimer)
                {
                    // The timer and the fields it reads can be cleared by another thread.
                    // Returning without re-arming ends polling for good.
                    if ((e == null) || (recvingHdl == null) || (recvInfo == null)) { return false; }
                    // A dropped connection ends the poll without raising a final event.
                    if ((com == null) || (com.Connected == false)) { return false; }
                    if (preRecvPlg != com.RecPrg)
                    {
                        // This maps the raw receive percentage into the window [startProgress,
                        // endProgress] that the server assigned to this download. For example,
                        // start 20, end 60 and RecPrg 50 give calcPrg 0.4 and prg 20 + (int)(20 +
                        // 0.5) = 40. The result is then clamped to 0..100.
                        double calcPrg = ((double)(recvInfo.endProgress - recvInfo.startProgress) / 100);
                        // Adding 0.5 before the int cast rounds half up for non-negative values.
                        // For example, 12.5 becomes 13.
                        int prg = recvInfo.startProgress + (int)((calcPrg * com.RecPrg) + 0.5);
                        // Clamping keeps the reported value within 0 to 100 even when the server's
                        // window lies outside that range.
                        if (prg < 0) { prg = 0; }
                        else if (prg > 100) { prg = 100; }
                        SendProgressEvent(ManagerProgressArgs.ProgressType.Receiving, prg);
                        // This stores the raw percentage, so the next tick compares raw values
                        // rather than mapped ones.
                        preRecvPlg = com.RecPrg;
                    }
                    // The timer is created with AutoReset false and is re-armed here only after
                    // the work is done. Ticks are therefore about 500 ms apart and never overlap,
                    // even when a progress handler is slow.
                    recvTimer.Enabled = true;
                }
            }
            catch { }
            // This also returns true when the body threw and the exception was swallowed.
            return true;
        }
        /// <summary>
        /// SendTimerProc reports raw upload percentages with no window mapping. Like RecvTimerProc,
        /// it stops for good when the handler, the connection or the timer is gone.
        /// </summary>
        protected virtual bool SendTimerProc(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (sendTimer)
                {
                    // A null sending handler stops the poll. ProcInit and EndServer clear the
                    // handler, which makes this the normal end of polling.
                    if ((e == null) || (sendingHdl == null)) { return false; }
                    if ((com == null) || (com.Connected == false)) { return false; }
                    if (preSendPlg != com.SendPrg)
                    {
                        // The event is raised only when the percentage changed since the last
                        // reported value.
                        SendProgressEvent(ManagerProgressArgs.ProgressType.Sending, com.SendPrg);
                        preSendPlg = com.SendPrg;
                    }
                    // This has the same single-shot re-arming as the receive timer, so send
                    // progress is polled about every 500 ms without overlapping callbacks.
                    sendTimer.Enabled = true;
                }
            }
            catch { }
            // This is returned whether or not the tick re-armed the timer.
            return true;
        }
        #endregion
        #region DB値取得子

        /// <summary>
        /// The request and response for a single ExecuteSQL call. proc selects the query or server
        /// process, obj is the payload, and fileObj and retFile are upload and download paths. data
        /// and output receive SQL rows and output parameters, and retData receives the server's
        /// answer. getDataAltm keeps retData on failure.
        /// </summary>
        protected struct ProcInfo
        {
            /// <summary>
            /// On the database path this is the query ID passed to GetQueryString. On the server
            /// path it is cast to uint and sent as the packet ID.
            /// </summary>
            public ProcID proc;
            /// <summary>
            /// This is the packet version, used only on the server path.
            /// </summary>
            public int version;
            /// <summary>
            /// The extra data that SendTCPData copies into SendBECPack.Additional.
            /// </summary>
            public object additional;
            /// <summary>
            /// On the database path this becomes GetQueryArgs.Info for the query builder. On the
            /// server path it becomes the packet payload, and null is replaced with a plain object.
            /// </summary>
            public object obj;
            /// <summary>
            /// The file to upload with the request. Null or empty sends an object-only packet.
            /// </summary>
            public string fileObj;
            /// <summary>
            /// The path where a returned file is written. When set, SendTCPData assigns it to
            /// com.TempFile.
            /// </summary>
            public string retFile;
            /// <summary>
            /// Receives the error details. The server path overwrites it with retArgs.Error after
            /// the wait.
            /// </summary>
            public DBErrorInfo err;
            /// <summary>
            /// Receives the rows of a non-transaction query on the database path. It is left unset
            /// in transaction mode and is cleared on a failed query.
            /// </summary>
            public List<SQLReadData> data;
            /// <summary>
            /// Receives output parameter values, filled through GetOutputValue only after a
            /// successful database query.
            /// </summary>
            public List<SQLReadData> output;
            /// <summary>
            /// Receives retObject on the server path. It is cleared on failure unless getDataAltm
            /// is true.
            /// </summary>
            public object retData;
            public bool getDataAltm;
            public bool option;
            /// <summary>
            /// A struct constructor must assign every field, which is why each field is listed here
            /// even when the value is null or false.
            /// </summary>
            public ProcInfo(int version)
            {
                this.proc = ProcID.Nothing;
                this.version = version;
                this.additional = null;
                this.err = new DBErrorInfo();
                this.obj = null;
                this.fileObj = null;
                this.retFile = null;
                this.err = new DBErrorInfo();
                this.data = null;
                this.output = null;
                this.retData = null;
                this.getDataAltm = false;
                this.option = false;
            }
        }
        /// <summary>
        /// ExecuteSQL runs one request. On the database path it builds the SQL with GetQueryString
        /// and runs it synchronously. On the server path it sends a packet and blocks until one
        /// completion path signals handleEvent. It returns a BesErrorID and fills info. A failure
        /// in either path stops the timer and releases the event before returning.
        /// </summary>
        protected virtual BesErrorID ExecuteSQL(ref ProcInfo info)
        {
            if (IsDBUse == false)
            {
                // Only one server request can be in flight per instance. If the event is
                // unsignalled, an earlier request is still waiting, so the call returns Busy
                // instead of queueing.
                if (handleEvent.WaitOne(0, false) == false)
                {
                    // A concurrent second call on the same instance gets ErrorGenericBusy right
                    // away.
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
            }
            // This stays null on the server path. The catch block uses that to tell a database
            // failure from a server failure.
            GetQueryArgs e = null;
            BesErrorID errorID = BesErrorID.ErrorSuccess;
            string command = null;
            List<QueryParameter> queryList = null;
            // This stays null, so SendTCPData neither resets nor sets a caller event here.
            // handleEvent does that job instead.
            ManualResetEvent waitEvent = null;
            try
            {
                // Connect chooses the path. With a positive Port and a host name it opens TCP and
                // leaves DBAccess null, so this branch runs only for a direct database connection.
                if (Connect().IsSuccess() && (this.DBAccess != null))
                {
                    #region DB接続処理
                    // A new args object is built for each call, so no state from an earlier query
                    // leaks in.
                    e = new GetQueryArgs();
                    e.ID = info.proc;
                    e.Info = info.obj;
                    // The bool result is not checked. An unhandled query ID shows up as an empty
                    // Query list just below, or as an exception from the base GetQuery.
                    GetQueryString(this, ref e);
                    // A query ID that produces no SQL is treated as an error rather than as an
                    // empty result.
                    if (e.Query.Count == 0) { throw new Exception("Invalid query string"); }
                    if (e.Transaction)
                    {
                        // The whole list is passed by reference so that the access layer can write
                        // output parameter values back into it for GetOutputValue.
                        queryList = e.Query;
                        // In transaction mode all queries run together, and info.data stays unset.
                        // Output values come only from GetOutputValue.
                        errorID = DBAccess.QueryTransaction(ref queryList, e.IsolationLevel, ref info.err);
                    }
                    else
                    {
                        // In non-transaction mode only the first query is run. Any further entries
                        // in e.Query are ignored.
                        command = e.Query[0].Command;
                        if (e.Query[0].Parameter != null)
                        {
                            List<SQLParameter> p = e.Query[0].Parameter;
                            errorID = DBAccess.Query(e.Query[0].Stored, e.Query[0].ErrorCheck, ref command, ref p, out info.data, ref info.err);
                        }
                        else
                        {
                            errorID = DBAccess.Query(e.Query[0].Stored, e.Query[0].ErrorCheck, ref command, out info.data, ref info.err);
                        }
                        // When the call fails, the error kind in info.err decides between keeping
                        // the rows and failing the request.
                        if (errorID.IsSuccess() == false)
                        {
                            // A read-only contents lock is not an error. It returns the
                            // success-type ErrorSuccessPlayLock, and the data read so far is kept.
                            if (info.err.errID == DBErrorID.ContentsLockReadOnly)
                            {
                                // The method still returns normally, with this status and the rows
                                // already read.
                                errorID = BesErrorID.ErrorSuccessPlayLock;
                            }
                            else
                            {
                                info.data = null;
                                // The database error text becomes the exception message. The catch
                                // block keeps info.err unless the query builder recorded its own
                                // error.
                                throw new Exception(info.err.err);
                            }
                        }
                    }
                    // Output values are collected whenever errorID counts as success.
                    if (errorID.IsSuccess())
                    {
                        GetOutputValue(out info.output, ref e);
                    }
                    #endregion
                }
                else if (IsDBUse == false)
                {
                    #region サーバ接続処理
                    // The order matters: reset the event, then start the timeout, then send. If
                    // the reply arrived before the reset, the signal would be lost and WaitOne
                    // would block until the timeout.
                    handleEvent.Reset();
                    // The counters are cleared before SetTimer snapshots them, so the stall
                    // detector starts from zero for this request.
                    if (com != null) { com.ClearPrg(); }
                    // The timer starts before the send, so a send that hangs without progress
                    // still times out.
                    SetTimer(true, true);
                    // A failure here has already logged its cause. The throw below goes to the
                    // catch block, which returns this errorID.
                    errorID = SendTCPData(info.additional, info.obj, (uint)info.proc, info.version, info.fileObj, info.retFile, ref waitEvent);
                    if (errorID.IsSuccess())
                    {
                        // This blocks with no limit. The only bound is outTimer, so with Timeout 0
                        // (no timer) the call waits until the server answers or ProcStop is
                        // called.
                        handleEvent.WaitOne();
                        // Once the wait ends, the request is finished, so any remaining stall
                        // timer is disposed.
                        SetTimer(false, false);
                        // On failure retData is cleared unless getDataAltm asks for the server's
                        // error payload.
                        info.err = this.retArgs.Error;
                        // This can be null, for example after a timeout or abort, or when the
                        // server returned no data.
                        info.retData = retObject;
                        if (retArgs.IsSuccess == false)
                        {
                            if (info.getDataAltm == false) { info.retData = null; }
                            // This non-success value is returned unchanged by the catch block,
                            // with the error details already copied into info.err.
                            errorID = BesErrorID.ErrorGenericElse;
                            throw new Exception();
                        }
                    }
                    else { throw new Exception(); }
                    #endregion
                }
                else
                {
                    // 接続先が無い場合
                    info.err.errID = DBErrorID.InvalidDBConnection;
                    // This is reached when Connect failed while the instance counts as database
                    // mode. For example, with Port -1 and an empty HostName, Connect fails,
                    // DBAccess stays null and IsDBUse is true. A positive Port with a failed
                    // connect takes the server branch instead and ends with ErrorNetConnect.
                    errorID = BesErrorID.ErrorDBOpen;
                }
                // On the database path this can be ErrorSuccess or ErrorSuccessPlayLock. On the
                // server path it is ErrorSuccess.
                return errorID;
            }
            catch (Exception exp)
            {
                // Any failure stops the timeout and releases handleEvent so that the instance is
                // not left permanently Busy.
                SetTimer(false, false);
                // Without this, a failure after handleEvent.Reset would leave the instance Busy
                // for every later call.
                if (handleEvent != null) { if (handleEvent.WaitOne(0, false) == false) { handleEvent.Set(); } }
                // SQL用の処理です。サーバ用では形状が異なります。
                if (e != null)
                {
                    // For SQL failures the error captured by the query builder takes priority.
                    // Otherwise the exception message is used only when no message was recorded
                    // yet.
                    if ((e.ErrID != DBErrorID.OK) || (string.IsNullOrEmpty(e.ErrString) == false))
                    {
                        // This takes the error that the query builder recorded, which overrides
                        // anything the access layer wrote.
                        info.err = e.Err;
                    }
                    else if (string.IsNullOrEmpty(info.err.err)) { info.err.err = exp.Message; }
                }
                else if (string.IsNullOrEmpty(info.err.err)) { info.err.err = exp.Message; }
                // BEFORE エラー調査&編集処理変更
                ConvertDBTryCatchKey(ref info);
                // Only the exception message is logged. The error kind travels back to the caller
                // in info.err.
                BesOutputLog.OutputError(exp.Message);
                // Failures that happened while errorID still held success, such as an empty query
                // or a DB exception, are reported as ErrorDBRequest.
                if (errorID.IsSuccess()) { return BesErrorID.ErrorDBRequest; }
                // Non-success codes set before the throw, such as ErrorNetWrite or
                // ErrorGenericElse, reach the caller unchanged.
                return errorID;
            }
            finally
            {
                // This discards rows gathered by DBReadHandler, so a following call starts empty.
                readDB = null;
            }
        }
        /// <summary>
        /// ConvertDBTryCatchKey refines a generic DBTryCatch error from the numeric code at the
        /// start of its message. Every other error is left as it is.
        /// </summary>
        protected void ConvertDBTryCatchKey(ref ProcInfo args)
        {
            // A null error object is possible because ProcInfo is a struct whose err field a
            // caller can overwrite.
            if (args.err == null)
            {
                return;
            }
            // Only the generic catch-all kind is refined. Specific kinds set elsewhere are kept.
            if (args.err.errID != DBErrorID.DBTryCatch)
            {
                return;
            }
            // Without text there is no code to parse.
            if (string.IsNullOrEmpty(args.err.err))
            {
                return;
            }
            // The error text is expected to start with a numeric code followed by a space. Only
            // the part before the first space is parsed, so text with no space or no leading
            // number leaves errID as DBTryCatch.
            int msdIdx = args.err.err.IndexOf(" ");
            int msded;
            // For example, "2601 Cannot insert" gives 2601, while "Timeout" has no space and "abc
            // def" fails TryParse. In both of those cases the kind stays DBTryCatch.
            if (msdIdx >= 0 && args.err.err.Length > msdIdx && int.TryParse(args.err.err.Substring(0, msdIdx), out msded))
            {
                // Codes up to 50000 are left unchanged, except 2601, which becomes
                // DuplicateKeyErr. Codes from 50001 to 59999 are also left unchanged.
                if (msded <= 50000)
                {
                    if (msded == 2601)
                    {
                        // This maps the database's duplicate-key error number to its own kind, so
                        // callers can test for it without parsing text.
                        args.err.errID = DBErrorID.DuplicateKeyErr;
                    }
                }
                else if (msded >= 60000)
                {
                    // Codes of 60000 and above carry a DBErrorID offset by 60000. For example,
                    // "60012 ..." gives DBErrorID 12. The ushort cast wraps anything past 65535,
                    // so 125536 gives 0.
                    msded = msded - 60000;
                    // Traced case: "60005 ..." gives 60005 - 60000 = 5, so errID becomes DBErrorID
                    // 5.
                    args.err.errID = (DBErrorID)((ushort)msded);
                }
            }
        }

        /// <summary>
        /// Each output parameter adds an entry to output, and all entries point at the same
        /// SQLReadData whose Hashtable collects every output value. Callers read output[0].data.
        /// Two output parameters with the same name make Hashtable.Add throw ArgumentException.
        /// </summary>
        protected void GetOutputValue(out List<SQLReadData> output, ref GetQueryArgs args)
        {
            // The list is always created, so callers receive an empty list rather than null when
            // no output parameter exists.
            output = new List<SQLReadData>();
            int i;
            int j;
            List<QueryParameter> queryList = null;
            // A single SQLReadData is shared by every entry added below.
            SQLReadData addData = new SQLReadData();
            List<SQLParameter> p = null;
            #region トランザクションクエリ時の処理
            // In transaction mode, output parameters are gathered across all queries into one
            // table.
            if (args.Transaction)
            {
                queryList = args.Query;
                addData.data = new Hashtable();
                for (i = 0; i < queryList.Count; i++)
                {
                    // Queries without parameters add nothing.
                    if (queryList[i].Parameter == null) { continue; }
                    for (j = 0; j < queryList[i].Parameter.Count; j++)
                    {
                        if (queryList[i].Parameter[j].output == false) { continue; }
                        // The key is the parameter name and the value is whatever the access layer
                        // wrote back after execution.
                        addData.data.Add(queryList[i].Parameter[j].param, queryList[i].Parameter[j].value);
                        output.Add(addData);
                    }
                }
                // Non-transaction handling is skipped, because the transaction loop already
                // covered every query.
                return;
            }
            #endregion
            #region 非トランザクションクエリ時の処理
            // Only the first query's parameters are read, matching ExecuteSQL, which runs only
            // e.Query[0] in this mode. When that query has no parameter list, output stays an
            // empty list.
            if (args.Query[0].Parameter != null)
            {
                p = args.Query[0].Parameter;
                addData.data = new Hashtable();
                for (j = 0; j < p.Count; j++)
                {
                    if (p[j].output == false) { continue; }
                    addData.data.Add(p[j].param, p[j].value);
                    output.Add(addData);
                }
                // This returns after the first query, whether or not any output parameter was
                // found.
                return;
            }
            #endregion
            // OutputのみでInputがない時の処理
            addData.data = new Hashtable();
        }
        #endregion
        #region イベントハンドラ呼び出し処理

        /// <summary>
        /// Handler exceptions are swallowed so that progress reporting never breaks a transfer or a
        /// timer tick.
        /// </summary>
        protected void SendProgressEvent(ManagerProgressArgs.ProgressType type, int progress)
        {
            // A new args object is created for each call, so handlers can keep the object they
            // receive.
            ManagerProgressArgs args = new ManagerProgressArgs();
            args.Type = type;
            args.Progress = progress;
            try
            {
                // Only the handler that matches the type is called. A type whose handler is null
                // raises nothing.
                if ((type == ManagerProgressArgs.ProgressType.Receiving) && (recvingHdl != null))
                {
                    recvingHdl(this, args);
                }
                else if ((type == ManagerProgressArgs.ProgressType.Sending) && (sendingHdl != null))
                {
                    sendingHdl(this, args);
                }
                else if ((type == ManagerProgressArgs.ProgressType.Working) && (workingHdl != null))
                {
                    workingHdl(this, args);
                }
            }
            catch { }
        }
        #endregion
        #region DB読込処理蓄積
        /// <summary>
        /// 1件返却のためにデータを蓄積する処理です
        /// </summary>
        /// <param name="sender">発生源</param>
        /// <param name="e">読込データ</param>
        /// <returns>true:継続 / false:蓄積中止</returns>
        protected virtual bool DBReadHandler(object sender, ReadDBArgs e)
        {
            // This accumulates rows from one or more read callbacks into a single list. It is
            // reset to null after every ExecuteSQL.
            if (readDB == null) { readDB = new List<SQLReadData>(); }
            // Rows from every callback are appended in arrival order.
            readDB.AddRange(e.Data);
            // Returning true tells the reader to keep delivering rows.
            return true;
        }
        #endregion
        #region XML用データ作成
        /// <summary>
        /// This produces one Args row per ID, with No starting at 1. An empty list gives just
        /// "&lt;Root&gt;&lt;/Root&gt;", and a null list gives null.
        /// </summary>
        protected object CreateIDXML(ref List<int> list)
        {
            // The IDs are written one after another with no line breaks, unlike most builders
            // below. For example, [5, 9] gives Root holding Args No='1' ID='5' and Args No='2'
            // ID='9'.
            if (list == null) { return null; }
            string xmlText = "<Root>";
            for (int i = 0; i < list.Count; i++)
            {
                xmlText += string.Format("<Args No='{0}' ID='{1}'/>", i + 1, list[i]);
            }
            xmlText += "</Root>";
            return xmlText;
        }
        /// <summary>
        /// This overload reduces each group member entry to its userID and then uses the integer
        /// overload, so numbering starts at 1.
        /// </summary>
        protected object CreateIDXML(ref List<GroupBelongUserInfo> list)
        {
            if (list == null) { return null; }
            List<int> param = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                param.Add(list[i].userID);
            }
            return CreateIDXML(ref param);
        }
        /// <summary>
        /// This overload uses each entry's groupID in the same way.
        /// </summary>
        protected object CreateIDXML(ref List<UserBelongGroupInfo> list)
        {
            if (list == null) { return null; }
            List<int> param = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                param.Add(list[i].groupID);
            }
            return CreateIDXML(ref param);
        }
        protected object CreateVideoSearchParamToXML(ref UserContentsSearchParam param)
        {
            if (param == null) { return null; }
            string xmlStr = "<Root>";
            {
                // No counts the inner lists and continues from the OR lists into the AND lists.
                // Line counts items within one inner list and restarts at 1 for each list.
                int lineNo = 1;
                // This puts a line break after the opening Root element.
                xmlStr += string.Concat(Environment.NewLine);
                if (param.orItems != null)
                {
                    // A null orItems is skipped, and numbering then starts in the AND lists at 1.
                    foreach (List<ContentsSearchParam.IContentsSearchItem> items in param.orItems)
                    {
                        int count = 1;
                        foreach (ContentsSearchParam.IContentsSearchItem item in items)
                        {
                            // ValueType is always 0 here. Param1 and Param2 are left out entirely
                            // when the item value is null.
                            xmlStr += string.Format("<Args No='{0}' ListType='{1}' Line='{2}' ValueType='{3}' ItemID='{4}' {5} {6} Col='{7}'/>", lineNo, (int)(byte)SearchListType.OrSearch, count, 0, (int)item.ItemID,
                                (item.Item1 == null) ? string.Empty : "Param1='" + ConvertAPOS(item.Item1) + "'",
                                (item.Item2 == null) ? string.Empty : "Param2='" + ConvertAPOS(item.Item2) + "'",
                                (int)item.Collate);
                            xmlStr += Environment.NewLine;
                            count++;
                        }
                        // lineNo advances once per inner list, even for an empty list, which then
                        // leaves a gap in No.
                        lineNo++;
                    }
                }
                if (param.andItems != null)
                {
                    foreach (List<ContentsSearchParam.IContentsSearchItem> items in param.andItems)
                    {
                        int count = 1;
                        foreach (ContentsSearchParam.IContentsSearchItem item in items)
                        {
                            // The AND rows are identical to the OR rows apart from ListType.
                            xmlStr += string.Format("<Args No='{0}' ListType='{1}' Line='{2}' ValueType='{3}' ItemID='{4}' {5} {6} Col='{7}'/>", lineNo, (byte)SearchListType.AndSearch, count, 0, (int)item.ItemID,
                                (item.Item1 == null) ? string.Empty : "Param1='" + ConvertAPOS(item.Item1) + "'",
                                (item.Item2 == null) ? string.Empty : "Param2='" + ConvertAPOS(item.Item2) + "'",
                                (int)item.Collate);
                            xmlStr += Environment.NewLine;
                            count++;
                        }
                        lineNo++;
                    }
                }
            }
            // The document is returned even when both lists are null, as an empty Root with one
            // line break.
            xmlStr += "</Root>";
            return xmlStr;
        }
        #endregion
        #region パラメータを作成
        /// <summary>
        /// Only the first entry is checked. This is enough for GetOutputValue's output, where every
        /// entry shares the same table. An empty output list counts as empty.
        /// </summary>
        protected bool IsNullEmptyHashTable(ref List<SQLReadData> list)
        {
            if ((list == null) || (list.Count == 0) || (list[0].data == null) || (list[0].data.Count == 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each section restarts No at 1, so rows are identified by the pair (Type, No). Optional
        /// values are written only when not null. Text values go through ConvertAPOS with
        /// forContents true, which turns &amp; and &lt; into spaces.
        /// </summary>
        protected string CreateAddEntityParam(ref ContentsEntitySet prm)
        {
            // The entity document writes up to thirteen sections of rows, Types 1 to 13, followed
            // by the permission rows. An empty or null section writes nothing, so a
            // ContentsEntitySet with only reqEntity gives a single row.
            if (prm == null) { return null; }
            StringBuilder sb = new StringBuilder();
            sb.Append("<Root>" + Environment.NewLine);
            int lineNo = 1;
            #region エンティティ基本情報
            // The base entity row, Type 1, is written only when reqEntity is present, and always
            // with No 1.
            if (prm.reqEntity != null)
            {
                sb.AppendFormat("<Args No='{0}' Type='1' ", lineNo++);
                if (prm.reqEntity.addtoLibTime != null)
                    sb.AppendFormat("AddtoLib='{0}' ", ConvertAPOS(prm.reqEntity.addtoLibTime.Value.ToString(), true));
                if (prm.reqEntity.source != null)
                    sb.AppendFormat("Source='{0}' ", (int)prm.reqEntity.source);
                if (prm.reqEntity.key1 != null)
                    sb.AppendFormat("Key1='{0}' ", ConvertAPOS(prm.reqEntity.key1, true));
                if (prm.reqEntity.key2 != null)
                    sb.AppendFormat("Key2='{0}' ", ConvertAPOS(prm.reqEntity.key2, true));
                if (prm.reqEntity.key3 != null)
                    sb.AppendFormat("Key3='{0}' ", ConvertAPOS(prm.reqEntity.key3, true));
                if (prm.reqEntity.metaVersion != null)
                    sb.AppendFormat("MetaVersion='{0}' ", ConvertAPOS(prm.reqEntity.metaVersion, true));
                if (prm.reqEntity.note != null)
                    sb.AppendFormat("Note='{0}' ", ConvertAPOS(prm.reqEntity.note, true));
                if (prm.reqEntity.recVersion != null)
                    sb.AppendFormat("RecVersion='{0}' ", ConvertAPOS(prm.reqEntity.recVersion, true));
                // Status is written even when unset, because the code formats it unconditionally.
                sb.AppendFormat("Status='{0}' ", (int)prm.reqEntity.status);
                if (prm.reqEntity.title != null)
                    sb.AppendFormat("Title='{0}' ", ConvertAPOS(prm.reqEntity.title, true));
                if (prm.reqEntity.tvSystem != null)
                    sb.AppendFormat("TVSystem='{0}' ", ConvertAPOS(prm.reqEntity.tvSystem, true));
                // ContentsKind is written unconditionally as its numeric value, like Status.
                sb.AppendFormat("ContentsKind='{0}' ", (int)prm.reqEntity.kind);
                // NextLink is written only when a next link is set, independently of PreLink.
                if (prm.reqEntity.preEContentsID != null)
                    sb.AppendFormat("PreLink='{0}' ", prm.reqEntity.preEContentsID);
                if (prm.reqEntity.nextEContentsID != null)
                    sb.AppendFormat("NextLink='{0}' ", prm.reqEntity.nextEContentsID);
                sb.AppendFormat("NoAutoDelete='{0}' ", prm.reqEntity.noAutoDelete);
                if (prm.reqEntity.firmwareVersion != null)
                    sb.AppendFormat("FirmwareVersion='{0}' ", ConvertAPOS(prm.reqEntity.firmwareVersion, true));
                if (prm.reqEntity.requestID != null)
                    sb.AppendFormat("RequestID='{0}' ", prm.reqEntity.requestID);
                // Every row ends with a self-closing tag and a line break.
                sb.Append(@"/>" + Environment.NewLine);
            }
            #endregion
            // Each section restarts numbering at 1. The first drive row is therefore No 1 even
            // after the entity row.
            lineNo = 1;
            #region エンティティドライブ情報
            // One Type 2 row is written per drive. DriveID and Invalid are always written.
            if ((prm.drive != null) && (prm.drive.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsDriveSet item in prm.drive)
                {
                    sb.AppendFormat("<Args No='{0}' Type='2' ", lineNo++);
                    sb.AppendFormat("DriveID='{0}' ", item.driveID);
                    if (item.path != null)
                        sb.AppendFormat("Path='{0}' ", ConvertAPOS(item.path.Trim('\\'), true));
                    sb.AppendFormat("Invalid='{0}' ", item.invalid);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region イベント情報
            // One Type 3 row is written per recorded event. TimeStamp is always present, and the
            // other values only when set.
            if ((prm.events != null) && (prm.events.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsEventSet item in prm.events)
                {
                    sb.AppendFormat("<Args No='{0}' Type='3' ", lineNo++);
                    if (item.gpioStatus != null)
                        sb.AppendFormat("GpioStatus='{0}' ", ConvertAPOS(item.gpioStatus, true));
                    if (item.gpsLatitude != null)
                        sb.AppendFormat("GpsLatitude='{0}' ", ConvertAPOS(item.gpsLatitude, true));
                    if (item.gpsLongitude != null)
                        sb.AppendFormat("GpsLongitude='{0}' ", ConvertAPOS(item.gpsLongitude, true));
                    if (item.gpsOwnSpd != null)
                        sb.AppendFormat("GpsOwnSpeed='{0}' ", item.gpsOwnSpd);
                    if (item.radOwnSpd != null)
                        sb.AppendFormat("RadOwnSpeed='{0}' ", item.radOwnSpd);
                    if (item.radTargetSpd != null)
                        sb.AppendFormat("RadTargetSpeed='{0}' ", item.radTargetSpd);
                    if (item.speedMtr != null)
                        sb.AppendFormat("SpeedMtr='{0}' ", item.speedMtr);
                    sb.AppendFormat("TimeStamp='{0}' ", item.timeStamp);
                    if (item.timeSync != null)
                        sb.AppendFormat("TimeSync='{0}' ", item.timeSync);
                    // VCH is written as its integer value.
                    if (item.vCH != null)
                        sb.AppendFormat("VCH='{0}' ", (int)item.vCH);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ブックマーク情報
            // One Type 4 row is written per bookmark. Kind and TimeStamp are always present.
            if ((prm.book != null) && (prm.book.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsBookSet item in prm.book)
                {
                    sb.AppendFormat("<Args No='{0}' Type='4' ", lineNo++);
                    if (item.eventDesc != null)
                        sb.AppendFormat("EDesc='{0}' ", ConvertAPOS(item.eventDesc, true));
                    sb.AppendFormat("Kind='{0}' ", (int)item.eventKind);
                    if (item.eventType != null)
                        sb.AppendFormat("EType='{0}' ", ConvertAPOS(item.eventType, true));
                    sb.AppendFormat("TimeStamp='{0}' ", item.timeStamp);
                    if (item.field4 != null)
                        sb.AppendFormat("Field4='{0}' ", ConvertAPOS(item.field4, true));
                    if (item.field5 != null)
                        sb.AppendFormat("Field5='{0}' ", ConvertAPOS(item.field5, true));
                    if (item.frame != null)
                        sb.AppendFormat("Frame='{0}' ", item.frame);
                    if (item.md5Key != null)
                        sb.AppendFormat("MD5Key='{0}' ", ConvertAPOS(item.md5Key, true));

                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 事案情報
            // One Type 5 row per case file, carrying only its ID.
            if ((prm.caseFile != null) && (prm.caseFile.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsCaseFileSet item in prm.caseFile)
                {
                    sb.AppendFormat("<Args No='{0}' Type='5' ", lineNo++);
                    sb.AppendFormat("CaseFileID='{0}' ", item.caseFileID);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ファイル情報
            // One Type 6 row per file. Kind, RegSource, RegStart and Status are always written.
            if ((prm.file != null) && (prm.file.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsFileSet item in prm.file)
                {
                    sb.AppendFormat("<Args No='{0}' Type='6' ", lineNo++);
                    if (item.compSize != null)
                        sb.AppendFormat("CompSize='{0}' ", item.compSize);
                    // FileName uses ConvertAPOS without forContents, so & and < are escaped
                    // instead of blanked. This differs from the other text values in this
                    // document.
                    if (item.fileName != null)
                        sb.AppendFormat("FileName='{0}' ", ConvertAPOS(item.fileName));
                    if (item.key != null)
                        sb.AppendFormat("FKey='{0}' ", ConvertAPOS(item.key, true));
                    sb.AppendFormat("Kind='{0}' ", (int)item.kind);
                    if (item.regEnd != null)
                        sb.AppendFormat("RegEnd='{0}' ", item.regEnd);
                    sb.AppendFormat("RegSource='{0}' ", (int)item.regSource);
                    sb.AppendFormat("RegStart='{0}' ", item.regStart);
                    sb.AppendFormat("Status='{0}' ", (int)item.status);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ファイル付属情報
            // The file detail info is a single object, so this section gives at most one Type 7
            // row.
            if (prm.fileInfo != null)
            {
                sb.AppendFormat("<Args No='{0}' Type='7' ", lineNo++);
                if (prm.fileInfo.field1 != null)
                    sb.AppendFormat("Field1='{0}' ", ConvertAPOS(prm.fileInfo.field1, true));
                if (prm.fileInfo.field2 != null)
                    sb.AppendFormat("Field2='{0}' ", ConvertAPOS(prm.fileInfo.field2, true));
                if (prm.fileInfo.field3 != null)
                    sb.AppendFormat("Field3='{0}' ", ConvertAPOS(prm.fileInfo.field3, true));
                if (prm.fileInfo.field4 != null)
                    sb.AppendFormat("Field4='{0}' ", ConvertAPOS(prm.fileInfo.field4, true));
                if (prm.fileInfo.field5 != null)
                    sb.AppendFormat("Field5='{0}' ", ConvertAPOS(prm.fileInfo.field5, true));
                if (prm.fileInfo.fileName != null)
                    sb.AppendFormat("FileName='{0}' ", ConvertAPOS(prm.fileInfo.fileName, true));
                // Numeric detail values are written as formatted by string formatting, without
                // ConvertAPOS.
                if (prm.fileInfo.interval != null)
                    sb.AppendFormat("Interval='{0}' ", prm.fileInfo.interval);
                if (prm.fileInfo.loop != null)
                    sb.AppendFormat("Loop='{0}' ", prm.fileInfo.loop);
                if (prm.fileInfo.nextFileName != null)
                    sb.AppendFormat("NextFName='{0}' ", ConvertAPOS(prm.fileInfo.nextFileName, true));
                if (prm.fileInfo.preStart != null)
                    sb.AppendFormat("PreStart='{0}' ", prm.fileInfo.preStart);
                if (prm.fileInfo.prevFileName != null)
                    sb.AppendFormat("PreFName='{0}' ", ConvertAPOS(prm.fileInfo.prevFileName, true));
                if (prm.fileInfo.radOwnSpd != null)
                    sb.AppendFormat("RadOwnSpeed='{0}' ", prm.fileInfo.radOwnSpd);
                if (prm.fileInfo.radTargetSpd != null)
                    sb.AppendFormat("RadTargetSpeed='{0}' ", prm.fileInfo.radTargetSpd);
                if (prm.fileInfo.radUnit != null)
                    sb.AppendFormat("RadUnit='{0}' ", ConvertAPOS(prm.fileInfo.radUnit, true));
                if (prm.fileInfo.radSelect != null)
                    sb.AppendFormat("RadSelect='{0}' ", ConvertAPOS(prm.fileInfo.radSelect, true));
                if (prm.fileInfo.recEnd != null)
                    sb.AppendFormat("RecEnd='{0}' ", prm.fileInfo.recEnd);
                if (prm.fileInfo.recEvent != null)
                    sb.AppendFormat("RecEvent='{0}' ", ConvertAPOS(prm.fileInfo.recEvent, true));
                if (prm.fileInfo.recStart != null)
                    sb.AppendFormat("RecStart='{0}' ", prm.fileInfo.recStart);
                if (prm.fileInfo.recTime != null)
                    sb.AppendFormat("RecTime='{0}' ", prm.fileInfo.recTime);
                if (prm.fileInfo.shiftEnd != null)
                    sb.AppendFormat("ShiftEnd='{0}' ", ConvertAPOS(prm.fileInfo.shiftEnd, true));
                if (prm.fileInfo.shiftStart != null)
                    sb.AppendFormat("ShiftStart='{0}' ", ConvertAPOS(prm.fileInfo.shiftStart, true));
                if (prm.fileInfo.stopEvent != null)
                    sb.AppendFormat("StopEvent='{0}' ", ConvertAPOS(prm.fileInfo.stopEvent, true));
                if (prm.fileInfo.timeZone != null)
                    sb.AppendFormat("TimeZone='{0}' ", ConvertAPOS(prm.fileInfo.timeZone, true));
                if (prm.fileInfo.timeZone2 != null)
                    sb.AppendFormat("TimeZone2='{0}' ", ConvertAPOS(prm.fileInfo.timeZone2, true));
                if (prm.fileInfo.timeZoneGmt != null)
                    sb.AppendFormat("TimeZoneGmt='{0}' ", ConvertAPOS(prm.fileInfo.timeZoneGmt, true));
                if (prm.fileInfo.gs != null)
                    sb.AppendFormat("GS='{0}' ", ConvertAPOS(prm.fileInfo.gs, true));
                if (prm.fileInfo.vCH != null)
                    sb.AppendFormat("VCH='{0}' ", ConvertAPOS(prm.fileInfo.vCH, true));
                if (prm.fileInfo.linkSource != null)
                    sb.AppendFormat("LinkSource='{0}' ", ConvertAPOS(prm.fileInfo.linkSource, true));
                if (prm.fileInfo.slot1Card != null)
                    sb.AppendFormat("Slot1Card='{0}' ", ConvertAPOS(prm.fileInfo.slot1Card, true));
                if (prm.fileInfo.slot1Serial != null)
                    sb.AppendFormat("Slot1Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot1Serial, true));
                if (prm.fileInfo.slot2Card != null)
                    sb.AppendFormat("Slot2Card='{0}' ", ConvertAPOS(prm.fileInfo.slot2Card, true));
                if (prm.fileInfo.slot2Serial != null)
                    sb.AppendFormat("Slot2Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot2Serial, true));
                if (prm.fileInfo.slot3Card != null)
                    sb.AppendFormat("Slot3Card='{0}' ", ConvertAPOS(prm.fileInfo.slot3Card, true));
                if (prm.fileInfo.slot3Serial != null)
                    sb.AppendFormat("Slot3Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot3Serial, true));
                if (prm.fileInfo.slot4Card != null)
                    sb.AppendFormat("Slot4Card='{0}' ", ConvertAPOS(prm.fileInfo.slot4Card, true));
                if (prm.fileInfo.slot4Serial != null)
                    sb.AppendFormat("Slot4Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot4Serial, true));

                sb.Append(@"/>" + Environment.NewLine);
            }
            #endregion
            lineNo = 1;
            #region GPIO情報
            // One Type 8 row per GPIO port. PortNo, PortOsd and PortSW are always written.
            if ((prm.gpio != null) && (prm.gpio.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsGPIOSet item in prm.gpio)
                {
                    sb.AppendFormat("<Args No='{0}' Type='8' ", lineNo++);
                    if (item.asnEV != null)
                        sb.AppendFormat("AsnEV='{0}' ", ConvertAPOS(item.asnEV, true));
                    if (item.name != null)
                        sb.AppendFormat("Name='{0}' ", ConvertAPOS(item.name, true));
                    sb.AppendFormat("PortNo='{0}' ", item.portNo);
                    sb.AppendFormat("PortOsd='{0}' ", item.portOsd);
                    sb.AppendFormat("PortSW='{0}' ", item.portSW);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 警察官情報
            // One Type 9 row per officer. The name parts and OID appear only when set.
            if ((prm.officer != null) && (prm.officer.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsOfcrSet item in prm.officer)
                {
                    sb.AppendFormat("<Args No='{0}' Type='9' ", lineNo++);
                    if (item.first != null)
                        sb.AppendFormat("First='{0}' ", ConvertAPOS(item.first, true));
                    if (item.middle != null)
                        sb.AppendFormat("Middle='{0}' ", ConvertAPOS(item.middle, true));
                    if (item.last != null)
                        sb.AppendFormat("Last='{0}' ", ConvertAPOS(item.last, true));
                    if (item.oid != null)
                        sb.AppendFormat("OID='{0}' ", ConvertAPOS(item.oid, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 信号情報
            // One Type 10 row per input signal. Number and StrmType are always written.
            if ((prm.inputInfo != null) && (prm.inputInfo.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsInputInfoSet item in prm.inputInfo)
                {
                    sb.AppendFormat("<Args No='{0}' Type='10' ", lineNo++);
                    if (item.name != null)
                        sb.AppendFormat("Name='{0}' ", ConvertAPOS(item.name, true));
                    sb.AppendFormat("Number='{0}' ", item.no);
                    // The stream type is written as its byte value, not as its name.
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.type);
                    if (item.sw != null)
                        sb.AppendFormat("SW='{0}' ", ConvertAPOS(item.sw, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ストリーム情報
            // One Type 11 row per stream. ID and StrmType are always written, and the OSD values
            // only when set.
            if ((prm.streamInfo != null) && (prm.streamInfo.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsStreamInfoSet item in prm.streamInfo)
                {
                    sb.AppendFormat("<Args No='{0}' Type='11' ", lineNo++); ;
                    sb.AppendFormat("ID='{0}' ", item.id);
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.type);
                    if (item.osdArea != null)
                        sb.AppendFormat("OSDArea='{0}' ", item.osdArea);
                    if (item.osdDate != null)
                        sb.AppendFormat("OSDDate='{0}' ", item.osdDate);
                    if (item.osdGPIO != null)
                        sb.AppendFormat("OSDGpio='{0}' ", item.osdGPIO);
                    if (item.osdPos != null)
                        sb.AppendFormat("OSDPos='{0}' ", ConvertAPOS(item.osdPos, true));
                    if (item.osdStyle != null)
                        sb.AppendFormat("OSDStyle='{0}' ", ConvertAPOS(item.osdStyle, true));

                    if (item.osdSW != null)
                        sb.AppendFormat("OSDSW='{0}' ", item.osdSW);
                    if (item.output != null)
                        sb.AppendFormat("Output='{0}' ", item.output);
                    if (item.recRate != null)
                        sb.AppendFormat("RecRate='{0}' ", ConvertAPOS(item.recRate, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region プリセット情報
            // One Type 12 row per preset. StrmType, Output and Number are always written.
            if ((prm.presetInfo != null) && (prm.presetInfo.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsPresetInfoSet item in prm.presetInfo)
                {
                    sb.AppendFormat("<Args No='{0}' Type='12' ", lineNo++); ;
                    if (item.input != null)
                        sb.AppendFormat("Input='{0}' ", item.input);
                    if (item.numinputs != null)
                        sb.AppendFormat("Numinputs='{0}' ", item.numinputs);
                    if (item.style != null)
                        sb.AppendFormat("Style='{0}' ", ConvertAPOS(item.style, true));
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.type);
                    sb.AppendFormat("Output='{0}' ", item.output);
                    sb.AppendFormat("Number='{0}' ", item.no);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region メタパラメータ情報
            // One Type 13 row per parameter set. Number is always written, and Param1 to Param10
            // only when set.
            if ((prm.parameter != null) && (prm.parameter.Count > 0))
            {
                foreach (ContentsEntitySet.ContentsParameterSet item in prm.parameter)
                {
                    sb.AppendFormat("<Args No='{0}' Type='13' ", lineNo++);
                    sb.AppendFormat("Number='{0}' ", item.no);
                    if (item.param1 != null)
                        sb.AppendFormat("Param1='{0}' ", ConvertAPOS(item.param1, true));
                    if (item.param2 != null)
                        sb.AppendFormat("Param2='{0}' ", ConvertAPOS(item.param2, true));
                    if (item.param3 != null)
                        sb.AppendFormat("Param3='{0}' ", ConvertAPOS(item.param3, true));
                    if (item.param4 != null)
                        sb.AppendFormat("Param4='{0}' ", ConvertAPOS(item.param4, true));
                    if (item.param5 != null)
                        sb.AppendFormat("Param5='{0}' ", ConvertAPOS(item.param5, true));
                    if (item.param6 != null)
                        sb.AppendFormat("Param6='{0}' ", ConvertAPOS(item.param6, true));
                    if (item.param7 != null)
                        sb.AppendFormat("Param7='{0}' ", ConvertAPOS(item.param7, true));
                    if (item.param8 != null)
                        sb.AppendFormat("Param8='{0}' ", ConvertAPOS(item.param8, true));
                    if (item.param9 != null)
                        sb.AppendFormat("Param9='{0}' ", ConvertAPOS(item.param9, true));
                    if (item.param10 != null)
                        sb.AppendFormat("Param10='{0}' ", ConvertAPOS(item.param10, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region アクセス権情報
            // Permission rows use Type 100 for linked evidence and 101 and 102 for group and user
            // grants. One row is written per (ID, Permission) pair, with the Permission value cast
            // to long.
            if (prm.permission != null)
            {
                #region リンク情報
                // One Type 100 row per linked evidence ID. Numbering restarts at 1 inside this
                // subsection.
                if ((prm.permission.fromEvidenceRule != null) && (prm.permission.fromEvidenceRule.Count > 0))
                {
                    lineNo = 1;
                    foreach (int item in prm.permission.fromEvidenceRule)
                    {
                        sb.AppendFormat("<Args No='{0}' Type='100' ", lineNo++);
                        sb.AppendFormat("FromEvidenceID='{0}' ", item);
                        sb.Append(@"/>" + Environment.NewLine);
                    }
                }
                #endregion
                #region グループユーザ情報
                // The group and user grants are nested one level deeper, in permission.permission.
                if (prm.permission.permission != null)
                {
                    int index;
                    // Each group adds one row per permission it holds, so a group with two
                    // permissions gives two Type 101 rows with consecutive No values.
                    if ((prm.permission.permission.groupPermission != null) && (prm.permission.permission.groupPermission.Count > 0))
                    {
                        lineNo = 1;
                        foreach (ContentsPermission.ContentsPermissionGroup item in prm.permission.permission.groupPermission)
                        {
                            index = item.groupID;
                            // A group whose permission list is null throws NullReferenceException
                            // here.
                            foreach (Permission permission in item.permission)
                            {
                                sb.AppendFormat("<Args No='{0}' Type='101' ", lineNo++);
                                sb.AppendFormat("GroupID='{0}' Permission='{1}' ", index, (long)permission);
                                sb.Append(@"/>" + Environment.NewLine);
                            }
                        }
                    }
                    // User grants follow the same pattern with Type 102 rows. Numbering restarts
                    // at 1 for them.
                    if ((prm.permission.permission.userPermission != null) && (prm.permission.permission.userPermission.Count > 0))
                    {
                        lineNo = 1;
                        foreach (ContentsPermission.ContentsPermissionUser item in prm.permission.permission.userPermission)
                        {
                            index = item.userID;
                            foreach (Permission permission in item.permission)
                            {
                                sb.AppendFormat("<Args No='{0}' Type='102' ", lineNo++);
                                sb.AppendFormat("UserID='{0}' Permission='{1}' ", index, (long)permission);
                                sb.Append(@"/>" + Environment.NewLine);
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
            // The document always closes with Root, even when no section wrote a row.
            sb.Append("</Root>");
            return sb.ToString();
        }

        /// <summary>
        /// The same row layout as the entity overload, without the Type 1 base row and permissions,
        /// and with Types 14 to 19 for case numbers, login info, MP4 info and history, and clip
        /// history.
        /// </summary>
        protected string CreateAddEntityParam(ref ContentsAddInfo prm)
        {
            // This overload has no base entity row, so the first row written is a drive row or a
            // later section.
            if (prm == null) { return null; }
            StringBuilder sb = new StringBuilder();
            sb.Append("<Root>" + Environment.NewLine);
            int lineNo = 1;
            #region エンティティドライブ情報
            if ((prm.drive != null) && (prm.drive.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsDriveSet item in prm.drive)
                {
                    sb.AppendFormat("<Args No='{0}' Type='2' ", lineNo++);
                    sb.AppendFormat("DriveID='{0}' ", item.driveID);
                    if (item.path != null)
                        sb.AppendFormat("Path='{0}' ", ConvertAPOS(item.path.Trim('\\'), true));
                    sb.AppendFormat("Invalid='{0}' ", item.invalid);
                    // UpdateDate and ContentsID exist only in this overload's drive rows. Both are
                    // optional.
                    if (item.updateDate != null)
                    {
                        sb.AppendFormat("UpdateDate='{0}' ", item.updateDate);
                    }
                    if (item.contentsID != null)
                    {
                        sb.AppendFormat("ContentsID='{0}' ", item.contentsID);
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region イベント情報
            if ((prm.events != null) && (prm.events.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsEventSet item in prm.events)
                {
                    sb.AppendFormat("<Args No='{0}' Type='3' ", lineNo++);
                    if (item.gpioStatus != null)
                        sb.AppendFormat("GpioStatus='{0}' ", ConvertAPOS(item.gpioStatus, true));
                    if (item.gpsLatitude != null)
                        sb.AppendFormat("GpsLatitude='{0}' ", ConvertAPOS(item.gpsLatitude, true));
                    if (item.gpsLongitude != null)
                        sb.AppendFormat("GpsLongitude='{0}' ", ConvertAPOS(item.gpsLongitude, true));
                    if (item.gpsOwnSpd != null)
                        sb.AppendFormat("GpsOwnSpeed='{0}' ", item.gpsOwnSpd);
                    if (item.radOwnSpd != null)
                        sb.AppendFormat("RadOwnSpeed='{0}' ", item.radOwnSpd);
                    if (item.radTargetSpd != null)
                        sb.AppendFormat("RadTargetSpeed='{0}' ", item.radTargetSpd);
                    if (item.speedMtr != null)
                        sb.AppendFormat("SpeedMtr='{0}' ", item.speedMtr);
                    sb.AppendFormat("TimeStamp='{0}' ", item.timeStamp);
                    if (item.timeSync != null)
                        sb.AppendFormat("TimeSync='{0}' ", item.timeSync);
                    if (item.vCH != null)
                        sb.AppendFormat("VCH='{0}' ", (int)item.vCH);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            // Bookmark rows match the entity overload exactly.
            lineNo = 1;
            #region ブックマーク情報
            if ((prm.book != null) && (prm.book.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsBookSet item in prm.book)
                {
                    sb.AppendFormat("<Args No='{0}' Type='4' ", lineNo++);
                    if (item.eventDesc != null)
                        sb.AppendFormat("EDesc='{0}' ", ConvertAPOS(item.eventDesc, true));
                    sb.AppendFormat("Kind='{0}' ", (int)item.eventKind);
                    if (item.eventType != null)
                        sb.AppendFormat("EType='{0}' ", ConvertAPOS(item.eventType, true));
                    sb.AppendFormat("TimeStamp='{0}' ", item.timeStamp);
                    if (item.field4 != null)
                        sb.AppendFormat("Field4='{0}' ", ConvertAPOS(item.field4, true));
                    if (item.field5 != null)
                        sb.AppendFormat("Field5='{0}' ", ConvertAPOS(item.field5, true));
                    if (item.frame != null)
                        sb.AppendFormat("Frame='{0}' ", item.frame);
                    if (item.md5Key != null)
                        sb.AppendFormat("MD5Key='{0}' ", ConvertAPOS(item.md5Key, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 事案情報
            if ((prm.caseFile != null) && (prm.caseFile.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsCaseFileSet item in prm.caseFile)
                {
                    sb.AppendFormat("<Args No='{0}' Type='5' ", lineNo++);
                    sb.AppendFormat("CaseFileID='{0}' ", item.caseFileID);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ファイル情報
            if ((prm.file != null) && (prm.file.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsFileSet item in prm.file)
                {
                    sb.AppendFormat("<Args No='{0}' Type='6' ", lineNo++);
                    if (item.compSize != null)
                        sb.AppendFormat("CompSize='{0}' ", item.compSize);
                    if (item.fileName != null)
                        sb.AppendFormat("FileName='{0}' ", ConvertAPOS(item.fileName));
                    if (item.key != null)
                        sb.AppendFormat("FKey='{0}' ", ConvertAPOS(item.key, true));
                    // Kind is optional here, while the entity overload always writes it.
                    if (item.kind != null)
                        sb.AppendFormat("Kind='{0}' ", (int)item.kind);
                    if (item.regEnd != null)
                        sb.AppendFormat("RegEnd='{0}' ", item.regEnd);
                    sb.AppendFormat("RegSource='{0}' ", (int)item.regSource);
                    sb.AppendFormat("RegStart='{0}' ", item.regStart);
                    sb.AppendFormat("Status='{0}' ", (int)item.status);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ファイル付属情報
            // As in the entity overload, there is at most one Type 7 row.
            if (prm.fileInfo != null)
            {
                sb.AppendFormat("<Args No='{0}' Type='7' ", lineNo++);
                if (prm.fileInfo.field1 != null)
                    sb.AppendFormat("Field1='{0}' ", ConvertAPOS(prm.fileInfo.field1, true));
                if (prm.fileInfo.field2 != null)
                    sb.AppendFormat("Field2='{0}' ", ConvertAPOS(prm.fileInfo.field2, true));
                if (prm.fileInfo.field3 != null)
                    sb.AppendFormat("Field3='{0}' ", ConvertAPOS(prm.fileInfo.field3, true));
                if (prm.fileInfo.field4 != null)
                    sb.AppendFormat("Field4='{0}' ", ConvertAPOS(prm.fileInfo.field4, true));
                if (prm.fileInfo.field5 != null)
                    sb.AppendFormat("Field5='{0}' ", ConvertAPOS(prm.fileInfo.field5, true));
                if (prm.fileInfo.fileName != null)
                    sb.AppendFormat("FileName='{0}' ", ConvertAPOS(prm.fileInfo.fileName, true));
                if (prm.fileInfo.interval != null)
                    sb.AppendFormat("Interval='{0}' ", prm.fileInfo.interval);
                if (prm.fileInfo.loop != null)
                    sb.AppendFormat("Loop='{0}' ", prm.fileInfo.loop);
                if (prm.fileInfo.nextFileName != null)
                    sb.AppendFormat("NextFName='{0}' ", ConvertAPOS(prm.fileInfo.nextFileName, true));
                if (prm.fileInfo.preStart != null)
                    sb.AppendFormat("PreStart='{0}' ", prm.fileInfo.preStart);
                if (prm.fileInfo.prevFileName != null)
                    sb.AppendFormat("PreFName='{0}' ", ConvertAPOS(prm.fileInfo.prevFileName, true));
                if (prm.fileInfo.radOwnSpd != null)
                    sb.AppendFormat("RadOwnSpeed='{0}' ", prm.fileInfo.radOwnSpd);
                if (prm.fileInfo.radTargetSpd != null)
                    sb.AppendFormat("RadTargetSpeed='{0}' ", prm.fileInfo.radTargetSpd);
                if (prm.fileInfo.radUnit != null)
                    sb.AppendFormat("RadUnit='{0}' ", ConvertAPOS(prm.fileInfo.radUnit, true));
                if (prm.fileInfo.radSelect != null)
                    sb.AppendFormat("RadSelect='{0}' ", ConvertAPOS(prm.fileInfo.radSelect, true));
                if (prm.fileInfo.recEnd != null)
                    sb.AppendFormat("RecEnd='{0}' ", prm.fileInfo.recEnd);
                if (prm.fileInfo.recEvent != null)
                    sb.AppendFormat("RecEvent='{0}' ", ConvertAPOS(prm.fileInfo.recEvent, true));
                if (prm.fileInfo.recStart != null)
                    sb.AppendFormat("RecStart='{0}' ", prm.fileInfo.recStart);
                if (prm.fileInfo.recTime != null)
                    sb.AppendFormat("RecTime='{0}' ", prm.fileInfo.recTime);
                if (prm.fileInfo.shiftEnd != null)
                    sb.AppendFormat("ShiftEnd='{0}' ", ConvertAPOS(prm.fileInfo.shiftEnd, true));
                if (prm.fileInfo.shiftStart != null)
                    sb.AppendFormat("ShiftStart='{0}' ", ConvertAPOS(prm.fileInfo.shiftStart, true));
                if (prm.fileInfo.stopEvent != null)
                    sb.AppendFormat("StopEvent='{0}' ", ConvertAPOS(prm.fileInfo.stopEvent, true));
                if (prm.fileInfo.timeZone != null)
                    sb.AppendFormat("TimeZone='{0}' ", ConvertAPOS(prm.fileInfo.timeZone, true));
                if (prm.fileInfo.timeZone2 != null)
                    sb.AppendFormat("TimeZone2='{0}' ", ConvertAPOS(prm.fileInfo.timeZone2, true));
                if (prm.fileInfo.timeZoneGmt != null)
                    sb.AppendFormat("TimeZoneGmt='{0}' ", ConvertAPOS(prm.fileInfo.timeZoneGmt, true));
                if (prm.fileInfo.gs != null)
                    sb.AppendFormat("GS='{0}' ", ConvertAPOS(prm.fileInfo.gs, true));
                if (prm.fileInfo.vCH != null)
                    sb.AppendFormat("VCH='{0}' ", ConvertAPOS(prm.fileInfo.vCH, true));
                if (prm.fileInfo.linkSource != null)
                    sb.AppendFormat("LinkSource='{0}' ", ConvertAPOS(prm.fileInfo.linkSource, true));
                if (prm.fileInfo.slot1Card != null)
                    sb.AppendFormat("Slot1Card='{0}' ", ConvertAPOS(prm.fileInfo.slot1Card, true));
                if (prm.fileInfo.slot1Serial != null)
                    sb.AppendFormat("Slot1Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot1Serial, true));
                if (prm.fileInfo.slot2Card != null)
                    sb.AppendFormat("Slot2Card='{0}' ", ConvertAPOS(prm.fileInfo.slot2Card, true));
                if (prm.fileInfo.slot2Serial != null)
                    sb.AppendFormat("Slot2Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot2Serial, true));
                if (prm.fileInfo.slot3Card != null)
                    sb.AppendFormat("Slot3Card='{0}' ", ConvertAPOS(prm.fileInfo.slot3Card, true));
                if (prm.fileInfo.slot3Serial != null)
                    sb.AppendFormat("Slot3Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot3Serial, true));
                if (prm.fileInfo.slot4Card != null)
                    sb.AppendFormat("Slot4Card='{0}' ", ConvertAPOS(prm.fileInfo.slot4Card, true));
                if (prm.fileInfo.slot4Serial != null)
                    sb.AppendFormat("Slot4Serial='{0}' ", ConvertAPOS(prm.fileInfo.slot4Serial, true));

                sb.Append(@"/>" + Environment.NewLine);
            }
            #endregion
            lineNo = 1;
            #region GPIO情報
            if ((prm.gpio != null) && (prm.gpio.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsGPIOSet item in prm.gpio)
                {
                    sb.AppendFormat("<Args No='{0}' Type='8' ", lineNo++);
                    if (item.asnEV != null)
                        sb.AppendFormat("AsnEV='{0}' ", ConvertAPOS(item.asnEV, true));
                    if (item.name != null)
                        sb.AppendFormat("Name='{0}' ", ConvertAPOS(item.name, true));
                    sb.AppendFormat("PortNo='{0}' ", item.portNo);
                    sb.AppendFormat("PortOsd='{0}' ", item.portOsd);
                    sb.AppendFormat("PortSW='{0}' ", item.portSW);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 警察官情報
            if ((prm.officer != null) && (prm.officer.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsOfcrSet item in prm.officer)
                {
                    sb.AppendFormat("<Args No='{0}' Type='9' ", lineNo++);
                    if (item.first != null)
                        sb.AppendFormat("First='{0}' ", ConvertAPOS(item.first, true));
                    if (item.middle != null)
                        sb.AppendFormat("Middle='{0}' ", ConvertAPOS(item.middle, true));
                    if (item.last != null)
                        sb.AppendFormat("Last='{0}' ", ConvertAPOS(item.last, true));
                    if (item.oid != null)
                        sb.AppendFormat("OID='{0}' ", ConvertAPOS(item.oid, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 信号情報
            if ((prm.inputInfo != null) && (prm.inputInfo.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsInputInfoSet item in prm.inputInfo)
                {
                    sb.AppendFormat("<Args No='{0}' Type='10' ", lineNo++);
                    if (item.name != null)
                        sb.AppendFormat("Name='{0}' ", ConvertAPOS(item.name, true));
                    sb.AppendFormat("Number='{0}' ", item.no);
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.type);
                    if (item.sw != null)
                        sb.AppendFormat("SW='{0}' ", ConvertAPOS(item.sw, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ストリーム情報
            if ((prm.streamInfo != null) && (prm.streamInfo.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsStreamInfoSet item in prm.streamInfo)
                {
                    sb.AppendFormat("<Args No='{0}' Type='11' ", lineNo++); ;
                    sb.AppendFormat("ID='{0}' ", item.id);
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.type);
                    if (item.osdArea != null)
                        sb.AppendFormat("OSDArea='{0}' ", item.osdArea);
                    if (item.osdDate != null)
                        sb.AppendFormat("OSDDate='{0}' ", item.osdDate);
                    if (item.osdGPIO != null)
                        sb.AppendFormat("OSDGpio='{0}' ", item.osdGPIO);
                    if (item.osdPos != null)
                        sb.AppendFormat("OSDPos='{0}' ", ConvertAPOS(item.osdPos, true));
                    if (item.osdStyle != null)
                        sb.AppendFormat("OSDStyle='{0}' ", ConvertAPOS(item.osdStyle, true));

                    if (item.osdSW != null)
                        sb.AppendFormat("OSDSW='{0}' ", item.osdSW);
                    if (item.output != null)
                        sb.AppendFormat("Output='{0}' ", item.output);
                    if (item.recRate != null)
                        sb.AppendFormat("RecRate='{0}' ", ConvertAPOS(item.recRate, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region プリセット情報
            if ((prm.presetInfo != null) && (prm.presetInfo.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsPresetInfoSet item in prm.presetInfo)
                {
                    sb.AppendFormat("<Args No='{0}' Type='12' ", lineNo++); ;
                    if (item.input != null)
                        sb.AppendFormat("Input='{0}' ", item.input);
                    if (item.numinputs != null)
                        sb.AppendFormat("Numinputs='{0}' ", item.numinputs);
                    if (item.style != null)
                        sb.AppendFormat("Style='{0}' ", ConvertAPOS(item.style, true));
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.type);
                    sb.AppendFormat("Output='{0}' ", item.output);
                    sb.AppendFormat("Number='{0}' ", item.no);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region メタパラメータ情報
            if ((prm.parameter != null) && (prm.parameter.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsParameterSet item in prm.parameter)
                {
                    sb.AppendFormat("<Args No='{0}' Type='13' ", lineNo++);
                    sb.AppendFormat("Number='{0}' ", item.no);
                    if (item.param1 != null)
                        sb.AppendFormat("Param1='{0}' ", ConvertAPOS(item.param1, true));
                    if (item.param2 != null)
                        sb.AppendFormat("Param2='{0}' ", ConvertAPOS(item.param2, true));
                    if (item.param3 != null)
                        sb.AppendFormat("Param3='{0}' ", ConvertAPOS(item.param3, true));
                    if (item.param4 != null)
                        sb.AppendFormat("Param4='{0}' ", ConvertAPOS(item.param4, true));
                    if (item.param5 != null)
                        sb.AppendFormat("Param5='{0}' ", ConvertAPOS(item.param5, true));
                    if (item.param6 != null)
                        sb.AppendFormat("Param6='{0}' ", ConvertAPOS(item.param6, true));
                    if (item.param7 != null)
                        sb.AppendFormat("Param7='{0}' ", ConvertAPOS(item.param7, true));
                    if (item.param8 != null)
                        sb.AppendFormat("Param8='{0}' ", ConvertAPOS(item.param8, true));
                    if (item.param9 != null)
                        sb.AppendFormat("Param9='{0}' ", ConvertAPOS(item.param9, true));
                    if (item.param10 != null)
                        sb.AppendFormat("Param10='{0}' ", ConvertAPOS(item.param10, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 事案番号情報
            // One Type 14 row per case number. Both values always go through ConvertAPOS with
            // forContents.
            if ((prm.caseFileNumber != null) && (prm.caseFileNumber.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsCaseFileSet item in prm.caseFileNumber)
                {
                    sb.AppendFormat("<Args No='{0}' Type='14' ", lineNo++);
                    sb.AppendFormat("CaseFileNumber='{0}' ", ConvertAPOS(item.caseFileNumber, true));
                    sb.AppendFormat("CaseFileName='{0}' ", ConvertAPOS(item.caseFileName, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
                // The RegMax row counts from 1 on its own, separately from the case number rows.
                lineNo = 1;
                // The RegMax row is written only together with at least one case number, and only
                // when the limit is positive.
                if (prm.caseFileRegMax != null)
                {
                    if (prm.caseFileRegMax > 0)
                    {
                        sb.AppendFormat("<Args No='{0}' Type='15' ", lineNo++);
                        sb.AppendFormat("RegMax='{0}' ", prm.caseFileRegMax);
                        sb.Append(@"/>" + Environment.NewLine);
                    }
                }
            }
            #endregion
            // The numbering of the login info rows starts again at 1.
            lineNo = 1;
            #region 警察官情報
            // One Type 16 row per login record. The two officers are told apart by the suffixes 1
            // and 2 on their attribute names.
            if ((prm.loginInfo != null) && (prm.loginInfo.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsLoginInfoSet item in prm.loginInfo)
                {
                    sb.AppendFormat("<Args No='{0}' Type='16' ", lineNo++);
                    if (item.ts != null)
                        sb.AppendFormat("TimeStamp='{0}' ", item.ts);
                    // A missing officer1 leaves out all four of its attributes.
                    if (item.officer1 != null)
                    {
                        if (item.officer1.first != null)
                            sb.AppendFormat("First1='{0}' ", ConvertAPOS(item.officer1.first, true));
                        if (item.officer1.middle != null)
                            sb.AppendFormat("Middle1='{0}' ", ConvertAPOS(item.officer1.middle, true));
                        if (item.officer1.last != null)
                            sb.AppendFormat("Last1='{0}' ", ConvertAPOS(item.officer1.last, true));
                        if (item.officer1.oid != null)
                            sb.AppendFormat("OID1='{0}' ", ConvertAPOS(item.officer1.oid, true));
                    }
                    if (item.officer2 != null)
                    {
                        if (item.officer2.first != null)
                            sb.AppendFormat("First2='{0}' ", ConvertAPOS(item.officer2.first, true));
                        if (item.officer2.middle != null)
                            sb.AppendFormat("Middle2='{0}' ", ConvertAPOS(item.officer2.middle, true));
                        if (item.officer2.last != null)
                            sb.AppendFormat("Last2='{0}' ", ConvertAPOS(item.officer2.last, true));
                        if (item.officer2.oid != null)
                            sb.AppendFormat("OID2='{0}' ", ConvertAPOS(item.officer2.oid, true));
                    }
                    if (item.field1 != null)
                    {
                        sb.AppendFormat("Field1='{0}' ", ConvertAPOS(item.field1, true));
                    }
                    if (item.field2 != null)
                    {
                        sb.AppendFormat("Field2='{0}' ", ConvertAPOS(item.field2, true));
                    }
                    if (item.field3 != null)
                    {
                        sb.AppendFormat("Field3='{0}' ", ConvertAPOS(item.field3, true));
                    }
                    if (item.field4 != null)
                    {
                        sb.AppendFormat("Field4='{0}' ", ConvertAPOS(item.field4, true));
                    }
                    if (item.field5 != null)
                    {
                        sb.AppendFormat("Field5='{0}' ", ConvertAPOS(item.field5, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 追加情報付き映像情報
            // One Type 17 row per MP4 info entry. RequestID, the channels, AudioMode and Redact
            // are always written.
            if ((prm.mp4Info != null) && (prm.mp4Info.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsMP4InfoSet item in prm.mp4Info)
                {
                    sb.AppendFormat("<Args No='{0}' Type='17' ", lineNo++);
                    sb.AppendFormat("RequestID='{0}' ", ConvertAPOS(item.requestID, true));
                    sb.AppendFormat("VideoChannel='{0}' ", ConvertAPOS(item.videoChannel, true));
                    sb.AppendFormat("AudioChannel='{0}' ", ConvertAPOS(item.audioChannel, true));
                    // The enum is cast to int before escaping, so the numeric value is written.
                    sb.AppendFormat("AudioMode='{0}' ", ConvertAPOS((int)item.audioMode, true));
                    if (item.startTime != null)
                        sb.AppendFormat("StartTime='{0}' ", ConvertAPOS(item.startTime, true));
                    if (item.endTime != null)
                        sb.AppendFormat("EndTime='{0}' ", ConvertAPOS(item.endTime, true));
                    // OSDDataInfo, MacAddress and HistoryDetail are escaped with & and < kept as
                    // entities, unlike the forContents fields around them.
                    if (item.osdDataInfo != null)
                        sb.AppendFormat("OSDDataInfo='{0}' ", ConvertAPOS(item.osdDataInfo));
                    if (item.macaddress != null)
                        sb.AppendFormat("MacAddress='{0}' ", ConvertAPOS(item.macaddress));
                    if (item.historydetail != null)
                        sb.AppendFormat("HistoryDetail='{0}' ", ConvertAPOS(item.historydetail));
                    sb.AppendFormat("Redact='{0}' ", ConvertAPOS(item.redact, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region MP4履歴情報
            // One Type 18 row per MP4 history entry.
            if ((prm.mp4History != null) && (prm.mp4History.Count > 0))
            {
                foreach (ContentsAddInfo.ContentsMP4HistoryInfoSet item in prm.mp4History)
                {
                    // No is not incremented in this section, so every Type 18 row has No='1'.
                    sb.AppendFormat("<Args No='{0}' Type='18' ", lineNo);
                    sb.AppendFormat("RequestID='{0}' ", ConvertAPOS(item.requestID, true));
                    sb.AppendFormat("Service='{0}' ", ConvertAPOS((int)item.service, true));
                    // This stays null for a service kind that none of the cases below handle.
                    int? action = null;
                    // Only the action field that matches the service is sent. Any other service
                    // kind writes no Action attribute.
                    switch (item.service)
                    {
                        case MP4HistorySvcKind.Clip:
                            action = (int)item.actionClip;
                            break;
                        case MP4HistorySvcKind.Redact:
                            action = (int)item.actionRedact;
                            break;
                        case MP4HistorySvcKind.Publish:
                            action = (int)item.actionPublish;
                            break;
                        case MP4HistorySvcKind.Export:
                            action = (int)item.actionExport;
                            break;
                        case MP4HistorySvcKind.Edit:
                            action = (int)item.actionEdit;
                            break;
                    }
                    if (action != null)
                    {
                        sb.AppendFormat("Action='{0}' ", ConvertAPOS(action, true));
                    }
                    if (item.detail != null)
                    {
                        sb.AppendFormat("Detail='{0}' ", ConvertAPOS(item.detail, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region クリップ履歴情報
            // The clip history is a single object, giving at most one Type 19 row with No 1.
            if (prm.clipHistory != null)
            {
                ContentsAddInfo.ContentsClipHistoryInfoSet item = prm.clipHistory;
                sb.AppendFormat("<Args No='{0}' Type='19' ", lineNo++);
                sb.AppendFormat("StartTime='{0}' ", ConvertAPOS(item.startTime, true));
                sb.AppendFormat("EndTime='{0}' ", ConvertAPOS(item.endTime, true));
                // Duration is written without escaping.
                sb.AppendFormat("Duration='{0}' ", item.duration);
                sb.Append(@"/>" + Environment.NewLine);
            }
            #endregion
            sb.Append("</Root>");
            return sb.ToString();
        }

        /// <summary>
        /// In change documents every row carries ID and Del. Rows marked for deletion carry only
        /// their identifying values. A null reqInfo throws a plain Exception and aborts the whole
        /// document.
        /// </summary>
        protected string CreateChangeEntityParam(ref ContentsChangeInfo prm)
        {
            // The change document marks each row with an identifying value and a Del flag. Most
            // sections send their values only when not deleting, so the receiver can tell an
            // update from a removal. Numbering restarts at 1 in each section, as in the add
            // builders.
            if (prm == null) { return null; }
            StringBuilder sb = new StringBuilder();
            sb.Append("<Root>" + Environment.NewLine);
            int lineNo = 1;
            #region エンティティ基本情報
            // The base row needs both the entity and its optional info. Without optInfo, no Type 1
            // row is written at all.
            if ((prm.entity != null) && (prm.entity.optInfo != null))
            {
                sb.AppendFormat("<Args No='{0}' Type='1' ", lineNo++);
                // The base entity row always uses ID 0 and Del 0, so the entity itself cannot be
                // deleted through this document.
                sb.Append("ID='0' ");
                sb.Append("Del='0' ");
                if (prm.entity.optInfo.addtoLibTime != null)
                    sb.AppendFormat("AddtoLib='{0}' ", ConvertAPOS(prm.entity.optInfo.addtoLibTime.Value.ToString(), true));
                if (prm.entity.optInfo.source != null)
                    sb.AppendFormat("Source='{0}' ", (int)prm.entity.optInfo.source);
                if (prm.entity.optInfo.key1 != null)
                    sb.AppendFormat("Key1='{0}' ", ConvertAPOS(prm.entity.optInfo.key1, true));
                if (prm.entity.optInfo.key2 != null)
                    sb.AppendFormat("Key2='{0}' ", ConvertAPOS(prm.entity.optInfo.key2, true));
                if (prm.entity.optInfo.key3 != null)
                    sb.AppendFormat("Key3='{0}' ", ConvertAPOS(prm.entity.optInfo.key3, true));
                if (prm.entity.optInfo.metaVersion != null)
                    sb.AppendFormat("MetaVersion='{0}' ", ConvertAPOS(prm.entity.optInfo.metaVersion, true));
                if (prm.entity.optInfo.note != null)
                    sb.AppendFormat("Note='{0}' ", ConvertAPOS(prm.entity.optInfo.note, true));
                if (prm.entity.optInfo.recVersion != null)
                    sb.AppendFormat("RecVersion='{0}' ", ConvertAPOS(prm.entity.optInfo.recVersion, true));
                // In the change document, Status, ContentsKind and NoAutoDelete are optional, so
                // unset values are left unchanged.
                if (prm.entity.optInfo.status != null)
                    sb.AppendFormat("Status='{0}' ", (int)prm.entity.optInfo.status);
                if (prm.entity.optInfo.title != null)
                    sb.AppendFormat("Title='{0}' ", ConvertAPOS(prm.entity.optInfo.title, true));
                if (prm.entity.optInfo.tvSystem != null)
                    sb.AppendFormat("TVSystem='{0}' ", ConvertAPOS(prm.entity.optInfo.tvSystem, true));
                if (prm.entity.optInfo.kind != null)
                    sb.AppendFormat("ContentsKind='{0}' ", (int)prm.entity.optInfo.kind);
                if (prm.entity.optInfo.preEContentsID != null)
                    sb.AppendFormat("PreLink='{0}' ", prm.entity.optInfo.preEContentsID);
                if (prm.entity.optInfo.nextEContentsID != null)
                    sb.AppendFormat("NextLink='{0}' ", prm.entity.optInfo.nextEContentsID);
                if (prm.entity.optInfo.noAutoDelete != null)
                    sb.AppendFormat("NoAutoDelete='{0}' ", prm.entity.optInfo.noAutoDelete);
                if (prm.entity.optInfo.firmwareVersion != null)
                    sb.AppendFormat("FirmwareVersion='{0}' ", ConvertAPOS(prm.entity.optInfo.firmwareVersion, true));
                sb.Append(@"/>" + Environment.NewLine);
            }
            #endregion
            lineNo = 1;
            #region エンティティドライブ情報
            if ((prm.drive != null) && (prm.drive.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsDriveChangeInfo item in prm.drive)
                {
                    // The exception is not caught here, so no partial document is returned to the
                    // caller.
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='2' ", lineNo++);
                    // The drive row is identified by its path number.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.pathNo);
                    // Del is written from the bool flag with default formatting.
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    // Values are sent only for rows that are kept and have optional info.
                    if ((item.optInfo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optInfo.driveID != null)
                            sb.AppendFormat("DriveID='{0}' ", item.optInfo.driveID);
                        if (item.optInfo.path != null)
                            sb.AppendFormat("Path='{0}' ", ConvertAPOS(item.optInfo.path.Trim('\\'), true));
                        if (item.optInfo.invalid != null)
                            sb.AppendFormat("Invalid='{0}' ", item.optInfo.invalid);
                        if (item.optInfo.updateDate != null)
                        {
                            sb.AppendFormat("UpdateDate='{0}' ", ConvertAPOS(item.optInfo.updateDate.Value.ToString(), true));
                        }
                        if (item.optInfo.contentsID != null)
                        {
                            sb.AppendFormat("ContentsID='{0}' ", item.optInfo.contentsID);
                        }
                    }
                    else if ((item.optInfo != null) && (item.reqInfo.delete == true))
                    {
                        if (item.optInfo.contentsID != null)
                        {
                            sb.AppendFormat("ContentsID='{0}' ", item.optInfo.contentsID);
                        }
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region イベント情報
            if ((prm.events != null) && (prm.events.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsEventChangeInfo item in prm.events)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='3' ", lineNo++);
                    // Event rows are identified by their sequence number.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.seq);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    if ((item.optInfo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optInfo.gpioStatus != null)
                            sb.AppendFormat("GpioStatus='{0}' ", ConvertAPOS(item.optInfo.gpioStatus, true));
                        if (item.optInfo.gpsLatitude != null)
                            sb.AppendFormat("GpsLatitude='{0}' ", ConvertAPOS(item.optInfo.gpsLatitude, true));
                        if (item.optInfo.gpsLongitude != null)
                            sb.AppendFormat("GpsLongitude='{0}' ", ConvertAPOS(item.optInfo.gpsLongitude, true));
                        if (item.optInfo.gpsOwnSpd != null)
                            sb.AppendFormat("GpsOwnSpeed='{0}' ", item.optInfo.gpsOwnSpd);
                        if (item.optInfo.radOwnSpd != null)
                            sb.AppendFormat("RadOwnSpeed='{0}' ", item.optInfo.radOwnSpd);
                        if (item.optInfo.radTargetSpd != null)
                            sb.AppendFormat("RadTargetSpeed='{0}' ", item.optInfo.radTargetSpd);
                        if (item.optInfo.speedMtr != null)
                            sb.AppendFormat("SpeedMtr='{0}' ", item.optInfo.speedMtr);
                        if (item.optInfo.timeStamp != null)
                            sb.AppendFormat("TimeStamp='{0}' ", item.optInfo.timeStamp);
                        if (item.optInfo.timeSync != null)
                            sb.AppendFormat("TimeSync='{0}' ", item.optInfo.timeSync);
                        if (item.optInfo.vCH != null)
                            sb.AppendFormat("VCH='{0}' ", (int)item.optInfo.vCH);
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ブックマーク情報
            if ((prm.book != null) && (prm.book.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsBookmarkChangeInfo item in prm.book)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='4' ", lineNo++);
                    // Bookmark rows are also identified by their sequence number.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.seq);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    if ((item.optInfo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optInfo.eventDesc != null)
                            sb.AppendFormat("EDesc='{0}' ", ConvertAPOS(item.optInfo.eventDesc, true));
                        if (item.optInfo.eventKind != null)
                            sb.AppendFormat("Kind='{0}' ", (int)item.optInfo.eventKind);
                        if (item.optInfo.eventType != null)
                            sb.AppendFormat("EType='{0}' ", ConvertAPOS(item.optInfo.eventType, true));
                        if (item.optInfo.timeStamp != null)
                            sb.AppendFormat("TimeStamp='{0}' ", item.optInfo.timeStamp);
                        if (item.optInfo.field4 != null)
                            sb.AppendFormat("Field4='{0}' ", ConvertAPOS(item.optInfo.field4, true));
                        if (item.optInfo.field5 != null)
                            sb.AppendFormat("Field5='{0}' ", ConvertAPOS(item.optInfo.field5, true));
                        if (item.optInfo.frame != null)
                            sb.AppendFormat("Frame='{0}' ", item.optInfo.frame);
                        if (item.optInfo.md5Key != null)
                            sb.AppendFormat("MD5Key='{0}' ", ConvertAPOS(item.optInfo.md5Key, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 事案情報
            if ((prm.caseFile != null) && (prm.caseFile.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsCaseFileChangeInfo item in prm.caseFile)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='5' ", lineNo++);
                    // Case file rows carry only the case file ID and the Del flag. There are no
                    // optional values.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.caseFileID);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ファイル情報
            if ((prm.file != null) && (prm.file.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsFileChangeInfo item in prm.file)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='6' ", lineNo++);
                    // File rows are identified by their number.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.no);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    // The optional file values live in optIndo, read under that name.
                    if ((item.optIndo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optIndo.compSize != null)
                            sb.AppendFormat("CompSize='{0}' ", item.optIndo.compSize);
                        if (item.optIndo.fileName != null)
                            sb.AppendFormat("FileName='{0}' ", ConvertAPOS(item.optIndo.fileName));
                        if (item.optIndo.key != null)
                            sb.AppendFormat("FKey='{0}' ", ConvertAPOS(item.optIndo.key, true));
                        if (item.optIndo.kind != null)
                            sb.AppendFormat("Kind='{0}' ", (int)item.optIndo.kind);
                        if (item.optIndo.regEnd != null)
                            sb.AppendFormat("RegEnd='{0}' ", item.optIndo.regEnd);
                        if (item.optIndo.regSource != null)
                            sb.AppendFormat("RegSource='{0}' ", (int)item.optIndo.regSource);
                        if (item.optIndo.regStart != null)
                            sb.AppendFormat("RegStart='{0}' ", item.optIndo.regStart);
                        if (item.optIndo.status != null)
                            sb.AppendFormat("Status='{0}' ", (int)item.optIndo.status);
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ファイル付属情報
            if (prm.fileInfo != null)
            {
                // The single file detail row requires reqInfo like the list sections, but it has
                // no identifying number.
                if (prm.fileInfo.reqInfo == null) { throw new Exception(); }
                sb.AppendFormat("<Args No='{0}' Type='7' ", lineNo++);
                // Its ID is always 0, because the file detail exists at most once.
                sb.Append("ID='0' ");
                sb.AppendFormat("Del='{0}' ", prm.fileInfo.reqInfo.delete);
                if ((prm.fileInfo.optInfo != null) && (prm.fileInfo.reqInfo.delete == false))
                {
                    if (prm.fileInfo.optInfo.field1 != null)
                        sb.AppendFormat("Field1='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.field1, true));
                    if (prm.fileInfo.optInfo.field2 != null)
                        sb.AppendFormat("Field2='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.field2, true));
                    if (prm.fileInfo.optInfo.field3 != null)
                        sb.AppendFormat("Field3='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.field3, true));
                    if (prm.fileInfo.optInfo.field4 != null)
                        sb.AppendFormat("Field4='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.field4, true));
                    if (prm.fileInfo.optInfo.field5 != null)
                        sb.AppendFormat("Field5='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.field5, true));
                    if (prm.fileInfo.optInfo.fileName != null)
                        sb.AppendFormat("FileName='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.fileName, true));
                    if (prm.fileInfo.optInfo.interval != null)
                        sb.AppendFormat("Interval='{0}' ", prm.fileInfo.optInfo.interval);
                    if (prm.fileInfo.optInfo.loop != null)
                        sb.AppendFormat("Loop='{0}' ", prm.fileInfo.optInfo.loop);
                    if (prm.fileInfo.optInfo.nextFileName != null)
                        sb.AppendFormat("NextFName='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.nextFileName, true));
                    if (prm.fileInfo.optInfo.preStart != null)
                        sb.AppendFormat("PreStart='{0}' ", prm.fileInfo.optInfo.preStart);
                    if (prm.fileInfo.optInfo.prevFileName != null)
                        sb.AppendFormat("PreFName='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.prevFileName, true));
                    if (prm.fileInfo.optInfo.radOwnSpd != null)
                        sb.AppendFormat("RadOwnSpeed='{0}' ", prm.fileInfo.optInfo.radOwnSpd);
                    if (prm.fileInfo.optInfo.radTargetSpd != null)
                        sb.AppendFormat("RadTargetSpeed='{0}' ", prm.fileInfo.optInfo.radTargetSpd);
                    if (prm.fileInfo.optInfo.radUnit != null)
                        sb.AppendFormat("RadUnit='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.radUnit, true));
                    if (prm.fileInfo.optInfo.radSelect != null)
                        sb.AppendFormat("RadSelect='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.radSelect, true));
                    if (prm.fileInfo.optInfo.recEnd != null)
                        sb.AppendFormat("RecEnd='{0}' ", prm.fileInfo.optInfo.recEnd);
                    if (prm.fileInfo.optInfo.recEvent != null)
                        sb.AppendFormat("RecEvent='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.recEvent, true));
                    if (prm.fileInfo.optInfo.recStart != null)
                        sb.AppendFormat("RecStart='{0}' ", prm.fileInfo.optInfo.recStart);
                    if (prm.fileInfo.optInfo.recTime != null)
                        sb.AppendFormat("RecTime='{0}' ", prm.fileInfo.optInfo.recTime);
                    if (prm.fileInfo.optInfo.shiftEnd != null)
                        sb.AppendFormat("ShiftEnd='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.shiftEnd, true));
                    if (prm.fileInfo.optInfo.shiftStart != null)
                        sb.AppendFormat("ShiftStart='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.shiftStart, true));
                    if (prm.fileInfo.optInfo.stopEvent != null)
                        sb.AppendFormat("StopEvent='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.stopEvent, true));
                    if (prm.fileInfo.optInfo.timeZone != null)
                        sb.AppendFormat("TimeZone='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.timeZone, true));
                    if (prm.fileInfo.optInfo.timeZone2 != null)
                        sb.AppendFormat("TimeZone2='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.timeZone2, true));
                    if (prm.fileInfo.optInfo.timeZoneGmt != null)
                        sb.AppendFormat("TimeZoneGmt='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.timeZoneGmt, true));
                    if (prm.fileInfo.optInfo.gs != null)
                        sb.AppendFormat("GS='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.gs, true));
                    if (prm.fileInfo.optInfo.vCH != null)
                        sb.AppendFormat("VCH='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.vCH, true));
                    if (prm.fileInfo.optInfo.linkSource != null)
                        sb.AppendFormat("LinkSource='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.linkSource, true));
                    if (prm.fileInfo.optInfo.slot1Card != null)
                        sb.AppendFormat("Slot1Card='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot1Card, true));
                    if (prm.fileInfo.optInfo.slot1Serial != null)
                        sb.AppendFormat("Slot1Serial='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot1Serial, true));
                    if (prm.fileInfo.optInfo.slot2Card != null)
                        sb.AppendFormat("Slot2Card='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot2Card, true));
                    if (prm.fileInfo.optInfo.slot2Serial != null)
                        sb.AppendFormat("Slot2Serial='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot2Serial, true));
                    if (prm.fileInfo.optInfo.slot3Card != null)
                        sb.AppendFormat("Slot3Card='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot3Card, true));
                    if (prm.fileInfo.optInfo.slot3Serial != null)
                        sb.AppendFormat("Slot3Serial='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot3Serial, true));
                    if (prm.fileInfo.optInfo.slot4Card != null)
                        sb.AppendFormat("Slot4Card='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot4Card, true));
                    if (prm.fileInfo.optInfo.slot4Serial != null)
                        sb.AppendFormat("Slot4Serial='{0}' ", ConvertAPOS(prm.fileInfo.optInfo.slot4Serial, true));
                }
                sb.Append(@"/>" + Environment.NewLine);
            }
            #endregion
            lineNo = 1;
            #region GPIO情報
            if ((prm.gpio != null) && (prm.gpio.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsGPIOChangeInfo item in prm.gpio)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='8' ", lineNo++);
                    // The GPIO row's ID is its port number, so PortNo is not written separately.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.portNo);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    // Deleted or option-less GPIO rows keep only ID and Del.
                    if ((item.optInfo == null) || (item.reqInfo.delete == true)) { }
                    else
                    {
                        if (item.optInfo.asnEV != null)
                            sb.AppendFormat("AsnEV='{0}' ", ConvertAPOS(item.optInfo.asnEV, true));
                        if (item.optInfo.name != null)
                            sb.AppendFormat("Name='{0}' ", ConvertAPOS(item.optInfo.name, true));
                        if (item.optInfo.portOsd != null)
                            sb.AppendFormat("PortOsd='{0}' ", item.optInfo.portOsd);
                        if (item.optInfo.portSW != null)
                            sb.AppendFormat("PortSW='{0}' ", item.optInfo.portSW);
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 警察官情報
            if ((prm.officer != null) && (prm.officer.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsOfficerChangeInfo item in prm.officer)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='9' ", lineNo++);
                    // Officer rows are identified by their number.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.no);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    if ((item.optInfo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optInfo.first != null)
                            sb.AppendFormat("First='{0}' ", ConvertAPOS(item.optInfo.first, true));
                        if (item.optInfo.middle != null)
                            sb.AppendFormat("Middle='{0}' ", ConvertAPOS(item.optInfo.middle, true));
                        if (item.optInfo.last != null)
                            sb.AppendFormat("Last='{0}' ", ConvertAPOS(item.optInfo.last, true));
                        if (item.optInfo.oid != null)
                            sb.AppendFormat("OID='{0}' ", ConvertAPOS(item.optInfo.oid, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region 信号情報
            if ((prm.inputInfo != null) && (prm.inputInfo.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsInputChangeInfo item in prm.inputInfo)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='10' ", lineNo++);
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.no);
                    // Input rows are identified by the pair of number and stream type, so StrmType
                    // comes from reqInfo, not from the optional values.
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.reqInfo.type);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    if ((item.optInfo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optInfo.name != null)
                            sb.AppendFormat("Name='{0}' ", ConvertAPOS(item.optInfo.name, true));
                        if (item.optInfo.sw != null)
                            sb.AppendFormat("SW='{0}' ", ConvertAPOS(item.optInfo.sw, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ストリーム情報
            if ((prm.streamInfo != null) && (prm.streamInfo.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsStreamChangeInfo item in prm.streamInfo)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='11' ", lineNo++); ;
                    // Stream rows are keyed by ID and stream type.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.id);
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.reqInfo.type);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    if ((item.optInfo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optInfo.osdArea != null)
                            sb.AppendFormat("OSDArea='{0}' ", item.optInfo.osdArea);
                        if (item.optInfo.osdDate != null)
                            sb.AppendFormat("OSDDate='{0}' ", item.optInfo.osdDate);
                        if (item.optInfo.osdGPIO != null)
                            sb.AppendFormat("OSDGpio='{0}' ", item.optInfo.osdGPIO);
                        if (item.optInfo.osdPos != null)
                            sb.AppendFormat("OSDPos='{0}' ", ConvertAPOS(item.optInfo.osdPos, true));
                        if (item.optInfo.osdStyle != null)
                            sb.AppendFormat("OSDStyle='{0}' ", ConvertAPOS(item.optInfo.osdStyle, true));

                        if (item.optInfo.osdSW != null)
                            sb.AppendFormat("OSDSW='{0}' ", item.optInfo.osdSW);
                        if (item.optInfo.output != null)
                            sb.AppendFormat("Output='{0}' ", item.optInfo.output);
                        if (item.optInfo.recRate != null)
                            sb.AppendFormat("RecRate='{0}' ", ConvertAPOS(item.optInfo.recRate, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region プリセット情報
            if ((prm.presetInfo != null) && (prm.presetInfo.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsPresetChangeInfo item in prm.presetInfo)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='12' ", lineNo++); ;
                    // Preset rows are keyed by number, stream type and output together.
                    sb.AppendFormat("ID='{0}' ", item.reqInfo.no);
                    sb.AppendFormat("StrmType='{0}' ", (byte)item.reqInfo.type);
                    sb.AppendFormat("Output='{0}' ", item.reqInfo.output);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    if ((item.optInfo != null) && (item.reqInfo.delete == false))
                    {
                        if (item.optInfo.input != null)
                            sb.AppendFormat("Input='{0}' ", item.optInfo.input);
                        if (item.optInfo.numinputs != null)
                            sb.AppendFormat("Numinputs='{0}' ", item.optInfo.numinputs);
                        if (item.optInfo.style != null)
                            sb.AppendFormat("Style='{0}' ", ConvertAPOS(item.optInfo.style, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region メタパラメータ情報
            if ((prm.parameter != null) && (prm.parameter.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsParameterChangeInfo item in prm.parameter)
                {
                    if (item.reqInfo == null) { throw new Exception(); }
                    sb.AppendFormat("<Args No='{0}' Type='13' ", lineNo++);
                    // This section names its key Number instead of ID.
                    sb.AppendFormat("Number='{0}' ", item.reqInfo.no);
                    sb.AppendFormat("Del='{0}' ", item.reqInfo.delete);
                    // Parameter rows send their values even when Del is set, unlike the other
                    // sections.
                    if (item.optInfo != null)
                    {
                        if (item.optInfo.param1 != null)
                            sb.AppendFormat("Param1='{0}' ", ConvertAPOS(item.optInfo.param1, true));
                        if (item.optInfo.param2 != null)
                            sb.AppendFormat("Param2='{0}' ", ConvertAPOS(item.optInfo.param2, true));
                        if (item.optInfo.param3 != null)
                            sb.AppendFormat("Param3='{0}' ", ConvertAPOS(item.optInfo.param3, true));
                        if (item.optInfo.param4 != null)
                            sb.AppendFormat("Param4='{0}' ", ConvertAPOS(item.optInfo.param4, true));
                        if (item.optInfo.param5 != null)
                            sb.AppendFormat("Param5='{0}' ", ConvertAPOS(item.optInfo.param5, true));
                        if (item.optInfo.param6 != null)
                            sb.AppendFormat("Param6='{0}' ", ConvertAPOS(item.optInfo.param6, true));
                        if (item.optInfo.param7 != null)
                            sb.AppendFormat("Param7='{0}' ", ConvertAPOS(item.optInfo.param7, true));
                        if (item.optInfo.param8 != null)
                            sb.AppendFormat("Param8='{0}' ", ConvertAPOS(item.optInfo.param8, true));
                        if (item.optInfo.param9 != null)
                            sb.AppendFormat("Param9='{0}' ", ConvertAPOS(item.optInfo.param9, true));
                        if (item.optInfo.param10 != null)
                            sb.AppendFormat("Param10='{0}' ", ConvertAPOS(item.optInfo.param10, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region アクセス権情報
            if (prm.permission != null)
            {
                #region 情報存在チェック
                // The permission section requires reqInfo before checking anything else.
                if (prm.permission.reqInfo == null) { throw new Exception(); }
                #endregion
                // Links and grants are written only when the permission info is kept and optional
                // info exists.
                if ((prm.permission.optInfo != null) && (prm.permission.reqInfo.delete == false))
                {
                    #region リンク情報
                    if ((prm.permission.optInfo.fromEvidenceRule != null) && (prm.permission.optInfo.fromEvidenceRule.Count > 0))
                    {
                        // As in the add builder, each subsection restarts numbering at 1.
                        lineNo = 1;
                        foreach (int item in prm.permission.optInfo.fromEvidenceRule)
                        {
                            sb.AppendFormat("<Args No='{0}' Type='100' ", lineNo++);
                            sb.AppendFormat("FromEvidenceID='{0}' ", item);
                            sb.Append(@"/>" + Environment.NewLine);
                        }
                    }
                    #endregion
                    #region グループユーザ情報
                    if (prm.permission.optInfo.permission != null)
                    {
                        int index;
                        if ((prm.permission.optInfo.permission.groupPermission != null) && (prm.permission.optInfo.permission.groupPermission.Count > 0))
                        {
                            lineNo = 1;
                            foreach (ContentsPermission.ContentsPermissionGroup item in prm.permission.optInfo.permission.groupPermission)
                            {
                                index = item.groupID;
                                foreach (Permission permission in item.permission)
                                {
                                    sb.AppendFormat("<Args No='{0}' Type='101' ", lineNo++);
                                    sb.AppendFormat("GroupID='{0}' Permission='{1}' ", index, (long)permission);
                                    sb.Append(@"/>" + Environment.NewLine);
                                }
                            }
                        }
                        if ((prm.permission.optInfo.permission.userPermission != null) && (prm.permission.optInfo.permission.userPermission.Count > 0))
                        {
                            lineNo = 1;
                            foreach (ContentsPermission.ContentsPermissionUser item in prm.permission.optInfo.permission.userPermission)
                            {
                                index = item.userID;
                                foreach (Permission permission in item.permission)
                                {
                                    sb.AppendFormat("<Args No='{0}' Type='102' ", lineNo++);
                                    sb.AppendFormat("UserID='{0}' Permission='{1}' ", index, (long)permission);
                                    sb.Append(@"/>" + Environment.NewLine);
                                }
                            }
                        }
                    }
                    #endregion
                }
                else if (prm.permission.reqInfo.delete == true)
                {
                    // Deleting the permissions writes one Type 100 row with ID 0 and Del 1 instead
                    // of the link and grant rows.
                    sb.AppendFormat("<Args No='{0}' Type='100' ", lineNo++);
                    sb.Append("ID='0' ");
                    sb.Append("Del='1' ");
                    sb.Append(@"/>");
                }
            }
            #endregion
            lineNo = 1;
            #region 追加情報付き映像情報
            if ((prm.mp4Info != null) && (prm.mp4Info.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsMP4ChangeInfo item in prm.mp4Info)
                {
                    // In the change document, Type 14 is used for MP4 request rows, not for the
                    // case numbers it marks in the add document.
                    sb.AppendFormat("<Args No='{0}' Type='14' ", lineNo++);
                    // Del and Edit are always written, and the fields that follow are written even
                    // when null, as empty values.
                    sb.AppendFormat("Del='{0}' ", item.delete);
                    sb.AppendFormat("Edit='{0}' ", item.edit);
                    // These text values use ConvertAPOS without forContents, so & and < stay as
                    // escaped entities.
                    sb.AppendFormat("RequestID='{0}' ", ConvertAPOS(item.requestID));
                    sb.AppendFormat("Progress='{0}' ", ConvertAPOS(item.progress));
                    // The status enum is written as its integer value.
                    sb.AppendFormat("Status='{0}' ", ConvertAPOS((int)item.status));
                    sb.AppendFormat("Path='{0}' ", ConvertAPOS(item.path));
                    sb.AppendFormat("RequestType='{0}' ", ConvertAPOS(item.requestType));
                    string note = ConvertAPOS(item.note);
                    // Line breaks in notes are sent as the two-character sequences \r and \n, so
                    // the value stays on one line inside the attribute.
                    sb.AppendFormat("Note='{0}' ", string.IsNullOrEmpty(note) ? note : note.Replace("\r", "\\r").Replace("\n", "\\n"));
                    sb.AppendFormat("CaseNumber='{0}' ", ConvertAPOS(item.casenumber));
                    sb.AppendFormat("CurrentRequestType='{0}' ", ConvertAPOS(item.currentRequestType));
                    string currentnote = ConvertAPOS(item.currentNote);
                    sb.AppendFormat("CurrentNote='{0}' ", string.IsNullOrEmpty(currentnote) ? currentnote : currentnote.Replace("\r", "\\r").Replace("\n", "\\n"));
                    sb.AppendFormat("CurrentCaseNumber='{0}' ", ConvertAPOS(item.currentCasenumber));
                    sb.AppendFormat("ErrorCode='{0}' ", ConvertAPOS((int)item.errorcode));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region クリップ履歴情報
            if ((prm.clipInfo != null) && (prm.clipInfo.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsClipHistoryChangeInfo item in prm.clipInfo)
                {
                    // One Type 15 row per clip history change, identified by its history number.
                    sb.AppendFormat("<Args No='{0}' Type='15' ", lineNo++);
                    sb.AppendFormat("Del='{0}' ", item.delete);
                    sb.AppendFormat("HistoryNo='{0}' ", ConvertAPOS(item.historyNo, true));
                    sb.Append(@"/>" + Environment.NewLine);

                }
            }
            #endregion
            lineNo = 1;
            #region MP4履歴情報
            if ((prm.mp4History != null) && (prm.mp4History.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsMP4ChangeHistoryInfo item in prm.mp4History)
                {
                    // Type 16 rows carry the MP4 history change, including the contents ID that
                    // the add document's Type 18 row does not carry.
                    sb.AppendFormat("<Args No='{0}' Type='16' ", lineNo++);
                    sb.AppendFormat("EContentsID='{0}' ", ConvertAPOS(item.contentsID, true));
                    sb.AppendFormat("RequestID='{0}' ", ConvertAPOS(item.requestID, true));
                    sb.AppendFormat("Service='{0}' ", ConvertAPOS((int)item.service, true));
                    int? action = null;
                    switch (item.service)
                    {
                        case MP4HistorySvcKind.Clip:
                            action = (int)item.actionClip;
                            break;
                        case MP4HistorySvcKind.Redact:
                            action = (int)item.actionRedact;
                            break;
                        case MP4HistorySvcKind.Publish:
                            action = (int)item.actionPublish;
                            break;
                        case MP4HistorySvcKind.Export:
                            action = (int)item.actionExport;
                            break;
                        case MP4HistorySvcKind.Edit:
                            action = (int)item.actionEdit;
                            break;
                    }
                    if (action != null)
                    {
                        sb.AppendFormat("Action='{0}' ", ConvertAPOS(action, true));
                    }
                    if (item.detail != null)
                    {
                        sb.AppendFormat("Detail='{0}' ", ConvertAPOS(item.detail, true));
                    }
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            lineNo = 1;
            #region ※№18602対応ここから
            if ((prm.redactcntInfo != null) && (prm.redactcntInfo.Count > 0))
            {
                foreach (ContentsChangeInfo.ContentsRedactPublishCntChangeInfo item in prm.redactcntInfo)
                {
                    // Type 17 rows carry the redact and publish increments, always both.
                    sb.AppendFormat("<Args No='{0}' Type='17' ", lineNo++);
                    sb.AppendFormat("IncrementRedact='{0}' ", ConvertAPOS(item.incrementRedact, true));
                    sb.AppendFormat("IncrementPublish='{0}' ", ConvertAPOS(item.incrementPublish, true));
                    sb.Append(@"/>" + Environment.NewLine);
                }
            }
            #endregion
            sb.Append("</Root>");
            return sb.ToString();
        }

        /// <summary>
        /// CreateClassifyCheckXML writes one Type 1 row per old classification tag, each on its own
        /// line, numbered from 1.
        /// </summary>
        protected object CreateClassifyCheckXML(ref ContentsCheckClassifyUpdate prm)
        {
            if (prm == null) { return null; }
            string classifyText = "<Root>" + Environment.NewLine;
            int lineNo = 1;
            // This throws NullReferenceException when classifyInfo is null.
            if ((prm.classifyInfo.classifyOld != null) && (0 < prm.classifyInfo.classifyOld.Count))
            {
                foreach (string item in prm.classifyInfo.classifyOld)
                {
                    // Tags use ConvertAPOS without forContents, so & and < are escaped rather than
                    // blanked.
                    classifyText += string.Format("<Args No='{0}' Type='1' ClassifyTag='{1}' />", lineNo++, ConvertAPOS(item)) + Environment.NewLine;
                }
            }
            classifyText += "</Root>";
            // An empty or null classifyOld list gives an empty Root element.
            return classifyText;
        }

        /// <summary>
        /// CreateSearchParam flattens the OR and AND item groups into rows numbered by TNo. Traced
        /// case: orItems [[a, b]] and no AND items give TNo 1 as the start row, TNo 2 (No 1, ST 1,
        /// Pattern 1, ED 0), TNo 3 (No 2, ST 0, ED 1, no Pattern) and TNo 4 as the end row.
        /// </summary>
        protected string CreateSearchParam(ContentsSearchParam prm)
        {
            if (prm == null) { return null; }
            // Unlike CreateIDXML, each row here is followed by a line break.
            string xmlText = "<Root>" + Environment.NewLine;
            int lineNo = 1;
            int colNo = 1;
            bool first;
            if ((prm.orItems != null) && (0 < prm.orItems.Count))
            {
                // Each non-empty group is wrapped in a start row (ST='1') and an end row (ED='1').
                // TNo numbers every row in order, including these markers.
                xmlText += string.Format("<Args TNo='{0}' No='0' ST='1' />", lineNo++);
                xmlText += Environment.NewLine;
                // first marks the first inner list, before which no separator row is written.
                first = true;
                foreach (List<ContentsSearchParam.IContentsSearchItem> items in prm.orItems)
                {
                    // Between consecutive non-empty inner lists of the OR group, a separator row
                    // with Pattern='0' is written. The AND group uses Pattern='1'.
                    if ((0 < items.Count) && (first == false))
                    {
                        xmlText += string.Format("<Args TNo='{0}' No='0' Pattern='0' />", lineNo++);
                        xmlText += Environment.NewLine;
                    }
                    // first is cleared after any inner list, even an empty one. A leading empty
                    // list therefore gives the next non-empty list a separator row.
                    first = false;
                    // No counts items within one inner list, starting at 1.
                    colNo = 0;
                    foreach (ContentsSearchParam.IContentsSearchItem item in items)
                    {
                        // ST marks the first item of a list, and ED marks the last. Pattern
                        // appears on every item except the last, to join it to the next one.
                        string text = "<Args TNo='{0}' No='{1}' ST='{2}' ID='{3}' Param1='{4}' PrmPattern='{5}' Param2='{6}' Col='{7}' Pattern='{8}' ED='{9}' />";
                        // Array elements are evaluated left to right. ++colNo therefore runs
                        // before the ST test, so the first item sees colNo 1. Within OR lists the
                        // items are joined by Pattern 1, and the AND group below uses 0.
                        object[] obj =
						{
							lineNo++, ++colNo, (colNo == 1) ? 1 : 0, (int)item.ItemID, ConvertAPOS(SingleQuate(item.Item1)), (item.Item1 != null) && (item.Item2 != null) ? "0" : "",
							ConvertAPOS(SingleQuate(item.Item2)), (int)item.Collate, (items.Count > colNo) ? "1" : "", (items.Count > colNo) ? 0 : 1
						};
                        // PrmPattern 0 is set only when both parameters are present. Otherwise it
                        // is formatted empty and removed below.
                        string rowXml = string.Format(text, obj);
                        // Absent parameters are removed from the row rather than sent empty. The
                        // pattern attributes are likewise removed when their value is empty.
                        if (item.Item1 == null) { rowXml = rowXml.Replace("Param1='' ", ""); }
                        if (item.Item2 == null) { rowXml = rowXml.Replace("Param2='' ", ""); }
                        // PrmPattern is removed before Pattern, so the shorter replacement cannot
                        // cut into the longer attribute name.
                        rowXml = rowXml.Replace("PrmPattern='' ", "");
                        rowXml = rowXml.Replace("Pattern='' ", "");
                        xmlText += rowXml + Environment.NewLine;
                    }
                }
                // The end row closes the OR group and takes the next TNo.
                xmlText += string.Format("<Args TNo='{0}' No='0' ED='1' />", lineNo++);
                xmlText += Environment.NewLine;
            }
            // The join row between the OR and AND groups is written only when both groups are
            // non-empty, and it carries betweenListPattern.
            if ((prm.orItems != null) && (0 < prm.orItems.Count) && (prm.andItems != null) && (0 < prm.andItems.Count))
            {
                // The pattern between the groups is written as its byte value.
                xmlText += string.Format("<Args TNo='{0}' No='0' Pattern='{1}' />", lineNo++, (byte)prm.betweenListPattern);
                xmlText += Environment.NewLine;
            }
            // The AND group has the same shape as the OR group, with the roles of Pattern 0 and 1
            // swapped.
            if ((prm.andItems != null) && (0 < prm.andItems.Count))
            {
                xmlText += string.Format("<Args TNo='{0}' No='0' ST='1' />", lineNo++);
                xmlText += Environment.NewLine;
                first = true;
                foreach (List<ContentsSearchParam.IContentsSearchItem> items in prm.andItems)
                {
                    if ((0 < items.Count) && (first == false))
                    {
                        // In the AND group, lists are separated by Pattern 1.
                        xmlText += string.Format("<Args TNo='{0}' No='0' Pattern='1' />", lineNo++);
                        xmlText += Environment.NewLine;
                    }
                    first = false;
                    colNo = 0;
                    foreach (ContentsSearchParam.IContentsSearchItem item in items)
                    {
                        string text = "<Args TNo='{0}' No='{1}' ST='{2}' ID='{3}' Param1='{4}' PrmPattern='{5}' Param2='{6}' Col='{7}' Pattern='{8}' ED='{9}' />";
                        // Within an AND list, items are joined by Pattern 0.
                        object[] obj =
						{
							lineNo++, ++colNo, (colNo == 1) ? 1 : 0, (int)item.ItemID, ConvertAPOS(SingleQuate(item.Item1)), (item.Item1 != null) && (item.Item2 != null) ? "0" : "",
							ConvertAPOS(SingleQuate(item.Item2)), (int)item.Collate, (items.Count > colNo) ? "0" : "", (items.Count > colNo) ? 0 : 1
						};
                        string rowXml = string.Format(text, obj);
                        if (item.Item1 == null) { rowXml = rowXml.Replace("Param1='' ", ""); }
                        if (item.Item2 == null) { rowXml = rowXml.Replace("Param2='' ", ""); }
                        rowXml = rowXml.Replace("PrmPattern='' ", "");
                        rowXml = rowXml.Replace("Pattern='' ", "");
                        xmlText += rowXml + Environment.NewLine;
                    }
                }
                xmlText += string.Format("<Args TNo='{0}' No='0' ED='1' />", lineNo++);
                xmlText += Environment.NewLine;
            }
            // With neither group present, the result is an empty Root with one line break.
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// CreateEvidenceDriveXML writes one row per drive ID, each on its own line.
        /// </summary>
        protected object CreateEvidenceDriveXML(List<int> prm)
        {
            if (prm == null) { return null; }
            string xmlText = "<Root>";
            xmlText += Environment.NewLine;
            for (int i = 0; i < prm.Count; i++)
            {
                // No starts at 0 here, unlike CreateIDXML, which starts at 1.
                xmlText += string.Format("<Args No='{0}' DriveID='{1}' />", i, prm[i]) + Environment.NewLine;
            }
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// TNo numbers every row across users and groups. No is the index of the user or group
        /// entry that the row belongs to. A null permission list is replaced with an empty list on
        /// the caller's object.
        /// </summary>
        protected object CreateEvidencePermit(EvidenceRulePermission prm)
        {
            // CreateEvidencePermit writes user entries first and group entries second. Traced
            // case: one user entry with IDs [3, 4] and one permission gives TNo 0 (No 0, UserID
            // 3), TNo 1 (No 0, UserID 4) and TNo 2 (No 0, UserPermissionID). The group entries
            // then continue from TNo 3 with No restarting at 0.
            if (prm == null) { return null; }
            string xmlText = "<Root>" + Environment.NewLine;
            int index = 0;
            if (prm.userPermission != null)
            {
                for (int userPermissionIndex = 0; userPermissionIndex < prm.userPermission.Count; userPermissionIndex++)
                {
                    // Each entry can name several users, and all of them share that entry's
                    // permissions.
                    foreach (int item in prm.userPermission[userPermissionIndex].userID)
                    {
                        xmlText += string.Format("<Args TNo='{0}' No='{1}' UserID='{2}' />", index++, userPermissionIndex, item);
                        xmlText += Environment.NewLine;
                    }
                    if (prm.userPermission[userPermissionIndex].permission == null)
                    {
                        prm.userPermission[userPermissionIndex].permission = new List<Permission>();
                    }
                    foreach (Permission item in prm.userPermission[userPermissionIndex].permission)
                    {
                        // The permission is written as its long value.
                        xmlText += string.Format("<Args TNo='{0}' No='{1}' UserPermissionID='{2}' />", index++, userPermissionIndex, (long)item);
                        xmlText += Environment.NewLine;
                    }
                }
            }
            // Group entries mirror the user entries, with GroupID and GroupPermissionID rows.
            if (prm.groupPermission != null)
            {
                for (int groupPermissionIndex = 0; groupPermissionIndex < prm.groupPermission.Count; groupPermissionIndex++)
                {
                    foreach (int item in prm.groupPermission[groupPermissionIndex].groupID)
                    {
                        xmlText += string.Format("<Args TNo='{0}' No='{1}' GroupID='{2}' />", index++, groupPermissionIndex, item);
                        xmlText += Environment.NewLine;
                    }
                    if (prm.groupPermission[groupPermissionIndex].permission == null)
                    {
                        prm.groupPermission[groupPermissionIndex].permission = new List<Permission>();
                    }
                    foreach (Permission item in prm.groupPermission[groupPermissionIndex].permission)
                    {
                        xmlText += string.Format("<Args TNo='{0}' No='{1}' GroupPermissionID='{2}' />", index++, groupPermissionIndex, (long)item);
                        xmlText += Environment.NewLine;
                    }
                }
            }
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// CreateDelDriveXML writes one row per drive to delete, numbered from 0, with its
        /// CheckAssign flag.
        /// </summary>
        protected object CreateDelDriveXML(List<DriveSet.DriveDel> list)
        {
            if (list == null) { return null; }
            string xmlText = "<Root>" + Environment.NewLine;
            int i = 0;
            foreach (DriveSet.DriveDel item in list)
            {
                xmlText += string.Format("<Args No='{0}' CheckAssign='{1}' DriveID='{2}' />", i++, item.checkAssign, item.driveID);
                xmlText += Environment.NewLine;
            }
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// CreateAddDriveXML writes one Args row per drive setting. The base attributes and
        /// Protocol, Name, Unlimited, Retention and NextDrive are always written, and the other
        /// values only when they are set.
        /// </summary>
        protected object CreateAddDriveXML(List<DriveSet.DriveParam> list)
        {
            if (list == null) { return null; }
            string xmlStr = "<Root>" + Environment.NewLine;
            int no = 0;
            foreach (DriveSet.DriveParam item in list)
            {
                string drive = item.drive;
                if (string.IsNullOrEmpty(drive) == false)
                {
                    // Only trailing backslashes are removed from the drive. For example, "D:\\"
                    // becomes "D:". Path loses backslashes on both ends.
                    drive = drive.TrimEnd(@"\".ToCharArray());
                }
                string path = item.path;
                // For example, a path "\videos\2024\" is written as "videos\2024".
                if (string.IsNullOrEmpty(path) == false)
                {
                    path = path.Trim(@"\".ToCharArray());
                }
                // The attribute is written as its short value. Drive and Path are escaped, while
                // ServerID and Space are written as formatted.
                xmlStr += string.Format("<Args No='{0}' Attr='{1}' Drive='{2}' Path='{3}' ServerID='{4}' Space='{5}' ", no++, (short)item.attribute, ConvertAPOS(drive), ConvertAPOS(path), item.serverID, item.space);
                if (item.account != null)
                {
                    xmlStr += string.Format("Account='{0}' ", ConvertAPOS(item.account));
                }
                if (item.password != null)
                {
                    xmlStr += string.Format("Password='{0}' ", ConvertAPOS(item.password));
                }
                // DriveStatus is written as its integer value.
                xmlStr += string.Format("DriveStatus='{0}' ", (int)item.status);

                if (item.ParentDriveId.HasValue)
                    xmlStr += string.Format("ParentDriveID='{0}' ", item.ParentDriveId.Value);

                if (item.Priority.HasValue)
                    xmlStr += string.Format("Priority='{0}' ", item.Priority.Value);

                // Protocol is written as its integer value, whether or not it was set.
                xmlStr += string.Format("Protocol='{0}' ", (int)item.Protocol);
                if (item.Serveraddress != null)
                    xmlStr += string.Format("ServerAddress='{0}' ", item.Serveraddress);

                if (item.Email != null)
                    xmlStr += string.Format("Email='{0}' ", item.Email);

                if (item.ReadRetry != null)
                    xmlStr += string.Format("ReadRetry='{0}' ", item.ReadRetry);

                if (item.ReadTimeout != null)
                    xmlStr += string.Format("ReadTimeout='{0}' ", item.ReadTimeout);

                if (item.WriteRetry != null)
                    xmlStr += string.Format("WriteRetry='{0}' ", item.WriteRetry);

                if (item.WriteTimeout != null)
                    xmlStr += string.Format("WriteTimeout='{0}' ", item.WriteTimeout);

                if (item.FreeLimitTeraByte.HasValue)
                    xmlStr += string.Format("FreeLimitTeraByte='{0}' ", item.FreeLimitTeraByte);

                if (item.FreeLimitPercentage.HasValue)
                    xmlStr += string.Format("FreeLimitPercentage='{0}' ", item.FreeLimitPercentage);

                // The nullable enum is cast to int? so that its numeric value is formatted.
                if (item.FreeLimitType.HasValue)
                    xmlStr += string.Format("FreeLimitType='{0}' ", (int?)item.FreeLimitType);

                if (item.DeletionMethod.HasValue)
                    xmlStr += string.Format("DeletionMethod='{0}' ", (int?)item.DeletionMethod);

                xmlStr += string.Format("Name='{0}' ", item.Name);
                // 20161029 ドライブ編集・削除対応
                xmlStr += string.Format("Unlimited='{0}' ", item.Unlimited);
                xmlStr += string.Format("Retention='{0}' ", item.Retention);
                xmlStr += string.Format("NextDrive='{0}' ", item.NextDrive);


                // The row is closed only after all the optional attributes have been appended.
                xmlStr += @"/>" + Environment.NewLine;

            }
            xmlStr += "</Root>";
            return xmlStr;
        }

        /// <summary>
        /// CreateClassifyPatternXML writes one row per classification type ID, numbered from 0.
        /// </summary>
        protected object CreateClassifyPatternXML(List<int> list)
        {
            if (list == null) { return null; }
            string xmlText = "<Root>" + Environment.NewLine;
            int i = 0;
            foreach (int item in list)
            {
                xmlText += string.Format("<Args No='{0}' CTypeID='{1}' />", i++, item) + Environment.NewLine;
            }
            xmlText += "</Root>";
            return xmlText;
        }
        /// <summary>
        /// CreateClassifyPatternBlgXML has the same shape, with the attribute named ID.
        /// </summary>
        protected object CreateClassifyPatternBlgXML(List<int> list)
        {
            if (list == null) { return null; }
            string xmlText = "<Root>" + Environment.NewLine;
            int i = 0;
            foreach (int item in list)
            {
                xmlText += string.Format("<Args No='{0}' ID='{1}' />", i++, item) + Environment.NewLine;
            }
            xmlText += "</Root>";
            return xmlText;
        }
        /// <summary>
        /// IP管理情報保存XML生成
        /// </summary>
        /// <param name="list">保存対象一覧</param>
        /// <returns>生成XML</returns>
        protected string CreateIPAddressXML(List<IPAddrSet.IPAddrSetParam> list)
        {
            // CreateIPAddressXML writes one row per range, then fills in any of the three machine
            // types that were missing. Traced case: a list holding only an FE range gives No 0 for
            // FE with its range, then No 1 for VPU and No 2 for BWC2 with empty ranges.
            if (list == null) { return null; }
            string xmlText = "<Root>" + Environment.NewLine;
            int i = 0;
            bool fe = false;
            bool vpu = false;
            bool bwc2 = false;
            foreach (IPAddrSet.IPAddrSetParam item in list)
            {
                // Type is the machine type's short value. Both addresses are escaped.
                xmlText += string.Format("<Args No='{0}' Type='{1}' IPFrom='{2}' IPTo='{3}' />", i++, (short)item.type, ConvertAPOS(item.ipFrom), ConvertAPOS(item.ipTo)) + Environment.NewLine;
                // Each flag records that its machine type appeared at least once. Duplicates are
                // all written.
                if (IPMachineType.FE == item.type)
                {
                    fe = true;
                }
                else if (IPMachineType.VPU == item.type)
                {
                    vpu = true;
                }
                else if (IPMachineType.BWC2 == item.type)
                {
                    bwc2 = true;
                }
            }
            // Each of the FE, VPU and BWC2 machine types always appears in the document. A type
            // missing from the list is added with empty IPFrom and IPTo.
            if (fe == false)
            {
                xmlText += string.Format("<Args No='{0}' Type='{1}' IPFrom='{2}' IPTo='{3}' />", i++, (short)IPMachineType.FE, "", "") + Environment.NewLine;
            }
            if (vpu == false)
            {
                xmlText += string.Format("<Args No='{0}' Type='{1}' IPFrom='{2}' IPTo='{3}' />", i++, (short)IPMachineType.VPU, "", "") + Environment.NewLine;
            }
            if (bwc2 == false)
            {
                xmlText += string.Format("<Args No='{0}' Type='{1}' IPFrom='{2}' IPTo='{3}' />", i++, (short)IPMachineType.BWC2, "", "") + Environment.NewLine;
            }
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// The entity-filter overload turns each entity ID into a Mode 1 row. Only entityID is read
        /// from the filter.
        /// </summary>
        protected string CreateLogXML(LogSearchParam.FilterContents filter)
        {
            if (filter == null)
            {
                return null;
            }
            string xmlText = "<Root>" + Environment.NewLine;
            if (filter.entityID != null)
            {
                foreach (int key in filter.entityID)
                {
                    // Mode 1 rows filter by entity ID, Mode 2 by operation kind, Mode 3 by user
                    // number and Mode 4 by group ID.
                    xmlText += string.Format("<Args Mode='1' ID='{0}' />", key) + Environment.NewLine;
                }
            }
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// Each operation kind becomes a Mode 2 row with its uint value.
        /// </summary>
        protected object CreateLogXML(List<OperationKind> list)
        {
            if (list == null)
            {
                return null;
            }
            string xmlText = "<Root>" + Environment.NewLine;
            foreach (OperationKind key in list)
            {
                xmlText += string.Format("<Args Mode='2' ID='{0}' />", (uint)key) + Environment.NewLine;
            }
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// User filters become Mode 3 rows by user number and Mode 4 rows by group.
        /// </summary>
        protected object CreateLogXML(List<LogSearchParam.FilterUser> list)
        {
            if (list == null)
            {
                return null;
            }
            string xmlText = "<Root>" + Environment.NewLine;
            foreach (LogSearchParam.FilterUser key in list)
            {
                // One user filter can produce both a Mode 3 and a Mode 4 row. Null entries are
                // skipped.
                if ((key != null) && (key.userNum != null))
                {
                    // Mode 3 rows identify the user by NAME, so their ID is fixed at 0.
                    xmlText += string.Format("<Args Mode='3' ID='0' NAME='{0}' />", ConvertAPOS(key.userNum)) + Environment.NewLine;
                }
                if ((key != null) && (key.groupID != null))
                {
                    xmlText += string.Format("<Args Mode='4' ID='{0}' />", key.groupID) + Environment.NewLine;
                }
            }
            xmlText += "</Root>";
            return xmlText;
        }

        /// <summary>
        /// CreateGetPermissionXML writes one row per requested entity, with Line counting from 0.
        /// </summary>
        protected object CreateGetPermissionXML(List<GetContentsPermissionParam> list)
        {
            if (list == null) { return null; }
            StringBuilder sb = new StringBuilder();
            int i = 0;
            sb.Append("<Root>" + Environment.NewLine);
            foreach (GetContentsPermissionParam item in list)
            {
                // A missing system ID is replaced by this system's SystemID.
                sb.Append(string.Format("<Args Line='{0}' SystemID='{1}' ID='{2}' />", i++, BesUtil.IsNull(item.sysID, BesEnviroment.SystemID, (short)0), item.entityID) + Environment.NewLine);
            }
            sb.Append("</Root>");
            return sb.ToString();
        }

        /// <summary>
        /// CreateGetDisusedUnprocessedContentsXML writes one row per contents status value, with no
        /// numbering.
        /// </summary>
        protected object CreateGetDisusedUnprocessedContentsXML(List<int> list)
        {
            if (list == null) { return null; }
            StringBuilder sb = new StringBuilder();
            sb.Append("<Root>" + Environment.NewLine);
            foreach (int item in list)
            {
                sb.Append(string.Format("<Args ContentsStatus='{0}' />", item));
                sb.Append(Environment.NewLine);
            }
            sb.Append("</Root>");
            return sb.ToString();
        }

        /// <summary>
        /// CreateChangeInstallIdListXML writes one row per ID, with no numbering.
        /// </summary>
        protected object CreateChangeInstallIdListXML(List<int> list)
        {
            if (list == null) { return null; }
            StringBuilder sb = new StringBuilder();
            sb.Append("<Root>" + Environment.NewLine);
            foreach (int item in list)
            {
                sb.Append(string.Format("<Args Id='{0}' />", item));
                sb.Append(Environment.NewLine);
            }
            sb.Append("</Root>");
            return sb.ToString();
        }

        /// <summary>
        /// CreateMP4SearchParam writes one row per status, with Id counting from 0.
        /// </summary>
        protected object CreateMP4SearchParam(ContentsMP4SearchParam prm)
        {
            // A null status list returns null rather than an empty root.
            if ((prm == null) || (prm.status == null)) { return null; }
            StringBuilder sb = new StringBuilder();
            sb.Append("<Root>" + Environment.NewLine);
            for (int no = 0; no < prm.status.Count; no++)
            {
                // The status is written as its integer value.
                sb.Append(string.Format("<Args Id='{0}' Status='{1}'/>", no, (int)prm.status[no]));
                sb.Append(Environment.NewLine);
            }
            sb.Append("</Root>");
            return sb.ToString();
        }

        /// <summary>
        /// CreateStreamingRulesChangeParam writes one Type 1 row per changed rule, then child rows
        /// for its criteria, users and groups. Traced case: one added rule with one criterion and
        /// one group gives Id 0 (Type 1, CUD 1), Id 1 (Type 2) and Id 2 (Type 4).
        /// </summary>
        protected object CreateStreamingRulesChangeParam(StreamingRulesChangeParam prm)
        {
            if (prm == null) { return null; }
            // A null rule list gives null, the same as a null parameter.
            if (prm.streamingRules == null) { return null; }
            StringBuilder sb = new StringBuilder();
            sb.Append("<Root>" + Environment.NewLine);
            int id = 0;
            foreach (StreamingRule item in prm.streamingRules)
            {
                // None entries are skipped, and only Add and Update write child rows. CUD is 1 for
                // add, 2 for update and 3 for delete, and Id numbers all rows in order. Add and
                // Update require the criteria, user and group lists to be non-null.
                if (item.crud == StreamingRuleCRUD.None) { continue; }
                if (item.crud == StreamingRuleCRUD.Delete)
                {
                    // A deleted rule is written as a single row carrying only its RID.
                    sb.Append(string.Format("<Args Id='{0}' Type='1' RID='{1}' CUD='3' />", id++, item.streamingRuleID));
                    sb.Append(Environment.NewLine);
                }
                if (item.crud == StreamingRuleCRUD.Add)
                {
                    sb.Append(string.Format("<Args Id='{0}' Type='1' RID='{1}' CUD='1' Name='{2}' Note='{3}' />", id++, item.streamingRuleID, ConvertAPOS(item.name), ConvertAPOS(item.note)));
                    sb.Append(Environment.NewLine);
                    // Each criterion's id is cast through byte to int.
                    foreach (StreamingRuleCriteria criteria in item.criteriaList)
                    {
                        sb.Append(string.Format("<Args Id='{0}' Type='2' RID='{1}' CUD='1' CID='{2}' CVal='{3}' />", id++, item.streamingRuleID, (int)(byte)criteria.id, ConvertAPOS(criteria.targetValue)));
                        sb.Append(Environment.NewLine);
                    }
                    foreach (StreamingRuleUser user in item.userList)
                    {
                        sb.Append(string.Format("<Args Id='{0}' Type='3' RID='{1}' CUD='1' UID='{2}' />", id++, item.streamingRuleID, user.id));
                        sb.Append(Environment.NewLine);
                    }
                    foreach (StreamingRuleGroup group in item.groupList)
                    {
                        sb.Append(string.Format("<Args Id='{0}' Type='4' RID='{1}' CUD='1' GID='{2}' />", id++, item.streamingRuleID, group.id));
                        sb.Append(Environment.NewLine);
                    }
                }
                // An updated rule writes its whole set of criteria, users and groups again, each
                // marked CUD 2.
                if (item.crud == StreamingRuleCRUD.Update)
                {
                    sb.Append(string.Format("<Args Id='{0}' Type='1' RID='{1}' CUD='2' Name='{2}' Note='{3}' />", id++, item.streamingRuleID, ConvertAPOS(item.name), ConvertAPOS(item.note)));
                    sb.Append(Environment.NewLine);
                    foreach (StreamingRuleCriteria criteria in item.criteriaList)
                    {
                        sb.Append(string.Format("<Args Id='{0}' Type='2' RID='{1}' CUD='2' CID='{2}' CVal='{3}' />", id++, item.streamingRuleID, (int)(byte)criteria.id, ConvertAPOS(criteria.targetValue)));
                        sb.Append(Environment.NewLine);
                    }
                    foreach (StreamingRuleUser user in item.userList)
                    {
                        sb.Append(string.Format("<Args Id='{0}' Type='3' RID='{1}' CUD='2' UID='{2}' />", id++, item.streamingRuleID, user.id));
                        sb.Append(Environment.NewLine);
                    }
                    foreach (StreamingRuleGroup group in item.groupList)
                    {
                        sb.Append(string.Format("<Args Id='{0}' Type='4' RID='{1}' CUD='2' GID='{2}' />", id++, item.streamingRuleID, group.id));
                        sb.Append(Environment.NewLine);
                    }
                }
            }
            // Unlike the other builders, this document ends with a line break after the closing
            // Root element.
            sb.Append("</Root>");
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }

        #endregion
        #region 正規化
        /// <summary>
        /// This overload escapes &amp; and &lt; as entities. Text fields of the entity documents
        /// use the forContents overload instead.
        /// </summary>
        protected string ConvertAPOS(object item)
        {
            return ConvertAPOS(item, false);
        }
        protected string ConvertAPOS(object item, bool forContents)
        {
            // Null stays null, so string.Format writes an empty attribute value for it.
            if (item == null) { return null; }
            // The ampersand is replaced first so that the "&lt;" produced next is not escaped
            // again. With forContents false, "a&b<'c" becomes "a&amp;b&lt;&apos;c". With
            // forContents true, & and < become spaces, giving "a b &apos;c". The apostrophe is
            // always escaped, because every attribute is written in single quotes.
            return item.ToString().Replace("&", forContents ? " " : "&amp;").Replace("<", forContents ? " " : "&lt;").Replace("'", "&apos;");
        }
        /// <summary>
        /// SingleQuate returns null for null, so a missing search parameter stays absent.
        /// CreateSearchParam relies on this when it strips empty attributes.
        /// </summary>
        protected string SingleQuate(object item)
        {
            if (item == null) { return null; }
            // This doubles apostrophes for SQL literals before XML escaping. For example, "O'Neil"
            // becomes "O''Neil" and then, through ConvertAPOS, "O&apos;&apos;Neil".
            return item.ToString().Replace("'", "''");
        }
        #endregion
        #endregion

    }
    #endregion

}
#endregion
