/*
 * Runs the client side of a streaming session with a remote device through a streaming server. It
 * sends the device camera and recording commands and relays the server's pushed results and
 * notifications to a handler the caller supplies. Init reads the server address and ports. Open
 * starts a TCP listener and a UDP receiver on the command port, starts a background command queue,
 * sends Open on a one-off connection, and then waits for the server's Open result on the listener
 * before treating the session as Opened. Device commands are queued and sent one at a time by
 * StrmCmdProcess, each on its own connection. Keep-alive and open time-out timers raise
 * RequestClose to the caller, and Close or disposal tears every piece down and clears the
 * addresses, so Init must run again before the next Open.
 */
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.LOG;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.Utility;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Open and Close(false) are serialised by the procExe busy flag. The command methods, network
    /// handlers and timer callbacks do not take that flag; they run on their own threads and read
    /// the shared fields directly. Results reach the caller only through the handler given to Open.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    class StreamingClient : BesDisposable, IStreamingClient
    {
        /// <summary>
        /// Optional overrides passed to SetConfig. Worker values set the general pool threads, and
        /// completion-port values set the pool's I/O completion threads.
        /// </summary>
        public struct Parameter
        {
            public int? workerThreadsMax;
            public int? completionPortThreadsMax;
            public int? workerThreadsMin;
            public int? completionPortThreadsMin;
        }

        /// <summary>
        /// Applies thread-pool limits for the whole process, not just this client. A field left
        /// null keeps the pool's current value, so a caller can change only one of the pair.
        /// </summary>
        public static void SetConfig(StreamingClient.Parameter config)
        {
            // The max and min settings are applied in separate try blocks so that a failure on one
            // does not stop the other from being tried.
            try
            {
                // The first out value holds the worker-thread count. It is read back so it can be
                // passed through unchanged when no override is given.
                int dummy, maxCompletionPortThreads;
                // GetMaxThreads fills in both current values, and each is replaced only when its
                // override has a value. For example, if the pool reports 1023 and 1000 and only
                // completionPortThreadsMax is set to 200, SetMaxThreads receives 1023 and 200.
                ThreadPool.GetMaxThreads(out dummy, out maxCompletionPortThreads);
                if (config.workerThreadsMax != null) dummy = config.workerThreadsMax.Value;
                if (config.completionPortThreadsMax != null) maxCompletionPortThreads = config.completionPortThreadsMax.Value;
                // Max is applied before min, so a minimum raised in the same call can fit under a
                // maximum that was also raised.
                ThreadPool.SetMaxThreads(dummy, maxCompletionPortThreads);
                // The logged numbers are the requested pair, not values read back from the pool
                // afterwards.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, "Set max thread. / " + dummy + " " + maxCompletionPortThreads);
            }
            catch (Exception ex)
            {
                // Only the max block is abandoned here. Control still goes on to the min block
                // below.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, "SC MAX: " + ex.Message);
            }

            // The min block runs after the max block.
            try
            {
                int dummy, minCompletionPortThreads;
                // Same read-then-override pattern as the max block: a null override keeps the
                // pool's current minimum.
                ThreadPool.GetMinThreads(out dummy, out minCompletionPortThreads);
                if (config.workerThreadsMin != null) dummy = config.workerThreadsMin.Value;
                if (config.completionPortThreadsMin != null) minCompletionPortThreads = config.completionPortThreadsMin.Value;
                ThreadPool.SetMinThreads(dummy, minCompletionPortThreads);
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, "Set min thread. / " + dummy + " " + minCompletionPortThreads);
            }
            catch (Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, "SC MIN: " + ex.Message);
            }
        }

        /// <summary>
        /// Stays -1 until Init succeeds. It is copied into the Open, Close and per-user command
        /// parameters.
        /// </summary>
        protected int userID = -1;
        /// <summary>
        /// The caller's user number. Init stores it together with userID, and it is copied into the
        /// Open and Close requests and into the camera-switch and recording commands. It is null
        /// until Init first succeeds.
        /// </summary>
        protected string userNumber;
        /// <summary>
        /// The reply to the last Open or Close request, written by RecieveHandler. Null means no
        /// usable Result pack arrived.
        /// </summary>
        protected StreamingResult? result;
        /// <summary>
        /// The reply to the stop-uploading request, written by ReceiveStopUploadingHandler. If it
        /// stays null, StopUploading reports success.
        /// </summary>
        protected BesErrorID? resultStopUploading;
        /// <summary>
        /// A busy flag shared by Open and by Close(false). Only one of them may run at a time. See
        /// StartProc and EndProc.
        /// </summary>
        protected SyncBool procExe = new SyncBool();
        /// <summary>
        /// Non-null exactly while a session is open or being opened. Open returns
        /// ErrorSuccessAlready when it is set, and Close returns ErrorSuccessNoNeed when it is
        /// null.
        /// </summary>
        protected OpenStreaming? openInfo;
        /// <summary>
        /// Streaming server address, set by Init from the server network setting. Every SendData
        /// connection and the command queue use it. The failure path of Open and the finally block
        /// of Close set it back to null.
        /// </summary>
        protected string strmHost;
        /// <summary>
        /// Port on the streaming server for requests from this client. It is zero after a failed
        /// Open or after Close.
        /// </summary>
        protected int strmPort;
        /// <summary>
        /// Port on besHost for the stop-uploading request. Init sets it and Close resets it to
        /// zero.
        /// </summary>
        protected int besPort;

        /// <summary>
        /// Created by TcpReceiveHandler when the server's Open result asks for keep-alive. It is
        /// torn down by Close, or by SetTimerHandler once the keep-alive time-out is reached.
        /// </summary>
        protected System.Timers.Timer keepTimer;
        /// <summary>
        /// MaxValue means no keep-alive time has been recorded yet. SetTimerHandler replaces it
        /// with the current time on the first failed send, so the time-out is measured from there
        /// rather than from year 9999.
        /// </summary>
        protected DateTime lastKeepAliveTime = DateTime.MaxValue;
        /// <summary>
        /// Milliseconds, taken from the server's Open result.
        /// </summary>
        protected int keepAliveTimeOut;
        /// <summary>
        /// The caller's callback for results and notifications, set by Open. Every delivery goes
        /// through BeginInvoke, so the caller's code runs on a pool thread rather than on the
        /// receive or timer thread.
        /// </summary>
        protected StreamingCommandHandler handler;

        /// <summary>
        /// Host that receives the stop-uploading request. Init reads it from the set manager, and
        /// Close clears it.
        /// </summary>
        protected string besHost;
        /// <summary>
        /// Listener on the command port that accepts the server's pushed TCP connections. This
        /// client owns it from Open until Close.
        /// </summary>
        protected ITcpCom tcpCom;
        /// <summary>
        /// Receiver for notifications sent by UDP to the same command port number as the TCP
        /// listener.
        /// </summary>
        protected IUdpCom udpCom;
        /// <summary>
        /// Queue and sender thread for device commands. Whether it is null is what every command
        /// method tests to decide if a session can take commands.
        /// </summary>
        protected StrmCmdProcess cmdProc;
        /// <summary>
        /// This counter is not read or written anywhere in this class.
        /// </summary>
        protected int cntKeepAliveErr;

        /// <summary>
        /// Wait times are in milliseconds: 90000 is 90 s for the Open and Close replies, and 15000
        /// is 15 s for the upload-cancel reply. The constructor may replace them from
        /// configuration.
        /// </summary>
        protected int openWait = 90000;
        protected int closeWait = 90000;
        protected int upCancelWait = 15000;

        /// <summary>
        /// Guarded by objOpenLock. Session notifications reach the caller only while this is
        /// Opened.
        /// </summary>
        protected OpeningStatus openStat;
        /// <summary>
        /// One-shot timer created by StartOpenTimeChecker and removed by StopOpenTimeChecker; both
        /// do this under objOpenLock.
        /// </summary>
        protected System.Timers.Timer openTimeOut;
        /// <summary>
        /// Guards openStat and openTimeOut, so that the Open result, the open time-out and
        /// keep-alive all see a single consistent status.
        /// </summary>
        protected object objOpenLock = new object();
        /// <summary>
        /// 180000 ms is 3 minutes: how long after a successful Open request the server may take to
        /// send its Open result over the listener before the client asks the caller to close.
        /// </summary>
        protected const int openedWait = 180000;

        /// <summary>
        /// Each wait time is read in its own try block. A missing or bad key keeps the default
        /// above, and does not affect the other two keys.
        /// </summary>
        public StreamingClient()
        {
            // OutputExt is static, so constructing any client turns extended log output on for
            // every instance in the process.
            StrmClientOutputLog.OutputExt = true;
            try
            {
                // The current field value is passed as the fallback, so when the key is absent the
                // field keeps 90000.
                openWait = ConfigUtil.GetConfigData("StrmClientOpenWait", openWait);
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, "Set open wait. / " + openWait);
            }
            catch
            {
            }
            try
            {
                // Read the same way as the open wait. Its value bounds how long Close waits for
                // the server's reply.
                closeWait = ConfigUtil.GetConfigData("StrmClientCloseWait", closeWait);
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, "Set close wait. / " + closeWait);
            }
            catch
            {
            }
            try
            {
                // This value bounds only the wait in StopUploading, which runs when Open is called
                // with vpu true.
                upCancelWait = ConfigUtil.GetConfigData("StrmClientUploadCancelWait", upCancelWait);
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, "Set upload cancel wait. / " + upCancelWait);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the streaming server address and ports and the host used for the stop-uploading
        /// request. Any failure, including a null port value, yields ErrorGenericStandby. Both
        /// managers are disposed on every path.
        /// </summary>
        public BesErrorID Init(int userID, string userNumber)
        {
            // Both managers are declared outside the try so that the finally block can dispose
            // whichever of them was created before a failure.
            ISetManager setMgr = null;
            ISettingsManager settingsMgr = null;
            try
            {
                DBErrorInfo error;
                // The new instance only gives the variable a value before the call; the out
                // parameter replaces it.
                ServerNetworkSetting networkSetting = new ServerNetworkSetting();

                settingsMgr = CreateBaseInstance.CreateSettingsManager(true);
                // The empty exception only routes control to the catch, which maps it to
                // ErrorGenericStandby.
                if (!(settingsMgr.GetServerNetworkSetting(out networkSetting, out error)).IsSuccess())
                {
                    throw new Exception("");
                }
                // These three values are assigned before the host check below. A failure there
                // still leaves the new server address and ports in place, while besHost and the
                // user identity keep their earlier values.
                this.strmHost = networkSetting.strmIPAddr.ToString();
                this.strmPort = networkSetting.strmClientPort.Value;
                this.besPort = networkSetting.strmBeCtrlPort.Value;

                setMgr = CreateBaseInstance.CreateSetManager();
                // An empty host is treated as not configured, because StopUploading needs it to
                // connect.
                if (string.IsNullOrEmpty(setMgr.OnlyHost))
                {
                    throw new Exception("");
                }
                this.besHost = setMgr.OnlyHost;

                // User identity is stored only after every setting has been read, so a failed Init
                // leaves the previous identity in place.
                this.userID = userID;
                this.userNumber = userNumber;

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                // Every exception ends here, including the empty ones thrown above and any raised
                // while reading the settings. No detail beyond this code is passed back.
                return BesErrorID.ErrorGenericStandby;
            }
            finally
            {
                if(setMgr != null)
                {
                    setMgr.Dispose();
                    setMgr = null;
                }

                if (settingsMgr != null)
                {
                    settingsMgr.Dispose();
                    settingsMgr = null;
                }
            }
        }

        /// <summary>
        /// Opens a session in a fixed order: stop background uploading, start the TCP and UDP
        /// receivers on the command port, start the command queue, then send Open and wait for the
        /// reply. The receivers must be listening before Open is sent, because the server's
        /// notifications arrive on that port. Any failure undoes every step and clears openInfo.
        /// </summary>
        public BesErrorID Open(string target, bool vpu, int rcvCommandPort, int rcvVideoPort, int rcvAudioPort, StreamingCommandHandler handler,
            string recVersion, int rcvMetaPort, StrmBitrate bitrate, StrmResolution resolution, StrmFramerate framerate)
        {
            // This check runs before the busy gate, so a second Open on a live session returns at
            // once without touching the running state.
            if (null != openInfo)
            {
                // Nothing changes on this path: the running session's handler, ports and timers
                // stay as they were.
                return BesErrorID.ErrorSuccessAlready;
            }
            if (!StartProc())
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Streaming client busy");
                // Returned when another Open or a Close(false) holds the busy flag. Nothing has
                // been changed, so the caller can try again later.
                return BesErrorID.ErrorGenericBusy;
            }

            // The one-off connection used to send Open and receive its reply. It is released in
            // finally whatever the outcome.
            ITcpCom openCom = null;
            SendDataPack pack = null;
            // Starts at success. Later steps assign a specific code, where they have one, before
            // they throw.
            BesErrorID ret = BesErrorID.ErrorSuccess;
            try
            {
                // Clears any time-out timer left from an earlier attempt. The status is set to
                // NoWait so that stale notifications are ignored until this Open finishes.
                StopOpenTimeChecker(OpeningStatus.NoWait);
                OpenStreaming.Parameter openParam = new OpenStreaming.Parameter();
                // These are the ports the server is told to use: commands and notifications on
                // cmdPort, and the named video, audio and metadata ports for the other traffic.
                openParam.cmdPort = rcvCommandPort;
                openParam.audioDataPort = rcvAudioPort;
                openParam.videoDataPort = rcvVideoPort;
                openParam.host = target;
                openParam.vpu = vpu;
                // userID is still -1 here if Init has never succeeded.
                openParam.userID = userID;
                openParam.userNumber = userNumber;
                // The local machine name goes to the server with the request, as it does again in
                // Close.
                openParam.machineName = Environment.MachineName;
                // The field name is used as it stands.
                openParam.hdIndo = null;
                openParam.metaDataPort = rcvMetaPort;
                openParam.recVersion = recVersion;
                openParam.bitrate = bitrate;
                openParam.resolution = resolution;
                openParam.framerate = framerate;
                // openInfo is set before StopUploading because that method reads the target host
                // from it.
                openInfo = new OpenStreaming(openParam);
                // Stored before any network step, so that notifications arriving once the
                // receivers are up already have a target.
                this.handler = handler;

                // Only applies when vpu is true. Streaming does not start while the target is
                // still uploading.
                if (!((ret = StopUploading(vpu)).IsSuccess()))
                {
                    throw new Exception("Stop uploading");
                }

                // A null host means the listener binds locally on the command port that the server
                // is told to call back on.
                tcpCom = CreateNetworkInstance.CreateTcpCom(null, openInfo.Value.config.cmdPort);
                // The accept callback is TcpListenerHandler, which attaches TcpReceiveHandler to
                // each incoming connection. This is where Opened is eventually set.
                if (tcpCom.StartListener(TcpListenerHandler, null) != NTErrorID.ErrorSuccess)
                {
                    throw new Exception("Start receive error");
                }
                udpCom = CreateNetworkInstance.CreateUdpCom();
                // UDP uses the same port number as TCP. UDP carries only notifications; see
                // UdpReceiveHandler.
                if (udpCom.StartReceive(openInfo.Value.config.cmdPort, UdpReceiveHandler) != NTErrorID.ErrorSuccess)
                {
                    throw new Exception("Start receive error");
                }

                // The queue gets a copy of the session parameters and the same handler, and it
                // sends to the streaming server address that Init read.
                cmdProc = new StrmCmdProcess(strmHost, strmPort, openInfo.Value, this.handler);

                if (!cmdProc.Start())
                {
                    throw new Exception("Start command proc class.");
                }

                // Cleared so that a reply left over from an earlier request cannot be taken as
                // this one's.
                this.result = null;
                // The pack ID marks this as an Open request, and the OpenStreaming object carries
                // the parameters built above.
                pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndType.Open, openInfo);
                // SendData opens a fresh connection with its own wait event and attaches
                // RecieveHandler, which stores the reply in result and sets the event.
                ret = SendData(ref pack, out openCom);
                if (!ret.IsSuccess())
                {
                    throw new Exception("Error send start data");
                }

                // The wait event is set by RecieveHandler, whether the reply parses or not. A
                // parse failure leaves result null, which the next check treats as a denial.
                if (!openCom.UserWaitEvent.WaitOne(this.openWait, false))
                {
                    // ret is set before the throw, so the catch keeps ErrorStreamingTimeOut
                    // instead of turning it into ErrorGenericStandby.
                    ret = BesErrorID.ErrorStreamingTimeOut;
                    throw new Exception("Timeout of wait for result");
                }

                // If result is null, the first operand is already true. The code then reads
                // result.Value, which throws; the catch below still maps this to a failure code.
                if (!this.result.HasValue || !BesErrorUtl.IsSuccess((BesErrorID)this.result.Value.config.result))
                {
                    // Server codes with bit 0x01000000 set are passed to the caller unchanged. For
                    // example, 0x01000007 has that bit set and is returned as is. Any other
                    // failure becomes ErrorStreamingError.
                    if (0x01000000 == (0x01000000 & this.result.Value.config.result))
                    {
                        ret = (BesErrorID)this.result.Value.config.result;
                    }
                    else
                    {
                        ret = BesErrorID.ErrorStreamingError;
                    }
                    throw new Exception("Deny connection from server");
                }

                // Begins the 3-minute wait for the server's Open result on the listener. The
                // session counts as Opened only once that result arrives.
                StartOpenTimeChecker();
                // Reaching this point means the server accepted the request. The session is still
                // not Opened until the result arrives on the listener.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Start");
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Error start. / " + e.Message);
                // Stops any open timer and resets the status to NoWait, so a listener message that
                // slips in before teardown is not forwarded.
                StopOpenTimeChecker(OpeningStatus.NoWait);
                openInfo = null;
                // Clears the streaming address. A later Open then needs Init to be run again
                // first.
                strmHost = null;
                strmPort = 0;
                // Teardown takes the queue first, then the TCP listener, then the UDP receiver.
                // Each step is skipped when its object was never created.
                if (cmdProc != null)
                {
                    cmdProc.Stop();
                    cmdProc.Dispose();
                    cmdProc = null;
                }
                if (tcpCom != null)
                {
                    tcpCom.Close();
                    tcpCom.Dispose();
                    tcpCom = null;
                }
                if (udpCom != null)
                {
                    udpCom.Close();
                    udpCom.Dispose();
                    udpCom = null;
                }
                // Errors thrown before any code was assigned leave ret at zero (success). They are
                // reported as ErrorGenericStandby so that a failure never returns success.
                if (0 == (uint)ret)
                {
                    ret = BesErrorID.ErrorGenericStandby;
                }
            }
            finally
            {
                // The per-request connection is always released, whatever the outcome. The busy
                // flag is released last.
                if(null != openCom)
                {
                    if (openCom.UserWaitEvent != null)
                    {
                        // The wait event created by SendData is closed and detached before the
                        // connection itself is closed and disposed.
                        openCom.UserWaitEvent.Close();
                        openCom.UserWaitEvent = null;
                    }
                    openCom.Close();
                    openCom.Dispose();
                    openCom = null;
                }
                // Releasing the flag last means another Open or a Close(false) cannot start until
                // this call's connection has been fully released.
                EndProc();
            }
            return ret;
        }

        /// <summary>
        /// Drops the pending-change table. After this, WaitChgCmnd no longer waits during a forced
        /// Close.
        /// </summary>
        public void Error()
        {
            // Dereferences cmdProc directly, so it is meant for a session whose queue exists. With
            // the table gone, RecvChgCmnd and SetChgCmnd also stop recording anything for this
            // queue.
            cmdProc.ResetChgCmnd();
        }

        /// <summary>
        /// With force set, the busy gate is bypassed and local resources are torn down before the
        /// Close request is sent. Without force, Close waits its turn against Open. In both cases
        /// the Close request is sent and all state is cleared in finally.
        /// </summary>
        public BesErrorID Close(bool force)
        {
            if(null == openInfo)
            {
                // A second Close also returns this, because the first Close cleared openInfo in
                // its finally block.
                return BesErrorID.ErrorSuccessNoNeed;
            }
            // With force false, a running Open or Close makes this return ErrorGenericBusy. Note
            // that the forced branch never sets the busy flag, but EndProc in finally still clears
            // it.
            if (!force)
            {
                if (!StartProc())
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Streaming client busy");
                    return BesErrorID.ErrorGenericBusy;
                }
            }
            else
            {
                try
                {
                    // Stops the open time-out first, so that it cannot raise a RequestClose while
                    // the session is being torn down.
                    StopOpenTimeChecker(OpeningStatus.NoWait);

                    if (keepTimer != null)
                    {
                        // Disabling comes before Close and Dispose so that no further ticks are
                        // started. A tick already running on a pool thread may still finish.
                        keepTimer.Enabled = false;
                        keepTimer.Close();
                        keepTimer.Dispose();
                        keepTimer = null;
                    }
                    if (cmdProc != null)
                    {
                        // Stop joins the send thread, so no new command goes out while WaitChgCmnd
                        // below is waiting.
                        cmdProc.Stop();
                        // Gives the command thread up to 10 s (10 tries of 1 s) for outstanding
                        // Get replies before it is disposed.
                        cmdProc.WaitChgCmnd();
                        cmdProc.Dispose();
                        cmdProc = null;
                    }
                    // The TCP listener is closed only after WaitChgCmnd, so Chg notices that mark
                    // entries as answered can still arrive during that wait.
                    if (tcpCom != null)
                    {
                        tcpCom.Close();
                        tcpCom.Dispose();
                        tcpCom = null;
                    }
                    if (udpCom != null)
                    {
                        udpCom.Close();
                        udpCom.Dispose();
                        udpCom = null;
                    }
                }
                catch
                {
                }
            }

            ITcpCom closeCom = null;
            SendDataPack pack = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;
            try
            {
                CloseStreaming.Parameter closeParam = new CloseStreaming.Parameter();
                // Host and vpu come from the session being closed. The command port is not part of
                // the Close request.
                closeParam.host = openInfo.Value.config.host;
                closeParam.vpu = openInfo.Value.config.vpu;
                closeParam.userID = userID;
                closeParam.userNumber = userNumber;
                closeParam.machineName = Environment.MachineName;
                closeParam.hdIndo = null;
                
                // Close goes out on a new connection to the streaming server, not through the
                // command queue, which the forced path has already stopped.
                pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndType.Close, new CloseStreaming(closeParam));
                // Cleared so that the Open reply still held in result is not mistaken for the
                // Close reply.
                result = null;
                // SendData uses strmHost and strmPort, which are still set at this point; they are
                // cleared only in finally, after this send.
                ret = SendData(ref pack, out closeCom);
                if (!ret.IsSuccess())
                {
                    throw new Exception("Error send close data");
                }

                // Waits up to closeWait, 90 s unless configured otherwise, for RecieveHandler to
                // signal the reply.
                if (!closeCom.UserWaitEvent.WaitOne(this.closeWait, false))
                {
                    ret = BesErrorID.ErrorStreamingTimeOut;
                    throw new Exception("Timeout of wait for result");
                }

                // A missing or refused reply is reported as ErrorGenericElse. Unlike Open, the
                // server's own code is not passed through.
                if (!this.result.HasValue || !BesErrorUtl.IsSuccess((BesErrorID)this.result.Value.config.result))
                {
                    ret = BesErrorID.ErrorGenericElse;
                    throw new Exception("Deny connection from server");
                }
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Error close. / " + e.Message);
                // A zero code from an early exception becomes ErrorGenericStandby, so that failure
                // is never returned as success.
                if (0 == (uint)ret)
                {
                    ret = BesErrorID.ErrorGenericStandby;
                }
            }
            finally
            {
                // Teardown is repeated here because the non-forced path has not done it yet. After
                // the forced path everything is already null, so each step is skipped.
                try
                {
                    // On the non-forced path, this is where the open timer, keep-alive, receivers
                    // and queue are stopped: after the server has answered, or after the wait has
                    // ended.
                    StopOpenTimeChecker(OpeningStatus.NoWait);
                    if (keepTimer != null)
                    {
                        keepTimer.Enabled = false;
                        keepTimer.Close();
                        keepTimer.Dispose();
                        keepTimer = null;
                    }
                    if (tcpCom != null)
                    {
                        tcpCom.Close();
                        tcpCom.Dispose();
                        tcpCom = null;
                    }
                    if (udpCom != null)
                    {
                        udpCom.Close();
                        udpCom.Dispose();
                        udpCom = null;
                    }
                    if (cmdProc != null)
                    {
                        // Unlike the forced path, no WaitChgCmnd runs here, so outstanding Get
                        // replies are not waited for before the queue is disposed.
                        cmdProc.Stop();
                        cmdProc.Dispose();
                        cmdProc = null;
                    }
                }
                catch
                {
                }

                // Host, ports and openInfo are cleared even if the server refused, so a new
                // session needs Init then Open.
                this.strmHost = null;
                this.strmPort = 0;
                this.openInfo = null;
                // besHost is cleared too, so a later Open with vpu true needs Init to restore it
                // before StopUploading can connect.
                this.besHost = null;
                this.besPort = 0;

                // The Close connection is released last, after all session state has been cleared.
                if (null != closeCom)
                {
                    if (closeCom.UserWaitEvent != null)
                    {
                        closeCom.UserWaitEvent.Close();
                        closeCom.UserWaitEvent = null;
                    }
                    closeCom.Close();
                    closeCom.Dispose();
                    closeCom = null;
                }
                EndProc();
            }
            return ret;
        }

        #region IStreamingClient Member
        /// <summary>
        /// Every command method below follows the same pattern. It returns ErrorGenericParam when
        /// there is no session queue; otherwise it queues the command and returns at once. The
        /// device's answer arrives later through the handler, and success here only means the
        /// command was queued.
        /// </summary>
        public BesErrorID ZoomIn(StrmVideoChannel videoInCh, int time)
        {
            // Each command method keeps its type in a local, so that the guard, the log lines and
            // the command parameter all name the same type.
            StreamingCmndType commandType = StreamingCmndType.ZoomIn;
            // cmdProc exists only from the queue-start step of Open until teardown. This guard
            // therefore also rejects calls made before Open gets that far, and calls made after
            // Close.
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + time.ToString());

                // ZoomIn is in the queue's first group. While one ZoomIn is still waiting to be
                // sent, another call is accepted, but it is not queued again and its time value is
                // dropped.
                StreamingCommand.ParamZoomIn cmdParam = new StreamingCommand.ParamZoomIn();
                cmdParam.channel = videoInCh;
                // The caller passes milliseconds; the device takes seconds. For example, 1500
                // becomes 1.5f.
                cmdParam.time = ((float)time) / ((float)1000);

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                // openInfo is read without a null check. If the session is being closed at the
                // same moment, the exception is caught below and reported as ErrorGenericElse.
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                // The first argument is StreamingCmndType.Command in every command method. AddCmd
                // decides on duplicates and replacement by the type inside the command's own
                // config.
                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                // Any exception while building or queueing ends here, including AddCmd returning
                // false; the queue is left unchanged in that case.
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                // The finish line is logged on every path past the guard, including failures, so
                // each start line in the log has a matching finish.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Same flow as ZoomIn. ZoomIn and ZoomOut are separate types, so one of each may wait in
        /// the queue at once, and they are sent in the order they were added.
        /// </summary>
        public BesErrorID ZoomOut(StrmVideoChannel videoInCh, int time)
        {
            StreamingCmndType commandType = StreamingCmndType.ZoomOut;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + time.ToString());

                // Repeated ZoomOut calls while one is queued merge into the first, so the earliest
                // time value is the one that is sent.
                StreamingCommand.ParamZoomOut cmdParam = new StreamingCommand.ParamZoomOut();
                cmdParam.channel = videoInCh;
                // Milliseconds to seconds, as in ZoomIn. For example, 250 becomes 0.25f.
                cmdParam.time = ((float)time) / ((float)1000);

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                // AddCmd returns true both for a new entry and for a duplicate it skips, so the
                // caller cannot tell the two apart.
                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Takes only the channel. A ZoomStop queued behind a waiting ZoomIn is a different type,
        /// so both are kept and sent in order: the zoom first, then the stop.
        /// </summary>
        public BesErrorID ZoomStop(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.ZoomStop;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // The parameter carries no duration; the device stops the zoom on the channel
                // given.
                StreamingCommand.ParamZoomStop cmdParam = new StreamingCommand.ParamZoomStop();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                // Like the zoom commands, a second ZoomStop is not queued while one is waiting.
                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// AutoZoom is queued at most once per type. The device's answer reaches the caller through
        /// the listener, or as a failure notice from the queue when the device reports an error.
        /// </summary>
        public BesErrorID AutoZoom(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.AutoZoom;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // Only the channel is sent; no duration applies to the automatic zoom.
                StreamingCommand.ParamAutoZoom cmdParam = new StreamingCommand.ParamAutoZoom();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetBacklight is not one of the Get types tracked for change waiting: RecvChgCmnd has no
        /// case for ChgBacklight, so a forced Close does not wait for this reply.
        /// </summary>
        public BesErrorID GetBacklight(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.GetBacklight;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // Only the channel is needed; the value arrives later in the server's reply.
                StreamingCommand.ParamGetBacklight cmdParam = new StreamingCommand.ParamGetBacklight();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Set commands are merged by replacement. If a SetBacklight is still waiting, this call
        /// overwrites its channel and switch value, and no second entry is added.
        /// </summary>
        public BesErrorID SetBacklight(StrmVideoChannel videoInCh, bool sw)
        {
            StreamingCmndType commandType = StreamingCmndType.SetBacklight;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + sw.ToString());

                StreamingCommand.ParamSetBacklight cmdParam = new StreamingCommand.ParamSetBacklight();
                cmdParam.channel = videoInCh;
                // sw is the on or off value that wins over any SetBacklight still waiting in the
                // queue.
                cmdParam.sw = sw;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                // Replacement keeps the entry's position, so a SetBacklight queued before a Get is
                // still sent before that Get.
                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetIR is tracked. After the queue gets a reply to it, its entry in the change table is
        /// false until a ChgIR notice arrives, and a forced Close waits for that notice.
        /// </summary>
        public BesErrorID GetIR(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.GetIR;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // Only the channel is sent; the IR state comes back through the listener.
                StreamingCommand.ParamGetIR cmdParam = new StreamingCommand.ParamGetIR();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// As with the other Set types, a SetIR that is still waiting keeps its place in the queue
        /// but takes this call's channel and option.
        /// </summary>
        public BesErrorID SetIR(StrmVideoChannel videoInCh, StrmIROption option)
        {
            StreamingCmndType commandType = StreamingCmndType.SetIR;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // The option is logged at the start, so the log shows each requested value even
                // when it later replaces a queued one.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + option.ToString());

                StreamingCommand.ParamSetIR cmdParam = new StreamingCommand.ParamSetIR();
                cmdParam.channel = videoInCh;
                cmdParam.option = option;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Tracked like GetIR: a ChgAutoExposure notice marks its entry as answered, which ends
        /// that part of a forced Close's wait.
        /// </summary>
        public BesErrorID GetAutoExposure(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.GetAutoExposure;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // Only the channel is sent; the current shift arrives later.
                StreamingCommand.ParamGetAutoExposure cmdParam = new StreamingCommand.ParamGetAutoExposure();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// aeShift replaces the shift of any SetAutoExposure still waiting in the queue, together
        /// with its channel.
        /// </summary>
        public BesErrorID SetAutoExposure(StrmVideoChannel videoInCh, StrmAEShift aeShift)
        {
            StreamingCmndType commandType = StreamingCmndType.SetAutoExposure;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + aeShift.ToString());

                StreamingCommand.ParamSetAutoExposure cmdParam = new StreamingCommand.ParamSetAutoExposure();
                cmdParam.channel = videoInCh;
                // The shift is passed through unchanged, with no scaling.
                cmdParam.shift = aeShift;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// NearFocus is a movement command in the first group, so repeated calls while one is
        /// queued are dropped, together with their time value.
        /// </summary>
        public BesErrorID NearFocus(StrmVideoChannel videoInCh, int time)
        {
            StreamingCmndType commandType = StreamingCmndType.NearFocus;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // The time is logged here exactly as received, in the caller's units.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + time.ToString());

                StreamingCommand.ParamNearFocus cmdParam = new StreamingCommand.ParamNearFocus();
                cmdParam.channel = videoInCh;
                // Unlike zoom, the focus time is passed through unscaled.
                cmdParam.time = time;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Near and far focus are separate types, so one of each may be queued at once and they are
        /// sent in arrival order.
        /// </summary>
        public BesErrorID FarFocus(StrmVideoChannel videoInCh, int time)
        {
            StreamingCmndType commandType = StreamingCmndType.FarFocus;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // As with NearFocus, the caller's time is logged and forwarded unchanged.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + time.ToString());

                StreamingCommand.ParamFarFocus cmdParam = new StreamingCommand.ParamFarFocus();
                cmdParam.channel = videoInCh;
                // Passed through unscaled, as in NearFocus.
                cmdParam.time = time;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Takes only the channel. It is queued separately from any waiting NearFocus or FarFocus,
        /// so it is sent after them.
        /// </summary>
        public BesErrorID FocusStop(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.FocusStop;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No duration is carried; the stop applies to the channel given.
                StreamingCommand.ParamFocusStop cmdParam = new StreamingCommand.ParamFocusStop();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Queued at most once per type. The device's answer is reported through the listener, or
        /// as a failure notice from the queue's send loop.
        /// </summary>
        public BesErrorID AutoFocus(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.AutoFocus;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // Only the channel is sent for the automatic focus.
                StreamingCommand.ParamAutoFocus cmdParam = new StreamingCommand.ParamAutoFocus();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// The method name differs from the command type, GetCamSelect. ChgCameraSelect marks that
        /// type as answered in the change table.
        /// </summary>
        public BesErrorID GetCameraSelect()
        {
            StreamingCmndType commandType = StreamingCmndType.GetCamSelect;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // The parameter object carries no fields; the command type alone tells the device
                // what to report.
                StreamingCommand.ParamGetCameraSelect cmdParam = new StreamingCommand.ParamGetCameraSelect();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Queued with replacement, so the last channel requested before the sender reaches the
        /// entry wins. For example, two quick calls for channel A and then channel B send one
        /// SetCamSelect, for channel B.
        /// </summary>
        public BesErrorID SetCameraSelect(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.SetCamSelect;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // The channel is written to the log at the start, so merged requests are still
                // visible in the log.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + videoInCh.ToString());

                StreamingCommand.ParamSetCameraSelect cmdParam = new StreamingCommand.ParamSetCameraSelect();
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;
                // Camera switching, StartRec and StopRec also carry the operator's identity and
                // workstation name. Other commands send only host and vpu.
                cmdParameter.userID = userID;
                cmdParameter.userNumber = userNumber;
                cmdParameter.machineName = Environment.MachineName;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetAudioSelect is tracked, and a ChgAudioSelect notice marks it as answered.
        /// </summary>
        public BesErrorID GetAudioSelect()
        {
            StreamingCmndType commandType = StreamingCmndType.GetAudioSelect;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // The parameter object is empty; the type alone asks for the current audio
                // selection.
                StreamingCommand.ParamGetAudioSelect cmdParam = new StreamingCommand.ParamGetAudioSelect();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// audioInCh replaces the channel of any SetAudioSelect still waiting in the queue.
        /// </summary>
        public BesErrorID SetAudioSelect(StrmAudioChannel audioInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.SetAudioSelect;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // The requested audio channel is logged before queueing.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + audioInCh.ToString());

                StreamingCommand.ParamSetAudioSelect cmdParam = new StreamingCommand.ParamSetAudioSelect();
                cmdParam.channel = audioInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetBitrate is tracked, and a ChgBitrate notice marks it as answered.
        /// </summary>
        public BesErrorID GetBitrate()
        {
            StreamingCmndType commandType = StreamingCmndType.GetBitrate;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetBitrate cmdParam = new StreamingCommand.ParamGetBitrate();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// The new rate replaces the rate of any SetBitrate still waiting. Open separately sends an
        /// initial bitrate inside its own parameters.
        /// </summary>
        public BesErrorID SetBitrate(StrmBitrate rate)
        {
            StreamingCmndType commandType = StreamingCmndType.SetBitrate;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // The rate is logged as the enum name given by the caller.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + rate.ToString());

                StreamingCommand.ParamSetBitrate cmdParam = new StreamingCommand.ParamSetBitrate();
                cmdParam.rate = rate;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetResolution is tracked, and a ChgResolution notice marks it as answered.
        /// </summary>
        public BesErrorID GetResolution()
        {
            StreamingCmndType commandType = StreamingCmndType.GetResolution;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetResolution cmdParam = new StreamingCommand.ParamGetResolution();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// The new value replaces the one in any SetResolution still waiting. Open also carries an
        /// initial resolution.
        /// </summary>
        public BesErrorID SetResolution(StrmResolution rslt)
        {
            StreamingCmndType commandType = StreamingCmndType.SetResolution;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // The requested resolution is logged before queueing.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + rslt.ToString());

                StreamingCommand.ParamSetResolution cmdParam = new StreamingCommand.ParamSetResolution();
                cmdParam.rslt = rslt;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// The command type is spelled GetFramerate, and RecvChgCmnd maps ChgFrameRate to it.
        /// </summary>
        public BesErrorID GetFrameRate()
        {
            StreamingCmndType commandType = StreamingCmndType.GetFramerate;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetFrameRate cmdParam = new StreamingCommand.ParamGetFrameRate();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// The rate replaces that of any SetFramerate still waiting. Open carries its own initial
        /// frame rate.
        /// </summary>
        public BesErrorID SetFrameRate(StrmFramerate rate)
        {
            StreamingCmndType commandType = StreamingCmndType.SetFramerate;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // The requested rate is logged before queueing.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + rate.ToString());

                StreamingCommand.ParamSetFrameRate cmdParam = new StreamingCommand.ParamSetFrameRate();
                cmdParam.rate = rate;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetEnableChannel is tracked, and a ChgEnableChannel notice marks it as answered.
        /// </summary>
        public BesErrorID GetEnableChannel()
        {
            StreamingCmndType commandType = StreamingCmndType.GetEnableChannel;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent; the reply lists the enabled channels and the main one.
                StreamingCommand.ParamGetEnableChannel cmdParam = new StreamingCommand.ParamGetEnableChannel();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Takes a streaming ID rather than a channel. It is not tracked, because ChgImageEnhance
        /// is listed in RecvChgCmnd with no mapping.
        /// </summary>
        public BesErrorID GetImageEnhance(StrmStreamingID id)
        {
            StreamingCmndType commandType = StreamingCmndType.GetImageEnhance;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                StreamingCommand.ParamGetImageEnhance cmdParam = new StreamingCommand.ParamGetImageEnhance();
                // The ID selects which stream's setting is requested.
                cmdParam.id = id;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Replacement in the queue overwrites both the ID and the shift of a pending
        /// SetImageEnhance, even if the new ID differs from the queued one.
        /// </summary>
        public BesErrorID SetImageEnhance(StrmStreamingID id, StrmIEShift ieShift)
        {
            StreamingCmndType commandType = StreamingCmndType.SetImageEnhance;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                // Only the shift is logged here, not the streaming ID.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString() + " " + ieShift.ToString());

                StreamingCommand.ParamSetImageEnhance cmdParam = new StreamingCommand.ParamSetImageEnhance();
                cmdParam.id = id;
                cmdParam.ieshift = ieShift;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetEnableAudioChannel is tracked, and a ChgEnableAudioChannel notice marks it as
        /// answered.
        /// </summary>
        public BesErrorID GetEnableAudioChannel()
        {
            StreamingCmndType commandType = StreamingCmndType.GetEnableAudioChannel;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetEnableAudioChannel cmdParam = new StreamingCommand.ParamGetEnableAudioChannel();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: RecvChgCmnd has no case for ChgOfficerInfo, so a forced Close does not wait
        /// for this reply.
        /// </summary>
        public BesErrorID GetOfficerInfo()
        {
            StreamingCmndType commandType = StreamingCmndType.GetOfficerInfo;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent; the officer list arrives later in a change notice.
                StreamingCommand.ParamGetOfficerInfo cmdParam = new StreamingCommand.ParamGetOfficerInfo();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// The command type is spelled GetSpdUnit. It is not tracked, because ChgSpeedUnit has no
        /// mapping in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetSpeedUnit()
        {
            StreamingCmndType commandType = StreamingCmndType.GetSpdUnit;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetSpeedUnit cmdParam = new StreamingCommand.ParamGetSpeedUnit();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetCameraMode is tracked, and a ChgCameraMode notice marks it as answered.
        /// </summary>
        public BesErrorID GetCameraMode()
        {
            StreamingCmndType commandType = StreamingCmndType.GetCameraMode;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetCameraMode cmdParam = new StreamingCommand.ParamGetCameraMode();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Takes no arguments and its parameter object is empty. A second call while one is queued
        /// replaces it with an identical command.
        /// </summary>
        public BesErrorID SetCameraMode()
        {
            StreamingCmndType commandType = StreamingCmndType.SetCameraMode;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // Nothing from the caller goes into this command apart from its type.
                StreamingCommand.ParamSetCameraMode cmdParam = new StreamingCommand.ParamSetCameraMode();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// The command type is GetRecordingChannel. It is tracked through ChgRecordingChannel, and
        /// its reply has no branch of its own in OutputReceivelog.
        /// </summary>
        public BesErrorID GetCameraRecordingChannel()
        {
            StreamingCmndType commandType = StreamingCmndType.GetRecordingChannel;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetRecordingChannel cmdParam = new StreamingCommand.ParamGetRecordingChannel();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Queued with replacement. StartRec and StopRec are different types, so a pending StartRec
        /// and a pending StopRec both stay queued and are sent in arrival order.
        /// </summary>
        public BesErrorID StartRec(StrmVideoChannel videoInCh)
        {
            StreamingCmndType commandType = StreamingCmndType.StartRec;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                StreamingCommand.ParamStartRec cmdParam = new StreamingCommand.ParamStartRec();
                // The channel is replaced along with the identity if a StartRec is already
                // waiting.
                cmdParam.channel = videoInCh;

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;
                cmdParameter.userID = userID;
                cmdParameter.userNumber = userNumber;
                // The identity is read from the fields at queue time, so it reflects the last
                // successful Init.
                cmdParameter.machineName = Environment.MachineName;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgStreamingConfig is listed in RecvChgCmnd with no mapping.
        /// </summary>
        public BesErrorID GetStreamingConfig()
        {
            StreamingCmndType commandType = StreamingCmndType.GetStreamingConfig;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetStreamingConfig cmdParam = new StreamingCommand.ParamGetStreamingConfig();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetAudioMute is tracked, and a ChgAudioMute notice marks it as answered.
        /// </summary>
        public BesErrorID GetAudioMute()
        {
            StreamingCmndType commandType = StreamingCmndType.GetAudioMute;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetAudioMute cmdParam = new StreamingCommand.ParamGetAudioMute();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// GetCamConnectState is tracked, and a ChgCamConnectState notice marks it as answered.
        /// </summary>
        public BesErrorID GetCamConnectState()
        {
            StreamingCmndType commandType = StreamingCmndType.GetCamConnectState;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetCamConnectState cmdParam = new StreamingCommand.ParamGetCamConnectState();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Takes no channel, but carries the operator's identity and machine name as StartRec does.
        /// Repeated calls merge into the queued entry.
        /// </summary>
        public BesErrorID StopRec()
        {
            StreamingCmndType commandType = StreamingCmndType.StopRec;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // The parameter object is empty; the identity fields below carry the needed data.
                StreamingCommand.ParamStopRec cmdParam = new StreamingCommand.ParamStopRec();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;
                cmdParameter.userID = userID;
                cmdParameter.userNumber = userNumber;
                cmdParameter.machineName = Environment.MachineName;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: RecvChgCmnd has no case for ChgOperationUser.
        /// </summary>
        public BesErrorID GetOperationUser()
        {
            StreamingCmndType commandType = StreamingCmndType.GetOperationUser;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent; the reply names the operating user's address, ID and number.
                StreamingCommand.ParamGetOperationUser cmdParam = new StreamingCommand.ParamGetOperationUser();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgTargetStatus has no mapping in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetTargetStatus()
        {
            StreamingCmndType commandType = StreamingCmndType.GetTargetStatus;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent; the status comes back as a set of flags.
                StreamingCommand.ParamGetTargetStatus cmdParam = new StreamingCommand.ParamGetTargetStatus();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgTargetLocale has no mapping in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetTargetLocale()
        {
            StreamingCmndType commandType = StreamingCmndType.GetTargetLocale;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent; the reply carries time-zone names and an offset.
                StreamingCommand.ParamGetTargetLocale cmdParam = new StreamingCommand.ParamGetTargetLocale();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgGPI is grouped with the default case in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetGPI()
        {
            StreamingCmndType commandType = StreamingCmndType.GetGPI;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetGPI cmdParam = new StreamingCommand.ParamGetGPI();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgRadarGun has no mapping in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetRadarGun()
        {
            StreamingCmndType commandType = StreamingCmndType.GetRadarGun;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetRadarGun cmdParam = new StreamingCommand.ParamGetRadarGun();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgGPIConfig has no mapping in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetGPIConfig()
        {
            StreamingCmndType commandType = StreamingCmndType.GetGPIConfig;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetGPIConfig cmdParam = new StreamingCommand.ParamGetGPIConfig();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgGPSConfig has no mapping in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetGPSConfig()
        {
            StreamingCmndType commandType = StreamingCmndType.GetGPSConfig;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetGPSConfig cmdParam = new StreamingCommand.ParamGetGPSConfig();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }

        /// <summary>
        /// Not tracked: ChgRadarGunConfig has no mapping in RecvChgCmnd.
        /// </summary>
        public BesErrorID GetRadarGunConfig()
        {
            StreamingCmndType commandType = StreamingCmndType.GetRadarGunConfig;
            if (null == cmdProc)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>No standby. / " + commandType.ToString());
                return BesErrorID.ErrorGenericParam;
            }
            try
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start command process. / " + commandType.ToString());

                // No fields are sent with this request.
                StreamingCommand.ParamGetRadarGunConfig cmdParam = new StreamingCommand.ParamGetRadarGunConfig();

                StreamingCommand.Parameter cmdParameter = new StreamingCommand.Parameter();
                cmdParameter.type = commandType;
                cmdParameter.cmdParam = cmdParam;
                cmdParameter.host = openInfo.Value.config.host;
                cmdParameter.vpu = openInfo.Value.config.vpu;

                if (!this.cmdProc.AddCmd(StreamingCmndType.Command, new StreamingCommand(cmdParameter)))
                {
                    throw new Exception("Cannot send command.");
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, e.Message + " / " + commandType);
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Finish command process. / " + commandType.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Handles the one reply on an Open or Close request connection. Only a Result pack is
        /// stored. The wait event is set in every case so the waiting thread wakes up at once
        /// instead of running out its 90 s.
        /// </summary>
        protected void RecieveHandler(object sender, ReceiveNetEventArgs e)
        {
            // An event with no pack returns without setting the wait event, so the waiting Open or
            // Close runs out its full wait and reports a time-out.
            if(null == e || null == e.DataPack)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Recieve error");
                return;
            }
            // sender is the per-request connection created by SendData, which carries the wait
            // event that Open or Close is blocked on.
            ITcpCom client = (ITcpCom)sender;
            // Cleared before parsing, so that a bad pack leaves null rather than a stale result.
            this.result = null;
            try
            {
                if (e.DataPack.PackID == (uint)StreamingCmndType.Result)
                {
                    // The cast expects a StreamingResult. Any other object throws here and leaves
                    // result null.
                    result = (StreamingResult)e.DataPack.DataObject;
                }
                else
                {
                    throw new Exception("Not match result.");
                }
            }
            catch (Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "RH: " + ex.Message);
            }
            finally
            {
                if (client.UserWaitEvent != null)
                {
                    client.UserWaitEvent.Set();
                }
                else
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "RH: Not event error");
                }
            }
        }

        /// <summary>
        /// Runs on every keep-alive timer tick. Each success records the time. Once sends have kept
        /// failing for longer than keepAliveTimeOut, the timer is stopped and the caller gets a
        /// RequestClose carrying ErrorStreamingKeepAliveGuest.
        /// </summary>
        protected void SetTimerHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // After the session is torn down, a tick that was already queued lands here and is
                // logged rather than sending.
                if(null == this.cmdProc)
                {
                    throw new Exception("No standby.");
                }

                StreamingKeepAlive.Parameter keepAliveParam = new StreamingKeepAlive.Parameter();
                // openInfo is read directly. If it has already been cleared, reading Value throws
                // and the outer catch logs the tick.
                keepAliveParam.host = openInfo.Value.config.host;
                // The keep-alive tells the server which command port this client listens on.
                keepAliveParam.cmdPort = openInfo.Value.config.cmdPort;
                keepAliveParam.vpu = openInfo.Value.config.vpu;

                SendDataPack pack = null;
                pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)StreamingCmndType.KeepAlive, new StreamingKeepAlive(keepAliveParam));
                // Uses the send-and-forget SendData. Success means the connection opened and the
                // pack was sent; no reply is awaited.
                if (SendData(ref pack).IsSuccess())
                {
                    // Each success moves the reference point forward, so only an unbroken run of
                    // failures counts toward the time-out.
                    this.lastKeepAliveTime = DateTime.Now;
                }
                else
                {
                    if (DateTime.MaxValue == this.lastKeepAliveTime)
                    {
                        this.lastKeepAliveTime = DateTime.Now;
                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Update keep alive time. / " + this.lastKeepAliveTime.ToString());
                    }
                    DateTime now = DateTime.Now;
                    // keepAliveTimeOut is in milliseconds. For example, 30000 becomes a 30 s span.
                    TimeSpan toTs = new TimeSpan(0, 0, 0, 0, this.keepAliveTimeOut);
                    // For example, with keepAliveTimeOut 30000, ticks every 10 s and the last
                    // success at t = 0 s, failures at 10, 20 and 30 s pass nothing, because 30 s
                    // is not more than 30 s; the failure at 40 s passes.
                    if (now - this.lastKeepAliveTime > toTs)
                    {
                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo,
                            "Time out. / " + now.ToString() + " " + this.lastKeepAliveTime.ToString() + " " + this.keepAliveTimeOut);
                        // While an Open is still waiting for its result, the open time-out owns
                        // the close request. Keep-alive therefore stays quiet and does not send a
                        // second one.
                        lock(objOpenLock)
                        {
                            if(OpeningStatus.OpenWait == openStat)
                            {
                                // Returning here leaves the keep-alive timer running, so a later
                                // tick can still raise the close request once the open wait is
                                // over.
                                return;
                            }
                        }
                        try
                        {
                            // The timer is stopped before the caller is told, so only one
                            // RequestClose is raised for this session.
                            if (keepTimer != null)
                            {
                                keepTimer.Enabled = false;
                                keepTimer.Close();
                                keepTimer.Dispose();
                                keepTimer = null;
                            }
                        }
                        catch
                        {
                        }
                        // With no handler set, the timer is still stopped, so the time-out then
                        // ends keep-alive without telling anyone.
                        if(this.handler != null)
                        {
                            StreamingNotify.ParamRequestClose reqClose = new StreamingNotify.ParamRequestClose();
                            StreamingNotify.Parameter param = new StreamingNotify.Parameter();
                            param.type = StreamingCmndType.RequestClose;
                            param.cmdParam = reqClose;
                            // The same code is also given to StreamingCommandArgs below, so the
                            // caller sees the reason both in the notice and in the arguments.
                            param.result = (int)BesErrorID.ErrorStreamingKeepAliveGuest;
                            // Raised asynchronously so that a slow handler does not block the
                            // timer thread. EndReceiveThread completes the call and swallows any
                            // exception from the handler.
                            this.handler.BeginInvoke(this, new StreamingCommandArgs(StreamingCmndType.RequestClose,
                                new StreamingNotify(param), BesErrorID.ErrorStreamingKeepAliveGuest, null, true), new AsyncCallback(EndReceiveThread), handler);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "TM: " + ex.Message);
            }
        }

        /// <summary>
        /// Test-and-set under a lock. It returns false if another Open or Close holds the flag, and
        /// the caller must call EndProc afterwards.
        /// </summary>
        protected bool StartProc()
        {
            // The SyncBool instance itself is the lock object, so StartProc, EndProc and ChkProc
            // all serialise on it.
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    return false;
                }
                procExe.SyncFlag = true;
            }
            return true;
        }

        /// <summary>
        /// Clears the flag unconditionally; it does not check which caller set it.
        /// </summary>
        protected void EndProc()
        {
            lock (procExe)
            {
                procExe.SyncFlag = false;
            }
        }

        /// <summary>
        /// Reads the flag under the same lock without changing it.
        /// </summary>
        protected bool ChkProc()
        {
            lock (procExe)
            {
                return procExe.SyncFlag;
            }
        }

        /// <summary>
        /// Send-and-forget variant: the connection is always closed here, so no reply can be waited
        /// on. It is used for keep-alive.
        /// </summary>
        protected BesErrorID SendData(ref SendDataPack pack)
        {
            // Declared here so that the finally block can release the connection even when the
            // inner SendData fails part-way.
            ITcpCom com = null;
            // Replaced by the inner call's code on every path that reaches that call.
            BesErrorID ret = BesErrorID.ErrorGenericElse;

            try
            {
                if (!((ret = SendData(ref pack, out com)).IsSuccess()))
                {
                    throw new Exception("Cannot send data. / " + ret.ToString());
                }
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "SD2: " + e.Message);
            }
            finally
            {
                if (null != com)
                {
                    if (com.UserWaitEvent != null)
                    {
                        com.UserWaitEvent.Close();
                        com.UserWaitEvent = null;
                    }
                    com.Close();
                    com.Dispose();
                    com = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Opens a new TCP connection to the streaming server for each request. On return, com may
        /// be non-null even after a failure, and the caller must close and dispose it. The wait
        /// event is created before Connect so that a reply cannot arrive before it exists.
        /// </summary>
        protected BesErrorID SendData(ref SendDataPack pack, out ITcpCom com)
        {
            // com is set to null first, so a caller cleaning up after a rejected pack sees null
            // and skips the release.
            com = null;
            if (null == pack)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Invalid parameter");
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID ret = BesErrorID.ErrorSuccess;
            try
            {
                // A fresh connection for each call; nothing is reused between requests.
                com = CreateNetworkInstance.CreateTcpCom(strmHost, strmPort);
                com.UserWaitEvent = new ManualResetEvent(false);
                NTErrorID net;
                if (!((net = com.Connect()).IsSuccess()))
                {
                    ret = BesErrorID.ErrorNetConnect;
                    throw new Exception("Connection error. / " + net.ToString());
                }
                // BlockReceive is set only after a successful connect. StartReceive then attaches
                // RecieveHandler, which reads the reply and sets the wait event.
                com.BlockReceive = true;
                if (!((net = com.StartReceive(RecieveHandler)).IsSuccess()))
                {
                    throw new Exception("Receive error. / " + net.ToString());
                }
                if (!((net = com.SendData(ref pack, false, null)).IsSuccess()))
                {
                    throw new Exception("Send error. / " + net.ToString());
                }
            }
            catch (Exception e)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "SD3: " + e.Message);
                // A connect failure keeps ErrorNetConnect. Receive or send failures leave the code
                // at zero, so they are reported as ErrorNetWriteErr.
                if (0 == (uint)ret)
                {
                    ret = BesErrorID.ErrorNetWriteErr;
                }
            }
            return ret;
        }

        /// <summary>
        /// Disposing tears the session down with Close(true), skipping the busy gate so that
        /// disposal never blocks behind a running Open.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            // With disposing false, nothing is released here.
            if (disposing)
            {
                this.Close(true);
            }
            return true;
        }

        /// <summary>
        /// Each incoming connection on the command port gets its own receiver.
        /// </summary>
        protected void TcpListenerHandler(object sender, ListenerEventArgs e)
        {
            if (e == null || e.Com == null)
            {
                return;
            }
            // The accepted connection is neither stored nor closed here; its receive loop runs
            // with TcpReceiveHandler for as long as the connection lasts.
            e.Com.StartReceive(TcpReceiveHandler);
        }

        /// <summary>
        /// AsyncState is the same delegate that BeginInvoke was called on, which EndInvoke
        /// requires. This is why every BeginInvoke here passes the handler a second time, as its
        /// state.
        /// </summary>
        protected void EndReceiveThread(IAsyncResult ar)
        {
            try
            {
                ((StreamingCommandHandler)ar.AsyncState).EndInvoke(ar);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the server's pushed messages over TCP. The Open result marks the session Opened
        /// and starts keep-alive. Every message is logged and passed to the command queue to track
        /// changes. It is forwarded to the caller only once Opened.
        /// </summary>
        protected void TcpReceiveHandler(object sender, ReceiveNetEventArgs e)
        {
            try
            {
                if(null == e || null == e.DataPack)
                {
                    return;
                }

                // With no handler set, nothing below runs: the Open result does not mark the
                // session Opened, keep-alive is not started, and change tracking sees nothing.
                if(handler != null)
                {
                    StreamingCommandArgs args;
                    // Types are matched by full type-name string. Renaming or moving
                    // StreamingNotify or StreamingResult breaks this dispatch.
                    if((e.DataPack.DataObject).GetType().ToString() == "Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingNotify")
                    {
                        // The final true marks the message as arriving by TCP; UdpReceiveHandler
                        // passes false in that place.
                        args = new StreamingCommandArgs(((StreamingNotify)e.DataPack.DataObject).config.type, ((StreamingNotify)e.DataPack.DataObject).config.cmdParam, (BesErrorID)((StreamingNotify)e.DataPack.DataObject).config.result,
                            ((StreamingNotify)e.DataPack.DataObject).config.cmdRequester, true);
                    }
                    else if ((e.DataPack.DataObject).GetType().ToString() == "Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingResult")
                    {
                        // Results carry no requester, so null is passed in that place.
                        args = new StreamingCommandArgs(((StreamingResult)e.DataPack.DataObject).config.type, ((StreamingResult)e.DataPack.DataObject).config.cmdParam, (BesErrorID)((StreamingResult)e.DataPack.DataObject).config.result,
                            null, true);
                        // Only an Open-type result changes session state. Results for other types
                        // are just logged, tracked and forwarded.
                        if(StreamingCmndType.Open == ((StreamingResult)e.DataPack.DataObject).config.type)
                        {
                            // Receiving the Open result ends the 3-minute open wait. From here on,
                            // notifications pass through.
                            StopOpenTimeChecker(OpeningStatus.Opened);
                            // A keepAlive of 0 means no keep-alive for this session. The null
                            // check keeps a repeated Open result from starting a second timer.
                            if (0 < ((StreamingResult.ParamOpen)((StreamingResult)e.DataPack.DataObject).config.cmdParam).keepAlive && null == keepTimer)
                            {
                                // The interval and the time-out both come from the server. For
                                // example, keepAlive 10000 and keepAliveTimeOut 30000 mean a send
                                // every 10 s and a close request on the first failing tick more
                                // than 30 s after the last success.
                                keepAliveTimeOut = ((StreamingResult.ParamOpen)((StreamingResult)e.DataPack.DataObject).config.cmdParam).keepAliveTimeOut;
                                // The time-out starts from now, not from the MaxValue marker.
                                lastKeepAliveTime = DateTime.Now;
                                try
                                {
                                    keepTimer = new System.Timers.Timer();
                                    // AutoReset true keeps the timer ticking until Close or the
                                    // time-out path disables it.
                                    keepTimer.AutoReset = true;
                                    // The tick interval is in milliseconds, taken from the same
                                    // result as the time-out.
                                    keepTimer.Interval = ((StreamingResult.ParamOpen)((StreamingResult)e.DataPack.DataObject).config.cmdParam).keepAlive;
                                    keepTimer.Elapsed += SetTimerHandler;
                                    keepTimer.Enabled = true;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other payload type is logged by the outer catch and dropped, so it
                        // never reaches the caller or change tracking.
                        throw new Exception("Unsupport message.");
                    }

                    OutputReceivelog(args);
                    // This runs before the Opened check, so change tracking sees messages even
                    // while the caller is not yet told of them.
                    this.cmdProc.RecvChgCmnd(args);

                    // The Open result itself passes this check, because the status was set to
                    // Opened above. Messages that arrive before it, or after teardown has set
                    // NoWait, are logged and dropped.
                    if(!IsOpened())
                    {
                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Ignore2 TCP.");
                        return;
                    }
                    // Forwarded asynchronously; EndReceiveThread completes the call.
                    handler.BeginInvoke(this, args, new AsyncCallback(EndReceiveThread), handler);
                }
            }
            catch(Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>TCP / " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one log line for each received message. Any exception while reading parameters
        /// drops the whole line silently, so logging can never break receive handling.
        /// </summary>
        private void OutputReceivelog(StreamingCommandArgs args)
        {
            // Each field is appended with a leading space, so the finished line reads as
            // space-separated label and value pairs after the <<StrmClient>> prefix.
            string log = "";
            try
            {
                if (StreamingCmndType.Open == args.Type)
                {
                    string host;
                    bool reconnect;
                    bool strmVideoOnlyWhileRec;
                    bool strmAudioOnlyWhileRec;
                    bool strmAllowRemoteRec;
                    bool strmAllowRemoteRecStop;
                    string loginInfoXML;
                    string streamSettingsXML;
                    string triggerSettingsXML;
                    string speedTriggerSettingsXML;
                    string timeSettingsXML;
                    string deviceInformationXML;
                    StrmVideoChannel videoChannel;
                    bool cameraIROperation;
                    bool nightEye;
                    bool superDynamic;
                    string[] keywordArray;
                    object[] recInfoArray;
                    // keywordArray and recInfoArray are read here but never written to the log.
                    args.GetParamOpen(out host, out reconnect, out strmVideoOnlyWhileRec, out strmAudioOnlyWhileRec, out strmAllowRemoteRec, out strmAllowRemoteRecStop,
                        out loginInfoXML, out streamSettingsXML, out triggerSettingsXML, out speedTriggerSettingsXML, out timeSettingsXML, out deviceInformationXML, out videoChannel,
                        out cameraIROperation, out nightEye, out superDynamic, out keywordArray, out recInfoArray);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " IPAddress:" + host;
                    log = log + " ReConnect:" + reconnect.ToString();
                    log = log + " strmVideoOnlyWhileRec:" + strmVideoOnlyWhileRec.ToString();
                    log = log + " strmAudioOnlyWhileRec:" + strmAudioOnlyWhileRec.ToString();
                    log = log + " strmAllowRemoteRec:" + strmAllowRemoteRec.ToString();
                    log = log + " strmAllowRemoteRecStop:" + strmAllowRemoteRecStop.ToString();
                    log = log + " loginInfoXML:" + loginInfoXML;
                    log = log + " streamSettingsXML:" + streamSettingsXML;
                    log = log + " triggerSettingsXML:" + triggerSettingsXML;
                    log = log + " speedTriggerSettingsXML:" + speedTriggerSettingsXML;
                    log = log + " timeSettingsXML:" + timeSettingsXML;
                    log = log + " deviceInformationXML:" + deviceInformationXML;
                    log = log + " videoChannel:" + videoChannel.ToString();
                    log = log + " cameraIROperation:" + cameraIROperation.ToString();
                    log = log + " nightEye:" + nightEye.ToString();
                    log = log + " superDynamic:" + superDynamic.ToString();
                    // args.Result is the result code carried by the message, as it was passed to
                    // StreamingCommandArgs.
                    log = log + " Result:" + args.Result.ToString();

                }
                else if (StreamingCmndType.Close == args.Type)
                {
                    // Close and the command replies that follow log only the type and the result;
                    // their parameters are not read.
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ZoomIn == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ZoomOut == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ZoomStop == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.AutoZoom == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetBacklight == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetBacklight == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetIR == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetIR == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetAutoExposure == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetAutoExposure == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.NearFocus == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.FarFocus == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.FocusStop == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.AutoFocus == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetCamSelect == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetCamSelect == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetAudioSelect == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetAudioSelect == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetBitrate == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetBitrate == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetResolution == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetResolution == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetFramerate == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetFramerate == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetEnableChannel == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetImageEnhance == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetImageEnhance == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetEnableAudioChannel == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetOfficerInfo == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetSpdUnit == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetOperationUser == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetTargetStatus == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetTargetLocale == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetGPI == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetRadarGun == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetGPIConfig == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetGPSConfig == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetRadarGunConfig == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetCameraMode == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.SetCameraMode == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.GetAudioMute == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.RequestClose == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ChgBacklight == args.Type)
                {
                    bool sw;
                    args.GetParamBacklight(out sw);
                    log = log + " Rcv:" + args.Type.ToString();
                    // The switch value is logged as True or False.
                    log = log + " Switch=" + sw.ToString();
                }
                else if (StreamingCmndType.ChgIR == args.Type)
                {
                    StrmIROption option;
                    args.GetParamIR(out option);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Option=" + option.ToString();
                }
                else if (StreamingCmndType.ChgAutoExposure == args.Type)
                {
                    StrmAEShift aeShift;
                    args.GetParamAutoExposure(out aeShift);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Shift=" + aeShift.ToString();
                }
                else if (StreamingCmndType.ChgCameraSelect == args.Type)
                {
                    StrmVideoChannel videoInCh;
                    bool streamingMainCh;
                    // streamingMainCh is logged as Main, next to the selected channel.
                    args.GetParamCameraSelect(out videoInCh, out streamingMainCh);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " CH=" + videoInCh.ToString();
                    log = log + " Main=" + streamingMainCh.ToString();
                }
                else if(StreamingCmndType.ChgAudioSelect == args.Type)
                {
                    StrmAudioChannel audioInCh;
                    args.GetParamAudioSelect(out audioInCh);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " CH=" + audioInCh.ToString();
                }
                else if (StreamingCmndType.ChgBitrate == args.Type)
                {
                    StrmBitrate rate;
                    args.GetParamBitrate(out rate);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Rate=" + rate.ToString();
                }
                else if (StreamingCmndType.ChgResolution == args.Type)
                {
                    StrmResolution rslt;
                    args.GetParamResolution(out rslt);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Rslt=" + rslt.ToString();
                }
                else if (StreamingCmndType.ChgFrameRate == args.Type)
                {
                    StrmFramerate rate;
                    args.GetParamFramerate(out rate);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Rate=" + rate.ToString();
                }
                else if (StreamingCmndType.ChgGPI == args.Type)
                {
                    bool[] gpis;
                    args.GetParamGPI(out gpis);
                    string gpisStr = "";
                    if(gpis != null)
                    {
                        for (int i = 0; i < gpis.Length; ++i)
                        {
                            // For example, the values true, false, true become the string 101, one
                            // character per input in array order.
                            gpisStr += gpis[i] ? "1" : "0";
                        }
                    }
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Trigger=" + gpisStr;
                }
                else if (StreamingCmndType.ChgEnableChannel == args.Type)
                {
                    StrmVideoChannel[] enableChs;
                    StrmVideoChannel mainCh;
                    args.GetParamEnableChannel(out enableChs, out mainCh);
                    log = log + " Rcv:" + args.Type.ToString();
                    // Each enabled channel gets its own CH entry, and the main channel follows at
                    // the end.
                    if(enableChs != null)
                    {
                        for (int i = 0; i < enableChs.Length; ++i)
                        {
                            log = log + " CH=" + enableChs[i].ToString();
                        }
                    }
                    log = log + " Main:" + mainCh.ToString();
                }
                else if (StreamingCmndType.ChgImageEnhance == args.Type)
                {
                    StrmStreamingID id;
                    StrmIEShift ieshift;
                    args.GetParamImageEnhance(out id, out ieshift);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " ID=" + id.ToString();
                    log = log + " Shift=" + ieshift.ToString();
                }
                else if (StreamingCmndType.ChgEnableAudioChannel == args.Type)
                {
                    StrmAudioChannel[] enableAudioChs;
                    args.GetParamEnableAudioChannel(out enableAudioChs);
                    log = log + " Rcv:" + args.Type.ToString();
                    if (enableAudioChs != null)
                    {
                        for (int i = 0; i < enableAudioChs.Length; ++i)
                        {
                            log = log + " CH=" + enableAudioChs[i].ToString();
                        }
                    }
                }
                else if (StreamingCmndType.ChgOfficerInfo == args.Type)
                {
                    StrmOfficerInfo[] officers;
                    string[] fieldNames;
                    string[] fieldValues;
                    args.GetParamOfficerInfo(out officers, out fieldNames, out fieldValues);
                    log = log + " Rcv:" + args.Type.ToString();
                    if (officers != null)
                    {
                        for (int i = 0; i < officers.Length; ++i)
                        {
                            // Each officer is written as id, first, middle and last name,
                            // separated by commas.
                            log = log + " Officer=" + officers[i].id.ToString() + "," + officers[i].first + "," + officers[i].middle + "," + officers[i].last;
                        }
                    }
                    if (fieldNames != null)
                    {
                        for (int i = 0; i < fieldNames.Length; ++i)
                        {
                            // Field names and field values are logged as two separate runs, not as
                            // pairs.
                            log = log + " fieldName=" + fieldNames[i];
                        }
                    }
                    if (fieldValues != null)
                    {
                        for (int i = 0; i < fieldValues.Length; ++i)
                        {
                            log = log + " fieldValue=" + fieldValues[i];
                        }
                    }
                }
                else if (StreamingCmndType.ChgSpeedUnit == args.Type)
                {
                    StrmSpdUnit unit;
                    args.GetParamSpeedUnit(out unit);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " UNIT=" + unit.ToString();
                }
                else if (StreamingCmndType.ChgOperationUser == args.Type)
                {
                    string ipAdress;
                    int userId;
                    string userNumber;
                    args.GetParamOperationUser(out ipAdress, out userId, out userNumber);
                    log = log + " Rcv:" + args.Type.ToString();
                    // ToString is called on the string as written, so a null address throws, and
                    // the catch drops the whole line.
                    log = log + " IPADDRESS=" + ipAdress.ToString();
                    log = log + " USER ID=" + userId.ToString();
                    log = log + " USER NUMBER=" + userNumber;
                }
                else if (StreamingCmndType.ChgTargetStatus == args.Type)
                {
                    StrmTargetStatus status;
                    args.GetParamTargetStatus(out status);
                    log = log + " Rcv:" + args.Type.ToString();
                    // Status is a bit set. Zero is logged as Disconnect, and each set flag adds
                    // its own STATUS entry. For example, Connect together with Recording gives two
                    // entries.
                    if (0 == (int)status)
                    {
                        log = log + " STATUS=" + StrmTargetStatus.Disconnect.ToString();
                    }
                    if (StrmTargetStatus.Connect == (StrmTargetStatus.Connect & status))
                    {
                        log = log + " STATUS=" + StrmTargetStatus.Connect.ToString();
                    }
                    if (StrmTargetStatus.LidOpen == (StrmTargetStatus.LidOpen & status))
                    {
                        log = log + " STATUS=" + StrmTargetStatus.LidOpen.ToString();
                    }
                    if (StrmTargetStatus.ACCOFF == (StrmTargetStatus.ACCOFF & status))
                    {
                        log = log + " STATUS=" + StrmTargetStatus.ACCOFF.ToString();
                    }
                    if (StrmTargetStatus.NoSignal == (StrmTargetStatus.NoSignal & status))
                    {
                        log = log + " STATUS=" + StrmTargetStatus.NoSignal.ToString();
                    }
                    if (StrmTargetStatus.Recording == (StrmTargetStatus.Recording & status))
                    {
                        log = log + " STATUS=" + StrmTargetStatus.Recording.ToString();
                    }
                    if (StrmTargetStatus.ReConnect == (StrmTargetStatus.ReConnect & status))
                    {
                        log = log + " STATUS=" + StrmTargetStatus.ReConnect.ToString();
                    }
                    if (StrmTargetStatus.TransferBusy == (StrmTargetStatus.TransferBusy & status))
                    {
                        log = log + " STATUS=" + StrmTargetStatus.TransferBusy.ToString();
                    }
                }
                else if (StreamingCmndType.ChgGPS == args.Type)
                {
                    string lat, lng, spd;
                    args.GetParamGPS(out lat, out lng, out spd);
                    log = log + " Rcv:" + args.Type.ToString();
                    // Latitude, longitude and speed are logged as the strings the message carries,
                    // with no conversion.
                    log = log + " LAT=" + lat;
                    log = log + " LNG=" + lng;
                    log = log + " Spd=" + spd;
                }
                else if (StreamingCmndType.ChgRadarGun == args.Type)
                {
                    string radar1, radar0;
                    args.GetParamRadarGun(out radar1, out radar0);
                    log = log + " Rcv:" + args.Type.ToString();
                    // radar1 is written before radar0, separated by a space.
                    log = log + " Radar=" + radar1 + " " + radar0;
                }
                else if (StreamingCmndType.ChgTargetLocale == args.Type)
                {
                    string timeZoneName;
                    string timeZoneFullName;
                    string timeZoneOffset;
                    args.GetParamTargetLocale(out timeZoneName, out timeZoneFullName, out timeZoneOffset);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " ShortName=" + timeZoneName;
                    log = log + " LongName=" + timeZoneFullName;
                    log = log + " TimeDifference=" + timeZoneOffset;
                }
                else if (StreamingCmndType.ChgGPIConfig == args.Type)
                {
                    bool enable;
                    string[] options;
                    object warning;
                    // warning is read but not logged.
                    args.GetParamGPIConfig(out enable, out options, out warning);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Enable=" + enable.ToString();
                    if (options != null)
                    {
                        for (int i = 0; i < options.Length; ++i)
                        {
                            log = log + " GPIName=" + options[i];
                        }
                    }
                }
                else if (StreamingCmndType.ChgGPSConfig == args.Type)
                {
                    bool enable;
                    args.GetParamGPSConfig(out enable);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Enable=" + enable.ToString();
                }
                else if (StreamingCmndType.ChgRadarGunConfig == args.Type)
                {
                    bool enable;
                    args.GetParamRadarGunConfig(out enable);
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Enable=" + enable.ToString();
                }
                else if (StreamingCmndType.ChgCameraMode == args.Type)
                {
                    // These change notices log only their result, not their parameters.
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ChgRecordingChannel == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ChgStreamingConfig == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ChgAudioMute == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.ChgCamConnectState == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else if (StreamingCmndType.FailedStartRec == args.Type)
                {
                    log = log + " Rcv:" + args.Type.ToString();
                    log = log + " Result:" + args.Result.ToString();
                }
                else
                {
                    // Types without a branch, such as the replies to GetRecordingChannel,
                    // GetStreamingConfig, GetCamConnectState, StartRec and StopRec, are logged
                    // with this label. Only the log text differs; the message is still tracked and
                    // forwarded by the caller.
                    log = log + " Not support:" + args.Type.ToString();
                }
                // The host prefix is added by OutputLog whenever openInfo holds a host.
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>" + log);
            }
            catch
            {
            }
        }

        /// <summary>
        /// UDP carries only StreamingNotify messages, and they are flagged as not TCP. Unlike TCP,
        /// they do not pass through the command queue's change tracking.
        /// </summary>
        protected void UdpReceiveHandler(object sender, ReceiveNetEventArgs e)
        {
            try
            {
                // Returns quietly on an empty event, as the TCP handler does.
                if (null == e || null == e.DataPack)
                {
                    return;
                }

                if (handler != null)
                {
                    StreamingCommandArgs args;
                    if ((e.DataPack.DataObject).GetType().ToString() == "Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingNotify")
                    {
                        args = new StreamingCommandArgs(((StreamingNotify)e.DataPack.DataObject).config.type, ((StreamingNotify)e.DataPack.DataObject).config.cmdParam, (BesErrorID)((StreamingNotify)e.DataPack.DataObject).config.result,
                            ((StreamingNotify)e.DataPack.DataObject).config.cmdRequester, false);
                    }
                    else
                    {
                        // A StreamingResult sent over UDP is refused and only logged; results are
                        // taken over TCP alone.
                        throw new Exception("Unsupport message.");
                    }
                    // Checked after the arguments are built, so an unsupported payload is logged
                    // even before the session is Opened.
                    if (!IsOpened())
                    {
                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Ignore2 UDP.");
                        return;
                    }
                    handler.BeginInvoke(this, args, new AsyncCallback(EndReceiveThread), handler);
                }
            }
            catch (Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>UDP / " + ex.Message);
            }
        }

        /// <summary>
        /// Asks the back-end to stop uploading for the target before streaming starts. It is
        /// skipped when vpu is false. If no reply comes within upCancelWait, that is logged and the
        /// call still proceeds. Success is assumed unless a stored reply says otherwise.
        /// </summary>
        protected BesErrorID StopUploading(bool vpu)
        {
            if (!vpu)
            {
                return BesErrorID.ErrorSuccess;
            }
            BesErrorID ret = BesErrorID.ErrorSuccess;
            ITcpCom com = null;
            SendDataPack pack = null;
            try
            {
                // Connects to besHost and besPort from Init, not to the streaming server.
                com = CreateNetworkInstance.CreateTcpCom(besHost, besPort);
                // The event exists before Connect, so a reply cannot arrive before there is
                // something to signal.
                com.UserWaitEvent = new ManualResetEvent(false);
                if (!(com.Connect()).IsSuccess())
                {
                    ret = BesErrorID.ErrorNetConnect;
                    throw new Exception("Connection error");
                }
                com.BlockReceive = true;
                // ReceiveStopUploadingHandler stores the reply in resultStopUploading and sets
                // this event.
                if (!(com.StartReceive(ReceiveStopUploadingHandler)).IsSuccess())
                {
                    throw new Exception("Error receive.");
                }
                // The pack carries the target host; the receiving side defines the meaning of ID
                // 1.
                pack = new SendDataPack(SendDataPack.NORMAL_DATA, 1, openInfo.Value.config.host, null, 0, 0L);
                if (!(com.SendData(ref pack, false, null)).IsSuccess())
                {
                    throw new Exception("Error send data.");
                }
                // Waits up to upCancelWait, 15 s unless configured otherwise. A time-out is only
                // logged.
                if (!com.UserWaitEvent.WaitOne(this.upCancelWait, false))
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Time out waiting upload cancel.");
                }
                if (this.resultStopUploading.HasValue)
                {
                    ret = this.resultStopUploading.Value;
                }
                else
                {
                    ret = BesErrorID.ErrorSuccess;
                }
                return ret;
            }
            catch
            {
                // A connect failure is reported as ErrorStreamingError. Other failures leave ret
                // at success, so Open goes on regardless.
                if (!ret.IsSuccess())
                {
                    // Only a connect failure sets ret to a failure before throwing, so only that
                    // case is turned into ErrorStreamingError.
                    ret = BesErrorID.ErrorStreamingError;
                }
                return ret;
            }
            finally
            {
                if (null != com)
                {
                    if (com.UserWaitEvent != null)
                    {
                        com.UserWaitEvent.Close();
                        com.UserWaitEvent = null;
                    }
                    com.Close();
                    com.Dispose();
                    com = null;
                }
            }
        }

        /// <summary>
        /// Stores the back-end's answer and always signals the waiting thread, even when the cast
        /// fails.
        /// </summary>
        protected void ReceiveStopUploadingHandler(object sender, ReceiveNetEventArgs e)
        {
            if (e == null || e.DataPack == null)
            {
                // Returning here skips the event, so StopUploading waits out its full
                // upCancelWait.
                return;
            }
            ITcpCom client = (ITcpCom)sender;
            try
            {
                // Unboxing requires the object to be a BesErrorID. Anything else throws and leaves
                // the stored value as it was.
                this.resultStopUploading = (BesErrorID)e.DataPack.DataObject;
                return;
            }
            catch (Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "RSH: " + ex.Message);
                return;
            }
            finally
            {
                if (client.UserWaitEvent != null)
                {
                    client.UserWaitEvent.Set();
                }
                else
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "RSH: Not event error");
                }
            }
        }

        /// <summary>
        /// Starts the one-shot 3-minute open time-out. It does nothing if the Open result has
        /// already arrived over the listener before this call.
        /// </summary>
        protected void StartOpenTimeChecker()
        {
            try
            {
                lock (objOpenLock)
                {
                    // The first check only avoids the log line when the result has already
                    // arrived. The second check, made under the same lock as the status change, is
                    // the one that decides.
                    if (OpeningStatus.Opened == openStat)
                    {
                        return;
                    }
                }
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Start open time checker.");
                // The status is set to OpenWait before the timer is created, so that a handler
                // firing at once sees it.
                lock (objOpenLock)
                {
                    if (OpeningStatus.Opened == openStat)
                    {
                        return;
                    }
                    openStat = OpeningStatus.OpenWait;
                }
                openTimeOut = new System.Timers.Timer();
                // AutoReset false makes the timer fire once.
                openTimeOut.AutoReset = false;
                openTimeOut.Interval = openedWait;
                // SetOpenTimeOutHandler runs on a pool thread when the 180000 ms have elapsed.
                openTimeOut.Elapsed += SetOpenTimeOutHandler;
                openTimeOut.Enabled = true;
            }
            catch (Exception ex)
            {
                // If the timer cannot be built, the status falls back to NoWait. Keep-alive is
                // then not suppressed.
                lock (objOpenLock)
                {
                    openStat = OpeningStatus.NoWait;
                }
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "SOT: " + ex.Message);
            }
        }

        /// <summary>
        /// Stops the open timer and records why: NoWait for teardown, Opened for success.
        /// </summary>
        protected void StopOpenTimeChecker(OpeningStatus stat)
        {
            try
            {
                lock (objOpenLock)
                {
                    // Disposal and the status change happen under one lock, so the time-out
                    // handler, which takes the same lock, either sees the new status or has
                    // already finished.
                    if (openTimeOut != null)
                    {
                        openTimeOut.Enabled = false;
                        openTimeOut.Close();
                        openTimeOut.Dispose();
                        openTimeOut = null;
                    }
                    // The status is set even when no timer exists, which is how Open clears a
                    // stale Opened before sending.
                    openStat = stat;
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Stop open check timer. / " + stat.ToString());
                }
            }
            catch(Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "STOT: " + ex.Message);
            }
        }

        protected bool IsOpened()
        {
            try
            {
                lock(objOpenLock)
                {
                    // Read under objOpenLock, so that a status change made at the same moment is
                    // seen whole.
                    if (OpeningStatus.Opened == openStat)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "IO: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fires once, 3 minutes after Open. The check and the status change share one lock, so a
        /// late Open result and the time-out cannot both win. The caller gets a RequestClose
        /// carrying ErrorStreamingOpenTimeout.
        /// </summary>
        protected void SetOpenTimeOutHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Without a handler nothing is raised and the status stays OpenWait, which keeps
                // keep-alive from raising its own close request.
                if (this.handler != null)
                {
                    lock (objOpenLock)
                    {
                        // If the Open result arrived first, the status is Opened and the time-out
                        // does nothing. After teardown it is NoWait, which is ignored too.
                        if (OpeningStatus.OpenWait != openStat)
                        {
                            return;
                        }
                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmClient>>Start open check timer.");
                        StreamingNotify.ParamRequestClose reqClose = new StreamingNotify.ParamRequestClose();
                        StreamingNotify.Parameter param = new StreamingNotify.Parameter();
                        param.type = StreamingCmndType.RequestClose;
                        param.cmdParam = reqClose;
                        param.result = (int)BesErrorID.ErrorStreamingOpenTimeout;
                        // BeginInvoke returns at once, so holding the lock here does not wait on
                        // the caller's handler.
                        this.handler.BeginInvoke(this, new StreamingCommandArgs(StreamingCmndType.RequestClose,
                            new StreamingNotify(param), BesErrorID.ErrorStreamingOpenTimeout, null, true), new AsyncCallback(EndReceiveThread), handler);
                        // Set to NoWait so that a later keep-alive failure is allowed to raise its
                        // own close request.
                        this.openStat = OpeningStatus.NoWait;
                    }
                }
            }
            catch(Exception ex)
            {
                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "SOTO:" + ex.Message);
            }
        }

        /// <summary>
        /// Reports false unconditionally.
        /// </summary>
        public bool IsVpuBackgroundRec()
        {
            return false;
        }

        /// <summary>
        /// Log output for this client. Every entry is prefixed with the target host when one is
        /// known.
        /// </summary>
        private class StrmClientOutputLog
        {
            /// <summary>
            /// A switch shared by every instance. When it is false, OutputExtend writes nothing.
            /// </summary>
            public static bool OutputExt
            {
                get { return outputExt; }
                set { outputExt = value; }
            }
            /// <summary>
            /// Creates one ICVLoggingForBE for each message, with the user ID widened to ulong, and
            /// writes it straight away.
            /// </summary>
            public static void OutputExtend(uint userID, string paramA, string paramB)
            {
                if (true == OutputExt)
                {
                    ICVLoggingForBE icvLoggingForBE = new ICVLoggingForBE((ulong)userID, paramA, paramB);
                    icvLoggingForBE.OutputExtendLog();
                }
            }
            /// <summary>
            /// Messages from this class are written with user ID 0 and an empty second parameter.
            /// </summary>
            private static void OutputExtend(string param)
            {
                OutputExtend(0, param, string.Empty);
            }
            private static void OutputLog(string param)
            {
                OutputExtend(param);
            }
            public static void OutputLog(LogLevel level, string param)
            {
                // The enum order runs High = 0, Middle, Low. A message is written when its level
                // is at or below the configured level. With the default of Low, everything is
                // written.
                if (StrmClientOutputLog.level < level)
                {
                    return;
                }
                OutputExtend(param);
            }
            public static void OutputLog(LogLevel level, OpenStreaming? openInfo, string param)
            {
                // For example, with level set to High, only High messages pass: Middle is 1, which
                // is greater than 0, so a Middle message returns here.
                if (StrmClientOutputLog.level < level)
                {
                    return;
                }
                // A session with a host prefixes the message with the host in brackets; otherwise
                // the message is written alone.
                if (openInfo != null && !string.IsNullOrEmpty(openInfo.Value.config.host))
                {
                    OutputExtend("[" + openInfo.Value.config.host + "]" + param);
                }
                else
                {
                    OutputExtend(param);
                }
            }

            protected static bool outputExt = true;
            /// <summary>
            /// Public and static, so any code in the class can raise or lower the threshold for
            /// every client at once.
            /// </summary>
            public static LogLevel level = LogLevel.Low;
            public enum LogLevel
            {
                High,
                Middle,
                Low,
                /// <summary>
                /// All is another name for Low, so both select the most verbose setting.
                /// </summary>
                All = Low,
            }
        }

        /// <summary>
        /// A background sender that runs one queued device command at a time over a new TCP
        /// connection. It also tracks which Get replies are still outstanding after the device
        /// reports a change.
        /// </summary>
        protected class StrmCmdProcess : IDisposable
        {
            /// <summary>
            /// One queued entry. type is the command's own type, used for duplicate and replacement
            /// matching, and AddCmd can swap cmd in place.
            /// </summary>
            protected class StrmCmdInfo
            {
                public StreamingCmndType type;
                public StreamingCommand cmd;
                public StrmCmdInfo(StreamingCmndType type, StreamingCommand cmd)
                {
                    this.type = type;
                    this.cmd = cmd;
                }
            }
            /// <summary>
            /// Commands wait here in arrival order, and only ProcessSendCommand removes entries.
            /// </summary>
            protected Queue<StrmCmdInfo> cmdQueue = new Queue<StrmCmdInfo>();
            /// <summary>
            /// Mirrors the command types in cmdQueue, so that Contains can find duplicates without
            /// searching the queue. Both are changed only under cmdLock.
            /// </summary>
            protected List<StreamingCmndType> cmdList = new List<StreamingCmndType>();
            /// <summary>
            /// Guards cmdQueue and cmdList together, so the two are always changed as a pair.
            /// </summary>
            protected object cmdLock = new object();
            /// <summary>
            /// Maps a Get command to whether its reply has been received. Entries are added as
            /// false when the Get is sent, and set true when a matching Chg notification arrives.
            /// </summary>
            protected Dictionary<StreamingCmndType, bool> cmdChgList = new Dictionary<StreamingCmndType, bool>();

            /// <summary>
            /// A copy of the session's open parameters, used only to prefix this queue's log lines
            /// with the target host.
            /// </summary>
            OpenStreaming openInfo;
            /// <summary>
            /// Streaming server address used for each command connection.
            /// </summary>
            string strmHost;
            int strmPort;
            Thread cmdPrcThread;
            /// <summary>
            /// Non-null while SendCommand waits for a reply or WaitChgCmnd is running.
            /// RecieveHandler sets it when a reply arrives.
            /// </summary>
            ManualResetEvent resetEv;
            /// <summary>
            /// 60000 ms, checked in 1 s steps, which gives 60 waits per command.
            /// </summary>
            const int cmdWait = 60000;
            /// <summary>
            /// Type and payload of the last reply. RecieveHandler writes them on the receive
            /// thread, and SendCommand reads them after the event is set.
            /// </summary>
            StreamingCmndType retType;
            object retData;
            /// <summary>
            /// Set by Start and cleared by Stop. The send loop and the reply wait both check it.
            /// </summary>
            bool active;
            /// <summary>
            /// Receives the failure notices raised by the send loop.
            /// </summary>
            StreamingCommandHandler handler;

            /// <summary>
            /// Only stores its arguments; nothing runs until Start is called.
            /// </summary>
            public StrmCmdProcess(string host, int port, OpenStreaming info, StreamingCommandHandler handler)
            {
                this.strmHost = host;
                this.strmPort = port;
                this.openInfo = info;
                this.handler = handler;
            }

            #region IDisposable Member
            public void Dispose()
            {
                // Stop joins the thread before the event is closed, so the sender is no longer
                // waiting on it.
                Stop();
                if (null != cmdPrcThread)
                {
                    cmdPrcThread = null;
                }
                if (resetEv != null)
                {
                    resetEv.Close();
                    resetEv = null;
                }
            }
            #endregion

            /// <summary>
            /// Calling this again while active is a no-op. The thread is a background thread so
            /// that it never keeps the process alive.
            /// </summary>
            public bool Start()
            {
                if (active)
                {
                    return true;
                }

                try
                {
                    // active is set before the thread starts, so the loop condition is already
                    // true when the thread enters it.
                    active = true;
                    cmdPrcThread = new Thread(new ParameterizedThreadStart(this.ProcessSendCommand));
                    cmdPrcThread.Name = "Process Send Thread (StrmCmdProcess)";
                    cmdPrcThread.IsBackground = true;
                    cmdPrcThread.Start(null);
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Start");
                    return true;
                }
                catch (Exception e)
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Error start. / " + e.Message);
                    cmdPrcThread = null;
                    active = false;
                    return false;
                }
            }

            /// <summary>
            /// Clears active and joins the thread. The sender checks active at least once a second,
            /// so the join ends after the current wait step.
            /// </summary>
            public bool Stop()
            {
                // Cleared first, so that the loop and any reply wait notice it during the join.
                active = false;
                try
                {
                    if (null != cmdPrcThread)
                    {
                        if (cmdPrcThread.IsAlive)
                        {
                            // Join has no time limit; it returns once the loop next checks active
                            // and leaves.
                            cmdPrcThread.Join();
                        }
                        cmdPrcThread = null;
                    }
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Stop.");
                }
                catch (Exception e)
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Error stop. / " + e.Message);
                }
                // Returns true on every path, even when the join throws.
                return true;
            }

            /// <summary>
            /// Get and movement commands already in the queue are not added again. For Set,
            /// StartRec and StopRec, the queued entry's parameters are replaced with the newer
            /// ones, so the last value wins and the command keeps its place in the queue. Any other
            /// type is refused with false.
            /// </summary>
            public bool AddCmd(StreamingCmndType type, StreamingCommand cmd)
            {
                try
                {
                    // The type argument is not consulted; every check below uses cmd.config.type.
                    lock (cmdLock)
                    {
                        if (StreamingCmndType.ZoomIn == cmd.config.type ||
                            StreamingCmndType.ZoomOut == cmd.config.type ||
                            StreamingCmndType.ZoomStop == cmd.config.type ||
                            StreamingCmndType.AutoZoom == cmd.config.type ||
                            StreamingCmndType.GetBacklight == cmd.config.type ||
                            StreamingCmndType.GetIR == cmd.config.type ||
                            StreamingCmndType.GetAutoExposure == cmd.config.type ||
                            StreamingCmndType.NearFocus == cmd.config.type ||
                            StreamingCmndType.FarFocus == cmd.config.type ||
                            StreamingCmndType.FocusStop == cmd.config.type ||
                            StreamingCmndType.AutoFocus == cmd.config.type ||
                            StreamingCmndType.GetCamSelect == cmd.config.type ||
                            StreamingCmndType.GetAudioSelect == cmd.config.type ||
                            StreamingCmndType.GetBitrate == cmd.config.type ||
                            StreamingCmndType.GetResolution == cmd.config.type ||
                            StreamingCmndType.GetFramerate == cmd.config.type ||
                            StreamingCmndType.GetEnableChannel == cmd.config.type ||
                            StreamingCmndType.GetImageEnhance == cmd.config.type ||
                            StreamingCmndType.GetEnableAudioChannel == cmd.config.type ||
                            StreamingCmndType.GetOfficerInfo == cmd.config.type ||
                            StreamingCmndType.GetSpdUnit == cmd.config.type ||
                            StreamingCmndType.GetOperationUser == cmd.config.type ||
                            StreamingCmndType.GetTargetStatus == cmd.config.type ||
                            StreamingCmndType.GetTargetLocale == cmd.config.type ||
                            StreamingCmndType.GetGPI == cmd.config.type ||
                            StreamingCmndType.GetRadarGun == cmd.config.type ||
                            StreamingCmndType.GetGPIConfig == cmd.config.type ||
                            StreamingCmndType.GetGPSConfig == cmd.config.type ||
                            StreamingCmndType.GetRadarGunConfig == cmd.config.type ||
                            StreamingCmndType.GetCameraMode == cmd.config.type ||
                            StreamingCmndType.GetRecordingChannel == cmd.config.type ||
                            StreamingCmndType.GetStreamingConfig == cmd.config.type ||
                            StreamingCmndType.GetAudioMute == cmd.config.type ||
                            StreamingCmndType.GetCamConnectState == cmd.config.type)
                        {
                            if (this.cmdList.Contains(cmd.config.type))
                            {
                                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>This command is already in command list./ " + cmd.config.type.ToString());
                                // Returning true tells the caller the command was accepted even
                                // though nothing new was queued; the earlier parameters stay.
                                return true;
                            }
                        }
                        else if (
                            StreamingCmndType.SetBacklight == cmd.config.type ||
                            StreamingCmndType.SetIR == cmd.config.type ||
                            StreamingCmndType.SetAutoExposure == cmd.config.type ||
                            StreamingCmndType.SetCamSelect == cmd.config.type ||
                            StreamingCmndType.SetBitrate == cmd.config.type ||
                            StreamingCmndType.SetFramerate == cmd.config.type ||
                            StreamingCmndType.SetResolution == cmd.config.type ||
                            StreamingCmndType.SetImageEnhance == cmd.config.type ||
                            StreamingCmndType.SetAudioSelect == cmd.config.type ||
                            StreamingCmndType.SetCameraMode == cmd.config.type ||
                            StreamingCmndType.StartRec == cmd.config.type ||
                            StreamingCmndType.StopRec == cmd.config.type)
                        {
                            if (this.cmdList.Contains(cmd.config.type))
                            {
                                // Searches the queue for the entry of the same type. For example,
                                // SetBitrate with rate A is queued, then SetBitrate with rate B
                                // arrives: the entry keeps its position and is sent with B.
                                foreach (StrmCmdInfo info in this.cmdQueue)
                                {
                                    if (info.type == cmd.config.type)
                                    {
                                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Change parameter of the command in command list./ " + cmd.config.type.ToString());
                                        info.cmd = cmd;
                                        return true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any type not listed above, such as Open or KeepAlive, ends here, and
                            // AddCmd returns false.
                            throw new Exception("Unsupport command./ " + cmd.config.type.ToString());
                        }
                        // The list and the queue are kept in step. If Enqueue fails, the type is
                        // removed again from the list.
                        this.cmdList.Add(cmd.config.type);
                        try
                        {
                            this.cmdQueue.Enqueue(new StrmCmdInfo(cmd.config.type, cmd));
                        }
                        catch
                        {
                            this.cmdList.Remove(cmd.config.type);
                        }
                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Add command to command list./ " + cmd.config.type.ToString());
                    }
                    return true;
                }
                catch (Exception e)
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "AC: " + e.Message);
                    return false;
                }
            }

            /// <summary>
            /// Turns a device change notification into the Get command whose state it affects, and
            /// marks that entry true. Types with no mapping leave Nothing, which SetChgCmnd
            /// ignores.
            /// </summary>
            public void RecvChgCmnd(StreamingCommandArgs args)
            {
                if (args != null)
                {
                    // Nothing is the value used for any notice that has no case below.
                    StreamingCmndType cmd = StreamingCmndType.Nothing;

                    switch (args.Type)
                    {
                        case StreamingCmndType.ChgRecordingChannel:
                            cmd = StreamingCmndType.GetRecordingChannel;
                            break;
                        case StreamingCmndType.ChgEnableChannel:
                            cmd = StreamingCmndType.GetEnableChannel;
                            break;
                        case StreamingCmndType.ChgCameraSelect:
                            cmd = StreamingCmndType.GetCamSelect;
                            break;
                        case StreamingCmndType.ChgCamConnectState:
                            cmd = StreamingCmndType.GetCamConnectState;
                            break;
                        case StreamingCmndType.ChgBitrate:
                            cmd = StreamingCmndType.GetBitrate;
                            break;
                        case StreamingCmndType.ChgResolution:
                            cmd = StreamingCmndType.GetResolution;
                            break;
                        case StreamingCmndType.ChgFrameRate:
                            cmd = StreamingCmndType.GetFramerate;
                            break;
                        case StreamingCmndType.ChgIR:
                            cmd = StreamingCmndType.GetIR;
                            break;
                        case StreamingCmndType.ChgCameraMode:
                            cmd = StreamingCmndType.GetCameraMode;
                            break;
                        case StreamingCmndType.ChgAutoExposure:
                            cmd = StreamingCmndType.GetAutoExposure;
                            break;
                        case StreamingCmndType.ChgEnableAudioChannel:
                            cmd = StreamingCmndType.GetEnableAudioChannel;
                            break;
                        case StreamingCmndType.ChgAudioSelect:
                            cmd = StreamingCmndType.GetAudioSelect;
                            break;
                        case StreamingCmndType.ChgAudioMute:
                            cmd = StreamingCmndType.GetAudioMute;
                            break;
                        // These notices have related Get commands, but they share the default case
                        // and mark nothing.
                        case StreamingCmndType.ChgGPI:
                        case StreamingCmndType.ChgImageEnhance:
                        case StreamingCmndType.ChgStreamingConfig:
                        default:
                            break;
                    }
                    // Always called with true, so a received notice can only mark an entry as
                    // answered.
                    this.SetChgCmnd(cmd, true);
                }
            }

            /// <summary>
            /// An existing entry can only be raised to true, never set back to false. A new entry
            /// is added only for the Get types listed below.
            /// </summary>
            private void SetChgCmnd(StreamingCmndType type, bool val)
            {
                // After ResetChgCmnd the table is null, and every call returns here.
                if (null == cmdChgList)
                {
                    return;
                }
                if (cmdChgList.ContainsKey(type))
                {
                    if(val)
                    {
                        // For example, a GetBitrate entry marked true by ChgBitrate stays true
                        // when GetBitrate is sent again.
                        cmdChgList[type] = val;
                    }
                    return;
                }

                switch (type)
                {
                    case StreamingCmndType.GetRecordingChannel:
                    case StreamingCmndType.GetEnableChannel:
                    case StreamingCmndType.GetCamSelect:
                    case StreamingCmndType.GetBitrate:
                    case StreamingCmndType.GetResolution:
                    case StreamingCmndType.GetFramerate:
                    case StreamingCmndType.GetIR:
                    case StreamingCmndType.GetCameraMode:
                    case StreamingCmndType.GetAutoExposure:
                    case StreamingCmndType.GetEnableAudioChannel:
                    case StreamingCmndType.GetAudioSelect:
                    case StreamingCmndType.GetAudioMute:
                    case StreamingCmndType.GetCamConnectState:
                        // A new key takes val as given: false when SendCommand records a sent Get,
                        // or true when a Chg notice arrives before any Get was sent.
                        cmdChgList.Add(type, val);
                        break;
                }
            }

            public void ResetChgCmnd()
            {
                // The table is not created again in this class, so tracking stays off for the rest
                // of this queue's life.
                this.cmdChgList.Clear();
                this.cmdChgList = null;
            }

            /// <summary>
            /// Waits for outstanding Get replies during a forced Close. It polls up to 10 times, 1
            /// s apart, about 10 s in total, while any entry is false. Creating resetEv here also
            /// makes new SendCommand calls return busy during the wait.
            /// </summary>
            public void WaitChgCmnd()
            {
                if (null == this.cmdChgList)
                {
                    return;
                }
                // An event left over from an earlier wait is closed before a new one is made.
                if (null != this.resetEv)
                {
                    this.resetEv.Close();
                    this.resetEv = null;
                }
                this.resetEv = new ManualResetEvent(false);
                try
                {
                    // For example, if GetBitrate is false and ChgBitrate arrives 2.5 s in, rounds
                    // 0 to 2 each wait 1 s, and round 3 finds no false entry and stops, about 3 s
                    // in all.
                    for (int i = 0; i < 10; ++i)
                    {
                        bool val = false;
                        // The scan stops at the first entry still false, and that entry's type is
                        // logged once per round.
                        foreach (KeyValuePair<StreamingCmndType, bool> pair in this.cmdChgList)
                        {
                            if (!pair.Value)
                            {
                                val = true;
                                StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>WaitRcv command. / " + pair.Key.ToString());
                                break;
                            }
                        }
                        if(!val)
                        {
                            break;
                        }
                        // Used as a one-second sleep. If a reply on a command connection sets this
                        // manual-reset event, the remaining rounds return at once.
                        this.resetEv.WaitOne(1000, false);
                    }
                }
                finally
                {
                    if (null != this.resetEv)
                    {
                        this.resetEv.Close();
                        this.resetEv = null;
                    }
                }
            }

            /// <summary>
            /// Takes one command at a time. When the queue is empty it sleeps 100 ms. The active
            /// check after taking a command means a command taken during shutdown is dropped, not
            /// sent.
            /// </summary>
            void ProcessSendCommand(object param)
            {
                while (active)
                {
                    try
                    {
                        StrmCmdInfo info = null;
                        lock (this.cmdLock)
                        {
                            // cmdList.Count stands in for the queue's count, because both change
                            // together under cmdLock.
                            if (0 < this.cmdList.Count)
                            {
                                info = this.cmdQueue.Dequeue();
                                // Removing the type here lets a new command of the same type be
                                // queued while this one is being sent.
                                this.cmdList.Remove(info.type);
                            }
                        }
                        if(!active)
                        {
                            break;
                        }

                        if (null == info)
                        {
                            Thread.Sleep(100);
                            continue;
                        }
                        StreamingCommandArgs args = null;
                        // The whole send and wait run on this thread, so commands go out strictly
                        // one after another.
                        this.SendCommand(StreamingCmndType.Command, info.cmd, out args);

                        // args is set only when the send failed or the device answered with a
                        // failure code. Successful answers reach the caller through the listener
                        // instead.
                        if (null != args && this.handler != null)
                        {
                            handler.BeginInvoke(this, args, new AsyncCallback(EndReceiveThread), handler);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            protected void EndReceiveThread(IAsyncResult ar)
            {
                try
                {
                    ((StreamingCommandHandler)ar.AsyncState).EndInvoke(ar);
                }
                catch
                {
                }
            }

            /// <summary>
            /// Converts the raw reply into caller arguments. Any error becomes a failure notice for
            /// the command's own type, using ErrorStreamingError when no other code is known.
            /// </summary>
            protected void SendCommand(StreamingCmndType type, StreamingCommand cmd, out StreamingCommandArgs args)
            {
                args = null;
                BesErrorID retCode = BesErrorID.ErrorSuccess;
                try
                {
                    StreamingCmndType retCommand;
                    object obj;
                    // The reply type comes back through the out value and is also held in retType.
                    if (!(retCode = this.SendCommand(type, cmd, out retCommand, out obj)).IsSuccess())
                    {
                        throw new Exception("Cannot send command.");
                    }

                    if (StreamingCmndType.Result == this.retType)
                    {
                        // A successful Result produces no arguments; only a failing result code
                        // becomes a notice.
                        if (!BesErrorUtl.IsSuccess((BesErrorID)((StreamingResult)obj).config.result))
                        {
                            args = new StreamingCommandArgs(((StreamingResult)obj).config.type, ((StreamingResult)obj).config.cmdParam, (BesErrorID)((StreamingResult)obj).config.result, null, true);
                        }
                    }
                    else
                    {
                        // A reply with an ID from 100 to 199, which RecieveHandler accepts, is
                        // treated as unsupported here. For example, ID 150 leads to a notice
                        // carrying ErrorStreamingError.
                        throw new Exception("Unsupport type. / " + type.ToString());
                    }
                }
                catch (Exception)
                {
                    if (retCode.IsSuccess())
                    {
                        retCode = BesErrorID.ErrorStreamingError;
                    }
                    // The notice carries the command's own type and no parameters, so the caller
                    // can tell which command failed.
                    args = new StreamingCommandArgs(cmd.config.type, null, retCode, null, true);
                }
            }

            /// <summary>
            /// Sends one command and waits up to 60 s for the reply, checking active every second
            /// so that Stop is not held up. Only one request can be waiting at a time, and resetEv
            /// being non-null marks this as busy.
            /// </summary>
            public BesErrorID SendCommand(StreamingCmndType type, StreamingCommand cmd, out StreamingCmndType outType, out object outObj)
            {
                outType = StreamingCmndType.Nothing;
                outObj = null;
                // While WaitChgCmnd or another send holds resetEv, a new send is refused at once.
                if (resetEv != null)
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Event handle busy");
                    return BesErrorID.ErrorGenericBusy;
                }

                BesErrorID ret = BesErrorID.ErrorSuccess;
                SendDataPack pack = null;
                ITcpCom com = null;
                try
                {
                    // Created before the connection, so that the reply handler finds it.
                    resetEv = new ManualResetEvent(false);
                    // The pack ID is the type argument, which is StreamingCmndType.Command for
                    // queued commands; the actual command type travels inside cmd.
                    pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)type, cmd);
                    // A failed send is only logged. The loop below then waits out its time and
                    // reports ErrorStreamingTimeOut.
                    ret = SendData(ref pack, out com);
                    if (!ret.IsSuccess())
                    {
                        StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Send command error");
                    }
                    bool res = false;
                    // cmdWait / 1000 gives 60 one-second steps.
                    for (int loop = 0; loop < cmdWait / 1000; ++loop)
                    {
                        if (resetEv.WaitOne(1000, false))
                        {
                            res = true;
                            break;
                        }
                        if (!active)
                        {
                            // Stop during the wait returns success, so no failure notice is raised
                            // for a command cut off by shutdown.
                            return BesErrorID.ErrorSuccess;
                        }
                    }
                    if (!res)
                    {
                        ret = BesErrorID.ErrorStreamingTimeOut;
                        throw new Exception("Timeout of wait for result");
                    }
                    // outType and outObj are filled only after a reply has signalled the event.
                    outType = this.retType;
                    outObj = this.retData;
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Send command. / " + cmd.config.type.ToString());
                    // Records that this Get has gone out. For an entry that already exists, this
                    // does nothing; see SetChgCmnd.
                    this.SetChgCmnd(cmd.config.type, false);
                }
                catch (Exception e)
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "<<StrmCmdProcess>>Error send command. / " + cmd.config.type.ToString() + " / " + e.Message);
                    if (0 == (uint)ret)
                    {
                        // Any exception that left ret at success becomes ErrorNetWrite.
                        ret = BesErrorID.ErrorNetWrite;
                    }
                }
                finally
                {
                    if (resetEv != null)
                    {
                        // Closing and clearing resetEv here ends the busy state for the next send.
                        resetEv.Close();
                        resetEv = null;
                    }
                    if (com != null)
                    {
                        // The command connection is closed after the reply has been read or the
                        // wait has ended.
                        com.Close();
                        com.Dispose();
                        com = null;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Accepts a Result pack or any pack ID from 100 to 199. Any other ID leaves retType as
            /// Nothing, and SendCommand then rejects it. The event is set in every case, so the
            /// sender does not wait the full 60 s.
            /// </summary>
            protected void RecieveHandler(object sender, ReceiveNetEventArgs e)
            {
                if (null == e || null == e.DataPack)
                {
                    // Returning without setting the event makes SendCommand wait through its
                    // remaining steps.
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Recieve error");
                    return;
                }
                // Reset first, so that a reply with an unaccepted ID leaves Nothing rather than
                // the previous reply.
                retType = StreamingCmndType.Nothing;
                retData = null;
                if (e.DataPack.PackID == (uint)StreamingCmndType.Result)
                {
                    retType = (StreamingCmndType)e.DataPack.PackID;
                    retData = e.DataPack.DataObject;
                }
                else if (e.DataPack.PackID >= 100 && e.DataPack.PackID <= 199)
                {
                    // For example, ID 150 is accepted and stored as type 150 together with its
                    // payload.
                    retType = (StreamingCmndType)e.DataPack.PackID;
                    retData = e.DataPack.DataObject;
                }
                if (this.resetEv != null)
                {
                    this.resetEv.Set();
                }
            }

            /// <summary>
            /// Send-and-forget variant. It assumes com was created; when pack is null, com stays
            /// null.
            /// </summary>
            protected BesErrorID SendData(ref SendDataPack pack)
            {
                ITcpCom com = null;
                // Used for sends that need no reply; the connection is released straight away.
                BesErrorID ret = this.SendData(ref pack, out com);
                com.Close();
                com.Dispose();
                com = null;
                return ret;
            }

            protected BesErrorID SendData(ref SendDataPack pack, out ITcpCom com)
            {
                com = null;
                if (null == pack)
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "Invalid parameter");
                    return BesErrorID.ErrorGenericParam;
                }

                BesErrorID ret = BesErrorID.ErrorSuccess;
                try
                {
                    // Unlike the client's own SendData, no wait event is attached to the
                    // connection here; SendCommand's resetEv plays that role.
                    com = CreateNetworkInstance.CreateTcpCom(strmHost, strmPort);
                    com.BlockReceive = true;
                    NTErrorID net;
                    if (!((net = com.Connect()).IsSuccess()))
                    {
                        ret = BesErrorID.ErrorNetConnect;
                        throw new Exception("Connection error. / " + net.ToString());
                    }
                    if (!((net = com.StartReceive(RecieveHandler)).IsSuccess()))
                    {
                        throw new Exception("Start receive error. / " + net.ToString());
                    }
                    if (!((net = com.SendData(ref pack, false, null)).IsSuccess()))
                    {
                        throw new Exception("Start send error. / " + net.ToString());
                    }
                }
                catch (Exception e)
                {
                    StrmClientOutputLog.OutputLog(StrmClientOutputLog.LogLevel.High, this.openInfo, "SD: " + e.Message);
                    if (0 == (uint)ret)
                    {
                        // A connect failure keeps ErrorNetConnect, and receive or send failures
                        // become ErrorNetWriteErr. SendCommand logs either one and still waits for
                        // a reply.
                        ret = BesErrorID.ErrorNetWriteErr;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// NoWait means no Open is pending; OpenWait means Open was sent but the result has not yet
        /// arrived on the listener; Opened means notifications are forwarded to the caller.
        /// </summary>
        protected enum OpeningStatus
        {
            NoWait,
            OpenWait,
            Opened
        }
    }
}
