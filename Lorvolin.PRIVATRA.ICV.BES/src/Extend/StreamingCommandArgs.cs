/*
 * Wraps one streaming state-change command as event data: its command type, an untyped payload
 * object, a result code, the requesting process name and whether it arrived over TCP. The
 * constructor stores these once, and the read-only properties expose them unchanged. Each GetParam
 * method reads the payload as one specific parameter type. It first sets every out value to a
 * fallback, then casts the payload and copies its fields. It returns ErrorSuccess, or
 * ErrorGenericElse when the payload is null or of another type. Nothing checks Type against the
 * getter chosen, so the cast is the only check that the payload matches.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// 状態変更イベントの引数情報
	/// </summary>
	public class StreamingCommandArgs
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="type">イベントタイプ</param>
		/// <param name="param">通知内容</param>
		public StreamingCommandArgs(StreamingCmndType type, object param,
									ErrorID.BesErrorID result, string requester, bool tcp)
		{
			// No argument is validated; param may be left null for commands without a payload, and
			// every GetParam method then falls back to its defaults.
			this.type = type;
			this.param = param;
			this.result = result;
			this.requester = requester;
			this.tcp = tcp;
		}

		#region パラメータ取得

		/// <summary>
		/// オープンパラメータの取得
		/// </summary>
		/// <param name="ipaddress">連携先IPアドレス</param>
		/// <param name="reconnect">再接続時に通信プロトコルを変更要求（ESPのみ）</param>
		/// <param name="strmVideoOnlyWhileRec">記録中以外の録画停止（ESPのみ）</param>
		/// <param name="strmAudioOnlyWhileRec">記録中以外の録音停止（ESPのみ）</param>
		/// <param name="strmAllowRemoteRec">リモート記録開始許可（ESPのみ）</param>
		/// <param name="strmAllowRemoteRecStop">リモート記録停止許可（ESPのみ）</param>
		/// <param name="loginInfoXML">ログイン情報（ESPのみ）</param>
		/// <param name="streamSettingsXML">ストリーミング設定（ESPのみ）</param>
		/// <param name="triggerSettingsXML">トリガ設定（ESPのみ）</param>
		/// <param name="timeSettingsXML">運用種別ごとの支部設定（ESPのみ）</param>
		/// <param name="timeSettingsXML">機器単位設定（ESPのみ）</param>
		/// <param name="deviceInformationXML">運用種別ごとの機器情報</param>
		/// <param name="videoChannel">オープン対象ビデオチャンネル</param>
		/// <param name="cameraIROperation">カメラの昼夜切替え禁止設定（ESP2におけるオーディオオープン用）</param>
		/// <param name="nightEye">ナイトアイ有効設定（ESP2におけるオーディオオープン用）</param>
		/// <param name="superDynamic">スーパーダイナミックの有効設定（ESP2におけるオーディオオープン用）</param>
		/// <param name="cameraModel">オープン対象カメラの機器モデル名（ESP2CMK25におけるオープン用）</param>
		/// <param name="paramInitViewData">TargetInitialViewDataシリアライザ結果（ESP2CMK25におけるオープン用）</param>
		/// <returns></returns>
		public BesErrorID GetParamOpen(
			out string ipaddress,			// Open
			out bool reconnect,				// Open
			out bool strmVideoOnlyWhileRec,	// Open
			out bool strmAudioOnlyWhileRec,	// Open
			out bool strmAllowRemoteRec,	// Open
			out bool strmAllowRemoteRecStop,	// Open
			out string loginInfoXML,		// Open
			out string streamSettingsXML,	// Open
			out string triggerSettingsXML,	// Open
			out string speedTriggerSettingsXML,	// Open
			out string timeSettingsXML, // Open
			out string deviceInformationXML, // Open
			out StrmVideoChannel videoChannel,	// Open
			out bool cameraIROperation,	// Open
			out bool nightEye,	// Open
			out bool superDynamic,	// Open
			out string[] cameraModel,	// Open
			out object[] paramInitViewData)	// Open
		{
			// All eighteen out values get fallbacks before the try block, because C# requires each
			// out parameter to be assigned on every return path, including the catch path.
			ipaddress = null;
			reconnect = false;
			strmVideoOnlyWhileRec = false;
			strmAudioOnlyWhileRec = false;
			strmAllowRemoteRec = false;
			strmAllowRemoteRecStop = false;
			loginInfoXML = null;
			streamSettingsXML = null;
			triggerSettingsXML = null;
			speedTriggerSettingsXML = null;
			timeSettingsXML = null;
			deviceInformationXML = null;
			videoChannel = StrmVideoChannel.Nothing;
			// These three camera flags fall back to true, while every other bool output here stays
			// false after a failed read.
			cameraIROperation = true;
			nightEye = true;
			superDynamic = true;
			paramInitViewData = null;
			cameraModel = null;
			// If the first cast fails, the exception skips every later assignment, so all outputs
			// keep their fallbacks.
			try
			{
				ipaddress = ((StreamingResult.ParamOpen)this.param).ipAddress;
				reconnect = ((StreamingResult.ParamOpen)this.param).reconnect;
				strmVideoOnlyWhileRec = ((StreamingResult.ParamOpen)this.param).strmVideoOnlyWhileRec;
				strmAudioOnlyWhileRec = ((StreamingResult.ParamOpen)this.param).strmAudioOnlyWhileRec;
				strmAllowRemoteRec = ((StreamingResult.ParamOpen)this.param).strmAllowRemoteRec;
				strmAllowRemoteRecStop = ((StreamingResult.ParamOpen)this.param).strmAllowRemoteRecStop;
				loginInfoXML = ((StreamingResult.ParamOpen)this.param).strmLoginInfoXML;
				streamSettingsXML = ((StreamingResult.ParamOpen)this.param).strmStreamSettingsXML;
				triggerSettingsXML = ((StreamingResult.ParamOpen)this.param).strmTriggerSettingsXML; 
				speedTriggerSettingsXML = ((StreamingResult.ParamOpen)this.param).strmSpeedTriggerSettingsXML;
				timeSettingsXML = ((StreamingResult.ParamOpen)this.param).strmTimeSettingsXML;
				deviceInformationXML = ((StreamingResult.ParamOpen)this.param).strmDeviceInformationXML;
				videoChannel = ((StreamingResult.ParamOpen)this.param).strmVideoChannel;
				cameraIROperation = ((StreamingResult.ParamOpen)this.param).cameraIROperation;
				nightEye = ((StreamingResult.ParamOpen)this.param).nightEye;
				superDynamic = ((StreamingResult.ParamOpen)this.param).superDynamic;
				paramInitViewData = ((StreamingResult.ParamOpen)this.param).strmParamInitViewData;
				cameraModel = ((StreamingResult.ParamOpen)this.param).cameraModel;
				// Success only means the payload was a ParamOpen; nothing here checks the copied
				// strings, arrays or channel value.
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				// Every exception type is caught, so an InvalidCastException from a wrong payload
				// and a NullReferenceException from a missing one both map to this single code;
				// the Result property is not changed.
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 背面液晶ON/OFFパラメータの取得
		/// </summary>
		/// <param name="sw">液晶ON/OFF</param>
		/// <returns></returns>
		public BesErrorID GetParamBacklight(out bool sw)
		{
			// Example: with a payload of another type the cast throws, sw stays false and
			// ErrorGenericElse comes back, so false alone does not show the backlight was switched
			// off.
			sw = false;
			try
			{
				sw = ((StreamingNotify.ParamBacklight)this.param).sw;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 赤外線切替パラメータの取得
		/// </summary>
		/// <param name="option">切替オプション</param>
		/// <returns></returns>
		public BesErrorID GetParamIR(out StrmIROption option)
		{
			// StrmIROption.Nothing marks that no IR option was read; callers should test the
			// return code before acting on option.
			option = StrmIROption.Nothing;
			try
			{
				option = ((StreamingNotify.ParamIR)this.param).option;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// AEパラメータの取得
		/// </summary>
		/// <param name="shift">変化方向</param>
		/// <returns></returns>
		public BesErrorID GetParamAutoExposure(out StrmAEShift shift)
		{
			// Same fallback-then-cast pattern: shift stays StrmAEShift.Nothing unless the payload
			// is a StreamingNotify.ParamAutoExposure.
			shift = StrmAEShift.Nothing;
			try
			{
				shift = ((StreamingNotify.ParamAutoExposure)this.param).shift;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// ビデオチャンネル切替パラメータの取得
		/// </summary>
		/// <param name="channel">カメラ</param>
		/// <param name="main">メインフラグ</param>
		/// <returns></returns>
		public BesErrorID GetParamCameraSelect(out StrmVideoChannel channel, out bool main)
		{
			// Both outputs are set before the cast, so a failed read always returns the pair
			// Nothing and false.
			channel = StrmVideoChannel.Nothing;
			main = false;
			try
			{
				channel = ((StreamingNotify.ParamCameraSelect)this.param).channel;
				main = ((StreamingNotify.ParamCameraSelect)this.param).main;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// オーディオチャンネルパラメータの取得
		/// </summary>
		/// <param name="channel">カメラ</param>
		/// <returns></returns>
		public BesErrorID GetParamAudioSelect(out StrmAudioChannel channel)
		{
			// Audio selection mirrors the video getter but carries no main flag, so only one
			// output needs a fallback.
			channel = StrmAudioChannel.Nothing;
			try
			{
				channel = ((StreamingNotify.ParamAudioSelect)this.param).channel;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// ビットレートパラメータの取得
		/// </summary>
		/// <param name="rate">レート</param>
		/// <returns></returns>
		public BesErrorID GetParamBitrate(out StrmBitrate rate)
		{
			// rate keeps StrmBitrate.Nothing on failure; the return code, not the value, tells
			// success apart.
			rate = StrmBitrate.Nothing;
			try
			{
				rate = ((StreamingNotify.ParamBitrate)this.param).rate;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 解像度パラメータの取得
		/// </summary>
		/// <param name="rslt">解像度</param>
		/// <returns></returns>
		public BesErrorID GetParamResolution(out StrmResolution rslt)
		{
			// Resolution follows the same rule: rslt is StrmResolution.Nothing on failure and
			// holds the payload's value only after a successful ParamResolution cast.
			rslt = StrmResolution.Nothing;
			try
			{
				rslt = ((StreamingNotify.ParamResolution)this.param).rslt;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// フレームレートパラメータの取得
		/// </summary>
		/// <param name="rate">レート</param>
		/// <returns></returns>
		public BesErrorID GetParamFramerate(out StrmFramerate rate)
		{
			// This getter shares the out name rate with GetParamBitrate but reads a separate
			// StreamingNotify.ParamFramerate payload type.
			rate = StrmFramerate.Nothing;
			try
			{
				rate = ((StreamingNotify.ParamFramerate)this.param).rate;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// ＧＰＩパラメータの取得
		/// </summary>
		/// <param name="port">ポート</param>
		/// <returns></returns>
		public BesErrorID GetParamGPI(out bool[] port)
		{
			// The port array falls back to null, so callers must null-check it after a failure
			// before indexing.
			port = null;
			try
			{
				// The fully qualified name points into the Extend namespace, the same one the
				// short StreamingNotify references elsewhere in this class resolve to.
				port = ((Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingNotify.ParamGPI)this.param).port;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// ビデオチャンネル通知パラメータの取得
		/// </summary>
		/// <param name="chlist">実装チャンネル</param>
		/// <param name="main">メインチャンネル</param>
		/// <returns></returns>
		public BesErrorID GetParamEnableChannel(out StrmVideoChannel[] chlist, out StrmVideoChannel main)
		{
			// On failure chlist is null, not an empty array, so a loop over it needs a null check
			// first.
			chlist = null;
			main = StrmVideoChannel.Nothing;
			try
			{
				chlist = ((StreamingNotify.ParamEnableChannel)this.param).chlist;
				main = ((StreamingNotify.ParamEnableChannel)this.param).main;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// イメージエンハンス切替パラメータの取得
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="shift">切替方向</param>
		/// <returns></returns>
		public BesErrorID GetParamImageEnhance(out StrmStreamingID id, out StrmIEShift shift)
		{
			// Both the ID and the shift fall back to Nothing; the payload's ieshift field feeds
			// the shift output.
			id = StrmStreamingID.Nothing;
			shift = StrmIEShift.Nothing;
			try
			{
				id = ((StreamingNotify.ParamImageEnhance)this.param).id;
				shift = ((StreamingNotify.ParamImageEnhance)this.param).ieshift;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// オーディオチャンネル通知パラメータの取得
		/// </summary>
		/// <param name="chlist">有効なチャンネル</param>
		/// <returns></returns>
		public BesErrorID GetParamEnableAudioChannel(out StrmAudioChannel[] chlist)
		{
			// Unlike GetParamEnableChannel there is no main channel to return; only the channel
			// list is copied.
			chlist = null;
			try
			{
				// カメラチャンネルリスト取得
				chlist = ((StreamingNotify.ParamEnableAudioChannel)this.param).chlist;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 警察官情報通知パラメータの取得
		/// </summary>
		/// <param name="fieldName">フィールド名</param>
		/// <param name="fieldValue">フィールド値</param>
		/// <param name="list">警察官情報リスト</param>
		/// <returns></returns>
		public BesErrorID GetParamOfficerInfo(out StrmOfficerInfo[] list, out string[] fieldName, out string[] fieldValue)
		{
			// The three arrays come from one ParamOfficerInfo payload; nothing here checks that
			// fieldName and fieldValue have matching lengths, so pairing them by index is left to
			// the caller.
			list = null;
			fieldName = null;
			fieldValue = null;
			try
			{
				list = ((StreamingNotify.ParamOfficerInfo)this.param).officerlist;
				fieldName = ((StreamingNotify.ParamOfficerInfo)this.param).fieldName;
				fieldValue = ((StreamingNotify.ParamOfficerInfo)this.param).fieldValue;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 速度単位切替パラメータの取得
		/// </summary>
		/// <param name="unit">速度単位</param>
		/// <returns></returns>
		public BesErrorID GetParamSpeedUnit(out StrmSpdUnit unit)
		{
			// unit keeps StrmSpdUnit.Nothing unless the payload is a ParamSpeedUnit.
			unit = StrmSpdUnit.Nothing;
			try
			{
				unit = ((StreamingNotify.ParamSpeedUnit)this.param).unit;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// ユーザー乗っ取り通知パラメータの取得
		/// </summary>
		/// <param name="ipaddress"></param>
		/// <param name="id">ユーザーID</param>
		/// <param name="number">ユーザー番号</param>
		/// <returns></returns>
		public BesErrorID GetParamOperationUser(out string ipaddress, out int id,
													out string number)
		{
			ipaddress = null;
			// An int cannot be null, so -1 is the fallback for the user ID; ipaddress and number
			// fall back to null.
			id = -1;
			number = null;
			try
			{
				ipaddress = ((StreamingNotify.ParamOperationUser)this.param).ipaddress;
				id = ((StreamingNotify.ParamOperationUser)this.param).usrid;
				number = ((StreamingNotify.ParamOperationUser)this.param).usrNum;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 対象機器状態変更通知パラメータの取得
		/// </summary>
		/// <param name="status">ステータス</param>
		/// <returns></returns>
		public BesErrorID GetParamTargetStatus(out StrmTargetStatus status)
		{
			// The fallback here is Disconnect, so after a failed read status looks like a real
			// disconnect report; only the return code separates the two.
			status = StrmTargetStatus.Disconnect;
			try
			{
				status = ((StreamingNotify.ParamTargetStatus)this.param).status;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}
		/// <summary>
		/// 対象機器ＧＰＳ情報通知パラメータの取得
		/// </summary>
		/// <param name="lat">緯度</param>
		/// <param name="lng">経度</param>
		/// <param name="speed">速度</param>
		/// <returns></returns>
		public BesErrorID GetParamGPS(out string lat, out string lng, out string speed)
		{
			// Latitude, longitude and speed are passed through as strings with no parsing or range
			// check, and all three are null after a failed read.
			lat = null;
			lng = null;
			speed = null;
			try
			{
				lat = ((StreamingNotify.ParamGPS)this.param).lat;
				lng = ((StreamingNotify.ParamGPS)this.param).lng;
				speed = ((StreamingNotify.ParamGPS)this.param).speed;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 対象機器測速機情報通知パラメータの取得
		/// </summary>
		/// <param name="own">自機速度</param>
		/// <param name="target">目標速度</param>
		/// <returns></returns>
		public BesErrorID GetParamRadarGun(out string own, out string target)
		{
			// own and target are copied as strings without parsing; both are null on failure.
			own = null;
			target = null;
			try
			{
				own = ((StreamingNotify.ParamRadarGun)this.param).own;
				target = ((StreamingNotify.ParamRadarGun)this.param).target;

				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 支部タイムゾーン情報通知パラメータの取得
		/// </summary>
		/// <param name="shortAreaName">標準時間帯名（短い名前の標準時間帯名）</param>
		/// <param name="longAreaName">標準時間帯名（長い名前の標準時間帯名）</param>
		/// <param name="timeDifference">UTCとのタイムゾーンの時差</param>
		/// <returns></returns>
		public BesErrorID GetParamTargetLocale(out string shortAreaName, out string longAreaName, out string timeDifference)
		{
			// The three time zone strings are copied unchanged; timeDifference is not parsed into
			// a number here.
			shortAreaName = null;
			longAreaName = null;
			timeDifference = null;
			try
			{
				shortAreaName = ((StreamingNotify.ParamTargetLocale)this.param).shortAreaName;
				longAreaName = ((StreamingNotify.ParamTargetLocale)this.param).longAreaName;
				timeDifference = ((StreamingNotify.ParamTargetLocale)this.param).timeDifference;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

        /// <summary>
        /// GPI設定状態通知パラメータの取得
        /// </summary>
        /// <param name="enable">有効状態</param>
		/// <param name="namelist">物理ポートと論理ポートの対応テーブル名称リスト</param>
		/// <param name="obj">物理ポートと論理ポートの対応テーブルデータ</param>
        /// <returns></returns>
        public BesErrorID GetParamGPIConfig(out bool enable, out string[] namelist, out object obj)
        {
            // obj comes back as a plain object, so the caller must know and cast the table type;
            // on failure namelist and obj are null and enable is false.
            enable = false;
			namelist = null;
			obj = null;
            try
            {
                enable = ((StreamingNotify.ParamGPIConfig)this.param).enable;
				namelist = ((StreamingNotify.ParamGPIConfig)this.param).namelist;
				obj = ((StreamingNotify.ParamGPIConfig)this.param).obj;
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception)
            {
                return BesErrorID.ErrorGenericElse;
            }
        }

		/// <summary>
		/// GPS設定状態パラメータの取得
		/// </summary>
		/// <param name="enable">有効状態</param>
		/// <returns></returns>
		public BesErrorID GetParamGPSConfig(out bool enable)
		{
			// A failed read leaves enable false, the same value a disabled setting would give.
			enable = false;
			try
			{
				enable = ((StreamingNotify.ParamGPSConfig)this.param).enable;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 測速機設定状態パラメータの取得
		/// </summary>
		/// <param name="enable">有効状態</param>
		/// <returns></returns>
		public BesErrorID GetParamRadarGunConfig(out bool enable)
		{
			// Same single-flag shape as GetParamGPSConfig, read from a ParamRadarGunConfig
			// payload.
			enable = false;
			try
			{
				enable = ((StreamingNotify.ParamRadarGunConfig)this.param).enable;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}


		/// <summary>
		/// 動作モード通知パラメータの取得
		/// </summary>
		/// <param name="mode">ステータス</param>
		/// <returns></returns>
		public BesErrorID GetParamCameraMode(out int mode)
		{
			// mode falls back to -1; the integer codes the payload may carry are not interpreted
			// here.
			mode = -1;
			try
			{
				mode = ((StreamingNotify.ParamCameraMode)this.param).mode;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}

		/// <summary>
		/// 記録状態通知パラメータの取得
		/// </summary>
		/// <param name="camStatus">録画状態リスト</param>
		/// <param name="audioStatus">録音状態リスト</param>
		/// <param name="camAudioStatus">カメラ内録音状態リスト</param>
		/// <returns></returns>
		public BesErrorID GetParamRecordingChannel(out bool[] camStatus, out bool[] audioStatus, out bool[] camAudioStatus)
		{
			// The camera, audio and in-camera audio status arrays come from one
			// ParamRecordingChannel payload and are all null after a failure.
			camStatus = null;
			audioStatus = null;
			camAudioStatus = null;
			try
			{
				camStatus       = ((StreamingNotify.ParamRecordingChannel)this.param).camStatus;
				audioStatus     = ((StreamingNotify.ParamRecordingChannel)this.param).audioStatus;
				camAudioStatus  = ((StreamingNotify.ParamRecordingChannel)this.param).camAudioStatus;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}
		/// <summary>
		/// ストリーミング設定通知パラメータの取得
		/// </summary>
		/// <param name="camOnlyWhileRec">記録中以外の映像録画停止設定状態</param>
		/// <param name="audioOnlyWhileRec">記録中以外の音声録音停止設定状態</param>
		/// <param name="remoteRecording">リモート記録設定状態</param>
		/// <returns></returns>
		public BesErrorID GetParamStreamingConfig(out bool camOnlyWhileRec, out bool audioOnlyWhileRec, out bool remoteRecording)
		{
			// These are single bools rather than arrays, so a failed read yields false for all
			// three instead of null.
			camOnlyWhileRec		= false;
			audioOnlyWhileRec	= false;
			remoteRecording		= false;
			try
			{
				camOnlyWhileRec		= ((StreamingNotify.ParamStreamingConfig)this.param).camOnlyWhileRec;
				audioOnlyWhileRec	= ((StreamingNotify.ParamStreamingConfig)this.param).audioOnlyWhileRec;
				remoteRecording		= ((StreamingNotify.ParamStreamingConfig)this.param).remoteRecording;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}
		/// <summary>
		/// オーディオミュート通知パラメータの取得
		/// </summary>
		/// <param name="audioMute">音声ミュート状態リスト</param>
		/// <param name="camAudioMute">カメラ内音声ミュート状態リスト</param>
		/// <returns></returns>
		public BesErrorID GetParamAudioMute(out bool[] audioMute, out bool[] camAudioMute)
		{
			// Both mute arrays fall back to null, so a missing value must be told apart from an
			// unmuted one by the return code.
			audioMute    = null;
			camAudioMute = null;
			try
			{
				audioMute    = ((StreamingNotify.ParamAudioMute)this.param).audioMute;
				camAudioMute = ((StreamingNotify.ParamAudioMute)this.param).camAudioMute;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}
		/// <summary>
		/// カメラ接続状態通知パラメータの取得
		/// </summary>
		/// <param name="camConnectState">カメラ接続状態</param>
		/// <param name="camModel">カメラモデル名</param>
		/// <returns></returns>
		public BesErrorID GetParamCamConnectState(out bool[] camConnectState, out string[] camModel)
		{
			// connectState and cameraModel come from the same ParamCamConnectState payload;
			// nothing here checks that the two arrays line up by index.
			camConnectState = null;
			camModel        = null;
			try
			{
				camConnectState    = ((StreamingNotify.ParamCamConnectState)this.param).connectState;
				camModel           = ((StreamingNotify.ParamCamConnectState)this.param).cameraModel;
				return BesErrorID.ErrorSuccess;
			}
			catch (Exception)
			{
				return BesErrorID.ErrorGenericElse;
			}
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// コマンドタイプ
		/// </summary>
		public StreamingCmndType Type
		{
			// Type is fixed at construction; it is the only hint of which GetParam method matches
			// the payload.
			get
			{
				return type;
			}
		}
		/// <summary>
		/// コマンド結果
		/// </summary>
		public BesErrorID Result
		{
			// This is the code passed to the constructor, separate from the codes the GetParam
			// methods return; a failed getter leaves it unchanged.
			get
			{
				return result;
			}
		}
		/// <summary>
		/// コマンドを要求したプロセス
		/// </summary>
		public string CommandRequester
		{
			// The requester string is stored as given and may be null.
			get
			{
				return requester;
			}
		}
		/// <summary>
		/// コマンド発行形式流（TCP or BE内の共有メモリ）
		/// </summary>
		public bool TcpNotify
		{
			// Only a stored flag; nothing in this class behaves differently whichever way the
			// command was delivered.
			get
			{
				return tcp;
			}
		}


		#endregion


		/// <summary>
		/// 状態変更コマンド
		/// </summary>
		protected StreamingCmndType type;
		/// <summary>
		/// 任意の状態（通知されるパラメータがある場合にセットする）
		/// </summary>
		protected object param;
		/// <summary>
		/// 処理結果
		/// </summary>
		protected BesErrorID result;
		/// <summary>
		/// コマンドを要求したプロセス
		/// </summary>
		protected string requester;
		/// <summary>
		/// tcpによる通知か
		/// </summary>
		protected bool tcp;
	}
}
