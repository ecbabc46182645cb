/*
 * Resolves the MAC address of a remote host: it connects over TCP to the given address and port
 * and passes the connected endpoint's IP address, as text, to BesUtil.GetMacAddress. A failed
 * connect or any exception yields null.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System.Net;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    public class BEUtil
    {
        public static string GetMacAddress(string targetip, int targetport)
        {
            ITcpCom tcpCom = null;

            try
            {
                tcpCom = CreateNetworkInstance.CreateTcpCom(targetip, targetport);

                BesErrorID ret = tcpCom.Connect().ConvertID();
                if (false == BesErrorUtl.IsSuccess(ret))
                {
                    return null;
                }

                return BesUtil.GetMacAddress(((IPEndPoint)tcpCom.EndPoint).Address.ToString());
            }
            catch
            {
                return null;
            }
            finally
            {
                // tcpCom stays null if creation threw, so only a created connection is closed.
                if (null != tcpCom)
                {
                    tcpCom.Close();
                }
            }
        }
    }

}
