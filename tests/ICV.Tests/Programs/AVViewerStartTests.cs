using System;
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
            Record("AVViewer_Start " + prm.AvvCaller + " " + prm.PrmFileName + " " + (prm.PrmPlayFiles == null ? "" : Path.GetFileName(prm.PrmPlayFiles.stream[0])));
        }

        public override void AVViewer_ExecuteResponse(bool result, ErrorCode code)
        {
            Record("AVViewer_ExecuteResponse " + result + " " + code);
        }

        public override void AVViewer_SDKNotifyCallback(NotifyCode code, object[] param)
        {
            Record("AVViewer_SDKNotifyCallback " + code + " " + string.Join(",", param));
        }

        public override void MP4Viewer_ExecuteSetParamResponse(bool result, bool aspect43)
        {
            Record("MP4Viewer_ExecuteSetParamResponse " + result);
        }

        public override void MP4Viewer_ExecuteSetPlayListResponse(bool result)
        {
            Record("MP4Viewer_ExecuteSetPlayListResponse " + result);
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
        /// viewer with the caller's start parameters and start file (AVViewer_Start), then answers the request.
        /// </summary>
        [Fact]
        public void TheCallersRequestStartsTheUIWithItsParametersAndStartFileAndIsAnswered()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                ApfwDomain ui = run.UI;
                ctrl.Runner.ExecuteAVViewerRequest("ControllerProcess", "USB_BEC", "BECtoAVV.prm", Path.Combine(ctrl.Dir, "20260102030405_00_001v.mp4"));
                string[] calls = null;
                for (var limit = DateTime.Now.AddSeconds(30); DateTime.Now < limit; Thread.Sleep(100))
                {
                    calls = ui.Runner.Calls().Where(c => c.StartsWith("AVViewer_")).ToArray();
                    if (calls.Length == 2)
                    {
                        break;
                    }
                }
                Assert.True(calls.Contains("AVViewer_Start USB_BEC BECtoAVV.prm 20260102030405_00_001v.mp4"), string.Join("|", calls) + ctrl.LogText());
                Assert.Contains("AVViewer_ExecuteResponse True Success", calls);
            }
        }
    }
}
