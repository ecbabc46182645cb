/*
 * Serializable search result: a list of rule details that starts empty, plus regMax, a limit kept
 * between 100 and 10000.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class EvidenceRuleSearchResult
    {
        public List<EvidenceRuleDetailInfo> info = new List<EvidenceRuleDetailInfo>();
        /// <summary>
        /// Runtime deserialization skips field initializers, so a stream lacking this optional
        /// field leaves it null, which the getter turns into 100.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        private int? _regMax = 100;

        public int regMax
        {
            get
            {
                if( _regMax == null )
                {
                    return 100;
                }
                else
                {
                    return _regMax.Value;
                }
            }
            set
            {
                _regMax = value;
                // Values outside 100 to 10000 fall back to 100 and are not clamped: 50 and 20000
                // both give 100, while 500 is kept.
                if( _regMax < 100 || _regMax > 10000 ) {
                    _regMax = 100;
                }
            }
        }
    }
}
