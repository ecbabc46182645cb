/*
 * Declares the managed view of a native COM interface, so .NET code can call the component through
 * its runtime callable wrapper. No C# body exists for any member. Calls are matched to the native
 * interface by declaration order and by DispId, so reordering, inserting or removing members would
 * send calls to the wrong native function. Parameters typed object cross the boundary as VARIANTs,
 * and strings cross as BSTRs.
 */
namespace InCarVideoXSLib
{
    using InCarVideoXSLib;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport together with the Guid makes the runtime bind this type to the native interface by
    /// its identity.
    /// </summary>
    [ComImport, Guid("C7411AFB-EDB0-42E2-A76F-030B5D885624"), TypeLibType((short) 0x10c0)]
    public interface IVpuEvControl
    {
        /// <summary>
        /// InternalCall marks a member with no managed body; the call is forwarded to the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        int EVConnectServer();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        bool EVDisconnectServer();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        bool EVSendNotify([In] params object[] vaArgs);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        object EVSendRequest([In] params object[] vaArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool EVIsAlive();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6), TypeLibFunc((short) 0x41)]
        bool SetEventWnd([In, MarshalAs(UnmanagedType.Struct)] object vWnd);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetParam([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        string GetPIOpenAddr();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x41), DispId(9)]
        void Log([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int EVConnectServerAuth([In, MarshalAs(UnmanagedType.Struct)] object vRcode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        int EVRegisterAuth();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        int EVScanAuth();
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        object EVGetChallengeCode(out bool pbRet);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        int GetEVSearchNum();
        /// <summary>
        /// The caller passes iNum by value, and the four outputs arrive as VARIANTs that the caller
        /// must unwrap.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void GetEVSearchResult([In] int iNum, [MarshalAs(UnmanagedType.Struct)] out object RetCode, [MarshalAs(UnmanagedType.Struct)] out object IpAddr, [MarshalAs(UnmanagedType.Struct)] out object SerialNo, [MarshalAs(UnmanagedType.Struct)] out object CamID);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        int EVSearchDevice();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        bool EVIsAlive_BWC();
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        object EVRequest_AllowBlank([In] params object[] vaArgs);
    }
}
