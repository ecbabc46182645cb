/*
 * Receives callbacks from the COM video control through the _DInCarVideoXSEvents interface and
 * turns each one into a .NET event on the wrapping AxInCarVideoXS. Each call follows the same
 * path: the control invokes a callback, the callback packs its arguments into a fresh event-args
 * object, and the parent's matching Raise method runs the subscribed handlers before the callback
 * returns. The parent reference is set once by the constructor and is the only state the callbacks
 * share. So the sink must be built with its parent before any event arrives.
 */
namespace AxInCarVideoXSLib
{
    /// <summary>
    /// The sink of the XS control's _DInCarVideoXSEvents: each callback builds its argument
    /// object and raises the matching event of the parent AxInCarVideoXS, with the parent as
    /// sender. VARIANT messages passed by reference are copied back after the handlers ran.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxInCarVideoXSEventMulticaster : InCarVideoXSLib._DInCarVideoXSEvents
    {
        /// <summary>
        /// Every callback dereferences this field. If the sink is built with a null parent, nothing
        /// fails at construction, but the first event throws a NullReferenceException.
        /// </summary>
        private AxInCarVideoXS parent;

        /// <summary>
        /// Only the reference is stored here; the constructor does no other setup.
        /// </summary>
        public AxInCarVideoXSEventMulticaster(AxInCarVideoXS parent) {
            this.parent = parent;
        }

        /// <summary>
        /// Callbacks are virtual, so a subclass can override one to change its arguments or stop
        /// forwarding it. OnUTCChanged and OnTimeChangedMP4 below have this same four-argument
        /// shape but each builds its own argument type.
        /// </summary>
        public virtual void OnFlagsChanged(int object_num, string time_stamp, uint gpi, uint flags) {
            _DInCarVideoXSEvents_OnFlagsChangedEvent e = new _DInCarVideoXSEvents_OnFlagsChangedEvent(object_num, time_stamp, gpi, flags);
            parent.RaiseOnOnFlagsChanged(parent, e);
        }
        
        public virtual void OnFrameReceived(int object_num, string time_stamp) {
            _DInCarVideoXSEvents_OnFrameReceivedEvent e = new _DInCarVideoXSEvents_OnFrameReceivedEvent(object_num, time_stamp);
            parent.RaiseOnOnFrameReceived(parent, e);
        }
        
        public virtual void OnMetaEvent(int no, string ts, string strElements) {
            _DInCarVideoXSEvents_OnMetaEventEvent e = new _DInCarVideoXSEvents_OnMetaEventEvent(no, ts, strElements);
            parent.RaiseOnOnMetaEvent(parent, e);
        }
        
        public virtual void OnUpEvent(int id, int @event) {
            _DInCarVideoXSEvents_OnUpEventEvent e = new _DInCarVideoXSEvents_OnUpEventEvent(id, @event);
            parent.RaiseOnOnUpEvent(parent, e);
        }
        
        public virtual void OnUTCChanged(int object_num, string time_stamp, uint gpi, uint flags) {
            _DInCarVideoXSEvents_OnUTCChangedEvent e = new _DInCarVideoXSEvents_OnUTCChangedEvent(object_num, time_stamp, gpi, flags);
            parent.RaiseOnOnUTCChanged(parent, e);
        }
        
        public virtual void OnVpuEvConnect(int handle, string version, string mac, string ip, string system_name) {
            _DInCarVideoXSEvents_OnVpuEvConnectEvent e = new _DInCarVideoXSEvents_OnVpuEvConnectEvent(handle, version, mac, ip, system_name);
            parent.RaiseOnOnVpuEvConnect(parent, e);
        }
        
        public virtual void OnVpuEvDisconnectEx(int handle) {
            _DInCarVideoXSEvents_OnVpuEvDisconnectExEvent e = new _DInCarVideoXSEvents_OnVpuEvDisconnectExEvent(handle);
            parent.RaiseOnOnVpuEvDisconnectEx(parent, e);
        }
        
        /// <summary>
        /// Handlers run synchronously inside the Raise call and may replace e.msg. The assignment
        /// after Raise hands that value back to the control through the by-ref parameter. If a
        /// handler throws, that assignment is skipped and msg keeps the value the control passed
        /// in.
        /// </summary>
        public virtual void OnVpuEvNotifyEx(int handle, ref object msg) {
            _DInCarVideoXSEvents_OnVpuEvNotifyExEvent e = new _DInCarVideoXSEvents_OnVpuEvNotifyExEvent(handle, msg);
            parent.RaiseOnOnVpuEvNotifyEx(parent, e);
            msg = e.msg;
        }
        
        /// <summary>
        /// This uses the same write-back as OnVpuEvNotifyEx, so a handler answers a request by
        /// setting e.msg before Raise returns.
        /// </summary>
        public virtual void OnVpuEvRequestEx(int handle, ref object msg) {
            _DInCarVideoXSEvents_OnVpuEvRequestExEvent e = new _DInCarVideoXSEvents_OnVpuEvRequestExEvent(handle, msg);
            parent.RaiseOnOnVpuEvRequestEx(parent, e);
            msg = e.msg;
        }
        
        public virtual void OnFileStatus(int instance_id, int status) {
            _DInCarVideoXSEvents_OnFileStatusEvent e = new _DInCarVideoXSEvents_OnFileStatusEvent(instance_id, status);
            parent.RaiseOnOnFileStatus(parent, e);
        }
        
        public virtual void OnErrorMessage(int error_code, string message) {
            _DInCarVideoXSEvents_OnErrorMessageEvent e = new _DInCarVideoXSEvents_OnErrorMessageEvent(error_code, message);
            parent.RaiseOnOnErrorMessage(parent, e);
        }
        
        /// <summary>
        /// This follows the same copy-in, copy-back pattern as OnVpuEvNotifyEx, but without a
        /// handle.
        /// </summary>
        public virtual void OnVpuEvNotify(ref object msg) {
            _DInCarVideoXSEvents_OnVpuEvNotifyEvent e = new _DInCarVideoXSEvents_OnVpuEvNotifyEvent(msg);
            parent.RaiseOnOnVpuEvNotify(parent, e);
            msg = e.msg;
        }
        
        /// <summary>
        /// This event carries no data, so a new plain EventArgs is created on each call.
        /// </summary>
        public virtual void OnVpuEvDisconnected() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnVpuEvDisconnected(parent, e);
        }
        
