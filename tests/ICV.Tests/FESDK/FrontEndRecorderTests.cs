using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.FESDK
{
    /// <summary>
    /// The FE's recorder control (FESDK.CreateObject) on the ActiveX program and a stand-in recorder: it connects on its
    /// first mode change (see FrontEndActiveX).
    /// </summary>
    public class FrontEndRecorderTests
    {
        /// <summary>A VPU1.2 is connected (no VPU2.5 or VPU3.0 answers) and its card and file list are read: it has no files.</summary>
        [Fact]
        public void RecorderIsConnectedAndItsFileListRead()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string[] result = apps.Fe.ConnectAndReadFileList();
                Assert.True(new[] { ResultCode.Success.ToString(), VpuType.Ver12.ToString(), ResultCode.Success.ToString(), "0" }.SequenceEqual(result), string.Join("\n", result) + apps.LogText());
            }
        }

        /// <summary>
        /// A VPU1.2's state and settings answer through the control's members: manual upload (the BE communication's
        /// setting), lid closed, officer list not dynamic, camera IR operation at the FE setting's default, no VPU3.0
        /// revision (the version is not read from a VPU1.2), no coded five fields (so VALIDATE is unspecified), no event
        /// lock request to make (a VPU1.2 has none), the SDK unlocked, and no date notice on a VPU1.2. The ActiveX
        /// child's click reaches the GUI, its window lock stops no live, and its disconnect with a handle disconnects
        /// the control.
        /// </summary>
        [Fact]
        public void RecorderStateAndActiveXNoticesAnswerThroughTheControl()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string[] result = apps.Fe.ReadRecorderStateAndTakeNotices();
                string[] expected =
                {
                    ResultCode.Success.ToString(), "Manual False False True", "False Unknown UNSPECIFIED " + ResultCode.Success,
                    ResultCode.Success + " Unlock " + ResultCode.FailedNotifySending + " ", InternalMode.DISCONNECT_MODE.ToString(),
                    "VideoWindow_Clicked 2", "Disconnect True",
                };
                Assert.True(expected.SequenceEqual(result), string.Join("\n", result) + apps.LogText());
            }
        }

        /// <summary>
        /// A VPU1.2 with files (StandInRecorderFolder): two files of an event, of different sizes, are imported whole, and
        /// a second import skips them as complete (they are not written again); the meta of a recording of the VPU1.2 is
        /// read from the recorder (GetMetaInfo), and the selection of the event gets past the event's files (its bookmark
        /// is read from the recorder) to the player, which has no play modules here. Then the meta of the event's second
        /// video is that split's meta (its times), and its bookmark file (GetBookmarkFile) is the event's bookmark.
        /// </summary>
        [Fact]
        public void RecorderFilesAreImportedWholeAndRead()
        {
            string folder = Path.Combine(Path.GetTempPath(), "icv_recorder_" + Guid.NewGuid().ToString("N"));
            string ev = "slot0/data/ab12cd34_20260102030405e0/ab12cd34_20260102030405e0_20260102030405_";
            string meta = "<META><V-Info><RecorderVersion>120</RecorderVersion><FirmwareVersion>1.20.00</FirmwareVersion></V-Info>" +
                "<F-Info><VideoIn><CH no=\"1\" sw=\"ON\"><NAME>FRONT</NAME></CH></VideoIn></F-Info></META>";
            string[] names = { ev + "01_000v.av3", ev + "00_000m.xml", ev + "00_000b.xml", "slot0/data/000000_0000/000001.xml", ev + "01_001v.av3", ev + "00_001m.xml" };
            string[] contents =
            {
                new string('v', 300000), meta, "<GENERAL><EVENTINFO><FileList><File Name=\"" + Path.GetFileName(names[0]) + "\" CH=\"1\" Split=\"0\" Type=\"v\" " +
                    "Size=\"300000\" /><File Name=\"" + Path.GetFileName(names[1]) + "\" Type=\"m\" /><File Name=\"" + Path.GetFileName(names[4]) + "\" CH=\"1\" " +
                    "Split=\"1\" Type=\"v\" Size=\"1\" /><File Name=\"" + Path.GetFileName(names[5]) + "\" Type=\"m\" /></FileList></EVENTINFO></GENERAL>", meta, "v",
                meta.Replace("</F-Info>", "<PreST>2026-01-02 03:05:05</PreST><RecET>2026-01-02 03:06:05</RecET></F-Info>"),
            };
            for (int i = 0; i < names.Length; i++)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, names[i])));
                File.WriteAllText(Path.Combine(folder, names[i]), contents[i]);
            }
            try
            {
                using (var apps = new FrontEndActiveX("VPU1.2", new Dictionary<string, string> { { "StandInRecorderFolder", folder } }))
                {
                    string[] copies = { Path.Combine(folder, "copy", "v.av3"), Path.Combine(folder, "copy", "m.xml") };
                    string[] result = apps.Fe.ImportReadMetaAndSelect(names.Take(2).ToArray(), copies, 300000 + meta.Length, "slot0/data/000000_0000/000001.av", names.Where(name => name.StartsWith(ev)).ToArray());
                    string imported = string.Join(" ", new[] { ResultCode.Success, ResultCode.StartFileListTransfer, ResultCode.StartFileTransfer, ResultCode.EndFileTransfer,
                        ResultCode.StartFileTransfer, ResultCode.EndFileTransfer, ResultCode.CompleteFileTransfer });
                    string[] expected = { ResultCode.Success.ToString(), imported, imported, ResultCode.Success + " 120 1.20.00" };
                    string log = string.Join("\n", result) + apps.LogText();
                    Assert.True(expected.SequenceEqual(result.Take(4)) && result[4] != ResultCode.VideoNotFound.ToString(), log);
                    Assert.True(copies.Select((copy, i) => File.ReadAllText(copy) == contents[i] && File.GetLastWriteTimeUtc(copy) == new DateTime(2000, 1, 1)).All(ok => ok), log);
                    string read = apps.Create<SelectedEvent>().ReadMetaAndBookmark(names[4]);
                    Assert.True(read == ResultCode.Success + " 2026-01-02T03:05:05 2026-01-02T03:06:05 " + ResultCode.Success + " " + contents[2], read + apps.LogText());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// An import whose total size is given as 0 (StartImporting) runs past the half second after which the remaining
        /// time is worked out (a 64 MiB file, 16 chunks): the file is imported whole.
        /// </summary>
        [Fact]
        public void ImportGivenNoTotalSizeIsImportedWhole()
        {
            string folder = Path.Combine(Path.GetTempPath(), "icv_recorder_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "slot0"));
            using (var source = File.Create(Path.Combine(folder, "slot0", "v.av3")))
            {
                source.SetLength(64L << 20);
            }
            try
            {
                using (var apps = new FrontEndActiveX("VPU1.2", new Dictionary<string, string> { { "StandInRecorderFolder", folder } }))
                {
                    string copy = Path.Combine(folder, "copy", "v.av3");
                    string result = apps.Fe.ImportReadMetaAndSelect(new[] { "slot0/v.av3" }, new[] { copy }, 0, "slot0/v.av3", new string[0])[1];
                    Assert.True(result == string.Join(" ", ResultCode.Success, ResultCode.StartFileListTransfer, ResultCode.StartFileTransfer,
                        ResultCode.EndFileTransfer, ResultCode.CompleteFileTransfer) && new FileInfo(copy).Length == 64L << 20, result + apps.LogText());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A recorder file of 4 GiB or more, whose copy already holds all but its last mebibyte under 4 GiB (a resumed
        /// import): the copy stops below 4 GiB, so the import ends as failed instead of asking for nothing forever.
        /// </summary>
        [Fact]
        public void ImportOfAFileOf4GiBOrMoreEndsAsFailed()
        {
            string folder = Path.Combine(Path.GetTempPath(), "icv_recorder_" + Guid.NewGuid().ToString("N"));
            string copy = Path.Combine(folder, "copy", "v.av3");
            Directory.CreateDirectory(Path.Combine(folder, "slot0"));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            using (var source = File.Create(Path.Combine(folder, "slot0", "v.av3")))
            {
                source.SetLength((4L << 30) + 16);
            }
            using (var partial = File.Create(copy))
            {
                partial.SetLength((4L << 30) - (1L << 20));
            }
            try
            {
                using (var apps = new FrontEndActiveX("VPU1.2", new Dictionary<string, string> { { "StandInRecorderFolder", folder } }))
                {
                    string result = apps.Fe.ImportReadMetaAndSelect(new[] { "slot0/v.av3" }, new[] { copy }, (4L << 30) + 16, "slot0/v.av3", new string[0])[1];
                    Assert.True(result == string.Join(" ", ResultCode.Success, ResultCode.StartFileListTransfer, ResultCode.StartFileTransfer,
                        ResultCode.FailedFileTransfer, ResultCode.EndFileTransfer, ResultCode.CompleteFileTransfer), result + apps.LogText());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A format of a given slot with a given format type (VSDoP2Format, as the recorder control's request command
        /// sends it) carries both to the recorder, which refuses it here (300).
        /// </summary>
        [Fact]
        public void FormatRequestCarriesItsSlotAndFormatType()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string result = apps.Create<Format>().Run(apps.Fe, "SD1", "FULL");
                string log = apps.LogText();
                Assert.True(result == ResultCode.Success + " " + ResultCode.RecorderFormatFailed, result + log);
                Assert.Contains("PIRequest VSDoP2Format SD1 FULL", log);
            }
        }

        /// <summary>The FE's format request, in the FE's AppDomain.</summary>
        public class Format : MarshalByRefObject
        {
            /// <summary>The mode change, then the format request of the slot with the format type: the two results.</summary>
            public string Run(FrontEndRunner fe, string slot, string formatType)
            {
                IVpuControl vpu = fe.CreateVpuControl();
                string result = vpu.ChangeMode(InternalMode.ARCHIVE_MODE).ToString();
                return result + " " + ((VpuControlBase)vpu).RequestCommand.VSDoP2Format(slot, formatType);
            }
        }

        /// <summary>The selected event of the FE's control, in the FE's AppDomain.</summary>
        public class SelectedEvent : MarshalByRefObject
        {
            /// <summary>A video's meta (GetMetaInfo: result and recording times) and its bookmark file (result and text).</summary>
            public string ReadMetaAndBookmark(string video)
            {
                var vpu = (VpuControlBase)Lorvolin.PRIVATRA.ICV.FESDK.FESDK.VpuCtrlInstance;
                MetaInfo meta = new MetaInfo();
                string bookmark;
                string read = vpu.GetMetaInfo(video, ref meta) + " " + meta.RecordStartTime.ToString("s") + " " + meta.RecordEndTime.ToString("s");
                return read + " " + vpu.GetBookmarkFile(video, out bookmark) + " " + (bookmark == null ? "" : File.ReadAllText(bookmark));
            }
        }

        /// <summary>
        /// Live view of a VPU1.2: the recorder takes the start request at once (200), and the start ends at the RTP
        /// open, which the stand-in player refuses (it has no stream).
        /// </summary>
        [Fact]
        public void LiveViewGetsPastTheStartRequest()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string result = apps.Fe.StartLive();
                string log = apps.LogText();
                Assert.True(result == ResultCode.FailedStartLive.ToString(), result + log);
                Assert.Contains("PIRequest VSStartLive  :-> 200", log);
                Assert.DoesNotContain("VSStartLive  :-> 300", log);
            }
        }

        /// <summary>
        /// In upload mode the BE communication's file list update asks the recorder for its status (BECommunication.8):
        /// the recorder answers it.
        /// </summary>
        [Fact]
        public void ModeChangeToUploadReachesTheRecorderStatus()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string result = apps.Fe.ChangeToUploadAndUpdateFileList();
                Assert.True(result == ResultCode.Success.ToString(), result + apps.LogText());
                Assert.Contains("PIRequest VSGetRecorderStatus  :-> 300", apps.LogText());
            }
        }

        /// <summary>
        /// A VPU2.5 asks the FE that comes with an ID and password for the answer to its challenge; with the
        /// challenge-response key removed none is made, and the connect is refused there.
        /// </summary>
        [Fact]
        public void Vpu25IsRefusedAtItsClosedChallenge()
        {
            var keys = new Dictionary<string, string>
            {
                { "BlowfishKey.VER12", "testkey12" },
                { "AesKey.Text", Convert.ToBase64String(new byte[16]) },
                { "AesIV.Text", Convert.ToBase64String(new byte[16]) },
            };
            using (var apps = new FrontEndActiveX("VPU2.5", keys))
            {
                string result = apps.Fe.ConnectWithAuthentication();
                Assert.True(result == ResultCode.CannotConnectToVPU.ToString(), result + apps.LogText());
                Assert.Contains("Cannot connect VPU. / " + VPUNetConnectRetCD.CCodeNone, apps.LogText());
            }
        }

        /// <summary>
        /// An AVV event (its files in one watched folder) keeps its record type in a copy of its file set, as the Upload Agent's
        /// file list (GetUrlList) copies each set.
        /// </summary>
        [Fact]
        public void AvvEventKeepsItsRecordTypeWhenCopied()
        {
            string ev = "/avv/ab12cd34_20260102030405e0_20260102030405_";
            var urls = new List<string> { ev + "01_000v.av3", ev + "00_000m.xml", ev + "00_000b.xml" };
            StreamFiles files = EventUtilityEx.GetUrlListByStremFiles(urls, false, false, VpuType.Ver25, true).Single();
            Assert.Equal(Lorvolin.PRIVATRA.ICV.EventPathLib.RecType.TRIGGER, files.RecType);
            Assert.Equal(files.RecType, new StreamFiles(files).RecType);
        }
    }
}
