using System;
using System.IO;
using System.Linq;
using System.Threading;
using ICV.Tests.APFW;
using Xunit;

namespace ICV.Tests.Programs
{
    public class MP4ViewerTests
    {
        /// <summary>Waits up to 20 s for a call of the UI process's receiver that starts with the text.</summary>
        private static void WaitForCall(ApfwDomain ui, string start)
        {
            for (var limit = DateTime.Now.AddSeconds(20); DateTime.Now < limit && !ui.Runner.Calls().Any(c => c.StartsWith(start)); Thread.Sleep(100))
            {
            }
            Assert.True(ui.Runner.Calls().Any(c => c.StartsWith(start)), start + ": " + string.Join("|", ui.Runner.Calls()));
        }

        /// <summary>
        /// The UI's MP4 viewer, through the controller (with its ActiveX child) in the viewer the caller opened: the
        /// MP4 of 03:04:05 is set and listed, a seek and a play by the elapsed time 00:00:15 are answered, and the
        /// player's next time notice is 00:00:15 from the start.
        /// </summary>
        [Fact]
        public void TheMP4ViewerSeeksAndPlaysByTheElapsedTime()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                string file = Path.Combine(ctrl.Dir, "20260102030405_00_001v.mp4");
                File.WriteAllBytes(file, new byte[16]);
                ctrl.Runner.ExecuteAVViewerRequest("ControllerProcess", "StandAlone", null, null);
                WaitForCall(run.UI, "AVViewer_ExecuteResponse True");
                ctrl.Runner.MP4Viewer("ControllerProcess", "SetParam", file, "2026/01/02 03:04:05");
                WaitForCall(run.UI, "MP4Viewer_ExecuteSetParamResponse True");
                ctrl.Runner.MP4Viewer("ControllerProcess", "SetPlayList", null, null);
                WaitForCall(run.UI, "MP4Viewer_ExecuteSetPlayListResponse True");

                Assert.Equal("Success Success", ctrl.Runner.MP4Viewer("ControllerProcess", "Seek", null, "00:00:15.000"));
                WaitForCall(run.UI, "AVViewer_SDKNotifyCallback UpdatePlayingTimeMP4 00:00:15");
            }
        }
    }
}
