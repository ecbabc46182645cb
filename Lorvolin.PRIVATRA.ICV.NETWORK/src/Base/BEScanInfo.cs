using System;


namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region BEScanStruct
    /// <summary>
    /// These attributes keep field and constant names from being renamed or folded, so serialized
    /// instances keep matching field names.
    /// </summary>
    [Serializable][System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    /// <summary>BEScanInfo</summary>
    public struct BEScanInfo {
        /// <summary>Type FE</summary>
        public const string typeFE = "FrontEnd";
        /// <summary>Type VPU</summary>
        public const string typeVPU = "VPU";

        /// <summary>Get BE Type</summary>
        public string type;
        /// <summary>Get BE Version </summary>
        public string version;
        /// <summary>Get BE IP Address</summary>
        public string ipaddress;
        /// <summary>Get BE Serial No </summary>
        public string vpuSerialNo;
        /// <summary>Get BE VehicleID </summary>
        public string vpuVehicleId;
        /// <summary>Get BE MAC Address</summary>
        public string vpuMacaddress;

    }
    #endregion
}
