/*
 * Maps the ProtocolSettings section of a WCAM document, made of EV, HTTP and BEScan groups, to
 * objects for XmlSerializer. Nearly every leaf is an int. Any such element whose text is not an
 * integer makes deserialization throw InvalidOperationException, and one that is absent reads as
 * 0. On write every int leaf is emitted even when 0, while null object fields are left out.
 * Classes nest as the XML does, so the EV UDP port for Wireless-LAN is reached as
 * ProtocolSettings.EV.EVPort.WirelessLAN.UDP.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("WCAM")]
    public class ProtocolSettingsConfig {

        [System.Xml.Serialization.XmlElementAttribute("ProtocolSettings")]
        public ProtocolSettingsElement ProtocolSettings;

        public class ProtocolSettingsElement {

            [System.Xml.Serialization.XmlElementAttribute("EV")]
            public EVElement EV;

            [System.Xml.Serialization.XmlElementAttribute("HTTP")]
            public HTTPElement HTTP;

            [System.Xml.Serialization.XmlElementAttribute("BEScan")]
            public BEScanElement BEScan;

            public class EVElement {
                [System.Xml.Serialization.XmlElementAttribute("EVPort")]
                public EVPortElement EVPort;

                /// <summary>
                /// WAliveTime and W2AliveTime sit directly under EV beside EVPort and are read as
                /// whole numbers.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("WAliveTime")]
                public int WAliveTime;

                [System.Xml.Serialization.XmlElementAttribute("W2AliveTime")]
                public int W2AliveTime;

                public class EVPortElement
                {
                    /// <summary>
                    /// Each port group has its own class. Wireless-LAN and AP-LAN share the UDP/TCP
                    /// shape but are distinct types, so a change to one does not carry to the
                    /// other. Wireless-LAN2 carries UDPfromVPU and UDPtoVPU instead.
                    /// </summary>
                    [System.Xml.Serialization.XmlElementAttribute("Wireless-LAN")]
                    public WirelessLANElement WirelessLAN;

                    [System.Xml.Serialization.XmlElementAttribute("Wireless-LAN2")]
                    public WirelessLAN2Element WirelessLAN2;

                    [System.Xml.Serialization.XmlElementAttribute("AP-LAN")]
                    public APLANElement APLAN;

                    /// <summary>
                    /// Being nested inside EVPortElement, this is a different type from the
                    /// WirelessLANElement in NetworkSettingsConfig, despite the shared name.
                    /// </summary>
                    public class WirelessLANElement
                    {
                        [System.Xml.Serialization.XmlElementAttribute("UDP")]
                        public int UDP;

                        [System.Xml.Serialization.XmlElementAttribute("TCP")]
                        public int TCP;
                    }

                    public class WirelessLAN2Element
                    {
                        /// <summary>
                        /// The two VPU ports are separate int children of Wireless-LAN2. Each reads
                        /// as 0 when absent.
                        /// </summary>
                        [System.Xml.Serialization.XmlElementAttribute("UDPfromVPU")]
                        public int UDPfromVPU;

                        [System.Xml.Serialization.XmlElementAttribute("UDPtoVPU")]
                        public int UDPtoVPU;
                    }

                    public class APLANElement
                    {
                        [System.Xml.Serialization.XmlElementAttribute("UDP")]
                        public int UDP;

                        [System.Xml.Serialization.XmlElementAttribute("TCP")]
                        public int TCP;
                    }
                }
            }

            public class HTTPElement {
                /// <summary>
                /// HTTP groups two port objects, a session object and three int children:
                /// HTTPKeepAlive, HTTPBufferSize and HTTPSessionNum.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("HTTPPort")]
                public HTTPPortElement HTTPPort;

                [System.Xml.Serialization.XmlElementAttribute("HTTPSPort")]
                public HTTPSPortElement HTTPSPort;

                [System.Xml.Serialization.XmlElementAttribute("HTTPSession")]
                public HTTPSessionElement HTTPSession;

                [System.Xml.Serialization.XmlElementAttribute("HTTPKeepAlive")]
                public int HTTPKeepAlive;

                [System.Xml.Serialization.XmlElementAttribute("HTTPBufferSize")]
                public int HTTPBufferSize;

                [System.Xml.Serialization.XmlElementAttribute("HTTPSessionNum")]
                public int HTTPSessionNum;

                /// <summary>
                /// HTTPPortElement and HTTPSPortElement have identical Media and RAM int fields but
                /// are separate types, so each can change without affecting the other.
                /// </summary>
                public class HTTPPortElement {
                    [System.Xml.Serialization.XmlElementAttribute("Media")]
                    public int Media;

                    [System.Xml.Serialization.XmlElementAttribute("RAM")]
                    public int RAM;
                }

                public class HTTPSPortElement {
                    [System.Xml.Serialization.XmlElementAttribute("Media")]
                    public int Media;

                    [System.Xml.Serialization.XmlElementAttribute("RAM")]
                    public int RAM;
                }

                public class HTTPSessionElement
                {
                    /// <summary>
                    /// sw is a string attribute of HTTPSession. It stays null when absent and is
                    /// then omitted on write.
                    /// </summary>
                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string sw;
                }
            }

            public class BEScanElement
            {
                /// <summary>
                /// BEScanPort and BEScanPeriod each hold Upload-LAN and Wireless-LAN int children.
                /// The hyphenated XML names map to the UploadLAN and WirelessLAN fields.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("BEScanPort")]
                public BEScanPortElement BEScanPort;

                [System.Xml.Serialization.XmlElementAttribute("BEScanPeriod")]
                public BEScanPeriodElement BEScanPeriod;

                public class BEScanPortElement
                {
                    [System.Xml.Serialization.XmlElementAttribute("Upload-LAN")]
                    public int UploadLAN;

                    /// <summary>
                    /// Here WirelessLAN is an int leaf, unlike the element-typed WirelessLAN under
                    /// EVPortElement.
                    /// </summary>
                    [System.Xml.Serialization.XmlElementAttribute("Wireless-LAN")]
                    public int WirelessLAN;
                }

                public class BEScanPeriodElement
                {
                    [System.Xml.Serialization.XmlElementAttribute("Upload-LAN")]
                    public int UploadLAN;

                    [System.Xml.Serialization.XmlElementAttribute("Wireless-LAN")]
                    public int WirelessLAN;
                }
            }
        }
    }
}
