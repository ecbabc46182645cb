/*
 * Six levels, from Reboot = 0 to Any = 5.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum ErrorLevel
    {
        Reboot,
        Protect,
        Fatal,
        Modal,
        Error,
        Any
    }
}
