/*
 * Serializable message holding a single entity id and nothing else.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsDel
    {
        public int entityID;
    }
}
