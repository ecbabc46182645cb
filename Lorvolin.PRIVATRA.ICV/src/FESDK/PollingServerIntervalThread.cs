/*
 * Runs a background thread that repeatedly probes a configured range of addresses over UDP and
 * then sleeps for the polling interval. Each probe carries the type "FrontEnd" and this host's
 * first IPv4 address. SetPollingInfo stores the range and interval. It stops the thread when
 * polling is disabled or no start address is given, and otherwise starts the thread if none is
 * running. Stop clears the active flag, which the send loop and the sliced sleep check often,
 * waits for the thread, then waits for pending asynchronous sends before closing the UDP object.
 * Each pass re-reads ipList and pollServerInterval, so new settings apply from the next scan.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    class PollingServerIntervalThread
    {
        private Thread thread;
        private IUdpCom bcCom;
        /// <summary>
        /// Set true by the polling thread itself, not by AsyncStart, so IsActive reads false until
        /// the thread actually runs.
        /// </summary>
        private bool active;
        private List<Utility.IPAddressRange> ipList;
        private string serverIPAddressFrom;
        private string serverIPAddressTo;
        private int pollServerInterval;
        private bool pollServerIsEnabled;
        /// <summary>
        /// Pause in milliseconds after every 250 sends. It defaults to 0, for which sleep returns
        /// at once.
        /// </summary>
        protected int besSearchIdlePeriod;
        protected int besSearchPort = 43212;
        /// <summary>
        /// Delay in milliseconds after each send; at 16 ms, a range of 100 addresses takes about
        /// 1.6 s per pass.
        /// </summary>
        protected int besSearchWait = 16;

        public Thread ThreadObject
        {
            get { return thread; }
        }

        public bool IsActive
        {
            get { return active; }
        }

        /// <summary>
        /// Receiving thread.
        /// </summary>
        private void pollingThread()
        {
            // Builds the probe packet once, then scans and sleeps until IsActive turns false. Any
            // exception stops polling and is written to the error log.
            try
            {
                active = true;

                // bcCom is kept between runs unless Stop closed it, so a new one is created only
                // when it is null.
                if (bcCom == null)
                    bcCom = CreateNetworkInstance.CreateUdpCom();

                BEScanInfo info = new BEScanInfo();
                // Uses the first IPv4 address the host name resolves to.
                IPAddress[] addrs = Dns.GetHostAddresses(Dns.GetHostName());
                IPAddress ipaddr = null;
                foreach (IPAddress addr in addrs)
                {
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipaddr = addr;
                        break;
                    }
                }

                info.type = "FrontEnd";
                info.ipaddress = ipaddr.ToString();

                SendDataPack reqPack = new SendDataPack(SendDataPack.NORMAL_DATA, 1, info);

                while (IsActive)
                {
                    Stopwatch sw = Stopwatch.StartNew();

                    SerchBES(reqPack);

                    sw.Stop();

                    // pollServerInterval is in seconds; for example, 30 gives sleep(30000).
                    if (IsActive)
                        sleep(pollServerInterval * 1000);
                }
            }
            catch (Exception ex)
            {
                // Stop is called from this thread here, so it skips joining itself.
                this.Stop();
                FESDK.GetLogging().OutputErrLogging(ex.Message);
            }
        }

        /// <summary>
        /// Stop method.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Cleared first so the send loop and the sleep slices see it and exit.
                active = false;

                if (thread != null)
                {
                    // Joining the current thread would never return, so a Stop raised inside
                    // pollingThread skips the join.
                    if (thread.IsAlive == true && thread != Thread.CurrentThread)
                    {
                        // Waits up to 10 s. Since sleep checks the flag every 100 ms, a normal
                        // exit comes well within this; otherwise the thread is aborted.
                        if (thread.Join(10000) == false)
                        {
                            thread.Abort();
                        }
                    }
                    thread = null;
                }

                if (bcCom != null)
                {
                    // Spins until the UDP object reports no pending async sends, giving up after
                    // 150000 ms. Subtracting TickCount values still gives the right difference
                    // when the counter wraps.
                    int tick = Environment.TickCount;
                    while (bcCom.AsyncDoingCount != 0)
                    {
                        int dif = Environment.TickCount - tick;  // Give up after 150 sec
                        if (dif > 150000)
                            break;
                    }

                    // Close or Dispose failures are swallowed, so Stop always completes.
                    try
                    {
                        bcCom.Close();
                        ((IDisposable)bcCom).Dispose();
                        bcCom = null;
                    }
                    catch { }
                }
            }
            catch { }
        }

        public bool ChkChange(
            string serverIPAddressFrom,
            string serverIPAddressTo,
            int pollServerInterval)
        {
            bool chk = false;
            // Strings compare by value here; any difference in start, end or interval counts as a
            // change.
            if (this.serverIPAddressFrom != serverIPAddressFrom)
                chk = true;
            else if (this.serverIPAddressTo != serverIPAddressTo)
                chk = true;
            else if (this.pollServerInterval != pollServerInterval)
                chk = true;
            return chk;
        }

        public ResultCode SetPollingInfo(
            string serverIPAddressFrom,
            string serverIPAddressTo,
            int pollServerInterval)
        {
            // Unchanged settings return Success without restarting anything.
            if (ChkChange(serverIPAddressFrom, serverIPAddressTo, pollServerInterval))
            {
                this.serverIPAddressFrom = serverIPAddressFrom;
                this.serverIPAddressTo = serverIPAddressTo;
                this.pollServerInterval = pollServerInterval;
                // A null or empty start address stops polling, but the new values are still
                // stored.
                if (String.IsNullOrEmpty(serverIPAddressFrom))
                {
                    // Stop Polling
                    this.Stop();
                }
                else
                {
                    // With no end address, the range is the single start address. Only the local
                    // parameter changes; the field keeps the empty value for later comparisons.
                    if (String.IsNullOrEmpty(serverIPAddressTo))
                    {
                        serverIPAddressTo = serverIPAddressFrom;
                    }

                    if (ipList == null)
                    {
                        ipList = new List<Utility.IPAddressRange>();
                    }
                    else
                    {
                        ipList.Clear();
                    }
                    // After this, ipList holds exactly one range.
                    ipList.Add(new Utility.IPAddressRange(serverIPAddressFrom, serverIPAddressTo));

                    if (ipList != null)
                    {
                        if (0 < ipList.Count)
                        {
                            // Starts a thread only if none is alive; a running thread picks up the
                            // new range on its next scan.
                            this.AsyncStart();
                        }
                    }
                }
            }
            // Always returns Success. A range that CheckIPAddress rejects is simply skipped during
            // scanning.
            return ResultCode.Success;
        }

        /// <summary>
        /// Compare info.
        /// </summary>
        /// <param name="serverIPAddressFrom"></param>
        /// <param name="serverIPAddressTo"></param>
        /// <param name="pollServerInterval"></param>
        /// <param name="pollServerIsEnabled"></param>
        /// <returns></returns>
        public bool ChkChange(
            string serverIPAddressFrom,
            string serverIPAddressTo,
            int pollServerInterval,
            bool pollServerIsEnabled)
        {
            bool chk = false;
            // Same comparison as the three-argument overload, plus the enabled flag.
            if (this.serverIPAddressFrom != serverIPAddressFrom)
                chk = true;
            else if (this.serverIPAddressTo != serverIPAddressTo)
                chk = true;
            else if (this.pollServerInterval != pollServerInterval)
                chk = true;
            else if (this.pollServerIsEnabled != pollServerIsEnabled)
                chk = true;
            return chk;
        }

        /// <summary>
        /// Set info.
        /// </summary>
        /// <param name="serverIPAddressFrom"></param>
        /// <param name="serverIPAddressTo"></param>
        /// <param name="pollServerInterval"></param>
        /// <param name="pollServerIsEnabled"></param>
        /// <returns></returns>
        public ResultCode SetPollingInfo(
            string serverIPAddressFrom,
            string serverIPAddressTo,
            int pollServerInterval,
            bool pollServerIsEnabled)
        {
            if (ChkChange(serverIPAddressFrom, serverIPAddressTo, pollServerInterval, pollServerIsEnabled))
            {
                this.serverIPAddressFrom = serverIPAddressFrom;
                this.serverIPAddressTo = serverIPAddressTo;
                this.pollServerInterval = pollServerInterval;
                this.pollServerIsEnabled = pollServerIsEnabled;
                // Disabled polling stops the thread just as an empty start address does; otherwise
                // this follows the same path as the three-argument overload.
                if (pollServerIsEnabled == false ||
                    String.IsNullOrEmpty(serverIPAddressFrom))
                {
                    // Stop Polling
                    this.Stop();
                }
                else
                {
                    if (String.IsNullOrEmpty(serverIPAddressTo))
                    {
                        serverIPAddressTo = serverIPAddressFrom;
                    }

                    if (ipList == null)
                    {
                        ipList = new List<Utility.IPAddressRange>();
                    }
                    else
                    {
                        ipList.Clear();
                    }
                    ipList.Add(new Utility.IPAddressRange(serverIPAddressFrom, serverIPAddressTo));

                    if (ipList != null)
                    {
                        if (0 < ipList.Count)
                        {
                            this.AsyncStart();
                        }
                    }
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Thread start method.
        /// </summary>
        public void AsyncStart()
        {
            // A thread that has ended, for example after an exception, is replaced by a new one.
            // IsBackground keeps it from holding the process open.
            if (thread == null || thread.IsAlive == false)
            {
                thread = new Thread(new ThreadStart(pollingThread));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void SerchBES(SendDataPack pack)
        {
            int sendCount = 0;
            // Iterates a copy of ipList, so a Clear from SetPollingInfo during a scan does not
            // change the loop.
            List<Utility.IPAddressRange> ipListTmp = new List<Utility.IPAddressRange>();
            ipListTmp.AddRange(ipList);
            for (int rangeIndex = 0; rangeIndex < ipListTmp.Count; rangeIndex++)
            {
                if (IsActive == false)
                    break;

                string ipMessage;
                string ip1_s = ipListTmp[rangeIndex].Start;
                string ip2_s = ipListTmp[rangeIndex].End;
                // Ranges that CheckIPAddress rejects are skipped; ipMessage is not used here.
                if (Utility.CheckIPAddress(ref ip1_s, ref ip2_s, out ipMessage))
                {
                    string ipAddr = ipListTmp[rangeIndex].Start;
                    while (IsActive)
                    {
                        // sendCount runs across all ranges in one call, so the idle pause comes
                        // before the 251st, 501st and later sends.
                        if (0 < sendCount && sendCount % 250 == 0)
                        {
                            sleep(besSearchIdlePeriod);
                            if (IsActive == false)
                                break;
                        }

                        // Asynchronous send to the current address on besSearchPort. Stop waits
                        // for AsyncDoingCount to reach 0 before closing bcCom.
                        bcCom.SendDataAsync(ref pack, ipAddr, besSearchPort);
                        sendCount++;

                        this.sleep(besSearchWait);
                        if (IsActive == false)
                            break;

                        // Stops after sending to the address whose text equals the range's End, or
                        // when NextIPAddress cannot advance.
                        if (ipAddr == ipListTmp[rangeIndex].End ||
                            Utility.NextIPAddress(ref ipAddr, "0.0.0.0") == false)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Polling interval method
        /// </summary>
        /// <param name="msec"></param>
        private void sleep(int msec)
        {
            // Sleeps in 100 ms slices so that Stop is noticed within about 100 ms, then sleeps the
            // remainder. Example: msec 30000 loops until 29900 ms have passed, then sleeps
            // whatever is left, about 100 ms. Values of 0 or less return at once.
            if (100 < msec)
            {
                Stopwatch sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < msec - 100)
                {
                    if (IsActive == false)
                        return;
                    Thread.Sleep(100);
                }
                int wait = msec - (int)sw.ElapsedMilliseconds;
                if (0 < wait)
                    Thread.Sleep(wait);
            }
            else if (0 < msec)
            {
                if (IsActive == false)
                    return;
                Thread.Sleep(msec);
            }
        }

    }//end of class
}
