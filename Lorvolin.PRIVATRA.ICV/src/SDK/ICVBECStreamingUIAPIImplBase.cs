/*
 * Gives IICVBECStreamingUIAPI a base implementation. It inherits ICVAPIReceiver, and every
 * interface member is a public virtual void method that writes an empty Trace entry to
 * ICVApplication.AppLogger and then throws NotImplementedException. The members receive values
 * rather than return them: command results such as StrmCmdOpen, StrmCmdError and StrmCmdClose, and
 * Chg... notifications, many of whose value types also appear in the controller base's Set...
 * methods. A concrete UI class overrides the members it shows. Because every member returns void,
 * an override can report trouble to its caller only by throwing. The class holds no state and
 * imposes no call order of its own.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// IICVBECStreamingUIAPI純粋仮想クラス
    /// </summary>
    [System.ComponentModel.Description("IICVBECStreamingUIAPI(ICVBECStreamingUIAPIImplBase)")]
    public abstract class ICVBECStreamingUIAPIImplBase : ICVAPIReceiver, IICVBECStreamingUIAPI
    {
        public virtual void GetVPUComplete(System.Collections.Generic.List<VPUListInfo> vpulist, ShowErrorInfo resinfo)
        {
            // GetVPUComplete has no summary; vpulist and resinfo arrive unchecked, so a null or
            // empty list has to be handled by the override before it iterates.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング開始通信の応答結果
        /// </summary>
        public virtual void StrmCmdOpen(int sysID, int machineID, string streamKey, ResultCode resCode, BesErrorID besErrID, bool connect)
        {
            // StrmCmdOpen is the only callback here that receives sysID and machineID, the same
            // pair StreamingPlay in the controller base takes, together with a streamKey; it also
            // carries a ResultCode, a BesErrorID and a connect flag as three separate outcomes.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミングに関する通信の結果が異常の場合
        /// </summary>
        public virtual void StrmCmdError(string streamKey, BesErrorID besErrID, StreamingCmndType type)
        {
            // StreamingCmndType tells the override which kind of command the error belongs to;
            // since the method returns void, an override can only act on the error, not hand
            // anything back.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング終了通知
        /// </summary>
        public virtual void StrmCmdClose(string streamKey, BesErrorID besErrID)
        {
            // StrmCmdClose carries a BesErrorID, whereas StrmForceClose at the end carries only
            // the key.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 目的地情報通知
        /// </summary>
        /// <param name="shortAreaName">短縮地名</param>
        /// <param name="longAreaName">フルネーム地名</param>
        /// <param name="timeDifference">時差情報</param>
        public virtual void ChgTargetLocale(string streamKey, string shortAreaName, string longAreaName, string timeDifference)
        {
            // All three locale fields are strings, timeDifference included, so an override that
            // computes with the offset must parse it itself.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラの状態が変化した
        /// </summary>
        /// <param name="camStatuslist">カメラの状態情報リスト</param>
        /// <param name="audioStatuslist">オーディオの状態情報リスト</param>
        public virtual void ChgRecordingChannel(string streamKey, bool[] camStatuslist, bool[] audioStatuslist, bool[] camAudioStatuslist)
        {
            // camStatuslist, audioStatuslist and camAudioStatuslist are separate arrays and no
            // length agreement is checked here, so an override pairing them by index has to guard
            // each bound.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 操作者情報が変更された
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <param name="userID">ユーザID</param>
        /// <param name="userNo">ユーザ番号</param>
        public virtual void ChgOperationUser(string streamKey, string ipaddress, int userID, string userNo)
        {
            // The operator comes as an int userID and a separate string userNo; the base keeps
            // neither.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 自端末の状態が変化した
        /// </summary>
        /// <param name="recState">録画可能、不可フラグ</param>
        public virtual void ChgTargetStatus(string streamKey, StrmTargetStatus recState)
        {
            // recState is a single StrmTargetStatus value that the base does not inspect.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 録画中のモードが変化した
        /// </summary>
        /// <param name="mode">録画モード情報</param>
        public virtual void ChgCameraMode(string streamKey, int mode)
        {
            // mode is a raw int, while SetCameraMode in the controller base takes no mode value.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング連携設定が変化した
        /// </summary>
        /// <param name="camOnlyWhileRec">録画中のみ映像配信</param>
        /// <param name="audioOnlyWhileRec">録画中のみ音声配信</param>
        /// <param name="remoteRecording">リモート録画</param>
        public virtual void ChgStreamingConfig(string streamKey, bool camOnlyWhileRec, bool audioOnlyWhileRec, bool remoteRecording)
        {
            // The three bools arrive independently; no combination is rejected here.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ミュートのステータスが変化した
        /// </summary>
        /// <param name="audioMutelist">ミュートの状態情報リスト</param>
        /// <param name="camAudioMutelist">カメラとのミュート差異情報リスト(差異がある場合は該当カメラも変更)</param>
        public virtual void ChgAudioMute(string streamKey, bool[] audioMutelist, bool[] camAudioMutelist)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラの接続状態が変化した
        /// </summary>
        /// <param name="connectStatelist">カメラの接続状態情報リスト</param>
        public virtual void ChgCamConnectState(string streamKey, bool[] connectStatelist, string[] cameraModelList)
        {
            // connectStatelist and cameraModelList are parallel in shape only; nothing here checks
            // that they have the same length.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 録画開始に失敗した
        /// </summary>
        public virtual void FailedStartRec(string streamKey)
        {
            // FailedStartRec carries only the key, so the override gets no error code or channel
            // with it.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラの録画設定が変更されました
        /// </summary>
        public virtual void ChgCameraSelect(string streamKey, StrmVideoChannel videoCh, bool enable)
        {
            // ChgCameraSelect takes one StrmVideoChannel with its enable flag per call, the same
            // channel type SetCameraSelect in the controller base takes.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetStreamWindowInfo コールバック
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        public virtual void GetStreamWindowInfo(string streamKey)
        {
            // Despite its Get prefix this is a void callback taking only the key; the controller
            // base's SetStreamWindowInfo is the member with handle, width and height parameters.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 赤外線ライト状態が変更されました
        /// </summary>
        public virtual void ChgIR(string streamKey, StrmIROption option)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// バックライトの状態が変更されました
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        /// <param name="sw">ON(true) or OFF(false)</param>
        public virtual void ChgBacklight(string streamKey, bool sw)
        {
            // sw is a plain bool, matching the bool taken by SetBacklight in the controller base.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 自動露出の設定を受け取る
        /// </summary>
        public virtual void ChgAutoExposure(string streamKey, StrmAEShift shift)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 当機で使用可能な音声のチャンネルが変化した
        /// </summary>
        public virtual void ChgEnableAudioChannel(string streamKey, StrmAudioChannel[] chlist)
        {
            // chlist is an array of StrmAudioChannel and may be null or empty when it arrives; the
            // base does not look at it.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 録音の状態が変更されていた
        /// </summary>
        /// <param name="audioCh">オーディオのチャンネル情報</param>
        /// <param name="command">操作内容</param>
        /// <param name="own">自身の操作かどうかのフラグ</param>
        public virtual void ChgAudioSelect(string streamKey, StrmAudioChannel audioCh, string command, bool own)
        {
            // command arrives as a string, not a typed value, so any comparison an override makes
            // against it is a string match.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 画質補正の設定を受け取る
        /// </summary>
        public virtual void ChgImageEnhance(string streamKey, StrmIEShift shift, StrmStreamingID id)
        {
            // ChgImageEnhance is the only Chg... callback that also gets a StrmStreamingID besides
            // the key.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ビットレートの設定を受け取る
        /// </summary>
        public virtual void ChgBitrate(string streamKey, StrmBitrate bitrate)
        {
            // ChgBitrate, ChgResolution and ChgFrameRate take the same value types as the
            // controller base's SetBitrate, SetResolution and SetFramerate.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 解像度の設定を受け取る
        /// </summary>
        public virtual void ChgResolution(string streamKey, StrmResolution rslt)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// フレームレートの設定を受け取る
        /// </summary>
        public virtual void ChgFrameRate(string streamKey, StrmFramerate frate)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 現在の日時情報が変化した
        /// </summary>
        /// <param name="datetime">日時</param>
        /// <param name="utc">UTC時間の場合、True</param>
        public virtual void ChgPlayingTime(string streamKey, string datetime, bool utc)
        {
            // ChgPlayingTime has the same string-plus-utc-flag shape as ActX_OnUTCChanged in the
            // controller base; the datetime text is not parsed here.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPI設定が変化した
        /// </summary>
        /// <param name="namelist">名称リスト</param>
        /// <param name="enable">有効/無効フラグ</param>
        /// <param name="type">アクション種別リスト</param>
        public virtual void ChgGPIConfig(string streamKey, string[] namelist, bool enable, ActionType[] type)
        {
            // namelist and type are arrays but enable is a single bool for the whole set, and the
            // two array lengths are not checked against each other here.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// オフィサー情報が変化した
        /// </summary>
        /// <param name="officerlist">オフィサー情報リスト</param>
        /// <param name="fieldNamelist">フィールド名リスト</param>
        /// <param name="fieldValuelist">トランスフォーム済フィールド値リスト</param>
        public virtual void ChgOfficerInfo(string streamKey, StrmOfficerInfo[] officerlist, string[] fieldNamelist, string[] fieldValuelist)
        {
            // fieldNamelist and fieldValuelist are paired by position only; a length mismatch is
            // not caught here.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPS速度の単位が変化した
        /// </summary>
        /// <param name="unit">GPS速度単位</param>
        public virtual void ChgSpeedUnit(string streamKey, StrmSpdUnit unit)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPI状態が変化した
        /// </summary>
        /// <param name="portStatlist">GPI状態リスト</param>
        public virtual void ChgGPI(string streamKey, bool[] portStatlist)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 測定データが変化した
        /// </summary>
        /// <param name="own">自端末速度</param>
        /// <param name="target">先行車両速度</param>
        public virtual void ChgRadarGun(string streamKey, string own, string target)
        {
            // Both speeds arrive as strings, so an override doing arithmetic must parse them and
            // handle text that is not a number.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPS設定状態が変化した
        /// </summary>
        /// <param name="enable">有効/無効フラグ</param>
        public virtual void ChgGPSConfig(string streamKey, bool enable)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 測定設定状態が変化した
        /// </summary>
        /// <param name="enable">有効/無効フラグ</param>
        public virtual void ChgRadarGunConfig(string streamKey, bool enable)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPSデータが変化した
        /// </summary>
        /// <param name="gpsLAT">GPS緯度</param>
        /// <param name="gpsLNG">GPS経度</param>
        /// <param name="gpsSpd">GPS速度</param>
        public virtual void ChgGPS(string streamKey, string gpsLAT, string gpsLNG, string gpsSpd)
        {
            // Latitude, longitude and speed are strings here too; none is parsed or range-checked
            // in the base.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        /// <param name="resinfo">画面表示用エラー情報</param>
        public virtual void ErrorMessage(string streamKey, ShowErrorInfo resinfo)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 対象端末側の使用可能チャンネルが変化した
        /// </summary>
        /// <param name="chlist">チャンネル情報リスト</param>
        /// <param name="enable">有効チャンネル</param>
        public virtual void ChgEnableChannel(string streamKey, StrmVideoChannel[] chlist, StrmVideoChannel enable)
        {
            // chlist lists the channels and enable names one StrmVideoChannel separately; whether
            // enable appears in chlist is not checked here.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ActiveXへのコマンド送信時にエラー
        /// </summary>
        public virtual void AXErrorMessage(string streamKey, int errorCode, string msg)
        {
            // AXErrorMessage has the same int code and string message shape as ActX_OnErrorMessage
            // in the controller base.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 音声チャンネル切替後のオーディオリフレッシュ通知
        /// </summary>
        public virtual void AudioAfterRefresh(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング画面強制終了通知
        /// </summary>
        public virtual void StrmForceClose(string streamKey)
        {
            // StrmForceClose, like every member of this class, throws after logging until
            // overridden, so a subclass that ignores forced closes still has to override it to
            // avoid the exception.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }
    }
}
