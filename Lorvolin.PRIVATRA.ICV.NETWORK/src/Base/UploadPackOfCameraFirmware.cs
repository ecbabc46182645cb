/*
 * Camera firmware update pack that covers the usual version pack cases and, when a result is built
 * from upload arguments, also carries the per-camera results in camUpdaterRslt.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>カメラファームウェア更新のパック (結果通知はカメラ毎の更新結果も運ぶ)</summary>
    [Serializable]
    public class UploadPackOfCameraFirmware : UploadPackOfVersionUp
    {
        /// <summary>カメラ毎の更新結果</summary>
        public List<CameraFirmwareResult> camUpdaterRslt = new List<CameraFirmwareResult>();

        public UploadPackOfCameraFirmware()
        {
        }

        public UploadPackOfCameraFirmware(UploadUpdateArgsOfCameraFirmwareForClient args)
            : base(args)
        {
        }

        public UploadPackOfCameraFirmware(ULErrorID result, string version)
            : base(result, version)
        {
        }

        /// <param name="args">カメラ毎の結果を持つ UploadUpdateForCam なら、その結果を運ぶ</param>
        public UploadPackOfCameraFirmware(ULErrorID result, ref FileUploadUpdateArgs args)
            : this(result, null, ref args)
        {
        }

        /// <param name="args">カメラ毎の結果を持つ UploadUpdateForCam なら、その結果を運ぶ</param>
        public UploadPackOfCameraFirmware(ULErrorID result, string version, ref FileUploadUpdateArgs args)
            : base(result, version)
        {
            // For any other FileUploadUpdateArgs type, as gives null and the list stays empty;
            // otherwise the camera results are appended to the list created by the field
            // initializer.
            UploadUpdateForCam cam = args as UploadUpdateForCam;
            if (null != cam)
            {
                this.camUpdaterRslt.AddRange(cam.camUpdateResult);
            }
        }
    }
}
