/*
 * Named group of styles, loaded through Project.LoadStylesets or installed from a file.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Styleset
    {
        void Install(String file);

        StyleCollection Styles { get; }
        String Name { get; }
    }
}
