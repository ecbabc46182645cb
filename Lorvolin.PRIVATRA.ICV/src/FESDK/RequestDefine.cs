namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Request names are sent as text and matched exactly, case included. These constants are also
    /// compiled into the assemblies that reference them, so a changed value needs those assemblies
    /// rebuilt. None of them carries the leading asterisk that many notifications use.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class RequestDefine
    {
        //通信定義
        public const string PIRequest               = "PIRequest";              //処理要求
        public const string PIClose                 = "PIClose";                //終了要求

        //UIリクエスト
        public const string UISetModePC             = "UISetModePC";            //動作モード要求
        /// <summary>
        /// PC, FE and BE each have their own mode request string.
        /// </summary>
        public const string UISetModeFE             = "UISetModeFE";            //動作モード要求
        public const string UISetModeBE             = "UISetModeBE";            //動作モード要求
        public const string UISetBookmarkPC         = "UISetBookmarkPC";        //ブックマーク設定要求
        public const string UICheckAdminPC          = "UICheckAdminPC";         //管理者確認要求
        public const string UILoadAdminPC           = "UILoadAdminPC";          //管理者用設定読込要求
        public const string UIRegOfficerPC          = "UIRegOfficerPC";         //操作者登録要求
        public const string UIGetNumOfOfficerPC     = "UIGetNumOfOfficerPC";    //操作者枚数取得要求
        public const string UICheckVideoInPC        = "UICheckVideoInPC";       //映像入力確認要求
        public const string UINetStoreCopyPC        = "UINetStoreCopyPC";       //設定複写要求（保存）
        public const string UIClearOfficerPC        = "UIClearOfficerPC";       //操作者クリア要求
        //VSリクエスト
        public const string VSGetRecorderStatus     = "VSGetRecorderStatus";    //記録可能状態取得要求
        public const string VSStartLive             = "VSStartLive";            //監視開始要求
        /// <summary>
        /// Live start and live stop each have a separate BE string.
        /// </summary>
        public const string VSStartLiveBE           = "VSStartLiveBE";          //監視開始要求
        public const string VSStopLive              = "VSStopLive";             //監視停止要求
        public const string VSStopLiveBE            = "VSStopLiveBE";           //監視停止要求
        public const string VSStartRec              = "VSStartRec";             //記録開始要求
        public const string VSStopRec               = "VSStopRec";              //記録停止要求
        public const string VSStopWriting           = "VSStopWriting";          //記録停止要求（記録管理停止）
        public const string VSCheckRecData          = "VSCheckRecData";         //リカバー情報確認要求
        public const string VSRecoverRecData        = "VSRecoverRecData";       //リカバー要求
        public const string VSCancelToRecover       = "VSCancelToRecover";      //リカバー中止要求
        public const string VSDeleteRecData         = "VSDeleteRecData";        //記録データ消去要求
        /// <summary>
        /// The suffix is part of the request name, so this differs from VSDeleteRecData.
        /// </summary>
        public const string VSDeleteRecDataMD5      = "VSDeleteRecDataMD5";     //記録データ消去要求
        public const string VSDoP2Format            = "VSDoP2Format";           //フォーマット要求		
        /// <summary>
        /// There are two separate format requests, and neither matches the other.
        /// </summary>
        public const string VSDoFormat              = "VSDoFormat";             //フォーマット要求
        public const string VSGetCardInfo           = "VSGetCardInfo";          //カード情報取得要求
        public const string VSGetState              = "VSGetState";             //システム状態取得要求	
        public const string VSSetAudioRec           = "VSSetAudioRec";          //音声記録設定要求
        public const string VSGetAudioRec           = "VSGetAudioRec";          //音声記録設定取得要求
        public const string VSGetInitSchedule       = "VSGetInitSchedule";      //カードサービス確認要求
        public const string VSCancelSysInit         = "VSCancelSysInit";        //SYSINIT中止要求
        public const string VSStartSysinit          = "VSStartSysinit";         //SYSINIT開始要求	
        public const string VSSetMode               = "VSSetMode";              //動作モード設定要求
        /// <summary>
        /// These four also exist in NotifyDefine with the same values. Keep both in step.
        /// </summary>
        public const string VSSetBMLive             = "VSSetBMLive";            //登録設定要求
        public const string VSAddBMLive             = "VSAddBMLive";            //追加記録要求
        public const string VSSetBMPlay             = "VSSetBMPlay";            //登録設定要求
        /// <summary>
        /// This shares a note with the set request but is its own string.
        /// </summary>
        public const string VSAddBMPlay             = "VSAddBMPlay";            //登録設定要求
        public const string VSSetBMPost             = "VSSetBMPost";            //登録設定（再生後）要求
        public const string VSDelBMPlay             = "VSDelBMPlay";            //登録削除要求
        public const string VSSetSnapLive           = "VSSetSnapLive";          //スナップショットボタン設定要求
        public const string VSSetSnapPlay           = "VSSetSnapPlay";          //スナップショットボタン設定要求
        public const string VSDelSnapPlay           = "VSDelSnapPlay";          //スナップショットボタン設定解除要求
        public const string VSSetInfoPlay           = "VSSetInfoPlay";          //情報表示設定要求
        public const string VSDelInfoPlay           = "VSDelInfoPlay";          //情報表示設定解除要求
        public const string VSStreamingConfig       = "VSStreamingConfig";      //ストリーミング設定要求
        public const string VSStartBuffering        = "VSStartBuffering";       //バッファリング開始要求
        public const string VSStopBuffering         = "VSStopBuffering";        //バッファリング停止要求
        public const string VSGetBufferingStatus    = "VSGetBufferingStatus";   //バッファリング状態要求
        public const string VSRTPPortBE             = "VSRTPPortBE";            //RTPパケット受信ポート通知
        //UDリクエスト
        public const string UDGetErrorMsg           = "UDGetErrorMsg";          //表示文言情報取得

        //CAリクエスト
        public const string CCAutoZoom              = "CCAutoZoom";             //オートズーム要求
        /// <summary>
        /// CC and CA requests are separate families of strings.
        /// </summary>
        public const string CCZoom                  = "CCZoom";                 //ズーム情報送信要求
        public const string CCBacklightSen          = "CCBacklightSen";         //感度情報送信要求
        public const string CCMenuCursorCmd         = "CCMenuCursorCmd";        //メニューカーソル移動要求
        public const string CCFocus                 = "CCFocus";                //フォーカス情報送信要求
        public const string CCALCSet                = "CCALCSet";               //WLC設定要求
        public const string CAGetData               = "CAGetData";              //撮影設定取得要求
        public const string CASetData               = "CASetData";              //撮影設定設定要求
        public const string CASetDisFile            = "CASetDisFile";           //撮影情報ファイル設定要求
        public const string CARefleshUserFile       = "CARefleshUserFile";      //ユーザ設定設定要求
        public const string CAClrConf               = "CAClrConf";              //CAM設定クリア要求
        public const string CAGetTime               = "CAGetTime";              //録画時間取得要求
        public const string CAGetService            = "CAGetService";           //録画時間取得要求
        public const string CAExportConf            = "CAExportConf";           //CA出力要求
        //CAリクエスト
        public const string CAClearConfig           = "CAClearConfig";          //CA設定クリア
        /// <summary>
        /// CAClearConfig and CAExportConfig are different strings from CAClrConf and CAExportConf
        /// above. Neither form matches the other.
        /// </summary>
        public const string CAExportConfig          = "CAExportConfig";         //CA出力要求
        public const string CAGetXML                = "CAGetXML";               //XML取得
        public const string CASetXML                = "CASetXML";               //XMLアップロード
        public const string CAGetExtraXML           = "CAGetExtraXML";          //XML取得（FSユーザ）
        public const string CASetExtraXML           = "CASetExtraXML";          //XMLアップロード（FSユーザ）
        public const string CAOpenExtraConfig       = "CAOpenExtraConfig";      //Extra Config Open
        public const string CACloseExtraConfig      = "CACloseExtraConfig";     //Extra Config Close
        public const string CAOpenListFile          = "CAOpenListFile";         //ListFile Open
        public const string CACloseListFile         = "CACloseListFile";        //ListFile Close
        public const string CACheckXML              = "CACheckXML";             //XMLの更新チェック要求
        //RGリクエスト
        public const string RGUpdateLibrary         = "RGUpdateLibrary";        //座標辞書auditory追加要求
        public const string RGRequestRGType         = "RGRequestRGType";        //ﾚｰｻﾞｰｶﾞﾝﾀｲﾌﾟ取得要求
        public const string RGSendInfo              = "RGSendInfo";             //お知らせ通信受信結果要求
        public const string RGGetState              = "RGGetState";             //状態取得要求
        //図形描画リクエスト
        public const string UIRequestPC             = "UIRequestPC";            //画面更新要求
        //GPリクエスト
        public const string GPSendDataPC            = "GPSendDataPC";           //速度情報受信要求
        public const string GPGetState              = "GPGetState";             //GPSモジュール状態要求
        //UI Request
        public const string VSGetCardfullInfo       = "VSGetCardfullInfo";      //Get FullSize Info request
        /// <summary>
        /// This is not the same string as UDGetErrorMsg above.
        /// </summary>
        public const string UIGetErrorMsg           = "UIGetErrorMsg";          //Get Message message
        /// <summary>
        /// Lock and unlock are sent as two distinct strings.
        /// </summary>
        public const string VSDelEventLock          = "VSDelEventLock";         //Delete MarkRecording file lock
        public const string VSDelEventUnlock        = "VSDelEventUnlock";       //Delete MarkRecording file unlock
        //CC Request
        public const string CCChangeMode            = "CCChangeMode";           //Request to change display segment mode
        public const string VSGetRecStatus          = "VSGetRecStatus";         //Request to recording-start info
        public const string VSSetInfoPost           = "VSSetInfoPost";          //Set a Post-play execute value
        //NW Request
        public const string NWGetWirelessDeviceInfo = "NWGetWirelessDeviceInfo";//Get wirelessLAN Wakeup Device Info
        //CAMVUP
        public const string CCGetVerupInfo          = "CCGetVerupInfo";         // Request to info of CAMVUP
        public const string CCGetState              = "CCGetState";             //Request to status of CAMVUP.
        //BW Request
        public const string UILockAppFirm           = "UILockAppFirm";          //Transmit lock application firmware.
        public const string UIUnLockAppFirm         = "UIUnLockAppFirm";        //Transmit unlock application firmware.
        public const string UIGetRemainAppFirm      = "UIGetRemainAppFirm";     //Get Remainig time of app firm vup(VUP lock)
        public const string UIGetCAMVUPElapsedTime  = "UIGetCAMVUPElapsedTime"; //カメラVUPの経過時間取得要求
        // FIM
        public const string PIGetServerAddress      = "PIGetServerAddress";     //Set the current transition server information

        //BW REQUEST
        public const string BWAuthOfficerId         = "BWAuthOfficerId";        //request device certification
        public const string BWGetCardInfo           = "BWGetCardInfo";          //acquire SD info
        public const string BWGetBatteryInfo        = "BWGetBatteryInfo";       //acquire battery info
        public const string BWGetHardInfo           = "BWGetHardInfo";          //acquire hardver info
        public const string BWGetEventListCount     = "BWGetEventListCount";    //acquire number of event file
        public const string BWGetEventList          = "BWGetEventList";          //acquire event list
        public const string BWGetBookmark           = "BWGetBookmark";          //acquire stream file name
        public const string BWEditBookmark          = "BWEditBookmark";         //edit MarkRecording
        public const string BWSetSetting            = "BWSetSetting";           //set setting 
        public const string BWGetSetting            = "BWGetSetting";           //get setting
        public const string BWAuthAdminId           = "BWAuthAdminId";          //request admin ID
        //Message
        public const string UILockFECPFirm          = "UILockFECPFirm";         //FEファームVUPロック送信
        /// <summary>
        /// This FE firmware lock and unlock pair is separate from the app firmware pair above.
        /// </summary>
        public const string UIUnLockFECPFirm        = "UIUnLockFECPFirm";       //FEファームVUPアンロック送信
        //CC
        public const string CCClearParing           = "CCClearPairing";         //Request to Clear the Remote Camera pairing setting.

        /// <summary>
        /// The value does not follow the constant name. Send it exactly as written.
        /// </summary>
        public const string BWSDFormat              = "BWHMPAARFZ65";           //WebAPP SD Format Request.
        public const string BWUploadProgress        = "BWUploadProgress";       //WebAPP Start CANOPUS Upload(webapp→FEsdk)

        //2014/1/23 UDE-Upload開始終了通知追加
        public const string UILockUDEUpload = "UILockUDEUpload";
        /// <summary>
        /// This is paired with UILockUDEUpload as a distinct string.
        /// </summary>
        public const string UIUnLockUDEUpload = "UIUnLockUDEUpload";
    }
}
