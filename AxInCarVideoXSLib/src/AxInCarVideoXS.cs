/*
 * Hosts the XS player control in Windows Forms, letting .NET code call it and receive its events.
 * Calls go from each public wrapper straight to the ocx field. AttachInterfaces fills ocx with the
 * COM object or, when none is available, a managed InCarVideoXSControl, and every wrapper throws
 * InvalidActiveXStateException while ocx is still null. Events flow the other way: CreateSink
 * builds the multicaster and connects it through Advise or a connection-point cookie, and the
 * internal Raise methods at the end fire the public events. CreateHandle and EndInit make sure
 * attaching and then sinking happen even where AxHost will not create the ActiveX window.
 */
namespace AxInCarVideoXSLib
{
    /// <summary>
    /// The Windows Forms host of the XS player ActiveX control, built like AxInCarVideoX3: every
    /// member of _DInCarVideoXS passed through to the control, and its events re-raised as .NET
    /// events through AxInCarVideoXSEventMulticaster.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("OnFlagsChanged")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{a1e8cc83-0670-402d-a6a2-c6c2b08bd853}")]
    public class AxInCarVideoXS : System.Windows.Forms.AxHost, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, and it is the only route from the wrappers
        /// to the control. It holds either the COM object from GetOcx or a managed
        /// InCarVideoXSControl. AttachInterfaces swallows its exceptions, so a failed cast leaves
        /// this null and every wrapper then throws instead of calling.
        /// </summary>
        private InCarVideoXSLib._DInCarVideoXS ocx = null;
        /// <summary>
        /// Replaced by a new instance on each CreateSink call. It is handed to the control either
        /// through Advise or through the connection-point cookie.
        /// </summary>
        private AxInCarVideoXSEventMulticaster eventMulticaster;
        /// <summary>
        /// Set only when the attached control is not the managed InCarVideoXSControl. With that
        /// control it stays null, and DetachSink's Disconnect call then throws into its empty
        /// catch.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The CLSID passed to AxHost is the same GUID as the ClsidAttribute, written without
        /// braces. AxHost uses it to create the ActiveX object, so the two must change together.
        /// </summary>
        public AxInCarVideoXS() :
                base("a1e8cc83-0670-402d-a6a2-c6c2b08bd853")
        {
            // Registers AboutBox as AxHost's about-box handler. An about-box request therefore
            // goes through the wrapper below and throws the same InvalidActiveXStateException when
            // no control is attached yet.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// These are field-like events: each stays null until a handler subscribes, and only the
        /// Raise methods at the end invoke them. The DefaultEvent attribute names OnFlagsChanged,
        /// so that is the handler a designer generates by default. The three events typed
        /// System.EventHandler carry no data beyond EventArgs.
        /// </summary>
        public event _DInCarVideoXSEvents_OnFlagsChangedEventHandler OnFlagsChanged;
        public event _DInCarVideoXSEvents_OnFrameReceivedEventHandler OnFrameReceived;
        public event _DInCarVideoXSEvents_OnMetaEventEventHandler OnMetaEvent;
        public event _DInCarVideoXSEvents_OnUpEventEventHandler OnUpEvent;
        public event _DInCarVideoXSEvents_OnUTCChangedEventHandler OnUTCChanged;
        public event _DInCarVideoXSEvents_OnVpuEvConnectEventHandler OnVpuEvConnect;
        public event _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        public event _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;
        public event _DInCarVideoXSEvents_OnVpuEvRequestExEventHandler OnVpuEvRequestEx;
        public event _DInCarVideoXSEvents_OnFileStatusEventHandler OnFileStatus;
        public event _DInCarVideoXSEvents_OnErrorMessageEventHandler OnErrorMessage;
        public event _DInCarVideoXSEvents_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        public event System.EventHandler OnVpuEvDisconnected;
        public event _DInCarVideoXSEvents_OnReadFileEventHandler OnReadFile;
        public event _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler OnTimeChangedMP4;
        public event _DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler OnVpuEvConnectedEx;
        /// <summary>
        /// ClickEvent, MouseDownEvent, DblClick and MouseUpEvent are this class's own events,
        /// separate from the inherited Control.Click, MouseDown, DoubleClick and MouseUp. Handlers
        /// on the inherited events do not receive what the Raise methods pass here.
        /// </summary>
        public event System.EventHandler ClickEvent;
        public event _DInCarVideoXSEvents_MouseDownEventHandler MouseDownEvent;
        public event System.EventHandler DblClick;
        public event _DInCarVideoXSEvents_MouseUpEventHandler MouseUpEvent;

        #region Wrapper methods
        /// <summary>
        /// Every wrapper in this region has the shape seen here: a null check on ocx, then a direct
        /// call with the arguments in the same order, and the control's result returned unchanged.
        /// No exception handling is added, so anything the control throws reaches the caller. Being
        /// virtual, each wrapper can be overridden by a subclass.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                // The string names the member in the exception message, and MethodInvoke marks it
                // as a method call rather than a property access. ocx is null before the control
                // is attached, for example before CreateHandle or before EndInit with a parent, or
                // after a failed AttachInterfaces.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Close forwards the call and leaves ocx set, so later wrappers keep calling the same
        /// control object. Nothing here detaches the sink or clears the cookie.
        /// </summary>
        public virtual void Close()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Close();
        }
        
