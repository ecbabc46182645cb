using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>カメラハードウェア情報 (通信用)</summary>
    [Serializable]
    public struct CameraHardwareInfoNT
    {
        public Int32? port;
        public String cameraModel;
        public String fw1Version;
        public String fw2Version;
        public String fw1Filename;
        public String fw2Filename;

        /// <param name="p">ポート</param>
        /// <param name="s">カメラモデル、FW1資産コード、FW2資産コード、FW1ファイル名、FW2ファイル名（この順）</param>
        public CameraHardwareInfoNT(Int32? p, string[] s)
        {
            port = p;
            cameraModel = s[0];
            fw1Version = s[1];
            fw2Version = s[2];
            fw1Filename = s[3];
            fw2Filename = s[4];
        }
    }
}
