/*
 * Two values, BWC = 0 and CTB = 1. Off and On are aliases of those same values.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum BWCMode
    {
        BWC,
        CTB,
        // CTBモードのオン・オフ
        Off = BWC,
        On = CTB
    }
}
