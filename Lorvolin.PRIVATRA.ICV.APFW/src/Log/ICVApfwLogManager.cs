/*
 * Holds process-wide logging state. The static constructor publishes the process ID and name to
 * log4net's global context, and Setup loads a log4net XML configuration once and can override the
 * appId property. GetLogger then hands out one cached wrapper per logger name. Setup must succeed
 * before any logger is requested, because GetLoggerInternal throws otherwise. An internal event
 * tells subscribers about a new process-sync log file name.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log
{
    /// <summary>
    /// ICVAPFW ロガー管理クラス
    /// </summary>
    public static class ICVApfwLogManager
    {
        /// <summary>
        /// ロガー管理クラスセットアップ呼び出し済かどうか
        /// </summary>
        public static bool IsSetupCalled { get; private set; }
        /// <summary>
        /// セットアップ時に初期化される。
        /// </summary>
        public static string PSyncLogFileName { get; internal set; }

        /// <summary>
        /// ロガー生成情報辞書
        /// </summary>
        private static Dictionary<string, ICVApfwLogger> apfwLoggerDict;

        /// <summary>
        /// ロガー管理クラス静的コンストラクタ
        /// </summary>
        static ICVApfwLogManager()
        {
            IsSetupCalled = false;
            apfwLoggerDict = new Dictionary<string, ICVApfwLogger>();

            // devのログファイル出力に出来るようにプロセスIDを仕込む。
            Process self = Process.GetCurrentProcess();
            // Configuration can read these values, for example as %property{pId} in a layout
            // pattern. Because they are set before Setup runs, they already exist when the
            // configuration is first loaded.
            log4net.GlobalContext.Properties["pId"] = self.Id;
            log4net.GlobalContext.Properties["exeName"] = self.ProcessName;
            log4net.GlobalContext.Properties["appId"] = self.ProcessName; // デフォルトでは実行ファイル名を使用する。
        }

        /// <summary>
        /// ロガー管理クラスをセットアップする。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="cfgPath">設定ファイルパス</param>
        /// <param name="pSyncLogFileName">プロセス同期化ログトレースファイル名</param>
        public static void Setup(string appId, string cfgPath, string pSyncLogFileName)
        {
            // A second call throws whatever its arguments are.
            if (IsSetupCalled)
            {
                throw new Exception("Setup is duplicate called.");
            }

            // Null, empty or non-existent paths throw ArgumentException before the flag is set, so
            // after a failed check Setup can still be called.
            if (string.IsNullOrEmpty(cfgPath))
            {
                throw new ArgumentException(string.Format("Setup param(cfgPath={0}) is null.", cfgPath));
            }

            if (!File.Exists(cfgPath))
            {
                throw new ArgumentException(string.Format("Setup param(cfgPath={0}) is not exist.", cfgPath));
            }

            IsSetupCalled = true;
            PSyncLogFileName = pSyncLogFileName;

            // App.configに出力先を記述せず、呼出側から出力先ルートを指定出来るようにする。
            if (!string.IsNullOrEmpty(appId)) { log4net.GlobalContext.Properties["appId"] = appId; }

            // ConfigureAndWatch also reloads the configuration when the file changes. The appId
            // set just above is already in the global context when the configuration is read.
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(cfgPath));
        }

        /// <summary>
        /// ログ出力オブジェクトのインスタンスを取得する
        /// </summary>
        /// <param name="loggerName">ロガー名</param>
        /// <returns>ロガー</returns>
        public static IICVApfwLogger GetLogger(string loggerName)
        {
            // Callers get the public interface of the same cached object that internal code
            // receives.
            return GetLoggerInternal(loggerName);
        }

        /// <summary>
        /// ログ出力オブジェクトのインスタンスを取得する
        /// </summary>
        /// <param name="loggerName">ロガー名</param>
        /// <returns>ロガー</returns>
        internal static IICVApfwLoggerInternal GetLoggerInternal(string loggerName)
        {
            // Throws until Setup has passed its checks.
            if (!IsSetupCalled)
            {
                throw new Exception("Setup is not called.");
            }

            // One wrapper is cached per name; the dictionary is locked, so concurrent first
            // calls with the same name share one wrapper.
            lock (apfwLoggerDict)
            {
            // A null loggerName makes the dictionary throw ArgumentNullException.
            if (apfwLoggerDict.ContainsKey(loggerName))
            {
                return apfwLoggerDict[loggerName];
            }

            ICVApfwLogger logger = new ICVApfwLogger(loggerName);
            if (logger != null)
            {
                apfwLoggerDict[loggerName] = logger;
            }
            return logger;
            }
        }

        /// <summary>
        /// プロセス同期ログトレースファイル名が変更された時に発行される。
        /// </summary>
        internal static event ICVRollingLogFileNameChanged OnRollingLogFileNameChanged;

        /// <summary>
        /// プロセス同期ログトレースファイル名が変更された時に発行される。
        /// </summary>
        /// <param name="pSyncLogFileName">プロセス同期ログトレースファイル名</param>
        internal static void ByCallOnRollingLogFileNameChanged(string pSyncLogFileName)
        {
            // Does nothing when no handler is attached.
            if (OnRollingLogFileNameChanged != null)
            {
                OnRollingLogFileNameChanged(pSyncLogFileName);
            }
        }

        /// <summary>
        /// プロセス同期ログトレースファイル名が変更された時に発行されるイベントのイベントハンドラ
        /// </summary>
        /// <param name="pSyncLogFileNameargs">プロセス同期ログトレースファイル名</param>
        internal delegate void ICVRollingLogFileNameChanged(string pSyncLogFileNameargs);
    }
}
