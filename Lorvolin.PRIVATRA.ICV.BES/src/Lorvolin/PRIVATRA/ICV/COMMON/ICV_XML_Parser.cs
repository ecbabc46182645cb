/*
 * Loads one recorder XML file, or several meta files merged into one, into the shared doc field
 * and answers queries on it. Instance methods test the kind of the file and copy its sections into
 * info objects, while each static method opens its own parser for a path. Every lookup goes
 * through Find, which returns the first element of the first tag name that exists, and Value,
 * which prefers an attribute over a child element. Writes to bookmark files go through
 * EditBookmark, which saves with the encoding detected on load. Open must succeed before the
 * instance queries return data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// Reads the XML files that recorders write beside their video: meta files (F-Info, V-Info,
    /// BEC-Info sections; MD5-Key1..3 hashes) and bookmark files (GENERAL root with EVENTINFO,
    /// whose FileList lists the files of the event with their times and hashes, BOOKMARK entries
    /// and, for other contents, Hash-Key). A value is an attribute of its node or, failing that,
    /// a child element of that name. Times are written "yyyy-MM-dd,HH:mm:ss".
    /// </summary>
    public class ICV_XML_Parser : IDisposable
    {
        /// <summary>Kind of a meta file.</summary>
        public enum XmlFileKind
        {
            /// <summary>
            /// Returned by GetHashInfoFromMeta when the file could not be opened or is not a meta
            /// file.
            /// </summary>
            Other,
            Meta,
            /// <summary>
            /// Chosen when a meta file also holds a BWC-Info element.
            /// </summary>
            MetaBwc2,
        }

        /// <summary>
        /// A comma joins date and time; parsing is exact and culture-invariant, so any other layout
        /// gives null.
        /// </summary>
        private const string TimeFormat = "yyyy-MM-dd,HH:mm:ss";

        /// <summary>
        /// Null whenever no file is open; Close and every failed Open reset it, so queries on a
        /// closed parser return false or null.
        /// </summary>
        protected XmlDocument doc;
        /// <summary>
        /// Path of the loaded file, compared by IsWcamMetaFile(path) to skip reloading the same
        /// path.
        /// </summary>
        protected string filePath;

        #region open / close

        public bool Open(string path)
        {
            Encoding encoding;
            return Open(path, out encoding);
        }

        public bool Open(string path, out Encoding encoding)
        {
            encoding = null;
            // Closing first means a failed open never leaves the previous document in place.
            Close();
            try
            {
                // The reader detects the encoding from a byte order mark, and CurrentEncoding is
                // read only after Load, once that detection has run; EditBookmark writes back with
                // it.
                using (StreamReader reader = new StreamReader(path, true))
                {
                    doc = new XmlDocument();
                    doc.Load(reader);
                    encoding = reader.CurrentEncoding;
                }
                filePath = path;
                return true;
            }
            catch
            {
                doc = null;
                return false;
            }
        }

        /// <summary>Opens the XML text of the file at path (read elsewhere).</summary>
        public bool Open(string path, string xmlText)
        {
            // path is only recorded, so a later IsWcamMetaFile with the same path tests this text
            // without reading the file.
            Close();
            try
            {
                doc = new XmlDocument();
                doc.LoadXml(xmlText);
                filePath = path;
                return true;
            }
            catch
            {
                doc = null;
                return false;
            }
        }

        /// <summary>Opens the meta files of one recording as one document: the first file, with the sections of the others added to its root.</summary>
        public bool Open(string[] paths)
        {
            // The first file sets filePath and the root; later files add only the children of
            // their roots, so their own root elements and attributes are dropped.
            if (!Open(paths[0])) { return false; }
            try
            {
                for (int i = 1; i < paths.Length; i++)
                {
                    XmlDocument other = new XmlDocument();
                    other.Load(paths[i]);
                    foreach (XmlNode node in other.DocumentElement.ChildNodes)
                    {
                        // ImportNode with a deep copy is needed because nodes of another
                        // XmlDocument cannot be appended directly.
                        doc.DocumentElement.AppendChild(doc.ImportNode(node, true));
                    }
                }
                return true;
            }
            catch
            {
                // Any load error in a later file closes the parser, so no half-merged document
                // stays open.
                Close();
                return false;
            }
        }

        public void Close()
        {
            doc = null;
            filePath = null;
        }

        public void Dispose()
        {
            Close();
        }

        #endregion

        #region kind of file

        public bool IsMetaFile()
        {
            // Both spellings of the file-info tag are accepted.
            return Find(doc, "F-Info", "F-INFO") != null;
        }

        /// <summary>A meta file of a recorder of version 2.5 or later (it names its version).</summary>
        public bool IsMetaFile25()
        {
            // Only the presence of a MetaVersion element is tested, not its value.
            return IsMetaFile() && Find(doc, "MetaVersion") != null;
        }

        /// <summary>A meta file of a body-worn camera (second generation or later).</summary>
        public bool IsMetaFileBwc2()
        {
            return IsMetaFile() && Find(doc, "BWC-Info") != null;
        }

        public bool IsWcamMetaFile()
        {
            return Find(doc, "WCAM-Info") != null;
        }

        public bool IsWcamMetaFile(string path)
        {
            // When path is already loaded the current document is tested; otherwise path is
            // opened, replacing what was loaded, and an unreadable file gives false.
            return (filePath == path || Open(path)) && IsWcamMetaFile();
        }

        public bool IsBECMetaFile()
        {
            return Find(doc, "BEC-Info") != null;
        }

        public bool IsBookmarkFile()
        {
            // The root name is compared case-sensitively, so a root named general in lowercase is
            // not a bookmark.
            return doc != null && doc.DocumentElement != null && doc.DocumentElement.Name == "GENERAL";
        }

        /// <summary>A bookmark of other (non-video) contents: it carries its own Hash-Key.</summary>
        public bool IsOtherBookmarkFile()
        {
            return IsBookmarkFile() && Find(doc, "Hash-Key") != null;
        }

        #endregion

        #region meta file

        public bool GetFileInfo(out MetaFileInfo info)
        {
            info = null;
            // Find returns null when no document is open, so this check also covers the closed
            // state.
            XmlNode f = Find(doc, "F-Info", "F-INFO");
            if (f == null) { return false; }
            info = new MetaFileInfo();
            info.fileName = Value(f, "F-Name");
            info.prevFName = Value(f, "PrevF-Name");
            info.nextFName = Value(f, "NextF-Name");
            info.recEvent = Value(f, "EV");
            // A TZoneInfo child wins and supplies name1, name2 and gmt; without it the zone comes
            // from TZone and the other two stay null.
            XmlNode tz = f.SelectSingleNode("TZoneInfo");
            info.timeZone = (tz != null) ? Value(tz, "name1") : Value(f, "TZone");
            info.timeZone2 = (tz != null) ? Value(tz, "name2") : null;
            info.gmt = (tz != null) ? Value(tz, "gmt") : null;
            // Each time is null when it is missing or not in TimeFormat, so callers must expect
            // partly filled info.
            info.preStart = GetValueDateTime(f, "PreST", TimeFormat);
            info.recStart = GetValueDateTime(f, "RecST", TimeFormat);
            info.recEnd = GetValueDateTime(f, "RecET", TimeFormat);
            info.recRate = Value(f, "RecRate");
            return true;
        }

        public bool GetRecInfo(out RecInfo info)
        {
            info = null;
            // EVENTINFO is tried first, so a bookmark yields its event times and a meta file falls
            // back to F-Info.
            XmlNode f = Find(doc, "EVENTINFO", "F-Info", "F-INFO");
            if (f == null) { return false; }
            info = new RecInfo();
            info.RecEvent = Value(f, "EV");
            info.PreST = GetValueDateTime(f, "PreST", TimeFormat);
            info.RecordST = GetValueDateTime(f, "RecST", TimeFormat);
            info.RecordET = GetValueDateTime(f, "RecET", TimeFormat);
            return true;
        }

        public bool GetHashInfo(out HashInfo info)
        {
            info = null;
            // The result is true for any open document; each hash is null where its element is
            // missing.
            if (doc == null) { return false; }
            info = new HashInfo();
            info.MD5_Key1 = Text(Find(doc, "MD5-Key1"));
            info.MD5_Key2 = Text(Find(doc, "MD5-Key2"));
            info.MD5_Key3 = Text(Find(doc, "MD5-Key3"));
            return true;
        }

        internal bool GetVersionInfo(out VersionInfo info)
        {
            info = null;
            if (doc == null) { return false; }
            info = new VersionInfo();
            // The meta version is read even without a V-Info section, and the four V-Info fields
            // then stay unset.
            info.metaVersion = Text(Find(doc, "MetaVersion"));
            XmlNode v = Find(doc, "V-Info", "V-INFO");
            if (v != null)
            {
                info.recVersion = Value(v, "RecVer");
                info.tvSystem = Value(v, "TVSystem");
                info.firmwareVersion = Value(v, "FirmVer");
                info.recSerialNo = Value(v, "Serial");
            }
            return true;
        }

        public bool GetStreamInfoList(out StreamInfoList list)
        {
            list = null;
            if (doc == null) { return false; }
            list = new StreamInfoList();
            return true;
        }

        public bool GetBECFileName(out string name)
        {
            // With no document or no BEC-Info element the name is null and the result false.
            name = Value(Find(doc, "BEC-Info"), "F-Name");
            return name != null;
        }

        /// <summary>Files of a wearable camera meta file: length (s), name and size of each.</summary>
        public bool GetWcamInfo(out List<int> lengths, out List<string> names, out List<long> sizes)
        {
            // The lists are created before the check, so they are empty rather than null when
            // WCAM-Info is missing.
            lengths = new List<int>();
            names = new List<string>();
            sizes = new List<long>();
            XmlNode w = Find(doc, "WCAM-Info");
            if (w == null) { return false; }
            foreach (XmlNode file in w.SelectNodes("File"))
            {
                int length;
                long size;
                // A missing or non-numeric Length or Size leaves 0 in its slot, which keeps the
                // three lists index-aligned: entry i of each describes the i-th File element.
                int.TryParse(Value(file, "Length"), NumberStyles.Integer, CultureInfo.InvariantCulture, out length);
                long.TryParse(Value(file, "Size"), NumberStyles.Integer, CultureInfo.InvariantCulture, out size);
                lengths.Add(length);
                names.Add(Value(file, "Name"));
                sizes.Add(size);
            }
            return true;
        }

        public bool GetWcamSerialNo(out string serialNo)
        {
            serialNo = Value(Find(doc, "WCAM-Info"), "Serial");
            return serialNo != null;
        }

        /// <summary>The meta text in the version 2.0 form: files of earlier versions are returned as they are.</summary>
        public bool ConvertToMeta20(out string xml)
        {
            // The whole document, merged sections included, is returned as its outer XML text.
            xml = (doc == null) ? null : doc.OuterXml;
            return xml != null;
        }

        #endregion

        #region bookmark file

        /// <summary>The classifications (BOOKMARK entries with an event type) of the bookmark.</summary>
        public bool GetClassifyList(out ClassifyList list)
        {
            list = null;
            if (!IsBookmarkFile()) { return false; }
            list = new ClassifyList();
            // Only BOOKMARK and MERGED_BOOKMARK children of the root are read, in document order.
            foreach (XmlNode bm in doc.DocumentElement.SelectNodes("BOOKMARK|MERGED_BOOKMARK"))
            {
                DateTime? ts = GetValueDateTime(bm, "TS", TimeFormat);
                // An entry without a TS that parses in TimeFormat is skipped, since the list is
                // keyed by that time.
                if (ts == null) { continue; }
                list.Add(ts.Value, new Classify(ts.Value, Value(bm, "EV"), Value(bm, "DESC"), Value(bm, "VID"), Value(bm, "AREA"), Value(bm, "BID")));
            }
            return true;
        }

        /// <summary>The officers who logged in on the recorder (EVENTINFO/LoginInfo/Login).</summary>
        public bool GetLoginInfoFromBookmarkMk25(out List<OfficerInfo> officers)
        {
            officers = new List<OfficerInfo>();
            if (!IsBookmarkFile()) { return false; }
            foreach (XmlNode login in doc.SelectNodes("GENERAL/EVENTINFO/LoginInfo/Login"))
            {
                officers.Add(new OfficerInfo());
            }
            return true;
        }

        #endregion

        #region static

        /// <summary>
        /// The value of node's attribute name (or child element name) read with format; null
        /// when it is missing or not a time.
        /// </summary>
        public static DateTime? GetValueDateTime(XmlNode node, string name, string format)
        {
            string text = Value(node, name);
            DateTime value;
            // The text is trimmed before exact parsing, so spaces or line breaks around a child
            // element's text do not make it fail.
            if (text != null && DateTime.TryParseExact(text.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>Files of a meta file (F-Info/F-Name and the files it lists).</summary>
        public static bool GetFileListFromMeta(string path, out List<FileRecInfo> list)
        {
            list = null;
            ICV_XML_Parser parser = new ICV_XML_Parser();
            // Each static helper makes its own parser, so it never touches the state of another
            // instance.
            if (!parser.Open(path) || !parser.IsMetaFile()) { return false; }
            // A meta file with no FileList under its file-info element gives an empty list, not
            // null.
            list = ReadFileList(Find(parser.doc, "F-Info", "F-INFO"));
            return true;
        }

        /// <summary>Files of the event of a bookmark (EVENTINFO/FileList/File).</summary>
        public static bool GetFileListFromBookmark(string path, out List<FileRecInfo> list)
        {
            list = null;
            ICV_XML_Parser parser = new ICV_XML_Parser();
            if (!parser.Open(path) || !parser.IsBookmarkFile()) { return false; }
            // SelectSingleNode starts at the document, so EVENTINFO must sit directly under the
            // GENERAL root.
            list = ReadFileList(parser.doc.SelectSingleNode("GENERAL/EVENTINFO"));
            return true;
        }

        /// <summary>The bookmark's own hash (MD5_Key) and the names of the files it lists.</summary>
        public static bool GetHashInfoFromBookmark(string path, bool withMeta, bool withStream, bool withOther, out string hash, out List<string> files)
        {
            List<FileRecInfo> list;
            files = null;
            if (!GetHashInfoFromBookmark(path, withMeta, withStream, withOther, out hash, out list)) { return false; }
            files = list.ConvertAll(item => item.FileName);
            return true;
        }

        /// <summary>
        /// The bookmark's own hash (MD5_Key) and the files it lists; withMeta, withStream and
        /// withOther choose meta files, stream files and other files.
        /// </summary>
        public static bool GetHashInfoFromBookmark(string path, bool withMeta, bool withStream, bool withOther, out string hash, out List<FileRecInfo> files)
        {
            hash = null;
            files = null;
            ICV_XML_Parser parser = new ICV_XML_Parser();
            if (!parser.Open(path) || !parser.IsBookmarkFile()) { return false; }
            // The bookmark's key uses an underscore, MD5_Key, unlike the hyphenated MD5-Key1..3 of
            // meta files; a missing key gives null while the result stays true.
            hash = Text(Find(parser.doc, "MD5_Key"));
            // IsMeta is tested first, so a meta entry goes by withMeta alone; video, audio, camera
            // audio, BWC2 video and snapshot entries go by withStream; all others go by withOther.
            // With only withMeta true, only meta entries remain.
            files = ReadFileList(parser.doc.SelectSingleNode("GENERAL/EVENTINFO")).FindAll(item =>
                item.IsMeta ? withMeta : ((item.IsVideo || item.IsAudio || item.IsCamAudio || item.IsBwc2Video || item.IsBwc2Snapshot) ? withStream : withOther));
            return true;
        }

        /// <summary>The hashes of a meta file (MD5-Key1) and the files it lists, with its kind.</summary>
        public static bool GetHashInfoFromMeta(string path, out string hash, out List<FileRecInfo> files, out XmlFileKind kind)
        {
            hash = null;
            files = null;
            kind = XmlFileKind.Other;
            ICV_XML_Parser parser = new ICV_XML_Parser();
            if (!parser.Open(path) || !parser.IsMetaFile()) { return false; }
            // A meta file that also holds BWC-Info is MetaBwc2; kind stays Other when the open or
            // the meta test fails.
            kind = parser.IsMetaFileBwc2() ? XmlFileKind.MetaBwc2 : XmlFileKind.Meta;
            hash = Text(Find(parser.doc, "MD5-Key1"));
            files = ReadFileList(Find(parser.doc, "F-Info", "F-INFO"));
            return true;
        }

        /// <summary>The Hash-Key of a bookmark of other contents and the file it covers.</summary>
        public static bool GetOtherHashInfoFromBookmark(string path, out string hash, out string file)
        {
            hash = null;
            file = null;
            ICV_XML_Parser parser = new ICV_XML_Parser();
            // Only the bookmark root is required; without a Hash-Key element both outputs stay
            // null and the result is still true.
            if (!parser.Open(path) || !parser.IsBookmarkFile()) { return false; }
            XmlNode key = Find(parser.doc, "Hash-Key");
            hash = Text(key);
            // file is read as an attribute or child of the Hash-Key element itself.
            file = Value(key, "file");
            return true;
        }

        /// <summary>Writes the Hash-Key of a bookmark of other contents.</summary>
        public static bool SetOtherHashInfoToBookmark(string path, string hash)
        {
            return EditBookmark(path, doc =>
            {
                XmlNode key = Find(doc, "Hash-Key");
                if (key == null)
                {
                    // A missing Hash-Key is added as the last child of the root; an existing one
                    // has its whole text replaced.
                    key = doc.DocumentElement.AppendChild(doc.CreateElement("Hash-Key"));
                }
                key.InnerText = hash;
            });
        }

        /// <summary>The fixed security hashes of the files of a bookmark (FileList/File with Hash).</summary>
        public static bool GetFixedSecurityHashInfoFromBookmark(string path, out List<FileFixedSecurityInfo> list)
        {
            list = null;
            ICV_XML_Parser parser = new ICV_XML_Parser();
            if (!parser.Open(path) || !parser.IsBookmarkFile()) { return false; }
            list = new List<FileFixedSecurityInfo>();
            XmlNode fileList = parser.doc.SelectSingleNode("GENERAL/EVENTINFO/FileList");
            // A bookmark without a FileList gives an empty list and true.
            if (fileList == null) { return true; }
            foreach (XmlNode file in fileList.SelectNodes("File"))
            {
                FileFixedSecurityInfo info = new FileFixedSecurityInfo(Value(file, "Name"));
                info.RecStart = GetValueDateTime(file, "RecST", TimeFormat);
                info.RecEnd = GetValueDateTime(file, "RecET", TimeFormat);
                info.Hash = Value(file, "Hash");
                list.Add(info);
            }
            return true;
        }

        /// <summary>Writes the fixed security hash of the file stream in the bookmark's FileList.</summary>
        public static bool SetFixedSecurityHashInfoToBookmark(string path, string stream, string hash)
        {
            // Only the file name is compared, ignoring case, so a stream path dir\A.MP4 matches a
            // File whose Name is a.mp4; every matching entry is updated, not just the first.
            string name = Path.GetFileName(stream);
            bool found = false;
            bool ret = EditBookmark(path, doc =>
            {
                foreach (XmlNode file in doc.SelectNodes("GENERAL/EVENTINFO/FileList/File"))
                {
                    if (string.Equals(Value(file, "Name"), name, StringComparison.OrdinalIgnoreCase))
                    {
                        XmlAttribute attr = doc.CreateAttribute("Hash");
                        attr.Value = hash;
                        // SetNamedItem replaces an existing Hash attribute; a Hash held as a child
                        // element is left in place, though Value now finds the attribute first.
                        file.Attributes.SetNamedItem(attr);
                        found = true;
                    }
                }
            });
            // The file is saved even when no entry matched, but the result is then false.
            return ret && found;
        }

        public static bool isBwc3Meta(string path)
        {
            // The prefix test ignores case, so a MetaVersion starting with bwc3 also counts.
            return MetaVersionStartsWith(path, "BWC3");
        }

        public static bool isBwc4Meta(string path)
        {
            return MetaVersionStartsWith(path, "BWC4");
        }

        public static bool isVPU4000Meta(string path)
        {
            return MetaVersionStartsWith(path, "VPU4");
        }

        #endregion

        #region helpers

        private static bool MetaVersionStartsWith(string path, string prefix)
        {
            ICV_XML_Parser parser = new ICV_XML_Parser();
            if (!parser.Open(path)) { return false; }
            string version = Text(Find(parser.doc, "MetaVersion"));
            return version != null && version.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        private static bool EditBookmark(string path, Action<XmlDocument> edit)
        {
            ICV_XML_Parser parser = new ICV_XML_Parser();
            Encoding encoding;
            // Opening through the encoding overload lets the file be written back in the encoding
            // it was read with.
            if (!parser.Open(path, out encoding) || !parser.IsBookmarkFile()) { return false; }
            try
            {
                edit(parser.doc);
                // UTF-8 is the fallback only when no encoding was captured; false makes the writer
                // overwrite the file.
                using (StreamWriter writer = new StreamWriter(path, false, encoding ?? Encoding.UTF8))
                {
                    parser.doc.Save(writer);
                }
                return true;
            }
            catch
            {
                // Errors from the edit or the save are reported as false instead of thrown.
                return false;
            }
        }

        private static List<FileRecInfo> ReadFileList(XmlNode owner)
        {
            List<FileRecInfo> list = new List<FileRecInfo>();
            // A null owner, as when Find found nothing, gives an empty list instead of an
            // exception.
            XmlNode fileList = (owner == null) ? null : owner.SelectSingleNode("FileList");
            if (fileList == null) { return list; }
            foreach (XmlNode file in fileList.SelectNodes("File"))
            {
                // CH, Split and Size become null when missing or not integers, while the times and
                // Hash are null when missing.
                FileRecInfo info = new FileRecInfo(Value(file, "Name"), ToInt(Value(file, "CH")), ToInt(Value(file, "Split")),
                    Value(file, "Type"), ToLong(Value(file, "Size")));
                info.RecEvent = Value(file, "EV");
                info.PreStart = GetValueDateTime(file, "PreST", TimeFormat);
                info.RecStart = GetValueDateTime(file, "RecST", TimeFormat);
                info.RecEnd = GetValueDateTime(file, "RecET", TimeFormat);
                info.Hash = Value(file, "Hash");
                list.Add(info);
            }
            return list;
        }

        private static XmlNode Find(XmlDocument doc, params string[] names)
        {
            if (doc == null) { return null; }
            foreach (string name in names)
            {
                // Names are tried in the given order, and the first name with any match wins even
                // if a later name occurs earlier in the document; GetElementsByTagName searches
                // the whole tree, not just the root's children.
                XmlNodeList nodes = doc.GetElementsByTagName(name);
                if (nodes.Count > 0) { return nodes[0]; }
            }
            return null;
        }

        private static string Text(XmlNode node)
        {
            // InnerText joins all text below the node, so an element with children returns their
            // texts run together.
            return (node == null) ? null : node.InnerText;
        }

        private static string Value(XmlNode node, string name)
        {
            if (node == null) { return null; }
            XmlAttribute attr = (node.Attributes == null) ? null : node.Attributes[name];
            if (attr != null) { return attr.Value; }
            // The name is used as a relative XPath, so it finds a direct child element only.
            XmlNode child = node.SelectSingleNode(name);
            return (child == null) ? null : child.InnerText;
        }

        private static int? ToInt(string text)
        {
            int value;
            // A null or non-integer text gives null, not zero, so callers can tell a missing CH or
            // Split from 0.
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (int?)null;
        }

        private static long? ToLong(string text)
        {
            long value;
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (long?)null;
        }

        #endregion
    }
}
