using System;
using System.Net;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// The server's HTTP listener on the HTTP port of the network setting (run by the
    /// BESHttpServer helper process). It answers every request; no page is served, so each answer
    /// is 404 Not Found.
    /// </summary>
    internal class HttpServer : IHttpServer, IDisposable
    {
        private HttpListener listener;
        private Thread thread;

        public BesErrorID Start(int httpPort)
        {
            if (listener != null) { return BesErrorID.ErrorGenericBusy; }
            try
            {
                listener = new HttpListener();
                listener.Prefixes.Add(string.Format("http://+:{0}/", httpPort));
                listener.Start();
                thread = new Thread(Listen);
                thread.IsBackground = true;
                thread.Name = "BES HTTP server";
                thread.Start();
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
                listener = null;
                return BesErrorID.ErrorGenericCreate;
            }
        }

        public BesErrorID Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
            if (thread != null)
            {
                thread.Join(1000);
                thread = null;
            }
            return BesErrorID.ErrorSuccess;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Listen()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                try
                {
                    HttpListenerContext context = l.GetContext();
                    context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                    context.Response.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }
    }
}
