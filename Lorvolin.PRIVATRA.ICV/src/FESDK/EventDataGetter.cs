/*
 * Builds an EventData, which holds bookmark, meta and AV file paths, sizes and types plus the
 * recording start time, either from a bookmark file path or from a StreamFiles description. The
 * bookmark is read directly, or downloaded into a temporary folder through an IVpuControl first.
 * Its file records, optionally expanded from the meta files it lists, are then sorted into AV and
 * meta entries. Some record types read meta files instead of the bookmark. The start time always
 * comes from the bookmark file name. Any downloaded copy is removed in a finally block, and any
 * failure or exception yields null rather than a partial result.
 */
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class EventDataGetter
    {
        private const int REC_TYPE_POS = 15;
        /// <summary>
        /// Number of characters read after the first underscore in the file name, in the form
        /// yyyyMMddHHmmss.
        /// </summary>
        private const int DATE_TIME_LEN = 14;


        /// <summary>
        /// Get Event Data
        /// </summary>
        /// <param name="filePath">Bookmark file path</param>
        /// <returns>Event Data</returns>
        public static EventData GetFileInfo(string filePath)
        {
            // Reads the file with no control, so no download happens. Meta expansion is off;
            // isPreventEvents is only passed on to DownloadFile, which this path never calls.
            var isParseMeta = false;
            return GetFileInfo(filePath, null, true, isParseMeta);
        }

        /// <summary>
        /// Get Event Data
        /// </summary>
        /// <param name="filePath">Bookmark file path</param>
        /// <returns>Event Data</returns>
        public static EventData GetFileInfo(string filePath, bool isParseMeta)
        {
            return GetFileInfo(filePath, null, true, isParseMeta);
        }

        /// <summary>
        /// Get Event Data
        /// </summary>
        /// <param name="filePath">Bookmark file path</param>
        /// <returns>Event Data</returns>
        public static EventData GetFileInfo(string filePath, IVpuControl vpuControl)
        {
            // Delegates with isPreventEvents true; the next overload then fixes isParseMeta to
            // false.
            return GetFileInfo(filePath, vpuControl, true);
        }

        /// <summary>
        /// Get Event Data
        /// </summary>
        /// <param name="filePath">Bookmark file path</param>
        /// <returns>Event Data</returns>
        public static EventData GetFileInfo(string filePath, IVpuControl vpuControl, bool isPreventEvents)
        {
            var isParseMeta = false;
            return GetFileInfo(filePath, vpuControl, isPreventEvents, isParseMeta);
        }

        /// <summary>
        /// Returns null for an empty path, an unrecognised record type, an unreadable bookmark or
        /// meta file, or a file name without a valid timestamp. Otherwise the result holds the
        /// recorded paths and sizes. When vpuControl is given, every path in it uses forward
        /// slashes.
        /// </summary>
        internal static EventData GetFileInfo(string filePath, IVpuControl vpuControl, bool isPreventEvents, bool isParseMeta)
        {
            EventData eventData = new EventData();
            List<FileRecInfo> fileRecInfoList = new List<FileRecInfo>();

            // Holds the file actually parsed, which differs from filePath for USB move bookmarks.
            string bookmarkFile = filePath;
            // Set by getBookmarkInfo only when it downloads. The finally block uses it to remove
            // the temporary copy.
            string downloadPath = null; // Downloaded bookmark file path

            if (string.IsNullOrEmpty(filePath))
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Bookmark file name is null: "); }
                return null;
            }
            
            try
            {
                RecType recType = EventUtility.GetRecType(filePath);
                if (recType == RecType.NOT_RECODE_TYPE)
                {
                    return null;
                }
                else if (RecType.USB_MOVE_BK == recType)
                {
                    // The character just before the four-character extension is replaced with "m".
                    // For example, "X_20000101000000b.xml" becomes "X_20000101000000m.xml", and
                    // that meta file is read instead of the bookmark.
                    bookmarkFile = filePath.Substring(0, filePath.Length - 5) + "m" + filePath.Substring(filePath.Length - 4, 4);
                    if (!getMetaInfo(bookmarkFile, out fileRecInfoList, ref eventData))
                    {
                        return null;
                    }

                    // The bookmark is recorded only if it exists locally, with its size from this
                    // class's getFileSize.
                    if (File.Exists(filePath))
                    {
                        eventData.BookmarkFilePath.Add(filePath);
                        eventData.BookmarkFileSize.Add(getFileSize(filePath));
                    }
                }
                else if(!getBookmarkInfo(vpuControl, bookmarkFile, out fileRecInfoList, ref eventData, ref downloadPath, isPreventEvents, isParseMeta))
                {
                    if (vpuControl != null)
                    {
                        // Fallback for AVV controls and BWC USB callers. These skip the download,
                        // so a failed bookmark read is retried by reading every meta file that
                        // EventUtilityEx lists for the bookmark, and their records are joined.
                        if (vpuControl.GetType() == typeof(VpuControlAVV) ||
                            FECtrlCommonData.isCallerBWCUSB())
                        {
                            List<string> bkiBwcMetaList = EventUtilityEx.GetMetaFileList(bookmarkFile);
                            if (bkiBwcMetaList == null || bkiBwcMetaList.Count == 0)
                            {
                                return null;
                            }

                            // Replaces the list that getBookmarkInfo left, which may be null or
                            // partial.
                            fileRecInfoList = new List<FileRecInfo>();
                            foreach (var item in bkiBwcMetaList)
                            {
                                List<FileRecInfo> tempFileRecInfoList = null;
                                if (!getMetaInfo(item, out tempFileRecInfoList, ref eventData))
                                {
                                    return null;
                                }
                                fileRecInfoList.AddRange(tempFileRecInfoList);
                            }

                            if (File.Exists(filePath))
                            {
                                eventData.BookmarkFilePath.Add(filePath);
                                eventData.BookmarkFileSize.Add(getFileSize(filePath));
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }

                // The time is taken from the name of the original filePath, not the downloaded
                // copy. A name that is too short or not numeric throws, and the catch below turns
                // that into null.
                if (!getEventRecoredStartDateTime(filePath, ref eventData))
                {
                    return null;
                }
                // With no records, the path lists hold only what the reading steps added.
                if (fileRecInfoList.Count != 0)
                {
                    setEventData(filePath, fileRecInfoList, ref eventData);
                }
            }
            catch (Exception e)
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("GetFileInfo exception error: " + e.Message); }
                return null;
            }
            finally
            {
                // Runs on every exit, including the early null returns inside the try.
                deleteDownloadPath(downloadPath);
            }

            // Normalisation is applied only when a control is involved. It happens after all lists
            // are filled, including the USB move and fallback paths.
            if (vpuControl != null)
            {
                for (int i = 0; i < eventData.BookmarkFilePath.Count; i++)
                {
                    eventData.BookmarkFilePath[i] = eventData.BookmarkFilePath[i].Replace(@"\", @"/");
                }
                for (int i = 0; i < eventData.Av3FilePath.Count; i++)
                {
                    eventData.Av3FilePath[i] = eventData.Av3FilePath[i].Replace(@"\", @"/");
                }
                for (int i = 0; i < eventData.MetaFilePath.Count; i++)
                {
                    eventData.MetaFilePath[i] = eventData.MetaFilePath[i].Replace(@"\", @"/");
                }
            }
            return eventData;
        }


        /// <summary>
        /// Sorts the records into AV and meta lists. Each path is resolved against the bookmark's
        /// directory, and the sizes come from the records rather than from disk.
        /// </summary>
        private static void setEventData(string filePath, List<FileRecInfo> fileRecInfoList, ref EventData eventData)
        {
            string dirPath = null;
            if (filePath.StartsWith("http://") ||
                filePath.StartsWith("file://"))
            {
                dirPath = filePath.Remove(filePath.LastIndexOf('/') + 1);
            }
            else
            {
                dirPath = Path.GetDirectoryName(filePath);
            }

            for (int i = 0; i < fileRecInfoList.Count; i++)
            {
                // Records that are neither AV nor meta are skipped. Each AV entry adds one item to
                // all three Av3 lists, so those lists stay the same length.
                if (fileRecInfoList[i].IsAudio || fileRecInfoList[i].IsVideo ||
                    fileRecInfoList[i].IsCamAudio ||
                    fileRecInfoList[i].IsBwc2Video || fileRecInfoList[i].IsBwc2Snapshot)
                {
                    eventData.Av3FilePath.Add(Path.Combine(dirPath, fileRecInfoList[i].FileName));
                    eventData.Av3FileSize.Add(fileRecInfoList[i].Size);
                    eventData.Av3FileType.Add(fileRecInfoList[i].Type);
                }
                else if (fileRecInfoList[i].IsMeta)
                {
                    eventData.MetaFilePath.Add(Path.Combine(dirPath, fileRecInfoList[i].FileName));
                    eventData.MetaFileSize.Add(fileRecInfoList[i].Size);
                }
            }
        }


        /// <summary>
        /// Fails when there is no underscore, or only a leading one, in the file name. Otherwise it
        /// parses the 14 characters after the first underscore.
        /// </summary>
        private static bool getEventRecoredStartDateTime(string filePath, ref EventData eventData)
        {
            string fileName = Path.GetFileNameWithoutExtension(filePath);

            int pos = fileName.IndexOf('_') + 1;
            // IndexOf returns -1 when there is no underscore, giving pos 0, and an underscore at
            // index 0 gives pos 1, so both cases are rejected.
            if (pos <= 1)
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Event id read error: " + filePath); }
                return false;
            }
            // Fewer than 14 characters after the underscore makes Substring throw, and the
            // caller's catch handles it.
            eventData.EventRecoredStartDateTime = getDatetime(fileName.Substring(pos, DATE_TIME_LEN));

            return true;
        }

        /// <summary>
        /// delete download file
        /// </summary>
        /// <param name="downloadPath">download file path</param>
        private static void deleteDownloadPath(string downloadPath)
        {
            // The whole directory containing the download is deleted, not just the file. Nothing
            // happens if no download occurred or the file is gone.
            if (downloadPath != null && File.Exists(downloadPath))
            {
                DirFileUtil.DeleteDirectory(Path.GetDirectoryName(downloadPath));
            }
        }

        /// <summary>
        /// The path and size are appended to the meta lists before validation, so a rejected file
        /// is still recorded. Its records are returned only when it is non-empty and parses.
        /// </summary>
        private static bool getMetaInfo(string filePath, out List<FileRecInfo> fileRecInfoList, ref EventData eventData)
        {
            fileRecInfoList = null;

            eventData.MetaFilePath.Add(filePath);
            var fileSize = getFileSize(filePath);
            eventData.MetaFileSize.Add(fileSize);
            // A missing file gives size 0 here, so it is rejected as well.
            if (fileSize < 1)
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Meta file size is zero: " + filePath); }
                return false;
            }

            if (!ICV_XML_Parser.GetFileListFromMeta(filePath, out fileRecInfoList))
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Meta file read error: " + filePath); }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the bookmark's records and hash key into eventData. The file is downloaded into
        /// the "EventGetter" temporary folder first, except for AVV controls and BWC USB callers,
        /// which read filePath as given.
        /// </summary>
        private static bool getBookmarkInfo(IVpuControl vpuControl,
                                            string filePath,
                                            out List<FileRecInfo> fileRecInfoList,
                                            ref EventData eventData,
                                            ref string downloadPath,
                                            bool isPreventEvents,
                                            bool isParseMeta)
        {
            string bookmarkFile = filePath;

            fileRecInfoList = null;

            if (vpuControl != null)
            {
                Type ctrlType = vpuControl.GetType();
                if (ctrlType != typeof(VpuControlAVV) && FECtrlCommonData.isCallerBWCUSB() == false)
                {
                    string tempPath = Path.Combine(TempManager.GetTempPath(), "EventGetter");
                    // downloadPath is set before the download is attempted, so the caller's
                    // cleanup covers a partial copy.
                    downloadPath = Path.Combine(tempPath, Path.GetFileName(filePath));
                    ResultCode ret = vpuControl.DownloadFile(filePath, downloadPath, isPreventEvents);
                    if (ret != ResultCode.SUCCESS)
                    {
                        if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Download file error: " + ret); }
                        return false;
                    }
                    bookmarkFile = downloadPath;
                }
            }

            // The original path is recorded, but the size comes from the local copy that is
            // actually parsed.
            eventData.BookmarkFilePath.Add(filePath);
            long fileSize = getFileSize(bookmarkFile);
            eventData.BookmarkFileSize.Add(fileSize);
            if (fileSize < 1)
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Bookmark file size is zero: " + filePath); }
                return false;
            }

            string eventHashKey = null;
            // isParseMeta chooses between returning the bookmark's own records and expanding the
            // meta files it lists.
            if (isParseMeta)
            {
                if (!getFileListWithMeta(bookmarkFile, out fileRecInfoList, out eventHashKey))
                {
                    return false;
                }
            }
            else
            {
                if (!getFileListFromBookmarkOnly(bookmarkFile, out fileRecInfoList, out eventHashKey))
                {
                    return false;
                }
            }

            eventData.EventHashKey = eventHashKey;
            return true;
        }


        /// <summary>
        /// Returns the bookmark's file records and hash unchanged.
        /// </summary>
        private static bool getFileListFromBookmarkOnly(string bookmarkFile, out List<FileRecInfo> fileRecInfoList, out string hash)
        {
            hash = null;
            if (!ICV_XML_Parser.GetHashInfoFromBookmark(bookmarkFile, true, true, false, out hash, out fileRecInfoList))
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Bookmark file read error: " + bookmarkFile); }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps only the meta records from the bookmark and appends the records read from each of
        /// those meta files. If any BWC2 snapshot record appears, the bookmark's full list is
        /// returned unchanged instead.
        /// </summary>
        private static bool getFileListWithMeta(string bookmarkFile, out List<FileRecInfo> fileRecInfoList, out string hash)
        {
            hash = null;
            if (!ICV_XML_Parser.GetHashInfoFromBookmark(bookmarkFile, true, true, false, out hash, out fileRecInfoList))
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Bookmark file read error: " + bookmarkFile); }
                return false;
            }

            List<FileRecInfo> metaFileList = new List<FileRecInfo>();
            for (int i = 0; i < fileRecInfoList.Count; i++)
            {
                // The return happens the moment a snapshot is reached, so meta records collected
                // before it are discarded and the list stays unfiltered.
                if (fileRecInfoList[i].IsBwc2Snapshot)
                {
                    //BWC2 return file list form Bookmark
                    return true;
                }
                else if (fileRecInfoList[i].IsMeta)
                {
                    metaFileList.Add(fileRecInfoList[i]);
                }
            }
            fileRecInfoList = metaFileList;

            List<string> metaPathList = fileRecInfoList.ConvertAll<string>
                                                       (
                                                            item => { return Path.Combine(Path.GetDirectoryName(bookmarkFile), item.FileName); }
                                                       );
            foreach (var filePath in metaPathList)
            {
                List<FileRecInfo> metafileRecInfoList;
                if (!ICV_XML_Parser.GetFileListFromMeta(filePath, out metafileRecInfoList))
                {
                    if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Meta file read error: " + filePath); }
                    return false;
                }
                // The result lists each meta record first, followed by the records of every meta
                // file in order. A failed meta file aborts the whole result.
                fileRecInfoList.AddRange(metafileRecInfoList);
            }

            return true;
        }


        /// <summary>
        /// Returns 0 for a missing file, which callers treat the same as an empty one.
        /// </summary>
        private static long getFileSize(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return 0;
            }

            FileInfo fileInfo = new FileInfo(filePath);

            return fileInfo.Length;
        }

        /// <summary>
        /// Rebuilds yyyyMMddHHmmss as "yyyy/MM/dd HH:mm:ss" and parses it. A non-numeric or invalid
        /// value throws.
        /// </summary>
        private static DateTime getDatetime(string filePath)
        {
            return DateTime.Parse(filePath.Substring(0, 4) + "/" +
                                    filePath.Substring(4, 2) + "/" +
                                    filePath.Substring(6, 2) + " " +
                                    filePath.Substring(8, 2) + ":" +
                                    filePath.Substring(10, 2) + ":" +
                                    filePath.Substring(12, 2));
        }

        /// <summary>
        /// DateTime(0) counts as unset, so the other value wins. For example, (unset, t) returns t.
        /// If both are set, the earlier one is returned.
        /// </summary>
        private static DateTime getMinStartDatetime(DateTime datetime1, DateTime datetime2)
        {
            DateTime init = new DateTime(0);

            if (datetime1 == init)
            {
                return datetime2;
            }
            else if (datetime2 == init)
            {
                return datetime1;
            }
            else if (datetime2 < datetime1)
            {
                return datetime2;
            }

            return datetime1;
        }

        private static DateTime getMaxEndDatetime(DateTime datetime1, DateTime datetime2)
        {
            // When the values are equal, datetime1 is returned.
            if (datetime1 < datetime2)
            {
                return datetime2;
            }

            return datetime1;
        }

        /// <summary>
        /// Convert event recode info to event player info
        /// </summary>
        /// <param name="streamFiles">Event recode info</param>
        /// <param name="vpuControl">vpuControl</param>
        /// <returns>Event Data</returns>
        public static EventData ConvertStreamFilesToEventData(StreamFiles streamFiles, IVpuControl vpuControl)
        {
            // Conversion always prevents events during download and never expands meta files.
            bool isPreventEvents = true;
            bool isParseMeta = false;

            var eventData = new EventData();
            List<FileRecInfo> fileRecInfoList = new List<FileRecInfo>();
            string downloadPath = null;

            try
            {
                if (streamFiles.RecType == RecType.NOT_RECODE_TYPE)
                {
                    return null;
                }
                // USB move records are accepted only for AVV streams. Other USB move input yields
                // null.
                if (RecType.USB_MOVE_BK == streamFiles.RecType &&
                    streamFiles.IsAVV == false)
                {
                    return null;
                }

                bool isSuccess = false;
                //dummy bookmark and USB move bookmark
                if (streamFiles.IsDummyBookmark || RecType.USB_MOVE_BK == streamFiles.RecType)
                {
                    // Dummy bookmarks and USB moves are built from every file in MetaList. An
                    // empty MetaList succeeds with no records.
                    fileRecInfoList = new List<FileRecInfo>();
                    foreach (var metaFile in streamFiles.MetaList)
                    {
                        List<FileRecInfo> tempFileRecInfoList = new List<FileRecInfo>();
                        // Each pass reads the meta file of the current entry in MetaList.
                        if (getMetaInfo(metaFile, out tempFileRecInfoList, ref eventData) == false)
                        {
                            return null;
                        }
                        fileRecInfoList.AddRange(tempFileRecInfoList);
                    }
                    isSuccess = true;
                }
                else
                {
                    // Other records go through the normal bookmark read, which may download
                    // BookmarkFile into the temporary folder.
                    isSuccess = getBookmarkInfo(vpuControl, streamFiles.BookmarkFile, out fileRecInfoList, ref eventData, ref downloadPath,
                                            isPreventEvents, isParseMeta);
                }

                if (!isSuccess)
                {
                    return null;
                }

                // The start time is taken from the BookmarkFile name in every case, including
                // dummy bookmarks.
                if (getEventRecoredStartDateTime(streamFiles.BookmarkFile, ref eventData) == false)
                {
                    return null;
                }
                if (fileRecInfoList.Count != 0)
                {
                    // Paths are not normalised to forward slashes here, unlike GetFileInfo.
                    setEventDataForConvert(streamFiles, fileRecInfoList, ref eventData);
                }
            }
            catch (Exception e)
            {
                if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("ConvertStreamFilesToEventData exception error: " + e.Message); }
                return null;
            }
            finally
            {
                deleteDownloadPath(downloadPath);
            }

            return eventData;
        }

        /// <summary>
        /// Maps each record's FileName to the full path supplied in streamFiles, instead of
        /// combining it with a directory. Names are taken from StreamList and MetaList.
        /// </summary>
        private static void setEventDataForConvert(StreamFiles streamFiles, List<FileRecInfo> fileRecInfoList, ref EventData eventData)
        {
            Dictionary<string, string> streamFileDictionary = new Dictionary<string, string>();
            foreach (var avFile in streamFiles.StreamList)
            {
                //av or bwc2
                if (avFile.StartsWith("http:"))
                {
                    //bwc2
                    if(-1 == avFile.LastIndexOf("%5c"))
                    {
                        // HTTP streams without "%5c" are keyed by the text after the last slash.
                        // When two streams share a name, the first one is kept.
                        string avName = avFile.Substring(avFile.LastIndexOf("/") + 1);
                        if (!streamFileDictionary.ContainsKey(avName))
                        {
                            streamFileDictionary.Add(avName, avFile);
                        }
                    }
                    else
                    {
                        //bwc2 playback local file
                        string avName = avFile.Substring(avFile.LastIndexOf("%5c") + "%5c".Length);
                        // Otherwise the key is the text after the last "%5c". For example,
                        // "...%5cA.avv" is keyed "A.avv".
                        if (!streamFileDictionary.ContainsKey(avName))
                        {
                            streamFileDictionary.Add(avName, avFile);
                        }
                    }
                    
                }
                else
                {
                    //File local
                    string avName = Path.GetFileName(avFile);
                    if (!streamFileDictionary.ContainsKey(avName))
                    {
                        streamFileDictionary.Add(avName, avFile);
                    }
                }
            }

            //meta
            foreach ( var metaFile in streamFiles.MetaList)
            {
                // Meta names are added without a duplicate check. A repeated name, or one equal to
                // a stream name, throws, and the caller's catch returns null.
                streamFileDictionary.Add(Path.GetFileName(metaFile), metaFile);
            }
            
            for (int i = 0; i < fileRecInfoList.Count; i++)
            {
                if (fileRecInfoList[i].IsAudio || fileRecInfoList[i].IsVideo || fileRecInfoList[i].IsCamAudio ||
                    fileRecInfoList[i].IsBwc2Video || fileRecInfoList[i].IsBwc2Snapshot)
                {
                    //only event playback need check standalone_audio.avv or camera_audio.avv
                    if(!streamFiles.IsStandAloneAVV || streamFileDictionary.ContainsKey(fileRecInfoList[i].FileName))
                    {
                        // When IsStandAloneAVV is false, a record whose name is not in the
                        // dictionary makes the indexer throw, and the whole conversion returns
                        // null. When it is true, such records are skipped.
                        eventData.Av3FilePath.Add(streamFileDictionary[fileRecInfoList[i].FileName]);
                        eventData.Av3FileSize.Add(fileRecInfoList[i].Size);
                        eventData.Av3FileType.Add(fileRecInfoList[i].Type);
                    }
                }
                else if (fileRecInfoList[i].IsMeta)
                {
                    //only event playback need check standalone_audio.avv or camera_audio.avv
                    if (!streamFiles.IsStandAloneAVV || streamFileDictionary.ContainsKey(fileRecInfoList[i].FileName))
                    {
                        // The same rule applies to meta records. Their sizes come from the record,
                        // not from the file on disk.
                        eventData.MetaFilePath.Add(streamFileDictionary[fileRecInfoList[i].FileName]);
                        eventData.MetaFileSize.Add(fileRecInfoList[i].Size);
                    }
                }
            }
        }
    }
}
