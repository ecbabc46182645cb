using System;
using Lorvolin.PRIVATRA.ICV.BES.License;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// The licence check of the server start (BEServer.Init with checkLicense).
    /// </summary>
    public static class BesLicense
    {
        /// <summary>
        /// True only when the licence is valid for the server.
        /// </summary>
        public static bool CheckLicense()
        {
            return BESLicenseInfoManager.Instance.GetLicenseInfo().BesLicenseInfo.State == BESLicenseState.Valid;
        }
    }
}
