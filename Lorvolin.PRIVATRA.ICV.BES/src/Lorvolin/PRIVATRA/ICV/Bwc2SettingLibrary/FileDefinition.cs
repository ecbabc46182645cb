using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.Bwc2SettingLibrary
{
    /// <summary>
    /// BWC設定パッケージに入る設定ファイル名の定義 (これ以外のファイルは送らない)
    /// </summary>
    public static class FileDefinition
    {
        /// <summary>
        /// BWC: config0.xml to config11.xml
        /// </summary>
        public static readonly List<string> BWC_SETTINGS_FILENAME_LIST = new List<string>
        {
            WAPConstDefine.FileName.LoginInfoFileName,
            WAPConstDefine.FileName.BasicInformationFileName,
            WAPConstDefine.FileName.SystemSettingsFileName,
            WAPConstDefine.FileName.StreamSettingsFileName,
            WAPConstDefine.FileName.RecordingSettingsFileName,
            WAPConstDefine.FileName.TimeSettingsFileName,
            WAPConstDefine.FileName.NetworkSettingsFileName,
            WAPConstDefine.FileName.WirelessSettingsFileName,
            WAPConstDefine.FileName.ServerSettingsFileName,
            WAPConstDefine.FileName.ProtocolSettingsFileName,
            WAPConstDefine.FileName.CameraSettingsFileName,
            WAPConstDefine.FileName.LoginInfoAdminFileName,
        };

        /// <summary>
        /// BWC Ver3.0: the BWC files and the server network authentication file config0a.xml
        /// </summary>
        public static readonly List<string> BWC30_SETTINGS_FILENAME_LIST = new List<string>(BWC_SETTINGS_FILENAME_LIST) { "config0a.xml" };

        /// <summary>
        /// BWC Ver4.0: the same files as Ver3.0
        /// </summary>
        public static readonly List<string> BWC40_SETTINGS_FILENAME_LIST = new List<string>(BWC30_SETTINGS_FILENAME_LIST);
    }
}
