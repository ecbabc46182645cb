/*
 * Asks a COM object to open or close a metafile; each call returns its HRESULT as an int.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [ComVisible(true)]
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("3F22AB8D-2B47-480e-9308-0EE4ADFB9316")]

    public interface IMetafileControl
    {

        /// <summary>
        /// The filename is marshaled as an ANSI (LPStr) string.
        /// </summary>
        [PreserveSig] int OpenMetafile([In, MarshalAs(UnmanagedType.LPStr)] string filename);
        [PreserveSig] int CloseMetafile();
    }
}
