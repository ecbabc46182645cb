/*
 * Holds a recorder's version strings, TV system, serial number, slot list and four MAC addresses.
 * Boolean properties classify the TV system and the recorder version by exact string comparison
 * against the constants declared here.
 */
namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// Version information of a recorder.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal class VersionInfo
    {
        /// <summary>
        /// TV system codes that PALSystem and NTSCSystem compare tvSystem against.
        /// </summary>
        public const string tvsysNTSC = "NTSC";
        public const string tvsysPAL = "PAL";
        /// <summary>
        /// Recorder version codes that RecorderV20 and RecorderV15 compare recVersion against.
        /// </summary>
        public const string recverICV20 = "0201";
        public const string recverICV15 = "0101";

        public string recVersion;
        public string metaVersion;
        public string tvSystem;
        public string firmwareVersion;
        public string recSerialNo;
        public SlotInfo[] slotInfo;
        /// <summary>
        /// The MAC address fields are set only through their properties; neither constructor fills
        /// them.
        /// </summary>
        private string macEth0;
        private string macEth1;
        private string macEth2;
        private string macEth3;

        public VersionInfo(string recVersion, string metaVersion, string tvSystem, string firmwareVersion, string recSerialNo, SlotInfo[] slotInfo)
        {
            this.recVersion = recVersion;
            this.metaVersion = metaVersion;
            this.tvSystem = tvSystem;
            this.firmwareVersion = firmwareVersion;
            this.recSerialNo = recSerialNo;
            this.slotInfo = slotInfo;
        }

        /// <summary>
        /// Leaves every field null, so all four boolean checks return false until values are
        /// assigned.
        /// </summary>
        public VersionInfo()
        {
        }

        public string RecVersion
        {
            get { return recVersion; }
            set { recVersion = value; }
        }

        public string MetaVersion
        {
            get { return metaVersion; }
            set { metaVersion = value; }
        }

        public string TVSystem
        {
            get { return tvSystem; }
            set { tvSystem = value; }
        }

        public string FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        public string RecSerialNo
        {
            get { return recSerialNo; }
            set { recSerialNo = value; }
        }

        public SlotInfo[] SDSlotInfo
        {
            get { return slotInfo; }
            set { slotInfo = value; }
        }

        public string MecAddressEth0
        {
            get { return macEth0; }
            set { macEth0 = value; }
        }

        public string MecAddressEth1
        {
            get { return macEth1; }
            set { macEth1 = value; }
        }

        public string MecAddressEth2
        {
            get { return macEth2; }
            set { macEth2 = value; }
        }

        public string MecAddressEth3
        {
            get { return macEth3; }
            set { macEth3 = value; }
        }

        /// <summary>
        /// Exact, case-sensitive equality: "pal" gives false, and a value that matches neither
        /// constant makes both PALSystem and NTSCSystem false.
        /// </summary>
        public bool PALSystem
        {
            get { return tvsysPAL == tvSystem; }
        }

        public bool NTSCSystem
        {
            get { return tvsysNTSC == tvSystem; }
        }

        /// <summary>
        /// True only when recVersion is exactly "0201"; any other string, including null, gives
        /// false.
        /// </summary>
        public bool RecorderV20
        {
            get { return recverICV20 == recVersion; }
        }

        public bool RecorderV15
        {
            get { return recverICV15 == recVersion; }
        }
    }
}
