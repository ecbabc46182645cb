/*
 * Two states, Off = 0 and VPU = 1.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum ConnectState
    {
        Off,
        VPU
    }
}
