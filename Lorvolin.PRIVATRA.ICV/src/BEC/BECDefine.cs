/*
 * Groups the BEC constants: characters barred from input, relative folder and file names, length
 * and count limits, file names for several external viewers, window message numbers and
 * launch-mode names. Every member is static and nothing here runs code, so the values take effect
 * only through the code that reads them. Each const is copied into every assembly that uses it
 * when that assembly is built, so changing a value needs those callers rebuilt. AvFilterFiles is
 * the only member that is not a const: it is read at run time, and although the field cannot be
 * reassigned, its array elements can still be overwritten.
 */
namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// BEC定数
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class BECDefine
    {
        //LFEC-1027 Start
        /// <summary>
        /// 使用禁止文字列を定義。
        /// </summary>
        public const string ProhibitionStr = "/,;*|";
        /// <summary>
        /// テキスト項目に入力不可とする特殊文字の定義
        /// </summary>
        public const string FillTextProhibitionStr = "'\"";
        //LFEC-1027 End
        /// <summary>
        /// ユーザー設定情報一時保存ファイル
        /// </summary>
        public const string userNameExportName = "BECLoginUser.xml";

        /// <summary>
        /// ログ出力パス
        /// </summary>
        public const string logExportPath = @"BEC\Log";

        /// <summary>
        /// サムネイル用ダウンロードフォルダ名。
        /// </summary>
        public const string thumbnailPath = "Thumbnail";

        /// <summary>
        /// ダウンロードファイル用ファイル名
        /// </summary>
        public const string downloadFilePath = @"BEC\DownloadFile";

        /// <summary>
        /// ログオフまでの時間（秒）
        /// </summary>
        public const int LogOffTime = 300;

        /// <summary>
        /// GW Owner
        /// </summary>
        public const uint GW_OWNER = 4;

        /// <summary>
        /// 「高度検索実施・検索結果表示」時の該当件数がこの件数を超えた場合、画面側で警告メッセージを表示する（BES変更禁止）
        /// </summary>
        public const int seachCountMax = 2000;
        /// <summary>
        /// Spelled "seach" like seachCountMax above, so a text search for "search" finds neither.
        /// As a const of 20, each caller keeps the value it was built with.
        /// </summary>
        public const int seachItemsMax = 20;

        /// <summary>
        /// 事件概要
        /// </summary>
        public const int NoneMaxLength = 50;

        /// <summary>
        /// キャビネットの最大文字数
        /// </summary>
        public const int CabinetMaxLength = 20;

        /// <summary>
        /// 事件動画のタイトル最大文字数
        /// </summary>
        public const int TitleMaxLength = 100;

        /// <summary>
        /// 事件動画の備考最大文字数
        /// </summary>
        public const int NoteMaxLength = 400;

        /// <summary>
        /// 地区の最大文字数
        /// </summary>
        public const int AreaMaxLength = 100;

        /// <summary>
        /// 登録媒体の最大文字数
        /// </summary>
        public const int SourceMaxLength = 100;

        /// <summary>
        /// 取締官（受領者）の最大文字数
        /// </summary>
        public const int OfficerMaxLength = 103;

        /// <summary>
        /// ブックマークのブックマーク注釈の最大文字数
        /// </summary>
        public const int BookmarkNoteMaxLength = 8000;

        /// <summary>
        /// ブックマークのイベント種別の最大文字数
        /// </summary>
        public const int BookmarkEventTypeMaxLength = 99;

        /// <summary>
        /// ヘッダー最大幅
        /// </summary>
        public const int HeaderMaxWidth = 1024;

        /// <summary>
        /// ユーザーの最大登録件数
        /// </summary>
        public const int userInfoRegMax = 2000;

        /// <summary>
        /// ユーザグループの最大登録件数
        /// </summary>
        public const int groupInfoRegMax = 2000;

        /// <summary>
        /// キャビネットの最大登録件数
        /// </summary>
        public const int cabinetInfoRegMax = 10000;

        /// <summary>
        /// Vタグの最大登録件数
        /// </summary>
        public const int vTagInfoRegMax = 10;

        /// <summary>
        /// 動画再生ソフトの実行ファイルのファイル名
        /// </summary>
        public const string playername = "AVViewer.exe";

        /// <summary>
        /// 動画再生ソフトのコントロールファイルのファイル名
        /// </summary>
        public const string playerctrl = "InCarVideoX3.ocx";

        /// <summary>
        /// 動画再生ソフトのコントロールファイル2のファイル名
        /// </summary>
        public const string playerctrl2 = "mch264dec.dll";

        /// <summary>
        /// 動画再生ソフトのコントロールファイル数
        /// </summary>
        public const int playerctrlNum = 4;

        /// <summary>
        /// 動画再生ソフトの引数に指定する設定ファイルのファイル名
        /// </summary>
        public const string settingfile = "BEPlayerArgs.xml";

        /// <summary>
        /// BES起動モード指定引数
        /// </summary>
        public const string becmode = "-BECMode";

        /// <summary>
        /// 動画確認再生時の引数
        /// </summary>
        public const string playmode = "-BECPlay";

        /// <summary>
        /// 動画確認再生時の引数
        /// </summary>
        public const string playmode2 = "-BECPlay2";

        /// <summary>
        /// ビルトイン動画確認再生時の引数
        /// </summary>
        public const string orgfile = "Org";

        #region ウェアラブルカメラビューワ
        /// <summary>
        /// ウェアラブルカメラビューワの実行ファイルのファイル名
        /// </summary>
        public const string wcamPlayerName = "ICVWcamViewer.exe";

        /// <summary>
        /// ウェアラブルカメラビューワのコントロールファイルのファイル名
        /// </summary>
        public const string wcamPlayerCtrl1 = "AxInterop.IPROPSAPILib.dll";
        /// <summary>
        /// These are the rest of the wearable camera viewer's support files, one constant per file
        /// name, and the number in each name only keeps them apart. wcamPlayerCtrlNum below is a
        /// separate literal, so adding or removing a name here does not change it.
        /// </summary>
        public const string wcamPlayerCtrl2 = "cnviadapter.ax";
        /// <summary>
        /// The same name is also inCarVideoXSCtrl1, and with a bin\ prefix it is NDViewerCtrl8.
        /// Each is its own constant, so renaming the entry in one list leaves the others as they
        /// are.
        /// </summary>
        public const string wcamPlayerCtrl3 = "declib.dll";
        public const string wcamPlayerCtrl4 = "ePTZ.dll";
        public const string wcamPlayerCtrl5 = "FilterDecoderWCAM.manifest";
        /// <summary>
        /// This is wcamPlayerName followed by .manifest, the name Windows looks for beside an
        /// executable. If the viewer executable is renamed, this name has to change with it.
        /// </summary>
        public const string wcamPlayerCtrl6 = "ICVWcamViewer.exe.manifest";
        /// <summary>
        /// Interop.IPROPSAPILib.dll and AxInterop.IPROPSAPILib.dll (wcamPlayerCtrl1) follow the
        /// names .NET tools give to an interop assembly for a COM type library and to its ActiveX
        /// wrapper. ipropsapi.ocx is listed with them.
        /// </summary>
        public const string wcamPlayerCtrl8 = "Interop.IPROPSAPILib.dll";
        public const string wcamPlayerCtrl9 = "IPPCustomDll.dll";
        public const string wcamPlayerCtrl10 = "ipropsapi.dll";
        public const string wcamPlayerCtrl11 = "ipropsapi.ocx";
        public const string wcamPlayerCtrl12 = "ipropsapidevice.dll";
        public const string wcamPlayerCtrl13 = "ipropsapidsfilters.ax";
        public const string wcamPlayerCtrl14 = "ipropsapiftp.dll";
        public const string wcamPlayerCtrl15 = "ipropsapishmlogger.dll";
        public const string wcamPlayerCtrl16 = "ipropsapivideo.dll";
        public const string wcamPlayerCtrl17 = "libwrtsp.dll";
        /// <summary>
        /// log4net.dll is also inCarVideoXSCtrl49, one of several file names the viewer lists
        /// share.
        /// </summary>
        public const string wcamPlayerCtrl18 = "log4net.dll";
        public const string wcamPlayerCtrl19 = "log4netViewer.config";
        /// <summary>
        /// mfc80.dll, mfc80u.dll, msvcp80.dll, msvcr80.dll and the two VC80 manifests appear again
        /// as inCarVideoXSCtrl16 to 24. That list also adds mfc80ENU.dll, msvcm80.dll and an MFCLOC
        /// manifest.
        /// </summary>
        public const string wcamPlayerCtrl20 = "mfc80.dll";
        public const string wcamPlayerCtrl21 = "mfc80u.dll";
        public const string wcamPlayerCtrl22 = "Microsoft.VC80.CRT.manifest";
        public const string wcamPlayerCtrl23 = "Microsoft.VC80.MFC.manifest";
        public const string wcamPlayerCtrl24 = "MPEG4VideoDecoder2AS.ax";
        public const string wcamPlayerCtrl25 = "msvcp80.dll";
        public const string wcamPlayerCtrl26 = "msvcr80.dll";
        public const string wcamPlayerCtrl27 = "pg726dec.ax";
        public const string wcamPlayerCtrl28 = "pg726enc.ax";
        public const string wcamPlayerCtrl29 = "picprocgrabber.ax";
        /// <summary>
        /// The AS ending makes this a different file from PMCK264DecodeFilter.ax (NDViewerCtrl23,
        /// inCarVideoXSCtrl9) and from PMCK264DecodeFilter2AS.ax (inCarVideoXSCtrl30), so the names
        /// must not be swapped.
        /// </summary>
        public const string wcamPlayerCtrl30 = "PMCK264DecodeFilterAS.ax";
        public const string wcamPlayerCtrl31 = "qnuladapter.ax";
        public const string wcamPlayerCtrl32 = "rphlib.dll";
        public const string wcamPlayerCtrl33 = "rsndadapter.ax";
        public const string wcamPlayerCtrl34 = "RTSPlib.dll";
        public const string wcamPlayerCtrl35 = "sensordatagrabber.ax";
        public const string wcamPlayerCtrl36 = "Stabilization.dll";
        /// <summary>
        /// This is an XML file, not a library or filter module like most of the names in this list.
        /// </summary>
        public const string wcamPlayerCtrl37 = "WcamViewerDB.xml";
        public const string wcamPlayerCtrl38 = "WcamViewerLib.dll";
        /// <summary>
        /// Unlike the other names, this one contains spaces, so code that joins it into a path or
        /// command line cannot split on spaces.
        /// </summary>
        public const string wcamPlayerCtrl40 = "Wearable Camera Viewer Software.chm";

        /// <summary>
        /// ウェアラブルカメラビューワのコントロールファイル数
        /// </summary>
        public const int wcamPlayerCtrlNum = 41;
        #endregion

        #region N-Enterprise Viewer
        /// <summary>
        /// N-Enterprise Viewerの実行ファイルのファイル名
        /// </summary>
        public const string NDViewerName = "NX_Viewer.exe";
        /// <summary>
        /// NDViewerCtrl1 to 4 have no folder part, while NDViewerCtrl5 to 30 begin with bin\. That
        /// makes the later ones paths one level below wherever the caller joins them.
        /// </summary>
        public const string NDViewerCtrl1 = "NX_Viewer.exe.manifest";
        /// <summary>
        /// An .ini settings file, kept in the same place as the executable rather than under bin\.
        /// </summary>
        public const string NDViewerCtrl2 = "ndviewer.ini";
        public const string NDViewerCtrl3 = "FileExtensionProc.exe";
        public const string NDViewerCtrl4 = "ViewerResource_en.dll";
        /// <summary>
        /// The @ keeps each backslash literal. Without it, \A would not compile, because it is not
        /// a C# escape sequence.
        /// </summary>
        public const string NDViewerCtrl5 = @"bin\AACDecodeFilter.ax";
        public const string NDViewerCtrl6 = @"bin\BFDecodeFilter.ax";
        /// <summary>
        /// Here the @ matters most: in a normal literal \b is the backspace escape, so the value
        /// would silently become bin, then a backspace, then in.manifest.
        /// </summary>
        public const string NDViewerCtrl7 = @"bin\bin.manifest";
        public const string NDViewerCtrl8 = @"bin\declib.dll";
        public const string NDViewerCtrl9 = @"bin\G726RTPRPHND.ax";
        public const string NDViewerCtrl10 = @"bin\H264RTPRPH.ax";
        public const string NDViewerCtrl11 = @"bin\ImageCorrection.dll";
        public const string NDViewerCtrl12 = @"bin\IPPCustomDll.dll";
        /// <summary>
        /// Without the bin\ prefix, the same name is inCarVideoXSCtrl76.
        /// </summary>
        public const string NDViewerCtrl13 = @"bin\mc_dec_hevc.dll";
        public const string NDViewerCtrl14 = @"bin\MP4FileReader.ax";
        public const string NDViewerCtrl15 = @"bin\MP4RTPRPH.ax";
        public const string NDViewerCtrl16 = @"bin\MPEG4VideoDecoder.ax";
        public const string NDViewerCtrl17 = @"bin\MPEG4VideoDecoder2.ax";
        public const string NDViewerCtrl18 = @"bin\N3AFileReaderND.ax";
        public const string NDViewerCtrl19 = @"bin\N3RFileReader.ax";
        public const string NDViewerCtrl20 = @"bin\NX_ViewerHelper.dll";
        public const string NDViewerCtrl21 = @"bin\pg726dec.ax";
        public const string NDViewerCtrl22 = @"bin\Playback.ax";
        public const string NDViewerCtrl23 = @"bin\PMCK264DecodeFilter.ax";
        /// <summary>
        /// The InCarVideoXS list names PSN265DecodeFilterAS.ax instead (inCarVideoXSCtrl77), and
        /// the AS ending makes that a different file.
        /// </summary>
        public const string NDViewerCtrl24 = @"bin\PSN265DecodeFilter.ax";
        public const string NDViewerCtrl25 = @"bin\SSBDAlpsLibCrypto.dll";
        public const string NDViewerCtrl26 = @"bin\SSBDLibs3block.dll";
        public const string NDViewerCtrl27 = @"bin\UemsDataManagerRen.dll";
        public const string NDViewerCtrl28 = @"bin\WebAudioND.ocx";
        public const string NDViewerCtrl29 = @"bin\WebMediaNX.ocx";
        public const string NDViewerCtrl30 = @"bin\WebVideoNX.ocx";

        #endregion

        /// <summary>
        /// InCarVideoXS用ファイル名定義
        /// </summary>
            public const string inCarVideoXSCtrl1  = "declib.dll";
            /// <summary>
            /// The InCarVideoXS file names have no folder part, and the number in each name only
            /// keeps the constants apart. Unlike AvFilterFiles, these are separate consts rather
            /// than an array, so each one is referenced by its own name.
            /// </summary>
            public const string inCarVideoXSCtrl2  = "ePTZ.dll";
            public const string inCarVideoXSCtrl3  = "g726cd_x86.dll ";
            public const string inCarVideoXSCtrl4  = "G726DecodeFilter.ax";
            public const string inCarVideoXSCtrl5  = "icvdsfilters.ax";
            public const string inCarVideoXSCtrl6  = "IPPCustomDll.dll";
            public const string inCarVideoXSCtrl7  = "libwrtsp.dll";
            public const string inCarVideoXSCtrl8  = "picprocgrabber.ax";
            public const string inCarVideoXSCtrl9  = "PMCK264DecodeFilter.ax";
            public const string inCarVideoXSCtrl10 = "qnuladapter.ax";
            public const string inCarVideoXSCtrl11 = "rphlib.dll";
            public const string inCarVideoXSCtrl12 = "rsndadapter.ax";
            public const string inCarVideoXSCtrl13 = "RTSPlib.dll";
            public const string inCarVideoXSCtrl14 = "sensordatagrabber.ax";
            public const string inCarVideoXSCtrl15 = "Stabilization.dll";
            /// <summary>
            /// mfc80ENU.dll, msvcm80.dll and the MFCLOC manifest appear only in this list. The
            /// other 80-series names here repeat those in the wearable camera list.
            /// </summary>
            public const string inCarVideoXSCtrl16 = "mfc80.dll";
            public const string inCarVideoXSCtrl17 = "mfc80ENU.dll";
            public const string inCarVideoXSCtrl18 = "mfc80u.dll";
            public const string inCarVideoXSCtrl19 = "msvcm80.dll";
            public const string inCarVideoXSCtrl20 = "msvcp80.dll";
            public const string inCarVideoXSCtrl21 = "msvcr80.dll";
            public const string inCarVideoXSCtrl22 = "Microsoft.VC80.CRT.manifest";
            public const string inCarVideoXSCtrl23 = "Microsoft.VC80.MFC.manifest";
            public const string inCarVideoXSCtrl24 = "Microsoft.VC80.MFCLOC.manifest";
            public const string inCarVideoXSCtrl25 = "FilterDecoder.manifest";
            /// <summary>
            /// AVViewer.exe.manifest and AVViewer.exe.config (inCarVideoXSCtrl37) are named after
            /// playername. If that executable name changes, both must be renamed with it.
            /// </summary>
            public const string inCarVideoXSCtrl26 = "AVViewer.exe.manifest";
            /// <summary>
            /// InCarVideoXS.ocx is a different control from the InCarVideoX3.ocx named by
            /// playerctrl. AxInCarVideoX3Lib.dll and AxInCarVideoXSLib.dll further down carry the
            /// Ax prefix .NET gives to ActiveX wrapper assemblies.
            /// </summary>
            public const string inCarVideoXSCtrl27 = "InCarVideoXS.ocx";
            public const string inCarVideoXSCtrl28 = "icvmediacontrol.dll";
            public const string inCarVideoXSCtrl29 = "ICVMetaParser.dll";
            public const string inCarVideoXSCtrl30 = "PMCK264DecodeFilter2AS.ax";
            public const string inCarVideoXSCtrl31 = "AACDecodeFilter.ax";
            /// <summary>
            /// AVViewer_ActX.exe comes with its own manifest and config, and AVViewer_UI.exe with a
            /// config. Each of these is named after its executable.
            /// </summary>
            public const string inCarVideoXSCtrl32 = "AVViewer_ActX.exe";
            public const string inCarVideoXSCtrl33 = "AVViewer_ActX.exe.manifest";
            public const string inCarVideoXSCtrl34 = "AVViewer_ActX.exe.config";
            public const string inCarVideoXSCtrl35 = "AVViewer_UI.exe";
            public const string inCarVideoXSCtrl36 = "AVViewer_UI.exe.config";
            public const string inCarVideoXSCtrl37 = "AVViewer.exe.config";
            public const string inCarVideoXSCtrl38 = "ICVAVVFunction.config.xml";
            public const string inCarVideoXSCtrl39 = "ICVAVVLog.Config.xml";
            public const string inCarVideoXSCtrl40 = "ICVAPL_AVVResource.resources.dll";
            /// <summary>
            /// Two databases whose names differ only by a standard language-region culture tag,
            /// en-US and ja-JP.
            /// </summary>
            public const string inCarVideoXSCtrl41 = "AVV.en-US.db";
            public const string inCarVideoXSCtrl42 = "AVV.ja-JP.db";
            public const string inCarVideoXSCtrl43 = "ICVAPFW.dll";
            public const string inCarVideoXSCtrl44 = "ICVAPL_ActX.dll";
            public const string inCarVideoXSCtrl45 = "ICVAPL_Ctrl_Archive.dll";
            public const string inCarVideoXSCtrl46 = "ICVAPL_UI_Archive.dll";
            public const string inCarVideoXSCtrl47 = "ICVAPL_UI_Common.dll";
            public const string inCarVideoXSCtrl48 = "ICVSDK.dll";
            public const string inCarVideoXSCtrl49 = "log4net.dll";
            /// <summary>
            /// System.Data.SQLite.dll is the managed SQLite provider and loads the native
            /// SQLite.Interop.dll, so these two belong together.
            /// </summary>
            public const string inCarVideoXSCtrl50 = "SQLite.Interop.dll";
            public const string inCarVideoXSCtrl51 = "System.Data.SQLite.dll";
            public const string inCarVideoXSCtrl52 = "AuthorScript.dll";
            public const string inCarVideoXSCtrl53 = "AuthorScriptManaged.dll";
            public const string inCarVideoXSCtrl54 = "AxInCarVideoX3Lib.dll";
            public const string inCarVideoXSCtrl55 = "AxInCarVideoXSLib.dll";
            public const string inCarVideoXSCtrl56 = "BESDK.dll";
            public const string inCarVideoXSCtrl57 = "EventPathLib.dll";
            public const string inCarVideoXSCtrl58 = "ICV_CustomControl.dll";   //2.9.70.0対応 20151125
            public const string inCarVideoXSCtrl59 = "ICVNetworkSDK.dll";
            public const string inCarVideoXSCtrl60 = "InCarVideoX3Lib.dll";
            public const string inCarVideoXSCtrl61 = "InCarVideoXSLib.dll";
            public const string inCarVideoXSCtrl62 = "InCarVideoXWrapper.dll";
            public const string inCarVideoXSCtrl63 = "Interop.InCarVideoXSLib.dll";
            public const string inCarVideoXSCtrl64 = "Interop.QuartzTypeLib.dll";
            public const string inCarVideoXSCtrl65 = "mcmjpg32.dll";
            public const string inCarVideoXSCtrl66 = "Microsoft.Expression.Interactions.dll";
            public const string inCarVideoXSCtrl67 = "MultimediaContract.dll";
            public const string inCarVideoXSCtrl68 = "opencv_core245.dll";
            public const string inCarVideoXSCtrl69 = "RemoteObject.dll";
            public const string inCarVideoXSCtrl70 = "System.Windows.Interactivity.dll";
            public const string inCarVideoXSCtrl72 = "Xceed.Wpf.Toolkit.dll";
            public const string inCarVideoXSCtrl73 = "FilterDecoderAVV.manifest";
            /// <summary>
            /// This list mixes several generations of C and MFC runtime files: the 80 set above,
            /// msvcp110, msvcr110 and mfc110, msvcr120, and vcruntime140 with the api_ms_win_crt
            /// names.
            /// </summary>
            public const string inCarVideoXSCtrl74 = "msvcp110.dll";
            public const string inCarVideoXSCtrl75 = "msvcr110.dll";
            public const string inCarVideoXSCtrl76 = "mc_dec_hevc.dll";
            public const string inCarVideoXSCtrl77 = "PSN265DecodeFilterAS.ax";
            public const string inCarVideoXSCtrl78 = "ICV_NWINfo.dll";	//LFEC-694
            public const string inCarVideoXSCtrl79 = "icvssl.dll";	//LFEC-1131
            /// <summary>
            /// libcrypto-1_1.dll and libssl-1_1.dll are the two OpenSSL libraries, and libssl needs
            /// libcrypto to load, so they must be kept together. websockets.dll is listed alongside
            /// them.
            /// </summary>
            public const string inCarVideoXSCtrl80 = "libcrypto-1_1.dll";	//LFEC-1131 SSLライブラリ追加対応
            public const string inCarVideoXSCtrl81 = "libssl-1_1.dll";	//LFEC-1131 SSLライブラリ追加対応
            public const string inCarVideoXSCtrl82 = "websockets.dll";		//LFEC-1131 SSLライブラリ追加対応
            public const string inCarVideoXSCtrl83 = "msvcr120.dll";
            public const string inCarVideoXSCtrl84 = "mfc110.dll";
            public const string inCarVideoXSCtrl85 = "BWCmk4Filters.ax";
            public const string inCarVideoXSCtrl86 = "SigProc_x86.dll";
            public const string inCarVideoXSCtrl87 = "Utility.dll";
            public const string inCarVideoXSCtrl88 = "api_ms_win_crt_heap_l1_1_0.dll";
            public const string inCarVideoXSCtrl89 = "api_ms_win_crt_math_l1_1_0.dll";
            public const string inCarVideoXSCtrl90 = "api_ms_win_crt_runtime_l1_1_0.dll";
            public const string inCarVideoXSCtrl91 = "api_ms_win_crt_string_l1_1_0.dll";
            public const string inCarVideoXSCtrl92 = "api_ms_win_crt_time_l1_1_0.dll";
            public const string inCarVideoXSCtrl93 = "api_ms_win_crt_utility_l1_1_0.dll";
            public const string inCarVideoXSCtrl94 = "vcruntime140.dll";
            /// <summary>
            /// Two audio decoder modules, one with a NoMic ending. Their BWCmk4 prefix also appears
            /// in the filter named by inCarVideoXSCtrl85.
            /// </summary>
            public const string inCarVideoXSCtrl95 = "BWCmk4AudioDecoder.ax";
            public const string inCarVideoXSCtrl96 = "BWCmk4AudioDecoderNoMic.ax";
        /// <summary>
        /// サムネイル画像作成用シーク時間(ex.135分の動画の場合、3分を上限にする）
        /// </summary>
        public const int extrasize = 307200;

        /// <summary>
        /// エラーメッセージ表示90行に対する明細最大出力行数
        /// </summary>
        public const int errmsgMaxLine = 500;

        #region 同時アップロード処理（サブスレッド）用変数
        /// <summary>
        /// 進捗状況（初期化時）
        /// </summary>
        public const int updateInit = 1000;

        /// <summary>
        /// 進捗状況（処理中）
        /// </summary>
        public const int updateInterval = 10000;
        #endregion

        #region プロセス間通信コマンド
        /// <summary>
        /// 動画再生ソフトからのメッセージ
        /// </summary>
        public const int msgFromPlayer = 0x465;

        /// <summary>
        /// 自動ログオフのメッセージ 2014/03/27 期間限定 BES操作禁止を動画再生ソフトに伝達する
        /// </summary>
        public const int msgAutoLogOff = 0x466;

        /// <summary>
        /// 動画再生ソフトへのメッセージ
        /// </summary>
        public const int msgToPlayer = 0x46f;
        #endregion

        #region ICV BECアプリケーション起動区分
        /// <summary>
        /// ICV DVD View 起動時の区分名
        /// </summary>
        public const string nameBECExportDVDView = "BECOperatorDVDView";

        /// <summary>
        /// ICVWcam DVD View 起動時の区分名
        /// </summary>
        public const string nameBECWcamDVDView = "WcamDVDBurn";

        /// <summary>
        /// ICV Streaming Player起動時の区分名
        /// </summary>
        public const string nameBECOperatorStreamingPlayer = "StreamingPlayer";

        // LFEC-1086 ここから
        /// <summary>
        /// 取込先でサポートしていない拡張子
        /// </summary>
        public const string importProhibitedExtensions = ".exe|.lnk|.com|.msi|.bat";
        // LFEC-1086 ここまで

        #endregion


        //Mod Sta 2017/04/06 5.12.B
        //AVフィルターファイルのリスト
        //LFEC-602 C# 項目14、項目15への対応
        public static readonly string[] AvFilterFiles = new string[] {  "AVFilterSetupEn.msi", 
                                                                        "AV_Filter_E.pdf", 
                                                                        "AV3_Filter_E.pdf" };
        //Mod Fin
    }
}
