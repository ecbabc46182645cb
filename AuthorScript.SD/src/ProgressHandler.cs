/*
 * Callback the caller implements and passes to the SetProgressHandler of Project, Device or
 * PlusVR; OnProgress returns its bool as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ProgressHandler
    {
        [return: MarshalAs(UnmanagedType.U1)] bool OnProgress(double progress, int step, int count, string message);
        void OnUserData(IntPtr userdata);
    }
}
