/*
 * Classifies content files by name and, for XML files, by parsing them with ICV_XML_Parser. It
 * works at two levels: GetFileKind and GetFileKindEx give each file a ContentsFileKind, while
 * GetContentsKind gives a ContentsKind for one file list, or for a DB list and a second list
 * together. Every check takes an isUploading flag, and when it is set, names are expected to carry
 * an uploading suffix that is stripped or appended before matching. GetFileKindEx first works out
 * the contents kind, then narrows the per-file kind against the sibling files, and passes anything
 * still unclassified to the AV3 event rules. Each parser created here is disposed before the
 * method returns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    using Lorvolin.PRIVATRA.ICV.BES.Base;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using Lorvolin.PRIVATRA.ICV.BES.Utility;
    using Lorvolin.PRIVATRA.ICV.COMMON;
    using Lorvolin.PRIVATRA.ICV.EventPathLib;
    using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

    internal partial class DBContentsManager
    {
        /// <summary>
        /// Maps MP4-family names to AvFile and every other name to ElseFile, ignoring case; the
        /// .vtt test gives the same ElseFile as the fallthrough. A null name makes EndsWith throw,
        /// the empty catch absorbs it, and the method then returns Nothing.
        /// </summary>
        public static ContentsFileKind GetMP4FileKind(string fileName)
        {
            try
            {
                if (((fileName.EndsWith(".mp4", StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(".mp4.par", StringComparison.OrdinalIgnoreCase)) || fileName.EndsWith(".m4a", StringComparison.OrdinalIgnoreCase)) || fileName.EndsWith(".m4a.par", StringComparison.OrdinalIgnoreCase))
                {
                    return ContentsFileKind.AvFile;
                }
                if (fileName.EndsWith(".vtt", StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(".vtt.par", StringComparison.OrdinalIgnoreCase))
                {
                    return ContentsFileKind.ElseFile;
                }
                return ContentsFileKind.ElseFile;
            }
            catch
            {
            }
            return ContentsFileKind.Nothing;
        }

        /// <summary>
        /// For callers that do not need to know whether an XML file failed to open; the parse-error
        /// flag is discarded.
        /// </summary>
        private static ContentsFileKind GetFileKind(string file, bool isUploading)
        {
            bool parseError;
            return GetFileKind(file, isUploading, out parseError);
        }

        /// <summary>
        /// Classifies one file by its suffix and opens an XML file only when the name alone cannot
        /// decide. isParseError is set only when the parser fails to open the file, and it stays
        /// true even though the method then returns ElseFile. Suffix tests run on the lower-cased
        /// name, so they ignore case.
        /// </summary>
        private static ContentsFileKind GetFileKind(string file, bool isUploading, out bool isParseError)
        {
            isParseError = false;
            string fileName = Path.GetFileName(file.ToLower());
            // The thumbnail test compares the original-case file name exactly, unlike the suffix
            // tests below.
            if (BesEnviroment.ThumbnailName == Path.GetFileName(file))
            {
                return ContentsFileKind.Thumbnail;
            }
            // While uploading only the .par form counts, and while not uploading only the bare
            // form, so a plain .av name during upload falls through to ElseFile.
            if ((isUploading && fileName.EndsWith(".av.par")) || (!isUploading && fileName.EndsWith(".av")))
            {
                return ContentsFileKind.AvFile;
            }
            // Bare .mp4 names are WCAMFile here, whereas GetMP4FileKind treats the same suffix as
            // AvFile; GetFileKindEx later turns WCAMFile into ElseFile for ElseContents.
            if ((isUploading && fileName.EndsWith(".mp4.par")) || (!isUploading && fileName.EndsWith(".mp4")))
            {
                return ContentsFileKind.WCAMFile;
            }
            if ((isUploading && fileName.EndsWith(".xml.par")) || (!isUploading && fileName.EndsWith(FILE_EXTENTION_NORMAL_BOOKMARK)))
            {
                ICV_XML_Parser parser = null;
                try
                {
                    if ((file.ToLower().StartsWith("slot0/") || file.ToLower().StartsWith("slot1/")) || (file.ToLower().StartsWith("slot2/") || file.ToLower().StartsWith("slot3/")))
                    {
                        if (EventFileInfo.IsEventFile(RemoveUploadingExtention(fileName)))
                        {
                            if ((isUploading && fileName.EndsWith("m.xml.par")) || (!isUploading && fileName.EndsWith("m.xml")))
                            {
                                return ContentsFileKind.MetaFile;
                            }
                            if ((isUploading && fileName.EndsWith("b.xml.par")) || (!isUploading && fileName.EndsWith("b.xml")))
                            {
                                return ContentsFileKind.Bookmark;
                            }
                        }
                    }
                    // When the uploading name does not exist on disk, the suffix is cut off and
                    // the parser opens the name without it. This EndsWith test is case-sensitive
                    // on the original path.
                    if (!File.Exists(file) && (isUploading && file.EndsWith(FILE_EXTENTION_UPLOADING)))
                    {
                        file = file.Substring(0x0, file.Length - FILE_EXTENTION_UPLOADING.Length);
                    }
                    parser = new ICV_XML_Parser();
                    if (!parser.Open(file))
                    {
                        isParseError = true;
                        // The throw goes to the catch, which returns ElseFile while isParseError
                        // stays true.
                        throw new Exception("");
                    }
                    ContentsFileKind kind = ContentsFileKind.ElseFile;
                    // The other-bookmark check and the regular bookmark check both yield Bookmark.
                    // An XML file that passes none of the three checks stays ElseFile.
                    if (parser.IsOtherBookmarkFile())
                    {
                        kind = ContentsFileKind.Bookmark;
                    }
                    else if (parser.IsBookmarkFile())
                    {
                        kind = ContentsFileKind.Bookmark;
                    }
                    else if (parser.IsMetaFile())
                    {
                        kind = ContentsFileKind.MetaFile;
                    }
                    return kind;
                }
                catch
                {
                    return ContentsFileKind.ElseFile;
                }
                finally
                {
                    // Runs on every return path above, including the early MetaFile and Bookmark
                    // returns, so the parser is released whenever it was created.
                    if (parser != null)
                    {
                        parser.Close();
                        parser.Dispose();
                        parser = null;
                    }
                }
            }
            return ContentsFileKind.ElseFile;
        }

        /// <summary>
        /// Passing ContentsKind.Nothing makes the main overload work out the contents kind from
        /// both lists.
        /// </summary>
        private static ContentsFileKind GetFileKindEx(string[] dbfilelist, string[] fileList, string file, bool isUploading)
        {
            return GetFileKindEx(ContentsKind.Nothing, dbfilelist, fileList, file, isUploading);
        }

        /// <summary>
        /// Refines what GetFileKind returns by looking at the sibling files. A meta file counts as
        /// MetaFile only if the AV file it names is present, and a bookmark counts as Bookmark only
        /// if its name matches the one expected for the set. Lists are searched by file name only,
        /// ignoring case, and either list may be null.
        /// </summary>
        private static ContentsFileKind GetFileKindEx(ContentsKind contentsKind, string[] dbfilelist, string[] fileList, string file, bool isUploading)
        {
            bool found;
            if (contentsKind == ContentsKind.Nothing)
            {
                contentsKind = GetContentsKind(dbfilelist, fileList, isUploading);
            }
            ContentsFileKind fileKind = GetFileKind(file, isUploading);
            // A .mp4 inside ElseContents is not treated as WCAM footage, so it becomes ElseFile
            // and then goes through the AV3 rules at the end.
            if ((contentsKind == ContentsKind.ElseContents) && (fileKind == ContentsFileKind.WCAMFile))
            {
                fileKind = ContentsFileKind.ElseFile;
            }
            if (ContentsFileKind.MetaFile == fileKind)
            {
                ICV_XML_Parser parser = null;
                try
                {
                    string becFileName;
                    // Same suffix stripping as in GetFileKind, so the parser can open the file
                    // when the uploading name is absent.
                    if (!File.Exists(file) && (isUploading && file.EndsWith(FILE_EXTENTION_UPLOADING)))
                    {
                        file = file.Substring(0x0, file.Length - FILE_EXTENTION_UPLOADING.Length);
                    }
                    parser = new ICV_XML_Parser();
                    if (!parser.Open(file))
                    {
                        throw new Exception("");
                    }
                    string avFile = null;
                    // The meta-file format decides how its AV file is found. BEC meta files name
                    // it directly. Mk3/Mk4 and Bwc2/Bwc4 formats are accepted at once when the
                    // contents kind agrees. WCAM meta files list several AV files. Any other
                    // format takes the name from MetaFileInfo.
                    if (parser.IsBECMetaFile())
                    {
                        parser.GetBECFileName(out becFileName);
                        avFile = becFileName;
                    }
                    else if (parser.IsMetaFile25() && ((contentsKind == ContentsKind.Mk3Contents) || (contentsKind == ContentsKind.Mk4Contents)))
                    {
                        return ContentsFileKind.MetaFile;
                    }
                    else if (parser.IsMetaFileBwc2() && ((contentsKind == ContentsKind.Bwc2Contents) || (contentsKind == ContentsKind.Bwc4Contents)))
                    {
                        return ContentsFileKind.MetaFile;
                    }
                    else if (parser.IsWcamMetaFile() && (contentsKind == ContentsKind.WCAMContents))
                    {
                        List<int> slotNos;
                        List<string> wcamAvFileName;
                        List<long> fileSizes;
                        if (!parser.GetWcamInfo(out slotNos, out wcamAvFileName, out fileSizes))
                        {
                            return ContentsFileKind.ElseFile;
                        }
                        // Every listed WCAM AV file must be found in dbfilelist, or else every one
                        // must be found in fileList; a set split across both lists fails. allFound
                        // starts false, so an empty wcamAvFileName list gives ElseFile.
                        bool allFound = false;
                        if (dbfilelist != null)
                        {
                            foreach (string wcamFile in wcamAvFileName)
                            {
                                allFound = false;
                                foreach (string dbFile in dbfilelist)
                                {
                                    if (string.Compare(Path.GetFileName(dbFile), Path.GetFileName(wcamFile), true) == 0)
                                    {
                                        allFound = true;
                                        break;
                                    }
                                }
                                if (!allFound)
                                {
                                    break;
                                }
                            }
                        }
                        if (!allFound && (fileList != null))
                        {
                            foreach (string wcamFile in wcamAvFileName)
                            {
                                allFound = false;
                                foreach (string listFile in fileList)
                                {
                                    // fileList names are compared with every occurrence of the
                                    // uploading suffix removed, while dbfilelist names above are
                                    // compared as they are.
                                    if (string.Compare(Path.GetFileName(listFile.Replace(FILE_EXTENTION_UPLOADING, "")), Path.GetFileName(wcamFile), true) == 0)
                                    {
                                        allFound = true;
                                        break;
                                    }
                                }
                                if (!allFound)
                                {
                                    break;
                                }
                            }
                        }
                        if (allFound)
                        {
                            return ContentsFileKind.MetaFile;
                        }
                        return ContentsFileKind.ElseFile;
                    }
                    else
                    {
                        MetaFileInfo info;
                        parser.GetFileInfo(out info);
                        if (info != null)
                        {
                            // For example, a FileName of CAM1_0001 gives CAM1_0001.av, and
                            // Path.GetFileName drops any directory part that FileName carries.
                            avFile = Path.GetFileName(info.FileName + ".av");
                        }
                    }
                    if (string.IsNullOrEmpty(avFile))
                    {
                        return ContentsFileKind.ElseFile;
                    }
                    found = false;
                    if (isUploading)
                    {
                        // While uploading, the AV file is looked for under its uploading name, so
                        // a sibling listed without the suffix does not match.
                        avFile = avFile + FILE_EXTENTION_UPLOADING;
                    }
                    // dbfilelist is searched before fileList, and the first case-insensitive name
                    // match in either list is enough.
                    if (!found && (dbfilelist != null))
                    {
                        for (int i = 0x0; i < dbfilelist.Length; i++)
                        {
                            if (string.Compare(Path.GetFileName(dbfilelist[i]), Path.GetFileName(avFile), true) == 0)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found && (fileList != null))
                    {
                        for (int j = 0x0; j < fileList.Length; j++)
                        {
                            if (string.Compare(Path.GetFileName(fileList[j]), Path.GetFileName(avFile), true) == 0)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found)
                    {
                        return ContentsFileKind.ElseFile;
                    }
                    return ContentsFileKind.MetaFile;
                }
                catch
                {
                }
                finally
                {
                    if (parser != null)
                    {
                        parser.Close();
                        parser.Dispose();
                        parser = null;
                    }
                }
            }
            else if (ContentsFileKind.Bookmark == fileKind)
            {
                // Each list is classified on its own here, unlike the combined kind used above.
                ContentsKind dbKind = GetContentsKind(dbfilelist, isUploading);
                ContentsKind listKind = GetContentsKind(fileList, isUploading);
                string bookmarkName = string.Empty;
                if (listKind == ContentsKind.WCAMContents)
                {
                    // A WCAM bookmark name is built from the first 14 characters of the first
                    // fileList name. A first entry of ABCDEFGHIJKLMNxyz.mp4 gives
                    // ABCDEFGHIJKLMN_m.xml. listKind is WCAMContents only for a non-empty list,
                    // but a name shorter than 14 characters makes Substring throw, and nothing in
                    // this branch catches it.
                    bookmarkName = string.Format("{0}_m.xml", Path.GetFileName(fileList[0]).Substring(0, 14));
                    if (isUploading)
                    {
                        bookmarkName = bookmarkName + FILE_EXTENTION_UPLOADING;
                    }
                }
                else
                {
                    // For AV3 event contents, any file that GetFileKind called Bookmark is
                    // accepted without a name check.
                    if ((dbKind.IsAv3EventContents() || listKind.IsAv3EventContents()))
                    {
                        return ContentsFileKind.Bookmark;
                    }
                    bookmarkName = getBookmarkFileName(dbfilelist, fileList, isUploading);
                }
                // The comparison ignores case and uses the file name only, so a bookmark with any
                // other name becomes ElseFile.
                if (string.Compare(bookmarkName, Path.GetFileName(file), true) != 0)
                {
                    return ContentsFileKind.ElseFile;
                }
                return ContentsFileKind.Bookmark;
            }
            if (ContentsFileKind.ElseFile == fileKind)
            {
                // Only files still unclassified get the AV3 event rules. Thumbnail, AvFile and
                // WCAMFile results pass through unchanged.
                return getAv3ContentsFileKind(dbfilelist, fileList, file, isUploading);
            }
            return fileKind;
        }

        /// <summary>
        /// Applies only when the two lists together form AV3 event contents. The file is then
        /// matched, in order, as snapshot, thumbnail, meta file, bookmark or AV stream, and an
        /// unmatched file is logged before ElseFile is returned. Outside AV3 event contents the
        /// result is ElseFile with no log entry.
        /// </summary>
        private static ContentsFileKind getAv3ContentsFileKind(string[] dbfilelist, string[] fileList, string file, bool isUploading)
        {
            // fileList entries go first, then dbfilelist. The merged array is classified as one
            // list, and it is also searched for the AV3 file that a thumbnail belongs to.
            List<string> list = new List<string>();
            if (fileList != null)
            {
                list.AddRange(fileList);
            }
            if (dbfilelist != null)
            {
                list.AddRange(dbfilelist);
            }
            if (GetContentsKind(list.ToArray(), isUploading).IsAv3EventContents())
            {
                if (EventFileInfo.IsSnapshotFileName(RemoveUploadingExtention(file)))
                {
                    return ContentsFileKind.Snapshot;
                }
                if (isAv3ThumbnailFile(list.ToArray(), file, isUploading) || EventFileInfo.IsSnapshotThumbnailFileName(RemoveUploadingExtention(file)))
                {
                    return ContentsFileKind.Thumbnail;
                }
                if ((!isUploading && file.EndsWith("m.xml", StringComparison.OrdinalIgnoreCase)) || (isUploading && file.EndsWith("m.xml.par", StringComparison.OrdinalIgnoreCase)))
                {
                    return ContentsFileKind.MetaFile;
                }
                if ((!isUploading && file.EndsWith("b.xml", StringComparison.OrdinalIgnoreCase)) || (isUploading && file.EndsWith("b.xml.par", StringComparison.OrdinalIgnoreCase)))
                {
                    return ContentsFileKind.Bookmark;
                }
                // AV streams are .av3 files or names ending in w.mp4, v.mp4 or a.mp4, each with a
                // .par ending while uploading.
                if (((((!isUploading && file.EndsWith(".av3", StringComparison.OrdinalIgnoreCase)) || (!isUploading && file.EndsWith("w.mp4", StringComparison.OrdinalIgnoreCase))) || ((!isUploading && file.EndsWith("v.mp4", StringComparison.OrdinalIgnoreCase)) || (!isUploading && file.EndsWith("a.mp4", StringComparison.OrdinalIgnoreCase)))) || (((isUploading && file.EndsWith(".av3.par", StringComparison.OrdinalIgnoreCase)) || (isUploading && file.EndsWith("w.mp4.par", StringComparison.OrdinalIgnoreCase))) || ((isUploading && file.EndsWith("v.mp4.par", StringComparison.OrdinalIgnoreCase)) || (isUploading && file.EndsWith("a.mp4.par", StringComparison.OrdinalIgnoreCase))))))
                {
                    return ContentsFileKind.AvFile;
                }
                BesOutputLog.OutputUploadEventLog(string.Format("[ getAv3ContentsFileKind ] Unknown file. (But IsAv3EventContents = true) file={0}, isUploading={1}", file, isUploading), false);
            }
            return ContentsFileKind.ElseFile;
        }

        /// <summary>
        /// A .jpg counts as an AV3 thumbnail when its base name equals the base name of an AV3 file
        /// in the list. Any exception, such as one from a null list, is absorbed and yields false.
        /// </summary>
        private static bool isAv3ThumbnailFile(string[] fileList, string fileName, bool isUploading)
        {
            string extension = ".jpg";
            try
            {
                if ((isUploading && !fileName.EndsWith(extension + FILE_EXTENTION_UPLOADING, StringComparison.OrdinalIgnoreCase)) || (!isUploading && !fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase)))
                {
                    return false;
                }
                string input = Path.GetFileName(fileName);
                // The pattern removes each dot together with the run of non-space characters after
                // it, which here cuts everything from the first dot. So ABC_1.jpg becomes ABC_1,
                // which matches ABC_1.av3 after the same treatment. The final comparison is
                // case-sensitive.
                input = Regex.Replace(input, @"\.[^\s]+", string.Empty);
                foreach (string entry in fileList)
                {
                    if (IsAv3File(entry))
                    {
                        string entryBase = Path.GetFileName(entry);
                        entryBase = Regex.Replace(entryBase, @"\.[^\s]+", string.Empty);
                        if (input == entryBase)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Predicts the bookmark file name for a set. The name comes from the first AV file found,
        /// searching dbfilelist before fileList, or otherwise from the first entry of either list.
        /// While uploading, the result carries the uploading suffix.
        /// </summary>
        private static string getBookmarkFileName(string[] dbfilelist, string[] fileList, bool isUploading)
        {
            string avFileName = null;
            // The AV search tests the lower-cased name but keeps the original case in avFileName.
            string avExtension = !isUploading ? ".av" : ".av.par";
            if ((avFileName == null) && (dbfilelist != null))
            {
                for (int i = 0x0; i < dbfilelist.Length; i++)
                {
                    if (Path.GetFileName(dbfilelist[i].ToLower()).EndsWith(avExtension))
                    {
                        avFileName = Path.GetFileName(dbfilelist[i]);
                        break;
                    }
                }
            }
            if ((avFileName == null) && (fileList != null))
            {
                for (int j = 0x0; j < fileList.Length; j++)
                {
                    if (Path.GetFileName(fileList[j].ToLower()).EndsWith(avExtension))
                    {
                        avFileName = Path.GetFileName(fileList[j]);
                        break;
                    }
                }
            }
            if (avFileName == null)
            {
                // With no AV file, the name comes from the first dbfilelist entry whenever
                // dbfilelist holds at least one entry, and otherwise from fileList. Either list must
                // hold at least one entry.
                string fileName = Path.GetFileName(((dbfilelist != null) && (dbfilelist.Length > 0x0)) ? dbfilelist[0x0] : fileList[0x0]);
                if (isUploading)
                {
                    // The uploading suffix is removed before the bookmark name is worked out, then
                    // added back to the result.
                    return (BesFileChecker.GetBookmarkFileName(ContentsFileKind.ElseFile, RemoveUploadingExtention(fileName)) + FILE_EXTENTION_UPLOADING);
                }
                return BesFileChecker.GetBookmarkFileName(ContentsFileKind.ElseFile, fileName);
            }
            // With an AV file, the integrity checker works out the bookmark name from the AV name
            // and the extension given to SetInfo, which is empty when not uploading.
            IIntegrityChecker checker = CreateBaseInstance.CreateIntegrityChecker();
            string extention = isUploading ? FILE_EXTENTION_UPLOADING : string.Empty;
            checker.SetInfo(avFileName, null, null, extention);
            return checker.BookMarkFile;
        }

        /// <summary>
        /// Classifies a single file list, and a null or empty list gives Nothing. When every path
        /// is rooted, meta files are opened first to detect other-bookmark and fixed-security sets.
        /// Names are then tested for Bwc4, Bwc2, Mk4 and Mk3 patterns in that order, per-file kinds
        /// then decide AV or WCAM, and ElseContents is the fallback.
        /// </summary>
        public static ContentsKind GetContentsKind(string[] fileList, bool isUploading)
        {
            if (fileList == null)
            {
                return ContentsKind.Nothing;
            }
            if (fileList.Length == 0x0)
            {
                return ContentsKind.Nothing;
            }
            bool hasRelativePath = false;
            for (int i = 0x0; i < fileList.Length; i++)
            {
                if (!Path.IsPathRooted(fileList[i]))
                {
                    hasRelativePath = true;
                    break;
                }
            }
            // A single relative path in the list skips the opening of meta files, so
            // classification rests on names and on GetFileKind.
            if (!hasRelativePath)
            {
                for (int index = 0x0; index < fileList.Length; index++)
                {
                    string file = fileList[index];
                    // These suffix tests are case-sensitive, unlike the ones in GetFileKind.
                    if ((isUploading && file.EndsWith("m.xml.par")) || (!isUploading && file.EndsWith("m.xml")))
                    {
                        ICV_XML_Parser parser = null;
                        if (!File.Exists(file) && (isUploading && file.EndsWith(FILE_EXTENTION_UPLOADING)))
                        {
                            file = file.Substring(0x0, file.Length - FILE_EXTENTION_UPLOADING.Length);
                        }
                        try
                        {
                            using (parser = new ICV_XML_Parser())
                            {
                                if (File.Exists(file))
                                {
                                    if (!parser.Open(file))
                                    {
                                        throw new Exception("");
                                    }
                                    if (parser.IsOtherBookmarkFile())
                                    {
                                        return ContentsKind.ElseContents;
                                    }
                                    // A bookmark-format meta file marks FixedSecurityContents only
                                    // if the list also holds a .n3r or .n3a file, with .par while
                                    // uploading. Otherwise scanning goes on with the next entry.
                                    if (parser.IsBookmarkFile())
                                    {
                                        for (int j = 0x0; j < fileList.Length; j++)
                                        {
                                            if (((isUploading && fileList[j].EndsWith(".n3r.par")) || (!isUploading && fileList[j].EndsWith(".n3r"))) || ((isUploading && fileList[j].EndsWith(".n3a.par")) || (!isUploading && fileList[j].EndsWith(".n3a"))))
                                            {
                                                return ContentsKind.FixedSecurityContents;
                                            }
                                        }
                                    }
                                }
                                else if (fileList.Length == 0x2)
                                {
                                    for (int k = 0x0; k < fileList.Length; k++)
                                    {
                                        string otherFile = fileList[k];
                                        if (!File.Exists(otherFile) && (isUploading && otherFile.EndsWith(FILE_EXTENTION_UPLOADING)))
                                        {
                                            otherFile = otherFile.Substring(0x0, otherFile.Length - FILE_EXTENTION_UPLOADING.Length);
                                        }
                                        if (EventFileInfo.IsOtherBookmarkFile(file, otherFile))
                                        {
                                            return ContentsKind.ElseContents;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // A failed open, or any other exception while a meta file is
                            // inspected, makes the whole list ElseContents.
                            return ContentsKind.ElseContents;
                        }
                    }
                }
            }
            // Each family's name patterns are checked across the whole list before the next
            // family, so the first family with any match wins. A list that mixes Bwc4 and Mk3
            // names is Bwc4Contents.
            for (int i = 0x0; i < fileList.Length; i++)
            {
                if (EventFileInfo.IsBwc4StreamFileName(RemoveUploadingExtention(fileList[i])) || EventFileInfo.IsBwc4RecFailFile(RemoveUploadingExtention(fileList[i])))
                {
                    return ContentsKind.Bwc4Contents;
                }
            }
            for (int i = 0x0; i < fileList.Length; i++)
            {
                // Snapshot names count as Bwc2 here.
                if ((EventFileInfo.IsBwc2StreamFileName(RemoveUploadingExtention(fileList[i])) || EventFileInfo.IsSnapshotFileName(RemoveUploadingExtention(fileList[i]))) || EventFileInfo.IsBwc2RecFailFile(RemoveUploadingExtention(fileList[i])))
                {
                    return ContentsKind.Bwc2Contents;
                }
            }
            for (int i = 0x0; i < fileList.Length; i++)
            {
                if (EventFileInfo.IsMk4StreamFileName(RemoveUploadingExtention(fileList[i])) || EventFileInfo.IsMk40RestFailFile(RemoveUploadingExtention(fileList[i])))
                {
                    return ContentsKind.Mk4Contents;
                }
            }
            for (int i = 0x0; i < fileList.Length; i++)
            {
                if (EventFileInfo.IsMk3FileName(RemoveUploadingExtention(fileList[i])) || EventFileInfo.IsMk30RestFailFile(RemoveUploadingExtention(fileList[i])))
                {
                    return ContentsKind.Mk3Contents;
                }
            }
            for (int i = 0x0; i < fileList.Length; i++)
            {
                // GetFileKind may open XML files here. A bookmark-kind name ending in _m.xml is
                // also taken as WCAM.
                ContentsFileKind fileKind = GetFileKind(fileList[i], isUploading);
                if (ContentsFileKind.AvFile == fileKind)
                {
                    return ContentsKind.AVContents;
                }
                if (ContentsFileKind.WCAMFile == fileKind)
                {
                    return ContentsKind.WCAMContents;
                }
                if ((ContentsFileKind.Bookmark == fileKind) && fileList[i].EndsWith("_m.xml"))
                {
                    return ContentsKind.WCAMContents;
                }
            }
            return ContentsKind.ElseContents;
        }

        /// <summary>
        /// Merges the two per-list kinds in a fixed priority: AV, WCAM, Mk3, FixedSecurity, Bwc2,
        /// Bwc4, Mk4, then ElseContents, which is also the result when both lists give Nothing. For
        /// example, a dbfilelist of Bwc4Contents and a fileList of Mk3Contents give Mk3Contents,
        /// whereas the name checks on a single list holding both would give Bwc4Contents.
        /// </summary>
        public static ContentsKind GetContentsKind(string[] dbfilelist, string[] fileList, bool isUploading)
        {
            ContentsKind dbKind = GetContentsKind(dbfilelist, isUploading);
            ContentsKind listKind = GetContentsKind(fileList, isUploading);
            if ((dbKind == ContentsKind.AVContents) || (listKind == ContentsKind.AVContents))
            {
                return ContentsKind.AVContents;
            }
            if ((dbKind == ContentsKind.WCAMContents) || (listKind == ContentsKind.WCAMContents))
            {
                return ContentsKind.WCAMContents;
            }
            if ((dbKind == ContentsKind.Mk3Contents) || (listKind == ContentsKind.Mk3Contents))
            {
                return ContentsKind.Mk3Contents;
            }
            if ((dbKind == ContentsKind.FixedSecurityContents) || (listKind == ContentsKind.FixedSecurityContents))
            {
                return ContentsKind.FixedSecurityContents;
            }
            if ((ContentsKind.Bwc2Contents == dbKind) || (ContentsKind.Bwc2Contents == listKind))
            {
                return ContentsKind.Bwc2Contents;
            }
            if ((ContentsKind.Bwc4Contents == dbKind) || (ContentsKind.Bwc4Contents == listKind))
            {
                return ContentsKind.Bwc4Contents;
            }
            if ((ContentsKind.Mk4Contents == dbKind) || (ContentsKind.Mk4Contents == listKind))
            {
                return ContentsKind.Mk4Contents;
            }
            return ContentsKind.ElseContents;
        }

        /// <summary>
        /// Forwards to FWrapMoveInvalidDirectory with null as its first argument; all other
        /// arguments and both out values pass through unchanged.
        /// </summary>
        public static ULErrorID MoveInvalidDirectory(short sysID, int entityID, string path, int userID, UnprocessedReason reason, out string invalidFullPath, out BesErrorID copyerr)
        {
            return FWrapMoveInvalidDirectory(null, sysID, entityID, path, userID, reason, out invalidFullPath, out copyerr);
        }
    }
}
