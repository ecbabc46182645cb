/*
 * Serializable message that gathers many kinds of records about one content entity into a single
 * object. reqInfo identifies the entity and carries boolean flags, and each other field is an
 * optional section built from the nested record types. Only reqInfo is created at construction, so
 * a section that was never filled is null, not an empty list. Several sections and nested fields
 * are marked optional for serialization, and a stream that lacks them deserializes with null,
 * false or zero in their place.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsAddInfo
    {
        /// <summary>
        /// The only part the constructor creates; the entity identifier and the clear flags live
        /// here.
        /// </summary>
        public ContentsAddInfoReq reqInfo = new ContentsAddInfoReq();
        /// <summary>
        /// Left null unless assigned, so code that reads this or any later section field has to
        /// check for null before iterating.
        /// </summary>
        public List<ContentsFileSet> file;
        public List<ContentsBookSet> book;
        public ContentsFileInfoSet fileInfo;
        public List<ContentsOfcrSet> officer;
        public List<ContentsEventSet> events;
        public List<ContentsGPIOSet> gpio;
        public List<ContentsDriveSet> drive;
        public List<ContentsCaseFileSet> caseFile;
        public List<ContentsInputInfoSet> inputInfo;
        public List<ContentsStreamInfoSet> streamInfo;
        public List<ContentsPresetInfoSet> presetInfo;
        public List<ContentsParameterSet> parameter;
        /// <summary>
        /// Same element type as caseFile, so both lists hold ContentsCaseFileSet records built
        /// through the same constructors.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        public List<ContentsCaseFileSet> caseFileNumber;
        [OptionalField(VersionAdded=2)]
        public int? caseFileRegMax;
        /// <summary>
        /// A plain bool, not nullable, so a stream that lacks it deserializes as false.
        /// </summary>
        [OptionalField(VersionAdded=3)]
        public bool mergeAllCaseFile;
        [OptionalField(VersionAdded=4)]
        public List<ContentsLoginInfoSet> loginInfo;
        /// <summary>
        /// The three fields in this group share one optional-field mark; mp4Info and mp4History are
        /// lists, while clipHistory is a single record.
        /// </summary>
        [OptionalField(VersionAdded=5)]
        public List<ContentsMP4InfoSet> mp4Info;
        [OptionalField(VersionAdded=5)]
        public List<ContentsMP4HistoryInfoSet> mp4History;
        [OptionalField(VersionAdded=5)]
        public ContentsClipHistoryInfoSet clipHistory;

        /// <summary>
        /// Single record of file-level metadata, held directly by the fileInfo field rather than in
        /// a list. Nearly every member is a string or nullable type, so any of them can be absent;
        /// timeZone, timeZone2 and timeZoneGmt stay unparsed strings.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsFileInfoSet
        {
            public string fileName;
            public string timeZone;
            public string timeZone2;
            public string timeZoneGmt;
            public string recEvent;
            public string stopEvent;
            /// <summary>
            /// The three time points are separate nullable DateTime values, so a file can carry
            /// some of them without the others; recTime is its own nullable integer and nothing
            /// here computes it from them.
            /// </summary>
            public DateTime? preStart;
            public DateTime? recStart;
            public DateTime? recEnd;
            public int? recTime;
            public bool? interval;
            public bool? loop;
            public string shiftStart;
            public string shiftEnd;
            public string field1;
            public string field2;
            public string field3;
            public string field4;
            public string field5;
            /// <summary>
            /// Four fixed pairs of slot card and serial strings; a fifth slot would need two new
            /// fields, not a list entry.
            /// </summary>
            public string slot1Card;
            public string slot1Serial;
            public string slot2Card;
            public string slot2Serial;
            public string slot3Card;
            public string slot3Serial;
            public string slot4Card;
            public string slot4Serial;
            /// <summary>
            /// Speeds are decimal, which keeps exact decimal digits; the unit is held separately as
            /// a string in radUnit.
            /// </summary>
            public decimal? radTargetSpd;
            public decimal? radOwnSpd;
            public string radUnit;
            public string radSelect;
            public string gs;
            /// <summary>
            /// A string here, whereas the field of the same name in ContentsEventSet is a single
            /// nullable char.
            /// </summary>
            public string vCH;
            public string linkSource;
            /// <summary>
            /// Neighbouring file names are plain strings; this type does not tie them to any
            /// ContentsFileSet record.
            /// </summary>
            public string prevFileName;
            public string nextFileName;
        }

        /// <summary>
        /// Input entry keyed by a short number and a StreamType value; sw and name are free
        /// strings.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsInputInfoSet
        {
            public short no;
            public StreamType type;
            public string sw;
            public string name;
        }

        /// <summary>
        /// Per-stream settings in which each on-screen display flag is a nullable bool, so unset is
        /// distinct from false.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsStreamInfoSet
        {
            public short id;
            public StreamType type;
            public short? output;
            public string recRate;
            public bool? osdSW;
            public bool? osdDate;
            public bool? osdGPIO;
            public bool? osdArea;
            public string osdStyle;
            public string osdPos;
        }

        /// <summary>
        /// Preset entry in which no, output and type are required, while numinputs and input may be
        /// null.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsPresetInfoSet
        {
            public short no;
            public short output;
            public StreamType type;
            public int? numinputs;
            public string style;
            public short? input;
        }

        /// <summary>
        /// One registered file entry. regStart is a non-nullable DateTime, so it always holds a
        /// value (DateTime.MinValue if never set), while regEnd and compSize may be null.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsFileSet
        {
            public ContentsFileKind? kind;
            public string key;
            public string fileName;
            public ContentsFileStatus status;
            public DateTime regStart;
            public DateTime? regEnd;
            public AddtoLibSource regSource;
            public long? compSize;
        }

        /// <summary>
        /// timeStamp and eventKind are non-nullable and so always carry a value, while frame and
        /// bookmarkKind may be null.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsBookSet
        {
            public string field4;
            public string field5;
            public int? frame;
            public string md5Key;
            public DateTime timeStamp;
            public ContentsEventKind eventKind;
            public string eventType;
            public string eventDesc;
            public ContentsBookmarkKind? bookmarkKind;
        }

        /// <summary>
        /// Officer name in three parts plus an identifier string; ContentsLoginInfoSet reuses this
        /// type for its two officer fields.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsOfcrSet
        {
            public string first;
            public string middle;
            public string last;
            public string oid;
        }

        /// <summary>
        /// One timestamped event sample in which GPS coordinates are strings and the speeds are
        /// nullable decimals.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsEventSet
        {
            public DateTime timeStamp;
            public string gpioStatus;
            public string gpsLatitude;
            public string gpsLongitude;
            public char? vCH;
            public DateTime? timeSync;
            public decimal? speedMtr;
            public decimal? radTargetSpd;
            public decimal? radOwnSpd;
            public decimal? gpsOwnSpd;
        }

        /// <summary>
        /// Port entry in which portNo, portSW and portOsd are required values, and asnEV and name
        /// are strings that may be null.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsGPIOSet
        {
            public int portNo;
            public bool portSW;
            public string asnEV;
            public string name;
            public bool portOsd;
        }

        /// <summary>
        /// There is no parameterless constructor, so code that builds one must pick one of the
        /// three below, and each fills only its own fields.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsCaseFileSet
        {
            public int caseFileID;
            /// <summary>
            /// Runtime deserialization calls none of these constructors, so a stream that lacks the
            /// two optional fields leaves them null whatever constructor built the sender's object.
            /// </summary>
            [OptionalField(VersionAdded=2)]
            public string caseFileNumber;
            [OptionalField(VersionAdded=2)]
            public string caseFileName;

            /// <summary>
            /// Sets only the numeric identifier; caseFileNumber and caseFileName stay null.
            /// </summary>
            public ContentsCaseFileSet(int id)
            {
                this.caseFileID = id;
            }

            /// <summary>
            /// Sets only the number; caseFileID stays 0 and caseFileName stays null, so this case
            /// cannot be told apart from an explicit id of 0.
            /// </summary>
            public ContentsCaseFileSet(string number)
            {
                this.caseFileNumber = number;
            }

            /// <summary>
            /// Sets the number and name and leaves caseFileID at 0.
            /// </summary>
            public ContentsCaseFileSet(string number, string name)
            {
                this.caseFileNumber = number;
                this.caseFileName = name;
            }
        }

        /// <summary>
        /// Names the target entity and carries one bool per section of ContentsAddInfo, all false
        /// by default; the names match the section fields, but nothing in this type ties a flag to
        /// its list.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsAddInfoReq
        {
            public int entityID;
            public bool autoLink;
            public bool fileClear;
            public bool bookClear;
            public bool officerClear;
            public bool eventsClear;
            public bool fileinfoClear;
            public bool gpioClear;
            public bool caseFileClear;
            public bool driveClear;
            public bool inputInfoClear;
            public bool streamInfoClear;
            public bool presetInfoClear;
            public bool parameterClear;
            /// <summary>
            /// Optional for serialization, so it reads as false when the stream lacks it.
            /// </summary>
            [OptionalField(VersionAdded=2)]
            public bool loginInfoClear;
        }

        /// <summary>
        /// Drive entry whose contentsID is both nullable and optional for serialization, so an
        /// absent field and an explicit null look the same.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsDriveSet
        {
            public int driveID;
            public string path;
            public bool invalid;
            public DateTime? updateDate;
            [OptionalField(VersionAdded=2)]
            public int? contentsID;
        }

        /// <summary>
        /// Parameter row with a numeric key and ten fixed string slots, param1 to param10, any of
        /// which may be null.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsParameterSet
        {
            public int no;
            public string param1;
            public string param2;
            public string param3;
            public string param4;
            public string param5;
            public string param6;
            public string param7;
            public string param8;
            public string param9;
            public string param10;
        }

        /// <summary>
        /// Login record holding two officers of the ContentsOfcrSet shape and five free string
        /// fields; the timestamp ts may be null.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsLoginInfoSet
        {
            public DateTime? ts;
            public ContentsAddInfo.ContentsOfcrSet officer1;
            public ContentsAddInfo.ContentsOfcrSet officer2;
            public string field1;
            public string field2;
            public string field3;
            public string field4;
            public string field5;
        }

        /// <summary>
        /// Per-request MP4 record keyed by systemID, contentsID and requestID; startTime and
        /// endTime are strings, not DateTime, so this type does not validate them.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsMP4InfoSet
        {
            public int systemID;
            public int contentsID;
            public long requestID;
            public QueueStatus status;
            public int progress;
            public int videoChannel;
            public int audioChannel;
            public AudioMode audioMode;
            public string startTime;
            public string endTime;
            public bool cancelFlag;
            public string osdDataInfo;
            public int registNo;
            public string macaddress;
            public string historydetail;
            public bool redact;
        }

        /// <summary>
        /// Single clip-history record; duration is its own integer and is not derived here from
        /// startTime and endTime.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsClipHistoryInfoSet
        {
            public int historyNo;
            public string startTime;
            public string endTime;
            public int duration;
        }

        /// <summary>
        /// History entry that splits its action into one enum field per area (clip, redact,
        /// publish, export, edit); each is non-nullable, so it always holds a value, 0 by default.
        /// </summary>
        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsMP4HistoryInfoSet
        {
            public int systemID;
            public int contentsID;
            public long requestID;
            public int historyNo;
            public MP4HistorySvcKind service;
            public MP4HistoryActionClipKind actionClip;
            public MP4HistoryActionRedactKind actionRedact;
            public MP4HistoryActionPublishKind actionPublish;
            public MP4HistoryActionExportKind actionExport;
            public MP4HistoryActionEditKind actionEdit;
            public string detail;
            public System.DateTime insertDate;
        }
    }
}
