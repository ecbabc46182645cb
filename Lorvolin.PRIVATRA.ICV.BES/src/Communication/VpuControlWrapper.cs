/*
 * Wraps an FESDK IVpuControl object and exposes it through the program's IVpuControl, IView and
 * IDisposable. The public constructors and the static Create factories build the inner object with
 * FESDK.CreateObject, either without or with authInfo and a callFromBES flag. Nearly every member
 * forwards to that object, and the virtual ones let subclasses such as UpAgentVpuControlWrapper
 * send calls elsewhere. GetView and SetBrightness always throw NotSupportedException. After
 * Dispose the inner reference is null, so later forwarding calls throw NullReferenceException.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Communication
{
    using Lorvolin.PRIVATRA.ICV.Authentication;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class VpuControlWrapper : IVpuControl, IView, IDisposable
    {
        /// <summary>
        /// Every forwarding member calls this FESDK object. It is null after Dispose or when the
        /// wrapper was built through the protected constructor.
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.FESDK.IVpuControl _vpuControl;

        /// <summary>
        /// This constructor leaves _vpuControl null, so a subclass using it must override every
        /// member it needs; the others would throw NullReferenceException.
        /// </summary>
        protected VpuControlWrapper()
        {
        }

        /// <summary>
        /// Create and UpAgentVpuControlWrapper's base call both use this constructor, so that
        /// subclass also holds an FESDK object.
        /// </summary>
        public VpuControlWrapper(string evVersion, string systemName, string ipAddress, int port, int reserve, VpuType vpuVersion)
        {
            _vpuControl = FESDK.CreateObject(null, evVersion, systemName, ipAddress, port, reserve, vpuVersion, null);           
        }

        /// <summary>
        /// The second Create factory calls this constructor, with authInfo moved from the first
        /// parameter position to the last.
        /// </summary>
        public VpuControlWrapper(string evVersion, string systemName, string ipAddress, int port, int reserve, VpuType vpuVersion, bool callFromBES, IoTAuthInfoCFG authInfo)
        {
            _vpuControl = FESDK.CreateObject(null, evVersion, systemName, ipAddress, port, reserve, vpuVersion, callFromBES, authInfo);
        }


        /// <summary>
        /// The inner object is disposed only when disposing is true, and clearing the field turns a
        /// second call into a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && (_vpuControl != null))
            {
                _vpuControl.Dispose();
                _vpuControl = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Both factories always return a plain VpuControlWrapper, never a subclass.
        /// </summary>
        public static VpuControlWrapper Create(string evVersion, string systemName, string ipAddress, int port, int reserve, VpuType vpuVersion)
        {
           return new VpuControlWrapper(evVersion, systemName, ipAddress, port, reserve, vpuVersion);
        }

        public static VpuControlWrapper Create(IoTAuthInfoCFG authInfo, string evVersion, string systemName, string ipAddress, int port, int reserve, VpuType vpuVersion, bool callFromBES)
        {
            return new VpuControlWrapper(evVersion, systemName, ipAddress, port, reserve, vpuVersion, callFromBES, authInfo);
        }

        /// <summary>
        /// This overload ignores both the vpuControl and ipAddress arguments and passes this
        /// wrapper's own FESDK object to EventUtility, whereas the four-argument overload uses the
        /// vpuControl argument.
        /// </summary>
        public virtual ResultCode GetLastBookmark(StreamFiles uploadFiles, IVpuControl vpuControl, ref long[] sizelist, out StreamFiles newFiles, string ipAddress)
        {
            return EventUtility.GetLastBookmark(uploadFiles, _vpuControl, ref sizelist, out newFiles);
        }

        /// <summary>
        /// This method and SetBrightness are non-virtual, so a subclass cannot give them a working
        /// body.
        /// </summary>
        public Control GetView(int streamId)
        {
            throw new NotSupportedException();
        }

        public ResultCode SetBrightness(int brightness)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode ChangeMode(InternalMode newMode)
        {
            return _vpuControl.ChangeMode(newMode);
        }

        public virtual InternalMode GetMode()
        {
            return _vpuControl.GetMode();
        }

        public virtual VpuType GetVpuVersion()
        {
            return _vpuControl.GetVpuVersion();
        }

        public virtual ILiveOperation GetLiveOperationInterface()
        {
            return _vpuControl.GetLiveOperationInterface();
        }

        public virtual IFileOperation GetFileOperationInterface()
        {
            return _vpuControl.GetFileOperationInterface();
        }

        public virtual IConfig GetConfigInterface()
        {
            return _vpuControl.GetConfigInterface();
        }

        public virtual IBECommunication GetBECommunicationInterface()
        {
            return _vpuControl.GetBECommunicationInterface();
        }

        public virtual IRestore GetRestoreInterface()
        {
            return _vpuControl.GetRestoreInterface();
        }

        /// <summary>
        /// The delegate is registered directly on the FESDK object, and the UpAgent subclass
        /// replaces this with its own three-part registration.
        /// </summary>
        public virtual void RegisterCallback(NotifyDelegate callback)
        {
            _vpuControl.RegisterCallback(callback);
        }

        public virtual ResultCode UnlockSDK()
        {
            return _vpuControl.UnlockSDK();
        }

        public virtual bool SetAutoPowerOffTimeout(int timeout)
        {
            return _vpuControl.SetAutoPowerOffTimeout(timeout);
        }

        public virtual object ExtendCommand(int id, object param)
        {
            return _vpuControl.ExtendCommand(id, param);
        }

        public virtual IDVDBurn GetDvdOperationInterface()
        {
            return _vpuControl.GetDvdOperationInterface();
        }

        public virtual bool IsOpenFrontLid()
        {
            return _vpuControl.IsOpenFrontLid();
        }

        public virtual bool GetVpuUR()
        {
            return _vpuControl.GetVpuUR();
        }

        /// <summary>
        /// The UpAgent subclass overrides this setter but not GetVpuUR, so there the getter still
        /// reads from the FESDK object.
        /// </summary>
        public virtual void SetVpuUR(bool isVpuUR)
        {
            _vpuControl.SetVpuUR(isVpuUR);
        }

        public virtual SwitchValueDefaultOff GetUploadDuringRec()
        {
            return _vpuControl.GetUploadDuringRec();
        }

        public virtual UploadType GetAutoUploadMode()
        {
            return _vpuControl.GetAutoUploadMode();
        }

        public virtual void SetAutoUploadMode(UploadType isAutoUploadMode)
        {
            _vpuControl.SetAutoUploadMode(isAutoUploadMode);
        }

        public virtual bool IsVpuFiveFields()
        {
            return _vpuControl.IsVpuFiveFields();
        }

        public virtual bool IsVpuServerRang()
        {
            return _vpuControl.IsVpuServerRang();
        }

        public virtual ResultCode GetRecorderStatus(out RecorderStatus recorderStatus)
        {
            return _vpuControl.GetRecorderStatus(out recorderStatus);
        }

        public virtual bool IsVpuBackgroundRec()
        {
            return _vpuControl.IsVpuBackgroundRec();
        }

        /// <summary>
        /// Each version check is answered by the FESDK object, and nothing is computed or cached
        /// here.
        /// </summary>
        public virtual bool IsVpuVer30_12()
        {
            return _vpuControl.IsVpuVer30_12();
        }

        public virtual bool IsVpuVer30_20()
        {
            return _vpuControl.IsVpuVer30_20();
        }

        public virtual bool IsVpuVer30_30()
        {
            return _vpuControl.IsVpuVer30_30();
        }

		public virtual bool IsVpuVer30_40()
		{
			return _vpuControl.IsVpuVer30_40();
		}

		public virtual bool IsVpuVer30_50()
		{
			return _vpuControl.IsVpuVer30_50();
		}

		public virtual bool IsVpuVer30_51()
		{
			return _vpuControl.IsVpuVer30_51();
		}

		public virtual bool IsVpuVer30_60()
		{
			return _vpuControl.IsVpuVer30_60();
		}

		public virtual bool IsVpuVer20_60()
		{
			return _vpuControl.IsVpuVer20_60();
		}

		public virtual bool IsVpuVer30_70()
		{
			return _vpuControl.IsVpuVer30_70();
		}

		public virtual bool IsVpuVer30_80()
		{
			return _vpuControl.IsVpuVer30_80();
		}

		public virtual bool IsVpuVer30_90()
		{
			return _vpuControl.IsVpuVer30_90();
		}

		public virtual bool IsVpuVer30_100()
		{
			return _vpuControl.IsVpuVer30_100();
		}

		public virtual bool IsVpuVer30_110()
		{
			return _vpuControl.IsVpuVer30_110();
		}

		public virtual bool IsVpuVer30_120()
		{
			return _vpuControl.IsVpuVer30_120();
		}

		public virtual bool IsVpuVer30_130()
		{
			return _vpuControl.IsVpuVer30_130();
		}

		public virtual bool IsVpu4000()
		{
			return _vpuControl.IsVpu4000();
		}

		public virtual VpuVer40_Detail Ver40_Detail()
		{
			return _vpuControl.Ver40_Detail();
		}

		public virtual VpuVer30_Detail Ver30_Detail()
		{
			return _vpuControl.Ver30_Detail();
		}

		/// <summary>
		/// The firmware string and the three numbers are passed through unchanged, so the
		/// comparison itself happens in the FESDK object.
		/// </summary>
		public virtual bool checkVPUVersion(string firmwareVersion, int first, int second, int third)
		{
			return _vpuControl.checkVPUVersion(firmwareVersion, first, second, third);
		}

        public virtual bool IsVpuVerGet()
        {
            return _vpuControl.IsVpuVerGet();
        }

        public virtual void SetOfficerListDynamicUpdate(bool dynamic)
        {
            _vpuControl.SetOfficerListDynamicUpdate(dynamic);
        }

        public virtual ResultCode GetVpuDateInfo(out DateTime? dt)
        {
            return _vpuControl.GetVpuDateInfo(out dt);
        }

        public virtual ViewQuality GetViewQuality()
        {
            return _vpuControl.GetViewQuality();
        }

        public virtual void SetViewQuality(ViewQuality quality, FrameRate frameRate, int transInterval)
        {
            _vpuControl.SetViewQuality(quality, frameRate, transInterval);
        }

        public virtual FrameRate GetFrameRate()
        {
            return _vpuControl.GetFrameRate();
        }

        public virtual ResultCode SetAudioMuteOff(int chNo)
        {
            return _vpuControl.SetAudioMuteOff(chNo);
        }

        public virtual ResultCode SetCameraIRModeToInit(InitIROption newIROption)
        {
            return _vpuControl.SetCameraIRModeToInit(newIROption);
        }

        public virtual bool GetCameraIROperation()
        {
            return _vpuControl.GetCameraIROperation();
        }

        public virtual void SetCameraIROperation(bool info)
        {
            _vpuControl.SetCameraIROperation(info);
        }

        public virtual ResultCode GetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device)
        {
            return _vpuControl.GetWirelessDeviceInfo(out wlan1Device, out wlan2Device);
        }

        /// <summary>
        /// Connection settings are handed straight to the FESDK object and this wrapper stores none
        /// of them, so only the connect route can be read back, through its getter.
        /// </summary>
        public virtual void SetPrecedeVPUConnectRoute(VPUConnectRoute value)
        {
            _vpuControl.SetPrecedeVPUConnectRoute(value);
        }

        public virtual VPUConnectRoute GetPrecedeVPUConnectRoute()
        {
            return _vpuControl.GetPrecedeVPUConnectRoute();
        }

        public virtual void SetConnectRetryInterval(int value)
        {
            _vpuControl.SetConnectRetryInterval(value);
        }

        public virtual void SetExitConnectLoop(bool value)
        {
            _vpuControl.SetExitConnectLoop(value);
        }

        public virtual ResultCode GetBEServerAddress(out string address)
        {
            return _vpuControl.GetBEServerAddress(out address);
        }

        public virtual void SetRecheckStop(bool value)
        {
            _vpuControl.SetRecheckStop(value);
        }

        public virtual bool GetRecheckStop()
        {
            return _vpuControl.GetRecheckStop();
        }
        /// <summary>
        /// The bookmark lookup runs against the caller's vpuControl rather than _vpuControl, and
        /// the UpAgent subclass overrides this overload to go through its manager instead.
        /// </summary>
        public virtual ResultCode GetLastBookmark(StreamFiles uploadFiles, IVpuControl vpuControl, ref long[] sizelist, out StreamFiles newFiles)
        {
            return EventUtility.GetLastBookmark(uploadFiles, vpuControl, ref sizelist, out newFiles);
        }

        /// <summary>
        /// The UpAgent subclass overrides this method to query the size through the manager by
        /// address.
        /// </summary>
        public virtual ResultCode GetFileSize(string url, out long size)
        {
            return _vpuControl.GetFileSize(url, out size);
        }

        /// <summary>
        /// The UpAgent subclass does not override this method, so downloads there still go through
        /// the FESDK object.
        /// </summary>
        public virtual ResultCode DownloadFile(string url, string local, bool isPreventEvents)
        {
            return _vpuControl.DownloadFile(url, local, isPreventEvents);
        }

        /// <summary>
        /// These two FECP members are non-virtual, so they always reach the FESDK object, including
        /// in subclasses.
        /// </summary>
        public ResultCode GetFECPFirmUrlList(out string[] list)
        {
            return _vpuControl.GetFECPFirmUrlList(out list);
        }

        public string GetFECPUploadUrl()
        {
            return _vpuControl.GetFECPUploadUrl();
        }
    }
}
