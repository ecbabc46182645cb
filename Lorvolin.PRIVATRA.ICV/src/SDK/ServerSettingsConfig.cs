/*
 * Maps the ServerSettings section of a WCAM document, made of DNS, NTP, BES and BESS, to objects
 * for XmlSerializer. Every value except the BESS id is kept as a string, so addresses are neither
 * parsed nor checked on the way in or out. Missing elements leave null fields, and null fields are
 * omitted when written back.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("WCAM")]
    public class ServerSettingsConfig {

        [System.Xml.Serialization.XmlElementAttribute("ServerSettings")]
        public ServerSettingsElement ServerSettings;

        public class ServerSettingsElement
        {

            [System.Xml.Serialization.XmlElementAttribute("DNS")]
            public DNSElement DNS;

            [System.Xml.Serialization.XmlElementAttribute("NTP")]
            public NTPElement NTP;

            [System.Xml.Serialization.XmlElementAttribute("BES")]
            public BESElement BES;

            [System.Xml.Serialization.XmlElementAttribute("BESS")]
            public BESSElement BESS;

            public class DNSElement {
                /// <summary>
                /// sw and mode are attributes on DNS, while Primary and Secondary are child
                /// elements. All four are free text.
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string sw;

                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string mode;

                [System.Xml.Serialization.XmlElementAttribute("Primary")]
                public string Primary;

                [System.Xml.Serialization.XmlElementAttribute("Secondary")]
                public string Secondary;
            }

            /// <summary>
            /// NTP carries a single IP string and nothing else.
            /// </summary>
            public class NTPElement {
                [System.Xml.Serialization.XmlElementAttribute("IP")]
                public string IP;
            }

            public class BESElement {
                [System.Xml.Serialization.XmlElementAttribute("BEScanEnable")]
                public BEScanEnableElement BEScanEnable;

                /// <summary>
                /// IP here is an array of Start/End pairs, bound to repeated IP elements directly
                /// under BES with no wrapper. Items keep document order.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("IP")]
                public BESIPElement[] IP;

                /// <summary>
                /// BEScanEnable holds only the sw attribute, kept as text.
                /// </summary>
                public class BEScanEnableElement {
                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string sw;
                }

                public class BESIPElement {
                    [System.Xml.Serialization.XmlElementAttribute("Start")]
                    public string Start;

                    [System.Xml.Serialization.XmlElementAttribute("End")]
                    public string End;
                }
            }

            public class BESSElement {
                /// <summary>
                /// Under BESS the IP element name is reused with a different shape. Each IP element
                /// has an int id attribute and holds the address as text content, so &lt;IP
                /// id="2"&gt;a&lt;/IP&gt; reads as id 2 and value "a". A non-integer id makes
                /// deserialization throw.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("IP")]
                public BESSIPElement[] IP;

                public class BESSIPElement {
                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public int id;

                    [System.Xml.Serialization.XmlTextAttribute()]
                    public string value;
                }
            }
        }
    }
}
