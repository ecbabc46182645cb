/*
 * Imports the COM IPersist interface so an object's class identifier can be read, with the HRESULT
 * returned as an int.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [ComVisible(true)]
    [ComImport,
    InterfaceType( ComInterfaceType.InterfaceIsIUnknown),
    Guid("0000010c-0000-0000-C000-000000000046")]
    public interface IPersist
    {
        [PreserveSig] int GetClassID(out Guid pClassID);
    }
}
