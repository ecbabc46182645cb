/*
 * Declares the managed view of an ActiveX control's dispatch interface, so C# code can call the
 * control's methods through late-bound IDispatch invocation. No member has a body; the runtime
 * turns each call into an IDispatch::Invoke on the COM object, picked by the member's DispId, with
 * arguments converted to VARIANTs as the MarshalAs attributes describe. The methods form families:
 * video window and playback control taking an int instance_id, event-server messaging taking an
 * int ihandle, file access taking an int fd, and uploads taking an int id. MP4, SSL and
 * authentication variants repeat several of these. The declaration keeps no state of its own;
 * every call goes straight to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace InCarVideoXSLib
{
	/// <summary>
	/// The GUID is the interface identifier: casting a COM object wrapper to _DInCarVideoXS asks
	/// that object for this identifier, so it must match the control's type library. ComImport
	/// marks the interface as defined in COM rather than implemented in managed code.
	/// InterfaceIsIDispatch makes every call late-bound: members are found by DispId, not by their
	/// position in this list. Reordering members is therefore harmless, but changing a DispId sends
	/// the call to a different method of the control.
	/// </summary>
	[Guid("64522FFE-FA44-48EA-804F-D732D8371D88")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface _DInCarVideoXS
	{
		/// <summary>
		/// DispId -552 is the standard ActiveX id for showing an About box, not a control-specific
		/// number. Every member repeats the PreserveSig and InternalCall pair, which leaves the
		/// body to the runtime's COM call stub; a new member should copy the same attributes and
		/// take the next free DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Close();

		/// <summary>
		/// hwnd is a 64-bit C# long, so a window handle held as IntPtr must be widened first, for
		/// example with IntPtr.ToInt64, before it is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		bool AddVideoWindow(int instance_id, long hwnd, int width, int height);

		/// <summary>
		/// The result is an int, not a success flag like most neighbours, so it cannot be tested as
		/// a bool; the meaning of its values is decided by the control.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int AddPlayModule(int source_type, int channel);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		bool RemovePlayModule(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		bool SetVideoRect(int instance_id, int width, int height);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool RedrawWindow();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		bool RemoveVideoWindow(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		bool SetBackColor(int instance_id, int color);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		bool ClearImage(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		bool SetAudioVolume(int instance_id, int volume, int balance);

		/// <summary>
		/// name and value are marshalled as BSTRs and, being marked [In] only, nothing is copied
		/// back into them after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		bool SetParam([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.BStr)] string value);

		/// <summary>
		/// ip and system_name go as BSTRs and port as an int; the int result is handed back as is,
		/// with no managed check for failure values.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		int EvConnectServerEx([In][MarshalAs(UnmanagedType.BStr)] string ip, int port, [In][MarshalAs(UnmanagedType.BStr)] string system_name);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(13)]
		bool EvDisconnectServerEx(int ihandle);

		/// <summary>
		/// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so vaArgs can
		/// carry a number, string, array or COM object; which shapes are accepted is up to the
		/// control.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(14)]
		bool EvSendNotifyEx(int ihandle, [In][MarshalAs(UnmanagedType.Struct)] object vaArgs);

		/// <summary>
		/// The reply comes back as a VARIANT and is unwrapped into a managed object, so callers
		/// must cast or type-test it; a VT_EMPTY result arrives as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object EvSendRequestEx(int ihandle, [In][MarshalAs(UnmanagedType.Struct)] object vaArgs);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		bool EvSendResponseEx(int ihandle, int code, [In][MarshalAs(UnmanagedType.Struct)] object vaArgs);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(17)]
		bool OpenRTP3(int port_no, int range);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(18)]
		bool VSStart(int appType);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		bool VSStop();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		bool FastBackward(int instance_id, int mode);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		bool FastForward(int instance_id, int mode);

		/// <summary>
		/// The time is passed as text, not as a DateTime, so the caller must format utc_time in the
		/// form the control parses; the same holds for every time string in this interface,
		/// including the process_time strings of the MP4 members.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		bool Jump(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string utc_time);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(23)]
		bool NextFrame(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(24)]
		bool Pause(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		bool Play(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(26)]
		bool PrevFrame(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		bool SlowPlay(int instance_id, int direction, int mode);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(28)]
		bool SnapShot(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string file_name, int format);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(29)]
		bool Stop(int instance_id);

		/// <summary>
		/// AddPlayList and GetPlayList take the same instance_id and file_no pair of parameters;
		/// filepath and file_start are both plain strings sent as BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(30)]
		bool AddPlayList(int instance_id, int file_no, [In][MarshalAs(UnmanagedType.BStr)] string filepath, [In][MarshalAs(UnmanagedType.BStr)] string file_start);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(31)]
		bool DeletePlayList(int instance_id);

		/// <summary>
		/// The BSTR result is copied into a managed string and the native string is released by the
		/// interop layer, so the caller has nothing to free.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPlayList(int instance_id, int file_no);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(33)]
		bool SetPlayTimeRange(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string play_start, [In][MarshalAs(UnmanagedType.BStr)] string play_end);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(34)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPlayTimeRange(int instance_id, int time_flg);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(35)]
		bool SetFileGapTime(int instance_id, int gap_time);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(36)]
		bool PlaySyncJump(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string jump_time);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		bool IsActive(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(38)]
		int PlayFlags(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(39)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string PlayTime(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetStartTime(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(41)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetEndTime(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSnapShotTime(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(43)]
		int GetSnapShotFrameNumber(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(44)]
		int FsOpen([In][MarshalAs(UnmanagedType.BStr)] string url, int openflgs, [In][MarshalAs(UnmanagedType.BStr)] string charset);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(45)]
		void FsClose(int fd);

		/// <summary>
		/// The size is returned as a double rather than an integer; a double holds whole numbers
		/// exactly up to 2^53, far past the 2^31 limit of an int, so convert with a cast such as
		/// (long)FsGetSizeD(url).
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(46)]
		double FsGetSizeD([In][MarshalAs(UnmanagedType.BStr)] string url);

		/// <summary>
		/// The data arrives as a VARIANT unwrapped to object, so callers must test its runtime type
		/// before use rather than assume a fixed type or a length equal to len.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(47)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object FsRead(int fd, int len);

		/// <summary>
		/// offset is a double, matching the size from FsGetSizeD, so positions beyond the int range
		/// can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(48)]
		bool FsSeekD(int fd, double offset, int whence);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(49)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string FsGetURL([In][MarshalAs(UnmanagedType.BStr)] string url, [In][MarshalAs(UnmanagedType.BStr)] string charset);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(50)]
		bool UpStart(int id, [In][MarshalAs(UnmanagedType.BStr)] string requestUri, [In][MarshalAs(UnmanagedType.BStr)] string filepath, int options);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(51)]
		bool UpStop(int id, int stop_mode);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(52)]
		int UpGetStatus(int id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(53)]
		bool SetRcvMetaBinary(int mode);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(54)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetXMLElement([In][MarshalAs(UnmanagedType.BStr)] string url, [In][MarshalAs(UnmanagedType.BStr)] string tag);

		/// <summary>
		/// The returned object is marshalled as an IDispatch pointer and wrapped in a runtime
		/// callable wrapper; the caller can use it late-bound, for example through dynamic, and may
		/// release it with Marshal.ReleaseComObject when done.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(55)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetVpuEv();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(56)]
		bool SaveThumbnail(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string utc_time, [In][MarshalAs(UnmanagedType.BStr)] string file_name, int format);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(57)]
		bool AddMetaList(int id_no, [In][MarshalAs(UnmanagedType.BStr)] string url, [In][MarshalAs(UnmanagedType.BStr)] string charset);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(58)]
		bool DeleteMetaList();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(59)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMetaList(int id_no);

		/// <summary>
		/// All 26 arguments are passed positionally to IDispatch::Invoke, so their order here must
		/// match the control's method exactly; swapping two int parameters still compiles but sends
		/// each value to the wrong field. Every parameter is an int except StrFont, which goes as a
		/// BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(60)]
		bool SetPlayOSD(int Agency, int Unit, int Shift, int Area, int VehicleID, int Officer1_ID, int Officer1_Name, int Officer2_ID, int Officer2_Name, int Camera_ID, int GPS_LAT, int GPS_LON, int GPS_SPD, int Radar_OWN, int Radar_TGT, int FiveFields, int FiveFields_BWC, int Trigger, int TimeStamp, int TextLine, int StrColor, int BorderColor, int StrPos, [In][MarshalAs(UnmanagedType.BStr)] string StrFont, int DisplayMode, int DisplayOrder);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(61)]
		bool PlayByTime(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string utc_time);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(62)]
		bool StreamingPortOpen(int instance_id, int port_no);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(63)]
		bool StreamingPortClose(int instance_id);

		/// <summary>
		/// Each of the six settings objects is sent as its own VARIANT, so any value the marshaller
		/// can turn into a VARIANT compiles; the control decides what it accepts in each slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(64)]
		bool SetOsdInfo([In][MarshalAs(UnmanagedType.Struct)] object pLoginInfo, [In][MarshalAs(UnmanagedType.Struct)] object pStreamSettings, [In][MarshalAs(UnmanagedType.Struct)] object pTriggerSettings, [In][MarshalAs(UnmanagedType.Struct)] object pSpeedTriggerSettings, [In][MarshalAs(UnmanagedType.Struct)] object pTimeSettings, [In][MarshalAs(UnmanagedType.Struct)] object pDeviceInformation);

		/// <summary>
		/// plStatus is passed by reference, so the int the control writes back replaces the
		/// caller's variable after the call, alongside the bool result.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(65)]
		bool FsDelete([In][MarshalAs(UnmanagedType.BStr)] string pszUrl, ref int plStatus);

		/// <summary>
		/// pClass is a uint, the only unsigned parameter in the interface, so values at or above
		/// 2^31 are passed without being reinterpreted as negative on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(66)]
		bool SavePlayData(int videoCh, int audioCh, uint pClass);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(67)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetParam([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.BStr)] string charset);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(68)]
		bool BWCSnapshot(int id, [In][MarshalAs(UnmanagedType.BStr)] string url, [In][MarshalAs(UnmanagedType.BStr)] string charset);

		/// <summary>
		/// JumpMP4 has the same shape as Jump except that its time string is named process_time;
		/// the MP4 members that follow likewise mirror earlier playback members under their own
		/// DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(69)]
		bool JumpMP4(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string process_time);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(70)]
		bool AddPlayListMP4(int instance_id, int file_no, [In][MarshalAs(UnmanagedType.BStr)] string filepath, [In][MarshalAs(UnmanagedType.BStr)] string file_start);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(71)]
		bool SaveThumbnailMP4(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string process_time, [In][MarshalAs(UnmanagedType.BStr)] string file_name, int format);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(72)]
		bool PlaySyncJumpMP4(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string jump_time);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(73)]
		bool PlayByTimeMP4(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string process_time);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(74)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string PlayTimeMP4(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(75)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetStartTimeMP4(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(76)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetEndTimeMP4(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(77)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSnapShotTimeMP4(int instance_id);

		/// <summary>
		/// Unlike SetPlayTimeRange, this takes only an end time, and GetPlayTimeRangeMP4 has no
		/// time_flg selector, so the MP4 range calls are not interchangeable with the older pair
		/// call for call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(78)]
		bool SetPlayTimeRangeMP4(int instance_id, [In][MarshalAs(UnmanagedType.BStr)] string play_end);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(79)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPlayTimeRangeMP4(int instance_id);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(80)]
		bool StartSSLStreaming(int instance_id, int port_no, [In][MarshalAs(UnmanagedType.BStr)] string startUrl, [In][MarshalAs(UnmanagedType.BStr)] string stopUrl);

		/// <summary>
		/// The SSL event members all take an ihandle first; EvConnectServerEx_SSL, unlike
		/// EvConnectServerEx, receives no ip or port and returns bool instead of int.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(81)]
		bool EvListenEx_SSL(int ihandle);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(82)]
		bool EvDestroyEx_SSL(int ihandle);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(83)]
		bool EvConnectServerEx_SSL(int ihandle, [In][MarshalAs(UnmanagedType.BStr)] string system_name);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(84)]
		bool EvDisconnectServerEx_SSL(int ihandle);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(85)]
		bool EvSendNotifyEx_SSL(int ihandle, [In][MarshalAs(UnmanagedType.Struct)] object vaArgs);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(86)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object EvSendRequestEx_SSL(int ihandle, [In][MarshalAs(UnmanagedType.Struct)] object vaArgs);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(87)]
		bool EvSendResponseEx_SSL(int ihandle, int code, [In][MarshalAs(UnmanagedType.Struct)] object vaArgs);

		/// <summary>
		/// UpStart_SSL adds a leading ihandle to the parameters of UpStart, while UpStop_SSL and
		/// UpGetStatus_SSL keep the same parameters as their plain forms.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(88)]
		bool UpStart_SSL(int ihandle, int id, [In][MarshalAs(UnmanagedType.BStr)] string requestUri, [In][MarshalAs(UnmanagedType.BStr)] string filepath, int options);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(89)]
		bool UpStop_SSL(int id, int stop_mode);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(90)]
		int UpGetStatus_SSL(int id);

		/// <summary>
		/// The _SSL file members declare their string parameters as LPWStr instead of BStr, and
		/// FsOpen_SSL, FsGetSizeD_SSL, FsGetURL_SSL and FsDelete_SSL also take an ihandle first;
		/// keep the declared marshalling when editing, since it decides how the strings are handed
		/// over.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(91)]
		int FsOpen_SSL(int ihandle, [In][MarshalAs(UnmanagedType.LPWStr)] string url, int openflgs, [In][MarshalAs(UnmanagedType.LPWStr)] string charset);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(92)]
		void FsClose_SSL(int fd);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(93)]
		double FsGetSizeD_SSL(int ihandle, [In][MarshalAs(UnmanagedType.LPWStr)] string url);

		/// <summary>
		/// FsRead_SSL adds an int last parameter to the fd and len of FsRead; the result is again a
		/// VARIANT unwrapped to object.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(94)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object FsRead_SSL(int fd, int len, int last);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(95)]
		bool FsSeekD_SSL(int fd, double offset, int whence);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(96)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string FsGetURL_SSL(int ihandle, [In][MarshalAs(UnmanagedType.LPWStr)] string url, [In][MarshalAs(UnmanagedType.LPWStr)] string charset);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(97)]
		bool FsDelete_SSL(int ihandle, [In][MarshalAs(UnmanagedType.LPWStr)] string pszUrl, ref int plStatus);

		/// <summary>
		/// Same parameters as EvConnectServerEx plus an rcode string; EvRegisterAuthEx and
		/// EvScanAuthEx keep the original three parameters and also return int.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(98)]
		int EvConnectServerEx_Auth([In][MarshalAs(UnmanagedType.BStr)] string ip, int port, [In][MarshalAs(UnmanagedType.BStr)] string system_name, [In][MarshalAs(UnmanagedType.BStr)] string rcode);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(99)]
		int EvRegisterAuthEx([In][MarshalAs(UnmanagedType.BStr)] string ip, int port, [In][MarshalAs(UnmanagedType.BStr)] string system_name);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(100)]
		int EvScanAuthEx([In][MarshalAs(UnmanagedType.BStr)] string ip, int port, [In][MarshalAs(UnmanagedType.BStr)] string system_name);

		/// <summary>
		/// Takes no arguments and returns a BSTR converted to a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string EvGetChallengeCodeEx();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(102)]
		bool NoiseReductionMode(int instance_id, int EffectMode);

		/// <summary>
		/// The two angles are doubles and IsReset is a managed bool, which the interop layer
		/// converts to a COM boolean for the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(103)]
		bool MicBFAngle(int instance_id, double dAngleH, double dAngleV, int DirectionNo, bool IsReset);

		/// <summary>
		/// Like SetParam this takes a name and value pair of strings, but marshalled as LPWStr and
		/// scoped to one instance_id.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(104)]
		bool NoiseReductionParameter(int instance_id, [In][MarshalAs(UnmanagedType.LPWStr)] string name, [In][MarshalAs(UnmanagedType.LPWStr)] string value);
	}
}
