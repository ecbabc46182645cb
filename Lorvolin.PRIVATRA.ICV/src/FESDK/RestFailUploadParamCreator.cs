/*
 * Builds upload parameters for restoration-failure uploads, using as the unique ID the event ID of
 * the restoration-failure folder wrapped in brackets. For example, event ID "E1" gives "[E1]".
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class RestFailUploadParamCreator : UploadParamCreator
    {
        private const string UNIQUEID_FORMART = "[{0}]";
        public RestFailUploadParamCreator(StreamFiles uploadFiles, long[] sizeList)
            : base(uploadFiles, sizeList, null)
        {

        }

        protected override string CreateUniqueId()
        {
            string eventId = string.Empty;

            // A combined upload can hold several folders, so the first one with RecType
            // RestorationFailure is used; if none has it, an InvalidOperationException is thrown.
            if (DividedType.Combined == _uploadFiles.DividedType)
            {
                EventPathLib.EventFolderInfo folder = _uploadFiles.FolderInfos.Find(item =>
                        EventPathLib.RecType.RestorationFailure == item.RecType);
                if (folder == null)
                {
                    throw new InvalidOperationException();
                }
                eventId = folder.EventId;
            }
            else
            {
                // The base constructor rejects an empty FolderInfos, so index 0 always exists
                // here.
                eventId = _uploadFiles.FolderInfos[0].EventId;
            }

            return string.Format(UNIQUEID_FORMART, eventId);
        }
    }
}
