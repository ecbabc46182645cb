/*
 * Serializable search filter for evidence rules. Each member is nullable or a string, so any
 * criterion can be left null. It has no drive or permission criteria.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class EvidenceRuleSearchParam
    {
        public short? sysID;
        public int? evidenceID;
        public string name;
        public string classify;
        public string officer1;
        public string officer2;
        public string field1;
        public string field2;
        public string field3;
        public string field4;
        public string field5;
        public string shift;
        public string bookmark;
        public int? priority;
        public bool? impossibleDel;
        public int? retention;
        public bool? invalid;
        public int? contentskind;
    }
}
