/*
 * Rates run from BitRate_14Mps = 0 down to BitRate_0_25Mps = 13, with Nothing = 14 last. Among the
 * rates, a larger value means a lower rate.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum BitRate
    {
        BitRate_14Mps,
        BitRate_12Mps,
        BitRate_10Mps,
        BitRate_8Mps,
        BitRate_6Mps,
        BitRate_5Mps,
        BitRate_4Mps,
        BitRate_3Mps,
        BitRate_2Mps,
        BitRate_1_5Mps,
        BitRate_1Mps,
        BitRate_0_75Mps,
        BitRate_0_5Mps,
        BitRate_0_25Mps,
        Nothing,
    }
}
