/*
 * Serializable message holding one classification identifier, classifyID, and no behaviour.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ClassifyDel
    {
        public int classifyID;
    }
}
