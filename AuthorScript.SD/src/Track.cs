/*
 * Track of one Track.Type in a movie or slideshow, built from appended segments. Subtitles are
 * inserted at a start Time for a duration, and the track has a subtitle display mode and a 16-bit
 * language code.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Track
    {
        enum DisplayMode
        {
            DisplayMode_4x3 = 1,
            DisplayMode_PanScan = 2,
            DisplayMode_Letterbox = 3,
            DisplayMode_Wide = 4,
        }

        enum Type
        {
            /// <summary>
            /// No Type or DisplayMode member is 0, so the default value of either enum names no
            /// member.
            /// </summary>
            Unknown = 4,
            Video = 3,
            Subpicture = 2,
            Audio = 1,
        }

        void Delete();
        void AppendSegment(Segment segment);

        void InsertSubtitle(Layout layout, string text, Time start, Time duration, [MarshalAs(UnmanagedType.U1)] bool forceDisplay);

        TextData GetTextData(ushort code, TextData.Charset charset);
        void SetSubtitleDisplayMode(DisplayMode displaymode);

        Type TrackType { get; }
        Time Duration { get; set; }
        UInt16 LanguageCode { get; set; }
    }
}
