/*
 * Maps a WirelessSettings section shaped like the one in WirelessSettingsConfig but with a third
 * station block, and an AP block that adds Band and ChanList50, for use with XmlSerializer. Its
 * types are declared anew, so objects of this class and of WirelessSettingsConfig cannot be
 * assigned to one another. Because both roots are named WCAM, the caller picks which class to
 * deserialize with. Reading a document without Station3, Band or ChanList50 leaves those fields
 * null, and XmlSerializer by default skips elements a class does not declare.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("WCAM")]
    public class WirelessSettingsConfig30 {
        [System.Xml.Serialization.XmlElementAttribute("WirelessSettings")]
        public WirelessSettingsElement WirelessSettings;

        public class WirelessSettingsElement {

            /// <summary>
            /// Station1 keeps the Link2VPU SSID/Key pair, while Station2 and Station3 have only
            /// priority and AP-Conf entries.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute("Station1")]
            public Station1Element Station1;

            [System.Xml.Serialization.XmlElementAttribute("Station2")]
            public Station2Element Station2;

            /// <summary>
            /// Station3 has the same shape as Station2 but is its own type. Repeated AP-Conf
            /// children directly under it fill APConf in document order.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute("Station3")]
            public Station3Element Station3;

            [System.Xml.Serialization.XmlElementAttribute("AP")]
            public APElement AP;
            public class Station1Element {
                [System.Xml.Serialization.XmlElementAttribute("Link2VPU")]
                public Link2VPUElement Link2VPU;

                /// <summary>
                /// AP-Conf items under every station share APConfElement, whose id and Index ints
                /// throw on non-integer text and read as 0 when absent.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("AP-Conf")]
                public APConfElement[] APConf;

                /// <summary>
                /// priority is an attribute kept as text. Nothing here compares the priorities of
                /// the three stations.
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string priority;

                public class Link2VPUElement {
                    [System.Xml.Serialization.XmlElementAttribute("SSID")]
                    public string SSID;

                    [System.Xml.Serialization.XmlElementAttribute("Key")]
                    public string Key;
                    }
                }

            public class Station2Element {
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string priority;

                [System.Xml.Serialization.XmlElementAttribute("AP-Conf")]
                public APConfElement[] APConf;
                }

            public class Station3Element
            {
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string priority;

                [System.Xml.Serialization.XmlElementAttribute("AP-Conf")]
                public APConfElement[] APConf;
            }

            public class APElement {
                /// <summary>
                /// sw is an attribute on AP; the other members are child elements or nested channel
                /// lists.
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string sw;

                [System.Xml.Serialization.XmlElementAttribute("Protocol")]
                public string Protocol;

                [System.Xml.Serialization.XmlElementAttribute("SSID")]
                public string SSID;

                [System.Xml.Serialization.XmlElementAttribute("PSK")]
                public string PSK;

                /// <summary>
                /// Band is a plain string. Nothing in this class links its value to whether
                /// ChanList24 or ChanList50 applies.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("Band")]
                public string Band;

                [System.Xml.Serialization.XmlElementAttribute("Channel")]
                public string Channel;

                /// <summary>
                /// ChanList24 and ChanList50 are separate optional elements. Either, both or
                /// neither may be present, and a missing one stays null and is omitted on write.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("ChanList24")]
                public ChanList24Element ChanList24;

                [System.Xml.Serialization.XmlElementAttribute("ChanList50")]
                public ChanList50Element ChanList50;

                [System.Xml.Serialization.XmlElementAttribute("BroadcastSSID")]
                public string BroadcastSSID;

                [System.Xml.Serialization.XmlElementAttribute("Country")]
                public string Country;

                public class ChanList24Element {
                    /// <summary>
                    /// The same eleven ch1 to ch11 string attributes as the 2.4 list in
                    /// WirelessSettingsConfig, declared again as a separate type.
                    /// </summary>
                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch1;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch2;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch3;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch4;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch5;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch6;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch7;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch8;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch9;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch10;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch11;
                }

                public class ChanList50Element
                {
                    /// <summary>
                    /// ch149, ch153, ch157, ch161 and ch165 are five string attributes bound by
                    /// field name. Any that are absent read as null and are left out on write.
                    /// </summary>
                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch149;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch153;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch157;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch161;

                    [System.Xml.Serialization.XmlAttributeAttribute()]
                    public string ch165;
                }
            }

            public class APConfElement {
                /// <summary>
                /// id and Index are ints. An entry built in code without them serializes id="0" and
                /// Index 0, since int members are always written.
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public int id;

                /// <summary>
                /// sw, Security, SSID and Key are free text, passed through unchanged in both
                /// directions.
                /// </summary>
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string sw;

                [System.Xml.Serialization.XmlElementAttribute("Security")]
                public string Security;

                [System.Xml.Serialization.XmlElementAttribute("SSID")]
                public string SSID;

                [System.Xml.Serialization.XmlElementAttribute("Key")]
                public string Key;

                [System.Xml.Serialization.XmlElementAttribute("Index")]
                public int Index;
            }
        }
    }
}
