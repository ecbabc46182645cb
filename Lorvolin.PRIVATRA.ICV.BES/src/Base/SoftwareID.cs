namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Software kinds registered and released through the machine settings (DB column SoftID).
    /// </summary>
    public enum SoftwareID
    {
        Nothing = 0,
        BEOperate = 1,
        BEAdmin = 2,
        FE = 3,
        CP = 4,
        VPU_FE = 5,
        VPU_BE = 6,
        VPUFirmware = 10,
        VPUFirmware25 = 11,
        VPUFirmware40 = 12,
        VPUConfig = 20,
        VPUConfig19 = 21,
        VPUConfig25 = 22,
        VPUConfig40 = 23,
        BWCFirmware = 30,
        BWCFirmware30 = 31,
        BWCFirmware40 = 32,
        BWCConfig = 40,
        BWCConfig30 = 41,
        BWCConfig40 = 42,
        CameraWVVC30FW1 = 50,
        CameraWVVC30FW2 = 51,
        CameraWVVC31FW1 = 52,
        CameraWVVC32FW1 = 53,
        CameraWVVC35FW1 = 54,
        /// <summary>Search condition only: every camera firmware ID.</summary>
        CameraFirmwareAll = 99
    }
}
