/*
 * Serializable request carrying the hardware info of a device that is to be removed from the
 * streaming targets; the constructor only stores the given parameter.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ストリーミング送信対象の削除要求 (FE→BES)</summary>
    [Serializable]
    public struct UnRegistStreamingFE
    {
        [Serializable]
        public struct Parameter
        {
            public HardwareInfoEx info;
        }

        public Parameter config;

        public UnRegistStreamingFE(Parameter param)
        {
            config = param;
        }
    }
}
