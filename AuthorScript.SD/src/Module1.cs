/*
 * Declares a native library's StdCall entry points for projects, sessions, streams, menus,
 * buttons, tracks, metadata, devices and recordings, plus ThisCall and Cdecl helpers for native
 * strings and exceptions, and keeps the module's load and unload bookkeeping. The lifecycle
 * methods share static counters and flags: StartLanguageModule raises kc and then runs nh, while
 * OnUnloadEvent and ReleaseOnFailure lower kc and call nk once it reaches zero. A GCHandle stored
 * in the first four bytes of a native block carries the failure text that StartLanguageModule
 * reports, so CreateLanguageHandle must run before any message is set or read. Pointer helpers
 * read and write fixed byte offsets inside native string, time and exception layouts. The two
 * exit-list initializers each allocate a 128-byte block and store its encoded address together
 * with a slot count of 32.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// OnUnloadEvent swaps 1 into this field with Interlocked.Exchange and goes on only when the
    /// old value was 0, so its body runs once per arming until ResetExitGuard writes 0 again.
    /// FixedAddressValueType keeps each of these statics at one address for its whole lifetime, so
    /// native code can be given a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitGuard;

    /// <summary>
    /// Each b.Progress.State field here has its own Reset method that writes the type's default
    /// value; for this field that is ResetInitState.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State initState;

    [FixedAddressValueType]
    internal static bool isShuttingDown;

    [FixedAddressValueType]
    internal static b.Progress.State lockState;

    /// <summary>
    /// OnUnloadEvent does nothing while this is 0, and any nonzero value lets the first caller past
    /// the guard. ResetExitRequested puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitRequested;

    [FixedAddressValueType]
    internal static b.Progress.State appDomainState;

    [FixedAddressValueType]
    internal static b.Progress.State unloadState;

    /// <summary>
    /// _initatexit_app_domain sets this to 32 when it allocates a 128-byte block, so each slot
    /// takes 128 / 32 = 4 bytes.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static b.ExitList atexitList;

    /// <summary>
    /// This holds the address returned by _encode_pointer, not the raw block address, so it has to
    /// go through _decode_pointer before it is dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// _initatexit_app_domain assigns it the same encoded value as __onexitbegin_app_domain, so
    /// right after that call the two fields are equal.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// With ThisCall the first pointer is passed as the instance, so p0 is the native object acted
    /// on. The same holds for every ThisCall import in this class, including the string helpers
    /// further down.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void DisposeException(std.exception* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.exception* MergeException(std.exception* p0, std.exception* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void DisposeMessage(std.al* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void FreeMemory(void* p0);

    /// <summary>
    /// GetRuntimeErrorMessage and GetLogicErrorMessage call this on the member 12 bytes into an
    /// exception object. It returns sbyte*, which is narrow 8-bit text and not UTF-16.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern sbyte* GetMessageChars(std.al* p0);

    /// <summary>
    /// ThisCall makes p0 the object being changed and p1 the argument. The returned pointer has the
    /// same std.al type as p0.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.al* AppendMessage(std.al* p0, std.al* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void delete(void* p0);

    /// <summary>
    /// InitStringFromBuffer and AssignString add 1 to this result before storing it at offset 4 of
    /// an av block. For example, a length of 5 is stored as 6.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern uint GetStringLength(std.ad* p0);

    /// <summary>
    /// This returns char*, meaning 16-bit UTF-16 units. InitStringFromBuffer and AssignString store
    /// the address as a uint at offset 8 of the av header.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern char* GetStringBuffer(std.ad* p0);

    /// <summary>
    /// p2 is marshalled as U2, an unsigned 16-bit value, which matches the 16-bit units that
    /// GetStringBuffer exposes.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ad* SetStringCharAt(std.ad* p0, uint p1, [MarshalAs(UnmanagedType.U2)] char p2);

    /// <summary>
    /// Every AS_ import is StdCall and returns an int status, so results come back through pointer
    /// parameters and callers pass the address of a local. A bool tagged U1 crosses the boundary as
    /// a single byte.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_SetAudio(AS_Project* p0, AS_Audio* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_SetAudio(AS_Stream* p0, AS_Audio* p1);

    /// <summary>
    /// Native code writes the bool* argument directly as one byte. It has no marshalling attribute,
    /// unlike the U1 bool that the matching AS_Project_SetAudio takes by value.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetAudio(AS_Project* p0, AS_Audio* p1, bool* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_GetAudio(AS_Stream* p0, AS_Audio* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void ClearString(std.ad* p0);

    /// <summary>
    /// This takes no handle. AS_Project_GetErrorMessage, AS_Device_GetErrorMessage and
    /// AS_PlusVR_GetErrorMessage each read the text for the single object passed first.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetErrorMessage(AS_String* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetErrorMessage(AS_Project* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void* @new(uint p0);

    /// <summary>
    /// The int comes back directly with no out-parameter. AS_Project_GetError, AS_Device_GetError
    /// and AS_PlusVR_GetError do the same for one object each.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int AS_GetError();

    /// <summary>
    /// This takes a plain uint rather than a handle, like the error-language count, code and name
    /// imports further down.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int AS_SetErrorLanguage(uint p0);

    /// <summary>
    /// Count and get imports come in pairs throughout: each *Count import writes a uint through a
    /// pointer, and the matching getter takes a uint argument and an out pointer. AS_SelectDevice
    /// is the getter that goes with this one.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetDeviceCount(uint* p0);

    /// <summary>
    /// Two separate ushort outputs are written through the two pointers, so callers need two
    /// locals.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetVersion(ushort* p0, ushort* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_SetLogFile(AS_String* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int AS_Quit();

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int AS_InitQT();

    /// <summary>
    /// AS_Init takes an AS_String*, while AS_InitQT takes nothing. Both return an int status.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Init(AS_String* p0);

    /// <summary>
    /// Button, menu and stream setters take the object handle first and then pointers to the
    /// values. Here two AS_Segment pointers follow the button.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_SetOutro(AS_Button* p0, AS_Segment* p1, AS_Segment* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_SetAutoAction(AS_Button* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// The side is chosen by an AS_Button.Adjacent enum value and the byte is the value stored for
    /// it. AS_Button_GetAdjacent reads that byte back through byte* for the same enum value.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_SetAdjacent(AS_Button* p0, AS_Button.Adjacent p1, byte p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_GetAdjacent(AS_Button* p0, AS_Button.Adjacent p1, byte* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_SetLink(AS_Button* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_GetLink(AS_Button* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_SetColorGroup(AS_Button* p0, byte p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_GetColorGroup(AS_Button* p0, byte* p1);

    /// <summary>
    /// The AS_Time is passed by pointer together with a U1 bool. AS_Menu_SetBackgroundOffset uses
    /// the same shape.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_SetThumbOffset(AS_Button* p0, AS_Time* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_SetThumb(AS_Button* p0, AS_Rect* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_GetThumb(AS_Button* p0, AS_Rect* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_GetRect(AS_Button* p0, AS_Rect* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_GetNumber(AS_Button* p0, byte* p1);

    /// <summary>
    /// Delete imports take only the handle and return a status, as AS_Chapter_Delete,
    /// AS_Menu_Delete and AS_Movie_Delete do.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Button_Delete(AS_Button* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_GetButton(AS_Menu* p0, uint p1, AS_Button* p2);

    /// <summary>
    /// Create and add imports take the parent handle first and write the new object through their
    /// last pointer. This one also takes the AS_Rect for the new button.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_CreateButton(AS_Menu* p0, AS_Rect* p1, AS_Button* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_GetButtonCount(AS_Menu* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Chapter_GetTime(AS_Chapter* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Chapter_Delete(AS_Chapter* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_GetChapter(AS_Movie* p0, uint p1, AS_Chapter* p2);

    /// <summary>
    /// The AS_Time goes in by pointer and the new chapter comes out through p2. AS_Movie_GetChapter
    /// returns an existing chapter by uint instead.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_AddChapter(AS_Movie* p0, AS_Time* p1, AS_Chapter* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetErrorLanguageCount(uint* p0);

    /// <summary>
    /// The language code is written into the caller's sbyte* buffer, whereas AS_GetLanguageCode
    /// below writes a ushort. The two code types differ.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetErrorLanguageCode(uint p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public unsafe static extern void* AllocateBlock(uint p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetErrorLanguageName(uint p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetLanguageCount(uint* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetLanguageCode(uint p0, ushort* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_GetLanguageName(uint p0, AS_String* p1);

    /// <summary>
    /// This is one of the uint *Count imports. The getter for the same collection is
    /// AS_Styleset_GetStyle.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Styleset_GetStyleCount(AS_Styleset* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetButtonCount(AS_Stylemenu* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Session_GetStreamCount(AS_Session* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetRecordingCount(AS_PlusVR* p0, uint* p1);

    /// <summary>
    /// Track counts are kept per AS_Track.Type, and AS_Program_GetTrack takes that same type plus a
    /// uint. A track is therefore addressed by type and uint together.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_GetTrackCount(AS_Program* p0, AS_Track.Type p1, uint* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetSessionCount(AS_Project* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetMenuCount(AS_Project* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetStylemenuCount(AS_Project* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetStylesetCount(AS_Project* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slideshow_GetSlideCount(AS_Slideshow* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetSlideshowCount(AS_Project* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetMovieCount(AS_Project* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetErrorMessage(AS_PlusVR* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetError(AS_Device* p0);

    /// <summary>
    /// Device switches like this one pass a single U1 bool. The matching state is read back through
    /// the AS_Device_GetMedia* imports.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_LockMedia(AS_Device* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_SetMediaEdit(AS_Device* p0, AS_Device.Edit p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_SetMediaErase(AS_Device* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_SetMediaEject(AS_Device* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_SetCopyCount(AS_Device* p0, uint p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_EraseMedia(AS_Device* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_EjectMedia(AS_Device* p0);

    /// <summary>
    /// The media queries each write one value through a typed pointer: State, Attrs and Type come
    /// from AS_Media, and the capacity comes as a 64-bit ulong.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetMediaState(AS_Device* p0, AS_Media.State* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetMediaCapacity(AS_Device* p0, ulong* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetMediaAttrs(AS_Device* p0, AS_Media.Attrs* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetMediaType(AS_Device* p0, AS_Media.Type* p1);

    /// <summary>
    /// Unlike the single-argument getters, this takes a uint before the out pointer.
    /// AS_Device_GetSpeedValue has the same shape and is paired with AS_Device_GetSpeedCount.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetState(AS_Device* p0, uint p1, AS_Device.State* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_SetSpeed(AS_Device* p0, uint p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetSpeedValue(AS_Device* p0, uint p1, uint* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetSpeedCount(AS_Device* p0, uint* p1);

    /// <summary>
    /// This fills three separate AS_String outputs in one call, so the caller must provide all
    /// three.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetIDStrings(AS_Device* p0, AS_String* p1, AS_String* p2, AS_String* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetName(AS_Device* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_SetTestMode(AS_Device* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetCaps(AS_Device* p0, AS_Device.Caps* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetType(AS_Device* p0, AS_Device.Type* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_Deselect(AS_Device* p0);

    /// <summary>
    /// The AS_Device is filled from a uint below the count written by AS_GetDeviceCount.
    /// AS_Device_Deselect then takes that filled handle.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_SelectDevice(uint p0, AS_Device* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_GetErrorMessage(AS_Device* p0, AS_String* p1);

    /// <summary>
    /// The setter takes a byte and an AS_Time by pointer. The getter writes both back through byte*
    /// and AS_Time*.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetForcedActivation(AS_Menu* p0, byte p1, AS_Time* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_GetForcedActivation(AS_Menu* p0, byte* p1, AS_Time* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetDefaultSelect(AS_Menu* p0, byte p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_GetDefaultSelect(AS_Menu* p0, byte* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetSubpicture(AS_Menu* p0, AS_Stream* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetIntro(AS_Menu* p0, AS_Segment* p1, AS_Segment* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_GetMainProgram(AS_Menu* p0, AS_Program* p1);

    /// <summary>
    /// The setter takes two U1 bools by value, while AS_Menu_GetMotion writes them back through two
    /// raw bool pointers.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetMotion(AS_Menu* p0, AS_Time* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_GetMotion(AS_Menu* p0, AS_Time* p1, bool* p2, bool* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetBackgroundOffset(AS_Menu* p0, AS_Time* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetBackground(AS_Menu* p0, AS_Stream* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_GetColor(AS_Program* p0, uint p1, AS_Color* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_SetColor(AS_Program* p0, uint p1, AS_Color* p2);

    /// <summary>
    /// The colour set is chosen by an AS_Menu.Colorset.Type value, and the data travels by pointer
    /// in both directions.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_SetColorset(AS_Menu* p0, AS_Menu.Colorset.Type p1, AS_Menu.Colorset* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_GetColorset(AS_Menu* p0, AS_Menu.Colorset.Type p1, AS_Menu.Colorset* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Menu_Delete(AS_Menu* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetMenu(AS_Project* p0, uint p1, AS_Menu* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_CreateMenu(AS_Project* p0, AS_Menu* p1);

    /// <summary>
    /// Each AS_Metadata getter and setter takes the metadata handle and an sbyte* key of narrow
    /// text, which StringToChars can produce from a managed string. The getters add a U1 bool as
    /// their last argument.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetTimeDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.TimeDate* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetTimeDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.TimeDate* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetTime(AS_Metadata* p0, sbyte* p1, AS_Metadata.Time* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetTime(AS_Metadata* p0, sbyte* p1, AS_Metadata.Time* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetStringset(AS_Metadata* p0, sbyte* p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetStringset(AS_Metadata* p0, sbyte* p1, AS_String* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetString(AS_Metadata* p0, sbyte* p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetString(AS_Metadata* p0, sbyte* p1, AS_String* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetInteger(AS_Metadata* p0, sbyte* p1, int p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetInteger(AS_Metadata* p0, sbyte* p1, int* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetFloat(AS_Metadata* p0, sbyte* p1, double p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetFloat(AS_Metadata* p0, sbyte* p1, double* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.Date* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.Date* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_SetBool(AS_Metadata* p0, sbyte* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Metadata_GetBool(AS_Metadata* p0, sbyte* p1, bool* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// AS_Program_GetMetadata and AS_Stream_GetMetadata fill an AS_Metadata handle that the
    /// AS_Metadata_* imports above then act on.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_GetMetadata(AS_Program* p0, AS_Metadata* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_GetMetadata(AS_Stream* p0, AS_Metadata* p1);

    /// <summary>
    /// The post-link is another AS_Program handle, passed by pointer, and AS_Program_GetPostLink
    /// writes it back the same way.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_SetPostLink(AS_Program* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_GetPostLink(AS_Program* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_GetChapterCount(AS_Movie* p0, uint* p1);

    /// <summary>
    /// This takes two AS_String pointers after the movie handle.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_SetLine21Data(AS_Movie* p0, AS_String* p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_AddSeamyBreak(AS_Movie* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_GetDuration(AS_Movie* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_Delete(AS_Movie* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetMovie(AS_Project* p0, uint p1, AS_Movie* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_CreateMovie(AS_Project* p0, AS_Movie* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetRecordingDuration(AS_PlusVR* p0, uint p1, AS_Time* p2);

    /// <summary>
    /// Recording setters and getters take a uint after the AS_PlusVR handle and pass
    /// AS_PlusVR.Time, Text or bool values by pointer.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_SetRecordingTime(AS_PlusVR* p0, uint p1, AS_PlusVR.Time* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetRecordingTime(AS_PlusVR* p0, uint p1, AS_PlusVR.Time* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_SetRecordingProtect(AS_PlusVR* p0, uint p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetRecordingProtect(AS_PlusVR* p0, uint p1, bool* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_SetRecordingName(AS_PlusVR* p0, uint p1, AS_PlusVR.Text* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetRecordingName(AS_PlusVR* p0, uint p1, AS_PlusVR.Text* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_SetVolumeName(AS_PlusVR* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_SetStreamOverride(AS_PlusVR* p0, AS_PlusVR.Override p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_SetMenuStyle(AS_PlusVR* p0, AS_Style* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_SetDiscName(AS_PlusVR* p0, AS_PlusVR.Text* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetVolumeName(AS_PlusVR* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetTVSystem(AS_PlusVR* p0, AS_Project.TV* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetFreeSpace(AS_PlusVR* p0, ulong* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetDiscName(AS_PlusVR* p0, AS_PlusVR.Text* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetError(AS_PlusVR* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_GetDiscFinalized(AS_PlusVR* p0, bool* p1);

    /// <summary>
    /// This takes an untyped void* buffer and a uint, and returns only a status.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_Write(AS_PlusVR* p0, void* p1, uint p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_Update(AS_PlusVR* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_Close(AS_PlusVR* p0, AS_PlusVR.Close p1);

    /// <summary>
    /// Stop writes a uint through p1, while Start and Finish take only the handle.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_StopRecording(AS_PlusVR* p0, uint* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_StartRecording(AS_PlusVR* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_FinishRecording(AS_PlusVR* p0);

    /// <summary>
    /// Preparation takes an AS_PlusVR.Video by pointer, a uint, and an AS_PlusVR.Audio by pointer.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_PlusVR_PrepareRecording(AS_PlusVR* p0, AS_PlusVR.Video* p1, uint p2, AS_PlusVR.Audio* p3);

    /// <summary>
    /// Opening fills an existing AS_PlusVR from a device. Creating one below also needs an
    /// AS_Project.TV value.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_OpenPlusVR(AS_Device* p0, AS_PlusVR* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Device_CreatePlusVR(AS_Device* p0, AS_Project.TV p1, AS_PlusVR* p2);

    /// <summary>
    /// The comparison result is written through bool* as a raw byte, and the int return is the
    /// status.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_Compare(AS_Program* p0, AS_Program* p1, bool* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_GetType(AS_Program* p0, AS_Program.Type* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetNullProgram(AS_Project* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetFirstPlay(AS_Project* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetError(AS_Project* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_SetMenuAspect(AS_Project* p0, AS_Menu.Aspect p1, AS_Menu.DisplayMode p2);

    /// <summary>
    /// The file and folder builds take two AS_String pointers and an AS_LayerPlan pointer. The
    /// device build takes an AS_Device and one AS_String.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_BuildToFile(AS_Project* p0, AS_String* p1, AS_String* p2, AS_LayerPlan* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_BuildToFolder(AS_Project* p0, AS_String* p1, AS_String* p2, AS_LayerPlan* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_BuildToDevice(AS_Project* p0, AS_Device* p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetNullSegment(AS_Project* p0, AS_Segment* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetNullStream(AS_Project* p0, AS_Stream* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_EstimateSize(AS_Project* p0, ulong* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_LoadStylesets(AS_Project* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_SetLanguageCode(AS_Project* p0, ushort p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_SetJacketPicture(AS_Project* p0, AS_Stream* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_SetFirstPlay(AS_Project* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_SetVideo(AS_Project* p0, AS_Video* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetVideo(AS_Project* p0, AS_Video* p1, bool* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetTV(AS_Project* p0, AS_Project.TV* p1);

    /// <summary>
    /// Closing takes a U1 bool. AS_Project_Cleanup is a separate call that takes only the handle.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_Close(AS_Project* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_Cleanup(AS_Project* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_Save(AS_Project* p0, AS_String* p1, AS_String* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetType(AS_Project* p0, AS_Project.Type* p1);

    /// <summary>
    /// Both open and create write the project through their last pointer. Create also takes
    /// AS_Project.Type and AS_Project.TV enum values.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_OpenProject(AS_String* p0, AS_String* p1, AS_Project* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_CreateProject(AS_String* p0, AS_Project.Type p1, AS_Project.TV p2, AS_Project* p3);

    /// <summary>
    /// Each remote link has a setter and a getter that both move an AS_Program through a pointer.
    /// AS_Program_GetRemote and AS_Project_GetRemote supply the AS_Remote handle.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_SetAngleLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_GetAngleLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_SetSubtitleLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_GetSubtitleLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_SetAudioLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_GetAudioLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_SetChapterLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_GetChapterLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_SetRootLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_GetRootLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_SetTitleLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Remote_GetTitleLink(AS_Remote* p0, AS_Program* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_GetRemote(AS_Program* p0, AS_Remote* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetRemote(AS_Project* p0, AS_Remote* p1);

    /// <summary>
    /// ROM entries are addressed by an AS_String. AS_ROM_GetEntryCount and AS_ROM_GetEntry take the
    /// same string, and AS_ROM_GetEntry adds a uint.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_ROM_DeleteEntry(AS_ROM* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_ROM_GetEntry(AS_ROM* p0, AS_String* p1, uint p2, AS_ROM.Entry* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_ROM_GetEntryCount(AS_ROM* p0, AS_String* p1, uint* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_ROM_AddEntry(AS_ROM* p0, AS_String* p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetROM(AS_Project* p0, AS_ROM* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Session_GetFile(AS_Session* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Session_Delete(AS_Session* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetSession(AS_Project* p0, uint p1, AS_Session* p2);

    /// <summary>
    /// Importing takes the project and an AS_String and writes the new AS_Session through p2. The
    /// streams in it are read with AS_Session_GetStreamCount and AS_Session_GetStream.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_ImportMedia(AS_Project* p0, AS_String* p1, AS_Session* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slide_SetDuration(AS_Slide* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slide_GetDuration(AS_Slide* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slide_Delete(AS_Slide* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slideshow_GetSlide(AS_Slideshow* p0, uint p1, AS_Slide* p2);

    /// <summary>
    /// Appending takes the AS_Stream to add and writes the new AS_Slide through p2.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slideshow_AppendSlide(AS_Slideshow* p0, AS_Stream* p1, AS_Slide* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slideshow_SetDuration(AS_Slideshow* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slideshow_GetDuration(AS_Slideshow* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Slideshow_Delete(AS_Slideshow* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetSlideshow(AS_Project* p0, uint p1, AS_Slideshow* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_CreateSlideshow(AS_Project* p0, AS_Slideshow* p1);

    /// <summary>
    /// AddStrings works on std.NativeCopyB and AddWideStrings on std.NativeCopyA. Each is a
    /// ThisCall with the left operand as the instance.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.NativeCopyB* AddStrings(std.NativeCopyB* p0, std.NativeCopyB* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.NativeCopyA* AddWideStrings(std.NativeCopyA* p0, std.NativeCopyA* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_SetVideo(AS_Stream* p0, AS_Video* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_GetLegality(AS_Stream* p0, bool* p1);

    /// <summary>
    /// Two AS_Time pointers go in with the stream, and the AS_Segment comes out through p3.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_GetSegment(AS_Stream* p0, AS_Time* p1, AS_Time* p2, AS_Segment* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_GetDuration(AS_Stream* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_GetType(AS_Stream* p0, AS_Stream.Type* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Session_GetStream(AS_Session* p0, uint p1, AS_Stream* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Style_GetName(AS_Style* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Styleset_GetStyle(AS_Styleset* p0, uint p1, AS_Style* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetStyle(AS_Stylemenu* p0, AS_Style* p1);

    /// <summary>
    /// Stylemenu button imports address a button by uint. The pagebreak setter takes a U1 bool, and
    /// its getter writes a raw bool through bool*.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_SetButtonPagebreak(AS_Stylemenu* p0, uint p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetButtonPagebreak(AS_Stylemenu* p0, uint p1, bool* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetButtonPage(AS_Stylemenu* p0, uint p1, uint* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_SetButtonTitle(AS_Stylemenu* p0, uint p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetButtonTitle(AS_Stylemenu* p0, uint p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetButtonLink(AS_Stylemenu* p0, uint p1, AS_Program* p2);

    /// <summary>
    /// The image setter takes the AS_Stream and two AS_Time pointers after the button's uint.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_SetButtonImage(AS_Stylemenu* p0, uint p1, AS_Stream* p2, AS_Time* p3, AS_Time* p4);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_DeleteButton(AS_Stylemenu* p0, uint p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_SetMotion(AS_Stylemenu* p0, AS_Time* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetMotion(AS_Stylemenu* p0, AS_Time* p1, bool* p2, bool* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_SetStyle(AS_Stylemenu* p0, AS_Style* p1);

    /// <summary>
    /// Linking writes a uint through p2 along with the status.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_LinkProgram(AS_Stylemenu* p0, AS_Program* p1, uint* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_SetTitle(AS_Stylemenu* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_GetTitle(AS_Stylemenu* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_SetBackground(AS_Stylemenu* p0, AS_Stream* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stylemenu_Delete(AS_Stylemenu* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetStylemenu(AS_Project* p0, uint p1, AS_Stylemenu* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_CreateStylemenu(AS_Project* p0, AS_Style* p1, AS_Stylemenu* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Styleset_Install(AS_Styleset* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Styleset_GetName(AS_Styleset* p0, AS_String* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Project_GetStyleset(AS_Project* p0, uint p1, AS_Styleset* p2);

    /// <summary>
    /// The text setter takes a byte before the AS_String.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Textdata_SetText(AS_Textdata* p0, byte p1, AS_String* p2);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Textdata_Delete(AS_Textdata* p0);

    /// <summary>
    /// Track, chapter and movie textdata lookups each take a ushort and an AS_Textdata.Charset, and
    /// write the AS_Textdata through the last pointer.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_GetTextdata(AS_Track* p0, ushort p1, AS_Textdata.Charset p2, AS_Textdata* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Chapter_GetTextdata(AS_Chapter* p0, ushort p1, AS_Textdata.Charset p2, AS_Textdata* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Movie_GetTextdata(AS_Movie* p0, ushort p1, AS_Textdata.Charset p2, AS_Textdata* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_SetSubtitleDisplayMode(AS_Track* p0, AS_Track.DisplayMode p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_SetLanguageCode(AS_Track* p0, ushort p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_GetLanguageCode(AS_Track* p0, ushort* p1);

    /// <summary>
    /// The subtitle insert takes an AS_Layout, an AS_String, two AS_Time pointers and a U1 bool, in
    /// that order.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_InsertSubtitle(AS_Track* p0, AS_Layout* p1, AS_String* p2, AS_Time* p3, AS_Time* p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_AppendSegment(AS_Track* p0, AS_Segment* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_SetDuration(AS_Track* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_GetDuration(AS_Track* p0, AS_Time* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_GetType(AS_Track* p0, AS_Track.Type* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Track_Delete(AS_Track* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_GetTrack(AS_Program* p0, AS_Track.Type p1, uint p2, AS_Track* p3);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Program_CreateTrack(AS_Program* p0, AS_Track.Type p1, AS_Track* p2);

    /// <summary>
    /// AssignString calls this on the strings 12 bytes into its two av blocks. The result pointer
    /// is discarded there.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ad* ConcatStrings(std.ad* p0, std.ad* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ad* AppendString(std.ad* p0, std.ad* p1);

    /// <summary>
    /// p1 is char*, UTF-16 units, to match the char* returned by GetStringBuffer.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ad* AssignChars(std.ad* p0, char* p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int AS_Stream_GetVideo(AS_Stream* p0, AS_Video* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public unsafe static extern void* _getFiberPtrId();

    /// <summary>
    /// _amsg_exit takes a single int and returns nothing.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern void __security_init_cookie();

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// StartLanguageModule calls this from both catch blocks with the text held in the handle. The
    /// exception is null when the thrown object was not an Exception.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public static extern void ReportErrorWithException(string p0, Exception p1);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public static extern void ReportError(string p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public static extern void ReleaseErrorState();

    /// <summary>
    /// ReleaseOnFailure passes the original failure first and the failure from its own clean-up
    /// second, or null in that slot for a non-Exception throw.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public static extern void ChainExceptions(Exception p0, Exception p1);

    /// <summary>
    /// OnUnloadRegistrationFailed passes OnUnloadEvent here as an EventHandler.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public static extern void RegisterUnloadHandler(EventHandler p0);

    /// <summary>
    /// RunExitCleanup calls this only while kk is set.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public static extern void _cexit();

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public static extern void terminate();

    /// <summary>
    /// _encode_pointer and _decode_pointer work as a pair. The exit-list fields filled by
    /// _initatexit_m and _initatexit_app_domain hold encoded values that need _decode_pointer
    /// before use.
    /// </summary>
    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public unsafe static extern void* _encode_pointer(void* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public unsafe static extern void* _decode_pointer(void* p0);

    [DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)] public unsafe static extern void* _encoded_null();

    /// <summary>
    /// This treats c as raw bytes and hands the member 12 bytes in to GetMessageChars. The result
    /// is valid only while the native exception layout keeps that member at byte 12.
    /// GetLogicErrorMessage uses the same offset.
    /// </summary>
    internal unsafe static sbyte* GetRuntimeErrorMessage(std.runtime_error* c) {
        return GetMessageChars((std.al*)((byte*)c + 12));
    }

    /// <summary>
    /// The embedded string at offset 12 is cleared in place, but the header at offsets 4 and 8 is
    /// not updated here. InitStringFromBuffer rebuilds the header.
    /// </summary>
    internal unsafe static void ClearStringField(av* c) {
        ClearString((std.ad*)((byte*)c + 12));
    }

    /// <summary>
    /// This returns the live UTF-16 buffer of the string at offset 12, the same address that
    /// InitStringFromBuffer writes at offset 8.
    /// </summary>
    internal unsafe static char* GetStringChars(av* c) {
        return GetStringBuffer((std.ad*)((byte*)c + 12));
    }

    /// <summary>
    /// This fills the 12-byte header in front of the string embedded at offset 12: the int tag 3 at
    /// offset 0, the string length plus one at offset 4, and the buffer address at offset 8. For
    /// example, a 5-character embedded string leaves 6 at offset 4.
    /// </summary>
    internal unsafe static void InitStringFromBuffer(av* c) {
        *(int*)c = 3;
        // The length and address are read from the embedded string as it is now, so this must run
        // after that string holds its text. The address at offset 8 is stored in four bytes as a
        // uint and points into the string's own buffer.
        av* embeddedString = (av*)((byte*)c + 12);
        *(uint*)((byte*)c + 4) = (uint)GetStringLength((std.ad*)embeddedString) + 1;
        *(uint*)((byte*)c + 8) = (uint)GetStringBuffer((std.ad*)embeddedString);
    }

    /// <summary>
    /// This tags the block with 1 in its first int and writes the double 8 bytes in. SetFrames uses
    /// tag 0 and a long in the same slot, so the tag says how to read bytes 8 to 15. For example,
    /// SetSeconds(c, 2.5) leaves tag 1 and 2.5 at offset 8. Bytes 4 to 7 are not written.
    /// </summary>
    internal unsafe static AS_Seconds* SetSeconds(AS_Seconds* c, double time) {
        *(int*)c = 1;
        *(double*)((byte*)c + 8) = time;
        // The block is returned as its own pointer, so the call can be used directly as an
        // argument.
        return (AS_Seconds*)c;
    }

    /// <summary>
    /// This tags the block with 0 and stores the long count at offset 8, the slot that SetSeconds
    /// uses for its double. For example, SetFrames(c, 30) leaves tag 0 and 30 at offset 8.
    /// </summary>
    internal unsafe static AS_Frames* SetFrames(AS_Frames* c, long time) {
        *(int*)c = 0;
        *(long*)((byte*)c + 8) = time;
        return (AS_Frames*)c;
    }

    /// <summary>
    /// This reads offset 8 as a double without looking at the tag, so it is meaningful only for a
    /// block whose first int is 1. A block tagged 0 holds a long there, and its bits would be
    /// reinterpreted rather than converted.
    /// </summary>
    internal unsafe static double GetSeconds(AS_Seconds* c) {
        return *(double*)((byte*)c + 8);
    }

    /// <summary>
    /// This uses the same offset 12 as GetRuntimeErrorMessage, so both exception kinds must keep
    /// their message member at byte 12.
    /// </summary>
    internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* c) {
        return GetMessageChars((std.al*)((byte*)c + 12));
    }

    /// <summary>
    /// Marshal.StringToHGlobalAnsi copies the text into newly allocated unmanaged memory as ANSI
    /// with a terminating null. The pointer stays valid until Marshal.FreeHGlobal is called on it,
    /// and the caller must make that call. A null string gives IntPtr.Zero, so a null pointer is
    /// returned.
    /// </summary>
    internal static unsafe sbyte* StringToChars(string pString) {
        IntPtr hMem = Marshal.StringToHGlobalAnsi(pString);
        return (sbyte*)hMem.ToPointer();
    }

    internal unsafe static av* AssignString(av* c, av* @string) {
        av* embeddedString = (av*)((byte*)c + 12);
        // The header is recomputed after this call because the length and buffer address at
        // offsets 4 and 8 must describe the embedded string as it stands after ConcatStrings.
        ConcatStrings((std.ad*)embeddedString, (std.ad*)((byte*)@string + 12));
        *(int*)c = 3;
        *(uint*)((byte*)c + 4) = (uint)GetStringLength((std.ad*)embeddedString) + 1;
        *(uint*)((byte*)c + 8) = (uint)GetStringBuffer((std.ad*)embeddedString);
        return c;
    }

    /// <summary>
    /// This is true for every __native_dllmain_reason except uint.MaxValue, which the checks in
    /// this class use as their unset marker. For example, a reason of 0 or 1 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessAttached() {
        return __native_dllmain_reason != uint.MaxValue;
    }

    /// <summary>
    /// This is true only when the reason is exactly 1. IsProcessDetachEvent tests for 0, so one
    /// reason value never satisfies both.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessAttachEvent() {
        return __native_dllmain_reason == 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessDetachEvent() {
        return __native_dllmain_reason == 0;
    }

    /// <summary>
    /// This is true once __native_vcclrit_reason holds anything other than uint.MaxValue.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritUnloaded() {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// The result is true if the dllmain reason is uint.MaxValue, if the vcclrit reason is not
    /// uint.MaxValue, or if the dllmain reason is neither 1 nor 0. For example, dllmain 1 with
    /// vcclrit uint.MaxValue gives false, and dllmain 2 gives true whatever vcclrit holds. The
    /// first test is covered by the third, since uint.MaxValue is neither 1 nor 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRuntimeShuttingDown() {
        return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
    }

    /// <summary>
    /// This returns 0 for every cookie. It has the same void* cookie to int shape as
    /// RunExitCleanup.
    /// </summary>
    internal unsafe static int KeepCookieAlive(void* cookie) {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this reads as (mp() &amp;&amp; !jz) || (mq() &amp;&amp;
    /// !kb &amp;&amp; state is __uninitialized). RunExitCleanup clears jz and kb, and when kk is
    /// set it also resets the state, which re-enables both branches.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunStartupCleanup() {
        return mp() && !jz || mq() && !kb && __native_startup_state == __enative_startup_state.__uninitialized;
    }

    /// <summary>
    /// This only reports ka. No method shown here writes it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupComplete() {
        return ka;
    }

    internal static void ResetExitRequested() {
        exitRequested = 0;
    }

    /// <summary>
    /// With exitGuard back at 0, the next OnUnloadEvent that finds exitRequested nonzero wins the
    /// Interlocked.Exchange again and reruns its body.
    /// </summary>
    internal static void ResetExitGuard() {
        exitGuard = 0;
    }

    internal static void ResetShuttingDown() {
        isShuttingDown = false;
    }

    /// <summary>
    /// The b.Progress.State resets each write the type's default value, the all-zero value of a
    /// struct.
    /// </summary>
    internal static void ResetAppDomainState() {
        appDomainState = default;
    }

    internal static void ResetLockState() {
        lockState = default;
    }

    internal static void ResetUnloadState() {
        unloadState = default;
    }

    internal static void ResetInitState() {
        initState = default;
    }

    /// <summary>
    /// This stores the default-appdomain failure text in the GCHandle behind c and then calls mt().
    /// The handle must already exist, which CreateLanguageHandle arranges, because SetHandleMessage
    /// rebuilds it from c's first four bytes.
    /// </summary>
    internal unsafe static void OnAppDomainInitFailed(b.LanguageSupport* c) {
        SetHandleMessage((dt*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        mt();
    }

    /// <summary>
    /// This stores the unload-registration failure text in c's handle, where GetHandleMessage can
    /// read it, and then registers OnUnloadEvent through RegisterUnloadHandler.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void OnUnloadRegistrationFailed(b.LanguageSupport* c) {
        SetHandleMessage((dt*)c, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(OnUnloadEvent);
    }

    /// <summary>
    /// ReleaseOnFailure calls this wrapper, while OnUnloadEvent calls _app_exit_callback directly.
    /// Both reach the same callback.
    /// </summary>
    internal static void RunAppExitCallback() {
        _app_exit_callback();
    }

    /// <summary>
    /// This runs _exit_callback and then clears the flags that ShouldRunStartupCleanup tests. The
    /// cookie is not read, and the result is always 0.
    /// </summary>
    internal unsafe static int RunExitCleanup(void* cookie) {
        _exit_callback();
        // jz and kb are cleared on every call whatever kk holds. That opens both branches of
        // ShouldRunStartupCleanup, subject to mp(), mq() and the startup state.
        jz = false;
        // _cexit and the state reset run only while kk is set. kk is then cleared, so a second
        // call skips them and still clears jz and kb.
        if (kk) {
            _cexit();
            // The state goes back to __uninitialized only after _cexit returns. That value is what
            // the second branch of ShouldRunStartupCleanup requires.
            __native_startup_state = __enative_startup_state.__uninitialized;
            kk = false;
        }
        kb = false;
        return 0;
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void OnUnloadEvent(object source, EventArgs arguments) {
        if (exitRequested != 0 && Interlocked.Exchange(ref exitGuard, 1) == 0) {
            // kc is decremented before _app_exit_callback runs, and the result is kept, so this
            // thread's own decrement decides whether nk() runs. For example, kc at 1 drops to 0
            // and nk() runs, while kc at 2 drops to 1 and it does not.
            bool isLastReference = Interlocked.Decrement(ref kc) == 0;
            _app_exit_callback();
            // nk() runs after _app_exit_callback has returned, and only on the zero result
            // captured above.
            if (isLastReference) {
                nk();
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void ReleaseOnFailure(b.LanguageSupport* c, Exception innerException) {
        try {
            bool isLastReference = Interlocked.Decrement(ref kc) == 0;
            RunAppExitCallback();
            if (isLastReference) {
                nk();
            }
        } catch (Exception ex) {
            // An exception from the release path is handed to ChainExceptions together with the
            // original innerException instead of escaping. The caller's catch block therefore
            // continues to ReportErrorWithException.
            ChainExceptions(innerException, ex);
        } catch {
            // The parameterless catch handles thrown objects that are not Exception. There is
            // nothing to pass for them, so null fills the second slot.
            ChainExceptions(innerException, null);
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void StartLanguageModule(b.LanguageSupport* c) {
        // This starts false so the catch blocks can tell whether the failure came before kc was
        // raised, in which case there is nothing to undo.
        bool isIncremented = false;
        // PrepareConstrainedRegions marks the following try as a constrained execution region, so
        // its handlers are prepared before the try is entered.
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            // The generic load-failure text is stored first, so a failure at any later point has a
            // message. The catch blocks read the handle when the failure happens and report
            // whatever text it holds then.
            SetHandleMessage((dt*)c, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with the work in finally makes the increment and the flag update a
            // single step: a thread abort cannot land between them, so isIncremented is true exactly when
            // kc was raised.
            try {
            } finally {
                Interlocked.Increment(ref kc);
                isIncremented = true;
            }
            // nh(c) runs after the increment, so if it throws, the catch blocks see isIncremented
            // as true and release kc.
            nh(c);
        } catch (Exception ex) {
            if (isIncremented) {
                ReleaseOnFailure(c, ex);
            }
            // The report comes after the release, so any failure during clean-up has already been
            // chained to ex through ChainExceptions.
            ReportErrorWithException(GetHandleMessage((dt*)c), ex);
        } catch {
            if (isIncremented) {
                ReleaseOnFailure(c, null);
            }
            ReportErrorWithException(GetHandleMessage((dt*)c), null);
        }
    }

    /// <summary>
    /// This allocates the GCHandle in c's first four bytes and returns c. DestroyLanguageHandle
    /// frees it, and message calls on c are valid only between the two.
    /// </summary>
    internal unsafe static b.LanguageSupport* CreateLanguageHandle(b.LanguageSupport* c) {
        AllocateHandle((dt*)c);
        return c;
    }

    internal unsafe static void DestroyLanguageHandle(b.LanguageSupport* c) {
        FreeHandle((dt*)c);
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target yet. Its IntPtr form is cast to
    /// int and written into the first four bytes of c, where FreeHandle, SetHandleMessage and
    /// GetHandleMessage read it back.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static dt* AllocateHandle(dt* c) {
        *(int*)c = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return (dt*)c;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeHandle(dt* c) {
        // The stored int is turned back into the handle and freed, and the slot is then set to 0.
        // A later FromIntPtr on that zero throws InvalidOperationException, so message calls after
        // FreeHandle fail.
        GCHandle fromIntPtr = GCHandle.FromIntPtr(new IntPtr(value: *(int*)c));
        fromIntPtr.Free();
        *(int*)c = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static dt* SetHandleMessage(dt* c, string text) {
        GCHandle fromIntPtr = GCHandle.FromIntPtr(new IntPtr(value: *(int*)c));
        // Assigning Target replaces the string the handle refers to. Only the handle is updated,
        // and c's four bytes stay the same.
        fromIntPtr.Target = text;
        return (dt*)c;
    }

    internal unsafe static string GetHandleMessage(dt* c) {
        // The target is cast to string, so a handle still holding the null target from
        // AllocateHandle returns null.
        GCHandle fromIntPtr = GCHandle.FromIntPtr(new IntPtr(value: *(int*)c));
        return (string)fromIntPtr.Target;
    }

    /// <summary>
    /// This hands _atexit_m_appdomain the address of oa.
    /// </summary>
    internal unsafe static void RegisterAtExitCallback() {
        _atexit_m_appdomain(&oa);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureAtExitReady() {
        if (!nw()) {
            nv();
        }
        return nw();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static int _initatexit_m() {
        bool flag = true;
        int result = 0;
        if (EnsureAtExitReady() == flag) {
            // Memory from AllocHGlobal is not zero-filled and is not managed by the GC. It stays
            // allocated until FreeHGlobal is called with its decoded address.
            IntPtr exitListBlock = Marshal.AllocHGlobal(128);
            // The raw address goes through _encode_pointer before it is stored, so kr and ks hold
            // encoded values and need _decode_pointer before they are used.
            kr = (delegate*<void>*)_encode_pointer(exitListBlock.ToPointer());
            ks = kr;
            // 32 slots in 128 bytes gives 128 / 32 = 4 bytes per slot.
            kq = 32u;
            result = 1;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain() {
        bool flag = true;
        if (EnsureAtExitReady() == flag) {
            IntPtr exitListBlock = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(exitListBlock.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void InitExitList(b.ExitList* c, object value) {
        *(int*)c = 0;
        oi((b.ExitList*)c, value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static ValueType GetExitListValue(b.ExitList* c) {
        uint handleValue = (uint)(*(int*)c);
        if (handleValue != 0) {
            IntPtr value = new IntPtr(handleValue);
            return (ValueType)GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle() {
        Type typeFromHandle = typeof(b.ThisModule);
        ModuleHandle moduleHandle = typeFromHandle.Module.ModuleHandle;
        return moduleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) {
        RuntimeMethodHandle methodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken);
        IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
