using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.OFFLOAD
{
    /// <summary>
    /// Offload rule state of one contents (keyed by its bookmark file): what was read from the
    /// bookmark and whether the rules let it be uploaded.
    /// </summary>
    public class OffloadCtrlData
    {
        /// <summary>Recording end time (UTC) read from the bookmark.</summary>
        public DateTime UtcRecET;
        /// <summary>Number of classifications in the bookmark.</summary>
        public int NumClassify;
        /// <summary>Event types of the classifications, each once.</summary>
        public List<string> ClassifyNameList = new List<string>();
        /// <summary>True once the upload order of the contents has been decided.</summary>
        public bool IsOrderChecked;
        /// <summary>True when the offload rules let the contents be uploaded.</summary>
        public bool OffloadUploadOK;
    }
}
