/*
 * Forwards each callback arriving through the _DInCarVideoX3Events interface to the AxInCarVideoX3
 * wrapper given at construction. Each callback wraps its arguments in a plain EventArgs or in the
 * matching event object, then calls the wrapper's Raise method for that event. The wrapper is
 * passed as the sender, so handlers see the wrapper as the source, not this class. For callbacks
 * with a ref msg parameter, the value is read back from the event object after the handlers run,
 * so a handler's change reaches the caller. The only state is the parent reference, which must be
 * set before any callback fires. ClassInterface None means COM sees only the implemented event
 * interface, with no class interface of its own.
 */
namespace AxInCarVideoX3Lib
{
#pragma warning disable
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster"]/*' />
    [ClassInterface(ClassInterfaceType.None)]
    public class AxInCarVideoX3EventMulticaster : InCarVideoX3Lib._DInCarVideoX3Events
    {
        /// <summary>
        /// Target of every forwarded callback; it is assigned only in the constructor. If it is
        /// null, each callback throws NullReferenceException when it calls through parent.
        /// </summary>
        private AxInCarVideoX3 parent;
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.AxInCarVideoX3EventMulticaster"]/*' />
        public AxInCarVideoX3EventMulticaster(AxInCarVideoX3 parent) {
            // The reference is stored as given, without a null check.
            this.parent = parent;
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.Click"]/*' />
        public virtual void Click() {
            // Callbacks with no arguments create a new, empty EventArgs on each call.
            System.EventArgs e = new System.EventArgs();
            // parent is both the target of the call and the sender argument.
            parent.RaiseOnClickEvent(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.DblClick"]/*' />
        public virtual void DblClick() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnConnect"]/*' />
        public virtual void OnConnect() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnConnect(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnFrameReceived"]/*' />
        public virtual void OnFrameReceived(int object_num, System.DateTime timestamp) {
            // Arguments are copied into the event object in the callback's parameter order, with
            // no conversion.
            _DInCarVideoX3Events_OnFrameReceivedEvent e = new _DInCarVideoX3Events_OnFrameReceivedEvent(object_num, timestamp);
            parent.RaiseOnOnFrameReceived(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnDlEvent"]/*' />
        public virtual void OnDlEvent(string url, int id, int @event, int value) {
            // @event is C#'s escape for using the keyword event as a parameter name; all four
            // values pass through unchanged.
            _DInCarVideoX3Events_OnDlEventEvent e = new _DInCarVideoX3Events_OnDlEventEvent(url, id, @event, value);
            parent.RaiseOnOnDlEvent(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.FsGetURLEvent"]/*' />
        public virtual void FsGetURLEvent(string url, int id, int response, string content) {
            _DInCarVideoX3Events_FsGetURLEventEvent e = new _DInCarVideoX3Events_FsGetURLEventEvent(url, id, response, content);
            parent.RaiseOnFsGetURLEvent(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnVpuEvNotify"]/*' />
        public virtual void OnVpuEvNotify(ref object msg) {
            // The incoming msg is stored in the event object before any handler runs, so handlers
            // see the caller's value first.
            _DInCarVideoX3Events_OnVpuEvNotifyEvent e = new _DInCarVideoX3Events_OnVpuEvNotifyEvent(msg);
            parent.RaiseOnOnVpuEvNotify(parent, e);
            // Writing e.msg back is how a handler's replacement reaches the caller; without this
            // line any change would be dropped. For example, if msg arrives as A and a handler
            // sets e.msg to B, the caller gets B. If no handler touches it, A is written back
            // unchanged.
            msg = e.msg;
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnVpuEvDisconnected"]/*' />
        public virtual void OnVpuEvDisconnected() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnVpuEvDisconnected(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnMetaEvent"]/*' />
        public virtual void OnMetaEvent(int no, System.DateTime ts, string strElements) {
            _DInCarVideoX3Events_OnMetaEventEvent e = new _DInCarVideoX3Events_OnMetaEventEvent(no, ts, strElements);
            parent.RaiseOnOnMetaEvent(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnUpEvent"]/*' />
        public virtual void OnUpEvent(int id, int code) {
            _DInCarVideoX3Events_OnUpEventEvent e = new _DInCarVideoX3Events_OnUpEventEvent(id, code);
            parent.RaiseOnOnUpEvent(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.MouseDown"]/*' />
        public virtual void MouseDown(short button, short shift, int x, int y) {
            // button and shift arrive as short and x, y as int, and they are passed to the event
            // object as received.
            _DInCarVideoX3Events_MouseDownEvent e = new _DInCarVideoX3Events_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.MouseUp"]/*' />
        public virtual void MouseUp(short button, short shift, int x, int y) {
            _DInCarVideoX3Events_MouseUpEvent e = new _DInCarVideoX3Events_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnVpuEvDisconnectEx"]/*' />
        public virtual void OnVpuEvDisconnectEx(int handle) {
            // Only the handle is forwarded, and it goes to a separate Raise method from the
            // argument-free OnVpuEvDisconnected.
            _DInCarVideoX3Events_OnVpuEvDisconnectExEvent e = new _DInCarVideoX3Events_OnVpuEvDisconnectExEvent(handle);
            parent.RaiseOnOnVpuEvDisconnectEx(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnVpuEvConnect"]/*' />
        public virtual void OnVpuEvConnect(int handle, string version, string mac, string ip, string systemName) {
            // The five values are passed in the order the callback receives them, without parsing
            // or checks.
            _DInCarVideoX3Events_OnVpuEvConnectEvent e = new _DInCarVideoX3Events_OnVpuEvConnectEvent(handle, version, mac, ip, systemName);
            parent.RaiseOnOnVpuEvConnect(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnVpuEvRequestEx"]/*' />
        public virtual void OnVpuEvRequestEx(int handle, ref object msg) {
            // handle is passed by value and only msg is carried back, so handlers can change the
            // returned message but not the handle.
            _DInCarVideoX3Events_OnVpuEvRequestExEvent e = new _DInCarVideoX3Events_OnVpuEvRequestExEvent(handle, msg);
            parent.RaiseOnOnVpuEvRequestEx(parent, e);
            // Same write-back as in OnVpuEvNotify: a handler's value in e.msg replaces the
            // caller's msg.
            msg = e.msg;
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnVpuEvNotifyEx"]/*' />
        public virtual void OnVpuEvNotifyEx(int handle, ref object msg) {
            _DInCarVideoX3Events_OnVpuEvNotifyExEvent e = new _DInCarVideoX3Events_OnVpuEvNotifyExEvent(handle, msg);
            parent.RaiseOnOnVpuEvNotifyEx(parent, e);
            // Copies the handler's msg back to the caller; if no handler changes it, the original
            // value is returned.
            msg = e.msg;
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnVpuEvReceiveUDPMessage"]/*' />
        public virtual void OnVpuEvReceiveUDPMessage(ref object msg) {
            // Holds the incoming msg for handlers, as the other ref callbacks do.
            _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEvent e = new _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEvent(msg);
            parent.RaiseOnOnVpuEvReceiveUDPMessage(parent, e);
            // Returns the handler's msg to the caller through the ref parameter.
            msg = e.msg;
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnUTCChanged"]/*' />
        public virtual void OnUTCChanged(int object_num, System.DateTime timestamp, uint gpi, uint flags) {
            // This and the next two callbacks take the same four arguments, but each builds its
            // own event type.
            _DInCarVideoX3Events_OnUTCChangedEvent e = new _DInCarVideoX3Events_OnUTCChangedEvent(object_num, timestamp, gpi, flags);
            parent.RaiseOnOnUTCChanged(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnGPIChanged"]/*' />
        public virtual void OnGPIChanged(int object_num, System.DateTime timestamp, uint gpi, uint flags) {
            _DInCarVideoX3Events_OnGPIChangedEvent e = new _DInCarVideoX3Events_OnGPIChangedEvent(object_num, timestamp, gpi, flags);
            // Calls only the GPI-changed Raise method, so handlers of the UTC or flags events are
            // not called here.
            parent.RaiseOnOnGPIChanged(parent, e);
        }
        
        /// <include file='doc\AxInCarVideoX3.uex' path='docs/doc[@for="AxInCarVideoX3EventMulticaster.OnFlagsChanged"]/*' />
        public virtual void OnFlagsChanged(int object_num, System.DateTime timestamp, uint gpi, uint flags) {
            _DInCarVideoX3Events_OnFlagsChangedEvent e = new _DInCarVideoX3Events_OnFlagsChangedEvent(object_num, timestamp, gpi, flags);
            // gpi and flags are forwarded unchanged; this class does not compare them with earlier
            // values.
            parent.RaiseOnOnFlagsChanged(parent, e);
        }
    }
}
