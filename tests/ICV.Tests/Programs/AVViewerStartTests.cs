using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.AVViewer.CTRL;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;
using static Lorvolin.PRIVATRA.ICV.FE.Error;

namespace ICV.Tests.Programs
{
    /// <summary>
    /// The UI process's receiver in place of the WPF program (which does not run here): built on the SDK's
    /// receiver base as the UI's own is, it records the controller's calls in the test application's calls.
    /// </summary>
    public class TestAVViewerUIReceiver : ICVAVVArchiveUIAPIImplBase
    {
        public override void AVViewer_Start(AVVDef.AVViewerStartParam prm)
        {
            Record("AVViewer_Start " + prm.AvvCaller + " " + prm.PrmFileName);
        }

        public override void AVViewer_ExecuteResponse(bool result, ErrorCode code)
        {
            Record("AVViewer_ExecuteResponse " + result + " " + code);
        }

        public override void AVViewer_SDKNotifyCallback(NotifyCode code, object[] param)
        {
            Record("AVViewer_SDKNotifyCallback " + code + " " + string.Join(",", param));
        }

        private static void Record(string call)
        {
            lock (TestApfwApp.Calls)
            {
                TestApfwApp.Calls.Add(call);
            }
        }
    }

    public class AVViewerStartTests
    {
        /// <summary>
        /// A caller's AVViewer_ExecuteRequest to the controller (with its ActiveX child) starts the UI process's
        /// viewer with the caller's start parameters (AVViewer_Start), then answers the request.
        /// </summary>
        [Fact]
        public void TheCallersRequestStartsTheUIWithItsParametersAndIsAnswered()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                ApfwDomain ui = run.UI;
                ctrl.Runner.ExecuteAVViewerRequest("ControllerProcess", "USB_BEC", "BECtoAVV.prm");
                string[] calls = null;
                for (var limit = DateTime.Now.AddSeconds(30); DateTime.Now < limit; Thread.Sleep(100))
                {
                    calls = ui.Runner.Calls().Where(c => c.StartsWith("AVViewer_")).ToArray();
                    if (calls.Length == 2)
                    {
                        break;
                    }
                }
                Assert.True(calls.Contains("AVViewer_Start USB_BEC BECtoAVV.prm"), string.Join("|", calls) + ctrl.LogText());
                Assert.Contains("AVViewer_ExecuteResponse True Success", calls);
            }
        }

        /// <summary>
        /// The UI's screens call the controller through IICVFEBaseControllerAPI ("ControllerProcess"): its
        /// receiver keeps what a screen sets for the next one. The API names WPF types (WindowState), so
        /// its receiver loads only where WPF is (not under Mono, where the controller leaves it out).
        /// </summary>
        [WpfFact]
        public void TheUIsBaseControllerCallsReachTheController()
        {
            int port = ApfwDomain.FreePort();
            using (var ctrl = new ControllerDomain(new Dictionary<string, string>
            {
                { "AppKind", "SVC" },
                { "ProcessServicePort", port.ToString() },
                { "ChildProcesses", "" },
                { "ICVService.ControllerProcess", "http://localhost:" + port + "/ControllerProcess" },
            }))
            {
                ctrl.Runner.Start();
                Assert.True(ctrl.Runner.WaitRegistered("ControllerProcess", 20000), ctrl.Runner.State() + ctrl.LogText());
                Assert.Equal("Traffic", ctrl.Runner.SetAndGetForceClassifyTag("ControllerProcess", "Traffic"));
            }
        }
    }
}
