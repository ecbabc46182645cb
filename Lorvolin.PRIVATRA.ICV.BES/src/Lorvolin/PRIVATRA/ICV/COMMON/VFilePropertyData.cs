/*
 * Plain data holders for recording-related records. VPresetInfo pairs a channel number with an
 * array of PresetInfo layout entries. Bookmark is the base record; Classify adds an event type and
 * a string BID, and BookmarkTagInfo builds on Classify. BookmarkList, BookmarkTagInfoList and
 * SnapshotList are SortedList collections keyed by DateTime, so each allows one entry per
 * timestamp and throws on a duplicate key. ClassifyList allows several entries per timestamp and
 * keeps them ordered by timestamp, then BID. FileRecInfo and FileFixedSecurityInfo normalize the
 * file name, and FileRecInfo also normalizes its type, once in the constructor.
 */
using System;
using System.Collections.Generic;

using System.Management;
using Microsoft.Win32;


using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    #region VPresetInfo
    /// <summary>
    /// VPRESETファイル出力データ
    /// </summary>
    public class VPresetInfo
    {
        #region field
        /// <summary>
        /// Stored exactly as passed; nothing here checks its range.
        /// </summary>
        int channel;
        /// <summary>
        /// Holds the caller's array reference, so changes the caller makes to the array show up
        /// here; null is accepted.
        /// </summary>
        PresetInfo[] presetlist;
        #endregion

        #region method
        /// <summary>
        /// 個人情報VPRESETファイル出力データの初期化を行います。
        /// </summary>
        public VPresetInfo(int channel, PresetInfo[] list)
        {
            this.channel = channel;
            this.presetlist = list;
        }
        #endregion
        #region property
        /// <summary>
        /// チャンネル番号を取得または設定する
        /// </summary>
        public int Channel
        {
            get { return this.channel; }
            set { this.channel = value; }
        }
        /// <summary>
        /// プリセットリストを取得または設定する
        /// </summary>
        public PresetInfo[] PresetInfo
        {
            // Returns the stored array itself, not a copy.
            get { return this.presetlist; }
            set { this.presetlist = value; }
        }
        #endregion
    }
    #endregion

    #region PresetInfo
    /// <summary>
    /// VPRESETファイル出力データ
    /// </summary>
    public class PresetInfo
    {
        #region field
        /// <summary>
        /// All four values are stored unchanged from the constructor; no trimming or validation is
        /// applied.
        /// </summary>
        string output;
        int numinputs;
        string style;
        string input;
        #endregion
        #region method
        /// <summary>
        /// 個人情報VPRESETファイル出力データの初期化を行います。
        /// </summary>
        public PresetInfo(string output, int numinputs, string style, string input)
        {
            this.output = output;
            this.numinputs = numinputs;
            this.style = style;
            this.input = input;
        }
        #endregion
        #region property
        /// <summary>
        /// 切換し画面レイアウト指定取得または設定
        /// </summary>
        public string Output
        {
            get { return this.output; }
            set { this.output = value; }
        }

        /// <summary>
        /// 分割有効映像チャンネル数取得または設定
        /// </summary>
        public int NumInputs
        {
            get { return this.numinputs; }
            set { this.numinputs = value; }
        }
        /// <summary>
        /// ビュー分割指定取得または設定
        /// </summary>
        public string Style
        {
            get { return this.style; }
            set { this.style = value; }
        }
        /// <summary>
        /// 映像ch物理順取得または設定
        /// </summary>
        public string Input
        {
            get { return this.input; }
            set { this.input = value; }
        }
        #endregion
    }
    #endregion

    #region Bookmark
    /// <summary>
    /// Bookmarkデータ
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-constants")]
    public class Bookmark
    {
        #region field
        private DateTime timeStamp;
        private string note;
        private string vehicleId;
        private string area;

        /// <summary>
        /// These limits are public for other code to use; nothing in this class checks values
        /// against them.
        /// </summary>
        public const int VehicleIdMax = 50;
        public const int AreaMax = 10;
        /// <summary>
        /// A second, larger Area limit alongside AreaMax; both stay available, and neither is
        /// applied here.
        /// </summary>
        public const int AreaMax_V20 = 50;
        public const int NoteMax = 3000;
        #endregion

        #region method
        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        public Bookmark()
        {
        }

        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        /// <param name="ts">発生時刻</param>
        /// <param name="n">備考</param>
        /// <param name="vid">車両ID</param>
        /// <param name="a">ステータス確認場所</param>
        public Bookmark(DateTime ts, string n, string vid, string a)
        {
            // Assigns through the property setters, which store the values as given, so null
            // strings stay null.
            this.TimeStamp = ts;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
        }

        #endregion

        #region property
        /// <summary>
        /// 発生時刻要素を取得または設定する
        /// </summary>
        public DateTime TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }
        /// <summary>
        /// 備考要素を取得または設定する
        /// </summary>
        public string Note
        {
            get { return this.note; }
            set { this.note = value; }
        }
        /// <summary>
        /// 車両ID要素を取得または設定する
        /// </summary>
        public string VehicleId
        {
            get { return this.vehicleId; }
            set { this.vehicleId = value; }
        }
        /// <summary>
        /// ステータス確認場所要素を取得または設定する
        /// </summary>
        public string Area
        {
            get { return this.area; }
            set { this.area = value; }
        }
        #endregion
    }
    #endregion

    #region Bookmark List
    /// <summary>
    /// Bookmarkリスト
    /// </summary>
    public class BookmarkList : SortedList<DateTime,Bookmark>
    {
        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        public BookmarkList()
        {
        }
    }
    #endregion

    #region Classify
    /// <summary>
    /// Classifyデータ
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-constants")]
    public class Classify : Bookmark
    {
        #region field
        /// <summary>
        /// Event category code, held as free text with no check against EventMax.
        /// </summary>
        private string eventType;

        /// <summary>
        /// Public limit for other code to use; not enforced by EventMax's own class.
        /// </summary>
        public const int EventMax = 99;
        /// <summary>
        /// Kept as a string. ClassifyList compares it as an integer when it parses and as text
        /// otherwise, so "2" sorts before "10" only if both parse.
        /// </summary>
        private string bid;
        #endregion
        #region method
        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        public Classify()
        {
        }

        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        /// <param name="ts">発生時刻</param>
        /// <param name="et">事案発生区分</param>
        /// <param name="n">備考</param>
        /// <param name="vid">車両ID</param>
        /// <param name="a">ステータス確認場所</param>
        public Classify(DateTime ts, string et, string n, string vid, string a)
        {
            // Runs after the implicit Bookmark() base constructor, so every field is set here
            // through the properties.
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            // The 5-argument constructor stores an empty BID, while the parameterless constructor
            // leaves it null; ClassifyList.Find matches BID exactly, so the difference matters.
            this.BID = string.Empty;
        }

        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        /// <param name="ts">発生時刻</param>
        /// <param name="et">事案発生区分</param>
        /// <param name="n">備考</param>
        /// <param name="vid">車両ID</param>
        /// <param name="a">ステータス確認場所</param>
        /// <param name="bid">ブックマークID</param>
        public Classify(DateTime ts, string et, string n, string vid, string a, string bid)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            // Stores bid as given, including null.
            this.BID = bid;
        }

        #endregion
        #region property
        /// <summary>
        /// 事案発生区分要素を取得または設定する
        /// </summary>
        public string EventType
        {
            get { return this.eventType; }
            set { this.eventType = value; }
        }

        public string BID
        {
            get { return this.bid; }
            set { this.bid = value; }
        }

        #endregion
    }
    #endregion

    #region ClassifyList
    /// <summary>
    /// Classifyリスト
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-constants")]
    public class ClassifyList
    {
        /// <summary>
        /// Public count limits for other code to read; ClassifyList.Add does not check them.
        /// </summary>
        public const int ClassifyEntryMaxVer30_30 = 3;
        public const int CaseFileNumberEntryMaxVer30_30 = 3;

        /// <summary>
        /// Backing store, kept sorted by Add. Unlike the SortedList-based lists, several entries
        /// may share one timestamp.
        /// </summary>
        private List<Classify> _clasifyList = new List<Classify>();
        /// <summary>
        /// Read-only lookup by timestamp alone; returns null when nothing matches.
        /// </summary>
        public Classify this[DateTime dt]
        {
            get
            {
                // List.Find scans in sorted order, so with shared timestamps this returns the
                // entry that sorts first by BID. For example, BIDs "3" and "1" return the "1"
                // entry.
                return _clasifyList.Find(
                    delegate(Classify item)
                    {
                        return item.TimeStamp == dt;
                    }
                    );
            }
        }

        public int Count
        {
            get
            {
                return this._clasifyList.Count;
            }
        }

        public List<DateTime> Keys
        {
            get
            {
                // Builds a fresh list on every call. Entries that share a timestamp repeat here,
                // so these keys are not unique.
                return new List<DateTime>(this._clasifyList.ConvertAll<DateTime>(item => item.TimeStamp));
            }
        }

        public List<Classify> Values
        {
            // Returns the live backing list. Items added or reordered through it are not re-sorted
            // until the next Add.
            get { return this._clasifyList; }
        }


        /// <summary>
        /// Ordering comes from cl.TimeStamp, and the list is fully re-sorted after every insert.
        /// </summary>
        public void Add(DateTime dt, Classify cl)
        {
            this._clasifyList.Add(cl);

            // List.Sort is not stable, so entries with equal timestamp and equal BID may swap
            // places on any Add.
            this._clasifyList.Sort((cl1, cl2) => {
                // The BID tie-break applies only when timestamps are equal; different timestamps
                // order by time alone.
                if (cl1.TimeStamp.CompareTo(cl2.TimeStamp) == 0)
                {
                    int bid1 = -1;
                    int bid2 = -1;
                    bool parseFlg1 = false;
                    bool parseFlg2 = false;

                    // Side effect: a null BID in an entry compared here is overwritten with an
                    // empty string in the stored object. A BookmarkTagInfo added with a null BID
                    // can therefore hold "" afterwards.
                    if (cl1.BID == null) cl1.BID = string.Empty;
                    else parseFlg1 = int.TryParse(cl1.BID, out bid1);

                    if (cl2.BID == null) cl2.BID = string.Empty;
                    else parseFlg2 = int.TryParse(cl2.BID, out bid2);

                    // Numeric order is used only when both BIDs parse as int. For example, "2" and
                    // "10" compare 2 < 10, but "2" and "x" fall back to string comparison.
                    if (parseFlg1 && parseFlg2)
                    {
                        return bid1.CompareTo(bid2);
                    }
                    else
                    {
                        // Culture-sensitive string comparison, reached when either BID fails to
                        // parse (including ""). Here "" sorts before "5".
                        return cl1.BID.CompareTo(cl2.BID);
                    }
                }
                else return cl1.TimeStamp.CompareTo(cl2.TimeStamp);
            });
            
        }

        /// <summary>
        /// Index is a position in the sorted order, matching positions in Keys and Values.
        /// </summary>
        public void RemoveAt(int index)
        {
            this._clasifyList.RemoveAt(index);
        }

        /// <summary>
        /// Both parts of the key must match: timestamp by equality, then BID by exact ordinal
        /// string equality.
        /// </summary>
        public Classify Find(DateTime dt, string bid)
        {
            List<Classify> tmpList = this._clasifyList.FindAll(item => item.TimeStamp == dt);

            // Returns null as soon as no entry has the timestamp.
            if (tmpList == null || tmpList.Count == 0) return null;

            // Returns the first match or null. A null bid only finds entries whose BID is still
            // null, which Add may already have replaced with "".
            return tmpList.Find(item => item.BID == bid);
        }

        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        public ClassifyList()
        {
        }
    }
    #endregion

    #region BookmarkTagInfo
    /// <summary>
    /// BookmarkTagInfoデータ
    /// </summary>
    public class BookmarkTagInfo : Classify
    {
        #region method
        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        /// <param name="ts">発生時刻</param>
        /// <param name="et">事案発生区分</param>
        /// <param name="n">備考</param>
        /// <param name="vid">車両ID</param>
        /// <param name="a">ステータス確認場所</param>
        public BookmarkTagInfo(DateTime ts, string et, string n, string vid, string a)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            // Unlike Classify's 5-argument constructor, this leaves BID null rather than empty, so
            // ClassifyList.Find(ts, "") will not match it unless Add's sort has rewritten the BID.
            this.BID = null;
        }

        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        /// <param name="ts">発生時刻</param>
        /// <param name="et">事案発生区分</param>
        /// <param name="n">備考</param>
        /// <param name="vid">車両ID</param>
        /// <param name="a">ステータス確認場所</param>
        /// <param name="bid">ブックマークID</param>
        public BookmarkTagInfo(DateTime ts, string et, string n, string vid, string a, string bid)
        {
            this.TimeStamp = ts;
            this.EventType = et;
            this.Note = n;
            this.VehicleId = vid;
            this.Area = a;
            // Stores bid as given; same assignment order as the Classify constructors.
            this.BID = bid;
        }
        #endregion
    }
    #endregion

    #region BookmarkTagInfoList
    /// <summary>
    /// BookmarkTagInfoリスト
    /// </summary>
    public class BookmarkTagInfoList : SortedList<DateTime,BookmarkTagInfo>
    {
        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        public BookmarkTagInfoList()
        {
        }
    }
    #endregion

    #region Snapshot
    /// <summary>
    /// Snapshotデータ
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-constants")]
    public class Snapshot
    {
        #region field
        private DateTime timeStamp;
        private string note;
        private string vehicleId;
        /// <summary>
        /// Number of captured frames; the constructor stores it without checking FrameMax.
        /// </summary>
        private int frame;
        private string md5key;

        /// <summary>
        /// Length and count limits for other code to use; none of them is checked by this class.
        /// </summary>
        public const int VehicleIdMax = 50;
        public const int FrameMax = 2;
        public const int NoteMax = 3000;
        public const int Md5keyMax = 64;
        #endregion
        #region method
        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        /// <param name="ts">発生時刻</param>
        /// <param name="f">キャプチャフレーム数</param>
        /// <param name="key">MD5ハッシュ値</param>
        /// <param name="n">備考</param>
        /// <param name="vid">車両ID</param>
        public Snapshot(DateTime ts, int f, string key, string n, string vid)
        {
            // Assigns through the properties, which store each value unchanged, including null
            // strings and any frame count.
            this.TimeStamp = ts;
            this.Frame = f;
            this.Md5key = key;
            this.Note = n;
            this.VehicleId = vid;
        }
        #endregion
        #region property
        /// <summary>
        /// 発生時刻要素を取得または設定する
        /// </summary>
        public DateTime TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }
        /// <summary>
        /// キャプチャフレーム数要素を取得または設定する
        /// </summary>
        public int Frame
        {
            get { return this.frame; }
            set { this.frame = value; }
        }
        /// <summary>
        /// MD5ハッシュ値要素を取得または設定する
        /// </summary>
        public string Md5key
        {
            get { return this.md5key; }
            set { this.md5key = value; }
        }
        /// <summary>
        /// 備考要素を取得または設定する
        /// </summary>
        public string Note
        {
            get { return this.note; }
            set { this.note = value; }
        }
        /// <summary>
        /// 車両ID要素を取得または設定する
        /// </summary>
        public string VehicleId
        {
            get { return this.vehicleId; }
            set { this.vehicleId = value; }
        }
        #endregion
    }
    #endregion

    #region Snapshot List
    /// <summary>
    /// Snapshotリスト
    /// </summary>
    public class SnapshotList : SortedList<DateTime,Snapshot>
    {
        /// <summary>
        /// 新規に初期化します。
        /// </summary>
        public SnapshotList()
        {
        }
    }
    #endregion

    #region FileRecInfo
    /// <summary>
    /// Per-file recording record. The name, channel, split, type and size can be set only through
    /// the constructor, while the recording metadata below stays settable. The IsVideo, IsAudio and
    /// similar properties each test the stored type code against one letter.
    /// </summary>
    public class FileRecInfo
    {
        #region field
        string fileName;
        /// <summary>
        /// Channel number; becomes 0 when the constructor receives null.
        /// </summary>
        int ch;
        int split;
        /// <summary>
        /// Lowercased type code, never null, so each Is* property can call Equals on it without a
        /// null check.
        /// </summary>
        string type;
        long size;
        string recEvent;
        string stopEvent;
        /// <summary>
        /// The nullable timestamps and recDR start as null, since the constructor does not set
        /// them, until code assigns them.
        /// </summary>
        DateTime? preStart;
        DateTime? recStart;
        DateTime? recEnd;
        int? recDR;
        /// <summary>
        /// Hash text, stored as assigned with no format check.
        /// </summary>
        string hash;
        #endregion

        //読み取り専用メンバー変数はコンストラクタで格納するのみで修正系メソッドを公開しない
        #region property
        public string FileName
        {
            get { return fileName; }
        }
        public int Ch
        {
            get { return ch; }
        }
        /// <see cref="FileTypeTblManageData"/>
        public string Type
        {
            get { return type; }
        }
        public int Split
        {
            get { return split; }
        }
        public long Size
        {
            get { return size; }
        }
        /// <summary>
        /// Unlike the constructor-only members above, RecEvent and the members after it can be
        /// changed at any time.
        /// </summary>
        public string RecEvent
        {
            get { return recEvent; }
            set { recEvent = value; }
        }
        public string StopEvent
        {
            get { return stopEvent; }
            set { stopEvent = value; }
        }
        public DateTime? PreStart
        {
            get { return preStart; }
            set { preStart = value; }
        }
        public DateTime? RecStart
        {
            get { return recStart; }
            set { recStart = value; }
        }
        public DateTime? RecEnd
        {
            get { return recEnd; }
            set { recEnd = value; }
        }
        public int? RecDR
        {
            get { return recDR; }
            set { recDR = value; }
        }
        public string Hash
        {
            get { return hash; }
            set { hash = value; }
        }
        #endregion

        #region ファイルタイプ判定
        /// <summary>
        /// ビデオ判定
        /// </summary>
        /// <returns></returns>
        public bool IsVideo
        {
            //ViewDef.FILETYPE_VIDEO
            get { if (!type.Equals("v", StringComparison.OrdinalIgnoreCase)) { return false; } return true; }
        }
        /// <summary>
        /// オーディオ判定
        /// </summary>
        /// <returns></returns>
        public bool IsAudio
        {
            //ViewDef.FILETYPE_AUDIO
            get { if (!type.Equals("a", StringComparison.OrdinalIgnoreCase)) { return false; } return true; }
        }
        /// <summary>
        /// カメラ音声判定
        /// </summary>
        /// <returns></returns>
        public bool IsCamAudio
        {
            //ViewDef.FILETYPE_CAMAUDIO
            get { if (!type.Equals("x", StringComparison.OrdinalIgnoreCase)) { return false; } return true; }
        }
        /// <summary>
        /// メタ判定
        /// </summary>
        /// <returns></returns>
        public bool IsMeta
        {
            //ViewDef.FILETYPE_META
            get { if (!type.Equals("m", StringComparison.OrdinalIgnoreCase)) { return false; } return true; }
        }
        /// <summary>
        /// BWC映像判定
        /// </summary>
        /// <returns></returns>
        public bool IsBwc2Video
        {
            //ViewDef.FILETYPE_BWC2_VIDEO
            get { if (!type.Equals("w", StringComparison.OrdinalIgnoreCase)) { return false; } return true; }
        }
        /// <summary>
        /// BWCスナップショット判定
        /// </summary>
        /// <returns></returns>
        public bool IsBwc2Snapshot
        {
            //ViewDef.FILETYPE_BWC2_PICTURE
            get { if (!type.Equals("p", StringComparison.OrdinalIgnoreCase)) { return false; } return true; }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Nullable numeric arguments become 0 when null, so a missing channel, split or size reads
        /// as 0.
        /// </summary>
        public FileRecInfo(string name, int? ch, int? split, string type, long? size)
        {
            // Null or empty names become string.Empty, and other names lose surrounding
            // whitespace. For example, " a.mp4 " is stored as "a.mp4".
            this.fileName = string.IsNullOrEmpty(name) ? string.Empty : name.Trim();
            this.ch = ch ?? 0;
            this.split = split ?? 0;
            // Trim plus ToLower means " V " is stored as "v" and IsVideo returns true. A null or
            // empty type becomes "", so every Is* property returns false.
            this.type = string.IsNullOrEmpty(type) ? string.Empty : type.Trim().ToLower();
            this.size = size ?? 0;
        }
        #endregion
    }
    #endregion

    #region FileFixedSecurityInfo
    /// <summary>
    /// Holds only a file name and its recording times, recDR and hash. Only the name is fixed at
    /// construction; every other member starts null and is set through its property.
    /// </summary>
    public class FileFixedSecurityInfo
    {
        #region field
        string fileName;
        DateTime? recStart;
        DateTime? recEnd;
        int? recDR;
        string hash;
        #endregion

        //読み取り専用メンバー変数はコンストラクタで格納するのみで修正系メソッドを公開しない
        #region property
        public string FileName
        {
            get { return fileName; }
        }

        public DateTime? RecStart
        {
            get { return recStart; }
            set { recStart = value; }
        }
        public DateTime? RecEnd
        {
            get { return recEnd; }
            set { recEnd = value; }
        }
        public int? RecDR
        {
            get { return recDR; }
            set { recDR = value; }
        }
        public string Hash
        {
            get { return hash; }
            set { hash = value; }
        }
        #endregion

        #region constructor
        public FileFixedSecurityInfo(string name)
        {
            // Same name normalization as FileRecInfo: null or empty becomes string.Empty, and
            // anything else is trimmed.
            this.fileName = string.IsNullOrEmpty(name) ? string.Empty : name.Trim();
        }
        #endregion
    }
    #endregion
}
