/*
 * Provides only the six distortion and rolling settings as static string properties, each read on
 * every access from a separately assigned ApplicationSettingsBase instance.
 * ApplicationSettingInstance must be set first, or every getter throws a NullReferenceException.
 */
using System.Configuration;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class AppPropertiesSettings_AVV
    {
        /// <summary>
        /// Separate from AppPropertiesSettings.ApplicationSettingInstance, so assigning one does
        /// not configure the other.
        /// </summary>
        public static ApplicationSettingsBase ApplicationSettingInstance { get; set; }
		
        static public string DistortionMode
        {
            // A null setting value comes back as null; parsing the text is up to the caller.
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
    }
}
