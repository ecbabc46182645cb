/*
 * Invalid = 0 through Combined = 3, extended by DividedVPU = 4 through Video = 7.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum DividedType
    {
        Invalid,
        Normal,
        Divided,
        Combined,
        // used by the UI (012)
        DividedVPU,
        DividedMediaLocation,
        Stream,
        Video,
    }
}
