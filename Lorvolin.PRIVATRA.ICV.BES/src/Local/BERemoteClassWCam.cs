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

        /// <summary>
        /// Hands one request to the WCam remote object (WearableCameraInfo.ipcServerName) and
        /// returns its reply in pack. false when the object cannot be reached or fails.
        /// </summary>
        public bool Start(ref RemoteObjectWCam.WearableCameraInfo.WCamPack pack)
        {
            try
            {
                RemoteObjectWCam.WearableCamera obj = (RemoteObjectWCam.WearableCamera)System.Activator.GetObject(
                    typeof(RemoteObjectWCam.WearableCamera), RemoteObjectWCam.WearableCameraInfo.ipcServerName);
                return obj.getData(ref pack);
            }
            catch
            {
                return false;
            }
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
