/*
 * Entries are added and deleted by path but read back by folder and index, with GetEntryCount
 * giving the count for that folder. Each ROMEntry reports Path, ROMPath, Size and whether it is a
 * folder.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ROMData
    {
        void AddEntry(String path, String folder);
        Int32 GetEntryCount(String folder);
        ROMEntry GetEntry(String folder, Int32 index);
        void DeleteEntry(String path);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ROMEntry
    {
        String Path { get; }
        String ROMPath { get; }
        UInt64 Size { get; }
        bool Folder { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
}
