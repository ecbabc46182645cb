/*
 * Exposes named application settings as static read-only properties. Each property looks up its
 * key in one shared ApplicationSettingsBase instance on every access and casts the boxed result to
 * the property's type. ApplicationSettingInstance must be assigned before any property is read;
 * until then every getter throws a NullReferenceException. Nothing is cached, so a read always
 * reflects whichever instance is assigned at that moment.
 */
using System.Configuration;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class AppPropertiesSettings
    {
        /// <summary>
        /// Shared backing store for every getter in this class. It is a separate static from the
        /// same-named properties in AppPropertiesSettings_AVV and AppPropertiesSettings_FE, so each
        /// of those must be assigned on its own.
        /// </summary>
        public static ApplicationSettingsBase ApplicationSettingInstance { get; set; }

        public static string Language
        {
            get
            {
                // A cast to string passes a null setting value through as null, while a key the
                // settings class does not define makes the indexer throw
                // SettingsPropertyNotFoundException.
                return (string)ApplicationSettingInstance["Language"];
            }
        }

        public static int DVDMovieCountMax
        {
            get
            {
                // Unboxing needs the stored value to be exactly an int: a setting declared as long
                // or string throws InvalidCastException here, and a null value throws
                // NullReferenceException.
                return (int)ApplicationSettingInstance["DVDMovieCountMax"];
            }
        }

        // #1392上書きメモリカード満杯BIT移植 Add Start
        public static long DVDLimitSecondsMin
        {
            get
            {
                // Unlike the int counters, this value is unboxed as long, so its setting must be
                // declared with type long; an int-typed setting would fail the cast.
                return (long)ApplicationSettingInstance["DVDLimitSecondsMin"];
            }
        }
        // #1392上書きメモリカード満杯BIT移植 Add End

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

        public static int DVDBurnMax
        {
            get
            {
                return (int)ApplicationSettingInstance["DVDBurnMax"];
            }
        }

        public static int DVDMp4CountMax
        {
            get
            {
                return (int)ApplicationSettingInstance["DVDMp4CountMax"];
            }
        }

        // #1100 START
        public static int LEDBlinkControl
        {
            get
            {
                return (int)ApplicationSettingInstance["LEDBlinkControl"];
            }
        }
        // #1100 END

        // #1144 START
        public static int LEDBlinkTime                     //①走行録画タブ、②停車録画タブ
        {
            get
            {
                return (int)ApplicationSettingInstance["LEDBlinkTime"];
            }
        }
        // #1144 END

        public static string OSDLeftUpper
        {
            get
            {
                return (string)ApplicationSettingInstance["OSDLeftUpper"];
            }
        }

        public static string OSDRightUpper
        {
            get
            {
                return (string)ApplicationSettingInstance["OSDRightUpper"];
            }
        }

        public static string OSDLeftBottom
        {
            get
            {
                return (string)ApplicationSettingInstance["OSDLeftBottom"];
            }
        }

        public static string OSDRightBottom
        {
            get
            {
                return (string)ApplicationSettingInstance["OSDRightBottom"];
            }
        }

        public static string DownloadTempFolderPath
        {
            get
            {
                // The path is returned exactly as stored; no existence check or normalisation
                // happens here.
                return (string)ApplicationSettingInstance["DownloadTempFolderPath"];
            }
        }
        public static string UploadTempFolderPath
        {
            get
            {
                return (string)ApplicationSettingInstance["UploadTempFolderPath"];
            }
        }

        public static string RedactionExePath
        {
            get
            {
                return (string)ApplicationSettingInstance["RedactionExePath"];
            }
        }

        public static string RedactionExeParam
        {
            get
            {
                return (string)ApplicationSettingInstance["RedactionExeParam"];
            }
        }

        static public string DistortionMode
        {
            // The distortion and rolling values are all read as strings, so any numeric parsing is
            // left to the caller. The same six keys are also read by AppPropertiesSettings_AVV and
            // AppPropertiesSettings_FE from their own instances.
            get { return (string)AppPropertiesSettings.ApplicationSettingInstance["DistortionMode"]; }
        }
        static public string DistortionParamX
        {
            get { return (string)AppPropertiesSettings.ApplicationSettingInstance["DistortionParamX"]; }
        }
        static public string DistortionParamY
        {
            get { return (string)AppPropertiesSettings.ApplicationSettingInstance["DistortionParamY"]; }
        }
        static public string DistortionParamZoom
        {
            get { return (string)AppPropertiesSettings.ApplicationSettingInstance["DistortionParamZoom"]; }
        }
        static public string DistortionParamFocus
        {
            get { return (string)AppPropertiesSettings.ApplicationSettingInstance["DistortionParamFocus"]; }
        }
        static public string RollingDegree
        {
            get { return (string)AppPropertiesSettings.ApplicationSettingInstance["RollingDegree"]; }
        }       

    }
}
