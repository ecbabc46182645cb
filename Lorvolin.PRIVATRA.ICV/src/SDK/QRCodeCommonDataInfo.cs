/*
 * Describes, as nested classes, an XML document rooted at WCAM. Its LoginInfo holds a Login
 * carrying an officer record, a list of numbered fields and an officer password. The Xml
 * attributes set XmlSerializer's element and attribute names, while DataContract and DataMember
 * make the same object graph usable with DataContractSerializer under the C# property names.
 * ProcUser and FieldQRCode.Title carry XmlIgnore, so they travel only in the data-contract form
 * and are left unset when XML is read.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// QRコードビューの設定情報を表すクラスです。
    /// </summary>
    [DataContract,
      Obfuscation(Feature = "-rename", Exclude = false),
    XmlRoot("WCAM")]
    public class WCAMQRCode
    {
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("LoginInfo")]
        public LoginInfoQRCode LoginInfo { get; set; }
    }

    /// <summary>
    /// QRコードビューの設定情報を表すクラスです。
    /// </summary>
    [DataContract,
      Obfuscation(Feature = "-rename", Exclude = false)]
    public class LoginInfoQRCode
    {
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("Login")]
        public LoginQRCode Login { get; set; }
    }

    /// <summary>
    /// QRコードビューの設定情報を表すクラスです。
    /// </summary>
    [DataContract,
      Obfuscation(Feature = "-rename", Exclude = false)]
    public class LoginQRCode
    {
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("Officers")]
        public OfficersQRCode Officers { get; set; }

        /// <summary>
        /// Because XmlElement is placed on a list, XmlSerializer writes each entry as its own Field
        /// element directly under Login, with no wrapping element, and reads every Field element
        /// back into this list.
        /// </summary>
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("Field")]
        public List<FieldQRCode> Field { get; set; }

        /// <summary>
        /// The element name contains a hyphen, which XML allows, so the property name and the
        /// element name differ.
        /// </summary>
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("Officer-Password")]
        public OfficerPasswordQRCode OfficerPassword { get; set; }

        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlIgnore]
        public string ProcUser { get; set; }
    }

    /// <summary>
    /// QRコードビューの設定情報を表すクラスです。
    /// </summary>
    [DataContract,
      Obfuscation(Feature = "-rename", Exclude = false)]
    public class OfficersQRCode
    {
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("Officer")]
        public OfficerQRCode Officer { get; set; }
    }

    /// <summary>
    /// QRコードビューの設定情報を表すクラスです。
    /// </summary>
    [DataContract,
      Obfuscation(Feature = "-rename", Exclude = false)]
    public class OfficerQRCode
    {
        /// <summary>
        /// Mapped to an id attribute on Officer rather than a child element. XmlSerializer converts
        /// it to and from text as an int, so a non-numeric id makes deserialization fail.
        /// </summary>
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlAttribute("id")]
        public int Id { get; set; }

        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("First")]
        public string First { get; set; }

        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("Middle")]
        public string Middle { get; set; }

        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("Last")]
        public string Last { get; set; }

        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlElement("O-ID")]
        public string OfficerId { get; set; }
    }

    /// <summary>
    /// QRコードビューの設定情報を表すクラスです。
    /// </summary>
    [DataContract,
      Obfuscation(Feature = "-rename", Exclude = false)]
    public class FieldQRCode
    {
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlAttribute("id")]
        public int Id { get; set; }

        /// <summary>
        /// XmlText makes this value the text content of its Field element, alongside the id
        /// attribute.
        /// </summary>
        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlText]
        public string Value { get; set; }

        [DataMember,
        Obfuscation(Feature = "-rename", Exclude = false),
        XmlIgnore]
        public string Title { get; set; }
    }

    [DataContract,
      Obfuscation(Feature = "-rename", Exclude = false)]
    public class OfficerPasswordQRCode
    {
        /// <summary>
        /// The password is the text content of the Officer-Password element; this class maps no
        /// attributes.
        /// </summary>
        [DataMember,
          Obfuscation(Feature = "-rename", Exclude = false),
          XmlText]
        public string Value { get; set; }
    }
}
