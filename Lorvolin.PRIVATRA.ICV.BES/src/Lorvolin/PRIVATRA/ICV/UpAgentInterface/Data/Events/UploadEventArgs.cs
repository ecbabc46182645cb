using System;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Events
{
    /// <summary>
    /// A file or contents download from a body-worn camera started or ended.
    /// </summary>
    [Serializable]
    public class UploadEventArgs : EventArgs
    {
        public UploadControlResult ControlResult { get; set; }
        public string UniqueId { get; set; }
    }

    /// <summary>
    /// The connection to a body-worn camera ended.
    /// </summary>
    [Serializable]
    public class DisconnectedEventArgs : EventArgs
    {
        public string IpAddress { get; set; }
    }
}
