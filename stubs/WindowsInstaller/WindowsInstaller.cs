// Stand-in for the Windows Installer automation interface (COM "WindowsInstaller", msi.dll)
// with which the server writes the FE authentication file into the FE installer (.msi). There
// is no Windows Installer here: records work in memory, and opening an installer database
// fails as it does on a machine without the service.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    public enum MsiOpenDatabaseMode
    {
        msiOpenDatabaseModeReadOnly = 0,
        msiOpenDatabaseModeTransact = 1,
        msiOpenDatabaseModeDirect = 2,
        msiOpenDatabaseModeCreate = 3,
    }

    /// <summary>The installer object; new Installer() makes an InstallerClass, as COM interop does.</summary>
    [ComImport, Guid("000C1090-0000-0000-C000-000000000046"), CoClass(typeof(InstallerClass))]
    public interface Installer
    {
        Database OpenDatabase(string path, MsiOpenDatabaseMode mode);
        Record CreateRecord(int count);
    }

    public class InstallerClass : Installer
    {
        public Database OpenDatabase(string path, MsiOpenDatabaseMode mode)
        {
            throw new COMException("Windows Installer is not available");
        }

        public Record CreateRecord(int count)
        {
            return new Record(count);
        }
    }

    /// <summary>A record of string fields, numbered from 1.</summary>
    public class Record
    {
        private readonly string[] fields;

        public Record(int count)
        {
            fields = new string[count + 1];
        }

        public void set_StringData(int field, string value)
        {
            fields[field] = value;
        }

        public string get_StringData(int field)
        {
            return fields[field] ?? string.Empty;
        }
    }

    public class Database
    {
        public View OpenView(string sql)
        {
            throw new COMException("Windows Installer is not available");
        }

        public void Commit()
        {
            throw new COMException("Windows Installer is not available");
        }
    }

    public class View
    {
        public void Execute(Record param)
        {
            throw new COMException("Windows Installer is not available");
        }

        public Record Fetch()
        {
            return null;
        }

        public void Close()
        {
        }
    }
}
