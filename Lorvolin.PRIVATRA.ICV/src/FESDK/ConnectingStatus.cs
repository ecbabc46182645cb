/*
 * ON = 0 and OFF = 1, so default(ConnectingStatus) is ON, not OFF.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum ConnectingStatus
    {
        ON,
        OFF
    }
}
