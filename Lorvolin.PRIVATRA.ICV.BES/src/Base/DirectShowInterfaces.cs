/*
 * Declares DirectShow COM interfaces so that native DirectShow objects can be called through
 * runtime-callable wrappers. Each interface is tied to its native definition by its Guid and
 * derives from IUnknown, so each call goes to a vtable slot chosen by declaration order, not by
 * name. PreserveSig methods return the raw HRESULT as an int for the caller to test. In the other
 * methods a failing HRESULT becomes an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Keep this method order unchanged: the n-th declared method maps to the n-th vtable slot
    /// after the three IUnknown entries, so reordering would call the wrong native function.
    /// </summary>
    [ComImport]
    [Guid("36d39eb0-dd75-11ce-bf0e-00aa0055595a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDirectDrawVideo
    {
        [PreserveSig]
        int GetSwitches(out int pSwitches);

        [PreserveSig]
        int SetSwitches(int Switches);

        [PreserveSig]
        int GetCaps(out IntPtr pCaps);

        [PreserveSig]
        int GetEmulatedCaps(out IntPtr pCaps);

        [PreserveSig]
        int GetSurfaceDesc(out IntPtr pSurfaceDesc);

        [PreserveSig]
        int GetFourCCCodes(out int pCount, out int pCodes);

        [PreserveSig]
        int SetDirectDraw(IntPtr pDirectDraw);

        [PreserveSig]
        int GetDirectDraw(out IntPtr ppDirectDraw);

        [PreserveSig]
        int GetSurfaceType(out DirectDrawSwitches pSurfaceType);

        [PreserveSig]
        int SetDefault();

        [PreserveSig]
        int UseScanLine(int UseScanLine);

        [PreserveSig]
        int CanUseScanLine(out int UseScanLine);

        [PreserveSig]
        int UseOverlayStretch(int UseOverlayStretch);

        [PreserveSig]
        int CanUseOverlayStretch(out int UseOverlayStretch);

        [PreserveSig]
        int UseWhenFullScreen(int UseWhenFullScreen);

        [PreserveSig]
        int WillUseFullScreen(out int UseWhenFullScreen);
    }

    [ComImport]
    [ComVisible(true)]
    [Guid("56a86893-0ad4-11ce-b03a-0020af0ba770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumFilters
    {
        /// <summary>
        /// SizeParamIndex = 0 takes the array length from cFilters, so ppFilter needs at least
        /// cFilters entries; pcFetched tells how many were filled, and under the COM enumerator
        /// rule S_FALSE (1) means fewer than asked, e.g. asking for 1 at the end of the list gives
        /// S_FALSE with pcFetched 0.
        /// </summary>
        [PreserveSig]
        int Next([In] int cFilters, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IBaseFilter[] ppFilter, out int pcFetched);

        [PreserveSig]
        int Skip([In] int cFilters);

        void Reset();

        void Clone(out IEnumFilters ppEnum);
    }

    [ComImport]
    [ComVisible(true)]
    [Guid("56a86892-0ad4-11ce-b03a-0020af0ba770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumPins
    {
        /// <summary>
        /// Same contract as IEnumFilters.Next, with ppPins sized by cPins.
        /// </summary>
        [PreserveSig]
        int Next([In] int cPins, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IPin[] ppPins, out int pcFetched);

        [PreserveSig]
        int Skip([In] int cPins);

        void Reset();

        void Clone(out IEnumPins ppEnum);
    }

    [ComImport]
    [ComVisible(true)]
    [Guid("a2104830-7c70-11cf-8bce-00aa00a3f1a6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFileSinkFilter
    {
        int SetFileName([In, MarshalAs(UnmanagedType.LPWStr)] string pszFileName, [In, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        int GetCurFile([MarshalAs(UnmanagedType.LPWStr)] out string ppszFileName, [MarshalAs(UnmanagedType.LPStruct)] out AMMediaType pmt);
    }

    [ComImport]
    [ComVisible(true)]
    [Guid("00855B90-CE1B-11d0-BD4F-00A0C911CE86")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFileSinkFilter2 : IFileSinkFilter
    {
        /// <summary>
        /// A ComImport interface does not inherit its base's vtable slots, so the base methods are
        /// declared again with new, first and in the base's order, which keeps SetMode and GetMode
        /// in the slots that follow them.
        /// </summary>
        new int SetFileName([In, MarshalAs(UnmanagedType.LPWStr)] string pszFileName, [In, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        new int GetCurFile([MarshalAs(UnmanagedType.LPWStr)] out string ppszFileName, [MarshalAs(UnmanagedType.LPStruct)] out AMMediaType pmt);

        int SetMode([In] uint dwFlags);

        int GetMode(out uint pdwFlags);
    }

    [ComImport]
    [ComVisible(true)]
    [Guid("56a8689f-0ad4-11ce-b03a-0020af0ba770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFilterGraph
    {
        [PreserveSig]
        int AddFilter([In] IBaseFilter pFilter, [In, MarshalAs(UnmanagedType.LPWStr)] string pName);

        [PreserveSig]
        int RemoveFilter([In] IBaseFilter pFilter);

        [PreserveSig]
        int EnumFilters(out IEnumFilters ppEnum);

        [PreserveSig]
        int FindFilterByName([In, MarshalAs(UnmanagedType.LPWStr)] string pName, out IBaseFilter ppFilter);

        /// <summary>
        /// pmt is marshalled as a pointer to an AMMediaType and fixes the format of the link from
        /// the output pin to the input pin.
        /// </summary>
        [PreserveSig]
        int ConnectDirect([In] IPin ppinOut, [In] IPin ppinIn, [In, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        [PreserveSig]
        int Reconnect([In] IPin ppin);

        [PreserveSig]
        int Disconnect([In] IPin ppin);

        [PreserveSig]
        int SetDefaultSyncSource();
    }
}
