/*
 * Two selectors compare an upload's primary and alternate bookmark files and pick one. When the
 * alternate wins, they call ChangeBookmarkFile on the shared StreamFiles, store its size in
 * _bookmarkSize and return ChangedUploadBookmarkFilePath. Otherwise they return Success or an
 * error code. The first selector judges by each file's event data, the second by raw file size.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    internal class DividedEventSelector : LastBookmarkSelector
    {
        public DividedEventSelector(StreamFiles uploadFiles, IVpuControl vpuControl) : base(uploadFiles, vpuControl) { }

        protected override ResultCode _GetLastBookmark(out StreamFiles selectedFiles)
        {
            selectedFiles = _uploadFiles;
            // Both files are read before any check, so failing to read either one returns Error.
            EventData data = EventDataGetter.GetFileInfo(_uploadFiles.BookmarkFile, _vpuControl);
            EventData anotherData = EventDataGetter.GetFileInfo(_uploadFiles.AnotherBookmarkFile, _vpuControl);
            if (data == null || anotherData == null)
            {
                return ResultCode.Error;
            }
            if (!isValidCombination(data, anotherData))
            {
                return ResultCode.FoundDuplicatedIdEvents;
            }
            // Only one of the two events has a hash key at this point. If it is the alternate, the
            // alternate is taken and the first entry of its BookmarkFileSize becomes the bookmark
            // size.
            if (!string.IsNullOrEmpty(anotherData.EventHashKey))
            {
                _uploadFiles.ChangeBookmarkFile();
                this._bookmarkSize = anotherData.BookmarkFileSize[0];
                return ResultCode.ChangedUploadBookmarkFilePath;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// The pair is accepted only when exactly one event has a hash key and both share a
        /// DividedEventId, compared ignoring case.
        /// </summary>
        private bool isValidCombination(EventData data1, EventData data2)
        {
            // If both events are divided.
            if (string.IsNullOrEmpty(data1.EventHashKey) && string.IsNullOrEmpty(data2.EventHashKey)) { return false; }

            // If both events are wholes.
            if (!string.IsNullOrEmpty(data1.EventHashKey) && !string.IsNullOrEmpty(data2.EventHashKey)) { return false; }

            // If the DividedEventId values of both events are not equal,
            // the both events were not able to combine.
            if (!data1.DividedEventId.Equals(data2.DividedEventId, StringComparison.OrdinalIgnoreCase)) { return false; }

            return true;
        }
    }

    internal class DividedRestFailSelector : LastBookmarkSelector
    {
        public DividedRestFailSelector(StreamFiles uploadFiles, IVpuControl vpuControl) : base(uploadFiles, vpuControl) { }

        protected override ResultCode _GetLastBookmark(out StreamFiles selectedFiles)
        {
            selectedFiles = _uploadFiles;
            long sizeA;
            // A failed size read is returned unchanged, and the original files stay selected.
            ResultCode result = _vpuControl.GetFileSize(_uploadFiles.BookmarkFile, out sizeA);
            if (result != ResultCode.Success)
            {
                return result;
            }

            long sizeB;
            result = _vpuControl.GetFileSize(_uploadFiles.AnotherBookmarkFile, out sizeB);
            if (result != ResultCode.Success)
            {
                return result;
            }

            // Select the file which has big bookmark.
            if (sizeA < sizeB)
            {
                // With sizes 100 and 250 the alternate is chosen. With equal sizes the primary
                // stays.
                _uploadFiles.ChangeBookmarkFile();
                _bookmarkSize = sizeB;
                return ResultCode.ChangedUploadBookmarkFilePath;
            }

            return ResultCode.Success;
        }
    }
}
