/*
 * Serializable request naming a system and entity, a ContentsInfoLoad selector, a thumbnail save
 * path, a nullable int and a long request id.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsGetInfomation
    {
        public short sysID;
        public int entityID;
        public ContentsInfoLoad load;
        public string thumbSavePath;
        public int? isUserPermissionUser;
        public long requestID;
    }
}
