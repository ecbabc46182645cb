/*
 * Serves remote updates to clients on two listening ports, an operator port and an admin port.
 * Start opens both listeners, and each accepted connection is recorded in comList with an
 * UpClientInfo, greeted with an empty RemoteUpdatePack and served by UpdateReceiveHandler. The
 * handler callback decides whether a client's version needs updating. The reply then carries
 * either the download file or VersionLateAlready, and the client's hardware and offered version
 * are stored per connection. Those stored values let the later result notice, or a drop after a
 * version-up offer, be reported to the handler. comList is shared by the listener and receive
 * callbacks, and each access to it takes a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.IO;
using System.Collections;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Remote Update
    /// Update BES class (for BEC)
    /// </summary>
    internal class RemoteUpdateServForBEC : BesDisposable, IRemoteUpdateServForBEC
    {
        /// <summary>
        /// Result code given to the handler, cast to ULErrorID, when a connection that was offered
        /// a version-up closes before sending its result notice.
        /// </summary>
        private const ushort mcProtocolRcvCheck = 201;

        protected string rootPath = string.Empty;
        protected string modPath = string.Empty;
        protected uint modVersion = 0;
        protected bool delOld = true;
        protected string hostName = string.Empty;
        protected int portOperator = 0;
        protected int portAdmin = 0;
        protected int counterUP = 0;

        /// <summary>
        /// sync access list
        /// </summary>
        protected Hashtable comList = new Hashtable();

        /// <summary>
        /// Per-connection state keyed by the connection in comList. hdInfo and upversion are filled
        /// by the update request, and a non-null upversion marks a connection that was offered a
        /// version-up.
        /// </summary>
        protected class UpClientInfo
        {
            public ITcpCom com = null;
            public HardwareInfo? hdInfo = null;
            public string upversion = null;

            public UpClientInfo(ITcpCom com)
            {
                this.com = com;
                this.hdInfo = null;
                this.upversion = null;
            }
        }

        /// <summary>
        /// Operator Tcp Object
        /// for Update process
        /// </summary>
        protected ITcpCom tcpComOperator = null;

        /// <summary>
        /// Admin Tcp Object
        /// for Admin Operator
        /// </summary>
        protected ITcpCom tcpComAdmin = null;
        protected System.Timers.Timer timer = null;

        /// <summary>
        /// Update event
        /// communicate UL/BEC
        /// </summary>
        protected RemoteUpdateHandler handler = null;

        /// <summary>
        /// FileSystemWatcher
        /// check file change
        /// </summary>
        protected System.IO.FileSystemWatcher watcher = new System.IO.FileSystemWatcher();

        /// <summary>
        /// Monitoring event
        /// </summary>
        protected ManualResetEvent changeEvent = new ManualResetEvent(true);

        /// <summary>
        /// BES service is use
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Only the operator listener counts: it is set only when Start begins and nulled
                // by Stop or a failed Start.
                return tcpComOperator != null;
            }
        }
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="portOperator"></param>
        /// <param name="portAdmin"></param>
        /// <returns></returns>
        public BesErrorID Init(string hostName, int portOperator, int portAdmin)
        {
            //object dispose except check
            ThrowDisposeExcept();

            // Only stores the endpoint, and is refused while active, so new values take effect on
            // the next Start after a Stop.
            try
            {
                //busy
                if (this.IsActive)
                {
                    return BesErrorID.ErrorGenericBusy;
                }

                this.hostName = hostName;
                this.portOperator = portOperator;
                this.portAdmin = portAdmin;
            }
            catch
            {
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// start Listener
        /// </summary>
        /// <returns></returns>
        public BesErrorID Start(RemoteUpdateHandler handler)
        {
            //object dispose except check
            ThrowDisposeExcept();

            if (this.IsActive)
            {
                // A second Start while active keeps the existing listeners and does not replace
                // the handler.
                return BesErrorID.ErrorSuccessNoNeed;
            }

            try
            {
                this.handler = handler;
                //create update listener
                tcpComOperator = CreateNetworkInstance.CreateTcpCom(hostName, portOperator);
                // A null instance or a failed StartListener throws into the catch, which releases
                // whatever was already created.
                if (tcpComOperator == null)
                {
                    throw new Exception();
                }

                if (!NTErrorUtl.IsSuccess(tcpComOperator.StartListener(new ListenerEventHandler(this.UpdateListenerHandlerOperator), this)))
                {
                    throw new Exception();
                }

                //create admin listener
                tcpComAdmin = CreateNetworkInstance.CreateTcpCom(hostName, portAdmin);
                if (tcpComAdmin == null)
                {
                    throw new Exception();
                }
                // Both listeners route accepted connections into the same comList and the same
                // receive handler; only the port differs.
                if (!NTErrorUtl.IsSuccess(tcpComAdmin.StartListener(new ListenerEventHandler(this.UpdateListenerHandlerAdmin), this)))
                {
                    throw new Exception();
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                // Tears down either listener if it exists, so a failure on the admin port also
                // closes the operator listener and leaves IsActive false for a retry.
                if (tcpComOperator != null)
                {
                    tcpComOperator.Close();
                    tcpComOperator.Dispose();
                    tcpComOperator = null;
                }

                if (tcpComAdmin != null)
                {
                    tcpComAdmin.Close();
                    tcpComAdmin.Dispose();
                    tcpComAdmin = null;
                }

                // Every creation or listen failure collapses into this one code.
                return BesErrorID.ErrorGenericCreate;
            }
        }
        /// <summary>
        /// close and dispose the TCP object
        /// </summary>
        /// <returns></returns>
        public BesErrorID Stop()
        {
            //object dispose except check
            ThrowDisposeExcept();

            // Errors while closing each listener are swallowed separately, so one failure does not
            // stop the rest of Stop.
            if (tcpComOperator != null)
            {
                try
                {
                    tcpComOperator.Close();
                    tcpComOperator.Dispose();
                    tcpComOperator = null;
                }
                catch
                {
                }
            }

            if (tcpComAdmin != null)
            {
                try
                {
                    tcpComAdmin.Close();
                    tcpComAdmin.Dispose();
                    tcpComAdmin = null;
                }
                catch
                {
                }
            }

            // Held while every accepted client connection is closed and the table is emptied, so
            // the callbacks cannot add or remove entries midway.
            lock (comList)
            {
                foreach (ITcpCom key in comList.Keys)
                {
                    ((UpClientInfo)comList[key]).com.Close();
                    ((UpClientInfo)comList[key]).com.Dispose();
                    ((UpClientInfo)comList[key]).com = null;
                }

                comList.Clear();
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        /// <returns></returns>
        protected override bool Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the disposing path stops listeners and connections.
                Stop();
            }
            return true;
        }

        /// <summary>
        /// Update listener
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateListenerHandlerOperator(object sender, ListenerEventArgs e)
        {
            // Errors are swallowed, including an ArgumentException from adding a connection
            // already in the table; an entry added before a later failure stays in comList.
            try
            {
                if (e == null)
                {
                    return;
                }
                lock (comList)
                {
                    // Registered before StartReceive, because UpdateReceiveHandler indexes
                    // comList[com] directly and an unregistered connection would fail there.
                    comList.Add(e.Com, new UpClientInfo(e.Com));
                }
                //start recieve data
                e.Com.StartReceive(UpdateReceiveHandler);

                //send
                //ver check OK
                SendDataPack sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack());
                // Each new connection is sent an empty RemoteUpdatePack right after receiving
                // starts.
                e.Com.SendData(ref sendData, false, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Update listener
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateListenerHandlerAdmin(object sender, ListenerEventArgs e)
        {
            // Same steps as the operator handler; admin connections share comList and
            // UpdateReceiveHandler.
            try
            {
                if (e == null)
                {
                    return;
                }
                lock (comList)
                {
                    comList.Add(e.Com, new UpClientInfo(e.Com));
                }
                //start recieve data
                e.Com.StartReceive(UpdateReceiveHandler);

                //send
                //ver check OK
                SendDataPack sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack());
                e.Com.SendData(ref sendData, false, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// receive handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateReceiveHandler(object sender, ReceiveNetEventArgs e)
        {
            // The sending connection is the key for this client's entry in comList.
            ITcpCom com = (ITcpCom)sender;

            // Null args are handled as a closed connection: report it if needed, drop the entry
            // and release the connection.
            if (e == null)
            {
                try
                {
                    lock (comList)
                    {
                        //BEC-BES間の接続が切れた場合、履歴残し
                        if (comList.ContainsKey(com) == true)
                        {
                            // Reports only when a version-up was offered and no final notice has
                            // already removed the entry. hdInfo was stored together with
                            // upversion, so Value is present here.
                            if (String.IsNullOrEmpty(((UpClientInfo)comList[com]).upversion) == false)
                            {
                                RemoteUpdateArgs client_args = new RemoteUpdateArgsForServer(((UpClientInfo)comList[com]).hdInfo.Value, ((UpClientInfo)comList[com]).upversion,(ULErrorID)mcProtocolRcvCheck);

                                if (handler != null)
                                {
                                    handler(this, ref client_args);
                                }
                            }
                            //remove from list
                            comList.Remove(com);
                        }
                    }
                    // Closed even if the connection was never in comList.
                    com.Close();
                    com.Dispose();
                    com = null;
                }
                catch
                {
                }
                return;
            }

            //Parameters check
            if (!ArgsChecker.ArgsCheck(e, "Lorvolin.PRIVATRA.ICV.BES.Extend.RemoteUpdatePack"))
            {
                BesOutputLog.OutputError("Invalid send object");
                return;
            }

            RemoteUpdatePack data = (RemoteUpdatePack)e.DataPack.DataObject;

            RemoteUpdatePack mpack = new RemoteUpdatePack();
            SendDataPack sendData = null;

            try
            {
                // Three kinds of message are handled here: an update request, an ANRStoreExeError
                // report, and anything else, which is treated as the final result notice.
                if (data.IsUpdate())
                {
                    // A pack without Hardware throws at Value, which goes to the catch: the client
                    // gets NetworkError and the connection is dropped.
                    RemoteUpdateArgs args = new RemoteUpdateArgsForServer(data.Hardware.Value, data.Version);

                    if (handler != null)
                    {
                        handler(this, ref args);
                    }

                    //Set error response
                    if (((RemoteUpdateArgsForServer)args).IsVersionUp())
                    {
                        lock (comList)
                        {
                            ((UpClientInfo)comList[com]).hdInfo = data.Hardware.Value;
                            ((UpClientInfo)comList[com]).upversion = args.Version;
                        }

                        // Replies VersionUpSuccess with the handler's version and attaches the
                        // handler's DownloadFileName to the pack.
                        sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack(ULErrorID.VersionUpSuccess, args.Version), ((RemoteUpdateArgsForServer)args).DownloadFileName, 0, 0);
                    }
                    else
                    {
                        lock (comList)
                        {
                            ((UpClientInfo)comList[com]).hdInfo = data.Hardware.Value;
                            ((UpClientInfo)comList[com]).upversion = null;
                        }

                        sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack(ULErrorID.VersionLateAlready));
                    }
                }
                else if (data.Result == ULErrorID.ANRStoreExeError)
                {
                    // ANRStoreExeError is passed to the handler with that result set, and the same
                    // code is echoed back; the connection stays open.
                    RemoteUpdateArgs args = new RemoteUpdateArgsForServer(data.Hardware.Value, data.Version);
                    args.UpdateResult = ULErrorID.ANRStoreExeError;
                    if (handler != null)
                    {
                        handler(this, ref args);
                    }
                    sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack(ULErrorID.ANRStoreExeError));
                }
                else //update end notice
                {
                    HardwareInfo? clientHdInfo;
                    string clientUpVersion;

                    // The stored values are copied under the lock, so the handler below runs
                    // without holding comList and does not block other connections.
                    lock (comList)
                    {
                        clientHdInfo = ((UpClientInfo)comList[com]).hdInfo;
                        clientUpVersion = ((UpClientInfo)comList[com]).upversion;
                    }

                    // A result notice from a client that was never offered a version-up is not
                    // passed to the handler.
                    if (clientUpVersion != null)
                    {
                        //update end notice
                        RemoteUpdateArgs args = new RemoteUpdateArgsForServer(clientHdInfo.Value, clientUpVersion, data.Result);

                        if (handler != null)
                        {
                            handler(this, ref args);
                        }
                    }

                    // Removed before closing, so if the null-args close callback fires afterwards
                    // it finds no entry and does not report the same client a second time.
                    lock (comList)
                    {
                        if (comList.ContainsKey(com))
                        {
                            comList.Remove(com);
                        }
                    }

                    com.Close();
                    com.Dispose();
                    com = null;


                    // The final notice gets no reply; the connection is already closed.
                    return;
                }



                //Send error reponse
                if (sendData != null)
                {
                    // Only the update-request and ANRStoreExeError branches reach this send.
                    com.SendData(ref sendData, false, null);
                }
            }
            catch (Exception err)
            {
                if (com != null)
                {
                    // NetworkError is sent only while the link is still open, and its own failure
                    // is ignored so the cleanup below still runs.
                    if (com.Connected)
                    {
                        try
                        {
                            //notice error occur
                            sendData = new SendDataPack(SendDataPack.NORMAL_DATA, 1, new RemoteUpdatePack(ULErrorID.NetworkError));
                            com.SendData(ref sendData, false, null);
                        }
                        catch
                        {
                        }
                    }

                    // After any failure the client is forgotten and its connection released, so a
                    // later close callback finds nothing to report.
                    lock (comList)
                    {
                        if (comList.ContainsKey(com))
                        {
                            comList.Remove(com);
                        }
                    }

                    com.Close();
                    com.Dispose();
                    com = null;
                }

                BesOutputLog.OutputError(err.Message);
            }
        }
    }

}
