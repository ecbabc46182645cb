using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    // DirectShow (strmif.h, control.h) declarations that the filter graph interfaces of this folder name and that
    // VideoConverter runs its graphs with. Members keep the native order up to the last one called.

    /// <summary>
    /// A connection point of a DirectShow filter.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("56a86891-0ad4-11ce-b03a-0020af0ba770")]
    public interface IPin
    {
        [PreserveSig]
        int Connect([In] IPin pReceivePin, [In, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        [PreserveSig]
        int ReceiveConnection([In] IPin pConnector, [In, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        [PreserveSig]
        int Disconnect();

        /// <summary>
        /// Fails (VFW_E_NOT_CONNECTED) while the pin is free.
        /// </summary>
        [PreserveSig]
        int ConnectedTo(out IPin ppPin);

        [PreserveSig]
        int ConnectionMediaType([Out, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        /// <summary>
        /// Fills a PIN_INFO, which is not read here.
        /// </summary>
        [PreserveSig]
        int QueryPinInfo(IntPtr pInfo);

        [PreserveSig]
        int QueryDirection(out PinDirection pPinDir);
    }

    /// <summary>
    /// A source filter that reads a file.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("56a868a6-0ad4-11ce-b03a-0020af0ba770")]
    public interface IFileSourceFilter
    {
        [PreserveSig]
        int Load([In, MarshalAs(UnmanagedType.LPWStr)] string pszFileName, [In, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);
    }

    /// <summary>
    /// Runs, pauses and stops the filter graph (the graph manager's automation interface).
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("56a868b1-0ad4-11ce-b03a-0020af0ba770")]
    public interface IMediaControl
    {
        [PreserveSig]
        int Run();

        [PreserveSig]
        int Pause();

        [PreserveSig]
        int Stop();
    }

    /// <summary>
    /// Duration and position of the filter graph, in the time format set (TimeFormatClsid).
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("36b73880-c2c8-11cf-8b46-00805f6cef60")]
    public interface IMediaSeeking
    {
        [PreserveSig]
        int GetCapabilities(out int pCapabilities);

        [PreserveSig]
        int CheckCapabilities([In, Out] ref int pCapabilities);

        [PreserveSig]
        int IsFormatSupported([In, MarshalAs(UnmanagedType.LPStruct)] Guid pFormat);

        [PreserveSig]
        int QueryPreferredFormat(out Guid pFormat);

        [PreserveSig]
        int GetTimeFormat(out Guid pFormat);

        [PreserveSig]
        int IsUsingTimeFormat([In, MarshalAs(UnmanagedType.LPStruct)] Guid pFormat);

        [PreserveSig]
        int SetTimeFormat([In, MarshalAs(UnmanagedType.LPStruct)] Guid pFormat);

        [PreserveSig]
        int GetDuration(out long pDuration);

        [PreserveSig]
        int GetStopPosition(out long pStop);

        [PreserveSig]
        int GetCurrentPosition(out long pCurrent);
    }

    /// <summary>
    /// The video renderer's window, through the graph manager (automation interface).
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("56a868b4-0ad4-11ce-b03a-0020af0ba770")]
    public interface IVideoWindow
    {
        [PreserveSig]
        int put_Caption([MarshalAs(UnmanagedType.BStr)] string caption);

        [PreserveSig]
        int get_Caption([MarshalAs(UnmanagedType.BStr)] out string caption);

        [PreserveSig]
        int put_WindowStyle(int windowStyle);

        [PreserveSig]
        int get_WindowStyle(out int windowStyle);

        [PreserveSig]
        int put_WindowStyleEx(int windowStyleEx);

        [PreserveSig]
        int get_WindowStyleEx(out int windowStyleEx);

        [PreserveSig]
        int put_AutoShow(int autoShow);

        [PreserveSig]
        int get_AutoShow(out int autoShow);

        [PreserveSig]
        int put_WindowState(int windowState);

        [PreserveSig]
        int get_WindowState(out int windowState);

        [PreserveSig]
        int put_BackgroundPalette(int backgroundPalette);

        [PreserveSig]
        int get_BackgroundPalette(out int backgroundPalette);

        [PreserveSig]
        int put_Visible(int visible);

        [PreserveSig]
        int get_Visible(out int visible);

        [PreserveSig]
        int put_Left(int left);

        [PreserveSig]
        int get_Left(out int left);

        [PreserveSig]
        int put_Width(int width);

        [PreserveSig]
        int get_Width(out int width);

        [PreserveSig]
        int put_Top(int top);

        [PreserveSig]
        int get_Top(out int top);

        [PreserveSig]
        int put_Height(int height);

        [PreserveSig]
        int get_Height(out int height);

        [PreserveSig]
        int put_Owner(IntPtr owner);

        [PreserveSig]
        int get_Owner(out IntPtr owner);

        [PreserveSig]
        int put_MessageDrain(IntPtr drain);

        [PreserveSig]
        int get_MessageDrain(out IntPtr drain);

        [PreserveSig]
        int get_BorderColor(out int color);

        [PreserveSig]
        int put_BorderColor(int color);

        [PreserveSig]
        int get_FullScreenMode(out int fullScreenMode);

        [PreserveSig]
        int put_FullScreenMode(int fullScreenMode);

        [PreserveSig]
        int SetWindowForeground(int focus);

        /// <summary>
        /// Hands a message of the owner window on to the video window.
        /// </summary>
        [PreserveSig]
        int NotifyOwnerMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);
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
