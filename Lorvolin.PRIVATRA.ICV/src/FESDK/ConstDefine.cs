namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Shared names, headers, ports, limits and model names for the desktop side. A restored file
    /// passes through three names for one base: the restoring extension with $, then the final
    /// extension on success, or the extension with # on failure. For example, a video goes .av$ to
    /// .av or .av#. A local-time name inserts the single letter "l" before the extension, so .av$
    /// becomes l.av$. Video, meta and restoration names all use that letter and must stay in step.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ConstDefine
    {
        // リストアファイルの拡張子
        /// <summary>
        /// リストア中ファイルの第一拡張子
        /// </summary>
        public const string RestorationFile1Extention = ".$$1";
       
        /// <summary>
        /// リストア中ファイルの第二拡張子
        /// </summary>
        public const string RestorationFile2Extention = ".$$2";

        /// <summary>
        /// リストア失敗ファイルの第一拡張子
        /// </summary>
        public const string RestorationFailFile1Extention = ".##1";

        /// <summary>
        /// リストア失敗ファイルの第二拡張子
        /// </summary>
        public const string RestorationFailFile2Extention = ".##2";

        // 映像データファイルの拡張子
        /// <summary>
        /// リストア中の映像ファイル拡張子(世界時)
        /// </summary>
        public const string RestVideoFileExtention = ".av$";
        
        /// <summary>
        /// リストア失敗映像ファイル拡張子(世界時)
        /// </summary>
        public const string RestFailVideoFileExtention = ".av#";
      
        /// <summary>
        /// 映像ファイル拡張子(世界時)
        /// </summary>
        public const string VideoFileExtention = ".av";
        /// <summary>
        /// リストア中の映像ファイル拡張子(現地時)
        /// </summary>
        public const string RestVideoFileLocalTimeExtention = "l.av$";
       
        /// <summary>
        /// リストア失敗映像ファイル拡張子(現地時)
        /// </summary>
        public const string RestFailVideoFileLocalTimeExtention = "l.av#";
       
        /// <summary>
        /// 映像ファイル拡張子(現地時)
        /// </summary>
        public const string VideoFileLocalTimeExtention = "l.av";
        // メタデータファイルの拡張子
        /// <summary>
        /// リストア中のメタファイル拡張子(世界時)
        /// </summary>
        public const string RestMetaFileExtention = ".xm$";
       
        /// <summary>
        /// リストア中失敗メタファイル拡張子(世界時)
        /// </summary>
        public const string RestFailMetaFileExtention = ".xm#";
       
        /// <summary>
        /// メタファイル拡張子(世界時)
        /// </summary>
        public const string MetaFileExtention = ".xml";
       
        /// <summary>
        /// リストア中のメタファイル拡張子(現地時)
        /// </summary>
        public const string RestMetaFileLocalTimeExtention = "l.xm$";
       
        /// <summary>
        /// リストア失敗メタファイル拡張子(現地時)
        /// </summary>
        public const string RestFailMetaFileLocalTimeExtention = "l.xm#";
      
        /// <summary>
        /// メタファイル拡張子(現地時)
        /// </summary>
        public const string MetaFileLocalTimeExtention = "l.xml";
      
        /// <summary>
        /// ブックマークファイル拡張子
        /// </summary>
        public const string BookmarkFileExtention = ".xml";
        /// <summary>
        /// ブックマークファイル拡張子(世界時)
        /// </summary>
        public const string BookmarkFileWorldTimeExtention = "b.xml";
        /// <summary>
        /// ブックマークファイル拡張子(現地時)
        /// </summary>
        public const string BookmarkFileLocalTimeExtention = "m.xml";
        
        /// <summary>
        /// ファイル名の付加文字列(現地時)
        /// </summary>
        public const string VideoFileLocalTimeAttachName = "l";
       
        /// <summary>
        /// ファイル名の付加文字列(現地時)
        /// </summary>
        public const string MetaFileLocalTimeAttachName = "l";
       
        /// <summary>
        /// ファイル名の付加文字列(リストア現地時)
        /// </summary>
        public const string RestorationFileLocalTimeAttachName = "l";
       
        /// <summary>
        /// ファイル名の付加文字列（ブックマーク現地時）
        /// </summary>
        public const string BookmarFileLocalTimeAttachName = "m";
      
        /// <summary>
        /// ファイル名の付加文字列（ブックマーク世界時）
        /// </summary>
        public const string BookmarFileWorldTimeAttachName = "b";
      
        /// <summary>
        /// SDカード用の転送先スロット
        /// </summary>
        public const string SDSlotName = "slot";
       
        /// <summary>
        /// ローカル用の転送先スロット
        /// </summary>
        public const string LocalName = "local";
       
        /// <summary>
        /// データ録画用スロット
        /// </summary>
        public const string DataName = "data";
       
        /// <summary>
        /// For エクスポート
        /// </summary>
        public const string ExportName = "export";
      
        /// <summary>
        /// For インポート
        /// </summary>
        public const string ImportName = "import";
      
        /// <summary>
        /// IncaVmsのIncarVideo-Serv格納フォルダ名
        /// </summary>
        public const string IncarVideoServer = "Incarvideo_serv";
     
        // 自動更新用リストの拡張子
        /// <summary>
        /// 応答用 UpdateVersionXML名
        /// </summary>
        public const string UpdateVersionFile = "UpdateVersion.xml";
        /// <summary>
        /// ソフトウェアアップデート設定ファイル名(FE)
        /// </summary>
        public const string UpdateApplicationFileDefault = "CC7CFEA18E6E.msi";

        /// <summary>
        /// ソフトウェアアップデート設定ファイル名(FE)
        /// </summary>
        public const string UpdateApplicationFile = "App.exe";

        /// <summary>
        /// ソフトウェアアップデート設定ファイル拡張子(FE)
        /// </summary>
        public const string UpdateApplicationFileExtention = ".msi";

        /// <summary>
        /// ソフトウェアアップデート圧縮ファイル拡張子(FE)
        /// </summary>
        public const string UpdateCPApplicationFileExtention = ".apk";
        /// <summary>
        /// Temporary extension used while the compressed application file is handled.
        /// </summary>
        public const string UpdateApplicationCompressFileExtention = ".tmp";

        /// <summary>
        /// 管理者アップデートファイル名(VPU)
        /// </summary>
        public const string UpdateOfficerFileVPU = "wofficer.txt";

        /// <summary>
        /// 管理者アップデートファイル名(FE)
        /// </summary>
        public const string UpdateOfficerFileFE = "wofficerFE.txt";

        /// <summary>
        /// 管理者パーミッション情報ファイル名(FE)
        /// </summary>
        public const string UpdateOfficerPermissionFileFE = "user04.xml";

        /// <summary>
        /// Agencyアップデートファイル名(VPU)
        /// </summary>
        public const string UpdateAgencyFileVPU = "wagency.txt";

        /// <summary>
        /// Unitアップデートファイル名(VPU)
        /// </summary>
        public const string UpdateUnitFileVPU = "wunit.txt";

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
        /// ユーザリスト名(VPU)
        /// </summary>
        public const string UpdateUserListDefault = "19800101123050.usr";

        /// <summary>
        /// ユーザリスト拡張子
        /// </summary>
        public const string UpdateUserListFileExtention = ".usr";
        /// <summary>
        /// Fixed name for the user list. It shares the .usr extension with the timestamp-style
        /// default name above.
        /// </summary>
        public const string UpdateUserListFile = "UserList.usr";

        /// <summary>
        /// VPU設定ファイル拡張子
        /// </summary>
        public const string UpdateVPUConfigFileExtention = ".crgz";

        /// <summary>
        /// VPU機設定ファイル名
        /// </summary>
        public const string UpdateVPUConfigFile = "VPUConfig.crgz";

        /// <summary>
        /// VPU設定ファイル拡張子
        /// </summary>
        public const string UpdateVPUConfigFileV19Extention = ".c15";

        /// <summary>
        /// VPU設定ファイル名
        /// </summary>
        public const string UpdateVPUConfigFileV19 = "VPUConfig.c15";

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
        /// VPUバージョンアップファイル名
        /// </summary>
        public const string UpdateVPUFirmwareFile = "VPUFirmware.vup";

        /// <summary>
        /// カメラバージョンアップファイル名
        /// </summary>
        public const string UpdateCameraFirmwareFile = "UpdateCameraFirmwareFile.cvup";

        /// <summary>
        /// 5項目ラベル変更ファイル名(VPU)
        /// </summary>
        public const string UpdateFiveFieldNameFile = "5FieldName.fld";

        /// <summary>
        /// 5項目ラベル変更ファイル拡張子
        /// </summary>
        public const string UpdateFiveFieldNameFileExtention = ".fld";

        /// <summary>
        /// アプリケーションの初期コンフィグファイル名
        /// </summary>
        public const string ApplicationConfigFileName = "config.xml";
       
        /// <summary>
        /// ソフトウェアのコンフィグファイル名
        /// </summary>
        public const string SaveConfigFileName = "configuration.cgz";
       
        /// <summary>
        /// VPU設定ファイル拡張子
        /// </summary>
        public const string VpuConfigFileExtention = ".cfg";

        /// <summary>
        /// レーザーガンライブラリ拡張子
        /// </summary>
        public const string RadarGunLibraryExtention = ".api";

        /// <summary>
        /// レーザーガンライブラリ名頭文字
        /// </summary>
        public const string RadarGunLibraryPrefix = "rg";

        /// <summary>
        /// 分類ファイルのファイル名
        /// </summary>
        public const string UpdateClassifyFileVPU = "classify.txt";
        /// <summary>
        /// 設定ファイルを格納するフォルダ名
        /// </summary>
        public const string ConfigDirName = "Setting";
       
        /// <summary>
        /// CSVファイル検査をする為のSourceファイルのヘッダータイトル
        /// </summary>
        public const string SourceFileHeader = "Source=";
       
        /// <summary>
        /// CSVファイル検査をする為のAreaファイルのヘッダータイトル
        /// </summary>
        public const string AreaFileHeader = "Area=";
      
        /// <summary>
        /// CSVファイル検査をする為のShiftファイルのヘッダータイトル
        /// </summary>
        public const string ShiftFileHeader = "Shift=";
      
        /// <summary>
        /// CSVファイル検査をする為のAgencyファイルのヘッダータイトル
        /// </summary>
        public const string AgencyFileHeader = "Agency=";
      
        /// <summary>
        /// CSVファイル検査をする為のUnitファイルのヘッダータイトル
        /// </summary>
        public const string UnitFileHeader = "Unit=";
        
        /// <summary>
        /// CSVファイル検査をする為のClassifyファイルのヘッダータイトル
        /// </summary>
        public const string ClassifyFileHeader = "Classify";
        
        /// <summary>
        /// デフォルト分類を表す文字列
        /// </summary>
        public const string DefaultClassifyFileHeader = "DefaultSelection";
        
        /// <summary>
        /// Officerファイルのファーストネーム情報ヘッダー
        /// </summary>
        public const string OfficerFileHeader_FirstName = "FirstName=";
      
        /// <summary>
        /// Officerファイルのミドルネーム情報ヘッダー
        /// </summary>
        public const string OfficerFileHeader_MiddleName = "MiddleName=";
      
        /// <summary>
        /// Officerファイルの名前情報ヘッダー
        /// </summary>
        public const string OfficerFileHeader_LastName = "LastName=";
      
        /// <summary>
        /// OfficerファイルのID情報ヘッダー
        /// </summary>
        public const string OfficerFileHeader_ID = "ID=";
     
        /// <summary>
        /// Officerファイルのパスワード情報ヘッダー
        /// </summary>
        public const string OfficerFileHeader_Password = "Password=";

        /// <summary>
        /// Officerファイルのパスワード有効日数情報ヘッダー
        /// </summary>
        public const string OfficerFileHeader_WHour = "WHour=";

        /// <summary>
        /// Officerファイルのパスワード有効日数情報ヘッダー
        /// </summary>
        public const string OfficerFileHeader_Border = "Border=";

        /// <summary>
        /// 5項目ラベル変更ファイルのヘッダーフィールド情報ヘッダー
        /// </summary>
        public const string FiveFieldFileHeader = "Field";

        /// <summary>
        /// 5項目ラベル変更ファイルの項目1初期値
        /// </summary>
        public const string Field1DefaultName = "Agency";

        /// <summary>
        /// 5項目ラベル変更ファイルの項目2初期値
        /// </summary>
        public const string Field2DefaultName = "Unit";

        /// <summary>
        /// 5項目ラベル変更ファイルの項目3初期値
        /// </summary>
        public const string Field3DefaultName = "Shift";

        /// <summary>
        /// 5項目ラベル変更ファイルの項目4初期値
        /// </summary>
        public const string Field4DefaultName = "Area";

        /// <summary>
        /// 5項目ラベル変更ファイルの項目5初期値
        /// </summary>
        public const string Field5DefaultName = "Vehicle ID";

        /// <summary>
        /// 静止画保存ファイルフォーマット
        /// </summary>
        public const string SnapshotFileName = "%Y-%m-%d_%H-%M-%S.bmp";


        /// <summary>
        /// 静止画保存ファイルフォーマット（メイン）
        /// </summary>
        public const string SnapshotFileNameMain = "%Y-%m-%d_%H-%M-%S-%f_Main.bmp";
        
        /// <summary>
        /// 静止画保存ファイルフォーマット（サブ）
        /// </summary>
        public const string SnapshotFileNameSub = "%Y-%m-%d_%H-%M-%S-%f_Sub.bmp";

        /// <summary>
        /// 静止画保存ファイルフォーマット（メイン）
        /// </summary>
        public const string SnapshotFileNameMain_Int = "%Y-%m-%d_%H-%M-%S-00_Main.bmp";
        
        /// <summary>
        /// 静止画保存ファイルフォーマット（サブ）
        /// </summary>
        public const string SnapshotFileNameSub_Int = "%Y-%m-%d_%H-%M-%S-00_Sub.bmp";

        /// <summary>
        /// Temporary still-image names for the V25 model (WJ-VR30). They are fixed JPEG names with
        /// no time pattern, so each new snapshot reuses the same name.
        /// </summary>
        public const string SnapshotFileNameMainV25 = "tmp_snapshot_main.jpg";

        /// <summary>
        /// Sub-camera counterpart of the fixed V25 main snapshot name.
        /// </summary>
        public const string SnapshotFileNameSubV25 = "tmp_snapshot_sub.jpg";

        /// <summary>
        /// VPU機種名V12
        /// </summary>
        public const string VpuModelName_V12 = "AG-CPD10";

        /// <summary>
        /// VPU機種名V19
        /// </summary>
        public const string VpuModelName_V19 = "AG-CPD15";

        /// <summary>
        /// VPU機種名V20
        /// </summary>
        public const string VpuModelName_V20 = "AG-CPD20";

        /// <summary>
        /// VPU機種名V25
        /// </summary>
        public const string VpuModelName_V25 = "WJ-VR30";

        /// <summary>
        /// VPU機種名V40
        /// </summary>
        public const string VpuModelName_V40 = "WJ-VPU4000";

        /// <summary>
        /// CaseFileNumberファイルのID情報ヘッダー
        /// </summary>
        public const string CaseFileNumberHeader_ID = "CFN";
       
        /// <summary>
        /// CaseFileNumberのID情報初期値
        /// </summary>
        public const string CaseFileNumber_ID_001 = "CFN_001";
      
        /// <summary>
        /// CaseFileNumberのID情報初期値
        /// </summary>
        public const string CaseFileNumber_ID_002 = "CFN_002";

        /// <summary>
        /// CaseFileNumberのID情報初期値
        /// </summary>
        public const string CaseFileNumber_ID_003 = "CFN_003";

        /// <summary>
        /// 管理者アップデートファイル名(VPU)
        /// </summary>
        public const string UpdateOfficerFileVPUXOR = "wofficer.bin";

        /// <summary>
        /// 更新ファイル暗号化テンポラリファイル名
        /// </summary>
        public const string UpdateOfficerFileTempComp = "comp.mgz";

        /// <summary>
        /// 5項目ラベル変更ファイル(5Fields.txt)ファイル名(FE)
        /// </summary>
        public const string FIVEFILELS_FILENAME = "5Fields.txt";

        /// <summary>
        /// モード定義ファイルの値
        /// </summary>
        public const string NOTSPECIFIED_VPU = "UNSPECIFIED";

        /// <summary>
        /// モード定義ファイルの値
        /// </summary>
        public const string NOTSPECIFIED_UI = "Not Specified";

        /// <summary>
        /// モード定義ファイルの値
        /// </summary>
        public const string MANDATORY_VPU = "MANDATORY";

        /// <summary>
        /// モード定義ファイルの値
        /// </summary>
        public const string PROTECTED_VPU = "PROTECTED";

        /// <summary>
        /// モード定義ファイルの値
        /// </summary>
        public const string INVISIBLE_VPU = "INVISIBLE";

        /// <summary>
        /// モード定義ファイルの値
        /// </summary>
        public const string VALIDATE_VPU = "VALIDATE";

        /// <summary>
        /// モード定義ファイルの値
        /// </summary>
        public const string VALIDATED_VPU = "VALIDATED";

        /// <summary>
        /// This is a static array, not a constant. Any code that writes to an element changes the
        /// live display order for every user of the class. Its five entries name channels 1 to 5 in
        /// display order.
        /// </summary>
        public static int[] LiveDisplayChannelOrder = new int[] { 1, 2, 3, 4, 5 };

        /// <summary>
        /// Plain text extension for update files.
        /// </summary>
        public const string UpdateTxtFileExtention = ".txt";

        /// <summary>
        /// VPU configuration file name used in updates.
        /// </summary>
        public const string UpdateVpuConfigFile = "ca.xml";

        /// <summary>
        /// Application configuration file name used in updates. It pairs with the default file
        /// below.
        /// </summary>
        public const string UpdateApplicationConfigFile = "ca_ext0.xml";

        /// <summary>
        /// Default application configuration file used in updates.
        /// </summary>
        public const string UpdateApplicationDefaultFile = "ca_ext_def0.xml";

        /// <summary>
        /// Value written for "case file number required". It is lower-case "y", and CFNREQUIRED_NO
        /// is "n".
        /// </summary>
        public const string CFNREQUIRED_YES = "y";

        /// <summary>
        /// Value written when a case file number is not required.
        /// </summary>
        public const string CFNREQUIRED_NO = "n";

        /// <summary>
        /// ビデオポート1
        /// </summary>
        public const int VideoPort_V19 = 5000;

        /// <summary>
        /// オーディオ1ポート
        /// </summary>
        public const int Audio1Port_V19 = 5002;

        /// <summary>
        /// オーディオ2ポート
        /// </summary>
        public const int Audio2Port_V19 = 5004;

        /// <summary>
        /// ビデオポート1
        /// </summary>
        public const int Video1Port = 5004;

        /// <summary>
        /// ビデオポート2
        /// </summary>
        public const int Video2Port = 5006;

        /// <summary>
        /// オーディオ1ポート
        /// </summary>
        public const int Audio1Port = 5020;

        /// <summary>
        /// オーディオ2ポート
        /// </summary>
        public const int Audio2Port = 5022;

        /// <summary>
        /// オーディオ3ポート
        /// </summary>
        public const int Audio3Port = 5024;

        /// <summary>
        /// オーディオ4ポート
        /// </summary>
        public const int Audio4Port = 5026;

        /// <summary>
        /// 連続撮影時のポート
        /// </summary>
        public const int HttpPort = 81;

        /// <summary>
        /// 案件番号の文字列桁数
        /// </summary>
        public const int CaseFileNumberLength = 50;

        /// <summary>
        /// ユーザIDの文字列桁数
        /// </summary>
        public const int UserInfoIDMaxLength = 128;

        /// <summary>
        /// ユーザ情報の文字列桁数
        /// </summary>
        public const int UserInfoMaxLength = 3500;

        /// <summary>
        /// 管理者ユーザの最大数
        /// </summary>
        public const int OfficerMaxCount = 40000;

        /// <summary>
        /// レーザーガンライブラリ保存最大数
        /// </summary>
        public const int RadarGunLibraryMaxCount = 10;
        /// <summary>
        /// Library limit for the V25 model, replacing the general limit of 10 above.
        /// </summary>
        public const int RadarGunLibraryMaxCount_V25 = 25;

        /// <summary>
        /// 5項目ラベル変更ファイルの文字列桁数
        /// </summary>
        public const int FiveFieldNameMaxLength = 50;

        /// <summary>
        /// 標準TCP接続のタイムアウト値(30秒)
        /// </summary>
        public const int DefaultReceiveTimeout = 30000;

        /// <summary>
        /// 60sec TCP接続のタイムアウト値(60秒)
        /// </summary>
        public const int ReceiveTimeout60sec = 60000;

        /// <summary>
        /// 120sec TCP接続のタイムアウト値(120秒)
        /// </summary>
        public const int ReceiveTimeout120sec = 120000;

        /// <summary>
        /// 音声ボリューム初期値（V25）
        /// </summary>
        public const int AudioVolume_V25 = 80;

        /// <summary>
        /// ライブ映像配信の開始ポート番号
        /// </summary>
        public const int LivePortStart = 5030;

        /// <summary>
        /// ライブ映像配信のポート域
        /// </summary>
        public const int LivePortRange = 32;

        /// <summary>
        /// 静止画のデフォルトフォーマット
        /// </summary>
        public const int SnapShot_FileFormat = 1;

        /// <summary>
        /// ソフトウェアアップデート設定ファイル名(FE)
        /// </summary>
        public const string UpdateAppSettingFileDefault = "FEMsiUpdateSetting.xml";
        /// <summary>
        /// ソフトウェアアップデート一時ファイル名(FE)
        /// </summary>
        public const string UpdateAppTempFileDefault = "temp_CC7CFEA18E6E.msi";

        /// <summary>
        /// FE個別情報送信ファイル
        /// </summary>
        public const string PCInfoFile = "USER05";

        /// <summary>
        /// FE個別ターゲット情報受信ファイル
        /// </summary>
        public const string TargetInfoFile = "targetinfo";

        /// <summary>
        /// FE個別情報送信ファイル
        /// </summary>
        public const string PCInfoFilePattern = @"USER05_.{32}.TXT$";

        /// <summary>
        /// FE個別ターゲット情報受信ファイル
        /// </summary>
        public const string TargetInfoFilePattern = @"targetinfo_.{32}.TXT$";
    }
}
