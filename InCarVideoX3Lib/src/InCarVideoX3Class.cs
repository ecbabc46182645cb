/*
 * Declares a managed proxy for a native COM control that is identified by the Guid attribute as
 * its class ID. Constructing the class makes the runtime create the native object, and every
 * member is an extern stub with no managed body, so each call goes straight to the control through
 * the dispatch ID attached to it. Events are raised through _DInCarVideoX3Events_Event, which the
 * ComSourceInterfaces attribute ties to the control's event source interface. The class keeps no
 * managed fields: open sources, handles and transfer state live in the native object, and related
 * members share that state through integer ids and handles passed from call to call. Strings cross
 * as BSTRs, object arguments and results as VARIANTs, and DateTime values as OLE Automation dates.
 */
namespace InCarVideoX3Lib {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("272F568D-BB35-4992-BDD0-2BDD149FA951")]
	[TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("InCarVideoX3Lib._DInCarVideoX3Events\0\0")]
	[ComImport()]
	public partial class InCarVideoX3Class : _DInCarVideoX3, InCarVideoX3, _DInCarVideoX3Events_Event {
		
		/// <summary>
		/// DispId -552 is the standard automation dispatch ID for showing a control's About box, so
		/// containers that invoke that ID reach this member.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void AboutBox();
		
		/// <summary>
		/// time_offset crosses as an OLE Automation date, which is a double count of days with the
		/// time of day in the fraction, so 6 hours is 0.25. The bool result is the control's own
		/// report of success, and no exception is raised here.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool OpenFile([In, MarshalAs(UnmanagedType.BStr)] string filename, System.DateTime time_offset);
		
		/// <summary>
		/// Three integer ports are taken: two for audio streams and one for video. OpenRTP2 below
		/// widens this to four audio ports and two video ports.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool OpenRTP(int audio_port1, int audio_port2, int video_port);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void Close();
		
		/// <summary>
		/// Play, Pause, Stop and Close rely on whatever source an Open member set up inside the
		/// native object. No managed flag records that, so the control alone decides what happens
		/// if they are called with nothing open.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool Play();
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void Pause();
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void Stop();
		
		/// <summary>
		/// SlowPlay, FastForward and FastBackward each pass an int speed through unchecked. Its
		/// meaning and allowed range are left to the native control.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SlowPlay(int speed);
		
		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FastForward(int speed);
		
		[DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FastBackward(int speed);
		
		/// <summary>
		/// PlayTime, GetStartTime and GetEndTime return values in the same DateTime form that Jump
		/// accepts, so they can be compared with it directly.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern System.DateTime PlayTime();
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool IsActive();
		
		/// <summary>
		/// Jump seeks by time. JumpVop seeks by an int count, and JumpTS seeks by a string plus a
		/// double offset in seconds, so 1.5 means one and a half seconds.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool Jump(System.DateTime time);
		
		[DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool NextFrame();
		
		[DispId(14)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool PrevFrame();
		
		[DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool Resize(int width, int height);
		
		/// <summary>
		/// GetSnapShotTime and GetSnapShotFrameNumber further down take no arguments. Any link
		/// between their results and this call has to come from state kept inside the control.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SnapShot([In, MarshalAs(UnmanagedType.BStr)] string filename);
		
		/// <summary>
		/// AudioSelect takes one flag per channel. SelectAudio below takes a channel number and a
		/// mode instead.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool AudioSelect(bool ch1, bool ch2);
		
		[DispId(18)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern System.DateTime GetStartTime();
		
		[DispId(19)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern System.DateTime GetEndTime();
		
		/// <summary>
		/// The ratio is a plain double, so 16:9 is passed as about 1.778 and 4:3 as about 1.333.
		/// GetAspectRatio returns the same form.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SetAspectRatio(double ratio);
		
		[DispId(21)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern double GetAspectRatio();
		
		/// <summary>
		/// Both name and value cross as strings. Any conversion of the value into numbers or flags
		/// happens in the native control.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SetParam([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
		
		/// <summary>
		/// OpenHttp takes the source as separate host and path, while OpenURL takes a single URL.
		/// Both carry the same time_offset form as OpenFile.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool OpenHttp([In, MarshalAs(UnmanagedType.BStr)] string host, [In, MarshalAs(UnmanagedType.BStr)] string path, System.DateTime time_offset);
		
		[DispId(24)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool OpenURL([In, MarshalAs(UnmanagedType.BStr)] string url, System.DateTime time_offset);
		
		/// <summary>
		/// FsOpen returns an int, and FsGetLine, FsReadString, FsRead, FsSeek, FsSeekD, FsEof,
		/// FsReopen and FsClose each take an int fd. That matches them to FsOpen's result, with
		/// FsClose as the call that ends the sequence.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int FsOpen([In, MarshalAs(UnmanagedType.BStr)] string url, int OpenFlags, [In, MarshalAs(UnmanagedType.BStr)] string charset);
		
		/// <summary>
		/// FsGetURL returns its content as one string in a single call. FsGetURLStart,
		/// FsGetURLResponse, FsGetURLContent and FsGetURLStop split the same kind of request across
		/// several calls keyed by an id.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string FsGetURL([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string charset);
		
		[DispId(27)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string FsGetLine(int fd);
		
		[DispId(28)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string FsReadString(int fd, int len);
		
		/// <summary>
		/// The result is a VARIANT boxed as object, and this signature does not fix its contained
		/// type. Callers have to check what it holds at runtime, unlike FsReadString, which always
		/// returns a string.
		/// </summary>
		[DispId(29)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object FsRead(int fd, int len);
		
		/// <summary>
		/// The offset here is an int, limited to plus or minus 2,147,483,647. FsSeekD takes a
		/// double, which holds whole numbers exactly up to 9,007,199,254,740,992 (2^53), so
		/// positions beyond the int range need the D form.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FsSeek(int fd, int offset, int whence);
		
		[DispId(31)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FsSeekD(int fd, double offset, int whence);
		
		[DispId(32)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void FsClose(int fd);
		
		/// <summary>
		/// The int result can express at most 2,147,483,647. FsGetSizeD returns a double for larger
		/// sizes, exact for whole counts up to 2^53.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int FsGetSize([In, MarshalAs(UnmanagedType.BStr)] string url);
		
		[DispId(34)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern double FsGetSizeD([In, MarshalAs(UnmanagedType.BStr)] string url);
		
		[DispId(35)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FsEof(int fd);
		
		/// <summary>
		/// DlStart takes an id chosen by the caller rather than returning one, and DlGetTotalSize,
		/// DlGetCurrentSize, DlGetStatus and DlStop take the same int id. Because both sizes are
		/// doubles, progress is their quotient, so 52,428,800 of 104,857,600 gives 0.5.
		/// </summary>
		[DispId(36)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool DlStart(int id, [In, MarshalAs(UnmanagedType.BStr)] string src_url, [In, MarshalAs(UnmanagedType.BStr)] string dst_path, int options);
		
		[DispId(37)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern double DlGetTotalSize(int id);
		
		[DispId(38)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern double DlGetCurrentSize(int id);
		
		[DispId(39)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int DlGetStatus(int id);
		
		[DispId(40)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool DlStop(int id, int stop_mode);
		
		/// <summary>
		/// The id is again supplied by the caller and reused by FsGetURLStop, FsGetURLResponse and
		/// FsGetURLContent. The latter two take an int timeout whose unit this signature does not
		/// state.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FsGetURLStart(int id, [In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string charset);
		
		[DispId(42)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FsGetURLStop(int id);
		
		[DispId(43)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int FsGetURLResponse(int id, int timeout);
		
		[DispId(44)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string FsGetURLContent(int id, int timeout);
		
		/// <summary>
		/// The handle comes back inside a VARIANT, so callers must unbox it. AddVideoWindow, by
		/// contrast, accepts a window handle as a C# long.
		/// </summary>
		[DispId(45)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetHwnd();
		
		/// <summary>
		/// The parameters mirror FsOpen's, plus an existing fd. That fd is passed in rather than a
		/// new one being returned, and the result is only a bool.
		/// </summary>
		[DispId(47)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool FsReopen(int fd, [In, MarshalAs(UnmanagedType.BStr)] string url, int OpenFlags, [In, MarshalAs(UnmanagedType.BStr)] string charset);
		
		[DispId(48)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SetMetaFile([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string charset);
		
		/// <summary>
		/// Like FsRead, the result is a VARIANT whose contained type is not fixed by the signature.
		/// </summary>
		[DispId(49)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetBookmark([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string charset);
		
		[DispId(50)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool JumpTS([In, MarshalAs(UnmanagedType.BStr)] string ts, double offset_sec);
		
		[DispId(51)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool JumpVop(int VopNo);
		
		/// <summary>
		/// GetTotalVop and GetPlayVop return ints in the same units that JumpVop accepts.
		/// </summary>
		[DispId(52)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int GetTotalVop();
		
		[DispId(53)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int GetPlayVop();
		
		[DispId(54)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SetPlayVolume(int volume);
		
		[DispId(55)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SetFullScreenMode(bool mode);
		
		[DispId(56)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool GetFullScreenMode();
		
		[DispId(57)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool IsIntermittent();
		
		[DispId(58)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SelectAudio(int channel, int mode);
		
		/// <summary>
		/// SetVideoRect and SetVideoChannel take the int id of a window. AddVideoWindow returns an
		/// int of that kind, and RemoveVideoWindow takes one.
		/// </summary>
		[DispId(59)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SetVideoRect(int id, int left, int top, int width, int height);
		
		[DispId(60)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SetVideoChannel(int id, int ch);
		
		/// <summary>
		/// hwnd is a C# long, always 64 bits, which is wide enough for a window handle in both
		/// 32-bit and 64-bit processes.
		/// </summary>
		[DispId(61)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int AddVideoWindow(long hwnd, int ch, int left, int top, int width, int height);
		
		[DispId(62)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool RemoveVideoWindow(int id);
		
		[DispId(63)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int UpGetStatus(int id);
		
		[DispId(64)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern double UpGetCurrentSize(int id);
		
		[DispId(65)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool UpStop(int id, int mode);
		
		/// <summary>
		/// UpStart follows the DlStart pattern: the caller supplies the id, and UpGetStatus,
		/// UpGetCurrentSize and UpStop take the same id.
		/// </summary>
		[DispId(66)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool UpStart(int id, [In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string path, int options);
		
		[DispId(67)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool EVIsAliveEx(int id);
		
		/// <summary>
		/// EvSendResponseEx, EvSendNotifyEx, EvSendRequestEx and EvDisconnectEx each take an int
		/// handle, matching the int that EvConnectServerEx returns. Arguments cross as VARIANTs;
		/// the request and response forms return a VARIANT, while the notify form returns only a
		/// bool.
		/// </summary>
		[DispId(68)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object EvSendResponseEx(int handle, int code, [In, MarshalAs(UnmanagedType.Struct)] object args);
		
		[DispId(69)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool EvSendNotifyEx(int handle, [In, MarshalAs(UnmanagedType.Struct)] object args);
		
		[DispId(70)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object EvSendRequestEx(int handle, [In, MarshalAs(UnmanagedType.Struct)] object args);
		
		[DispId(71)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool EvDisconnectEx(int handle);
		
		[DispId(72)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int EvConnectServerEx([In, MarshalAs(UnmanagedType.BStr)] string ip, int port, [In, MarshalAs(UnmanagedType.BStr)] string systemName);
		
		/// <summary>
		/// EvListen returns only a bool and no handle, unlike EvConnectServerEx.
		/// </summary>
		[DispId(73)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool EvListen([In, MarshalAs(UnmanagedType.BStr)] string ip, int port, [In, MarshalAs(UnmanagedType.BStr)] string systemName);
		
		[DispId(74)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern System.DateTime GetSnapShotTime();
		
		[DispId(75)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int GetSnapShotFrameNumber();
		
		[DispId(76)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SaveXML([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string filename);
		
		/// <summary>
		/// Both the file name and the tag cross as strings, and the element comes back as one
		/// string.
		/// </summary>
		[DispId(77)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetXMLElement([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.BStr)] string tag);
		
		/// <summary>
		/// Six separate ports are passed, four for audio and two for video, compared with three in
		/// OpenRTP.
		/// </summary>
		[DispId(78)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool OpenRTP2(int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2);
		
		/// <summary>
		/// GetRTPStatus takes a single port and returns a string, so any structure in the status
		/// has to be parsed by the caller.
		/// </summary>
		[DispId(79)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetRTPStatus(int rtp_port1);
		
		[DispId(80)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool EVWaitUDPMessage(int port);
		
		/// <summary>
		/// The rate is a double for the given channel, so fractional rates such as 29.97 survive
		/// the call.
		/// </summary>
		[DispId(81)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern double GetFrameRate(int ch);
		
		[DispId(82)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool SaveRTP();
		
		[DispId(83)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int PlayGPI();
		
		[DispId(84)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int PlayGlags();
		
		[DispId(85)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetPIOpenAddr(int handle);
		
		[DispId(86)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool RedrawWindow(int handle);
		
		/// <summary>
		/// IsStartFrame and IsEndFrame take no arguments, so they can only report on position state
		/// held inside the native control. That state is the same one that NextFrame and PrevFrame
		/// move.
		/// </summary>
		[DispId(87)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool IsStartFrame();
		
		[DispId(88)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool IsEndFrame();
	}
}
