namespace InCarVideoXSLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface of the XS player control: its dispatch interface and its events under
    /// one name, created as InCarVideoXSClass.
    /// </summary>
    [ComImport, Guid("64522FFE-FA44-48EA-804F-D732D8371D88"), CoClass(typeof(InCarVideoXSClass))]
    public interface InCarVideoXS : _DInCarVideoXS, _DInCarVideoXSEvents_Event
    {
    }
}
