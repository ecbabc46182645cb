using System;
using System.ComponentModel;
using System.Configuration;

namespace Lorvolin.PRIVATRA.ICV.Utility
{
    /// <summary>
    /// Typed reads of the appSettings of the program's config file.
    /// </summary>
    public static class ConfigUtil
    {
        /// <summary>
        /// The value of key converted to the type of def; def when the key is missing or its value
        /// does not convert.
        /// </summary>
        public static T GetConfigData<T>(string key, T def)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[key];
                if (value == null) { return def; }
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value.Trim());
            }
            catch
            {
                return def;
            }
        }
    }
}
