/*
 * Holds DirectionNo, read from an attribute on the element's own tag, plus dAngleH and dAngleV
 * child elements, all kept as unparsed strings.
 */
using System;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BFAngle
    {
        [XmlAttribute("DirectionNo")]
        public string DirectionNo { get; set; }
        [XmlElement("dAngleH")]
        public string dAngleH { get; set; }
        [XmlElement("dAngleV")]
        public string dAngleV { get; set; }
    }
}
