/*
 * Version pack for VPU firmware; its constructors give the info request, the version notice, and a
 * result with or without a version, all handled by UploadPackOfVersionUp.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>VPUファームウェア更新のパック</summary>
    [Serializable]
    public class UploadPackOfVPUFirmware : UploadPackOfVersionUp
    {
        public UploadPackOfVPUFirmware()
        {
        }

        public UploadPackOfVPUFirmware(UploadUpdateArgsOfVPUFirmwareForClient args)
            : base(args)
        {
        }

        public UploadPackOfVPUFirmware(ULErrorID result)
            : base(result)
        {
        }

        public UploadPackOfVPUFirmware(ULErrorID result, string version)
            : base(result, version)
        {
        }
    }
}
