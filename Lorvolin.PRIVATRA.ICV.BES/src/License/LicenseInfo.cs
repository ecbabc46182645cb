using System;

namespace Lorvolin.PRIVATRA.ICV.BES.License
{
    /// <summary>
    /// State of the server's licence.
    /// </summary>
    public enum BESLicenseState
    {
        Invalid = 0,
        Valid = 1,
    }

    /// <summary>
    /// The back-end server part of the licence.
    /// </summary>
    [Serializable]
    public class BesLicenseInfo
    {
        public BESLicenseState State = BESLicenseState.Invalid;
    }

    /// <summary>
    /// Licence information of the server, as the settings search hands it to clients.
    /// </summary>
    [Serializable]
    public class LicenseInfo
    {
        public BesLicenseInfo BesLicenseInfo = new BesLicenseInfo();
    }
}
