/*
 * Auto = 0, Preset = 1, Disable = 2, so default(AutoFocusMode) is Auto.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum AutoFocusMode
    {
        Auto,
        Preset,
        Disable
    }
}
