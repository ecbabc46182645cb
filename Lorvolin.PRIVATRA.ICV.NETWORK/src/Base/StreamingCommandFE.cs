using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>A command of the BES to an FE during streaming (BES→FE).</summary>
    [Serializable]
    public struct StreamingCommandFE
    {
        /// <summary>A command text for the recorder.</summary>
        [Serializable]
        public struct ParamDirectCommand
        {
            public string command;
        }

        /// <summary>A command text for the recorder with an XML argument.</summary>
        [Serializable]
        public struct ParamDirectCommandXml
        {
            public string command;
            public string xmlParam;
        }

        [Serializable]
        public struct ParamGetDefaultChannel
        {
        }

        [Serializable]
        public struct ParamGetEnableChannel
        {
        }

        [Serializable]
        public struct ParamGetEnableAudioChannel
        {
        }

        [Serializable]
        public struct ParamGetOfficerInfo
        {
        }

        [Serializable]
        public struct ParamGetRadarGun
        {
        }

        [Serializable]
        public struct ParamGetGPIConfig
        {
        }

        [Serializable]
        public struct ParamGetCameraIROperation
        {
        }

        [Serializable]
        public struct Parameter
        {
            public StreamingCmndTypeFE type;
            /// <summary>The command's argument (one of the Param* structs).</summary>
            public object cmdParam;
            /// <summary>True to have the FE report its state (ResultCheckStatus) with the answer.</summary>
            public bool chkState;
        }

        public Parameter config;

        public StreamingCommandFE(Parameter param)
        {
            config = param;
        }
    }
}
