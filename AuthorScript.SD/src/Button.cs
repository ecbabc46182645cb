/*
 * Dispatch interface for a button whose Number, Rect and Name are read-only. The caller sets its
 * neighbours, color group, link target, thumbnail and AutoActivate flag, and attaches outro video
 * and audio segments.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Button
    {
        void Delete();
        void SetOutro(Segment video, Segment audio);
        void SetThumbnailOffset(Time offset, [MarshalAs(UnmanagedType.U1)] bool brightestFrame);

        /// <summary>
        /// The neighbour properties are Byte, the same type as Number.
        /// </summary>
        Byte AdjacentUp { get; set; }
        Byte AdjacentDown { get; set; }
        Byte AdjacentLeft { get; set; }
        Byte AdjacentRight { get; set; }
        Byte ColorGroup { get; set; }

        Program Link { get; set; }

        Byte Number { get; }
        Rectangle Rect { get; }
        Rectangle Thumbnail { get; set; }
        string Name { get; }

        bool AutoActivate { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
