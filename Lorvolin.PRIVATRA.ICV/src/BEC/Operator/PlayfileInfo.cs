/*
 * Gathers the paths, permissions and lock ID needed to play or download one content item, and
 * decides from them whether either is possible. CanDL and CanPlay first branch on kind: the
 * Snapshot, Classify, BWCSnapshot and BWCClassify kinds read their meta files from MetaFileSetList
 * through the private counting helpers, while every other kind uses the single MetaFileSrc and
 * MetaFileLocal fields. Paths are tested with IsNullOrEmpty, so null and empty both count as
 * missing. Fill the paths, the list and kind before calling either check.
 */
using static Lorvolin.PRIVATRA.ICV.APFW.Util.DrawUtil;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// 再生に必要なファイル情報
    /// </summary>
    public class PlayfileInfo
    {
        //ストリームファイルパス
        public string StreamFilePath = string.Empty;
        /// <summary>
        /// CanDL and CanPlay test only StreamFilePath; these variant stream paths play no part in
        /// either check.
        /// </summary>
        public string StreamFilePath_NOEnc = string.Empty;
        public string StreamFilePath_BESLocal = string.Empty;
        public string StreamFilePath_BESLocal_NOEnc = string.Empty;

        //メタファイルローカルパス
        public string MetaFileLocal = string.Empty;
        //指定パス上「録画済み」メタファイル
        public string MetaFileSrc = string.Empty;
        /// <summary>
        /// 表示可能状態か
        /// </summary>
        public bool CanPlayPermission;
        /// <summary>
        /// メタ情報更新可能状態か
        /// </summary>
        public bool CanEditMetaPermission;
        /// <summary>
        /// ブックマーク情報更新可能状態か
        /// </summary>
        public bool CanEditBookMarkPermission;
        /// <summary>
        /// 分類情報更新可能状態か
        /// </summary>
        public bool CanEditClassifyPermission;
        /// <summary>
        /// スナップショット情報更新可能状態か
        /// </summary>
        public bool CanEditSnapShotPermission;

        /// <summary>
        /// 排他制御用ロックＩＤ
        /// </summary>
        public long? LockID;
        //ブックマークファイルローカルパス
        public string BookMarkFileLocal = string.Empty;
        //指定パス上「録画済み」ブックマークファイルパス
        public string BookMarkFileSrc = string.Empty;


        public string OtherFilePath = string.Empty;
        public string OtherFileLocal = string.Empty;
        public List<string> FixedFilePath = new List<string>();  
        public List<string> FixedFileLocal = new List<string>();

        //メタ情報ファイルリスト
        public class MetaFileSet
        {
            /// <summary>
            /// Pairs one meta file's source path with its local path; the source is fixed when the
            /// entry is built, while the local path starts empty and is filled in separately.
            /// </summary>
            private string metaFileLocal = string.Empty;
            private string metaFileSrc = string.Empty;

            public MetaFileSet(string src)
            {
                this.metaFileSrc = src;
            }
            public string MetaFileLocal
            {
                get
                {
                    return metaFileLocal;
                }
                set
                {
                    this.metaFileLocal = value;
                }
            }

            public string MetaFileSrc
            {
                get
                {
                    return metaFileSrc;
                }
                private set
                {
                    this.metaFileSrc = value;
                }
            }
        }
        /// <summary>
        /// Meta files for the multi-file kinds; entries whose source or local path is empty are
        /// skipped by the counting helpers and by GetMetaFileLocalList.
        /// </summary>
        public List<MetaFileSet> MetaFileSetList = new List<MetaFileSet>();

        public ContentsKind kind;

        /// <summary>
        /// スナップショット：編集中フラグ
        /// </summary>
        public bool isBWCSnapshot { get; set; }

        /// <summary>
        /// スナップショット編集中スナップショットファイル
        /// </summary>
        public string BWCSnapshotFileSrc { get; set; }

        public ImageSize? BWCSnapshotImageSize { get; set; }

        public PlayfileInfo()
        {
            ;
        }

        /// <summary>
        /// ダウンロード可能か
        /// </summary>
        public bool CanDL()
        {

            // Example: a Snapshot item with StreamFilePath set, isBWCSnapshot false and one
            // MetaFileSet whose source is empty gets a source count of 0 and returns false.
            if (
                this.kind == ContentsKind.Snapshot
                || this.kind == ContentsKind.Classify
                || this.kind == ContentsKind.BWCSnapshot
                || this.kind == ContentsKind.BWCClassify
               )
            {
                // When isBWCSnapshot is set, only the stream path is required; the meta file list
                // is not consulted.
                if (this.isBWCSnapshot)
                {
                    if (!string.IsNullOrEmpty(this.StreamFilePath))
                    {
                        return true;
                    }
                    else { return false; }
                }
                else
                {

                    // Otherwise at least one MetaFileSet must have a non-empty source; with
                    // StreamFilePath set and sources "" and "a", the count is 1, so the result is
                    // true.
                    if (!string.IsNullOrEmpty(this.StreamFilePath) &&
                        GetMetaFileSrcCount() > 0
                        )
                    {
                        return true;
                    }
                    else { return false; }
                }
            }
            else
            {
                // Every other kind needs the single MetaFileSrc path instead of the list.
                if (!string.IsNullOrEmpty(this.StreamFilePath) &&
                    !string.IsNullOrEmpty(this.MetaFileSrc)
                    )
                {
                    return true;
                }
                else { return false; }
            }
        }
        /// <summary>
        /// Unlike CanDL, which checks source paths, CanPlay checks local paths and also requires
        /// BookMarkFileLocal; isBWCSnapshot plays no part here.
        /// </summary>
        public bool CanPlay()
        {

            if (
                this.kind == ContentsKind.Snapshot
                || this.kind == ContentsKind.Classify
                || this.kind == ContentsKind.BWCSnapshot
                || this.kind == ContentsKind.BWCClassify
               )
            {
                // Multi-file kinds need the stream path, at least one MetaFileSet with a non-empty
                // local path, and the local bookmark path; any one missing gives false.
                if (
                    !string.IsNullOrEmpty(this.StreamFilePath) &&
                    GetMetaFileLocalCount() > 0 &&
                    !string.IsNullOrEmpty(this.BookMarkFileLocal)
                    )
                {
                    return true;
                }
                else { return false; }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.StreamFilePath) &&
                    !string.IsNullOrEmpty(this.MetaFileLocal) &&
                    !string.IsNullOrEmpty(this.BookMarkFileLocal)
                   )
                {
                    return true;
                }
                else {
                    return false;
                }
            }
        }
        /// <summary>
        ///  メタ情報ファイル数カウント
        /// </summary>
        private int GetMetaFileSrcCount()
        {
            // Counts entries with a non-empty source path; an empty list gives 0, which makes
            // CanDL false for the multi-file kinds unless isBWCSnapshot is set.
            int count = 0;
            foreach (var metafile in this.MetaFileSetList)
            {
                if (!string.IsNullOrEmpty(metafile.MetaFileSrc))
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        ///  メタ情報(ローカル)ファイル数カウント
        /// </summary>
        private int GetMetaFileLocalCount()
        {
            int count = 0;
            foreach (var metafile in this.MetaFileSetList)
            {
                if (!string.IsNullOrEmpty(metafile.MetaFileLocal))
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        ///  メタ情報(ローカル)ファイルパスリストを取得します
        /// </summary>
        public List<string> GetMetaFileLocalList()
        {
           // Builds a new list on each call, in MetaFileSetList order, leaving out empty local
           // paths, so its length always equals GetMetaFileLocalCount.
           List<string> list = new List<string>();
            foreach (var metafile in this.MetaFileSetList)
            {
                if (!string.IsNullOrEmpty(metafile.MetaFileLocal))
                {
                    list.Add(metafile.MetaFileLocal);
                }
            }
            return list;
        }


    }
}
