using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>機器情報とアプリケーション情報 (ストリーミング送信対象の登録用)</summary>
    [Serializable]
    public struct HardwareInfoEx
    {
        [Serializable]
        public struct Parameter
        {
            public string appName;
            public string appVersion;
            public string uniqueID;
            public HardwareInfo? hdInfo;
        }

        public Parameter config;

        public HardwareInfoEx(Parameter param)
        {
            config = param;
        }
    }
}
