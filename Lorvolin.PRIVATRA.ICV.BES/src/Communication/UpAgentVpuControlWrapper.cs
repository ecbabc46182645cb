/*
 * Adapts the VPU control wrapper to a UpAgent connection keyed by IP address, and most overrides
 * forward to the UpAgentCommunicationManager singleton with that address. The constructor runs the
 * base constructor, which creates an FESDK control object, and also registers the connection with
 * the manager. Members not overridden here therefore still reach the FESDK object. Config and
 * file-operation wrappers are built once per instance, and live, BE communication, restore, DVD,
 * unlock and auto power-off requests throw NotSupportedException.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Communication
{
    using System;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.UpAgentInterface;
    using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Notify;
    using System.Windows.Forms;

    internal class UpAgentVpuControlWrapper : VpuControlWrapper
    {
        /// <summary>
        /// This is the key for every manager and callback lookup and is set once in the
        /// constructor.
        /// </summary>
        private string _ipAddress;
        private UpAgentConfigWrapper _configWrapper;
        private UpAgentFileOperationWrapper _fileOparationWrapper;
        /// <summary>
        /// It stays null until RegisterCallback runs and is closed and cleared by Dispose.
        /// </summary>
        private NotifySubscriber _notifySubscriber;

        public UpAgentVpuControlWrapper(string evVersion, string systemName, string ipAddress, int port, int reserve, VpuType vpuVersion) 
            : base(evVersion, systemName, ipAddress, port, reserve, vpuVersion)
        {
            _ipAddress = ipAddress;
            UpAgentCommunicationManager.Instance.CreateObject(null, evVersion, systemName, ipAddress, port, reserve, vpuVersion);

            _configWrapper = new UpAgentConfigWrapper(ipAddress);
            _fileOparationWrapper = new UpAgentFileOperationWrapper(ipAddress);
        }

        /// <summary>
        /// The manager entry, the notify subscriber and the callback registration are released
        /// first, and only then does base.Dispose dispose the FESDK object. A failure in Close is
        /// swallowed so the remaining cleanup still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UpAgentCommunicationManager.Instance.DisposeVpuControl(_ipAddress);

            if (this._notifySubscriber != null)
            {
                try 
                {
                    this._notifySubscriber.Close();
                    this._notifySubscriber = null;
                }
                catch
                {
                    // do nothing
                }
            }

            UpAgentInterface.CallbackManager.Instance.RemoveNotify(_ipAddress);

            base.Dispose(disposing);
        }

        /// <summary>
        /// This overload uses the ipAddress argument, while the four-argument overload below uses
        /// the stored address.
        /// </summary>
        public override ResultCode GetLastBookmark(StreamFiles uploadFiles, IVpuControl vpuControl, ref long[] sizelist, out StreamFiles newFiles, string ipAddress)
        {
            return UpAgentCommunicationManager.Instance.GetLastBookmark(uploadFiles, vpuControl, ref sizelist, out newFiles, ipAddress);
        }

        public override ResultCode ChangeMode(InternalMode newMode)
        {
            return UpAgentCommunicationManager.Instance.ChangeMode(newMode, _ipAddress);
        }

        public override InternalMode GetMode()
        {
            return UpAgentCommunicationManager.Instance.GetMode(_ipAddress);
        }

        public override VpuType GetVpuVersion()
        {
            return UpAgentCommunicationManager.Instance.GetVpuVersion(_ipAddress);
        }

        public override ILiveOperation GetLiveOperationInterface()
        {
            // not supported
            throw new NotSupportedException();
        }

        public override IFileOperation GetFileOperationInterface()
        {
            return _fileOparationWrapper;
        }

        public override IConfig GetConfigInterface()
        {
            return _configWrapper;
        }

        public override IBECommunication GetBECommunicationInterface()
        {
            // not supported
            throw new NotSupportedException();
        }

        public override IRestore GetRestoreInterface()
        {
            // not supported
            throw new NotSupportedException();
        }

        /// <summary>
        /// The delegate is wired in three places: CallbackManager keyed by address, a newly opened
        /// NotifySubscriber, and the manager. Dispose closes the subscriber and removes the address
        /// from CallbackManager.
        /// </summary>
        public override void RegisterCallback(NotifyDelegate callback)
        {
            CallbackManager.Instance.RegisterNotify(_ipAddress, callback);

            _notifySubscriber = new NotifySubscriber(_ipAddress);
            _notifySubscriber.Open();

            UpAgentCommunicationManager.Instance.RegisterCallback(callback, _ipAddress);
        }

        public override ResultCode UnlockSDK()
        {
            // not supported
            throw new NotSupportedException();
        }

        public override bool SetAutoPowerOffTimeout(int timeout)
        {
            // not supported
            throw new NotSupportedException();
        }

        public override object ExtendCommand(int id, object param)
        {
            return UpAgentCommunicationManager.Instance.ExtendCommand(id, param, _ipAddress);
        }

        public override IDVDBurn GetDvdOperationInterface()
        {
            // not supported
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the setter is overridden, so GetVpuUR on this class still reads from the FESDK
        /// object.
        /// </summary>
        public override void SetVpuUR(bool isVpuUR)
        {
            UpAgentCommunicationManager.Instance.SetVpuUR(isVpuUR, _ipAddress);
        }

        public override ResultCode GetLastBookmark(StreamFiles uploadFiles, IVpuControl vpuControl, ref long[] sizelist, out StreamFiles newFiles)
        {
            return UpAgentCommunicationManager.Instance.GetLastBookmark(uploadFiles, vpuControl, ref sizelist, out newFiles, this._ipAddress);
        }

        public override ResultCode GetFileSize(string url, out long size)
        {
            return UpAgentCommunicationManager.Instance.GetFileSize(url, out size, this._ipAddress);
        }
    }
}
