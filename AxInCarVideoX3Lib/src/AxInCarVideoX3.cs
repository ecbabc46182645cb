/*
 * Hosts a COM control, identified by its CLSID, inside Windows Forms and relays traffic both ways.
 * AttachInterfaces fills ocx, either with the object AxHost created or, when there is none, with
 * an InCarVideoControls.InCarVideoX3Control built directly. CreateSink then builds an
 * AxInCarVideoX3EventMulticaster around this wrapper, and the internal Raise methods are how
 * events reach the public .NET events. Every public method and the VpuEv property forward to ocx
 * unchanged, but throw InvalidActiveXStateException while ocx is still null. So calls only work
 * after handle creation, or EndInit with a parent, has run AttachInterfaces; ocx, eventMulticaster
 * and cookie are the state those steps share.
 */
namespace AxInCarVideoX3Lib
{
    /// <summary>
    /// DesignTimeVisible lets the Forms designer list and show the control. DefaultEvent makes
    /// double-clicking it in the designer create an OnConnect handler. The ClsidAttribute GUID
    /// matches the string the constructor passes to AxHost, so the two must change together.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("OnConnect")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{272f568d-bb35-4992-bdd0-2bdd149fa951}")]
    public class AxInCarVideoX3 : System.Windows.Forms.AxHost, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Typed reference to the hosted control, null until AttachInterfaces succeeds. Every
        /// wrapper method and VpuEv checks it first, so a null here turns each call into an
        /// InvalidActiveXStateException rather than a NullReferenceException.
        /// </summary>
        private InCarVideoX3Lib._DInCarVideoX3 ocx = null;
        /// <summary>
        /// Built in CreateSink with a reference to this wrapper; it is the sink object handed both
        /// to Advise and to the connection-point cookie, so it must exist before either call.
        /// </summary>
        private AxInCarVideoX3EventMulticaster eventMulticaster;
        /// <summary>
        /// Set only when CreateSink subscribes through a COM connection point. It stays null when
        /// ocx is an InCarVideoX3Control or when subscribing failed, and DetachSink then depends on
        /// its catch.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxHost uses this CLSID string to create the COM object when the handle is made; the text
        /// must match the ClsidAttribute above.
        /// </summary>
        public AxInCarVideoX3() : 
                base("272f568d-bb35-4992-bdd0-2bdd149fa951")
        {
            // Registers AboutBox as the handler for AxHost's about-box request. Because AboutBox
            // checks ocx, asking for the box before the control is attached throws
            // InvalidActiveXStateException.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        /// DispId 46 gives the property's dispatch id on the control interface. The Hidden setting
        /// keeps the designer from serializing it into InitializeComponent, where a read before the
        /// control exists would throw.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual object VpuEv
        {
            get
            {
                // The getter reports PropertyGet rather than MethodInvoke, so the exception tells
                // which kind of access failed; the value comes out as object, of whatever runtime
                // type the control returns.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VpuEv", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VpuEv;
            }
        }
        
        /// <summary>
        /// Plain field-backed events: each stays null until a handler subscribes, and only the
        /// matching internal Raise method below invokes it. ClickEvent, DblClick, MouseDownEvent
        /// and MouseUpEvent are separate from Control's inherited Click, DoubleClick, MouseDown and
        /// MouseUp events.
        /// </summary>
        public event System.EventHandler ClickEvent;
        public event System.EventHandler DblClick;
        public event System.EventHandler OnConnect;
        public event _DInCarVideoX3Events_OnFrameReceivedEventHandler OnFrameReceived;
        public event _DInCarVideoX3Events_OnDlEventEventHandler OnDlEvent;
        public event _DInCarVideoX3Events_FsGetURLEventEventHandler FsGetURLEvent;
        public event _DInCarVideoX3Events_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        public event System.EventHandler OnVpuEvDisconnected;
        public event _DInCarVideoX3Events_OnMetaEventEventHandler OnMetaEvent;
        public event _DInCarVideoX3Events_OnUpEventEventHandler OnUpEvent;
        public event _DInCarVideoX3Events_MouseDownEventHandler MouseDownEvent;
        public event _DInCarVideoX3Events_MouseUpEventHandler MouseUpEvent;
        public event _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        public event _DInCarVideoX3Events_OnVpuEvConnectEventHandler OnVpuEvConnect;
        public event _DInCarVideoX3Events_OnVpuEvRequestExEventHandler OnVpuEvRequestEx;
        public event _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;
        public event _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEventHandler OnVpuEvReceiveUDPMessage;
        public event _DInCarVideoX3Events_OnUTCChangedEventHandler OnUTCChanged;
        public event _DInCarVideoX3Events_OnGPIChangedEventHandler OnGPIChanged;
        public event _DInCarVideoX3Events_OnFlagsChangedEventHandler OnFlagsChanged;

        #region Wrapper methods
        /// <summary>
        /// Every method in this region follows one pattern. If ocx is null it throws
        /// InvalidActiveXStateException naming itself with MethodInvoke; otherwise it passes its
        /// arguments untouched to the same-named ocx member and returns that member's result. None
        /// validates arguments, so nulls, negatives or out-of-range values reach the control as
        /// given, and any exception the control throws propagates to the caller. All are virtual,
        /// so a subclass can override one to intercept a single call.
        /// </summary>
        public virtual double UpGetCurrentSize(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpGetCurrentSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The explicit double cast converts whatever numeric type the interface member
            // declares; if that is already double it changes nothing. The same pattern recurs in
            // the other double-returning wrappers.
            double result = ((double)(this.ocx.UpGetCurrentSize(id)));
            return result;
        }
        
        /// <summary>
        /// The bool comes from the control as is; a false return raises no exception, so callers
        /// must check it themselves.
        /// </summary>
        public virtual bool UpStop(int id, int mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.UpStop(id, mode);
            return result;
        }
        
        /// <summary>
        /// url and path are forwarded as given, including null, and options is passed as a bare
        /// int; the wrapper adds no flags or defaults.
        /// </summary>
        public virtual bool UpStart(int id, string url, string path, int options)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.UpStart(id, url, path, options);
            return result;
        }
        
