/*
 * Builds upload parameters for divided uploads. The unique ID comes from event data read through
 * the bookmark file and vpuControl; when none is returned, it is computed from the file list and
 * sizes. All other fields keep the UploadParamCreator defaults.
 */
using System;
using Lorvolin.PRIVATRA.ICV.EventPathLib;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class DividedUploadParamCreator : UploadParamCreator
    {
        public DividedUploadParamCreator(StreamFiles uploadFiles, long[] sizeList, IVpuControl vpuControl)
            : base(uploadFiles, sizeList, vpuControl)
        {
            // The base constructor accepts a null vpuControl, but this one rejects it because
            // CreateUniqueId passes it to EventDataGetter.
            if (vpuControl == null)
            {
                throw new ArgumentNullException("eventData");
            }
        }

        protected override string CreateUniqueId()
        {
            EventData eventData = EventDataGetter.GetFileInfo(_uploadFiles.BookmarkFile, _vpuControl);
            // Without event data, only a Divided upload can still get an ID, computed from its
            // files and sizes; any other DividedType fails here.
            if (eventData == null)
            {
                if (_uploadFiles.DividedType == DividedType.Divided)
                {
                    return EventUtility.GetDividedEventID(_uploadFiles.GetFileList(), _sizeList);
                }
                throw new ApplicationException("Failed to get event data.");
            }
            return eventData.DividedEventId;
        }
    }
}
