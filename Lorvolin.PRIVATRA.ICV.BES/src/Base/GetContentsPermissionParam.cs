/*
 * Serializable request pairing a short system id with an int entity id.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class GetContentsPermissionParam
    {
        public short sysID;
        public int entityID;
    }
}
