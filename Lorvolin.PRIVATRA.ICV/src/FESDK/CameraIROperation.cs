/*
 * Enable = 0 and Disable = 1, so default(CameraIROperation) is Enable.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum CameraIROperation
    {
        Enable,
        Disable
    }
}
