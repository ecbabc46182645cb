using System;
using System.IO;
using System.Linq;
using System.Text;
using ICV.Tests.NETWORK;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;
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
        public void RecorderSettingFileIsReadWithItsValues()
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

        /// <summary>
        /// The default settings objects that the converter writes (CameraInfo, AdminSetInfo, GPS and
        /// RadarGun defaults hold values it has no mapping for and refuses; reading FieldDefinition
        /// builds a ConfigApplication, which asks Windows' shell32) are read back to what was written,
        /// in the Ver2.5 layout and in the fullest (every version-gated section).
        /// </summary>
        [Fact]
        public void DefaultSettingsAreReadBackAsWritten()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vpusetting_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                foreach (int version in new[] { 0, (int)VpuVer30_Detail.CmpAll })
                {
                    DataOperation.CmpV30Control(version);
                    object[] written = { new VideoAllocationInfoVer25(), new AudioAllocationInfoVer25(), new DefaultInfoVer25(),
                        new TimeInfoVer25(), new OSDInfoVer25(), new NetworkInfoVer25(), new WLANInfoVer25(), new RecordInfoVer25(),
                        new GPOInfoVer25(), new GPIInfoVer25(), new PCSetInfoVer25(), new OfficerInfo(), new BWCFEInfo(),
                        new BWCModeInfo(), new TriggerFilterInfo(), new UDEModeInfo(), new SSDInfo(), new SSLInfo() };
                    string file = Path.Combine(dir, "VPUSetting.xml"), again = Path.Combine(dir, "VPUSetting2.xml");
                    Assert.True(new VPUSettingConvert().WriteFile(written, file));

                    VPUSettingData data;
                    Assert.True(new VPUSettingConvert().ReadFile(out data, file));
                    object[] read = written.Select(info => typeof(VPUSettingData).GetProperties()
                        .Single(p => p.PropertyType == info.GetType()).GetValue(data)).ToArray();
                    Assert.True(new VPUSettingConvert().WriteFile(read, again));
                    Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));
                }
            }
            finally
            {
                DataOperation.CmpV30Control(0);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// At version level 2 and above the cameras' recording defaults are written from CameraRec and
        /// read back apart from the audio inputs' AudioRec.
        /// </summary>
        [Fact]
        public void CameraAndAudioRecordingDefaultsAreWrittenApart()
        {
            DataOperation.CmpV30Control((int)VpuVer30_Detail.CmpAll);
            try
            {
                var written = new DefaultInfoVer25 { CameraRec = new[] { InitSwitchValue.Off, InitSwitchValue.Last, InitSwitchValue.Off, InitSwitchValue.Last, InitSwitchValue.On } };
                var data = new VPUSettingData();
                Assert.True(new VPUSettingConvert().ParseXML(ref data, new VPUSettingConvert().GetXML(new object[] { written })));
                Assert.Equal(written.CameraRec.Take(4), data.DefaultInfo.CameraRec.Take(4));
                Assert.Equal(written.AudioRec.Take(3), data.DefaultInfo.AudioRec.Take(3));
            }
            finally
            {
                DataOperation.CmpV30Control(0);
            }
        }

        /// <summary>
        /// A section the file lacks is skipped and the data keeps its values; a camera without its
        /// audio element has no audio; with no access point section, port 3 becomes a DHCP server
        /// with range 1.
        /// </summary>
        [Fact]
        public void MissingSectionsReadAsTheConverterSays()
        {
            var cameras = new StringBuilder();
            for (int id = 1; id <= 5; id++)
            {
                cameras.Append("<CameraInValue><Sw>ON</Sw><Id>" + id + "</Id><Name>cam" + id + "</Name></CameraInValue>");
            }
            string xml = "<VPU><StreamSettings><CameraIn>" + cameras + "</CameraIn></StreamSettings>" +
                "<NetworkSettings><UploadLAN><Mode>DHCP</Mode></UploadLAN></NetworkSettings></VPU>";
            var osd = new OSDInfoVer25 { DisplayPosition = DisplayPosition.BottomRight };
            var data = new VPUSettingData { OSDInfo = osd };

            Assert.True(new VPUSettingConvert().ParseXML(ref data, xml));
            Assert.Same(osd, data.OSDInfo);
            Assert.Equal(DisplayPosition.BottomRight, data.OSDInfo.DisplayPosition);
            Assert.Equal("cam3", data.VideoAllocationInfo.Other2CameraName);
            Assert.Equal(new bool[4], data.AudioAllocationInfo.CameraAudioSelect);
            Assert.Equal(DHCPType.Client, data.NetworkInfo.GetPortInfo(1).DHCP);
            Assert.Equal(DHCPType.Server, data.NetworkInfo.GetPortInfo(3).DHCP);
            Assert.Equal(1, ((NetworkInfoVer25.NetworkVer25)data.NetworkInfo.GetPortInfo(3)).Selected);
        }

        /// <summary>
        /// While DataOperation.WirelessSettingEncryption is set, a setting file is read with the
        /// wireless SSIDs and keys in the recorder's cipher (Config_V25 sends it so); otherwise as
        /// written.
        /// </summary>
        [Fact]
        public void WirelessSettingsAreReadEncryptedWhileAsked()
        {
            string file = Path.Combine(Path.GetTempPath(), "vpusetting_" + Guid.NewGuid().ToString("N") + ".xml");
            NetworkTestSupport.SetAppSetting("BlowfishKey.Ver25", Guid.NewGuid().ToString("N"));
            try
            {
                var wlan = new WLANInfoVer25();
                wlan.GetSetting(0).SSID = "patrol-ap";
                wlan.GetSetting(0).NetworkID = "patrol-key";
                Assert.True(new VPUSettingConvert().WriteFile(new object[] { wlan }, file));

                string plain = DataOperation.GetXML(DataOperation.ReadFile(file));
                Assert.Contains("<SSID>patrol-ap</SSID>", plain);
                DataOperation.WirelessSettingEncryption = true;
                string sent = DataOperation.GetXML(DataOperation.ReadFile(file));
                Assert.Equal(plain.Replace("patrol-ap", BlowfishEncryption.EncodeBlowFish(BlowfishEncryption.VPUVER.Ver25, "patrol-ap"))
                    .Replace("patrol-key", BlowfishEncryption.EncodeBlowFish(BlowfishEncryption.VPUVER.Ver25, "patrol-key")), sent);
            }
            finally
            {
                DataOperation.WirelessSettingEncryption = false;
                NetworkTestSupport.SetAppSetting("BlowfishKey.Ver25", null);
                File.Delete(file);
            }
        }

        /// <summary>
        /// A settings archive made by ConfigZip.CompressVer25 unpacks to the same files: the recorder
        /// setting file, the radar library and the field files.
        /// </summary>
        [Fact]
        public void SettingsArchiveUnpacksToTheSameFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "configzip_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string radar = Path.Combine(dir, "vendor.api"), field = Path.Combine(dir, "plates.txt");
                File.WriteAllText(radar, "radar library");
                File.WriteAllText(field, "ABC123\nXYZ789");
                object[] infos = { new TimeInfoVer25(), new OSDInfoVer25() };
                string expected = Path.Combine(dir, "expected.xml");
                Assert.True(new VPUSettingConvert().WriteFile(infos, expected));

                string archive = Path.Combine(dir, "settings.cz"), root = Path.Combine(dir, "out");
                Assert.True(ConfigZip.CompressVer25(archive, infos, new[] { radar }, new[] { field }));
                object[] read;
                string[] radarlib, fields;
                string vpuPath, fePath;
                Assert.True(ConfigZip.DecompressVer25(archive, root, out read, out radarlib, out fields, out vpuPath, out fePath));

                Assert.Equal(Path.Combine(root, "Config", "VPUSetting.xml"), vpuPath);
                Assert.Equal(File.ReadAllText(expected), File.ReadAllText(vpuPath));
                Assert.Equal("radar library", File.ReadAllText(radarlib.Single()));
                Assert.Equal("ABC123\nXYZ789", File.ReadAllText(fields.Single()));
                Assert.Equal("field1.txt", Path.GetFileName(fields[0]));
                Assert.Contains(read, info => info is TimeInfoVer25);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
