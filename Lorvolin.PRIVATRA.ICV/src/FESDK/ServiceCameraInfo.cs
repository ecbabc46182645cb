/*
 * Serializable record holding a camera's firmware version and IP address as plain strings, with no
 * checks. Both are null until assigned.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ServiceCameraInfo
    {
        /// <summary>
        /// ファームウェアバージョン
        /// </summary>
        private string _firmwareVersion;
        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; }
        }
        /// <summary>
        /// IPアドレス
        /// </summary>
        private string _ipAddress;
        /// <summary>
        /// Returns the Ip Address.
        /// </summary>
        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }
    }
}
