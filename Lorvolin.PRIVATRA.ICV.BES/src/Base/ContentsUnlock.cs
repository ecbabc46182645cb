/*
 * Serializable message holding a single long lock id.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsUnlock
    {
        public long lockID;
    }
}
