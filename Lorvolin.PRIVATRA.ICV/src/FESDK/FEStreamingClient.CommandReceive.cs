/*
 * Handles each message that arrives on a TCP connection. The pack ID is read as a command type:
 * commands in the SystemStart to SystemEnd range go to ReceiveSystemCommand together with the
 * sender's address, and the rest go to ReceiveCommand. When the handler asks for a reply, it is
 * sent back on the same connection.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Streaming利用(AVC): the receiving side of the BES's commands.
    /// </summary>
    partial class FEStreamingClient
    {
        /// <summary>
        /// BESからのコマンド受信。システムコードと操作コードに振り分け、返信があれば同じ接続へ返す。
        /// </summary>
        /// <param name="sender">受信したTCP接続</param>
        /// <param name="e">受信データ</param>
        protected void ReceiveHandler(object sender, ReceiveNetEventArgs e)
        {
            ITcpCom com = sender as ITcpCom;
            // A failed receive, a sender that is not an ITcpCom or a missing data pack is dropped,
            // and no reply is sent.
            if (null == com || null == e || !e.Success || null == e.DataPack)
            {
                return;
            }

            int id;
            object sendobj;
            // The cast does no range check, so any pack ID becomes a command type and takes one of
            // the two branches below.
            StreamingCmndTypeFE type = (StreamingCmndTypeFE)e.DataPack.PackID;
            if (StreamingCmndTypeFE.SystemStart <= type && type <= StreamingCmndTypeFE.SystemEnd)
            {
                // Host is null when the event carries no remote endpoint.
                string host = (null == e.Remote) ? null : e.Remote.Address.ToString();
                ReceiveSystemCommand(host, type, e.DataPack.DataObject, out id, out sendobj);
            }
            else
            {
                ReceiveCommand(type, e.DataPack.DataObject, out id, out sendobj);
            }

            // An id of -1 from either handler means no reply; any other id becomes the reply's
            // pack ID and sendobj its body.
            if (-1 != id)
            {
                SendDataPack pack = new SendDataPack(SendDataPack.NORMAL_DATA, id, sendobj);
                com.SendData(ref pack, false, null);
            }
        }

        /// <summary>
        /// ログ用のコマンド名
        /// </summary>
        protected string GetCmdTypeString(StreamingCommandFE command)
        {
            return command.config.type.ToString();
        }
    }
}
