/*
 * Holds five string values that XmlSerializer maps to child elements of the same names, so this
 * object can be read from or written to XML.
 */
using System;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class AVVOSDSetting
    {
        /// <summary>
        /// Values stay unparsed text, and an absent element leaves its property null.
        /// </summary>
        [XmlElement("DateAndTime")]
        public string DateAndTime { get; set; }
        [XmlElement("Trigger")]
        public string Trigger { get; set; }
        [XmlElement("VehicleIDAtArea")]
        public string VehicleIDAtArea { get; set; }
        [XmlElement("OfficerID")]
        public string OfficerID { get; set; }
        [XmlElement("CameraID")]
        public string CameraID { get; set; }
    }
}
