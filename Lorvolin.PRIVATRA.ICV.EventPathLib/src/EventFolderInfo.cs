using System;
using System.Text.RegularExpressions;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class EventFolderInfo
    {
        /// <summary>
        /// Matches a DATA or BKGR segment, a slash, 8 alphanumerics, an underscore, 14 digits, one
        /// record-type character and one digit. For ".../DATA/AB12CD34_&lt;14 digits&gt;E1" the
        /// groups are DATA, AB12CD34, the digits, E and 1. The leading ".*" lets any prefix come
        /// before it.
        /// </summary>
        private const string PARSE_REGEX = @".*(DATA|BKGR)\/([0-9a-zA-Z]{8})_(\d{14})([EB&\$#CR])(\d{1})";
        /// <summary>
        /// Adds a leading "slot&lt;digit&gt;/" segment as group 1, so every other group shifts up
        /// by one. Exact mode does not turn backslashes into slashes, so only '/' separators match.
        /// </summary>
        private const string PARSE_REGEX_EXACT = @".*\/*slot(\d)\/.*(DATA|BKGR)\/([0-9a-zA-Z]{8})_(\d{14})([EB&\$#CR])(\d{1})";
        private string _path;
        private int _slotNumber;
        private string _rootFolder;
        private string _vpuSerial;
        private DateTime _triggerTime;
        private string _recTypeChar;
        private int _index;

        public string Path { get { return _path; } }
        public int SlotNumber { get { return _slotNumber; } }
        public string RootFolder { get { return _rootFolder; } }
        public string VpuSerial { get { return _vpuSerial; } }
        public DateTime TriggerTime { get { return _triggerTime; } }
        public string RecTypeChar { get { return _recTypeChar; } }
        /// <summary>
        /// Parsed again from the stored character on every access.
        /// </summary>
        public RecType RecType { get { return EventPathUtility.ParseRecType(_recTypeChar); } }
        public int Index { get { return _index; } }

        public string EventId
        {
            get
            {
                // Rebuilds the folder name from the parsed parts, with the time written back as 14
                // digits and the index as one digit.
                return VpuSerial + "_" + TriggerTime.ToString("yyyyMMddHHmmss") + RecTypeChar + Index.ToString();
            }
        }

        /// <summary>
        /// AVVフォルダであるかどうか
        /// </summary>
        public bool IsAVV { get; private set; }

        /// <summary>
        /// Uses exact parsing by default, so the path must contain a slotN segment or parsing
        /// throws.
        /// </summary>
        public EventFolderInfo(string path) : this(path, true) { }

        public EventFolderInfo(string path, bool exact)
        {
            _path = path;
            parsePath(exact);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isAVV">AVV用のパスであるかどうか</param>
        /// <param name="path">AVV向け指定では監視パス直下に格納された管理サーバ受信パス
        ///       BKGR向け指定では監視パス直下に格納されたBKGRフォルダのWithoutUNCパス</param>
        /// <param name="bmPath">bmファイルのパス</param>
        public EventFolderInfo(bool isAVV, string path, string bmPath)
        {
            this.IsAVV = isAVV;

            EventFileInfo eventFileInfo = new EventFileInfo(bmPath);
            if (path.StartsWith("http://"))
            {
                //URLのパス区切りは "/" の場合と "%5c" の場合がある
                string urlFileName;
                // URLs may use "/" or "%5c" as separator. If "%5c" is present, the file name is
                // the text after its last occurrence, and the +3 skips those three characters.
                if ( -1 == path.LastIndexOf("%5c"))
                {
                    urlFileName = path.Substring(path.LastIndexOf("/") + 1);
                }
                else
                {
                    urlFileName = path.Substring(path.LastIndexOf("%5c") + 3);
                }

                // Path.Combine may join with '\', which parsePath(false) turns into '/' before
                // matching.
                string virtualPath = System.IO.Path.Combine(System.IO.Path.Combine("DATA", eventFileInfo.EventId), System.IO.Path.GetFileName(urlFileName));
                _path = virtualPath;
                parsePath(false);

                // parsePath set _rootFolder to "DATA" from the fake path, so the root is replaced
                // here by the URL text before the last separator.
                _path = path;
                if (-1 == path.LastIndexOf("%5c"))
                {
                    _rootFolder = path.Substring(0, path.LastIndexOf("/"));
                    return;
                }
                _rootFolder = path.Substring(0, path.LastIndexOf("%5c"));
                return;
            }
            else
            {
                string fileName = System.IO.Path.GetFileName(path);
                string virtualPath = System.IO.Path.Combine(System.IO.Path.Combine("DATA", eventFileInfo.EventId), System.IO.Path.GetFileName(fileName));
                _path = virtualPath;
                parsePath(false);

                _path = path;

                // The parent directory of the given path replaces the "DATA" set by parsePath.
                _rootFolder = System.IO.Path.GetDirectoryName(path);
            }

        }

        public static bool IsEventFolder(string path)
        {
            return IsEventFolder(path, true);
        }

        public static bool IsEventFolder(string path, bool exact)
        {
            string regex = exact ? PARSE_REGEX_EXACT : PARSE_REGEX;
            // Non-exact mode normalises Windows separators so the '/' in the pattern matches.
            path = exact ? path : path.Replace('\\', '/');
            return Regex.IsMatch(path, regex, RegexOptions.IgnoreCase);
        }

        private void parsePath(bool exact)
        {
            string regex = exact ? PARSE_REGEX_EXACT : PARSE_REGEX;
            string paresPath = exact ? this._path : this._path.Replace('\\', '/');

            // Throws on a non-matching path; callers can test with IsEventFolder first.
            if (!Regex.IsMatch(paresPath, regex, RegexOptions.IgnoreCase))
            {
                throw new ArgumentException("Not matched folder path format");
            }
            Match m = Regex.Match(paresPath, regex, RegexOptions.IgnoreCase);
            // The index counter walks the groups in order. In exact mode group 1 is the slot, so
            // the root is group 2; otherwise the slot becomes -1 and the root is group 1. The root
            // field holds the matched DATA or BKGR text.
            int index = 1;
            _slotNumber = exact ? int.Parse(m.Groups[index++].Value) : -1;
            _rootFolder = m.Groups[index++].Value;
            _vpuSerial = m.Groups[index++].Value;
            _triggerTime = EventPathUtility.ParseDateTime(m.Groups[index++].Value);
            _recTypeChar = m.Groups[index++].Value;
            _index = int.Parse(m.Groups[index++].Value);
        }
    }
}
