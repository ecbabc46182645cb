namespace InCarVideoXSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Sink helper class that forwards the events of _DInCarVideoXSEvents to their delegates
    ///</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DInCarVideoXSEvents_SinkHelper : _DInCarVideoXSEvents
    {
        
        /// <summary>
        ///Sink helper constructor
        ///</summary>
        internal _DInCarVideoXSEvents_SinkHelper()
        {
            // Every slot starts empty, so an event raised before a handler is attached is dropped
            // without error instead of throwing.
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_OnFlagsChangedDelegate = null;
            this.m_OnFrameReceivedDelegate = null;
            this.m_OnMetaEventDelegate = null;
            this.m_OnUpEventDelegate = null;
            this.m_OnUTCChangedDelegate = null;
            this.m_OnVpuEvConnectDelegate = null;
            this.m_OnVpuEvDisconnectExDelegate = null;
            this.m_OnVpuEvNotifyExDelegate = null;
            this.m_OnVpuEvRequestExDelegate = null;
            this.m_OnFileStatusDelegate = null;
            this.m_OnErrorMessageDelegate = null;
            this.m_OnVpuEvNotifyDelegate = null;
            this.m_OnVpuEvDisconnectedDelegate = null;
            this.m_OnReadFileDelegate = null;
            this.m_OnTimeChangedMP4Delegate = null;
            this.m_OnVpuEvConnectedExDelegate = null;
        }
        
        /// <summary>
        /// Cookie for this sink's connection. It starts at 0 and is meant to hold the value handed
        /// back when the sink is advised on the connection point, so the same value can be passed
        /// back to unadvise it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Each field below holds the handler for one event. Null means nobody is listening, and
        /// the matching method then does nothing. The fields are public so the owning event
        /// provider can set and clear them directly.
        /// </summary>
        public _DInCarVideoXSEvents_ClickEventHandler m_ClickDelegate;
        
        public _DInCarVideoXSEvents_DblClickEventHandler m_DblClickDelegate;
        
        public _DInCarVideoXSEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _DInCarVideoXSEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        public _DInCarVideoXSEvents_OnFlagsChangedEventHandler m_OnFlagsChangedDelegate;
        
        public _DInCarVideoXSEvents_OnFrameReceivedEventHandler m_OnFrameReceivedDelegate;
        
        public _DInCarVideoXSEvents_OnMetaEventEventHandler m_OnMetaEventDelegate;
        
        public _DInCarVideoXSEvents_OnUpEventEventHandler m_OnUpEventDelegate;
        
        public _DInCarVideoXSEvents_OnUTCChangedEventHandler m_OnUTCChangedDelegate;
        
        public _DInCarVideoXSEvents_OnVpuEvConnectEventHandler m_OnVpuEvConnectDelegate;
        
        public _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler m_OnVpuEvDisconnectExDelegate;
        
        public _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler m_OnVpuEvNotifyExDelegate;
        
        public _DInCarVideoXSEvents_OnVpuEvRequestExEventHandler m_OnVpuEvRequestExDelegate;
        
        public _DInCarVideoXSEvents_OnFileStatusEventHandler m_OnFileStatusDelegate;
        
        public _DInCarVideoXSEvents_OnErrorMessageEventHandler m_OnErrorMessageDelegate;
        
        public _DInCarVideoXSEvents_OnVpuEvNotifyEventHandler m_OnVpuEvNotifyDelegate;
        
        public _DInCarVideoXSEvents_OnVpuEvDisconnectedEventHandler m_OnVpuEvDisconnectedDelegate;
        
        public _DInCarVideoXSEvents_OnReadFileEventHandler m_OnReadFileDelegate;
        
        public _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler m_OnTimeChangedMP4Delegate;
        
        public _DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler m_OnVpuEvConnectedExDelegate;
        
        /// <summary>
        ///Event sink helper for the event Click
        ///</summary>
        public void Click()
        {
            // The delegate is read from the field twice, once for the test and once for the call.
            // If another thread clears it in between, the call sees null and throws.
            if ((this.m_ClickDelegate != null))
            {
                // Any exception thrown by the handler is not caught here, so it propagates back
                // out of this sink method to the caller that raised the event.
                this.m_ClickDelegate();
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event DblClick
        ///</summary>
        public void DblClick()
        {
            if ((this.m_DblClickDelegate != null))
            {
                this.m_DblClickDelegate();
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event MouseDown
        ///</summary>
        public void MouseDown(short a, short b, int c, int d)
        {
            // The four values are passed through unchanged in the order received. This wrapper
            // gives them no meaning or range checks.
            if ((this.m_MouseDownDelegate != null))
            {
                this.m_MouseDownDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event MouseUp
        ///</summary>
        public void MouseUp(short a, short b, int c, int d)
        {
            if ((this.m_MouseUpDelegate != null))
            {
                this.m_MouseUpDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnFlagsChanged
        ///</summary>
        public void OnFlagsChanged(int a, string b, uint c, uint d)
        {
            // String arguments are forwarded as received, so a null or empty string reaches the
            // handler unchanged.
            if ((this.m_OnFlagsChangedDelegate != null))
            {
                this.m_OnFlagsChangedDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnFrameReceived
        ///</summary>
        public void OnFrameReceived(int a, string b)
        {
            if ((this.m_OnFrameReceivedDelegate != null))
            {
                this.m_OnFrameReceivedDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnMetaEvent
        ///</summary>
        public void OnMetaEvent(int a, string b, string c)
        {
            if ((this.m_OnMetaEventDelegate != null))
            {
                this.m_OnMetaEventDelegate(a, b, c);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnUpEvent
        ///</summary>
        public void OnUpEvent(int a, int b)
        {
            if ((this.m_OnUpEventDelegate != null))
            {
                this.m_OnUpEventDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnUTCChanged
        ///</summary>
        public void OnUTCChanged(int a, string b, uint c, uint d)
        {
            if ((this.m_OnUTCChangedDelegate != null))
            {
                this.m_OnUTCChangedDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnVpuEvConnect
        ///</summary>
        public void OnVpuEvConnect(int a, string b, string c, string d, string e)
        {
            if ((this.m_OnVpuEvConnectDelegate != null))
            {
                this.m_OnVpuEvConnectDelegate(a, b, c, d, e);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnVpuEvDisconnectEx
        ///</summary>
        public void OnVpuEvDisconnectEx(int a)
        {
            if ((this.m_OnVpuEvDisconnectExDelegate != null))
            {
                this.m_OnVpuEvDisconnectExDelegate(a);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnVpuEvNotifyEx
        ///</summary>
        public void OnVpuEvNotifyEx(int a, ref object b)
        {
            // The object is passed by reference, so a value the handler assigns to b is what
            // remains in b when this method returns. That lets the handler hand data back through
            // the event.
            if ((this.m_OnVpuEvNotifyExDelegate != null))
            {
                this.m_OnVpuEvNotifyExDelegate(a, ref b);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnVpuEvRequestEx
        ///</summary>
        public void OnVpuEvRequestEx(int a, ref object b)
        {
            // Same by-reference passing as OnVpuEvNotifyEx: the handler may replace b, and the
            // replacement is what this method leaves in b.
            if ((this.m_OnVpuEvRequestExDelegate != null))
            {
                this.m_OnVpuEvRequestExDelegate(a, ref b);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnFileStatus
        ///</summary>
        public void OnFileStatus(int a, int b)
        {
            if ((this.m_OnFileStatusDelegate != null))
            {
                this.m_OnFileStatusDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnErrorMessage
        ///</summary>
        public void OnErrorMessage(int a, string b)
        {
            if ((this.m_OnErrorMessageDelegate != null))
            {
                this.m_OnErrorMessageDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnVpuEvNotify
        ///</summary>
        public void OnVpuEvNotify(ref object a)
        {
            // The only argument is by reference, so a handler's assignment to a is what this
            // method leaves in a.
            if ((this.m_OnVpuEvNotifyDelegate != null))
            {
                this.m_OnVpuEvNotifyDelegate(ref a);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnVpuEvDisconnected
        ///</summary>
        public void OnVpuEvDisconnected()
        {
            // No arguments are carried, so a handler learns only that the disconnect happened, not
            // which connection or why.
            if ((this.m_OnVpuEvDisconnectedDelegate != null))
            {
                this.m_OnVpuEvDisconnectedDelegate();
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnReadFile
        ///</summary>
        public void OnReadFile(int a, string b, int c, int d)
        {
            if ((this.m_OnReadFileDelegate != null))
            {
                this.m_OnReadFileDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnTimeChangedMP4
        ///</summary>
        public void OnTimeChangedMP4(int a, string b, uint c, uint d)
        {
            // The same shape as OnFlagsChanged and OnUTCChanged (int, string, uint, uint), but it
            // is kept in its own slot, so each of the three needs its own handler.
            if ((this.m_OnTimeChangedMP4Delegate != null))
            {
                this.m_OnTimeChangedMP4Delegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        ///Event sink helper for the event OnVpuEvConnectedEx
        ///</summary>
        public void OnVpuEvConnectedEx(int a, string b, int c, int d)
        {
            // The last two arguments are signed int here, while the other time-related events use
            // uint. A handler must match this exact signature.
            if ((this.m_OnVpuEvConnectedExDelegate != null))
            {
                this.m_OnVpuEvConnectedExDelegate(a, b, c, d);
                return;
            }
        }
    }
}
