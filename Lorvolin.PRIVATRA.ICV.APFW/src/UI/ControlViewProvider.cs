/*
 * Places views into a parent window's ContentControl and takes them out again, through the
 * IViewProvider interface. Creation instantiates the view type and, when the type's first
 * ViewModelAttribute names a key in NavigatorManager.viewModelDict, attaches a new view model as
 * DataContext. Activation adds the control to the panel named by a matching ChildViewAttribute and
 * shows it, while deactivation hides it and detaches it from those panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// コントロールに表示されるビューの管理
    /// </summary>
    public class ControlViewProvider : IViewProvider
    {
        /// <summary>
        /// 親ウィンドウのContentControl
        /// </summary>
        private ContentControl parent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親ウィンドウのContentControl</param>
        public ControlViewProvider(ContentControl parent)
        {
            this.parent = parent;
        }
        /// <summary>
        /// Viewの非同期表示ができるかどうか
        /// </summary>
        public virtual bool IsAsync
        {
            get { return true; }
        }

        /// <summary>
        /// ビューを表示するパネル
        /// </summary>
        public ContentControl Parent
        {
            set
            {
                // The parent can be assigned only while it is still null; once set, later
                // assignments are ignored.
                if (this.parent == null)
                {
                    this.parent = value;
                }
            }
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// 関数を非同期処理する
        /// </summary>
        /// <param name="method">関数名</param>
        /// <param name="args">関数のパラメタ</param>
        public void BeginInvoke(Delegate method, params object[] args)
        {
            // Queues the delegate on the dispatcher that owns the parent so it runs on that
            // control's thread; without a parent, the application's dispatcher is used.
            if (this.parent != null)
            {
                this.parent.Dispatcher.BeginInvoke(method, args);
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(method, args);
            }
        }
        /// <summary>
        /// ビューを作成する
        /// </summary>
        /// <param name="type">Viewのクラス名</param>
        /// <param name="viewId">ViewID</param>
        /// <returns></returns>
        public object ViewCreate(Type type, object viewId)
        {
            // The view type needs a public parameterless constructor and must derive from Control,
            // or the creation or the cast throws.
            Control view = (Control)Activator.CreateInstance(type);
            ViewModelAttribute[] attrs = Attribute.GetCustomAttributes(type, typeof(ViewModelAttribute)) as ViewModelAttribute[];
            // Only the first ViewModelAttribute is read; its Class value is the key into
            // NavigatorManager.viewModelDict, and when the key is absent no DataContext is set
            // here.
            if (attrs != null && attrs.Length > 0)
            {
                if (NavigatorManager.viewModelDict.ContainsKey(attrs[0].Class as String)){
                    view.DataContext = Activator.CreateInstance(NavigatorManager.viewModelDict[attrs[0].Class]);
                }
            }
            return view;
        }
        /// <summary>
        /// Modalウィンドウを作成する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="viewId"></param>
        /// <returns></returns>
        public object ModalViewCreate(Type type, object viewId)
        {
            Window view = (Window)Activator.CreateInstance(type);
            ViewModelAttribute[] attrs = Attribute.GetCustomAttributes(type, typeof(ViewModelAttribute)) as ViewModelAttribute[];
            if (attrs != null && attrs.Length > 0)
            {
                if (NavigatorManager.viewModelDict.ContainsKey(attrs[0].Class as String))
                {
                    view.DataContext = Activator.CreateInstance(NavigatorManager.viewModelDict[attrs[0].Class]);
                }
            }
            // Modal windows open centred over their owner window.
            view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            return view;
        }
        /// <summary>
        /// ビューをアクティブにする
        /// </summary>
        /// <param name="view"></param>
        /// <param name="viewId"></param>
        public void ViewActive(object view, object viewId)
        {
            Control control = (Control)view;

            if (this.parent != null)
            {
                // Placement is attempted only when a parent exists; without one the control is
                // just made visible and focused.
                ChildViewAttribute[] attrs = Attribute.GetCustomAttributes(view.GetType(), typeof(ChildViewAttribute)) as ChildViewAttribute[];
                foreach (var attr in attrs)
                {
                    // The first attribute whose DisplayKey equals viewId and whose WindowKey names
                    // an element in the parent decides the target panel, found by PositionKey; the
                    // loop stops after that attribute even if the Add throws.
                    if (attr.DisplayKey.Equals(viewId) && this.parent.FindName(attr.WindowKey as String) != null)
                    {
                        try
                        {
                            (this.parent.FindName(attr.PositionKey as String) as Panel).Children.Add(view as UIElement);
                        }
                        catch
                        {
                            // 指定したViewがない場合、Add失敗になるが、データバインドエラーが起こる以外問題なし
                        }
                        break;
                    }
                }
            }

            // Shown and focused whether or not a panel was found.
            control.Visibility = Visibility.Visible;
            control.Focus();
        }
        /// <summary>
        /// ビューを非アクティブにする
        /// </summary>
        /// <param name="view"></param>
        public void ViewDeactive(object view)
        {
            Control control = (Control)view;
            // Hidden rather than Collapsed, so the control keeps its layout space while it is
            // still attached.
            control.Visibility = Visibility.Hidden;

            if (this.parent != null)
            {
                ChildViewAttribute[] attrs = Attribute.GetCustomAttributes(view.GetType(), typeof(ChildViewAttribute)) as ChildViewAttribute[];
                // Unlike activation, every ChildViewAttribute is tried, removing the view from
                // each panel its PositionKey names in the parent; names that resolve to no Panel
                // are skipped.
                foreach (var attr in attrs)
                {
                    Panel panel = this.parent.FindName(attr.PositionKey as String) as Panel;
                    if (panel != null)
                    {
                        panel.Children.Remove(view as Control);
                    }
                }
            }
        }
        /// <summary>
        /// ビューを破棄する
        /// </summary>
        /// <param name="view"></param>
        public void ViewDispose(object view)
        {
        }
    }
}
