/*
 * Subclasses HMACSHA256 and adds no behaviour; its only constructor requires a key, which goes
 * unchanged to the base class.
 */
using System.Security.Cryptography;

namespace Lorvolin.PRIVATRA.ICV.Encryptions
{
    /// <summary>HMAC-SHA256 (.NET の HMACSHA256 による)</summary>
    public class ICVHMACSHA256 : HMACSHA256
    {
        public ICVHMACSHA256(byte[] key)
            : base(key)
        {
        }
    }
}
