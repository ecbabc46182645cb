/*
 * Holds static accessors for language and demo values, two blocks of DHCP address and subnet-mask
 * strings, WLAN2 identity and channel defaults, connection retry and interval values, and the
 * distortion parameters. Each property reads its key from the shared ApplicationSettingsBase
 * instance on every access and casts the boxed value, so that instance must be assigned before any
 * read. Only the two BESConnect properties can also write back through the indexer; every other
 * property is read-only.
 */
using System.Configuration;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class AppPropertiesSettings_FE
    {
        /// <summary>
        /// Must be assigned before the first property read or write. It is a separate static from
        /// the same-named property in AppPropertiesSettings and AppPropertiesSettings_AVV.
        /// </summary>
        public static ApplicationSettingsBase ApplicationSettingInstance { get; set; }

        public static string Language
        {
            get
            {
                // Same key as AppPropertiesSettings.Language, but read from this class's instance,
                // so the two return different values if different instances are assigned.
                return (string)ApplicationSettingInstance["Language"];
            }
        }

        public static int DemoMode
        {
            get
            {
                // Unboxed as int, so the stored setting must be an int exactly; a null or
                // differently typed value throws.
                return (int)ApplicationSettingInstance["DemoMode"];
            }
        }

        public static string DHCPServer1IP
        {
            get
            {
                // The IP and subnet-mask values are returned as raw strings with no format check;
                // parsing into an address is left to the caller.
                return (string)ApplicationSettingInstance["DHCPServer1IP"];
            }
        }

        public static string DHCPServer2IP
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServer2IP"];
            }
        }

        public static string DHCPServer3IP
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServer3IP"];
            }
        }

        public static string DHCPServer4IP
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServer4IP"];
            }
        }

        public static string DHCPServer1Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServer1Subnetmask"];
            }
        }

        public static string DHCPServer2Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServer2Subnetmask"];
            }
        }

        public static string DHCPServer3Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServer3Subnetmask"];
            }
        }

        public static string DHCPServer4Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServer4Subnetmask"];
            }
        }

        public static bool ExportOperation
        {
            get
            {
                // Unboxed as bool, so a setting stored as the string "True" fails the cast rather
                // than being parsed.
                return (bool)ApplicationSettingInstance["ExportOperation"];
            }
        }

        public static int DVDBurnMode
        {
            get
            {
                return (int)ApplicationSettingInstance["DVDBurnMode"];
            }
        }

        public static string DVDBurnPath
        {
            get
            {
                return (string)ApplicationSettingInstance["DVDBurnPath"];
            }
        }

        public static string DHCPServerOffIP
        {
            get
            {
                // The Off pair is read the same way as the numbered pairs; nothing here chooses
                // between them.
                return (string)ApplicationSettingInstance["DHCPServerOffIP"];
            }
        }

        public static string DHCPServerOffSubnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["DHCPServerOffSubnetmask"];
            }
        }

        public static string SynchronizeTimeWithTimeZone
        {
            get
            {
                // Kept as a string rather than a bool, so any interpretation of its text happens
                // at the caller.
                return (string)ApplicationSettingInstance["SynchronizeTimeWithTimeZone"];
            }
        }

        public static long SupportMajorVersion
        {
            get
            {
                // Both version parts are unboxed as long, so their settings must be declared as
                // long rather than int.
                return (long)ApplicationSettingInstance["SupportMajorVersion"];
            }
        }

        public static long SupportMinorVersion
        {
            get
            {
                return (long)ApplicationSettingInstance["SupportMinorVersion"];
            }
        }

        public static bool AudioButtonDisableMode
        {
            get
            {
                return (bool)ApplicationSettingInstance["AudioButtonDisableMode"];
            }
        }

        public static string Classify_MaxCount
        {
            get
            {
                // The value is returned as a string, so a caller needing a number must parse it
                // and deal with text that is not numeric.
                return (string)ApplicationSettingInstance["Classify_MaxCount"];
            }
        }

        // #1218 START
        public static string BESConnectRetryCount
        {
            // Reads and writes go through the same indexer. The key holds a string setting, so the
            // retry count stays text until a caller parses it.
            get { return (string)ApplicationSettingInstance["BESConnectRetryCount"]; }
            // The write changes the in-memory value on the shared instance, so later reads through
            // this class see it. Nothing here calls Save, so the value is persisted only if some
            // other caller saves the instance.
            set { ApplicationSettingInstance["BESConnectRetryCount"] = value; }
        }

        public static string BESConnectTimeout
        {
            get { return (string)ApplicationSettingInstance["BESConnectTimeout"]; }
            // Same write-through behaviour as BESConnectRetryCount: the new timeout text replaces
            // the in-memory value on the shared instance.
            set { ApplicationSettingInstance["BESConnectTimeout"] = value; }
        }
        // #1218 END

        // #871 START WLAN2対応
        public static string WLAN2DHCPServer1IP
        {
            get
            {
                // The WLAN2 block mirrors the first DHCP block key for key with a WLAN2 prefix:
                // four numbered IP and subnet-mask pairs plus an Off pair, all read as strings.
                return (string)ApplicationSettingInstance["WLAN2DHCPServer1IP"];
            }
        }

        public static string WLAN2DHCPServer2IP
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServer2IP"];
            }
        }

        public static string WLAN2DHCPServer3IP
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServer3IP"];
            }
        }

        public static string WLAN2DHCPServer4IP
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServer4IP"];
            }
        }

        public static string WLAN2DHCPServer1Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServer1Subnetmask"];
            }
        }

        public static string WLAN2DHCPServer2Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServer2Subnetmask"];
            }
        }

        public static string WLAN2DHCPServer3Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServer3Subnetmask"];
            }
        }

        public static string WLAN2DHCPServer4Subnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServer4Subnetmask"];
            }
        }

        public static string WLAN2DHCPServerOffIP
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServerOffIP"];
            }
        }

        public static string WLAN2DHCPServerOffSubnetmask
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2DHCPServerOffSubnetmask"];
            }
        }

        public static string WLAN2SSID
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2SSID"];
            }
        }

        public static string WLAN2KEY
        {
            get
            {
                // Returned exactly as stored in the settings, with no transformation applied here.
                return (string)ApplicationSettingInstance["WLAN2KEY"];
            }
        }

        public static string WLAN2BondingDefault
        {
            get
            {
                // The Default-suffixed values are returned as strings. Nothing in this class
                // applies them, so choosing when to use them is up to the caller.
                return (string)ApplicationSettingInstance["WLAN2BondingDefault"];
            }
        }

        public static string WLAN2ChanList24GHzDefault
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2ChanList24GHzDefault"];
            }
        }

        public static string WLAN2ChanList5GHzDefault
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2ChanList5GHzDefault"];
            }
        }

        public static string WLAN2CountryDefault
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2CountryDefault"];
            }
        }

        public static string WLAN2ChannelDefault
        {
            get
            {
                return (string)ApplicationSettingInstance["WLAN2ChannelDefault"];
            }
        }
        // #871 END WLAN2対応

        // #802 START
        public static string TransInterval
        {
            get
            {
                // TransInterval is read as a string while ConnectRetryInterval below is unboxed as
                // an int, so the two intervals need differently typed settings.
                return (string)ApplicationSettingInstance["TransInterval"];
            }
        }

        public static int ConnectRetryInterval
        {
            get
            {
                return (int)ApplicationSettingInstance["ConnectRetryInterval"];
            }
        }
        // #802 END

        static public string DistortionMode
        {
            // These six distortion and rolling keys match those in AppPropertiesSettings and
            // AppPropertiesSettings_AVV but come from this class's own instance.
            get { return (string)ApplicationSettingInstance["DistortionMode"]; }
        }
        static public string DistortionParamX
        {
            get { return (string)ApplicationSettingInstance["DistortionParamX"]; }
        }
        static public string DistortionParamY
        {
            get { return (string)ApplicationSettingInstance["DistortionParamY"]; }
        }
        static public string DistortionParamZoom
        {
            get { return (string)ApplicationSettingInstance["DistortionParamZoom"]; }
        }
        static public string DistortionParamFocus
        {
            get { return (string)ApplicationSettingInstance["DistortionParamFocus"]; }
        }
        static public string RollingDegree
        {
            get { return (string)ApplicationSettingInstance["RollingDegree"]; }
        }
        static public string WLAN2SSID2
        {
            // A second SSID and key pair alongside WLAN2SSID and WLAN2KEY, read from separate keys
            // with the same string handling.
            get { return (string)ApplicationSettingInstance["WLAN2SSID2"]; }
        }
        static public string WLAN2KEY2
        {
            get { return (string)ApplicationSettingInstance["WLAN2KEY2"]; }
        }
    }
}
