/*
 * Shared static helpers for the application: a termination event, the WPF setup that copies the
 * app name and culture into resources before registering this assembly's views with
 * NavigatorManager, per-thread culture setup, control-character stripping, XML file round trips
 * and a window visibility check that works from any thread. The helpers read their state from
 * ICVApplication.AppCtx or AppLogger. The XML helpers report failure by logging and returning
 * false instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICV アプリケーション共通処理
    /// </summary>
    public static partial class ICVUtil
    {
        /// <summary>
        /// アプリケーション終了時(AppTerm)に発行される
        /// </summary>
        public static event Action icvAppTermEvent;

        /// <summary>
        /// アプリケーション終了イベントを実行する
        /// </summary>
        public static void ICVAppTermEventExecute()
        {
            // Copied to a local so the null check and the call use the same delegate even if a
            // handler is removed in between; with no subscribers nothing runs.
            Action handler = icvAppTermEvent;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// APFW拡張機能(WPF)のセットアップ。リソース(アプリケーション名、言語)を設定し、このアセンブリのビューを登録する。
        /// </summary>
        public static void APFWExtendSetup()
        {
            // Reads AppCtx without a null check, so the application context must exist before this
            // runs.
            ICVResource._AppName = ICVApplication.AppCtx.AppName();
            ICVResource.ChangeLanguage(ICVApplication.AppCtx.AppCultureInfo.Name);
            NavigatorManager.Initialize();
            NavigatorManager.AutoRegister(typeof(ICVUtil).Assembly);
        }

        /// <summary>
        /// スレッドのカルチャをアプリケーションのカルチャにする(スレッド開始前に呼ぶ)
        /// </summary>
        public static void SetupThreadCultureInfo(Thread thread)
        {
            // Does nothing for a null thread or before the context exists, which leaves the
            // thread's default culture in place.
            if (thread == null || ICVApplication.AppCtx == null)
            {
                return;
            }
            thread.CurrentCulture = ICVApplication.AppCtx.AppCultureInfo;
            thread.CurrentUICulture = ICVApplication.AppCtx.AppCultureInfo;
        }

        /// <summary>
        /// 制御文字(エスケープ文字)を取り除く
        /// </summary>
        public static string RejectEscapeChar(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Drops every character for which char.IsControl is true, e.g. "A\tB\r\n" becomes
            // "AB"; null or empty input is returned unchanged.
            return new string(value.Where(c => !char.IsControl(c)).ToArray());
        }

        /// <summary>
        /// XMLファイルを読み、オブジェクトにする
        /// </summary>
        public static bool XMLFileToObject<T>(string fileName, out T obj)
        {
            // Assigned first so a failed read leaves obj at default(T), which is null for
            // reference types.
            obj = default(T);
            try
            {
                // FileMode.Open throws for a missing file; that error and any deserialization
                // error both end in the catch below.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    obj = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "XMLFileToObject : [ {0} ] failed.", fileName);
                return false;
            }
        }

        /// <summary>
        /// オブジェクトをXMLファイルに書く
        /// </summary>
        public static bool ObjectToXMLFile<T>(T obj, string fileName)
        {
            try
            {
                // FileMode.Create replaces the contents of an existing file.
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(typeof(T)).Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "ObjectToXMLFile : [ {0} ] failed.", fileName);
                return false;
            }
        }

        /// <summary>
        /// ウィンドウが表示中か否か(UIスレッド以外からも呼べる)
        /// </summary>
        public static bool IsVisible(Window window)
        {
            if (window == null)
            {
                return false;
            }
            // On the window's own thread the property is read directly; otherwise
            // Dispatcher.Invoke blocks the caller until the UI thread has read it.
            if (window.CheckAccess())
            {
                return window.IsVisible;
            }
            return window.Dispatcher.Invoke(new Func<bool>(() => window.IsVisible));
        }
    }
}
