/*
 * Two choices, _150 = 0 and _180 = 1.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum CameraFOV
    {
        _150,
        _180
    }
}
