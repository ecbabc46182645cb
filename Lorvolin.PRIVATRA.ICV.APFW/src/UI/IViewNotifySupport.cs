/*
 * Implemented by views that receive Navigator notifications with their event arguments.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// Navigatorからのメッセージ(Notify)を受け取るIF
    /// </summary>
    public interface IViewNotifySupport
    {
        void OnViewNotify(Navigator sender, ViewNotifyEventArgs args);
    }
}
