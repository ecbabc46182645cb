// Stand-in for the disc burner SDK (Sonic.ManagedStorage, a native optical drive and burn
// engine) that the DVD export uses. The engine and its drives cannot be had here: this stand-in
// finds no optical drive, opens none and burns nothing. Every call on a device that did not open
// fails: a call answers StorageError.DeviceError, a read or write of its state throws.
using System;

namespace Sonic.ManagedStorage
{
    /// <summary>Result codes of the SDK calls.</summary>
    public static class StorageError
    {
        public const int None = 0;
        public const int DeviceError = -1;
    }

    /// <summary>Settings of the SDK (which driver it uses).</summary>
    public class SDKProperties : IDisposable
    {
        public const uint Driver_Pxhelp = 1;

        public uint Driver { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>An optical drive, or an image file opened as a source (Open with a path).</summary>
    public class Device : IDisposable
    {
        public delegate int Callback(IntPtr info, uint infoDword, IntPtr infoPtr, IntPtr callerUse);

        public enum State
        {
            DeviceReady,
            DeviceTestingReady,
            DeviceTestUnitNoMedia,
            DriveReady,
            DriveBusy,
            DriveNoMediaPresent,
        }

        public enum Info
        {
            Progress,
            BurnEngineProgress,
        }

        public enum TrayCtrl
        {
            Open,
            Close,
            Lock,
            Unlock,
            Eject,
            TrayEject,
        }

        public enum ExclusiveAccessType
        {
            SharedAccess,
            Access_Simple_Write,
            UnlockAccess,
            Release,
        }

        public enum EraseType
        {
            Normal,
            Complete,
        }

        public enum MediaProp_Type
        {
            CurReadSpeed,
            Read_ConstantRotation,
        }

        /// <summary>Sense data of the last drive error.</summary>
        public struct Error
        {
            public int valid;
            public byte cmd;
            public byte key;
            public byte code;
            public byte qual;
        }

        public const uint ScanAll = 0xFFFFFFFF;
        public const uint IsOptical = 5;
        public const uint FormatTypeOpticalDetect = 0;
        public const uint CopyFlagsWrite = 1;
        public const uint CopyFlagsCompare = 2;
        public const uint SpeedMax = 0xFFFFFFFF;
        public const uint SpeedMin = 100;
        public const uint TrayStatusUnknown = 0;
        public const uint TrayStatusOpen = 1;
        public const uint TrayStatusClosed = 2;

        public const ulong MediaIsBlank = 0x1;
        public const ulong MediaIsWritable = 0x2;
        public const ulong MediaIsRewritable = 0x4;
        public const ulong MediaIsErasable = 0x8;
        public const ulong MediaIsProtected = 0x10;
        public const ulong MediaIsDvdr = 0x100;
        public const ulong MediaIsDvdrw = 0x200;
        public const ulong MediaIsDvdpr = 0x400;
        public const ulong MediaIsDvdprw = 0x800;
        public const ulong MediaIsDvdr9 = 0x1000;
        public const ulong MediaIsDvdpr9 = 0x2000;

        /// <summary>Number of drives of the kinds asked for: there are none.</summary>
        public uint get_DeviceCount(uint kinds)
        {
            return 0;
        }

        /// <summary>Opens drive id (or the image at path): there is no drive to open.</summary>
        public int Open(uint id, string path)
        {
            return StorageError.DeviceError;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }

        public uint DeviceType { get { return NotOpen<uint>(); } }
        public string DeviceDrivePath { get { return NotOpen<string>(); } }
        public string DeviceProduct { get { return NotOpen<string>(); } }
        public string DeviceVendor { get { return NotOpen<string>(); } }
        public string DeviceVersion { get { return NotOpen<string>(); } }
        public State DeviceState { get { return NotOpen<State>(); } }
        public uint DeviceTrayStatus { get { return NotOpen<uint>(); } }
        public ulong MediaKind { get { return NotOpen<ulong>(); } }
        public ulong MediaCurrentState { get { return NotOpen<ulong>(); } }
        public ulong MediaFormatedCapacity { get { return NotOpen<ulong>(); } }
        public uint MediaNumLayers { get { return NotOpen<uint>(); } }
        public uint MediaCurReadSpeed { get { return NotOpen<uint>(); } set { NotOpen<uint>(); } }
        public uint MediaCurWriteSpeed { get { return NotOpen<uint>(); } set { NotOpen<uint>(); } }

        /// <summary>No device opens here, so none has a state to read.</summary>
        private static T NotOpen<T>()
        {
            throw new InvalidOperationException("No drive is open.");
        }

        public int TrayControl(TrayCtrl control)
        {
            return StorageError.DeviceError;
        }

        public int ExclusiveAccess(ExclusiveAccessType type, string applicationName, out string diagnostic)
        {
            diagnostic = "No optical drive";
            return StorageError.DeviceError;
        }

        public int SetMediaObjectProperty(MediaProp_Type type, uint value)
        {
            return StorageError.DeviceError;
        }

        public object GetMediaObjectProperty(MediaProp_Type type, uint reserved)
        {
            return NotOpen<object>();
        }

        public object GetMediaObjectProperty(MediaProp_Type type, uint reserved, object value)
        {
            return GetMediaObjectProperty(type, reserved);
        }

        public int GetErrorSense(uint reserved, out Error error)
        {
            error = new Error();
            return StorageError.DeviceError;
        }

        public int EraseMedia(EraseType type, Callback callback, IntPtr callerUse)
        {
            return StorageError.DeviceError;
        }

        public int Copy(uint formatType, uint flags, uint reserved, uint count, Device[] devices, Callback callback, IntPtr callerUse)
        {
            return StorageError.DeviceError;
        }
    }
}
