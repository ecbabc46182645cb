/*
 * Returns the folder for the VPU setting files under the machine-wide application data folder,
 * creating it first when it does not exist yet.
 */
using System;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// FE共通ユーティリティ
    /// </summary>
    public static class UtilityFE
    {
        /// <summary>
        /// VPU設定ファイル(config.xml, VpuFEAuth.xml, BwcFEAuth.xml, PIScanRange.xml)のフォルダを取得する。
        /// フォルダが無い場合は作成する。
        /// </summary>
        public static string GetVpuSettingFileDirectory()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "ICV", "ICV_FE", ConstDefine.ConfigDirName);
            // Directory.CreateDirectory runs only when the folder is missing, so an existing
            // folder and its files are left as they are.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }
    }
}
