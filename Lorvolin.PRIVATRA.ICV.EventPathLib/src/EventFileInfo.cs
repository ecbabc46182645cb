/*
 * Breaks an event file name (serial, trigger time, rec letter and index, start time, channel,
 * split and a type suffix) into typed fields when the object is built, and throws
 * ArgumentException if the name doesn't fit PARSE_REGEX. The read-only properties return those
 * fields, EventId joins the first four back together, and RecType is derived again through
 * EventPathUtility.ParseRecType on every read. The instance Is*File properties judge the parsed
 * DataType together with the extension. The static name checks each test a raw name against one
 * pattern and return false rather than throwing.
 */
using System;
using System.Text.RegularExpressions;
using System.Reflection;
using System.IO;
using System.Diagnostics;

namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class EventFileInfo
    {
        /// <summary>MK3.0/BWC2.0用正規表現</summary>    
        private const string PARSE_REGEX = "^([a-z0-9]{8})_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([vaxw]\\.av3|[vaxw]\\.mp4|[mb]\\.xml|[vptw]\\.jpg)$";
        /// <summary>MK3.0 AVファイル用正規表現</summary>    
        private const string PARSE_REGEX_AV3 = "^[a-z0-9]{8}_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([vax]\\.av3)$";
        /// <summary>MK3.0 メタファイル用正規表現</summary> 
        private const string PARSE_REGEX_META = "^[a-z0-9]{8}_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([m]\\.xml)$";
        /// <summary>MK3.0 bookmarkファイル用正規表現</summary> 
        private const string PARSE_REGEX_BOOK = "^[a-z0-9]{8}_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([b]\\.xml)$";
        /// <summary>MK3.0 レスト失敗時ファイル用正規表現</summary> 
        private const string PARSE_REGEX_RESTFAIL = "^(\\d{2})_(\\d{3})([vax]\\.av#|[mb]\\.xm#)$";
        /// <summary>BWC2.0用正規表現</summary>
        /// <remarks>BWC2.0_REC_FAIL専用の正規表現は別で定義</remarks>
        private const string PARSE_REGEX_BWC2AV3 = "^[a-z0-9]{8}_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([w]\\.av3)$";
        /// <summary>BWC2.0 スナップショット用正規表現</summary>
        private const string PARSE_REGEX_SNAPSHOT = "^[a-z0-9]{8}_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([p]\\.jpg)$";
        /// <summary>BWC2.0 スナップショットサムネイル用正規表現</summary>
        private const string PARSE_REGEX_SNAPSHOTTHUMBNAIL = "^[a-z0-9]{8}_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([t]\\.jpg)$";
        /// <summary>MK3.0イベント用ファイル正規表現</summary>
        private const string PARSE_REGEX_MK3FILE = "^([a-z0-9]{8})_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([vax]\\.av3|[mb]\\.xml|[v]\\.jpg)$";
        /// <summary>BWC2.0イベント用ファイル正規表現</summary>
        private const string PARSE_REGEX_BWC2FILE = "^([a-z0-9]{8})_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([w]\\.av3|[mb]\\.xml|[ptw]\\.jpg)$";
        /// <summary>BWC2.0 FE用イベント用ファイル正規表現</summary>
        private const string PARSE_REGEX_BWC2FILE_FE = "^([a-z0-9]{8})_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([w]\\.av3|[w]\\.mp4|[mb]\\.xml|[ptw]\\.jpg)$";
        /// <summary>BWC2.0用記録失敗ファイル用正規表現</summary>
        private const string PARSE_REGEX_BWC2_RECFAIL = "^([a-z0-9]{8})_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([w]\\.av#|[p]\\.jp#)$";
        /// <summary>BWC4.0用正規表現</summary>
        private const string PARSE_REGEX_BWC4FILE = "^([a-z0-9]{8})_(\\d{14})([e])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([w]\\.mp4|[mb]\\.xml)$";
        /// <summary>BWC4.0 mp4ファイル用正規表現</summary>
        private const string PARSE_REGEX_BWC4MP4 = "^[a-z0-9]{8}_(\\d{14})([e])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([w]\\.mp4)$";
        /// <summary>BWC4.0用記録失敗ファイル用正規表現</summary>
        private const string PARSE_REGEX_BWC4_RECFAIL = "^([a-z0-9]{8})_(\\d{14})([e])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([w]\\.mp#)$";
        /// <summary>
        /// Stream names whose type letter is v or a with an mp4 extension and rec letter e or b;
        /// IsMk4StreamFileName uses it.
        /// </summary>
        private const string PARSE_REGEX_VPU4MP4 = "^[a-z0-9]{8}_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([va]\\.mp4)$";
        /// <summary>
        /// Widens the pattern above with m/b metadata xml files and v.jpg images; IsMk4FileName
        /// uses it.
        /// </summary>
        private const string PARSE_REGEX_VPU4FILE = "^([a-z0-9]{8})_(\\d{14})([eb])(\\d{1})_(\\d{14})_(\\d{2})_(\\d{3})([va]\\.mp4|[mb]\\.xml|[v]\\.jpg)$";
        /// <summary>
        /// Matches only the channel and split digits and a type suffix whose last character is '#',
        /// e.g. "01_002v.mp#"; IsMk40RestFailFile uses it.
        /// </summary>
        private const string PARSE_REGEX_VPU4RESTFAIL = "^(\\d{2})_(\\d{3})([va]\\.mp#|[mb]\\.xm#)$";

        //イベントファイル名
        private string _filename;
        //VPUシリアル番号
        private string _vpuSerial;
        //トリガ時刻(yyyyMMddHHmmss型に変換)
        private DateTime _triggerTime;
        //記録REC種別を表す文字
        private string _recTypeChar;
        //予約順番
        private int _index;
        //録画開始時刻(yyyyMMddHHmmss型に変換)
        private DateTime _startTime;
        //チャンネル
        private int _channel;
        //分割No
        private int _split;
        //データ種別
        private DataType _dataType;
        //拡張子
        private string _extention;

        public string FileName
        {
            get { return _filename; }
        }
        public string VpuSerial
        {
            get { return _vpuSerial; }
        }
        public DateTime TriggerTime
        {
            get { return _triggerTime; }
        }
        public string RecTypeChar
        {
            get { return _recTypeChar; }
        }
        /// <summary>
        /// Derived on each read from RecTypeChar; since PARSE_REGEX only lets e or b through (in
        /// either case), a constructed object yields Event or Background.
        /// </summary>
        public RecType RecType
        {
            get { return getRecType(); }
        }
        public int Index
        {
            get { return _index; }
        }
        public DateTime StartTime
        {
            get { return _startTime; }
        }
        public int Channel
        {
            get { return _channel; }
        }
        public int Split
        {
            get { return _split; }
        }
        public DataType DataType
        {
            get { return _dataType; }
        }
        /// <summary>
        /// Joins serial, the 14-digit trigger time, the rec letter as written in the name and the
        /// single-digit index, e.g. serial_yyyyMMddHHmmss + "e" + "3"; start time, channel and
        /// split are left out, so every file of one event shares this value.
        /// </summary>
        public string EventId
        {
            get
            {
                return VpuSerial + "_" + TriggerTime.ToString("yyyyMMddHHmmss") + RecTypeChar + Index.ToString();
            }
        }

        /// <summary>
        /// Reads the current process name on every access; inside UpAgentApp only an av3 extension
        /// counts and Bwc4Stream is not accepted, while elsewhere av3 or mp4 with Video,
        /// Bwc2Stream, Bwc4Stream or an audio type counts.
        /// </summary>
        public bool IsAv3File
        {
            get
            {
                using (Process process = Process.GetCurrentProcess())
                {
                    if (process.ProcessName == "UpAgentApp")
                    {
                        // && binds tighter than ||, so this returns false when the type is none of
                        // those listed or when the extension isn't av3.
                        if (DataType.Video != DataType &&
                            DataType.Bwc2Stream != DataType &&
                            EventPathUtility.IsAudio(DataType) == false ||
                            string.Compare(_extention, "av3", true) != 0)
                            return false;
                        return true;
                    }
                    if (DataType.Video != DataType &&
                        DataType.Bwc2Stream != DataType &&
                        DataType.Bwc4Stream != DataType &&
                        EventPathUtility.IsAudio(DataType) == false ||
                        ((string.Compare(_extention, "av3", true) != 0) && (string.Compare(_extention, "mp4", true)) != 0))
                        return false;
                    return true;
                }
            }
        }
        /// <summary>
        /// True only for the "w.mp4" suffix, which ParseDataType maps to Bwc4Stream.
        /// </summary>
        public bool IsMp4File
        {
            get
            {
                if (DataType.Bwc4Stream != DataType ||
                   string.Compare(_extention, "mp4", true) != 0)
                    return false;
                return true;
            }

        }
        /// <summary>
        /// True for the "v.mp4" and "a.mp4" suffixes.
        /// </summary>
        public bool IsMk4Mp4File
        {
            get 
            {
                if ((DataType.Video != DataType && DataType.MicAudio != DataType) ||
                   string.Compare(_extention, "mp4", true) != 0)
                    return false;
                return true; 
            }
        }
        public bool IsMetaFile
        {
            get
            {
                if (DataType.Meta != DataType ||
                   string.Compare(_extention, "xml", true) != 0)
                    return false;
                return true;
            }
        }
        public bool IsBookmarkFile
        {
            get
            {
                if (DataType.Bookmark != DataType ||
                   string.Compare(_extention, "xml", true) != 0)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// With PARSE_REGEX's suffixes this holds for v.jpg, t.jpg and w.jpg names; w.jpg parses as
        /// Bwc2Stream because its extension doesn't start with mp.
        /// </summary>
        public bool IsThumbnailFile
        {
            get
            {
                if ((DataType.Video != DataType &&
                      DataType.SnapshotThumbnail != DataType && 
                      DataType.Bwc2Stream != DataType &&
                      DataType.Bwc4Stream != DataType) ||
                    string.Compare(_extention, "jpg", true) != 0)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// True for the v, a or x letters with an av3 extension.
        /// </summary>
        public bool IsMk3AvFile
        {
            get
            {
                if ((DataType.Video != DataType &&
                      DataType.MicAudio != DataType &&
                      DataType.CamAudio != DataType) ||
                    string.Compare(_extention, "av3", true) != 0)
                    return false;
                return true;
            }
        }
        public bool IsBwc2StreamFile
        {
            get
            {
                if ((DataType.Bwc2Stream != DataType) ||
                   string.Compare(_extention, "av3", true) != 0)
                    return false;
                return true;
            }
        }
        public bool IsSnapshotFile
        {
            get
            {
                if ((DataType.Snapshot != DataType) ||
                   string.Compare(_extention, "jpg", true) != 0)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// True when any one of the four checks holds, so meta and bookmark xml files count for
        /// both IsMk3File and IsBwc2File.
        /// </summary>
        public bool IsMk3File
        {
            get
            {
                if (false == IsMk3AvFile &&
                    false == IsMetaFile &&
                    false == IsBookmarkFile &&
                    false == IsThumbnailFile)
                    return false;
                return true;
            }
        }
        public bool IsBwc2File
        {
            get
            {
                if (false == IsBwc2StreamFile &&
                    false == IsSnapshotFile &&
                    false == IsMetaFile &&
                    false == IsBookmarkFile &&
                    false == IsThumbnailFile)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Only the last path component is kept, so a full path may be passed; parsing runs at once
        /// and a non-matching name throws ArgumentException before the object is returned.
        /// </summary>
        public EventFileInfo(string filename)
        {
            _filename = Path.GetFileName(filename);
            parseFilename();
        }

        private void parseFilename()
        {
            // The pattern checks only digit counts, so a name can pass here yet make ParseDateTime
            // throw later for an impossible date such as month 13.
            if (false == Regex.IsMatch(_filename, PARSE_REGEX, RegexOptions.IgnoreCase))
            {
                throw new ArgumentException("Not matched filename format");
            }
            Match m = Regex.Match(_filename, PARSE_REGEX, RegexOptions.IgnoreCase);
            // Groups: 1 serial, 2 trigger time, 3 rec letter, 4 index, 5 start time, 6 channel, 7
            // split, 8 type suffix.
            _vpuSerial = m.Groups[1].Value;
            _triggerTime = EventPathUtility.ParseDateTime(m.Groups[2].Value);
            _recTypeChar = m.Groups[3].Value;
            // Group 4 is one digit, so the index is 0 to 9; the channel is 0 to 99 and the split 0
            // to 999.
            _index = int.Parse(m.Groups[4].Value);
            _startTime = EventPathUtility.ParseDateTime(m.Groups[5].Value);
            _channel = int.Parse(m.Groups[6].Value);
            _split = int.Parse(m.Groups[7].Value);
            _dataType = EventPathUtility.ParseDataType(m.Groups[8].Value);
            // Group 8 is always a letter, a dot and three characters, so Substring(2) keeps just
            // the extension in the name's own case; the Is*File checks compare it ignoring case.
            _extention = m.Groups[8].Value.Substring(2); // 拡張子："v.av3"から"av3"
        }

        private RecType getRecType()
        {
            return EventPathUtility.ParseRecType(RecTypeChar);
        }

        // MK3.0・BWC2.0用イベントファイル名
        public static bool IsEventFile(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX);
        }
        // MK3.0 AVファイル名
        public static bool IsEventAv3File(string fileName)
        {
            // Uses the same pattern as IsMk3AvFileName below, so both answer alike.
            return isMatch(fileName, PARSE_REGEX_AV3);
        }
        // MK3.0 メタファイル名
        public static bool IsEventMetaFile(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_META);
        }
        // MK3.0 ブックマークファイル名
        public static bool IsEventBookmarkFile(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_BOOK);
        }
        // MK3.0 レスト失敗ファイル用(記録失敗・メタ記録失敗・ブックマーク記録失敗ファイル名)
        public static bool IsMk30RestFailFile(string fileName)
        {
            // Rest-fail names hold only channel, split and a suffix ending in '#', e.g.
            // "01_002v.av#".
            return isMatch(fileName, PARSE_REGEX_RESTFAIL);
        }
        public static bool IsMk40RestFailFile(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_VPU4RESTFAIL);
        }
        // MK3.0・BWC2.0 AV Stream
        public static bool IsMk3AvFileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_AV3);
        }
        public static bool IsBwc2StreamFileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_BWC2AV3);
        }
        /// <summary>
        /// Only rec letter e passes here, unlike the av3 checks, which also accept b.
        /// </summary>
        public static bool IsBwc4StreamFileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_BWC4MP4);
        }
        public static bool IsSnapshotFileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_SNAPSHOT);
        }
        public static bool IsSnapshotThumbnailFileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_SNAPSHOTTHUMBNAIL);
        }
        // MK3.0・BWC2.0 他のイベントファイル
        public static bool IsMk3FileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_MK3FILE);
        }
        public static bool IsMk4FileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_VPU4FILE);
        }
        public static bool IsMk4StreamFileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_VPU4MP4);
        }
        public static bool IsBwc2FileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_BWC2FILE);
        }
        /// <summary>
        /// Same as IsBwc2FileName but also accepts w.mp4 streams.
        /// </summary>
        public static bool IsBwc2FileName_FE(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_BWC2FILE_FE);
        }
        /// <summary>
        /// Matches full event names whose extension has '#' in place of its last letter: w.av# or
        /// p.jp#.
        /// </summary>
        public static bool IsBwc2RecFailFile(string filename)
        {
            return isMatch(filename, PARSE_REGEX_BWC2_RECFAIL);
        }
        public static bool IsBwc4FileName(string fileName)
        {
            return isMatch(fileName, PARSE_REGEX_BWC4FILE);
        }
        public static bool IsBwc4RecFailFile(string filename)
        {
            return isMatch(filename, PARSE_REGEX_BWC4_RECFAIL);
        }
        /// <summary>
        /// Strips any directory, matches ignoring case, and turns any exception thrown along the
        /// way into false, so the public name checks never throw.
        /// </summary>
        private static bool isMatch(string fileName, string pattern)
        {
            try
            {
                if (Regex.IsMatch(Path.GetFileName(fileName), pattern, RegexOptions.IgnoreCase))
                    return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Returns false on a null argument; otherwise compares, case-sensitively, xmlFile's name
        /// with targetFile's name minus its extension plus "m.xml", e.g. target "..._001v.av3"
        /// expects "..._001vm.xml".
        /// </summary>
        public static bool IsOtherBookmarkFile(string xmlFile, string targetFile)
        {
            if (null == xmlFile ||
                null == targetFile)
                return false;
            return (Path.GetFileName(xmlFile) == Path.GetFileNameWithoutExtension(targetFile) + "m.xml");
        }
    }
}
