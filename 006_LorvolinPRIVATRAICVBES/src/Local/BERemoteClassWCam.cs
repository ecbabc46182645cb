using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    class BERemoteClassWCam : BesDisposable
    {

        /// <summary>
        /// Registered in the constructor and unregistered in Stop; errors from registering or
        /// unregistering are ignored, for example when the channel is already registered.
        /// </summary>
        private IpcClientChannel chan;

        /// <summary>
        /// 解放処理
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            Stop();
            return true;
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BERemoteClassWCam()
        {
            init();
        }


        public void init()
        {
            chan = new IpcClientChannel();
            try
            {
                ChannelServices.RegisterChannel(chan, true);
            }
            catch { }
        }

        public void Stop()
        {
            try
            {
                ChannelServices.UnregisterChannel(chan);
            }
            catch { }
        }
    }

}
