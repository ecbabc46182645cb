/*
 * Keeps network settings for a fixed number of ports, three by default. Each port is a Network
 * object holding address strings, a priority and a DHCP setting. The constructor fills every slot
 * with an empty Network. GetPortInfo and SetPortInfo give bounds-checked access by port number,
 * and IsEqual compares two whole sets port by port. Two HTTP port numbers are kept beside the port
 * array and receive their defaults again whenever an instance is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// ネットワーク情報
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class NetworkInfo
    {
        /// <summary>
        /// ポート
        /// </summary>
        [Serializable()]
		[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class Network
        {
            public String IPAddress
            {
                get { return ipAddress; }
                // Every string setter turns null into an empty string. Together with the
                // empty-string initializers, this keeps these fields from being null, so IsEqual
                // can compare them with != without extra null handling.
                set { ipAddress = (value == null) ? "" : value; }
            }

            public String SubnetMask
            {
                get { return subnetMask; }
                set { subnetMask = (value == null) ? "" : value; }
            }

            public String DefaultGateway
            {
                get { return defaultGateway; }
                set { defaultGateway = (value == null) ? "" : value; }
            }

            public String DNSServer
            {
                get { return dnsServer; }
                set { dnsServer = (value == null) ? "" : value; }
            }

            public String Priority
            {
                get { return priority; }
                set { priority = (value == null) ? "" : value; }
            }

            private String ipAddress = "";
            private String subnetMask = "";
            private String defaultGateway = "";
            private String dnsServer = "";
            private String priority = "";

            /// <summary>
            /// DHCPの有効・無効を設定する。
            /// </summary>
            public DHCPType DHCP { get { return dhcp; } set { dhcp = value; } }
            private DHCPType dhcp;

            /// <summary>
            /// 設定の一致するか。
            /// </summary>
            /// <param name="net"></param>
            /// <returns></returns>
            public bool IsEqual(Network net)
            {
                // Compares all six settings by value, since string != compares contents. The first
                // difference returns false. net must not be null, or reading its fields throws
                // NullReferenceException.
                if (this.dhcp != net.dhcp)
                    return false;
                if (this.ipAddress != net.ipAddress)
                    return false;
                if (this.subnetMask != net.subnetMask)
                    return false;
                if (this.defaultGateway != net.defaultGateway)
                    return false;
                if (this.dnsServer != net.dnsServer)
                    return false;
                if (this.priority != net.priority)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// 登録できる数
        /// </summary>
        public int MaxPort
        {
            get { return maxPort; }
        }

        /// <summary>
        /// 登録できる数
        /// </summary>
        protected int maxPort = 3;


        /// <summary>
        /// ネットワーク設定のポート情報
        /// </summary>
        protected Network[] port;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NetworkInfo()
        {
            // The array is sized from MaxPort, which reads maxPort. The field initializer has
            // already set maxPort to 3 by the time this runs, so three Network objects are
            // created.
            port = new Network[MaxPort];
            for (int i = 0; i < port.Length; i++)
            {
                port[i] = new Network();
            }
        }

        /// <summary>
        /// ポート情報を取得する。
        /// </summary>
        /// <param name="portNo"></param>
        /// <returns></returns>
        public Network GetPortInfo(int portNo)
        {
            // Returns null for an out-of-range port. Otherwise it returns the stored object
            // itself, so changes made to it change this NetworkInfo.
            if (portNo < 0 || portNo >= port.Length)
                return null;
            return port[portNo];
        }

        /// <summary>
        /// ポート情報を設定する。
        /// </summary>
        /// <param name="portNo"></param>
        /// <param name="network"></param>
        /// <returns></returns>
        public bool SetPortInfo(int portNo, Network network)
        {
            if (portNo < 0 || portNo >= port.Length)
                return false;
            // Stores the caller's object itself rather than a copy, so later edits to it show up
            // through GetPortInfo.
            port[portNo] = network;
            return true;
        }
        /// <summary>
        /// 設定の一致するか。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool IsEqual(NetworkInfo info)
        {
            // Loops up to this.MaxPort and calls IsEqual on this side's port. If info has fewer
            // ports, its GetPortInfo returns null and the port comparison throws. The first port
            // that does not match ends the loop with false.
            for (int portNo = 0; portNo < this.MaxPort; portNo++)
            {
                if (this.GetPortInfo(portNo).IsEqual(info.GetPortInfo(portNo)) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 映像ポート番号
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private int _httpPortMedia = 80;
        /// <summary>
        /// OptionalField lets data serialized before these fields existed still load. Field
        /// initializers do not run during deserialization, so the defaults 80 and 81 are set first.
        /// </summary>
        public int HTTPPortMedia { get { return _httpPortMedia; } set { _httpPortMedia = value; } }

        /// <summary>
        /// 操作ポート番号
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private int _httpPortRAM = 81;
        public int HTTPPortRAM { get { return _httpPortRAM; } set { _httpPortRAM = value; } }

        /// <summary>
        /// Runs before the formatter fills in the fields. Stored values, when present, are written
        /// afterwards and replace 80 and 81.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _httpPortMedia = 80;
            _httpPortRAM = 81;
        }

    }
}
