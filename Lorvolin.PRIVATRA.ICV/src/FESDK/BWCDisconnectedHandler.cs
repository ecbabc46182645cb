/*
 * Callback for a disconnect that carries one string, actXKey, and returns nothing.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public delegate void BWCDisconnectedHandler(string actXKey);
}
