using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// The BEC client of a request as long transfers see it: it has cancelled once its
    /// connection is gone.
    /// </summary>
    internal class TCPClient : IBESClient
    {
        private readonly ITcpCom com;

        public TCPClient(ITcpCom com)
        {
            this.com = com;
        }

        public bool IsCancel()
        {
            return (com == null) || !com.Connected;
        }
    }
}
