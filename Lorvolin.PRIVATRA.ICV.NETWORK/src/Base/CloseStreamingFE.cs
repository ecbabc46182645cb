using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>Request of the BES to an FE to stop sending its stream (BES→FE).</summary>
    [Serializable]
    public struct CloseStreamingFE
    {
        [Serializable]
        public struct Parameter
        {
            /// <summary>True when the BES waits for an answer.</summary>
            public bool reply;
        }

        public Parameter config;

        public CloseStreamingFE(Parameter param)
        {
            config = param;
        }
    }
}
