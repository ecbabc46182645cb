/*
 * Serializable message split into a reqInfo part and an optInfo part, and the constructor creates
 * both, so neither is null on a new instance. Every option field is a string or nullable type, so
 * any of them can be left unset.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ClassifySet
    {
        public ClassifySetReq reqInfo = new ClassifySetReq();
        public ClassifySetOpt optInfo = new ClassifySetOpt();

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ClassifySetOpt
        {
            public string note;
            public int? regMax;
            public bool? cfnRequired;
            public string cfnFormat;
            public string cfnExample;
            public string cfnDescription;
            /// <summary>
            /// Marked optional for serialization, so a stream without this field deserializes with
            /// offloadOrder null.
            /// </summary>
            [OptionalField(VersionAdded=2)]
            public int? offloadOrder;
        }

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ClassifySetReq
        {
            /// <summary>
            /// Starts as the empty string rather than null on newly constructed instances.
            /// </summary>
            public string name = string.Empty;
        }
    }
}
