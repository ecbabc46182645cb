/*
 * Holds the string identifiers exchanged as notifications and requests, as const fields that
 * callers send or compare against. Every value except BWSDFormatted is its own field name, with or
 * without a leading "*", so code matching raw text must use the exact literal, prefix included.
 * Because these are const, each value is copied into calling assemblies at compile time; a change
 * here reaches them only after they are rebuilt.
 */
using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class NotifyDefine
    {
        //通知の定義
        public const string PCClose                 = "*PCClose";               //LINUX終了通知
        public const string PCRelease               = "*PCRelease";             //リソース解放完了
        public const string PCReadyUI               = "*PCReadyUI";             //UI送受信準備完了
        /// <summary>
        /// PCReadyUI, FEReadyUI and BEReadyUI share one description but are three distinct strings,
        /// so code matching one of them never matches the others.
        /// </summary>
        public const string FEReadyUI               = "*FEReadyUI";             //UI送受信準備完了
        public const string BEReadyUI               = "*BEReadyUI";             //UI送受信準備完了
        /// <summary>
        /// The three SetModeUI notifications likewise differ only in the two letters after the "*".
        /// </summary>
        public const string PCSetModeUI             = "*PCSetModeUI";           //設定完了通知
        public const string FESetModeUI             = "*FESetModeUI";           //設定完了通知
        public const string BESetModeUI             = "*BESetModeUI";           //設定完了通知
        public const string PCRecoverStatus         = "*PCRecoverStatus";       //リカバー状態通知
        public const string PCStoppedRecover        = "*PCStoppedRecover";      //リカバー完了通知
        public const string PCNotifyCardInfo        = "*PCNotifyCardInfo";      //カード情報通知
        public const string PCNotifyState           = "*PCNotifyState";         //システム状態通知

        public const string PCSetInitSchedule       = "*PCSetInitSchedule";     //カードサービス通知
        public const string PCStartSysInit          = "*PCStartSysInit";        //SYSINIT通知

        public const string PCStoppedLive           = "*PCStoppedLive";         //監視停止通知
        /// <summary>
        /// This value is PCStoppedLive's value with "BE" appended, so a StartsWith test on
        /// PCStoppedLive would match both; only an equality test tells them apart.
        /// </summary>
        public const string PCStoppedLiveBE         = "*PCStoppedLiveBE";       //監視停止通知
        public const string PCStartedLive           = "*PCStartedLive";         //監視開始通知
        public const string PCDeletedRecData        = "*PCDeletedRecData";      //記録データ消去通知
        public const string PCDoneP2Format          = "*PCDoneP2Format";        //フォーマット完了通知
        /// <summary>
        /// PCDoneP2Format and PCDoneFormat share a description but are separate strings, so code
        /// handling both must test for each.
        /// </summary>
        public const string PCDoneFormat            = "*PCDoneFormat";          //フォーマット完了通知
        public const string FESetMode               = "*FESetMode";             //FEソフトの終了通知
        public const string FECloseHttp             = "*FECloseHttp";           //WEBアプリの終了通知

        /// <summary>
        /// The two test entries follow the same "*"-prefixed pattern as the other notifications, so
        /// nothing in the value itself marks them as test-only.
        /// </summary>
        public const string PCDisplayErrorUI        = "*PCDisplayErrorUI";      //テスト用：エラーコード表示
        public const string PCEraseErrorUI          = "*PCEraseErrorUI";        //テスト用：エラー表示消去

        public const string PCAutoZoomCmp           = "*PCAutoZoomCmp";         //オートズームコンプリート通知
        public const string PCBackLightCng          = "*PCBackLightCng";        //バックライトコンプリート通知

        public const string FEUpdatedData           = "*FEUpdatedData";         //結果通知
        /// <summary>
        /// FEUpdatedData and BEUpdatedData share a description and differ only after the "*".
        /// </summary>
        public const string BEUpdatedData           = "*BEUpdatedData";         //結果通知
        public const string PCSetComplete           = "*PCSetComplete";         //認証情報影響設定の後処理終了通知

        public const string PCInitConfigFiles       = "*PCInitConfigFiles";     //設定情報初期化通知

        public const string PCNotifyRGInfo          = "*PCNotifyRGInfo";        //お知らせ受信結果通知
        public const string PCNotifyRGType          = "*PCNotifyRGType";        //ﾚｰｻﾞｰｶﾞﾝﾀｲﾌﾟ取得結果通知
        public const string FENotifyRGRxData        = "*FENotifyRGRxData";      //RxData通知

        public const string PCSetLED                = "*PCSetLED";              //LED制御依頼（旧BE）
        public const string PCSetFPLED              = "*PCSetFPLED";            //LED制御依頼（FP)
        public const string PCSetSDLED              = "*PCSetSDLED";            //LED制御依頼（SD)
        /// <summary>
        /// PCSetSDLED and PCSetLEDSimple share a description, but their values differ, so matching
        /// one never matches the other.
        /// </summary>
        public const string PCSetLEDSimple          = "*PCSetLEDSimple";        //LED制御依頼（SD)

        /// <summary>
        /// PCSambaVUP and SGSambaVUP share the stem "SambaVUP"; only the PC form carries the "*".
        /// </summary>
        public const string PCSambaVUP              = "*PCSambaVUP";            //VUP通知
        public const string PCCheckedVUPModule      = "*PCCheckedVUPModule";    //VUPモジュールＯＫ
        public const string PCFinishedVUP           = "*PCFinishedVUP";         //VUP完了
        public const string PCAccOff                = "*PCAccOff";              //ACC OFF通知（表示用）
        public const string PCAccOn                 = "*PCAccOn";               //ACC ON通知（表示用）
        public const string PCAccInterLockOff       = "*PCAccInterLockOff";     //ACC OFF INTERLOCK通知
        public const string PCPutSystemInfo         = "*PCPutSystemInfo";       //本体システム情報通知
        public const string PCPutGPIInfo            = "*PCPutGPIInfo";          //本体システム情報通知
        /// <summary>
        /// The same PC/SG pairing holds for the Samba log, work time, and region entries, and for
        /// the log export and delete entries below.
        /// </summary>
        public const string PCSambaLog              = "*PCSambaLog";            //本体プログラムログ保存通知
        public const string PCSetWorkTimeVal        = "*PCSetWorkTimeVal";      //本体稼働時間設定通知
        public const string PCSetRegion             = "*PCSetRegion";           //本体リージョン設定通知
        public const string PCGetRegion             = "*PCGetRegion";           //本体リージョン取得通知
        public const string PCSetImport             = "*PCSetImport";           //本体カード告知影響設定準備完了通知

        public const string PCNotifyGPSInfo         = "*PCNotifyGPSInfo";       //速度情報通知
        /// <summary>
        /// PCNotifyGPSInfo, FENotifyGPSData and GPNotifyGPSInfo share a description;
        /// GPNotifyGPSInfo is the only one without the "*".
        /// </summary>
        public const string FENotifyGPSData         = "*FENotifyGPSData";       //速度情報通知

        public const string PCNotifyBM              = "*PCNotifyBM";            //ブックマーク設定通知（アップロードカウント情報用）
        public const string BEStartUpload           = "*BEStartUpload";         //アップロード検索開始通知

        public const string FEStoppedStreamingUI    = "*FEStoppedStreamingUI";  //UI使用通知

        public const string PCFinishedSetRGun       = "*PCFinishedSetRGun";     //ﾚｰｻﾞｰｶﾞﾝﾀｲﾌﾟ取得後設定処理完了時通知
        public const string PCFinishedSetOfficer    = "*PCFinishedSetOfficer";  //操作者登録後設定処理完了時通知
        public const string PCFinishedSetSource     = "*PCFinishedSetSource";   //撮影情報登録後設定処理完了時通知
        public const string PCFinishedSetShift      = "*PCFinishedSetShift";    //シフト情報登録後設定処理完了時通知
        public const string PCFinishedSetArea       = "*PCFinishedSetArea";     //センター情報登録後設定処理完了時通知
        public const string PCFinishedSetImport     = "*PCFinishedSetImport";   //本体カード情報登録後設定処理完了時通知
        public const string PCCheckedSetImport      = "*PCCheckedSetImport";    //本体カード情報登録時の本体更新チェック完了時通知
                                                                            
        public const string PCExportLog             = "*PCExportLog";           //本体ログ情報出力通知
        /// <summary>
        /// PCExportLog and PCDeleteLog share a description but are different strings.
        /// </summary>
        public const string PCDeleteLog             = "*PCDeleteLog";           //本体ログ情報出力通知

        public const string FEConnected             = "*FEConnected";           //接続完了通知

        public const string FEDisconnected          = "*FEDisconnected";        //切断完了通知

        public const string BENotifyCameraPosi      = "*BENotifyCameraPosi";    //リアカメラのポジション通知
        public const string BENotifyConnectionInfo  = "*BENotifyConnectionInfo";//ケーブル挿抜結果通知
        public const string PCNotifyStreamingCamStatusBE = "*PCNotifyStreamingCamStatusBE";    //BRモジメラのストリーミング状態ス

        /// <summary>
        /// BENotifyCameraPosi and FENotifyCameraPosi share a description and differ only in their
        /// first two letters after the "*".
        /// </summary>
        public const string FENotifyCameraPosi      = "*FENotifyCameraPosi";    //リアカメラのポジション通知

        public const string PCPutNetworkInfo        = "*PCPutNetworkInfo";      //ネットワーク情報通知

        public const string PCStoppedBuffering      = "*PCStoppedBuffering";    //ストリーミング停止終了

        /// <summary>
        /// The system date entries come in four forms: PCSetSysDate and PCPutSysDate with "*", and
        /// SGSetSysDate and SGGetSysDate without.
        /// </summary>
        public const string PCSetSysDate            = "*PCSetSysDate";          //時刻設定通知

        /// <summary>
        /// This UI-named entry carries a "*", unlike the UI entries in the request section.
        /// </summary>
        public const string UIReadyAccInterLockOff  = "*UIReadyAccInterLockOff"; //INTERLOCK OFF準備完了後の処理情報通知

        // CM UPDATE STOCKED(VUP専用)
        public const string PCPutWirelessInfo       = "*PCPutWirelessInfo";     //無線LAN接続機能付き装置情報通知
        public const string PCUpdatedXML            = "*PCUpdatedXML";          //XML更新完了通知
        /// <summary>
        /// PCUpdatedXML and FEUpdatedXML begin with "*", while the BEUpdatedXML result further down
        /// does not; the prefix cannot be inferred from the first two letters.
        /// </summary>
        public const string FEUpdatedXML            = "*FEUpdatedXML";          //XML更新完了通知
        public const string PCPutSysDate            = "*PCPutSysDate";          //時刻取得完了
        //ライブストリーミングユーザー用
        public const string PCNotifyRecStatus       = "*PCNotifyRecStatus";     //記録開始情報通知
        /// <summary>
        /// Pairs with NWGetNetworkExtraInfo near the end of the class.
        /// </summary>
        public const string PCPutNetworkExtraInfo   = "*PCPutNetworkExtraInfo"; //ネットワーク情報(ﾒｯｾｰｼﾞ用)通知
        public const string PCUpdateNightEye        = "*PCUpdateNightEye";      //ナイトアイ状態を通知する
        public const string PCFinishedCAMVUP        = "*PCFinishedCAMVUP";      //カメラVUPの(based単位)処理結果通知
        public const string PCFinishedCAMVUPAll     = "*PCFinishedCAMVUPAll";   //カメラVUPの全体処理結果完了通知
        /// <summary>
        /// PCStartedCAMVUP, PCFinishedCAMVUP and PCFinishedCAMVUPAll are distinct strings; the last
        /// one has PCFinishedCAMVUP's value as a prefix.
        /// </summary>
        public const string PCStartedCAMVUP         = "*PCStartedCAMVUP";       //カメラVUP中PANDAから送信


        //BW Notify
        public const string BWSDFormatted           = "BWHMPAARFZ42";           //SD Card format finished
        /// <summary>
        /// FEDeletedRecData has no "*", while PCDeletedRecData above does, so the two cannot be
        /// matched by one pattern.
        /// </summary>
        public const string FEDeletedRecData        = "FEDeletedRecData";       //Delete Mark Recording finish
        //FIM
        public const string PINotify                = "*PINotify";              //Notify Server Address

        //BW Notify CANOPUS
        public const string CAChangedData           = "CAChangedData";          //Finish Sending Canopus Data from CANOPUS 


        //Request
        public const string SGPowerOff              = "SGPowerOff";             //POWER OFF要求
        /// <summary>
        /// From here on, the request strings carry no "*" prefix.
        /// </summary>
        public const string SGCheckVUPModule        = "SGCheckVUPModule";       //VUPモジュール有無確認要求
        public const string SGStartVUP              = "SGStartVUP";             //VUP要求
        public const string SGRebootVUP             = "SGRebootVUP";            //VUP後のREBOOT
        public const string SGStopVUP               = "SGStopVUP";              //VUP後にソフト停止要求
        public const string SGSambaVUP              = "SGSambaVUP";             //VUP通知応答
        public const string SGKeepOn                = "SGKeepOn";               //ACCON処理
        public const string SGGetSystemInfo         = "SGGetSystemInfo";        //本体システム情報取得要求
        public const string SGGetGPIInfo            = "SGGetGPIInfo";           //本体GPI情報取得要求
        public const string SGSambaLog              = "SGSambaLog";             //本体プログラムログ保存応答
        public const string SGSetWorkTimeVal        = "SGSetWorkTimeVal";       //本体稼働時間設定要求
        public const string SGSetRegion             = "SGSetRegion";            //本体リージョン設定要求
        public const string SGGetRegion             = "SGGetRegion";            //本体リージョン取得要求
        public const string SGStartSetImport        = "SGStartSetImport";       //本体カード情報登録時のメイン処理開始要求
        public const string SGErrorSetImport        = "SGErrorSetImport";       //本体カード情報登録時のメイン処理が確定するエラー発生要求
        public const string SGExportLog             = "SGExportLog";            //本体ログ情報出力要求
        public const string SGDeleteLog             = "SGDeleteLog";            //本体ログ情報出力要求

        public const string GPNotifyGPSInfo         = "GPNotifyGPSInfo";        //速度情報通知
        public const string UINetLoadCopyPC         = "UINetLoadCopyPC";        //設定複写要求（取得）
        public const string UINetLoadRGunPC         = "UINetLoadRGunPC";        //ﾚｰｻﾞｶﾞﾝﾀｲﾌﾟ取得要求
        public const string UINetLoadVUPPC          = "UINetLoadVUPPC";         //VUP情報取得要求
        /// <summary>
        /// UINetStartVUPPC and UINetStopVUPPC share a description but are separate strings.
        /// </summary>
        public const string UINetStartVUPPC         = "UINetStartVUPPC";        //VUP情報送信要求
        public const string UINetStopVUPPC          = "UINetStopVUPPC";         //VUP情報送信要求
        public const string UINetLoadOfficerPC     = "UINetLoadOfficerPC";      //操作者取得要求
        public const string UINetLoadSourcePC       = "UINetLoadSourcePC";      //撮影情報取得要求
        public const string UINetLoadAreaPC         = "UINetLoadAreaPC";        //シフト情報取得要求
        public const string UINetLoadShiftPC        = "UINetLoadShiftPC";       //センター情報取得要求
        public const string UIConfirmErrorPC        = "UIConfirmErrorPC";       //エラー確認要求
        /// <summary>
        /// UICompleteUpload follows the request convention of no "*".
        /// </summary>
        public const string UICompleteUpload         = "UICompleteUpload";      //アップロード完了要求

        /// <summary>
        /// The update and transfer entries form Start/Stop pairs that differ only in that word.
        /// </summary>
        public const string UIStartUpdateFE      = "UIStartUpdateFE";  //送信要求
        public const string UIStopUpdateFE       = "UIStopUpdateFE";   //受信要求
        public const string UIStartUpdateBE      = "UIStartUpdateBE";  //送信要求
        public const string UIStopUpdateBE       = "UIStopUpdateBE";   //受信要求
        public const string UIStartTransferFE    = "UIStartTransferFE";//送信要求
        public const string UIStopTransferFE     = "UIStopTransferFE"; //受信要求

        //VS Request
        public const string VSSetBMLive             = "VSSetBMLive";            //登録設定要求
        /// <summary>
        /// VSSetBMLive, VSSetBMPlay, VSAddBMLive and VSAddBMPlay have the same values as the
        /// like-named fields of RequestDefine, so a string matched against either class matches
        /// both.
        /// </summary>
        public const string VSSetBMPlay             = "VSSetBMPlay";            //登録設定要求
        public const string VSAddBMLive             = "VSAddBMLive";            //追加記録要求
        public const string VSAddBMPlay             = "VSAddBMPlay";            //追加記録要求

        //NW Request
        public const string NWGetNetworkInfo        = "NWGetNetworkInfo";       //ネットワーク情報取得要求

        //コンフィグファイルの通知書き込み結果通知
        public const string BEUpdatedXML            = "BEUpdatedXML";           //結果通知
        /// <summary>
        /// The Extra XML and Extra Config results carry no "*".
        /// </summary>
        public const string BEUpdatedExtraXML       = "BEUpdatedExtraXML";      //結果通知(Extra XML)
        public const string FEUpdatedExtraXML       = "FEUpdatedExtraXML";      //結果通知(Extra XML)
        public const string BEUpdatedExtraConfig    = "BEUpdatedExtraConfig";   //結果通知(Extra Config)
        public const string FEUpdatedExtraConfig    = "FEUpdatedExtraConfig";   //結果通知(Extra Confing)
        /// <summary>
        /// The two ListFile entries begin with "*", unlike the XML and Config results just above
        /// them.
        /// </summary>
        public const string BEUpdatedListFile       = "*BEUpdatedListFile";     //通知(ListFile)
        public const string FEUpdatedListFile       = "*FEUpdatedListFile";     //通知(ListFile)

        //Remote前処理に該当する要求/通知
        public const string CAStartRemoteUpdate     = "CAStartRemoteUpdate";    //Remoteライブアップデート開始準備
        /// <summary>
        /// BEFinishedRemoteUpdate and FEFinishedRemoteUpdate begin with "*", while
        /// CAStartRemoteUpdate does not.
        /// </summary>
        public const string BEFinishedRemoteUpdate  = "*BEFinishedRemoteUpdate";//Remoteライブアップデート開始準備完了(BE)
        public const string FEFinishedRemoteUpdate  = "*FEFinishedRemoteUpdate";//Remoteライブアップデート開始準備完了(FE)

        //System Setting 追加分
        public const string SGSetSysDate            = "SGSetSysDate";           //日時変更要求
        public const string SGGetSysDate            = "SGGetSysDate";           //日時取得要求
        /// <summary>
        /// Pairs with PCPutNetworkExtraInfo, the "*"-prefixed notification of the same stem.
        /// </summary>
        public const string NWGetNetworkExtraInfo   = "NWGetNetworkExtraInfo";  //ネットワーク情報取得要求(ﾒｯｾｰｼﾞ用)
        /// <summary>
        /// SGStartCAMVUP has no "*", unlike the PCStartedCAMVUP notification.
        /// </summary>
        public const string SGStartCAMVUP           = "SGStartCAMVUP";          //CAM VUP開始命令
        public const string BWRestart               = "BWRestart";              //再起動再ログイン
    }
}
