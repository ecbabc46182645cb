using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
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
        public void AuthoringProgressAndTheBurnStepReachTheHandlerAndTheBurnFailsWithoutADrive()
        {
            using (var app = new ApfwDomain(new Dictionary<string, string> { { "AppName", "FE" } }))
            {
                app.Runner.Start();
                Assert.True(app.Runner.WaitAppMain(20000), app.Runner.Error());
                var domain = (AppDomain)typeof(ApfwDomain).GetField("domain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
                var runner = (DVDConverterRunner)domain.CreateInstanceAndUnwrap(typeof(DVDConverterRunner).Assembly.FullName, typeof(DVDConverterRunner).FullName);
                string[] result = runner.Convert(app.Dir);

                Assert.Equal(string.Join(" ", (int)BesErrorID.ErrorSuccess, (int)BesErrorID.ErrorGenericBusy, (int)BesErrorID.ErrorOutput), result[0]);
                // ProgressString, Warning, Step, Count, Progress, ProgressMode of each event
                string[][] seen = result.Skip(1).Select(e => e.Split('|')).ToArray();
                // The engine's alert (the title has no audio) and its steps come through 001's handlers,
                // renumbered for the FE's dialog.
                Assert.Equal(new[] { "Title 1 has no audio.", "True" }, seen[0].Take(2));
                Assert.Contains(seen, e => e[0] == "Encoding title 1" && e[2] == "0" && e[3] == "5");
                Assert.Contains(seen, e => e[0] == "Done" && e[4] == "100");
                // Then the burn step is announced before the drive is asked to write.
                Assert.Contains(seen, e => e[2] == "9" && e[3] == "12" && e[5] == "-1");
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
            string source = Path.Combine(folder, "a.mpg");
            File.WriteAllBytes(source, new byte[1000000]);
            var seen = new List<string> { null };

            // The converter is internal to the shared assembly, as its 006 twin is.
            Type type = typeof(VideoConverterWrapper).Assembly.GetType("Lorvolin.PRIVATRA.ICV.FESDK.DVD.DVDConverter", true);
            using (var converter = (IDVDConverter)Activator.CreateInstance(type, true))
            {
                BesErrorID init = converter.Initialize("ICVTest" + Guid.NewGuid().ToString("N"));
                // The stand-in burner has no drive: opening one fails, but the converter stays set up for authoring.
                BesErrorID open = converter.DeviceOpen(1);
                converter.SetMovieList(new List<DVDBurnMovieInfo> { new DVDBurnMovieInfo { srcPath = source } });

                BesErrorID result = converter.StartConvertFromAvToDVD(new DVDBurnInfo { isAspect16x9 = true },
                    (sender, e) =>
                    {
                        if (e is ManagerDVDProgressArgs d)
                            seen.Add(string.Join("|", d.ProgressString, d.Warning, d.Step, d.Count, d.Progress, d.ProgressMode));
                    });
                seen[0] = string.Join(" ", (int)init, (int)open, (int)result);
            }
            return seen.ToArray();
        }
    }
}
