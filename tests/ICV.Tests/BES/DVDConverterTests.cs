using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>The server's DVD converter (006 Base/DVDConverter) over 001, the engine stand-in and the burner stand-in.</summary>
    public class DVDConverterTests
    {
        [Fact]
        public async Task AMissingSourceOrDriveEndsTheExportInTheConvertersError()
        {
            string folder = Path.Combine(Path.GetTempPath(), "icvdvd" + Guid.NewGuid().ToString("N"));
            var progress = new List<string>();
            IDVDConverter converter = CreateBaseInstance.CreateDVDConverter();
            Assert.Equal(BesErrorID.ErrorSuccess, converter.Initialize("ICVTest" + Guid.NewGuid().ToString("N")));
            // Initialize turns the error log on, in the program's folder; here it goes to a folder of the test's.
            ICVLogging.RootPath = folder;
            try
            {
                converter.DeviceOpen(1);
                converter.SetMovieList(new List<DVDBurnMovieInfo> { new DVDBurnMovieInfo { srcPath = Path.Combine(folder, "missing.mpg") } });

                // The error log also goes to the log database, which this process cannot reach: that failure is
                // logged too, but not sent to the database again.
                var run = Task.Run(() => converter.StartConvertFromAvToDVD(new DVDBurnInfo(), (s, e) => progress.Add(((ManagerDVDProgressArgs)e).ProgressString)));
                Assert.Same(run, await Task.WhenAny(run, Task.Delay(30000)));
                Assert.Equal(BesErrorID.ErrorWorkerMultiplexing, run.Result);
                string[] log = File.ReadAllLines(Directory.GetFiles(Path.Combine(folder, "Error")).Single());
                Assert.Contains("missing.mpg", Assert.Single(log, l => l.Contains("[DVDConverter.")));
                Assert.Contains("missing.mpg", progress.Last());
                // With no drive the multi-disc export ends at the disc's status; it asks for no next disc (a prompt is cancelled).
                Assert.Equal(BesErrorID.ErrorGeneric, converter.StartConvertFromAvToDVDMulti(new DVDBurnInfo(), (s, e) => e.Type = ManagerProgressArgs.ProgressType.Nothing));
            }
            finally
            {
                ICVLogging.EnableErrLog = false;
                ICVLogging.RootPath = null;
            }
        }
    }
}
