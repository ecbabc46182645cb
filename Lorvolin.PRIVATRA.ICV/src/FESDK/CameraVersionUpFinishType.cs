/*
 * Two ways a camera version-up can finish: VPUNotice = 0 or TimeUp = 1.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum CameraVersionUpFinishType
    {
        VPUNotice,
        TimeUp
    }
}
