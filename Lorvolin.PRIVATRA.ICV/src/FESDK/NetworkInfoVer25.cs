// @file NetworkInfoVer25.cs
// @brief ネットワーク情報ver25クラスを定義する。
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// ネットワーク情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class NetworkInfoVer25 : NetworkInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>
        /// ポート数を Ver23 で変更
        /// WLAN2 利用/未利用判定フラグを追加
        /// </remarks>
        public NetworkInfoVer25()
            : base()
        {
            // Assigned before the port array is sized from MaxPort.
            this.maxPort = 4;
            // The runtime type of this array is NetworkVer25[], so only NetworkVer25 instances can
            // be stored in it later. The loop below fills every slot so that each port carries its
            // own DHCP sub-entries.
            port = new NetworkVer25[MaxPort];
            // WLAN2 counts as unused until a caller sets the flag.
            _isSettedWLAN2 = false;
            for (int i = 0; i < port.Length; i++)
            {
                port[i] = new NetworkVer25();
            }
            // PDLAN and Bluetooth are non-null after construction, although their setters can
            // replace them with null.
            pdlan = new PDLANInfo();
            bluetooth = new BluetoothInfo();
        }

        private bool _isSettedWLAN2;
        /// <summary>
        /// WLAN2 利用/未利用判定フラグ
        /// </summary>
        public bool IsSettedWLAN2
        {
            get { return _isSettedWLAN2; }
            set { _isSettedWLAN2 = value; }
        }

        /// <summary>
        /// Extends one port entry with four DHCP sub-entries and a Selected value. Selected starts
        /// at 0.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        public class NetworkVer25 : NetworkInfo.Network
        {
            private int _selected;
            private const int MAX_DHCP = 4;
            private NetworkInfo.Network[] _dhcpPort;
            public NetworkVer25()
            {   // ver23 機能追加
                _dhcpPort = new NetworkInfo.Network[MAX_DHCP];
                for (int i = 0; i < MAX_DHCP; i++)
                {
                    // Each DHCP slot is a plain Network rather than a NetworkVer25, so building a
                    // port does not recurse.
                    _dhcpPort[i] = new Network();
                }
            }
            /// <summary>
            /// The setter takes an array of any length. GetMaxDHCP still reports 4 after a
            /// replacement of a different size.
            /// </summary>
            public NetworkInfo.Network[] DHCPPort
            {
                set { _dhcpPort = value; }
                get { return _dhcpPort; }
            }
            /// <summary>
            /// Returns the constant, not the current length of DHCPPort.
            /// </summary>
            public int GetMaxDHCP() { return MAX_DHCP; }
            /// <summary>
            /// Stored as given, with no check against the size of DHCPPort.
            /// </summary>
            public int Selected
            {
                get
                {
                    return _selected;
                }
                set
                {
                    _selected = value;
                }
            }
        }

        /// <summary>
        /// PDLAN情報 (Ver23仕様)
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class PDLANInfo
        {
            /// <summary>
            /// アドレス情報
            /// </summary>
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class AddrValue
            {
                private string ipAddress = "";
                public string IPAddress
                {
                    // Null is turned into "", so IPAddress, SubnetMask and DefaultGateway never
                    // return null.
                    set { this.ipAddress = value == null ? "" : value; }
                    get { return this.ipAddress; }
                }

                private string subnetMask = "";
                public string SubnetMask
                {
                    set { this.subnetMask = value == null ? "" : value; }
                    get { return this.subnetMask; }
                }

                private string defaultGateway = "";
                public string DefaultGateway
                {
                    set { this.defaultGateway = value == null ? "" : value; }
                    get { return this.defaultGateway; }
                }
            }
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public PDLANInfo()
            {
                // maxDhcp is already 4 from its initializer when this runs, so four DHCP addresses
                // are created, plus the static and client ones, all holding empty strings.
                dhcpAddr = new AddrValue[maxDhcp];
                for (int i = 0; i < maxDhcp; i++)
                {
                    dhcpAddr[i] = new AddrValue();
                }
                staticAddr = new AddrValue();
                clientAddr = new AddrValue();
            }

            private DHCPType mode = DHCPType.Server;
            /// <summary>
            /// 動作モード 
            /// </summary>
            public DHCPType Mode
            {
                get { return mode; }
                set { mode = value; }
            }

            /// <summary>
            /// Starts at 1, whereas NetworkVer25.Selected starts at 0. Neither is range-checked.
            /// </summary>
            private int selectedDhcp = 1;
            public int SelectedDhcp
            {
                get { return selectedDhcp; }
                set { selectedDhcp = value; }
            }
            /// <summary>
            /// Read here only by the constructor to size dhcpAddr. Changing it afterwards does not
            /// resize the array.
            /// </summary>
            protected int maxDhcp = 4;

            private AddrValue[] dhcpAddr;
            public AddrValue[] DhcpAddr
            {
                get { return dhcpAddr; }
                set { dhcpAddr = value; }
            }
            private AddrValue staticAddr;
            /// <summary>
            /// 固定IPアドレス
            /// </summary>
            public AddrValue StaticAddr
            {
                get { return staticAddr; }
                set { staticAddr = value; }
            }
            private AddrValue clientAddr;
            /// <summary>
            /// 静的IPアドレス
            /// </summary>
            public AddrValue ClientAddr
            {
                get { return clientAddr; }
                set { clientAddr = value; }
            }
        }
        private PDLANInfo pdlan;
        /// <summary>
        /// PDLAN情報
        /// </summary>
        public PDLANInfo PDLAN
        {
            get { return pdlan; }
            set { pdlan = value; }
        }

        /// <summary>
        /// Bluetooth結果情報
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class BluetoothInfo
        {
            /// <summary>
            /// Starts as "", but unlike AddrValue the setter stores null as given.
            /// </summary>
            private string address = "";
            public string Address
            {
                set { this.address = value; }
                get { return this.address; }
            }
        }
        private BluetoothInfo bluetooth;
        public BluetoothInfo Bluetooth
        {
            get { return bluetooth; }
            set { bluetooth = value; }
        }
    }
}
