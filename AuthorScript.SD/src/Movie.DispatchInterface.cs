/*
 * Program subtype for a movie. It owns its chapters, one video track, and audio and subpicture
 * track collections. It creates chapters at a Time, further tracks of a Track.Type, and text data
 * for a code and Charset.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Movie : Program
    {
        Chapter AddChapter(Time time);
        void AddSeamyBreak([MarshalAs(UnmanagedType.U1)] bool addChapter);
        void SetLine21Data(String firstField, String secondField);

        TextData GetTextData(UInt16 code, AuthorScript.SD.TextData.Charset charset);

        void Delete();

        Track CreateTrack(Track.Type type);
        /// <summary>
        /// The Byte index limits the color table to slots 0 through 255.
        /// </summary>
        void SetColor(Byte index, Color color);
        Color GetColor(Byte index);

        ChapterCollection Chapters { get; }

        Track VideoTrack { get; }
        AudioTrackCollection AudioTracks { get; }
        SubpictureTrackCollection SubpictureTracks { get; }

        Time Duration { get; }

        Program PostLink { get; set; }

        Remote Remote { get; }
    }
}
