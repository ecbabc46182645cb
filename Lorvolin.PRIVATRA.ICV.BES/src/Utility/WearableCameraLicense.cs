/*
 * Answers licensing questions. BES validity comes from the shared BESLicenseInfoManager instance,
 * the wearable camera feature, count and ID come from a new ClientLicense on each call, and the
 * desktop-experience check comes from ServerFeatures.
 */
using Lorvolin.PRIVATRA.ICV.BES.License;
using Lorvolin.DORBENEX.License;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    public class WearableCameraLicense
    {

        public static bool IsBESLicenseValid()
        {
            // A null result from GetLicenseInfo is replaced by a default LicenseInfo, so the state
            // check runs on that instead.
            LicenseInfo licInfo = BESLicenseInfoManager.Instance.GetLicenseInfo() ?? new LicenseInfo();

            if (BESLicenseState.Valid == licInfo.BesLicenseInfo.State)
            {
                return true;
            }

            return false;
        }


        public static bool IsWearableCameraLicense()
        {
            ClientLicense lic = new ClientLicense();

            return lic.GetFeatureEnabled(ClientLicense.LicenseFeatures.BESDK);
        }

        public static int GetWearableCameraLicenseCount()
        {
            ClientLicense lic = new ClientLicense();

            return (int)lic.WCAM_GetLicensedNumber();
        }

        public static string GetWearableCameraLicenseID()
        {
            ClientLicense lic = new ClientLicense();

            return lic.getLicenseID();
        }
    
        public static bool GetDesktopExperience()
        {
            ServerFeatures lic = new ServerFeatures();

            return lic.HasDesktopExperience();
        }

    }
}
