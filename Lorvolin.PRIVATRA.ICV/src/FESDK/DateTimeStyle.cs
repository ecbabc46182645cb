/*
 * Two styles, ISO = 0 and USA = 1.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum DateTimeStyle
    {
        ISO,
        USA
    }
}
