/*
 * Defines the event-argument types of the view framework. ViewChangeEventArgs carries the id of
 * the view being entered, the id and instance of the view being left, and the caller's parameters;
 * NavigatorManager's Changing handlers receive it. ViewExitEventArgs carries no data.
 * ViewNotifyEventArgs carries a message and its parameters and is passed to
 * WindowViewBase.OnViewNotify.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System;

    /// <summary>
    /// ViewProvider的进入的View的事件参数。
    /// </summary>
    public class ViewChangeEventArgs : EventArgs
    {
        private readonly object viewId;
        private readonly object previousViewId;
        private readonly object previousView;
        /// <summary>
        /// The array is stored as passed, without copying, so the caller and the handler share it.
        /// It can be null when an overload forwarded a null params array.
        /// </summary>
        private readonly object[] parameters;

        public object ViewId
        {
            get { return this.viewId; }
        }

        public object PreviousViewId
        {
            get { return this.previousViewId; }
        }

        public object PreviousView
        {
            get { return this.previousView; }
        }

        public object[] Parameters
        {
            get { return this.parameters; }
        }

        public ViewChangeEventArgs(object viewId, object previousViewId, object previousView, object[] parameters)
        {
            this.viewId = viewId;
            this.previousViewId = previousViewId;
            this.previousView = previousView;
            this.parameters = parameters;
        }
    }

    /// <summary>
    /// ViewProvider的退出界面的事件参数。
    /// </summary>
    public class ViewExitEventArgs : EventArgs
    {
        public ViewExitEventArgs()
        {
        }
    }

    /// <summary>
    /// ViewProvider的消息事件参数。
    /// </summary>
    public class ViewNotifyEventArgs : EventArgs
    {
        private readonly object msg;
        /// <summary>
        /// The array is stored as passed, without copying, and may be null.
        /// </summary>
        private readonly object[] paramters;

        public object Msg
        {
            get { return msg; }
        }

        public object[] Paramters
        {
            get { return this.paramters; }
        }

        public ViewNotifyEventArgs(object msg, object[] paramters)
        {
            this.msg = msg;
            this.paramters = paramters;
        }
    }
}
