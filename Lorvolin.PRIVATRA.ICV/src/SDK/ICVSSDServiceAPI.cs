using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Commands for the SSD service, numbered by position starting at zero. The only command takes
    /// the encrypted SSD list plus the camera serial number and licence key. It returns the SSDs
    /// whose lock device information is not in the camera.
    /// </summary>
    public enum ICVSSDServiceAPI
    {
        /// <summary>
        /// Compare decrypt result with camera. and get SSD list which lock device info is not in camera
        /// </summary>
        /// <param>encrypt_ssd_list,camera_serialno,camera_license_key</param>
        /// <returns></returns>
        _GetUnlockFailedSSD
    }
}
