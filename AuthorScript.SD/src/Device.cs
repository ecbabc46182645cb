/*
 * Dispatch interface for one disc drive. Callers query its type, capabilities, identity strings
 * and loaded media, and set burn options such as speed, copy count and test mode. They then pass
 * it to Project.BuildToDevice or open a PlusVR volume on it. The setters and actions return
 * nothing, so a failure is read through the ErrorCode and ErrorMessage properties.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Device
    {
        enum Edit
        {
            /// <summary>
            /// No Edit member has the value 0, so default(Edit) names no member.
            /// </summary>
            Disabled = 1,
            InPlace = 2,
        }

        enum State
        {
            Unknown = 0,
            Busy = 1,
            InUse = 2,
            MediaNotPresent = 3,
            Ready = 4,
            TrayOpen = 5,
        }

        enum Type
        {
            Unknown = 0,
            CD = 1,
            DLT = 2,
            DVD = 3,
            BD = 4,
        }

        void LockMedia([MarshalAs(UnmanagedType.U1)] bool @lock);
        void SetProgressHandler(ProgressHandler handler);

        void Deselect();
        void EjectMedia();
        void EraseMedia();

        PlusVR CreatePlusVR(Project.TV tv);
        PlusVR OpenPlusVR();

        State GetState(int timeout);
        /// <summary>
        /// SpeedCount, GetSpeedValue and SetSpeed all work with an index, not with a speed value
        /// itself.
        /// </summary>
        int GetSpeedValue(int index);

        void SetCopyCount(int count);
        void SetMediaEject([MarshalAs(UnmanagedType.U1)] bool eject);
        void SetMediaErase([MarshalAs(UnmanagedType.U1)] bool erase);
        void SetMediaEdit(Edit edit);
        void SetSpeed(int index);
        void SetTestMode([MarshalAs(UnmanagedType.U1)] bool test);

        int SpeedCount { get; }
        int ErrorCode { get; }

        Type DeviceType { get; }

        bool CanBurnDualLayer { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool CanBurnDVD { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool CanBurnVCD { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool CanEditMedia { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool HasTestMode { [return: MarshalAs(UnmanagedType.U1)] get; }

        string Name { get; }
        string Vendor { get; }
        string Product { get; }
        string Version { get; }

        Media.Type MediaType { get; }

        bool IsMediaBlank { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool IsMediaDualLayer { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool IsMediaErasable { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool IsMediaWritable { [return: MarshalAs(UnmanagedType.U1)] get; }

        ulong MediaCapacity { get; }
        Media.State MediaState { get; }

        string ErrorMessage { get; }
    }
}
