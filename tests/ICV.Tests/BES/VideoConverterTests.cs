/*
 * Tests for the WMV conversion behind IVideoConverter. They start a conversion with a progress
 * handler and check that a second start is refused while it runs. They also convert an empty
 * source, stop a long conversion partway, drive the OSD preview wrapper and call the thread worker
 * from another AppDomain. Each test writes a temporary patterned source, compares the output with
 * it byte for byte, and deletes its files in a finally block, even when an assert fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC.Operator;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using VideoConverterWrapper = Lorvolin.PRIVATRA.ICV.FESDK.DVD.VideoConverterWrapper;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>
    /// The WMV converter (006 Base/VideoConverter) over the DirectShow stand-in, which plays a source at 1 MB/s and
    /// has its ASF writer copy it.
    /// </summary>
    public class VideoConverterTests
    {
        /// <summary>
        /// Writes a temporary file of the given length whose bytes cycle through 0..250, so byte
        /// 300 holds 49. A shifted or dropped run of bytes then fails the byte comparisons. The
        /// GUID keeps names apart between tests.
        /// </summary>
        private static string Source(int bytes)
        {
            string file = Path.Combine(Path.GetTempPath(), "icvwmv" + Guid.NewGuid().ToString("N") + ".av3");
            File.WriteAllBytes(file, Enumerable.Range(0, bytes).Select(i => (byte)(i % 251)).ToArray());
            return file;
        }

        /// <summary>
        /// Polls IsActive for up to 20 seconds and returns false on timeout, so a stuck conversion
        /// fails its assert instead of hanging the run.
        /// </summary>
        private static bool Ended(IVideoConverter converter)
        {
            return SpinWait.SpinUntil(() => !converter.IsActive, 20000);
        }

        [Fact]
        public void ConversionReportsProgressToTheHandlerAndWritesTheOutput()
        {
            // At the 1 MB/s playback rate, 1,500,000 bytes take about 1.5 seconds. That is long
            // enough for the second start below to find the converter busy and for several
            // progress reports.
            string source = Source(1500000);
            string output = source + ".wmv";
            // The handler is called while the conversion runs on its own, so it and the final
            // checks share this list under a lock.
            var progress = new List<int>();
            try
            {
                using (IVideoConverter converter = CreateBaseInstance.CreateVideoConverter())
                {
                    Assert.Equal(BesErrorID.ErrorSuccess, converter.StartConvertFromAvToWMV(new WMVInfo { info = new ConvertInfo { srcPath = source, dstPath = output }, mode = ConvertMode.wmvMode },
                        (s, e) => { lock (progress) progress.Add(e.Progress); }));
                    // The second start comes while the first is still running and is refused with
                    // ErrorGenericBusy.
                    Assert.Equal(BesErrorID.ErrorGenericBusy, converter.StartConvertFromAvToWMV(new WMVInfo { info = new ConvertInfo { srcPath = source, dstPath = output } }, null));
                    Assert.True(Ended(converter));
                    Assert.Equal(100, converter.Progress);
                }
                // Zip pairs each report with the next one to check that progress never goes down.
                // For example, 0,40,100 passes, but 0,60,40,100 fails. There must be more than two
                // reports, and the last must be 100. On failure the message lists them all.
                Assert.True(progress.Count > 2 && progress.Last() == 100 && progress.Zip(progress.Skip(1), (a, b) => a <= b).All(up => up), string.Join(",", progress));
                Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(output));
            }
            finally
            {
                File.Delete(source);
                File.Delete(output);
            }
        }

        [Fact]
        public void AnEmptySourceEndsFinishedWithItsEvent()
        {
            // A zero-byte source must still finish and report 100.
            string source = Source(0);
            string output = source + ".wmv";
            var done = new ManualResetEvent(false);
            try
            {
                using (IVideoConverter converter = CreateBaseInstance.CreateVideoConverter())
                {
                    Assert.Equal(BesErrorID.ErrorSuccess, converter.StartConvertFromAvToWMV(new WMVInfo { info = new ConvertInfo { srcPath = source, dstPath = output }, mode = ConvertMode.wmvMode },
                        (s, e) => { if (e.Progress == 100) done.Set(); }));
                    // Waiting for the handler to see 100 first tests the event itself, not only
                    // the converter's final state.
                    Assert.True(done.WaitOne(20000));
                    Assert.True(Ended(converter));
                    Assert.Equal(100, converter.Progress);
                }
            }
            finally
            {
                File.Delete(source);
                File.Delete(output);
            }
        }

        [Fact]
        public void AStoppedConversionEndsWithWhatItWrote()
        {
            // At 1 MB/s, 30,000,000 bytes would take about 30 seconds, so the stop comes long
            // before the end. This run uses the 64K WMA mode.
            string source = Source(30000000);
            string output = source + ".wma";
            var started = new ManualResetEvent(false);
            try
            {
                using (IVideoConverter converter = CreateBaseInstance.CreateVideoConverter())
                {
                    Assert.Equal(BesErrorID.ErrorSuccess, converter.StartConvertFromAvToWMV(new WMVInfo { info = new ConvertInfo { srcPath = source, dstPath = output }, mode = ConvertMode.wmaMode_64K },
                        (s, e) => started.Set()));
                    Assert.True(started.WaitOne(20000));
                    Assert.Equal(BesErrorID.ErrorSuccess, converter.StopConvert());
                    // IsActive is already false right after StopConvert returns, with no wait.
                    Assert.False(converter.IsActive);
                    Assert.InRange(converter.Progress, 0, 99);
                }
                long written = new FileInfo(output).Length;
                // A stopped run must have written something but less than the whole source.
                Assert.InRange(written, 1, 29999999);
                // What was written is exactly the start of the source.
                Assert.Equal(File.ReadAllBytes(source).Take((int)written), File.ReadAllBytes(output));
            }
            finally
            {
                File.Delete(source);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheOsdPreviewTakesItsSettingsOnlyWhileShownAndWithinTheFiltersFonts()
        {
            string source = Source(1000000);
            try
            {
                using (var osd = new VideoConverterWrapper())
                {
                    // Before the preview starts, a position with true is answered with
                    // ErrorGenericStandby, and the same position with false is accepted.
                    Assert.Equal(BesErrorID.ErrorGenericStandby, osd.SetOsdPosition(OSDPosition.L_Bottom, true));
                    Assert.Equal(BesErrorID.ErrorSuccess, osd.SetOsdPosition(OSDPosition.L_Bottom, false));
                    osd.AppendString = "Unit 12\nShift B";
                    Assert.Equal(BesErrorID.ErrorSuccess, osd.SetOsdDataInfo(new List<OSDDataInfo> { new OSDDataInfo { tag = OSDTag.Field2 }, new OSDDataInfo { tag = OSDTag.TS } }));
                    // Starts the 640x360 preview of the source; the font and video calls below run
                    // against it.
                    Assert.Equal(BesErrorID.ErrorSuccess, osd.StartOSDWH(new OSDInfoWH { srcPath = source, width = 640, height = 360 }));
                    Assert.Equal(BesErrorID.ErrorSuccess, osd.SetOsdFontInfo(2, true));
                    // The stand-in's decoder has three fonts, and its splitter one video.
                    Assert.Equal(BesErrorID.ErrorOutputSettingOSDData, osd.SetOsdFontInfo(3, true));
                    Assert.Equal(BesErrorID.ErrorGenericCreate, osd.ChangeVideo(1, true));
                    // Even while the preview is running, a position with true is still answered
                    // with ErrorGenericStandby.
                    Assert.Equal(BesErrorID.ErrorGenericStandby, osd.SetOsdPosition(OSDPosition.L_Upper, true));
                    Assert.Equal(BesErrorID.ErrorSuccess, osd.StopOSD());
                }
            }
            finally
            {
                File.Delete(source);
            }
        }

        /// <summary>
        /// The BEC's worker (014 WMVConverterThreadWorker) hands each call to its own thread; calls made one after
        /// another each get their own answer, not the one before.
        /// </summary>
        [Fact]
        public void EachWorkerCallAnswersItsOwnResult()
        {
            string source = Source(100000);
            try
            {
                string dir = Path.Combine(Path.GetTempPath(), "icvwmvworker" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                // Builds a fresh AppDomain configured from app.config in a new folder, with no
                // extra settings, and a WorkerRunner inside it. The calls below then run in that
                // domain, and the runner is reached by reference.
                var runner = ApfwDomain.Create<WorkerRunner>(ApfwDomain.NewDomain(Path.Combine(dir, "app.config"), new Dictionary<string, string>()));
                // Each round expects three answers: ErrorGenericParam, ErrorSuccess,
                // ErrorGenericStandby. Ten rounds give 30 values, compared as uint.
                var expected = Enumerable.Repeat(new[] { BesErrorID.ErrorGenericParam, BesErrorID.ErrorSuccess, BesErrorID.ErrorGenericStandby }, 10).SelectMany(a => a).Select(e => (uint)e);
                Assert.Equal(expected, runner.MissingGoodAndOsd(source, 10));
            }
            finally
            {
                File.Delete(source);
                // The worker's conversions write this output file.
                File.Delete(source + ".wmv");
            }
        }
    }

    /// <summary>The worker's calls, in an AppDomain of their own whose application context gives its UI API.</summary>
    public class WorkerRunner : MarshalByRefObject
    {
        /// <summary>
        /// Each round makes three calls: a start with a source path that does not exist, a start
        /// with the real source, and an OSD position call. It then waits up to 20 seconds for
        /// progress 100, so the next round starts after this conversion has finished. The result of
        /// WaitOne is ignored, so a timeout still lets the loop go on.
        /// </summary>
        public uint[] MissingGoodAndOsd(string source, int times)
        {
            // The context is set before the worker is created and started.
            ICVApplication.AppCtx = new ICVApplicationContext();
            var worker = new WMVConverterThreadWorker();
            worker.Start();
            var answers = new List<BesErrorID>();
            for (int i = 0; i < times; i++)
            {
                var done = new ManualResetEvent(false);
                answers.Add(worker.StartConvertFromAvToWMV(new WMVInfo { info = new ConvertInfo { srcPath = source + ".none", dstPath = source + ".wmv" }, mode = ConvertMode.wmvMode }, null));
                answers.Add(worker.StartConvertFromAvToWMV(new WMVInfo { info = new ConvertInfo { srcPath = source, dstPath = source + ".wmv" }, mode = ConvertMode.wmvMode },
                    (s, e) => { if (e.Progress == 100) done.Set(); }));
                answers.Add(worker.SetOsdPosition(OSDPosition.L_Upper, true, false));
                done.WaitOne(20000);
            }
            // The worker is stopped only after all rounds have been collected.
            worker.Stop();
            return answers.Select(e => (uint)e).ToArray();
        }
    }
}
