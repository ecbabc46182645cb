/*
 * Maps the NetworkSettings section of a WCAM document to objects for XmlSerializer: a mode-switch
 * element, repeated Wireless-LAN entries and one AP-LAN entry. Address data is shared through
 * StaticElement and AddrElement, used by both Wireless-LAN and AP-LAN, so a single IP/Mask/GW
 * shape serves every static address. DHCP addresses reuse that shape by subclassing it with an
 * added id. Missing elements leave fields null, and null fields are omitted on write.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("WCAM")]
    public class NetworkSettingsConfig {
        [System.Xml.Serialization.XmlElementAttribute("NetworkSettings")]
        public NetworkSettingsElement NetworkSettings;

        public class NetworkSettingsElement {

            [System.Xml.Serialization.XmlElementAttribute("WlanModeSwitch")]
            public WlanModeSwitchElement WlanModeSwitch;

            [System.Xml.Serialization.XmlElementAttribute("Wireless-LAN")]
            public WirelessLANElement[] WirelessLAN;

            [System.Xml.Serialization.XmlElementAttribute("AP-LAN")]
            public APLANElement APLAN;

            /// <summary>
            /// ST2, ST1, AP and OFF are attributes of WlanModeSwitch, each held as a raw string. An
            /// attribute absent from the element reads as null and is left out when written.
            /// </summary>
            public class WlanModeSwitchElement {
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string ST2;

                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string ST1;

                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string AP;

                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string OFF;
            }

            public class WirelessLANElement
            {
                /// <summary>
                /// id is an int attribute. A non-integer value makes deserialization throw, and an
                /// entry built in code without setting it is written as id="0".
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public int id;

                /// <summary>
                /// mode is kept as text. Nothing here ties its value to whether Static is present.
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string mode;

                [System.Xml.Serialization.XmlElementAttribute("Static")]
                public StaticElement Static;
            }
            public class APLANElement
            {
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string mode;

                /// <summary>
                /// DHCP is an array bound to repeated DHCP elements directly under AP-LAN. Each has
                /// its own selected attribute and its own list of Addr children.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("DHCP")]
                public DHCPElement[] DHCP;

                [System.Xml.Serialization.XmlElementAttribute("Static")]
                public StaticElement Static;

                public class DHCPElement
                {
                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string selected;

                    [System.Xml.Serialization.XmlElementAttribute("Addr")]
                    public DHCPAddrElement[] Addr;

                    /// <summary>
                    /// Inherits IP, Mask and GW from AddrElement, so a DHCP Addr element carries
                    /// those three children plus an integer id attribute. A Static Addr uses the
                    /// base type and has no id.
                    /// </summary>
                    public class DHCPAddrElement : AddrElement
                    {
                        [System.Xml.Serialization.XmlAttributeAttribute()]
                        public int id;
                    }
                }
            }
            public class StaticElement
            {
                [System.Xml.Serialization.XmlElementAttribute("Addr")]
                public AddrElement Addr;
            }
            /// <summary>
            /// IP, Mask and GW are plain strings, so no address format is checked when reading or
            /// writing.
            /// </summary>
            public class AddrElement
            {
                [System.Xml.Serialization.XmlElementAttribute("IP")]
                public string IP;

                [System.Xml.Serialization.XmlElementAttribute("Mask")]
                public string Mask;

                [System.Xml.Serialization.XmlElementAttribute("GW")]
                public string GW;
            }
        }
    }
}
