/*
 * Serves files from the local disk over HTTP. Start opens a listener on every host name of the
 * given port and starts a background thread that accepts requests one at a time. Each request goes
 * to the thread pool, where Answer turns the URL path into a file path and streams that file back,
 * with a content type chosen by its extension. Stop closes the listener, which ends the accept
 * loop, and then waits briefly for the thread. A non-null listener field marks a running server.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// The server's HTTP listener on the HTTP port of the network setting (run by the
    /// BESHttpServer helper process). It serves the media files of the MP4 viewer: a GET of
    /// /&lt;UrlEncode(file path)&gt; (as the SDK's GetMP4ViewerStreamFiles builds the URLs) answers
    /// the file, any other request 404 Not Found.
    /// </summary>
    internal class HttpServer : IHttpServer, IDisposable
    {
        private HttpListener listener;
        private Thread thread;

        public BesErrorID Start(int httpPort)
        {
            // A second Start while the server runs is refused, so no second listener is opened on
            // the same port.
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
                // Clearing the field lets a later Start try again.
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
                // The wait is capped at one second. The thread is a background thread, so it
                // cannot keep the process alive.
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
            // The local copy keeps the loop working after Stop sets the field to null. Close then
            // makes IsListening false or makes GetContext throw.
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                try
                {
                    HttpListenerContext context = l.GetContext();
                    // Each request runs on the pool, so a long copy does not hold up accepting the
                    // next request. The context is declared inside the loop, so each closure gets
                    // its own.
                    ThreadPool.QueueUserWorkItem(delegate { Answer(context); });
                }
                catch (Exception)
                {
                    // Any failure ends the loop; this is how Close after Stop ends it.
                    return;
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                // RawUrl starts with "/", and UrlDecode reverses UrlEncode. For example,
                // "/C%3a%5cv%5ca.mp4" gives "C:\v\a.mp4".
                string path = HttpUtility.UrlDecode(context.Request.RawUrl.Substring(1));
                if (context.Request.HttpMethod != "GET" || !File.Exists(path))
                {
                    response.StatusCode = (int)HttpStatusCode.NotFound;
                    return;
                }
                using (FileStream file = File.OpenRead(path))
                {
                    response.ContentType = ContentType(path);
                    // HttpListener sends the headers on the first write, so the length must be set
                    // before the copy starts.
                    response.ContentLength64 = file.Length;
                    file.CopyTo(response.OutputStream);
                }
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputHTTPEventLog(ex.Message, false);
            }
            finally
            {
                // The response is closed on every path, including the 404 return. A failure here
                // is ignored because the client may already be gone.
                try { response.Close(); } catch (Exception) { }
            }
        }

        private static string ContentType(string path)
        {
            // The extension is lower-cased, so ".MP4" also matches. Any other extension is sent as
            // generic binary.
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".mp4": return "video/mp4";
                case ".vtt": return "text/vtt";
                default: return "application/octet-stream";
            }
        }
    }
}
