using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
using Xunit;

namespace ICV.Tests.FESDK
{
    /// <summary>
    /// 014's DVD converter (FESDK/DVD/DVDConverter) authors through 001 to the engine stand-in and burns
    /// through the disc burner stand-in, which has no drive.
    /// </summary>
    public class DVDConverterTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "dvd-test-" + Guid.NewGuid().ToString("N"));

        public DVDConverterTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        private static IDVDConverter CreateConverter()
        {
            // The converter is internal to the shared assembly, as its 006 twin is.
            Type type = typeof(VideoConverterWrapper).Assembly.GetType("Lorvolin.PRIVATRA.ICV.FESDK.DVD.DVDConverter", true);
            return (IDVDConverter)Activator.CreateInstance(type, true);
        }

        [Fact]
        public void AuthoringProgressAndTheBurnStepReachTheHandlerAndTheBurnFailsWithoutADrive()
        {
            string source = Path.Combine(m_Folder, "a.mpg");
            File.WriteAllBytes(source, new byte[1000000]);
            var seen = new List<ManagerDVDProgressArgs>();

            using (IDVDConverter converter = CreateConverter())
            {
                Assert.Equal(BesErrorID.ErrorSuccess, converter.Initialize("ICVTest" + Guid.NewGuid().ToString("N")));
                // The stand-in burner has no drive: opening one fails, but the converter stays set up for authoring.
                Assert.Equal(BesErrorID.ErrorGenericBusy, converter.DeviceOpen(1));
                converter.SetMovieList(new List<DVDBurnMovieInfo> { new DVDBurnMovieInfo { srcPath = source } });

                BesErrorID result = converter.StartConvertFromAvToDVD(new DVDBurnInfo { isAspect16x9 = true },
                    (sender, e) => { if (e is ManagerDVDProgressArgs d) seen.Add(d); });

                Assert.Equal(BesErrorID.ErrorOutput, result);
            }

            // The engine's alert (the title has no audio) and its steps come through 001's handlers,
            // renumbered for the FE's dialog.
            Assert.Equal("Title 1 has no audio.", seen[0].ProgressString);
            Assert.True(seen[0].Warning);
            Assert.Contains(seen, e => e.ProgressString == "Encoding title 1" && e.Step == 0 && e.Count == 5);
            Assert.Contains(seen, e => e.ProgressString == "Done" && e.Progress == 100);
            // Then the burn step is announced before the drive is asked to write.
            Assert.Contains(seen, e => e.Step == 9 && e.Count == 12 && e.ProgressMode == -1);
        }
    }
}
