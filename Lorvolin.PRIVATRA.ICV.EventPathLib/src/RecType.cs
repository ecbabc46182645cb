/*
 * Defines recording kinds as numbers: eight core values from 0 to 7, alias names that reuse those
 * numbers, and further kinds numbered from 8 upward.
 */
namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
    /// <summary>
    /// Undefined is the fallback for any unrecognised type character.
    /// </summary>
    public enum RecType
    {
        /// <summary>
        /// Being 0, this is also the value of a default, unassigned RecType.
        /// </summary>
        Undefined,
        Event,
        Background,
        Recording,
        Restraition,
        RestFail,
        DividedEvent,
        DividedRestFail,
        // FE側の別名
        UNKNOWN = Undefined,
        NOT_RECODE_TYPE = Undefined,
        MarkRecByRec = DividedEvent,
        Invalid = Undefined,
        RestorationSuccess = Restraition,
        RestorationFailure = RestFail,
        // FEが一覧を分ける種別: 名前の種別文字(E, B, #, C, R, &, $)の別名
        TRIGGER = Event,
        ACTION = Background,
        CRANK = RestFail,
        NO_OPERATION = DividedEvent,
        DRIVE_THROUGH_DETECT = DividedRestFail,
        RISE_THE_SEAT = Recording,
        BWC_CONNECT = Restraition,
        // 名前から種別文字を持たない種別(ParseRecTypeは返さない)
        EventPHV = DividedRestFail + 1,
        EventPHA,
        MK25_SUB,
        USB_MOVE_BK,
        Normal,
        Bookmark,
        Condition,
        EventEquipmentRegist,
        Divided,
        DividedByMediaFull,
        DividedByPwrLost,
    }
}
