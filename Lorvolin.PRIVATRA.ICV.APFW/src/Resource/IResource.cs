/*
 * Looks up resources by ID: strings, optionally with a fallback, or a value of a given DataKind.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Resource
{
    /// <summary>
    /// リソースの取得IF
    /// </summary>
    public interface IResource
    {
        string GetString(string resID);
        string GetString(string resID, string defString);
        object GetValue(string resID, DataKind kind);
    }
}
