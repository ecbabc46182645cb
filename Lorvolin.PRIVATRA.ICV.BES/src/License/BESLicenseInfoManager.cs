using System;
using Lorvolin.DORBENEX.License;

namespace Lorvolin.PRIVATRA.ICV.BES.License
{
    /// <summary>
    /// The server's licence as the licence component (ClientLicense) reports it. Every read asks
    /// the component again, so a licence change is seen at once.
    /// </summary>
    public class BESLicenseInfoManager
    {
        private static readonly BESLicenseInfoManager instance = new BESLicenseInfoManager();

        public static BESLicenseInfoManager Instance
        {
            get { return instance; }
        }

        private BESLicenseInfoManager()
        {
        }

        /// <summary>
        /// The licence information: valid when the licence enables the server (BESDK).
        /// </summary>
        public LicenseInfo LicenseInfo
        {
            get
            {
                LicenseInfo info = new LicenseInfo();
                info.BesLicenseInfo.State = new ClientLicense().GetFeatureEnabled(ClientLicense.LicenseFeatures.BESDK)
                    ? BESLicenseState.Valid : BESLicenseState.Invalid;
                return info;
            }
        }

        public LicenseInfo GetLicenseInfo()
        {
            return this.LicenseInfo;
        }

        /// <summary>Whether the licence allows contents on the maker's Azure storage.</summary>
        public bool IsFeatureEnabled_AZURESTORPAN()
        {
            return new ClientLicense().GetFeatureEnabled(ClientLicense.LicenseFeatures.AZURESTORPAN);
        }

        /// <summary>Whether the licence allows contents on the customer's own Azure storage.</summary>
        public bool IsFeatureEnabled_AZURESTOROWN()
        {
            return new ClientLicense().GetFeatureEnabled(ClientLicense.LicenseFeatures.AZURESTOROWN);
        }

        /// <summary>
        /// Whether the licence allows the Azure storage at path of account: only with one of the
        /// Azure storage features.
        /// </summary>
        public bool IsPermittedStorage(string path, string account)
        {
            return IsFeatureEnabled_AZURESTOROWN() || IsFeatureEnabled_AZURESTORPAN();
        }
    }
}
