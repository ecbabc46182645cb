/*
 * Defines the hooks Navigator calls to create, show, hide and dispose views, plus BeginInvoke for
 * queued notifications. Navigator casts the result of ModalViewCreate to Window, so an
 * implementation must return one.
 */
using System;
using System.Windows.Controls;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// Navigatorが表示するビューの作成・表示を行うIF
    /// </summary>
    public interface IViewProvider
    {
        bool IsAsync { get; }
        ContentControl Parent { get; set; }
        void BeginInvoke(Delegate method, params object[] args);
        object ViewCreate(Type type, object viewId);
        object ModalViewCreate(Type type, object viewId);
        void ViewActive(object view, object viewId);
        void ViewDeactive(object view);
        void ViewDispose(object view);
    }
}
