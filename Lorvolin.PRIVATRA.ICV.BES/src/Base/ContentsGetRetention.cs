/*
 * Serializable request naming a system id and an entity id, plus an isNeedRemnant flag.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsGetRetention
    {
        public short sysID;
        public int entityID;
        public bool isNeedRemnant;
    }
}
