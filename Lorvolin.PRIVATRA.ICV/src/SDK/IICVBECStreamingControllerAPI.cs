using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.FESDK;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ライブ配信操作ロジック　API定義
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI()]
    public interface IICVBECStreamingControllerAPI
    {

        #region "システムプラットフォーム"
        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム 	VPU情報取得パケット送信
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Async)]
        void GetVPU();

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム ストリーミング再生
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Async)]
        void StreamingPlay(int sysID, int machineID);

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム 国識別設定情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Async)]
        void GetTargetLocale(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム 映像記録チャンネル割り当て設定情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.Async)]
        void GetCameraRecordingChannel(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム GPI設定情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.Async)]
        void GetGPIConfig(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム 警察官情報設定情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Async)]
        void GetOfficerInfo(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム 通常使用単位取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Async)]
        void GetSpeedUnit(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム GPI情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Async)]
        void GetGPI(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック	システムプラットフォーム レーダーガン情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Async)]
        void GetRadarGun(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　システムプラットフォーム　GPS設定情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.Async)]
        void GetGPSConfig(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　システムプラットフォーム　レーダーガン設定情報取得パケット送信
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.Async)]
        void GetRadarGunConfig(string streamKey);
        #endregion

        #region "ライブ配信ファンクション(映像)"
        /// <summary>
        /// ライブ配信操作ロジック	ライブ配信ファンクション(映像)		音声入力ソースszLinkKindBeaconに含まれるビーコンの音声入力ソースチャンネル(8ch)の有効無効状態を返します
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.Async)]
        void GetEnableChannel(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(映像)　現在選択しているカメラモード（streamingInfo.camera）を返します
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.Async)]
        void GetCameraSelect(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(映像)　接続状態は、streamingInfo.AtrScaCon2[8]、 vemActuatorは、_oscpara_vehicle_actuator.を参照してカメラの接続状態(8ch)を返します。
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.Async)]
        void GetCamConnectState(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(映像)　VPU情報取得のstrmop_report_cur_getからビットレートの内部パラメータを送信し、対応する戻り値をBES_StreamingDataとして返します
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.Async)]
        void GetBitrate(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(映像)　VPU情報取得のstrmop_report_cur_getから画面サイズの内部パラメータを送信し、対応する戻り値をBES_StreamingDataとして返します
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.Async)]
        void GetResolution(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(映像)　VPU情報取得のstrmop_report_cur_getからフレームレートの内部パラメータを送信し、対応する戻り値をBES_StreamingDataとして返します
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.Async)]
        void GetFrameRate(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(映像)　IR取得
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.Async)]
        void GetIR(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(映像)　輝度調整モード取得
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.Async)]
        void GetCameraMode(string streamKey);
        #endregion

        #region "ライブ配信ファンクション(制御)"
        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(制御)　逆光補正取得
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.Async)]
        void GetBacklight(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(制御)　自働露出補正取得
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.Async)]
        void GetAutoExposure(string streamKey);
        #endregion

        #region "ライブ配信ファンクション(音声)"
        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(音声)
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.Async)]
        void GetEnableAudioChannel(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(音声)
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.Async)]
        void GetAudioSelect(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ファンクション(音声)
        /// </summary>
        /// <param name="streamKey">ストリームキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.Async)]
        void GetAudioMute(string streamKey);
        #endregion

        #region "ライブ配信ファンクション(IE)"
        /// <summary>
        /// ライブ配信操作ロジック	ライブ配信ファンクション(IE)	輝度調整モード大で映像補正を行ったかどうかを返します
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.Async)]
        void GetImageEnhance(string streamKey);
        #endregion

        #region "ライブ配信設定画面"
        /// <summary>
        /// ライブ配信操作ロジック 　ライブ配信設定画面　　全般、音量、IE設定値取得パケット送信
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.Async)]
        void GetStreamingConfig(string streamKey);

        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信設定画面　　ライブ配信操作者情報からオペレータID（赤外線バーコードリーダー）とヘッドセットの状態を送信
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.Async)]
        void GetOperationUser(string streamKey);
        #endregion

		#region "ライブ配信ステータス画面"
        /// <summary>
        /// ライブ配信操作ロジック　ライブ配信ステータス画面　データリンク、PCSys、無線のステータス情報取得パケット送信
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.Async)]
        void GetTargetStatus(string streamKey);
		#endregion
        #region "ActiveX 通知"

        /// <summary>
        /// ライブ配信Activexイベントの通知
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.Async)]
        void ActX_OnUTCChanged(string streamKey, string datetime, bool utc);

        /// <summary>
        /// ライブ配信Activexイベントの通知
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.Async)]
        void ActX_OnErrorMessage(string streamKey, int error_code, string message);
        #endregion
        #region "ライブ配信カメラ関連"
        /// <summary>
        /// ライブ映像カメラ切替
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.Sync)]
        BesErrorID SetCameraSelect(string streamKey, StrmVideoChannel videoCh);

        /// <summary>
        /// IR設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.Sync)]
        BesErrorID SetIR(string streamKey, StrmIROption IRopt);

        /// <summary>
        /// 輝度調整モード切替
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.Sync)]
        BesErrorID SetCameraMode(string streamKey);

        /// <summary>
        /// ズーム機能/オートズーム
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.Sync)]
        BesErrorID AutoZoom(string streamKey); 

        /// <summary>
        /// 撮影機録画開始
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.Sync)]
        BesErrorID StartRec(string streamKey, StrmVideoChannel videoCh);

        /// <summary>
        /// 音声入力切り替え
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.Sync)]
        BesErrorID SetAudioSelect(string streamKey, StrmAudioChannel audioCh);

        /// <summary>
        /// ズーム機能/ズームアウト
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(36, MsgSyncType.Sync)]
        BesErrorID ZoomOut(string streamKey, int time);

        /// <summary>
        /// ズーム機能/ズームイン
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(37, MsgSyncType.Sync)]
        BesErrorID ZoomIn(string streamKey, int time);

        /// <summary>
        /// フォーカス機能/ニアフォーカス
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(38, MsgSyncType.Sync)]
        BesErrorID NearFocus(string streamKey, int time);

        /// <summary>
        /// フォーカス機能/オートフォーカス
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(39, MsgSyncType.Sync)]
        BesErrorID AutoFocus(string streamKey);

        /// <summary>
        /// フォーカス機能/ファーフォーカス
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(40, MsgSyncType.Sync)]
        BesErrorID FarFocus(string streamKey, int time);

        /// <summary>
        /// 露出補正設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(41, MsgSyncType.Sync)]
        BesErrorID SetAutoExposure(string streamKey, StrmAEShift shift);

        /// <summary>
        /// ビットレート設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(42, MsgSyncType.Sync)]
        BesErrorID SetBitrate(string streamKey, StrmBitrate bitrate);
        /// <summary>
        /// 画面サイス設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(43, MsgSyncType.Sync)]
        BesErrorID SetResolution(string streamKey, StrmResolution rslt);
        /// <summary>
        /// フレームレート設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(44, MsgSyncType.Sync)]
        BesErrorID SetFramerate(string streamKey, StrmFramerate frate);

        /// <summary>
        /// Pictim-xリサイズ処理
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(45, MsgSyncType.Sync)]
        void SetWindowsResize(string streamKey, int width, int height);

        /// <summary>
        /// ライブ映像再読込
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(46, MsgSyncType.Async)]
        void StreamingRefresh(string streamKey);
        /// <summary>
        /// 　通常ライブ映像ウィンドウを閉じます
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(47, MsgSyncType.Async)]
        void StreamingClose(string streamKey);

        /// <summary>
        /// ライブ映像開始
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(48, MsgSyncType.Async)]
        void StreamingStart();


        /// <summary>
        /// OperatordataContainerInfo取得
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(49, MsgSyncType.Sync)]
        bool GetOperatordataContainer(string streamKey, out OperatordataContainerInfo datainfo);

        /// <summary>
        /// AudioInputSource取得
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(50, MsgSyncType.Sync)]
        bool GetConfigAudioInput(string streamKey, out AudioInputSource[] audioSrc);

        /// <summary>
        /// GetConfigAudioSelect
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(51, MsgSyncType.Sync)]
        bool GetConfigAudioSelect(string streamKey, out SwitchValue[] audioSel, out bool[] camAudioSel);

        /// <summary>
        /// GetConfigCameraConnection
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(52, MsgSyncType.Sync)]
        bool GetConfigCameraConnection(string streamKey, out SwitchValue[] camCon);

        /// <summary>
        /// IsStreamingPlaying
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(53, MsgSyncType.Sync)]
        bool IsStreamingPlaying();

        /// <summary>
        /// 直前の静止画を表示する（無信号）
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(54, MsgSyncType.Async)]
        void ClearImage(string streamKey);

        /// <summary>
        /// StreamingWindow情報セット
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(55, MsgSyncType.Async)]
        void SetStreamWindowInfo(string streamKey, long wndhandle, int width, int height);

        /// <summary>
        /// ScreenChange
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(56, MsgSyncType.Sync)]
        ShowErrorInfo ScreenChange();

        /// <summary>
        /// ズーム機能/ズーム停止
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(57, MsgSyncType.Sync)]
        BesErrorID ZoomStop(string streamKey);

        /// <summary>
        /// 逆光補正
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(58, MsgSyncType.Sync)]
        BesErrorID SetBacklight(string streamKey, bool sw);

        /// <summary>
        /// ミュート
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(59, MsgSyncType.Sync)]
        ShowErrorInfo SetAudioMute_ActiveX(string streamKey, bool mute);

        /// <summary>
        /// 輝度調整モード大
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(60, MsgSyncType.Sync)]
        BesErrorID SetImageEnhance(string streamKey, StrmIEShift shift);


        /// <summary>
        /// StreamingForceClose
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(61, MsgSyncType.Async)]
        void StreamingForceClose();

        /// <summary>
        /// StreamingSetPlayOSD
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(62, MsgSyncType.Async)]
        void StreamingSetPlayOSD(string streamKey, bool isShow);

        /// <summary>
        /// StopRec
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(63, MsgSyncType.Sync)]
        BesErrorID StopRec(string streamKey);

        /// <summary>
        /// StreamingSetPlayOSDSetting
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(64, MsgSyncType.Sync)]
        BesErrorID StreamingSetPlayOSDSetting(string streamKey, StreamingOSDInfo streamOSDInfo);

        #endregion
    }
}
