using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>カメラファーム更新結果</summary>
    [Serializable]
    public class CameraFirmwareResult
    {
        public string cameraModel;
        public int CameraSoftwareID;
        public string CameraVersion;
        public ULErrorID Result;
    }
}
