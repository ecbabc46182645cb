/*
 * Base dispatch interface for Chapter, Movie, Slide, Slideshow and StyleMenu. It gives each a
 * kind, metadata, a PostLink target and a one-byte equality test against another program.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Program
    {
        enum Type
        {
            /// <summary>
            /// Values run 0 through 9 without gaps, so Chapter, at 0, is also the default of an
            /// unset Type.
            /// </summary>
            Chapter = 0,
            Menu = 1,
            Movie = 2,
            Null = 3,
            Playlist = 4,
            Slide = 5,
            Slideshow = 6,
            Stylemenu = 7,
            VideoSlideshow = 8,
            Unknown = 9,
        }

        [return: MarshalAs(UnmanagedType.U1)] bool Compare(Program program);

        Type ProgramType { get; }
        /// <summary>
        /// PostLink names what plays after this program ends.
        /// </summary>
        Program PostLink { get; set; }
        Metadata Metadata { get; }
    }
}
