/*
 * Gathers WPF helpers for two needs: pumping the dispatcher so the screen updates during long work
 * on the UI thread, and finding open windows in Application.Current.Windows by window key, class
 * name or reference. The list methods re-invoke themselves on the UI thread when called from
 * another thread, and return null instead of an empty list when nothing matches, when no
 * Application exists, or when an exception occurs. The Search and IsExistWindow methods take the
 * first match or test for any match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.APFW.Util
{
    /// <summary>
    /// WPF特有の処理実装クラス。WPFの処理が必要な場合には、
    /// ここにメソッドを追加する。
    /// </summary>
    public static class WPFUtil
    {
        #region 画面描画を即時させる(DoEvents)
        /// <summary>
        /// MainThreadに割り込んで画面の即時更新させる
        /// </summary>
        public static void DoEvents()
        {
            // Any exception from the dispatcher is swallowed, so a failed pump is silent.
            try
            {
                // ExitFrames is queued at Background priority and a nested message loop is run
                // with PushFrame; since Background ranks below rendering and input, those pending
                // items are processed first, then the callback ends the nested loop and control
                // returns here.
                DispatcherFrame dispatcherFrame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(
                  DispatcherPriority.Background,
                  new DispatcherOperationCallback(ExitFrames),
                  dispatcherFrame);
                Dispatcher.PushFrame(dispatcherFrame);
            }
            catch { }
        }
        /// <summary>
        /// DoEventsの即時更新を終了させる
        /// </summary>
        /// <param name="f">DispatcherFrame型で即時更新の終了に使用するオブジェクト</param>
        /// <returns>常にnullを返します。</returns>
        public static Object ExitFrames(Object f)
        {
            ((DispatcherFrame)f).Continue = false;

            return null;
        }
        /// <summary>
        /// Threadの待機を指定の時間処理、その間はDoEventsを行いを即時更新する
        /// </summary>
        /// <param name="milliseconds"></param>
        public static void SleepWithDoEvents(int milliseconds)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Loops until the elapsed time reaches the limit, sleeping 1 ms and pumping once per
            // pass; zero or a negative value returns at once, and the total can overshoot by one
            // pass, for example when DoEvents spends time on a long render.
            while (sw.ElapsedMilliseconds < milliseconds)
            {
                Thread.Sleep(1);
                DoEvents();
            }
            sw.Stop();
        }
        #endregion

        #region 画面オブジェクト取得処理
        /// <summary>
        /// Lets ListupWindowViewBase re-enter itself on the UI thread through Dispatcher.Invoke.
        /// </summary>
        private delegate List<WindowViewBase> ListupWindowViewBaseDelegate(string queryKey, bool isWindowKey);
        /// <summary>
        /// 指定されたWindowKeyのWindowViewBaseを検索する
        /// </summary>
        /// <param name="windowKey">検索するウィンドウのキー値</param>
        /// <returns>見つかったWindowオブジェクト、ない場合nullを返します</returns>
        public static WindowViewBase SearchWindowViewBase(string windowKey)
        {
            // パラメータのチェック
            if( windowKey == null || string.IsNullOrEmpty(windowKey) )
            {
                return null;
            }

            // Searches by WindowKey and takes the first match in the order
            // Application.Current.Windows yields the windows.
            List<WindowViewBase> resultList = ListupWindowViewBase(windowKey, true);
            if ( resultList == null || resultList.Count <= 0 )
            {
               return null;
            }
            return resultList[0];
        }
        /// <summary>
        /// 指定されたWindowKeyのWindowViewBaseを検索する
        /// </summary>
        /// <param name="queryKey">検索するウィンドウのキー値</param>
        /// <param name="isWindowKey">true：WindowKey false：View名の場合</param>
        /// <returns>見つかったWindowオブジェクト、ない場合nullを返します</returns>
        public static WindowViewBase SearchWindowViewBase(string queryKey, bool isWindowKey)
        {
            // パラメータのチェック
            if (queryKey == null || string.IsNullOrEmpty(queryKey))
            {
                return null;
            }

            // With isWindowKey false the match is the window's simple type name, without
            // namespace.
            List<WindowViewBase> resultList = ListupWindowViewBase(queryKey, isWindowKey);
            if (resultList == null || resultList.Count <= 0)
            {
                return null;
            }
            return resultList[0];
        }
        /// <summary>
        /// 指定されたWindowKeyのWindowViewBaseのリストを取得する
        /// </summary>
        /// <param name="windowKey">検索するWindowKey</param>
        /// <returns></returns>
        public static List<WindowViewBase> ListupWindowViewBase(string windowKey)
        {
            if (windowKey == null || string.IsNullOrEmpty(windowKey))
            {
                return null;
            }

            return ListupWindowViewBase(windowKey, true);
        }
        /// <summary>
        /// 指定されたWindowKeyまたはView名のWindowViewBaseのリストを取得する
        /// </summary>
        /// <param name="queryKey">検索するWindowKeyまたはView名</param>
        /// <param name="isWindowKey">true：WindowKey false：View名の場合</param>
        /// <returns></returns>
        public static List<WindowViewBase> ListupWindowViewBase(string queryKey, bool isWindowKey)
        {
            // パラメータのチェック
            if (queryKey == null || string.IsNullOrEmpty(queryKey))
            {
                return null;
            }
            if (Application.Current == null)
            {
                return null; //UnitTestやHeadlessRunnerで実行された場合
            }

            try
            {
                // Application.Windows may only be read on the dispatcher's thread, so a call from
                // another thread is marshalled there synchronously; inside Invoke CheckAccess is
                // true, so the recursion happens only once.
                if (!Application.Current.Dispatcher.CheckAccess())
                {
                    // 別スレッドから呼ばれた可能性があり、ウインドウのリストが取れないかもしれないので、
                    // UIスレッドで呼び出す
                    return (List<WindowViewBase>)Application.Current.Dispatcher.Invoke(
                                    new ListupWindowViewBaseDelegate(ListupWindowViewBase),
                                    queryKey,
                                    isWindowKey);
                }

                List<WindowViewBase> windowList = new List<WindowViewBase>();

                foreach (var item in Application.Current.Windows)
                {
                    // Windows not derived from WindowViewBase are skipped.
                    WindowViewBase window = item as WindowViewBase;
                    if (window != null)
                    {
                        Type type = window.GetType();
                        // In WindowKey mode the key comes from the type's ParentViewAttribute; a
                        // window without that attribute yields null and, since queryKey is
                        // non-empty here, never matches.
                        string queryKeyByType = isWindowKey ? getWindowKeyFromAttribute(type) : type.Name;
                        if (queryKey == queryKeyByType)
                        {
                            windowList.Add(window);
                        }
                    }
                }

                // No match returns null, not an empty list, so callers must check for null.
                return (windowList.Count > 0) ? windowList : null;
            }
            catch (Exception)
            {
                // 異常時は処理を継続させる
                string.Format("Exception occurred in ListupWindowViewBase(queryKey={0}, isWindowKey={1}).", queryKey, isWindowKey);
                // Any exception during the search reaches the caller only as a null result.
                return null;
            }
        }
        /// <summary>
        /// 指定したタイプからWindowKey属性値を取得する
        /// </summary>
        /// <param name="type">タイプ情報</param>
        /// <returns></returns>
        private static string getWindowKeyFromAttribute(Type type)
        {
            // Only the first ParentViewAttribute is used; its WindowKey is cast to string, so a
            // non-string key throws and the enclosing search returns null.
            ParentViewAttribute[] viewAttrs = Attribute.GetCustomAttributes(type, typeof(ParentViewAttribute)) as ParentViewAttribute[];
            if (viewAttrs == null || viewAttrs.Length == 0)
            {
                return null;
            }

            return (string)viewAttrs[0].WindowKey;
        }
        #endregion

        #region 画面オブジェクト取得処理(Window基底クラス対応)
        /// <summary>
        /// Lets ListupWindow re-enter itself on the UI thread; queryKey is object because it may be
        /// a class name or a Window reference.
        /// </summary>
        private delegate List<Window> ListupWindowDelegate(object queryKey, bool isClassName);
        /// <summary>
        /// 指定したクラス名のWindowオブジェクトで最初に見つかったオブジェクト
        /// </summary>
        /// <param name="className">検索するクラス名</param>
        /// <returns>最初に見つかったWindowオブジェクト</returns>
        /// <exception cref="ArgumentNullException">引数がnullの場合にスローされます</exception>
        public static Window SearchWindow(string className)
        {
            if (className == null || string.IsNullOrEmpty(className))
            {
                // Unlike the WindowViewBase searches, a null or empty name throws here instead of
                // returning null.
                throw new ArgumentNullException("SearchWindow(string)");
            }

            // Matches any Window type by simple class name, not only WindowViewBase.
            List<Window> resultList = ListupWindow(className, true);
            if (resultList == null || resultList.Count == 0)
            {
                return null;
            }
            return resultList[0];
        }
        /// <summary>
        /// 画面オブジェクトをリストで検索取得する
        /// </summary>
        /// <param name="queryKey">検索する画面オブジェクトのクラス名またはWindowオブジェクト</param>
        /// <param name="isClassName">true：クラス名検索 false：参照検索</param>
        /// <returns></returns>
        public static List<Window> ListupWindow(object queryKey, bool isClassName)
        {
            if (Application.Current == null)
            {
                return null; //UnitTestやHeadlessRunnerで実行された場合
            }

            try
            {
                // Same UI-thread marshalling as in ListupWindowViewBase.
                if (!Application.Current.Dispatcher.CheckAccess())
                {
                    // 別スレッドから呼ばれた可能性があり、ウインドウのリストが取れないかもしれないので
                    // UIスレッドで呼び出す
                    return (List<Window>)Application.Current.Dispatcher.Invoke(
                                    new ListupWindowDelegate(ListupWindow),
                                    queryKey,
                                    isClassName);
                }

                List<Window> windowList = new List<Window>();
      
                // Class-name mode casts queryKey to string, so a non-string key throws
                // InvalidCastException, which the catch turns into null.
                foreach (Window win in Application.Current.Windows)
                {
                    if (isClassName)
                    {
                        if (win.GetType().Name == (string)queryKey)
                        {
                            windowList.Add(win);
                        }
                    }
                    else
                    {
                        // Both operands are typed object here, so this is a reference comparison:
                        // the result holds the given window only while it is still in
                        // Application.Current.Windows.
                        if (win == queryKey)
                        {
                            windowList.Add(win);
                        }
                    }
                }

                return (windowList.Count > 0) ? windowList : null;
            }
            catch (Exception)
            {
                // 異常時は処理を継続させる
                string.Format("Exception occurred in ListupWindow(queryKey={0}, isClassName={1}).", queryKey, isClassName);
                return null;
            }
        }
        /// <summary>
        /// 指定したWindow参照の画面が展開されているか確認する
        /// </summary>
        /// <param name="win">チェックするWindow参照</param>
        /// <returns>あればtrue、なければfalse</returns>
        public static bool IsExistWindow(Window win)
        {
            // A window that has been closed is no longer in Application.Current.Windows, so this
            // returns false for it.
            List<Window> resultList = ListupWindow(win, false);
            return (resultList != null && resultList.Count > 0);
        }
        /// <summary>
        /// 指定したWindowKeyの画面が展開されているか確認する
        /// </summary>
        /// <param name="windowKey">チェックするWindowKey</param>
        /// <returns>あればtrue、なければfalse</returns>
        public static bool IsExistWindow(string windowKey)
        {
            // A null or empty windowKey makes ListupWindowViewBase return null, so this gives
            // false.
            List<WindowViewBase> resultList = ListupWindowViewBase(windowKey, true);
            return (resultList != null && resultList.Count > 0);
        }
        /// <summary>
        /// 指定したWindowKeyまたはView名の画面が展開されているか確認する<br />
        /// </summary>
        /// <param name="queryKey">チェックするWindowKeyまたはView名</param>
        /// <param name="isWindowKey">true：WindowKey false：View名の場合</param>
        /// <returns>あればtrue、なければfalse</returns>
        public static bool IsExistWindow(string queryKey, bool isWindowKey)
        {
            if (isWindowKey)
            {
                return IsExistWindow(queryKey);
            }

            // View名で指定された場合はクラス名で検索を行う
            List<Window> resultList = ListupWindow(queryKey, true);
            // In view-name mode this searches all Window types by class name through ListupWindow,
            // not only WindowViewBase as ListupWindowViewBase with isWindowKey false would.
            return (resultList != null && resultList.Count > 0);
        }
        #endregion
    }
}
