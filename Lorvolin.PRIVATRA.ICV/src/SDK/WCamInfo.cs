using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// カメラのステータス情報
    /// </summary>
    [DataContract]
    public class WCamInfo
    {
        /// <summary>MACAddress</summary>
        [DataMember]
        public string macAddress;
        /// <summary>カメラ名</summary>
        [DataMember]
        public string cameraName;
        /// <summary>カメラのSerial No</summary>
        [DataMember]
        public string serial;
        /// <summary>IPアドレス</summary>
        [DataMember]
        public string ipAddress;
        /// <summary>最後のアップロード日(YYYYMMDD)</summary>
        [DataMember]
        public string lastUploadDate;
        /// <summary>記録可能残り時間</summary>
        [DataMember]
        public string remain;
        /// <summary>誰と共有中か  指定なし:なし 対象者:対象者　対象者以外:対象者以外　全員:全員</summary>
        /// <see cref="Lorvolin.PRIVATRA.ICV.SDK.WCamShareMode"/>
        [DataMember]
        public string shared;
        /// <summary>共有対象となっている警察官のID</summary>
        [DataMember]
        public string officerId;
        /// <summary>カメラソフトウェアバージョン</summary>
        [DataMember]
        public string version;
        /// <summary>カメラステータス</summary>
        /// <see cref="Lorvolin.PRIVATRA.ICV.SDK.GsmDiagStatusCd"/>
        [DataMember]
        public string status;
        /// <summary>portNo</summary>
        [DataMember]
        public int port;
    }
}
