using System;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ストリーミング中のFEの状態変化通知 (FE→BES)</summary>
    [Serializable]
    public struct StreamingNotifyFE
    {
        /// <summary>配信終了の通知</summary>
        [Serializable]
        public struct ParamRequestClose
        {
            public int result;
        }

        /// <summary>FEの状態変化 (NotifyCodeとその引数)</summary>
        [Serializable]
        public struct ParamState
        {
            public int code;
            public object[] param;
        }

        /// <summary>配信チャンネルの変化</summary>
        [Serializable]
        public struct ParamEnableChannel
        {
            public int[] chlist;
            public int main;
        }

        /// <summary>警官情報の変化</summary>
        [Serializable]
        public struct ParamOfficerInfo
        {
            public OfficerInfo officerInfo;
        }

        [Serializable]
        public struct Parameter
        {
            public StreamingCmndTypeFE type;
            /// <summary>The notice's argument (one of the Param* structs).</summary>
            public object cmdParam;
            public int result;
        }

        public Parameter config;

        public StreamingNotifyFE(Parameter param)
        {
            config = param;
        }
    }
}
