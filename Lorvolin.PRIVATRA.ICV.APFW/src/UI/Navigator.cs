/*
 * Maps view IDs to view types and keeps the view instances it has created, so switching back to an
 * ID reuses the live instance instead of building a new one. Creation, activation, deactivation
 * and disposal all go to the IViewProvider passed to the constructor. Views that implement
 * IViewEventSupport or IViewNotifySupport get open, activate, close and message callbacks. An ID
 * must be registered with AddView first; otherwise Forward, Create and the dialog methods return
 * false or null. Window views leave the instance map and are disposed when their Closed event
 * fires.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// ビューIDとビュークラスを対応付け、ビューの作成・切り替え・メッセージ通知を行う
    /// </summary>
    public class Navigator
    {
        /// <summary>
        /// Only IDs present here can be created or shown by Forward, Create and showDialog.
        /// </summary>
        private readonly Dictionary<object, Type> mapIdToViewType = new Dictionary<object, Type>();
        /// <summary>
        /// Live instances by ID. Create and showDialog overwrite the entry for their ID, and
        /// viewClosed removes an entry only while the closing instance is still the one registered.
        /// </summary>
        private readonly Dictionary<object, object> mapIdToView = new Dictionary<object, object>();
        /// <summary>
        /// The view last activated by Forward, with its ID; dialogs never become current. Both are
        /// cleared when that view closes.
        /// </summary>
        private object currentViewId = null;
        private object currentView = null;

        /// <summary>
        /// 表示の切り替え前に発行される
        /// </summary>
        public event EventHandler<ViewChangeEventArgs> Changing;

        public Navigator(IViewProvider provider)
        {
            this.IViewProvider = provider;
        }

        public IViewProvider IViewProvider { get; private set; }

        /// <summary>
        /// Returns the live dictionary itself, so callers can read or change registrations
        /// directly.
        /// </summary>
        public Dictionary<object, Type> MapIdToViewType
        {
            get { return this.mapIdToViewType; }
        }

        public void AddView(object viewId, Type type)
        {
            // Uses indexer assignment, so registering an ID again replaces its type instead of
            // throwing.
            this.mapIdToViewType[viewId] = type;
        }

        /// <summary>
        /// 指定したビューを表示し、それまでのビューを非表示にする
        /// </summary>
        public bool Forward(object viewId, params object[] parameters)
        {
            if (viewId == null || !this.mapIdToViewType.ContainsKey(viewId))
            {
                return false;
            }
            // Built before any state changes, so Changing handlers and OnViewActived see the view
            // being left as the previous one.
            ViewChangeEventArgs args = new ViewChangeEventArgs(viewId, this.currentViewId, this.currentView, parameters);
            if (Changing != null)
            {
                Changing(this, args);
            }

            object view;
            // A view already created for this ID is reused, and Create runs only on the first
            // Forward or after the view has closed. Example: Forward("A"), Forward("B"),
            // Forward("A") creates A once and B once, and A is deactivated once.
            if (!this.mapIdToView.TryGetValue(viewId, out view))
            {
                view = Create(viewId, parameters);
            }
            // Forwarding to the view already shown skips ViewDeactive, so the provider only gets
            // ViewActive again.
            if (this.currentView != null && !ReferenceEquals(this.currentView, view))
            {
                this.IViewProvider.ViewDeactive(this.currentView);
            }
            this.IViewProvider.ViewActive(view, viewId);
            this.currentViewId = viewId;
            this.currentView = view;
            if (view is IViewEventSupport)
            {
                ((IViewEventSupport)view).OnViewActived(args);
            }
            return true;
        }

        /// <summary>
        /// 指定したビューを作成する(表示はしない)
        /// </summary>
        public object Create(object viewId, params object[] parameters)
        {
            if (viewId == null || !this.mapIdToViewType.ContainsKey(viewId))
            {
                return null;
            }
            // The provider builds the instance, and the result is stored under the ID even when it
            // is null.
            object view = this.IViewProvider.ViewCreate(this.mapIdToViewType[viewId], viewId);
            this.mapIdToView[viewId] = view;
            // Only Window views get the Closed hook, so other kinds of view stay in the map until
            // their entry is overwritten.
            if (view is Window)
            {
                ((Window)view).Closed += (s, e) => viewClosed(viewId, s);
            }
            // OnViewOpen gets the currently shown view as the previous view, because Create does
            // not change currentView.
            if (view is IViewEventSupport)
            {
                ((IViewEventSupport)view).OnViewOpen(new ViewChangeEventArgs(viewId, this.currentViewId, this.currentView, parameters));
            }
            return view;
        }

        /// <summary>
        /// 指定したビューが表示中かどうか
        /// </summary>
        public bool IsVisible(object viewId)
        {
            object view;
            if (viewId == null || !this.mapIdToView.TryGetValue(viewId, out view))
            {
                return false;
            }
            // A view that is not a UIElement counts as not visible, and so does a registered ID
            // that was never created.
            UIElement element = view as UIElement;
            return (element != null) && element.Visibility == Visibility.Visible;
        }

        /// <summary>
        /// 指定したビューへメッセージを非同期で通知する
        /// </summary>
        public bool Notify(object viewId, object msg, params object[] parameters)
        {
            IViewNotifySupport target = getNotifyTarget(viewId);
            if (target == null)
            {
                return false;
            }
            ViewNotifyEventArgs args = new ViewNotifyEventArgs(msg, parameters);
            // The handler is queued through the provider and this returns true at once, before it
            // runs; true only means that a target exists.
            this.IViewProvider.BeginInvoke(new Action(() => target.OnViewNotify(this, args)));
            return true;
        }

        /// <summary>
        /// 指定したビューへメッセージを同期で通知する
        /// </summary>
        public bool NotifySync(object viewId, object msg, params object[] parameters)
        {
            IViewNotifySupport target = getNotifyTarget(viewId);
            if (target == null)
            {
                return false;
            }
            ViewNotifyEventArgs args = new ViewNotifyEventArgs(msg, parameters);
            DispatcherObject dispObj = target as DispatcherObject;
            // A DispatcherObject target reached off its own thread is called through
            // Dispatcher.Invoke, which blocks until the handler returns. Any other target is
            // called on the caller's thread.
            if (dispObj != null && !dispObj.CheckAccess())
            {
                dispObj.Dispatcher.Invoke(new Action(() => target.OnViewNotify(this, args)));
            }
            else
            {
                target.OnViewNotify(this, args);
            }
            return true;
        }

        /// <summary>
        /// 指定したウィンドウをモーダルで表示する(オーナーはアクティブなウィンドウ)
        /// </summary>
        public bool ShowModalDialog(object windowKey, bool isSync, params object[] parameters)
        {
            return showDialog(windowKey, isSync, true, parameters);
        }

        /// <summary>
        /// 指定したウィンドウを表示する
        /// </summary>
        public bool ShowDialog(object windowKey, bool isSync, bool isOwnerCurrentWindow, params object[] parameters)
        {
            return showDialog(windowKey, isSync, isOwnerCurrentWindow, parameters);
        }

        private bool showDialog(object windowKey, bool isSync, bool isOwnerCurrentWindow, object[] parameters)
        {
            if (windowKey == null || !this.mapIdToViewType.ContainsKey(windowKey))
            {
                return false;
            }
            // The cast throws InvalidCastException if the provider returns something that is not a
            // Window.
            Window dialog = (Window)this.IViewProvider.ModalViewCreate(this.mapIdToViewType[windowKey], windowKey);
            this.mapIdToView[windowKey] = dialog;
            // The dialog is registered and hooked before it is shown, so closing it removes the
            // entry and disposes it, modal or not.
            dialog.Closed += (s, e) => viewClosed(windowKey, s);
            if (isOwnerCurrentWindow && Application.Current != null)
            {
                Window owner = null;
                // The last active window other than the dialog becomes the owner. When none is
                // active, the main window is used unless it is the dialog itself.
                foreach (Window w in Application.Current.Windows)
                {
                    if (w.IsActive && !ReferenceEquals(w, dialog))
                    {
                        owner = w;
                    }
                }
                if (owner == null && !ReferenceEquals(Application.Current.MainWindow, dialog))
                {
                    owner = Application.Current.MainWindow;
                }
                // The owner is set only when that window is loaded, so an owner that has not been
                // shown yet leaves the dialog without one.
                if (owner != null && owner.IsLoaded)
                {
                    dialog.Owner = owner;
                }
            }
            if (dialog is IViewEventSupport)
            {
                ((IViewEventSupport)dialog).OnViewOpen(new ViewChangeEventArgs(windowKey, this.currentViewId, this.currentView, parameters));
            }
            if (isSync)
            {
                // ShowDialog blocks until the window closes and returns bool?. Only an explicit
                // true gives true; false or null give false.
                return dialog.ShowDialog() == true;
            }
            // Modeless path: returns true as soon as the window is shown, without waiting for its
            // result.
            dialog.Show();
            return true;
        }

        private IViewNotifySupport getNotifyTarget(object viewId)
        {
            object view;
            if (viewId == null || !this.mapIdToView.TryGetValue(viewId, out view))
            {
                return null;
            }
            // A view without IViewNotifySupport counts as no target, so Notify and NotifySync
            // return false for it.
            return view as IViewNotifySupport;
        }

        private void viewClosed(object viewId, object view)
        {
            object registered;
            // The reference check keeps a newer instance registered under the same ID when an
            // older one closes.
            if (this.mapIdToView.TryGetValue(viewId, out registered) && ReferenceEquals(registered, view))
            {
                this.mapIdToView.Remove(viewId);
                if (ReferenceEquals(this.currentView, view))
                {
                    this.currentView = null;
                    this.currentViewId = null;
                }
            }
            // OnViewClose and ViewDispose run for every closed window, whether or not it was still
            // registered.
            if (view is IViewEventSupport)
            {
                ((IViewEventSupport)view).OnViewClose();
            }
            this.IViewProvider.ViewDispose(view);
        }
    }
}
