using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.OFFLOAD
{
    /// <summary>
    /// The offload rule state of one upload run: the recorder's lists, the rule check
    /// information and the state of each contents.
    /// </summary>
    public class OffloadCtrlManager
    {
        /// <summary>Upload list of the recorder (the caller's own list type).</summary>
        public object uplist;
        /// <summary>Files of the recorder (the caller's own list type).</summary>
        public object list;
        /// <summary>The rule check information (OffloadRuleCheckInfo).</summary>
        public object chkInfo;
        /// <summary>State of each contents, by bookmark file path.</summary>
        public Dictionary<string, OffloadCtrlData> offloadCtrlDict = new Dictionary<string, OffloadCtrlData>();
    }
}
