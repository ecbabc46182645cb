/*
 * Unknown = 0, Frontend = 1, Backend = 2. FESDK is an alias of Frontend.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum ClientType
    {
        Unknown,
        Frontend,
        Backend,
        FESDK = Frontend
    }
}
