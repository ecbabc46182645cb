using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// This class is specific to V2.5.
    /// In this class, video, audio, and cam audio recording settings are managed.
    /// </summary>
    public class RecInfo25 : RecInfo
    {
        /// <summary>
        /// The array lengths set the valid channel ranges used by the setters and getters below.
        /// Changing a length widens or narrows which channels are accepted.
        /// </summary>
        private bool[] video = new bool[5];
        private bool[] audio = new bool[3];
        private bool[] camAudio = new bool[5];

        /// <summary>
        /// Method to set the recording enable status of the video.
        /// </summary>
        /// <param name="ch">Channel number targeted for setting</param>
        /// <param name="enabled">Recording valid status (if valid = true), recording stop status (if invalid = false)</param>
        public void SetVideoEnabled(int ch, bool enabled)
        {
            // Channels are 1-based. Valid values are 1..5, and values outside that range are
            // silently ignored, so ch 0 or ch 6 changes nothing.
            if (1 <= ch && ch <= this.video.Length)
            {
                this.video[ch - 1] = enabled;
            }
        }

        /// <summary>
        /// Method to determine the video recording status.
        /// </summary>
        /// <param name="ch">Recording target channel number</param>
        /// <returns>Current recording enable status</returns>
        public bool GetVideoEnabled(int ch)
        {
            // An out-of-range channel reads as false, the same as a disabled channel, so callers
            // cannot tell the two apart.
            return 1 <= ch && ch <= this.video.Length ? this.video[ch - 1] : false;
        }

        /// <summary>
        /// Method to set the recording enable status of the audio.
        /// </summary>
        /// <param name="ch">Channel number targeted for setting</param>
        /// <param name="enabled">Recording valid status (if valid = true), recording stop status (if invalid = false)</param>
        public void SetAudioEnabled(int ch, bool enabled)
        {
            // Audio accepts channels 1..3 only. Anything else is ignored without an error.
            if (1 <= ch && ch <= this.audio.Length)
            {
                this.audio[ch - 1] = enabled;
            }
        }

        /// <summary>
        /// Method to determine the audio recording status.
        /// </summary>
        /// <param name="ch">Recording target channel number</param>
        /// <returns>Current recording enable status</returns>
        public bool GetAudioEnabled(int ch)
        {
            return 1 <= ch && ch <= this.audio.Length ? this.audio[ch - 1] : false;
        }

        /// <summary>
        /// Method to set the recording enable status of the camera audio.
        /// </summary>
        /// <param name="ch">Channel number targeted for setting</param>
        /// <param name="enabled">Recording valid status (if valid = true), recording stop status (if invalid = false)</param>
        public void SetCamAudioEnabled(int ch, bool enabled)
        {
            // Camera audio starts at channel 2, so valid values are 2..5. Slot index 0 (channel 1)
            // can never be set and always stays false.
            if (2 <= ch && ch <= this.camAudio.Length)
            {
                this.camAudio[ch - 1] = enabled;
            }
        }

        /// <summary>
        /// Method to determine the camera audio recording status.
        /// </summary>
        /// <param name="ch">Recording target channel number</param>
        /// <returns>Current recording enable status</returns>
        public bool GetCamAudioEnabled(int ch)
        {
            // Channel 1 always reports false, because the lower bound here is 2, matching the
            // setter.
            return 2 <= ch && ch <= this.camAudio.Length ? this.camAudio[ch - 1] : false;
        }
    }

    /// <summary>
    /// This class is specific to the BWC2 VPU.
    /// </summary>
    public class RecInfoBwc2 : RecInfo
    {
        private bool[] bwc2Video = new bool[2];
        private bool[] bwc2Snapshot = new bool[1];

        /// <summary>
        /// Method to set the recording enable status of the ISR/MIC video
        /// </summary>
        /// <param name="ch">Channel number set for the ISR/MIC video</param>
        /// <param name="enabled">Recording valid status (if valid = true), recording stop status (if invalid = false)</param>
        public void SetBwc2VideoEnabled(int ch, bool enabled)
        {
            // Accepts channels 1..2; anything else is ignored.
            if (1 <= ch && ch <= this.bwc2Video.Length)
            {
                this.bwc2Video[ch - 1] = enabled;
            }
        }

        /// <summary>
        /// Method to determine the ISR/MIC video recording status
        /// </summary>
        /// <param name="ch">Channel number set for the ISR/MIC video</param>
        /// <returns>Current recording enable status</returns>
        public bool GetBwc2VideoEnabled(int ch)
        {
            return 1 <= ch && ch <= this.bwc2Video.Length ? this.bwc2Video[ch - 1] : false;
        }

        /// <summary>
        /// Method to set the recording enable status of the PA01/Preemptive snapshot
        /// </summary>
        /// <param name="ch">Channel number set for the PA01/Preemptive snapshot</param>
        /// <param name="enabled">Recording valid status (if valid = true), recording stop status (if invalid = false)</param>
        public void SetBwc2SnapshotEnabled(int ch, bool enabled)
        {
            // Only channel 1 exists here, so every other channel is ignored.
            if (1 <= ch && ch <= this.bwc2Snapshot.Length)
            {
                this.bwc2Snapshot[ch - 1] = enabled;
            }
        }

        /// <summary>
        /// Method to determine the PA01 recording status
        /// </summary>
        /// <param name="ch">Channel number set for the PA01 snapshot</param>
        /// <returns>Current recording enable status</returns>
        public bool GetBwc2SnapshotEnabled(int ch)
        {
            return 1 <= ch && ch <= this.bwc2Snapshot.Length ? this.bwc2Snapshot[ch - 1] : false;
        }
    }

    /// <summary>
    /// This class manages the hash value for hash chain authentication.
    /// </summary>
    public class HashInfo
    {
        private string md5_Key1;
        private string md5_Key2;
        private string md5_Key3;

        /// <summary>
        /// Attribute to get or set MD5_Key(1)
        /// </summary>
        public string MD5_Key1
        {
            get { return this.md5_Key1; }
            set { this.md5_Key1 = value; }
        }

        /// <summary>
        /// Attribute to get or set MD5_Key(2)
        /// </summary>
        public string MD5_Key2
        {
            get { return this.md5_Key2; }
            set { this.md5_Key2 = value; }
        }

        /// <summary>
        /// Attribute to get or set MD5_Key(3)
        /// </summary>
        public string MD5_Key3
        {
            get { return this.md5_Key3; }
            set { this.md5_Key3 = value; }
        }

    }

    /// <summary>
    /// List of VPresetInfo objects
    /// </summary>
    public class VPresetInfoList : List<VPresetInfo>
    {
        public VPresetInfoList() : base() { }
        /// <summary>
        /// Copies the element references, not the VPresetInfo objects themselves, so both lists
        /// share the same items.
        /// </summary>
        public VPresetInfoList(VPresetInfoList collection) : base(collection) { }

        /// <summary>
        /// Returns the VPresetInfo corresponding to the designated channel
        /// </summary>
        public VPresetInfo GetPresetInfo(int channel)
        {
            foreach (VPresetInfo item in this)
            {
                // Returns the first entry with this channel. Duplicate channels in the list shadow
                // each other, and null comes back when none match.
                if (item.Channel == channel) return item; 
            }
            return null;
        }
    }

    /// <summary>
    /// Holds camera preset information corresponding to 1 CH.
    /// </summary>
    public class VPresetInfo
    {
        private int channel;
        private PresetInfo[] presetlist;

        /// <summary>
        /// channel to get or set
        /// </summary>
        public int Channel
        {
            get { return this.channel; }
            set { this.channel = value; }
        }

        /// <summary>
        /// camera preset information object array to get or set
        /// </summary>
        public PresetInfo[] PresetInfo
        {
            get { return this.presetlist; }
            set { this.presetlist = value; }
        }

        public VPresetInfo(int channel, PresetInfo[] list)
        {
            this.channel = channel;
            // Keeps the caller's array reference. Later changes the caller makes to that array
            // show up here, and the value may be null.
            this.presetlist = list;
        }
    }

    /// <summary>
    /// Manages camera preset information
    /// </summary>
    public class PresetInfo
    {
        private string output;
        private int numinputs;
        private string style;
        private string input;

        /// <summary>
        /// Output to get or set
        /// </summary>
        public string Output
        {
            get { return this.output; }
            set { this.output = value; }
        }

        /// <summary>
        /// Property to set or get the NumInputs field
        /// </summary>
        public int NumInputs
        {
            get { return this.numinputs; }
            set { this.numinputs = value; }
        }

        /// <summary>
        /// Property to get or set the Style field
        /// </summary>
        public string Style
        {
            get { return this.style; }
            set { this.style = value; }
        }

        /// <summary>
        /// Property to get or set the Input field
        /// </summary>
        public string Input
        {
            get { return this.input; }
            set { this.input = value; }
        }

        public PresetInfo(string output, int numinputs, string style, string input)
        {
            this.output = output;
            this.numinputs = numinputs;
            this.style = style;
            this.input = input;
        }
    }

    /// <summary>
    /// This class expresses the bookmark.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class Bookmark
    {

        /// <summary>
        /// The limit value of the string to associate with the bookmark.
        /// (Vehicle ID)
        /// </summary>
        public const int VehicleIdMax = 50;

        /// <summary>
        /// The limit value of the string to associate with the bookmark.
        /// (Area)
        /// </summary>
        public const int AreaMax = 10;

        /// <summary>
        /// The limit value of the string to associate with the bookmark.
        /// (Area) ~ Ver2.13.45.0
        /// </summary>
        public const int AreaMax_V20 = 50;

        /// <summary>
        /// The limit value of the string to associate with the bookmark.
        /// (Note)
        /// </summary>
        public const int NoteMax = 3000;

        private DateTime timeStamp;
        private String note;

        /// <summary>
        /// Blank constructor
        /// </summary>
        public Bookmark()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ts">Bookmark timestamp</param>
        /// <param name="n">Bookmark note</param>
        /// <param name="vid">Vehicle ID related to bookmarks</param>
        /// <param name="a">Area related to bookmarks</param>
        public Bookmark(DateTime ts, String n, String vid, String a)
        {
            // None of the constructors check the string lengths against VehicleIdMax, AreaMax or
            // NoteMax. The limits are published only as constants.
            this.TimeStamp = ts;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ts">Bookmark timestamp</param>
        /// <param name="n">Bookmark note</param>
        /// <param name="vid">Vehicle ID related to bookmarks</param>
        /// <param name="a">Area related to bookmarks</param>
        /// <param name="marged">Flag to determine if it is a bookmark merged with an event</param>
        public Bookmark(DateTime ts, String n, String vid, String a, bool marged)
        {
            this.TimeStamp = ts;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            this.IsMerged = marged;
        }

        /// <summary>
        /// Attributes to acquire and set the flag to determine if it is a bookmark merged with an event
        /// </summary>
        public bool IsMerged { get; set; }

        /// <summary>
        /// Attributes to acquire and set bookmark time stamps
        /// </summary>
        public DateTime TimeStamp {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        /// <summary>
        /// Attributes to get and set bookmark notes
        /// </summary>
        public String Note
        {
            get { return note; }
            set { note = value; }
        }

        private String vehicleId;

        /// <summary>
        /// Attributes to retrieve and set the vehicle ID associated with the bookmark
        /// </summary>
        public String VehicleId
        {
            get { return vehicleId; }
            set { vehicleId = value; }
        }

        private String area;
        
        /// <summary>
        /// Attributes to retrieve and set the area associated with the bookmark
        /// </summary>
        public String Area
        {
            get { return area; }
            set { area = value; }
        }
    }

    /// <summary>
    /// List holding bookmarks
    /// </summary>
    public class BookmarkList : SortedList<DateTime, Bookmark>
    {
    }

    /// <summary>
    /// This class expresses the event bookmark.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class Classify : Bookmark
    {
        /// <summary>
        /// The limit value of the string to associate with the event bookmark.
        /// (event type)
        /// </summary>
        public const int EventMax = 99;

        private String eventType;
        private String bid;

        /// <summary>
        /// Blank constructor
        /// </summary>
        public Classify()
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="et">Event bookmark type</param>
        /// <param name="n">Event bookmark note</param>
        /// <param name="vid">Vehicle ID related to event bookmark</param>
        /// <param name="a">Area related to event bookmark</param>
        public Classify(DateTime ts, String et, String n, String vid, String a)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            // This overload sets BID to an empty string, while BookmarkTagInfo's matching overload
            // leaves it null. That difference matters in Find, which compares BIDs exactly.
            this.BID = String.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="et">Event bookmark type</param>
        /// <param name="n">Event bookmark note</param>
        /// <param name="vid">Vehicle ID related to event bookmark</param>
        /// <param name="a">Area related to event bookmark</param>
        public Classify(DateTime ts, String et, String n, String vid, String a, String bid)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            this.BID = bid;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="et">Event bookmark type</param>
        /// <param name="n">Event bookmark note</param>
        /// <param name="vid">Vehicle ID related to event bookmark</param>
        /// <param name="a">Area related to event bookmark</param>
        /// <param name="merged">Flag to determine if it is a bookmark merged with an event</param>
        public Classify(DateTime ts, String et, String n, String vid, String a, String bid, bool merged)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            this.BID = bid;
            this.IsMerged = merged;
        }
      
        /// <summary>
        /// Attributes to acquire and set the event bookmark type
        /// </summary>
        public String EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }
        
        /// <summary>
        /// Attributes to acquire and set event bookmark BIDs
        /// </summary>
        public String BID
        {
            get { return bid; }
            set { bid = value; }
        }
    }

    /// <summary>
    /// A class that serves multiple event bookmarks with the same time stamp.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class ClassifyList
    {
        /// <summary>
        /// The number of places in the EventType string to store in the Classify control file.
        /// </summary>
        public const int ClassifyEntryMaxVer30_30 = 3;
        /// <summary>
        /// The number of digits in the BID string to store in the Classify control file.
        /// </summary>
        public const int CaseFileNumberEntryMaxVer30_30 = 3;
        
        private List<Classify> _clasifyList = new List<Classify>();

        /// <summary>
        /// Attributes to retrieve event bookmarks corresponding to the specified date and time
        /// </summary>
        public Classify this[DateTime dt]
        {
            get
            {
                // Returns only the first match in sorted order. When several entries share a
                // timestamp, the one with the lowest BID wins; use Find(dt, bid) to pick a
                // specific one.
                return _clasifyList.Find(delegate(Classify item) { return item.TimeStamp == dt; });
            }
        }

        /// <summary>
        /// Returns the number of event bookmarks stored in the list
        /// </summary>
        public Int32 Count
        {
            get { return _clasifyList.Count; }
        }

        /// <summary>
        /// Date / time array corresponding to event bookmark handled in the list
        /// </summary>
        public List<DateTime> Keys
        {
            get
            {
                // Builds a fresh list on every call. The result can hold duplicate DateTimes,
                // unlike a SortedList key set.
                return new List<DateTime>(
                    _clasifyList.ConvertAll(delegate(Classify item) { return item.TimeStamp; })
                );
            }
        }

        /// <summary>
        /// List of event bookmarks handled in the list
        /// </summary>
        public List<Classify> Values
        {
            // Hands out the internal list itself. Adding to it directly skips the re-sort done in
            // Add, and changes made here show up in this object.
            get { return _clasifyList; }
        }

        /// <summary>
        /// Add event bookmarks to the list
        /// </summary>
        /// <param name="dt">Event bookmark date / time</param>
        /// <param name="cl">Event bookmark object</param>
        public void Add(DateTime dt, Classify cl)
        {
            _clasifyList.Add(cl);

            // Re-sorts the whole list on every Add, so Values always comes back ordered by
            // TimeStamp, then by BID. With n adds this costs n full sorts. The dt argument is
            // never stored, so the order depends only on the Classify's own TimeStamp.
            _clasifyList.Sort(delegate(Classify cl1, Classify cl2)
            {
                //When there are same clocks
                if ( cl1.TimeStamp.CompareTo(cl2.TimeStamp) == 0 ) {
                    // Both default to -1 and are only read when both parses succeed, so an empty
                    // BID never takes part in numeric ordering.
                    int bidValue1 = -1;
                    int bidValue2 = -1;
                    bool isNumeric1 = false;
                    bool isNumeric2 = false;
                    // A null BID is replaced with an empty string on the stored object itself. So
                    // sorting changes the data: after an Add, no Classify in the list with a
                    // clashing timestamp still has a null BID.
                    if ( cl1.BID == null ) {
                        cl1.BID = string.Empty;
                    } else {
                        isNumeric1 = Int32.TryParse(cl1.BID, out bidValue1);
                    }
                    if ( cl2.BID == null ) {
                        cl2.BID = string.Empty;
                    } else {
                        isNumeric2 = Int32.TryParse(cl2.BID, out bidValue2);
                    }
                    
                    // Numeric order is used only when both BIDs parse as Int32. For example, "9"
                    // and "10" sort as 9 < 10, while "9" and "A1" fall back to string order.
                    if ( isNumeric1 && isNumeric2 )
                        return bidValue1.CompareTo( bidValue2 );

                    //If you can not compare numbers, compare with strings
                    return cl1.BID.CompareTo(cl2.BID);
                }
                return cl1.TimeStamp.CompareTo(cl2.TimeStamp);
            });
        }

        /// <summary>
        /// Delete event bookmark using index
        /// </summary>
        /// <param name="index">Index of event bookmark to delete</param>
        public void RemoveAt(Int32 index)
        {
            // Throws ArgumentOutOfRangeException when the index is outside 0..Count-1. Indexes
            // follow the sorted order, not the order the items were added.
            _clasifyList.RemoveAt(index);
        }
         
        /// <summary>
        /// Search and acquire event bookmarks using date and time
        /// </summary>
        /// <param name="dt">Search for event bookmark date / time</param>
        /// <returns>Found event bookmark (not found is Null)</returns>
        public Classify Find(DateTime dt, String bid)
        {
            // FindAll never returns null, so only the Count check matters. The BID match below is
            // an ordinal equality test, so a null bid matches only a BID that is still null; an
            // empty string does not match null.
            List<Classify> ls = _clasifyList.FindAll(delegate(Classify item) { return item.TimeStamp == dt; });
            if (ls == null || ls.Count == 0) return null;
            return ls.Find( delegate(Classify item) { return item.BID == bid; } );
        }
    }

    /// <summary>
    ///  It contains information that is used when attaching bookmarks when recording the classification file.
    /// </summary>
    public class BookmarkTagInfo : Classify
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="et">Event bookmark type</param>
        public BookmarkTagInfo(DateTime ts, String et, String n, String vid, String a)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            // BID starts out null. Adding this object to a ClassifyList where another entry has
            // the same timestamp turns it into an empty string during sorting.
            this.BID = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="et">Event bookmark type</param>
        public BookmarkTagInfo(DateTime ts, String et, String n, String vid, String a, String bid)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            this.BID = bid;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="et">Event bookmark type</param>
        public BookmarkTagInfo(DateTime ts, String et, String n, String vid, String a, String bid, bool merged)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            this.BID = bid;
            this.IsMerged = merged;
        }
    }
    /// <summary>
    /// List holding bookmarks
    /// </summary>
    public class BookmarkTagInfoList : SortedList<DateTime, BookmarkTagInfo>
    {
    }

    /// <summary>
    /// A class that defines information of snapshot.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class Snapshot
    {
        /// <summary>
        /// Maximum value of VehicleID that can be used in snapshot file information
        /// </summary>
        public const int VehicleIdMax = 50;
        /// <summary>
        /// The maximum value of the CH attached to the snapshot file name
        /// </summary>
        public const int FrameMax = 2;
        /// <summary>
        /// Maximum value of Note that can be used with snapshot file information
        /// </summary>     
        public const int NoteMax = 3000;
        /// <summary>
        /// The maximum value of the information related to the genuineness  attached to the snapshot file name
        /// </summary>
        public const int Md5keyMax = 64;

        private DateTime timeStamp;
        private String note;
        private String vehicleId;
        private int frame;
        private String md5key;

        /// <summary>
        /// Constructor with argument
        /// </summary>
        /// <param name="ts">Snapshot timestamp</param>
        /// <param name="n">Snapshot note</param>
        /// <param name="vid">Vehicle ID associated with snapshot</param>
        public Snapshot(DateTime ts, int f, String key, String n, String vid)
        {
            // Frame and the string lengths are not checked against FrameMax or the other limits.
            TimeStamp = ts;
            Frame = f;
            Md5key = key;
            Note = n;
            VehicleId = vid;
        }

        /// <summary>
        /// Attributes to get and set snapshot timestamps
        /// </summary>
        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        /// <summary>
        /// Attributes to retrieve and set CH numbers associated with snapshots
        /// </summary>
        public int Frame
        {
            get { return frame; }
            set { frame = value; }
        }

        /// <summary>
        /// Attributes to retrieve and set information related to genuineness associated with snapshots
        /// </summary>
        public String Md5key
        {
            get { return md5key; }
            set { md5key = value; }
        }

        /// <summary>
        /// Attributes to get and set snapshot note
        /// </summary>
        public String Note
        {
            get { return note; }
            set { note = value; }
        }

        /// <summary>
        /// Attributes to retrieve and set the vehicle ID associated with the snapshot
        /// </summary>
        public String VehicleId
        {
            get { return vehicleId; }
            set { vehicleId = value; }
        }
    }

    /// <summary>
    /// A class that manages snapshots by date and time.
    /// </summary>
    public class SnapshotList : SortedList<DateTime, Snapshot>
    {
    }

    /// <summary>
    /// Class holding information about recording file
    /// </summary>
    public class FileRecInfo
    {
        private string fileName;
        private int ch;
        private int split;
        private string type;
        private long size = 0;
        // metadata
        private string recEvent = string.Empty;
        private string stopEvent = string.Empty;
        private DateTime? preStart = null;
        private DateTime? recStart = null;
        private DateTime? recEnd = null;
        private int? recDR = null;
        // genuinity ver29.29
        private string hash = null; 

        // properties
        // filename
        public string FileName { get { return fileName; } }
        // channel number
        public int Ch { get { return ch; } }
        // type [V/A, IV2.5 / IV3, BWC2, BWC2]
        public string Type { get { return type; } }
        // split file id
        public int Split { get { return split; } }
        // file size [Byte]
        public long Size { get { return size; } }
        // recording event property
        public string RecEvent { get { return recEvent; } set { recEvent = value; } }
        // recording stop event property
        public string StopEvent { get { return stopEvent; } set { stopEvent = value; } }
        // pre recording start time
        public DateTime? PreStart { get { return preStart; } set { preStart = value; } }
        // recording start time
        public DateTime? RecStart { get { return recStart; } set { recStart = value; } }
        // recording end time
        public DateTime? RecEnd { get { return recEnd; } set { recEnd = value; } }
        // Recorder DR
        public int? RecDR { get { return recDR; } set { recDR = value; } }
        // hash value
        public string Hash { get { return hash; } set { hash = value; } }

        public bool IsVideo {
            // Type is lowercased and trimmed in the constructor, so the case-insensitive compare
            // is a second safeguard. An empty Type makes every Is* flag false.
            get { if (!this.Type.Equals("v", StringComparison.OrdinalIgnoreCase)) return false; return true; }
        }
        public bool IsAudio {
            get { if (!this.Type.Equals("a", StringComparison.OrdinalIgnoreCase)) return false; return true; }
        }
        public bool IsCamAudio {
            // The single-letter codes are v, a, x, m, w and p. A given file matches at most one of
            // them.
            get { if (!this.Type.Equals("x", StringComparison.OrdinalIgnoreCase)) return false; return true; }
        }
        public bool IsMeta {
            get { if (!this.Type.Equals("m", StringComparison.OrdinalIgnoreCase)) return false; return true; }
        }
        public bool IsBwc2Video {
            get { if (!this.Type.Equals("w", StringComparison.OrdinalIgnoreCase)) return false; return true; }
        }
        public bool IsBwc2Snapshot {
            get { if (!this.Type.Equals("p", StringComparison.OrdinalIgnoreCase)) return false; return true; }
        }

        /// <summary>
        /// Constructor of each property with argument
        /// </summary>
        /// <param name="name">filename</param>
        /// <param name="ch">channel number</param>
        /// <param name="split">Split file ID</param>
        /// <param name="type">Attribute (Attribute = [V / A, IV2.5 / IV3, BWC2,][BWC2])</param>
        /// <param name="size">File size [Byte]</param>
        public FileRecInfo(string name, int? ch, int? split, string type, long? size)
        {
            // Null or empty becomes an empty string, and anything else has its surrounding
            // whitespace trimmed. FileName is therefore never null.
            this.fileName = string.IsNullOrEmpty(name) ? string.Empty : name.Trim();
            // A null channel, split or size becomes 0, so 0 also stands for "not given".
            this.ch = ch ?? 0;
            this.split = split ?? 0;
            // ToLower uses the current culture. The Is* checks compare ordinally, ignoring case.
            this.type = string.IsNullOrEmpty(type) ? string.Empty : type.Trim().ToLower();
            this.size = size ?? 0;
        }
    }

    /// <summary>
    /// Class to manage simple information for genuine files
    /// Used for verifying fixed files
    /// </summary>
    public class FileFixedSecurityInfo
    {
        private string fileName;
        private DateTime? recStart = null;
        private DateTime? recEnd = null;
        private int? recDR = null;
        // genuinity
        private string hash = null; 

        // properties
        // filename
        public string FileName { get { return fileName; } }
        // recording start time
        public DateTime? RecStart { get { return recStart; } set { recStart = value; } }
        // recording end time
        public DateTime? RecEnd { get { return recEnd; } set { recEnd = value; } }
        // Recorder DR
        public int? RecDR { get { return recDR; } set { recDR = value; } }
        // hash value
        public string Hash { get { return hash; } set { hash = value; } }

        /// <summary>
        /// Constructor of each property with argument
        /// </summary>
        /// <param name="name">filename</param>
        public FileFixedSecurityInfo(string name)
        {
            // Same normalisation as FileRecInfo: FileName is never null. Every other field starts
            // null until it is set.
            this.fileName = string.IsNullOrEmpty(name) ? string.Empty : name.Trim();
        }
    }
}
