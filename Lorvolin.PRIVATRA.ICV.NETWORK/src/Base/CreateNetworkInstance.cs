using System.Net.Sockets;

using System.Runtime;

using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
	/// A class of Creating Network Instance for exchanging data.
    /// <seealso cref="ITcpCom"/>
    /// <seealso cref="TcpCom"/>
    /// </summary>
    public class CreateNetworkInstance
	{
		#region "Constructor for a class."
		/// <summary>
		/// Don't create instance of this class.
		/// </summary>
		private CreateNetworkInstance() { }
		#endregion

		/// <summary>
		/// Factory Method for TCP/IP Communication.
		/// </summary>
		/// <param name="hostName">host name</param>
		/// <param name="portNumber">port number</param>
        public static ITcpCom CreateTcpCom(string hostName, int portNumber)
        {
			// Returns a new TcpCom on every call; instances are never shared or cached.
			return new TcpCom(hostName, portNumber);
        }
		/// <summary>
		/// Factory Method for TCP/IP Communication.
		/// </summary>
		/// <param name="hostName">host name</param>
		/// <param name="portNumber">port number</param>
		/// <param name="aActXStrmOpeHandler">delegate method for callback</param>
        public static ITcpCom CreateTcpCom(string hostName, int portNumber, ActXStreamOperationDelegate aActXStrmOpeHandler)
        {
			TcpCom tcp = new TcpCom(hostName, portNumber);
            // The callback is attached after construction and before the instance is handed out,
            // so the caller always receives it already wired.
            tcp.ActXStreamOperation = aActXStrmOpeHandler;
			return tcp;
        }
		/// <summary>
		/// Factory Method for UDP/IP Communication.
		/// </summary>
        public static IUdpCom CreateUdpCom()
        {
			// Returns a new UdpCom on every call; no address is bound here.
			return new UdpCom();
        }
	}
}
