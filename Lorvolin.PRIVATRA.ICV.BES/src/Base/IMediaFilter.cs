/*
 * Lets managed code stop, pause, run and query the state of an unmanaged filter and set or read
 * its reference clock through COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Methods of an IUnknown-based interface map to vtable slots in declaration order, so
    /// GetClassID must stay first.
    /// </summary>
    [ComVisible(true)]
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("56a86899-0ad4-11ce-b03a-0020af0ba770")]

    public interface IMediaFilter
    {
        //IPersist
        [PreserveSig] int GetClassID(out Guid pClassID);

        //IMediaFilter 
        [PreserveSig] new int Stop();
        [PreserveSig] new int Pause();
        [PreserveSig] new int Run(long tStart);
        [PreserveSig] new int GetState(int dwMilliSecsTimeout, out int filtState);
        [PreserveSig] new int SetSyncSource([In] IReferenceClock pClock);
        [PreserveSig] new int GetSyncSource(out IReferenceClock pClock);
    }
}
