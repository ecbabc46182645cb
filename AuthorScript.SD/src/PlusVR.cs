/*
 * Dispatch interface for a recordable volume, obtained from Device.CreatePlusVR or
 * Device.OpenPlusVR. Callers prepare, start, stop and finish recordings, feed raw data through
 * Write, name the disc and volume, and close it with a Close choice. The interface itself enforces
 * no order among these calls, and Error and ErrorMessage expose failures.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PlusVR
    {
        enum Charset
        {
            Charset_Shift_JIS_Kanji = 18,
            Charset_ISCII = 49,
            Charset_8859_16 = 47,
            Charset_8859_15 = 46,
            Charset_8859_14 = 45,
            Charset_8859_13 = 44,
            Charset_8859_12 = 43,
            Charset_8859_11 = 42,
            Charset_8859_10 = 41,
            Charset_8859_9 = 40,
            Charset_8859_8 = 39,
            Charset_8859_7 = 38,
            Charset_8859_6 = 37,
            Charset_8859_5 = 36,
            Charset_8859_4 = 35,
            Charset_8859_3 = 34,
            Charset_8859_2 = 33,
            Charset_Big5 = 21,
            Charset_ChineseGB = 20,
            Charset_KSC_5601 = 19,
            /// <summary>
            /// Charset values are not contiguous, and Charset_None is 0, the default of an unset
            /// field.
            /// </summary>
            Charset_None = 0,
        }

        enum Close
        {
            Cancel = 1,
            Update = 2,
            Finalize = 3,
        }

        enum Override
        {
            Override_2ChDisabled = 4097,
            Override_2ChDualMono = 4098,
            Override_2ChStereo = 4099,
        }

        void PrepareRecording(VideoVR video, AudioVR audio);
        void PrepareRecording(VideoVR video);
        void FinishRecording();
        void StartRecording();

        Int32 StopRecording();

        void CloseVolume(Close closevr);
        void SetProgressHandler(ProgressHandler handler);
        void UpdateVolume();
        /// <summary>
        /// Write reads the given number of bytes from unmanaged memory at buffer. A managed array
        /// must stay pinned for the call, and the Int32 count caps one call at int.MaxValue bytes.
        /// </summary>
        void Write(IntPtr buffer, Int32 bytes);
        void SetStreamOverride(PlusVR.Override overrideVR);
        void SetMenuStyle(Style style);

        bool DiscFinalized { [return: MarshalAs(UnmanagedType.U1)] get; }
        Int32 Error { get; }
        String ErrorMessage { get; }
        TextVR DiscName { get; set; }
        ulong FreeSpace { get; }
        Project.TV TVSystem { get; }
        String VolumeName { get; set; }
        RecordingCollection Recordings { get; }
    }
}
