using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.AVViewer.CTRL;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Xunit;

namespace ICV.Tests.Programs
{
    public class ArchiveFolderTests
    {
        private const string EventId = "ab12cd34_20260102030405e1";

        /// <summary>
        /// Writes one body-worn camera event as the recorder names it: for each part (one minute from its start) a
        /// w.mp4 recording of channel 1 and a meta file (microphone 1's input as given, an officer's agency), and a
        /// bookmark listing the files, followed by the given entries. Returns the recordings' paths.
        /// </summary>
        private static string[] WriteEvent(string folder, string eventId, string mic, string bookmarkEntries, params DateTime[] starts)
        {
            string dir = Path.Combine(folder, eventId.ToUpperInvariant());
            Directory.CreateDirectory(dir);
            string files = "";
            string[] videos = new string[starts.Length];
            for (int split = 0; split < starts.Length; split++)
            {
                string name = eventId + "_" + starts[split].ToString("yyyyMMddHHmmss") + "_{0}_" + split.ToString("000");
                videos[split] = Path.Combine(dir, string.Format(name, "01") + "w.mp4");
                string meta = Path.Combine(dir, string.Format(name, "00") + "m.xml");
                File.WriteAllBytes(videos[split], new byte[64]);
                File.WriteAllText(meta, "<META><V-Info><RecorderVersion>400</RecorderVersion><FirmwareVersion>4.00.00</FirmwareVersion></V-Info>" +
                    "<F-Info><VideoIn><CH no=\"1\" sw=\"ON\"><NAME>BWC</NAME></CH></VideoIn>" +
                    "<AudioIn><CH no=\"1\" sw=\"" + mic + "\" /><CH no=\"2\" sw=\"OFF\" /><CH no=\"3\" sw=\"OFF\" /></AudioIn><Agency>Metro</Agency>" +
                    "<PreST>" + starts[split].ToString("yyyy/MM/dd HH:mm:ss") + "</PreST><RecET>" + starts[split].AddMinutes(1).ToString("yyyy/MM/dd HH:mm:ss") +
                    "</RecET><RecMode interval=\"OFF\" /><F-Name>" + Path.GetFileName(videos[split]) + "</F-Name></F-Info></META>");
                files += "<File Name=\"" + Path.GetFileName(videos[split]) + "\" CH=\"1\" Split=\"" + split + "\" Type=\"w\" Size=\"64\" />" +
                    "<File Name=\"" + Path.GetFileName(meta) + "\" Type=\"m\" Size=\"" + new FileInfo(meta).Length + "\" />";
            }
            File.WriteAllText(Path.Combine(dir, eventId + "_" + starts[0].ToString("yyyyMMddHHmmss") + "_00_000b.xml"),
                "<GENERAL><EVENTINFO><FileList>" + files + "</FileList></EVENTINFO>" + bookmarkEntries + "</GENERAL>");
            return videos;
        }

        private static void Equal(string[] expected, string[] actual, ControllerDomain ctrl)
        {
            Assert.True(expected.SequenceEqual(actual), string.Join("|", actual) + ctrl.LogText());
        }

        private static DateTime At(int hour, int minute, int second)
        {
            return new DateTime(2026, 1, 2, hour, minute, second);
        }

        /// <summary>
        /// The UI's place: selects a listed file through the controller and waits for the selection's notice to reach
        /// the UI; returns the notice's answer.
        /// </summary>
        private static string Select(ControllerWithUI run, string name)
        {
            string notice = "AVViewer_SDKNotifyCallback " + NotifyCode.Archive_SetSelectFile_Result + " ";
            Func<string[]> notices = () => run.UI.Runner.Calls().Where(c => c.StartsWith(notice)).ToArray();
            int before = notices().Length;
            run.Controller.Runner.Select(name);
            for (var limit = DateTime.Now.AddSeconds(20); DateTime.Now < limit && notices().Length == before; Thread.Sleep(100))
            {
            }
            string[] after = notices();
            return after.Length > before ? after[before].Substring(notice.Length) : "no notice " + run.Controller.LogText();
        }

        /// <summary>
        /// Each caller that opens a folder of recordings (the BWC USB tool, and the BEC and FE USB callers, which the
        /// UI lists as BWC USB) does so through the controller (with its ActiveX child; the UI process's receiver in
        /// place of the WPF program): archive mode is entered and the UI hears of it with the mode's value, the list
        /// holds the folder's recording; its selection's result comes back to the UI (the FE's selection takes the
        /// event's delete lock, which a PC folder does not have), it plays and jumps, a snapshot of the frame is
        /// written, copied by StartImporting and the copy deleted. A folder that is not there lists nothing.
        /// </summary>
        [Fact]
        public void EachCallerOpensAFolderOfRecordingsPlaysJumpsAndCopiesASnapshot()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                string folder = Path.Combine(ctrl.Dir, "usb");
                string recording = WriteEvent(folder, EventId, "OFF", "", At(3, 4, 5))[0];
                string snapshots = Directory.CreateDirectory(Path.Combine(ctrl.Dir, "snapshot")).FullName;
                string copy = Path.Combine(ctrl.Dir, "copy", "snapshot.jpg");

