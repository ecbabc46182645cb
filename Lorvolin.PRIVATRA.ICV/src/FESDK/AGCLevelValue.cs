/*
 * Four levels in rising order, from Off = 0 to High = 3.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum AGCLevelValue
    {
        Off,
        Low,
        Middle,
        High
    }
}
