using System;
using System.Diagnostics;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;

namespace Lorvolin.PRIVATRA.ICV.BES
{
    /// <summary>
    /// BESHttpServer.exe (missing from the parts), which BEServer.startHttpProcess starts with the
    /// arguments "port pid": the server's HTTP listener on that port, until process pid ends.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port, pid;
            if (args.Length < 2 || !int.TryParse(args[0], out port) || !int.TryParse(args[1], out pid)) { return 2; }
            IHttpServer http = CreateServerInstance.CreateHttpServer();
            if (!BesErrorUtl.IsSuccess(http.Start(port))) { return 1; }
            // polled: under Mono WaitForExit does not wait for a process this one did not start
            while (Running(pid)) { Thread.Sleep(1000); }
            http.Stop();
            return 0;
        }

        private static bool Running(int pid)
        {
            try
            {
                using (Process process = Process.GetProcessById(pid)) { return !process.HasExited; }
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
