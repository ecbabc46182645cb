/*
 * Chooses the LastBookmarkSelector subclass from the upload's RecType: MarkRecByRec gets
 * DividedEventSelector, RestorationFailure gets DividedRestFailSelector, and any other value
 * throws NotSupportedException.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    internal class LastBookmarkSelectorFactory
    {
        public static LastBookmarkSelector CreateSelector(StreamFiles uploadFiles, IVpuControl vpuControl)
        {
            if (EventPathLib.RecType.MarkRecByRec == uploadFiles.RecType)
            {
                return new DividedEventSelector(uploadFiles, vpuControl);
            }
            else if (EventPathLib.RecType.RestorationFailure == uploadFiles.RecType)
            {
                return new DividedRestFailSelector(uploadFiles,vpuControl);
            }
            throw new NotSupportedException();
            
        }
    }
}
