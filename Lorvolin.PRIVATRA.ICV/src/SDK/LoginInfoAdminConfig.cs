/*
 * Maps a WCAM document whose LoginInfo/Login element carries administrator details, repeated
 * Admin-Field entries and an Admin-Password, to objects for XmlSerializer. Each nested class
 * matches one XML level, so the object path LoginInfo.Login.Administrator.Admin follows the
 * document's nesting. An element missing from the input leaves its field null, and null fields are
 * omitted when written back.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("WCAM")]
    public class LoginInfoAdminConfig {

        [System.Xml.Serialization.XmlElementAttribute("LoginInfo")]
        public LoginInfoElement LoginInfo;

        public class LoginInfoElement {

            [System.Xml.Serialization.XmlElementAttribute("Login")]
            public LoginElement Login;

            public class LoginElement {

                /// <summary>
                /// An XmlAttribute with no name takes the field's name, so this binds the attribute
                /// spelled exactly ts on Login, case included. It is kept as raw text.
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string ts;

                [System.Xml.Serialization.XmlElementAttribute("Administrator")]
                public AdministratorElement Administrator;

                /// <summary>
                /// XmlElement on an array binds each repeated Admin-Field element directly under
                /// Login, with no wrapping element. The items keep their document order.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("Admin-Field")]
                public AdminFieldElement[] AdminFields;

                /// <summary>
                /// The password travels as a plain string element, both read and written exactly as
                /// held.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("Admin-Password")]
                public string AdminPassword;

                public class AdministratorElement {
                    [System.Xml.Serialization.XmlElementAttribute("Admin")]
                    public AdminElement Admin;

                    public class AdminElement {
                        [System.Xml.Serialization.XmlAttributeAttribute()]
                        public string id;

                        [System.Xml.Serialization.XmlElementAttribute("First")]
                        public string First;

                        [System.Xml.Serialization.XmlElementAttribute("Middle")]
                        public string Middle;

                        [System.Xml.Serialization.XmlElementAttribute("Last")]
                        public string Last;

                        /// <summary>
                        /// XML names such as O-ID and Admin-Field contain hyphens, which C#
                        /// identifiers cannot. The attribute carries the XML spelling while the
                        /// field name drops the hyphen.
                        /// </summary>
                        [System.Xml.Serialization.XmlElementAttribute("O-ID")]
                        public string OID;
                    }
                }

                public class AdminFieldElement
                {
                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string id;

                    /// <summary>
                    /// XmlText binds the element's text content, so &lt;Admin-Field
                    /// id="a"&gt;b&lt;/Admin-Field&gt; reads as id "a" and value "b".
                    /// </summary>
                    [System.Xml.Serialization.XmlTextAttribute()]
                    public string value;
                }
            }
        }
    }
}
