/*
 * Serializable result listing locked contents; each entry ties a system id and an entity id to the
 * same long lockID that ContentsUnlock and ContentsGetLocked hold.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class LockedContentsResult
    {
        public List<LockedContents> contInfo = new List<LockedContents>();

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class LockedContents
        {
            public short sysID;
            public int entityID;
            public long lockID;
        }
    }
}
