/*
 * Bit flags for slots 1 to 4 with values 1, 2, 4 and 8, so Slot1 | Slot3 equals 5.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System;

    [Flags]
    public enum DeviceNumber
    {
        None = 0,
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 4,
        Slot4 = 8

    }
}
