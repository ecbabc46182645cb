/*
 * Declares the twenty events a subscriber sees on the X3 control, each typed by its own delegate;
 * FHidden hides the interface from type library browsers and ComVisible false keeps it from being
 * exposed back to COM.
 */
namespace InCarVideoX3Lib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The .NET event form of _DInCarVideoX3Events that the coclass exposes, one event per
    /// callback, each typed by its delegate in Interop.InCarVideoX3Lib.cs.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DInCarVideoX3Events_Event
    {
        /// <summary>
        /// Names, delegate types and order match the extern events on InCarVideoX3Class, so an
        /// event added here needs a matching extern event there.
        /// </summary>
        event _DInCarVideoX3Events_ClickEventHandler Click;
        event _DInCarVideoX3Events_DblClickEventHandler DblClick;
        event _DInCarVideoX3Events_OnConnectEventHandler OnConnect;
        event _DInCarVideoX3Events_OnFrameReceivedEventHandler OnFrameReceived;
        event _DInCarVideoX3Events_OnDlEventEventHandler OnDlEvent;
        event _DInCarVideoX3Events_FsGetURLEventEventHandler FsGetURLEvent;
        event _DInCarVideoX3Events_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        event _DInCarVideoX3Events_OnVpuEvDisconnectedEventHandler OnVpuEvDisconnected;
        event _DInCarVideoX3Events_OnMetaEventEventHandler OnMetaEvent;
        event _DInCarVideoX3Events_OnUpEventEventHandler OnUpEvent;
        event _DInCarVideoX3Events_MouseDownEventHandler MouseDown;
        event _DInCarVideoX3Events_MouseUpEventHandler MouseUp;
        /// <summary>
        /// OnVpuEvDisconnectEx and OnVpuEvDisconnected are separate events with separate delegates;
        /// subscribing to one does not deliver the other.
        /// </summary>
        event _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        event _DInCarVideoX3Events_OnVpuEvConnectEventHandler OnVpuEvConnect;
        event _DInCarVideoX3Events_OnVpuEvRequestExEventHandler OnVpuEvRequestEx;
        event _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;
        event _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEventHandler OnVpuEvReceiveUDPMessage;
        event _DInCarVideoX3Events_OnUTCChangedEventHandler OnUTCChanged;
        event _DInCarVideoX3Events_OnGPIChangedEventHandler OnGPIChanged;
        event _DInCarVideoX3Events_OnFlagsChangedEventHandler OnFlagsChanged;
    }
}
