/*
 * Holds one shared ICVLoggingForFE instance and writes user-operation log entries through it. The
 * static constructor runs once, before the first access to any member. It creates that instance
 * and sets the global ICVLogging options, so callers need no separate setup.
 */
using System;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// UI共通に使用するメソッド,プロパティ,イベントなど
    /// </summary>
    public static class FECommon
    {
        static ICVLoggingForFE oldLogFE = null;
        static FECommon()
        {
            oldLogFE = new ICVLoggingForFE();

            // The root is the machine-wide application data folder (commonly C:\ProgramData on
            // Windows) followed by the fixed subfolders in this line.
            ICVLogging.RootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Lorvolin\\ICV\\Log";

            ICVLogging.ForAnalyze = true;

        }

        /// <summary>
        /// ICVLoggingForFE のインスタンスを返す。
        /// 旧ICVLoggingは別途ソリューションがあるのでそちらで　
        /// </summary>
        /// <returns></returns>
        public static ICVLoggingForFE GetLogging()
        {
            return oldLogFE;
        }

        /// <summary>
        /// その他FE設定 メディアフォーマット
        /// </summary>
        /// <param name="res"></param>
        public static void OutputUserLogging_Config_Other_FormatMedia(bool res)
        {
            // Only the operation kind and result vary here; the three text fields are always
            // passed as empty strings.
            GetLogging().OutputUserLogging(OperationKind.Config_Other_FormatMedia, string.Empty, string.Empty, string.Empty, res);
        }

    }
}
