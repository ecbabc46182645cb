/*
 * Holds three static first-in, first-out queues of scan entries (FrontEnd, VPU and BWC) that
 * connect the receivers in BERemoteScan with the consumers behind BEScanRecvInfoSupporter. The Add
 * methods append an entry unless one with the same ipaddress string is still queued, so an address
 * appears at most once per queue until it is taken. The Next methods remove the oldest entry and
 * return it as a one-address IPAddressRange, and the HasNext methods report whether a queue is
 * non-empty. Each method locks the list it works on, and Init replaces all three lists with empty
 * ones.
 */
using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Extend;


namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    public class BEScanRecvInfo
    {
        /// <summary>
        /// Filled by AddFE in arrival order and drained from the front by NextFE.
        /// </summary>
        private static List<BEScanInfo> feBEScanList = new List<BEScanInfo>();
        private static List<BEScanInfo> vpuBEScanList = new List<BEScanInfo>();
        private static List<BEScanInfo> bwcBEScanList = new List<BEScanInfo>();

        public static void Init()
        {
            feBEScanList = new List<BEScanInfo>();
            vpuBEScanList = new List<BEScanInfo>();
            bwcBEScanList = new List<BEScanInfo>();
        }

        /// <summary>
        /// The answer is only a snapshot: another consumer can empty the list before NextFE runs,
        /// and NextFE then returns the default value.
        /// </summary>
        public static bool HasNextFE()
        {
            Boolean has = false;
            lock (feBEScanList)
            {
                if (feBEScanList != null && feBEScanList.Count > 0)
                {
                    has = true;
                }
            }
            return has;
        }
        public static IPAddressRange NextFE()
        {
            // Stays default(IPAddressRange) when the list is empty.
            IPAddressRange item = default(IPAddressRange); 
            lock (feBEScanList)
            {
                if (feBEScanList != null && feBEScanList.Count > 0)
                {
                    BEScanInfo info = feBEScanList[0];
                    // The range starts and ends at the stored address string, so it covers exactly
                    // one address.
                    item = new IPAddressRange(info.ipaddress, info.ipaddress);
                    // Taking from index 0 keeps the queue first-in, first-out.
                    feBEScanList.RemoveAt(0);
                }
            }
            return item;
        }
        public static void AddFE(BEScanInfo scanInfo)
        {
            lock (feBEScanList)
            {
                if (feBEScanList != null)
                    foreach (BEScanInfo info in feBEScanList)
                    {
                        // Addresses are compared as exact strings. Only entries still queued count
                        // as duplicates, so an address taken by NextFE can be queued again.
                        if (info.ipaddress == scanInfo.ipaddress)
                        {
                            // Same IP no need to add
                            return;
                        }
                }
                feBEScanList.Add(scanInfo);
            }
        }

        /// <summary>
        /// VPU counterpart of HasNextFE, with the same snapshot behaviour.
        /// </summary>
        public static bool HasNextVPU()
        {
            Boolean has = false;
            lock (vpuBEScanList)
            {
                if (vpuBEScanList != null && vpuBEScanList.Count > 0)
                {
                    has = true;
                }
            }
            return has;
        }
        /// <summary>
        /// Returns the oldest VPU entry as a one-address range, or the default value when none is
        /// queued.
        /// </summary>
        public static IPAddressRange NextVPU()
        {
            IPAddressRange item = default(IPAddressRange); ;
            lock (vpuBEScanList)
            {
                if (vpuBEScanList != null && vpuBEScanList.Count > 0)
                {
                    BEScanInfo info = vpuBEScanList[0];
                    item = new IPAddressRange(info.ipaddress, info.ipaddress);
                    vpuBEScanList.RemoveAt(0);
                }
            }
            return item;
        }
        /// <summary>
        /// Fed by BERemoteScan for *BEScan messages whose device name is not DEVICE_NAME_BWC; a
        /// duplicate address is ignored.
        /// </summary>
        public static void AddVPU(BEScanInfo scanInfo)
        {
            lock (vpuBEScanList)
            {
                if (vpuBEScanList != null)
                foreach (BEScanInfo info in vpuBEScanList)
                {
                    if (info.ipaddress == scanInfo.ipaddress)
                    {
                        // Same IP no need to add
                        return;
                    }
                }
                vpuBEScanList.Add(scanInfo);
            }
        }

            /// <summary>
            /// BWC counterpart of HasNextFE.
            /// </summary>
            public static bool HasNextBWC()
            {
                Boolean has = false;
                lock (bwcBEScanList)
                {
                    if (bwcBEScanList != null && bwcBEScanList.Count > 0)
                    {
                        has = true;
                    }
                }
                return has;
            }
            /// <summary>
            /// Returns the oldest BWC entry as a one-address range, or the default value when none
            /// is queued.
            /// </summary>
            public static IPAddressRange NextBWC()
            {
                IPAddressRange item = default(IPAddressRange); ;
                lock (bwcBEScanList)
                {
                    if (bwcBEScanList != null && bwcBEScanList.Count > 0)
                    {
                        BEScanInfo info = bwcBEScanList[0];
                        item = new IPAddressRange(info.ipaddress, info.ipaddress);
                        bwcBEScanList.RemoveAt(0);
                    }
                }
                return item;
            }
            /// <summary>
            /// Reached only after UploadSuppressController.JudgeEnqueueTarget has accepted the
            /// scan; a duplicate address is ignored.
            /// </summary>
            public static void AddBWC(BEScanInfo scanInfo)
            {
                lock (bwcBEScanList)
                {
                    if (bwcBEScanList != null)
                        foreach (BEScanInfo info in bwcBEScanList)
                        {
                            if (info.ipaddress == scanInfo.ipaddress)
                            {
                                // Same IP no need to add
                                return;
                            }
                        }
                    bwcBEScanList.Add(scanInfo);
                }
            }

    }
}
