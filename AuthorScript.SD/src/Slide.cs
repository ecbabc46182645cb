/*
 * Program subtype that Slideshow.AppendSlide returns for a Stream, with a settable Duration.
 */
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Slide : Program
    {
        void Delete();

        Time Duration { get; set; }
    }
}
