/*
 * Six Program-valued link slots, reached through the Remote property of Project, Movie or
 * Slideshow; each is read and assigned as a Program.
 */
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Remote
    {
        Program TitleLink { get; set; }
        Program RootLink { get; set; }
        Program ChapterLink { get; set; }
        Program AudioLink { get; set; }
        Program SubtitleLink { get; set; }
        Program AngleLink { get; set; }
    }
}
