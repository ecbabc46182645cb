/*
 * Builds upload parameters for uploads that are neither restoration failures nor divided, deriving
 * the unique ID from the upload file list and sizes without vpuControl.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    internal class NormalUploadParamCreator : UploadParamCreator
    {


        public NormalUploadParamCreator(StreamFiles uploadFiles, long[] sizeList)
            : base(uploadFiles, sizeList, null)
        {
          
        }

        protected override string CreateUniqueId()
        {
            return EventUtility.GetEventUniqueID(_uploadFiles.GetFileListForUpload(), _sizeList);
        }


    }
}
