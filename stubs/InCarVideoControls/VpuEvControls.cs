// Stands in for the VPU event (EV) session objects of the X3 and XS player controls (the VpuEv
// property and GetVpuEv()). They keep the parameters set on them; there is no VPU to talk to, so
// connecting, requests, notifies and alive checks fail, and the XS device authentication (scan,
// challenge code, authenticated connect, registration) always refuses.
namespace InCarVideoControls
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public class X3VpuEvControl : InCarVideoX3Lib.IVpuEvControl
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public bool SetParam(string name, string value)
        {
            parameters[name] = value;
            return true;
        }

        public void Log(string name, string value) { Trace.WriteLine(name + ": " + value); }
        public bool EVConnectServer() { return false; }
        public int EVConnectServer2() { return -1; }
        public bool EVDisconnect() { return false; }
        public object EVSendRequest(params object[] vaArgs) { return null; }
        public bool EVSendNotify(params object[] vaArgs) { return false; }
        public bool EVIsAlive() { return false; }
        public bool SetEventWnd(object vWnd) { return true; }
        public string GetPIOpenAddr() { return null; }
    }

    public class XSVpuEvControl : InCarVideoXSLib.IVpuEvControl
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public bool SetParam(string name, string value)
        {
            parameters[name] = value;
            return true;
        }

        public void Log(string name, string value) { Trace.WriteLine(name + ": " + value); }
        public int EVConnectServer() { return -1; }
        public bool EVDisconnectServer() { return false; }
        public bool EVSendNotify(params object[] vaArgs) { return false; }
        public object EVSendRequest(params object[] vaArgs) { return null; }
        public object EVRequest_AllowBlank(params object[] vaArgs) { return null; }
        public bool EVIsAlive() { return false; }
        public bool EVIsAlive_BWC() { return false; }
        public bool SetEventWnd(object vWnd) { return true; }
        public string GetPIOpenAddr() { return null; }
        public int EVConnectServerAuth(object vRcode) { return -1; }
        public int EVRegisterAuth() { return -1; }
        public int EVScanAuth() { return -1; }

        public object EVGetChallengeCode(out bool pbRet)
        {
            pbRet = false;
            return null;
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
