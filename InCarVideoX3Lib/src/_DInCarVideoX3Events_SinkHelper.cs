/*
 * Receives event calls through the _DInCarVideoX3Events interface and relays each one to a
 * matching delegate held in a public field. Each interface method follows the same pattern: if its
 * delegate field is non-null, it is invoked with the same arguments in the same order; otherwise
 * the call does nothing. Handlers are attached by assigning those fields from outside the class,
 * and the constructor starts all of them as null and the cookie at 0. The class keeps no other
 * state, so its behaviour depends only on which fields are set when an event arrives.
 */
namespace InCarVideoX3Lib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes the object to COM only through the interfaces it implements,
    /// with no generated class interface. FHidden marks the type as hidden in the type library, so
    /// type browsers do not list it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DInCarVideoX3Events_SinkHelper : _DInCarVideoX3Events
    {
        /// <summary>
        /// Integer slot stored alongside the delegates. The constructor sets it to 0, and nothing
        /// in this class reads or changes it afterwards, so any meaning it has comes from whoever
        /// assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Each event method has its own delegate field, and a field left null means that event is
        /// ignored. Delegates can be combined, so one field may hold several handlers, which a
        /// single invocation runs in order.
        /// </summary>
        public _DInCarVideoX3Events_ClickEventHandler m_ClickDelegate;
        public _DInCarVideoX3Events_DblClickEventHandler m_DblClickDelegate;
        public _DInCarVideoX3Events_OnConnectEventHandler m_OnConnectDelegate;
        public _DInCarVideoX3Events_OnFrameReceivedEventHandler m_OnFrameReceivedDelegate;
        public _DInCarVideoX3Events_OnDlEventEventHandler m_OnDlEventDelegate;
        public _DInCarVideoX3Events_FsGetURLEventEventHandler m_FsGetURLEventDelegate;
        public _DInCarVideoX3Events_OnVpuEvNotifyEventHandler m_OnVpuEvNotifyDelegate;
        public _DInCarVideoX3Events_OnVpuEvDisconnectedEventHandler m_OnVpuEvDisconnectedDelegate;
        public _DInCarVideoX3Events_OnMetaEventEventHandler m_OnMetaEventDelegate;
        public _DInCarVideoX3Events_OnUpEventEventHandler m_OnUpEventDelegate;
        public _DInCarVideoX3Events_MouseDownEventHandler m_MouseDownDelegate;
        public _DInCarVideoX3Events_MouseUpEventHandler m_MouseUpDelegate;
        public _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler m_OnVpuEvDisconnectExDelegate; 
        public _DInCarVideoX3Events_OnVpuEvConnectEventHandler m_OnVpuEvConnectDelegate; 
        public _DInCarVideoX3Events_OnVpuEvRequestExEventHandler m_OnVpuEvRequestExDelegate; 
        public _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler m_OnVpuEvNotifyExDelegate; 
        public _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEventHandler m_OnVpuEvReceiveUDPMessageDelegate;
        public _DInCarVideoX3Events_OnUTCChangedEventHandler m_OnUTCChangedDelegate;
        public _DInCarVideoX3Events_OnGPIChangedEventHandler m_OnGPIChangedDelegate;
        public _DInCarVideoX3Events_OnFlagsChangedEventHandler m_OnFlagsChangedDelegate;

        /// <summary>
        /// Internal, so only code in the same assembly can create a sink. It clears the cookie and
        /// every delegate explicitly, so a new instance forwards nothing until fields are assigned.
        /// </summary>
        internal _DInCarVideoX3Events_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_OnConnectDelegate = null;
            this.m_OnFrameReceivedDelegate = null;
            this.m_OnDlEventDelegate = null;
            this.m_FsGetURLEventDelegate = null;
            this.m_OnVpuEvNotifyDelegate = null;
            this.m_OnVpuEvDisconnectedDelegate = null;
            this.m_OnMetaEventDelegate = null;
            this.m_OnUpEventDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_OnVpuEvDisconnectExDelegate = null;
            this.m_OnVpuEvConnectDelegate = null;
            this.m_OnVpuEvRequestExDelegate = null;
            this.m_OnVpuEvNotifyExDelegate = null;
            this.m_OnVpuEvReceiveUDPMessageDelegate = null;
            this.m_OnUTCChangedDelegate = null;
            this.m_OnGPIChangedDelegate = null;
            this.m_OnFlagsChangedDelegate = null;
        }

        /// <summary>
        /// With a handler set, it invokes the handler and returns; with none set, the click is
        /// dropped. An exception thrown by the handler is not caught here and passes back to
        /// whoever called Click.
        /// </summary>
        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
                return;
            }
        }

        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
                return;
            }
        }

        public void OnConnect()
        {
            if (this.m_OnConnectDelegate != null)
            {
                this.m_OnConnectDelegate();
                return;
            }
        }

        /// <summary>
        /// Arguments go through unchanged. For example, a call with CamID 3 reaches the handler as
        /// 3, with the same ServerTime value.
        /// </summary>
        public void OnFrameReceived(int CamID, DateTime ServerTime)
        {
            if (this.m_OnFrameReceivedDelegate != null)
            {
                this.m_OnFrameReceivedDelegate(CamID, ServerTime);
                return;
            }
        }

        public void OnDlEvent(string Data, int R1, int R2, int R3)
        {
            if (this.m_OnDlEventDelegate != null)
            {
                this.m_OnDlEventDelegate(Data, R1, R2, R3);
                return;
            }
        }

        public void FsGetURLEvent(string URL, int R1, int R2, string Target)
        {
            if (this.m_FsGetURLEventDelegate != null)
            {
                this.m_FsGetURLEventDelegate(URL, R1, R2, Target);
                return;
            }
        }

        /// <summary>
        /// xmlDoc is passed by reference through to the handler. If the handler assigns a new
        /// object to it, the caller sees that object after this method returns; with no handler,
        /// the reference stays as it came in.
        /// </summary>
        public void OnVpuEvNotify(ref object xmlDoc)
        {
            if (this.m_OnVpuEvNotifyDelegate != null)
            {
                this.m_OnVpuEvNotifyDelegate(ref xmlDoc);
                return;
            }
        }

        public void OnVpuEvDisconnected()
        {
            if (this.m_OnVpuEvDisconnectedDelegate != null)
            {
                this.m_OnVpuEvDisconnectedDelegate();
                return;
            }
        }

        public void OnMetaEvent(int Type, DateTime RecordingTime, string Data)
        {
            if (this.m_OnMetaEventDelegate != null)
            {
                this.m_OnMetaEventDelegate(Type, RecordingTime, Data);
                return;
            }
        }

        public void OnUpEvent(int UpType, int pos)
        {
            if (this.m_OnUpEventDelegate != null)
            {
                this.m_OnUpEventDelegate(UpType, pos);
                return;
            }
        }

        public void MouseDown(short button, short shift, int x, int y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(button, shift, x, y);
                return;
            }
        }

        public void MouseUp(short button, short shift, int x, int y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(button, shift, x, y);
                return;
            }
        }

        /// <summary>
        /// mIndex is handed over as given. No range check happens here, so the handler must cope
        /// with any integer value.
        /// </summary>
        public void OnVpuEvDisconnectEx(int mIndex)
        {
            if (this.m_OnVpuEvDisconnectExDelegate != null)
            {
                this.m_OnVpuEvDisconnectExDelegate(mIndex);
                return;
            }
        }

        /// <summary>
        /// All five arguments, including Password, are forwarded as received, and null strings are
        /// passed on without checks.
        /// </summary>
        public void OnVpuEvConnect(int mIndex, string ClientId, string RemoteIP, string RemotePort, string Password)
        {
            if (this.m_OnVpuEvConnectDelegate != null)
            {
                this.m_OnVpuEvConnectDelegate(mIndex, ClientId, RemoteIP, RemotePort, Password);
                return;
            }
        }

        /// <summary>
        /// Uses the same by-reference pass-through as OnVpuEvNotify, with mIndex placed ahead of
        /// xmlDoc in the delegate call.
        /// </summary>
        public void OnVpuEvRequestEx(int mIndex, ref object xmlDoc)
        {
            if (this.m_OnVpuEvRequestExDelegate != null)
            {
                this.m_OnVpuEvRequestExDelegate(mIndex, ref xmlDoc);
                return;
            }
        }

        public void OnVpuEvNotifyEx(int mIndex, ref object xmlDoc)
        {
            if (this.m_OnVpuEvNotifyExDelegate != null)
            {
                this.m_OnVpuEvNotifyExDelegate(mIndex, ref xmlDoc);
                return;
            }
        }

        public void OnVpuEvReceiveUDPMessage(ref object xmlDoc)
        {
            if (this.m_OnVpuEvReceiveUDPMessageDelegate != null)
            {
                this.m_OnVpuEvReceiveUDPMessageDelegate(ref xmlDoc);
                return;
            }
        }

        /// <summary>
        /// OnUTCChanged and OnGPIChanged share one parameter shape, but each routes only to its own
        /// field, so setting one handler does not catch the other event.
        /// </summary>
        public void OnUTCChanged(int CamID, DateTime ServerTime, uint Distance, uint CFlags)
        {
            if (this.m_OnUTCChangedDelegate != null)
            {
                this.m_OnUTCChangedDelegate(CamID, ServerTime, Distance, CFlags);
                return;
            }
        }

        public void OnGPIChanged(int CamID, DateTime ServerTime, uint Distance, uint CFlags)
        {
            if (this.m_OnGPIChangedDelegate != null)
            {
                this.m_OnGPIChangedDelegate(CamID, ServerTime, Distance, CFlags);
                return;
            }
        }

        /// <summary>
        /// Flags and ChangedFlags are unsigned and forwarded bit for bit; this class does not
        /// combine or compare them.
        /// </summary>
        public void OnFlagsChanged(int CamID, DateTime ServerTime, uint Flags, uint ChangedFlags)
        {
            if (this.m_OnFlagsChangedDelegate != null)
            {
                this.m_OnFlagsChangedDelegate(CamID, ServerTime, Flags, ChangedFlags);
                return;
            }
        }
    }
}