        /// <summary>
        /// The file counts are forwarded as given; nothing here checks that the read count stays
        /// within the total.
        /// </summary>
        public virtual void OnReadFile(int instance_id, string strFileName, int totalFileNum, int readedFileNum) {
            _DInCarVideoXSEvents_OnReadFileEvent e = new _DInCarVideoXSEvents_OnReadFileEvent(instance_id, strFileName, totalFileNum, readedFileNum);
            parent.RaiseOnOnReadFile(parent, e);
        }
        
        public virtual void OnTimeChangedMP4(int object_num, string time_stamp, uint gpi, uint flags) {
            _DInCarVideoXSEvents_OnTimeChangedMP4Event e = new _DInCarVideoXSEvents_OnTimeChangedMP4Event(object_num, time_stamp, gpi, flags);
            parent.RaiseOnOnTimeChangedMP4(parent, e);
        }
        
        public virtual void OnVpuEvConnectedEx(int handle, string serial_number, int protocol, int session_number) {
            _DInCarVideoXSEvents_OnVpuEvConnectedExEvent e = new _DInCarVideoXSEvents_OnVpuEvConnectedExEvent(handle, serial_number, protocol, session_number);
            parent.RaiseOnOnVpuEvConnectedEx(parent, e);
        }
        
        public virtual void Click() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }
        
        /// <summary>
        /// The button, shift state and coordinates are passed through without conversion. MouseUp
        /// below builds its own argument type from the same four values.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y) {
            _DInCarVideoXSEvents_MouseDownEvent e = new _DInCarVideoXSEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }
        
        public virtual void DblClick() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }
        
        public virtual void MouseUp(short button, short shift, int x, int y) {
            _DInCarVideoXSEvents_MouseUpEvent e = new _DInCarVideoXSEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }
    }
}
