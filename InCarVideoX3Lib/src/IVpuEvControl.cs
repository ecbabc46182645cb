namespace InCarVideoX3Lib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The VPU event (EV) session object that the X3 control hands out as VpuEv; the members of
    /// VpuEvControlClass, by the same DispIds. Its IID is not in the parts, so it is bound by
    /// dispatch only.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IVpuEvControl
    {
        [DispId(1)]
        bool EVConnectServer();
        [DispId(2)]
        bool EVDisconnect();
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object EVSendRequest([In] params object[] vaArgs);
        [DispId(4)]
        bool EVSendNotify([In] params object[] vaArgs);
        [DispId(5)]
        bool EVIsAlive();
        [DispId(6)]
        bool SetParam([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(7)]
        bool SetEventWnd([In, MarshalAs(UnmanagedType.Struct)] object vWnd);
        [DispId(8)]
        void Log([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPIOpenAddr();
        [DispId(10)]
        int EVConnectServer2();
    }

    /// <summary>
    /// The coclass interface of VpuEvControlClass (not CoClass-bound, as IVpuEvControl has no IID).
    /// </summary>
    public interface VpuEvControl : IVpuEvControl
    {
    }
}
