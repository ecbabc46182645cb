using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラのファームウェア詳細情報
    /// </summary>
    [Serializable]
    public class CameraFirmDetailInfo
    {
        /// <summary>ポート番号</summary>
        public int port;
        /// <summary>FW1バージョン</summary>
        public string fw1Version;
        /// <summary>FW2バージョン</summary>
        public string fw2Version;
        /// <summary>シリアル番号</summary>
        public string serialNum;
        /// <summary>カメラ型式</summary>
        public string cameraModel;
        /// <summary>IPアドレス</summary>
        public string ipaddress;
        /// <summary>MACアドレス</summary>
        public string macaddress;
        /// <summary>FW1ファイル名</summary>
        public string fw1Filename;
        /// <summary>FW2ファイル名</summary>
        public string fw2Filename;
    }
}
