/*
 * Serializable message describing one file transfer for a content entity: system and entity ids,
 * source and save paths, path account and password strings, a byte range from startByte to
 * endByte, and transfer settings. Fields marked optional for serialization read as null, 0 or
 * false when a stream lacks them.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsDownLoadFile
    {
        public short sysID;
        public int entityID;
        public string srcFileName;
        public string pathAccount;
        public string pathPassword;
        public bool decPassword;
        public string saveFilePath;
        public long startByte;
        public long endByte;
        [OptionalField(VersionAdded=2)]
        public DownloadOption? downloadOption;
        [OptionalField(VersionAdded=3)]
        public int protocol;
        public int deletetype;
        public string serveraddress;
        public FileAccessTimeout filetimeout;
        public bool azureDownloaded;
        [OptionalField(VersionAdded=4)]
        public bool azureAV3Download;

        /// <summary>
        /// Three aliases share values with earlier members: Nothing equals None (0), and Merge and
        /// MergeForMKCont both equal MergeBookmarkForAVV (1), so a stored value cannot tell them
        /// apart.
        /// </summary>
        public enum DownloadOption
        {
            None,
            MergeBookmarkForAVV,
            MergeBookmarkForExport,
            /// <summary>保存先にないファイルは無視する</summary>
            IgnoreNotExists,
            Nothing = None,
            Merge = MergeBookmarkForAVV,
            MergeForMKCont = MergeBookmarkForAVV
        }
    }
}
