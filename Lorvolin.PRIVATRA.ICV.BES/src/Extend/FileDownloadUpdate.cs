/*
 * Runs a TCP listener that accepts client connections and serves each one with its own Downloading
 * session, kept in a shared list. Init builds the listener connection and decides, from the
 * configured terminals, whether dedicated update and upload connections are allowed. Start wires
 * the caller's handler and begins listening through ListenerHandler, which refuses connections
 * while the process handle count is over a configured limit. Each accepted session reports back
 * through EndMethod, which removes it. Stop closes the listener and all sessions, and any access
 * to the session list is done under a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using System.Net;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal class FileDownloadUpdate : BesDisposable, IFileDownloadUpdate
    {
        /// <summary>
        /// These flags are static, so every instance shares them, and each Init call overwrites
        /// both.
        /// </summary>
        public static bool canUploadConnection = true;
        public static bool canUpdateConnection = true;

        protected string hostName = string.Empty;
        protected ITcpCom com;
        protected int port;
        /// <summary>
        /// The two sizes are multiplied by 1024 when applied to a connection, so the default 32 *
        /// 1024 becomes 33,554,432 bytes and 0x100 becomes 262,144 bytes.
        /// </summary>
        protected int tcpReceiveBufferSize = 32 * 1024;
        protected int dataRecvUnitSize = 0x100;
        /// <summary>
        /// Listener callbacks add to this list and session end callbacks remove from it on other
        /// threads, so every access locks on the list itself.
        /// </summary>
        protected List<Downloading> downList = new List<Downloading>();
        protected UploadUpdateInfo downInfo = null;
        protected FileUploadUpdateHandler UpHandler = null;
        protected IgnoreInfo ignore;

        /// <summary>
        /// -1 means the limit has not been read from configuration yet; it is static, so it is
        /// loaded once per process.
        /// </summary>
        private static int HandleLimit = -1;
        
        public int Progress
        {
            get
            {
                return 0;
            }
        }

        public BesErrorID Init(string hostName, int port, UploadUpdateInfo info)
        {
            ThrowDisposeExcept();

            // A live connection makes Init a no-op, so parameters passed here are ignored until
            // Stop has cleared the connection.
            if (com != null)
            {
                return BesErrorID.ErrorSuccessAlready;
            }
            downInfo = info;
            this.hostName = hostName;
            this.port = port;
            com = CreateNetworkInstance.CreateTcpCom(hostName, port);

            // 帳票電文の送受信先がVPUの場合は、専用の通信を作らない。
            if (0 == string.Compare("VPU", BesUtil.GetUpdateTerminal(), true))
            {
                canUpdateConnection = false;
            }
            else
            {
                canUpdateConnection = true;
            }

            // アップロード系電文の送受信先がVPUの場合は、専用の通信を作らない。
            if (0 == string.Compare("VPU", BesUtil.GetUploadTerminal(), true))
            {
                canUploadConnection = false;
            }
            else
            {
                canUploadConnection = true;
            }

            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID Init(string hostName, int port, int bufferSize, int unitSize, UploadUpdateInfo info)
        {
            tcpReceiveBufferSize = bufferSize;
            dataRecvUnitSize = unitSize;
            return Init(hostName, port, info);
        }

        public BesErrorID Start(FileUploadUpdateHandler handler)
        {
            ThrowDisposeExcept();

            // Calling Init again rebuilds the connection only when Stop has set it to null; on the
            // first Start after Init it returns early and the existing connection is reused.
            Init(hostName, port, tcpReceiveBufferSize, dataRecvUnitSize, downInfo);
            UpHandler = handler;
            com.StartListener(ListenerHandler,null);

            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID Stop()
        {
            if (com != null)
            {
                com.Close();
                com.Dispose();
                // Clearing the connection lets a later Start create a new one through Init.
                com = null;
            }

            lock (downList)
            {
                for (int i = 0; i < downList.Count; i++)
                {
                    // Each session is stopped while the lock is held, so EndMethod calls from
                    // ending sessions wait until the list has been cleared.
                    downList[i].Stop();
                    downList[i] = null;
                }
                downList.Clear();
            }

            return BesErrorID.ErrorSuccess;
        }

        public bool CheckFEDownloading(string ipaddress)
        {
            bool exist = false;

            lock (downList)
            {
                foreach (var down in downList)
                {
                    // Plain string equality, so the address must match the session's host text
                    // exactly.
                    if (down.ClientHost == ipaddress)
                    {
                        exist = true;
                        break;
                    }
                }
            }
            return exist;

        }

        /// <summary>
        /// Adds to the two ref counters rather than resetting them, so callers must pass them in at
        /// zero for plain counts; for example three sessions with one uploading add 3 and 1 and
        /// return 3.
        /// </summary>
        public static int GetRecorderInfoTableCount(ref int activeCount, ref int uploadingCount)
        {
            int ret = 0;

            FileDownloadUpdate DUpdate = (FileDownloadUpdate)CreateServerInstance.CreateFileDownloadUpdate();

            lock (DUpdate.downList)
            {
                foreach (var down in DUpdate.downList)
                {
                    ret++;
                    activeCount++;

                    if (true == down.IsUploading) uploadingCount++;
                }
            }
            return ret;
        }

        public bool IsLimitOver
        {
            get
            {
                bool result = false;

                if (-1 == HandleLimit)
                {
                    HandleLimit = BesUtil.GetConnectMaxHandle();
                }
                // Only a handle count strictly above the limit counts as over; equal is still
                // accepted.
                if (HandleLimit < System.Diagnostics.Process.GetCurrentProcess().HandleCount)
                {
                    result = true;
                }

                return result;
            }
        }

        public int GetMaxHandleCount
        {
            get
            {
                if (-1 == HandleLimit)
                {
                    HandleLimit = BesUtil.GetConnectMaxHandle();
                }
                return HandleLimit;
            }
        }

        public IgnoreInfo GetSetIgnoreInfo
        {
            get
            {
                return ignore;
            }
            set
            {
                if (null == ignore.ignoreIPAddress)
                {
                    ignore.ignoreIPAddress = new List<IPAddress>();
                }

                // A set with the flag on records the start time only on the first transition,
                // while the count rises on every such set.
                if (true == value.isIgnore)
                {
                    if (false == ignore.isIgnore)
                    {
                        ignore.ignoreStartTime = DateTime.Now;
                        ignore.isIgnore = true;
                    }
                    ignore.ignoreCount++;

                    // Only the first address of the incoming list is taken, and it is added only
                    // if not already present.
                    if (null != value.ignoreIPAddress && 0 != value.ignoreIPAddress.Count) {
                        if ( false == ignore.ignoreIPAddress.Contains(value.ignoreIPAddress[0]))
                        {
                            ignore.ignoreIPAddress.Add(value.ignoreIPAddress[0]);
                        }
                    }
                }
                else
                {
                    // Clearing resets the flag, count and address list but leaves the previous
                    // start time in place.
                    ignore.isIgnore = false;
                    ignore.ignoreCount = 0;
                    ignore.ignoreIPAddress.Clear();
                }
            }
        }
        
        protected void ListenerHandler(object sender, ListenerEventArgs e)
        {
            if ( true == string.IsNullOrEmpty(System.Threading.Thread.CurrentThread.Name) )
            {
                System.Threading.Thread.CurrentThread.Name = "ListenerHandler(FileDownloadUpdate)";
            }

            FileUploadUpdateArgs ev = null;

            // The limit is checked before the null check, so a listener failure while over the
            // limit is only logged as a refusal with an empty host.
            if (IsLimitOver)
            {
                string refusedHost = string.Empty;
                if(null != e && null != e.Com)
                {
                    refusedHost = e.Com.Host;
                    // The refused connection is closed here, and no session is created for it.
                    e.Com.Close();
                }

                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringFormat("<RES>FileDownload.UpdateUpload.RefusedConnection",
                        GetMaxHandleCount.ToString(), refusedHost), false);

                return;
            }

            // A null argument is treated as a listener failure: everything is stopped and the
            // handler is told with an ErrorListener result.
            if (e == null)
            {
                Stop();
                if (UpHandler != null)
                {
                    ev = new UploadUpdateResult(Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID.ULErrorID.ErrorListener);
                    UpHandler(this, ref ev);
                }
                return;
            }

            // Receive settings must be applied before the session takes over the connection.
            e.Com.BlockReceive = true;
            e.Com.ReceiveBufferSize = (1024 * tcpReceiveBufferSize);
            e.Com.DataRecvUnitSize = (1024 * dataRecvUnitSize);

            var d = new Downloading(e.Com, downInfo);

            lock (downList)
            {
                downList.Add(d);

                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringFormat("<RES>FileDownload.UpdateUpload.StartUpdatingAndUploding",
                        d.ClientHost, downList.Count), true);
            }
            // The session is started outside the lock, so a session that ends at once can enter
            // EndMethod without waiting on this thread.
            d.Start(EndMethod, UpHandler);

        }

        /// <summary>
        /// Called by a session when it finishes; stopping and removing happen under one lock so the
        /// logged count matches the list.
        /// </summary>
        protected void EndMethod(Downloading obj)
        {
            lock (downList)
            {
                obj.Stop();
                downList.Remove(obj);

                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringFormat("<RES>FileDownload.UpdateUpload.FinishUpdatingAndUploding",
                        obj.ClientHost, downList.Count), true);
            }
        }

        protected override bool Dispose(bool disposing)
        {
            // Only explicit disposal stops the listener and sessions; the result is always true.
            if (true == disposing)
            {
                Stop();
            }
            return true;
        }
    }
}
