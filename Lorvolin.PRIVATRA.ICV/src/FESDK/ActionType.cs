/*
 * Action codes numbered from NONE = 0 to RECMIC = 16. GPIREC and GPIREC_ALL equal REC (1) and
 * GPIREC_TARGET equals RECSelect (7), so each compares equal to its original.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum ActionType
    {
        NONE,
        REC,
        STOP,
        AUTOZOON,
        CAMFLED,
        CAMRLED,
        CAMFRLED,
        RECSelect,
        TGTREC,
        OWNREC,
        A3MUTEOFF,
        A3MUTEON,
        BBUALARM,
        EMER,
        CTBREC,
        CTBSTOP,
        RECMIC,
        // GPI記録: 全カメラ(REC)か選んだカメラ(RECSelect)
        GPIREC = REC,
        GPIREC_ALL = REC,
        GPIREC_TARGET = RECSelect
    }
}
