/*
 * Receives the Upload Agent's upload events for one body-worn camera and re-raises them as .NET
 * events. The constructor opens a callback host at once, under a path ending in the camera's IP
 * address. If OpenCallbackHost returns null, the object still exists but no event ever fires.
 * Every contract operation is one-way, so the agent gets no answer and does not learn whether a
 * handler ran. Dispose aborts the host, and that ends delivery.
 */
using System;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Events;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Events
{
    /// <summary>
    /// What the Upload Agent calls to report the progress of a body-worn camera upload.
    /// </summary>
    [ServiceContract(Namespace = UpAgentEndpoint.ContractNamespace)]
    public interface IUploadEventSubscriber
    {
        [OperationContract(IsOneWay = true)]
        void OnFileDownloadStarted(UploadEventArgs e);
        [OperationContract(IsOneWay = true)]
        void OnFileDownloadFinished(UploadEventArgs e);
        [OperationContract(IsOneWay = true)]
        void OnContentsDownloadFinished(UploadEventArgs e);
        [OperationContract(IsOneWay = true)]
        void OnUnknownFileDownloadStarted(UploadEventArgs e);
        [OperationContract(IsOneWay = true)]
        void OnUnknownFileDownloadFinished(UploadEventArgs e);
        [OperationContract(IsOneWay = true)]
        void OnDisconnected(DisconnectedEventArgs e);
    }

    /// <summary>
    /// Receives the upload events of one body-worn camera from the Upload Agent and raises them
    /// as .NET events.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UploadEventSubscriberWrapper : IUploadEventSubscriber, IDisposable
    {
        /// <summary>
        /// Null after Dispose or when the host could not be opened; event subscriptions are not
        /// cleared by either.
        /// </summary>
        private ServiceHost host;

        /// <summary>
        /// These are raised on WCF worker threads, possibly in parallel, because the single
        /// instance allows concurrent calls. A handler that touches a window must marshal to that
        /// window's thread.
        /// </summary>
        public event EventHandler<UploadEventArgs> FileDownloadStarted;
        public event EventHandler<UploadEventArgs> FileDownloadFinished;
        public event EventHandler<UploadEventArgs> ContentsDownloadFinished;
        public event EventHandler<UploadEventArgs> UnknownFileDownloadStarted;
        public event EventHandler<UploadEventArgs> UnknownFileDownloadFinished;
        public event EventHandler<DisconnectedEventArgs> Disconnected;

        public UploadEventSubscriberWrapper(string ipAddress)
        {
            host = UpAgentEndpoint.OpenCallbackHost(this, typeof(IUploadEventSubscriber), "UploadEvent", ipAddress);
        }

        public void OnFileDownloadStarted(UploadEventArgs e)
        {
            // Copying the delegate first means that a handler removed on another thread between
            // the null test and the call cannot cause a NullReferenceException; the other On
            // methods use the same pattern.
            EventHandler<UploadEventArgs> h = FileDownloadStarted;
            if (h != null) { h(this, e); }
        }

        public void OnFileDownloadFinished(UploadEventArgs e)
        {
            EventHandler<UploadEventArgs> h = FileDownloadFinished;
            if (h != null) { h(this, e); }
        }

        public void OnContentsDownloadFinished(UploadEventArgs e)
        {
            EventHandler<UploadEventArgs> h = ContentsDownloadFinished;
            if (h != null) { h(this, e); }
        }

        public void OnUnknownFileDownloadStarted(UploadEventArgs e)
        {
            EventHandler<UploadEventArgs> h = UnknownFileDownloadStarted;
            if (h != null) { h(this, e); }
        }

        public void OnUnknownFileDownloadFinished(UploadEventArgs e)
        {
            EventHandler<UploadEventArgs> h = UnknownFileDownloadFinished;
            if (h != null) { h(this, e); }
        }

        public void OnDisconnected(DisconnectedEventArgs e)
        {
            EventHandler<DisconnectedEventArgs> h = Disconnected;
            if (h != null) { h(this, e); }
        }

        public void Dispose()
        {
            if (host != null)
            {
                // Abort drops pending calls at once instead of waiting for them as Close would,
                // and setting host to null makes a second Dispose do nothing.
                host.Abort();
                host = null;
            }
        }
    }
}
