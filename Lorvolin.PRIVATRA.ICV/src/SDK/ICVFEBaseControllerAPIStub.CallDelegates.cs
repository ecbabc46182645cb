/*
 * Private nested delegate types, one per call signature, grouped into regions for logging, login,
 * last-memory settings, the main loop, application start-up, the remote server, the STEALTH
 * application, view functions, VPU control and VPU configuration. Nothing here runs: each
 * declaration only fixes a parameter list and return type that a bound method must match exactly,
 * including out parameters and their order. Because the types are private and nested, only code in
 * the parts of ICVFEBaseControllerAPIStub can name them. Many come in Get/Set pairs or plain/Ver25
 * pairs whose signatures differ only in the data type carried.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Lorvolin.PRIVATRA.ICV.APFW.Core;

using Lorvolin.PRIVATRA.ICV.FESDK;
using AVVDef = Lorvolin.PRIVATRA.ICV.SDK.AVVDef;
using AVViewerStartParam = Lorvolin.PRIVATRA.ICV.SDK.AVVDef.AVViewerStartParam;
using FEBase = Lorvolin.PRIVATRA.ICV.SDK.FEBase;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>FE BaseController API呼び出し</summary>
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        #region Logging

        /// <summary>操作者情報の格納</summary>
        /// <param name="userA">操作者A</param>
        /// <param name="userB">操作者B</param>
        private delegate void Logging_SetUserNameDelegate(string userA, string userB);

        #endregion Logging

        #region Login

        /// <summary>BG常時認証を行う</summary>
        /// <param name="info">認証情報構造体</param>
        private delegate void Login_BG_RealTimeAuthenticateOfficerDelegate(FEDef.UserAuthParamInfo info);

        #endregion Login

        #region LMem

        /// <summary>保存監視処理を登録</summary>
        private delegate void LMem_SaveDelegate();

        /// <summary>映像の表示種別を取得</summary>
        /// <returns>1:DAY、2:NIGHT、0:未設定</returns>
        private delegate string LMem_Get_DataContainer_DayNightStateDelegate();

        /// <summary>映像のフォーマットを取得</summary>
        /// <returns>0:画質優先、1:サイズ優先</returns>
        private delegate int LMem_Get_DataContainer_VideoResolutionDelegate();

        /// <summary>映像のストリームを取得</summary>
        /// <returns>0:FHD、1:HD、2:VGA</returns>
        private delegate int LMem_Get_DataContainer_VideoStreamDelegate();

        /// <summary>映像の表示モードを取得</summary>
        /// <returns>0:シングルスクリーン、1:ツインスクリーン</returns>
        private delegate int LMem_Get_DataContainer_ViewModeDelegate();

        /// <summary>ログイン画面項目1の前回値を取得する。</summary>
        private delegate string LMem_Get_Login_LastFieldDelegate(int no);

        /// <summary>ログイン画面項目の前回値を取得する。</summary>
        private delegate string[] LMem_Get_Login_LastField_ArrayDelegate();

        /// <summary>ログイン官情報表示テキスト1の前回値を取得する。</summary>
        private delegate FEDef.LastMemoryOfficerInfo LMem_Get_Login_LastOfficerDelegate(int no);

        /// <summary>ログイン画面[再表示]チェックのオプション設定を取得する。</summary>
        private delegate bool LMem_Get_Login_OpenOptionDelegate();

        /// <summary>ログイン画面からの起動
        /// MainViewのLocationの前回値を取得する。
        /// </summary>
        private delegate Point LMem_Get_MainView_LocationDelegate();

        /// <summary>ログイン画面からの起動
        /// MainViewのWindowStateの前回値を取得する。
        /// </summary>
        private delegate WindowState LMem_Get_MainView_WindowStateDelegate();

        /// <summary>映像表示設定値を取得(昼間輝度)</summary>
        /// <returns>昼間輝度(新値がない場合は-1)</returns>
        private delegate int LMem_Get_VideoView_DayBrightnessDelegate();

        /// <summary>映像表示設定値を取得(夜間輝度)</summary>
        /// <returns>夜間輝度(新値がない場合は-1)</returns>
        private delegate int LMem_Get_VideoView_NightBrightnessDelegate();

        /// <summary>直近接続起動プロパティ更新と保存処理を行う。
        /// プロパティの設定がされていない場合は、プロパティを更新しない</summary>
        private delegate void LMem_Save_VpuLastConnectRouteDelegate();

        /// <summary>STEALTH記録操作画面設定</summary>
        /// <param name="arcOpeView">記録操作ビュー設定データ</param>
        private delegate void LMem_Set_ArcOpeViewDelegate(LastMemoryData_ArcOpeView arcOpeView);

        /// <summary>記録操作ビュー[音声出力/再生1/映像1]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_audio1OutputDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生2/映像2]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_audio2OutputDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生3/映像3]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_audio3OutputDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生4/映像4]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_audio4OutputDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生/カメラ1]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_camAudio1OutputDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生/カメラ2]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_camAudio2OutputDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生/カメラ3]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_camAudio3OutputDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生/カメラ4]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_camAudio4OutputDelegate(bool value);

        /// <summary>記録操作ビュー[分類設定TAB開表示設定]を設定する。</summary>
        private delegate void LMem_Set_ArchiveOperationView_openClassifyTabDelegate(bool value);

        /// <summary>記録操作ビュー[音声出力/再生3/映像3]を取得する。
        /// </summary>
        private delegate bool LMem_Get_ArchiveOperationView_audio3OutputDelegate();

        /// <summary>記録操作ビュー[音声出力/再生4/映像4]を取得する。
        /// </summary>
        private delegate bool LMem_Get_ArchiveOperationView_audio4OutputDelegate();

        /// <summary>記録操作ビュー[音声出力/再生/カメラ1]を取得する。
        /// </summary>
        private delegate bool LMem_Get_ArchiveOperationView_camAudio1OutputDelegate();

        /// <summary>記録操作ビュー[音声出力/再生/カメラ2]を取得する。
        /// </summary>
        private delegate bool LMem_Get_ArchiveOperationView_camAudio2OutputDelegate();

        /// <summary>記録操作ビュー[音声出力/再生/カメラ3]を取得する。
        /// </summary>
        private delegate bool LMem_Get_ArchiveOperationView_camAudio3OutputDelegate();

        /// <summary>記録操作ビュー[音声出力/再生/カメラ4]を取得する。
        /// </summary>
        private delegate bool LMem_Get_ArchiveOperationView_camAudio4OutputDelegate();

        /// <summary>記録操作ビュー[分類設定TAB開表示設定]を取得する。
        /// </summary>
        private delegate bool LMem_Get_ArchiveOperationView_openClassifyTabDelegate();

        /// <summary>BWC記録操作画面設定</summary>
        /// <param name="bwcArcOpeView">BWC記録操作画面設定ビュー設定データ</param>
        private delegate void LMem_Set_BWCArcOpeViewDelegate(LastMemoryData_BWCArcOpeView bwcArcOpeView);

        /// <summary>BWC記録操作ビュー[音声出力 ]を設定する。</summary>
        private delegate void LMem_Set_BWCArchiveOperationView_audio1OutputDelegate(bool value);

        /// <summary>BWC記録操作ビュー[事件番号入力TAB開表示設定]を設定する。</summary>
        private delegate void LMem_Set_BWCArchiveOperationView_openCaseFileNumberTabDelegate(bool value);

        /// <summary>BWC記録操作ビュー[分類設定TAB開表示設定]を設定する。</summary>
        private delegate void LMem_Set_BWCArchiveOperationView_openClassifyTabDelegate(bool value);

        /// <summary>BWC記録操作ビュー[撮影TAB開表示設定]を設定する。</summary>
        private delegate void LMem_Set_BWCArchiveOperationView_openSnapshotTabDelegate(bool value);

        /// <summary>BWC記録操作ビュー[音声出力 ]を取得する。
        /// </summary>
        private delegate bool LMem_Get_BWCArchiveOperationView_audio1OutputDelegate();

        /// <summary>BWC記録操作ビュー[事件番号入力TAB開表示設定]を取得する。
        /// </summary>
        private delegate bool LMem_Get_BWCArchiveOperationView_openCaseFileNumberTabDelegate();

        /// <summary>BWC記録操作ビュー[分類設定TAB開表示設定]を取得する。
        /// </summary>
        private delegate bool LMem_Get_BWCArchiveOperationView_openClassifyTabDelegate();

        /// <summary>BWC記録操作ビュー[撮影TAB開表示設定]を取得する。
        /// </summary>
        private delegate bool LMem_Get_BWCArchiveOperationView_openSnapshotTabDelegate();

        /// <summary>STEALTH映像画面設定データ</summary>
        /// <param name="dtCntnr">STEALTH映像画面設定データ設定データ</param>
        private delegate void LMem_Set_DataContainerDelegate(LastMemoryData_DataContainer dtCntnr);

        /// <summary>映像の表示種別を設定する</summary>
        /// <param name="state">1:DAY、2:NIGHT</param>
        private delegate void LMem_Set_DataContainer_DayNightStateDelegate(string state);

        /// <summary>映像のフォーマットを設定する</summary>
        /// <param name="videoResolution">0:画質優先、1:サイズ優先</param>
        private delegate void LMem_Set_DataContainer_VideoResolutionDelegate(int videoResolution);
        /// <summary>
        /// Setter matching LMem_Get_DataContainer_VideoStreamDelegate, whose comment gives the
        /// codes 0 for FHD, 1 for HD and 2 for VGA. The int parameter itself accepts any value, so
        /// a bound method sees whatever number the caller passes.
        /// </summary>
        private delegate void LMem_Set_DataContainer_VideoStreamDelegate(int videoStream);

        /// <summary>映像の表示モードを設定する</summary>
        /// <param name="viewMode">0:シングルスクリーン、1:ツインスクリーン</param>
        private delegate void LMem_Set_DataContainer_ViewModeDelegate(int viewMode);

        /// <summary>強制分類タグを取得する。
        /// </summary>
        private delegate string LMem_Get_ForceClassify_TagDelegate();

        /// <summary>強制分類タグを設定する。</summary>
        /// <param name="tag">強制分類タグ</param>
        private delegate void LMem_Set_ForceClassify_TagDelegate(string tag);

        /// <summary>ログイン画面項目1の前回値を設定する。</summary>
        private delegate void LMem_Set_Login_LastFieldDelegate(int no, string text);

        /// <summary>ログイン官情報表示テキスト1の前回値を設定する。</summary>
        private delegate void LMem_Set_Login_LastOfficerDelegate(int no, FEDef.LastMemoryOfficerInfo info);

        /// <summary>ログイン画面[再表示]チェックのオプション設定
        /// 毎回表示：true
        /// 認証情報毎：false
        /// </summary>
        private delegate void LMem_Set_Login_OpenOptionDelegate(bool value);

        /// <summary>ログイン画面からの起動
        /// MainViewのLocationの前回値を設定する。
        /// </summary>
        private delegate void LMem_Set_MainView_LocationDelegate(Point location);

        /// <summary>ログイン画面からの起動
        /// MainViewのWindowStateの前回値を設定する。
        /// </summary>
        private delegate void LMem_Set_MainView_WindowStateDelegate(WindowState state);

        /// <summary>ログイン画面からの起動
        /// 記録一覧画面のLocationの前回値を取得する。
        /// </summary>
        private delegate Point LMem_Get_Recording_LastLocationDelegate();

        /// <summary>ログイン画面からの起動
        /// 記録一覧画面のLocationの前回値を設定する。
        /// </summary>
        private delegate void LMem_Set_Recording_LastLocationDelegate(Point location);

        /// <summary>映像表示設定値を設定(昼間輝度)</summary>
        /// <param name="value">昼間輝度</param>
        private delegate void LMem_Set_VideoView_DayBrightnessDelegate(int value);

        /// <summary>映像表示設定値を設定(夜間輝度)</summary>
        /// <param name="value">夜間輝度</param>
        private delegate void LMem_Set_VideoView_NightBrightnessDelegate(int value);

        #endregion LMem

        #region MainLoop

        /// <summary>ユーザリスト更新を行う</summary>
        private delegate void MainLoop_Phase_UserListUpdateDelegate();

        #endregion

        #region Application Initializer

        /// <summary>ウィンドウ表示位置移動</summary>
        private delegate void MoveWindowDelegate(int handleId, int x, int y, int width, int height);

        /// <summary>子プロセス再起動</summary>
        private delegate void ReStartChildProcessDelegate();

        /// <summary>ウィンドウ表示</summary>
        private delegate void ShowWindowDelegate(int handleId);

        #endregion

        #region Remote Server

        /// <summary>認証接続情報を登録する
        /// <param name="authInfo">認証接続情報</param>
        /// <returns>実行結果
        /// <para>ResultSuccess   成功</param></para>
        /// <returns>ResultBadRequest 引数不正</param></returns>
        /// <returns>ResultTimeout    内部通信タイムアウト</param></returns>
        /// <returns>ResultInternalError 内部通信エラー</param></returns>
        /// </summary>
        private delegate ResultCode RegistAuthInfoDelegate(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo);

        /// <summary>SDKからのレスポンス通知(非同期)</summary>
        private delegate void SDKNotifyCallback_ResponseDelegate(object res);

        /// <summary>認証接続情報を変更する
        /// <param name="authInfo">認証接続情報</param>
        /// <returns>実行結果
        /// <para>ResultSuccess   成功</param></para>
        /// <returns>ResultBadRequest 引数不正</param></returns>
        /// <returns>ResultTimeout    内部通信タイムアウト</param></returns>
        /// <returns>ResultInternalError 内部通信エラー</param></returns>
        /// </summary>
        private delegate ResultCode SetAuthInfoDelegate(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo);

        #endregion

        #region Stealth Application

        /// <summary>BWC故障発生時、コマンドプロンプト画面に戻すアプリケーション強制再起動</summary>
        private delegate void StealthApplication_BWCRestartDelegate();

        /// <summary>BWCアップロード中止要求</summary>
        private delegate void StealthApplication_CancelBWCUploadingDelegate();

        /// <summary>BWC表示／非表示切替</summary>
        /// <param name="show">true = 表示する、false = 表示しない</param>
        /// <returns>実行結果</returns>
        private delegate ResultCode StealthApplication_ChangeBWCUsbModeDelegate(bool show, AVViewerStartParam avvPrm);

        /// <summary>VPUバッファリング開始</summary>
        private delegate void StealthApplication_ConnectedVPU_SetupBufferingDelegate(FEDef.BECommSetupBufferingInfo appInfo);

        /// <summary>統一起動機能から、アプリケーションを起動する</summary>
        /// <param name="uiStartupInfo">起動情報</param>
        private delegate void StealthApplication_ExecuteRequestDelegate(FEDef.StealthApplicaitonUIStartupInfo uiStartupInfo);

        /// <summary>BWCバージョン取得</summary>
        private delegate void StealthApplication_GetBWCVersionDelegate(out string BWCVersion);

        /// <summary>5フィールド情報取得(非同期)</summary>
        private delegate void StealthApplication_GetFiveFieldsCodedASyncDelegate();

        /// <summary>BWCアップロード中判定</summary>
        /// <returns>true = アップロード中</returns>
        private delegate bool StealthApplication_IsBWCUploadingDelegate();

        /// <summary>PC設定パラメータ読込み</summary>
        /// <param name="setting">PC設定情報</param>
        private delegate void StealthApplication_ReadPcSettingsDelegate(out PcSetting setting);

        /// <summary>
        /// Takes no arguments and returns a bare int rather than a ResultCode. The signature gives
        /// the int no range or meaning, so callers depend on the bound method for what the number
        /// means. A failure cannot be told apart from a valid value through the return type alone.
        /// </summary>
        private delegate int StealthApplication_RefreshBWCBatteryDelegate();

        /// <summary>リモートVPU設定バッファリング開始</summary>
        private delegate void StealthApplication_RemoteVPUSettingCommon_SetupBufferingDelegate(FEDef.BECommSetupBufferingInfo appInfo);

        /// <summary>BFアングル設定</summary>
        private delegate void StealthApplication_SetBFAngleDelegate(List<BFAngle> bfAngle);

        /// <summary>BWCアップロードモード切替</summary>
        private delegate void StealthApplication_SetBWCAutoUploadModeDelegate(FESDK.ConfigApplication.BwcUploadMode mode);

        /// <summary>BWC機器情報を送信する</summary>
        private delegate void StealthApplication_SetBWCConnectInfoDelegate(BWCConnectInfo info);

        /// <summary>BWC機器情報を送信する（FE専用）</summary>
        private delegate void StealthApplication_SetBWCInfoDelegate(BWCInfo4FE info);

        /// <summary>
        /// Both parameters are strings, user name first and password second. The compiler cannot
        /// catch a swapped pair, so callers must keep this order when invoking it.
        /// </summary>
        private delegate void StealthApplication_SetBWCLoginOfficerInfoDelegate(string username, string password);
        /// <summary>
        /// Unlike the neighbouring void setters, this signature returns a ResultCode. A caller can
        /// therefore learn whether storing the login-info flag succeeded. The only input is that
        /// single bool.
        /// </summary>
        private delegate ResultCode StealthApplication_SetLoginInfoIntoBWCDelegate(bool isSetLoginInfoIntoBWC);
        /// <summary>
        /// Parameterless and void, so the bound method must take everything it needs from state it
        /// already holds. Nothing is passed in and nothing is reported back.
        /// </summary>
        private delegate void StealthApplication_SetOfficerInfo1Delegate();
        /// <summary>
        /// Same shape as SetOfficerInfo1Delegate, but it is a separate delegate type. A method
        /// group fits either one, yet an instance of one type cannot be assigned to a variable of
        /// the other.
        /// </summary>
        private delegate void StealthApplication_SetOfficerInfo2Delegate();

        /// <summary>
        /// Takes a single int timeout. The type carries no unit and no lower bound, so zero or
        /// negative values reach the bound method unchanged.
        /// </summary>
        private delegate void StealthApplication_SetPIScanTimeoutDelegate(int piScanTimeout);

        /// <summary>PScanQRCodeのサイズを設定する</summary>
        private delegate void StealthApplication_SetQRCodeSizeDelegate(QRCodeSize qrCodeSize);

        /// <summary>SetSdkMode通知(非同期)</summary>
        private delegate void StealthApplication_SetSDKModeASyncDelegate(InternalMode mode);

        /// <summary>画質設定</summary>
        private delegate void StealthApplication_SetViewQualityDelegate();

        /// <summary>統一起動後動作
        /// （ウィジェットでのボタン操作）
        /// ・ウィンドウサイズ、位置正常化
        /// ・FE事後スクリプト実行
        /// </summary>
        private delegate void StealthApplication_SettingAfterDelegate();

        /// <summary>
        /// The first parameter is a bool switch. It is followed by two UpdateBWCOfficerInfo values
        /// that share a type, so swapping the two officer arguments still compiles.
        /// </summary>
        private delegate void StealthApplication_StartBWCMountThreadDelegate(bool isCopyLoginInfoToBWC,
            UpdateBWCOfficerInfo officerInfo4BWC1, UpdateBWCOfficerInfo officerInfo4BWC2);

        /// <summary>
        /// The event string comes first, then two bools. The two bools are next to each other and
        /// of the same type, so passing them in the wrong order compiles silently and changes
        /// behaviour.
        /// </summary>
        private delegate void StealthApplication_StartBWCUploadingDelegate(string excludedEvent, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate);

        /// <summary>
        /// Parameterless stop call that pairs by name with the mount-thread start delegate above.
        /// Neither signature passes a handle between them, so the pairing must rest on state held
        /// by the bound methods.
        /// </summary>
        private delegate void StealthApplication_StopBWCMountThreadDelegate();

        /// <summary>アプリケーション停止</summary>
        private delegate void StealthApplication_StopDelegate();

        /// <summary>
        /// Takes no arguments and returns nothing. Whether the sync succeeded cannot be seen
        /// through this signature.
        /// </summary>
        private delegate void StealthApplication_TimeSyncFEtoVPUDelegate();

        /// <summary>
        /// Passes a BWCUploaderSrvSetting in and returns void. A failed write therefore cannot be
        /// reported through a return value.
        /// </summary>
        private delegate void StealthApplication_WriteBWCUploaderSrvSettingDelegate(BWCUploaderSrvSetting bwcsetting);

        /// <summary>PC設定パラメータ書出し</summary>
        private delegate void StealthApplication_WritePcSettingsDelegate();

        #endregion

        #region View Func

        /// <summary>VPUバッファリング開始</summary>
        private delegate void ViewFunc_ConfigView_SetApplicationSettings_SetupBufferingDelegate(FEDef.BECommSetupBufferingInfo info);

        #endregion

        #region VPU Control

        /// <summary>VPU自動バッファリング設定</summary>
        private delegate void VpuControl_BECommIF_AutoUpdateDelegate(bool isAuto);

        /// <summary>VPU自動転送設定</summary>
        private delegate ResultCode VpuControl_BECommIF_AutoUploadDelegate(bool isAuto, string ipAddress, string ipAddressTo);

        /// <summary>ファイル名チェック</summary>
        /// <para>ファイル名の正規化、かつ記録中のファイル名かどうか判定する</para>
        private delegate bool VpuControl_BECommIF_CheckFilePathDelegate(string file);

        /// <summary>入力ファイルパスからユニークキーを取得する</summary>
        private delegate string VpuControl_BECommIF_GetFileKeyDelegate(string file);

        /// <summary>VPU内ファイルリスト取得</summary>
        private delegate ResultCode VpuControl_BECommIF_GetFileListInSdDelegate(
            out FEBase.StreamFiles[] list, out object[] bufStatus, out object[] upStatus, out long[] sizes
        );

        /// <summary>進捗情報取得</summary>
        private delegate FEBase.FileTransferProgress VpuControl_BECommIF_GetProgressDelegate();

        /// <summary>アップロードIPアドレス取得</summary>
        private delegate string VpuControl_BECommIF_GetUploadIPAddressDelegate();

        /// <summary>VPUのMacアドレスを取得する</summary>
        private delegate string VpuControl_BECommIF_GetVPUMacAddressDelegate();

        /// <summary>アップロード中判定</summary>
        private delegate bool VpuControl_BECommIF_IsUploadingDelegate();

        /// <summary>分類ダイアログ表表示切替要求</summary>
        private delegate ResultCode VpuControl_BECommIF_SetClassifyDialogDspDelegate(bool dspflag);

        /// <summary>更新バージョン情報を設定する</summary>
        private delegate void VpuControl_BECommIF_SetUpdateVersionInfoDelegate(FESDK.ConfigApplication.UpdateVersionInfo updateVersion);

        /// <summary>VPUアップロードのIPアドレスを設定する</summary>
        private delegate void VpuControl_BECommIF_SetUploadIPAddressDelegate(string ipAddress);

        /// <summary>ファイル転送開始</summary>
        private delegate ResultCode VpuControl_BECommIF_StartFileUploadDelegate(string ipAddress, int port);

        /// <summary>VPUへStop Buffering Messageを送信する</summary>
        private delegate ResultCode VpuControl_BECommIF_StopBufferingDelegate();

        /// <summary>Upload停止要求</summary>
        private delegate ResultCode VpuControl_BECommIF_StopFileUploadDelegate();

        /// <summary>Upload停止要求(待ち合わせ結果付き)</summary>
        private delegate ResultCode VpuControl_BECommIF_StopFileUpload_WithPrmDelegate(out bool waitupload);

        /// <summary>リスト更新要求</summary>
        private delegate void VpuControl_BECommIF_UpdateFileListDelegate(bool isBackground);

        /// <summary>STEALTHモード変更</summary>
        private delegate ResultCode VpuControl_ChangeModeDelegate(InternalMode mode);

        /// <summary>ペアリング解除</summary>
        private delegate ResultCode VpuControl_ClearParingDelegate();

        #endregion

        #region VpuControl_ConfigIF

        /// <summary>チームID5フィールド文字列情報の作成</summary>
        /// <param name="info">官情報</param>
        /// <param name="filefatr">チームID5フィールドの文字列配列</param>
        /// <param name="filefdef">チームID5フィールドのデフォルト値配列</param>
        private delegate void VpuControl_ConfigIF_CreateFiveFieldTextFileDelegate(FEBase.OfficerInfo info, string[] filefatr, string[] filefdef);

        /// <summary>指定したの機能を強制無効にする</summary>
        /// <param name="outDisableSettings">強制無効にした機能のラベルが格納されれた配列</param>
        /// <param name="inDisableSettings">強制無効にする機能のラベルが格納された配列(null指定時は一時強制無効解除するのみ)</param>
        private delegate ResultCode VpuControl_ConfigIF_ForceDisableSettingDelegate(List<string> inDisableSettings, out List<string> outDisableSettings);

        /// <summary>
        /// The info value is an out parameter. Any method bound to this delegate must assign it
        /// before returning normally, so the caller receives a value even when the ResultCode
        /// signals failure.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetAdminInfoDelegate(out AdminInfo info);

        /// <summary>
        /// Plain getter for AdminSetInfo. It has the same shape as the Ver25 delegate that follows,
        /// but it carries the older type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetAdminSetInfoDelegate(out AdminSetInfo info);

        /// <summary>
        /// The Ver25 variant of the admin-set getter. The delegate type is bound to
        /// AdminSetInfoVer25, so a method returning AdminSetInfo cannot be bound here.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetAdminSetInfoVer25Delegate(out AdminSetInfoVer25 info);

        /// <summary>
        /// Audio-allocation getter with an out parameter and a ResultCode. On a normal return the
        /// out value is always assigned, whatever the code says.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetAudioAllocationInfoDelegate(out AudioAllocationInfo info);

        /// <summary>
        /// Ver25 counterpart of the audio-allocation getter. It differs only in the out type, so
        /// the two delegate types are not interchangeable.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetAudioAllocationInfoVer25Delegate(out AudioAllocationInfoVer25 info);

        /// <summary>
        /// BWCFEInfo getter that returns its data through an out parameter and reports the result
        /// as a ResultCode. It pairs with the setter delegate of the same data type further down.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetBWCFEInfoDelegate(out BWCFEInfo info);

        /// <summary>
        /// BWCModeInfo getter. It follows the same out-plus-ResultCode shape as the other ConfigIF
        /// getters in this region that return ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetBWCModeInfoDelegate(out BWCModeInfo info);

        /// <summary>CFN Rule取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetCFNRuleFileDelegate(out CFNRule rule);

        /// <summary>
        /// Camera-info getter. The data comes back through the out parameter, and the ResultCode
        /// tells the caller whether to trust it.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetCameraInfoDelegate(out CameraInfo info);

        /// <summary>
        /// Ver25 counterpart of the camera-info getter. It differs only in carrying
        /// CameraInfoVer25.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetCameraInfoVer25Delegate(out CameraInfoVer25 info);

        /// <summary>分類タグリスト、分類タグ初期値を取得する</summary>
        /// <param name="tagList">分類タグリスト</param>
        /// <param name="defTag">分類タグ初期値</param>
        /// <returns>実行結果
        /// <para>ResultSuccess   成功</param></para>
        /// <returns>ResultTimeout     VPUからの応答なし</param></returns>
        /// <returns>ResultInternalError 内部エラー</param></returns>
        /// <returns>ResultBadRequest 不正リクエスト</param></returns>
        private delegate ResultCode VpuControl_ConfigIF_GetClassifyTagListDelegate(out ClassifyTagList tagList, out DefaultClassifyTag defTag);
        /// <summary>
        /// Returns a plain string and has no ResultCode. A failed lookup can only show up in the
        /// string value itself, such as null or empty, depending on the bound method.
        /// </summary>
        private delegate string VpuControl_ConfigIF_GetConfigDirectoryDelegate();

        /// <summary>分類タグ初期値を取得する</summary>
        /// <param name="defTag">分類タグ初期値</param>
        /// <returns>実行結果
        /// <para>ResultSuccess   成功</param></para>
        /// <returns>ResultTimeout     VPUからの応答なし</param></returns>
        /// <returns>ResultInternalError 内部エラー</param></returns>
        /// <returns>ResultBadRequest 不正リクエスト</param></returns>
        private delegate ResultCode VpuControl_ConfigIF_GetDefaultClassifyTagDelegate(out DefaultClassifyTag defTag);

        /// <summary>ビデオ出力情報の取得</summary>
        /// <param name="info">FE設定情報</param>
        private delegate ResultCode VpuControl_ConfigIF_GetDefaultInfoDelegate(out DefaultInfo info);

        /// <summary>ビデオ出力情報の取得</summary>
        /// <param name="info">FE設定情報</param>
        private delegate ResultCode VpuControl_ConfigIF_GetDefaultInfoVer25Delegate(out DefaultInfoVer25 info);

        /// <summary>フィールドリストの取得(カメラレジストレーションなど)</summary>
        /// <param name="fieldNo">ターゲットフィールド個数</param>
        /// <param name="fieldList">フィールドリスト情報</param>
        private delegate ResultCode VpuControl_ConfigIF_GetFieldListDelegate(int fieldNo, out FEBase.FieldList fieldList);

        /// <summary>フィールドリストの取得(カメラレジストレーションなど)</summary>
        /// <param name="fieldNo">フィールド個数</param>
        /// <param name="path">パス</param>
        /// <param name="fieldList">フィールドリスト情報</param>
        /// <param name="errInfo">エラー情報</param>
        private delegate ResultCode VpuControl_ConfigIF_GetFieldList_WithPathDelegate(int fieldNo, string path, out FEBase.FieldList fieldList, out string errInfo);

        /// <summary>5フィールド情報の情報を取得する</summary>
        /// <param name="filefatr">Listページラベル配列</param>
        /// <param name="filefdef">Listページデフォルト値配列</param>
        /// <returns>実行結果</returns>
        private delegate bool VpuControl_ConfigIF_GetFieldValueFromFiveFieldTextDelegate(out string[] filefatr, out string[] filefdef);
        /// <summary>
        /// GPI-info getter with the out-and-ResultCode shape. Its setter delegate takes the same
        /// GPIInfo type by value.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetGPIInfoDelegate(out GPIInfo info);

        /// <summary>
        /// Ver25 GPI getter. It is paired by type with SetGPIInfoVer25Delegate.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetGPIInfoVer25Delegate(out GPIInfoVer25 info);

        /// <summary>
        /// GPO-info getter. The out value must be assigned by any bound method before a normal
        /// return.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetGPOInfoDelegate(out GPOInfo info);

        /// <summary>
        /// Ver25 GPO getter. It differs from the plain one only in the out type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetGPOInfoVer25Delegate(out GPOInfoVer25 info);

        /// <summary>
        /// GPS-info getter returning data through out and status through ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetGPSInfoDelegate(out GPSInfo info);

        /// <summary>
        /// Ver25 GPS getter. It is paired by type with SetGPSInfoVer25Delegate.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetGPSInfoVer25Delegate(out GPSInfoVer25 info);

        /// <summary>ネットワーク情報の取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetNetworkInfoDelegate(bool dhcp, out NetworkInfo info);

        /// <summary>
        /// OSD-info getter. It takes no input besides the out slot.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetOSDInfoDelegate(out OSDInfo info);

        /// <summary>
        /// Ver25 OSD getter. It has the same shape as the plain one but carries OSDInfoVer25.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetOSDInfoVer25Delegate(out OSDInfoVer25 info);

        /// <summary>Officerリスト取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetOfficerListDelegate(out FEBase.OfficerNameList nameList);

        /// <summary>Officerリスト取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetOfficerList_WithPathDelegate(string path, int max, out FEBase.OfficerNameList nameList, out string errInfo);

        /// <summary>PC設定情報取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetPCSetInfoDelegate(out PCSetInfo info);

        /// <summary>
        /// Ver25 PC-setting getter. Unlike the plain getter above it, it has no doc comment, but
        /// its shape is identical apart from the data type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetPCSetInfoVer25Delegate(out PCSetInfoVer25 info);

        /// <summary>パーミッションルールファイル取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetPermissionRuleFileDelegate(out Permission permission);

        /// <summary>
        /// Its signature is identical to GetPollIntervalDelegate below: an int and a bool out, plus
        /// a ResultCode. Both out values must be set by any bound method. The two remain distinct
        /// delegate types, so instances of one cannot be assigned to the other.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetPollIntervalAndFlagOffForAdminDelegate(out int pollInterval, out bool pollServerEnabled);

        /// <summary>ポーリング情報取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetPollIntervalDelegate(out int pollInterval, out bool pollServerEnabled);

        /// <summary>
        /// Programmed-record getter with the out-and-ResultCode shape. The name's spelling is used
        /// as it stands.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetProgramedRecordInfoDelegate(out ProgramedRecordInfo info);

        /// <summary>
        /// Ver25 programmed-record getter. It differs only in the out type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetProgramedRecordInfoVer25Delegate(out ProgramedRecordInfoVer25 info);

        /// <summary>
        /// Radar-gun-info getter. It returns data through the out parameter.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetRadarGunInfoDelegate(out RadarGunInfo info);

        /// <summary>
        /// Ver25 radar-gun getter. Its counterpart above carries RadarGunInfo.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetRadarGunInfoVer25Delegate(out RadarGunInfoVer25 info);

        /// <summary>
        /// Record-info getter with the out-and-ResultCode shape.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetRecordInfoDelegate(out RecordInfo info);

        /// <summary>
        /// Ver25 record-info getter. It is not interchangeable with the plain one.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetRecordInfoVer25Delegate(out RecordInfoVer25 info);

        /// <summary>
        /// SSD getter. Its out parameter is named ssdInfo rather than info, but it follows the same
        /// assignment rule as the other out-returning getters.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetSSDInfoDelegate(out SSDInfo ssdInfo);

        /// <summary>
        /// SSL getter. It follows the same shape as the SSD getter above it, with an out parameter
        /// named sslInfo.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetSSLInfoDelegate(out SSLInfo sslInfo);

        /// <summary>サーバアドレス取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetServerAddrDelegate(out string serverip);

        /// <summary>
        /// Its signature is identical to GetServerAddrDelegate: one out string and a ResultCode. It
        /// is still a separate delegate type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetServerAddrAndFlagOffForAdminDelegate(out string serverip);

        /// <summary>サービス情報取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetServiceInfoDelegate(out ServiceInfo info);

        /// <summary>
        /// Ver25 service-info getter. It differs from the documented plain getter above only in the
        /// out type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetServiceInfoVer25Delegate(out ServiceInfoVer25 info);

        /// <summary>システム情報取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetSystemInfoDelegate(out SystemInfo info);

        /// <summary>
        /// Ver25 system-info getter. The documented plain getter above has the same shape.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetSystemInfoVer25Delegate(out SystemInfoVer25 info);

        /// <summary>タイムスタンプキャムVUPを取得する。
        /// </summary>
        /// <returns>タイムスタンプキャムVUP</returns>
        private delegate ushort VpuControl_ConfigIF_GetTimeCamVUPDelegate();

        /// <summary>時刻情報取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetTimeInfoDelegate(out TimeInfo info);

        /// <summary>
        /// Ver25 time-info getter. It differs only in returning TimeInfoVer25.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetTimeInfoVer25Delegate(out TimeInfoVer25 info);

        /// <summary>
        /// Trigger-filter getter. In this region it has no Ver25 counterpart and no setter
        /// delegate.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetTriggerFilterInfoDelegate(out TriggerFilterInfo info);

        /// <summary>
        /// UDE-mode-info getter. It returns data through out and the result through ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetUDEModeInfoDelegate(out UDEModeInfo info);

        /// <summary>VPU情報の取得</summary>
        /// <param name="forceGet">VPU情報の強制取得可能か</param>
        /// <param name="vpuGetFlag">VPU情報のローカルキー取得フラグ</param>
        /// <param name="feGetFlag">VPU情報のリモートキー取得フラグ</param>
        /// <param name="vpuData">VPU情報</param>
        private delegate ResultCode VpuControl_ConfigIF_GetVpuInfoDelegate(bool forceGet, bool vpuGetFlag, bool feGetFlag, out VPUSettingData vpuData);

        /// <summary>
        /// Video-allocation getter with the out-and-ResultCode shape.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetVideoAllocationInfoDelegate(out VideoAllocationInfo info);

        /// <summary>
        /// Ver25 video-allocation getter. Its shape matches the plain one, but the data type
        /// differs.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetVideoAllocationInfoVer25Delegate(out VideoAllocationInfoVer25 info);

        /// <summary>WLAN情報の取得</summary>
        private delegate ResultCode VpuControl_ConfigIF_GetWLANInfoDelegate(out WLANInfo info);

        /// <summary>
        /// Ver25 WLAN getter. The plain getter above it carries WLANInfo.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetWLANInfoVer25Delegate(out WLANInfoVer25 info);

        /// <summary>
        /// Takes no arguments and reports only a ResultCode. Any data it registers must come from
        /// state already held by the bound method.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_RegisterConfigDataDelegate();

        /// <summary>
        /// Setter that takes AdminInfo by value-parameter and returns a ResultCode. Unlike the
        /// getters it has no out parameter, so the caller gets only the status back.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetAdminInfoDelegate(AdminInfo info);

        /// <summary>
        /// Setter for AdminSetInfo. It is paired by type with GetAdminSetInfoDelegate.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetAdminSetInfoDelegate(AdminSetInfo info);

        /// <summary>
        /// Ver25 admin-set setter. It accepts only AdminSetInfoVer25.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetAdminSetInfoVer25Delegate(AdminSetInfoVer25 info);

        /// <summary>
        /// Audio-allocation setter. It reports its outcome as a ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetAudioAllocationInfoDelegate(AudioAllocationInfo info);

        /// <summary>
        /// Ver25 audio-allocation setter. It matches GetAudioAllocationInfoVer25Delegate by data
        /// type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetAudioAllocationInfoVer25Delegate(AudioAllocationInfoVer25 info);

        /// <summary>音声定義の全CHミュート指定</summary>
        private delegate ResultCode VpuControl_ConfigIF_SetAudioMuteAllOffDelegate(FEBase.AudioAllocationInfo info);

        /// <summary>
        /// BWCFEInfo setter. It is the counterpart of the BWCFEInfo getter.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetBWCFEInfoDelegate(BWCFEInfo info);

        /// <summary>
        /// BWCModeInfo setter. It returns a ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetBWCModeInfoDelegate(BWCModeInfo info);

        /// <summary>カメラIRモード指定</summary>
        private delegate ResultCode VpuControl_ConfigIF_SetCameraIRModeToInitDelegate(FEBase.DefaultInfo info);

        /// <summary>
        /// Camera-info setter. It takes CameraInfo and returns a status code.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetCameraInfoDelegate(CameraInfo info);

        /// <summary>
        /// Ver25 camera-info setter. It differs only in the parameter type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetCameraInfoVer25Delegate(CameraInfoVer25 info);

        /// <summary>分類画面画面項目数指定</summary>
        private delegate void VpuControl_ConfigIF_SetClassifyMaxCountDelegate();

        /// <summary>
        /// Takes a whole ConfigApplication value in one call, rather than one of the per-section
        /// info types used by the other setters. It reports the outcome as a ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetConfigApplicationInfoDelegate(ConfigApplication configData);

        /// <summary>
        /// Default-info setter. The getter delegates for DefaultInfo above document it as returning
        /// video output and FE setting data.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetDefaultInfoDelegate(DefaultInfo info);

        /// <summary>
        /// Ver25 default-info setter. It is paired with GetDefaultInfoVer25Delegate.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetDefaultInfoVer25Delegate(DefaultInfoVer25 info);

        /// <summary>ダウンロードリストファイル再送カウンタ変更</summary>
        private delegate void VpuControl_ConfigIF_SetDownloadListFileRetryMaxDelegate(int max);

        /// <summary>チームID5フィールドの文字列配列情報の作成</summary>
        /// <param name="filefatr">チームID5フィールドの文字列配列</param>
        /// <param name="filefdef">チームID5フィールドのデフォルト値配列</param>
        /// <returns>実行結果</returns>
        private delegate ResultCode VpuControl_ConfigIF_SetFiveFieldsCodedDelegate(string[] filefatr, string[] filefdef);

        /// <summary>
        /// GPI-info setter. It returns a ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetGPIInfoDelegate(GPIInfo info);

        /// <summary>
        /// Ver25 GPI setter. It accepts only GPIInfoVer25.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetGPIInfoVer25Delegate(GPIInfoVer25 info);

        /// <summary>
        /// GPO-info setter. It takes the data by parameter and reports status.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetGPOInfoDelegate(GPOInfo info);

        /// <summary>
        /// Ver25 GPO setter. It differs from the plain one only in the parameter type.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetGPOInfoVer25Delegate(GPOInfoVer25 info);

        /// <summary>
        /// GPS-info setter. It returns a ResultCode.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetGPSInfoDelegate(GPSInfo info);

        /// <summary>
        /// Ver25 GPS setter. It is paired with GetGPSInfoVer25Delegate.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetGPSInfoVer25Delegate(GPSInfoVer25 info);

        /// <summary>UDE/連続記録モード指定</summary>
        private delegate ResultCode VpuControl_ConfigIF_SetModeUDEDelegate(bool mode);

        /// <summary>ネットワーク情報の設定</summary>
        private delegate ResultCode VpuControl_ConfigIF_SetNetworkInfoDelegate(NetworkInfo info);

        /// <summary>
        /// OSD-info setter. It takes OSDInfo and returns a status code.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetOSDInfoDelegate(OSDInfo info);

        /// <summary>
        /// Ver25 OSD setter, the last declaration in the ConfigIF region. It accepts only
        /// OSDInfoVer25.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_SetOSDInfoVer25Delegate(OSDInfoVer25 info);

        #endregion VpuControl_ConfigIF
    }
}
