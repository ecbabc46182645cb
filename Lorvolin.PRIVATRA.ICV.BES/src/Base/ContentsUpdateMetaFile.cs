/*
 * Serializable request naming a content entity, a local file path and a ContentsMetaKind, plus
 * flags; fields marked optional for serialization read as false or null when a stream lacks them.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsUpdateMetaFile
    {
        public int entityID;
        public string localFile;
        public ContentsMetaKind metaKind;
        public bool caseFileAsgn;
        [OptionalField(VersionAdded=5)]
        public bool carePlayLock;
        [OptionalField(VersionAdded=6)]
        public UploadOption? uploadOption;
        [OptionalField(VersionAdded=6)]
        public bool noPermissionCheck;
        [OptionalField(VersionAdded=6)]
        public ContentsClassifyEditInfo classify;

        /// <summary>
        /// Members are numbered 0 to 4 in declaration order; uploadOption is nullable, so null is
        /// distinct from None.
        /// </summary>
        public enum UploadOption
        {
            None,
            MergeBookmarkForAVV,
            ClassifyEdit,
            /// <summary>共有するブックマークごと更新する(分類権限あり/なし)</summary>
            CleanUpdate,
            CleanUpdateWithoutClassifyPerm
        }
    }
}
