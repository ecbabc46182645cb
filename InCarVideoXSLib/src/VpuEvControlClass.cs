/*
 * Exposes a COM class to .NET as a runtime-callable wrapper: creating an instance with new
 * activates the registered COM class with the GUID below. No extern method has a managed body, so
 * the runtime forwards each call to that COM object. Arguments are converted at the boundary, with
 * object parameters and returns passed as VARIANTs, strings as BSTRs and params arrays as
 * SAFEARRAYs of VARIANT. The class declares no fields, so any state kept between calls lives in
 * the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace InCarVideoXSLib
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
    /// members only through the two listed interfaces. FHidden hides the class in type library
    /// browsers.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("2516BCA1-8CA2-4AA7-B6FC-CC851FE526D0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VpuEvControlClass : IVpuEvControl,VpuEvControl
    {
        /// <summary>
        /// DispId values 1 through 18 are the dispatch identifiers that late-bound IDispatch
        /// callers use, so renumbering one breaks callers that bind by number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern int EVConnectServer();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern bool EVDisconnectServer();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern bool EVSendNotify([System.Runtime.InteropServices.In]params object[] vaArgs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object EVSendRequest([System.Runtime.InteropServices.In]params object[] vaArgs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern bool EVIsAlive();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        public virtual extern bool SetEventWnd([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern bool SetParam([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPIOpenAddr();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        public virtual extern void Log([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern int EVConnectServerAuth([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vRcode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern int EVRegisterAuth();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern int EVScanAuth();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object EVGetChallengeCode([Out] out bool pbRet);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern int GetEVSearchNum();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(15)]
        public virtual extern void GetEVSearchResult([System.Runtime.InteropServices.In] int iNum, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out object RetCode, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out object IpAddr, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out object SerialNo, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out object CamID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern int EVSearchDevice();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(17)]
        public virtual extern bool EVIsAlive_BWC();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object EVRequest_AllowBlank([System.Runtime.InteropServices.In] params object[] vaArgs);
    }
}
