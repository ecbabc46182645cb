using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    /// <summary>
    /// A span of a stream, taken with Stream.GetStreamSegment and appended to tracks.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Segment
    {
    }
}
