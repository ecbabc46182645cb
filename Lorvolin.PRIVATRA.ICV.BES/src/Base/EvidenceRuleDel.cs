/*
 * Serializable message holding the single evidence rule id evidenceID.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class EvidenceRuleDel
    {
        public int evidenceID;
    }
}
