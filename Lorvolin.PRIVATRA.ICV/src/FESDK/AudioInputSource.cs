/*
 * Audio sources from Unknown = 0 to Other4 = 12. Auto = 7 and Off = 8 sit between the named
 * sources and the Other slots.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum AudioInputSource
    {
        Unknown,
        InCar,
        InCarMic,
        Mic,
        Wireless2,
        WMic,
        LinkCam,
        Auto,
        Off,
        Other1,
        Other2,
        Other3,
        Other4
    }
}
