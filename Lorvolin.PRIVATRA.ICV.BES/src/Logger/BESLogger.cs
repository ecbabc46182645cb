using System.Diagnostics;

namespace Lorvolin.PRIVATRA.ICV.BES.Logger
{
    /// <summary>
    /// Trace log of the BES (errors and warnings beside the event log), written through
    /// System.Diagnostics.Trace to the listeners the host configures.
    /// </summary>
    internal class BESLogger
    {
        private static readonly BESLogger instance = new BESLogger();

        public static BESLogger Instance
        {
            get { return instance; }
        }

        private BESLogger()
        {
        }

        public void Error(string message)
        {
            Trace.TraceError(message);
        }

        public void Warn(string format, params object[] args)
        {
            Trace.TraceWarning(format, args);
        }
    }
}
