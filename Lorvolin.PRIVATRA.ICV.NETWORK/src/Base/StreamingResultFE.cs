using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>Answer of an FE to a streaming request of the BES (FE→BES).</summary>
    [Serializable]
    public struct StreamingResultFE
    {
        /// <summary>State of the FE that may stop streaming.</summary>
        [Serializable]
        public struct ResultCheckStatus
        {
            public bool streamingBE;
            public bool vpuconfig;
            public bool accoff;
            public bool lidOpen;
            public bool adminMode;
            public bool recording;
            public bool streamingOther;
        }

        /// <summary>Answer of REQUEST_OPEN.</summary>
        [Serializable]
        public struct ParamOpen
        {
        }

        /// <summary>Answer of REQUEST_CLOSE.</summary>
        [Serializable]
        public struct ParamClose
        {
        }

        /// <summary>Answer of a direct command: the recorder's response.</summary>
        [Serializable]
        public struct ParamDirectCommand
        {
            public string[] response;
        }

        [Serializable]
        public struct ParamGetDefaultChannel
        {
            public int ch;
            public int chMain;
        }

        [Serializable]
        public struct ParamGetEnableChannel
        {
            public int[] chlist;
            public int chMain;
        }

        [Serializable]
        public struct ParamGetEnableAudioChannel
        {
            public int[] chlist;
        }

        [Serializable]
        public struct ParamGetOfficerInfo
        {
            public object officerInfo;
        }

        [Serializable]
        public struct ParamGetRadarGun
        {
            public string own;
            public string target;
        }

        [Serializable]
        public struct ParamGetGPIConfig
        {
            public object gpiInfo;
        }

        [Serializable]
        public struct ParamGetCameraIROPeration
        {
            public bool cameraIROperation;
        }

        [Serializable]
        public struct Parameter
        {
            /// <summary>The request answered.</summary>
            public StreamingCmndTypeFE type;
            /// <summary>The answer of the request (one of the Param* structs).</summary>
            public object cmdParam;
            /// <summary>0 on success, else an error code (NTErrorID).</summary>
            public int result;
            /// <summary>State of the FE, when the request asked for it.</summary>
            public ResultCheckStatus? chkStat;
            /// <summary>The FE machine (answer of REQUEST_OPEN).</summary>
            public HardwareInfo? hdIndo;
        }

        public Parameter config;

        public StreamingResultFE(Parameter param)
        {
            config = param;
        }
    }
}