                string name = Path.GetFileName(recording);
                string[] expected = { "Success True", "Success 3", name, name, "Success True", "Success Success Success 2026/01/02 03:04:20.000 False",
                    "Success 2026/01/02 03:04:20.000 1", "Success True", "Success", "True True", "Success False" };
                foreach (string caller in new[] { "BWC_USB", "USB_BEC", "USB_FE" })
                {
                    string[] result = ctrl.Runner.RunArchiveJobs("ControllerProcess", caller, folder, "2026/01/02 03:04:20.000", snapshots, copy);
                    Assert.True(expected.SequenceEqual(result), caller + ": " + string.Join("|", result) + ctrl.LogText());
                }
                string notice = "AVViewer_SDKNotifyCallback ChangeInternalMode " + (int)InternalMode.ARCHIVE_MODE + ",False";
                Assert.Contains(notice, run.UI.Runner.Calls());
                string selected = "AVViewer_SDKNotifyCallback " + NotifyCode.Archive_SetSelectFile_Result + " " + (int)ResultCode.Success;
                Assert.Equal(3, run.UI.Runner.Calls().Count(c => c == selected));

                string[] missing = ctrl.Runner.RunArchiveJobs("ControllerProcess", "BWC_USB", Path.Combine(ctrl.Dir, "gone"), null, null, null);
                Assert.Equal(new[] { "Success True", "Success 0", "" }, missing);
            }
        }

        /// <summary>
        /// A folder's recordings, one with a microphone on and one split in two, list and select through the
        /// controller; each file's meta information (read first before any selection, for the split's second part)
        /// crosses the process link from the file's own meta, and the playing file's play time is its own.
        /// </summary>
        [Fact]
        public void ARecordingWithAMicrophoneAndEachPartOfASplitOneSelectWithTheirOwnMeta()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                string folder = Path.Combine(ctrl.Dir, "usb");
                string mic = Path.GetFileName(WriteEvent(folder, EventId, "MIC", "", At(3, 4, 5))[0]);
                string[] split = WriteEvent(folder, "ab12cd34_20260102031000e2", "OFF", "", At(3, 10, 0), At(3, 11, 0)).Select(Path.GetFileName).ToArray();

                string[] listed = ctrl.Runner.ListRecordings("ControllerProcess", folder);
                Assert.Equal(new[] { mic, split[0] + "," + split[1] }, listed.OrderBy(item => item).ToArray());

                Equal(new[] { "Success", split[1], "Off False", ((int)ResultCode.NotTrackTimeForNoSelectFile).ToString() }, ctrl.Runner.Meta(split[1]), ctrl);
                Assert.Equal("0", Select(run, mic));
                Equal(new[] { "Success", mic, "Mic True", "Success 2026/01/02 03:04:05.000 2026/01/02 03:05:05.000" }, ctrl.Runner.Meta(null), ctrl);
                Assert.Equal("0", Select(run, split[1]));
                Equal(new[] { "Success", split[1], "Off False", "Success 2026/01/02 03:11:00.000 2026/01/02 03:12:00.000" }, ctrl.Runner.Meta(null), ctrl);
            }
        }

        /// <summary>
        /// On a selected recording the screens' calls answer through the controller: frame steps and speeds reach the
        /// player (it plays after them), the file's officer comes from its meta, the case file number is read, set and
        /// deleted in the recording's bookmark (with its classify), the wearable camera link is read from it, card
        /// information is not supported for a folder and stopping a copy answers.
        /// </summary>
        [Fact]
        public void TheScreensCallsOnASelectedRecordingAnswerFromItsFiles()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                string folder = Path.Combine(ctrl.Dir, "usb");
                string recording = WriteEvent(folder, EventId, "OFF", "<BOOKMARK><VID /><AREA /><TS>2026/01/02 03:04:30</TS><EVENTTYPE>DUI</EVENTTYPE><DESC /></BOOKMARK>" +
                    "<USERINFO><INFO_ID>CFN100</INFO_ID><DATA>100</DATA></USERINFO><USERINFO><INFO_ID>WCAMEXISTS</INFO_ID><DATA /></USERINFO>", At(3, 4, 5))[0];
                string bookmark = Directory.GetFiles(Path.GetDirectoryName(recording), "*b.xml").Single();
                ctrl.Runner.ListRecordings("ControllerProcess", folder);
                Assert.Equal("0", Select(run, Path.GetFileName(recording)));

                string[] expected = { "Success Success Success Success Success Success True", "Success Metro", "Success 100",
                    "Success Success CFN200=200 Success DUI 200", "Success Success  Success DUI ", "Success True " + (int)ResultCode.NotSupportMethod + " Success" };
                Equal(expected, ctrl.Runner.PlayingJobs("200", bookmark), ctrl);
            }
        }

        /// <summary>
        /// A seek to a text that is not a time and the selection of a recording whose files are gone answer the
        /// API's codes (an invalid argument, the video not found) through the controller.
        /// </summary>
        [Fact]
        public void ABadSeekTimeAndAMissingRecordingAnswerTheirCodes()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                string folder = Path.Combine(ctrl.Dir, "usb");
                string recording = Path.GetFileName(WriteEvent(folder, EventId, "OFF", "", At(3, 4, 5))[0]);
                string gone = WriteEvent(folder, "ab12cd34_20260102031000e2", "OFF", "", At(3, 10, 0))[0];
                ctrl.Runner.ListRecordings("ControllerProcess", folder);
                Assert.Equal("0", Select(run, recording));

                Assert.Equal(((int)ResultCode.InvalidArgument).ToString(), ctrl.Runner.Seek("not a time"));
                Directory.Delete(Path.GetDirectoryName(gone), true);
                Assert.Equal(((int)ResultCode.VideoNotFound).ToString(), Select(run, Path.GetFileName(gone)));
            }
        }

        /// <summary>
        /// For a BWC USB caller (the tool's, and the BEC's that the UI lists as BWC USB) started with no start file: a
        /// bookmark, a classify and a user tag written while the second of two selected recordings plays land in that
        /// recording's bookmark, and a snapshot of it is added there and deleted; the first's bookmark is unchanged.
        /// The BEC's caller writes no user tag to a body-worn recording (a Ver2.5 file): only the tool's does; both set
        /// a case file number there and read it back.
        /// </summary>
        [Fact]
        public void WritesGoToTheSelectedRecordingsBookmark()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                foreach (string caller in new[] { "BWC_USB", "USB_BEC" })
                {
                    string folder = Path.Combine(ctrl.Dir, caller);
                    string first = WriteEvent(folder, EventId, "OFF", "", At(3, 4, 5))[0];
                    string second = WriteEvent(folder, "ab12cd34_20260102031000e2", "OFF", "", At(3, 10, 0))[0];
                    string firstBookmark = Directory.GetFiles(Path.GetDirectoryName(first), "*b.xml").Single();
                    string bookmark = Directory.GetFiles(Path.GetDirectoryName(second), "*b.xml").Single();
                    string unchanged = File.ReadAllText(firstBookmark);
                    ctrl.Runner.ListRecordings("ControllerProcess", folder, caller);
                    Assert.Equal("0", Select(run, Path.GetFileName(first)));
                    Assert.Equal("0", Select(run, Path.GetFileName(second)));

                    bool tool = caller == "BWC_USB";
                    Equal(new[] { "Success Success " + (tool ? "Success" : ((int)ResultCode.NotSupportMethod).ToString()), "Success True", "Success False",
                        "Success Success 300" }, ctrl.Runner.WriteToPlaying(At(3, 10, 30), bookmark), ctrl);
                    string written = File.ReadAllText(bookmark);
                    Assert.True(written.Contains("bookmark note") && written.Contains("<EVENTTYPE>DUI</EVENTTYPE>") &&
                        written.Contains("<DATA>user tag</DATA>") == tool && written.Contains("<DATA>300</DATA>"), caller + ": " + written);
                    Assert.Equal(unchanged, File.ReadAllText(firstBookmark));
                }
            }
        }

        /// <summary>
        /// An EVTER_BWC_USB start with a start file (a body-worn recording and its bookmark), selected and playing:
        /// the bookmark, the classify and the snapshot's add and delete answer Success through the controller and
        /// land in the start file's bookmark (the user tag, a Ver2.5 file's, is not supported).
        /// </summary>
        [Fact]
        public void AnEvterStartsWritesGoToItsRecordingsBookmark()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                string folder = Path.Combine(ctrl.Dir, "usb");
                string recording = WriteEvent(folder, EventId, "OFF", "", At(3, 4, 5))[0];
                string bookmark = Directory.GetFiles(Path.GetDirectoryName(recording), "*b.xml").Single();
                ctrl.Runner.ListRecordings("ControllerProcess", folder, "EVTER_BWC_USB", recording, bookmark);
                Assert.Equal("0", Select(run, Path.GetFileName(recording)));

                Equal(new[] { "Success Success " + (int)ResultCode.NotSupportMethod, "Success True", "Success False", "Success Success 300" },
                    ctrl.Runner.WriteToPlaying(At(3, 4, 30), bookmark), ctrl);
                string written = File.ReadAllText(bookmark);
                Assert.True(written.Contains("bookmark note") && written.Contains("<EVENTTYPE>DUI</EVENTTYPE>"), written);
            }
        }
    }
}
