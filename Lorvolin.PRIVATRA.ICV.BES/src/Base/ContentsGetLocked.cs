/*
 * Serializable request carrying one long lock id and nothing else.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsGetLocked
    {
        public long lockID;
    }
}
