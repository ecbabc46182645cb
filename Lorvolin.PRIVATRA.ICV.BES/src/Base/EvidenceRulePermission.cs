/*
 * Serializable permission set for an evidence rule, split into user entries and group entries,
 * each pairing a list of ids with a list of Permission values.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class EvidenceRulePermission
    {
        /// <summary>
        /// Neither list is created here, so both are null unless assigned; the inner id and
        /// permission lists start empty.
        /// </summary>
        public List<EvidenceRulePermissionUser> userPermission;
        public List<EvidenceRulePermissionGroup> groupPermission;

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class EvidenceRulePermissionGroup
        {
            public List<int> groupID = new List<int>();
            public List<Permission> permission = new List<Permission>();
        }

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class EvidenceRulePermissionUser
        {
            public List<int> userID = new List<int>();
            public List<Permission> permission = new List<Permission>();
        }
    }
}
