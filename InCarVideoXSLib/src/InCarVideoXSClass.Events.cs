/*
 * Declares on the XS coclass the twenty events of _DInCarVideoXSEvents_Event as extern members
 * whose add and remove come from the runtime, listed in the interface's order. Unlike the X3
 * coclass, whose event interface names no provider, these reach the control through
 * _DInCarVideoXSEvents_EventProvider.
 */
namespace InCarVideoXSLib
{
    /// <summary>
    /// The rest of the coclass: the events of _DInCarVideoXSEvents_Event, bound by the runtime
    /// like the members in Interop.InCarVideoXSLib.ControlClassMethods.cs.
    /// </summary>
    public partial class InCarVideoXSClass
    {
        /// <summary>
        /// These delegate types live in InCarVideoXSLib, not AxInCarVideoXSLib, so they are
        /// distinct from the host-side delegates of the same name and a handler for one cannot be
        /// attached to the other directly.
        /// </summary>
        public virtual extern event _DInCarVideoXSEvents_OnFlagsChangedEventHandler OnFlagsChanged;
        public virtual extern event _DInCarVideoXSEvents_OnFrameReceivedEventHandler OnFrameReceived;
        public virtual extern event _DInCarVideoXSEvents_OnMetaEventEventHandler OnMetaEvent;
        public virtual extern event _DInCarVideoXSEvents_OnUpEventEventHandler OnUpEvent;
        public virtual extern event _DInCarVideoXSEvents_OnUTCChangedEventHandler OnUTCChanged;
        public virtual extern event _DInCarVideoXSEvents_OnVpuEvConnectEventHandler OnVpuEvConnect;
        public virtual extern event _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        public virtual extern event _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;
        public virtual extern event _DInCarVideoXSEvents_OnVpuEvRequestExEventHandler OnVpuEvRequestEx;
        public virtual extern event _DInCarVideoXSEvents_OnFileStatusEventHandler OnFileStatus;
        public virtual extern event _DInCarVideoXSEvents_OnErrorMessageEventHandler OnErrorMessage;
        public virtual extern event _DInCarVideoXSEvents_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        public virtual extern event _DInCarVideoXSEvents_OnVpuEvDisconnectedEventHandler OnVpuEvDisconnected;
        public virtual extern event _DInCarVideoXSEvents_OnReadFileEventHandler OnReadFile;
        public virtual extern event _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler OnTimeChangedMP4;
        /// <summary>
        /// A separate event from OnVpuEvConnect; on the host side its argument carries serial
        /// number, protocol and session number rather than version and address strings.
        /// </summary>
        public virtual extern event _DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler OnVpuEvConnectedEx;
        public virtual extern event _DInCarVideoXSEvents_ClickEventHandler Click;
        public virtual extern event _DInCarVideoXSEvents_MouseDownEventHandler MouseDown;
        public virtual extern event _DInCarVideoXSEvents_DblClickEventHandler DblClick;
        public virtual extern event _DInCarVideoXSEvents_MouseUpEventHandler MouseUp;
    }
}
