/*
 * Three report kinds: REMAIN = 0, LOG = 1, FINISH = 2.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum BWCmk4ProgressType
    {
        REMAIN,
        LOG,
        FINISH
    }
}
