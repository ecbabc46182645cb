/*
 * Imports a COM reference clock that reports the current time and takes one-shot or periodic
 * advise requests, each signalling a handle the caller supplies.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [ComVisible(true)]
    [ComImport,
    InterfaceType( ComInterfaceType.InterfaceIsIUnknown),
    Guid("56a86897-0ad4-11ce-b03a-0020af0ba770")]
    public interface IReferenceClock
    {
        //IReferenceClock
        [PreserveSig] int GetTime(out long pTime);

        /// <summary>
        /// The cookie returned in pdwAdviseCookie identifies this request and is the value to pass
        /// to Unadvise.
        /// </summary>
        [PreserveSig] int AdviseTime(long baseTime, 
                                        long streamTime,
                                        IntPtr hEvent,
                                        out int pdwAdviseCookie);

        [PreserveSig] int AdvisePeriodic(long startTime, 
                                            long periodTime, 
                                            IntPtr hSemaphore, 
                                            out int pdwAdviseCookie);

        [PreserveSig] int Unadvise(int dwAdviseCookie);
    }
}
