namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
    /// <summary>
    /// Undefined is the fallback for any unrecognised type character.
    /// </summary>
    public enum RecType
    {
        Undefined,
        Event,
        Background,
        Recording,
        Restraition,
        RestFail,
        DividedEvent,
        DividedRestFail,
    }
}
