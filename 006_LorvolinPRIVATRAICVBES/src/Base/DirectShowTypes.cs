using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    // DirectShow (strmif.h) declarations that the filter graph interfaces of this folder name.
    // Only the parts the code uses are declared; no member of IPin is called.

    /// <summary>
    /// A connection point of a DirectShow filter.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("56a86891-0ad4-11ce-b03a-0020af0ba770")]
    public interface IPin
    {
    }

    /// <summary>
    /// Media type of a DirectShow connection (AM_MEDIA_TYPE).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fixedSizeSamples;
        [MarshalAs(UnmanagedType.Bool)]
        public bool temporalCompression;
        public int sampleSize;
        public Guid formatType;
        public IntPtr unkPtr;
        public int formatSize;
        public IntPtr formatPtr;
    }

    /// <summary>
    /// Name and graph of a DirectShow filter (FILTER_INFO).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FilterInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string achName;
        [MarshalAs(UnmanagedType.IUnknown)]
        public object pGraph;
    }

    /// <summary>
    /// A Win32 rectangle (RECT), as the OSD filter takes its region.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
