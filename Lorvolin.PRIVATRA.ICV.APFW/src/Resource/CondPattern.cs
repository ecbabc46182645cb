/*
 * Lists five match patterns for search conditions.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Resource
{
    /// <summary>
    /// 検索条件の一致パターン
    /// </summary>
    public enum CondPattern
    {
        NONE,
        MATCH,
        FORMATCH,
        BACKMATCH,
        PARTMATCH,
    }
}
