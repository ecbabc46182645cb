using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace InCarVideoX3Lib
{
    /// <summary>
    /// Instantiating this class with new creates the COM object registered under the Guid below.
    /// Because of ClassInterfaceType.None, no class interface is generated, so clients reach the
    /// members through the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("4F736326-CDF2-4CBE-81C9-8DDD22EF10B9")]
    [ComImport]
    public class VpuEvControlClass : IVpuEvControl, VpuEvControl
    {
        /// <summary>
        /// Every member is an extern InternalCall with no managed body, so the runtime forwards
        /// each call to the COM object by its listed DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public extern virtual bool EVConnectServer();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual bool EVDisconnect();

        /// <summary>
        /// The params array is marshaled to COM as an array of VARIANTs, and the VARIANT result
        /// comes back converted to object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object EVSendRequest([In] params object[] vaArgs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual bool EVSendNotify([In] params object[] vaArgs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public extern virtual bool EVIsAlive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public extern virtual bool SetParam([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.BStr)] string value);

        /// <summary>
        /// Restricted and hidden in the type library, so object browsers omit it and late-bound
        /// scripting clients cannot call it.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        public extern virtual bool SetEventWnd([In] [MarshalAs(UnmanagedType.Struct)] object vWnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        public extern virtual void Log([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.BStr)] string value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetPIOpenAddr();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public extern virtual int EVConnectServer2();
    }
}
