/*
 * A two-valued pin direction enum hidden from COM; Input is zero, the default.
 */
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ピン方向
    /// </summary>
    [ComVisible(false)]
    public enum PinDirection
    {
        Input = 0,
        Output = 1,
    }
}