        /// <summary>
        /// hwnd is a 64-bit long, so the caller must widen a window's IntPtr handle, for example
        /// with ToInt64. width and height go through without range checks.
        /// </summary>
        public virtual bool AddVideoWindow(int instance_id, long hwnd, int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddVideoWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The bool is the control's own answer. A false result is handed back as is and never
            // turned into an exception here.
            bool result = this.ocx.AddVideoWindow(instance_id, hwnd, width, height);
            return result;
        }
        
        /// <summary>
        /// The int result is passed back untouched. The host gives it no meaning, keeps no list of
        /// modules, and does not check the instance_id ints taken by later methods against anything
        /// before forwarding them.
        /// </summary>
        public virtual int AddPlayModule(int source_type, int channel)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddPlayModule", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.AddPlayModule(source_type, channel);
            return result;
        }
        
        /// <summary>
        /// Removal is only forwarded. Because the host tracks no instances, a repeated or unknown
        /// id still reaches the control, and the control's bool decides the outcome.
        /// </summary>
        public virtual bool RemovePlayModule(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemovePlayModule", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.RemovePlayModule(instance_id);
            return result;
        }
        
        /// <summary>
        /// width and height are ints forwarded without bounds checks. Unlike AddVideoWindow, no
        /// hwnd is passed.
        /// </summary>
        public virtual bool SetVideoRect(int instance_id, int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVideoRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetVideoRect(instance_id, width, height);
            return result;
        }
        
        /// <summary>
        /// Takes no instance id, unlike its neighbours. Its bool is forwarded unchanged.
        /// </summary>
        public virtual bool RedrawWindow()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RedrawWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.RedrawWindow();
            return result;
        }
        
        /// <summary>
        /// Takes only the instance id, whereas AddVideoWindow also took an hwnd and a size.
        /// </summary>
        public virtual bool RemoveVideoWindow(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveVideoWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.RemoveVideoWindow(instance_id);
            return result;
        }
        
        /// <summary>
        /// color is a plain int with no System.Drawing.Color conversion here, so the caller decides
        /// how the colour is packed into it.
        /// </summary>
        public virtual bool SetBackColor(int instance_id, int color)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetBackColor(instance_id, color);
            return result;
        }
        
        /// <summary>
        /// ClearImage takes only the instance id and forwards it.
        /// </summary>
        public virtual bool ClearImage(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.ClearImage(instance_id);
            return result;
        }
        
        /// <summary>
        /// volume and balance are forwarded as given, with no clamping or range check in the host.
        /// </summary>
        public virtual bool SetAudioVolume(int instance_id, int volume, int balance)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAudioVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetAudioVolume(instance_id, volume, balance);
            return result;
        }
        
        /// <summary>
        /// Both strings go to the control as they are, with no null, empty or name check here. The
        /// result only tells whether the control accepted the pair.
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
        /// ip, port and system_name reach the control unchecked. The returned int is not stored by
        /// the host, and no other wrapper reads it back.
        /// </summary>
        public virtual int EvConnectServerEx(string ip, int port, string system_name)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvConnectServerEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.EvConnectServerEx(ip, port, system_name);
            return result;
        }
        
        /// <summary>
        /// ihandle is forwarded unchecked. The host keeps no connection table, so reporting an
        /// unknown handle is left to the control.
        /// </summary>
        public virtual bool EvDisconnectServerEx(int ihandle)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvDisconnectServerEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvDisconnectServerEx(ihandle);
            return result;
        }
        
        /// <summary>
        /// vaArgs is typed object. With the COM object it crosses interop as a VARIANT; with the
        /// managed InCarVideoXSControl the same reference is passed in an ordinary method call.
        /// </summary>
        public virtual bool EvSendNotifyEx(int ihandle, object vaArgs)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendNotifyEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvSendNotifyEx(ihandle, vaArgs);
            return result;
        }
        
        /// <summary>
        /// The result is also typed object, and the wrapper performs no conversion, so callers must
        /// test or cast it.
        /// </summary>
        public virtual object EvSendRequestEx(int ihandle, object vaArgs)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendRequestEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.EvSendRequestEx(ihandle, vaArgs);
            return result;
        }
        
        /// <summary>
        /// code is an int passed alongside vaArgs, and the host gives neither of them any meaning.
        /// </summary>
        public virtual bool EvSendResponseEx(int ihandle, int code, object vaArgs)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendResponseEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvSendResponseEx(ihandle, code, vaArgs);
            return result;
        }
        
        /// <summary>
        /// port_no and range go through as two ints; any port arithmetic happens in the control,
        /// not here.
        /// </summary>
        public virtual bool OpenRTP3(int port_no, int range)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenRTP3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.OpenRTP3(port_no, range);
            return result;
        }
        
        /// <summary>
        /// appType is forwarded as given. VSStart and VSStop take no instance id, and the host does
        /// not remember whether VSStart succeeded, so calling VSStop first still reaches the
        /// control.
        /// </summary>
        public virtual bool VSStart(int appType)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VSStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.VSStart(appType);
            return result;
        }
        
        public virtual bool VSStop()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VSStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.VSStop();
            return result;
        }
        
        /// <summary>
        /// mode is forwarded as an int. FastBackward and FastForward share the same argument shape
        /// and differ only in the member they call.
        /// </summary>
        public virtual bool FastBackward(int instance_id, int mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FastBackward", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FastBackward(instance_id, mode);
            return result;
        }
        
        public virtual bool FastForward(int instance_id, int mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FastForward", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FastForward(instance_id, mode);
            return result;
        }
        
        /// <summary>
        /// utc_time is a string the host neither parses nor validates, so its format is whatever
        /// the control accepts. A bad value shows up only as the control's return value or
        /// exception.
        /// </summary>
        public virtual bool Jump(int instance_id, string utc_time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Jump", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.Jump(instance_id, utc_time);
            return result;
        }
        
        /// <summary>
        /// NextFrame and PrevFrame, like Pause, Play and Stop, take only the instance id and
        /// forward it.
        /// </summary>
        public virtual bool NextFrame(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NextFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.NextFrame(instance_id);
            return result;
        }
        
        public virtual bool Pause(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pause", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.Pause(instance_id);
            return result;
        }
        
        public virtual bool Play(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Play", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.Play(instance_id);
            return result;
        }
        
        public virtual bool PrevFrame(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrevFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.PrevFrame(instance_id);
            return result;
        }
        
        /// <summary>
        /// direction and mode are separate ints, and the host restricts neither.
        /// </summary>
        public virtual bool SlowPlay(int instance_id, int direction, int mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SlowPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SlowPlay(instance_id, direction, mode);
            return result;
        }
        
        /// <summary>
        /// file_name and format reach the control unchanged. The host does not create directories,
        /// check the path or map format to a file extension.
        /// </summary>
        public virtual bool SnapShot(int instance_id, string file_name, int format)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SnapShot", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SnapShot(instance_id, file_name, format);
            return result;
        }
        
        public virtual bool Stop(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.Stop(instance_id);
            return result;
        }
        
        /// <summary>
        /// file_no and the two strings are forwarded as given. Nothing here checks that file
        /// numbers are unique or in order.
        /// </summary>
        public virtual bool AddPlayList(int instance_id, int file_no, string filepath, string file_start)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddPlayList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.AddPlayList(instance_id, file_no, filepath, file_start);
            return result;
        }
        
        public virtual bool DeletePlayList(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeletePlayList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.DeletePlayList(instance_id);
            return result;
        }
        
        /// <summary>
        /// The string is returned exactly as the control gives it.
        /// </summary>
        public virtual string GetPlayList(int instance_id, int file_no)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPlayList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetPlayList(instance_id, file_no);
            return result;
        }
        
        /// <summary>
        /// play_start and play_end are handed over as a pair of strings, and no ordering between
        /// them is checked here.
        /// </summary>
        public virtual bool SetPlayTimeRange(int instance_id, string play_start, string play_end)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlayTimeRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetPlayTimeRange(instance_id, play_start, play_end);
            return result;
        }
        
        /// <summary>
        /// time_flg is forwarded as an int, and the host attaches no meaning to it.
        /// </summary>
        public virtual string GetPlayTimeRange(int instance_id, int time_flg)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPlayTimeRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetPlayTimeRange(instance_id, time_flg);
            return result;
        }
        
        /// <summary>
        /// gap_time goes through as an int, with no unit conversion in the host.
        /// </summary>
        public virtual bool SetFileGapTime(int instance_id, int gap_time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetFileGapTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetFileGapTime(instance_id, gap_time);
            return result;
        }
        
        /// <summary>
        /// jump_time is forwarded without parsing, like utc_time in Jump.
        /// </summary>
        public virtual bool PlaySyncJump(int instance_id, string jump_time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlaySyncJump", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.PlaySyncJump(instance_id, jump_time);
            return result;
        }
        
        /// <summary>
        /// IsActive, PlayFlags and PlayTime only query the control. None of them caches state in
        /// the host, so each call reaches the control again.
        /// </summary>
        public virtual bool IsActive(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsActive", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.IsActive(instance_id);
            return result;
        }
        
        public virtual int PlayFlags(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayFlags", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.PlayFlags(instance_id);
            return result;
        }
        
        public virtual string PlayTime(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.PlayTime(instance_id);
            return result;
        }
        
        /// <summary>
        /// GetStartTime, GetEndTime and GetSnapShotTime return the control's strings without
        /// parsing them into DateTime.
        /// </summary>
        public virtual string GetStartTime(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetStartTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetStartTime(instance_id);
            return result;
        }
        
        public virtual string GetEndTime(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEndTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetEndTime(instance_id);
            return result;
        }
        
        public virtual string GetSnapShotTime(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSnapShotTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetSnapShotTime(instance_id);
            return result;
        }
        
        /// <summary>
        /// The frame number is an int taken straight from the control.
        /// </summary>
        public virtual int GetSnapShotFrameNumber(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSnapShotFrameNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.GetSnapShotFrameNumber(instance_id);
            return result;
        }
        
        /// <summary>
        /// openflgs and charset are forwarded raw, and the int result is not kept by the host.
        /// FsClose, FsRead and FsSeekD each take an fd int and forward it unchecked, so nothing
        /// here pairs opens with closes.
        /// </summary>
        public virtual int FsOpen(string url, int openflgs, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.FsOpen(url, openflgs, charset);
            return result;
        }
        
        /// <summary>
        /// FsClose has no result, so beyond an exception from the control the host cannot tell
        /// success from failure.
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
        /// The size comes back as a double, which holds whole numbers exactly up to 2^53, far
        /// beyond 32-bit sizes.
        /// </summary>
        public virtual double FsGetSizeD(string url)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetSizeD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double result = this.ocx.FsGetSizeD(url);
            return result;
        }
        
        /// <summary>
        /// len is an int, so one read asks for at most int.MaxValue. The data comes back as object
        /// and must be cast by the caller.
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
        /// offset is a double, like the size from FsGetSizeD, and whence is an int forwarded as is.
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
        /// url and charset are forwarded, and the result string is returned unchanged.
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
        
        /// <summary>
        /// id, requestUri, filepath and options go to the control as given. UpStop and UpGetStatus
        /// take the same kind of int id and forward it.
        /// </summary>
        public virtual bool UpStart(int id, string requestUri, string filepath, int options)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.UpStart(id, requestUri, filepath, options);
            return result;
        }
        
        public virtual bool UpStop(int id, int stop_mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.UpStop(id, stop_mode);
            return result;
        }
        
        /// <summary>
        /// The status is an int straight from the control, and each call asks the control again.
        /// </summary>
        public virtual int UpGetStatus(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpGetStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.UpGetStatus(id);
            return result;
        }
        
        /// <summary>
        /// mode is forwarded as an int without a check.
        /// </summary>
        public virtual bool SetRcvMetaBinary(int mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetRcvMetaBinary", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetRcvMetaBinary(mode);
            return result;
        }
        
        /// <summary>
        /// url and tag are forwarded; the host does no XML handling of its own.
        /// </summary>
        public virtual string GetXMLElement(string url, string tag)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXMLElement", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetXMLElement(url, tag);
            return result;
        }
        
        /// <summary>
        /// GetVpuEv takes no arguments and returns the control's object as is.
        /// </summary>
        public virtual object GetVpuEv()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVpuEv", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.GetVpuEv();
            return result;
        }
        
        /// <summary>
        /// Works like SnapShot but with a utc_time string before file_name and format. All four
        /// arguments reach the control in this order.
        /// </summary>
        public virtual bool SaveThumbnail(int instance_id, string utc_time, string file_name, int format)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveThumbnail", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SaveThumbnail(instance_id, utc_time, file_name, format);
            return result;
        }
        
        /// <summary>
        /// The host holds no copy of the meta list, so GetMetaList always asks the control and
        /// DeleteMetaList clears nothing on this side.
        /// </summary>
        public virtual bool AddMetaList(int id_no, string url, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddMetaList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.AddMetaList(id_no, url, charset);
            return result;
        }
        
        public virtual bool DeleteMetaList()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteMetaList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.DeleteMetaList();
            return result;
        }
        
        public virtual string GetMetaList(int id_no)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMetaList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetMetaList(id_no);
            return result;
        }
        
        /// <summary>
        /// Twenty-six arguments are forwarded by position, so swapping two ints compiles silently
        /// and changes what the control receives. Every argument is an int, including the _Name
        /// ones, except strFont, which is a string.
        /// </summary>
        public virtual bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlayOSD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetPlayOSD(agency, unit, shift, area, vehicleID, officer1_ID, officer1_Name, officer2_ID, officer2_Name, camera_ID, gPS_LAT, gPS_LON, gPS_SPD, radar_OWN, radar_TGT, fiveFields, fiveFields_BWC, trigger, timeStamp, textLine, strColor, borderColor, strPos, strFont, displayMode, displayOrder);
            return result;
        }
        
        /// <summary>
        /// utc_time is forwarded without parsing, as in Jump.
        /// </summary>
        public virtual bool PlayByTime(int instance_id, string utc_time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayByTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.PlayByTime(instance_id, utc_time);
            return result;
        }
        
        /// <summary>
        /// The host records no open port, so StreamingPortClose still reaches the control after a
        /// failed StreamingPortOpen.
        /// </summary>
        public virtual bool StreamingPortOpen(int instance_id, int port_no)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StreamingPortOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.StreamingPortOpen(instance_id, port_no);
            return result;
        }
        
        public virtual bool StreamingPortClose(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StreamingPortClose", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.StreamingPortClose(instance_id);
            return result;
        }
        
        /// <summary>
        /// The six settings are plain objects forwarded without inspection; their shape is whatever
        /// the control expects.
        /// </summary>
        public virtual bool SetOsdInfo(object pLoginInfo, object pStreamSettings, object pTriggerSettings, object pSpeedTriggerSettings, object pTimeSettings, object pDeviceInformation)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOsdInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetOsdInfo(pLoginInfo, pStreamSettings, pTriggerSettings, pSpeedTriggerSettings, pTimeSettings, pDeviceInformation);
            return result;
        }
        
        /// <summary>
        /// plStatus is passed by reference straight through. Whatever value the control writes into
        /// it is what the caller sees after the call, alongside the bool result.
        /// </summary>
        public virtual bool FsDelete(string pszUrl, ref int plStatus)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsDelete", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsDelete(pszUrl, ref plStatus);
            return result;
        }
        
        /// <summary>
        /// pClass is the only unsigned argument among the wrappers; videoCh and audioCh are ints.
        /// </summary>
        public virtual bool SavePlayData(int videoCh, int audioCh, uint pClass)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SavePlayData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SavePlayData(videoCh, audioCh, pClass);
            return result;
        }
        
        /// <summary>
        /// GetParam takes a charset that SetParam does not. Both strings are forwarded unchanged.
        /// </summary>
        public virtual string GetParam(string name, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetParam(name, charset);
            return result;
        }
        
        /// <summary>
        /// id, url and charset go through unchanged.
        /// </summary>
        public virtual bool BWCSnapshot(int id, string url, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BWCSnapshot", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.BWCSnapshot(id, url, charset);
            return result;
        }
        
        /// <summary>
        /// The MP4 methods mirror earlier ones but take a process_time string where those take
        /// utc_time or jump_time. Neither kind of string is parsed here.
        /// </summary>
        public virtual bool JumpMP4(int instance_id, string process_time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JumpMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.JumpMP4(instance_id, process_time);
            return result;
        }
        
        /// <summary>
        /// Has the same argument shape as AddPlayList and is forwarded the same way.
        /// </summary>
        public virtual bool AddPlayListMP4(int instance_id, int file_no, string filepath, string file_start)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddPlayListMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.AddPlayListMP4(instance_id, file_no, filepath, file_start);
            return result;
        }
        
        public virtual bool SaveThumbnailMP4(int instance_id, string process_time, string file_name, int format)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveThumbnailMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SaveThumbnailMP4(instance_id, process_time, file_name, format);
            return result;
        }
        
        public virtual bool PlaySyncJumpMP4(int instance_id, string jump_time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlaySyncJumpMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.PlaySyncJumpMP4(instance_id, jump_time);
            return result;
        }
        
        /// <summary>
        /// process_time is forwarded without parsing, as in JumpMP4.
        /// </summary>
        public virtual bool PlayByTimeMP4(int instance_id, string process_time)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayByTimeMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.PlayByTimeMP4(instance_id, process_time);
            return result;
        }
        
        public virtual string PlayTimeMP4(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayTimeMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.PlayTimeMP4(instance_id);
            return result;
        }
        
        /// <summary>
        /// GetStartTimeMP4, GetEndTimeMP4 and GetSnapShotTimeMP4 return the control's strings
        /// unparsed.
        /// </summary>
        public virtual string GetStartTimeMP4(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetStartTimeMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetStartTimeMP4(instance_id);
            return result;
        }
        
        public virtual string GetEndTimeMP4(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEndTimeMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetEndTimeMP4(instance_id);
            return result;
        }
        
        public virtual string GetSnapShotTimeMP4(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSnapShotTimeMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetSnapShotTimeMP4(instance_id);
            return result;
        }
        
        /// <summary>
        /// Unlike SetPlayTimeRange, this takes only play_end, and GetPlayTimeRangeMP4 takes no
        /// time_flg. The host forwards each as declared.
        /// </summary>
        public virtual bool SetPlayTimeRangeMP4(int instance_id, string play_end)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPlayTimeRangeMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SetPlayTimeRangeMP4(instance_id, play_end);
            return result;
        }
        
        public virtual string GetPlayTimeRangeMP4(int instance_id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPlayTimeRangeMP4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.GetPlayTimeRangeMP4(instance_id);
            return result;
        }
        
        /// <summary>
        /// port_no and the two URL strings go through unchanged; the host opens nothing itself.
        /// </summary>
        public virtual bool StartSSLStreaming(int instance_id, int port_no, string startUrl, string stopUrl)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartSSLStreaming", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.StartSSLStreaming(instance_id, port_no, startUrl, stopUrl);
            return result;
        }
        
        /// <summary>
        /// The _SSL connection calls take an ihandle int first and forward it. The host neither
        /// creates nor tracks these handles.
        /// </summary>
        public virtual bool EvListenEx_SSL(int ihandle)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvListenEx_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvListenEx_SSL(ihandle);
            return result;
        }
        
        public virtual bool EvDestroyEx_SSL(int ihandle)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvDestroyEx_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvDestroyEx_SSL(ihandle);
            return result;
        }
        
        /// <summary>
        /// Takes a handle and a system name but no address, unlike EvConnectServerEx, and returns
        /// bool rather than int.
        /// </summary>
        public virtual bool EvConnectServerEx_SSL(int ihandle, string system_name)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvConnectServerEx_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvConnectServerEx_SSL(ihandle, system_name);
            return result;
        }
        
        public virtual bool EvDisconnectServerEx_SSL(int ihandle)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvDisconnectServerEx_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvDisconnectServerEx_SSL(ihandle);
            return result;
        }
        
        /// <summary>
        /// vaArgs and the object result behave as in the plain notify, request and response
        /// wrappers.
        /// </summary>
        public virtual bool EvSendNotifyEx_SSL(int ihandle, object vaArgs)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendNotifyEx_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvSendNotifyEx_SSL(ihandle, vaArgs);
            return result;
        }
        
        public virtual object EvSendRequestEx_SSL(int ihandle, object vaArgs)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendRequestEx_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.EvSendRequestEx_SSL(ihandle, vaArgs);
            return result;
        }
        
        public virtual bool EvSendResponseEx_SSL(int ihandle, int code, object vaArgs)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvSendResponseEx_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.EvSendResponseEx_SSL(ihandle, code, vaArgs);
            return result;
        }
        
        /// <summary>
        /// UpStart_SSL takes ihandle before the id, while UpStop_SSL and UpGetStatus_SSL take only
        /// the id.
        /// </summary>
        public virtual bool UpStart_SSL(int ihandle, int id, string requestUri, string filepath, int options)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpStart_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.UpStart_SSL(ihandle, id, requestUri, filepath, options);
            return result;
        }
        
        public virtual bool UpStop_SSL(int id, int stop_mode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpStop_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.UpStop_SSL(id, stop_mode);
            return result;
        }
        
        public virtual int UpGetStatus_SSL(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpGetStatus_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.UpGetStatus_SSL(id);
            return result;
        }
        
        /// <summary>
        /// FsOpen_SSL, FsGetSizeD_SSL, FsGetURL_SSL and FsDelete_SSL take an ihandle that their
        /// plain counterparts lack. FsClose_SSL, FsRead_SSL and FsSeekD_SSL take only the fd.
        /// </summary>
        public virtual int FsOpen_SSL(int ihandle, string url, int openflgs, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsOpen_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.FsOpen_SSL(ihandle, url, openflgs, charset);
            return result;
        }
        
        public virtual void FsClose_SSL(int fd)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsClose_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FsClose_SSL(fd);
        }
        
        public virtual double FsGetSizeD_SSL(int ihandle, string url)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetSizeD_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double result = this.ocx.FsGetSizeD_SSL(ihandle, url);
            return result;
        }
        
        /// <summary>
        /// last is an extra int that the plain FsRead lacks, and the host forwards it without
        /// giving it meaning.
        /// </summary>
        public virtual object FsRead_SSL(int fd, int len, int last)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsRead_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.FsRead_SSL(fd, len, last);
            return result;
        }
        
        public virtual bool FsSeekD_SSL(int fd, double offset, int whence)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsSeekD_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsSeekD_SSL(fd, offset, whence);
            return result;
        }
        
        public virtual string FsGetURL_SSL(int ihandle, string url, string charset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsGetURL_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.FsGetURL_SSL(ihandle, url, charset);
            return result;
        }
        
        /// <summary>
        /// plStatus is again passed by reference, so the value the control writes returns to the
        /// caller.
        /// </summary>
        public virtual bool FsDelete_SSL(int ihandle, string pszUrl, ref int plStatus)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FsDelete_SSL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.FsDelete_SSL(ihandle, pszUrl, ref plStatus);
            return result;
        }
        
        /// <summary>
        /// rcode is an extra string forwarded next to ip, port and system_name, and the int result
        /// is not stored.
        /// </summary>
        public virtual int EvConnectServerEx_Auth(string ip, int port, string system_name, string rcode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvConnectServerEx_Auth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.EvConnectServerEx_Auth(ip, port, system_name, rcode);
            return result;
        }
        
        /// <summary>
        /// EvRegisterAuthEx and EvScanAuthEx have the same argument shape as EvConnectServerEx and
        /// also return the control's int unchanged.
        /// </summary>
        public virtual int EvRegisterAuthEx(string ip, int port, string system_name)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvRegisterAuthEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.EvRegisterAuthEx(ip, port, system_name);
            return result;
        }
        
        public virtual int EvScanAuthEx(string ip, int port, string system_name)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvScanAuthEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = this.ocx.EvScanAuthEx(ip, port, system_name);
            return result;
        }
        
        /// <summary>
        /// The string is returned exactly as the control gives it. The host does not keep it for
        /// EvConnectServerEx_Auth.
        /// </summary>
        public virtual string EvGetChallengeCodeEx()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EvGetChallengeCodeEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string result = this.ocx.EvGetChallengeCodeEx();
            return result;
        }
        
        /// <summary>
        /// effectMode is forwarded as an int.
        /// </summary>
        public virtual bool NoiseReductionMode(int instance_id, int effectMode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoiseReductionMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.NoiseReductionMode(instance_id, effectMode);
            return result;
        }
        
        /// <summary>
        /// dAngleH and dAngleV are doubles, directionNo is an int and isReset is a bool. All are
        /// forwarded in that order without range checks.
        /// </summary>
        public virtual bool MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo, bool isReset)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MicBFAngle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.MicBFAngle(instance_id, dAngleH, dAngleV, directionNo, isReset);
            return result;
        }
        
        /// <summary>
        /// name and value are strings forwarded unchanged, paired with the instance id.
        /// </summary>
        public virtual bool NoiseReductionParameter(int instance_id, string name, string value)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoiseReductionParameter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.NoiseReductionParameter(instance_id, name, value);
            return result;
        }
        #endregion

        /// <summary>
        /// Without COM (Mono off Windows) AxHost refuses to create the ActiveX window; the
        /// control is then attached and its events sunk here, with no window of its own.
        /// </summary>
        protected override void CreateHandle()
        {
            // On the usual path the base call creates the window, and AxHost itself attaches the
            // interfaces and the sink while doing so.
            try
            {
                base.CreateHandle();
            }
            catch (System.NotSupportedException)
            {
                // Only NotSupportedException is caught, so any other failure from
                // base.CreateHandle propagates. The null check stops a repeated CreateHandle from
                // creating a second control and multicaster once one is attached.
                if ((this.ocx == null))
                {
                    // AttachInterfaces must run before CreateSink, which tests the type of ocx.
                    // With ocx still null, Advise is skipped and the cookie path runs against a
                    // null ocx, its exception is swallowed, and no events would arrive.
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
            // The base call runs first so AxHost finishes its own initialization. Because the
            // class lists ISupportInitialize itself, a call through that interface, as designer
            // code makes, reaches this method even though it is new rather than override. A call
            // on an AxHost-typed reference reaches only the base.
            base.EndInit();
            // A parent is required: a control with no parent stays unattached here and is attached
            // later when CreateHandle runs. The ocx check skips the call once attachment has
            // already happened.
            if ((this.ocx == null) && (this.Parent != null))
            {
                this.CreateHandle();
            }
        }

        protected override void CreateSink()
        {
            try
            {
                // Each call builds a new multicaster and drops the previous one. Advise runs only
                // when ocx is the managed InCarVideoXSControl, because the as-cast gives null
                // otherwise; the cookie is created only for any other ocx. An exception from
                // either path is swallowed, so the host keeps working but raises no events.
                this.eventMulticaster = new AxInCarVideoXSEventMulticaster(this);
                // The stand-in control (no COM here) calls the multicaster itself.
                (this.ocx as InCarVideoControls.InCarVideoXSControl)?.Advise(this, this.eventMulticaster);
                // The stand-in has no connection points: under Mono the cookie would throw again in its finalizer.
                if (!(this.ocx is InCarVideoControls.InCarVideoXSControl))
                    this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(InCarVideoXSLib._DInCarVideoXSEvents));
            }
            catch (System.Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Any exception from Disconnect is swallowed, including the one thrown when no
                // cookie exists because the managed control is attached. The field is not cleared
                // afterwards.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            // GetOcx gives null when no ActiveX object exists, and a new InCarVideoXSControl is
            // created instead. A cast failure is swallowed and leaves ocx as it was. Every call
            // that finds GetOcx null constructs a fresh control and replaces the field;
            // CreateHandle's null check keeps its own path from doing this twice.
            try
            {
                // Where no ActiveX object exists (no COM here), the stand-in control is used.
                this.ocx = ((InCarVideoXSLib._DInCarVideoXS)(this.GetOcx() ?? new InCarVideoControls.InCarVideoXSControl()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Each Raise method checks its event and invokes it, passing sender and arguments through
        /// unchanged. Handlers run synchronously inside this call, in subscription order. An
        /// exception from one handler skips the rest and returns to whoever called the Raise
        /// method.
        /// </summary>
        internal void RaiseOnOnFlagsChanged(object sender, _DInCarVideoXSEvents_OnFlagsChangedEvent e)
        {
            if ((this.OnFlagsChanged != null))
            {
                this.OnFlagsChanged(sender, e);
            }
        }
        
        internal void RaiseOnOnFrameReceived(object sender, _DInCarVideoXSEvents_OnFrameReceivedEvent e)
        {
            if ((this.OnFrameReceived != null))
            {
                this.OnFrameReceived(sender, e);
            }
        }
        
        internal void RaiseOnOnMetaEvent(object sender, _DInCarVideoXSEvents_OnMetaEventEvent e)
        {
            if ((this.OnMetaEvent != null))
            {
                this.OnMetaEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnUpEvent(object sender, _DInCarVideoXSEvents_OnUpEventEvent e)
        {
            if ((this.OnUpEvent != null))
            {
                this.OnUpEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnUTCChanged(object sender, _DInCarVideoXSEvents_OnUTCChangedEvent e)
        {
            if ((this.OnUTCChanged != null))
            {
                this.OnUTCChanged(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvConnect(object sender, _DInCarVideoXSEvents_OnVpuEvConnectEvent e)
        {
            if ((this.OnVpuEvConnect != null))
            {
                this.OnVpuEvConnect(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvDisconnectEx(object sender, _DInCarVideoXSEvents_OnVpuEvDisconnectExEvent e)
        {
            if ((this.OnVpuEvDisconnectEx != null))
            {
                this.OnVpuEvDisconnectEx(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvNotifyEx(object sender, _DInCarVideoXSEvents_OnVpuEvNotifyExEvent e)
        {
            if ((this.OnVpuEvNotifyEx != null))
            {
                this.OnVpuEvNotifyEx(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvRequestEx(object sender, _DInCarVideoXSEvents_OnVpuEvRequestExEvent e)
        {
            if ((this.OnVpuEvRequestEx != null))
            {
                this.OnVpuEvRequestEx(sender, e);
            }
        }
        
        internal void RaiseOnOnFileStatus(object sender, _DInCarVideoXSEvents_OnFileStatusEvent e)
        {
            if ((this.OnFileStatus != null))
            {
                this.OnFileStatus(sender, e);
            }
        }
        
        internal void RaiseOnOnErrorMessage(object sender, _DInCarVideoXSEvents_OnErrorMessageEvent e)
        {
            if ((this.OnErrorMessage != null))
            {
                this.OnErrorMessage(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvNotify(object sender, _DInCarVideoXSEvents_OnVpuEvNotifyEvent e)
        {
            if ((this.OnVpuEvNotify != null))
            {
                this.OnVpuEvNotify(sender, e);
            }
        }
        
        /// <summary>
        /// This event and the click and double-click events carry plain System.EventArgs, using
        /// whatever instance the caller provides.
        /// </summary>
        internal void RaiseOnOnVpuEvDisconnected(object sender, System.EventArgs e)
        {
            if ((this.OnVpuEvDisconnected != null))
            {
                this.OnVpuEvDisconnected(sender, e);
            }
        }
        
        internal void RaiseOnOnReadFile(object sender, _DInCarVideoXSEvents_OnReadFileEvent e)
        {
            if ((this.OnReadFile != null))
            {
                this.OnReadFile(sender, e);
            }
        }
        
        internal void RaiseOnOnTimeChangedMP4(object sender, _DInCarVideoXSEvents_OnTimeChangedMP4Event e)
        {
            if ((this.OnTimeChangedMP4 != null))
            {
                this.OnTimeChangedMP4(sender, e);
            }
        }
        
        internal void RaiseOnOnVpuEvConnectedEx(object sender, _DInCarVideoXSEvents_OnVpuEvConnectedExEvent e)
        {
            if ((this.OnVpuEvConnectedEx != null))
            {
                this.OnVpuEvConnectedEx(sender, e);
            }
        }
        
        /// <summary>
        /// Raises the class's own ClickEvent; handlers of the inherited Control.Click are not
        /// called here.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, System.EventArgs e)
        {
            if ((this.ClickEvent != null))
            {
                this.ClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseDownEvent(object sender, _DInCarVideoXSEvents_MouseDownEvent e)
        {
            if ((this.MouseDownEvent != null))
            {
                this.MouseDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if ((this.DblClick != null))
            {
                this.DblClick(sender, e);
            }
        }
        
        /// <summary>
        /// Like the mouse-down method, this passes the control's own argument class rather than a
        /// Windows Forms MouseEventArgs.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DInCarVideoXSEvents_MouseUpEvent e)
        {
            if ((this.MouseUpEvent != null))
            {
                this.MouseUpEvent(sender, e);
            }
        }
    }
}
