/*
 * Collects the files of one recorded event as three pairs of index-aligned lists (av3, meta and
 * bookmark), each pairing paths with sizes, plus a type list for av3. Counts come from the path
 * lists and totals from the size lists, so the caller must keep each pair the same length and
 * order. AllFileList and AllSizeList both concatenate av3, then meta, then bookmark, so a path and
 * its size share one index when handed to EventUtility for UniqueId. Derived values are recomputed
 * on every read; nothing is cached.
 */
using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.EventPathLib;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class EventData
    {
        DateTime _eventRecoredStartDateTime = new DateTime();
        List<string> _bookmarkFilePath = new List<string>();
        List<long> _bookmarkFileSize = new List<long>();

        List<string> _av3FilePath = new List<string>();
        List<long> _av3FileSize = new List<long>();
        List<string> _av3FileType = new List<string>();

        List<string> _metaFilePath = new List<string>();
        List<long> _metaFileSize = new List<long>();

        public const string FILE_TYPE_META = "m";
        public const string FILE_TYPE_VIDEO = "v";
        public const string FILE_TYPE_AUDIO = "a";

        public DateTime EventRecoredStartDateTime
        {
            get { return _eventRecoredStartDateTime; }
            set { _eventRecoredStartDateTime = value; }
        }

        /// <summary>
        /// Setters replace the list object itself, so a caller holding the old list no longer
        /// affects this event.
        /// </summary>
        public List<string> BookmarkFilePath
        {
            get { return _bookmarkFilePath; }
            set { _bookmarkFilePath = value; }
        }

        public List<long> BookmarkFileSize
        {
            get { return _bookmarkFileSize; }
            set { _bookmarkFileSize = value; }
        }

        public List<string> Av3FilePath
        {
            get { return _av3FilePath; }
            set { _av3FilePath = value; }
        }

        public List<long> Av3FileSize
        {
            get { return _av3FileSize; }
            set { _av3FileSize = value; }
        }
        	
        public List<string> Av3FileType
        {
            get { return _av3FileType; }
            set { _av3FileType = value; }
        }

        public List<string> MetaFilePath
        {
            get { return _metaFilePath; }
            set { _metaFilePath = value; }
        }

        public List<long> MetaFileSize
        {
            get { return _metaFileSize; }
            set { _metaFileSize = value; }
        }


        public int AllFileCount
        {
            get
            {
                return _av3FilePath.Count + _metaFilePath.Count + _bookmarkFilePath.Count;
            }

        }
        
        /// <summary>
        /// Sum of the three size totals, each a fresh loop over its list; empty lists give 0.
        /// </summary>
        public long AllFileSize
        {
            get
            {
                return AllAv3FileSize + AllMetaFileSize + AllBookmarkFileSize;
            }

        }

        public int AllBookmarkFileCount // ブックマークファイルの個数
        {
            get
            {
                return _bookmarkFilePath.Count;
            }
        }

        public long AllBookmarkFileSize  // ブックマークファイルの合計サイズ
        {
            get
            {
                long size = 0;
                foreach (long checkSize in _bookmarkFileSize)
                {
                    size += checkSize;
                }
                return size;
            }
        }

        public int AllAv3FileCount // Av3ファイルの個数
        {
            get
            {
                return _av3FilePath.Count;
            }
        }

        public long AllAv3FileSize // Av3ファイルの合計サイズ
        {
            get
            {
                long size = 0;
                foreach (long checkSize in _av3FileSize)
                {
                    size += checkSize;
                }
                return size;
            }
        }

        public int AllMetaFileCount // Metaファイルの個数
        {
            get
            {
                return _metaFilePath.Count;
            }
        }

        public long AllMetaFileSize // Metaファイルの合計サイズ
        {
            get
            {
                long size = 0;
                foreach (long checkSize in _metaFileSize)
                {
                    size += checkSize;
                }
                return size;
            }
        }

        /// <summary>
        /// Builds a new array on each read; changing the array does not touch the lists.
        /// </summary>
        public string[] AllFileList
        {
            get
            {
                List<string> pathList = new List<string>();
                pathList.AddRange(Av3FilePath);
                pathList.AddRange(MetaFilePath);
                pathList.AddRange(BookmarkFilePath);
                return pathList.ToArray();
            }
        }

        public long[] AllSizeList
        {
            get
            {
                List<long> sizeList = new List<long>();
                sizeList.AddRange(Av3FileSize);
                sizeList.AddRange(MetaFileSize);
                sizeList.AddRange(BookmarkFileSize);
                return sizeList.ToArray();
            }
        }

        /// <summary>
        /// Recomputed from all paths and sizes on every read, so it changes whenever any list
        /// changes.
        /// </summary>
        public string UniqueId
        {
            get
            {
                return EventUtility.GetEventUniqueID(this.AllFileList, this.AllSizeList);
            }
        }
        /// <summary>
        /// Uses only the meta files.
        /// </summary>
        public string DividedEventId
        {
            get
            {
                return EventUtility.GetDividedEventID(this.MetaFilePath.ToArray(), this.MetaFileSize.ToArray());
            }
        }

        /// <summary>
        /// Stored as given and null until set; it is not derived from the lists.
        /// </summary>
        string _eventHashKey;
        public string EventHashKey
        {
            get
            {
                return _eventHashKey;
            }
            set
            {
                _eventHashKey = value;
            }
        }

        public bool IsExistStreamFile(DataType dataType, int chNo)
        {
            return GetStreamFileList(dataType, chNo).Count > 0;
        }

        public int GetStreamFileListCount(DataType dataType, int chNo)
        {
            return GetStreamFileList(dataType, chNo).Count;
        }

        /// <summary>
        /// Parses every av3 path with EventFileInfo and keeps those whose data type and channel
        /// both match. It returns a new list, empty when none match, and IsExistStreamFile and
        /// GetStreamFileListCount rebuild it on each call.
        /// </summary>
        public List<string> GetStreamFileList(DataType dataType, int chNo)
        {
            List<string> dataTypeList = new List<string>();

            foreach (string item in Av3FilePath)
            {
                EventFileInfo eventFile = new EventFileInfo(item);

                if (eventFile.DataType == dataType && eventFile.Channel == chNo)
                {
                    dataTypeList.Add(item);
                }
            }
            return dataTypeList;
        }

    }
}
