/*
 * Gives IICVBECStreamingControllerAPI a base implementation that a concrete streaming controller
 * derives from. It also inherits ICVAPIReceiver. Every interface member is a public virtual method
 * whose body writes an empty Trace entry to ICVApplication.AppLogger and then throws
 * NotImplementedException. The class is abstract but declares no abstract members, so the compiler
 * forces no overrides: a member left alone compiles and fails only when it is called. Most members
 * take a streamKey string that selects the stream they act on. Members return nothing, a bool
 * (some with out values), a BesErrorID or a ShowErrorInfo. The class holds no fields, so overrides
 * can be mixed freely and the base imposes no call order.
 */
using System;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICVBECStreamingControllerAPI 純粋仮想クラス
    /// </summary>
    [System.ComponentModel.Description("API実装ベースクラス(ICVBECStreamingControllerAPI)")]
    public abstract class ICVBECStreamingControllerAPIImplBase : ICVAPIReceiver, IICVBECStreamingControllerAPI
    {
        /// <summary>
        /// VPU/国場の情報取得
        /// </summary>
        [System.ComponentModel.Description("GetVPU()の実装が正しくありません")]
        public virtual void GetVPU()
        {
            // Runs only when a subclass leaves GetVPU as is; the Trace call sits before the throw,
            // so an entry reaches AppLogger even if the caller catches the exception.
            ICVApplication.AppLogger.Trace("");
            // An override must not call base.GetVPU(), since that would log and throw here; the
            // method returns void, so whatever it gathers has to reach callers by some path other
            // than a return value.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 取得したVPU/国場の情報を用いて、ストリーミングを再生する
        /// </summary>
        /// <param name="sysID">国場ID</param>
        /// <param name="machineID">VPUID</param>
        [System.ComponentModel.Description("StreamingPlay()の実装が正しくありません")]
        public virtual void StreamingPlay(int sysID, int machineID)
        {
            // StreamingPlay takes no streamKey: the target is named only by sysID and machineID,
            // and no range check happens here, so an override receives zero or negative IDs
            // unfiltered.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 目的地情報を対象端末側に問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetTargetLocale()の実装が正しくありません")]
        public virtual void GetTargetLocale(string streamKey)
        {
            // This and every Get... query down to GetTargetStatus return void and throw until
            // overridden, so until then the only observable outcomes of a call are the log entry
            // and the exception.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 録画中等のカメラ情報を対象端末側に問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetCameraRecordingChannel()の実装が正しくありません")]
        public virtual void GetCameraRecordingChannel(string streamKey)
        {
            // streamKey is passed through untouched: a null or empty key reaches the override as
            // is, so any lookup keyed on it has to handle the miss itself.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPI設定を取得する
        /// </summary>
        [System.ComponentModel.Description("GetGPIConfig()の実装が正しくありません")]
        public virtual void GetGPIConfig(string streamKey)
        {
            // Callers holding an IICVBECStreamingControllerAPI reference reach this body through
            // virtual dispatch as well, so overriding here is enough to serve interface calls.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// オフィサー情報を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetOfficerInfo()の実装が正しくありません")]
        public virtual void GetOfficerInfo(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPSスピードの単位を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetSpeedUnit()の実装が正しくありません")]
        public virtual void GetSpeedUnit(string streamKey)
        {
            // The UI base in this document declares ChgSpeedUnit with a StrmSpdUnit parameter;
            // this query itself carries no unit value in or out.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPI状態を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetGPI()の実装が正しくありません")]
        public virtual void GetGPI(string streamKey)
        {
            // The UI base in this document declares ChgGPI(streamKey, bool[]) for GPI states; this
            // query takes only the key, so it cannot name a single port.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 測定データを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetRadarGun()の実装が正しくありません")]
        public virtual void GetRadarGun(string streamKey)
        {
            // GetRadarGun and GetRadarGunConfig are separate members, so overriding one leaves the
            // other throwing; a subclass that supports radar data has to override both.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// GPS設定状態を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetGPSConfig()の実装が正しくありません")]
        public virtual void GetGPSConfig(string streamKey)
        {
            // GetGPSConfig covers the GPS setting only; no member of this class requests the GPS
            // position itself, though the UI base declares ChgGPS with latitude, longitude and
            // speed.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 測定設定状態を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetRadarGunConfig()の実装が正しくありません")]
        public virtual void GetRadarGunConfig(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 対象端末側に当機使用可能なチャンネルを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetEnableChannel()の実装が正しくありません")]
        public virtual void GetEnableChannel(string streamKey)
        {
            // GetEnableChannel and GetEnableAudioChannel are separate overrides; the UI base's
            // ChgEnableChannel receives StrmVideoChannel values and its ChgEnableAudioChannel
            // receives StrmAudioChannel values.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラの録画設定を取得する
        /// </summary>
        [System.ComponentModel.Description("GetCameraSelect()の実装が正しくありません")]
        public virtual void GetCameraSelect(string streamKey)
        {
            // GetCameraSelect only reads the selection; SetCameraSelect, further down, changes it
            // and is the one that returns a BesErrorID.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラの接続状態を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetCamConnectState()の実装が正しくありません")]
        public virtual void GetCamConnectState(string streamKey)
        {
            // GetCamConnectState takes just the key; the UI base's ChgCamConnectState carries
            // connection flags and camera model names as two separate arrays.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ビットレートを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetBitrate()の実装が正しくありません")]
        public virtual void GetBitrate(string streamKey)
        {
            // GetBitrate, GetResolution and GetFrameRate each have a setter below taking
            // StrmBitrate, StrmResolution or StrmFramerate; overriding a getter does not make its
            // setter work, since each throws on its own.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 解像度を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetResolution()の実装が正しくありません")]
        public virtual void GetResolution(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// フレームレートを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetFrameRate()の実装が正しくありません")]
        public virtual void GetFrameRate(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 赤外線ライト状態を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetIR()の実装が正しくありません")]
        public virtual void GetIR(string streamKey)
        {
            // GetIR reads the infrared light state; SetIR below takes a StrmIROption, the same
            // type the UI base's ChgIR receives.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラの録画モードを取得する
        /// </summary>
        [System.ComponentModel.Description("GetCameraMode()の実装が正しくありません")]
        public virtual void GetCameraMode(string streamKey)
        {
            // GetCameraMode has a SetCameraMode counterpart that takes no mode value at all, only
            // the key.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// バックライトを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetBacklight()の実装が正しくありません")]
        public virtual void GetBacklight(string streamKey)
        {
            // GetBacklight has a SetBacklight counterpart that switches with a plain bool rather
            // than a typed value like StrmIROption.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 自動露出を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetAutoExposure()の実装が正しくありません")]
        public virtual void GetAutoExposure(string streamKey)
        {
            // Auto exposure is read here and set by SetAutoExposure with a StrmAEShift value.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 当機使用可能な音声チャンネルを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetEnableAudioChannel()の実装が正しくありません")]
        public virtual void GetEnableAudioChannel(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 音声モードを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetAudioSelect()の実装が正しくありません")]
        public virtual void GetAudioSelect(string streamKey)
        {
            // GetAudioSelect reads the audio mode; SetAudioSelect below takes a StrmAudioChannel
            // and returns a BesErrorID.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ミュートを問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetAudioMute()の実装が正しくありません")]
        public virtual void GetAudioMute(string streamKey)
        {
            // GetAudioMute has its setter in SetAudioMute_ActiveX, which returns ShowErrorInfo
            // instead of the BesErrorID the other setters return.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 画質補正を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetImageEnhance()の実装が正しくありません")]
        public virtual void GetImageEnhance(string streamKey)
        {
            // Image enhancement is read here and set by SetImageEnhance with a StrmIEShift value.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 自端末の ストリーミング連携設定を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetStreamingConfig()の実装が正しくありません")]
        public virtual void GetStreamingConfig(string streamKey)
        {
            // The UI base's ChgStreamingConfig takes this setting as three separate bools after
            // the key.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 操作者情報を問い合わせる処理
        /// </summary>
        [System.ComponentModel.Description("GetOperationUser()の実装が正しくありません")]
        public virtual void GetOperationUser(string streamKey)
        {
            // The UI base's ChgOperationUser takes the operator as an IP address string, an int
            // user ID and a string user number.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 自端末の現在の状態を取得する
        /// </summary>
        [System.ComponentModel.Description("GetTargetStatus()の実装が正しくありません")]
        public virtual void GetTargetStatus(string streamKey)
        {
            // The UI base's ChgTargetStatus takes the state as a single StrmTargetStatus value.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ActiveX コンポーネントの日時変更イベント
        /// </summary>
        /// <param name="datetime">日時</param>
        /// <param name="utc">UTC時間の場合、True</param>
        public virtual void ActX_OnUTCChanged(string streamKey, string datetime, bool utc)
        {
            // Unlike the members around it, this handler and ActX_OnErrorMessage carry no
            // DescriptionAttribute; datetime arrives as unparsed text, so an override needing a
            // DateTime must parse it and handle a malformed string itself.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ActiveX コンポーネントからのエラー通知
        /// </summary>
        /// <param name="error_code">エラーコード番号</param>
        /// <param name="message">エラーの内容メッセージ</param>
        public virtual void ActX_OnErrorMessage(string streamKey, int error_code, string message)
        {
            // error_code is a raw int and nothing here maps it to a BesErrorID; message may be
            // null or empty and reaches the override unchecked.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 当機の録画で使用するカメラを設定する
        /// </summary>
        /// <param name="videoCh">有効/無効にするカメラのチャンネル情報</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetCameraSelect()の実装が正しくありません")]
        public virtual BesErrorID SetCameraSelect(string streamKey, StrmVideoChannel videoCh)
        {
            // Every member returning BesErrorID throws until overridden, so a caller that only
            // inspects the returned code never sees this failure; it arrives as an exception
            // instead.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 赤外線ライトを制御する
        /// </summary>
        /// <param name="IRopt">操作</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetIR()の実装が正しくありません")]
        public virtual BesErrorID SetIR(string streamKey, StrmIROption IRopt)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラの録画モードを設定する
        /// </summary>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetCameraMode()の実装が正しくありません")]
        public virtual BesErrorID SetCameraMode(string streamKey)
        {
            // SetCameraMode takes no mode argument, so which mode it sets is for the override to
            // work out from the key or its own state.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// フレーミングスイッチ
        /// </summary>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("AutoZoom()の実装が正しくありません")]
        public virtual BesErrorID AutoZoom(string streamKey)
        {
            // AutoZoom, like AutoFocus, takes only the key and no duration, unlike the timed
            // ZoomIn, ZoomOut, NearFocus and FarFocus.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 録画を開始/再開する
        /// </summary>
        /// <param name="videoCh">録画開始/再開するカメラのチャンネル情報</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("StartRec()の実装が正しくありません")]
        public virtual BesErrorID StartRec(string streamKey, StrmVideoChannel videoCh)
        {
            // StartRec names a StrmVideoChannel, but StopRec at the end of the class takes only
            // the key, so stopping cannot target a single channel through this API.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 録音を開始/再開する
        /// </summary>
        /// <param name="audioCh">録音開始/再開するオーディオのチャンネル情報</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetAudioSelect()の実装が正しくありません")]
        public virtual BesErrorID SetAudioSelect(string streamKey, StrmAudioChannel audioCh)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ズームアウト操作
        /// </summary>
        /// <param name="time">ズームのかかる時間</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("ZoomOut()の実装が正しくありません")]
        public virtual BesErrorID ZoomOut(string streamKey, int time)
        {
            // time is an int with no unit or range check here; zero or negative values reach the
            // override as given.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ズームイン操作
        /// </summary>
        /// <param name="time">ズームのかかる時間</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("ZoomIn()の実装が正しくありません")]
        public virtual BesErrorID ZoomIn(string streamKey, int time)
        {
            // ZoomIn mirrors ZoomOut in signature; ZoomStop further down is a separate override,
            // so a subclass that starts a timed zoom and also supports stopping it must override
            // both.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ピント調整（近点方向）操作
        /// </summary>
        /// <param name="time">フォーカスのかかる時間</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("NearFocus()の実装が正しくありません")]
        public virtual BesErrorID NearFocus(string streamKey, int time)
        {
            // NearFocus and FarFocus share one signature; an override of one leaves the other
            // throwing.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// オートフォーカス操作
        /// </summary>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("AutoFocus()の実装が正しくありません")]
        public virtual BesErrorID AutoFocus(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ピント調整（遠点方向）操作
        /// </summary>
        /// <param name="time">フォーカスのかかる時間</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("FarFocus()の実装が正しくありません")]
        public virtual BesErrorID FarFocus(string streamKey, int time)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 自動露出を設定する
        /// </summary>
        /// <param name="shift">有効/無効</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetAutoExposure()の実装が正しくありません")]
        public virtual BesErrorID SetAutoExposure(string streamKey, StrmAEShift shift)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ビットレートを設定する
        /// </summary>
        /// <param name="bitrate">ビットレート</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetBitrate()の実装が正しくありません")]
        public virtual BesErrorID SetBitrate(string streamKey, StrmBitrate bitrate)
        {
            // SetBitrate, SetResolution and SetFramerate each take one Strm... value that nothing
            // here inspects, so whatever the caller passes reaches the override unchanged.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 解像度を設定する
        /// </summary>
        /// <param name="rslt">解像度</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetResolution()の実装が正しくありません")]
        public virtual BesErrorID SetResolution(string streamKey, StrmResolution rslt)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// フレームレートを設定する
        /// </summary>
        /// <param name="frate">フレームレート</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("SetFramerate()の実装が正しくありません")]
        public virtual BesErrorID SetFramerate(string streamKey, StrmFramerate frate)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング画面のサイズを変更する
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">長さ</param>
        [System.ComponentModel.Description("SetWindowsResize()の実装が正しくありません")]
        public virtual void SetWindowsResize(string streamKey, int width, int height)
        {
            // SetWindowsResize returns void, so an override cannot report a rejected size to the
            // caller except by throwing; width and height are not checked for zero or negative
            // values here.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング画面を更新する
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        [System.ComponentModel.Description("StreamingRefresh()の実装が正しくありません")]
        public virtual void StreamingRefresh(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミングのTOP画面をクローズ（終了）する
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        [System.ComponentModel.Description("StreamingClose()の実装が正しくありません")]
        public virtual void StreamingClose(string streamKey)
        {
            // StreamingClose takes a key, whereas StreamingForceClose below takes none, so the
            // forced close cannot target a single stream through its signature.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング開始（一覧画面を表示する　もしくは　最新を監視直接表示）
        /// </summary>
        [System.ComponentModel.Description("StreamingStart()の実装が正しくありません")]
        public virtual void StreamingStart()
        {
            // StreamingStart is one of five parameterless members, with GetVPU,
            // IsStreamingPlaying, ScreenChange and StreamingForceClose.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 操作端末から直接受け取ったOperatordataContainerの取得
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        /// <param name="datainfo">OperatordataContainerInfo情報(OUT)</param>
        [System.ComponentModel.Description("GetOperatordataContainer()の実装が正しくありません")]
        public virtual bool GetOperatordataContainer(string streamKey, out OperatordataContainerInfo datainfo)
        {
            // C# requires an override to assign datainfo on every path that returns, the false
            // path included; the throw here is exempt from that rule, so callers of the base never
            // see datainfo set.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 音声入力の設定を取得する
        /// </summary>
        /// <param name="audioSrc">音声入力ソース(OUT)</param>
        [System.ComponentModel.Description("GetConfigAudioInput()の実装が正しくありません")]
        public virtual bool GetConfigAudioInput(string streamKey, out AudioInputSource[] audioSrc)
        {
            // An override must assign audioSrc before any return; whether it hands back null or an
            // empty array on false is its choice, so callers should not index the array without
            // checking the bool.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 音声選択の設定を取得する
        /// </summary>
        /// <param name="audioSel">音声選択(OUT)</param>
        /// <param name="camAudioSel">カメラ音声選択(OUT)</param>
        [System.ComponentModel.Description("GetConfigAudioSelect()の実装が正しくありません")]
        public virtual bool GetConfigAudioSelect(string streamKey, out SwitchValue[] audioSel, out bool[] camAudioSel)
        {
            // Both out arrays must be assigned before a return; nothing here ties their lengths
            // together, so a caller pairing audioSel with camAudioSel index by index must check
            // both bounds.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// カメラ接続の設定を取得する
        /// </summary>
        /// <param name="camCon">カメラ接続(OUT)</param>
        [System.ComponentModel.Description("GetConfigCameraConnection()の実装が正しくありません")]
        public virtual bool GetConfigCameraConnection(string streamKey, out SwitchValue[] camCon)
        {
            // camCon is a SwitchValue array like audioSel above, and the same out assignment rule
            // applies.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング再生中かどうかを取得する
        /// </summary>
        [System.ComponentModel.Description("IsStreamingPlaying()の実装が正しくありません")]
        public virtual bool IsStreamingPlaying()
        {
            // IsStreamingPlaying takes no key, so it reports one state for the controller, not one
            // per stream.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング画面の切り替え時にブランクをかける
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        [System.ComponentModel.Description("ClearImage()の実装が正しくありません")]
        public virtual void ClearImage(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリームウィンドウの親ウィンドウハンドルの設定
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        /// <param name="wndhandle">ストリームウィンドウの親ウィンドウハンドル</param>
        [System.ComponentModel.Description("SetStreamWindowInfo()の実装が正しくありません")]
        public virtual void SetStreamWindowInfo(string streamKey, long wndhandle, int width, int height)
        {
            // wndhandle is a long, wide enough for a window handle in both 32-bit and 64-bit
            // processes; width and height travel with it, and none of the three is validated here.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ストリーミング画面を変更させる（一覧画面　⇔　監視画面）
        /// </summary>
        [System.ComponentModel.Description("ScreenChange()の実装が正しくありません")]
        public virtual ShowErrorInfo ScreenChange()
        {
            // ScreenChange returns ShowErrorInfo rather than BesErrorID, and takes no key.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ズーム動作を停止する
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        /// <returns>BesErrorID</returns>
        [System.ComponentModel.Description("ZoomStop()の実装が正しくありません")]
        public virtual BesErrorID ZoomStop(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// バックライトを設定する
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        /// <param name="sw">ON(true) or OFF(false)</param>
        [System.ComponentModel.Description("SetBacklight()の実装が正しくありません")]
        public virtual BesErrorID SetBacklight(string streamKey, bool sw)
        {
            // SetBacklight switches with a bool, unlike SetAutoExposure and SetImageEnhance, which
            // take typed shift values.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ミュートを設定する(ActiveX制御)
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        /// <param name="mute">ON(true) or OFF(false)</param>
        [System.ComponentModel.Description("SetAudioMute_ActiveX()の実装が正しくありません")]
        public virtual ShowErrorInfo SetAudioMute_ActiveX(string streamKey, bool mute)
        {
            // Only this setter and ScreenChange return ShowErrorInfo; the others return
            // BesErrorID, so callers handle two result types.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 画質補正を設定する
        /// </summary>
        /// <param name="streamKey">ストリーミングキー</param>
        /// <param name="shift">有効/無効</param>
        [System.ComponentModel.Description("SetImageEnhance()の実装が正しくありません")]
        public virtual BesErrorID SetImageEnhance(string streamKey, StrmIEShift shift)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }
        /// <summary>
        /// ストリーミング画面を強制終了する。
        /// </summary>
        [System.ComponentModel.Description("StreamingForceClose()の実装が正しくありません")]
        public virtual void StreamingForceClose()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 再生中のストリーミング画面のOSD情報（案件ID、録画開始日時）を表示/非表示を切り替える
        /// </summary>
        [System.ComponentModel.Description("StreamingSetPlayOSD()の実装が正しくありません")]
        public virtual void StreamingSetPlayOSD(string streamKey, bool isShow)
        {
            // isShow toggles the OSD for one stream; the related StreamingSetPlayOSDSetting at the
            // end returns a BesErrorID, while this one returns void.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// StopRec has no summary of its own; it takes only the key and returns a BesErrorID, and
        /// like the rest it throws until overridden.
        /// </summary>
        [System.ComponentModel.Description("StopRec()の実装が正しくありません")]
        public virtual BesErrorID StopRec(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// StreamingSetPlayOSDSetting passes a StreamingOSDInfo object rather than a flag; the base
        /// does not look at it, so a null object reaches the override unchecked.
        /// </summary>
        [System.ComponentModel.Description("StreamingSetPlayOSDSetting()の実装が正しくありません")]
        public virtual BesErrorID StreamingSetPlayOSDSetting(string streamKey, StreamingOSDInfo streamOSDInfo)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }
    }
}
