using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ストリーミング送信対象の登録要求 (FE→BES)</summary>
    [Serializable]
    public struct RegistStreamingFE
    {
        [Serializable]
        public struct Parameter
        {
            public HardwareInfoEx info;
        }

        public Parameter config;

        public RegistStreamingFE(Parameter param)
        {
            config = param;
        }
    }
}
