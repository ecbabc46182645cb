/*
 * Pairs calls that attach and detach a change handler, taking no arguments.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// システムイベント切替連携インターフェース
    /// </summary>
    public interface ISystemEventsSwitchingLinkage
    {
        void Add_SESLChangedHandler();

        void Remove_SESLChangedHandler();
    }
}
