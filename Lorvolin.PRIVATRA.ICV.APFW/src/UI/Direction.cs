/*
 * Direction in which a view parameter is passed: in, out or both.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// ビューパラメタの受け渡し方向
    /// </summary>
    public enum Direction
    {
        In,
        Out,
        Both,
    }
}
