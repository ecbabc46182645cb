using System.Collections.Generic;
using System.IO;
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
                Assert.True(result[4] != null && result[4].StartsWith("2026/01/02 03:04:0"), result[4] + ctrl.LogText());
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
