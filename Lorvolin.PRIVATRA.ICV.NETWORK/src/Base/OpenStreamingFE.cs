using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>Request of the BES to an FE to start sending its stream (BES→FE).</summary>
    [Serializable]
    public struct OpenStreamingFE
    {
        [Serializable]
        public struct Parameter
        {
            public int cmdPort;
            public int videoDataPort;
            public int audioDataPort;
            public int metaDataPort;
            public int keepAlive;
            public int keepAliveTimeOut;
            public int videoCh;
            public int audioCh;
        }

        public Parameter config;

        public OpenStreamingFE(Parameter param)
        {
            config = param;
        }
    }
}
