namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// File names and extensions that other components see. Each value here repeats one in
    /// ConstDefine, and the two copies must stay equal so both sides agree on the same files.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ConstDefineExternal
    {
        /// <summary>
        /// 管理者アップデートファイル名(VPU)
        /// </summary>
        public const string UpdateOfficerFileVPU = "wofficer.txt";

        /// <summary>
        /// Sourceアップデートファイル名(VPU)
        /// </summary>
        public const string UpdateSourceFileVPU = "wsource.txt";

        /// <summary>
        /// Areaアップデートファイル名(VPU)
        /// </summary>
        public const string UpdateAreaFileVPU = "warea.txt";

        /// <summary>
        /// Shiftアップデートファイル名(VPU)
        /// </summary>
        public const string UpdateShiftFileVPU = "wshift.txt";

        /// <summary>
        /// Unitアップデートファイル名(VPU)
        /// </summary>
        public const string UpdateUnitFileVPU = "wunit.txt";

        /// <summary>
        /// Agencyアップデートファイル名(VPU)
        /// </summary>
        public const string UpdateAgencyFileVPU = "wagency.txt";

        /// <summary>
        /// ユーザリスト拡張子
        /// </summary>
        public const string UpdateUserListFileExtention = ".usr";

        /// <summary>
        /// VPU設定ファイル拡張子
        /// </summary>
        public const string UpdateVPUConfigFileExtention = ".crgz";

        /// <summary>
        /// VPU設定ファイル拡張子
        /// </summary>
        public const string UpdateVPUConfigFileV19Extention = ".c15";

        /// <summary>
        /// VPUバージョンアップ拡張子
        /// </summary>
        public const string UpdateVPUFirmwareExtention = ".vup";

        /// <summary>
        /// VPUバージョンアップ拡張子
        /// </summary>
        public const string UpdateVPUFirmware25Extention = ".vu3";

        /// <summary>
        /// VPUバージョンアップ拡張子
        /// </summary>
        public const string UpdateVPUFirmware40Extention = ".vu4";

        /// <summary>
        /// 管理者アップデートファイル名(FE)
        /// </summary>
        public const string UpdateOfficerFileFE = "wofficerFE.txt";

        /// <summary>
        /// 5項目ラベル変更ファイル拡張子
        /// </summary>
        public const string UpdateFiveFieldNameFileExtention = ".fld";
      
        /// <summary>
        /// VPUバージョンアップファイル名
        /// </summary>
        public const string UpdateVPUFirmwareFile = "VPUFirmware.vup";

        /// <summary>
        /// カメラバージョンアップファイル名
        /// </summary>
        public const string UpdateCameraFirmwareFile = "UpdateCameraFirmwareFile.cvup";

        /// <summary>
        /// ソフトウェアアップデート一時ファイル名(FE)
        /// </summary>
        public const string UpdateAppTempFileDefault = "temp_CC7CFEA18E6E.msi";

        /// <summary>
        /// 管理者パーミッション情報ファイル名(FE)
        /// </summary>
        public const string UpdateOfficerPermissionFileFE = "user04.xml";
        /// <summary>
        /// FE個別情報送信ファイル
        /// </summary>
        public const string UpdatePCInfoFile = "USER05";

        /// <summary>
        /// FE個別ターゲット情報受信ファイル
        /// </summary>
        public const string UpdateTargetInfoFile = "targetinfo";

        /// <summary>
        /// FE個別情報送信ファイル
        /// </summary>
        public const string UpdatePCInfoFilePattern = @"USER05_.{32}.TXT$";

        /// <summary>
        /// FE個別ターゲット情報受信ファイル
        /// </summary>
        public const string UpdateTargetInfoFilePattern = @"targetinfo_.{32}.TXT$";

        /// <summary>
        /// Compressed application update extension. It must match
        /// ConstDefine.UpdateCPApplicationFileExtention.
        /// </summary>
        public const string UpdateCPApplicationFileExtention = ".apk";

        /// <summary>
        /// Temporary extension used for the compressed application. It must match
        /// ConstDefine.UpdateApplicationCompressFileExtention.
        /// </summary>
        public const string UpdateApplicationCompressFileExtention = ".tmp";
    }
}
