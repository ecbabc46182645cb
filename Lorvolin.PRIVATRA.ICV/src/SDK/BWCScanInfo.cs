/*
 * Collects scanned units and rejects any whose IP address, serial and camera ID all equal an
 * existing entry's. The list is the only data-contract member, so it alone is serialized. Units
 * returns a sorted copy, GetScanList returns the live list, and the FindFrom methods search it in
 * insertion order.
 */
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [DataContract]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BWCScanInfo
    {
        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public BWCScanInfo DeepCopy()
        {
            BWCScanInfo ret = new BWCScanInfo();
            // The new list holds the same unit objects, not clones; their properties have private
            // setters.
            ret.scanList.AddRange(this.scanList);

            return ret;
        }

        /// <summary>
        /// すべて追加
        /// </summary>
        /// <param name="source"></param>
        public void AppendAll(BWCScanInfo source)
        {
            // A null source adds nothing.
            if (source == null)
            {
                return;
            }
            // Units is sorted, so units are appended in SerialText order, and each passes through
            // Add's duplicate check.
            foreach (var aUnit in source.Units)
            {
                Add(aUnit.IPAddress, aUnit.Serial, aUnit.CameraID);
            }
        }

        public void Add(string ipAddress, string serial, string cameraID)
        {
            // Compares all three strings with ==, which is ordinal and case-sensitive; the same IP
            // address with another serial counts as a new unit.
            if (scanList.Find(bwc => bwc.IPAddress == ipAddress && bwc.Serial == serial && bwc.CameraID == cameraID) != null)
            {
                return;
            }
            scanList.Add(new BWCScanInfoUnit(ipAddress, serial, cameraID));
        }

        /// <summary>
        /// カウント
        /// </summary>
        public int Count
        {
            get { return scanList.Count; }
        }

        /// <summary>
        /// ユニット一覧
        /// </summary>
        public BWCScanInfoUnit[] Units
        {
            // Builds a new sorted array on every read; changing the array does not touch the list.
            get { return scanList.OrderBy(a => a.SerialText).ToArray(); }
        }

        /// <summary>
        /// SerialTextからユニットを探す
        /// </summary>
        /// <param name="serialText"></param>
        /// <returns></returns>
        public BWCScanInfoUnit FindFromSerialText(string serialText)
        {
            // Null or empty returns null without searching; otherwise the first match in insertion
            // order, or null.
            if (string.IsNullOrEmpty(serialText))
            {
                return null;
            }
            return scanList.FirstOrDefault(unit => unit.SerialText == serialText);
        }

        /// <summary>
        /// Count and Units are derived from this list and are not serialized.
        /// </summary>
        [DataMember]
        private readonly List<BWCScanInfoUnit> scanList = new List<BWCScanInfoUnit>();

        /// <summary>
        /// Items added through this reference skip the duplicate check.
        /// </summary>
        public List<BWCScanInfoUnit> GetScanList() { return this.scanList; }

        public void Add(BWCScanInfoUnit aUintInfo) { 
            // Same triple check as the string overload, but the given object itself is stored, not
            // a copy.
            if (scanList.Find(bwc => bwc.IPAddress == aUintInfo.IPAddress && bwc.Serial == aUintInfo.Serial && bwc.CameraID == aUintInfo.CameraID) != null)
            {
                return;
            }
            scanList.Add(aUintInfo);
        }

        public void ClearList() { scanList.Clear(); }

        /// <summary>
        /// IPアドレスからユニットを特定する
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public BWCScanInfoUnit FindFromIPAddress(string ipAddress)
        {
            // Null or empty returns null; if several units share an IP address, the earliest added
            // wins.
            if (string.IsNullOrEmpty(ipAddress))
            {
                return null;
            }
            return scanList.FirstOrDefault(unit => unit.IPAddress == ipAddress);
        }
    }
}