        /// <summary>
        /// Nothing is cached here, so each call asks the control again and the answer can change
        /// between calls.
        /// </summary>
        public virtual bool EVIsAliveEx(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EVIsAliveEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EVIsAliveEx(id);
            return result;
        }
        
        /// <summary>
        /// args and the result are typed object; when ocx is a COM object, interop converts them to
        /// and from VARIANTs, so callers should check the returned runtime type before casting.
        /// </summary>
        public virtual object EvSendResponseEx(int handle, int code, object args)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendResponseEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.EvSendResponseEx(handle, code, args);
            return result;
        }
        
        /// <summary>
        /// Unlike EvSendRequestEx and EvSendResponseEx this yields only a bool, so no reply value
        /// comes back through this call.
        /// </summary>
        public virtual bool EvSendNotifyEx(int handle, object args)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendNotifyEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvSendNotifyEx(handle, args);
            return result;
        }
        
        /// <summary>
        /// handle goes through unchanged. EvConnectServerEx returns the same int type, but the
        /// wrapper keeps no table of handles, so any mapping between them lives in the control.
        /// </summary>
        public virtual object EvSendRequestEx(int handle, object args)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendRequestEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.EvSendRequestEx(handle, args);
            return result;
        }
        
        /// <summary>
        /// The wrapper neither forgets nor invalidates handle after this call; any later use of it
        /// is judged by the control alone.
        /// </summary>
        public virtual bool EvDisconnectEx(int handle)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvDisconnectEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvDisconnectEx(handle);
            return result;
        }
        
        /// <summary>
        /// Returns the control's int unchanged. The wrapper gives no special meaning to zero or
        /// negative results, so callers must interpret them by the control's conventions.
        /// </summary>
        public virtual int EvConnectServerEx(string ip, int port, string systemName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvConnectServerEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.EvConnectServerEx(ip, port, systemName);
            return result;
        }
        
        /// <summary>
        /// ip, port and systemName go through unvalidated; a port outside 0 to 65535 is not
        /// rejected here.
        /// </summary>
        public virtual bool EvListen(string ip, int port, string systemName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvListen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvListen(ip, port, systemName);
            return result;
        }
        
        /// <summary>
        /// On the COM path the value crosses as an OLE Automation DATE and interop turns it into a
        /// DateTime; the wrapper applies no time-zone or Kind adjustment.
        /// </summary>
        public virtual System.DateTime GetSnapShotTime()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSnapShotTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            System.DateTime result = this.ocx.GetSnapShotTime();
            return result;
        }
        
        public virtual int GetSnapShotFrameNumber()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSnapShotFrameNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.GetSnapShotFrameNumber();
            return result;
        }
        
        /// <summary>
        /// Both strings are forwarded as given; a false return or the control's own exception are
        /// the only failure signals.
        /// </summary>
        public virtual bool SaveXML(string url, string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveXML", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SaveXML(url, filename);
            return result;
        }
        
        /// <summary>
        /// Returns the control's string as is. A null or empty result is passed on without being
        /// told apart from any other value.
        /// </summary>
        public virtual string GetXMLElement(string filename, string tag)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXMLElement", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetXMLElement(filename, tag);
            return result;
        }
        
        /// <summary>
        /// Takes six port numbers where OpenRTP takes three. Each goes through as an int with no
        /// range or duplicate check, so passing the same port twice is left to the control.
        /// </summary>
        public virtual bool OpenRTP2(int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenRTP2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.OpenRTP2(audio_port1, audio_port2, audio_port3, audio_port4, video_port1, video_port2);
            return result;
        }
        
        public virtual string GetRTPStatus(int rtp_port1)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetRTPStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetRTPStatus(rtp_port1);
            return result;
        }
        
        /// <summary>
        /// The wrapper adds no timeout and no thread switch, so however long the control takes, the
        /// call runs and waits on the calling thread.
        /// </summary>
        public virtual bool EVWaitUDPMessage(int port)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EVWaitUDPMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EVWaitUDPMessage(port);
            return result;
        }
        
        /// <summary>
        /// ch is forwarded unchecked, and the result is cast to double as in UpGetCurrentSize.
        /// </summary>
        public virtual double GetFrameRate(int ch)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFrameRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double result = ((double)(this.ocx.GetFrameRate(ch)));
            return result;
        }
        
        public virtual bool SaveRTP()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveRTP", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SaveRTP();
            return result;
        }
        
        /// <summary>
        /// Takes no arguments and returns the control's int unchanged; PlayGlags below is a
        /// separate ocx member with the same shape, and neither wrapper calls the other.
        /// </summary>
        public virtual int PlayGPI()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayGPI", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.PlayGPI();
            return result;
        }
        
        public virtual int PlayGlags()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayGlags", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.PlayGlags();
            return result;
        }
        
        public virtual string GetPIOpenAddr(int handle)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPIOpenAddr", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetPIOpenAddr(handle);
            return result;
        }
        
        /// <summary>
        /// handle is an int here, while AddVideoWindow takes its window handle as a long; each is
        /// passed to the control with its own type, with no conversion between them.
        /// </summary>
        public virtual bool RedrawWindow(int handle)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RedrawWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.RedrawWindow(handle);
            return result;
        }
        
        /// <summary>
        /// Each query goes to the control anew with nothing cached, so IsStartFrame and IsEndFrame
        /// can disagree if the control's state changes between the two calls.
        /// </summary>
        public virtual bool IsStartFrame()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsStartFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.IsStartFrame();
            return result;
        }
        
        public virtual bool IsEndFrame()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsEndFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.IsEndFrame();
            return result;
        }
        
        /// <summary>
        /// Same arguments as FsSeek except that offset is a double, which can carry values beyond
        /// int's 2,147,483,647 limit. For example, 3,000,000,000 fits a double exactly, since
        /// doubles hold every integer up to 2^53, but would overflow FsSeek's int parameter.
        /// </summary>
        public virtual bool FsSeekD(int fd, double offset, int whence)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsSeekD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsSeekD(fd, offset, whence);
            return result;
        }
        
        /// <summary>
        /// Returns nothing, so the caller gets no sign that fd was valid; errors can only arrive as
        /// exceptions from the control.
        /// </summary>
        public virtual void FsClose(int fd)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsClose", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FsClose(fd);
        }
        
        /// <summary>
        /// The int result cannot represent anything above 2,147,483,647; FsGetSizeD below returns
        /// the control's value as a double for larger sizes.
        /// </summary>
        public virtual int FsGetSize(string url)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.FsGetSize(url);
            return result;
        }
        
        /// <summary>
        /// Doubles hold integers exactly up to 9,007,199,254,740,992 (2^53), so a value such as
        /// 5,000,000,000, far beyond int's range, comes back without rounding.
        /// </summary>
        public virtual double FsGetSizeD(string url)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetSizeD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double result = ((double)(this.ocx.FsGetSizeD(url)));
            return result;
        }
        
        public virtual bool FsEof(int fd)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsEof", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsEof(fd);
            return result;
        }
        
        /// <summary>
        /// id is chosen by the caller and passed through. The later Dl calls take an int id of the
        /// same type, but the wrapper does not track which ids were started or stopped.
        /// </summary>
        public virtual bool DlStart(int id, string src_url, string dst_path, int options)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.DlStart(id, src_url, dst_path, options);
            return result;
        }
        
        /// <summary>
        /// Together with DlGetCurrentSize a caller can work out a fraction: for example, 250,000
        /// current over 1,000,000 total gives 0.25. The wrapper does not divide and has no guard
        /// against a zero total.
        /// </summary>
        public virtual double DlGetTotalSize(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlGetTotalSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double result = ((double)(this.ocx.DlGetTotalSize(id)));
            return result;
        }
        
        public virtual double DlGetCurrentSize(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlGetCurrentSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double result = ((double)(this.ocx.DlGetCurrentSize(id)));
            return result;
        }
        
        /// <summary>
        /// The status is returned as a raw int; the wrapper defines no enum or meaning for its
        /// values.
        /// </summary>
        public virtual int DlGetStatus(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlGetStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.DlGetStatus(id);
            return result;
        }
        
        /// <summary>
        /// stop_mode is forwarded uninterpreted, with no check against any set of allowed values.
        /// </summary>
        public virtual bool DlStop(int id, int stop_mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.DlStop(id, stop_mode);
            return result;
        }
        
        /// <summary>
        /// FsGetURLStart, FsGetURLResponse, FsGetURLContent and FsGetURLStop share a caller-chosen
        /// id. Each is passed through independently and the wrapper enforces no call order, so
        /// sequencing them is up to the caller.
        /// </summary>
        public virtual bool FsGetURLStart(int id, string url, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetURLStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsGetURLStart(id, url, charset);
            return result;
        }
        
        public virtual bool FsGetURLStop(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetURLStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsGetURLStop(id);
            return result;
        }
        
        /// <summary>
        /// timeout is forwarded as an int. The wrapper neither applies a default nor measures time
        /// itself, so how long the call may take depends entirely on the control.
        /// </summary>
        public virtual int FsGetURLResponse(int id, int timeout)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetURLResponse", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.FsGetURLResponse(id, timeout);
            return result;
        }
        
        public virtual string FsGetURLContent(int id, int timeout)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetURLContent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.FsGetURLContent(id, timeout);
            return result;
        }
        
        /// <summary>
        /// Returns object rather than IntPtr; on the COM path its runtime type depends on the
        /// VARIANT the control returns, so check it before converting it to a handle.
        /// </summary>
        public virtual object GetHwnd()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetHwnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.GetHwnd();
            return result;
        }
        
        /// <summary>
        /// Same arguments as FsOpen plus an existing fd, all forwarded unchanged; the wrapper
        /// records no link between the old fd and the new url.
        /// </summary>
        public virtual bool FsReopen(int fd, string url, int openFlags, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsReopen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsReopen(fd, url, openFlags, charset);
            return result;
        }
        
        public virtual bool SetMetaFile(string url, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetMetaFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetMetaFile(url, charset);
            return result;
        }
        
        /// <summary>
        /// The result is typed object and passed through unconverted, so callers must inspect its
        /// runtime type before use.
        /// </summary>
        public virtual object GetBookmark(string url, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBookmark", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.GetBookmark(url, charset);
            return result;
        }
        
        /// <summary>
        /// ts is a string and offset_sec a double, both forwarded without parsing; unlike Jump,
        /// nothing here turns ts into a DateTime.
        /// </summary>
        public virtual bool JumpTS(string ts, double offset_sec)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JumpTS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.JumpTS(ts, offset_sec);
            return result;
        }
        
        /// <summary>
        /// vopNo passes through unchecked and is never compared with GetTotalVop, so an
        /// out-of-range number is handled, or refused with false, by the control.
        /// </summary>
        public virtual bool JumpVop(int vopNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JumpVop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.JumpVop(vopNo);
            return result;
        }
        
        public virtual int GetTotalVop()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetTotalVop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.GetTotalVop();
            return result;
        }
        
        public virtual int GetPlayVop()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPlayVop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.GetPlayVop();
            return result;
        }
        
        /// <summary>
        /// volume is forwarded with no clamping; a value outside whatever range the control accepts
        /// reaches it unchanged.
        /// </summary>
        public virtual bool SetPlayVolume(int volume)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlayVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetPlayVolume(volume);
            return result;
        }
        
        /// <summary>
        /// The wrapper stores no copy of mode. GetFullScreenMode asks the control, so its answer
        /// reflects what the control accepted, not what was last requested.
        /// </summary>
        public virtual bool SetFullScreenMode(bool mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetFullScreenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetFullScreenMode(mode);
            return result;
        }
        
        public virtual bool GetFullScreenMode()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFullScreenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.GetFullScreenMode();
            return result;
        }
        
        public virtual bool IsIntermittent()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsIntermittent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.IsIntermittent();
            return result;
        }
        
        /// <summary>
        /// SelectAudio takes an int channel and mode, while AudioSelect further down takes two
        /// bools; they are separate ocx members and neither wrapper calls the other.
        /// </summary>
        public virtual bool SelectAudio(int channel, int mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectAudio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SelectAudio(channel, mode);
            return result;
        }
        
        /// <summary>
        /// All five ints go through as given; a width or height of zero or below is not rejected
        /// here.
        /// </summary>
        public virtual bool SetVideoRect(int id, int left, int top, int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVideoRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetVideoRect(id, left, top, width, height);
            return result;
        }
        
        public virtual bool SetVideoChannel(int id, int ch)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVideoChannel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetVideoChannel(id, ch);
            return result;
        }
        
        /// <summary>
        /// hwnd is a long, so a 64-bit window handle fits, for example Handle.ToInt64() from a
        /// Control; narrowing it to int would lose the high half in a 64-bit process. The returned
        /// int id is not recorded by the wrapper.
        /// </summary>
        public virtual int AddVideoWindow(long hwnd, int ch, int left, int top, int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddVideoWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.AddVideoWindow(hwnd, ch, left, top, width, height);
            return result;
        }
        
        /// <summary>
        /// Nothing in the wrapper tracks added windows, so removing an id twice, or one never
        /// added, is decided by the control.
        /// </summary>
        public virtual bool RemoveVideoWindow(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveVideoWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.RemoveVideoWindow(id);
            return result;
        }

        public virtual int UpGetStatus(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpGetStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.UpGetStatus(id);
            return result;
        }
        
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        /// <summary>
        /// time_offset is a DateTime, not a TimeSpan; it is passed through with only the conversion
        /// interop does on the COM path, as in OpenHttp and OpenURL.
        /// </summary>
        public virtual bool OpenFile(string filename, System.DateTime time_offset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.OpenFile(filename, time_offset);
            return result;
        }
        
        /// <summary>
        /// Three ports where OpenRTP2 takes six; all are plain ints passed without range checks.
        /// </summary>
        public virtual bool OpenRTP(int audio_port1, int audio_port2, int video_port)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenRTP", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.OpenRTP(audio_port1, audio_port2, video_port);
            return result;
        }
        
        /// <summary>
        /// Forwards to the control only. It does not dispose this host, release ocx or detach the
        /// sink, so ocx stays set and later calls still reach the control.
        /// </summary>
        public virtual void Close()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Close();
        }
        
        public virtual bool Play()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Play", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.Play();
            return result;
        }
        
        /// <summary>
        /// Pause and Stop return nothing, unlike Play's bool, so their failures can only show up as
        /// exceptions.
        /// </summary>
        public virtual void Pause()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pause", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Pause();
        }
        
        public virtual void Stop()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }
        
        /// <summary>
        /// speed passes as an int with no range check; SlowPlay, FastForward and FastBackward are
        /// independent forwards with no shared state in the wrapper.
        /// </summary>
        public virtual bool SlowPlay(int speed)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SlowPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SlowPlay(speed);
            return result;
        }
        
        public virtual bool FastForward(int speed)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FastForward", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FastForward(speed);
            return result;
        }
        
        public virtual bool FastBackward(int speed)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FastBackward", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FastBackward(speed);
            return result;
        }
        
        /// <summary>
        /// A method rather than a property, so each read is a fresh call to the control.
        /// </summary>
        public virtual System.DateTime PlayTime()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            System.DateTime result = this.ocx.PlayTime();
            return result;
        }

        public virtual bool IsActive()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsActive", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.IsActive();
            return result;
        }
        
        /// <summary>
        /// time is forwarded unchecked; the wrapper does not clamp it between GetStartTime and
        /// GetEndTime.
        /// </summary>
        public virtual bool Jump(System.DateTime time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Jump", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.Jump(time);
            return result;
        }
        
        public virtual bool NextFrame()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NextFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.NextFrame();
            return result;
        }
        
        public virtual bool PrevFrame()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrevFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.PrevFrame();
            return result;
        }
        
        /// <summary>
        /// Declaring a method named Resize hides Control's inherited Resize event within this
        /// class, so code typed as AxInCarVideoX3 gets this method. It only forwards width and
        /// height to the control and changes neither Size nor Bounds of the host.
        /// </summary>
        public virtual bool Resize(int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Resize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.Resize(width, height);
            return result;
        }
        
        /// <summary>
        /// filename is passed as given, so relative paths are resolved by the control, not against
        /// any directory chosen here.
        /// </summary>
        public virtual bool SnapShot(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SnapShot", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SnapShot(filename);
            return result;
        }
        
        public virtual bool AudioSelect(bool ch1, bool ch2)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioSelect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.AudioSelect(ch1, ch2);
            return result;
        }
        
        public virtual System.DateTime GetStartTime()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetStartTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            System.DateTime result = this.ocx.GetStartTime();
            return result;
        }
        
        public virtual System.DateTime GetEndTime()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEndTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            System.DateTime result = this.ocx.GetEndTime();
            return result;
        }
        
        /// <summary>
        /// ratio is not checked for zero, negative or NaN; for example, 16.0 / 9.0 reaches the
        /// control as about 1.778.
        /// </summary>
        public virtual bool SetAspectRatio(double ratio)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAspectRatio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetAspectRatio(ratio);
            return result;
        }
        
        public virtual double GetAspectRatio()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAspectRatio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double result = ((double)(this.ocx.GetAspectRatio()));
            return result;
        }
        
        /// <summary>
        /// Both name and value are strings, and the wrapper keeps no record of them, so nothing
        /// here can read a setting back.
        /// </summary>
        public virtual bool SetParam(string name, string value)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetParam(name, value);
            return result;
        }
        
        /// <summary>
        /// host and path are passed separately and not joined into a URL here; OpenURL takes a
        /// single url string instead.
        /// </summary>
        public virtual bool OpenHttp(string host, string path, System.DateTime time_offset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenHttp", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.OpenHttp(host, path, time_offset);
            return result;
        }
        
        public virtual bool OpenURL(string url, System.DateTime time_offset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.OpenURL(url, time_offset);
            return result;
        }
        
        /// <summary>
        /// Returns the control's int unchanged. It is the same type as the fd parameter of the
        /// other Fs methods, and since the wrapper keeps no list of open values, closing them is up
        /// to the caller.
        /// </summary>
        public virtual int FsOpen(string url, int openFlags, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.FsOpen(url, openFlags, charset);
            return result;
        }
        
        /// <summary>
        /// Unlike the FsGetURLStart group, this single call takes no id and returns the string
        /// directly.
        /// </summary>
        public virtual string FsGetURL(string url, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.FsGetURL(url, charset);
            return result;
        }
        
        public virtual string FsGetLine(int fd)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.FsGetLine(fd);
            return result;
        }
        
        public virtual string FsReadString(int fd, int len)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsReadString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.FsReadString(fd, len);
            return result;
        }
        
        /// <summary>
        /// FsReadString returns a string for the same fd and len, while this returns object; check
        /// the runtime type of the result before casting.
        /// </summary>
        public virtual object FsRead(int fd, int len)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsRead", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.FsRead(fd, len);
            return result;
        }
        
        /// <summary>
        /// offset is an int, so it runs from -2,147,483,648 to 2,147,483,647; FsSeekD takes a
        /// double for values outside that range.
        /// </summary>
        public virtual bool FsSeek(int fd, int offset, int whence)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsSeek", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsSeek(fd, offset, whence);
            return result;
        }
        #endregion

        /// <summary>
        /// Without COM (Mono off Windows) AxHost refuses to create the ActiveX window; the
        /// control is then attached and its events sunk here, with no window of its own.
        /// </summary>
        protected override void CreateHandle()
        {
            // Only NotSupportedException is caught; any other failure from base.CreateHandle still
            // propagates to the caller.
            try
            {
                base.CreateHandle();
            }
            catch (System.NotSupportedException)
            {
                // The null check keeps a second CreateHandle, for example from EndInit or a
                // recreated handle, from attaching again and adding a second sink.
                if ((this.ocx == null))
                {
                    this.AttachInterfaces();
                    this.CreateSink();
                }
            }
        }

        /// <summary>
        /// AxHost creates the control at EndInit once it has a parent, even a hidden one; Mono's
        /// AxHost leaves that out, so it is done here.
        /// </summary>
        public new void EndInit()
        {
            // Because the class re-lists ISupportInitialize, C# maps the interface's EndInit to
            // this public new method, so designer code calling it through ISupportInitialize
            // reaches it. base.EndInit runs first, so AxHost's own work finishes before the check.
            base.EndInit();
            // With no parent nothing is created now, and creation waits for a later handle. If ocx
            // is already set, CreateHandle is not called again.
            if ((this.ocx == null) && (this.Parent != null))
            {
                this.CreateHandle();
            }
        }

        protected override void CreateSink()
        {
            try
            {
                // Created first so it exists for both the Advise call and the cookie. If a later
                // step throws, this field stays set even though events may not be wired.
                this.eventMulticaster = new AxInCarVideoX3EventMulticaster(this);
                // The stand-in control (no COM here) calls the multicaster itself.
                (this.ocx as InCarVideoControls.InCarVideoX3Control)?.Advise(this, this.eventMulticaster);
                // Subscribes the multicaster to the control's _DInCarVideoX3Events connection
                // point. The cookie must be kept, because DetachSink needs it to unsubscribe. If
                // ocx is still null here, the constructor throws, the catch swallows it, and no
                // player events reach the form.
                // The stand-in has no connection points: under Mono the cookie would throw again in its finalizer.
                if (!(this.ocx is InCarVideoControls.InCarVideoX3Control))
                    this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(InCarVideoX3Lib._DInCarVideoX3Events));
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // When no cookie was created this throws NullReferenceException and the catch
                // absorbs it, so detaching is then a no-op; the field is not cleared afterwards.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the object AxHost created, or null when there is none, in which
                // case an InCarVideoX3Control is constructed here. The cast needs that object to
                // implement _DInCarVideoX3. If the cast or construction throws, the catch leaves
                // ocx null, and every wrapper call then throws InvalidActiveXStateException.
                this.ocx =((InCarVideoX3Lib._DInCarVideoX3)(this.GetOcx() ?? new InCarVideoControls.InCarVideoX3Control()));
            } catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Each Raise method checks its event for null first, because invoking an event with no
        /// subscribers would throw NullReferenceException. Handlers run synchronously on the thread
        /// that calls the Raise method. sender is passed on as received rather than replaced by
        /// this wrapper, and an exception from a handler propagates back to that caller. Being
        /// internal, these can be called only from within this assembly.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, System.EventArgs e)
        {
            if ((this.ClickEvent != null))
            {
                this.ClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if ((this.DblClick != null))
            {
                this.DblClick(sender, e);
            }
        }
        
        internal void RaiseOnOnConnect(object sender, System.EventArgs e)
        {
            if ((this.OnConnect != null))
            {
                this.OnConnect(sender, e);
            }
        }
        
        /// <summary>
        /// The event-argument object is handed on as received, so handlers see the same instance
        /// the caller built.
        /// </summary>
        internal void RaiseOnOnFrameReceived(object sender, _DInCarVideoX3Events_OnFrameReceivedEvent e)
        {
            if ((this.OnFrameReceived != null))
            {
                this.OnFrameReceived(sender, e);
            }
        }
        
        internal void RaiseOnOnDlEvent(object sender, _DInCarVideoX3Events_OnDlEventEvent e)
        {
            if ((this.OnDlEvent != null))
            {
                this.OnDlEvent(sender, e);
            }
        }
        
        internal void RaiseOnFsGetURLEvent(object sender, _DInCarVideoX3Events_FsGetURLEventEvent e)
        {
            if ((this.FsGetURLEvent != null))
            {
                this.FsGetURLEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvNotify(object sender, _DInCarVideoX3Events_OnVpuEvNotifyEvent e)
        {
            if ((this.OnVpuEvNotify != null))
            {
                this.OnVpuEvNotify(sender, e);
            }
        }
        
        /// <summary>
        /// Carries plain EventArgs, while OnVpuEvDisconnectEx has its own argument type; the two
        /// are raised independently, and one never triggers the other.
        /// </summary>
        internal void RaiseOnOnVpuEvDisconnected(object sender, System.EventArgs e)
        {
            if ((this.OnVpuEvDisconnected != null))
            {
                this.OnVpuEvDisconnected(sender, e);
            }
        }
        
        internal void RaiseOnOnMetaEvent(object sender, _DInCarVideoX3Events_OnMetaEventEvent e)
        {
            if ((this.OnMetaEvent != null))
            {
                this.OnMetaEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnUpEvent(object sender, _DInCarVideoX3Events_OnUpEventEvent e)
        {
            if ((this.OnUpEvent != null))
            {
                this.OnUpEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raising MouseDownEvent here does not fire Control's inherited MouseDown; the two are
        /// separate events with separate subscribers.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DInCarVideoX3Events_MouseDownEvent e)
        {
            if ((this.MouseDownEvent != null))
            {
                this.MouseDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseUpEvent(object sender, _DInCarVideoX3Events_MouseUpEvent e)
        {
            if ((this.MouseUpEvent != null))
            {
                this.MouseUpEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvDisconnectEx(object sender, _DInCarVideoX3Events_OnVpuEvDisconnectExEvent e)
        {
            if ((this.OnVpuEvDisconnectEx != null))
            {
                this.OnVpuEvDisconnectEx(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvConnect(object sender, _DInCarVideoX3Events_OnVpuEvConnectEvent e)
        {
            if ((this.OnVpuEvConnect != null))
            {
                this.OnVpuEvConnect(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvRequestEx(object sender, _DInCarVideoX3Events_OnVpuEvRequestExEvent e)
        {
            if ((this.OnVpuEvRequestEx != null))
            {
                this.OnVpuEvRequestEx(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvNotifyEx(object sender, _DInCarVideoX3Events_OnVpuEvNotifyExEvent e)
        {
            if ((this.OnVpuEvNotifyEx != null))
            {
                this.OnVpuEvNotifyEx(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvReceiveUDPMessage(object sender, _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEvent e)
        {
            if ((this.OnVpuEvReceiveUDPMessage != null))
            {
                this.OnVpuEvReceiveUDPMessage(sender, e);
            }
        }
        
        /// <summary>
        /// Like every relay here it updates no wrapper field, so the wrapper keeps no last-known
        /// value of anything reported through these events.
        /// </summary>
        internal void RaiseOnOnUTCChanged(object sender, _DInCarVideoX3Events_OnUTCChangedEvent e)
        {
            if ((this.OnUTCChanged != null))
            {
                this.OnUTCChanged(sender, e);
            }
        }
        
        internal void RaiseOnOnGPIChanged(object sender, _DInCarVideoX3Events_OnGPIChangedEvent e)
        {
            if ((this.OnGPIChanged != null))
            {
                this.OnGPIChanged(sender, e);
            }
        }
        
        /// <summary>
        /// The last relay follows the same null check and synchronous call as the others; it
        /// returns nothing to its caller.
        /// </summary>
        internal void RaiseOnOnFlagsChanged(object sender, _DInCarVideoX3Events_OnFlagsChangedEvent e)
        {
            if ((this.OnFlagsChanged != null))
            {
                this.OnFlagsChanged(sender, e);
            }
        }
    }
}
