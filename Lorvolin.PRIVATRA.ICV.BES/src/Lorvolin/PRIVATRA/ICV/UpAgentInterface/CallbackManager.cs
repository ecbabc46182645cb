using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface
{
    /// <summary>
    /// The notification callbacks registered per recorder (IP address); the agent's notifications
    /// (NotifySubscriber) are handed to them.
    /// </summary>
    public class CallbackManager
    {
        private static readonly CallbackManager instance = new CallbackManager();
        private readonly Dictionary<string, NotifyDelegate> notifyList = new Dictionary<string, NotifyDelegate>();

        public static CallbackManager Instance
        {
            get { return instance; }
        }

        private CallbackManager()
        {
        }

        public void RegisterNotify(string ipAddress, NotifyDelegate callback)
        {
            lock (notifyList) { notifyList[ipAddress] = callback; }
        }

        public void RemoveNotify(string ipAddress)
        {
            lock (notifyList) { notifyList.Remove(ipAddress); }
        }

        /// <summary>
        /// Calls the callback of the recorder; null when none is registered.
        /// </summary>
        public object Notify(string ipAddress, NotifyCode code, object[] param)
        {
            NotifyDelegate callback;
            lock (notifyList)
            {
                if (!notifyList.TryGetValue(ipAddress, out callback)) { return null; }
            }
            return callback(code, param);
        }
    }
}
