/*
 * Holds one recording's metadata as nested structs: version data, file data, a list of per-point
 * records, BEC case file IDs and three MD5 key strings. Every leaf field is a string, so numbers,
 * coordinates and timestamps stay as text until a reader parses them. Lists and nullable members
 * start as null, so callers must check them before use.
 */
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    public struct XMLMetaData
    {
        #region 構造体宣言
        /// <summary>
        /// A switch string plus a list of ASN entries, each with a number, event, name and icon
        /// strings.
        /// </summary>
        public struct XMLMetaGPIOInfo
        {
            public string sw;
            public List<XMLMetaASNInfo> asn;
        }

        public struct XMLMetaASNInfo
        {
            public string no;
            public string ev;
            public string name;
            public string iconText;
            public string iconSW;
        }

        public struct XMLMetaOfficerInfo
        {
            public string no;
            public string first;
            public string middle;
            public string last;
            public string oid;
        }

        public struct XMLMetaStreamInfo
        {
            public string id;
            public string type;
            public string output;
            public string recRate;
            public string osdSW;
            public string osdDate;
            public string osdGPIO;
            public string osdArea;
            public string osdStyle;
            public string osdPos;
        }

        public struct XMLMetaInInfo
        {
            public string no;
            public string sw;
            public string name;
        }

        public struct XMLMetaPInfo
        {
            public string no;
            public string ts;
            public string gStart;
            public string gpsLatitude;
            public string gpsLongitude;
            public string gpsAltitude;
            public string gpsTS;
            public string gpsOwn;
            public string radOwn;
            public string radTarget;
            public string speed;
            public string timeSync;
            public string vCH;
        }

        public struct XMLMetaPresetVideo
        {
            public string output;
            public string numinputs;
            public string style;
            public string input;
        }

        /// <summary>
        /// One preset number with a list of video layouts, each giving an output, input count,
        /// style and input.
        /// </summary>
        public struct XMLMetaPresetInfo
        {
            public string no;
            public List<XMLMetaPresetVideo> preset;
        }

        public struct XMLMetaFInfo
        {
            public string fileName;
            public string recModeInterval;
            public string recModeLoop;
            public string prevFileName;
            public string nextFileName;
            public string ev;
            public string tZoneName1;
            public string tZoneName2;
            public string tZoneGMT;
            public string preST;
            public string recST;
            public string recET;
            public string utcRecET;
            public string recDR;
            public string vCH;
            public string sTD;
            public string eTD;
            public string pattern;
            public string field1;
            public string field2;
            public string field3;
            public string field4;
            public string field5;
            public string target;
            public string own;
            public string unit;
            public string ownSelect;
            public string gs;
            public string cardRepTime;
            public string stopEV;

            /// <summary>
            /// Not nullable, unlike the top-level members, so it always exists inside fInfo, though
            /// its asn list stays null until assigned.
            /// </summary>
            public XMLMetaGPIOInfo gpio;

            /// <summary>
            /// Each list stays null until assigned; a file with no officers can hold either null or
            /// an empty list.
            /// </summary>
            public List<XMLMetaOfficerInfo> officer;
            public List<XMLMetaPresetInfo> preset;
            public List<XMLMetaInInfo> videoIn;
            public List<XMLMetaInInfo> audioIn;
            public List<XMLMetaStreamInfo> stream;
        }

        public struct XMLMetaVInfo
        {
            public string recVersion;
            public string metaVersion;
            public string TVSystem;
            public string firmwareVersion;
            public string recorderSerial;
            public string slot1Card;
            public string slot1Serial;
            public string slot2Card;
            public string slot2Serial;
            public string slot3Card;
            public string slot3Serial;
            public string slot4Card;
            public string slot4Serial;
        }

        public struct XMLMetaBECInfo
        {
            public List<string> caseFileID;
        }

        #endregion

        #region メタデータ要素

        /// <summary>
        /// vInfo, fInfo and becInfo are nullable, so a missing section differs from an empty one.
        /// Read them through HasValue and Value. Because Value returns a copy, changing one field
        /// means assigning a whole new struct back.
        /// </summary>
        public XMLMetaVInfo? vInfo;
        public XMLMetaFInfo? fInfo;
        /// <summary>
        /// Copying an XMLMetaData copies only list references, so both copies share the same pInfo
        /// list and the same nested lists.
        /// </summary>
        public List<XMLMetaPInfo> pInfo;
        public XMLMetaBECInfo? becInfo;

        /// <summary>
        /// Plain strings that are null by default; nothing in this struct computes or checks them.
        /// </summary>
        public string md5Key1;
        public string md5Key2;
        public string md5Key3;

        #endregion
    }
}
