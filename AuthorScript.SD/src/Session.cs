/*
 * Returned by Project.ImportMedia, it gives the imported file path and its StreamCollection, and
 * can be removed with Delete.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Session
    {
        void Delete();

        StreamCollection Streams { get; }
        String File { get; }
    }
}
