using System;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Notify
{
    /// <summary>
    /// What the Upload Agent calls to pass on a recorder's notification.
    /// </summary>
    [ServiceContract(Namespace = UpAgentEndpoint.ContractNamespace)]
    public interface INotifySubscriber
    {
        [OperationContract(IsOneWay = true)]
        void Notify(NotifyCode code, object[] param);
    }

    /// <summary>
    /// Receives the notifications of one recorder from the Upload Agent and hands them to the
    /// callback registered in CallbackManager.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class NotifySubscriber : INotifySubscriber
    {
        private readonly string ipAddress;
        private ServiceHost host;

        public NotifySubscriber(string ipAddress)
        {
            this.ipAddress = ipAddress;
        }

        public void Open()
        {
            host = UpAgentEndpoint.OpenCallbackHost(this, typeof(INotifySubscriber), "Notify", ipAddress);
        }

        public void Close()
        {
            if (host != null)
            {
                host.Close();
                host = null;
            }
        }

        public void Notify(NotifyCode code, object[] param)
        {
            CallbackManager.Instance.Notify(ipAddress, code, param);
        }
    }
}
