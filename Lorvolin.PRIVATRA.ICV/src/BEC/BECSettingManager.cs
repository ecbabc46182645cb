/*
 * Keeps one shared set of settings for an external redaction tool, buffered playback, VPUMk2 and
 * VPUMk3 streaming, on-screen display flags and search result chunking, and stores them through
 * the section and key config store of ConfigSettingBase. SetDefault fills fallback values,
 * ReadConfig overlays what the config file holds, and WriteConfig stores the properties back,
 * section by section. The redaction reads fall back to the current property values, so any value
 * present before ReadConfig survives a missing key. StreamingOSDSettingInfo is replaced on every
 * read. Callers normally reach the single instance through GetInstance.
 */
using System;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.SDK.Common;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-constants")]
    public class BECSettingManager : ConfigSettingBase
    {
        #region Singleton

        /// <summary>
        /// Shared instance returned by GetInstance. It stays null until CreateInstance or
        /// GetInstance first runs, and neither method replaces it once it is set. The public
        /// constructor still lets callers build separate instances that don't share its values.
        /// </summary>
        private static BECSettingManager myInstance = null;

        #endregion

        #region Construct
        /// <summary>
        /// Adds nothing beyond the base constructor; no property is read or defaulted here.
        /// </summary>
        public BECSettingManager()
            : base()
        {
        }
        /// <summary>
        /// Creates the shared instance only if none exists, so calling it again does nothing. It
        /// returns nothing, so callers still obtain the instance through GetInstance.
        /// </summary>
        public static void CreateInstance()
        {
            if (myInstance == null)
            {
                myInstance = new BECSettingManager();
            }
        }
        /// <summary>
        /// Creates the instance on first use, so calling CreateInstance beforehand is optional.
        /// </summary>
        public static BECSettingManager GetInstance()
        {
            if (myInstance == null)
            {
                myInstance = new BECSettingManager();
            }
            return myInstance;
        }
        #endregion

        #region private


        /// <summary>
        /// Section names passed to the base ReadConfig, WriteConfig and DeleteConfig calls. Each
        /// setting below is stored as a key inside one of these four sections.
        /// </summary>
        const string SECTION_REDACTION = "Lorvolin.PRIVATRA.ICV.BEC.ConfigFile.Redaction";
        const string SECTION_PLAYBACK = "Lorvolin.PRIVATRA.ICV.BEC.ConfigFile.BufferedPlayBack";
        const string SECTION_STREAMING = "Lorvolin.PRIVATRA.ICV.BEC.ConfigFile.Streaming";
        const string SECTION_SEARCH = "Lorvolin.PRIVATRA.ICV.BEC.ConfigFile.Search";
        const string SETTING_REDACTION_EXE_PATH = "RedactionExePath";
        const string SETTING_REDACTION_EXE_PARAM = "RedactionExeParam";
        const string SETTING_REDACTION_DOWNLOAD = "DownloadTempFolderPath";
        const string SETTING_REDACTION_UPLOAD = "UploadTempFolderPath";
        const string SETTING_BUFFERING_ONOFF = "BufferingOnOff";
        const string SETTING_BUFFERING_TIME = "BufferingTime";
        const string SETTING_BUFFERING_ONOFF_NO_APS = "BufferingOnOff_NoAPS";
        const string SETTING_BUFFERING_TIME_NO_APS = "BufferingTime_NoAPS";
        /// <summary>
        /// Streaming keys for VPUMk2 and VPUMk3. Their values stay raw strings and are never parsed
        /// or range-checked in this class.
        /// </summary>
        const string SETTING_VPUMk2_BITRATE = "AG-CPD20_Bitrate";
        const string SETTING_VPUMk2_RESOLUTION = "AG-CPD20_Resolution";
        const string SETTING_VPUMk2_FRAMERATE = "AG-CPD20_Framerate";
        const string SETTING_VPUMk2_WindowSize = "AG-CPD20_WindowSize";
        const string SETTING_VPUMk3_BITRATE = "WJ-VR30_Bitrate";
        const string SETTING_VPUMk3_RESOLUTION = "WJ-VR30_Resolution";
        const string SETTING_VPUMk3_FRAMERATE = "WJ-VR30_Framerate";
        const string SETTING_VPUMk3_WindowSize = "WJ-VR30_WindowSize";
        /// <summary>
        /// All OSD keys live in the streaming section. They go through the on/off helpers, so each
        /// one maps to a nullable bool rather than a string.
        /// </summary>
        const string SETTING_OSD_DISPLAY = "WJ-VR30_OSD_Display";
        const string SETTING_OSD_FIELD1 = "WJ-VR30_OSD_Field1";
        const string SETTING_OSD_FIELD2 = "WJ-VR30_OSD_Field2";
        const string SETTING_OSD_FIELD3 = "WJ-VR30_OSD_Field3";
        const string SETTING_OSD_FIELD4 = "WJ-VR30_OSD_Field4";
        const string SETTING_OSD_FIELD5 = "WJ-VR30_OSD_Field5";
        const string SETTING_OSD_OFFICER1_ID = "WJ-VR30_OSD_Officer1ID";
        const string SETTING_OSD_OFFICER1_NAME = "WJ-VR30_OSD_Officer1Name";
        const string SETTING_OSD_OFFICER2_ID = "WJ-VR30_OSD_Officer2ID";
        const string SETTING_OSD_OFFICER2_NAME = "WJ-VR30_OSD_Officer2Name";
        const string SETTING_OSD_GPS_LAT = "WJ-VR30_OSD_GPS-LAT";
        const string SETTING_OSD_GPS_LON = "WJ-VR30_OSD_GPS-LON";
        const string SETTING_OSD_GPS_SPD = "WJ-VR30_OSD_GPS-SPD";
        const string SETTING_OSD_RADAR_OWN = "WJ-VR30_OSD_Radar-OWN";
        const string SETTING_OSD_RADAR_TGT = "WJ-VR30_OSD_Radar-TGT";
        const string SETTING_OSD_VEHICLEID_AREA = "WJ-VR30_OSD_VehicleIDArea";
        const string SETTING_OSD_TRRIGER = "WJ-VR30_OSD_Trigger";
        const string SETTING_OSD_TIMESTAMP = "WJ-VR30_OSD_TimeStamp";
        /// <summary>
        /// These two keys differ by one letter. The DEVIDE key is only ever deleted, while the
        /// DIVIDE key is the one that is read and written, even though the property keeps the
        /// DEVIDE spelling.
        /// </summary>
        const string SETTING_SEARCH_RESULT_DEVIDE_UNIT = "SearchResultDevideUnit";
        const string SETTING_SEARCH_RESULT_DIVIDE_UNIT = "SearchResultDivideUnit";

        /// <summary>
        /// SetDefault applies these fallbacks. The playback and search fallbacks are also passed
        /// straight to ReadConfig, so a missing key yields exactly these values.
        /// </summary>
        const string RedactionExePathDef = "C:\\Program Files (x86)\\MotionDSP\\Spotlight 5.0\\Spotlight.exe";
        const string RedactionExeParamDef = "";
        const string DownloadTempFolderPathDef = "C:\\ProgramData\\Lorvolin\\ICV\\BECRedactOutput\\download";
        const string UploadTempFolderPathDef = "C:\\ProgramData\\Lorvolin\\ICV\\BECRedactOutput\\upload";
        const string BufferingOnOffDef = "ON";
        const int BufferingTimeDef = 3000;
        /// <summary>
        /// Falls inside the 0 to 1000 range that ReadConfig clamps to.
        /// </summary>
        const int SearchResultDevideUnitDef = 100;

        /// <summary>
        /// Only ReadConfig uses these; SetDefault never assigns the no-APS pair.
        /// </summary>
        const string BufferingOnOffNoAPSDef = "ON";
        const int BufferingTimeNoAPSDef = 3000;

        public string RedactionExePath { get; set; }
        public string RedactionExeParam { get; set; }
        public string RedactionDownloadTempFolderPath { get; set; }
        public string RedactionUploadTempFolderPath { get; set; }
        /// <summary>
        /// Holds the raw text from the file, not a bool. No ON/OFF conversion is applied here,
        /// unlike the OSD flags.
        /// </summary>
        public string BufferingOnOff { get; set; }
        public int BufferingTime { get; set; }

        public string BufferingOnOffNoAPS { get; set; }
        public int BufferingTimeNoAPS { get; set; }

        /// <summary>
        /// Null when the key is absent from the file. WriteConfig leaves it out while it is null or
        /// empty.
        /// </summary>
        public string VPUMk2Bitrate { get; set; }
        public string VPUMk2Resolution { get; set; }
        public string VPUMk2Framerate { get; set; }

        public string VPUMk3Bitrate { get; set; }
        public string VPUMk3Resolution { get; set; }
        public string VPUMk3Framerate { get; set; }

        public string VPUMk2WindowSize { get; set; }
        public string VPUMk3WindowSize { get; set; }

        /// <summary>
        /// Replaced by a new object on every ReadConfig, so a reference taken before a reload keeps
        /// the old flags.
        /// </summary>
        public StreamingOSDInfo StreamingOSDSettingInfo { get; set; }

        /// <summary>
        /// ReadConfig clamps this to 0 through 1000. Values assigned directly afterwards are not
        /// checked and are written as they are.
        /// </summary>
        public int SearchResultDevideUnit { get; set; }
        #endregion


        #region implements abstract method
        /// <summary>
        /// Sets fallbacks for redaction, playback buffering, OSD and search. BufferingOnOffNoAPS,
        /// BufferingTimeNoAPS and the eight VPU strings are not touched, so they keep what they
        /// held (null or 0 on a new instance) until ReadConfig assigns them.
        /// </summary>
        protected override void SetDefault()
        {
            this.RedactionExePath = RedactionExePathDef;
            this.RedactionExeParam = RedactionExeParamDef;

            this.RedactionDownloadTempFolderPath = DownloadTempFolderPathDef;
            this.RedactionUploadTempFolderPath = UploadTempFolderPathDef;

            this.BufferingOnOff = BufferingOnOffDef;
            this.BufferingTime = BufferingTimeDef;

            // No OSD flag is set here; the object starts with whatever StreamingOSDInfo gives by
            // default.
            this.StreamingOSDSettingInfo = new StreamingOSDInfo();

            this.SearchResultDevideUnit = SearchResultDevideUnitDef;
        }
        /// <summary>
        /// Overlays file values onto the properties. Redaction reads fall back to the current
        /// property value, playback and search reads fall back to the constants, and streaming
        /// reads fall back to null.
        /// </summary>
        public override void ReadConfig()
        {
            this.RedactionExePath = this.ReadConfig(SECTION_REDACTION, SETTING_REDACTION_EXE_PATH, this.RedactionExePath);
            // Like the other redaction settings, a missing path falls back to the value SetDefault
            // put in place.
            this.RedactionExeParam = this.ReadConfig(SECTION_REDACTION, SETTING_REDACTION_EXE_PARAM, this.RedactionExeParam);
            this.RedactionDownloadTempFolderPath = this.ReadConfig(SECTION_REDACTION, SETTING_REDACTION_DOWNLOAD, this.RedactionDownloadTempFolderPath);
            this.RedactionUploadTempFolderPath = this.ReadConfig(SECTION_REDACTION, SETTING_REDACTION_UPLOAD, this.RedactionUploadTempFolderPath);

            // These reads fall back to the constants rather than to the current property. A
            // missing key therefore resets a value set in code back to ON or 3000.
            this.BufferingOnOff = this.ReadConfig(SECTION_PLAYBACK, SETTING_BUFFERING_ONOFF, BufferingOnOffDef);
            this.BufferingTime = this.ReadConfig(SECTION_PLAYBACK, SETTING_BUFFERING_TIME, BufferingTimeDef);

            this.BufferingOnOffNoAPS = this.ReadConfig(SECTION_PLAYBACK, SETTING_BUFFERING_ONOFF_NO_APS, BufferingOnOffNoAPSDef);
            this.BufferingTimeNoAPS = this.ReadConfig(SECTION_PLAYBACK, SETTING_BUFFERING_TIME_NO_APS, BufferingTimeNoAPSDef);

            // The null fallback leaves the property null when its key is missing, and WriteConfig
            // then skips it.
            this.VPUMk2Bitrate = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk2_BITRATE, null);
            this.VPUMk2Resolution = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk2_RESOLUTION, null);
            this.VPUMk2Framerate = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk2_FRAMERATE, null);
            this.VPUMk3Bitrate = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk3_BITRATE, null);
            this.VPUMk3Resolution = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk3_RESOLUTION, null);
            this.VPUMk3Framerate = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk3_FRAMERATE, null);
            this.VPUMk2WindowSize = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk2_WindowSize, null);
            this.VPUMk3WindowSize = base.ReadConfig(SECTION_STREAMING, SETTING_VPUMk3_WindowSize, null);

            // A new object replaces the old one before the flags are filled. Each flag listed
            // below whose key is absent or empty becomes null instead of keeping an earlier value.
            this.StreamingOSDSettingInfo = new StreamingOSDInfo();
            this.StreamingOSDSettingInfo.osdDisplay = ReadConfigForStreamingOSD(SETTING_OSD_DISPLAY);
            this.StreamingOSDSettingInfo.field1 = ReadConfigForStreamingOSD(SETTING_OSD_FIELD1);
            this.StreamingOSDSettingInfo.field2 = ReadConfigForStreamingOSD(SETTING_OSD_FIELD2);
            this.StreamingOSDSettingInfo.field3 = ReadConfigForStreamingOSD(SETTING_OSD_FIELD3);
            this.StreamingOSDSettingInfo.field4 = ReadConfigForStreamingOSD(SETTING_OSD_FIELD4);
            this.StreamingOSDSettingInfo.field5 = ReadConfigForStreamingOSD(SETTING_OSD_FIELD5);
            this.StreamingOSDSettingInfo.officer1Id = ReadConfigForStreamingOSD(SETTING_OSD_OFFICER1_ID);
            this.StreamingOSDSettingInfo.officer1Name = ReadConfigForStreamingOSD(SETTING_OSD_OFFICER1_NAME);
            this.StreamingOSDSettingInfo.officer2Id = ReadConfigForStreamingOSD(SETTING_OSD_OFFICER2_ID);
            this.StreamingOSDSettingInfo.officer2Name = ReadConfigForStreamingOSD(SETTING_OSD_OFFICER2_NAME);
            this.StreamingOSDSettingInfo.gpslat = ReadConfigForStreamingOSD(SETTING_OSD_GPS_LAT);
            this.StreamingOSDSettingInfo.gpslon = ReadConfigForStreamingOSD(SETTING_OSD_GPS_LON);
            this.StreamingOSDSettingInfo.gpsspd = ReadConfigForStreamingOSD(SETTING_OSD_GPS_SPD);
            this.StreamingOSDSettingInfo.radarown = ReadConfigForStreamingOSD(SETTING_OSD_RADAR_OWN);
            this.StreamingOSDSettingInfo.radartgt = ReadConfigForStreamingOSD(SETTING_OSD_RADAR_TGT);
            this.StreamingOSDSettingInfo.vehicleidatarea = ReadConfigForStreamingOSD(SETTING_OSD_VEHICLEID_AREA);
            this.StreamingOSDSettingInfo.trigger = ReadConfigForStreamingOSD(SETTING_OSD_TRRIGER);
            this.StreamingOSDSettingInfo.timestamp = ReadConfigForStreamingOSD(SETTING_OSD_TIMESTAMP);

            // 本処理は古いバージョンのアプリ（共通基盤 ～ver3.1.0.12）によって作成された検索設定ファイルにも適用する。
            // 無用のキーだが念のため削除しておく。
            this.DeleteConfig(SECTION_SEARCH, SETTING_SEARCH_RESULT_DEVIDE_UNIT);
            // Example: a stored 1500 becomes 1000, a stored -5 becomes 0, and a missing key gives
            // 100. The bounds are checked only here.
            this.SearchResultDevideUnit = this.ReadConfig(SECTION_SEARCH, SETTING_SEARCH_RESULT_DIVIDE_UNIT, SearchResultDevideUnitDef);
            // ここで範囲外なら保障しない。
            if (this.SearchResultDevideUnit < 0)
            {
                this.SearchResultDevideUnit = 0;
            }
            if (this.SearchResultDevideUnit > 1000)
            {
                this.SearchResultDevideUnit = 1000;
            }
        }

        /// <summary>
        /// Maps a streaming-section value to a three-state flag. A missing or empty value gives
        /// null, ON in any letter case gives true, and any other text, such as off, yes or 1, gives
        /// false.
        /// </summary>
        private bool? ReadConfigForStreamingOSD(string key)
        {
            string data = base.ReadConfig(SECTION_STREAMING, key, null);
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            if ("ON".Equals(data, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Redaction, playback, OSD and search keys are always written. The VPU strings are written
        /// only when non-empty, so a null one causes no write call at all.
        /// </summary>
        public override void WriteConfig()
        {
            this.WriteConfig(SECTION_REDACTION, SETTING_REDACTION_EXE_PATH, this.RedactionExePath);
            this.WriteConfig(SECTION_REDACTION, SETTING_REDACTION_EXE_PARAM, this.RedactionExeParam);
            this.WriteConfig(SECTION_REDACTION, SETTING_REDACTION_DOWNLOAD, this.RedactionDownloadTempFolderPath);
            this.WriteConfig(SECTION_REDACTION, SETTING_REDACTION_UPLOAD, this.RedactionUploadTempFolderPath);

            this.WriteConfig(SECTION_PLAYBACK, SETTING_BUFFERING_ONOFF, this.BufferingOnOff);
            // Integers are written as their ToString text.
            this.WriteConfig(SECTION_PLAYBACK, SETTING_BUFFERING_TIME, this.BufferingTime.ToString());

            this.WriteConfig(SECTION_PLAYBACK, SETTING_BUFFERING_ONOFF_NO_APS, this.BufferingOnOffNoAPS);
            this.WriteConfig(SECTION_PLAYBACK, SETTING_BUFFERING_TIME_NO_APS, this.BufferingTimeNoAPS.ToString());

            if (!string.IsNullOrEmpty(this.VPUMk2Bitrate))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk2_BITRATE, this.VPUMk2Bitrate);
            }
            if (!string.IsNullOrEmpty(this.VPUMk2Resolution))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk2_RESOLUTION, this.VPUMk2Resolution);
            }
            if (!string.IsNullOrEmpty(this.VPUMk2Framerate))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk2_FRAMERATE, this.VPUMk2Framerate);
            }
            if (!string.IsNullOrEmpty(this.VPUMk3Bitrate))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk3_BITRATE, this.VPUMk3Bitrate);
            }
            if (!string.IsNullOrEmpty(this.VPUMk3Resolution))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk3_RESOLUTION, this.VPUMk3Resolution);
            }
            if (!string.IsNullOrEmpty(this.VPUMk3Framerate))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk3_FRAMERATE, this.VPUMk3Framerate);
            }
            if (!string.IsNullOrEmpty(this.VPUMk2WindowSize))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk2_WindowSize, this.VPUMk2WindowSize);
            }
            if (!string.IsNullOrEmpty(this.VPUMk3WindowSize))
            {
                this.WriteConfig(SECTION_STREAMING, SETTING_VPUMk3_WindowSize, this.VPUMk3WindowSize);
            }

            // Each OSD flag is written even when it is null, as an empty string, which
            // ReadConfigForStreamingOSD reads back as null. This needs StreamingOSDSettingInfo to
            // be non-null, which holds after SetDefault or ReadConfig has run.
            this.WriteConfigForStreamingOSD(SETTING_OSD_DISPLAY, this.StreamingOSDSettingInfo.osdDisplay);
            this.WriteConfigForStreamingOSD(SETTING_OSD_FIELD1, this.StreamingOSDSettingInfo.field1);
            this.WriteConfigForStreamingOSD(SETTING_OSD_FIELD2, this.StreamingOSDSettingInfo.field2);
            this.WriteConfigForStreamingOSD(SETTING_OSD_FIELD3, this.StreamingOSDSettingInfo.field3);
            this.WriteConfigForStreamingOSD(SETTING_OSD_FIELD4, this.StreamingOSDSettingInfo.field4);
            this.WriteConfigForStreamingOSD(SETTING_OSD_FIELD5, this.StreamingOSDSettingInfo.field5);
            this.WriteConfigForStreamingOSD(SETTING_OSD_OFFICER1_ID, this.StreamingOSDSettingInfo.officer1Id);
            this.WriteConfigForStreamingOSD(SETTING_OSD_OFFICER1_NAME, this.StreamingOSDSettingInfo.officer1Name);
            this.WriteConfigForStreamingOSD(SETTING_OSD_OFFICER2_ID, this.StreamingOSDSettingInfo.officer2Id);
            this.WriteConfigForStreamingOSD(SETTING_OSD_OFFICER2_NAME, this.StreamingOSDSettingInfo.officer2Name);
            this.WriteConfigForStreamingOSD(SETTING_OSD_GPS_LAT, this.StreamingOSDSettingInfo.gpslat);
            this.WriteConfigForStreamingOSD(SETTING_OSD_GPS_LON, this.StreamingOSDSettingInfo.gpslon);
            this.WriteConfigForStreamingOSD(SETTING_OSD_GPS_SPD, this.StreamingOSDSettingInfo.gpsspd);
            this.WriteConfigForStreamingOSD(SETTING_OSD_RADAR_OWN, this.StreamingOSDSettingInfo.radarown);
            this.WriteConfigForStreamingOSD(SETTING_OSD_RADAR_TGT, this.StreamingOSDSettingInfo.radartgt);
            this.WriteConfigForStreamingOSD(SETTING_OSD_VEHICLEID_AREA, this.StreamingOSDSettingInfo.vehicleidatarea);
            this.WriteConfigForStreamingOSD(SETTING_OSD_TRRIGER, this.StreamingOSDSettingInfo.trigger);
            this.WriteConfigForStreamingOSD(SETTING_OSD_TIMESTAMP, this.StreamingOSDSettingInfo.timestamp);

            // Only the DIVIDE key is written, so the DEVIDE key that ReadConfig deletes is not
            // recreated.
            this.WriteConfig(SECTION_SEARCH, SETTING_SEARCH_RESULT_DIVIDE_UNIT, this.SearchResultDevideUnit.ToString());
        }

        /// <summary>
        /// The inverse of ReadConfigForStreamingOSD: true gives on, false gives off, and null gives
        /// an empty string. The lower-case on still reads back as true because the read comparison
        /// ignores case, so every flag survives a write-then-read round trip.
        /// </summary>
        private void WriteConfigForStreamingOSD(string key, bool? val)
        {
            string strData = string.Empty;
            if (val != null)
            {
                if ((bool)val == true)
                {
                    strData = "on";
                }
                else
                {
                    strData = "off";
                }
            }
            this.WriteConfig(SECTION_STREAMING, key, strData);
        }

        /// <summary>
        /// Builds the path inside the machine-wide common application data folder, using a fixed
        /// subfolder ending in ICV_BEC and the file name BEC_Setting.config. Nothing here checks
        /// that the folder exists or creates it.
        /// </summary>
        public override string GetConfigFileName()
        {
            string file = "BEC_Setting.config";

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\ICV\\ICV_BEC", file);
        }
        #endregion
    }
}
