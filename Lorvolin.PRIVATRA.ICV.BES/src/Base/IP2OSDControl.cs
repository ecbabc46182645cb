/*
 * Adds and removes on-screen display regions and default values by string tag on a COM object, and
 * reads or writes its font data through raw pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [ComVisible(true)]
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("8033F8B9-68C7-492f-A59D-C7605F23352E")]
    public interface IP2OSDControl
    {
        /// <summary>
        /// These methods lack PreserveSig, so a failing HRESULT is thrown as an exception.
        /// </summary>
        int SetOSD([In] ref RECT region, [In, MarshalAs(UnmanagedType.LPStr)] string tag,
            [In, MarshalAs(UnmanagedType.FunctionPtr)] OSDCALLBACK cbfnc, [In] IntPtr genval, [In] IntPtr pregion);

        int DelOSD([In, MarshalAs(UnmanagedType.LPStr)] string tag);

        int SetDefVal([In, MarshalAs(UnmanagedType.LPStr)] string tag, [In, MarshalAs(UnmanagedType.LPStr)] string val);

        int DelDefVal([In, MarshalAs(UnmanagedType.LPStr)] string tag);

        int GetFonts(out IntPtr fi);

        int SetFonts([In] IntPtr fi);
    }
}
