/*
 * Program subtype that Movie.AddChapter returns, with a read-only Time and its own Metadata.
 */
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Chapter : Program
    {
        void Delete();

        Time Time { get; }
        Metadata Metadata { get; }
    }
}
