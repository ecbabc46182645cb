using System;
using System.IO;
using System.Text;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Xunit;

namespace ICV.Tests.FE
{
    /// <summary>
    /// The recorder's setting file (VPUSetting.xml, FESDK/Mk25VpuSettingLibrary) read into the FE's
    /// setting data and written back through VPUSettingConvert, as ConfigZip does for a setting
    /// archive.
    /// </summary>
    public class VpuSettingConvertTests
    {
        /// <summary>Five OSD entries, as the recorder holds one per camera: Id 1 is the front camera.</summary>
        private static string SettingXml(string pos)
        {
            var osd = new StringBuilder();
            for (int id = 1; id <= 5; id++)
            {
                osd.Append("<OSDValue><Id>" + id + "</Id><Pos>" + pos + "</Pos><Date>" + (id == 1 ? "OFF" : "ON") +
                    "</Date><Trigger>ON</Trigger><Field>OFF</Field><Master>Master</Master></OSDValue>");
            }
            return "<VPU><TimeSettings><TimeZone><ShortName>UTC</ShortName><LongName>Coordinated Universal Time</LongName>" +
                "<Rule>STD+00:00:00</Rule></TimeZone><Style><Value>USA</Value><Type>Date</Type></Style></TimeSettings>" +
                "<StreamSettings><OSD>" + osd + "</OSD></StreamSettings></VPU>";
        }

        private static string Summary(VPUSettingData data)
        {
            TimeInfo.TimeZoom zone = data.TimeInfo.CurrentTimeZone;
            return string.Join("|", zone.ShortAreaName, zone.LongAreaName, zone.TimeDifference, data.OSDInfo.DateStyle,
                data.OSDInfo.DisplayPosition, data.OSDInfo.OsdTimeFrontSwitch, data.OSDInfo.OsdTimeOtherSwitch);
        }

        [Fact]
        public void RecorderSettingFileIsReadAndWrittenBackWithItsValues()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vpusetting_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "VPUSetting.xml");
                // The position as VPUSettingConvert itself writes it (OsdPos.BR).
                File.WriteAllText(file, SettingXml("BR"));
                VPUSettingData data;
                Assert.True(new VPUSettingConvert().ReadFile(out data, file));
                // SwitchValue has several names for one value: the expected text takes the name that ToString gives.
                string expected = "UTC|Coordinated Universal Time|STD+00:00:00|USA|BottomRight|" + SwitchValue.Off + "|" + SwitchValue.On;
                Assert.Equal(expected, Summary(data));

                string written = Path.Combine(dir, "VPUSetting2.xml");
                Assert.True(new VPUSettingConvert().WriteFile(data.ToList(), written));
                VPUSettingData again;
                Assert.True(new VPUSettingConvert().ReadFile(out again, written));
                Assert.Equal(expected, Summary(again));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A list holding one setting class twice, or no list, is not written; a file that is not a
        /// recorder setting file, or no file, is not read.
        /// </summary>
        [Fact]
        public void BadSettingsAndFilesAreRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vpusetting_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "VPUSetting.xml");
                var convert = new VPUSettingConvert();
                Assert.False(convert.WriteFile(new object[] { new TimeInfoVer25(), null, new TimeInfoVer25() }, file));
                Assert.False(convert.WriteFile(null, file));
                Assert.False(File.Exists(file));

                VPUSettingData data;
                File.WriteAllText(file, "<Unknown><TimeSettings /></Unknown>");
                Assert.False(new VPUSettingConvert().ReadFile(out data, file));
                Assert.Null(data);
                Assert.False(new VPUSettingConvert().ReadFile(out data, Path.Combine(dir, "none.xml")));
                Assert.Null(data);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
