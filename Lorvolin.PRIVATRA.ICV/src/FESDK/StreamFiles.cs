/*
 * Holds the related file paths of one recorded event: lists of stream and meta files, a bookmark
 * file, two restoration-success and two restoration-failure paths, and flags for the recording
 * kind. Every file is addressed by one running index in a fixed order: streams, metas, bookmark,
 * rest1, rest2, restfail1, restfail2. GetFile, GetFileNum, GetFileList and RemoveFile(int) all use
 * that order. Some constructors, and every mutating method, rebuild a list of EventFolderInfo from
 * the current files. DividedType and RecType are computed from that list on each read.
 * IsCombinable checks whether two divided sets can merge, and Add merges another set into this
 * one.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// ストリーム系ファイル集合
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class StreamFiles
    {
        /// <summary>禁則</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private string bookmark;
        /// <summary>修復成功ファイル</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private string rest1;
        /// <summary>修復成功ファイル</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private string rest2;
        /// <summary>修復成功フラグ</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private bool rest;
        /// <summary>修復失敗ファイル</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private string restfail1;
        /// <summary>修復失敗ファイル</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private string restfail2;
        /// <summary>修復失敗フラグ</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private bool restfail;
        /// <summary>MK2.5ファイル</summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private bool isMk25;
        /// <summary>
        /// Holds the bookmark that lost out when two divided sets were merged; ChangeBookmarkFile
        /// moves it into bookmark.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private string anotherBookmark;
        /// <summary>
        /// Chooses how folder infos are built: the AVV variant builds one from every file together
        /// with the bookmark and skips the event-folder check.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private bool isAVV;
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private bool isStandAloneAVV;
        /// <summary>
        /// Set only by the seven-argument constructor or copied by the copy constructor; nothing
        /// else in the class changes it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private bool isDummyBookmark = false;
        
        /// <summary>
        /// Builds a fresh list on each read, in GetFileList order, so callers may remove entries
        /// without touching this object.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private List<string> allFileList
        {
            get
            {
                return this.GetFileList().ToList();
            }
        }

        /// <summary>
        /// ストリーム
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private List<string> stream = new List<string>();

        /// <summary>
        /// ストリーム
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public List<string> StreamList
        {
            get
            {
                // A null stream field yields a new empty list here, so removing from or adding to
                // the result has no effect on this object while the field is null.
                return this.stream ?? new List<string>();
            }
        }

        /// <summary>
        /// ストリーム(Mk2.0用)
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string StreamFile
        {
            get
            {
                // An empty list gives null rather than an exception, so BaseFile can fall through
                // to the next candidate.
                if (0 >= this.StreamList.Count) return null;
                return this.StreamList[0];
            }
        }

        /// <summary>
        /// メタ
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private List<string> meta = new List<string>();

        /// <summary>
        /// メタ
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public List<string> MetaList
        {
            get
            {
                return this.meta ?? new List<string>();
            }
        }

        /// <summary>
        /// メタ(Mk2.0用)
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string MetaFile
        {
            get
            {
                // Like StreamFile, this returns null when there are no meta files, which lets
                // BaseFile fall through to the bookmark.
                if (0 >= this.MetaList.Count) return null;
                return this.MetaList[0];
            }
        }

        /// <summary>
        /// 禁則
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string BookmarkFile
        {
            get { return this.bookmark; }
        }

        /// <summary>
        /// 修復成功
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string RestorationFile1
        {
            get { return this.rest1; }
        }

        /// <summary>
        /// 修復成功
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string RestorationFile2
        {
            get { return this.rest2; }
        }

        /// <summary>
        /// 修復成功フラグ
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool Restoration
        {
            get { return this.rest; }
        }

        /// <summary>
        /// 修復失敗
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string RestorationFailFile1
        {
            get { return this.restfail1; }
        }

        /// <summary>
        /// 修復失敗
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string RestorationFailFile2
        {
            get { return this.restfail2; }
        }

        /// <summary>
        /// 修復失敗フラグ
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool RestorationFailure
        {
            get { return this.restfail; }
        }

        /// <summary>
        /// MK2.5ファイルであることを示す
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool IsMk25Files
        {
            get { return this.isMk25; }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool IsAVV
        {
            get { return this.isAVV; }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool IsStandAloneAVV
        {
            // The only flag with a setter; the copy constructor carries it over.
            get { return this.isStandAloneAVV; }
            set { this.isStandAloneAVV = value; }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool IsDummyBookmark
        {
            get { return this.isDummyBookmark; }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string AnotherBookmarkFile
        {
            get { return this.anotherBookmark; }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string BaseFile
        {
            get
            {
                // Picks the first stream, then the first meta, then the bookmark; the result is
                // null when all three are missing.
                if (null != StreamFile) return StreamFile;
                if (null != MetaFile) return MetaFile;
                return BookmarkFile;
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string BaseDir
        {
            get
            {
                // BaseDir, LocalTriggerTime and createMk30FolderInfoForAVV all depend on BaseFile,
                // so a set with no stream, meta or bookmark has no base directory.
                if (null == BaseFile) return null;

                if (EventUtilityEx.IsBEFilePath(this.BaseFile))
                {
                    // For paths that EventUtilityEx.IsBEFilePath accepts, "%5c" acts as the
                    // separator; the cut keeps the last "%5c" itself, so "x%5cy%5cz.dat" becomes
                    // "x%5cy%5c".
                    return BaseFile.Substring(0, BaseFile.LastIndexOf("%5c") + 3);
                }
                // Normal paths use their parent directory, with the platform separator changed to
                // '/'; for example, on Windows "C:\ev\a.dat" becomes "C:/ev".
                return System.IO.Path.GetDirectoryName(BaseFile).Replace(System.IO.Path.DirectorySeparatorChar, '/');
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public DateTime LocalTriggerTime
        {
            get
            {
                // DateTime.MaxValue marks "no trigger time": it is returned for non-MK2.5 sets,
                // for a missing base file, and for a base file that is not an event folder.
                if (!IsMk25Files || null == BaseFile) return DateTime.MaxValue;

                if (!EventFolderInfo.IsEventFolder(BaseFile)) return DateTime.MaxValue;

                EventFolderInfo info = new EventFolderInfo(BaseFile);

                // The folder name's trigger time is read as UTC and converted to local time by
                // TimeZoneInfoEx, with a null zone name argument.
                return TimeZoneInfoEx.ConvertTimeFromUtc(info.TriggerTime, (string)null);
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool IsAvailableContents
        {
            get
            {
                // A set with no files has no contents, whatever its flags say.
                if (0 == GetFileNum()) return false;

                if(IsMk25Files)
                {
                    // MK2.5 sets need at least one meta file unless they are marked as restoration
                    // failures; other sets need at least one stream.
                    if (!RestorationFailure && 0 >= MetaList.Count) return false;
                }
                else
                {
                    if (0 >= this.StreamList.Count) return false;
                }
                return true;
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool IsCombinedEvent
        {
            get
            {
                // Combined means the folder infos include divided recordings from more than one
                // slot; see getDividedType.
                return (DividedType.Combined == this.DividedType);
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public DeviceNumber StoredDevice
        {
            get
            {
                // Recomputed on each read from the file paths, not from the folder infos.
                return this.getDeviceNumber();
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public DividedType DividedType
        {
            get
            {
                // Reads the current folderInfos, so the result is Invalid until a constructor or
                // mutating method has filled that list.
                return this.getDividedType(folderInfos);
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public RecType RecType
        {
            get
            {
                return this.getRecType(folderInfos);
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private List<EventFolderInfo> folderInfos = new List<EventFolderInfo>();

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public List<EventFolderInfo> FolderInfos
        {
            get
            {
                // Returns a copy, so callers cannot change the list the derived properties are
                // computed from.
                return new List<EventFolderInfo>(this.folderInfos);
            }
        }

        /// <summary>
        /// 本オブジェクトの指定した値で初期化
        /// </summary>
        /// <param name="files">ファイル</param>
        public StreamFiles(StreamFiles files)
        {
            // Copies the lists themselves, so later Add or RemoveFile calls on either object do
            // not affect the other.
            this.stream = new List<string>(files.StreamList);
            this.meta = new List<string>(files.MetaList);
            this.bookmark = files.BookmarkFile;
            this.rest1 = files.RestorationFile1;
            this.rest2 = files.RestorationFile2;
            this.rest = files.Restoration;
            this.restfail1 = files.RestorationFailFile1;
            this.restfail2 = files.RestorationFailFile2;
            this.restfail = files.RestorationFailure;
            this.isMk25 = files.isMk25;
            this.isAVV = files.isAVV;
            this.isStandAloneAVV = files.isStandAloneAVV;
            this.isDummyBookmark = files.isDummyBookmark;
            this.anotherBookmark = files.AnotherBookmarkFile;
            // Unlike the list constructors, this rebuilds folder infos whatever isMk25 is,
            // choosing the AVV or normal builder by isAVV.
            if (this.isAVV) this.createMk30FolderInfoForAVV();
            else this.createMk30FolderInfo();
        }

        /// <summary>
        /// リストア済み(またはリストア不要)のストリーム、メタ、ブックマークの組
        /// </summary>
        public StreamFiles(string stream, string meta, string bookmark)
            : this(stream, meta, bookmark, null, null, false, null, null, false)
        {
        }

        /// <summary>
        /// 本オブジェクトを指定した値で初期化
        /// </summary>
        /// <param name="stream">ストリームファイル</param>
        /// <param name="meta">メタファイル</param>
        /// <param name="bookmark">禁則ファイル</param>
        /// <param name="rest1">修復成功ファイル１</param>
        /// <param name="rest2">修復成功ファイル２</param>
        /// <param name="rest">修復成功</param>
        /// <param name="restfail1">修復失敗ファイル１</param>
        /// <param name="restfail2">修復失敗ファイル２</param>
        /// <param name="restfail">修復失敗</param>
        public StreamFiles(string stream, string meta, string bookmark, string rest1, string rest2,
            Boolean rest, string restfail1, string restfail2, Boolean restfail)
        {
            // A null argument leaves the list field null; StreamList and MetaList then return
            // empty lists on every read.
            this.stream = null == stream ? null : new List<string>(1) { stream };
            this.meta = null == meta ? null : new List<string>(1) { meta };
            this.bookmark = bookmark;
            this.rest1 = rest1;
            this.rest2 = rest2;
            this.rest = rest;
            this.restfail1 = restfail1;
            this.restfail2 = restfail2;
            this.restfail = restfail;
            // This constructor never builds folder infos, so DividedType and RecType read Invalid
            // until RemoveFile or ChangeBookmarkFile rebuilds them, and Add on such an object
            // throws.
            this.isMk25 = false;
        }

        /// <summary>
        /// 本オブジェクトを指定した値で初期化
        /// </summary>
        /// <param name="streamlist">ストリームファイル</param>
        /// <param name="metalist">メタファイル</param>
        /// <param name="bookmark">禁則ファイル</param>
        /// <param name="restfail">修復失敗</param>
        /// <param name="isMk25">MK2.5ファイル</param>
        public StreamFiles(List<string> streamlist, List<string> metalist,
            string bookmark, bool restfail, bool isMk25)
        {
            // The caller's lists are copied, so the caller can keep changing its own lists
            // afterwards.
            this.stream = null == streamlist ? null : new List<string>(streamlist);
            this.meta = null == metalist ? null : new List<string>(metalist);
            this.bookmark = bookmark;
            this.rest1 = null;
            this.rest2 = null;
            this.rest = false;
            this.restfail1 = null;
            this.restfail2 = null;
            this.restfail = restfail;
            this.isMk25 = isMk25;
            // Folder infos are built only for MK2.5 sets; for others, DividedType and RecType stay
            // Invalid until a mutating method runs.
            if (this.isMk25) this.createMk30FolderInfo();
        }

        public StreamFiles(List<string> streamlist, List<string> metalist,
            string bookmark, bool restfail, bool isMk25, bool isAVV, bool isDummyBookmark)
        {
            this.stream = null == streamlist ? null : new List<string>(streamlist);
            this.meta = null == metalist ? null : new List<string>(metalist);
            this.bookmark = bookmark;
            this.rest1 = null;
            this.rest2 = null;
            this.rest = false;
            this.restfail1 = null;
            this.restfail2 = null;
            this.restfail = restfail;
            this.isMk25 = isMk25;
            this.isAVV = isAVV;
            // Unlike the five-argument constructor, this also records the AVV and dummy-bookmark
            // flags.
            this.isDummyBookmark = isDummyBookmark;
            if (this.isMk25)
            {
                // AVV sets take the builder that passes the bookmark to each EventFolderInfo
                // instead of checking event-folder names.
                if (isAVV)
                {
                    this.createMk30FolderInfoForAVV();
                }
                else
                {
                    this.createMk30FolderInfo();
                }
            }
        }

        /// <summary>
        /// 本オブジェクトに、指定したオブジェクトのデータを追加する
        /// </summary>
        /// <param name="other">追加データ</param>
        /// <exception cref="System.InvalidOperationException">処理過程が無効になった場合。</exception>
        /// <exception cref="System.ArgumentException">引数がこのインスタンスにとって値の範囲外の場合。</exception>
        /// このメソッドは、本オブジェクトの変更可能なデータは変更しますが、
        /// 指定したオブジェクトのデータを参照するだけで変更はしません。
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void Add(StreamFiles other)
        {
            // Two restoration-success sets merge as divided parts: one bookmark is kept and the
            // other is stored as anotherBookmark.
            if (RecType.RestorationSuccess == this.RecType && RecType.RestorationSuccess == other.RecType)
            {
                combineDividedEvents(other);
                return;
            }
            else if (RecType.RestorationFailure == this.RecType && EventPathUtility.IsDividedRecType(other.RecType)
                || RecType.RestorationFailure == other.RecType && EventPathUtility.IsDividedRecType(this.RecType))
            {
                combineDividedRestFail(other);
                return;
            }
            // Any other pair, including objects whose folder infos are empty and so read Invalid,
            // cannot be merged.
            throw new InvalidOperationException("Uncombinable objects");
        }

        /// <summary>
        /// 指定された番号のファイルを取得
        /// </summary>
        /// <param name="no">番号</param>
        /// <returns>成功時、ファイル名を返す。失敗時、null。</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string GetFile(int no)
        {
            // Walks the categories in the shared index order and counts only entries that are
            // present; empty or null single fields take no index.
            int memory = 0;

            for (int i = 0; i < this.StreamList.Count; i++)
            {
                if (memory == no) return this.StreamList[i];

                memory++;
            }

            for (int i = 0; i < this.MetaList.Count; i++)
            {
                if (memory == no) return this.MetaList[i];

                memory++;
            }

            // Example: with 2 streams, 1 meta, a bookmark, no rest1 or rest2 and a restfail1,
            // indexes 0–1 are streams, 2 is the meta, 3 is the bookmark, 4 is restfail1, and 5
            // returns null.
            if (!string.IsNullOrEmpty(this.bookmark))
            {
                if (memory == no) return this.bookmark;

                memory++;
            }

            if (!string.IsNullOrEmpty(this.rest1))
            {
                if (memory == no) return this.rest1;

                memory++;
            }

            if (!string.IsNullOrEmpty(this.rest2))
            {
                if (memory == no) return this.rest2;

                memory++;
            }

            if (!string.IsNullOrEmpty(this.restfail1))
            {
                if (memory == no) return this.restfail1;

                memory++;
            }

            if (!string.IsNullOrEmpty(this.restfail2))
            {
                if (memory == no) return this.restfail2;
                memory++;
            }
            // Both negative and too-large indexes end here and return null.
            return null;
        }

        /// <summary>
        /// ファイル数を取得
        /// </summary>
        /// <returns>ファイル数</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public int GetFileNum()
        {
            // Counts the same entries GetFile can return, so valid indexes run from 0 to this
            // value minus one.
            int memory = 0;
            memory += this.StreamList.Count;
            memory += this.MetaList.Count;

            if (!string.IsNullOrEmpty(this.bookmark)) memory++;
            if (!string.IsNullOrEmpty(this.rest1)) memory++;
            if (!string.IsNullOrEmpty(this.rest2)) memory++;
            if (!string.IsNullOrEmpty(this.restfail1)) memory++;
            if (!string.IsNullOrEmpty(this.restfail2)) memory++;
            return memory;
        }

        /// <summary>
        /// ファイルリストの取得
        /// </summary>
        /// <returns>ファイルリスト</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string[] GetFileList()
        {
            // Same order and same null or empty filtering as GetFile; anotherBookmark is never
            // included.
            List<string> ret = new List<string>();
            ret.AddRange(this.StreamList);
            ret.AddRange(this.MetaList);
            if (!string.IsNullOrEmpty(this.bookmark)) ret.Add(this.bookmark);
            if (!string.IsNullOrEmpty(this.rest1)) ret.Add(this.rest1);
            if (!string.IsNullOrEmpty(this.rest2)) ret.Add(this.rest2);
            if (!string.IsNullOrEmpty(this.restfail1)) ret.Add(this.restfail1);
            if (!string.IsNullOrEmpty(this.restfail2)) ret.Add(this.restfail2);
            return ret.ToArray();
        }
        /// <summary>
        /// 各ファイルに付与されたタイムスタンプとは、関知せずに、
        /// MK3のメタファイルを、MK2.5形式であることが保証されているファイルの後に配置したリストを提供します。
        /// </summary>
        /// <returns>ファイルのパスリスト</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string[] GetFileListForUpload()
        {
            // MK2.5 sets upload metas first, then streams, each sorted by path with the default
            // string ordering, then the bookmark; restoration files are left out of this list.
            if (this.IsMk25Files)
            {
                List<string> ret = new List<string>();
                // 1. メタ名順
                ret.AddRange(MetaList.OrderBy(item => item));
                // 2. ムービー名順
                ret.AddRange(StreamList.OrderBy(item => item));
                // 3. 禁則ファイル
                if (!string.IsNullOrEmpty(bookmark)) ret.Add(bookmark);

                return ret.ToArray();
            }
            // Other sets keep the fixed index order from GetFileList.
            return GetFileList();
        }

        /// <summary>
        /// 指定された番号のファイルを削除
        /// </summary>
        /// <param name="no">番号</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void RemoveFile(int no)
        {
            int memory = 0;

            // Streams and metas are removed by direct offset; for example, with 2 streams and 3
            // metas, index 3 removes meta 1.
            if (no < this.StreamList.Count)
            {
                this.StreamList.RemoveAt(no);
                this.createMk30FolderInfo();
                return;
            }
            else if (no < this.StreamList.Count + this.MetaList.Count)
            {
                this.MetaList.RemoveAt(no - this.StreamList.Count);
                this.createMk30FolderInfo();
                return;
            }
            // From here on, single fields take an index only when they are non-empty, matching
            // GetFile, so the same index names the same file in both methods.
            memory += this.StreamList.Count + this.MetaList.Count;

            if (!string.IsNullOrEmpty(this.bookmark))
            {
                if (memory == no)
                {
                    this.bookmark = null;
                    this.createMk30FolderInfo();
                    return;
                }
                memory++;
            }

            if (!string.IsNullOrEmpty(this.rest1))
            {
                if (memory == no)
                {
                    this.rest1 = null;
                    this.createMk30FolderInfo();
                    return;
                }
                memory++;
            }

            if (!string.IsNullOrEmpty(this.rest2))
            {
                if (memory == no)
                {
                    this.rest2 = null;
                    this.createMk30FolderInfo();
                    return;
                }
                memory++;
            }

            if (!string.IsNullOrEmpty(this.restfail1))
            {
                if (memory == no)
                {
                    this.restfail1 = null;
                    this.createMk30FolderInfo();
                    return;
                }
                memory++;
            }

            if (!string.IsNullOrEmpty(this.restfail2))
            {
                if (memory == no)
                {
                    this.restfail2 = null;
                    this.createMk30FolderInfo();
                    return;
                }
                memory++;
            }
            // An index past the last file removes nothing, but the folder infos are still rebuilt.
            this.createMk30FolderInfo();
        }

        /// <summary>
        /// 指定されたファイルを削除
        /// </summary>
        /// <param name="file">指定されたファイル</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void RemoveFile(string file)
        {
            // List removal uses ordinary string equality and removes only the first match, while
            // the single fields below are compared ignoring case.
            this.StreamList.Remove(file);
            this.MetaList.Remove(file);
            if (null != BookmarkFile && BookmarkFile.Equals(file, StringComparison.OrdinalIgnoreCase))
            {
                this.bookmark = null;
            }
            if (null != RestorationFile1 && RestorationFile1.Equals(file, StringComparison.OrdinalIgnoreCase))
            {
                this.rest1 = null;
            }
            if (null != RestorationFile2 && RestorationFile2.Equals(file, StringComparison.OrdinalIgnoreCase))
            {
                this.rest2 = null;
            }
            if (null != RestorationFailFile1 && RestorationFailFile1.Equals(file, StringComparison.OrdinalIgnoreCase))
            {
                this.restfail1 = null;
            }
            if (null != RestorationFailFile2 && RestorationFailFile2.Equals(file, StringComparison.OrdinalIgnoreCase))
            {
                this.restfail2 = null;
            }
            // Rebuilt even when nothing matched, so the derived properties always reflect the
            // current files.
            this.createMk30FolderInfo();
        }

        /// <summary>
        /// 禁則を差し替え
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void ChangeBookmarkFile()
        {
            // The current bookmark is dropped, not swapped; calling this again with
            // anotherBookmark null leaves no bookmark.
            this.bookmark = this.anotherBookmark;
            this.anotherBookmark = null;
            this.createMk30FolderInfo();
        }

        /// <summary>
        /// 結合可能かを判定
        /// </summary>
        /// <param name="other">他のストリームファイル集合</param>
        /// <returns>可能ならtrue、不可能ならfalse</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool IsCombinable(StreamFiles other)
        {
            // Both sides must be single-slot divided sets; Normal, Combined and Invalid sets are
            // refused.
            if (DividedType.Divided != this.DividedType || DividedType.Divided != other.DividedType)
            {
                return false;
            }

            // Checks the two base directories: different slots, the same event id apart from the
            // recording type, and compatible recording types.
            if (!isCombinableEvent(BaseDir, other.BaseDir))
            {
                return false;
            }

            // バウンダリファイルは結合過程で、別バウンダリファイルを差し置いて優先して残されるものであるため、
            // 結合可能対象からは除外する(#27375)
            List<string> exceptBookList = this.GetFileList().Where((item) => { return !string.Equals(this.BookmarkFile, item); }).ToList();
            // Bookmarks are excluded on both sides because a merge keeps one of them and stores
            // the other separately, so a shared bookmark name does not block merging.
            List<string> exceptBookList2 = other.GetFileList().Where((item) => { return !string.Equals(other.BookmarkFile, item); }).ToList();
            // Any other file name that appears on both sides, as judged by
            // DirFileUtil.IsEqualFileName, blocks the merge.
            if (exceptBookList.Exists(item1 => exceptBookList2.Exists(item2 => DirFileUtil.IsEqualFileName(item1, item2))))
            {
                return false;
            }
            return true;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private void createMk30FolderInfo()
        {
            // If any file is not an event-folder path, the infos are emptied, which makes
            // DividedType and RecType read Invalid.
            if (!this.allFileList.TrueForAll(item => EventFolderInfo.IsEventFolder(item)))
            {
                this.folderInfos.Clear();
                return;
            }

            // An empty file set passes TrueForAll and also yields an empty list here.
            this.folderInfos = this.allFileList.ConvertAll(item => new EventFolderInfo(item));
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private void createMk30FolderInfoForAVV()
        {
            // With no stream, meta or bookmark there is nothing to describe, so the list is
            // cleared.
            if (string.IsNullOrEmpty(this.BaseFile))
            {
                this.folderInfos.Clear();
                return;
            }
            // Every file gets an info built from the AVV flag and the current bookmark, without
            // the event-folder check used by the normal builder.
            this.folderInfos = this.allFileList.ConvertAll(item => new EventFolderInfo(true, item, this.bookmark));
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private DeviceNumber getDeviceNumber()
        {
            // Starts from None and sets one bit per distinct slot found among the files.
            DeviceNumber retVal = DeviceNumber.None;

            foreach (var elem in this.allFileList)
            {
                // スロット番号をzero-basedで取得し 1増やしたものに変換
                int slot = Utility.GetSlotNumber(elem);
                // Example: a file that Utility.GetSlotNumber reports as slot 0 maps to "Slot1"; a
                // slot with no matching enum name adds nothing.
                string slotStr = string.Format("Slot{0}", slot + 1);
                if (Enum.IsDefined(typeof(DeviceNumber), slotStr))
                {
                    retVal |= (DeviceNumber)Enum.Parse(typeof(DeviceNumber), slotStr);
                }
            }

            return retVal;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private DividedType getDividedType(List<EventFolderInfo> list)
        {
            // No folder infos means the type cannot be determined.
            if (null == list || 0 == list.Count)
            {
                return DividedType.Invalid;
            }
            // Normal when no info has a divided recording type.
            if (list.TrueForAll(item => { return !EventPathUtility.IsDividedRecType(item.RecType); }))
            {
                return DividedType.Normal;
            }
            // Divided when every info shares the first info's slot; for example, two divided parts
            // from slot 1 are Divided, and one from slot 1 with one from slot 2 are Combined.
            if (list.TrueForAll(item => { return list[0].SlotNumber == item.SlotNumber; }))
            {
                return DividedType.Divided;
            }
            return DividedType.Combined;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private RecType getRecType(List<EventFolderInfo> list)
        {
            if (null == list || 0 == list.Count)
            {
                return RecType.Invalid;
            }
            // A single restoration-failure file marks the whole set as a restoration failure,
            // whatever the first file's type is.
            if (list.Exists(item => { return (RecType.RestorationFailure == item.RecType); }))
            {
                return RecType.RestorationFailure;
            }

            // Otherwise the first info's type stands for the whole set.
            return list[0].RecType;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private void combineDividedEvents(StreamFiles other)
        {
            // Keeps the bookmark of whichever set has the higher split number in its meta files;
            // getLastStreamFiles throws if that cannot be decided.
            StreamFiles last = getLastStreamFiles(this, other);
            // Since the class does not override Equals, this compares references: when this set is
            // the later one, the other's bookmark becomes the spare, otherwise this set's own
            // bookmark does.
            this.anotherBookmark = last.Equals(this) ? other.bookmark : this.bookmark;
            this.bookmark = last.BookmarkFile;
            // Null lists are replaced first because StreamList and MetaList return throwaway lists
            // when the fields are null, and AddRange on those would be lost.
            if (null == this.stream) this.stream = new List<string>();
            if (null == this.meta) this.meta = new List<string>();
            this.stream.AddRange(other.StreamList);
            this.meta.AddRange(other.MetaList);
            this.createMk30FolderInfo();
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private void combineDividedRestFail(StreamFiles other)
        {
            // allFileList is a fresh copy, so removing the bookmark from it leaves other
            // unchanged.
            List<string> otherAllFiles = other.allFileList;
            // When both bookmarks name the same file, the other's is kept only as anotherBookmark
            // so it is not added twice.
            if (DirFileUtil.IsEqualFileName(this.BookmarkFile, other.BookmarkFile))
            {
                this.anotherBookmark = other.BookmarkFile;
                otherAllFiles.Remove(other.BookmarkFile);
            }
            if (null == this.stream) this.stream = new List<string>();
            // Every remaining file of the other set, including its metas and restoration files, is
            // appended to the stream list.
            this.stream.AddRange(otherAllFiles);
            // Marks this set as a restoration failure, so an MK2.5 set without metas still counts
            // as having contents.
            this.restfail = true;
            this.createMk30FolderInfo();
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private StreamFiles getLastStreamFiles(StreamFiles a, StreamFiles b)
        {
            // Split numbers come from parsing meta file names, so every meta on both sides must be
            // a valid event file name.
            if (!a.MetaList.TrueForAll(item => EventFileInfo.IsEventFile(item)) ||
                !b.MetaList.TrueForAll(item => EventFileInfo.IsEventFile(item)))
            {
                throw new InvalidOperationException();
            }

            List<EventFileInfo> aList = a.MetaList.ConvertAll(item => new EventFileInfo(item));
            List<EventFileInfo> bList = b.MetaList.ConvertAll(item => new EventFileInfo(item));
            // Max throws InvalidOperationException if a side has no meta files; like the
            // exceptions below, it propagates out of Add.
            int max_a = aList.Max(item => item.Split);
            int max_b = bList.Max(item => item.Split);

            // Example: if a's metas split up to 2 and b's up to 3, b is the later part; equal
            // maxima are treated as invalid input.
            if (max_a < max_b) return b;
            if (max_a == max_b) throw new ArgumentException();
            return a;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private static bool isCombinableEvent(string folder1, string folder2)
        {
            // イベント形式のフォルダではない
            if (!EventFolderInfo.IsEventFolder(folder1) || !EventFolderInfo.IsEventFolder(folder2)) return false;

            try
            {
                EventFolderInfo info1 = new EventFolderInfo(folder1);
                EventFolderInfo info2 = new EventFolderInfo(folder2);

                // スロット番号
                if (info1.SlotNumber == info2.SlotNumber) return false;

                // ファイル番号
                if (!EventPathUtility.IsSameEventIdExceptRecType(folder1, folder2)) return false;

                // 録画モード
                if (!isCombinableRecType(info1.RecType, info2.RecType)) return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        private static bool isCombinableRecType(RecType type1, RecType type2)
        {
            // These are the recording types allowed as the partner of a divided-kind type.
            var details = new List<RecType> { RecType.RestorationSuccess, RecType.RestorationFailure, RecType.Divided, RecType.DividedByMediaFull };

            // The check is symmetric: at least one side must be a divided kind, and the other must
            // be in the list.
            if (EventPathUtility.IsDividedRecType(type1) && details.Contains(type2)
                || EventPathUtility.IsDividedRecType(type2) && details.Contains(type1))
            {
                return true;
            }
            return false;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool checkMk3NoUploadAndDeleteNonStreamEventForDelete(string aBaseDir)
        {
            // Only MK2.5 sets can qualify; all others return false.
            if (!this.IsMk25Files)
            {
                return false;
            }
            string baseDir = this.BaseDir;
            // When the set has no stream, meta or bookmark, the caller's directory is used
            // instead; with neither available, the answer is false.
            if (string.IsNullOrEmpty(baseDir))
            {
                // bookmarkがnullだった場合は引数から取る
                baseDir = aBaseDir;
                if (string.IsNullOrEmpty(baseDir))
                {
                    return false;
                }
            }
            EventFolderInfo folderInfo = new EventFolderInfo(baseDir);
            RecType type = folderInfo.RecType;
            // True only for Normal or DividedByPwrLost recordings that have no stream files left.
            if (type == RecType.Normal || type == RecType.DividedByPwrLost)
            {
                if (StreamList.Count == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
