/*
 * For combined uploads, chooses which bookmark file to upload and, when that choice changes the
 * bookmark path, writes the new file's size into the caller's size list. GetLastBookmark is the
 * entry point: a non-combined upload passes straight through. Otherwise
 * LastBookmarkSelectorFactory picks a subclass by RecType. GetLastBookmarkFile returns the input
 * unchanged when there is no alternative bookmark, and otherwise hands over to the subclass's
 * _GetLastBookmark. That override must set _bookmarkSize whenever it returns
 * ChangedUploadBookmarkFilePath.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 最終ブックマークファイル選択クラス
    /// </summary>
    internal abstract class LastBookmarkSelector
    {
        protected StreamFiles _uploadFiles;
        protected IVpuControl _vpuControl;

        /// <summary>
        /// -1 marks "no size set yet"; GetLastBookmark treats a negative value after a path change
        /// as an error.
        /// </summary>
        protected long _bookmarkSize = -1;
        /// <summary>
        /// The size array is changed in place, so the caller sees the update even without the ref;
        /// sizelist must be non-empty when the path changes, or indexing Length - 1 throws.
        /// </summary>
        public static ResultCode GetLastBookmark(StreamFiles uploadFiles, IVpuControl vpuControl, ref long[] sizelist, out StreamFiles newFiles)
        {
            if (DividedType.Combined != uploadFiles.DividedType)
            {
                newFiles = uploadFiles;
                return ResultCode.Success;
            }
            LastBookmarkSelector creator = LastBookmarkSelectorFactory.CreateSelector(uploadFiles, vpuControl);
            ResultCode result = creator.GetLastBookmarkFile(out newFiles);
            if (ResultCode.ChangedUploadBookmarkFilePath == result)
            {
                if (creator.BookmarkSize < 0)
                {
                    throw new InvalidOperationException("Not set new bookmark file size.");
                }
                // The new bookmark size replaces the final entry, so the list is expected to end
                // with the bookmark file's size.
                sizelist[sizelist.Length - 1] = creator.BookmarkSize;
            }
            return result;
        }

        public long BookmarkSize
        {
            get { return _bookmarkSize; }
        }        

        public LastBookmarkSelector(StreamFiles uploadFiles, IVpuControl vpuControl)
        {
            _uploadFiles = uploadFiles;
            _vpuControl = vpuControl;
        }

        /// <summary>
        /// 最適なブックマークファイルを取得する
        /// </summary>
        /// <param name="selectedFiles">選ばれたブックマークファイル</param>
        /// <returns></returns>
        public ResultCode GetLastBookmarkFile(out StreamFiles selectedFiles)
        {
            // With no alternative bookmark there is nothing to choose between, so the result is
            // Success and BookmarkSize is never checked.
            if (string.IsNullOrEmpty(_uploadFiles.AnotherBookmarkFile))
            {
                selectedFiles = _uploadFiles;
                return ResultCode.Success;
            }
            return this._GetLastBookmark(out selectedFiles);
        }
        protected abstract ResultCode _GetLastBookmark(out StreamFiles selectedFiles);
    }
}
