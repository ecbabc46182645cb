using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES
{
    /// <summary>
    /// BES.exe, the back-end server's host (missing from the parts): the service that
    /// BesServiceController stops. It creates the server (CreateServerInstance.CreateServer), hands
    /// it the settings of BES.exe.config, starts it and stops it when the service stops. The
    /// licence check is in force: a refused start is logged and the program ends. Outside the
    /// Windows service manager it runs in the console until Ctrl+C. With the argument
    /// "streaming" it runs the streaming server alone (ServerInfo.modeStreaming).
    /// </summary>
    internal class BesService : ServiceBase
    {
        private IBEServer server;
        private readonly bool streaming;

        public BesService(string[] args)
        {
            ServiceName = "Arbitrator360-Back-EndServer";
            streaming = args.Length > 0 && string.Equals(args[0], "streaming", StringComparison.OrdinalIgnoreCase);
        }

        private static void Main(string[] args)
        {
            using (BesService service = new BesService(args))
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && !Environment.UserInteractive)
                {
                    Run(service);
                    return;
                }
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                if (!service.Begin())
                {
                    Environment.ExitCode = 1;
                    return;
                }
                stop.WaitOne();
                service.End();
            }
        }

        protected override void OnStart(string[] args)
        {
            if (!Begin()) { throw new Exception("The back-end server did not start"); }
        }

        protected override void OnStop()
        {
            End();
        }

        /// <summary>
        /// Init and Start with the config's settings: the ports (ParamName keys; the BEC port
        /// 11220 and the FE upload port 11222 when not given) and the connection string
        /// ServerConnectDBName, whose user ID and password are encoded with the pass key.
        /// </summary>
        private bool Begin()
        {
            try
            {
                ServerInfo info = new ServerInfo();
                info.portBEC = ConfigPort(ParamName.ServerBecPortName, 11220);
                info.portBEUpdate = ConfigPort(ParamName.ServerBecUpPortForClientName, 0);
                info.portBEUpdateAdmin = ConfigPort(ParamName.ServerBecUpPortForAdminName, 0);
                info.portFEUpdate = ConfigPort(ParamName.ServerFEUpPort, 11222);
                info.portHttp = ConfigPort(ParamName.ServerHttpPortName, 0);
                SqlConnectionStringBuilder cn = new SqlConnectionStringBuilder(ConfigurationManager.AppSettings[ParamName.ServerConnectDBName.ToString()]);
                if (!string.IsNullOrEmpty(cn.UserID)) { cn.UserID = PasswordConvert.DecodingString(cn.UserID, BesEnviroment.PassKey); }
                if (!string.IsNullOrEmpty(cn.Password)) { cn.Password = PasswordConvert.DecodingString(cn.Password, BesEnviroment.PassKey); }
                info.cnString = cn.ConnectionString;
                info.checkLicense = true;
                info.modeStreaming = streaming;

                server = CreateServerInstance.CreateServer();
                try
                {
                    server.Init(info);
                }
                catch (Exception e)
                {
                    return Refused(info.modeStreaming, "the licence is not valid (" + e.Message + ")");
                }
                return BesErrorUtl.IsSuccess(server.Start()) || Refused(info.modeStreaming, "the start failed");
            }
            catch (Exception e)
            {
                return Refused(streaming, e.Message);
            }
        }

        private static bool Refused(bool streaming, string reason)
        {
            string message = string.Format("The back-end {0}server (process {1}) did not start: {2}", streaming ? "streaming " : "", Process.GetCurrentProcess().Id, reason);
            ICVEventLog.OutputEventLog(EventTaskCategory.AddToLib, EventLogEntryType.Error, EventID.Else, message);
            Console.Error.WriteLine(message);
            return false;
        }

        private void End()
        {
            if (server != null) { server.Stop(); }
        }

        private static int ConfigPort(ParamName key, int defaultPort)
        {
            int port;
            return int.TryParse(ConfigurationManager.AppSettings[key.ToString()], out port) ? port : defaultPort;
        }
    }
}
