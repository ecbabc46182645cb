/*
 * Serializable message pairing a content entity id with a drive id; it has no behaviour.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsArchive
    {
        public int entityID;
        public int driveID;
    }
}
