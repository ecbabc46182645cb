using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [ICVApplicationAPI]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVBECStreamingUIAPI
    {
        /// <summary>
        /// VPU取得終了
        /// </summary>
        /// <param name="vpulist"></param>
        /// <param name="resinfo"></param>
        [ICVAPI(0, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void GetVPUComplete(List<VPUListInfo> vpulist, ShowErrorInfo resinfo);

        /// <summary>
        /// ストリーミングオープン
        /// </summary>
        /// <param name="resCode"></param>
        /// <param name="connect"></param>
        [ICVAPI(1, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void StrmCmdOpen(int sysID, int machineID, string streamKey, ResultCode resCode, BesErrorID besErrID, bool connect);

        /// <summary>
        /// ストリーミングエラー
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="type"></param>
        [ICVAPI(2, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void StrmCmdError(string streamKey, BesErrorID besErrID, StreamingCmndType type);

        /// <summary>
        /// ストリーミングクローズ
        /// </summary>
        /// <param name="streamKey"></param>
        [ICVAPI(3, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void StrmCmdClose(string streamKey, BesErrorID besErrID);

        /// <summary>
        /// ロケール設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="shortAreaName"></param>
        /// <param name="longAreaName"></param>
        /// <param name="timeDifference"></param>
        [ICVAPI(4, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgTargetLocale(string streamKey, string shortAreaName, string longAreaName, string timeDifference);

        /// <summary>
        /// 録画チャンネル設定
        /// </summary>
        /// <param name="streamKey"></param>
        [ICVAPI(5, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgRecordingChannel(string streamKey, bool[] camStatuslist, bool[] audioStatuslist, bool[] camAudioStatuslist);

        /// <summary>
        /// ユーザー情報情報設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="ipaddress"></param>
        /// <param name="userID"></param>
        /// <param name="userNo"></param>
        [ICVAPI(6, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgOperationUser(string streamKey, string ipaddress, int userID, string userNo);

        /// <summary>
        /// 録画ステータス変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="recState"></param>
        [ICVAPI(7, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgTargetStatus(string streamKey, StrmTargetStatus recState);

        /// <summary>
        /// カメラ撮影モード設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="mode"></param>
        [ICVAPI(8, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgCameraMode(string streamKey, int mode);

        /// <summary>
        /// ストリーミング共通設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="camOnlyWhileRec"></param>
        /// <param name="audioOnlyWhileRec"></param>
        /// <param name="remoteRecording"></param>
        [ICVAPI(9, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgStreamingConfig(string streamKey, bool camOnlyWhileRec, bool audioOnlyWhileRec, bool remoteRecording);

        /// <summary>
        /// BEの音声のミュート情報を変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="audioMutelist"></param>
        [ICVAPI(10, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgAudioMute(string streamKey, bool[] audioMutelist, bool[] camAudioMutelist);

        /// <summary>
        /// カメラの接続状態を変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="connectStatelist"></param>
        [ICVAPI(11, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgCamConnectState(string streamKey, bool[] connectStatelist, string[] cameraModelList);

        /// <summary>
        /// ストリーミング開始失敗
        /// </summary>
        /// <param name="streamKey"></param>
        [ICVAPI(12, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void FailedStartRec(string streamKey);

        /// <summary>
        /// カメラ選択の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="videoCh"></param>
        [ICVAPI(13, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgCameraSelect(string streamKey, StrmVideoChannel videoCh, bool enable);

        /// <summary>
        /// StreamWindow情報取得
        /// </summary>
        /// <param name="streamKey"></param>
        [ICVAPI(14, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void GetStreamWindowInfo(string streamKey);

        /// <summary>
        /// 赤外線モード設定の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="option"></param>
        [ICVAPI(15, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgIR(string streamKey, StrmIROption option);

        /// <summary>
        /// バックライト補正の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="sw"></param>
        [ICVAPI(16, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgBacklight(string streamKey, bool sw);

        /// <summary>
        /// 露出モード設定の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="shift"></param>
        [ICVAPI(17, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgAutoExposure(string streamKey, StrmAEShift shift);

        /// <summary>
        /// 音声有効変更の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="chlist"></param>
        [ICVAPI(18, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgEnableAudioChannel(string streamKey, StrmAudioChannel[] chlist);

        /// <summary>
        /// 音声強度の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="audioCh"></param>
        /// <param name="command"></param>
        [ICVAPI(19, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgAudioSelect(string streamKey, StrmAudioChannel audioCh, string command, bool own);

        /// <summary>
        /// アパチャ設定の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="shift"></param>
        /// <param name="id"></param>
        [ICVAPI(20, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgImageEnhance(string streamKey, StrmIEShift shift, StrmStreamingID id);

        /// <summary>
        /// 伝送帯域変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="bitrate"></param>
        [ICVAPI(21, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgBitrate(string streamKey, StrmBitrate bitrate);

        /// <summary>
        /// 画像の解像度を変更する
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="rslt"></param>
        [ICVAPI(22, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgResolution(string streamKey, StrmResolution rslt);

        /// <summary>
        /// 画像のフレームレートを変更する
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="frate"></param>
        [ICVAPI(23, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgFrameRate(string streamKey, StrmFramerate frate);

        /// <summary>
        /// BEの時計の日付情報を更新
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="datetime"></param>
        [ICVAPI(24, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgPlayingTime(string streamKey, string datetime, bool utc);

        /// <summary>
        /// GPIイベント設定変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="namelist"></param>
        /// <param name="enable"></param>
        /// <param name="type"></param>
        [ICVAPI(25, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgGPIConfig(string streamKey, string[] namelist, bool enable, ActionType[] type);

        /// <summary>
        /// VI表示アイコン情報変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="officerlist"></param>
        /// <param name="fieldNamelist"></param>
        /// <param name="fieldValuelist"></param>
        [ICVAPI(26, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgOfficerInfo(string streamKey, StrmOfficerInfo[] officerlist, string[] fieldNamelist, string[] fieldValuelist);

        /// <summary>
        /// 速度単位の設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="unit"></param>
        [ICVAPI(27, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgSpeedUnit(string streamKey, StrmSpdUnit unit);

        /// <summary>
        /// GPI情報の更新
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="portStatlist"></param>
        [ICVAPI(28, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgGPI(string streamKey, bool[] portStatlist);

        /// <summary>
        /// RadarGun情報変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="own"></param>
        /// <param name="target"></param>
        [ICVAPI(29, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgRadarGun(string streamKey, string own, string target);

        /// <summary>
        /// GPS連携ON/OFF設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="enable"></param>
        [ICVAPI(30, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgGPSConfig(string streamKey, bool enable);

        /// <summary>
        /// RadarGun連携ON/OFF設定
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="enable"></param>
        [ICVAPI(31, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgRadarGunConfig(string streamKey, bool enable);

        /// <summary>
        /// GPS情報変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="gpsLAT"></param>
        /// <param name="gpsLNG"></param>
        /// <param name="gpsSpd"></param>
        [ICVAPI(32, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgGPS(string streamKey, string gpsLAT, string gpsLNG, string gpsSpd);

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="resinfo"></param>
        [ICVAPI(33, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ErrorMessage(string streamKey, ShowErrorInfo resinfo);

        /// <summary>
        /// ENABLE設定の変更
        /// </summary>
        /// <param name="streamKey"></param>
        /// <param name="chlist"></param>
        [ICVAPI(34, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ChgEnableChannel(string streamKey, StrmVideoChannel[] chlist, StrmVideoChannel enable);

        /// <summary>
        /// エラーメッセージ(Activex)
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="msg"></param>
        [ICVAPI(35, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void AXErrorMessage(string streamKey, int errorCode, string msg);

        /// <summary>
        /// きき出し音量再設定
        /// </summary>
        /// <param name="streamKey"></param>
        [ICVAPI(36, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void AudioAfterRefresh(string streamKey);

        /// <summary>
        /// 画面終了処理
        /// </summary>
        /// <param name="streamKey"></param>
        [ICVAPI(37, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void StrmForceClose(string streamKey);
    }

    [ICVApplicationAPI]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVBECWMVUIAPI
    {
        /// <summary>
        /// WMV出力設定
        /// </summary>
        /// <param name="multiConvertInfo"></param>
        [ICVAPI(0, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void WMVConvertChange(MultiConvertInfo multiConvertInfo);

        /// <summary>
        /// WMV再生リスト取得の結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resInfo"></param>
        /// <param name="showErrorInfo"></param>
        [ICVAPI(1, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVList_Result(bool result, ExportWMVListResultInfo resInfo, ShowErrorInfo showErrorInfo);

        /// <summary>
        /// WMVプレビューの結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resInfo"></param>
        /// <param name="showErrorInfo"></param>
        [ICVAPI(2, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVPreview_Result(bool result, ExportDVDWMVPreviewResultInfo resInfo, ShowErrorInfo showErrorInfo);

        /// <summary>
        /// 出力元ファイルのダウンロード結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="showErrorInfo"></param>
        [ICVAPI(3, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_Result(bool result, ShowErrorInfo showErrorInfo);

        /// <summary>
        /// 出力元ファイルダウンロード進捗初期化
        /// </summary>
        /// <param name="max"></param>
        [ICVAPI(4, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVDownload_ProgressStart(int max);

        /// <summary>
        /// 出力元ファイルダウンロード進捗バー設定
        /// </summary>
        /// <param name="value"></param>
        [ICVAPI(5, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVDownload_ProgressStatus_Prg1Value(int value);

        /// <summary>
        /// 出力元ファイルダウンロード進捗バー設定
        /// </summary>
        /// <param name="value"></param>
        [ICVAPI(6, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVDownload_ProgressStatus_Prg2Value(int value);

        /// <summary>
        /// 出力元ファイルダウンロード進捗メッセージ設定
        /// </summary>
        /// <param name="lblMsg"></param>
        [ICVAPI(7, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVDownload_ProgressStatus_LabelMsg(string lblMsg);

        /// <summary>
        /// 出力元ファイルダウンロード進捗終了
        /// </summary>
        [ICVAPI(8, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVDownload_ProgressEnd();

        /// <summary>
        /// WMV出力進捗初期化
        /// </summary>
        /// <param name="prg1Max"></param>
        /// <param name="prg2Max"></param>
        /// <param name="type"></param>
        [ICVAPI(9, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_ProgressStart(int prg1Max, int prg2Max, WMVProgressType type);

        /// <summary>
        /// WMV出力進捗設定
        /// </summary>
        /// <param name="prgInfo"></param>
        [ICVAPI(10, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_ProgressStatus(ExportDVDWMVOutputProgressInfo prgInfo);

        /// <summary>
        /// WMV出力進捗完了
        /// </summary>
        [ICVAPI(11, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_ProgressCompleted();

        /// <summary>
        /// WMV出力進捗終了
        /// </summary>
        [ICVAPI(12, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_ProgressEnd();

        /// <summary>
        /// WMV出力進捗キャンセル可否設定
        /// </summary>
        /// <param name="enable"></param>
        [ICVAPI(13, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_ProgressCancelEnable(bool enable);

        /// <summary>
        /// WMV変換処理(非同期)開始
        /// </summary>
        [ICVAPI(14, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_StartHandler();

        /// <summary>
        /// WMV変換処理(非同期)終了
        /// </summary>
        /// <param name="isCanceled"></param>
        /// <param name="errorID"></param>
        [ICVAPI(15, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_EndHandler(bool isCanceled, BesErrorID errorID);

        /// <summary>
        /// 起動時の確認用メッセージ表示要求
        /// </summary>
        [ICVAPI(16, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVConfirmMessage();

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        /// <param name="resinfo"></param>
        [ICVAPI(17, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ErrorMessage(ShowErrorInfo resinfo);

        /// <summary>
        /// 変換タブ選択の結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="multiConvertInfo"></param>
        /// <param name="showErrorInfo"></param>
        [ICVAPI(18, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVTabChange_Result(bool result, MultiConvertInfo multiConvertInfo, ShowErrorInfo showErrorInfo);
    }

}
