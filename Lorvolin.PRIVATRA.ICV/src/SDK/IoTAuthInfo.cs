/*
 * Defines two ID and password shapes that differ only in their XML root names, BwcFEAuth and
 * VpuFEAuth. Both serialize their members as ID and PW elements or data members, and neither
 * encodes or decodes the strings.
 */
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [DataContract]
    [XmlRoot("BwcFEAuth")]
    public class BwcFEAuthInfo
    {
        /// <summary>
        /// XmlElement fixes the XML names to ID and PW, so renaming these properties does not
        /// change the XML output.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] [XmlElement("ID")] public string _authID { get; set; }
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] [XmlElement("PW")] public string _authPW { get; set; }
    }

    [Obfuscation(Feature = "-rename", Exclude = false)]
    [DataContract]
    [XmlRoot("VpuFEAuth")]
    public class VpuFEAuthInfo
    {
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] [XmlElement("ID")] public string _authID { get; set; }
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] [XmlElement("PW")] public string _authPW { get; set; }
    }
}
