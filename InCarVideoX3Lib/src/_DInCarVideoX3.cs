/*
 * Declares a dispatch-only COM interface through which managed code drives a native control:
 * playback and seeking, file and URL access, downloads and uploads, video windows, and event
 * messaging. Because it is marked ComImport and InterfaceIsIDispatch, every call goes through
 * IDispatch::Invoke using the member's DispId, so the numbers must match the control, while
 * declaration order does not matter. Strings cross as BSTRs, members marked Struct as VARIANTs,
 * and DateTime values as OLE Automation dates. No state or call order is enforced here; any
 * sequencing is left to the native control.
 */
namespace InCarVideoX3Lib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// The Guid has to equal the interface ID the native control exposes; if it does not, casting
    /// the control's object to this interface fails at runtime.
    /// </summary>
    [ComImport(), Guid("2D304C1A-703B-4F38-9537-39BE23410B15"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DInCarVideoX3
    {
        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX, reserved for a control's About dialog, which
        /// is why it sits outside the sequential ids that follow.
        /// </summary>
        [DispId(-552)]
        void AboutBox();
        /// <summary>
        /// Over IDispatch the DateTime is converted to an OLE Automation date (VT_DATE), a double
        /// count of days, so very fine fractions of a second may not survive the round trip.
        /// </summary>
        [DispId(1)]
        bool OpenFile([MarshalAs(UnmanagedType.BStr)] string filename, System.DateTime time_offset);
        [DispId(2)]
        bool OpenRTP(int audio_port1, int audio_port2, int video_port);
        [DispId(3)]
        void Close();
        [DispId(4)]
        bool Play();
        [DispId(5)]
        void Pause();
        [DispId(6)]
        void Stop();
        [DispId(7)]
        bool SlowPlay(int speed);
        [DispId(8)]
        bool FastForward(int speed);
        [DispId(9)]
        bool FastBackward(int speed);
        [DispId(10)]
        System.DateTime PlayTime();
        [DispId(11)]
        bool IsActive();
        [DispId(12)]
        bool Jump(System.DateTime time);
        [DispId(13)]
        bool NextFrame();
        [DispId(14)]
        bool PrevFrame();
        [DispId(15)]
        bool Resize(int width, int height);
        [DispId(16)]
        bool SnapShot([MarshalAs(UnmanagedType.BStr)] string filename);
        [DispId(17)]
        bool AudioSelect(bool ch1, bool ch2);
        [DispId(18)]
        System.DateTime GetStartTime();
        [DispId(19)]
        System.DateTime GetEndTime();
        [DispId(20)]
        bool SetAspectRatio(double ratio);
        [DispId(21)]
        double GetAspectRatio();
        [DispId(22)]
        bool SetParam([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(23)]
        bool OpenHttp([MarshalAs(UnmanagedType.BStr)] string host, [MarshalAs(UnmanagedType.BStr)] string path, System.DateTime time_offset);
        [DispId(24)]
        bool OpenURL([MarshalAs(UnmanagedType.BStr)] string url, System.DateTime time_offset);
        /// <summary>
        /// Nothing in this declaration ties the int that FsOpen returns to the fd arguments of the
        /// members below; any pairing, and closing with FsClose, is up to the native control.
        /// </summary>
        [DispId(25)]
        int FsOpen([MarshalAs(UnmanagedType.BStr)] string url, int OpenFlags, [MarshalAs(UnmanagedType.BStr)] string charset);
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FsGetURL([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string charset);
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FsGetLine(int fd);
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FsReadString(int fd, int len);
        /// <summary>
        /// The result is a VARIANT unpacked into object, so callers must check its runtime type
        /// before use.
        /// </summary>
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object FsRead(int fd, int len);
        /// <summary>
        /// FsSeek takes an int offset, capped at int.MaxValue (2,147,483,647); FsSeekD takes a
        /// double, which holds integers exactly up to 2^53, so an offset such as 3,000,000,000 must
        /// use FsSeekD.
        /// </summary>
        [DispId(30)]
        bool FsSeek(int fd, int offset, int whence);
        [DispId(31)]
        bool FsSeekD(int fd, double offset, int whence);
        [DispId(32)]
        void FsClose(int fd);
        [DispId(33)]
        int FsGetSize([MarshalAs(UnmanagedType.BStr)] string url);
        /// <summary>
        /// The same int/double split as the seek pair: a size above 2,147,483,647 fits only in the
        /// double that FsGetSizeD returns.
        /// </summary>
        [DispId(34)]
        double FsGetSizeD([MarshalAs(UnmanagedType.BStr)] string url);
        [DispId(35)]
        bool FsEof(int fd);
        /// <summary>
        /// Here the caller picks the int id, and the same id is then passed to the status, size and
        /// stop members; the interface itself does not check that the id was started.
        /// </summary>
        [DispId(36)]
        bool DlStart(int id, [MarshalAs(UnmanagedType.BStr)] string src_url, [MarshalAs(UnmanagedType.BStr)] string dst_path, int options);
        [DispId(37)]
        double DlGetTotalSize(int id);
        [DispId(38)]
        double DlGetCurrentSize(int id);
        [DispId(39)]
        int DlGetStatus(int id);
        [DispId(40)]
        bool DlStop(int id, int stop_mode);
        [DispId(41)]
        bool FsGetURLStart(int id, [MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string charset);
        [DispId(42)]
        bool FsGetURLStop(int id);
        [DispId(43)]
        int FsGetURLResponse(int id, int timeout);
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FsGetURLContent(int id, int timeout);
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetHwnd();
        /// <summary>
        /// A read-only property whose getter returns an IDispatch pointer, surfaced as object; its
        /// members are reachable only by late binding.
        /// </summary>
        [DispId(46)]
        object VpuEv { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(47)]
        bool FsReopen(int fd, [MarshalAs(UnmanagedType.BStr)] string url, int OpenFlags, [MarshalAs(UnmanagedType.BStr)] string charset);
        [DispId(48)]
        bool SetMetaFile([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string charset);
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBookmark([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string charset);
        [DispId(50)]
        bool JumpTS([MarshalAs(UnmanagedType.BStr)] string ts, double offset_sec);
        [DispId(51)]
        bool JumpVop(int VopNo);
        [DispId(52)]
        int GetTotalVop();
        [DispId(53)]
        int GetPlayVop();
        [DispId(54)]
        bool SetPlayVolume(int volume);
        [DispId(55)]
        bool SetFullScreenMode(bool mode);
        [DispId(56)]
        bool GetFullScreenMode();
        [DispId(57)]
        bool IsIntermittent();
        [DispId(58)]
        bool SelectAudio(int channel, int mode);
        [DispId(59)]
        bool SetVideoRect(int id, int left, int top, int width, int height);
        [DispId(60)]
        bool SetVideoChannel(int id, int ch);
        /// <summary>
        /// From here on the DispIds are written in hexadecimal but continue the sequence: 0x3d is
        /// 61, right after 60, and the run ends at 0x58, which is 88.
        /// </summary>
        [DispId(0x3d)]
        int AddVideoWindow(long hwnd, int ch, int left, int top, int width, int height);
        [DispId(0x3e)]
        bool RemoveVideoWindow(int id);
        [DispId(0x3f)]
        int UpGetStatus(int id);
        [DispId(0x40)]
        double UpGetCurrentSize(int id);
        [DispId(0x41)]
        bool UpStop(int id, int mode);
        [DispId(0x42)]
        bool UpStart(int id, [MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string path, int options);
        [DispId(0x43)]
        bool EVIsAliveEx(int id);
        /// <summary>
        /// Both args and the result are VARIANTs, so any COM-compatible value or array can pass
        /// through unchanged by the interop layer.
        /// </summary>
        [DispId(0x44)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object EvSendResponseEx(int handle, int code, [MarshalAs(UnmanagedType.Struct)] object args);
        [DispId(0x45)]
        bool EvSendNotifyEx(int handle, [MarshalAs(UnmanagedType.Struct)] object args);
        /// <summary>
        /// This DispId is decimal 70, equal to 0x46, so it fills the gap between 0x45 and 0x47;
        /// reading it as 0x70 (112) would invoke a different or missing member.
        /// </summary>
        [DispId(70)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object EvSendRequestEx(int handle, [MarshalAs(UnmanagedType.Struct)] object args);
        [DispId(0x47)]
        bool EvDisconnectEx(int handle);
        [DispId(0x48)]
        int EvConnectServerEx([MarshalAs(UnmanagedType.BStr)] string ip, int port, [MarshalAs(UnmanagedType.BStr)] string systemName);
        [DispId(0x49)]
        bool EvListen([MarshalAs(UnmanagedType.BStr)] string ip, int port, [MarshalAs(UnmanagedType.BStr)] string systemName);
        [DispId(0x4a)]
        System.DateTime GetSnapShotTime();
        [DispId(0x4b)]
        int GetSnapShotFrameNumber();
        [DispId(0x4c)]
        bool SaveXML([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string filename);
        [DispId(0x4d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXMLElement([MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] string tag);
        [DispId(0x4e)]
        bool OpenRTP2(int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2);
        [DispId(0x4f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRTPStatus(int rtp_port1);
        /// <summary>
        /// Decimal 80 is 0x50, continuing the sequence between 0x4f and 0x51.
        /// </summary>
        [DispId(80)]
        bool EVWaitUDPMessage(int port);
        [DispId(0x51)]
        double GetFrameRate(int ch);
        [DispId(0x52)]
        bool SaveRTP();
        [DispId(0x53)]
        int PlayGPI();
        [DispId(0x54)]
        int PlayGlags();
        [DispId(0x55)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPIOpenAddr(int handle);
        [DispId(0x56)]
        bool RedrawWindow(int handle);
        [DispId(0x57)]
        bool IsStartFrame();
        [DispId(0x58)]
        bool IsEndFrame();
    }
}
