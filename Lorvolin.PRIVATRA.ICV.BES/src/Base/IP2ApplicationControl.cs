/*
 * Passes an application name as an ANSI string to a COM object; PreserveSig makes the HRESULT come
 * back as an int.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [ComVisible(true)]
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("AC88DDFD-4144-4704-8B0D-C5F03DFAC5E1")]

    public interface IP2ApplicationControl
    {
        [PreserveSig] int SetRegistryName([In, MarshalAs(UnmanagedType.LPStr)] string appname);
    }
}
