using System;
using System.IO;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.AVViewer.CTRL;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Xunit;

namespace ICV.Tests.Programs
{
    public class ArchiveFolderTests
    {
        private const string EventId = "ab12cd34_20260102030405e1";

        /// <summary>
        /// Writes one body-worn camera event as the recorder names it: a bookmark and a meta file listing a w.mp4
        /// recording of channel 1 (20260102 03:04:05 to 03:05:05). Returns the recording's path.
        /// </summary>
        private static string WriteEvent(string folder)
        {
            string dir = Path.Combine(folder, EventId.ToUpperInvariant());
            Directory.CreateDirectory(dir);
            string video = Path.Combine(dir, EventId + "_20260102030405_01_000w.mp4");
            string meta = Path.Combine(dir, EventId + "_20260102030405_00_000m.xml");
            string bookmark = Path.Combine(dir, EventId + "_20260102030405_00_000b.xml");
            File.WriteAllBytes(video, new byte[64]);
            File.WriteAllText(meta, "<META><V-Info><RecorderVersion>400</RecorderVersion><FirmwareVersion>4.00.00</FirmwareVersion></V-Info>" +
                "<F-Info><VideoIn><CH no=\"1\" sw=\"ON\"><NAME>BWC</NAME></CH></VideoIn>" +
                "<AudioIn><CH no=\"1\" sw=\"OFF\" /><CH no=\"2\" sw=\"OFF\" /><CH no=\"3\" sw=\"OFF\" /></AudioIn>" +
                "<PreST>2026/01/02 03:04:05</PreST><RecET>2026/01/02 03:05:05</RecET><RecMode interval=\"OFF\" />" +
                "<F-Name>" + Path.GetFileName(video) + "</F-Name></F-Info></META>");
            File.WriteAllText(bookmark, "<GENERAL><EVENTINFO><FileList>" +
                "<File Name=\"" + Path.GetFileName(video) + "\" CH=\"1\" Split=\"0\" Type=\"w\" Size=\"64\" />" +
                "<File Name=\"" + Path.GetFileName(meta) + "\" Type=\"m\" Size=\"" + new FileInfo(meta).Length + "\" />" +
                "</FileList></EVENTINFO></GENERAL>");
            return video;
        }

        /// <summary>
        /// Each caller that opens a folder of recordings (the BWC USB tool, and the BEC and FE USB callers, which the
        /// UI lists as BWC USB) does so through the controller (with its ActiveX child; the UI process's receiver in
        /// place of the WPF program): archive mode is entered and the UI hears of it with the mode's value, the list
        /// holds the folder's recording; for the tool and the BEC its selection's result comes back to the UI, it
        /// plays and jumps, a snapshot of the frame is written, copied by StartImporting and the copy deleted (the
        /// FE's selection locks the event on a recorder). A folder that is not there lists nothing.
        /// </summary>
        [Fact]
        public void EachCallerOpensAFolderOfRecordingsPlaysJumpsAndCopiesASnapshot()
        {
            using (var run = new ControllerWithUI())
            {
                ControllerDomain ctrl = run.Controller;
                string folder = Path.Combine(ctrl.Dir, "usb");
                string recording = WriteEvent(folder);
                string snapshots = Directory.CreateDirectory(Path.Combine(ctrl.Dir, "snapshot")).FullName;
                string copy = Path.Combine(ctrl.Dir, "copy", "snapshot.jpg");

                string name = Path.GetFileName(recording);
                string[] expected = { "Success True", "Success 3", name, name, "Success True", "Success Success Success 2026/01/02 03:04:20.000 False",
                    "Success 2026/01/02 03:04:20.000 1", "Success True", "Success", "True True", "Success False" };
                foreach (string caller in new[] { "BWC_USB", "USB_BEC" })
                {
                    string[] result = ctrl.Runner.RunArchiveJobs("ControllerProcess", caller, folder, "2026/01/02 03:04:20.000", snapshots, copy);
                    Assert.True(expected.SequenceEqual(result), caller + ": " + string.Join("|", result) + ctrl.LogText());
                }
                Assert.Equal(expected.Take(3), ctrl.Runner.RunArchiveJobs("ControllerProcess", "USB_FE", folder, null, null, null));
                string notice = "AVViewer_SDKNotifyCallback ChangeInternalMode " + (int)InternalMode.ARCHIVE_MODE + ",False";
                Assert.Contains(notice, run.UI.Runner.Calls());
                string selected = "AVViewer_SDKNotifyCallback " + NotifyCode.Archive_SetSelectFile_Result + " " + (int)ResultCode.Success;
                Assert.Equal(2, run.UI.Runner.Calls().Count(c => c == selected));

                string[] missing = ctrl.Runner.RunArchiveJobs("ControllerProcess", "BWC_USB", Path.Combine(ctrl.Dir, "gone"), null, null, null);
                Assert.Equal(new[] { "Success True", "Success 0", "" }, missing);
            }
        }
    }
}
