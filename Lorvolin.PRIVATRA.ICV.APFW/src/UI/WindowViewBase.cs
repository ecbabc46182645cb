/*
 * Provides a base class for WPF windows in this view framework. The constructor takes the shared
 * parent navigator. If the window class has a ParentViewAttribute, it also sets itself as Parent
 * of every child navigator's provider under that window key, which hosts those child controls in
 * this window. The class then offers helpers to forward to or create windows through the parent
 * navigator, and controls through the child navigator at a given window and position. It also
 * declares virtual hooks for open, activation, close and notify. NavigatorManager.Initialize and
 * AutoRegister must have run before an instance is built outside the designer, because the
 * constructor reads their static fields.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Reflection;

    public class WindowViewBase : Window, IViewEventSupport, IViewNotifySupport
    {
        private Navigator windowNavigator;

        public WindowViewBase()
        {
            // This default value is true only inside a visual designer, so the designer can build
            // the window without the navigator registry.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return;
            
            windowNavigator = NavigatorManager.parentNavigator;
            object[] attributes = Attribute.GetCustomAttributes(this.GetType(), typeof(ParentViewAttribute));

            if (attributes != null && attributes.Length > 0)
            {
                ParentViewAttribute attribute = (ParentViewAttribute)attributes[0];

                if (NavigatorManager.childNavigatorsDict.ContainsKey(attribute.WindowKey))
                {
                    foreach (KeyValuePair<object, Navigator> item in NavigatorManager.childNavigatorsDict[attribute.WindowKey])
                    {
                        // Every window instance with the same key overwrites Parent, so child
                        // navigators attach to the most recently constructed window.
                        item.Value.IViewProvider.Parent = this;
                    }
                }
            }
        }

        public bool ControlForward(object windowKey, object positionKey, object displayKey)
        {
            // This passes a null params array and uses forced forwarding.
            return ControlForward(windowKey, positionKey, displayKey, null);
        }

        public bool ControlForward(object windowKey, object positionKey, object displayKey, params object[] parameters)
        {
            return ControlForward(windowKey, positionKey, displayKey, true, parameters);
        }

        /// <summary>
        /// Returns false without acting when the window or position key is unknown. When forced, it
        /// returns Forward's result. When not forced, it forwards only if the display is not
        /// already visible, and then returns false in either case.
        /// </summary>
        public bool ControlForward(object windowKey, object positionKey, object displayKey, bool isForceForward, params object[] parameters)
        {
            if (NavigatorManager.childNavigatorsDict.ContainsKey(windowKey) && NavigatorManager.childNavigatorsDict[windowKey].ContainsKey(positionKey))
            {
                if (isForceForward)
                {
                    return NavigatorManager.childNavigatorsDict[windowKey][positionKey].Forward(displayKey, parameters);
                }
                else
                {
                    Navigator curNavigator = NavigatorManager.childNavigatorsDict[windowKey][positionKey];
                    if (!curNavigator.IsVisible(displayKey))
                    {
                        curNavigator.Forward(displayKey, parameters);
                    }
                }
            }
            return false;
        }

        public bool WindowForward(object windowKey)
        {
            return windowNavigator.Forward(windowKey, null);
        }

        public bool WindowForward(object windowKey, params object[] parameters)
        {
            return windowNavigator.Forward(windowKey, parameters);
        }

        public ControlViewBase ControlCreate(object windowKey, object positionKey, object displayKey)
        {
            return ControlCreate(windowKey, positionKey, displayKey, null);
        }

        /// <summary>
        /// Returns null when the window or position key is not registered, or when the created
        /// object is not a ControlViewBase.
        /// </summary>
        public ControlViewBase ControlCreate(object windowKey, object positionKey, object displayKey, params object[] parameters)
        {
            if (NavigatorManager.childNavigatorsDict.ContainsKey(windowKey) && NavigatorManager.childNavigatorsDict[windowKey].ContainsKey(positionKey))
            {
                return NavigatorManager.childNavigatorsDict[windowKey][positionKey].Create(displayKey, parameters) as ControlViewBase;
            }
            return null;
        }

        public WindowViewBase WindowCreate(object windowKey)
        {
            // The as-cast yields null if the created view is not a WindowViewBase.
            return windowNavigator.Create(windowKey, null) as WindowViewBase;
        }

        public WindowViewBase WindowCreate(object windowKey, params object[] parameters)
        {
            return windowNavigator.Create(windowKey, parameters) as WindowViewBase;
        }

        /// <summary>
        /// window加载时触发。
        /// </summary>
        public virtual void OnViewOpen(ViewChangeEventArgs args)
        {
            
        }

        /// <summary>
        /// 切换到此window时触发。
        /// </summary>
        public virtual void OnViewActived(ViewChangeEventArgs args)
        {
            
        }

        public virtual void OnViewClose()
        {
            
        }
        
        public virtual void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {

        }
    }
}
