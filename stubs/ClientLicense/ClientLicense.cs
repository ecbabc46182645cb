// Stand-in for the licence component (COM "CLIENTLICENSELib", namespace Lorvolin.DORBENEX.License)
// that the back-end server asks for its licensed features. The real component reads the
// installed licence; this stand-in has none, so it refuses every feature and licenses nothing.
using System;

namespace Lorvolin.DORBENEX.License
{
    public class ClientLicense
    {
        /// <summary>Features the server asks the licence for.</summary>
        public enum LicenseFeatures
        {
            BESDK,
            ContentFolderMonitoring,
            AZURESTORPAN,
            AZURESTOROWN,
        }

        /// <summary>Whether the licence enables the feature: never, without a licence.</summary>
        public bool GetFeatureEnabled(LicenseFeatures feature)
        {
            return false;
        }

        /// <summary>Number of wearable cameras the licence allows: none, without a licence.</summary>
        public uint WCAM_GetLicensedNumber()
        {
            return 0;
        }

        /// <summary>ID of the installed licence: empty, without a licence.</summary>
        public string getLicenseID()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Features of the server machine that the licence component reports.
    /// </summary>
    public class ServerFeatures
    {
        /// <summary>
        /// Whether the server has a desktop (a Windows installation with its shell); a machine
        /// that is not Windows has none.
        /// </summary>
        public bool HasDesktopExperience()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.UserInteractive;
        }
    }
}
