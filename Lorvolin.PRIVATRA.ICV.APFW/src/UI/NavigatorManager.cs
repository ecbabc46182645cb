/*
 * Keeps a static registry that scans an assembly for view attributes and builds navigators from
 * them: one parent Navigator for windows, and one child Navigator per window key and position key.
 * Initialize must run before AutoRegister, because CreateNavigators and CreateViewModelDictionary
 * write into the static fields that Initialize creates. AutoRegister gathers parent types by
 * ParentViewAttribute and child types by ChildViewAttribute, grouping the child types by window
 * and then by position. It then adds them as views to the navigators and records ViewModelBase
 * subclasses by full name. The Notify methods send a message either to the parent navigator or to
 * each child navigator that has the target key registered.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    public static class NavigatorManager
    {
        /// <summary>
        /// This field is null until Initialize runs. WindowViewBase reads it in its constructor to
        /// navigate between windows.
        /// </summary>
        public static Navigator parentNavigator = null;
        /// <summary>
        /// The outer key is a window key and the inner key is a position key. Each position has its
        /// own Navigator, whose views are the child display keys.
        /// </summary>
        public static Dictionary<object, Dictionary<object, Navigator>> childNavigatorsDict = null;
        /// <summary>
        /// The keys are Type.FullName strings written by CreateViewModelDictionary.
        /// </summary>
        public static Dictionary<object, Type> viewModelDict = null;

        /// <summary>
        /// Only fields that are still null are created, so a repeated call keeps existing
        /// registrations. The Changing handler is attached once, when the parent navigator is first
        /// made.
        /// </summary>
        public static void Initialize()
        {
            if (parentNavigator == null)
            {
                parentNavigator = new Navigator(new ControlViewProvider(null));
                parentNavigator.Changing += OnChangingWindow;
            }

            if (childNavigatorsDict == null)
            {
                childNavigatorsDict = new Dictionary<object, Dictionary<object, Navigator>>();
            }

            if (viewModelDict == null)
            {
                viewModelDict = new Dictionary<object, Type>();
            }
        }

        public static void AutoRegister(string dllName)
        {
            // The file is looked up in the directory of the executing assembly, so dllName is a
            // file name or a path relative to that folder.
            Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), dllName));
            AutoRegister(assembly);
        }

        public static void AutoRegister(Assembly assembly)
        {
            // CreateViewModelDictionary uses Dictionary.Add. Registering the same assembly twice,
            // or two assemblies that share a full type name, therefore throws ArgumentException.
            Dictionary<object, Type> dicParent = LoadParentLibrary(assembly);
            Dictionary<object, Dictionary<object, List<ChildDisplayInfo>>> dicChild = LoadChildLibrary(assembly);
            CreateNavigators(dicParent, dicChild);
            CreateViewModelDictionary(assembly);
        }

        /// <summary>
        /// Builds window key -&gt; position key -&gt; list of ChildDisplayInfo. The attribute's
        /// PositionKey becomes the middle key, and its DisplayKey is stored in
        /// ChildDisplayInfo.DisplayKey.
        /// </summary>
        private static Dictionary<object, Dictionary<object, List<ChildDisplayInfo>>> LoadChildLibrary(Assembly assembly)
        {
            Dictionary<object, Dictionary<object, List<ChildDisplayInfo>>> dicChild = new Dictionary<object, Dictionary<object, List<ChildDisplayInfo>>>();

            Type[] types = assembly.GetExportedTypes();

            foreach (Type type in types)
            {
                object[] attributes = Attribute.GetCustomAttributes(type, typeof(ChildViewAttribute));

                // A type without the attribute yields an empty array, so the inner loop does
                // nothing for it.
                if (attributes != null)
                {
                    foreach (ChildViewAttribute attribute in attributes)
                    {
                        object viewKey = attribute.WindowKey;
                        object displayKey = attribute.PositionKey;
                        object controlKey = attribute.DisplayKey;

                        if (!dicChild.ContainsKey(viewKey))
                        {
                            dicChild[viewKey] = new Dictionary<object, List<ChildDisplayInfo>>();
                        }

                        Dictionary<object, List<ChildDisplayInfo>> dictionary = dicChild[viewKey];

                        if (!dictionary.ContainsKey(displayKey))
                        {
                            dictionary[displayKey] = new List<ChildDisplayInfo>();
                        }

                        // Example: a class with ("Main","Left","A") and ("Main","Right","B") gives
                        // dicChild["Main"]["Left"] = [A -> type] and dicChild["Main"]["Right"] =
                        // [B -> type].
                        dictionary[displayKey].Add(new ChildDisplayInfo(controlKey, type));
                    }
                }
            }

            return dicChild;
        }

        /// <summary>
        /// Each class carries at most one ParentViewAttribute, but two classes can claim the same
        /// window key. In that case the first class met in GetExportedTypes order is kept and later
        /// ones are ignored.
        /// </summary>
        private static Dictionary<object, Type> LoadParentLibrary(Assembly assembly)
        {
            Dictionary<object, Type> dicParent = new Dictionary<object, Type>();

            Type[] types = assembly.GetExportedTypes();

            foreach (Type type in types)
            {
                object[] attributes = Attribute.GetCustomAttributes(type, typeof(ParentViewAttribute));

                if (attributes != null)
                {
                    foreach (ParentViewAttribute attribute in attributes)
                    {
                        object viewKey = attribute.WindowKey;

                        if (!dicParent.ContainsKey(viewKey))
                        {
                            dicParent[viewKey] = type;
                        }
                    }
                }
            }

            return dicParent;
        }

        /// <summary>
        /// Parent types are added straight to the parent navigator. Child navigators are made only
        /// for missing window/position pairs and are reused afterwards, so a later AutoRegister
        /// call adds views to an existing position.
        /// </summary>
        private static void CreateNavigators(Dictionary<object, Type> parentDict, Dictionary<object, Dictionary<object, List<ChildDisplayInfo>>> childDict)
        {
            foreach (KeyValuePair<object, Type> item in parentDict)
            {
                parentNavigator.AddView(item.Key, item.Value);
            }

            foreach (KeyValuePair<object, Dictionary<object, List<ChildDisplayInfo>>> item in childDict)
            {
                object keyView = item.Key;
                Dictionary<object, List<ChildDisplayInfo>> dictionary = item.Value;

                if (!childNavigatorsDict.ContainsKey(keyView))
                {
                    childNavigatorsDict[keyView] = new Dictionary<object, Navigator>();
                }

                foreach (KeyValuePair<object, List<ChildDisplayInfo>> subItem in dictionary)
                {
                    object keyPosition = subItem.Key;
                    List<ChildDisplayInfo> listDisplay = subItem.Value;

                    if (!childNavigatorsDict[keyView].ContainsKey(keyPosition))
                    {
                        // Each new child navigator starts with a provider whose parent is null.
                        // WindowViewBase's constructor later sets that parent to the window
                        // instance.
                        childNavigatorsDict[keyView][keyPosition] = new Navigator(new ControlViewProvider(null));
                        childNavigatorsDict[keyView][keyPosition].Changing += OnChangingChild;
                    }

                    foreach (ChildDisplayInfo display in listDisplay)
                    {
                        childNavigatorsDict[keyView][keyPosition].AddView(display.DisplayKey, display.ViewClassType);
                    }
                }
            }
        }

        private static void CreateViewModelDictionary(Assembly assembly)
        {
            Type[] types = assembly.GetExportedTypes();

            foreach (Type type in types)
            {
                // IsSubclassOf matches direct and indirect subclasses but excludes ViewModelBase
                // itself.
                if (type.IsSubclassOf(typeof(ViewModelBase)))
                {
                    viewModelDict.Add(type.FullName, type);
                }
            }
        }

        private static void OnChangingWindow(object sender, ViewChangeEventArgs e)
        {

        }

        private static void OnChangingChild(object sender, ViewChangeEventArgs e)
        {

        }

        /// <summary>
        /// 发送消息，会触发目标Navigator上绑定的View的OnViewNotify事件。
        /// </summary>
        /// <param name="windowKey">消息的接收方</param>
        /// <param name="msg">消息名</param>
        /// <returns>true 接收方找到此消息的处理函数，false 接收方没有执行相关函数</returns>
        public static bool WindowNotify(object windowKey, object msg)
        {
            // A null literal here binds to the params array itself, so parameters arrives as null
            // rather than as an array holding one null.
            return WindowNotify(windowKey, msg, null);
        }

        public static bool WindowNotify(object windowKey, object msg, params object[] parameters)
        {
            return parentNavigator.Notify(windowKey, msg, parameters);
        }

        public static bool WindowNotifySync(object windowKey, object msg, params object[] parameters)
        {
            return parentNavigator.NotifySync(windowKey, msg, parameters);
        }

        /// <summary>
        /// 发送消息，会触发目标Navigator上绑定的View的OnViewNotify事件。
        /// </summary>
        /// <param name="windowKey">消息的接收方</param>
        /// <param name="msg">消息名</param>
        /// <returns>true 接收方找到此消息的处理函数，false 接收方没有执行相关函数</returns>
        public static bool ControlNotify(object windowKey, object msg)
        {
            return ControlNotify(windowKey, msg, null);
        }

        /// <summary>
        /// 发送消息，会触发目标Navigator上绑定的View的OnViewNotify事件。
        /// </summary>
        /// <param name="windowKey">消息的接收方</param>
        /// <param name="msg">消息名</param>
        /// <returns>true 接收方找到此消息的处理函数，false 接收方没有执行相关函数</returns>
        public static bool ControlNotifySync(object windowKey, object msg)
        {
            return ControlNotifySync(windowKey, msg, null);
        }

        /// <summary>
        /// Sends the message to every child navigator, in every window and position, that has
        /// windowKey registered. The result is false if any of those calls returns false, and true
        /// when all succeed or none match. Example: with the key registered at two positions and
        /// one Notify returning false, the result is false.
        /// </summary>
        public static bool ControlNotify(object windowKey, object msg, params object[] parameters)
        {
            bool result = true;

            foreach (var item in childNavigatorsDict)
            {
                foreach (KeyValuePair<object, Navigator> subItem in item.Value)
                {
                    Navigator nav = subItem.Value;
                    if (nav.MapIdToViewType.ContainsKey(windowKey) && !nav.Notify(windowKey, msg, parameters))
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same matching and result rule as ControlNotify, but calls NotifySync on each
        /// match.
        /// </summary>
        public static bool ControlNotifySync(object windowKey, object msg, params object[] parameters)
        {
            bool result = true;

            foreach (var item in childNavigatorsDict)
            {
                foreach (KeyValuePair<object, Navigator> subItem in item.Value)
                {
                    Navigator nav = subItem.Value;
                    if (nav.MapIdToViewType.ContainsKey(windowKey) && !nav.NotifySync(windowKey, msg, parameters))
                    {
                        result = false;
                    }
                }
            }

            return result;
        }
    }
}
