#pragma warning disable 1591

namespace InCarVideoXSLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// InCarVideoXS Class
    /// </summary>
    [ComImport()]
    [Guid("A1E8CC83-0670-402D-A6A2-C6C2B08BD853")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("InCarVideoXSLib._DInCarVideoXSEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public partial class InCarVideoXSClass : _DInCarVideoXS, InCarVideoXS, _DInCarVideoXSEvents_Event
    {
        
        /// <summary>
        /// The dispatch ID -552 is the standard one for an ActiveX control's About box, so hosts
        /// that invoke that ID reach this member whatever it is called. The other members use the
        /// IDs 1 through 104 with none skipped. Late-bound callers find a member by its ID alone,
        /// so changing an ID sends those calls to a different native member.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// Returns void, so unlike most members here the caller gets no status value from the call
        /// itself.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        
        /// <summary>
        /// The hwnd parameter is declared as a 64-bit long, so a value held as IntPtr must be
        /// passed through ToInt64(). Bool results cross the boundary as VARIANT_BOOL, where any
        /// nonzero value reads as true and zero as false.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool AddVideoWindow(int instance_id, long hwnd, int width, int height);
        
        /// <summary>
        /// Returns an int rather than a success flag, so the result is a value to keep or test, not
        /// a yes or no.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AddPlayModule(int source_type, int channel);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemovePlayModule(int instance_id);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetVideoRect(int instance_id, int width, int height);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RedrawWindow();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveVideoWindow(int instance_id);
        
        /// <summary>
        /// The color parameter is a plain 32-bit int that the runtime passes unchanged, so however
        /// its components are packed must match what the native control reads.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetBackColor(int instance_id, int color);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ClearImage(int instance_id);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetAudioVolume(int instance_id, int volume, int balance);
        
        /// <summary>
        /// Both strings are marshaled as BSTRs. The runtime hands the native side a length-prefixed
        /// UTF-16 copy, so embedded null characters survive, and a null string arrives as a null
        /// BSTR rather than an empty one.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetParam([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string value);
        
        /// <summary>
        /// The port parameter is a full 32-bit int, and nothing in this declaration limits it to 0
        /// through 65535. The int result is returned as is, with no conversion.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EvConnectServerEx([MarshalAs(UnmanagedType.BStr)] string ip, int port, [MarshalAs(UnmanagedType.BStr)] string system_name);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvDisconnectServerEx(int ihandle);
        
        /// <summary>
        /// vaArgs is marshaled as a VARIANT whose type comes from the runtime type of the object.
        /// For example, an int becomes VT_I4, a string becomes VT_BSTR, a managed array becomes a
        /// SAFEARRAY, and null becomes VT_EMPTY.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvSendNotifyEx(int ihandle, [MarshalAs(UnmanagedType.Struct)] object vaArgs);
        
        /// <summary>
        /// The VARIANT that comes back is turned into a managed object, so callers must type-test
        /// or cast it. A VT_EMPTY result arrives as null.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object EvSendRequestEx(int ihandle, [MarshalAs(UnmanagedType.Struct)] object vaArgs);
        
        /// <summary>
        /// Takes the same handle and VARIANT as the two calls above, plus an int code passed
        /// through unchanged.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvSendResponseEx(int ihandle, int code, [MarshalAs(UnmanagedType.Struct)] object vaArgs);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool OpenRTP3(int port_no, int range);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool VSStart(int appType);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool VSStop();
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FastBackward(int instance_id, int mode);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FastForward(int instance_id, int mode);
        
        /// <summary>
        /// The time travels as text in a BSTR, not as a DateTime, so the caller must produce
        /// whatever format the native side parses. Nothing here converts or validates it.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Jump(int instance_id, [MarshalAs(UnmanagedType.BStr)] string utc_time);
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool NextFrame(int instance_id);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Pause(int instance_id);
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Play(int instance_id);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PrevFrame(int instance_id);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SlowPlay(int instance_id, int direction, int mode);
        
        /// <summary>
        /// file_name goes across as a BSTR and format as a raw int. No path or enum checking
        /// happens on the managed side.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SnapShot(int instance_id, [MarshalAs(UnmanagedType.BStr)] string file_name, int format);
        
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Stop(int instance_id);
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool AddPlayList(int instance_id, int file_no, [MarshalAs(UnmanagedType.BStr)] string filepath, [MarshalAs(UnmanagedType.BStr)] string file_start);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DeletePlayList(int instance_id);
        
        /// <summary>
        /// The marshaler copies the returned BSTR into a new managed string and frees the native
        /// one. A null BSTR comes back as null, so callers should check for null as well as empty.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPlayList(int instance_id, int file_no);
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetPlayTimeRange(int instance_id, [MarshalAs(UnmanagedType.BStr)] string play_start, [MarshalAs(UnmanagedType.BStr)] string play_end);
        
        /// <summary>
        /// Like GetPlayList, this returns a BSTR turned into a managed string. The extra int
        /// time_flg is passed through unchanged.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPlayTimeRange(int instance_id, int time_flg);
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetFileGapTime(int instance_id, int gap_time);
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PlaySyncJump(int instance_id, [MarshalAs(UnmanagedType.BStr)] string jump_time);
        
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsActive(int instance_id);
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PlayFlags(int instance_id);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PlayTime(int instance_id);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStartTime(int instance_id);
        
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEndTime(int instance_id);
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSnapShotTime(int instance_id);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSnapShotFrameNumber(int instance_id);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int FsOpen([MarshalAs(UnmanagedType.BStr)] string url, int openflgs, [MarshalAs(UnmanagedType.BStr)] string charset);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FsClose(int fd);
        
        /// <summary>
        /// The result is a double, which holds whole numbers exactly up to 2^53
        /// (9,007,199,254,740,992), far beyond int's 2,147,483,647. Converting it to long keeps
        /// such values, while a cast to int would overflow above that limit.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double FsGetSizeD([MarshalAs(UnmanagedType.BStr)] string url);
        
        /// <summary>
        /// The data comes back as a VARIANT turned into an object. If the native side returns a
        /// SAFEARRAY of bytes it arrives as byte[], so type-test before use, since null or another
        /// type is also possible.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object FsRead(int fd, int len);
        
        /// <summary>
        /// offset is a double, so a long value passes exactly only up to 2^53. Larger values are
        /// rounded to the nearest representable double before the call.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FsSeekD(int fd, double offset, int whence);
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FsGetURL([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string charset);
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool UpStart(int id, [MarshalAs(UnmanagedType.BStr)] string requestUri, [MarshalAs(UnmanagedType.BStr)] string filepath, int options);
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool UpStop(int id, int stop_mode);
        
        /// <summary>
        /// Returns a raw int status, which is passed through without translation.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int UpGetStatus(int id);
        
        [DispId(53)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetRcvMetaBinary(int mode);
        
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXMLElement([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string tag);
        
        /// <summary>
        /// Returns an IDispatch pointer wrapped in a runtime callable wrapper. Its members are
        /// reached late-bound, for example through dynamic, and the wrapper holds a COM reference
        /// until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetVpuEv();
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SaveThumbnail(int instance_id, [MarshalAs(UnmanagedType.BStr)] string utc_time, [MarshalAs(UnmanagedType.BStr)] string file_name, int format);
        
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool AddMetaList(int id_no, [MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string charset);
        
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteMetaList();
        
        [DispId(59)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMetaList(int id_no);
        
        /// <summary>
        /// Takes 26 positional arguments: 25 ints and one BSTR, StrFont. Adding, removing or
        /// reordering one parameter shifts every later value into the wrong slot on the native
        /// side.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetPlayOSD(
                    int Agency, 
                    int Unit, 
                    int Shift, 
                    int Area, 
                    int VehicleID, 
                    int Officer1_ID, 
                    int Officer1_Name, 
                    int Officer2_ID, 
                    int Officer2_Name, 
                    int Camera_ID, 
                    int GPS_LAT, 
                    int GPS_LON, 
                    int GPS_SPD, 
                    int Radar_OWN, 
                    int Radar_TGT, 
                    int FiveFields, 
                    int FiveFields_BWC, 
                    int Trigger, 
                    int TimeStamp, 
                    int TextLine, 
                    int StrColor, 
                    int BorderColor, 
                    int StrPos, 
                    [MarshalAs(UnmanagedType.BStr)] string StrFont, 
                    int DisplayMode, 
                    int DisplayOrder);
        
        [DispId(61)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PlayByTime(int instance_id, [MarshalAs(UnmanagedType.BStr)] string utc_time);
        
        [DispId(62)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool StreamingPortOpen(int instance_id, int port_no);
        
        [DispId(63)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool StreamingPortClose(int instance_id);
        
        /// <summary>
        /// Each of the six arguments becomes a separate VARIANT chosen from its own runtime type.
        /// Passing null for one sends VT_EMPTY in that position while the others are still
        /// converted normally.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetOsdInfo(
                    [MarshalAs(UnmanagedType.Struct)] object pLoginInfo, 
                    [MarshalAs(UnmanagedType.Struct)] object pStreamSettings, 
                    [MarshalAs(UnmanagedType.Struct)] object pTriggerSettings, 
                    [MarshalAs(UnmanagedType.Struct)] object pSpeedTriggerSettings, 
                    [MarshalAs(UnmanagedType.Struct)] object pTimeSettings, 
                    [MarshalAs(UnmanagedType.Struct)] object pDeviceInformation);
        
        /// <summary>
        /// plStatus is passed by reference: the native side gets a pointer to the caller's int, and
        /// any value it writes is visible after return. That value is separate from the bool
        /// result.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FsDelete([MarshalAs(UnmanagedType.BStr)] string pszUrl, ref int plStatus);
        
        /// <summary>
        /// pClass is an unsigned 32-bit value, so values above 2,147,483,647 can be passed here,
        /// unlike with the int parameters. Negative values cannot.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SavePlayData(int videoCh, int audioCh, uint pClass);
        
        [DispId(67)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetParam([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string charset);
        
        [DispId(68)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool BWCSnapshot(int id, [MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string charset);
        
        /// <summary>
        /// JumpMP4, AddPlayListMP4, SaveThumbnailMP4, PlaySyncJumpMP4 and PlayByTimeMP4 have the
        /// same parameter types as Jump, AddPlayList, SaveThumbnail, PlaySyncJump and PlayByTime.
        /// They are distinct dispatch members (IDs 69 to 73), so calling one set does not reach the
        /// other.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool JumpMP4(int instance_id, [MarshalAs(UnmanagedType.BStr)] string process_time);
        
        [DispId(70)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool AddPlayListMP4(int instance_id, int file_no, [MarshalAs(UnmanagedType.BStr)] string filepath, [MarshalAs(UnmanagedType.BStr)] string file_start);
        
        [DispId(71)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SaveThumbnailMP4(int instance_id, [MarshalAs(UnmanagedType.BStr)] string process_time, [MarshalAs(UnmanagedType.BStr)] string file_name, int format);
        
        [DispId(72)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PlaySyncJumpMP4(int instance_id, [MarshalAs(UnmanagedType.BStr)] string jump_time);
        
        [DispId(73)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PlayByTimeMP4(int instance_id, [MarshalAs(UnmanagedType.BStr)] string process_time);
        
        [DispId(74)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PlayTimeMP4(int instance_id);
        
        [DispId(75)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStartTimeMP4(int instance_id);
        
        [DispId(76)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEndTimeMP4(int instance_id);
        
        [DispId(77)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSnapShotTimeMP4(int instance_id);
        
        /// <summary>
        /// Unlike SetPlayTimeRange, which takes play_start and play_end, this takes only play_end.
        /// </summary>
        [DispId(78)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetPlayTimeRangeMP4(int instance_id, [MarshalAs(UnmanagedType.BStr)] string play_end);
        
        /// <summary>
        /// Unlike GetPlayTimeRange, this takes no time_flg, so a single string is all it returns
        /// for an instance.
        /// </summary>
        [DispId(79)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPlayTimeRangeMP4(int instance_id);
        
        /// <summary>
        /// Both URLs go across as BSTRs beside an int port, with no validation on the managed side.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool StartSSLStreaming(int instance_id, int port_no, [MarshalAs(UnmanagedType.BStr)] string startUrl, [MarshalAs(UnmanagedType.BStr)] string stopUrl);
        
        [DispId(81)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvListenEx_SSL(int ihandle);
        
        [DispId(82)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvDestroyEx_SSL(int ihandle);
        
        /// <summary>
        /// Unlike EvConnectServerEx, which takes an address and port and returns an int, this takes
        /// an existing int ihandle and returns only a bool.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvConnectServerEx_SSL(int ihandle, [MarshalAs(UnmanagedType.BStr)] string system_name);
        
        [DispId(84)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvDisconnectServerEx_SSL(int ihandle);
        
        [DispId(85)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvSendNotifyEx_SSL(int ihandle, [MarshalAs(UnmanagedType.Struct)] object vaArgs);
        
        [DispId(86)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object EvSendRequestEx_SSL(int ihandle, [MarshalAs(UnmanagedType.Struct)] object vaArgs);
        
        [DispId(87)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool EvSendResponseEx_SSL(int ihandle, int code, [MarshalAs(UnmanagedType.Struct)] object vaArgs);
        
        /// <summary>
        /// Unlike UpStart, this takes an int ihandle before id. UpStop_SSL and UpGetStatus_SSL
        /// below take only id, as their counterparts without the suffix do.
        /// </summary>
        [DispId(88)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool UpStart_SSL(int ihandle, int id, [MarshalAs(UnmanagedType.BStr)] string requestUri, [MarshalAs(UnmanagedType.BStr)] string filepath, int options);
        
        [DispId(89)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool UpStop_SSL(int id, int stop_mode);
        
        [DispId(90)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int UpGetStatus_SSL(int id);
        
        /// <summary>
        /// These strings are LPWStr, not BSTR. The native side receives a pointer to
        /// null-terminated UTF-16 text with no length prefix, so anything after an embedded null
        /// character is lost. FsGetSizeD_SSL, FsGetURL_SSL, FsDelete_SSL and
        /// NoiseReductionParameter marshal their strings the same way.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int FsOpen_SSL(int ihandle, [MarshalAs(UnmanagedType.LPWStr)] string url, int openflgs, [MarshalAs(UnmanagedType.LPWStr)] string charset);
        
        [DispId(92)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FsClose_SSL(int fd);
        
        [DispId(93)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double FsGetSizeD_SSL(int ihandle, [MarshalAs(UnmanagedType.LPWStr)] string url);
        
        /// <summary>
        /// Same as FsRead except for the extra int last, which is passed through unchanged. The
        /// result still comes back as a VARIANT turned into an object.
        /// </summary>
        [DispId(94)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object FsRead_SSL(int fd, int len, int last);
        
        [DispId(95)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FsSeekD_SSL(int fd, double offset, int whence);
        
        /// <summary>
        /// The inputs are LPWStr, but the result is a BSTR, which the marshaler copies into a
        /// managed string and frees, returning null for a null BSTR.
        /// </summary>
        [DispId(96)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FsGetURL_SSL(int ihandle, [MarshalAs(UnmanagedType.LPWStr)] string url, [MarshalAs(UnmanagedType.LPWStr)] string charset);
        
        /// <summary>
        /// Works like FsDelete, with plStatus passed by reference, but takes an ihandle first and
        /// passes the URL as LPWStr.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FsDelete_SSL(int ihandle, [MarshalAs(UnmanagedType.LPWStr)] string pszUrl, ref int plStatus);
        
        /// <summary>
        /// Has the same first three parameters as EvConnectServerEx plus a fourth BSTR, rcode, and
        /// likewise returns an int.
        /// </summary>
        [DispId(98)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EvConnectServerEx_Auth([MarshalAs(UnmanagedType.BStr)] string ip, int port, [MarshalAs(UnmanagedType.BStr)] string system_name, [MarshalAs(UnmanagedType.BStr)] string rcode);
        
        /// <summary>
        /// Takes the same address, port and BSTR parameters as EvConnectServerEx and returns an
        /// int, as EvScanAuthEx below does.
        /// </summary>
        [DispId(99)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EvRegisterAuthEx([MarshalAs(UnmanagedType.BStr)] string ip, int port, [MarshalAs(UnmanagedType.BStr)] string system_name);
        
        [DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int EvScanAuthEx([MarshalAs(UnmanagedType.BStr)] string ip, int port, [MarshalAs(UnmanagedType.BStr)] string system_name);
        
        /// <summary>
        /// Takes no arguments and returns a BSTR, copied into a managed string or returned as null.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EvGetChallengeCodeEx();
        
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool NoiseReductionMode(int instance_id, int EffectMode);
        
        /// <summary>
        /// The two angles are doubles passed by value. IsReset is marshaled as a VARIANT_BOOL, so
        /// true goes across as -1 and false as 0.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool MicBFAngle(int instance_id, double dAngleH, double dAngleV, int DirectionNo, bool IsReset);
        
        /// <summary>
        /// Takes a name and value pair like SetParam but uses LPWStr instead of BSTR, and it is
        /// addressed to one instance_id.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool NoiseReductionParameter(int instance_id, [MarshalAs(UnmanagedType.LPWStr)] string name, [MarshalAs(UnmanagedType.LPWStr)] string value);
    }
}
#pragma warning restore 1591
