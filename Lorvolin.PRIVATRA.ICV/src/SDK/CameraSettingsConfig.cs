/*
 * Maps a WCAM XML document holding one CameraSettings element, with a single CH child, to objects
 * for XmlSerializer. Each public field binds to the element or attribute named in its attribute.
 * On read, anything absent stays null, or 0 for the two int fields. On write, null string fields
 * are left out.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System.Xml.Serialization;

    /// <summary>
    /// Every config class in this SDK folder uses the root name WCAM, so the root alone does not
    /// say which class fits. The caller chooses the type, and XmlSerializer by default skips child
    /// elements the chosen type does not declare.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("WCAM")]
    public class CameraSettingsConfig {

        [System.Xml.Serialization.XmlElementAttribute("CameraSettings")]
        public CameraSettingsElement CameraSettings;

        public class CameraSettingsElement {
            /// <summary>
            /// CH is a single object, not an array. Its id attribute is kept as raw text, so no
            /// numeric or range check is made on it.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute("CH")]
            public CHElement CH;

            public class CHElement {
                [System.Xml.Serialization.XmlAttributeAttribute()]
                public string id;

                /// <summary>
                /// AGC through NoiseReduction are plain strings, so any text the device sends is
                /// accepted and written back unchanged.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("AGC")]
                public string AGC;

                [System.Xml.Serialization.XmlElementAttribute("WideDynamicRange")]
                public string WideDynamicRange;

                [System.Xml.Serialization.XmlElementAttribute("BlackStretch")]
                public string BlackStretch;

                [System.Xml.Serialization.XmlElementAttribute("IR")]
                public string IR;

                [System.Xml.Serialization.XmlElementAttribute("Flickerless")]
                public string Flickerless;

                [System.Xml.Serialization.XmlElementAttribute("AE")]
                public string AE;

                [System.Xml.Serialization.XmlElementAttribute("NightView")]
                public string NightView;

                [System.Xml.Serialization.XmlElementAttribute("WhiteBalance")]
                public string WhiteBalance;

                [System.Xml.Serialization.XmlElementAttribute("NoiseReduction")]
                public string NoiseReduction;

                /// <summary>
                /// Sharpness and Brightness are int. Text that does not parse as an integer makes
                /// deserialization throw InvalidOperationException. Both are always emitted on
                /// write, even when 0, unlike the string fields.
                /// </summary>
                [System.Xml.Serialization.XmlElementAttribute("Sharpness")]
                public int Sharpness;

                [System.Xml.Serialization.XmlElementAttribute("Brightness")]
                public int Brightness;
            }
        }
    }
}
