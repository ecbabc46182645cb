/*
 * Drives the two ActiveX player controls in a real window. It attaches their events, opens a file,
 * plays it and pumps Windows messages until the expected events arrive. The X3 control takes one
 * file and a start time. The XS control takes a numbered play module with a play list and a time
 * range. One test checks that calls fail before the control exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AxInCarVideoX3Lib;
using AxInCarVideoXSLib;
using Xunit;

namespace ICV.Tests.VideoControls
{
    /// <summary>
    /// The player host controls as the ActiveX process (ActXInterface._createInstance) uses them:
    /// handlers attached between BeginInit and EndInit, the control added to a hidden host control
    /// before EndInit and the host put on the main window; then a file opened and played, and the
    /// player's events back at the handlers.
    /// </summary>
    public class PlayerControlTests
    {
        /// <summary>
        /// Events from the controls arrive through the message loop, so this pumps it. It stops
        /// silently after ten seconds, which leaves the assertions that follow to report a timeout.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            DateTime limit = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void X3PlaysAnOpenedFileAndReportsFramesAndTimes()
        {
            // GetTempFileName creates an empty file on disk; it is deleted after the controls are
            // disposed.
            string file = Path.GetTempFileName();
            var start = new DateTime(2020, 1, 2, 3, 4, 5);
            var frames = new List<DateTime>();
            var times = new List<DateTime>();
            using (var form = new Form())
            using (var ax = new AxInCarVideoX3())
            {
                form.Show();
                var axCtrl = new Control { Visible = false };
                ((ISupportInitialize)ax).BeginInit();
                ax.OnFrameReceived += (sender, e) => frames.Add(e.timestamp);
                ax.OnUTCChanged += (sender, e) => times.Add(e.timestamp);
                axCtrl.Controls.Add(ax);
                ((ISupportInitialize)ax).EndInit();
                form.Controls.Add(axCtrl);

                Assert.True(ax.OpenFile(file, start));
                Assert.True(ax.Play());
                // Shown as when the main window is visible: the control already attached stays.
                axCtrl.Visible = true;
                // The control is made visible only after Play, then two time reports are awaited
                // before pausing.
                PumpUntil(() => times.Count >= 2);
                ax.Pause();

                Assert.True(times.Count >= 2);
                // The first frame and the first time report carry the same timestamp, and both are
                // later than the start given to OpenFile.
                Assert.Equal(frames[0], times[0]);
                Assert.True(times[1] > times[0] && times[0] > start);
                // After Pause, PlayTime returns the last reported time and the control is no
                // longer active.
                Assert.Equal(times[times.Count - 1], ax.PlayTime());
                Assert.False(ax.IsActive());
            }
            File.Delete(file);
        }

        [Fact]
        public void X3MembersThrowUntilTheControlIsCreated()
        {
            using (var ax = new AxInCarVideoX3())
            {
                // An AxHost whose ActiveX object has not been created throws this exception from
                // its members.
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.Play());
            }
        }

        [Fact]
        public void XSPlaysAPlayListPerInstanceAndReportsFilesAndTimes()
        {
            string file = Path.GetTempFileName();
            var read = new List<string>();
            var times = new List<string>();
            using (var form = new Form())
            using (var ax = new AxInCarVideoXS())
            {
                form.Show();
                var axCtrl = new Control { Visible = false };
                ((ISupportInitialize)ax).BeginInit();
                ax.OnReadFile += (sender, e) => read.Add(e.instance_id + " " + e.strFileName + " " + e.readedFileNum + "/" + e.totalFileNum);
                ax.OnUTCChanged += (sender, e) => times.Add(e.object_num + " " + e.time_stamp);
                axCtrl.Controls.Add(ax);
                ((ISupportInitialize)ax).EndInit();
                form.Controls.Add(axCtrl);

                // The returned id names this play module in every later call and in the event
                // arguments.
                int id = ax.AddPlayModule(0, 1);
                Assert.True(ax.AddPlayList(id, 1, file, "2020/01/02 03:04:05:000"));
                // The range is 300 ms long, so play ends on its own and IsActive(id) turns false.
                Assert.True(ax.SetPlayTimeRange(id, "2020/01/02 03:04:05:000", "2020/01/02 03:04:05:300"));
                Assert.True(ax.Play(id));
                PumpUntil(() => !ax.IsActive(id));

                // Exactly one read event is expected: this id, the file, and "1/1" for file one of
                // one.
                Assert.Equal(new[] { id + " " + file + " 1/1" }, read);
                Assert.Equal(id + " 2020/01/02 03:04:05:300", times[times.Count - 1]);
                // The text after the first space is the time stamp, parsed with the same
                // millisecond format used above.
                DateTime first = DateTime.ParseExact(times[0].Substring(times[0].IndexOf(' ') + 1), "yyyy/MM/dd HH:mm:ss:fff", DateTimeFormatInfo.InvariantInfo);
                Assert.True(first > new DateTime(2020, 1, 2, 3, 4, 5));
                // PlayTime(id) reports whole seconds only, so it shows the range's second without
                // the milliseconds.
                Assert.Equal("2020/01/02 03:04:05", ax.PlayTime(id));
            }
            File.Delete(file);
        }
    }
}
