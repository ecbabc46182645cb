/*
 * Declares the dispatch-only COM event interface through which the unmanaged control raises its
 * events. A managed sink implementing it receives each call by DispId, not by vtable slot, so the
 * Guid and every DispId must match the server's type library. Arguments arrive as Automation
 * types: strings as BSTRs, the ref object arguments as VARIANTs and the DateTime ones as OLE DATE
 * values. The interface holds no state, and the server alone decides when and in what order the
 * callbacks fire.
 */
namespace InCarVideoX3Lib {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  ///  Event definition (callback) for events coming out of the unmanaged server.
  /// </summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDispatchable)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid("64945143-A79D-417E-80B7-99EC8786EF6D")]
  public interface _DInCarVideoX3Events 
  {
    /// <summary>
    /// DispId -600 is the standard OLE stock Click id, as -601, -605 and -607 below are the stock
    /// DblClick, MouseDown and MouseUp ids. The PreserveSig and InternalCall flags repeated on each
    /// member tell the runtime to take the signature as declared and to leave the call to its COM
    /// layer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(-600)]
    void Click();

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(-601)]
    void DblClick();

    /// <summary>
    /// Custom events are numbered from 1. A dispatch invoke carries only the id, so changing any of
    /// these numbers would route server calls to the wrong method.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(1)]
    void OnConnect();

    /// <summary>
    /// The timestamp is converted from an OLE Automation DATE, a day count held in a double, so it
    /// comes with unspecified DateTimeKind.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(2)]
    void OnFrameReceived(Int32 object_num, DateTime timestamp);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(3)]
    void OnDlEvent([MarshalAs(UnmanagedType.BStr)] string url, Int32 id, Int32 @event, Int32 value);

    /// <summary>
    /// Both strings are marshaled from BSTRs, and a null BSTR reaches the handler as null rather
    /// than as an empty string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(4)]
    void FsGetURLEvent([MarshalAs(UnmanagedType.BStr)] string url, Int32 id, Int32 response, [MarshalAs(UnmanagedType.BStr)] string content);

    /// <summary>
    /// msg is a VARIANT passed by reference and surfaces as object, so its runtime type depends on
    /// what the server stores in it. A value the handler assigns to msg is marshaled back to the
    /// caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(5)]
    void OnVpuEvNotify([MarshalAs(UnmanagedType.Struct)] ref object msg);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(6)]
    void OnVpuEvDisconnected();

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(7)]
    void OnMetaEvent(Int32 no, DateTime ts, [MarshalAs(UnmanagedType.BStr)] string strElements);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(8)]
    void OnUpEvent( Int32 id,  Int32 code);

    /// <summary>
    /// Button and Shift stay 16-bit as in the stock mouse events. The ComAliasName attributes keep
    /// the OLE pixel aliases on x and y, although both marshal as plain ints.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(-605)]
    void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(-607)]
    void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    /// <summary>
    /// The Ex members take an Int32 handle as their first argument, unlike OnVpuEvDisconnected and
    /// OnVpuEvNotify, which carry no handle.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(9)]
    void OnVpuEvDisconnectEx(Int32 handle);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(10)]
    void OnVpuEvConnect(Int32 handle, [MarshalAs(UnmanagedType.BStr)] string version, [MarshalAs(UnmanagedType.BStr)] string mac, [MarshalAs(UnmanagedType.BStr)] string ip, [MarshalAs(UnmanagedType.BStr)] string systemName);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(11)]
    void OnVpuEvRequestEx(Int32 handle, [MarshalAs(UnmanagedType.Struct)] ref object msg);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(12)]
    void OnVpuEvNotifyEx(Int32 handle, [MarshalAs(UnmanagedType.Struct)] ref object msg);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(13)]
    void OnVpuEvReceiveUDPMessage([MarshalAs(UnmanagedType.Struct)] ref object msg);

    /// <summary>
    /// OnUTCChanged, OnGPIChanged and OnFlagsChanged share one signature, so one handler method can
    /// serve all three, with gpi and flags as unsigned 32-bit values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(14)]
    void OnUTCChanged(Int32 object_num, DateTime timestamp, UInt32 gpi, UInt32 flags);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(15)]
    void OnGPIChanged(Int32 object_num, DateTime timestamp, UInt32 gpi, UInt32 flags);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig|System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [DispId(16)]
    void OnFlagsChanged(Int32 object_num, DateTime timestamp, UInt32 gpi, UInt32 flags);

  }
}
