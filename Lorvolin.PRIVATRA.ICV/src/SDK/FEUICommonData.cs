/*
 * Static, process-wide UI state: the FE data container and view functions, registered windows and
 * controls, handles, authentication info, BWC connection and import state, and viewer startup
 * data. A cache of VPU setting data is kept per requested VPU/FE flag pair; it is emptied on a
 * forced read and before every write. The broadcast event is always raised on the WPF dispatcher
 * thread. System info is read from the VPU only for VPU4_0 and later. Dialog and window calls go
 * to iStealthApp when one is set and are dropped otherwise.
 */
using Lorvolin.PRIVATRA.ICV.FESDK;
using FEDef = Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using AVVDef = Lorvolin.PRIVATRA.ICV.SDK.AVVDef;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Reflection;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.APFW.UI;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Static class: one copy of every member per process, with no locking around any of them.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-constants", Exclude = false)]
    public static class FEUICommonData
    {
        /// <summary>
        /// クリップ設定(部分転送)のコントロールキー
        /// </summary>
        private const string ControlKey_ClipSetting = "BECRedactPublishView";

        /// <summary>
        /// FEのデータコンテナ
        /// </summary>
        public static IDataContainer dataContainer { get; set; }
        /// <summary>
        /// FEの画面機能
        /// </summary>
        public static IViewFunctions viewFunctions { get; set; }
        /// <summary>
        /// 工場出荷状態に戻し中か
        /// </summary>
        public static bool isFactoryDefaulting { get; set; }
        /// <summary>
        /// BWCアップロード開始からのBWCスキャンか
        /// </summary>
        public static bool boBWCScanFromBWCUploadStart { get; set; }

        /// <summary>
        /// 再生モード終了完了済み(フォーマット完了で利用)
        /// </summary>
        public static bool isExit { get; set; }
        /// <summary>
        /// VPUと通信可能か
        /// </summary>
        public static bool isConnectVPU { get; set; }
        /// <summary>
        /// 抜き挿し後の再接続停止回数
        /// </summary>
        public static int reconnectPhaseCounter { get; set; }
        /// <summary>
        /// VPU通信用オフィサID、パスワードクラス
        /// </summary>
        public static Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo { get; set; }
        /// <summary>
        /// VCF返却情報 パスワードに対する返却情報
        /// </summary>
        public static VPUNetConnectRetCD retDetail { get; set; }
        /// <summary>
        /// 認証終了済み(アプリ終了で利用)
        /// </summary>
        public static bool isAuthExit { get; set; }
        /// <summary>
        /// UI最終保存情報 cameraIDなどの
        /// </summary>
        public static LastMemoryData lMemDat { get; set; }
        /// <summary>
        /// VPU通信用オフィサID、パスワードクラス
        /// </summary>
        public static Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG bwcAuthInfo { get; set; }

        /// <summary>
        /// VPU通信用オフィサIDかパスワードがrootかどうか
        /// </summary>
        public static bool isDummyAuthInfoVPU
        {
            get
            {
                // authInfo must be set before this is read, or the call on it throws. Either field
                // equal to root is enough: an ID of officer1 with a password of root gives true.
                return authInfo.GetAuthID() == "root" || authInfo.GetAuthPW() == "root";
            }
        }
        /// <summary>
        /// VPU_BWC用オフィサIDかパスワードがrootかどうか
        /// </summary>
        public static bool isDummyAuthInfoBWC
        {
            get
            {
                // Same test as isDummyAuthInfoVPU, applied to bwcAuthInfo, which must likewise be
                // set before reading.
                return bwcAuthInfo.GetAuthID() == "root" || bwcAuthInfo.GetAuthPW() == "root";
            }
        }

        #region   ======  以下UIで使用するデータ  ======

        /// <summary>
        /// 過去にVPUへ接続済みか
        /// </summary>
        private static bool hasConnectedVPUPreviously = false;

        /// <summary>
        /// One-way flag: it may go from false to true, and writing true again or writing false
        /// while still false is allowed, but it can never return to false.
        /// </summary>
        public static bool HasConnectedVPUPreviously
        {
            get { return hasConnectedVPUPreviously; }
            set
            {
                // 一度接続済に設定した後、falseに戻すことを禁止する。
                if (value == false && hasConnectedVPUPreviously == true)
                {
                    // For example, once a first connection has set it to true, a later assignment
                    // of false throws here and the value stays true.
                    throw new InvalidOperationException();
                }
                hasConnectedVPUPreviously = value;
            }
        }


        /// <summary>
        /// BWC検知時にBWCのPI情報から取得したBWCScanInfo
        /// </summary>
        public static BWCScanInfo bwcScanInfo { get; set; }

        /// <summary>
        /// BWC接続先IP Archive画面表示用 {Get:} 
        /// </summary>
        public static string bwcConnectingIPAddress
        {
            get
            {
                // With no connection target yet, the Archive screen gets an empty string rather
                // than null.
                if (bwcConnectingTarget == null)
                {
                    return "";
                }
                return bwcConnectingTarget.IPAddress;
            }
        }

        /// <summary>
        /// BWC接続先情報 {Get,Set:アプリ起動時かBWC接続成功時にセット}
        /// </summary>
        public static BWCScanInfoUnit bwcConnectingTarget { get; set; }

        /// <summary>
        /// ログイン成功時のOfficerID{Get,Set:}
        /// </summary>
        public static string bwcConnectingOfficerID { get; set; }

        /// <summary>
        /// ログイン成功時のPassword{Get,Set:}
        /// </summary>
        public static string bwcConnectingOfficerPW { get; set; }
        public static bool IsCopyLoginInfoToBWCmk4 { get; set; }

        /// <summary>
        /// AVViewerで動作しているか
        /// </summary>
        public static bool isAVViewer { get; set; }

        /// <summary>
        /// Viewerの終了コード
        /// </summary>
        public static int avvExitCode { get; set; }

        /// <summary>
        /// AVViewerの再生情報
        /// </summary>
        public static AVVDef.AVViewerStartParam avvPrm { get; set; }

        /// <summary>
        /// 1台のみ再生か
        /// </summary>
        public static bool isOnePlay { get; set; }

        /// <summary>
        /// Viewer起動時にアップロードした情報
        /// </summary>
        public static StreamFiles avvPlayFile { get; set; }

        /// <summary>
        /// AVViewer呼び出し時のユーザＩＤ
        /// </summary>
        public static int avvUserID { get; set; }

        /// <summary>
        /// AVViewer呼び出し時のシステムＩＤ
        /// </summary>
        public static int avvSysID { get; set; }

        /// <summary>
        /// ビューワ編集モード可能か)
        /// </summary>
        public static bool isAVVEditEnable
        {
            get
            {
                // False whenever no viewer parameters were given; otherwise the parameter object
                // decides.
                return (avvPrm != null && avvPrm.isAvvEditEnableCaller());
            }
        }
        /// <summary>
        /// BWC再生か
        /// </summary>
        public static bool isCallerBWCUSB
        {
            get
            {
                // As with isAVVEditEnable, a null avvPrm gives false before the parameter object
                // is asked.
                return (avvPrm != null && avvPrm.isAvvBWCUSBCaller());
            }
        }

        /// <summary>
        /// ユーザーダイアログ命令エラーかどうか
        /// </summary>
        public static bool IsSetSelectFileError { get; set; }

        public static BWCInfo feBwcInfo { get; set; }

        /// <summary>
        /// BWC検知時間
        /// </summary>
        public static DateTime? BWCDetectedTime { get; set; }

        /// <summary>
        /// BWC取込開始中ならtrue
        /// </summary>
        public static bool IsBWCImportStart { get; set; }

        /// <summary>
        /// BWC取込終了中ならtrue
        /// </summary>
        public static bool IsBWCImportEnd { get; set; }

        /// <summary>
        /// BWCマウント状態ならtrue
        /// </summary>
        public static bool IsBWCMountState { get; set; }

        /// <summary>
        /// クリップ設定(部分転送)かどうか
        /// </summary>
        public static bool IsClipSetting
        {
            get
            {
                // Clip setting mode is recognized only by the control key BECRedactPublishView.
                // Calling Equals on the constant means a null ControlKey yields false instead of
                // throwing.
                if (avvPrm == null || !ControlKey_ClipSetting.Equals(avvPrm.ControlKey))
                {
                    return false;
                }
                return true;
            }
        }

        //-------------------------------------------------------------
        #region ----  mp4Viewer  ----    
        public static IDataContainer mp4DataContainer { get; set; }
        public static IViewFunctions mp4ViewFunctions { get; set; }
        public static AVVDef.MP4ViewerUIStartupInfo mp4ViewerUIStartupInfo { get; set; }
        public static bool mp4IsSettedPlayFile { get; set; }
        public static TimeSpan mp4PlayingNowTime { get; set; }
        public static bool mp4OSDShowSwitch { get; set; }
        public static bool mp4ViewerAspect43 { get; set; }
        public static TimeSpan mp4EndTimeSpan { get; set; }
        #endregion

        /// <summary>
        /// ログイン１（認証チェック用）
        /// </summary>
        public static UpdateBWCOfficerInfo loginOfficer1 { get; set; }

        /// <summary>
        /// ログイン２（アップロード情報チェック用）
        /// </summary>
        public static UpdateBWCOfficerInfo loginOfficer2 {get; set;}

        #region ======== リソース登録 ======== 

        public static WindowViewBase mainView { get; set; }
#region  Login系
        public static WindowViewBase loginDialog { get; set; }
        public static WindowViewBase logoutDialog { get; set; }
        public static WindowViewBase loginBWCDialog { get; set; }
#endregion
        public static ControlViewBase operationControl { get; set; }
        public static ControlViewBase videoView { get; set; }
        public static ControlViewBase propertyView { get; set; }
        public static ControlViewBase archiveView { get; set; }
        public static WindowViewBase RebootingDialog { get; set; }

        public static object archiveOperationDataContext { get; set; }
        
        public static ISystemEventsSwitchingLinkage redactView{ get; set; }
        public static ISystemEventsSwitchingLinkage mp4View { get; set; }
        public static ControlViewBase uploadView { get; set; }

        #endregion

        #region  ====== ハンドル =======    

        /// <summary>
        /// メインのハンドル
        /// </summary>
        public static int mainHandle { get; set; }

        /// <summary>
        /// 副のハンドル
        /// </summary>
        public static int subHandle { get; set; }

        /// <summary>
        /// ビューワのメインのハンドル
        /// </summary>
        public static int mp4Handle { get; set; }
        #endregion

        /// <summary>
        /// 4:1:1レイアウトの種類(ライブ再生メイン)
        /// </summary>
        public static ViewAreaType vcf41pViewAreaType { get; set; }
        /// <summary>
        /// 4:1:1レイアウトの種類(アーカイブ)
        /// </summary>
        public static ViewAreaType vcf41pViewAreaType_Archive { get; set; }

        public static int partialMovement { get; set; }

        /// <summary>
        /// VCFのアプリロジック終了要求のコールバック
        /// </summary>
        public static APLUIShutdown iAplUIShutdown { get; set; }


        /// <summary>
        /// BF動径方向補正角リストデータ
        /// </summary>
        public static List<BFAngle> bfAngle { get; set; }
        /// <summary>
        /// QRサイズ種別
        /// </summary>
        public static QRCodeSize qrCodeSize { get; set; }

        /// <summary>
        /// ParamSetup 応答確認時間
        /// </summary>
        public static int piScanTimeout { get; set; }

        /// <summary>
        /// BWC取込 補間
        /// </summary>
        public static bool stabilization { get; set; }
        /// <summary>
        /// BWC取込 日付
        /// </summary>
        public static string dateAndTime { get; set; }
        /// <summary>
        /// BWC取込 トリガー
        /// </summary>
        public static string trigger {get; set;}
        /// <summary>
        /// BWC取込 DVE-ID
        /// </summary>
        public static string vehicleIDAtArea { get; set; }
        /// <summary>
        /// BWC取込 オフィサーID
        /// </summary>
        public static string officerID { get; set; }
        /// <summary>
        /// BWC取込 カメラID
        /// </summary>
        public static string cameraID { get; set; }


        /// <summary>
        /// ステルスメイン画面の表示中か
        /// </summary>
        public static bool IsMainShow
        {
            get
            {
                if (isAVViewer)
                {
                    // In AVViewer mode only the main view counts. In normal FE mode, a visible
                    // login or logout dialog also makes the main screen count as shown.
                    return ICVUtil.IsVisible(mainView);
                }
                else
                {
                    return
                        (ICVUtil.IsVisible(mainView))
                        || (ICVUtil.IsVisible(loginDialog))
                        || (ICVUtil.IsVisible(logoutDialog));
                }
            }
        }

        /// <summary>
        /// 共有イベントハンドラ  
        /// 単発コールバックではなく常に監視し続ける)
        /// </summary>
        static event BroadcastEventDelegater Broadcast = null;

        /// <summary>
        /// FE強制分類ポップアップ表示可否
        /// </summary>
        public static bool isShowForceClassifyDlg = false;

        /// <summary>
        /// ステルスモード本体からの情報
        /// </summary>
        public static IStealthApplicaiton iStealthApp = null;

        /// <summary>
        /// BWCの情報
        /// FEの動作モードでも取得
        /// </summary>
        public static BWCConnectInfo bwcConnectInfo = BWCConnectInfo.GetInstance();
        
        /// <summary>
        /// VPUのFrontCameraのモデル名
        /// </summary>
        public static string FrontCameraModelName { get; set; }

        /// <summary>
        /// VPUのRecorderのシリアル番号
        /// </summary>
        public static string RecorderSerialNumber { get; set; }

        /// <summary>
        /// VPUのFrontCameraのモデル名、VPUのRecorderのシリアル番号をクリアする
        /// </summary>
        public static void ClearSystemInfoCache()
        {
            // Both are reset to empty strings rather than null; InitSystemInfoCache fills them
            // again.
            FrontCameraModelName = string.Empty;
            RecorderSerialNumber = string.Empty;
        }
        /// <summary>
        /// VPUのFrontCameraのモデル名、VPUのRecorderのシリアル番号をキャッシュへ問い合わせる
        /// </summary>
        public static void InitSystemInfoCache(IICVFEBaseControllerAPI ctrlApiBase)
        {
            // dataContainer must already be set. The >= test uses enum order, so every VPU type
            // declared from VPU4_0 on is queried, while older ones leave both values untouched.
            if (dataContainer.VpuVersion >= VpuType.VPU4_0)
            {
                SystemInfo systemInfo;
                ResultCode ret = ctrlApiBase.VpuControl_ConfigIF_GetSystemInfo(out systemInfo);
                if (ResultCode.Success == ret)
                {
                    // Only the Ver25 shape carries these fields. If the call fails or returns
                    // another type, the previous values remain.
                    SystemInfoVer25 systemInfoVer25 = systemInfo as SystemInfoVer25;
                    if (null != systemInfoVer25)
                    {
                        // Takes the model from the first camera hardware entry, so that list must
                        // have at least one element.
                        FrontCameraModelName = systemInfoVer25.CameraHardwareInfo[0].cameraModel;
                        RecorderSerialNumber = systemInfoVer25.RecorderSerialNumber;
                    }
                }
            }
        }

        /// <summary>
        /// 過去にVPU制御用APIから取得したVPU設定データをキャッシュするためのディクショナリー。
        /// </summary>
        static Dictionary<Config_V25.VpuSettingDataType, VPUSettingData> lastVpuSettingDataDict
         = new Dictionary<Config_V25.VpuSettingDataType, VPUSettingData>();

        /// <summary>
        /// VPUの設定値をキャッシュを利用して取得する。
        /// </summary>
        /// <param name="forceGet"></param>
        /// <param name="ctrlApiBase"></param>
        /// <param name="vpuGetFlag"></param>
        /// <param name="feGetFlag"></param>
        /// <param name="vpuData"></param>
        /// <returns></returns>
        public static ResultCode VpuControl_ConfigIF_GetVpuInfo(bool forceGet, IICVFEBaseControllerAPI ctrlApiBase, bool vpuGetFlag, bool feGetFlag, out VPUSettingData vpuData)
        {
            // A forced read empties every cached entry, not just the one for this flag pair.
            // forceGet is still passed on to the controller call below.
            if (forceGet)
            {
                lastVpuSettingDataDict.Clear();
            }

            // Only two flag combinations are cached: VPU-only under True_False and FE-only under
            // False_True. Both-true and both-false go to the final branch and are read fresh each
            // time.
            if (vpuGetFlag
                && !feGetFlag)
            {// True-False
                if (lastVpuSettingDataDict.ContainsKey(Config_V25.VpuSettingDataType.True_False))
                {
                    // キャッシュがあるならそこから返す。
                    vpuData = lastVpuSettingDataDict[Config_V25.VpuSettingDataType.True_False];
                    // Example: a first call with (false, true, false) fetches from the controller
                    // and stores the result. A second identical call returns that same stored
                    // object here without contacting the VPU.
                    return ResultCode.Success;
                }
                else
                {
                    // キャッシュが無いなら取得する。
                    ResultCode ret = ctrlApiBase.VpuControl_ConfigIF_GetVpuInfo(forceGet, vpuGetFlag, feGetFlag, out vpuData);
                    if (ResultCode.Success == ret)
                    {
                        // Stored only on success, so a failed read is retried on the next call
                        // instead of being remembered.
                        lastVpuSettingDataDict[Config_V25.VpuSettingDataType.True_False] = vpuData;
                    }
                    return ret;
                }
            }
            else if (!vpuGetFlag
                && feGetFlag)
            {// False-True
                if (lastVpuSettingDataDict.ContainsKey(Config_V25.VpuSettingDataType.False_True))
                {
                    // キャッシュがあるならそこから返す。
                    vpuData = lastVpuSettingDataDict[Config_V25.VpuSettingDataType.False_True];
                    // FE-only requests are served from their own entry, independent of the
                    // VPU-only one.
                    return ResultCode.Success;
                }
                else
                {
                    // キャッシュが無いなら取得する。
                    ResultCode ret = ctrlApiBase.VpuControl_ConfigIF_GetVpuInfo(forceGet, vpuGetFlag, feGetFlag, out vpuData);
                    if (ResultCode.Success == ret)
                    {
                        lastVpuSettingDataDict[Config_V25.VpuSettingDataType.False_True] = vpuData;
                    }
                    return ret;
                }
            }
            else
            {
                // Uncached path for both flags true or both false; forceGet has already cleared
                // the cache if requested.
                return ctrlApiBase.VpuControl_ConfigIF_GetVpuInfo(forceGet, vpuGetFlag, feGetFlag, out vpuData);
            }
        }

        /// <summary>
        /// VPUの設定値をキャッシュを利用して設定する。（キャッシュをクリアしてから設定する。）
        /// </summary>
        /// <param name="ctrlApiBase"></param>
        /// <param name="eachInfo"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public static ResultCode VpuControl_ConfigIF_SetVpuInfo(IICVFEBaseControllerAPI ctrlApiBase, object[] eachInfo, ConfigApplication configData)
        {
            // Clearing first means the next get re-reads from the device; the cache is emptied
            // even when the set then fails.
            ClearLastVpuSettingDataDict();
            return ctrlApiBase.VpuControl_ConfigIF_SetVpuInfo(eachInfo, configData);
        }

        /// <summary>
        /// VPUの設定値をキャッシュする辞書をクリアする。
        /// </summary>
        public static void ClearLastVpuSettingDataDict()
        {
            lastVpuSettingDataDict.Clear();
        }

        /// <summary>
        /// 共有イベントハンドラ登録
        /// </summary>
        /// <param name="handler"></param>
        public static void BroadcastHandlerAdd(BroadcastEventDelegater handler)
        {
            // Removing before adding keeps each handler registered at most once, so registering
            // the same delegate twice does not make it fire twice.
            Broadcast -= handler;
            Broadcast += handler;
        }
        /// <summary>
        /// 共有イベントハンドラ登録解除
        /// </summary>
        /// <param name="handler"></param>
        public static void BroadcastHandlerRemove(BroadcastEventDelegater handler)
        {
            Broadcast -= handler;
        }
        /// <summary>
        /// イベント呼び出し。
        /// </summary>   
        /// <param name="sender"></param>
        /// <param name="type">呼び出すタイプによって引数をキャストすきゃすと</param>
        /// <param name="param"></param>
        public static void BroadCast(object sender, BroadcastEventType type, params object[] param)
        {
            // Nothing happens without subscribers or without a running WPF Application, so
            // broadcasts made before startup or after shutdown are dropped.
            if (Broadcast == null) return;
            if (Application.Current == null) return;

            // Off the UI thread, the call is re-entered through Dispatcher.Invoke, which blocks
            // the caller until the handlers have run on the dispatcher thread. The recursive call
            // then passes this check and reaches the raise below.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(new Action(
                    () =>
                    {
                        BroadCast(sender, type, param);
                    }));
                return;
            }

            // Runs every subscribed handler on the UI thread with the parameter array passed
            // through unchanged; how its elements are cast depends on type.
            Broadcast(sender, type, param);
        }

        /// <summary>
        /// UI外共通モーダルダイアログ表示
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="flag"></param>
        public static void ShowModalDialog(Window dlg, FEDef.ModalDialogCloseFlag flag)
        {
            // Does nothing when no stealth application has been registered; CloseModalDialog and
            // FEMainViewMinimize below follow the same rule.
            if (iStealthApp != null)
            {
                iStealthApp.ShowModalDialog(dlg, flag);
            }
        }
        /// <summary>
        /// UI外共通モーダルダイアログ終了
        /// </summary>
        /// <param name="dlg"></param>
        public static void CloseModalDialog(Window dlg)
        {
            if (iStealthApp != null)
            {
                iStealthApp.CloseModalDialog(dlg);
            }
        }
        /// <summary>
        /// メインウィンドウを最小化
        /// </summary>
        public static void FEMainViewMinimize()
        {
            if (iStealthApp != null)
            {
                iStealthApp.FEMainViewMinimize();
            }
        }

        #endregion
    }
}
