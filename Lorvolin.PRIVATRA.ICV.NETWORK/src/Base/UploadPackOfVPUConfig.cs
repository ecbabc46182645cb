/*
 * Version pack for VPU settings that also carries the hardware status and the SSD password flag.
 * The notice constructor copies both values from args, and the three-argument result constructor
 * sets only the flag. The other forms leave the status null and the flag false.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>VPU設定ファイル更新のパック (機器状態と SSD パスワード受信状態も運ぶ)</summary>
    [Serializable]
    public class UploadPackOfVPUConfig : UploadPackOfVersionUp
    {
        protected HardwareStatusInfo? statusInfo;
        protected bool ssdpwrcv;

        public UploadPackOfVPUConfig()
        {
        }

        public UploadPackOfVPUConfig(UploadUpdateArgsOfVPUConfigForClient args)
            : base(args)
        {
            this.statusInfo = args.HardwareStatus;
            this.ssdpwrcv = args.SSDPwRcv;
        }

        public UploadPackOfVPUConfig(ULErrorID result)
            : base(result)
        {
        }

        public UploadPackOfVPUConfig(ULErrorID result, string version)
            : base(result, version)
        {
        }

        /// <param name="ssdPwRcv">SSD パスワードを初めて受け取ったか</param>
        public UploadPackOfVPUConfig(ULErrorID result, string version, bool ssdPwRcv)
            : base(result, version)
        {
            // The hardware status stays null here; only the flag travels back with the result.
            this.ssdpwrcv = ssdPwRcv;
        }

        /// <summary>機器状態</summary>
        public HardwareStatusInfo? HardwareStatus
        {
            get { return statusInfo; }
        }

        /// <summary>SSD パスワード受信</summary>
        public bool SSDPwRcv
        {
            get { return ssdpwrcv; }
        }
    }
}
