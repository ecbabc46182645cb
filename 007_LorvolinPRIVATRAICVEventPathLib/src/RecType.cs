namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
    /// <summary>
    /// Undefined is the fallback for any unrecognised type character.
    /// </summary>
    public enum RecType
    {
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
        // 名前から種別文字を持たない種別(ParseRecTypeは返さない)
        TRIGGER = DividedRestFail + 1,
        ACTION,
        CRANK,
        NO_OPERATION,
        DRIVE_THROUGH_DETECT,
        RISE_THE_SEAT,
        BWC_CONNECT,
        EventPHV,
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
