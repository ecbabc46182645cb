using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>機器情報 (サーバとの送受信用)</summary>
    [Serializable]
    public struct HardwareInfo
    {
        /// <summary>機器種別 ("VPU", "FrontEnd", "ControlPanel", ...)</summary>
        public string type;
        public string name;
        public string macaddress;
        public string macaddress2;
        public string ipaddress;
        public string version;
        public string appName;
        public string appVer;
        public string serialNo;
        public string modelname;
        public string recorderVersion;
        public string sdctrlVersion;
        public string microconVersion;
        public string ctrlpanelVersion;
        public string biosCreateDate;
        public string officer1;
        public string officer2;
        public string field1;
        public string field2;
        public string field3;
        public string field4;
        public string field5;
        public string cameraId;
        public DateTime? lastUploadDateTime;
        /// <summary>カメラ毎ハードウェア情報</summary>
        public CameraHardwareInfoNT[] cameraHardwareInfo;
        /// <summary>旧形式レコーダーの情報</summary>
        public HardwareInfo_Legacy hardware_legacy;
        /// <summary>FE: 1 when the request names the VPU configuration file of a Ver19 or later VPU, else 0; null from callers that do not say.</summary>
        public int? option;
        /// <summary>BWC: names, default values and states of free fields 1 to 5.</summary>
        public string fieldName1, fieldName2, fieldName3, fieldName4, fieldName5;
        public string fieldDefault1, fieldDefault2, fieldDefault3, fieldDefault4, fieldDefault5;
        public string fieldState1, fieldState2, fieldState3, fieldState4, fieldState5;

        public HardwareInfo(string type, string macaddress)
            : this(type, null, macaddress)
        {
        }

        public HardwareInfo(string type, string name, string macaddress)
        {
            this.type = type;
            this.name = name;
            this.macaddress = macaddress;
        }
    }
}
