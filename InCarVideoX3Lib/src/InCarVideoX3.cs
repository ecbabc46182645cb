namespace InCarVideoX3Lib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface of the X3 player control: its dispatch interface and its events under
    /// one name, created as InCarVideoX3Class.
    /// </summary>
    [ComImport, Guid("2D304C1A-703B-4F38-9537-39BE23410B15"), CoClass(typeof(InCarVideoX3Class))]
    public interface InCarVideoX3 : _DInCarVideoX3, _DInCarVideoX3Events_Event
    {
    }
}
