/*
 * Runs snapshot, metadata XML, unique-ID and integrity-info requests by handing each one to a
 * newly started helper executable and talking to it over .NET Remoting IPC. The static ICVActiveX
 * facade counts Init/Uninit calls around one shared ActiveX object. That object throttles snapshot
 * and XML requests with lock-protected counters and runs each request on its own worker thread,
 * joined with a timeout. Each worker builds a new ActiveXBase, which starts the helper on a
 * per-launch channel name, gets a remoting proxy, polls EndProcess until the job finishes, and
 * restarts the helper after errors or when its memory or handle use grows too large.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Security.Principal;
using AXProcesserObj;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Remoting;
using System.Security.AccessControl;
using System.Runtime.InteropServices;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Local{
    /// <summary>
    /// Static facade: the single ActiveX instance is created when the type loads and is shared by
    /// every caller, while initCount tracks how many successful Init calls are still outstanding.
    /// </summary>
    class ICVActiveX
    {
        // IBesActiveX Responser
        protected static ActiveX actX = new ActiveX();
        // Init-call counter
        protected static Int64 initCount = 0;
        /// <summary>
        /// Init
        /// </summary>
        /// <returns>true - success initialize / false - failure</returns>
        public static bool Init()
        {
            // The shared ActiveX.Init shown below always returns true, so each call here raises
            // the counter.
            bool result = actX.Init();

            if (result)
            {
                // Interlocked keeps the count consistent when several threads initialise at the
                // same time.
                Interlocked.Increment(ref initCount);
            }

            return result;
        }

        /// <summary>
        /// Uninit
        /// </summary>
        /// <returns>Init-call counter</returns>
        public static Int64 Uninit()
        {
            // Release works like a reference count: only the call that takes the count from 1 to 0
            // finalises the shared object. Example: two Init calls give 2; the first Uninit leaves
            // 1 and does nothing else, and the second reaches 0 and calls actX.Uninit.
            if (Interlocked.Read(ref initCount) > 0)
            {
                Interlocked.Decrement(ref initCount);

                if (Interlocked.Read(ref initCount) == 0)
                {
                    actX.Uninit();
                }
            }
            else
            {
                // Reached when Uninit is called with no outstanding Init. The counter is pinned at
                // 0 instead of going negative, and actX.Uninit is not called again.
                initCount = 0;
            }

            // The returned value shows callers how many Init calls are still outstanding; 0 means
            // the shared object has been finalised.
            return Interlocked.Read(ref initCount);
        }

        /// <summary>
        /// IBesActiveX getter
        /// </summary>
        /// <returns>IBesActiveX respnser</returns>
        public static IBesActiveX GetActiveX()
        {
            // Hands out the shared instance typed as the interface, so callers never touch the
            // protected nested classes directly.
            return actX;
        }

        /// <summary>
        /// ActiveXBase
        /// This Class can only access for ICVActiveX class. (friend class)
        /// </summary>
        protected class ActiveXBase
        {
            /// <summary>
            /// Helper executable started by StartProcess. It is null when no helper is tracked and
            /// is replaced on every restart.
            /// </summary>
            protected Process process;
            /// <summary>
            /// Static, so one IPC client channel is registered for the whole AppDomain and shared
            /// by every ActiveXBase instance.
            /// </summary>
            protected static IpcClientChannel client;
            /// <summary>
            /// Gate for new requests. GetClientChannel waits on it, and StopExeWithStatus resets it
            /// while the helper is being replaced, so no new request gets a proxy during a restart.
            /// </summary>
            protected ManualResetEvent resetEv;
            /// <summary>
            /// Auto-reset event created signalled and used like a mutex, so only one thread at a
            /// time runs the check-and-start sequence in StartProcess.
            /// </summary>
            protected AutoResetEvent createEv;
            /// <summary>
            /// Number of proxies handed out by GetClientChannel and not yet released.
            /// StopExeWithStatus can wait for it to reach 0, and StopProcess sets it back to 0.
            /// </summary>
            protected int refCount;
            /// <summary>
            /// Incremented on each helper launch and appended to the channel name, so every launch
            /// gets a distinct IPC endpoint.
            /// </summary>
            protected UInt64 exeCount;
            /// <summary>
            /// When set and no helper is tracked, StopProcess kills every running process whose
            /// name matches ProcessName.
            /// </summary>
            protected bool allStop;

            [DllImport("Kernel32.dll")]
            private static extern IntPtr OpenProcess(uint access, bool inheritHandle, uint processID);
            [DllImport("Kernel32.dll")]
            private static extern bool CloseHandle(IntPtr process);
            [DllImport("Kernel32.dll")]
            private static extern bool GetProcessHandleCount(IntPtr process, ref uint count);

            /// <summary>
            /// Base name that prefixes the IPC channel name; the worker procs below replace the
            /// default with a per-helper value.
            /// </summary>
            public string Channel
            {
                get { return this.channel; }
                set { this.channel = value; }
            }
            /// <summary>
            /// File name of the helper executable. StartProcess resolves it against the folder of
            /// the running application.
            /// </summary>
            public string ExeName
            {
                get { return this.exeName; }
                set { this.exeName = value; }
            }
            /// <summary>
            /// Process name without extension; StopProcess uses it for the AllStop sweep and in its
            /// end log message.
            /// </summary>
            public string ProcessName
            {
                get { return this.prcName; }
                set { this.prcName = value; }
            }

            /// <summary>
            /// Sent to the helper on its command line as whole seconds through processalive=; for
            /// example, one minute becomes processalive=60.
            /// </summary>
            public TimeSpan ProcessAlive
            {
                get { return this.alive; }
                set { this.alive = value; }
            }

            public bool AllStop
            {
                get { return this.allStop; }
                set { this.allStop = value; }
            }

            /// <summary>
            /// Within ActiveXBase this value appears only in the start and start-failure log
            /// messages.
            /// </summary>
            public string FilePath
            {
                get { return this.filePath; }
                set { this.filePath = value; }
            }

            protected string CurrentChannelName
            {
                get
                {
                    return (channel + "-" + chanID + "-" + exeCount.ToString());
                }
            }

            /// <summary>
            /// Default prefix, used only when the caller does not set Channel.
            /// </summary>
            protected string channel = "ICVAXProcesserChannel";
            protected string exeName = string.Empty;
            protected string prcName = string.Empty;
            /// <summary>
            /// Zero by default, which would send processalive=0 unless the caller sets
            /// ProcessAlive.
            /// </summary>
            protected TimeSpan alive = new TimeSpan(0, 0, 0);
            /// <summary>
            /// Empty until StartProcess first runs, which fills it from the thread id and tick
            /// count.
            /// </summary>
            protected string chanID = string.Empty;
            protected string filePath = string.Empty;

            /// <summary>
            /// Constructor
            /// </summary>
            public ActiveXBase()
            {
            }

            /// <summary>
            /// initilize function
            /// </summary>
            /// <returns>true - success initialize / false - failure</returns>
            public bool Init()
            {
                try
                {
                    // The events are created only once per instance, so a second Init keeps the
                    // existing ones and any threads already waiting on them.
                    if (resetEv == null)
                    {
                        // Created signalled so that requests can go ahead at once.
                        resetEv = new ManualResetEvent(true);
                    }

                    if (createEv == null)
                    {
                        // Created signalled so the first StartProcess call passes straight
                        // through.
                        createEv = new AutoResetEvent(true);
                    }

                    // Registration happens once per AppDomain. The client is assigned before
                    // RegisterChannel, so if registration throws, the error is swallowed and later
                    // calls do not try again.
                    if (client == null)
                    {
                        try
                        {
                            client = new IpcClientChannel();
                            // The second argument turns on channel security, as
                            // RegisterChannel(IChannel, bool) defines.
                            ChannelServices.RegisterChannel(client, true);
                        }
                        catch
                        {

                        }
                    }

                    // The return value of StartProcess is ignored here, so Init reports success
                    // even when the helper did not start; only an exception makes Init return
                    // false.
                    StartProcess();
                }
                catch
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Finalize function
            /// </summary>
            /// <returns>true - success finalize / false - failure</returns>
            public bool Uninit()
            {
                // Kills the helper without sending the end request. The procs below do the
                // graceful shutdown separately, with StopProcess(true) before Uninit.
                StopProcess(false);
                // Closing and clearing the events lets a later Init on the same instance create
                // new ones.
                resetEv.Close();
                resetEv = null;
                createEv.Close();
                createEv = null;

                return true;
            }

            /// <summary>
            /// Shapshot generating function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="metaFile">XML filepath to save</param>
            /// <param name="bmpFile">BMP filepath to save</param>
            /// <param name="enc">encryption key</param>
            /// <param name="dt">datetime</param>
            /// <param name="diff">time difference</param>
            /// <param name="retry">number of retries</param>
            /// <param name="isAv3">true - AV3 / false - not AV3</param>
            /// <returns></returns>
            public bool GetSnapshot(string avFile, string metaFile, string bmpFile, string enc, DateTime dt, TimeSpan diff, TimeZoneInfo timeZone, bool isAv3, bool isVPU4000, int retry, string avFile2)
            {
                // Each attempt gets a proxy, submits the job, polls EndProcess until it reports
                // completion, then releases the proxy. An exception also forces a helper restart
                // before the next attempt.
                ActiveXRequest request = null;
                UInt64 answer = 0;
                bool result = false;
                int i = 0;
                bool isError = false;
                object retObj = null;

                // The loop runs at most retry + 1 times: with retry = 1, the first check compares
                // 0 < 1 and continues, and the second compares 1 < 1 and stops. Unlike the other
                // request methods, a false result without an exception also leads to another
                // attempt.
                do
                {
                    try
                    {
                        isError = false;

                        // Blocks while a restart is in progress, then returns a remoting proxy. A
                        // dead helper is not noticed here but when the first remote call fails.
                        request = GetClientChannel();

                        BesOutputLog.OutputBECEventLog("Request Snapshot <Count:" + i.ToString() + ">", true);
                        if (request != null)
                        {
                            // The VPU4000 variant also sends the second audio/video file path.
                            if (isVPU4000 != false)
                            {
                                answer = request.GetSnapshotReference(avFile, metaFile, bmpFile, enc, dt, diff, timeZone, isAv3, avFile2);
                                Thread.Sleep(300);
                            }
                            else
                            {
                                answer = request.GetSnapshot(avFile, metaFile, bmpFile, enc, dt, diff, timeZone, isAv3);
                                Thread.Sleep(300);
                            }
                        }
                        else
                        {
                            throw new Exception("No response from Shapshot exe.");
                        }

                        // A zero ticket means the helper refused the job. Throwing sends it
                        // through the catch, so the helper is restarted.
                        if (answer == 0)
                        {
                            throw new Exception("This request is denied by Snapshot exe.");
                        }

                        // This is a fixed two-minute limit measured from submission, unlike
                        // GetXML, which extends its window while the output keeps growing.
                        DateTime time = DateTime.Now;
                        TimeSpan timeout = new TimeSpan(0, 2, 0);

                        // EndProcess returns false while the job identified by answer is still
                        // running. result is set to false on each pass, so a timeout never leaves
                        // a stale true behind.
                        while (!request.EndProcess(answer, out result, out retObj))
                        {
                            result = false;
                            Thread.Sleep(500);

                            if ((DateTime.Now - time) > timeout)
                            {
                                throw new Exception("Timeout while reqesting snapshot");
                            }
                        }

                        BesOutputLog.OutputBECEventLog("End Snapshot <Result : " + result.ToString() + ", Count:" + i.ToString() + ">", result);
                    }
                    catch (Exception e)
                    {
                        // Any failure, including a timeout or a refusal, counts as an unsuccessful
                        // attempt and marks the helper for restart.
                        result = false;
                        isError = true;
                        BesOutputLog.OutputBECEventLog("End Snapshot(Catch:"+e.Message+") <Result : " + result.ToString() + ", Count:" + i.ToString() + ">", result);
                    }
                    finally
                    {
                        // Always releases the proxy, which also lets StopExeWithStatus restart the
                        // helper if it has grown too large.
                        ReleaseClientChannel(ref request);
                    }

                    if (isError)
                    {
                        // noCheck = true restarts the helper unconditionally, unless another
                        // thread is already restarting it.
                        StopExeWithStatus(true, false);
                    }

                    if (result)
                    {
                        break;
                    }

                } while (i++ < retry);

                return result;
            }

            /// <summary>
            /// XML generating function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="metaFile">XML filepath to save</param>
            /// <param name="retry">number of retries</param>
            /// <returns></returns>
            public bool GetXML(string avFile, string metaFile, int retry)
            {
                // Follows the same request pattern as GetSnapshot, but with a ten-minute
                // inactivity timeout and a return from inside the try.
                ActiveXRequest request = null;
                UInt64 answer = 0;
                bool result = false;
                int i = 0;
                bool isError = false;
                object retObj = null;

                do
                {
                    try
                    {
                        isError = false;

                        request = GetClientChannel();

                        BesOutputLog.OutputBECEventLog("Request XML", true);
                        if (request != null)
                        {
                            answer = request.GetXML(avFile, metaFile);
                            Thread.Sleep(300);
                        }
                        else
                        {
                            throw new Exception("No response from XML exe.");
                        }

                        if (answer == 0)
                        {
                            throw new Exception("This request is denied by XML exe.");
                        }

                        // time is reset whenever the metadata file changes size, so the ten-minute
                        // limit measures inactivity, not total run time. Example: if the file
                        // grows every few minutes, the job can run far longer than ten minutes;
                        // once it stops growing, the timeout fires ten minutes after the last
                        // change.
                        DateTime time = DateTime.Now;
                        TimeSpan timeout = new TimeSpan(0, 10, 0);
                        long mFileSize = 0;

                        while (!request.EndProcess(answer, out result, out retObj))
                        {
                            result = false;
                            Thread.Sleep(500);

                            #region Monitoring XML creation
                            // Errors while reading the file size are ignored, and the previous
                            // size is kept for the next comparison.
                            if (File.Exists(metaFile))
                            {
                                try
                                {
                                    FileInfo metaInfo = new FileInfo(metaFile);
                                    if (metaInfo.Length != mFileSize)
                                    {
                                        mFileSize = metaInfo.Length;
                                        time = DateTime.Now;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            #endregion

                            if ((DateTime.Now - time) > timeout)
                            {
                                throw new Exception("Timeout while reqesting XML");
                            }
                        }

                        BesOutputLog.OutputBECEventLog("End XML <Result:" + result.ToString() + ">", result);

                        // Returning here ends the method after the finally releases the proxy.
                        // Once EndProcess completes, even a false result is returned without
                        // another attempt; only exceptions lead to a retry.
                        return result;
                    }
                    catch (Exception e)
                    {
                        result = false;
                        isError = true;
                        BesOutputLog.OutputBECEventLog("End XML(Catch:" + e.Message + ") <Result : " + result.ToString() + ", Count:" + i.ToString() + ">", result);
                    }
                    finally
                    {
                        ReleaseClientChannel(ref request);
                    }

                    if (isError)
                    {
                        StopExeWithStatus(true, false);
                    }

                    if (result)
                    {
                        break;
                    }

                } while (i++ < retry);

                // Reached only when the last attempt ended in an exception, so the value here is
                // false.
                return result;
            }

            /// <summary>
            /// Unique ID getter function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="uniqID">Unique ID</param>
            /// <param name="retry">number of retries</param>
            /// <returns></returns>
            public bool GetUniqID(string avFile, out string uniqID, int retry)
            {
                ActiveXRequest request = null;
                UInt64 answer = 0;
                bool result = false;
                int i = 0;
                bool isError = false;
                object retObj = null;
                // Cleared first so the out value is null on any path that fails before the helper
                // answers.
                uniqID = null;
                do
                {
                    try
                    {
                        isError = false;

                        request = GetClientChannel();

                        BesOutputLog.OutputBECEventLog("Request unique id", true);
                        

                        if (request != null)
                        {
                            answer = request.GetUniqID(avFile);
                            Thread.Sleep(300);
                        }
                        else
                        {
                            throw new Exception("No response from XML exe.");
                        }

                        if (answer == 0)
                        {
                            throw new Exception("This request is denied by XML exe.");
                        }

                        DateTime time = DateTime.Now;
                        // One-minute fixed limit for the unique-ID job.
                        TimeSpan timeout = new TimeSpan(0, 1, 0);

                        while (!request.EndProcess(answer, out result, out retObj))
                        {
                            result = false;
                            Thread.Sleep(500);

                            if ((DateTime.Now - time) > timeout)
                            {
                                throw new Exception("Timeout while reqesting unique id");
                            }
                        }

                        // The helper's returned object is cast to string. Any other type makes the
                        // cast throw, and the attempt is treated as failed and the helper
                        // restarted.
                        uniqID = (string)retObj;

                        BesOutputLog.OutputBECEventLog("End unique id <Result:" + result.ToString() + ">", result);

                        // As in GetXML, a completed job returns at once, so retries happen only
                        // after exceptions.
                        return result;
                    }
                    catch (Exception e)
                    {
                        result = false;
                        isError = true;
                        BesOutputLog.OutputBECEventLog("End unique id(Catch:" + e.Message + ") <Result : " + result.ToString() + ", Count:" + i.ToString() + ">", result);
                    }
                    finally
                    {
                        ReleaseClientChannel(ref request);
                    }

                    if (isError)
                    {
                        StopExeWithStatus(true, false);
                    }

                    if (result)
                    {
                        break;
                    }

                } while (i++ < retry);

                // Reached only after an exception on the final attempt.
                return result;
            }

            /// <summary>
            /// Information with integrity check getter function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="retObj"></param>
            /// <param name="retry">number of retries</param>
            /// <returns></returns>
            public bool GetIntChkInfo(string avFile, out object retObj, int retry)
            {
                ActiveXRequest request = null;
                UInt64 answer = 0;
                bool result = false;
                int i = 0;
                bool isError = false;
                // Null on paths that fail before polling starts; EndProcess writes it on every
                // poll after that.
                retObj = null;
                do
                {
                    try
                    {
                        isError = false;

                        request = GetClientChannel();

                        BesOutputLog.OutputBECEventLog("Request information with integrity check", true);


                        if (request != null)
                        {
                            answer = request.GetIntChkInfo(avFile);
                            Thread.Sleep(300);
                        }
                        else
                        {
                            throw new Exception("No response from XML exe.");
                        }

                        if (answer == 0)
                        {
                            throw new Exception("This request is denied by XML exe.");
                        }

                        DateTime time = DateTime.Now;
                        TimeSpan timeout = new TimeSpan(0, 1, 0);

                        // retObj carries the helper's answer unchanged; the ActiveX wrapper later
                        // reads it as a three-element string array.
                        while (!request.EndProcess(answer, out result, out retObj))
                        {
                            result = false;
                            Thread.Sleep(500);

                            if ((DateTime.Now - time) > timeout)
                            {
                                throw new Exception("Timeout while reqesting unique id");
                            }
                        }

                        BesOutputLog.OutputBECEventLog("End information with integrity check <Result:" + result.ToString() + ">", result);

                        // A completed job returns at once, so retries happen only after
                        // exceptions.
                        return result;
                    }
                    catch (Exception e)
                    {
                        result = false;
                        isError = true;
                        BesOutputLog.OutputBECEventLog("End information with integrity check (Catch:" + e.Message + ") <Result : " + result.ToString() + ", Count:" + i.ToString() + ">", result);
                    }
                    finally
                    {
                        ReleaseClientChannel(ref request);
                    }

                    if (isError)
                    {
                        StopExeWithStatus(true, false);
                    }

                    if (result)
                    {
                        break;
                    }

                } while (i++ < retry);

                return result;
            }

            /// <summary>
            /// Exe stop function
            /// </summary>
            /// <param name="endRequest">Stop exe with sending end request message to exe</param>
            public void StopProcess(bool endRequest)
            {
                // Remembers the helper's id so the end log line is written only when a helper was
                // actually tracked.
                int id = -1;

                if (process != null)
                {
                    try
                    {
                        id = process.Id;

                        // Graceful path, taken only when requested and the helper is alive and
                        // responding: signal its end object through a fresh proxy and give it 15
                        // seconds to exit.
                        if (endRequest && IsActiveProcess() && process.Responding)
                        {
                            try
                            {
                                // GetClientChannel waits on resetEv and counts a reference that is
                                // not released here; refCount is set back to 0 at the end of this
                                // method.
                                GetClientChannel().EndObject.Set();
                                // If the helper exits in time, the process object is disposed and
                                // cleared, which skips the kill below.
                                if (process.WaitForExit(15 * 1000))
                                {
                                    process.Close();
                                    process.Dispose();
                                    process = null;
                                }
                            }
                            catch (Exception ex)
                            {
                                BesOutputLog.OutputBECEventLog("Failed to Stop Process. Message:" + ex.Message, false);
                            }
                        }
                    }
                    catch
                    {

                    }

                    // A helper that is still tracked here was skipped by, timed out of or failed
                    // the graceful path, so it is killed and given five seconds to exit.
                    if (process != null)
                    {
                        try
                        {
                            process.Kill();
                            process.WaitForExit(5 * 1000);
                            process.Close();
                            process.Dispose();
                            process = null;
                        }
                        catch (Exception ex)
                        {
                            BesOutputLog.OutputBECEventLog("Failed to Stop Process.. Message:" + ex.Message, false);

                            // Even when Kill fails, the handle is closed and the reference
                            // dropped, so the next StartProcess launches a new helper.
                            process.Close();
                            process = null;
                        }
                    }
                }
                else if(this.AllStop)
                {
                    // Sweep used when no helper is tracked: every process named ProcessName is
                    // killed, which can include helpers started by other ActiveXBase instances.
                    if (!string.IsNullOrEmpty(this.ProcessName))
                    {
                        foreach (Process p in Process.GetProcessesByName(this.ProcessName))
                        {
                            try
                            {
                                p.Kill();
                                p.WaitForExit(5 * 1000);
                            }
                            catch (Exception ex)
                            {
                                BesOutputLog.OutputBECEventLog("Failed to Stop Process. (allstop) Message:" + ex.Message, false);
                            }
                            finally
                            {
                                p.Close();
                                p.Dispose();
                            }
                        }
                    }
                }

                // Logged only for a requested end of a helper that was being tracked.
                if (endRequest && -1 != id)
                {
                    BesOutputLog.OutputBECEventLog("End exe for ActiveX(" + this.ProcessName + ")", true);
                }

                // All outstanding proxies are treated as released once the helper is gone.
                refCount = 0;
            }

            /// <summary>
            /// check for client exe still alive
            /// </summary>
            /// <returns></returns>
            protected bool IsActiveProcess()
            {
                // Counts the 100 ms waits spent while the helper is not responding, at most 30 of
                // them, roughly three seconds.
                int i = 0;

                try
                {
                    if (process == null)
                    {
                        return false;
                    }

                    if (process.HasExited)
                    {
                        return false;
                    }

                    // Waits while the helper is not responding and returns false early if it
                    // exits. After 30 waits it falls through and reports the current Responding
                    // value.
                    for (; ; )
                    {
                        if (!process.Responding)
                        {
                            if (i++ < 30)
                            {
                                Thread.Sleep(100);
                                if (process.HasExited)
                                {
                                    return false;
                                }

                                continue;
                            }
                        }

                        break;
                    }

                    return process.Responding;
                }
                catch
                {
                    // Any exception while querying the process is treated as not active.
                    return false;
                }
            }

            /// <summary>
            /// Remoting client channel getter function
            /// </summary>
            /// <returns></returns>
            protected ActiveXRequest GetClientChannel()

            {
                try
                {
                    // Waits without limit while StopExeWithStatus holds the gate reset during a
                    // restart.
                    resetEv.WaitOne();
                    // Counted before the proxy is built, so StopExeWithStatus with waitNoRef sees
                    // it; the catch decrements the count when building the proxy fails.
                    Interlocked.Increment(ref refCount);
                    // Activator.GetObject only builds a proxy for the ipc URL; the helper is first
                    // contacted on the first method call.
                    return (ActiveXRequest)Activator.GetObject(typeof(ActiveXRequest), "ipc://" + this.CurrentChannelName + "/ICVAXProcesser");
                }
                catch
                {
                    Interlocked.Decrement(ref refCount);
                    return null;
                }
            }

            /// <summary>
            /// Remoting client channel relase function
            /// </summary>
            /// <param name="request"></param>
            protected void ReleaseClientChannel(ref ActiveXRequest request)
            {
                if (request != null)
                {
                    // Clearing the caller's variable through ref drops its proxy reference.
                    request = null;
                }

                // After the count drops, a resource check runs: if the helper's working set or
                // handle count is too high, it is restarted.
                Interlocked.Decrement(ref refCount);
                StopExeWithStatus(false, false);
            }

            /// <summary>
            /// Remoting channel unregister function
            /// </summary>
            protected void UnregisterChannel()
            {
                if (client != null)
                {
                    foreach (IChannel ch in ChannelServices.RegisteredChannels)
                    {
                        if (ch == client)
                        {
                            ChannelServices.UnregisterChannel(client);
                        }
                    }

                    client = null;
                }
            }

            /// <summary>
            /// Exe start function
            /// </summary>
            /// <returns></returns>
            protected bool StartProcess()
            {
                // Allows at most ten launches in all. A new launch happens only when a failed
                // launch left an exited helper with exit code -200.
                int retryCount = 10;
                int exitCode = 0;
                try
                {
                    // Serialises starts between threads; the finally always signals the event
                    // again.
                    createEv.WaitOne();

                    // Nothing is launched while the current helper is alive and responding, and
                    // the method then returns true.
                    if (!this.IsActiveProcess())
                    {
                        // Clears any dead or hung helper first; with AllStop set and no helper
                        // tracked, this also kills stray helpers by name.
                        StopProcess(false);

                        do
                        {
                            try
                            {
                                if (process != null)
                                {
                                    process.Close();
                                    process = null;
                                }

                                // A new exeCount and chanID give this launch its own channel name,
                                // so proxies cannot reach an older helper's endpoint.
                                exeCount++;
                                chanID = Thread.CurrentThread.ManagedThreadId.ToString() + "-" + Environment.TickCount.ToString() + "-";

                                string path = Path.GetDirectoryName(Application.ExecutablePath);

                                process = new Process();
                                process.StartInfo.ErrorDialog = false;
                                process.StartInfo.FileName = Path.Combine(path, this.ExeName);
                                // The helper receives the channel name, this process's id and the
                                // alive time in seconds, for example
                                // channel=ICVAXProcesserSnap-7-123456--2 processid=4321
                                // processalive=60.
                                process.StartInfo.Arguments = "channel=" + this.CurrentChannelName + " processid=" + Process.GetCurrentProcess().Id.ToString() + " processalive=" + ((long)ProcessAlive.TotalSeconds).ToString();
                                process.StartInfo.CreateNoWindow = true;
                                process.StartInfo.RedirectStandardOutput = false;
                                process.StartInfo.RedirectStandardError = false;
                                process.StartInfo.UseShellExecute = false;

                                process.Start();
                                // Waits up to ten seconds for the helper to become idle; a timeout
                                // is only logged and not treated as a failure.
                                if (!process.WaitForInputIdle(10 * 1000))
                                {
                                    BesOutputLog.OutputBECEventLog("Error to start exe for ActiveX(" + this.ExeName + ", WaitForInputIdle=False)", false);
                                }

                                System.Threading.Thread.Sleep(500);
                                // A launch that gets this far ends the loop, because an exitCode
                                // of 0 does not match the retry condition.
                                exitCode = 0;
                            }
                            catch (Exception ex)
                            {
                                retryCount--;

                                try
                                {
                                    // Reading ExitCode throws if the helper has not exited, which
                                    // maps to 0 and stops retrying; only an exited helper with
                                    // code -200 is launched again.
                                    exitCode = process.ExitCode;
                                }
                                catch
                                {
                                    exitCode = 0;
                                }

                                BesOutputLog.OutputBECEventLog("Error to start exe for ActiveX(" + this.ExeName + "<" + this.FilePath + ">, " + ex.Message + ")", false);

                                Thread.Sleep(100);
                                // continue jumps to the loop condition, so the retry test still
                                // applies.
                                continue;
                            }
                        } while ((exitCode == -200) && (retryCount > 0));

                        #region error check
                        // Final liveness check after launching: a helper that is not running and
                        // responding is cleaned up, and the start is reported as failed.
                        if (!this.IsActiveProcess())
                        {
                            StopProcess(false);

                            return false;
                        }
                        #endregion

                        BesOutputLog.OutputBECEventLog("Start exe for ActiveX(" + this.ExeName + "<" + this.FilePath + ">)", true);
                    }
                }
                finally
                {
                    createEv.Set();
                }

                return true;
            }

            /// <summary>
            /// Exe stop or not function with client status
            /// </summary>
            /// <param name="noCheck"></param>
            /// <param name="waitNoRef"></param>
            /// <returns></returns>
            protected bool StopExeWithStatus(bool noCheck, bool waitNoRef)
            {
                #region check alive process
                // Without noCheck, a dead helper is left alone and nothing is restarted.
                if (!noCheck && (!IsActiveProcess()))
                {
                    return false;
                }
                #endregion

                #region check busy
                // Non-blocking Monitor lock on resetEv: if another thread is already inside, this
                // call returns false at once instead of starting a second restart.
                if (!System.Threading.Monitor.TryEnter(resetEv, 0))
                {
                    return false;
                }
                #endregion

                int i = 0;

                try
                {
                    // Resetting the gate makes new GetClientChannel callers wait until the finally
                    // sets it again.
                    resetEv.Reset();

                    // noCheck is tested first, so a forced restart never reads process; otherwise
                    // IsActiveProcess has already ensured it is not null. The restart thresholds
                    // are a working set above 100,000,000 bytes or more than 1000 open handles.
                    // Example: a helper at 120,000,000 bytes is restarted even when idle.
                    if (noCheck || (process.WorkingSet64 > 100000000) || (GetHandleCount() > 1000))
                    {
                        #region kill
                        try
                        {
                            if (waitNoRef)
                            {
                                // Waits up to 100 × 100 ms, about ten seconds, for outstanding
                                // proxies to be released.
                                while (refCount != 0 && i++ < 100)
                                {
                                    BesOutputLog.OutputBECEventLog("Wait refference count : " + refCount.ToString(), true);
                                    Thread.Sleep(100);
                                }
                            }

                            // If references remain after the wait, the helper is left running and
                            // false is returned.
                            if (!waitNoRef || refCount == 0)
                            {
                                StopProcess(false);

                                // The result says whether the new helper started and is active.
                                return StartProcess();
                            }
                            else
                            {
                                return false;
                            }
                        }
                        catch
                        {
                            return false;
                        }
                        #endregion
                    }
                }
                finally
                {
                    // Reopens the gate and releases the lock on every path, including when no
                    // restart was needed.
                    resetEv.Set();
                    System.Threading.Monitor.Exit(resetEv);
                }

                // No restart was needed.
                return false;
            }

            /// <summary>
            /// process handle counter function
            /// </summary>
            /// <returns></returns>
            protected uint GetHandleCount()
            {
                // Returns 0 for a dead helper, and every failure below also returns 0, which never
                // exceeds the restart threshold.
                if (!this.IsActiveProcess())
                {
                    return 0;
                }

                IntPtr processHandle = IntPtr.Zero;
                uint handleCount = 0;

                try
                {
                    // Win32 access right for querying process information, which is what
                    // GetProcessHandleCount needs.
                    const uint PROCESS_QUERY_INFORMATION = 0x0400;
                    processHandle = OpenProcess(PROCESS_QUERY_INFORMATION, false, (uint)process.Id);
                    if (processHandle == IntPtr.Zero) return 0;

                    if (!GetProcessHandleCount(processHandle, ref handleCount)) return 0;
                }
                catch
                {
                    return 0;
                }
                finally
                {
                    // The native handle is always closed once it has been opened.
                    if (processHandle != IntPtr.Zero) CloseHandle(processHandle);
                }

                return handleCount;
            }

            /// <summary>
            /// file exist and other process use check function
            /// </summary>
            /// <param name="fileName">filepath</param>
            /// <returns></returns>
            protected bool CheckFile(string fileName)
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    return false;
                }

                FileStream fs = null;
                bool retry;
                int i = 0;

                do
                {
                    try
                    {
                        retry = false;

                        fs = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite);
                    }
                    catch
                    {
                        retry = true;
                        i++;

                        System.Threading.Thread.Sleep(100);
                    }
                    finally
                    {
                        if (fs != null)
                        {
                            try
                            {
                                fs.Close();
                                fs.Dispose();
                            }
                            catch
                            {
                            }

                            fs = null;
                        }
                    }
                } while (retry && File.Exists(fileName) && (i < 20));

                #region error check
                if (retry == true)
                {
                    return false;
                }
                #endregion

                return true;
            }
        }

        /// <summary>
        /// ActiveX This Class can only access for ICVActiveX class. (friend class)
        /// </summary>
        protected class ActiveX : IBesActiveX
        {            
            /// <summary>
            /// ThreadInfo for para (share counter)
            /// </summary>
            protected class ThreadInfo
            {
                /// <summary>
                /// Inputs are copied in from the caller before the worker starts; result and retObj
                /// are written by the worker and read by the caller after Join.
                /// </summary>
                public string avFile = string.Empty;
                public string xmlFile = string.Empty;
                public string bmpFile = string.Empty;
                public string enc = string.Empty;
                public DateTime dt;
                public TimeSpan diff = TimeSpan.Zero;
                public TimeZoneInfo timeZone;
                public bool isAv3;
                public bool isVPU4000;
                public string avFile2 = string.Empty;
                public bool result;
                public Object retObj;
            }
            
            /// <summary>
            /// xml current process thread counter
            /// </summary>
            protected int xmlCurrent;
            /// <summary>
            /// snapshot current process thread counter
            /// </summary>
            protected int snpCurrent;
            /// <summary>
            /// xml max process thread counter
            /// </summary>
            protected int xmlMaxThreads = 3;
            /// <summary>
            /// snapshot max process thread counter
            /// </summary>
            protected int snpMaxThreads = 1;
            /// <summary>
            /// block-resource: synchronization for xml accessing
            /// </summary>
            protected object xmlBlock = new object();
            /// <summary>
            /// block-resource: synchronization for snapshot accessing
            /// </summary>
            protected object snpBlock = new object();

            /// <summary>
            /// initialize function
            /// </summary>
            /// <returns>true - success initialize / false - failure</returns>
            public bool Init()
            {
                // Nothing to set up here, because each request builds and tears down its own
                // ActiveXBase.
                return true;
            }

            /// <summary>
            /// finalize function
            /// </summary>
            /// <returns></returns>
            public bool Uninit()
            {
                return true;
            }

            /// <summary>
            /// Shapshot generating function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="metaFile">XML filepath to save</param>
            /// <param name="bmpFile">BMP filepath to save</param>
            /// <param name="enc">encryption key</param>
            /// <param name="dt">datetime</param>
            /// <param name="diff">time difference</param>
            /// <param name="isAv3">true - AV3 / false - not AV3</param>
            /// <returns></returns>
            public bool GetSnapshot(string avFile, string metaFile, string bmpFile, string enc, DateTime dt, TimeSpan diff, TimeZoneInfo timeZone, bool isAv3, bool isVPU4000, string avFile2)
            {
                #region get snpMaxThreads
                try
                {
                    // The limit is read again on every call, so a changed setting takes effect for
                    // the next request. If reading fails, one concurrent snapshot is allowed.
                    snpMaxThreads = BesUtil.GetSnapshotThreadCount();
                }
                catch
                {
                    snpMaxThreads = 1;
                }
                #endregion

                #region waiting for processing
                // Polls once a second until a slot is free. The check and the increment happen
                // under snpBlock, so two callers cannot both take the last slot. Example: with a
                // limit of 1 and one snapshot running, a second caller sleeps in one-second steps
                // until the first one finishes.
                while (true)
                {
                    lock (snpBlock)
                    {
                        if (snpMaxThreads > snpCurrent)
                        {
                            snpCurrent++;
                            break;
                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                }
                #endregion

                Thread thread = null;

                try
                {
                    // Carries the request parameters to the worker and brings its result back.
                    ThreadInfo para = new ThreadInfo();

                    para.avFile = avFile;
                    para.xmlFile = metaFile;
                    para.bmpFile = bmpFile;
                    para.enc = enc;
                    para.dt = dt;
                    para.diff = diff;
                    para.timeZone = timeZone;
                    para.isAv3 = isAv3;
                    para.isVPU4000 = isVPU4000;
                    para.avFile2 = avFile2;

                    thread = new Thread(new ParameterizedThreadStart(this.SnapshotProc));
                    thread.Name = "Create Snapshot Thread (ICVActiveX.ActiveX)";
                    thread.Start(para);

                    //監視用スレッドは5分でタイムアウトした時点でスレッドをKILLすること。
                    while (!thread.Join(new TimeSpan(0, 5, 0)))
                    {
                        // The loop body runs at most once: on a five-minute Join timeout the
                        // worker is aborted and the request fails.
                        thread.Abort();

                        return false;
                    }

                    // para.result stays false if the worker returned early or swallowed an
                    // exception.
                    return para.result;
                }
                catch (Exception e)
                {
                    // A failure deletes the partial metadata file; errors from the delete are
                    // ignored.
                    try { System.IO.File.Delete(metaFile); }
                    catch { }

                    BesOutputLog.OutputBECEventLog("Get Shapshot > " + e.Message, false);

                    return false;
                }
                finally
                {
                    // The slot is always given back, and the clamp keeps the counter from going
                    // below zero.
                    lock (snpBlock)
                    {
                        snpCurrent--;

                        if (snpCurrent < 0)
                        {
                            snpCurrent = 0;
                        }
                    }

                    thread = null;
                }
            }

            /// <summary>
            /// XML generating function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="metaFile">XML filepath to save</param>
            /// <returns></returns>
            public bool GetXML(string avFile, string metaFile)
            {
                #region get xmlMaxThreads
                try
                {
                    // Read again on every call; three concurrent XML jobs are allowed if reading
                    // fails.
                    xmlMaxThreads = BesUtil.GetCreateMetaThreadCount();
                }
                catch
                {
                    xmlMaxThreads = 3;
                }
                #endregion

                #region waiting for processing
                while (true)
                {
                    lock (xmlBlock)
                    {
                        // Same slot check as for snapshots, under xmlBlock, so the check and the
                        // increment cannot interleave between callers.
                        if (xmlMaxThreads > xmlCurrent)
                        {
                            xmlCurrent++;
                            break;
                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                }
                #endregion

                Thread thread = null;

                try
                {
                    ThreadInfo para = new ThreadInfo();

                    para.avFile = avFile;
                    para.xmlFile = metaFile;

                    thread = new Thread(new ParameterizedThreadStart(this.XMLProc));
                    thread.Name = "Create Metafile Thread (ICVActiveX.ActiveX)";
                    thread.Start(para);

                    // XML jobs get a five-hour limit, matching the ProcessAlive that XMLProc
                    // passes to its helper.
                    while (!thread.Join(new TimeSpan(5, 0, 0)))
                    {
                        thread.Abort();

                        return false;
                    }

                    return para.result;
                }
                catch (Exception e)
                {
                    try { System.IO.File.Delete(metaFile); }
                    catch { }

                    BesOutputLog.OutputBECEventLog("Get XML > " + e.Message, false);

                    return false;
                }
                finally
                {
                    // Always gives the slot back, clamped at zero.
                    lock (xmlBlock)
                    {
                        xmlCurrent--;

                        if (xmlCurrent < 0)
                        {
                            xmlCurrent = 0;
                        }
                    }

                    thread = null;
                }
            }

            /// <summary>
            /// Unique ID getter function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="uniqID">Unique ID</param>
            /// <returns></returns>
            public bool GetUniqID(string avFile, out string uniqID)
            {
                // No throttling here: unique-ID requests start a worker straight away.
                uniqID = null;
                Thread thread = null;

                try
                {
                    ThreadInfo para = new ThreadInfo();

                    para.avFile = avFile;

                    thread = new Thread(new ParameterizedThreadStart(this.UniqIDProc));
                    thread.Name = "Get UniqID Thread (ICVActiveX.ActiveX)";
                    thread.Start(para);

                    // The caller waits 90 seconds, while each worker attempt polls for up to a
                    // minute, so a slow helper can be aborted in the middle of a retry.
                    while (!thread.Join(new TimeSpan(0, 1, 30)))
                    {
                        thread.Abort();

                        return false;
                    }

                    // Holds the string set by UniqIDProc, or null if the worker failed.
                    uniqID = (string)para.retObj;

                    return para.result;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputBECEventLog("Get Unique ID > " + e.Message, false);

                    return false;
                }
                finally
                {
                    thread = null;
                }
            }

            /// <summary>
            /// Information with integrity check getter function
            /// </summary>
            /// <param name="avFile">Audio/Video filepath</param>
            /// <param name="filename"></param>
            /// <param name="key1"></param>
            /// <param name="key2"></param>
            /// <returns></returns>
            public bool GetIntChkInfo(string avFile, out string filename, out string key1, out string key2)
            {
                // The outputs stay null unless the worker succeeds.
                filename = null;
                key1 = null;
                key2 = null;
                Thread thread = null;

                try
                {
                    ThreadInfo para = new ThreadInfo();

                    para.avFile = avFile;

                    thread = new Thread(new ParameterizedThreadStart(this.IntChkInfoProc));
                    thread.Name = "Get Integrity Check Info Thread (ICVActiveX.ActiveX)";
                    thread.Start(para);

                    while (!thread.Join(new TimeSpan(0, 1, 30)))
                    {
                        thread.Abort();

                        return false;
                    }

                    // On success the helper's answer is read as a string array: index 0 is the
                    // file name, and indexes 1 and 2 are the two keys. A shorter array or another
                    // type throws and is caught below.
                    if (para.result)
                    {
                        filename = ((string[])para.retObj)[0];
                        key1 = ((string[])para.retObj)[1];
                        key2 = ((string[])para.retObj)[2];
                    }

                    return para.result;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputBECEventLog("Get information with integrity check > " + e.Message, false);

                    return false;
                }
                finally
                {
                    thread = null;
                }
            }

            /// <summary>
            /// snapshot threading proc function
            /// </summary>
            /// <param name="param"></param>
            protected void SnapshotProc(Object param)
            {
                // Created before the try so the finally can reach it on every path.
                ActiveXBase actX = new ActiveXBase();

                try
                {
                    #region param Check
                    if (param == null)
                    {
                        return;
                    }
                    #endregion

                    ThreadInfo info = param as ThreadInfo;
                    actX.Channel = "ICVAXProcesserSnap";
                    actX.ExeName = "ICVAXProcesserSnap.exe";
                    actX.ProcessName = "ICVAXProcesserSnap";
                    actX.FilePath = info.bmpFile;
                    // The snapshot helper is given an alive time of one minute.
                    actX.ProcessAlive = new TimeSpan(0, 1, 0);

                    actX.Init();

                    // A retry count of 1 gives up to two attempts inside ActiveXBase.GetSnapshot.
                    info.result = actX.GetSnapshot(info.avFile, info.xmlFile, info.bmpFile, info.enc, info.dt, info.diff, info.timeZone, info.isAv3, info.isVPU4000, 1, info.avFile2);
                }
                catch
                {
                }
                finally
                {
                    try
                    {
                        // Asks the helper to end gracefully, killing it if needed, before Uninit
                        // closes the events.
                        actX.StopProcess(true);
                        actX.Uninit();
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputBECEventLog("Failed to finalize Snapshot Process - Message:" + ex.Message, false);
                    }
                }
            }

            /// <summary>
            /// XML threading proc function
            /// </summary>
            /// <param name="param"></param>
            protected void XMLProc(Object param)
            {
                try
                {
                    #region param Check
                    if (param == null)
                    {
                        return;
                    }
                    #endregion

                    ThreadInfo info = param as ThreadInfo;
                    // A new ActiveXBase for each job, so each XML request gets its own helper and
                    // channel.
                    ActiveXBase actX = new ActiveXBase();
                    actX.Channel = "ICVAXProcesserXml";
                    actX.ExeName = "ICVAXProcesserXml.exe";
                    actX.ProcessName = "ICVAXProcesserXml";
                    actX.FilePath = info.xmlFile;
                    actX.ProcessAlive = new TimeSpan(5, 0, 0);

                    actX.Init();

                    // The retry count of 60000 applies only to attempts that end in an exception;
                    // that count or the caller's five-hour Join ends the work, whichever comes
                    // first.
                    info.result = actX.GetXML(info.avFile, info.xmlFile, 60000);

                    // Reached only if the calls above do not throw.
                    actX.StopProcess(true);
                    actX.Uninit();
                }
                catch
                {
                }
            }

            /// <summary>
            /// Unique ID threading proc function
            /// </summary>
            /// <param name="param"></param>
            protected void UniqIDProc(Object param)
            {
                try
                {
                    #region param Check
                    if (param == null)
                    {
                        return;
                    }
                    #endregion

                    ThreadInfo info = param as ThreadInfo;
                    ActiveXBase actX = new ActiveXBase();
                    actX.Channel = "ICVAXProcesserXml";
                    actX.ExeName = "ICVAXProcesserXml.exe";
                    actX.ProcessName = "ICVAXProcesserXml";
                    actX.FilePath = info.avFile;
                    // The helper is given an alive time of two minutes.
                    actX.ProcessAlive = new TimeSpan(0, 2, 0);

                    actX.Init();
                    string uniqID;
                    // 1000 retries, again only after exceptions; the caller's 90-second Join
                    // bounds the total time.
                    info.result = actX.GetUniqID(info.avFile, out uniqID, 1000);
                    // Copied into the shared ThreadInfo so that GetUniqID can read it after Join.
                    info.retObj = uniqID;

                    actX.StopProcess(true);
                    actX.Uninit();
                }
                catch
                {
                }
            }

            /// <summary>
            /// Information with integrity check threading proc function
            /// </summary>
            /// <param name="param"></param>
            protected void IntChkInfoProc(Object param)
            {
                try
                {
                    #region param Check
                    if (param == null)
                    {
                        return;
                    }
                    #endregion

                    ThreadInfo info = param as ThreadInfo;
                    ActiveXBase actX = new ActiveXBase();
                    actX.Channel = "ICVAXProcesserXml";
                    actX.ExeName = "ICVAXProcesserXml.exe";
                    actX.ProcessName = "ICVAXProcesserXml";
                    // The audio/video path appears here only in the helper's start log messages.
                    actX.FilePath = info.avFile;
                    actX.ProcessAlive = new TimeSpan(0, 2, 0);

                    actX.Init();

                    object retObj;
                    // Three retries after exceptions; the result object is handed back unchanged
                    // for GetIntChkInfo to split.
                    info.result = actX.GetIntChkInfo(info.avFile, out retObj, 3);
                    info.retObj = retObj;

                    // Graceful end request, then a kill if needed, before the events are closed.
                    actX.StopProcess(true);
                    actX.Uninit();
                }
                catch
                {
                }
            }
        }
    }
}
