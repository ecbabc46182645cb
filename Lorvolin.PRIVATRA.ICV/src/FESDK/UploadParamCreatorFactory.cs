/*
 * Picks the creator subclass. RestorationFailure is checked first, so a restoration-failure upload
 * gets RestFailUploadParamCreator even when it is also Divided. Otherwise a Divided upload gets
 * DividedUploadParamCreator, the only one that uses vpuControl, and everything else gets
 * NormalUploadParamCreator.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class UploadParamCreatorFactory
    {
        public static UploadParamCreator CreateCreator(StreamFiles uploadFiles, long[] sizeList, IVpuControl vpuControl)
        {
            if (uploadFiles.RestorationFailure)
            {
                return new RestFailUploadParamCreator(uploadFiles, sizeList);
            }
            else if (DividedType.Divided == uploadFiles.DividedType)
            {
                return new DividedUploadParamCreator(uploadFiles, sizeList, vpuControl);
            }
            return new NormalUploadParamCreator(uploadFiles, sizeList);
        }
    }
}
