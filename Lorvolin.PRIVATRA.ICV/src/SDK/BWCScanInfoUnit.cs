/*
 * Stores one scanned device's IP address, serial and camera ID. They are set by the constructor
 * and are read-only outside it. Display text is derived from serial and camera ID.
 */
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [DataContract]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BWCScanInfoUnit
    {

        public BWCScanInfoUnit(string ipAddress, string serial, string cameraID)
        {
            IPAddress = ipAddress;
            Serial = serial;
            CameraID = cameraID;
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [DataMember]
        public string IPAddress { get; private set; }

        /// <summary>
        /// 本体シリアル
        /// </summary>
        [DataMember]
        public string Serial { get; private set; }

        /// <summary>
        /// カメラID
        /// </summary>
        [DataMember]
        public string CameraID { get; private set; }

        /// <summary>
        /// シリアルとカメラIDを合わせ込んだテキスト
        /// </summary>
        public string SerialText
        {
            // Serial "A1" with camera ID "C7" gives "A1 / C7"; a null or empty camera ID gives
            // just "A1".
            get { return string.IsNullOrEmpty(CameraID) ? Serial : Serial + " / " + CameraID; }
        }

        public string SerialTextShort
        {
            // Text over 30 characters is cut to its first 30 plus "...", 33 in all.
            get { return SerialText.Length <= 30 ? SerialText : SerialText.Substring(0, 30) + "..."; }
        }

        /// <summary>
        /// Lists and string conversions show the same text as SerialText.
        /// </summary>
        public override string ToString()
        {
            return SerialText;
        }

    }
}
