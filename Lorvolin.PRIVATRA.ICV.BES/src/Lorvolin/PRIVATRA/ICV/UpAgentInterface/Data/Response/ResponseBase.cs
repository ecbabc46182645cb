using System;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response
{
    /// <summary>
    /// Result of the call itself (the WCF communication with the Upload Agent).
    /// </summary>
    public enum ErrorId
    {
        WCF_COMM_OK = 0,
        WCF_COMM_ERROR = 1,
    }

    /// <summary>
    /// Base of every answer of the Upload Agent.
    /// </summary>
    [Serializable]
    public class ResponseBase
    {
        public ErrorId Result { get; set; }
    }
}
