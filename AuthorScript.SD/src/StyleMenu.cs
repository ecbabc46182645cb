/*
 * Program subtype for a menu built on a Style. LinkProgram returns a StyleButton for the program
 * it is given. The menu also holds a title, a background stream, an audio track, a MotionDuration,
 * and one-byte flags for motion background and thumbnails.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface StyleMenu : Program
    {
        StyleButton LinkProgram(Program program);
        void SetBackground(Stream stream);
        void Delete();

        StyleButtonCollection Buttons { get; }
        Track AudioTrack { get; }
        String Title { get; set; }
        Style Style { get; set; }
        Time MotionDuration { get; set; }
        bool MotionBackground { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        bool MotionThumbnails { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
