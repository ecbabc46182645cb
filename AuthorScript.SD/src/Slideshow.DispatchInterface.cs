/*
 * Program subtype that holds slides appended from streams. It has its own audio and subpicture
 * track collections, a color table indexed by Byte, a Duration, a PostLink and a Remote.
 * CreateTrack adds tracks of a Track.Type.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Slideshow : Program
    {
        Track CreateTrack(Track.Type type);
        void Delete();
        Slide AppendSlide(Stream stream);
        void SetColor(Byte index, Color color);
        Color GetColor(Byte index);

        Time Duration { get; set; }
        Program PostLink { get; set; }
        Remote Remote { get; }
        SlideCollection Slides { get; }
        AudioTrackCollection AudioTracks { get; }
        SubpictureTrackCollection SubpictureTracks { get; }
    }
}
