/*
 * Lists the twenty events an XS subscriber can attach to, each with its own delegate type;
 * ComEventInterface ties it to the source interface _DInCarVideoXSEvents, and FHidden with
 * ComVisible false keeps it out of type library browsing and away from COM callers.
 */
namespace InCarVideoXSLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The .NET event form of _DInCarVideoXSEvents that the coclass exposes; each add and remove
    /// goes through _DInCarVideoXSEvents_EventProvider to the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(_DInCarVideoXSEvents), typeof(_DInCarVideoXSEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DInCarVideoXSEvents_Event
    {
        /// <summary>
        /// Names and delegate types must agree with both the extern events on InCarVideoXSClass and
        /// the explicit accessors in the provider, all of which follow this same order.
        /// </summary>
        event _DInCarVideoXSEvents_OnFlagsChangedEventHandler OnFlagsChanged;
        event _DInCarVideoXSEvents_OnFrameReceivedEventHandler OnFrameReceived;
        event _DInCarVideoXSEvents_OnMetaEventEventHandler OnMetaEvent;
        event _DInCarVideoXSEvents_OnUpEventEventHandler OnUpEvent;
        event _DInCarVideoXSEvents_OnUTCChangedEventHandler OnUTCChanged;
        event _DInCarVideoXSEvents_OnVpuEvConnectEventHandler OnVpuEvConnect;
        event _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        event _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;
        event _DInCarVideoXSEvents_OnVpuEvRequestExEventHandler OnVpuEvRequestEx;
        event _DInCarVideoXSEvents_OnFileStatusEventHandler OnFileStatus;
        event _DInCarVideoXSEvents_OnErrorMessageEventHandler OnErrorMessage;
        event _DInCarVideoXSEvents_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        event _DInCarVideoXSEvents_OnVpuEvDisconnectedEventHandler OnVpuEvDisconnected;
        event _DInCarVideoXSEvents_OnReadFileEventHandler OnReadFile;
        event _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler OnTimeChangedMP4;
        event _DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler OnVpuEvConnectedEx;
        /// <summary>
        /// Click and DblClick have no argument class in AxInCarVideoXSLib, whereas MouseDown and
        /// MouseUp there carry button, shift and position.
        /// </summary>
        event _DInCarVideoXSEvents_ClickEventHandler Click;
        event _DInCarVideoXSEvents_MouseDownEventHandler MouseDown;
        event _DInCarVideoXSEvents_DblClickEventHandler DblClick;
        event _DInCarVideoXSEvents_MouseUpEventHandler MouseUp;
    }
}
