using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ストリーミングのキープアライブ (FE→BES)</summary>
    [Serializable]
    public struct StreamingKeepAliveFE
    {
        [Serializable]
        public struct Parameter
        {
        }

        public Parameter config;

        public StreamingKeepAliveFE(Parameter param)
        {
            config = param;
        }
    }
}
