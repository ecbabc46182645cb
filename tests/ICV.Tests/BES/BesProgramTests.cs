using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using ICV.Tests.NETWORK;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>The server's programs BES.exe and BESHttpServer.exe, started as processes.</summary>
    public class BesProgramTests
    {
        private static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "build", "app", "BES", "bin", "Debug"));

        private static Process Start(string exe, string args)
        {
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : Path.Combine(ExeDir, exe), (mono ? Path.Combine(ExeDir, exe) + " " : "") + args)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                WorkingDirectory = ExeDir,
            };
            return Process.Start(info);
        }

        [Fact]
        public void TheServerProgramEndsAtTheLicenceRefusalAndSaysSo()
        {
            using (Process bes = Start("BES.exe", ""))
            {
                string error = bes.StandardError.ReadToEnd();
                Assert.True(bes.WaitForExit(60000));
                Assert.Equal(1, bes.ExitCode);
                Assert.Contains("did not start: the licence is not valid", error);
            }
        }

        [Fact]
        public void TheHttpHelperAnswersOnItsPortUntilTheServerProcessEnds()
        {
            int port = NetworkTestSupport.FreeTcpPort();
            using (Process owner = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            using (Process http = Start("BESHttpServer.exe", port + " " + owner.Id))
            {
                // the listener answers every request, with 404 (HttpServer serves no page)
                HttpStatusCode status = 0;
                for (int i = 0; status == 0; i++)
                {
                    try { using (var r = (HttpWebResponse)WebRequest.Create("http://127.0.0.1:" + port + "/").GetResponse()) { status = r.StatusCode; } }
                    catch (WebException e) when (e.Response != null) { status = ((HttpWebResponse)e.Response).StatusCode; }
                    catch (WebException) when (i < 50) { System.Threading.Thread.Sleep(200); }
                }
                Assert.Equal(HttpStatusCode.NotFound, status);
                Assert.False(http.HasExited);

                owner.Kill();
                owner.WaitForExit();
                Assert.True(http.WaitForExit(30000));
                Assert.Equal(0, http.ExitCode);
            }
        }
    }
}
