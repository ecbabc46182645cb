/*
 * Camera1 = 0 through Camera3 = 2, then None = 3, so the default value is Camera1, not None.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum CameraSelectionBySpeed
    {
        Camera1,
        Camera2,
        Camera3,
        None
    }
}
