/*
 * Serializable message naming a system id and an entity id, plus an isVideoInbox flag.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsUnnecessary
    {
        public short sysID;
        public int entityID;
        public bool isVideoInbox;
    }
}
