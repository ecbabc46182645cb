using System;
using System.Runtime.CompilerServices;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class ServiceForBEC
    {
        /// <summary>The last progress sent on each connection.</summary>
        private readonly ConditionalWeakTable<ITcpCom, object> sentProgress = new ConditionalWeakTable<ITcpCom, object>();

        /// <summary>
        /// Sends the answer of a request to the client (and waits until it is sent).
        /// </summary>
        protected BesErrorID SendResult(ref ITcpCom com, ref SendDataPack pack)
        {
            if (com == null || pack == null)
            {
                return BesErrorID.ErrorGenericParam;
            }
            return BesErrorUtl.ConvertID(com.SendData(ref pack, false, null));
        }

        /// <summary>
        /// Tells the client how far (percent) the request has got (InnerTaskSrvPrg: the client keeps
        /// waiting for the answer). With onlyChanged the same value is not sent twice in a row.
        /// </summary>
        protected void SendProgress(ITcpCom com, int progress, bool onlyChanged = false)
        {
            if (com == null)
            {
                return;
            }
            lock (sentProgress)
            {
                object last;
                if (onlyChanged && sentProgress.TryGetValue(com, out last) && (int)last == progress)
                {
                    return;
                }
                sentProgress.Remove(com);
                sentProgress.Add(com, progress);
            }
            BaseEventArgs args = new BaseEventArgs();
            args.ProcID = ProcID.InnerTaskSrvPrg;
            args.IsSuccess = true;
            args.End = false;
            args.UserData = progress;
            SendDataPack pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)ProcID.InnerTaskSrvPrg, args);
            SendResult(ref com, ref pack);
        }

        /// <summary>Time between two dummy packets (ms).</summary>
        private const int DUMMY_PACKET_INTERVAL = 5000;

        /// <summary>
        /// Starts a thread that sends an inner-task packet on com every DUMMY_PACKET_INTERVAL ms,
        /// so that the client keeps waiting (its reply timeout restarts) during a long request.
        /// </summary>
        private void StartDummyPacketThread(ref ITcpCom com, out System.Threading.Thread thread, out DummyPackectThreadInfo info)
        {
            info = new DummyPackectThreadInfo();
            info.com = com;
            thread = new System.Threading.Thread(DummyPacketThread);
            thread.Name = "Dummy Packet Thread (ServiceForBEC)";
            thread.IsBackground = true;
            thread.Start(info);
        }

        /// <summary>Stops the dummy packet thread and waits for it to end.</summary>
        private void StopDummyPacketThread(ref System.Threading.Thread thread, ref DummyPackectThreadInfo info)
        {
            if (info != null)
            {
                lock (info)
                {
                    info.stop = true;
                    System.Threading.Monitor.Pulse(info);
                }
            }
            if (thread != null)
            {
                thread.Join();
                thread = null;
            }
        }

        private void DummyPacketThread(object param)
        {
            DummyPackectThreadInfo info = (DummyPackectThreadInfo)param;
            lock (info)
            {
                while (!info.stop)
                {
                    System.Threading.Monitor.Wait(info, DUMMY_PACKET_INTERVAL);
                    if (info.stop)
                    {
                        break;
                    }
                    BaseEventArgs args = new BaseEventArgs();
                    args.ProcID = ProcID.InnerTaskKind;
                    args.IsSuccess = true;
                    args.End = false;
                    SendDataPack pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)ProcID.InnerTaskKind, args);
                    SendResult(ref info.com, ref pack);
                }
            }
        }
    }
}
