/*
 * Implemented by views that react when Navigator opens, activates or closes them.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// Navigatorからビューの表示・アクティブ・クローズを受け取るIF
    /// </summary>
    public interface IViewEventSupport
    {
        void OnViewOpen(ViewChangeEventArgs args);
        void OnViewActived(ViewChangeEventArgs args);
        void OnViewClose();
    }
}
