/*
 * Typed name/value store attached to programs, chapters and streams, plus the date and time
 * interfaces it reads and writes. Each value kind has a Get that takes a name and a search flag,
 * and a Set that takes a name and a value. The Time, Date and TimeDate properties return objects
 * of the three structured types.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Metadata
    {
        [return: MarshalAs(UnmanagedType.U1)] bool GetBool(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetBool(string name, [MarshalAs(UnmanagedType.U1)] bool value);

        MetadataDate GetDate(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetDate(string name, MetadataDate value);

        double GetFloat(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetFloat(string name, double value);

        int GetInteger(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetInteger(string name, int value);

        string GetString(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetString(string name, string value);

        /// <summary>
        /// Stringset values travel as one plain string in both directions.
        /// </summary>
        string GetStringset(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetStringset(string name, string value);

        MetadataTime GetTime(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetTime(string name, MetadataTime value);

        MetadataTimeDate GetTimeDate(string name, [MarshalAs(UnmanagedType.U1)] bool search);
        void SetTimeDate(string name, MetadataTimeDate value);

        MetadataTime Time { get; }
        MetadataDate Date { get; }
        MetadataTimeDate TimeDate { get; }

    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MetadataDate
    {
        /// <summary>
        /// Year is a signed 16-bit value, so it holds at most 32767; Month and Day are bytes, and
        /// this interface puts no range on them.
        /// </summary>
        Int16 Year { get; set; }
        Byte Month { get; set; }
        Byte Day { get; set; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MetadataTime
    {
        Byte Hour { get; set; }
        Byte Minute { get; set; }
        Byte Second { get; set; }
        Byte Ticks { get; set; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MetadataTimeDate
    {
        /// <summary>
        /// TimeDate repeats the four time fields and three date fields above rather than deriving
        /// from those interfaces.
        /// </summary>
        Byte Hour { get; set; }
        Byte Minute { get; set; }
        Byte Second { get; set; }
        Byte Ticks { get; set; }
        Int16 Year { get; set; }
        Byte Month { get; set; }
        Byte Day { get; set; }
        /// <summary>
        /// Both GMT offset fields are unsigned bytes and carry no sign of their own; West is a
        /// separate flag beside them.
        /// </summary>
        Byte HoursLaterThanGMT { get; set; }
        Byte MinutesLaterThanGMT { get; set; }
        bool West { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        bool Dst { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
