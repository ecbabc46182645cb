using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using System.Security.AccessControl;
using System.Management;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

#if LANGTEL
using icvax_old_nwinfo;
#endif

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        protected partial class OpenFinishProcess
        {
            public BesErrorID Stop()
            {
                BesErrorID spd_status;

                try
                {
                    open.Stop();
                    finish.Stop();
                    reconnect.Stop();

                    spd_status = BesErrorID.ErrorSuccess;
                    goto ERR;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    spd_status = BesErrorID.ErrorGenericCreate;
                    goto ERR;
                }
            ERR:
                return spd_status;
            }
            public bool IsActive(string ipaddress)
            {
                try
                {
                    lock (lockObj)
                    {
                        if (IsOpening(ipaddress))
                        {
                            return true;
                        }
                        if (IsFinishing(ipaddress))
                        {
                            return true;
                        }
                        if (IsReConnecting(ipaddress))
                        {
                            return true;
                        }
                        return false;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return false;
                }
            }
            public bool IsOpening(string ipaddress)
            {
                return open.IsActive(ipaddress);
            }
            public bool IsOpeningOrReConnecting(string ipaddress)
            {
                bool active = false;
                try
                {
                    lock (lockObj)
                    {
                        if (IsOpening(ipaddress))
                        {
                            active = true;
                            goto ERR;
                        }
                        if (IsReConnecting(ipaddress))
                        {
                            active = true;
                            goto ERR;
                        }
                        return false;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }

            ERR:
                return active;
            }
            public bool IsFinishing(string ipaddress)
            {
                return finish.IsActive(ipaddress);
            }
            public bool IsReConnecting(string ipaddress)
            {
                lock (lockObj)
                {
                    if (!reconnect.IsActive(ipaddress))
                    {
                        return false;
                    }
                    if (reconnect.IsCancel(ipaddress))
                    {
                        return false;
                    }
                }
                return true;
            }
            public bool IsReConnectingOrFinishing(string ipaddress)
            {
                bool active = false;
                try
                {
                    lock (lockObj)
                    {
                        if (IsFinishing(ipaddress))
                        {
                            active = true;
                            goto ERR;
                        }
                        if (IsReConnecting(ipaddress))
                        {
                            active = true;
                            goto ERR;
                        }

                        return false;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }

            ERR:
                return active;
            }
            public string[] GetCancelList(string target, bool delete)
            {
                return open.GetCancelList(target, delete);
            }

            public struct ParameterOpenVPU
            {
                public int audioDataPort;
                public int videoDataPort;
                public string evVersion;
                public int vpuConnectPort;
                public int metaDataPort;
            }
            public struct ParameterOpenFE
            {
                public int audioDataPort;
                public int videoDataPort;
                public int commandPort;
                public int commandPortFE;
                public int keepAlive;
                public int keepAliveTimeOut;

                public int metaDataPort;
            }

            public BesErrorID AddTargetOpeningVPU(TargetElement target, ParameterOpenVPU param, string guestIPAddress)
            {
                BesErrorID spd_status = BesErrorID.ErrorGenericElse;

                try
                {
                    lock (lockObj)
                    {
                        if (finish.IsActive(target.IPAddress))
                        {
                            return BesErrorID.ErrorGenericBusy;
                        }
                        if (!BesErrorUtl.IsSuccess(spd_status = open.AddOpenTargetVPU(target, param.videoDataPort, param.audioDataPort, param.evVersion, param.vpuConnectPort, param.metaDataPort, guestIPAddress)))
                        {
                            throw new Exception("Cannot add open target vpu.");
                        }

                        spd_status = BesErrorID.ErrorSuccess;
                        goto ERR;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    if (BesErrorUtl.IsSuccess(spd_status))
                    {
                        spd_status = BesErrorID.ErrorGenericElse;
                    }
                    goto ERR;
                }

            ERR:
                return spd_status;
            }
            public BesErrorID AddTargetOpeningFE(TargetElement target, ParameterOpenFE param, string guestIPAddress)
            {
                BesErrorID sdp_status = BesErrorID.ErrorGenericElse;

                try
                {
                    lock (lockObj)
                    {
                        if (finish.IsActive(target.IPAddress))
                        {
                            return BesErrorID.ErrorGenericBusy;
                        }
                        if (!BesErrorUtl.IsSuccess(sdp_status = open.AddOpenTargetFE(target, param.videoDataPort, param.audioDataPort, param.commandPort, param.commandPortFE, param.keepAlive, param.keepAliveTimeOut, param.metaDataPort, guestIPAddress)))
                        {
                            throw new Exception("Cannot add open target fe.");
                        }

                        sdp_status = BesErrorID.ErrorSuccess;
                        goto ERR;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    if (BesErrorUtl.IsSuccess(sdp_status))
                    {
                        sdp_status = BesErrorID.ErrorGenericElse;
                    }
                    goto ERR;
                }

            ERR:
                return sdp_status;
            }

            public BesErrorID AddTargetFinishing(StreamingObjectBase target)
            {
                BesErrorID spd_status = BesErrorID.ErrorGenericElse;

                try
                {
                    if (target == null)
                    {
                        throw new Exception("Error invalid args of AddTargetFinishing.");
                    }

                    lock (lockObj)
                    {
                        if (!BesErrorUtl.IsSuccess(spd_status = finish.AddCloseTarget(target)))
                        {
                            throw new Exception("Cannot add close target.");
                        }

                        spd_status = BesErrorID.ErrorSuccess;
                        goto ERR;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    if (BesErrorUtl.IsSuccess(spd_status))
                    {
                        spd_status = BesErrorID.ErrorGenericElse;
                    }
                    goto ERR;
                }

            ERR:
                return spd_status;
            }

            public BesErrorID AddTargetCancel(string target, string ipaddress)
            {
                try
                {
                    lock (lockObj)
                    {
                        if (!open.IsActive(target))
                        {
                            BesOutputLog.OutputStreamingEventLog("Not regist add target.", false);
                            return BesErrorID.ErrorSuccessNoNeed;
                        }
                        if (!open.AddCancelTarget(target, ipaddress))
                        {
                            throw new Exception("Cannot cancel target.");
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            public BesErrorID ClearTargetCancel(string target, string ipaddress)
            {
                try
                {
                    lock (lockObj)
                    {
                        if (!open.IsActive(target))
                        {
                            BesOutputLog.OutputStreamingEventLog("Not regist clear target.", true);
                            return BesErrorID.ErrorSuccessNoNeed;
                        }
                        open.ClearCancelTarget(target, ipaddress);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            public BesErrorID ReconnectTargetCancel(string target, string ipaddress)
            {
                try
                {
                    lock (lockObj)
                    {
                        if (!reconnect.IsActive(target))
                        {
                            BesOutputLog.OutputStreamingEventLog("Not reconnect target.", false);
                            return BesErrorID.ErrorSuccessNoNeed;
                        }
                        if (!reconnect.AddCancelTarget(target, ipaddress))
                        {
                            throw new Exception("Cannot cancel target.");
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            public BesErrorID AddTargetReconnectingVPU(TargetElement target, ParameterReConnectVPU param)
            {
                BesErrorID spd_status = BesErrorID.ErrorGenericElse;

                try
                {
                    lock (lockObj)
                    {
                        if (reconnect.IsActive(target.IPAddress))
                        {
                            return BesErrorID.ErrorGenericBusy;
                        }
                        if (!BesErrorUtl.IsSuccess(spd_status = reconnect.AddReConnectTargetVPU(target, param.videoDataPort, param.audioDataPort, param.evVersion, param.vpuConnectPort, param.strmObj, param.metaDataPort)))
                        {
                            throw new Exception("Cannot add open target vpu.");
                        }

                        spd_status = BesErrorID.ErrorSuccess;
                        goto ERR;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    if (BesErrorUtl.IsSuccess(spd_status))
                    {
                        spd_status = BesErrorID.ErrorGenericElse;
                    }
                    goto ERR;
                }

            ERR:
                return spd_status;
            }

            public struct ParameterReConnectVPU
            {
                public int audioDataPort;
                public int videoDataPort;
                public string evVersion;
                public int vpuConnectPort;
                public object strmObj;
                public int metaDataPort;
            }
        }

        protected partial class OpenFinishProcessBase
        {
            protected class TargetObject
            {
                public string ipaddress;

                public string IPAddress
                {
                    get { return ipaddress; }
                }

                public TargetObject(TargetElement target)
                {
                    ipaddress = target.IPAddress;
                }
                public TargetObject(StreamingObjectBase target)
                {
                    ipaddress = target.IPAddress;
                }
            }
            protected class TargetOpen : TargetObject
            {
                public TargetElement target;

                public string GuestIPAddress { get; private set; }

                public TargetOpen(TargetElement target, string guestIPAddress)
                    : base(target)
                {
                    this.target = target;
                    this.GuestIPAddress = guestIPAddress;
                }

                public virtual object[] GetParameter()
                {
                    return null;
                }
            }
            protected class TargetOpenVPU : TargetOpen
            {
                int videoDataPort;
                int audioDataPort;
                string evVersion;
                int vpuConnectPort;
                int metaDataPort;

                public TargetOpenVPU(TargetElement target, int videoDataPort, int audioDataPort, string evVersion, int vpuConnectPort, int metaDataPort, string guestIPAddress)
                    : base(target, guestIPAddress)
                {
                    this.target = target;
                    this.videoDataPort = videoDataPort;
                    this.audioDataPort = audioDataPort;
                    this.evVersion = evVersion;
                    this.vpuConnectPort = vpuConnectPort;
                    this.metaDataPort = metaDataPort;

                }
                public override object[] GetParameter()
                {
                    return new object[] { videoDataPort, audioDataPort, evVersion, vpuConnectPort,metaDataPort  };
                }
            }
            protected partial class TargetOpenFE : TargetOpen
            {
                private int videoDataPort;
                private int audioDataPort;
                private int cmdPort;
                private int cmdPortFE;
                private int keepAlive;
                private int keepAliveTimeOut;

                private int metaDataPort;
            }

            protected List<TargetObject> list = new List<TargetObject>();           // add target list
            protected bool stop = true;                                             // stop flag
            protected object stopFlag = new object();                               // lock for stop flag
            protected ManualResetEvent registEvent;                                 // event for add target
            protected Thread thread;                                                // process thread
            protected int interval = 1;                                             // interval for process thread
            protected string processname = "<UnKnown>";                             // process name for log

            protected bool retry;                                                   // retry flag for process thread

            protected EventHandler handler;

            public OpenFinishProcessBase()
            {

            }
            public BesErrorID Start(EventHandler handler)
            {
                try
                {
                    lock (stopFlag)
                    {
                        if (!stop)
                        {
                            return BesErrorID.ErrorGenericBusy;
                        }
                    }
                    stop = false;
                    this.handler = handler;

                    if (registEvent == null)
                    {
                        registEvent = new ManualResetEvent(true);
                    }
                    if (thread == null)
                    {
                        thread = new Thread(ProcessThread);
                        thread.Name = "Process Thread (OpenFinishProcess)";
                    }
                    thread.IsBackground = true;
                    thread.Start();

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    Stop();
                    return BesErrorID.ErrorGenericStandby;
                }
            }
            public BesErrorID Stop()
            {
                BesErrorID spd_status;
                try
                {
                    if (stop)
                    {
                        spd_status = BesErrorID.ErrorGenericCntChg;
                        goto ERR;
                    }

                    DateTime stopStartTime = DateTime.Now;
                    long stopStartTicks = stopStartTime.Ticks;
                    lock (stopFlag)
                    {
                        do
                        {
                            stop = true;
                            registEvent.Set();
                            if (thread.Join(100))
                            {
                                break;
                            }

                            stopStartTime = DateTime.Now;
                        }
                        while (((stopStartTime.Ticks - stopStartTicks) / TimeSpan.TicksPerSecond) < 30);
                        if (thread.IsAlive)
                        {
                            thread.Abort();
                        }

                        thread = null;
                        registEvent.Close();
                        registEvent = null;
                    }

                    spd_status = BesErrorID.ErrorSuccess;
                    goto ERR;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputUploadEventLog(
                        BesOutputLog.StringList(
                        BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.AddXMLDataToDB.Exception", new object[] { 
                            DBContentsManager.GetEntityIDString(-1) }),
                            e.Message), false);

                    spd_status = BesErrorID.ErrorGenericElse;
                    goto ERR;
                }
                finally
                {
                    StopLater();
                }
            ERR:
                return spd_status;
            }
            public bool IsActive(string ipaddress)
            {
                lock (list)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (ipaddress == list[i].IPAddress)
                        {
                            if (IsCancel(ipaddress))
                            {
                                return false;
                            }
                            return true;
                        }
                    }
                }
                return false;
            }
            public BesErrorID AddOpenTargetVPU(TargetElement target, int videoDataPort, int audioDataPort, string evVersion, int vpuConnectPort, int metaDataPort, string guestIPAddress)
            {
                BesErrorID spd_status;

                try
                {
                    lock (list)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (target.IPAddress == list[i].IPAddress)
                            {
                                return BesErrorID.ErrorSuccessAlready;
                            }
                        }
                        ClearCancelList(target.IPAddress);

                        list.Add(new TargetOpenVPU(target, videoDataPort, audioDataPort, evVersion, vpuConnectPort, metaDataPort, guestIPAddress));
                    }

                    lock (registEvent)
                    {
                        registEvent.Set();
                    }

                    spd_status = BesErrorID.ErrorSuccess;
                    goto ERR;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    spd_status = BesErrorID.ErrorGenericElse;
                    goto ERR;
                }
            ERR:
                return spd_status;
            }
            public BesErrorID AddOpenTargetFE(TargetElement target, int videoDataPort, int audioDataPort, int commandPort, int commandPortFE, int keepAlive, int keepAliveTimeOut, int metaDataPort, string guestIPAddress)
            {
                BesErrorID sdp_status;

                try
                {
                    lock (list)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (target.IPAddress == list[i].IPAddress)
                            {
                                return BesErrorID.ErrorSuccessAlready;
                            }
                        }
                        ClearCancelList(target.IPAddress);

                        list.Add(new TargetOpenFE(target, videoDataPort, audioDataPort, commandPort, commandPortFE, keepAlive, keepAliveTimeOut, metaDataPort, guestIPAddress));
                    }

                    lock (registEvent)
                    {
                        registEvent.Set();
                    }

                    sdp_status = BesErrorID.ErrorSuccess;
                    goto ERR;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    sdp_status = BesErrorID.ErrorGenericElse;
                    goto ERR;
                }
            ERR:
                return sdp_status;
            }
            public BesErrorID AddCloseTarget(StreamingObjectBase target)
            {
                BesErrorID spd_status;

                try
                {
                    lock (list)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (target.IPAddress == list[i].IPAddress)
                            {
                                return BesErrorID.ErrorSuccessAlready;
                            }
                        }
                        ClearCancelList(target.IPAddress);

                        list.Add(new TargetClose(target));
                    }

                    lock (registEvent)
                    {
                        registEvent.Set();
                    }

                    spd_status = BesErrorID.ErrorSuccess;
                    goto ERR;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    spd_status = BesErrorID.ErrorGenericElse;
                    goto ERR;
                }

            ERR:
                return spd_status;
            }

            public virtual bool AddCancelTarget(string target, string ipaddress)
            {
                return true;
            }
            public virtual string[] GetCancelList(string target, bool delete)
            {
                return null;
            }
            public virtual void ClearCancelList(string target)
            {
            }
            public virtual bool IsCancel(string target)
            {
                return false;
            }
            public virtual void ClearCancelTarget(string target, string ipaddress)
            {
            }
            public BesErrorID AddReConnectTargetVPU(TargetElement target, int videoDataPort, int audioDataPort, string evVersion, int vpuConnectPort, object strmObj, int metaDataPort)
            {
                BesErrorID spd_status;

                try
                {
                    lock (list)
                    {
                        if (strmObj == null)
                        {
                            throw new Exception("Cannot regist no object to reconnect process.");
                        }
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (target.IPAddress == list[i].IPAddress)
                            {
                                return BesErrorID.ErrorSuccessAlready;
                            }
                        }
                        if (!target.VPU)
                        {
                            throw new Exception("Direct with VPU Only!!.");
                        }

                        ClearCancelList(target.IPAddress);
                        ((StreamingObjectBase)strmObj).UnRegistTarget = 0;

                        string guestIPAddress = "";
                        list.Add(new TargetReConnectVPU(target, videoDataPort, audioDataPort, evVersion, vpuConnectPort, strmObj, metaDataPort, guestIPAddress));


                    }

                    lock (registEvent)
                    {
                        registEvent.Set();
                    }

                    spd_status = BesErrorID.ErrorSuccess;
                    goto ERR;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    spd_status = BesErrorID.ErrorGenericElse;
                    goto ERR;
                }
            ERR:
                return spd_status;
            }

            protected virtual void ProcessThread()
            {
                try
                {
                    while (!stop)                                                       // stop
                    {
                        try
                        {
                            TargetObject target = null;

                            //add target
                            lock (list)
                            {
                                if (0 < list.Count)
                                {
                                    target = list[0];
                                    BesOutputLog.OutputStreamingEventLog("Start process " + processname + " / " + target.IPAddress, true);
                                }
                            }
                            if (target == null)
                            {
                                lock (registEvent)
                                {
                                    registEvent.Reset();
                                }
                                if (0 >= list.Count)
                                {
                                    registEvent.WaitOne();
                                    continue;
                                }
                            }

                            bool retry = this.retry;
                            bool ret;
                            try
                            {
                                ret = Process(target, ref retry);
                            }
                            catch (Exception e)
                            {
                                BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                                ret = false;
                                retry = false;
                            }

                            lock (list)
                            {
                                for (int i = 0; i < list.Count; i++)
                                {
                                    if (list[i].IPAddress == target.IPAddress)
                                    {
                                        list.RemoveAt(i);
                                        break;
                                    }
                                }
                                if (!ret)
                                {
                                    if (retry)
                                    {
                                        BesOutputLog.OutputStreamingEventLog("retry process.", true);
                                        list.Add(target);
                                    }
                                }
                            }
                        }
                        catch { }

                        Thread.Sleep(interval);
                    }
                }
                catch { }
            }
            protected virtual void StopLater()
            {
            }

            protected virtual bool Process(TargetObject target, ref bool retry)
            {
                return false;
            }
        }
    }
}
