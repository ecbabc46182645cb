/*
 * Declares one delegate for each member of _DInCarVideoX3Events, named after that member with
 * EventHandler appended and given the same parameters and marshaling attributes, so managed
 * handlers for those callbacks have matching signatures. ComVisible(false) on every delegate keeps
 * them out of COM's view.
 */
namespace InCarVideoX3Lib {

  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The delegates are listed in name order, not DispId order, so each one pairs with its interface
  /// member only by name.
  /// </summary>
  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_ClickEventHandler();

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_DblClickEventHandler();

  /// <summary>
  /// The member FsGetURLEvent already ends in Event, which is why this name repeats it as
  /// FsGetURLEventEventHandler.
  /// </summary>
  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_FsGetURLEventEventHandler([MarshalAs(UnmanagedType.BStr)] string url, Int32 id, Int32 response, [MarshalAs(UnmanagedType.BStr)] string content);

  /// <summary>
  /// These mouse handlers keep the interface's short Button and Shift and the pixel aliases on x
  /// and y, so handlers receive values exactly as the sink got them.
  /// </summary>
  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnConnectEventHandler();

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnDlEventEventHandler([MarshalAs(UnmanagedType.BStr)] string url, Int32 id, Int32 @event, Int32 value);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnFlagsChangedEventHandler(Int32 object_num, DateTime timestamp, UInt32 gpi, UInt32 flags);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnFrameReceivedEventHandler(Int32 object_num, DateTime timestamp);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnGPIChangedEventHandler(Int32 object_num, DateTime timestamp, UInt32 gpi, UInt32 flags);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnMetaEventEventHandler(Int32 no, DateTime ts, [MarshalAs(UnmanagedType.BStr)] string strElements);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnUTCChangedEventHandler(Int32 object_num, DateTime timestamp, UInt32 gpi, UInt32 flags);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnUpEventEventHandler(Int32 id, Int32 code);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnVpuEvConnectEventHandler(Int32 handle, [MarshalAs(UnmanagedType.BStr)] string version, [MarshalAs(UnmanagedType.BStr)] string mac, [MarshalAs(UnmanagedType.BStr)] string ip, [MarshalAs(UnmanagedType.BStr)] string systemName);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler(Int32 handle);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnVpuEvDisconnectedEventHandler();

  /// <summary>
  /// As in the interface, ref object here is a by-reference VARIANT. A handler that assigns msg
  /// changes the value seen by the code that invoked the delegate.
  /// </summary>
  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnVpuEvNotifyEventHandler([MarshalAs(UnmanagedType.Struct)] ref object msg);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler(Int32 handle, [MarshalAs(UnmanagedType.Struct)] ref object msg);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEventHandler([MarshalAs(UnmanagedType.Struct)] ref object msg);

  [ComVisible(false)]
  public delegate void _DInCarVideoX3Events_OnVpuEvRequestExEventHandler(Int32 handle, [MarshalAs(UnmanagedType.Struct)] ref object msg);
}
