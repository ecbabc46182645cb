/*
 * Media stream, as listed by a Session, described by kind, duration, metadata and a Legal flag. It
 * can be cut into a Segment either whole or from a start Time for a duration.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Stream
    {
        enum Type
        {
            Audio = 0,
            Highlight = 1,
            MotionVideo = 2,
            StillVideo = 3,
            Subpicture = 4,
            Unknown = 5,
            // Names the DVDConverters use.
            Video = MotionVideo,
            VideoOnly = MotionVideo,
            AudioOnly = Audio,
        }

        Segment GetStreamSegment();
        Segment GetStreamSegment(Time start, Time duration);

        Type StreamType { get; }
        Time Duration { get; }
        Metadata Metadata { get; }
        bool Legal { [return: MarshalAs(UnmanagedType.U1)] get; }
        Video Video { get; set; }
        Audio Audio { get; set; }
    }
}
