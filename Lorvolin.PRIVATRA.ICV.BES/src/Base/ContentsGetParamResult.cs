/*
 * Serializable result holding a list of entries that starts empty; each entry tags its string
 * parameter list with a system id, a ParamKind and an update time.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsGetParamResult
    {
        public List<ContentsGetParamInfo> info = new List<ContentsGetParamInfo>();

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsGetParamInfo
        {
            public short sysID;
            public ContentsGetParam.ParamKind kind;
            public DateTime update;
            public List<string> parameter = new List<string>();
        }
    }
}
