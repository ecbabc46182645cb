/*
 * Declares on the X3 coclass one read-only property and twenty events, all extern with no C#
 * bodies, so their implementations come from the runtime's COM wrapper. Each event's name and
 * delegate type is the one declared in _DInCarVideoX3Events_Event, in the same order.
 */
namespace InCarVideoX3Lib
{
    /// <summary>
    /// The rest of the coclass: the events of _DInCarVideoX3Events_Event and the VpuEv property
    /// (DispId 46), bound by the runtime like the members in InCarVideoX3Class.cs.
    /// </summary>
    public partial class InCarVideoX3Class
    {
        /// <summary>
        /// The runtime calls the getter under dispatch number 46; with no setter the property
        /// cannot be assigned from .NET, and the result, marshaled as IDispatch, comes back as a
        /// plain object for late-bound calls such as the DispId members of IVpuEvControl.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        public virtual extern object VpuEv { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        public virtual extern event _DInCarVideoX3Events_ClickEventHandler Click;
        public virtual extern event _DInCarVideoX3Events_DblClickEventHandler DblClick;
        public virtual extern event _DInCarVideoX3Events_OnConnectEventHandler OnConnect;
        public virtual extern event _DInCarVideoX3Events_OnFrameReceivedEventHandler OnFrameReceived;
        public virtual extern event _DInCarVideoX3Events_OnDlEventEventHandler OnDlEvent;
        public virtual extern event _DInCarVideoX3Events_FsGetURLEventEventHandler FsGetURLEvent;
        public virtual extern event _DInCarVideoX3Events_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        public virtual extern event _DInCarVideoX3Events_OnVpuEvDisconnectedEventHandler OnVpuEvDisconnected;
        public virtual extern event _DInCarVideoX3Events_OnMetaEventEventHandler OnMetaEvent;
        public virtual extern event _DInCarVideoX3Events_OnUpEventEventHandler OnUpEvent;
        public virtual extern event _DInCarVideoX3Events_MouseDownEventHandler MouseDown;
        public virtual extern event _DInCarVideoX3Events_MouseUpEventHandler MouseUp;
        public virtual extern event _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        public virtual extern event _DInCarVideoX3Events_OnVpuEvConnectEventHandler OnVpuEvConnect;
        public virtual extern event _DInCarVideoX3Events_OnVpuEvRequestExEventHandler OnVpuEvRequestEx;
        public virtual extern event _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;
        /// <summary>
        /// OnVpuEvReceiveUDPMessage and OnGPIChanged have no counterpart on the XS coclass, which
        /// instead has events such as OnReadFile and OnErrorMessage that are absent here.
        /// </summary>
        public virtual extern event _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEventHandler OnVpuEvReceiveUDPMessage;
        public virtual extern event _DInCarVideoX3Events_OnUTCChangedEventHandler OnUTCChanged;
        public virtual extern event _DInCarVideoX3Events_OnGPIChangedEventHandler OnGPIChanged;
        public virtual extern event _DInCarVideoX3Events_OnFlagsChangedEventHandler OnFlagsChanged;
    }
}
