/*
 * Decides whether a scanned BWC device should be queued for upload, and whether connection and
 * upload counts are within configured limits. Two static tables feed these decisions: connection
 * rows keyed by IP address and offload rule rows keyed by serial number, filled by callers through
 * the Add methods and read back as copies. JudgeEnqueueTarget runs a chain of checks: unknown
 * device, a one-time force flag, the periodic interval, offload deadlines built from the recorded
 * times, and finally the minimum gap between scans. When the last check refuses a scan, it records
 * the scan time. Init loads the four thresholds through BesUtil and empties both tables; a
 * BEScanIntervalThreshold of 0 disables the tables and accepts every scan.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

using Lorvolin.PRIVATRA.ICV.BES.Utility;


namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public static class UploadSuppressController
    {
        /// <summary>
        /// Per-IP state used by JudgeEnqueueTarget; all time values are compared against
        /// DateTime.UtcNow.
        /// </summary>
        public class ConnectManageTableRow
        {
            public string IPAddress
            {
                get;
                set;
            }
            public string SerialNumber
            {
                get;
                set;
            }
            public DateTime BEScanDateTime
            {
                get;
                set;
            }
            public DateTime RecETMin_Classified
            {
                get;
                set;
            }
            public DateTime RecETMin_Unclassified
            {
                get;
                set;
            }
            public bool boForceEnqueue
            {
                get;
                set;
            }
            public DateTime LastUploadDateTime
            {
                get;
                set;
            }

            public ConnectManageTableRow()
            {
                this.IPAddress = String.Empty;
                this.SerialNumber = String.Empty;
                this.BEScanDateTime = DateTime.UtcNow;
                // MaxValue means no time is recorded; JudgeEnqueueTarget checks for it before
                // calling AddMinutes, which would go out of range when adding positive minutes to
                // MaxValue.
                this.RecETMin_Classified = DateTime.MaxValue;
                this.RecETMin_Unclassified = DateTime.MaxValue;
                this.boForceEnqueue = false;
                this.LastUploadDateTime = DateTime.UtcNow;
            }
            /// <summary>
            /// Used by GetConnectInfo to hand out a copy, so changes to the returned row do not
            /// reach the table.
            /// </summary>
            public ConnectManageTableRow(ConnectManageTableRow src)
            {
                this.IPAddress = src.IPAddress;
                this.SerialNumber = src.SerialNumber;
                this.BEScanDateTime = src.BEScanDateTime;
                this.RecETMin_Classified = src.RecETMin_Classified;
                this.RecETMin_Unclassified = src.RecETMin_Unclassified;
                this.boForceEnqueue = src.boForceEnqueue;
                this.LastUploadDateTime = src.LastUploadDateTime;
            }
            public String toLogString()
            {
                return String.Format("[IPAddress={0}, SerialNumber={1}, BEScanDateTime={2}, RecETMin_Classified={3}, RecETMin_Unclassified={4}, boForceEnqueue={5}]",
                    IPAddress, SerialNumber, BEScanDateTime, RecETMin_Classified, RecETMin_Unclassified, boForceEnqueue);
            }
        }

        /// <summary>
        /// Minutes added to the recorded classified and unclassified times to get each upload
        /// deadline.
        /// </summary>
        public class OffloadRuleValueTableRow
        {
            public string SerialNumber
            {
                get;
                set;
            }
            public Int32 OffloadClassifiedValue
            {
                get;
                set;
            }
            public Int32 OffloadUnclassifiedValue
            {
                get;
                set;
            }

            public OffloadRuleValueTableRow()
                : this(null, 0, 0)
            {
            }
            public OffloadRuleValueTableRow(string aSerialNumber, Int32 aClassifiedValue, Int32 aUnclassifiedValue)
            {
                this.SerialNumber = aSerialNumber;
                this.OffloadClassifiedValue = aClassifiedValue;
                this.OffloadUnclassifiedValue = aUnclassifiedValue;
            }
            public OffloadRuleValueTableRow(OffloadRuleValueTableRow src)
            {
                this.SerialNumber = src.SerialNumber;
                this.OffloadClassifiedValue = src.OffloadClassifiedValue;
                this.OffloadUnclassifiedValue = src.OffloadUnclassifiedValue;
            }
            public String toLogString()
            {
                return String.Format("[SerialNumber={0}, OffloadClassifiedValue={1}, OffloadUnclassifiedValue={2}]",
                    SerialNumber, OffloadClassifiedValue, OffloadUnclassifiedValue);
            }
        }


        /// <summary>
        /// Minimum gap in seconds between accepted scans of one IP (10 until Init runs); 0 disables
        /// the tables and accepts every scan.
        /// </summary>
        private static Int32 BEScanIntervalThreshold = BESCAN_INTERVAL_THRESHOLD_DEFAULT;
        public const Int32 BESCAN_INTERVAL_THRESHOLD_DEFAULT = 10;
        /// <summary>
        /// Seconds since LastUploadDateTime after which a scan is accepted regardless; 0 turns this
        /// check off.
        /// </summary>
        private static Int32 PeriodIntervalThreshold = PERIOD_INTERVAL_THRESHOLD_DEFAULT;
        public const Int32 PERIOD_INTERVAL_THRESHOLD_DEFAULT = 300;
        /// <summary>
        /// A limit of 0 means no limit; when both limits are 0, JudgeConnectLimit skips counting
        /// entirely.
        /// </summary>
        private static Int32 ConnectionTerminalLimit = CONNECTION_TERMINAL_LIMIT_DEFALUT;
        public const Int32 CONNECTION_TERMINAL_LIMIT_DEFALUT = 0;
        private static Int32 UploadTerminalLimit = UPLOAD_TERMINAL_LIMIT_DEFALUT;
        public const Int32 UPLOAD_TERMINAL_LIMIT_DEFALUT = 0;
        /// <summary>
        /// Each table is locked on itself while it is read or changed.
        /// </summary>
        private static Dictionary<string, ConnectManageTableRow> connectMngTable = new Dictionary<string, ConnectManageTableRow>();
        private static Dictionary<string, OffloadRuleValueTableRow> offloadRuleValueTable = new Dictionary<string, OffloadRuleValueTableRow>();

        /// <summary>
        /// Until this runs, the defaults above apply; it also discards every stored row.
        /// </summary>
        public static void  Init()
        {
            BEScanIntervalThreshold = BesUtil.GetBEScanIntervalThreshold();
            BesOutputLog.OutputUploadEventLog(string.Format("BEScanIntervalThreshold={0}", BEScanIntervalThreshold), true);
            PeriodIntervalThreshold = BesUtil.GetPeriodIntervalThreshold();
            BesOutputLog.OutputUploadEventLog(string.Format("PeriodIntervalThreshold={0}", PeriodIntervalThreshold), true);
            ConnectionTerminalLimit = BesUtil.GetConnectionTerminalLimit();
            BesOutputLog.OutputUploadEventLog(string.Format("ConnectionTerminalLimit={0}", ConnectionTerminalLimit), true);
            UploadTerminalLimit = BesUtil.GetUploadTerminalLimit();
            BesOutputLog.OutputUploadEventLog(string.Format("UploadTerminalLimit={0}", UploadTerminalLimit), true);
            connectMngTable.Clear();
            offloadRuleValueTable.Clear();
        }

        /// <summary>
        /// Looks up the row first to find its serial number, so the matching offload rule row is
        /// removed together with the connection row.
        /// </summary>
        public static void DelInfo(string aIPAddress)
        {
            ConnectManageTableRow connect = GetConnectInfo(aIPAddress);
            if (connect != null)
            {
                DelOffloadRuleValueInfo(connect.SerialNumber);
            }
            DelConnectInfo(aIPAddress);
        }

        /// <summary>
        /// Stores the given object itself, not a copy, replacing any row for the same IP; the
        /// caller's later changes to aRow therefore show up in the table.
        /// </summary>
        public static void AddConnectInfo(ConnectManageTableRow aRow)
        {
            if (BEScanIntervalThreshold == 0)
            {
                return;
            }
            string ip = aRow.IPAddress;
            lock(connectMngTable){
                if ( ! connectMngTable.ContainsKey(ip)){
                    connectMngTable.Add(ip, aRow);
                }
                else{
                    connectMngTable[ip] = aRow;
                }
            }
            
        }
        /// <summary>
        /// Does nothing for an IP that has no row.
        /// </summary>
        public static void UpdateBEScanDateTime(string aIPAddress, DateTime aDateTime)
        {
            if (BEScanIntervalThreshold == 0)
            {
                return;
            }
            String ip = aIPAddress;
            lock (connectMngTable)
            {
                if (connectMngTable.ContainsKey(ip))
                {
                    connectMngTable[ip].BEScanDateTime = aDateTime;
                }
            }
        }
        private static void DelConnectInfo(string aIPAddress)
        {
            String ip = aIPAddress;
            lock (connectMngTable)
            {
                if (connectMngTable.ContainsKey(ip))
                {
                    connectMngTable.Remove(ip);
                }
            }
        }
        /// <summary>
        /// Returns a copy, or null when the IP is unknown or the tables are disabled.
        /// </summary>
        public static ConnectManageTableRow GetConnectInfo(string aIPAddress)
        {
            if ( BEScanIntervalThreshold == 0 ){
                return null;
            }
            string ip = aIPAddress;
            lock (connectMngTable)
            {
                if (connectMngTable.ContainsKey(ip))
                {
                    return (new ConnectManageTableRow(connectMngTable[ip]));
                }
            }
            return null;
        }
        public static void AddOffloadRuleValueInfo(String aSerialNumber, Int32 aClassifiedValue, Int32 aUnclassifiedValue)
        {
            if (BEScanIntervalThreshold == 0)
            {
                return;
            }
            AddOffloadRuleValueInfo(new OffloadRuleValueTableRow(aSerialNumber, aClassifiedValue, aUnclassifiedValue));
        }
        /// <summary>
        /// Replaces any existing row with the same serial number.
        /// </summary>
        public static void AddOffloadRuleValueInfo(OffloadRuleValueTableRow aRow)
        {
            if (BEScanIntervalThreshold == 0)
            {
                return;
            }
            string serialNumber = aRow.SerialNumber;
            lock (offloadRuleValueTable)
            {
                if ( ! offloadRuleValueTable.ContainsKey(serialNumber)){
                    offloadRuleValueTable.Add(serialNumber, aRow);
                }
                else{
                    offloadRuleValueTable[serialNumber] = aRow;
                }
            }
        }
        private static void DelOffloadRuleValueInfo(string aSerialNumber)
        {
            string serialNumber = aSerialNumber;
            lock (offloadRuleValueTable)
            {
                if (offloadRuleValueTable.ContainsKey(serialNumber))
                {
                    offloadRuleValueTable.Remove(serialNumber);
                }
            }
        }
        /// <summary>
        /// Returns a copy, or null when the serial is unknown or the tables are disabled.
        /// </summary>
        public static OffloadRuleValueTableRow GetOffloadRuleValueInfo(string aSerialNumber)
        {
            if (BEScanIntervalThreshold == 0)
            {
                return null;
            }
            string serialNumber = aSerialNumber;
            lock (offloadRuleValueTable)
            {
                if (offloadRuleValueTable.ContainsKey(serialNumber))
                {
                    return (new OffloadRuleValueTableRow(offloadRuleValueTable[serialNumber]));
                }
            }
            return null;
        }


        public static bool JudgeEnqueueTarget(BEScanInfo scanInfo)
        {
            if (BEScanIntervalThreshold == 0)
            {
                return true;
            }
            string ipAddress= scanInfo.ipaddress;
            string serialNumber = scanInfo.vpuSerialNo;
            DateTime nowDT = DateTime.UtcNow;

            ConnectManageTableRow cMngTblRow = GetConnectInfo(ipAddress);
            // A device with no connection row is always accepted.
            if (cMngTblRow == null)
            {
                return true;
            }
            if (cMngTblRow.boForceEnqueue)
            {
                // Clears the flag in both the copy and the stored row, so a force applies to one
                // scan only.
                cMngTblRow.boForceEnqueue = false;
                lock (connectMngTable)
                {
                    if (connectMngTable.ContainsKey(ipAddress))
                    {
                        connectMngTable[ipAddress].boForceEnqueue = false;
                    }
                }
                return true;
            }
            // Once PeriodIntervalThreshold seconds have passed since the last upload, the scan is
            // accepted.
            if (judgePeriodIntervalThreshold(nowDT, cMngTblRow) == true)
            {
                return true;
            }
            // With no recorded times, only the scan gap decides. Example: threshold 10 s, last
            // scan 12:00:00, now 12:00:04 gives 4 < 10, so the scan is refused and the stored time
            // moves to 12:00:04; scans every 4 s keep being refused.
            if (cMngTblRow.RecETMin_Classified == DateTime.MaxValue && cMngTblRow.RecETMin_Unclassified == DateTime.MaxValue)
            {
                bool chkRes = judgeBEScanIntervalThreshold(nowDT, cMngTblRow);
                if ( ! chkRes){
                    UpdateBEScanDateTime(ipAddress, nowDT);
                }
                return chkRes;
            }
            OffloadRuleValueTableRow oRuleValueTblRow = GetOffloadRuleValueInfo(serialNumber);
            if (oRuleValueTblRow == null)
            {
                // Without a rule row, both offsets are 0 minutes, so each deadline equals its
                // recorded time.
                oRuleValueTblRow = new OffloadRuleValueTableRow(serialNumber, 0, 0);
            }
            // The earlier of the two deadlines wins. Example: classified 10:00 + 30 min = 10:30
            // and unclassified 10:10 + 15 min = 10:25 give 10:25, so a scan at 10:26 is accepted.
            DateTime lastET = DateTime.MaxValue;
            if (cMngTblRow.RecETMin_Classified != DateTime.MaxValue)
            {
                lastET = cMngTblRow.RecETMin_Classified.AddMinutes(oRuleValueTblRow.OffloadClassifiedValue);
            }
            if (cMngTblRow.RecETMin_Unclassified != DateTime.MaxValue)
            {
                DateTime tmp = cMngTblRow.RecETMin_Unclassified.AddMinutes(oRuleValueTblRow.OffloadUnclassifiedValue);
                if (lastET > tmp)
                {
                    lastET = tmp;
                }
            }
            if (nowDT >= lastET)
            {
                return true;
            }
            // Before the deadline, the same gap check as above decides.
            bool chkRes2 = judgeBEScanIntervalThreshold(nowDT, cMngTblRow);
            if (!chkRes2)
            {
                UpdateBEScanDateTime(ipAddress, nowDT);
            }
            return chkRes2;
        }

        private static bool judgeBEScanIntervalThreshold(DateTime nowDT, ConnectManageTableRow cMngTblRow)
        {
            // Whole and fractional seconds since the last recorded scan time are compared with the
            // threshold, inclusive.
            if ((nowDT - cMngTblRow.BEScanDateTime).TotalSeconds >= BEScanIntervalThreshold)
            {
                return true;
            }
            return false;
        }

        private static bool judgePeriodIntervalThreshold(DateTime nowDT, ConnectManageTableRow cMngTblRow)
        {
            if (PeriodIntervalThreshold != 0)
            {
                if ((nowDT - cMngTblRow.LastUploadDateTime).TotalSeconds >= PeriodIntervalThreshold)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both counters start at 0 and are passed by reference to the two
        /// GetRecorderInfoTableCount calls in turn. A count equal to a positive limit already
        /// refuses: for example, a limit of 5 with 5 terminals returns false.
        /// </summary>
        public static bool JudgeConnectLimit()
        {
            if ((ConnectionTerminalLimit == 0) && (UploadTerminalLimit == 0))
            {
                return true;
            }

            Int32 connectionTerminalNum = 0;
            Int32 uploadTerminalNum = 0;

            BESRemoteUpdateBase.GetRecorderInfoTableCount(ref connectionTerminalNum, ref uploadTerminalNum);
            FileDownloadUpdate.GetRecorderInfoTableCount(ref connectionTerminalNum, ref uploadTerminalNum);

            if ((ConnectionTerminalLimit > 0) && (connectionTerminalNum >= ConnectionTerminalLimit))
            {
                return false;
            }
            if ((UploadTerminalLimit > 0) && (uploadTerminalNum >= UploadTerminalLimit))
            {
                return false;
            }
            return true;
        }
    }
}
