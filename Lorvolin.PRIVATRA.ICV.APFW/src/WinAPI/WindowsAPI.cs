/*
 * Declares P/Invoke entry points into user32 and kernel32, with the structures, flags and enums
 * they take. They cover positioning, showing and flashing windows, querying monitors and the
 * screen size, pumping the message queue and reading locale data. The structs use sequential
 * layout so their fields reach native code in declaration order. The class holds no state, and its
 * methods only forward to the OS.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.APFW.WinAPI
{
    /// <summary>
    /// Win32 API 呼び出し定義
    /// </summary>
    public static class WindowsAPI
    {
        /// <summary>
        /// Edges in pixels, as filled by GetWindowRect in screen coordinates and by GetMonitorInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Filled by PeekMessage and passed by ref to TranslateMessage and DispatchMessage; pt is
        /// laid out inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public POINT pt;
        }

        /// <summary>
        /// The caller sets cbSize to Marshal.SizeOf of this struct before calling FlashWindowEx,
        /// which expects that size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        /// <summary>
        /// A class rather than a struct, so GetMonitorInfo receives it by reference through [In,
        /// Out]. Size is preset to the marshalled size, which the API reads before filling both
        /// rectangles and Flags.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MonitorInfo
        {
            public int Size = Marshal.SizeOf(typeof(MonitorInfo));
            public RECT MonitorRectangle;
            public RECT WorkRectangle;
            public uint Flags;
        }

        /// <summary>
        /// Values for the dwFlags of MonitorFromWindow, which is declared as uint, so cast them
        /// before passing.
        /// </summary>
        public enum MonitorFlag : uint
        {
            MONITOR_DEFAULTTONULL = 0,
            MONITOR_DEFAULTTOPRIMARY = 1,
            MONITOR_DEFAULTTONEAREST = 2,
        }

        public enum SystemMetric : int
        {
            SM_CXSCREEN = 0,
            SM_CYSCREEN = 1,
        }

        /// <summary>
        /// A flags enum, so options combine with |. Remove has the same value as PM_REMOVE, so
        /// either name takes the message off the queue.
        /// </summary>
        [Flags]
        public enum PeekMsgOption : uint
        {
            PM_NOREMOVE = 0x0000,
            PM_REMOVE = 0x0001,
            Remove = PM_REMOVE,
            PM_QS_INPUT = 0x04070000,
            QS_Key = 0x00010000,
            QS_MouseMove = 0x00020000,
            QS_MouseButton = 0x00040000,
            PM_QS_PAINT = 0x00200000,
        }

        [DllImport("user32.dll")]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(SystemMetric smIndex);

        [DllImport("user32.dll")]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// Pumping order is PeekMessage with PM_REMOVE, then TranslateMessage, then DispatchMessage
        /// on the same MSG; PM_NOREMOVE only looks at the queue.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool PeekMessage(ref MSG lpMsg, int hWnd, uint wMsgFilterMin, uint wMsgFilterMax, PeekMsgOption wRemoveMsg);

        [DllImport("user32.dll")]
        public static extern bool TranslateMessage(ref MSG lpMsg);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr DispatchMessage(ref MSG lpMsg);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, bool nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetMonitorInfo(IntPtr hMonitor, [In, Out] MonitorInfo lpmi);

        /// <summary>
        /// Writes into lpLCData, whose capacity must be at least cchData characters. Returns the
        /// number of characters written including the terminator, or 0 on failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetLocaleInfoEx(string lpLocaleName, uint LCType, StringBuilder lpLCData, int cchData);
    }
}
