// Stands in for the VPU event (EV) session objects of the X3 and XS player controls (the VpuEv
// property and GetVpuEv()) and for the recorder (VPU) they reach, which can't be had here. Which
// recorder is on the network is the appSetting "StandInRecorder": "VPU1.2" answers the X3 object
// (it does not know the VPU3.0 version request), "VPU2.5" answers the XS object; none, no recorder.
// A recorder answers the connect and scan calls with the codes the callers wait for, gives the
// scanned address as its open address, answers each request with an empty well-formed reply
// (the "200" its caller waits for, e.g. the live start, else "300" and empty fields), and sends
// the ready notice after connecting. It has no cards and no settings. Its files are those of the
// folder named by the appSetting "StandInRecorderFolder" (none when unset): while it is connected,
// the URL http://<its open address>/<path> is the file <path> below that folder (FilePath), which
// the X3 control's file reads (Fs*) reach. The XS device authentication gives a challenge code but
// refuses every answer: the challenge-response key is not here.
namespace InCarVideoControls
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;

    /// <summary>The recorder that a VPU event object connects to, and its session.</summary>
    internal class StandInRecorder
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly string type;
        private readonly Action<object> notify;
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private bool connected;

        private static readonly string[] Answer200 =
        {
            "CACloseExtraConfig", "CACloseListFile", "CAOpenExtraConfig", "CAOpenListFile", "RGUpdateLibrary",
            "UILockUDEUpload", "UIRequestPC", "UIUnLockUDEUpload", "VSDelEventLock", "VSDelEventUnlock", "VSRTPPortBE",
            "VSSetInfoPost", "VSStartLive", "VSStartLiveBE", "VSStopLive", "VSStopLiveBE",
        };

        /// <param name="type">The recorder type this EV object reaches ("VPU1.2", "VPU2.5").</param>
        /// <param name="notify">Raises a notice to the control's event sinks.</param>
        public StandInRecorder(string type, Action<object> notify)
        {
            this.type = type;
            this.notify = notify;
        }

        /// <summary>Whether the recorder of this EV object's type is on the network.</summary>
        public bool Present
        {
            get { return type == ConfigurationManager.AppSettings["StandInRecorder"]; }
        }

        public bool Connected
        {
            get { return connected; }
        }

        public bool SetParam(string name, string value)
        {
            parameters[name] = value;
            return true;
        }

        public string Param(string name)
        {
            string value;
            return parameters.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>Connects: 300 and the ready notice, or -1 when there is no recorder.</summary>
        public int Connect()
        {
            if (!Present)
            {
                return -1;
            }
            connected = true;
            Notify("*FEReadyUI", "200");
            return 300;
        }

        public bool Disconnect()
        {
            bool was = connected;
            connected = false;
            return was;
        }

        public string OpenAddress()
        {
            return connected ? Param("PIScanAddr") : string.Empty;
        }

        /// <summary>Answers a request ("PIRequest", command, arguments): null when not connected.</summary>
        public object Request(object[] args)
        {
            if (!connected || args == null || args.Length < 2)
            {
                return null;
            }
            string command = args[1] as string;
            string argument = args.Length > 2 ? args[2] as string : null;
            if (command == "CAGetData" && argument == "CaVersion")
            {
                // A VPU1.2 does not know the request; a VPU2.5 takes an unauthenticated link.
                return new object[] { type == "VPU1.2" ? "405" : "499" };
            }
            // requests that the recorder answers with 200, the others with 300
            var reply = new List<object> { Array.IndexOf(Answer200, command) >= 0 ? "200" : "300" };
            switch (command)
            {
                case "VSSetMode":
                    // the mode set, and for PLAY, RECOVER and CONFIG the (empty) share name
                    reply.Add(argument);
                    if (argument == "PLAY" || argument == "RECOVER" || argument == "CONFIG")
                    {
                        reply.Add(string.Empty);
                        reply.Add(string.Empty);
                    }
                    break;
                case "VSGetCardInfo":
                    // free space, recording slot, then each slot holding no card
                    if (type == "VPU1.2")
                    {
                        reply.Add(string.Empty);
                    }
                    reply.Add("0");
                    reply.Add("0");
                    for (int i = 0; i < (type == "VPU1.2" ? 2 : 4); i++)
                    {
                        reply.Add("NONE,R,U,0,0");
                    }
                    break;
                case "VSGetRecorderStatus":
                    reply.Add(string.Empty);
                    break;
            }
            return reply.ToArray();
        }

        public bool SendNotify()
        {
            return connected;
        }

        /// <summary>
        /// The file of the recorder's URL (http://&lt;open address&gt;/&lt;path&gt;): &lt;path&gt; below the folder
        /// StandInRecorderFolder; null when not connected, without a folder or for another address.
        /// </summary>
        public string FilePath(string url)
        {
            string folder = ConfigurationManager.AppSettings["StandInRecorderFolder"];
            Uri uri;
            if (!connected || string.IsNullOrEmpty(folder) || !Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttp || uri.Host != OpenAddress())
            {
                return null;
            }
            return Path.Combine(folder, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
        }

        /// <summary>Sends a notice to the control, later, on the thread the control lives on.</summary>
        private void Notify(params string[] message)
        {
            if (notify == null)
            {
                return;
            }
            object msg = message;
            if (context != null)
            {
                context.Post(state => notify(msg), null);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(state => notify(msg));
            }
        }
    }

    public class X3VpuEvControl : InCarVideoX3Lib.IVpuEvControl
    {
        private readonly StandInRecorder recorder;

        /// <param name="sinks">The control's event sinks, which get the recorder's notices.</param>
        public X3VpuEvControl(IList<InCarVideoX3Lib._DInCarVideoX3Events> sinks)
        {
            recorder = new StandInRecorder("VPU1.2", msg =>
            {
                foreach (InCarVideoX3Lib._DInCarVideoX3Events sink in new List<InCarVideoX3Lib._DInCarVideoX3Events>(sinks))
                {
                    sink.OnVpuEvNotify(ref msg);
                }
            });
        }

        /// <summary>The recorder this object reaches, whose files the control reads.</summary>
        internal StandInRecorder Recorder { get { return recorder; } }

        public bool SetParam(string name, string value) { return recorder.SetParam(name, value); }
        public void Log(string name, string value) { Trace.WriteLine(name + ": " + value); }
        public bool EVConnectServer() { return recorder.Connect() == 300; }
        public int EVConnectServer2() { return recorder.Connect(); }
        public bool EVDisconnect() { return recorder.Disconnect(); }
        public object EVSendRequest(params object[] vaArgs) { return recorder.Request(vaArgs); }
        public bool EVSendNotify(params object[] vaArgs) { return recorder.SendNotify(); }
        public bool EVIsAlive() { return recorder.Connected; }
        public bool SetEventWnd(object vWnd) { return true; }
        public string GetPIOpenAddr() { return recorder.OpenAddress(); }
    }

    public class XSVpuEvControl : InCarVideoXSLib.IVpuEvControl
    {
        private readonly StandInRecorder recorder;

        /// <param name="sinks">The control's event sinks, which get the recorder's notices.</param>
        public XSVpuEvControl(IList<InCarVideoXSLib._DInCarVideoXSEvents> sinks)
        {
            recorder = new StandInRecorder("VPU2.5", msg =>
            {
                foreach (InCarVideoXSLib._DInCarVideoXSEvents sink in new List<InCarVideoXSLib._DInCarVideoXSEvents>(sinks))
                {
                    sink.OnVpuEvNotify(ref msg);
                }
            });
        }

        public bool SetParam(string name, string value) { return recorder.SetParam(name, value); }
        public void Log(string name, string value) { Trace.WriteLine(name + ": " + value); }
        public int EVConnectServer() { return recorder.Connect(); }
        public bool EVDisconnectServer() { return recorder.Disconnect(); }
        public bool EVSendNotify(params object[] vaArgs) { return recorder.SendNotify(); }
        public object EVSendRequest(params object[] vaArgs) { return recorder.Request(vaArgs); }
        public object EVRequest_AllowBlank(params object[] vaArgs) { return recorder.Request(vaArgs); }
        public bool EVIsAlive() { return recorder.Connected; }
        public bool EVIsAlive_BWC() { return false; }
        public bool SetEventWnd(object vWnd) { return true; }
        public string GetPIOpenAddr() { return recorder.OpenAddress(); }

        /// <summary>The authenticated connect: the answer to the challenge can't be checked here, so it is refused.</summary>
        public int EVConnectServerAuth(object vRcode) { return -1; }
        public int EVRegisterAuth() { return -1; }

        /// <summary>The scan for an authenticated link: 301 (go on to the challenge) when the recorder is there.</summary>
        public int EVScanAuth() { return recorder.Present ? 301 : -1; }

        public object EVGetChallengeCode(out bool pbRet)
        {
            pbRet = recorder.Present;
            return pbRet ? Guid.NewGuid().ToString("N") : null;
        }

        public int EVSearchDevice() { return 0; }
        public int GetEVSearchNum() { return 0; }

        public void GetEVSearchResult(int iNum, out object RetCode, out object IpAddr, out object SerialNo, out object CamID)
        {
            RetCode = -1;
            IpAddr = SerialNo = CamID = null;
        }
    }
}
