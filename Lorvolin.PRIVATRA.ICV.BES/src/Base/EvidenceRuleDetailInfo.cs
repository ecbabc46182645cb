/*
 * Serializable full description of one evidence rule, and the element type of
 * EvidenceRuleSearchResult.info. Scalar attributes are non-nullable here, so an unset one shows as
 * 0 or false, and an unset string as null. The constructor creates permission and drives.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class EvidenceRuleDetailInfo
    {
        public short sysID;
        public int evidenceID;
        public string name;
        public string classify;
        public string officer1;
        public string officer2;
        public string field1;
        public string field2;
        public string field3;
        public string field4;
        public string field5;
        public string bookmark;
        public string shift;
        public int priority;
        public bool impossibleDel;
        public int retention;
        public bool invalid;
        public DateTime insertDate;
        public EvidenceRulePermission permission = new EvidenceRulePermission();
        /// <summary>
        /// Optional for serialization, so a stream that lacks these fields leaves the bools false
        /// and contentskind null.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        public bool permissionDisabled;
        [OptionalField(VersionAdded=2)]
        public bool driveDisabled;
        [OptionalField(VersionAdded=2)]
        public bool isToArchive;
        [OptionalField(VersionAdded=3)]
        public int? contentskind;
        public List<EvidenceRuleDrive> drives = new List<EvidenceRuleDrive>();

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class EvidenceRuleDrive
        {
            public int driveID;
            [OptionalField(VersionAdded=2)]
            public bool isContents;
            public string path;
            [OptionalField(VersionAdded=2)]
            public string name;
            [OptionalField(VersionAdded=2)]
            public bool unlimited;
            [OptionalField(VersionAdded=2)]
            public int retention;
            /// <summary>
            /// nextDriveID and nextDrive both point to a following drive, one by id and one by
            /// object reference, so drives can form a chain; nothing in this type keeps the two
            /// consistent.
            /// </summary>
            [OptionalField(VersionAdded=2)]
            public int nextDriveID;
            [OptionalField(VersionAdded=2)]
            public EvidenceRuleDetailInfo.EvidenceRuleDrive nextDrive;
        }
    }
}
