/*
 * Image orientation values Normal = 0, Flip = 1, Mirror = 2, and Flip_Mirror = 3 for both.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum CameraOutputImage
    {
        Normal,
        Flip,
        Mirror,
        Flip_Mirror
    }
}
