using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.AVViewer.CTRL;
using Xunit;

namespace ICV.Tests.Programs
{
    public class ControllerProgramTests
    {
        /// <summary>
        /// The controller (002) as shipped starts its ActiveX child (003) and asks it through
        /// IICVActiveXAPI for an MP4 player instance, a play module, a file and play: the answers come
        /// back, and the player's time notice comes back through the controller's NTF receiver to the SDK.
        /// </summary>
        [Fact]
        public void ControllerStartsTheActiveXChildWhichOpensAndPlaysAFileAndReportsItsTime()
        {
            using (var ctrl = new ControllerDomain(new Dictionary<string, string>()))
            {
                string file = Path.Combine(ctrl.Dir, "20260102030405_00_001v.mp4");
                File.WriteAllBytes(file, new byte[16]);
                ctrl.Runner.Start();
                Assert.True(ctrl.Runner.WaitConnected(AVViewerCTRL.ActiveXProcessId, 30000), ctrl.Runner.State() + ctrl.LogText());
                Assert.Equal(typeof(AVViewerMainCTRL).FullName + " ", ctrl.Runner.State());

                string[] result = ctrl.Runner.PlayMP4(file, "2026/01/02 03:04:05");
                Assert.Equal(new[] { "True", "True", "True", "True" }, new[] { result[0], result[1], result[2], result[3] });
                Assert.True(result[4] != null && result[4].StartsWith("00:00:0"), result[4] + ctrl.LogText());
            }
        }

        /// <summary>
        /// The AVViewer UI's log of a body-worn camera's operation (IICVBECImportControllerAPI) reaches the
        /// controller's receiver, which writes it as the user's operation log.
        /// </summary>
        [Fact]
        public void TheControllerLogsTheViewersBodyWornCameraOperationAsTheUsers()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                ctrl.Runner.OutputBWCUserLog("ControllerProcess", "180416_020003_0003(3)");
                string line = "Action:" + Lorvolin.PRIVATRA.ICV.COMMON.OperationKind.DATA_ADD + ", Data:180416_020003_0003(3), Before:, After:, Result:Success";
                string log = "";
                for (var limit = DateTime.Now.AddSeconds(20); DateTime.Now < limit && !log.Contains(line); Thread.Sleep(200))
                {
                    log = ctrl.LogText();
                }
                Assert.True(log.Contains(line), log);
            }
        }

        /// <summary>
        /// The controller started as the README says (mono AVViewerCTRL.exe with its shipped configs; here in a copy of
        /// its folder, on free ports) and its children write one log: each process's lines are kept, the ActiveX
        /// child's and the UI process's among the controller's.
        /// </summary>
        [Fact]
        public void TheControllerAndItsChildrenKeepTheirLinesInOneLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "icvlog_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(ControllerDomain.ExeDir))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            foreach (string config in new[] { "AVViewerCTRL.exe.config", "AVViewerACTX.exe.config", "AVViewerUI.exe.config" })
            {
                string path = Path.Combine(dir, config);
                File.WriteAllText(path, Regex.Replace(File.ReadAllText(path), "\"(ProcessServicePort|ProcessServiceNTFPort)\" value=\"\\d+\"",
                    m => "\"" + m.Groups[1].Value + "\" value=\"" + ApfwDomain.FreePort() + "\""));
            }
            try
            {
                var start = new ProcessStartInfo("mono", "AVViewerCTRL.exe") { WorkingDirectory = dir, UseShellExecute = false };
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                string log = "";
                using (Process controller = Process.Start(start))
                {
                    for (var limit = DateTime.Now.AddSeconds(30); DateTime.Now < limit && !log.Contains("/" + AVViewerCTRL.ActiveXProcessId + "_"); Thread.Sleep(200))
                    {
                        log = ApfwDomain.LogsIn(dir);
                    }
                    controller.Kill();
                }
                Assert.Single(Directory.GetFiles(dir, "*.log", SearchOption.AllDirectories));
                foreach (string app in new[] { "AVViewerCTRL (GUI, Parent", "AVViewerACTX (GUI, Child", "AVViewerUI (GUI, Child" })
                {
                    Assert.True(log.Contains("ApfwAppStart : " + app), log);
                }
            }
            finally
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (IOException)
                {
                    // the ActiveX child may still be ending
                }
            }
        }

        /// <summary>
        /// An archive-controller API call (IICVAVVArchiveControllerAPI, as the UI process makes it to
        /// "ControllerProcess") reaches AVViewerCTRL: the settings it writes are in its PC settings file and
        /// read back; a file it cannot read gives the default settings.
        /// </summary>
        [Fact]
        public void ArchiveControllerCallsReachAVViewerCTRL()
        {
            int port = ApfwDomain.FreePort();
            // A service's address has no per-start suffix, so the test names it for the call.
            using (var ctrl = new ControllerDomain(new Dictionary<string, string>
            {
                { "AppKind", "SVC" },
                { "ProcessServicePort", port.ToString() },
                { "ChildProcesses", "" },
                { "ICVService.ControllerProcess", "http://localhost:" + port + "/ControllerProcess" },
            }))
            {
                string settingFile = Path.Combine(ctrl.Dir, "PcSetting.xml");
                ctrl.Runner.SetPcSettingFilePath(settingFile);
                ctrl.Runner.Start();
                Assert.True(ctrl.Runner.WaitRegistered("ControllerProcess", 20000), ctrl.Runner.State() + ctrl.LogText());

                Assert.Equal("High", ctrl.Runner.WriteAndReadPcSettings("ControllerProcess", "High"));
                Assert.Contains("High", File.ReadAllText(settingFile));

                File.WriteAllText(settingFile, "not xml");
                Assert.Equal("Middle", ctrl.Runner.WriteAndReadPcSettings("ControllerProcess", null));
            }
        }
    }
}
