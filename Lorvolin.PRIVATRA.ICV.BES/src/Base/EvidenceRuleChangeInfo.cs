/*
 * Serializable change request for one evidence rule: reqInfo carries only evidenceID, and optInfo
 * carries the attributes. Each optInfo member is a reference or nullable type, unlike the
 * non-nullable priority, retention and flags of EvidenceRuleDetailInfo, so each attribute can be
 * left null on its own.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class EvidenceRuleChangeInfo
    {
        public EvidenceRuleChangeInfoReq reqInfo = new EvidenceRuleChangeInfoReq();
        public EvidenceRuleChangeInfoOpt optInfo = new EvidenceRuleChangeInfoOpt();

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class EvidenceRuleChangeInfoOpt
        {
            public string name;
            public string classify;
            public string officer1;
            public string officer2;
            public string field1;
            public string field2;
            public string field3;
            public string field4;
            public string field5;
            public string Bookmark;
            public string shift;
            public int? priority;
            public bool? impossibleDel;
            public int? retention;
            public bool? invalid;
            /// <summary>
            /// Drive ids are plain ints here, whereas EvidenceRuleDetailInfo holds full
            /// EvidenceRuleDrive records.
            /// </summary>
            public List<int> drives;
            public EvidenceRulePermission permission;
            /// <summary>
            /// These three are optional for serialization and nullable, so a stream that lacks them
            /// gives null.
            /// </summary>
            [OptionalField(VersionAdded=2)]
            public bool? permissionDisabled;
            [OptionalField(VersionAdded=2)]
            public bool? driveDisabled;
            [OptionalField(VersionAdded=3)]
            public int? contentskind;
        }

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class EvidenceRuleChangeInfoReq
        {
            public int evidenceID;
        }
    }
}
