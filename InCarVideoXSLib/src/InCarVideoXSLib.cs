/*
 * Declares the COM dispatch event interface through which a native control reports frames, time
 * stamps, flags, device connections and messages, file progress, errors and stock mouse clicks. It
 * also declares one delegate per event with the same parameters. Because the interface is
 * IDispatch-only, the control reaches a sink through IDispatch::Invoke. Each member is therefore
 * matched by its DispId, not its position, and the ids must equal the control's type library.
 * Handlers written against the delegates receive the same arguments the interface methods get,
 * already marshaled to .NET types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace InCarVideoXSLib
{
	/// <summary>イベント処理を行う</summary>
	/// <guid>{ACD0536A-5445-4FC6-A7E9-6C71020C4863}</guid>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("ACD0536A-5445-4FC6-A7E9-6C71020C4863")]
	public interface _DInCarVideoXSEvents
	{
		/// <summary>
		/// PreserveSig with InternalCall leaves these methods without bodies, and the runtime
		/// routes each incoming Invoke to a sink's implementation. time_stamp arrives as a BSTR
		/// converted to a string. gpi and flags are unsigned 32-bit, so a value with the top bit
		/// set stays positive.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnFlagsChanged([In] int object_num, [In][MarshalAs(UnmanagedType.BStr)] string time_stamp, [In] uint gpi, [In] uint flags);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnFrameReceived([In] int object_num, [In][MarshalAs(UnmanagedType.BStr)] string time_stamp);
		
		/// <summary>
		/// Has the same integer-plus-time-stamp start as the frame events but different parameter
		/// names. A second BSTR carries the elements text.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnMetaEvent([In] int no, [In][MarshalAs(UnmanagedType.BStr)] string ts, [In][MarshalAs(UnmanagedType.BStr)] string strElements);
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnUpEvent([In][MarshalAs(UnmanagedType.I4)] int id, [In][MarshalAs(UnmanagedType.I4)] int @event);
		
		/// <summary>
		/// OnUTCChanged, OnFlagsChanged and OnTimeChangedMP4 share one signature and differ only in
		/// DispId. Swapping ids would route one kind of change to another handler with no type
		/// error.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnUTCChanged([In] int object_num, [In][MarshalAs(UnmanagedType.BStr)] string time_stamp, [In] uint gpi, [In] uint flags);
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnVpuEvConnect([In][MarshalAs(UnmanagedType.I4)] int handle, [In][MarshalAs(UnmanagedType.BStr)] string version, [In][MarshalAs(UnmanagedType.BStr)] string mac, [In][MarshalAs(UnmanagedType.BStr)] string ip, [In][MarshalAs(UnmanagedType.BStr)] string system_name);
		
		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnVpuEvDisconnectEx([In][MarshalAs(UnmanagedType.I4)] int handle);
		
		/// <summary>
		/// msg is a VARIANT passed by reference and seen as object. A handler may assign it, and
		/// the assigned value goes back to the control when the call returns.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnVpuEvNotifyEx([In][MarshalAs(UnmanagedType.I4)] int handle, [MarshalAs(UnmanagedType.Struct)] ref object msg);
		
		/// <summary>
		/// As with DispId 8, msg is a by-reference VARIANT, so a value a handler stores in it is
		/// passed back to the control.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnVpuEvRequestEx([In][MarshalAs(UnmanagedType.I4)] int handle, [MarshalAs(UnmanagedType.Struct)] ref object msg);
		
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnFileStatus([In][MarshalAs(UnmanagedType.I4)] int instance_id, [In][MarshalAs(UnmanagedType.I4)] int status);
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnErrorMessage([In][MarshalAs(UnmanagedType.I4)] int error_code, [In][MarshalAs(UnmanagedType.BStr)] string message);
		
		/// <summary>
		/// Unlike DispId 8, this event carries no handle, so the arguments alone do not say which
		/// connection sent msg.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnVpuEvNotify([MarshalAs(UnmanagedType.Struct)] ref object msg);
		
		/// <summary>
		/// Takes no arguments, unlike DispId 7, which names the disconnected handle.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnVpuEvDisconnected();
		
		/// <summary>
		/// Reports progress as two counts. Nothing here guarantees that readedFileNum is at most
		/// totalFileNum or that totalFileNum is non-zero, so a ratio computed from them must allow
		/// for zero.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnReadFile([In][MarshalAs(UnmanagedType.I4)] int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string strFileName, [In][MarshalAs(UnmanagedType.I4)] int totalFileNum, [In][MarshalAs(UnmanagedType.I4)] int readedFileNum);
		
		[DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnTimeChangedMP4([In] int object_num, [In][MarshalAs(UnmanagedType.BStr)] string time_stamp, [In] uint gpi, [In] uint flags);
		
		[DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnVpuEvConnectedEx([In][MarshalAs(UnmanagedType.I4)] int handle, [In][MarshalAs(UnmanagedType.BStr)] string serial_number, [In][MarshalAs(UnmanagedType.I4)] int protocol, [In][MarshalAs(UnmanagedType.I4)] int session_number);
		
		/// <summary>
		/// Negative DispIds are the standard OLE stock-event ids: -600 click, -601 double click,
		/// -605 mouse down and -607 mouse up. Containers therefore wire these like any control's
		/// stock events.
		/// </summary>
		[DispId(-600)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Click();

		/// <summary>
		/// Button and Shift are 16-bit masks of the pressed buttons and modifier keys. The
		/// OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases mark x and y as pixel coordinates.
		/// </summary>
		[DispId(-605)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseDown([In] short Button, [In] short Shift, [In][ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In][ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

		[DispId(-601)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DblClick();

		[DispId(-607)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseUp([In] short Button, [In] short Shift, [In][ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In][ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	}
	
	/// <summary>
	/// ComVisible(false) keeps these delegates out of any exported type library. They serve only
	/// .NET handlers of the matching interface members.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_ClickEventHandler();

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_DblClickEventHandler();

	/// <summary>
	/// Has the same parameters and aliases as MouseDown, without the [In] markers; MouseUp's
	/// delegate below is identical.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnErrorMessageEventHandler(int error_code, [MarshalAs(UnmanagedType.BStr)] string message);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnFileStatusEventHandler(int instance_id, int status);

	/// <summary>
	/// The three time-related delegates share one shape, so a single handler method can be attached
	/// to all of them.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnFlagsChangedEventHandler(int object_num, [MarshalAs(UnmanagedType.BStr)] string time_stamp, uint gpi, uint flags);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnFrameReceivedEventHandler(int object_num, [MarshalAs(UnmanagedType.BStr)] string time_stamp);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnMetaEventEventHandler(int no, [MarshalAs(UnmanagedType.BStr)] string ts, [MarshalAs(UnmanagedType.BStr)] string strElements);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnReadFileEventHandler(int instance_id, [MarshalAs(UnmanagedType.BStr)] string strFileName, int totalFileNum, int readedFileNum);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler(int object_num, [MarshalAs(UnmanagedType.BStr)] string time_stamp, uint gpi, uint flags);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnUTCChangedEventHandler(int object_num, [MarshalAs(UnmanagedType.BStr)] string time_stamp, uint gpi, uint flags);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnUpEventEventHandler(int id, int @event);

	/// <summary>
	/// Parameter order must match DispId 6 exactly. The four strings are all BSTRs and can be
	/// transposed without a compile error.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnVpuEvConnectEventHandler(int handle, [MarshalAs(UnmanagedType.BStr)] string version, [MarshalAs(UnmanagedType.BStr)] string mac, [MarshalAs(UnmanagedType.BStr)] string ip, [MarshalAs(UnmanagedType.BStr)] string system_name);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler(int handle, [MarshalAs(UnmanagedType.BStr)] string serial_number, int protocol, int session_number);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler(int handle);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnVpuEvDisconnectedEventHandler();

	/// <summary>
	/// ref object mirrors the by-reference VARIANT of DispId 12, so an assignment to msg inside a
	/// handler is visible to whoever invoked the delegate.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnVpuEvNotifyEventHandler([MarshalAs(UnmanagedType.Struct)]ref object msg);

	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler(int handle, [MarshalAs(UnmanagedType.Struct)]ref object msg);

	/// <summary>
	/// Like DispId 9, msg is by reference, so a value the handler assigns to it reaches the code
	/// that raised the event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DInCarVideoXSEvents_OnVpuEvRequestExEventHandler(int handle, [MarshalAs(UnmanagedType.Struct)]ref object msg);
}
