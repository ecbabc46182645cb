/*
 * Slot positions as zero-based indexes, with one slot in EnumSlotPosition and two in
 * EnumSlotPositionV12.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// スロット位置(スロットごとのリストの添字)
    /// </summary>
    public enum EnumSlotPosition
    {
        slot1 = 0,
    }

    /// <summary>
    /// VPU1.2のスロット位置(slotPathNameV12の添字)
    /// </summary>
    public enum EnumSlotPositionV12
    {
        slot1 = 0,
        slot2 = 1,
    }
}
