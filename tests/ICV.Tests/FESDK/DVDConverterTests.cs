using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
using Lorvolin.PRIVATRA.ICV.Utility;
using Xunit;

namespace ICV.Tests.FESDK
{
    /// <summary>
    /// 014's DVD converter (FESDK/DVD/DVDConverter) authors through 001 to the engine stand-in and burns
    /// through the disc burner stand-in, which has no drive. It runs inside an application of the
    /// framework, as in the program (its logging asks the application context for the program's name).
    /// </summary>
    public class DVDConverterTests
    {
        [Fact]
        public void TitlesKeepTheirAudioUnlessDroppedAndProgressAndTheBurnStepReachTheHandlerAndNoDriveEndsTheMultiDiscExport()
        {
            using (var app = new ApfwDomain(new Dictionary<string, string> { { "AppName", "FE" } }))
            {
                app.Runner.Start();
                Assert.True(app.Runner.WaitAppMain(20000), app.Runner.Error());
                var runner = app.Create<DVDConverterRunner>();
                string[] result = runner.Convert(app.Dir);

                Assert.Equal(string.Join(" ", (int)BesErrorID.ErrorSuccess, (int)BesErrorID.ErrorGenericBusy, (int)BesErrorID.ErrorOutput, (int)BesErrorID.ErrorGeneric), string.Join(" ", result[0].Split(' ').Take(4)));
                // ProgressString, Warning, Step, Count, Progress, ProgressMode of each event
                string[][] seen = result.Skip(1).Select(e => e.Split('|')).ToArray();
                // Only the clip whose audio is dropped (SelectAudio.ChannelNULL) gets an audio-less title: the
                // engine's alert for it and its steps come through 001's handlers, renumbered for the FE's dialog.
                Assert.Equal(new[] { "Title 2 has no audio." }, seen.Where(e => e[1] == "True").Select(e => e[0]));
                Assert.Contains(seen, e => e[0] == "Encoding title 3" && e[2] == "2" && e[3] == "7");
                Assert.Equal(new[] { "a.mpg", "c.mpg" }, result[0].Split(' ').Skip(4));
                Assert.Contains(seen, e => e[0] == "Done" && e[4] == "100");
                // Then the burn step is announced before the drive is asked to write.
                Assert.Contains(seen, e => e[2] == "9" && e[3] == "12" && e[5] == "-1");
            }
        }

        [Fact]
        public void ASingleDiscBuildAfterACancelledOneOnTheSameConverterIsNotCancelled()
        {
            using (var app = new ApfwDomain(new Dictionary<string, string> { { "AppName", "FE" } }))
            {
                app.Runner.Start();
                Assert.True(app.Runner.WaitAppMain(20000), app.Runner.Error());
                // The cancelled build ends as the user's; the next one is built and reaches the burn (no drive).
                Assert.Equal(new[] { (int)BesErrorID.ErrorUser, (int)BesErrorID.ErrorOutput }, app.Create<DVDConverterRunner>().CancelThenConvert(app.Dir));
            }
        }
    }

    /// <summary>
    /// The part of the test that runs inside the application's AppDomain: the events come back as
    /// "ProgressString|Warning|Step|Count|Progress|ProgressMode".
    /// </summary>
    public class DVDConverterRunner : MarshalByRefObject
    {
        public string[] Convert(string folder)
        {
            var clips = new List<DVDBurnMovieInfo>();
            foreach (string name in new[] { "a.mpg", "b.mpg", "c.mpg" })
            {
                File.WriteAllBytes(Path.Combine(folder, name), new byte[1000000]);
                clips.Add(new DVDBurnMovieInfo { srcPath = Path.Combine(folder, name), selAudio = name == "b.mpg" ? SelectAudio.ChannelNULL : 0 });
            }
            var seen = new List<string> { null };
            IEnumerable<string> audio = null;
            string appName = "ICVTest" + Guid.NewGuid().ToString("N");

            // The converter is internal to the shared assembly, as its 006 twin is.
            Type type = typeof(VideoConverterWrapper).Assembly.GetType("Lorvolin.PRIVATRA.ICV.FESDK.DVD.DVDConverter", true);
            using (var converter = (IDVDConverter)Activator.CreateInstance(type, true))
            {
                BesErrorID init = converter.Initialize(appName);
                // The stand-in burner has no drive: opening one fails, but the converter stays set up for authoring.
                BesErrorID open = converter.DeviceOpen(1);
                converter.SetMovieList(clips);

                BesErrorID result = converter.StartConvertFromAvToDVD(new DVDBurnInfo { isAspect16x9 = true },
                    (sender, e) =>
                    {
                        var d = e as ManagerDVDProgressArgs;
                        if (d != null)
                        {
                            seen.Add(string.Join("|", d.ProgressString, d.Warning, d.Step, d.Count, d.Progress, d.ProgressMode));
                            // Once built, the engine's disc listing (the image, until the burn deletes it) names the
                            // clip of each audio track.
                            if (d.ProgressString == "Done")
                                audio = File.ReadAllLines(Directory.GetFiles(Path.Combine(TempManager.GetTempPath(), appName)).Single())
                                    .Where(l => l.Contains("AUDIO")).Select(l => Path.GetFileName(l.Split(' ')[3])).ToList();
                        }
                    });
                // With no drive the multi-disc export ends at the disc's status; it asks for no next disc (a prompt is cancelled).
                BesErrorID multi = converter.StartConvertFromAvToDVDMulti(new DVDBurnInfo(), (sender, e) => e.Type = ManagerProgressArgs.ProgressType.Nothing);
                seen[0] = string.Join(" ", new[] { (int)init, (int)open, (int)result, (int)multi }.Select(n => n.ToString()).Concat(audio));
            }
            return seen.ToArray();
        }

        public int[] CancelThenConvert(string folder)
        {
            string clip = Path.Combine(folder, "a.mpg");
            File.WriteAllBytes(clip, new byte[1000000]);
            Type type = typeof(VideoConverterWrapper).Assembly.GetType("Lorvolin.PRIVATRA.ICV.FESDK.DVD.DVDConverter", true);
            using (var converter = (IDVDConverter)Activator.CreateInstance(type, true))
            {
                converter.Initialize("ICVTest" + Guid.NewGuid().ToString("N"));
                converter.DeviceOpen(1);
                converter.SetMovieList(new List<DVDBurnMovieInfo> { new DVDBurnMovieInfo { srcPath = clip } });
                BesErrorID cancelled = converter.StartConvertFromAvToDVD(new DVDBurnInfo(), (sender, e) => e.Type = ManagerProgressArgs.ProgressType.Nothing);
                BesErrorID next = converter.StartConvertFromAvToDVD(new DVDBurnInfo(), (sender, e) => { });
                return new[] { (int)cancelled, (int)next };
            }
        }
    }
}
