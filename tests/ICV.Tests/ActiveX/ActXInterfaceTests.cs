using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AxInCarVideoX3Lib;
using AxInCarVideoXSLib;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.APL.ACTX;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.ActiveX
{
    /// <summary>
    /// 010's ActXInterface as the ActiveX process runs it for recorded media (the BE streaming
    /// screen, ScreenType.Streaming): it creates the player for the recorder type (older types:
    /// InCarVideoXWrapper over the X3 control; newer: InCarVideoXWrapperVer25 over the XS
    /// control), a file is opened and played, and the player's time events come back to
    /// ActXInterface's handlers, which hand the playing time to the controller
    /// ("ControllerProcess", IICVBECStreamingControllerAPI.ActX_OnUTCChanged).
    /// The controller is the test application itself, serving its own API.
    /// </summary>
    public class ActXInterfaceTests
    {
        private static List<string> PlayRecordedMedia(bool newer)
        {
            int port = ApfwDomain.FreePort();
            using (var app = new ApfwDomain(new Dictionary<string, string>
            {
                { "AppName", "ActXInterfaceTest" },
                { "AppKind", "SVC" },
                { "ProcessServiceUniqueID", "ControllerProcess" },
                { "ProcessServiceProtocol", "HTTP" },
                { "ProcessServicePort", port.ToString() },
                { "ProcessServiceNTFPort", ApfwDomain.FreePort().ToString() },
                { "ICVService.ControllerProcess", "http://localhost:" + port + "/ControllerProcess" },
            }))
            {
                app.Runner.Start();
                Assert.True(app.Runner.WaitAppMain(20000), app.Runner.Error());
                var player = app.Create<ActXPlayer>();
                return new List<string>(newer ? player.PlayXS() : player.PlayX3());
            }
        }

        [Fact]
        public void OlderRecorderPlaysOnX3AndItsTimesReachTheController()
        {
            List<string> times = PlayRecordedMedia(false);
            Assert.Equal("AxInCarVideoX3", times[0]);
            Assert.True(times.Count >= 3, string.Join("\n", times));
            Assert.StartsWith("AX_AVV_X3 ", times[1]);
            Assert.EndsWith(" True", times[1]);
        }

        [Fact]
        public void NewerRecorderPlaysOnXSAndItsTimesReachTheControllerOncePerSecond()
        {
            List<string> times = PlayRecordedMedia(true);
            Assert.Equal("AxInCarVideoXS", times[0]);
            // 03:04:05.000 to 03:04:07.500 played: one time for each of the seconds 05, 06 and 07.
            Assert.Equal(4, times.Count);
            Assert.All(times.GetRange(1, 3), t => Assert.StartsWith("AX_AVV_XS ", t));
        }
    }

    /// <summary>Runs ActXInterface inside the application's AppDomain, on a thread of its own with a message loop.</summary>
    public class ActXPlayer : MarshalByRefObject
    {
        private static string[] RunOnUIThread(Func<List<string>> body)
        {
            List<string> result = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { result = body(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new InvalidOperationException(error.ToString());
            return result.ToArray();
        }

        private static void PumpUntil(Func<bool> done)
        {
            DateTime limit = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>The control type, then the times the controller received.</summary>
        private static List<string> Received(ActXInterface ax)
        {
            var result = new List<string> { ax.GetInstance().GetType().Name };
            lock (TestStreamingController.Times)
            {
                result.AddRange(TestStreamingController.Times);
            }
            return result;
        }

        public string[] PlayX3()
        {
            return RunOnUIThread(() =>
            {
                string file = Path.GetTempFileName();
                using (var form = new Form())
                {
                    form.Show();
                    var ax = new ActXInterface(form);
                    Assert.Equal(ResultCode.Success, ax._createInstance("AX_AVV_X3", VpuType.Ver20, ScreenType.Streaming));
                    // ActXInterface opens X3 media by URL only (recorder streams); the file is opened on the control it hosts.
                    Assert.True(((AxInCarVideoX3)ax.GetInstance()).OpenFile(file, new DateTime(2020, 1, 2, 3, 4, 5)));
                    Assert.True(ax.Play());
                    PumpUntil(() => TestStreamingController.Count() >= 2);
                    ax.Pause();
                    List<string> result = Received(ax);
                    ax.Dispose();
                    File.Delete(file);
                    return result;
                }
            });
        }

        public string[] PlayXS()
        {
            return RunOnUIThread(() =>
            {
                string file = Path.GetTempFileName();
                using (var form = new Form())
                {
                    form.Show();
                    var ax = new ActXInterface(form);
                    Assert.Equal(ResultCode.Success, ax._createInstance("AX_AVV_XS", VpuType.Ver25, ScreenType.Streaming));
                    int id = ax.AddPlayModule(0, 1);
                    Assert.True(ax.AddPlayList(id, 1, file, "2020/01/02 03:04:05:000"));
                    Assert.True(ax.SetPlayTimeRange(id, "2020/01/02 03:04:05:000", "2020/01/02 03:04:07:500"));
                    Assert.True(ax.Play(id));
                    PumpUntil(() => !ax.IsActive(id));
                    // The controller's API is asynchronous: wait for the last time to arrive.
                    PumpUntil(() => TestStreamingController.Count() >= 3);
                    List<string> result = Received(ax);
                    ax.Dispose();
                    File.Delete(file);
                    return result;
                }
            });
        }
    }

    /// <summary>The controller's receiver of the streaming controller API: keeps the playing times it is sent.</summary>
    public class TestStreamingController : ICVBECStreamingControllerAPIImplBase
    {
        public static readonly List<string> Times = new List<string>();

        public static int Count()
        {
            lock (Times)
            {
                return Times.Count;
            }
        }

        public override void ActX_OnUTCChanged(string streamKey, string datetime, bool utc)
        {
            lock (Times)
            {
                Times.Add(streamKey + " " + datetime + " " + utc);
            }
        }
    }
}
