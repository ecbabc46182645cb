/*
 * Hosts the process service as one WCF service instance and turns each incoming contract call into
 * an event. StartService records the calling thread's SynchronizationContext, builds a ServiceHost
 * around this object with a binding chosen from the address scheme, and opens it; StopService
 * closes it. Each user request goes through RaiseServiceCall, which copies the ICVDataContract
 * into ICVProcessServiceEventArgs and runs OnICVServiceCall on the recorded context when there is
 * one. The handler's ResponseData becomes the reply. Start, stop and log-name notices go straight
 * to their own events on the WCF thread.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// プロセスサービスのホスト(WCF)。受信した要求をイベントで通知する。
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class ICVServiceInvokerHost : IICVServiceContract
    {
        /// <summary>
        /// Null before StartService and after StopService; StopService returns early on null, so a
        /// second call does nothing.
        /// </summary>
        private ServiceHost host = null;
        /// <summary>The synchronization context of the thread that started the host (WCF's UseSynchronizationContext, which Mono ignores)</summary>
        private System.Threading.SynchronizationContext syncContext = null;

        /// <summary>
        /// Serves as the listening address and as the input to CreateBinding, so its scheme decides
        /// the transport.
        /// </summary>
        internal string ServiceAddress { get; private set; }
        internal string CertificatePath { get; private set; }

        /// <summary>サービス呼び出し(ユーザーデータ)受信</summary>
        internal event ICVServiceCallHandler OnICVServiceCall;
        /// <summary>相手プロセスのサービス開始通知受信(ユニークID、サービスアドレス)</summary>
        internal event Action<string, string> OnICVStartService;
        /// <summary>相手プロセスのサービス停止通知受信(ユニークID、サービスアドレス)</summary>
        internal event Action<string, string> OnICVStopProcessService;
        /// <summary>PSyncログファイル名の変更通知受信</summary>
        internal event Action<string> OnICVNotifyRollingLogFileName;

        /// <summary>
        /// Only stores the two values; nothing listens until StartService.
        /// </summary>
        internal ICVServiceInvokerHost(string address, string certPath)
        {
            this.ServiceAddress = address;
            this.CertificatePath = certPath;
        }

        /// <summary>
        /// サービスを開始する
        /// </summary>
        /// <param name="isNTF">通知用ホストか否か</param>
        /// <param name="multiple">複数のプロセスから通信するか否か(falseなら要求を1件ずつ処理する)</param>
        internal void StartService(bool isNTF, bool multiple)
        {
            // Taken before the host opens, because calls arrive on WCF worker threads. It is null
            // when StartService runs on a thread without a context, and handlers then run on the
            // worker thread itself.
            this.syncContext = System.Threading.SynchronizationContext.Current;
            // Passing an instance to ServiceHost requires InstanceContextMode.Single, which the
            // class attribute sets, so every call reaches this object and its events.
            this.host = new ServiceHost(this);
            ServiceBehaviorAttribute behavior = this.host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            // Overrides the attribute's Multiple per host: with multiple false, WCF lets one call
            // into the instance at a time and the rest wait.
            behavior.ConcurrencyMode = multiple ? ConcurrencyMode.Multiple : ConcurrencyMode.Single;
            // The endpoint is the only listener: no help page on a default address.
            ServiceDebugBehavior debug = this.host.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debug != null)
            {
                debug.HttpHelpPageEnabled = false;
                debug.HttpsHelpPageEnabled = false;
            }
            // The binding is derived from the same address string, so the transport follows the
            // scheme.
            this.host.AddServiceEndpoint(typeof(IICVServiceContract), CreateBinding(this.ServiceAddress), this.ServiceAddress);
            // If Open throws, host stays assigned, so a later StopService still closes or aborts
            // it.
            this.host.Open();
        }

        /// <summary>
        /// サービスを停止する
        /// </summary>
        internal void StopService()
        {
            if (this.host == null)
            {
                return;
            }
            try
            {
                // Waits up to five seconds for calls in progress. A timeout or a faulted host
                // throws, and Abort then tears the host down at once.
                this.host.Close(TimeSpan.FromSeconds(5));
            }
            catch
            {
                this.host.Abort();
            }
            this.host = null;
        }

        /// <summary>
        /// アドレスのスキームからバインディングを作成する(ICVServiceInvokerClientと同じ設定)
        /// </summary>
        internal static Binding CreateBinding(string address)
        {
            // Prefixes are matched case-sensitively with StartsWith; any address that is not
            // net.pipe or net.tcp falls through to the HTTP binding.
            if (address.StartsWith("net.pipe://"))
            {
                NetNamedPipeBinding pipeBinding = new NetNamedPipeBinding();
                // The pipe limits are 20 MB (20971520 = 20 × 1048576 bytes). With buffered
                // transfer, WCF requires MaxBufferSize to equal MaxReceivedMessageSize.
                pipeBinding.MaxBufferSize = 20971520;
                pipeBinding.MaxReceivedMessageSize = 20971520;
                pipeBinding.ReaderQuotas.MaxStringContentLength = 20971520;
                pipeBinding.ReaderQuotas.MaxNameTableCharCount = 20971520;
                return pipeBinding;
            }
            if (address.StartsWith("net.tcp://"))
            {
                NetTcpBinding tcpBinding = new NetTcpBinding();
                // The TCP limits are 1 GiB (1073741824 = 2^30 bytes).
                tcpBinding.MaxBufferPoolSize = 1073741824;
                tcpBinding.MaxBufferSize = 1073741824;
                tcpBinding.MaxReceivedMessageSize = 1073741824;
                tcpBinding.ReaderQuotas.MaxStringContentLength = 1073741824;
                tcpBinding.ReaderQuotas.MaxArrayLength = 1073741824;
                tcpBinding.ReaderQuotas.MaxBytesPerRead = 1073741824;
                tcpBinding.ReaderQuotas.MaxNameTableCharCount = 1073741824;
                tcpBinding.ListenBacklog = 100;
                tcpBinding.MaxConnections = 100;
                // Reliable sessions give ordered, acknowledged delivery on the TCP channel.
                tcpBinding.ReliableSession.Enabled = true;
                // The host listens only on the address's own host name (localhost), not on every address.
                tcpBinding.HostNameComparisonMode = HostNameComparisonMode.Exact;
                return tcpBinding;
            }
            BasicHttpBinding httpBinding = new BasicHttpBinding();
            // Streamed transfer lets ICVServieCallBynaryTwoWay return a Stream without buffering
            // it whole. Only headers are buffered, so MaxReceivedMessageSize may be 2 GiB
            // (2147483648, which needs a long) while MaxBufferSize stays 1 GiB.
            httpBinding.TransferMode = TransferMode.Streamed;
            httpBinding.MaxBufferPoolSize = 1073741824;
            httpBinding.MaxBufferSize = 1073741824;
            httpBinding.MaxReceivedMessageSize = 2147483648;
            httpBinding.ReaderQuotas.MaxStringContentLength = 1073741824;
            httpBinding.ReaderQuotas.MaxArrayLength = 1073741824;
            httpBinding.ReaderQuotas.MaxBytesPerRead = 1073741824;
            httpBinding.ReaderQuotas.MaxNameTableCharCount = 1073741824;
            httpBinding.HostNameComparisonMode = HostNameComparisonMode.Exact;
            // Only an https prefix turns on transport security; plain http keeps the binding's
            // default of no security.
            if (address.StartsWith("https://"))
            {
                httpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            return httpBinding;
        }

        #region IICVServiceContract

        /// <summary>
        /// Does nothing; the caller learns that the host is reachable when the call completes
        /// without a fault.
        /// </summary>
        public void ICVCheckConnection()
        {
        }

        public void ICVStartService(string uniqueID, string serviceAddress)
        {
            if (OnICVStartService != null)
            {
                OnICVStartService(uniqueID, serviceAddress);
            }
        }

        public void ICVStopProcessService(string uniqueID, string serviceAddress)
        {
            if (OnICVStopProcessService != null)
            {
                OnICVStopProcessService(uniqueID, serviceAddress);
            }
        }

        /// <summary>
        /// A handler exception is returned as text in ExceptionInfo rather than as a WCF fault, and
        /// ReturnObject then stays null.
        /// </summary>
        public ICVResponseData ICVServiceCall(ICVDataContract data)
        {
            ICVResponseData res = new ICVResponseData();
            try
            {
                res.ReturnObject = RaiseServiceCall(data).ResponseData;
            }
            catch (Exception ex)
            {
                // A handler run through syncContext.Send may throw wrapped in a
                // TargetInvocationException. Unwrapping gives, for example,
                // "System.InvalidOperationException: text" instead of the wrapper's message.
                Exception inner = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                res.ExceptionInfo = inner.GetType().FullName + ": " + inner.Message;
            }
            return res;
        }

        /// <summary>
        /// A one-way caller receives no reply, so failures can only be logged here.
        /// </summary>
        public void ICVServiceCallOneWay(ICVDataContract data)
        {
            try
            {
                RaiseServiceCall(data);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "ICVServiceCallOneWay<{0}> : Failed. {1}", data.MsgSeqNo, data.AppAPIName);
            }
        }

        public Stream ICVServieCallBynaryTwoWay(ICVDataContract data)
        {
            // Unlike ICVServiceCall, exceptions reach WCF. The handler must leave a Stream or null
            // in ResponseData; any other type throws InvalidCastException.
            return (Stream)RaiseServiceCall(data).ResponseData;
        }

        public void ICVNotifyRollingLogFileName(string pSyncLogFileName)
        {
            if (OnICVNotifyRollingLogFileName != null)
            {
                OnICVNotifyRollingLogFileName(pSyncLogFileName);
            }
        }

        #endregion

        /// <summary>
        /// Shared by all three request operations. It returns the args instance the handler filled,
        /// so ResponseData is whatever the handler left there, or null when no handler is attached.
        /// </summary>
        private ICVProcessServiceEventArgs RaiseServiceCall(ICVDataContract data)
        {
            ICVProcessServiceEventArgs args = new ICVProcessServiceEventArgs();
            args.CallerUniqueID = data.CallerUniqueID;
            args.CallerServiceAddress = data.CallerServiceAddress;
            args.RequestType = data.RequestType;
            args.RequestData = data.RequestData;
            args.AppIFName = data.AppIFName;
            args.AppAPIName = data.AppAPIName;
            args.MsgSeqNo = data.MsgSeqNo;
            if (OnICVServiceCall != null)
            {
                // Requests run on the thread that started the host when it has a context (the ActiveX process's UI thread).
                if (this.syncContext != null)
                {
                    // Send blocks the WCF thread until the handler finishes on the recorded
                    // context, so ResponseData is complete when args is returned, and a handler
                    // exception comes back to this thread.
                    this.syncContext.Send(state => OnICVServiceCall(args), null);
                }
                else
                {
                    OnICVServiceCall(args);
                }
            }
            return args;
        }
    }
}
