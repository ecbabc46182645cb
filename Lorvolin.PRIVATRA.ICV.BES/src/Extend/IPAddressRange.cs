namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Allow Address area structure
    /// </summary>
    public struct IPAddressRange
    {
        /// <summary>
        /// Allow Address start area
        /// </summary>
        private string start;

        /// <summary>
        /// Allow Address end area
        /// </summary>
        private string end;

        /// <summary>
        /// subnetmask
        /// </summary>
        private string netmask;

        /// <summary>
        /// Allow Address start area
        /// </summary>
        public string Start
        {
            set
            {
                start = value;
            }
            get
            {
                return start;
            }
        }

        /// <summary>
        /// Allow Address end area
        /// </summary>
        public string End
        {
            set
            {
                end = value;
            }
            get
            {
                return end;
            }
        }

        /// <summary>
        /// subnetmask
        /// </summary>
        public string NetMask
        {
            set
            {
                netmask = value;
            }
            get
            {
                return netmask;
            }
        }

        public IPAddressRange(string start, string end, string netmask)
        {
            this.start = start;
            this.end = end;
            this.netmask = netmask;
        }

        public IPAddressRange(string start, string end)
        {
            this.start = start;
            this.end = end;
            // With two arguments the mask defaults to a /24 netmask.
            this.netmask = "255.255.255.0";
        }

        /// <summary>
        /// Compares the three strings exactly, so differing text such as extra spaces or leading
        /// zeros counts as different even for the same address.
        /// </summary>
        public bool IsSame(IPAddressRange iplist)
        {
            if (this.start != iplist.Start) return false;
            if (this.End != iplist.End) return false;
            if (this.netmask != iplist.NetMask) return false;
            return true;
        }
    }
}
