/*
 * Carries an SSD password and two nullable SSD slot statuses; SSDStatus gives each of its three
 * states a second name with the same number.
 */
using System;


namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    [Serializable][System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public struct HardwareStatusInfo {
        public string ssdPassword; // SSDPassword
        public SSDStatus? ssdStatus1; // SSD1 with E drive letter status
        public SSDStatus? ssdStatus2; // SSD2 with D drive letter status
    }

    [Serializable][System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public enum SSDStatus {
        /// <summary>
        /// Numbered 0, 1 and 2; each alias below equals its partner, so Unconnected == Available.
        /// </summary>
        Available,
        NotAvailable,
        NotInserted,
        // FE(FESDK BECommunication)での呼び名
        Unconnected = Available,
        Inaccessibility = NotAvailable,
        Nonpresence = NotInserted
    }
}
