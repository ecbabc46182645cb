using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Static helpers that classify event files and folders by name. Each classifier returns
    /// UNKNOWN, Undefined, null or false instead of throwing when the path is not an event file or
    /// cannot be parsed.
    /// </summary>
    public class EventUtility
    {
        public static RecType GetRecType(string path)
        {
            // The name check runs first so non-event files return UNKNOWN without building an
            // EventFileInfo; any exception from parsing is also swallowed and reported as UNKNOWN.
            if (!EventFileInfo.IsEventFile(path))
            {
                return RecType.UNKNOWN;
            }
            try
            {
                // Only the file name is parsed, so the folder part of the path never affects the
                // result.
                EventFileInfo fileInfo = new EventFileInfo(Path.GetFileName(path));
                return fileInfo.RecType;
            }
            catch { }
            return RecType.UNKNOWN;
        }
        public static DataType GetDataType(string path)
        {
            if (!EventFileInfo.IsEventFile(path))
            {
                return DataType.UNKNOWN;
            }
            try
            {
                EventFileInfo fileInfo = new EventFileInfo(Path.GetFileName(path));
                return fileInfo.DataType;
            }
            catch { }
            return DataType.UNKNOWN;
        }

        /// <summary>
        /// Extract the rec type from the event folder path
        /// </summary>
        /// <param name="folderPath">Event folder path</param>
        public static RecType GetFolderRecType(string folderPath)
        {
            if (!EventFolderInfo.IsEventFolder(folderPath))
            {
                return RecType.UNKNOWN;
            }
            try
            {
                EventFolderInfo fileInfo = new EventFolderInfo(folderPath);
                return fileInfo.RecType;
            }
            catch { }
            return RecType.UNKNOWN;
        }

        /// <summary>
        /// Extract the event id from the event folder path
        /// </summary>
        /// <param name="folderPath">Event folder path</param>
        public static string GetFolderEventID(string folderPath)
        {
            if (!EventFolderInfo.IsEventFolder(folderPath))
            {
                return null;
            }
            try
            {
                EventFolderInfo fileInfo = new EventFolderInfo(folderPath);
                return fileInfo.EventId;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// The key is the event id parsed from the file name, so files of one event share the same
        /// key; null when the name cannot be parsed.
        /// </summary>
        public static string GetSameEventCheckKey(string filePath)
        {
            if (!EventFileInfo.IsEventFile(filePath))
            {
                return null;
            }
            try
            {
                var info = new EventFileInfo(Path.GetFileName(filePath));
                return info.EventId;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Check the file is a MK2.5 file or not
        /// </summary>
        /// <param name="filePath">TE file path to check </param>
        /// <returns>true if the file is a MK2.5 file, or false if it's not.</returns>
        public static bool IsMk25File(string filePath)
        {
            return EventFileInfo.IsEventFile(filePath);
        }

        /// <summary>
        /// Check the file is a AV3 file or not
        /// </summary>
        /// <param name="filePath">AV3 file path to check </param>
        /// <returns>true if the file is a AV3 file, or false if it's not.</returns>
        public static bool IsAv3File(string filePath)
        {
            // Counts AV3, MP4 and Mk4 MP4 files alike as video, so a true result does not mean the
            // container is AV3.
            if (!EventFileInfo.IsEventFile(filePath))
            {
                return false;
            }
            try
            {
                // Unlike GetRecType and GetDataType, the full path is passed here, not just the
                // file name.
                var info = new EventFileInfo(filePath);
                return info.IsAv3File || info.IsMp4File || info.IsMk4Mp4File;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Check the file is a Mk25 BookMark file or not
        /// </summary>
        /// <param name="filePath">BM file path to check </param>
        /// <returns>true if the file is a BM file, or false if it's not.</returns>
        public static bool IsBookmarkFile(string filePath)
        {
            if (!EventFileInfo.IsEventFile(filePath))
            {
                return false;
            }
            try
            {
                var info = new EventFileInfo(filePath);
                return info.IsBookmarkFile;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Check the file is a Mk25 Meta file or not
        /// </summary>
        /// <param name="filePath">Meta file path to check </param>
        /// <returns>true if the file is a Meta file, or false if it's not.</returns>
        public static bool IsMetaFile(string filePath)
        {
            if (!EventFileInfo.IsEventFile(filePath))
            {
                return false;
            }
            try
            {
                var info = new EventFileInfo(filePath);
                return info.IsMetaFile;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Check the file is a Mk25 Thumbnailfile or not
        /// </summary>
        /// <param name="filePath">Thumbnail file path to check </param>
        /// <returns>true if the file is a Thumbnail file, or false if it's not.</returns>
        public static bool IsThumbnailFile(string filePath)
        {
            if (!EventFileInfo.IsEventFile(filePath))
            {
                return false;
            }
            try
            {
                var info = new EventFileInfo(filePath);
                return info.IsThumbnailFile;
            }
            catch { }
            return false;
        }

        /// <summary>
        ///    for MK2.5, get event unique id for metadata
        /// </summary>
        /// <param name="fileList">file list of event</param>
        /// <param name="sizeList">file size list of event</param>
        /// <returns>unique event id </returns>
        public static string GetEventUniqueID(string[] fileList, long[] sizeList)
        {
            // Returns null unless both arrays are non-empty and parallel; sizeList[i] must be the
            // size of fileList[i], since the id pairs a name with the size at the same index.
            if (fileList == null || sizeList == null || fileList.Length == 0 || sizeList.Length == 0 || fileList.Length != sizeList.Length)
            {
                return null;
            }

            // The id comes from the first file of this list, so the order of the AddRange calls
            // sets which file names the event: a bookmark wins over metadata, metadata over a
            // full-size image, and so on down to MP4. Reordering them changes the id of existing
            // events.
            List<string> tmpfilelist = new List<string>();

            // Files in each group are ordered by file name only, not by full path, so the choice
            // is the same whatever folder the files were listed from or what order the caller
            // passed them in.
            List<string> bmfiles = fileList.Where(item => DataType.BM == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();
            List<string> metafiles = fileList.Where(item => DataType.META == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();
            List<string> jpgfiles = fileList.Where(item => DataType.FULLSIZEIMAGE == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();
            List<string> thumbfiles = fileList.Where(item => DataType.THUMBNAIL == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();
            List<string> av3files = fileList.Where(item => DataType.AV3 == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();
            List<string> linkfiles = fileList.Where(item => DataType.LINK == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();
            List<string> mp4files = fileList.Where(item => DataType.MP4 == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();
            
            tmpfilelist.AddRange(bmfiles);
            tmpfilelist.AddRange(metafiles);
            tmpfilelist.AddRange(jpgfiles);
            tmpfilelist.AddRange(thumbfiles);
            tmpfilelist.AddRange(av3files);
            tmpfilelist.AddRange(linkfiles);
            tmpfilelist.AddRange(mp4files);

            // Null when no file in the list has any of the seven data types, including lists of
            // files that are not event files at all.
            if (tmpfilelist.Count == 0)
            {
                return null;
            }

            // Array.IndexOf compares by string value and returns the first match, so if the same
            // path appears twice the size of its first occurrence is used.
            int index = Array.IndexOf(fileList, tmpfilelist[0]);

            return getUniqueIdString(tmpfilelist[0], sizeList[index]);
        }

        /// <summary>
        /// Same scheme as GetEventUniqueID but looks only at MP4 files; returns null when the list
        /// holds none.
        /// </summary>
        public static string GetDividedEventID(string[] fileList, long[] sizeList)
        {
            if (fileList == null || sizeList == null || fileList.Length == 0 || sizeList.Length == 0 || fileList.Length != sizeList.Length)
            {
                return null;
            }

            List<string> mp4files = fileList.Where(item => DataType.MP4 == EventUtility.GetDataType(item)).OrderBy(item => System.IO.Path.GetFileName(item)).ToList();

            if (mp4files.Count == 0)
            {
                return null;
            }

            int index = Array.IndexOf(fileList, mp4files[0]);

            return getUniqueIdString(mp4files[0], sizeList[index]);
        }

        /// <summary>
        /// Builds "&lt;name without extension&gt;-&lt;size padded to at least ten digits&gt;", for
        /// example "EVT001.mp4" of 12345 bytes gives "EVT001-0000012345". Sizes longer than ten
        /// digits are not cut, so the suffix can then be longer.
        /// </summary>
        private static string getUniqueIdString(string filename, long size)
        {
            return System.IO.Path.GetFileNameWithoutExtension(filename) + "-" + size.ToString("0000000000");
        }

        /// <summary>
        /// Judge fileType according to file extension
        /// </summary>
        public static Mk25FileType GetFileTypeMk25(string filePath)
        {            
            if (!EventFileInfo.IsEventFile(filePath))
            {
                return Mk25FileType.Undefined;
            }
            try
            {
                EventFileInfo info = new EventFileInfo(Path.GetFileName(filePath));
                // The checks run in order and the first match wins; MP4 and Mk4 MP4 files are
                // reported as Av3File so callers treat every video the same way.
                if (info.IsAv3File)
                {
                    return Mk25FileType.Av3File;
                }
                else if (info.IsMetaFile)
                {
                    return Mk25FileType.MetaFile;
                }
                else if (info.IsBookmarkFile)
                {
                    return Mk25FileType.BookmarkFile;
                }
                else if (info.IsMp4File)
                {
                    return Mk25FileType.Av3File;
                }
                else if (info.IsMk4Mp4File)
                {
                    return Mk25FileType.Av3File;
                }
                else
                {
                    return Mk25FileType.Undefined;
                }
            }
            catch { }
            return Mk25FileType.Undefined;
        }

        /// <summary>
        /// Judge fileType according to file extension
        /// </summary>
        public static Mk25FileType GetFileTypeMk25BWC(string filePath)
        {
            if (!EventFileInfo.IsEventFile(filePath))
            {
                return Mk25FileType.Undefined;
            }
            try
            {
                EventFileInfo info = new EventFileInfo(Path.GetFileName(filePath));
                if (info.IsAv3File)
                {
                    return Mk25FileType.Av3File;
                }
                else if (info.IsMetaFile)
                {
                    return Mk25FileType.MetaFile;
                }
                else if (info.IsBookmarkFile)
                {
                    return Mk25FileType.BookmarkFile;
                }
                else if (info.IsSnapshotFile)
                {
                    return Mk25FileType.JpegFile;
                }
                else
                {
                    return Mk25FileType.Undefined;
                }
            }
            catch { }
            return Mk25FileType.Undefined;
        }

        /// <summary>
        ///    get the last bookmark from file list in MK2.5
        /// </summary>
        /// <param name="uploadFiles">source upload file list</param>
        /// <param name="vpuControl">Vpu Control objct</param>
        /// <param name="sizelist">upload file size list</param>
        /// <param name="newFiles">out put file list</param>
        public static ResultCode GetLastBookmark(StreamFiles uploadFiles, IVpuControl vpuControl, ref long[] sizelist, out StreamFiles newFiles)
        {
            // sizelist is passed by ref and may be replaced, so the caller's array can change
            // along with newFiles.
            return LastBookmarkSelector.GetLastBookmark(uploadFiles, vpuControl, ref sizelist, out newFiles);
        }
    }
}
