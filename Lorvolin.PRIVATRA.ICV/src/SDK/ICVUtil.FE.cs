/*
 * Converts VPU internal modes to screen display modes and back, and loads the BWC uploader service
 * settings from the VPU settings folder. The two converters mirror each other for eight named
 * modes, and any other value falls to the disconnect mode in each direction. The reader returns
 * true only when the XML file exists and yields a non-null object; otherwise it returns a freshly
 * built default.
 */
using System.IO;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICV アプリケーション共通処理 (FESDK の型を使うもの)
    /// </summary>
    public static partial class ICVUtil
    {
        /// <summary>
        /// VPU の内部モードを画面表示モードにする(ADMIN は CONFIG、IDLE は DISCONNECT)
        /// </summary>
        public static FEDef.DisplayMode ConvertInternalModeToDisplayMode(InternalMode mode)
        {
            switch (mode)
            {
                case InternalMode.LIVE_MODE: return FEDef.DisplayMode.LIVE;
                case InternalMode.ARCHIVE_MODE: return FEDef.DisplayMode.ARCHIVE;
                case InternalMode.UPLOAD_MODE: return FEDef.DisplayMode.UPLOAD;
                case InternalMode.EXPORT_MODE: return FEDef.DisplayMode.EXPORT;
                case InternalMode.DVD_MODE: return FEDef.DisplayMode.DVD;
                case InternalMode.OFFICER_MODE: return FEDef.DisplayMode.OFFICER;
                case InternalMode.RESTORE_MODE: return FEDef.DisplayMode.RESTORE;
                // ADMIN_MODE becomes CONFIG, and the reverse converter maps CONFIG back to
                // ADMIN_MODE, so a round trip keeps this mode.
                case InternalMode.ADMIN_MODE: return FEDef.DisplayMode.CONFIG;
                // Any internal mode not listed above becomes DISCONNECT, so converting it back
                // gives DISCONNECT_MODE, not the original value.
                default: return FEDef.DisplayMode.DISCONNECT;
            }
        }

        /// <summary>
        /// 画面表示モードを VPU の内部モードにする
        /// </summary>
        public static InternalMode ConvertDisplayModeToInternalMode(FEDef.DisplayMode mode)
        {
            switch (mode)
            {
                case FEDef.DisplayMode.LIVE: return InternalMode.LIVE_MODE;
                case FEDef.DisplayMode.ARCHIVE: return InternalMode.ARCHIVE_MODE;
                case FEDef.DisplayMode.UPLOAD: return InternalMode.UPLOAD_MODE;
                case FEDef.DisplayMode.EXPORT: return InternalMode.EXPORT_MODE;
                case FEDef.DisplayMode.DVD: return InternalMode.DVD_MODE;
                case FEDef.DisplayMode.OFFICER: return InternalMode.OFFICER_MODE;
                case FEDef.DisplayMode.RESTORE: return InternalMode.RESTORE_MODE;
                case FEDef.DisplayMode.CONFIG: return InternalMode.ADMIN_MODE;
                default: return InternalMode.DISCONNECT_MODE;
            }
        }

        /// <summary>
        /// BWC アップローダサービスの設定(VPU設定フォルダの BWCUploaderSrvSetting.xml)を読む。
        /// ファイルが無い・読めない場合は既定値(全項目 0 番目の値)を返す
        /// </summary>
        public static bool readBWCUploaderSrvSetting(out BWCUploaderSrvSetting setting)
        {
            string fileName = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), "BWCUploaderSrvSetting.xml");
            // The conditions run left to right and stop at the first false one, so a missing file
            // is never handed to XMLFileToObject. The null check rejects a read that reports
            // success but produces no object.
            if (File.Exists(fileName) && XMLFileToObject(fileName, out setting) && setting != null)
            {
                return true;
            }
            // Both failure paths replace the out value with a new default, so callers always get a
            // usable object whatever the return value.
            setting = new BWCUploaderSrvSetting();
            return false;
        }
    }
}
