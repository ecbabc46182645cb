/*
 * Gathers the FE layer's fixed values into one class. These are file names and extensions for
 * configuration, upload and download lists, snapshots, and the AV player's executables, libraries
 * and manifests, together with file-dialog style filter strings, dash placeholders for absent
 * values, and integer length and count limits. Every member except DefaultField is a const, so its
 * value is copied into each assembly compiled against it, and changing one means rebuilding those
 * assemblies as well. DefaultField is static readonly, which fixes only the array reference: its
 * five elements can still be overwritten at run time by any code that reaches it.
 */
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FE 
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class ConstDefine
    {
        //アプリケーション設定ファイル名
        public const string ApplicationConfigFileName = "config.xml";
        // ディレクトリ名
        public const string ConfigDirName = "Setting";

        #region obfuscation定数
        public const string IPProcInstallState = "ICVIPProcesser.InstallState";

        public const string VpuFEAuthXmlFileName = "VpuFEAuth.xml";
        public const string BwcFEAuthXmlFileName = "BwcFEAuth.xml";

        public const string TextNoiseReduction = "Noise Reduction";//後方互換用

        /// <summary>
        /// The leading dot is part of each extension value. They can therefore be compared directly
        /// with what Path.GetExtension returns, or appended to a bare file name to make a full one.
        /// </summary>
        public const string UEMSConfigFileExtention = ".cgz";
        public const string UDEConfigFileExtention = ".tmp";
        /// <summary>
        /// Two description|pattern pairs separated by '|': entry 1 matches *.cgz and entry 2
        /// matches *.tmp. These are the same extensions as the two constants above, but written as
        /// a literal, so changing an extension means changing this text too.
        /// </summary>
        public const string ConfigFileFilter = "UEMS format(*.cgz)|*.cgz|UDE format(*.tmp)|*.tmp";

        /// <summary>
        /// The ZIP forms keep the same first entry and swap only the UDE pattern. Entry 2 therefore
        /// means *.tmp in ConfigFileFilter and *.zip in ConfigFileFilterZIP.
        /// </summary>
        public const string UDEConfigFileExtentionZIP = ".zip";
        public const string ConfigFileFilterZIP = "UEMS format(*.cgz)|*.cgz|UDE format(*.zip)|*.zip";

        public const string SigProc_x86 = "SigProc_x86.dll";
        public const string BWCmk4Filters = "BWCmk4Filters.ax";
        #endregion

        #region SDK同士で使用する定数


        //アップロード対象ファイル
        public const string UpdateVPUConfigFileExtention = ".crgz";
        /// <summary>
        /// These upload values are extensions only (.crgz, .usr, .fld). The Field list values that
        /// follow are complete file names including .txt.
        /// </summary>
        public const string UpdateUserListFileExtention = ".usr";
        public const string UpdateFiveFieldNameFileExtention = ".fld";
        //5フィールドスペックダウン
        public const string Field1ListFilename = "wagency.txt";
        public const string Field2ListFilename = "wunit.txt";
        public const string Field3ListFilename = "wshift.txt";
        public const string Field4ListFilename = "warea.txt";
        public const string Field5ListFilename = "wsource.txt";
        //ダウンロード対象ファイル
        public const string Field5ListFilenameForZIP = "wvehicleid.txt";
        public const string AdminListFilename = "wadmin.txt";
        public const string ClassifyTagListFilename = "classify.txt";

        //マガジン番号の初期値
        public static readonly string[] DefaultField = { "---", "---", "----", "----", "--------" };

        #region SnapShot
        
        /// <summary>
        /// Four dashes, the same width as DefaultField's third and fourth entries and as
        /// DefaultFirstName and DefaultLastName further down.
        /// </summary>
        public const string GPIDefaultName = "----";
        /// <summary>
        /// SnapshotFileExtention is the extension alone, while the Main and Sub values are an
        /// underscore suffix already ending in .bmp. For example, "cap" + SnapshotFileExtentionMain
        /// gives "cap_Main.bmp".
        /// </summary>
        public const string SnapshotFileExtention = ".bmp";
        public const string SnapshotFileExtentionMain = "_Main.bmp";
        public const string SnapshotFileExtentionSub = "_Sub.bmp";
        #endregion

        #region AVPlayer
        //vpu setting

        public const string SaveConfigFileName = "configuration.cgz";
        /// <summary>
        /// VPU setting files use .cfg, while SaveConfigFileName above is a full name ending in
        /// .cgz, the same extension as UEMSConfigFileExtention.
        /// </summary>
        public const string VpuConfigFileExtention = ".cfg";

        //AV Playerの各種アプリケーションファイル名と拡張子
        public const string AVPlayerModule = "AVViewer.exe";
        public const string InCarVideoX3Module = "InCarVideoX3.ocx";
        public const string InCarVideoXSModule = "InCarVideoXS.ocx";

        //AVViewerマニフェストファイル
        public const string AVPlayerManifest = "AVViewer.exe.manifest";
        public const string FilterDecoderManifest = "FilterDecoder.manifest";
        public const string FilterDecoderAVVManifest = "FilterDecoderAVV.manifest";

        //CRTマニフェストファイル
        public const string VC80CRTManifest = "Microsoft.VC80.CRT.manifest";
        //MFCマニフェストファイル
        public const string VC80MFCManifest = "Microsoft.VC80.MFC.manifest";
        //MFCLOCマニフェストファイル
        public const string VC80MFCLOCManifest = "Microsoft.VC80.MFCLOC.manifest";

        //AVViewerファイル名
        public const string ICVMediaControl = "icvmediacontrol.dll";
        /// <summary>
        /// From here the values are bare file names with no directory part. Their letter case
        /// varies (icvmediacontrol.dll beside ICVMetaParser.dll), which matters only to
        /// case-sensitive comparisons, since Windows file names are not case-sensitive.
        /// </summary>
        public const string ICVMetaParser = "ICVMetaParser.dll";
        public const string DeclibModule = "declib.dll";
        public const string EPTZModule = "ePTZ.dll";
        public const string G726cd_x86Module = "g726cd_x86.dll";
        public const string G726DecodeFilterModule = "G726DecodeFilter.ax";
        public const string IcvdsfiltersModule = "icvdsfilters.ax";
        public const string IPPCustomDllModule = "IPPCustomDll.dll";
        public const string LibwrtspModule = "libwrtsp.dll";
        public const string PicprocgrabberModule = "picprocgrabber.ax";
        public const string PMCK264DecodeFilterModule = "PMCK264DecodeFilter.ax";
        public const string QnuladapterModule = "qnuladapter.ax";
        public const string RphlibModule = "rphlib.dll";
        public const string RsndadapterModule = "rsndadapter.ax";
        public const string RTSPlibModule = "RTSPlib.dll";
        public const string SensordatagrabberModule = "sensordatagrabber.ax";
        public const string StabilizationModule = "Stabilization.dll";
        public const string Mfc80Module = "mfc80.dll";
        public const string Mfc80ENUModule = "mfc80ENU.dll";
        public const string Mfc80uModule = "mfc80u.dll";
        public const string Msvcm80Module = "msvcm80.dll";
        public const string Msvcp80Module = "msvcp80.dll";
        public const string Msvcr80Module = "msvcr80.dll";
        public const string PMCK264DecodeFilter2ASModule = "PMCK264DecodeFilter2AS.ax";
        public const string Msvcp110Module = "msvcp110.dll";
        public const string Msvcr110Module = "msvcr110.dll";
        public const string McDecHevcModule = "mc_dec_hevc.dll";
        public const string PSN265DecodeFilterASModule = "PSN265DecodeFilterAS.ax";
        public const string Msvcr120Module = "msvcr120.dll";
        public const string icvssl = "icvssl.dll";
        public const string libcrypto1 = "libcrypto-1_1.dll";
        public const string libssl1 = "libssl-1_1.dll";
        public const string websockets = "websockets.dll";
        public const string H264DecoderModule = "mch264dec.dll";

        public const string AACDecodeFilterModule = "AACDecodeFilter.ax";
        /// <summary>
        /// The manifest and config names are the exe name with one more suffix, as with
        /// AVViewer.exe and AVViewer.exe.config, so renaming an exe means renaming its companions
        /// to match.
        /// </summary>
        public const string AVViewer_ActX = "AVViewer_ActX.exe";
        public const string AVViewer_ActX_manifest = "AVViewer_ActX.exe.manifest";
        public const string AVViewer_ActX_config = "AVViewer_ActX.exe.config";
        public const string AVViewer_UI = "AVViewer_UI.exe";
        public const string AVViewer_UI_config = "AVViewer_UI.exe.config";
        public const string AVViewer_config = "AVViewer.exe.config";
        public const string ICVAVVFunction_config = "ICVAVVFunction.config.xml";
        public const string ICVAVVLog_config = "ICVAVVLog.Config.xml";
        public const string ICVAPL_AVVResource = "ICVAPL_AVVResource.resources.dll";
        /// <summary>
        /// The two databases differ only in the culture tag, en-US or ja-JP; the same tags prefix
        /// the Hmh_P names below.
        /// </summary>
        public const string EN_US_DB = "AVV.en-US.db";
        public const string JA_JP_DB = "AVV.ja-JP.db";

        public const string ICVAPFW = "ICVAPFW.dll";
        public const string ICVAPL_ActX = "ICVAPL_ActX.dll";
        public const string ICVAPL_Ctrl_Archive = "ICVAPL_Ctrl_Archive.dll";
        public const string ICVAPL_UI_Archive = "ICVAPL_UI_Archive.dll";
        public const string ICVAPL_UI_Common = "ICVAPL_UI_Common.dll";
        public const string ICVSDK = "ICVSDK.dll";
        public const string LOG4NET = "log4net.dll";
        public const string SQLite1 = "SQLite.Interop.dll";
        public const string SQLite2 = "System.Data.SQLite.dll";
        public const string AuthorScript = "AuthorScript.dll";
        public const string AuthorScriptManaged = "AuthorScriptManaged.dll";
        public const string AxInCarVideoX3Lib = "AxInCarVideoX3Lib.dll";
        public const string AxInCarVideoXSLib = "AxInCarVideoXSLib.dll";
        public const string BESDK = "BESDK.dll";
        public const string EventPathLib = "EventPathLib.dll";
        public const string ICV_CustomControl = "ICV_CustomControl.dll";
        public const string ICV_NWINfo = "ICV_NWINfo.dll";
        public const string ICVNetworkSDK = "ICVNetworkSDK.dll";
        public const string InCarVideoX3Lib = "InCarVideoX3Lib.dll";
        public const string InCarVideoXSLib = "InCarVideoXSLib.dll";
        public const string InCarVideoXWrapper = "InCarVideoXWrapper.dll";
        public const string Interop_InCarVideoXSLib = "Interop.InCarVideoXSLib.dll";
        public const string Interop_QuartzTypeLib = "Interop.QuartzTypeLib.dll";
        /// <summary>
        /// Same value as LibwrtspModule, so both members yield "libwrtsp.dll".
        /// </summary>
        public const string libwrtsp = "libwrtsp.dll";
        public const string mcmjpg32 = "mcmjpg32.dll";
        public const string Microsoft_Expression_Interactions = "Microsoft.Expression.Interactions.dll";
        public const string MultimediaContract = "MultimediaContract.dll";
        public const string opencv_core245 = "opencv_core245.dll";
        public const string RemoteObject = "RemoteObject.dll";
        public const string System_Windows_Interactivity = "System.Windows.Interactivity.dll";
        public const string Xceed_Wpf_Toolkit = "Xceed.Wpf.Toolkit.dll";
        public const string mfc110Module = "mfc110.dll";
        #endregion


        #region global定数

        //サーバ側プロジェクト：config-system_name
        public const int ConfigSystemName_MaxLength = 20;
        //サーバ側プロジェクト：config-folder
        public const int FolderPath_MaxLength = 220;
        //サーバ側プロジェクト：config-sw
        public const int HddBufferPath_MaxLength = 154;
        //サーバ側プロジェクト：office
        public const int OfficerMaxCount = 40000;

        //軽量化VPUで使用
        //サーバ側プロジェクト：radar_gun_info
        public const int RadarGunLibraryMaxCount = 10;

        public const int DVDBurnTotalMaxCount = 150;

        //サーバ側プロジェクト：export_status
        public const int ExportErrMsg_MaxLine = 500;

        //サーバ側プロジェクト：bookmark_data
        public const int BookmarkNoteLength = 3000; // SLE(3000) > SLE_HEAVY(2000) > VPU(20)

        //サーバ側プロジェクト：case_file_number
        public const int CaseFileNumberLength = 50;

        // 設定保存機能
        public const int RecorderSettingFileName_MaxLength = 50;
        #endregion


        //設定保存機能
        public const string RecorderSettingFileV19Extention = ".c15";
        /// <summary>
        /// "RecorderSetting" is 15 characters and ".c15" adds 4, giving 19, well within
        /// RecorderSettingFileName_MaxLength of 50. The extension repeats
        /// RecorderSettingFileV19Extention as a literal, so the two must be changed together.
        /// </summary>
        public const string RecordefSettingDefaultFileName = "RecorderSetting.c15";
        #endregion

        /// <summary>
        /// One string holding two comma-separated parts, FE and Others_Analyzed_PC; splitting on
        /// ',' yields exactly two items.
        /// </summary>
        public const string RGModelOtherAnalyzedPC = "FE,Others_Analyzed_PC";
        /// <summary>
        /// The culture forms are the culture tag, a hyphen and the base name, e.g. "ja-JP" + "-" +
        /// "hmh_p.xml" gives Ja_JP_Hmh_P.
        /// </summary>
        public const string Hmh_P = "hmh_p.xml";
        public const string Ja_JP_Hmh_P = "ja-JP-hmh_p.xml";
        public const string En_US_Hmh_P = "en-US-hmh_p.xml";

        public const string AVPlayerManualPDF_JP = "AV_Viewer_J.pdf";
        public const string AVPlayerManualPDF_EN = "AV_Viewer_E.pdf";
        public const string DefaultLoginUser = "Arbitrator";
        /// <summary>
        /// Each placeholder holds only dashes (plus a point in the GPS pair), so none of them can
        /// parse as a real ID, name, coordinate or speed.
        /// </summary>
        public const string DefaultID = "--------";
        public const string DefaultFirstName = "----";
        public const string DefaultMiddleName = "-";
        public const string DefaultLastName = "----";
        /// <summary>
        /// Latitude has 2 dashes, a point and 8 dashes; longitude has 3, a point and 8. This
        /// matches the two integer digits a latitude needs (up to 90) and the three a longitude
        /// needs (up to 180).
        /// </summary>
        public const string DefaultGpsLat = "--.--------";
        public const string DefaultGpsLng = "---.--------";
        public const string DefaultSpd = "---";
        public const string LocalName = "local";

        /// <summary>
        /// These four are key names, not file names; each value equals the member name with the
        /// InCarVideoX3 prefix removed.
        /// </summary>
        public const string InCarVideoX3LogFileCount = "LogFileCount";
        public const string InCarVideoX3LogFileSize = "LogFileSize";
        public const string InCarVideoX3DebugLog = "DebugLog";
        public const string InCarVideoX3LogFile = "LogFile";

        //VPUファームウェアファイル
        public const string VPUFirmwareFileExtention = ".vup";
        /// <summary>
        /// The number in each member name is not the digit in its extension (25 goes with .vu3, 40
        /// with .vu4), so choose by member rather than by number.
        /// </summary>
        public const string VPUFirmwareFileExtention25 = ".vu3";
        public const string VPUFirmwareFileExtention40 = ".vu4";

        // Metaデータ拡張定義ファイル
        public const string MetaDefinitionFileExtention = ".txt";
        public const string MetaDefinitionFileExtentionForXML = ".xml";

        //VPU設定
        public const string DummyPasswordString = "************";

        //Snapshot
        public const string SnapshotFileNameMainV25 = "tmp_snapshot_main.jpg";
        /// <summary>
        /// These are complete fixed JPEG names rather than suffixes, unlike the .bmp snapshot
        /// values above, so a folder can hold only one main and one sub file under these names at a
        /// time.
        /// </summary>
        public const string SnapshotFileNameSubV25 = "tmp_snapshot_sub.jpg";

        //CFN必須判定
        public const string CFNREQUIRED_YES = "y";
        /// <summary>
        /// Single lowercase letters; an ordinal comparison against "Y" or "yes" will not match
        /// them.
        /// </summary>
        public const string CFNREQUIRED_NO = "n";

        public const string NWAuthDummyID = "root";
        public const string NWAuthDummyPW = "root";

        /// <summary>
        /// Both prefixes end in a hyphen and contain no number of their own.
        /// </summary>
        public const string BWC_NO_WLAN2_INDEX = "WLAN2-";
        public const string BWC_NO_BLE_INDEX = "BLE-";

        //PI範囲表示
        public const string PIScanRangeXmlFileName = "PIScanRange.xml";

        /// <summary>
        /// Two audio decoder filter files that differ only by the NoMic suffix; both share the
        /// BWCmk4 prefix with BWCmk4Filters.
        /// </summary>
        public const string BWCmk4AudioDecoder             = "BWCmk4AudioDecoder.ax";
        public const string BWCmk4AudioDecoderNoMic        = "BWCmk4AudioDecoderNoMic.ax";
    }
}
