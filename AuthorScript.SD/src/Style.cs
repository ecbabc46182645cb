/*
 * Named style taken by StyleMenu, Project.CreateStyleMenu and PlusVR.SetMenuStyle.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Style
    {
        String Name { get; }
    }
}
