/*
 * Gathers into one interface what command components call on the preview application: file import
 * and deletion, playback and seeking, bookmarks, classifies and case file numbers, camera and
 * audio control, recording, settings writes, firmware version-up, DVD burning, uploading and mode
 * switching. It also declares the MsgBoxType dialog kind. Callers hold an implementation and call
 * its members directly, since no events or callbacks are declared here. Most members report their
 * outcome as a ResultCode and return data through out or ref parameters, while many UI-driven
 * actions return void and give the caller no status. Play, Pause, the DVD burn calls and
 * StopUploading take no file or handle, so the implementation keeps that context as its own state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// 各コマンド部品に必要なApplication Previewの機能をまとめたインタフェースです。
    /// </summary>
    public interface IViewFunctions
	{
        /// <summary>
        /// Sources and destinations arrive as two separate string arrays, with one long totalSize
        /// for the whole call rather than a size per entry. Only a ResultCode comes back, so the
        /// handle that StopImporting and GetProgress take is not produced by this call.
        /// </summary>
        ResultCode StartImporting(string[] url, string[] localPath, long totalSize);
        /// <summary>
        /// The handle is typed as object, the same as in GetProgress, so the compiler does not tie
        /// it to any particular transfer.
        /// </summary>
        ResultCode StopImporting(object handle);

        /// <summary>
        /// Progress comes back through an out IFileTransferProgress beside the ResultCode. An out
        /// parameter has to be assigned when the method returns, but check the ResultCode before
        /// relying on what it holds.
        /// </summary>
        ResultCode GetProgress(object handle, out IFileTransferProgress progress);
        /// <summary>
        /// ファイル削除を行います
        /// </summary>
        /// <param name="url">削除対象ファイル名</param>
        /// <returns></returns>
        ResultCode DeleteFile(string url);

        /// <summary>
        /// The size is returned as a long through out, so values above int's 2,147,483,647 fit. The
        /// ResultCode tells whether the value is meaningful.
        /// </summary>
        ResultCode GetFileSize(string url, out long size);

        /// <summary>
        /// This setter and GetNewClassify on the next line return no ResultCode, so a caller cannot
        /// learn from either call whether a value was stored or is present.
        /// </summary>
        void SetNewClassify(Classify value);
        Classify GetNewClassify();

        /// <summary>
        /// The list comes back as strings, which can be passed to ConvertPlayFileList to get the
        /// StreamFiles that the second overloads of SelectFile, Previous and Next take. The timeout
        /// is a plain int.
        /// </summary>
        ResultCode GetPlayFileList(out List<string> fileList,int timeout);

        /// <summary>
        /// 指定されたファイルの記録タイプを取得します。
        /// </summary>
        /// <param name="file">選択ファイル</param>
        /// <param name="recType">記録タイプ</param>
        /// <returns></returns>
        ResultCode GerRecStartType(string file, out RecStartType recType);

        /// <summary>
        /// 再生とプレビューを開始するファイルを選択します
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        ResultCode SelectFile(string file);


        /// <summary>
        /// This overload carries a StreamFiles value beside the file string, for example one
        /// element of the list that ConvertPlayFileList returns.
        /// </summary>
        ResultCode SelectFile(string file, StreamFiles streamFiles);

        /// <summary>
        /// 再生中かを取得する
        /// </summary>
        /// <returns>再生中：true　停止中：false</returns>
        bool IsPlaying();

        /// <summary>
        /// 再生する
        /// </summary>
        void Play();

        /// <summary>
        /// クイックリプレイ
        /// </summary>
        /// <param name="position">ポジション[ms]</param>
        void QuickReplay(long position);

        /// <summary>
        /// 一時停止する
        /// </summary>
        /// <param name="noStateChange">true：状態不変で一時停止/false：一時停止状態を切り替える</param>
        void Pause(bool noStateChange);

        /// <summary>
        /// 前のファイルを選択します
        /// </summary>
        /// <param name="file"></param>
        void Previous(string file);


        /// <summary>
        /// StreamFiles overload of Previous, matching the SelectFile overload above.
        /// </summary>
        void Previous(string file, StreamFiles streamFiles);


        /// <summary>
        /// 次のファイルを選択します
        /// </summary>
        /// <param name="file"></param>
        void Next(string file);


        /// <summary>
        /// StreamFiles overload of Next, matching the SelectFile and Previous overloads.
        /// </summary>
        void Next(string file, StreamFiles streamFiles);

        /// <summary>
        /// 1フレーム逆送りする
        /// AViewは、Activeウィンドウでの再生時間が、30FPSより狭い場合、処理を遅延
        /// </summary>
        /// <returns></returns>
        void FrameRewind();

        /// <summary>
        /// 1フレーム順送りする
        /// AViewは、Activeウィンドウでの再生時間が、30FPSより狭い場合、処理を遅延
        /// </summary>
        /// <returns></returns>
        void FrameForward();

        /// <summary>
        /// 早戻しを行います
        /// </summary>
        /// <param name="speed">速度</param>
        /// <param name="jumptime">ジャンプ分</param>
        void FastRewind(int speed, string jumptime);

        /// <summary>
        /// 早送りを行います
        /// </summary>
        /// <param name="speed">速度</param>
        /// <param name="jumptime">ジャンプ分</param>
        void FastForward(int speed, string jumptime);

        /// <summary>
        /// スロー逆送り(1～20)
        /// </summary>
        /// <param name="speed"></param>
        void SlowRewind(int speed);

        /// <summary>
        /// スロー順送り(1～20)
        /// </summary>
        /// <param name="speed"></param>
        void SlowForward(int speed);

        /// <summary>
        /// 回線をミュートします
        /// </summary>
        /// <param name="ch">回線の指定(ファイルタイプにより、最大4になることがある。)</param>
        void SelectAudioMute(int audioInCh, AudioOutputMode mode);

        /// <summary>
        /// ブックマークを追加する
        /// </summary>
        /// <param name="inCh"></param>
        /// <param name="text"></param>
        void AddBookmarkAtArchive(Bookmark bookmark);

        /// <summary>
        /// マニュアル分類を追加する
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="classify"></param>
        /// <param name="number"></param>
        /// <param name="comment"></param>
        void AddClassify(Classify classify);

        /// <summary>
        /// 再生ファイルリストを com.lorvolin.icv_sdk.FESDK.StreamFiles 型のリストに変換する
        /// </summary>
        List<StreamFiles> ConvertPlayFileList(List<string> urls);

        /// <summary>
        /// VersionUpSelect:VersionUp対象選択ダイヤル表示
        /// </summary>
        /// <param name="vupSelectDialog"></param>
        void VF_VersionUpSelectStart(WindowViewBase vupSelectDialog);
        /// <summary>
        /// Takes the same WindowViewBase type as VF_VersionUpSelectStart, VF_VersionUPRegister and
        /// VF_VersionUpSelectClose, so one dialog instance can be passed through the whole
        /// selection flow.
        /// </summary>
        void VF_VersionUpSelect(WindowViewBase vupSelectDialog);

        /// <summary>
        /// RegistRefresh:VersionUp対象登録処理(同一処理で含む)
        /// </summary>
        /// <param name="ModelNome"></param>
        /// <param name="vupPath"></param>
        void VF_RegistRefresh(string ModelName, string[] FilePath);

        /// <summary>
        /// RegistCheck:VersionUp対象登録出来ているかチェック
        /// </summary>
        /// <param name="ModelName"></param>
        void VF_RegistCheck(string ModelName, out string fwRegistVersion1, out string fwRegistVersion2);

        /// <summary>
        /// RegistClear：VersionUp対象登録内容クリア
        /// </summary>
        void VF_RegistClear();

        /// <summary>
        /// CamUpdating_Result：カメラVups処理状況格納
        /// </summary>
        void VF_CamUpdating_Result(ResultCode result, int port, string FileName);

        /// <summary>
        /// CamUpdating_Complete：カメラVups処理完了チェック
        /// </summary>
        void VF_CamUpdating_Complete(ResultCode result, string Code);

        /// <summary>
        /// VersionUpSelectClose:VersionUp対象選択ダイヤルClose判定
        /// </summary>
        /// <param name="dialog"></param>
        bool VF_VersionUpSelectClose(WindowViewBase dialog);

        /// <summary>
        /// VersionUp　VPU起動処理
        /// </summary>
        void VF_VPUVersionUPStart();

        /// <summary>
        /// VersionUpSelectOK:VersionUp対象選択Dialog　OKボタンClick処理
        /// </summary>
        void VF_VersionUPRegister(string Model);
        /// <summary>
        /// This overload takes the dialog instead of a model string. Both overloads return void, so
        /// a registration failure cannot reach the caller through the return value.
        /// </summary>
        void VF_VersionUPRegister(WindowViewBase dialog);

        /// <summary>
        /// FW 更新確認 キャンセル
        /// </summary>
        void VF_RegistCancel();

        /// <summary>
        /// VersionUpStart:VersionUp処理中ダイヤル表示処理
        /// </summary>
        void VF_CamVersionUPStart(WindowViewBase dialog);

        /// <summary>
        /// VersionUpComplete:VersionUp完了ダイヤル表示処理
        /// </summary>
        void VF_CamVersionUPComplete(WindowViewBase dialog);

        /// <summary>
        /// シーク位置を設定する
        /// </summary>
        /// <param name="dt"></param>
        void SetSeek(DateTime dt);

        /// <summary>
        /// シーク位置を設定する
        /// </summary>
        /// <param name="dt"></param>
        void SetSeek(long position);

        /// <summary>
        /// シーク位置を取得する
        /// </summary>
        /// <param name="dt"></param>
        ResultCode GetSeek(out DateTime dt);

        /// <summary>
        /// Bookmarkを作成する
        /// </summary>
        /// <param name="mark"></param>
        ResultCode CreateBookmark(Bookmark mark);

        /// <summary>
        /// スナップショットを作成します
        /// </summary>
        /// <returns></returns>
        ResultCode CreateSnapShot();

        /// <summary>
        /// Each of the six bools switches one option on its own. The parameterless CreateSnapShot
        /// above takes none of them, so there those choices are left to the implementation.
        /// </summary>
        ResultCode CreateSnapShot(bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid);

        /// <summary>
        /// SDのメモリー容量情報を取得します
        /// </summary>
        /// <returns></returns>
        CapacityInfo GetCardCapacityInfo();

        /// <summary>
        /// 勤務者モードへ遷移する
        /// VPUのAdmin Modeを解除する。Launcherをview-only状態にもどす。Resumeをクリアする。
        /// </summary>
        /// <returns></returns>
        ResultCode ToOfficerMode();

        /// <summary>
        /// RemoteSetting用のModeへ遷移する
        /// </summary>
        /// <returns></returns>
        ResultCode ToConfigModeForRemoteSetting();

        /// <summary>
        /// IPアドレスを取得するためにVPUおよびFEから起動しない
        /// 低帯域からReloginしてきて再起動しないためにここでのみ用いる
        /// </summary>
        /// <returns></returns>
        ResultCode ToVPUForServerIP();

        /// <summary>
        /// Despite its bool-like name, this returns SDK.FEDef.LoginPermission rather than bool, so
        /// callers compare the result against that type's values.
        /// </summary>
        SDK.FEDef.LoginPermission IsAdmin(string loginUser);

        /// <summary>
        /// 登録者リストを返却します
        /// </summary>
        /// <returns></returns>
        OfficerNameList GetAdminList();

        /// <summary>
        /// This plain bool query has no ResultCode, so a failure to find out is indistinguishable
        /// from false.
        /// </summary>
        bool IsContainCamera1();

        /// <summary>
        /// 外部レーダーにて取得した最近の車両速度を設定する関数
        /// この関数をコールするCheckListは指定されたCheckItemをすべて満たしている必要がある
        /// </summary>
        /// <param name="speed">車両速度(km/h,-1：未検出)</param>
        /// <returns></returns>
        ResultCode SetRadarGunSpeed(int[] speed);

        /// <summary>
        /// 録画ファイルのメタ情報を返却します
        /// </summary>
        /// <param name="info">メタ情報格納先</param>
        /// <returns>TRUE:成功、FALSE:失敗</returns>
        ResultCode GetMetaInfo(ref MetaInfo info);

        /// <summary>
        /// ファイル名のみ与えられたとき、ローカルで再生するときのコードです。
        /// 検索方法は以下のとおり行います。
        /// 1. 前回取得したパスから検索
        /// 2. Preview再生パス、ダウンロード再生パスから検索
        /// 3. 記録可能エリアのパスから検索
        /// パスが見つからない場合にはnullを返却します。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="timeZone"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        ResultCode GetLocalTimeFromFilePath(string filePath, string timeZone, out DateTime dt);

        /// <summary>
        /// The string is returned directly with no ResultCode beside it, so the string itself is
        /// the only sign of success.
        /// </summary>
        string GetRemoteSettingFile();
        
        /// <summary>
        /// Use ExFramework2 UpdateFormInactiveDialog.
        /// 親フォームが非アクティブ化するダイアログ表示
        /// </summary>
        /// <param name="fileFilter">Filter Format is always "Filter Name|*.csv|Filter Name|*.tran".</param>
        /// <returns>File Name of Selected. Null if Cancel or Close.</returns>
        string OpenFileDialog(string fileFilter);
		
        /// <summary>
        /// Use ExFramework2 UpdateFormInactiveDialog.
        /// フォルダ指定ダイアログ表示
        /// </summary>
        /// <param name="defaultFolder">Default Folder's Path to Show.</param>
        /// <returns>Path of Selected Folder. Null if Cancel or Close.</returns>
        string OpenFolderDialog(string defaultFolder);

        /// <summary>
        /// Save counterpart of OpenFileDialog. Besides the filter it takes a default name and
        /// extension.
        /// </summary>
        string SaveFileDialog(string fileFilter, string defaultName, string defaultExt);

        /// <summary>
        /// The dialog calls above return only once the dialog ends, with the selected name or null.
        /// This call lets other code end such a dialog from outside.
        /// </summary>
        void ForceCloseOpenFileFolderDialog();

        void AutoUpload(bool auto);

        int GetAddMsecWhenSortDuplicationAVFile(string url);
        /// <summary>
        /// The id is a plain int and both the argument and the result are object, so nothing here
        /// checks that an argument or a result matches its id. An enum such as ExtendCommandType
        /// has to be cast to int before it can be passed.
        /// </summary>
        object ExtendCommand(int id, object param);
        void SetClassifyDialogDsp(bool dspflag);
        bool CheckFilePath(string file);
        string GetFileKey(string file);
        ResultCode SetAudioMuteAllOff();
        ResultCode SetCameraIRModeToInit();
        /// <summary>
        /// This overload takes a DefaultInfo, so the caller supplies the defaults instead of
        /// leaving their source to the implementation.
        /// </summary>
        ResultCode SetCameraIRModeToInit(DefaultInfo defInfo);
        /// <summary>
        /// One file path yields two strings, classify and number, through separate out parameters.
        /// </summary>
        ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number);
        /// <summary>
        /// Each Set...Settings member takes one info object for a single settings area and returns
        /// only a ResultCode. None of them returns the values actually applied.
        /// </summary>
        ResultCode SetVideoAllocationSettings(VideoAllocationInfo info);
        ResultCode SetAudioAllocationSettings(AudioAllocationInfo info);
        ResultCode SetTimeSettings(TimeInfo info);
        ResultCode SetGPOSettings(GPOInfo info);
        ResultCode SetRecordSettings(RecordInfo info);
        ResultCode SetProgramRecordSettings(ProgramedRecordInfo info);
        ResultCode SetOSDSettings(OSDInfo info);
        ResultCode SetCameraSettings(CameraInfo info);
        ResultCode SetRadarGunSettings(RadarGunInfo info);
        ResultCode SetGPSSettings(GPSInfo info);
        ResultCode SetPCSettings(PCSetInfo info);
        ResultCode SetTriggerSettings(GPIInfo info);
        ResultCode SetNetworkSettings(NetworkInfo info);
        ResultCode SetWLANSettings(WLANInfo info);
        ResultCode SetApplicationSettings(ConfigApplication info);
        ResultCode SetAdminSettings(AdminSetInfo info);
        ResultCode SetDefaultSettings(DefaultInfo info);
        ResultCode SetClassifyTag(ClassifyTagList info);
        ResultCode SetDefaultClassifyTag(DefaultClassifyTag info);
        ResultCode SetCFNRule(CFNRule info);
        ResultCode SetBWCInfo(BWCFEInfo info);
        ResultCode SetBWCModeInfo(BWCModeInfo info);
        ResultCode SetTriggerFilterInfo(TriggerFilterInfo info);
        /// <summary>
        /// From here through ServiceLog the operations return void, so their outcome is not
        /// reported. FactoryDefault is the exception and reports through out bool boExecuted.
        /// </summary>
        void SynchronizeTime();
        void DeleteAllFiles();
        void RegisterRadar();
        void VersionUp();
        void MenuCopy();
        void MenuRestore();
        void FactoryDefault(out bool boExecuted);
        void ClearPersonalInformation();
        void ServiceLog();
        /// <summary>
        /// Results arrive as a SwitchValue array through out, and its length is set by the
        /// implementation.
        /// </summary>
        void DetectVideoChannel(out SwitchValue[] on_off);
        /// <summary>
        /// Besides the ResultCode, dlgCancel reports separately whether a dialog was cancelled, so
        /// a cancelled load can be told apart from a failed one.
        /// </summary>
        ResultCode LoadMetaDefinition(
            SDK.FEDef.MetaDefinition type, out bool dlgCancel);
        void ExportRecorderSetting();
        ResultCode SetUDESettings(UDEModeInfo info);
        ResultCode SetSSDSetting(SSDInfo info);
        ResultCode SetSSLSetting(SSLInfo info);
        /// <summary>
        /// Unlike most members here, this reports success as a bool rather than a ResultCode, and
        /// the drive names come back through out.
        /// </summary>
        bool GetDvdDriveList(out List<string> dvdDriveList);
        void GetFields(out List<string> fields);
        /// <summary>
        /// The Windows Forms Message is passed by ref, so the implementation can change its fields,
        /// such as Result, and the caller sees those changes.
        /// </summary>
        void callWndProc(ref System.Windows.Forms.Message m);
        bool isVersion2orOver();
        /// <summary>
        /// Takes source and destination stream strings and returns both a meta string and a
        /// MetaInfo through out parameters.
        /// </summary>
        ResultCode dvdDownloadThmbnail(string stream, string destStream, out string destMeta, out MetaInfo metaInfo);
        long dvdNeedTemporarySize();
        long MediaByteSize();
        TimeSpan dvdDVDSpan();
        byte[] dvdDeviceError();
        ResultCode dvdStopOSD();
        ResultCode dvdStartOSDWH(BES.Base.OSDInfo info, int width, int height);
        ResultCode dvdChangeVideo(int select, bool updateView);
        ResultCode dvdSetOsdPosition(BES.Base.OSDPosition pos, bool updateView);
        ResultCode dvdSetOsdDataInfo(List<BES.Base.OSDDataInfo> osddatalist);
        /// <summary>
        /// Needs the Windows Forms Control that starts the burn, and hands the burn back only as a
        /// plain out object. ContinueDVDBurn, StopDVDBurn and DVDBurnLastError take no arguments,
        /// so the implementation has to keep the current burn as internal state between these
        /// calls.
        /// </summary>
        ResultCode StartDVDBurn(Control sender, FESDK.DVD.CurrentSetting settingDVD, out object dvd);
        ResultCode ContinueDVDBurn();
        ResultCode StopDVDBurn();
        ResultCode DVDBurnLastError();
        /// <summary>
        /// Named overload of GetMetaInfo(ref MetaInfo). Because info is ref, the caller must pass a
        /// variable that is already assigned, and the implementation may fill it in or replace it.
        /// </summary>
        ResultCode GetMetaInfo(string name, ref MetaInfo info);
        /// <summary>
        /// Adds an anotherBookmark string on top of the named overload.
        /// </summary>
        ResultCode GetMetaInfo(string name, ref MetaInfo info, string anotherBookmark);
        void StartVerify(bool executeVerify);
        void ExecuteNextDisk(bool executeNextDisk);
        void ExecuteBurnContinue(bool executeBurnContinue);
        int GetDVDBurnCount();
        string dvdTemporary();
        ResultCode ForceClassify(Classify classify, string caseFileNumber, string wCamLink, string caseFileNumberID);
        ResultCode AddCaseFileNumber(string number, string caseFileNumberID);
      

        /// <summary>
        /// 記録中かを取得する
        /// </summary>
        /// <returns>記録中：true　停止中：false</returns>
        bool IsRecording();

        /// <summary>
        /// 全ロックボタン(のような部品)でライブ の時だけよぶ
        /// </summary>
        /// <returns></returns>
        void AddBookmarkAtLive();

        /// <summary>
        /// オートズームをする関数
        /// </summary>
        void AutoZoom();

        /// <summary>
        /// ズームインする関数
        /// </summary>
        void ZoomIn();

        /// <summary>
        /// ズームアウトする関数
        /// </summary>
        void ZoomOut();

        /// <summary>
        /// Stop counterpart of ZoomIn and ZoomOut, which take no amount or duration.
        /// </summary>
        void ZoomStop();

        /// <summary>
        /// 自動でカメラフォーカスを近く方向に駆動する関数
        /// </summary>
        void FocusNear();

        /// <summary>
        /// Stop counterpart of FocusNear.
        /// </summary>
        void FocusNearStop();

        /// <summary>
        /// カメラフォーカスを遠く方向に駆動する関数
        /// </summary>
        void FocusFar();

        /// <summary>
        /// Stop counterpart of FocusFar.
        /// </summary>
        void FocusFarStop();

        /// <summary>
        /// カメラフォーカスを自動調節する関数
        /// </summary>
        void FocusAuto();

        /// <summary>
        /// カメラのバックライトを設定する関数
        /// </summary>
        /// <param name="isOn">バックライトをオンにするならTRUE</param>
        /// <returns>常にTRUE</returns>
        bool Backlight(bool isOn);
        /// <summary>
        /// 設定されているバックライトの値を取得
        /// </summary>
        /// <param name="sw"></param>
        /// <returns></returns>
        ResultCode GetBacklight(out bool sw);

        /// <summary>
        /// 赤外線の設定を次のオプションに変更する
        /// </summary>
        /// <returns></returns>
        IROption IRMode();
        /// <summary>
        /// 設定されている赤外線の値を返却
        /// </summary>
        /// <param name="ir"></param>
        /// <returns></returns>
        ResultCode GetIRMode(out IROption ir);

        /// <summary>
        /// SetCameraLED and its Front and Back variants take no value, so the new LED state is
        /// chosen by the implementation. The matching Get call reads the state back as a bool.
        /// </summary>
        void SetCameraLED();
        ResultCode GetCameraLED(out bool led);
        void SetFrontCameraLED();
        ResultCode GetFrontCameraLED(out bool led);
        void SetBackCameraLED();
        ResultCode GetBackCameraLED(out bool led);

        /// <summary>
        /// カメラモードを変更する
        /// </summary>
        /// <returns></returns>
        void ChangeMode();
        /// <summary>
        /// The mode comes back as a raw int rather than an enum, so this interface does not define
        /// its values.
        /// </summary>
        ResultCode GetModeState(out int mode);

        /// <summary>
        /// AE補正を上げる
        /// </summary>
        /// <returns></returns>
        void SetAutoExposure(bool increment);
        /// <summary>
        /// SetAutoExposure only steps up or down according to its bool. This call reads the
        /// resulting value as an int.
        /// </summary>
        ResultCode GetAutoExposure(out int exposureValue);

        /// <summary>
        /// Takes only a channel and no on/off value. GetAudioMute on the next line reads that
        /// channel's state back through out bool sw.
        /// </summary>
        void SetAudioMute(int ch);
        ResultCode GetAudioMute(int ch, out bool sw);
        void AudioTest(int ch, bool sw);
        /// <summary>
        /// Like the LED setters, this takes no value. The resulting source is read back as an
        /// AudioInputSource.
        /// </summary>
        void SetAudio2InSelect();
        ResultCode GetAudio2InSelect(out AudioInputSource audioIn);

        /// <summary>
        /// AE補正を上げる（画像調整⇒カメラ設定）
        /// </summary>
        /// <returns></returns>
        void SetImageAutoExposure(bool increment);
        /// <summary>
        /// Read-back partner of SetImageAutoExposure, which also only steps by its bool.
        /// </summary>
        ResultCode GetImageAutoExposure(out int exposureValue);

        void SetLPRMode(LPRModeType lpr);
        ResultCode GetLPRMode(out LPRModeType lpr);

        /// <summary>
        /// シャッタースピードを上げる（画像調整⇒カメラ設定）
        /// </summary>
        /// <returns></returns>
        void SetShutterSpeed(bool increment);
        /// <summary>
        /// Unlike SetShutterSpeed, which names no mode, the getter takes an LPRModeType, so the
        /// value is read for a given LPR mode.
        /// </summary>
        ResultCode GetShutterSpeed(LPRModeType mode, out ShutterSpeedValue shutterSpeed);

        /// <summary>
        /// ズームを上げる（画像調整⇒カメラ設定）
        /// </summary>
        /// <returns></returns>
        void SetZoomTarget(bool increment);
        /// <summary>
        /// Same shape as GetShutterSpeed: the zoom is read for a given LPRModeType, while
        /// SetZoomTarget only steps.
        /// </summary>
        ResultCode GetZoomTarget(LPRModeType mode, out int zoom);

        /// <summary>
        /// 映像記録を開始する
        /// </summary>
        void RecordStart();


        /// <summary>
        /// 映像記録を停止する
        /// </summary>
        void RecordStop(bool postRec);

        /// <summary>
        /// Each entry is a ConnectingStatus, either ON or OFF.
        /// </summary>
        void GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus);

        /// <summary>
        /// Snapshot情報を更新する。
        /// </summary>
        /// <param name="snapshot"></param>
        /// <returns></returns>
        ResultCode UpdateSnapshot(Snapshot snapshot);

        /// <summary>
        /// Snapshotを削除する
        /// </summary>
        /// <param name="snapshot"></param>
        /// <returns></returns>
        ResultCode DeleteSnapshot(Snapshot snapshot);

        /// <summary>
        /// メール送信アプリケーションを起動する
        /// </summary>
        /// <returns></returns>
        ResultCode EmailSnapshot();

        /// <summary>
        /// Each of these three list getters returns its list through out beside a ResultCode. Check
        /// the ResultCode before reading the list.
        /// </summary>
        ResultCode GetBookmarkList(out BookmarkList list);

        ResultCode GetClassifyList(out ClassifyList list);

        ResultCode GetSnapshotList(out SnapshotList list);


        ResultCode UpdateBookmark(Bookmark bookmark);

        /// <summary>
        /// Bookmarks, and classifies below, are deleted by a DateTime rather than by the object.
        /// Two entries with the same DateTime therefore cannot be told apart by these calls.
        /// </summary>
        ResultCode DeleteBookmark(DateTime dt);

        ResultCode DeleteClassify(DateTime dt);

        ResultCode UpdateClassify(Classify classify);
        /// <summary>
        /// These overloads differ only in the out type, a single string or a Dictionary&lt;string,
        /// string&gt;. With out parameters the compiler chooses the overload from the declared type
        /// of the variable passed.
        /// </summary>
        ResultCode GetCaseFileNumber(out string number);
        ResultCode GetCaseFileNumber(out Dictionary<string, string> numberList);
        ResultCode UpdateCaseFileNumber(string number);
        ResultCode SetOfficerInfo(OfficerInfo info);

        /// <summary>
        /// Single-int overload of the int[] SetRadarGunSpeed above, and it pairs with
        /// GetRadarGunSpeed.
        /// </summary>
        ResultCode SetRadarGunSpeed(int target);
        ResultCode GetRadarGunSpeed(out int target);

        void ShowLastErrorMessage();

        /// <summary>
        /// Unlike the void AddClassify(Classify) above, this overload takes a number and returns a
        /// ResultCode. C# tells overloads apart by their parameters, not their return type, so the
        /// extra string is what selects this one.
        /// </summary>
        ResultCode AddClassify(Classify classify, string number);
        ResultCode EditClassify(Classify classify);
        ResultCode AddCaseFileNo();
        ResultCode AddCaseFileNo(string number);
        ResultCode EditCaseFileNo(string number, string infoID);
        /// <summary>
        /// Overload of UpdateCaseFileNumber(string) that adds an infoID, the same pairing of number
        /// and ID as in EditCaseFileNo.
        /// </summary>
        ResultCode UpdateCaseFileNumber(string number, string infoID);

        ResultCode GetWcamExists(out bool isExists);
        ResultCode AddWcamExists();
        bool IsVer30_30Check(string firmwareVersion);

        bool SelectBWCSerialProperty();

        /// <summary>
        /// BWCが接続していたら接続していた状態を初期化する
        /// </summary>
        void DisconnectBWC();

        /// <summary>
        /// Restoreを開始する
        /// 
        /// ダウンロード・ファイル選択ダイアログを表示する。
        /// </summary>
        /// <returns>TRUE:Restoreの開始</returns>
        ResultCode StartRestore();

        /// <summary>
        /// Restoreを中断する
        /// RestoreModeを終了し、Archiveモードに戻る。
        /// </summary>
        /// <returns></returns>
        ResultCode StopRestore();

        /// <summary>
        /// ライブモードを使用する際は、ライブモードに遷移させる(これがないと、ライブモードで処理されない。)
        /// </summary>
        ResultCode ToLiveMode();
        /// <summary>
        /// Each To...Mode call returns a ResultCode, so the caller can see when a transition is
        /// refused. The bool overload on the next line adds isforce.
        /// </summary>
        ResultCode ToArchiveMode();
        ResultCode ToArchiveMode(bool isforce);
        ResultCode ToUploadMode();
        ResultCode ToExportMode();

        ResultCode ToDVDMode();
        ResultCode ToConfigMode(bool adminCheck);

        ResultCode ToRestoreMode();

        bool CheckIsFileTransferring();
        bool CheckIsRestoring();
        bool CheckIsRecording(bool adminLockCheck);
        /// <summary>
        /// ビデオ画像のサイズを変更する
        /// </summary>
        void ChangeVideoResolution();
        /// <summary>
        /// 表示モードを切り替えます
        /// </summary>
        void ChangeViewMode();
        /// <summary>
        /// ビデオストリームを切り替えます
        /// </summary>
        void ChangeVideoStream();
        /// <summary>
        /// PC設定の表示を切り替えます
        /// </summary>
        /// <param name="show"></param>
        void ChangePcSettingVisible(bool show);
        /// <summary>
        /// Uses the same show flag as ChangePcSettingVisible.
        /// </summary>
        void ChangeBWCUsbModeVisible(bool show);

        /// <summary>
        /// Quality and frame rate are read separately, but SetViewQuality takes both at once, so
        /// changing one of them means passing the current value of the other.
        /// </summary>
        ViewQuality GetViewQuality();
        FrameRate GetFrameRate();
        void SetViewQuality(ViewQuality quality, FrameRate frameRate);

        void ShowCameraControlView(bool show);
        void SetCameraSelection();
        /// <summary>
        /// The int overload names a preset by number, and GetCameraSelection returns a preset
        /// number through out. The parameterless overload above names none.
        /// </summary>
        void SetCameraSelection(int presetNo);
        void GetCameraSelection(out int presetNo);

        /// <summary>
        /// 自動転送用のStopRecording処理です。
        /// 記録停止を行い、記録停止後、自動記録UploadSet処理します。
        /// </summary>
        /// <param name="adminLockCheck">AdmiLock状態によるチェック</param>
        /// <param name="recstopFlag">記録停止のスタートフラグ</param>
        /// <returns></returns>
        bool StopIsUploadRecording(bool adminLockCheck, bool recstopFlag);

        bool SelectBWCSerial();

        /// <summary>
        /// StopUploading takes no address or port, so only the implementation keeps track of the
        /// upload that this call started.
        /// </summary>
        ResultCode StartUploading(string ipAddress, int port);
        ResultCode StopUploading();
        void StopBuffering();
        /// <summary>
        /// Returns four out arrays. bufStatus and upStatus are object[], so their element types are
        /// not fixed here, and sizes are long.
        /// </summary>
        ResultCode GetFileListInSd(out StreamFiles[] list, out object[] bufStatus, out object[] upStatus, out long[] sizes);
        void SetBrightness(int brightness);
        void ToggleDayNightView();
        void ClearMetaInfo();
        void ChangeLiveCameraToSimple(int channelNumber);

        void ChangeLiveCameraToSingle(int channelNumber);
        
        void ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode);

        void ChangeLiveOneCamera(VideoWindowType type, int channelNumber);

        void ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber);

        void GetPhysicalConnectedCamera(out ConnectingStatus[] cameraStatus);

        void ChangeArchiveCameraToSingle(int channelNumber);

        void ChangeArchiveCameraToDouble();

        void ChangeArchiveOneCamera(VideoWindowType type, int channelNumber);

        /// <summary>
        /// Returns the same ConnectingStatus[] shape as GetPhysicalConnectedCamera.
        /// </summary>
        void GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus);

        void GetCameraRecordingStatus(out SwitchValue[] recordingStatus);

        void InitCameraChannelStates();

        /// <summary>
        /// movement is a plain int and executionFrag a bool. The archive variant below has an
        /// identical signature.
        /// </summary>
        void ChangeViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag);
      
        // 再生でChangeViewAreaTypeとChangeArchiveViewAreaTypeを分けた実装としている為２つのメソッドあり。
        void ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag);

    }

    /// <summary>
    /// ダイアログタイプ
    /// </summary>
    public enum MsgBoxType
    {
        /// <summary>
        /// エラー(ErrorLevel RebootもErrorに含める)
        /// </summary>
        Error,
        /// <summary>
        /// 警告
        /// </summary>
        Warning
    }
}
