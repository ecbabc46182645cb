// Stand-in for the data types of the native AuthorScript DVD authoring engine (AuthorScript.dll, not in the repo).
// An engine object is a handle (Id) into the stand-in engine's table (Module1.cs); time, audio, video, layout and
// string blocks keep the layout that the managed layer reads and writes through pointers.
using System.Runtime.InteropServices;

public struct AS_Project { public int Id; public enum TV { NTSC = 1, PAL = 2 } public enum Type { DVD = 1, VCD = 2, SVCD = 3 } }
public struct AS_Program { public int Id; public enum Type { Chapter, Menu, Movie, Null, Playlist, Slide, Slideshow, Stylemenu, VideoSlideshow, Unknown } }
public struct AS_Movie { public int Id; }
public struct AS_Slideshow { public int Id; }
public struct AS_Slide { public int Id; }
public struct AS_Menu { public int Id; public enum Aspect { } public enum DisplayMode { } public struct Colorset { public enum Type { } public struct Entry { public byte ColorIndex, Alpha; } public Entry Background, Pattern, Emphasis1, Emphasis2; } }
public struct AS_Stylemenu { public int Id; }
public struct AS_Styleset { public int Id; }
public struct AS_Style { public int Id; }
public struct AS_Chapter { public int Id; }
/// <summary>The button's name is an 8-bit string at byte 36, as ButtonImpl.Name reads it.</summary>
[StructLayout(LayoutKind.Explicit, Size = 100)]
public unsafe struct AS_Button { [FieldOffset(0)] public int Id; [FieldOffset(36)] public fixed sbyte Name[64]; public enum Adjacent { Up, Down, Left, Right } }
public struct AS_Track { public int Id; public enum Type { AS_TRACK_TYPE_UNKNOWN, AS_TRACK_TYPE_VIDEO, AS_TRACK_TYPE_AUDIO, AS_TRACK_TYPE_SUBPICTURE } public enum DisplayMode { } }
public struct AS_Segment { public int Id; }
public struct AS_Session { public int Id; }
public struct AS_Stream { public int Id; public enum Type { Audio, Highlight, MotionVideo, StillVideo, Subpicture, Unknown } }
public struct AS_Metadata { public int Id; public struct Date { public short Year; public byte Month, Day; } public struct Time { public byte Hour, Minute, Second, Ticks; } public struct TimeDate { public Date Date; public Time Time; public byte HoursLaterThanGMT, MinutesLaterThanGMT; public bool West, Dst; } }
public struct AS_Remote { public int Id; }
public struct AS_ROM { public int Id; public struct Entry { public AS_String Path, ROMPath; public ulong Size; public bool Folder; } }
public struct AS_Textdata { public int Id; public enum Charset { AS_TEXTDATA_CHARSET_ASCII, AS_TEXTDATA_CHARSET_UTF8, AS_TEXTDATA_CHARSET_UTF16, AS_TEXTDATA_CHARSET_UTF16BE } }
public struct AS_Device { public int Id; public enum Type { } public enum State { } public enum Edit { } [System.Flags] public enum Caps { DualLayer = 1, DVD = 2, VCD = 4, Edit = 8, TestMode = 16 } }
public struct AS_Media { public enum Type { } public enum State { } [System.Flags] public enum Attrs { Blank = 1, DualLayer = 2, Erasable = 4, Writable = 8 } }
public struct AS_LayerPlan { public int Layers; }
public struct AS_Color { public byte Red, Green, Blue, Alpha; }
public struct AS_Rect { public int Left, Top, Right, Bottom; }

/// <summary>Unit tag at 0 (0 frames, 1 seconds), value at 8, as Time.cs reads it.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct AS_Time { [FieldOffset(0)] public int Unit; [FieldOffset(8)] public double Seconds; [FieldOffset(8)] public long Frames; }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct AS_Seconds { [FieldOffset(0)] public int Unit; [FieldOffset(8)] public double Seconds; }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct AS_Frames { [FieldOffset(0)] public int Unit; [FieldOffset(8)] public long Frames; }

/// <summary>Wide string: type 3, length with the terminator, buffer.</summary>
public unsafe struct AS_String { public int Type; public uint Length; public char* Buffer; }

public struct AS_Audio { public int Format; public int Channels; public int Bitrate; public int BitsPerSample; public int SampleRate; }
/// <summary>12 bytes, as Video.cs allocates it.</summary>
public struct AS_Video { public int Bitrate; public int Quality; public int Reserved; }
/// <summary>40 bytes, as Layout.cs allocates and fills it.</summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct AS_Layout { public int Reserved; public int FontSize; public int FontStyle; }

public struct AS_PlusVR
{
    public int Id;
    public struct Audio { public enum CODEC { AC3 = 1, MPG = 2, PCM = 3 } public CODEC Codec; public int Bitrate; public int Channels; public int BitsPerSample; public int SampleRate; }
    public struct Video { public int Format; public int MaxBitrate; public int MeanBitrate; }
    [StructLayout(LayoutKind.Sequential, Size = 132)] public struct Text { public int Reserved; }
    public struct Time { public int Hours; public int Minutes; public int Seconds; }
    public enum Override { }
    public enum Close { }
}
