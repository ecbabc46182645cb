using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Watches a BEC client during a long transfer: once the client asks to cancel (IsCancel),
    /// the transfer's cancellation token is cancelled.
    /// </summary>
    internal class BESClientMonitor
    {
        /// <summary>How often the client is asked, in milliseconds.</summary>
        private const int CHECK_INTERVAL = 1000;

        private readonly IBESClient besClient;
        private Timer timer;

        public BESClientMonitor(IBESClient besClient)
        {
            this.besClient = besClient;
        }

        public void CancelMonitorStart(CancellationTokenSource tokenSource)
        {
            CancelMonitorStop();
            timer = new Timer(delegate(object state)
            {
                if (besClient.IsCancel())
                {
                    CancelMonitorStop();
                    tokenSource.Cancel();
                }
            }, null, CHECK_INTERVAL, CHECK_INTERVAL);
        }

        public void CancelMonitorStop()
        {
            Timer t = Interlocked.Exchange(ref timer, null);
            if (t != null)
            {
                t.Dispose();
            }
        }
    }
}
