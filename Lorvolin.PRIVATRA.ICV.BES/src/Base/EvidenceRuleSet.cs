/*
 * Serializable request to create an evidence rule. reqInfo holds the required values (priority,
 * impossibleDel, retention, name and a list of drive ids), optInfo holds the nullable attributes,
 * and regMax is an optional limit. The constructor creates both parts, and the drive id list
 * starts empty.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class EvidenceRuleSet
    {
        public EvidenceRuleSetReq reqInfo = new EvidenceRuleSetReq();
        public EvidenceRuleSetOpt optInfo = new EvidenceRuleSetOpt();
        /// <summary>
        /// Nullable and optional for serialization; unlike EvidenceRuleSearchResult.regMax it is
        /// stored as given, with no range check.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        public int? regMax;

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class EvidenceRuleSetOpt
        {
            public string classify;
            public string officer1;
            public string officer2;
            public string field1;
            public string field2;
            public string field3;
            public string field4;
            public string field5;
            public string shift;
            public string Bookmark;
            public EvidenceRulePermission permission;
            public bool? invalid;
            [OptionalField(VersionAdded=2)]
            public bool? permissionDisabled;
            [OptionalField(VersionAdded=2)]
            public bool? driveDisabled;
            [OptionalField(VersionAdded=3)]
            public int? contentskind;
        }

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class EvidenceRuleSetReq
        {
            public int priority;
            public bool impossibleDel;
            public int retention;
            public string name;
            public List<int> drives = new List<int>();
        }
    }
}
