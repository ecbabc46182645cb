/*
 * Links the .NET event interface to the XS control's COM connection point. Shared state is
 * m_ConnectionPoint and the list m_aEventSinkHelpers, each helper holding the cookie of one
 * advised sink. The accessors touch that state only through the add_ and remove_ methods, and
 * Finalize tears it down. Because the accessors are explicit interface implementations, code
 * reaches them only through a _DInCarVideoXSEvents_Event reference, never through the provider
 * type itself.
 */
namespace InCarVideoXSLib
{
    /// <summary>
    /// The event accessors of _DInCarVideoXSEvents_Event, each handing its handler to the add_ or
    /// remove_ method of the same name, and the cleanup that Dispose runs.
    /// </summary>
    internal sealed partial class _DInCarVideoXSEvents_EventProvider
    {
        /// <summary>
        /// The handler passes through unchanged, null included, so how add_OnFlagsChanged and
        /// remove_OnFlagsChanged treat a null, duplicate or never-added handler is exactly how this
        /// event behaves.
        /// </summary>
        event _DInCarVideoXSEvents_OnFlagsChangedEventHandler _DInCarVideoXSEvents_Event.OnFlagsChanged { add { add_OnFlagsChanged(value); } remove { remove_OnFlagsChanged(value); } }
        event _DInCarVideoXSEvents_OnFrameReceivedEventHandler _DInCarVideoXSEvents_Event.OnFrameReceived { add { add_OnFrameReceived(value); } remove { remove_OnFrameReceived(value); } }
        event _DInCarVideoXSEvents_OnMetaEventEventHandler _DInCarVideoXSEvents_Event.OnMetaEvent { add { add_OnMetaEvent(value); } remove { remove_OnMetaEvent(value); } }
        event _DInCarVideoXSEvents_OnUpEventEventHandler _DInCarVideoXSEvents_Event.OnUpEvent { add { add_OnUpEvent(value); } remove { remove_OnUpEvent(value); } }
        event _DInCarVideoXSEvents_OnUTCChangedEventHandler _DInCarVideoXSEvents_Event.OnUTCChanged { add { add_OnUTCChanged(value); } remove { remove_OnUTCChanged(value); } }
        event _DInCarVideoXSEvents_OnVpuEvConnectEventHandler _DInCarVideoXSEvents_Event.OnVpuEvConnect { add { add_OnVpuEvConnect(value); } remove { remove_OnVpuEvConnect(value); } }
        event _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler _DInCarVideoXSEvents_Event.OnVpuEvDisconnectEx { add { add_OnVpuEvDisconnectEx(value); } remove { remove_OnVpuEvDisconnectEx(value); } }
        event _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler _DInCarVideoXSEvents_Event.OnVpuEvNotifyEx { add { add_OnVpuEvNotifyEx(value); } remove { remove_OnVpuEvNotifyEx(value); } }
        event _DInCarVideoXSEvents_OnVpuEvRequestExEventHandler _DInCarVideoXSEvents_Event.OnVpuEvRequestEx { add { add_OnVpuEvRequestEx(value); } remove { remove_OnVpuEvRequestEx(value); } }
        event _DInCarVideoXSEvents_OnFileStatusEventHandler _DInCarVideoXSEvents_Event.OnFileStatus { add { add_OnFileStatus(value); } remove { remove_OnFileStatus(value); } }
        event _DInCarVideoXSEvents_OnErrorMessageEventHandler _DInCarVideoXSEvents_Event.OnErrorMessage { add { add_OnErrorMessage(value); } remove { remove_OnErrorMessage(value); } }
        event _DInCarVideoXSEvents_OnVpuEvNotifyEventHandler _DInCarVideoXSEvents_Event.OnVpuEvNotify { add { add_OnVpuEvNotify(value); } remove { remove_OnVpuEvNotify(value); } }
        event _DInCarVideoXSEvents_OnVpuEvDisconnectedEventHandler _DInCarVideoXSEvents_Event.OnVpuEvDisconnected { add { add_OnVpuEvDisconnected(value); } remove { remove_OnVpuEvDisconnected(value); } }
        event _DInCarVideoXSEvents_OnReadFileEventHandler _DInCarVideoXSEvents_Event.OnReadFile { add { add_OnReadFile(value); } remove { remove_OnReadFile(value); } }
        event _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler _DInCarVideoXSEvents_Event.OnTimeChangedMP4 { add { add_OnTimeChangedMP4(value); } remove { remove_OnTimeChangedMP4(value); } }
        event _DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler _DInCarVideoXSEvents_Event.OnVpuEvConnectedEx { add { add_OnVpuEvConnectedEx(value); } remove { remove_OnVpuEvConnectedEx(value); } }
        event _DInCarVideoXSEvents_ClickEventHandler _DInCarVideoXSEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }
        event _DInCarVideoXSEvents_MouseDownEventHandler _DInCarVideoXSEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _DInCarVideoXSEvents_DblClickEventHandler _DInCarVideoXSEvents_Event.DblClick { add { add_DblClick(value); } remove { remove_DblClick(value); } }
        event _DInCarVideoXSEvents_MouseUpEventHandler _DInCarVideoXSEvents_Event.MouseUp { add { add_MouseUp(value); } remove { remove_MouseUp(value); } }

        /// <summary>
        /// Unadvises every sink still held and releases the connection point.
        /// </summary>
#pragma warning disable 0465
        private void Finalize()
        {
            // Locks on the provider instance, so the teardown does not run while other code holds
            // a lock on the same object.
            lock (this)
            {
                // A null connection point leaves nothing to release, and it turns a second run
                // into a no-op, since the block ends by setting it to null.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DInCarVideoXSEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        // Under COM connection-point rules the cookie is the value Advise returned
                        // for that sink, and Unadvise with it stops the control calling that sink.
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Drops this wrapper's reference to the connection point; the runtime wrapper
                    // cannot be used afterwards, which is why the field is cleared next.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // Releasing the list lets the helpers be collected; with m_ConnectionPoint now
                    // null, the guard above skips the loop on any later call.
                    this.m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
