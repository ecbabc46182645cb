/*
 * Connects this process to another process's service over a WCF channel whose binding is picked
 * from the address scheme, and forwards requests to it. StartService builds the channel, can
 * announce this process with ICVStartService, and can start a timer that probes the peer; a fault
 * on the channel starts a background thread that repeats StopService(false) and StartService. The
 * three SendRequest methods share one lock, wrap a request in an ICVDataContract, and reset the
 * idle clock that the timer reads, so recent traffic postpones probing. When probing fails,
 * OnServiceCall is raised with MainProcessExited and the timer stays stopped.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.IO;
using log4net;
using Lorvolin.PRIVATRA.ICV.APFW.Log;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    #region ICVProcessService Inner Class
    /// <summary>
    /// Client side of one peer link: UniqueID and ServiceAddress name the peer, while MyUniqueID
    /// and MyServiceAddress name this process and travel in every request so the peer can call
    /// back.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class ICVServiceInvokerClient : IICVProcessService
    {
        /// <summary>
        /// Milliseconds of idle time before the peer is probed, for a normal peer; the NTF value
        /// below is ten times longer.
        /// </summary>
        private const int HEALTH_CHECK_INTERVAL = 3000;
        private const int HEALTH_CHECK_INTERVAL_NTF = 30000;
        /// <summary>
        /// With the loop in connectionHealthCheck this allows up to four probe calls, not three,
        /// because cnt is incremented before the call and compared with &lt;= afterwards.
        /// </summary>
        private const int HEALTH_CHECK_RETRY_MAX = 3;
        private const int HEALTH_CHECK_RETRY_INTERVAL = 1000;
        private string UniqueID { get; set; }
        internal string ServiceAddress { get; set; }
        string ServiceAddressNTF { get; set; }
        private string MyServiceAddress { get; set; }
        private string MyUniqueID { get; set; }
        internal IICVApfwLoggerInternal ApfwLogger { get; set; }
        /// <summary>
        /// Uptime of the last successful call or probe; connCheckTimerReset overwrites it whenever
        /// the timer is started, so the Elapsed handler compares against a real time.
        /// </summary>
        private TimeSpan lastConnCheckUpTime = TimeSpan.MinValue;
        private ChannelFactory<IICVServiceContract> svcChFactory = null;
        /// <summary>
        /// The open channel, or null when stopped; isProcessServiceStarted and IsCreatedChannel
        /// both report started exactly when this is non-null.
        /// </summary>
        private IICVServiceContract _svc = null;
        private System.Timers.Timer connCheckTimer = null;
        private int healthCheckInterval = HEALTH_CHECK_INTERVAL;
        /// <summary>
        /// Serialises the three SendRequest variants, so only one request at a time is in flight on
        /// the shared channel.
        /// </summary>
        private object lockObject = new Object();
        /// <summary>
        /// Reconnect thread; InnerChannel_Faulted starts a new one only when this is null or has
        /// finished.
        /// </summary>
        Thread t;
        /// <summary>
        /// Set to true by StopPS, set to false by the reconnect thread's own stop; the reconnect
        /// loop exits once it sees true.
        /// </summary>
        bool isStopProcessing = false;
        /// <summary>
        /// The three flags below keep the arguments of the last successful StartService so that a
        /// reconnect repeats the same start.
        /// </summary>
        bool isConnectionCheckStart = false;
        bool isSendStartService = false;
        bool isNTF = false;
        internal ICVServiceInvokerClient(string uniqueID, string serviceAddress, string myUniqueID, string myServiceAddress)
        {
            this.UniqueID = uniqueID;
            this.ServiceAddress = serviceAddress;
            this.MyServiceAddress = myServiceAddress;
            this.MyUniqueID = myUniqueID;
            this.ApfwLogger = ICVApplication.AppCtx.AppLogger;
            // The interval is fixed here from the peer's unique ID, not from the isNTF argument
            // later passed to StartPS; e.g. an NTF peer is probed after 30000 ms of silence and
            // any other peer after 3000 ms.
            this.healthCheckInterval = ICVProcessServiceManager.isUniqueIdNTF(uniqueID) ? HEALTH_CHECK_INTERVAL_NTF : HEALTH_CHECK_INTERVAL;
        }

        #region Timer
        /// <summary>
        /// Runs on a thread-pool thread each time the timer ticks; a tick only leads to a probe
        /// when nothing has reset the idle clock for longer than healthCheckInterval.
        /// </summary>
        private void connCheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Pool threads do not carry the application's culture, so it is set here for the
            // logging and the OnServiceCall handlers that run on this thread.
            Thread.CurrentThread.CurrentCulture = ICVApplication.AppCtx.AppCultureInfo;
            Thread.CurrentThread.CurrentUICulture = ICVApplication.AppCtx.AppCultureInfo;

            TimeSpan curTime = ICVApplication.GetSystemUpTime();

            // Example with a 3000 ms interval: a request finished at uptime 10.0 s and the timer
            // ticks at 11.5 s, giving 1500 ms, so nothing happens; a tick at 13.2 s gives 3200 ms
            // and probes.
            if ((curTime - lastConnCheckUpTime).TotalMilliseconds > healthCheckInterval)
            {
                // The timer is stopped while probing because a failing probe can take about three
                // seconds of retry sleeps plus the calls, and AutoReset would otherwise queue
                // further ticks meanwhile.
                this.connCheckTimer.Stop();

                // On failure the timer is left stopped and the peer is reported as exited to the
                // event handlers, with this link's peer ID and address as the caller.
                if (!connectionHealthCheck())
                {
                    ICVProcessServiceEventArgs args = new ICVProcessServiceEventArgs();
                    args.CallerUniqueID = UniqueID;
                    args.CallerServiceAddress = ServiceAddress;
                    args.RequestType = ICVDataType.MainProcessExited;
                    args.RequestData = null;

                    if (OnServiceCall != null)
                    {
                        OnServiceCall(args);
                    }

                    return;
                }

                // The clock restarts after the probe returns, so the next probe waits a full
                // interval counted from its end.
                this.lastConnCheckUpTime = ICVApplication.GetSystemUpTime();
                this.connCheckTimer.Start();
            }
        }

        /// <summary>
        /// Returns true when the peer answered ICVCheckConnection, and also when no channel exists,
        /// since then nothing is probed.
        /// </summary>
        private bool connectionHealthCheck()
        {
            bool isError = false;

            if (this._svc != null)
            {
                int cnt = 0;
                // Trace of a dead peer: cnt becomes 1 and the call fails, 1 <= 3 loops, a 1000 ms
                // sleep, cnt 2 fails, and so on until cnt 4 fails and 4 <= 3 ends the loop with
                // isError true, after four calls and three sleeps.
                do
                {
                    // The sleep happens only before a retry, never before the first attempt.
                    if (isError) Thread.Sleep(HEALTH_CHECK_RETRY_INTERVAL);
                    cnt++;

                    try
                    {
                        this._svc.ICVCheckConnection();
                        isError = false;
                    }
                    catch (Exception e)
                    {
                        ApfwLogger.Trace("connectionHealthCheck : TryCnt[{0}], ex={1}",
                                cnt,
                                e.Message
                        );
                        isError = true;
                        // continue jumps to the while condition, so the retry limit is still
                        // checked; the break below is reached only after a successful call.
                        continue;
                    }
                    break;
                } while (cnt <= HEALTH_CHECK_RETRY_MAX);
            }

            return !isError;
        }

        /// <summary>
        /// The Elapsed handler is attached whenever a stopped timer is started. The idle clock is
        /// reset on every start so the first check waits a full interval.
        /// </summary>
        private void connCheckTimerStart()
        {
            // The timer is created once per instance and reused over later starts and stops; its
            // interval is taken from healthCheckInterval at creation.
            if (this.connCheckTimer == null)
            {
                this.connCheckTimer = new System.Timers.Timer();
                this.connCheckTimer.AutoReset = true;
                this.connCheckTimer.Interval = healthCheckInterval;
                this.connCheckTimer.Elapsed += new System.Timers.ElapsedEventHandler(connCheckTimer_Elapsed);
            }
            if (!this.connCheckTimer.Enabled)
            {
                // Removing before adding leaves exactly one subscription even if the handler is
                // already attached, because delegates built from the same instance method on the
                // same object compare equal.
                this.connCheckTimer.Elapsed -= new System.Timers.ElapsedEventHandler(connCheckTimer_Elapsed);
                this.connCheckTimer.Elapsed += new System.Timers.ElapsedEventHandler(connCheckTimer_Elapsed);
                this.connCheckTimer.Start();
            }

            // The clock is reset even when the timer was already running, so a repeated start also
            // postpones the next probe.
            connCheckTimerReset();
        }

        private void connCheckTimerStop()
        {
            if (this.connCheckTimer != null)
            {
                // Stop alone does not cancel a tick already running on a pool thread; that tick
                // can still probe and restart the timer.
                this.connCheckTimer.Stop();
                // The handler is detached here and attached again by connCheckTimerStart.
                this.connCheckTimer.Elapsed -= new System.Timers.ElapsedEventHandler(connCheckTimer_Elapsed);
            }
        }

        private void connCheckTimerReset()
        {
            // Uses system uptime rather than wall-clock time, so changes to the clock do not
            // trigger or delay probes.
            this.lastConnCheckUpTime = ICVApplication.GetSystemUpTime();
        }
        #endregion

        #region IICVProcessService (Reserved API)
        public event Lorvolin.PRIVATRA.ICV.APFW.ICVServiceCallHandler OnServiceCall;

        // APF内部から呼び出すためのメソッドです
        internal void CallOnServiceCall(ICVProcessServiceEventArgs args)
        {
            if (this.OnServiceCall != null)
            {
                this.OnServiceCall(args);
            }
        }

        /// <summary>
        /// Variant with defaults: probing is on exactly when the peer is not NTF, and this process
        /// always announces itself to the peer.
        /// </summary>
        public void StartPS(string uniqueId, bool isNTF)
        {
            bool isConnectionCheckStart = !isNTF;
            StartService(isConnectionCheckStart, true, isNTF);
        }

        public void StartPS(string uniqueId, bool isConnectionCheckStart, bool sendStartService, bool isNTF)
        {
            StartService(isConnectionCheckStart, sendStartService, isNTF);
        }

        public void StartPS(string uniqueID, bool isConnectionCheckStart, bool sendStartService, bool isNTF, string host)
        {
            UriBuilder ub = new UriBuilder(this.ServiceAddress);
            ub.Host = host;
            this.ServiceAddress = ub.Uri.AbsoluteUri;
            StartService(isConnectionCheckStart, sendStartService, isNTF);
        }

        public void StopPS()
        {
            StopService(true);
        }

        public object SendReq(object sendData, string appIfname, string appApiName, ulong msgSeqNo)
        {
            return SendRequest(sendData, appIfname, appApiName, msgSeqNo);
        }

        public void SendReqOneWay(object sendData, string appIfname, string appApiName, ulong msgSeqNo)
        {
            SendRequestOneWay(sendData, appIfname, appApiName, msgSeqNo);
        }

        public Stream SendReqBinary(object sendData, string appIfname, string appApiName, ulong msgSeqNo)
        {
            return SendRequestBinary(sendData, appIfname, appApiName, msgSeqNo);
        }

        /// <summary>
        /// Stored and returned for callers only; nothing in this class reads it.
        /// </summary>
        private object HandlerClassObject { get; set; }

        public void SetHandlerClassObject(object handlerClassObject)
        {
            this.HandlerClassObject = handlerClassObject;
        }

        public object GetHandlerClassObject()
        {
            return this.HandlerClassObject;
        }

        /// <summary>
        /// Like HandlerClassObject, only stored and returned here.
        /// </summary>
        private bool AppExitNotCall { get; set; }

        public void SetAppExitNotCall(bool appExitNotCall)
        {
            this.AppExitNotCall = appExitNotCall;
        }

        public bool GetAppExitNotCall()
        {
            return this.AppExitNotCall;
        }


        public bool isProcessServiceStarted()
        {
            return (this._svc != null);
        }

        /// <summary>
        /// A channel-based link has no process of its own to watch, so this always reports false.
        /// </summary>
        public bool isProcessAborted()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Opens the channel when none is open; a second call while connected only logs a warning,
        /// so its arguments are ignored.
        /// </summary>
        internal void StartService(bool isConnectionCheckStart, bool isSendStartService, bool isNTF)
        {
            if (this._svc != null)
            {
                this.ApfwLogger.Warn("StartService : Already Started.");
                return;
            }

            try
            {
                this.ApfwLogger.Trace("StartService : ServiceAddress={0}", this.ServiceAddress);

                // The factory is kept across calls until StopService or a failed start closes it
                // and sets it to null, after which a fresh one is built.
                if (this.svcChFactory == null)
                {
                    this.svcChFactory = new ChannelFactory<IICVServiceContract>(new System.ServiceModel.Description.ServiceEndpoint(System.ServiceModel.Description.ContractDescription.GetContract(typeof(IICVServiceContract))));
                }

                // The binding follows the address prefix, compared case-sensitively; an address
                // matching none of the four prefixes leaves the factory's endpoint without a
                // binding set here.
                if (this.ServiceAddress.StartsWith("net.pipe://"))
                {
                    NetNamedPipeBinding pipeBinding = new NetNamedPipeBinding();
                    // Named-pipe limits: 20971520 bytes is 20 MiB for buffers, messages and
                    // strings, and sends time out after five minutes.
                    pipeBinding.MaxBufferSize = 20971520;
                    pipeBinding.MaxReceivedMessageSize = 20971520;
                    pipeBinding.ReaderQuotas.MaxStringContentLength = 20971520;
                    pipeBinding.ReaderQuotas.MaxNameTableCharCount = 20971520;
                    pipeBinding.SendTimeout = new TimeSpan(0, 0, 5 * 60);
                    this.svcChFactory.Endpoint.Binding = pipeBinding;
                }
                else if (this.ServiceAddress.StartsWith("net.tcp://"))
                {
                    NetTcpBinding tcpBinding = new NetTcpBinding();
                    // TCP limits: 1073741824 is 1 GiB and 100000000 is 100 MB in decimal; the
                    // reliable session is enabled and sends time out after five minutes.
                    tcpBinding.MaxBufferPoolSize = 1073741824;
                    tcpBinding.MaxBufferSize = 100000000;
                    tcpBinding.MaxReceivedMessageSize = 100000000;
                    tcpBinding.ReaderQuotas.MaxStringContentLength = 1073741824;
                    tcpBinding.ReaderQuotas.MaxArrayLength = 1073741824;
                    tcpBinding.ReaderQuotas.MaxBytesPerRead = 1073741824;
                    tcpBinding.ReaderQuotas.MaxNameTableCharCount = 1073741824;
                    tcpBinding.ListenBacklog = 100;
                    tcpBinding.MaxConnections = 100;
                    tcpBinding.ReliableSession.Enabled = true;
                    tcpBinding.SendTimeout = new TimeSpan(0, 0, 5 * 60);
                    this.svcChFactory.Endpoint.Binding = tcpBinding;
                }
                else if (this.ServiceAddress.StartsWith("http://"))
                {
                    BasicHttpBinding httpBinding = new BasicHttpBinding();
                    // Streamed transfer lets ICVServieCallBynaryTwoWay return a Stream that is
                    // read as it arrives; messages may be up to 2147483648 bytes (2 GiB) and sends
                    // time out after 15 minutes.
                    httpBinding.TransferMode = TransferMode.Streamed;
                    httpBinding.MaxBufferPoolSize = 1073741824;
                    httpBinding.MaxBufferSize = 1073741824;
                    httpBinding.MaxReceivedMessageSize = 2147483648;
                    httpBinding.ReaderQuotas.MaxStringContentLength = 1073741824;
                    httpBinding.ReaderQuotas.MaxArrayLength = 1073741824;
                    httpBinding.ReaderQuotas.MaxBytesPerRead = 1073741824;
                    httpBinding.ReaderQuotas.MaxNameTableCharCount = 1073741824;
                    httpBinding.SendTimeout = new TimeSpan(0, 15, 0);
                    this.svcChFactory.Endpoint.Binding = httpBinding;
                }
                else if (this.ServiceAddress.StartsWith("https://"))
                {
                    BasicHttpBinding httpBinding = new BasicHttpBinding();
                    httpBinding.TransferMode = TransferMode.Streamed;
                    httpBinding.MaxBufferPoolSize = 1073741824;
                    httpBinding.MaxBufferSize = 1073741824;
                    httpBinding.MaxReceivedMessageSize = 2147483648;
                    httpBinding.ReaderQuotas.MaxStringContentLength = 1073741824;
                    httpBinding.ReaderQuotas.MaxArrayLength = 1073741824;
                    httpBinding.ReaderQuotas.MaxBytesPerRead = 1073741824;
                    httpBinding.ReaderQuotas.MaxNameTableCharCount = 1073741824;
                    httpBinding.SendTimeout = new TimeSpan(0, 15, 0);
                    // Same settings as plain HTTP, plus transport security so the channel uses
                    // TLS.
                    httpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                    this.svcChFactory.Endpoint.Binding = httpBinding;
                }

                this.svcChFactory.Endpoint.Contract.ContractType = typeof(IICVServiceContract);
                this.svcChFactory.Endpoint.Address = new EndpointAddress(this.ServiceAddress);
                // The Faulted handler is attached right after creation and before ICVStartService,
                // so a fault during the announcement already triggers a reconnect.
                this._svc = this.svcChFactory.CreateChannel();
                ((IClientChannel)this._svc).Faulted += new EventHandler(InnerChannel_Faulted);

                if (isSendStartService)
                {
                    // Announces this process's ID and callback address to the peer before any
                    // requests are sent.
                    WithoutSyncContext(() => this._svc.ICVStartService(this.MyUniqueID, this.MyServiceAddress));
                }
                if (isConnectionCheckStart)
                {
                    this.connCheckTimerStart();
                }

                // The flags are stored only after every step above succeeded, so a reconnect
                // repeats the last start that worked.
                this.isConnectionCheckStart = isConnectionCheckStart;
                this.isSendStartService = isSendStartService;
                this.isNTF = isNTF;
            }
            catch (Exception e)
            {
                // A peer that is not listening yet is logged at trace level only; any other
                // failure is logged as an error.
                if (e is EndpointNotFoundException)
                {
                    this.ApfwLogger.Trace("StartService : Failed. exMsg={0}", e.Message);
                }
                else
                {
                    this.ApfwLogger.Error(e, "StartService : Failed. exMsg={0}", e.Message);
                }

                // Cleanup leaves the object as if never started, so _svc is null and the factory
                // is closed, and a later StartService begins from scratch; the exception is then
                // passed on to the caller.
                if (this._svc != null)
                    ((IClientChannel)this._svc).Faulted -= new EventHandler(InnerChannel_Faulted);

                this._svc = null;

                if (this.svcChFactory != null)
                {
                    try
                    {
                        this.svcChFactory.Close();
                    }
                    catch { }

                    this.svcChFactory = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// Raised by WCF on whichever thread saw the fault; starting at most one live background
        /// thread keeps repeated Faulted events from racing several reconnects.
        /// </summary>
        void InnerChannel_Faulted(object sender, EventArgs e)
        {
            if ((this.t == null) ||
                ((this.t != null) && (!this.t.IsAlive))
                )
            {
                this.t = new Thread(ReconnectThreadHandler);
                this.t.IsBackground = true;
                this.t.Start();
            }
        }

        /// <summary>
        /// Repeats the stop/start cycle, swallowing errors, until one StartService succeeds or a
        /// deliberate stop is made.
        /// StopService(false) is used so that isStopProcessing is not set to true.
        /// </summary>
        private void ReconnectThreadHandler()
        {
            // A failed StartService throws into the empty catch and the loop tries again at once,
            // with no pause between attempts.
            while (true) 
            {
                try
                {
                    this.ApfwLogger.Trace("[1]Channelstate faulted. reconnecting...");

                    // Checked on every pass, so a StopPS made while reconnecting ends the loop
                    // after the current attempt.
                    if (!this.isStopProcessing)
                    {
                        this.ApfwLogger.Trace("[2]Channelstate faulted. reconnecting...");

                        StopService(false);

                        this.ApfwLogger.Trace("[3]Channelstate faulted. reconnecting...");

                        StartService(isConnectionCheckStart, isSendStartService, isNTF);

                        this.ApfwLogger.Trace("[4]Channelstate faulted. reconnecting...");

                        break;
                    }
                    else
                    {
                        break;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// isStopCall true marks a stop requested by the owner, which also ends a running reconnect
        /// loop; false is used by the reconnect thread and leaves the flag false.
        /// </summary>
        internal void StopService(bool isStopCall)
        {
            this.isStopProcessing = isStopCall;
            // The probe timer is stopped first so it cannot probe the channel while it is torn
            // down.
            this.connCheckTimerStop();

            try
            {
                if (this._svc != null)
                {
                    CommunicationState state = ((IClientChannel)this._svc).State;
                    this.ApfwLogger.Trace("StopService : State={0}", state);

                    ((IClientChannel)this._svc).Abort();
                    ((IClientChannel)this._svc).Faulted -= new EventHandler(InnerChannel_Faulted);
                }
            }
            catch (Exception e)
            {
                this.ApfwLogger.Debug(e, "StopService : Failed. exMsg={0}", e.Message);
            }
            finally
            {
                // Done in finally so that _svc is null and the factory closed even when reading
                // the state or aborting throws.
                this._svc = null;

                if (this.svcChFactory != null)
                {
                    try
                    {
                        this.svcChFactory.Close();
                    }
                    catch { }

                    this.svcChFactory = null;
                }
            }
        }

        /// <summary>
        /// Sends one user-data request and waits for the peer's ReturnObject; errors are logged by
        /// type together with the request and passed on to the caller.
        /// </summary>
        internal object SendRequest(object sendData, string appIfname, string appApiName, ulong msgSeqNo)
        {
            object ret = null;

            // The envelope always carries this process's own ID and address as caller, with
            // request type UserData.
            lock (this.lockObject)
            {
                ICVDataContract inData = new ICVDataContract();
                inData.MsgSeqNo = msgSeqNo;
                inData.CallerUniqueID = this.MyUniqueID;
                inData.CallerServiceAddress = this.MyServiceAddress;
                inData.RequestType = ICVDataType.UserData;
                inData.RequestData = sendData;
                inData.AppIFName = appIfname;
                inData.AppAPIName = appApiName;

                try
                {
                    ICVResponseData outData = null;
                    // When no channel is open, _svc is null and this line raises
                    // NullReferenceException, which is logged by its own catch below.
                    WithoutSyncContext(() => outData = this._svc.ICVServiceCall(inData));

                    // Only a completed call resets the idle clock, so a failed call does not
                    // postpone the next probe.
                    connCheckTimerReset();

                    if (outData == null)
                    {
                        // A null response counts as a failure; being a plain Exception, it reaches
                        // the last catch.
                        throw new Exception("ICVServiceCall response is null.");
                    }
                    if (outData.ExceptionInfo != null)
                    {
                        // An exception raised on the peer's side returns inside the response and
                        // is raised here again as ICVApplicationException.
                        throw new ICVApplicationException(outData.ExceptionInfo);
                    }

                    ret = outData.ReturnObject;

                }
                catch (ICVApplicationException e)
                {
                    EndpointAddress epAdrs = null;
                    try
                    {
                        // The factory can be null after a concurrent StopService, so reading the
                        // address is guarded and the log then shows an empty address.
                        epAdrs = this.svcChFactory.Endpoint.Address;
                    }
                    catch{}
                    this.ApfwLogger.Error(e, "{0}-SendRequest<{1}> : Failed. AppExMsg={2}, epAdrs={3}, RequestMsg={4}",
                                            appApiName,
                                            msgSeqNo,
                                            e.Message,
                                            epAdrs,
                                            sendData);
                    throw e;
                }
                catch (CommunicationObjectFaultedException e)
                {
                    EndpointAddress epAdrs = null;
                    try
                    {
                        epAdrs = this.svcChFactory.Endpoint.Address;
                    }
                    catch{}
                    this.ApfwLogger.Error("{0}-SendRequest<{1}> : Failed. exType={2}, exMsg={3}, epAdrs={4}, RequestMsg={5}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            epAdrs,
                                            sendData);
                    throw e;
                }
                catch (CommunicationObjectAbortedException e)
                {
                    EndpointAddress epAdrs = null;
                    try
                    {
                        epAdrs = this.svcChFactory.Endpoint.Address;
                    }
                    catch{}
                    this.ApfwLogger.Error("{0}-SendRequest<{1}> : Failed. exType={2}, exMsg={3}, epAdrs={4}, RequestMsg={5}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            epAdrs,
                                            sendData);
                    throw e;
                }
                catch (EndpointNotFoundException e)
                {
                    EndpointAddress epAdrs = null;
                    try
                    {
                        epAdrs = this.svcChFactory.Endpoint.Address;
                    }
                    catch{}
                    this.ApfwLogger.Error("{0}-SendRequest<{1}> : Failed. exType={2}, exMsg={3}, epAdrs={4}, RequestMsg={5}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            epAdrs,
                                            sendData);
                    throw e;
                }
                catch (CommunicationException e)
                {
                    EndpointAddress epAdrs = null;
                    try
                    {
                        epAdrs = this.svcChFactory.Endpoint.Address;
                    }
                    catch{}
                    this.ApfwLogger.Error("{0}-SendRequest<{1}> : Failed. exType={2}, exMsg={3}, epAdrs={4}, RequestMsg={5}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            epAdrs,
                                            sendData);
                    throw e;
                }
                catch (NullReferenceException e)
                {
                    this.ApfwLogger.Error("{0}-SendRequest<{1}> : Failed. exType={2}, exMsg={3}, RequestMsg={4}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            sendData);
                    throw e;
                }
                catch (ObjectDisposedException e)
                {
                    this.ApfwLogger.Error("{0}-SendRequest<{1}> : Failed. exType={2}, exMsg={3}, RequestMsg={4}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            sendData);
                    throw e;
                }
                catch (Exception e)
                {
                    this.ApfwLogger.Error(e, "{0}-SendRequest<{1}> : Failed. exType={2}, exMsg={3}, RequestMsg={4}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            sendData);
                    throw e;
                }
            }

            return ret;
        }

        /// <summary>
        /// Like SendRequest but waits for no reply, so failures of the peer's own processing do not
        /// come back here.
        /// </summary>
        internal void SendRequestOneWay(object sendData, string appIfname, string appApiName, ulong msgSeqNo)
        {
            lock (this.lockObject)
            {
                ICVDataContract inData = new ICVDataContract();
                inData.MsgSeqNo = msgSeqNo;
                inData.CallerUniqueID = this.MyUniqueID;
                inData.CallerServiceAddress = this.MyServiceAddress;
                inData.RequestType = ICVDataType.UserData;
                inData.RequestData = sendData;
                inData.AppIFName = appIfname;
                inData.AppAPIName = appApiName;

                try
                {
                    WithoutSyncContext(() => this._svc.ICVServiceCallOneWay(inData));
                    connCheckTimerReset();
                }
                catch (CommunicationException e)
                {
                    this.ApfwLogger.Error("{0}-SendRequestOneWay<{1}> : Failed. exType={2}, exMsg={3}, RequestMsg={4}",
                                            appApiName,
                                            msgSeqNo,
                                            e.GetType().Name,
                                            e.Message,
                                            sendData);
                    throw e;
                }
                catch (Exception e)
                {
                    this.ApfwLogger.Error(e, "{0}-SendRequestOneWay<{1}> : Failed. exMsg={2}, RequestMsg={3}",
                                            appApiName,
                                            msgSeqNo,
                                            e.Message,
                                            sendData);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns the peer's reply as a Stream; over the streamed HTTP bindings the caller reads
        /// the data as it arrives, after the lock has been released.
        /// </summary>
        internal Stream SendRequestBinary(object sendData, string appIfname, string appApiName, ulong msgSeqNo)
        {
            Stream ret = null;

            lock (this.lockObject)
            {
                ICVDataContract inData = new ICVDataContract();
                inData.MsgSeqNo = msgSeqNo;
                inData.CallerUniqueID = this.MyUniqueID;
                inData.CallerServiceAddress = this.MyServiceAddress;
                inData.RequestType = ICVDataType.UserData;
                inData.RequestData = sendData;
                inData.AppIFName = appIfname;
                inData.AppAPIName = appApiName;

                try
                {
                    Stream outData = null;
                    // Unlike SendRequest there is no null check or ExceptionInfo check here, so a
                    // null stream is returned to the caller as it is.
                    WithoutSyncContext(() => outData = this._svc.ICVServieCallBynaryTwoWay(inData));
                    connCheckTimerReset();

                    ret = outData;
                }
                catch (CommunicationObjectAbortedException e)
                {
                    this.ApfwLogger.Error("{0}-SendRequest<{1}> : Failed. AppExMsg={2}",
                                            appApiName,
                                            msgSeqNo,
                                            e.Message);
                    throw e;
                }
                catch (ICVApplicationException e)
                {
                    this.ApfwLogger.Error(e, "{0}-SendRequest<{1}> : Failed. AppExMsg={2}",
                                            appApiName,
                                            msgSeqNo,
                                            e.Message);
                    throw e;
                }
                catch (Exception e)
                {
                    this.ApfwLogger.Error(e, "{0}-SendRequest<{1}> : Failed. exMsg={2}",
                                            appApiName,
                                            msgSeqNo,
                                            e.Message);
                    throw e;
                }
            }

            return ret;
        }

        /// <summary>
        /// Tells the peer that this process stops; it takes no lock and does nothing but log when
        /// no channel is open.
        /// </summary>
        internal void SendStopProcessService()
        {
            if (this._svc != null)
            {
                WithoutSyncContext(() => this._svc.ICVStopProcessService(this.MyUniqueID, this.MyServiceAddress));
            }
            else
            {
                this.ApfwLogger.Warn("SendStopProcessService[******] this._svc is null. ");
            }
        }

        /// <summary>
        /// Under Mono the HTTP channel completes a call through the caller's SynchronizationContext:
        /// called from the UI thread (the ActiveX process's start, its player events and its end),
        /// it would wait on itself for ever, so every call on the channel runs without it.
        /// </summary>
        private static void WithoutSyncContext(Action call)
        {
            // The caller's context is kept so the finally block can put it back even when the call
            // throws.
            SynchronizationContext callerContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(callerContext);
            }
        }

        /// <summary>
        /// Sends the new log file name to the peer when a channel is open and silently does nothing
        /// otherwise.
        /// </summary>
        internal void NotifyRollingLogFileName(string pSyncLogFileName)
        {
            if (this._svc != null)
            {
                _svc.ICVNotifyRollingLogFileName(pSyncLogFileName);
            }
        }

        public bool IsCreatedChannel()
        {
            if (this._svc != null)
            {
                return true;
            }
            return false;
        }
    }
    #endregion
}
