/*
 * Four corners, from UpperLeft = 0 to BottomRight = 3.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum DisplayPosition
    {
        UpperLeft,
        UpperRight,
        BottomLeft,
        BottomRight
    }
}
